using UnityEngine;

/// <summary>
/// Sits on an animated UI object; the animation events of its clips call these methods, which hand the moment on to
/// the views as logic events: the end of the prize pop's intro (PrizePopView_Finish) and the common events a clip
/// names by a string (UI_AnimationCommonEvent, e.g. "ResultView" when a result box opens).
/// </summary>
public class UIAnimationEvent : MonoBehaviour
{
    public void OnAnimationCommonEvent(string eventName)
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.UI_AnimationCommonEvent, eventName);
    }

    public void OnPrizePopViewFinish()
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.PrizePopView_Finish);
    }
}
