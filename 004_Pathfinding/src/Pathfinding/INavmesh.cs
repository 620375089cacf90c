/*
 * Navmesh graphs expose their nodes by handing them to a GraphNodeDelegateCancelable callback.
 */
namespace Pathfinding
{
	public interface INavmesh
	{
		void GetNodes(GraphNodeDelegateCancelable del);
	}
}
