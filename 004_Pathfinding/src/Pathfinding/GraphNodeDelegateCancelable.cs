/*
 * Node callback that returns a bool; INavmesh.GetNodes takes this type.
 */
namespace Pathfinding
{
	public delegate bool GraphNodeDelegateCancelable(GraphNode node);
}
