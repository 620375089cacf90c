/*
 * Shows a blocking overlay whose Group appears once 0.5 s of unscaled time has passed since
 * OnShow. The view hides itself after 15 s. Unscaled time keeps both delays running when timeScale
 * is 0, and escape only returns Wait.
 */
using UnityEngine;

public class PopingView : IView {

    private GameObject m_Group;
    
    private float m_ShowTime;

    public PopingView() {
        
    }

    protected override void Init() {
        m_Layer = UILayer.Mode;
        m_IsStack = false;

        m_Group = this.GetChild("Group");
    }
    protected override void OnShow()
    {
        m_ShowTime = Time.unscaledTime;
        NeedUpdate = true;
    }

    public override void Update()
    {
        if (Time.unscaledTime - m_ShowTime > 0.5f)
        {
            m_Group.SetActive(true);

            if (Time.unscaledTime - m_ShowTime > 15f)
            {
                NeedUpdate = false;
                Hide();
            }
        }
    }

    protected override void OnHide()
    {
        m_Group.SetActive(false);
    }

    public override EscapeState OnEscape()
    {
        return EscapeState.Wait;
    }
}
