// Stands in for the LZMA SDK's decoder under the name the game uses; the SharpCompress package's LZMA decoder does the decoding.
namespace SevenZip.Compression.LZMA
{
    public class Decoder : SharpCompress.Compressors.LZMA.Decoder { }
}
