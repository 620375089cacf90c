/*
 * Disable rule on Direction's signs: -1 after reverse, 1 after forward, 0 DoNotDisable.
 */
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward
	}
}
