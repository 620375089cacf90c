/*
 * Shows a hero's awaken result popup with a portrait, a quality icon and five attribute rows, then
 * lets a button or the escape key first skip to the end and then close it. The hide button works
 * in two steps. Its click handler starts as the skip handler and is replaced by the close handler
 * either when a 4.2-second real-time timer fires or when the player skips. m_IsFinished records
 * which step is armed, so OnEscape can follow the same two steps.
 */
using UnityEngine;
public class UIEffect_HeroAwaken
{
    private GameObject m_objWgt;
    private UIPlayTweenExtend m_playTween;

    private UILabel[] m_lblOrigin = new UILabel[5];
    private UILabel[] m_lblCur = new UILabel[5];
    private UISprite m_Hero;
    private UISprite m_Rank;
    private UIPlayTween m_start;
    private UIPlayTween m_startTitle;
    private UIButton m_btnHide;
    /// <summary>
    /// Set once the close step is armed, by EnableHide or OnBtnFinish; OnEscape reads it to choose
    /// between skipping and closing.
    /// </summary>
    private bool m_IsFinished = false;
    public UIEffect_HeroAwaken(GameObject obj)
    {
        m_objWgt = obj;

        m_playTween = m_objWgt.GetComponent<UIPlayTweenExtend>();
        Debug.Log(m_objWgt.name);
        m_Hero = UIHelper.GetChild<UISprite>(m_objWgt, "Display/Hero/Portrait");
        m_Rank = UIHelper.GetChild<UISprite>(m_objWgt, "Display/Hero/Rank");
        m_start = UIHelper.GetChild<UIPlayTween>(m_objWgt, "Result/Grid");
        m_startTitle = UIHelper.GetChild<UIPlayTween>(m_objWgt, "Display");
        for (int i = 0; i < 5; i++)
        {
            m_lblOrigin[i] = UIHelper.GetChild<UILabel>(m_objWgt, "Result/Grid/Attr" + (i + 1) + "/Title");
            m_lblCur[i] = UIHelper.GetChild<UILabel>(m_objWgt, "Result/Grid/Attr" + (i + 1) + "/Value");
        }
        m_playTween.resetOnPlay = true;
        m_playTween.resetIfDisabled = true;
        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Hide");
    }
    /// <summary>
    /// Each growth value is queried at the hero's Awoke + 1, so a hero with Awoke 2 shows the
    /// growth for awaken 3.
    /// </summary>
    public void ShowHeroAwaken(Hero specHero, int originAwaken, int curAwaken)
    {
        m_IsFinished = false;

        m_objWgt.SetActive(true);

        m_startTitle.resetOnPlay = true;
        m_start.Play(true);
        m_startTitle.Play(true);
        m_start.resetOnPlay = true;

        UIHelper.SetHeroHeadSprite(m_Hero, specHero.BaseData.m_resCode);
        m_Rank.spriteName = UIHelper.GetQualityIcon(specHero.Color);

        // Row 0 shows the quality name tinted with the quality color. Row 2 also has its title
        // rewritten below, because its attribute depends on army type.
        m_lblCur[0].text = UIHelper.GetQualityDescStr(specHero.Color);
        m_lblCur[0].color = UIHelper.GetQualityColor(specHero.Color);

        m_lblCur[1].text = specHero.GetMaxHpGrowByStarAndAwoke(specHero.Star, specHero.Awoke + 1).ToString();

		// MT_Ceshi heroes show magical attack growth; every other army type falls to the default
		// branch and shows physical attack growth.
		EMili armytype=(EMili)specHero.BaseData.m_armyType;
        switch (armytype)
        {
            case EMili.MT_Ceshi:
                {
                	float growvalue = specHero.GetMagicAttackGrowByStarAndAwoke(specHero.Star, specHero.Awoke + 1);
                    m_lblOrigin[2].text = UIHelper.GetReplaceText("MagicalAttackGrow") + ":";
                	m_lblCur[2].text = growvalue.ToString();
                }
                break;
            default:
                {
                	float growvalue = specHero.GetPhyAttackGrowByStarAndAwoke(specHero.Star, specHero.Awoke + 1);
                    m_lblOrigin[2].text = UIHelper.GetReplaceText("PhysicAttackGrow") + ":";
                	m_lblCur[2].text = growvalue.ToString();
                }
                break;
        }

        m_lblCur[3].text = specHero.GetPhyDefGrowByStarAndAwoke(specHero.Star, specHero.Awoke + 1).ToString();

        m_lblCur[4].text = specHero.GetMagicDefGrowByStarAndAwoke(specHero.Star, specHero.Awoke + 1).ToString();


        // Assigning onClick replaces any earlier handler, so the first click skips to the final
        // frame rather than closing.
        UIEventListener.Get(m_btnHide.gameObject).onClick = OnBtnFinish;
        // If the player skips first, OnBtnFinish destroys this named timer so EnableHide does not
        // run later.
        TimerManager.Instance.AddRealTimer("EnableHideWgt", 4.2f, EnableHide);
    }
    private void EnableHide()
    {
        m_IsFinished = true;
        UIEventListener.Get(m_btnHide.gameObject).onClick = OnBtnHideClick;
    }
    private void OnBtnFinish(GameObject obj)
    {
        m_IsFinished = true;

        // Cancels the pending timer, then snaps the tween to its end and arms the close handler,
        // reaching the same state EnableHide does.
        TimerManager.Instance.Destroy("EnableHideWgt");
        m_playTween.ShowFinal();
        UIEventListener.Get(m_btnHide.gameObject).onClick = OnBtnHideClick;
    }
    private void OnBtnHideClick(GameObject go)
    {
        m_objWgt.SetActive(false);
        GUIManager.Instance.HideView<RichPopView>();
        RichPopManager.Instance.EndPopShow();
    }
    /// <summary>
    /// Ignore while hidden; once finished, close and report Hide; otherwise skip to the end and
    /// report Wait, so a second press closes.
    /// </summary>
    public EscapeState OnEscape()
    {
        if (!m_objWgt.activeInHierarchy)
            return EscapeState.Ignore;

        if (m_IsFinished)
        {
            OnBtnHideClick(null);
            return EscapeState.Hide;
        }
        OnBtnFinish(null);
        return EscapeState.Wait;
    }
}
