/*
 * Graphs updated through a GraphUpdateObject: an init call, an update call, and a
 * GraphUpdateThreading query.
 */
namespace Pathfinding
{
	public interface IUpdatableGraph
	{
		void UpdateArea(GraphUpdateObject o);

		void UpdateAreaInit(GraphUpdateObject o);

		GraphUpdateThreading CanUpdateAsync(GraphUpdateObject o);
	}
}
