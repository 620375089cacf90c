/*
 * A 2D line for the RVO namespace, stored as a point plus a direction.
 */
using UnityEngine;
namespace Pathfinding.RVO
{
	public struct Line
	{
		public Vector2 point;
		public Vector2 dir;
	}
}
