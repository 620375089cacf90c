// Stands in for the A* Pathfinding Project types that the game's Pathfinding fragments and BTower/BGate name; the navmesh cut only holds its shape.
using UnityEngine;

namespace Pathfinding
{
    // Named by the game's graph interfaces and delegates only; nothing reads their members.
    public class GraphNode { }

    public struct Int3 { }

    public struct GraphHitInfo { }

    public class GraphUpdateObject { }

    public enum GraphUpdateThreading { }

    public class NavmeshCut : MonoBehaviour
    {
        public enum MeshType { Rectangle }

        public MeshType type;
        public Vector2 rectangleSize = new Vector2(1, 1);
        public float height = 1;
        public Vector3 center;
    }
}
