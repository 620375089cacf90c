/// <summary>
/// Seven motion event kinds, numbered 0 to 6 in declaration order.
/// </summary>
public enum MotionEventType
{
	PlayAnimation,
	CreateEffect,
	DestroyEffect,
	PlayAudio,
	CameraShake,
	FunctionPoint,
	CloseMotion
}
