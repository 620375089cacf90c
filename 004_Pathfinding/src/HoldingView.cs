/*
 * Mode-layer view that hides itself once more than five seconds have passed since it was shown,
 * then stops its per-frame updates.
 */
using UnityEngine;

public class HoldingView : IView
{
    private float m_ShowTime;

	protected override void Init ()
    {
        m_Layer = UILayer.Mode;
        m_IsStack = false;
        m_IsAudio = false;
    }

    protected override void OnShow()
    {
        m_ShowTime = Time.time;
        NeedUpdate = true;
    }


    public override void Update()
    {
        if (Time.time - m_ShowTime > 5f)
        {
            Hide();
            NeedUpdate = false;
        }
    }
}
