/*
 * Neighbour count choices in the order Four, Eight, Six, so Six has the value 2, not 6.
 */
namespace Pathfinding
{
	public enum NumNeighbours
	{
		Four,
		Eight,
		Six
	}
}
