/*
 * Pooling contract with a single hook, OnEnterPool, that takes and returns nothing.
 */
namespace Pathfinding.Util
{
	public interface IAstarPooledObject
	{
		void OnEnterPool();
	}
}
