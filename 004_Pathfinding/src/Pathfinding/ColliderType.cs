/*
 * Collider shape options: Sphere is 0 and so the default, then Capsule, then Ray.
 */
namespace Pathfinding
{
	public enum ColliderType
	{
		Sphere,
		Capsule,
		Ray
	}
}
