/*
 * Callback type that takes one GraphNode and returns nothing.
 */
namespace Pathfinding
{
	public delegate void GraphNodeDelegate(GraphNode node);
}
