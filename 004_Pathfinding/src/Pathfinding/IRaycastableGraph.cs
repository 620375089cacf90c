/*
 * Line tests from start to end against a graph, returning a bool; the four Linecast overloads add,
 * in turn, a GraphNode hint, an out GraphHitInfo with hit details, and a node list named trace.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Pathfinding
{
	public interface IRaycastableGraph
	{
		bool Linecast(Vector3 start, Vector3 end);

		bool Linecast(Vector3 start, Vector3 end, GraphNode hint);

		bool Linecast(Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit);

		bool Linecast(Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit, List<GraphNode> trace);
	}
}
