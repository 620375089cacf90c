/*
 * Waiting overlay on the Mode layer. It becomes active at once, but its visible "Group" appears
 * only after 0.5 s of unscaled time, after which per-frame updates stop. Hiding it hides the
 * group. Escape is ignored while it is up.
 */
using UnityEngine;

public class WaitingView : IView
{
    private GameObject m_Group;
    private float m_ShowTime;

    protected override void Init()
    {
        m_Layer = UILayer.Mode;
        m_IsStack = false;
        m_Group = GetChild("Group");
    }

    protected override void OnShow()
    {
        // Unscaled time keeps the delay running even when the game's time scale is zero.
        m_ShowTime = Time.unscaledTime;
        NeedUpdate = true;
    }

    public override void Update()
    {
        //0.5秒后显示，一般来说不用等着，操作一次后一般不会再等待，所以这里很快就会继续操作
        if (Time.unscaledTime - m_ShowTime > 0.5f)
        {
            m_Group.SetActive(true);
            // Updates stop once the group is visible, so this check runs only during the delay.
            NeedUpdate = false;
        }
    }

    protected override void OnHide()
    {
        m_Group.SetActive(false);
    }

    public override EscapeState OnEscape()
    {
        return EscapeState.Ignore;
    }
}
