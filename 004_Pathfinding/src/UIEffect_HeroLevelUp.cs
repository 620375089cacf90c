/*
 * Shows a hero level-up popup comparing before and after values for level, max HP, the attack stat
 * chosen by army type, and both defenses. The after values are the hero's current summed
 * attributes. The before values are derived by subtracting the levels gained times each stat's
 * growth. The hide button first skips the tween to its end and then closes; it switches when a
 * 4.2-second real-time timer fires or when the player skips, and OnEscape follows the same two
 * steps.
 */
using UnityEngine;
public class UIEffect_HeroLevelUp
{
    private GameObject m_objWgt;
    private UIPlayTweenExtend m_playTween;

    private UILabel[] m_lblOrigin = new UILabel[5];
    private UILabel[] m_lblCur = new UILabel[5];
    private UISprite m_sprHero;
    private UISprite m_sprRank;
     private UIButton m_btnHide;
    /// <summary>
    /// Tells OnEscape whether the close handler is armed.
    /// </summary>
    private bool m_IsFinished = false;
    public UIEffect_HeroLevelUp(GameObject obj)
    {
        m_objWgt = obj;

        m_playTween = m_objWgt.GetComponent<UIPlayTweenExtend>();

        m_sprHero = UIHelper.GetChild<UISprite>(m_objWgt, "Display/Hero/Portrait");
        m_sprRank = UIHelper.GetChild<UISprite>(m_objWgt, "Display/Hero/Rank");
        for (int i = 0; i < 5; i++)
        {
            m_lblOrigin[i] = UIHelper.GetChild<UILabel>(m_objWgt, "Result/Grid/Attr" + (i + 1) + "/Origin");
            m_lblCur[i] = UIHelper.GetChild<UILabel>(m_objWgt, "Result/Grid/Attr" + (i + 1) + "/Cur");
        }
        m_playTween.resetOnPlay = true;
        m_playTween.resetIfDisabled = true;
        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Hide");
    }
    public void ShowHeroLevelUp(Hero specHero, int originLevel, int curLevel)
    {
        m_IsFinished = false;

        m_objWgt.SetActive(true);

        // If the level did not increase, the method returns here: the widget is already active,
        // but no label, tween or button handler has been set.
        int addLevel = curLevel - originLevel;
        if (addLevel <= 0)
            return;

        UIHelper.SetHeroHeadSprite(m_sprHero, specHero.BaseData.m_resCode);
        m_sprRank.spriteName = UIHelper.GetQualityIcon(specHero.Color);

        m_lblOrigin[0].text = originLevel.ToString();
        m_lblCur[0].text = curLevel.ToString();

        // Before value is floor(current sum + added sum - gained levels × growth). With 1000 + 50
        // HP, growth 20 and 3 levels gained, it shows floor(1050 - 60) = 990; flooring happens
        // after the subtraction.
        m_lblOrigin[1].text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.maxHp] + specHero.HeroSumAddAttr[HeroAttrType.maxHp] - addLevel * specHero.GetMaxHpGrow()).ToString();
        m_lblCur[1].text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.maxHp] + specHero.HeroSumAddAttr[HeroAttrType.maxHp]).ToString();
        // MT_Ceshi uses magic attack and any other army type uses physical attack, both with the
        // same before/after formula.
        switch (specHero.BaseData.m_armyType)
        {
            case (int)EMili.MT_Ceshi:
                {
                    m_lblOrigin[2].text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.magicAttack] + specHero.HeroSumAddAttr[HeroAttrType.magicAttack] - addLevel * specHero.GetMagicAttackGrow()).ToString();
                    m_lblCur[2].text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.magicAttack] + specHero.HeroSumAddAttr[HeroAttrType.magicAttack]).ToString();
                }
                break;
            default:
                {
                    m_lblOrigin[2].text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.phyAttack] + specHero.HeroSumAddAttr[HeroAttrType.phyAttack] - addLevel * specHero.GetPhyAttackGrow()).ToString();
                    m_lblCur[2].text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.phyAttack] + specHero.HeroSumAddAttr[HeroAttrType.phyAttack]).ToString();
                }
                break;
        }

        m_lblOrigin[3].text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.phyDef] + specHero.HeroSumAddAttr[HeroAttrType.phyDef] - addLevel * specHero.GetPhyDefGrow()).ToString();
        m_lblCur[3].text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.phyDef] + specHero.HeroSumAddAttr[HeroAttrType.phyDef]).ToString();

        m_lblOrigin[4].text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.magicDef] + specHero.HeroSumAddAttr[HeroAttrType.magicDef] - addLevel * specHero.GetMagicDefGrow()).ToString();
        m_lblCur[4].text = Mathf.FloorToInt(specHero.HeroSumAttr[HeroAttrType.magicDef] + specHero.HeroSumAddAttr[HeroAttrType.magicDef]).ToString();

        // Plays from the start each time, since the constructor set resetOnPlay.
        m_playTween.Play(true);

        // Assigning onClick replaces the previous handler, so until EnableHide runs or the player
        // skips, the button only skips.
        UIEventListener.Get(m_btnHide.gameObject).onClick = OnBtnFinish;
        TimerManager.Instance.AddRealTimer("EnableHideWgt", 4.2f, EnableHide);
    }

    private void EnableHide()
    {
        m_IsFinished = true;
        UIEventListener.Get(m_btnHide.gameObject).onClick = OnBtnHideClick;
    }

    private void OnBtnFinish(GameObject go)
    {
        m_IsFinished = true;

        // Removes the pending timer so EnableHide does not fire after a skip.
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
    /// report Wait.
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
