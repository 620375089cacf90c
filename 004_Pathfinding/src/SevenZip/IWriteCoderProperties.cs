/*
 * Writes a coder's property data to the supplied output Stream.
 */
using System.IO;
namespace SevenZip
{
	public interface IWriteCoderProperties
	{
		void WriteCoderProperties(Stream outStream);
	}
}
