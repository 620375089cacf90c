/*
 * Ray direction choices: Up, Down or Both, with Up at 0 as the default.
 */
namespace Pathfinding
{
	public enum RayDirection
	{
		Up,
		Down,
		Both
	}
}
