/// <summary>
/// Shake directions by order: Free 0, Horizontal 1, Vertical 2.
/// </summary>
public enum CameraShakeType
{
	Free,
	Horizontal,
	Vertical
}
