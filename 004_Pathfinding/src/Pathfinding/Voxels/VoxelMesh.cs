/*
 * Mesh data held as an Int3 vertex array plus a tris int array.
 */
namespace Pathfinding.Voxels
{
	public struct VoxelMesh
	{
		public Int3[] verts;

		public int[] tris;
	}
}
