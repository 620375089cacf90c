/*
 * Three options numbered 0 to 2; DoNothing is 0, so it is the default value.
 */
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState
	}
}
