/*
 * Shows a popup for a newly gained title: the title's icon or name, plus up to five rows of bonus
 * values that count up from 0. Data comes from TitleDescContainer by id, and unknown ids show
 * nothing. The hide button stays inert for 2.5 s, then EnableHide arms it to close; an Escape
 * before that only returns Wait, with no skip-ahead.
 */
using UnityEngine;

public class UIEffect_TitleGet
{
    private GameObject m_objWgt = null;
    private UIPlayTweenExtend m_playTween = null;
    private UISprite m_sprBg = null;
    private UISprite m_sprTitle = null;
    private UILabel m_lblTitle = null;
    private UILabel m_lblAttackTitle = null;
    private UIButton m_btnHide = null;

    private bool m_IsFinished = false;

    private UILabel[] m_lblName = new UILabel[5];
    private UILabel[] m_lblValue = new UILabel[5];
    private TweenDecimal[] m_tdValue = new TweenDecimal[5];

    public UIEffect_TitleGet(GameObject obj)
    {
        m_objWgt = obj;
        m_playTween = m_objWgt.GetComponent<UIPlayTweenExtend>();
        m_sprBg = UIHelper.GetChild<UISprite>(m_objWgt, "Result");
        m_sprTitle = UIHelper.GetChild<UISprite>(m_objWgt, "Display/Wgt_Title/Spr_Title");
        m_lblTitle = UIHelper.GetChild<UILabel>(m_objWgt, "Display/Wgt_Title/Lbl_Title");
        for (int i = 0; i < 5; i++)
        {
            m_lblName[i] = UIHelper.GetChild<UILabel>(m_objWgt, "Result/Grid/Attr" + (i + 1).ToString() + "/name");
            m_lblValue[i] = UIHelper.GetChild<UILabel>(m_objWgt, "Result/Grid/Attr" + (i + 1).ToString() + "/value");
            m_tdValue[i] = m_lblValue[i].GetComponent<TweenDecimal>();
        }
        
        // Restarts the widget tween from its start on each Play and resets it when the widget is
        // disabled, so repeated titles animate from the beginning.
        m_playTween.resetOnPlay = true;
        m_playTween.resetIfDisabled = true;

        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Hide");
    }

    public void ShowTitleGet(int titleId)
    {
        m_IsFinished = false;
        // Unknown ids return before the widget is activated, leaving m_IsFinished false.
        if (DataManager.Instance.TitleDescContainer.TitleDescList.ContainsKey(titleId) == false)
        {
            // 配置表未找到
            return;
        }
        TitleDesc data = DataManager.Instance.TitleDescContainer.GetData(titleId);
        m_objWgt.SetActive(true);
        // An icon value of "0" means text only. Otherwise the icon is tried, and the name is shown
        // instead when the sprite is not found in the atlas (isValid false).
        if (data.m_icon != "0")
        {
            // 图标
            m_sprTitle.gameObject.SetActive(true);
            m_lblTitle.gameObject.SetActive(false);
            m_sprTitle.spriteName = string.Format("{0}", data.m_icon);
            if (m_sprTitle.isValid == false)
            {
                // 图标未找到
                m_sprTitle.gameObject.SetActive(false);
                m_lblTitle.gameObject.SetActive(true);
                m_lblTitle.text = data.m_name;
            }
        }
        else
        {
            // 文字
            m_sprTitle.gameObject.SetActive(false);
            m_lblTitle.gameObject.SetActive(true);
            m_lblTitle.text = data.m_name;
        }

        // showIndex counts the non-zero effects and is also the next free row.
        int showIndex = 0;
        foreach (var v in data.m_effect)
        {
            if (v.Value != 0)
            {
                m_lblName[showIndex].transform.parent.gameObject.SetActive(true);
                var textValue = DataManager.Instance.LanguageContainer.GetText(v.Key);
                m_lblName[showIndex].text = string.Format("{0}+", DataManager.Instance.LanguageContainer.GetText(v.Key));
                // The name label's text is set but the label is hidden; the localized name is
                // handed to TweenDecimal instead.
                m_lblName[showIndex].gameObject.SetActive(false);

                m_lblValue[showIndex].text = "0";
                m_lblValue[showIndex].gameObject.SetActive(true);
                
                float newValue = 0;
                // Keys containing Per are divided by 100 (250 becomes 2.5) and tweened with
                // different format arguments from other keys.
                if (v.Key.Contains("Per"))
                {
                    newValue = v.Value * 0.01f;
                    TweenDecimal.Begin(m_tdValue[showIndex].gameObject, 1f, 1.0f, 0, newValue, 2, true, true, textValue, true);
                }
                else
                {
                    newValue = v.Value;
                    TweenDecimal.Begin(m_tdValue[showIndex].gameObject, 1f, 1.0f, 0, newValue, 0, false, true, textValue, true);
                }
                showIndex++;
            }
        }

        // Rows past the last used one are hidden.
        for (int i = showIndex; i < 5; i++)
        {
            m_lblName[i].transform.parent.gameObject.SetActive(false);
        }

        // Background height grows by 40 per shown row from 130: three rows give 550 by 250.
        m_sprBg.SetDimensions(550, 130 + showIndex * 40);

        m_playTween.Play(true);
        // Clears any close handler left from a previous showing, so clicks do nothing until
        // EnableHide.
        UIEventListener.Get(m_btnHide.gameObject).onClick = null;
        
        // After 2.5 s real time, the button closes the popup and Escape can hide it.
        TimerManager.Instance.AddRealTimer("EnableHideWgt", 2.5f, EnableHide);
    }

    void EnableHide()
    {
        m_IsFinished = true;
        UIEventListener.Get(m_btnHide.gameObject).onClick = OnBtnHideClick;
    }

    private void OnBtnHideClick(GameObject go)
    {
        // 关闭界面
        m_objWgt.SetActive(false);
        GUIManager.Instance.HideView<RichPopView>();
        RichPopManager.Instance.EndPopShow();
    }

    public EscapeState OnEscape()
    {
        if (m_objWgt.activeInHierarchy == false)
        {
            return EscapeState.Ignore;
        }

        // 如果已经显示完成了，点击隐藏
        if (m_IsFinished)
        {
            this.OnBtnHideClick(null);
            return EscapeState.Hide;
        }
        else
        {
            // 如果未显示完成，等待继续消息框操作
            return EscapeState.Wait;
        }
    }
}
