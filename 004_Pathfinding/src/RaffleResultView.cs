/*
 * Plays the reveal sequence for a raffle result of one or ten rewards, then hands control back to
 * the parent RaffleView. InitResult fills ten pre-cloned result cards. Named real-time timers then
 * chain the steps: the box appears and opens, balls fly to slots, each slot gets a rank-coloured
 * burst and its card is revealed, cards marked for transfer flip, and finally the cards fly to a
 * corner one after another. The counter m_showTimes is shared by the ball, reveal and fly-off
 * phases and is reset between them, while m_nSequeue and m_nReverseSequeue map each step to a
 * card. Each nested SpecResultItem drives one card and calls back into the view when its fly tween
 * ends.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class RaffleResultView : IView
{
    private GameObject m_pnlRaffleResultView;
    /// <summary>
    /// Ten ball effect objects found under Effect_Ball/0 to Effect_Ball/9; in the ten-draw path
    /// ball k flies to m_nTargetPos[k].
    /// </summary>
    private List<GameObject> m_objEffect_BallList = new List<GameObject>();
    private GameObject m_objSpecHeroItem;
    private UIButton m_btnRaffleFreeAgain;
    private UIButton m_btnRaffleOnceAgain;
    private UIButton m_btnRaffleTenTimesAgain;
    private GameObject m_objBox;
    private GameObject m_objBoxEffect;
    private Animation m_aniBox;
    private UIButton m_btnHide;
    private UIButton m_btnShowResult;
    private UIButton m_btnHideResult;
    /// <summary>
    /// Tween of each ball, kept at the same index as m_objEffect_BallList and m_aniBall.
    /// </summary>
    private List<TweenPosition> m_tpBall = new List<TweenPosition>();
    private UILabel m_lblRaffleGetItem;
    private GameObject m_objEffect_Green;
    private GameObject m_objEffect_Blue;
    private GameObject m_objEffect_Purple;
    private GameObject m_objEffect_Orange;
    private GameObject m_objEffect_Open;
    private GameObject m_objEffect_Destroy;
    private RaffleView m_RaffleView;
    private List<Animation> m_aniBall = new List<Animation>();

    /// <summary>
    /// Ten slot positions filled by InitTargetPos; card i starts at slot i until InitRaffleTenTime
    /// moves it.
    /// </summary>
    private List<Vector3> m_nTargetPos = new List<Vector3>();
    /// <summary>
    /// Declared as Vector2, so it holds only (0, 175); read back as a Vector3 in InitRaffleOnce,
    /// its z is 0.
    /// </summary>
    private Vector2 m_nPos_BallOnceEnd = new Vector3(0, 175, 0);
    /// <summary>
    /// End point of every card's fly-off tween; SpecResultItem.InitTween keeps its x and y and sets
    /// z to -400.
    /// </summary>
    private Vector3 m_nPos_IconEnd = new Vector3(404, -289, 0);
    /// <summary>
    /// Start point of every ball tween; its z of -218 matches the slot positions.
    /// </summary>
    private Vector3 m_nPos_BallStart = new Vector3(0, -70, -218);

    /// <summary>
    /// Ten cards cloned in WidgetInit; each draw fills only the first heroList.Count of them.
    /// </summary>
    private List<SpecResultItem> m_nResultList = new List<SpecResultItem>();
    private List<HeroBuy> m_HeroList = new List<HeroBuy>();
    /// <summary>
    /// m_nSequeue[t] is the card revealed at reveal step t, and m_nReverseSequeue[t] is the card
    /// sent away at fly-off step t.
    /// </summary>
    private int[] m_nSequeue = new int[10];
    private int[] m_nReverseSequeue = new int[10];
    /// <summary>
    /// Shared step cursor: it counts launched balls, then revealed cards, then cards sent away, and
    /// is reset to 0 before each of these phases.
    /// </summary>
    private int m_showTimes = 0;

    /// <summary>
    /// Set by the caller to 0 or 1; it decides which again-button ShowRaffleAgainButton may show
    /// and gates the free and once click handlers.
    /// </summary>
    private int m_operateIndex = -1;
    private bool m_bUseItem = false;
    private bool m_bIsFree = false;

    /// <summary>
    /// Holds at most one hero id, because ShowSpecIcon clears it before adding.
    /// </summary>
    private List<int> m_nShowHeroIdList = new List<int>();

    /// <summary>
    /// Inventory counts of this id and of m_nGoldRecruitItemId decide, in ShowRaffleAgainButton,
    /// whether the single-draw and ten-draw again-buttons appear after a draw paid with an item.
    /// </summary>
    private int m_nRecruitItemID = 70001;
    private int m_nGoldRecruitItemId = 70053;
    private UITexture m_BoxRenderTex;

    private UIToggle m_togPassDisplay;

    /// <summary>
    /// Reset at the end of InitResult and set in EnableHideResult, when the hide-result button
    /// appears.
    /// </summary>
    public bool m_IsFinished = false;

    public RaffleResultView(GameObject obj, RaffleView parent)
    {
        m_pnlRaffleResultView = obj;
        m_RaffleView = parent;
        // InitTargetPos must run before WidgetInit, because the card loop there reads
        // m_nTargetPos[i].
        InitTargetPos();
        WidgetInit();
    }
    private void WidgetInit()
    {
        m_btnHide = UIHelper.GetChild<UIButton>(m_pnlRaffleResultView, "Btn_Hide");
        EventDelegate.Add(m_btnHide.onClick, HideView);

        m_btnShowResult = UIHelper.GetChild<UIButton>(m_pnlRaffleResultView, "Btn_ShowResult");
        EventDelegate.Add(m_btnShowResult.onClick, ShowResult);

        m_btnHideResult = UIHelper.GetChild<UIButton>(m_pnlRaffleResultView, "Btn_HideResult");
        EventDelegate.Add(m_btnHideResult.onClick, HideResult);

        m_objSpecHeroItem = UIHelper.GetChild(m_pnlRaffleResultView, "Wgt_RaffleResult/Grid/SpecHero");
        // The SpecHero template is cloned ten times; each card starts at its own slot and gets a
        // fly-off tween towards m_nPos_IconEnd.
        for (int i = 0; i < 10; i++)
        {
            GameObject go = CloneTemplate(m_objSpecHeroItem);
            SpecResultItem result = new SpecResultItem(go, this);
            m_nResultList.Add(result);
            m_nResultList[i].InitTween(m_nTargetPos[i], m_nPos_IconEnd);
        }
        m_btnRaffleFreeAgain = UIHelper.GetChild<UIButton>(m_pnlRaffleResultView, "Wgt_RaffleResult/Btn_RaffleFreeAgain");
        EventDelegate.Add(m_btnRaffleFreeAgain.onClick, OnBtnRaffleFreeAgainClick);

        m_btnRaffleOnceAgain = UIHelper.GetChild<UIButton>(m_pnlRaffleResultView, "Wgt_RaffleResult/Btn_RaffleAgain");
        EventDelegate.Add(m_btnRaffleOnceAgain.onClick, OnBtnRaffleOnceAgainClick);

        m_btnRaffleTenTimesAgain = UIHelper.GetChild<UIButton>(m_pnlRaffleResultView, "Wgt_RaffleResult/Btn_RaffleTenTimes");
        EventDelegate.Add(m_btnRaffleTenTimesAgain.onClick, OnBtnRaffleTenTimesAgainClick);

        m_lblRaffleGetItem = UIHelper.GetChild<UILabel>(m_pnlRaffleResultView, "Lbl_Get");
        m_objBox = UIHelper.GetChild(m_pnlRaffleResultView, "model/900003");
        m_objBoxEffect = UIHelper.GetChild(m_pnlRaffleResultView, "900003");
        m_aniBox = m_objBox.GetComponent<Animation>();

        m_objEffect_Green = UIHelper.GetChild(m_pnlRaffleResultView, "Effect/effect_900003_baozha_lv");
        // Registered so that later RunReplayEffect calls can restart this effect.
        NsEffectManager.SetReplayEffect(m_objEffect_Green);
        m_objEffect_Blue = UIHelper.GetChild(m_pnlRaffleResultView, "Effect/effect_900003_baozha_lan");
        NsEffectManager.SetReplayEffect(m_objEffect_Blue);
        m_objEffect_Purple = UIHelper.GetChild(m_pnlRaffleResultView, "Effect/effect_900003_baozha_zi");
        NsEffectManager.SetReplayEffect(m_objEffect_Purple);
        m_objEffect_Orange = UIHelper.GetChild(m_pnlRaffleResultView, "Effect/effect_900003_baozha_chengse");
        NsEffectManager.SetReplayEffect(m_objEffect_Orange);
        // The open effect is not registered for replay; StartRaffle and ShowDestroyEffect only
        // switch it on and off.
        m_objEffect_Open = UIHelper.GetChild(m_pnlRaffleResultView, "Effect/effect_900003_open");
        m_objEffect_Destroy = UIHelper.GetChild(m_pnlRaffleResultView, "Effect/effect_900003_distroy");
        NsEffectManager.SetReplayEffect(m_objEffect_Destroy);


        // Each ball needs a TweenPosition and a child named GameObject that carries an Animation;
        // the three ball lists stay aligned by index.
        for (int i = 0; i < 10; i++)
        {
            GameObject go = UIHelper.GetChild(m_pnlRaffleResultView, "Effect_Ball/" + i.ToString());
            NsEffectManager.SetReplayEffect(go);
            m_objEffect_BallList.Add(go);
            TweenPosition tp = go.GetComponent<TweenPosition>();
            m_tpBall.Add(tp);
            Animation ani = UIHelper.GetChild(go, "GameObject").GetComponent<Animation>();
            m_aniBall.Add(ani);
        }
        Camera mCam = UIHelper.GetChild(m_pnlRaffleResultView, "Camera").GetComponent<Camera>();
        // The camera renders into a new 512x512 ARGB32 render texture with a 24-bit depth buffer,
        // which the UITexture below displays, so the 3D box shows inside the UI.
        mCam.targetTexture = new RenderTexture(512, 512, 24, RenderTextureFormat.ARGB32);

        m_BoxRenderTex = UIHelper.GetChild<UITexture>(m_pnlRaffleResultView, "Texture");
        m_BoxRenderTex.mainTexture = mCam.targetTexture;

        m_togPassDisplay = UIHelper.GetChild<UIToggle>(m_pnlRaffleResultView, "PassDisplay/TogPassDisplay");
    }

    /// <summary>
    /// Two rows of five slots, each row ordered left to right: the top row at y 261 to 298, the
    /// bottom row at y 88 to 118.
    /// </summary>
    private void InitTargetPos()
    {
        m_nTargetPos.Add(new Vector3(-354, 289, -218));
        m_nTargetPos.Add(new Vector3(-178, 261, -218));
        m_nTargetPos.Add(new Vector3(-3, 298, -218));
        m_nTargetPos.Add(new Vector3(180, 266, -218));
        m_nTargetPos.Add(new Vector3(354, 291, -218));
        m_nTargetPos.Add(new Vector3(-393, 88, -218));
        m_nTargetPos.Add(new Vector3(-200, 118, -218));
        m_nTargetPos.Add(new Vector3(-3, 105, -218));
        m_nTargetPos.Add(new Vector3(201, 118, -218));
        m_nTargetPos.Add(new Vector3(391, 90, -218));        
    }

    /// <summary>
    /// Starts a new draw. heroList may hold at most ten entries, since there are ten cards; a count
    /// other than 1 or 10 fills the cards, but StartRaffle then launches no ball. Pending timers
    /// are destroyed first, so callbacks left from an interrupted draw do not act on the new data.
    /// </summary>
    public void InitResult(List<HeroBuy> heroList,int operateIndex,bool bUseItem,bool bIsFree)
    {
        DestroyTimer();
        m_bUseItem = bUseItem;
        m_bIsFree = bIsFree;
        m_operateIndex = operateIndex;
        m_pnlRaffleResultView.SetActive(true);
        m_HeroList.Clear();
        m_HeroList = heroList;
        bool bShowGetSaint = false;
        for (int i = 0; i < heroList.Count; i++)
        {
            m_nResultList[i].UpdateInfoBeforeTransfer(heroList[i]);
            // An entry of type 7 with star 3, or of type 2 with num 40, switches the opening sound
            // from Sound_130018 to Sound_130019.
            if ((heroList[i].type == 7 && heroList[i].star == 3) || (heroList[i].type == 2 && heroList[i].num == 40))
            {
                bShowGetSaint = true;
            }
        }
        if (bShowGetSaint)
        {
            AudioManager.Instance.Play2DSound("Sound_130019");
        }
        else
        {
            AudioManager.Instance.Play2DSound("Sound_130018");
        }
        // Everything left from a previous draw is hidden and the cursor is reset before the box
        // plays, because later phases activate only what they need.
        m_showTimes = 0;
        m_btnHide.gameObject.SetActive(false);
        m_btnShowResult.gameObject.SetActive(false);
        m_btnHideResult.gameObject.SetActive(false);
        m_objEffect_Green.SetActive(false);
        m_objEffect_Blue.SetActive(false);
        m_objEffect_Purple.SetActive(false);
        m_objEffect_Orange.SetActive(false);
        m_objEffect_Open.SetActive(false);
        m_objEffect_Destroy.SetActive(false);
        m_btnRaffleFreeAgain.gameObject.SetActive(false);
        m_btnRaffleOnceAgain.gameObject.SetActive(false);
        m_btnRaffleTenTimesAgain.gameObject.SetActive(false);        
        for (int i = 0; i < 10; i++)
        {
            m_objEffect_BallList[i].gameObject.SetActive(false);
            m_nResultList[i].HideItem();
        }
        // A count of 1 selects the single-draw award text; any other count selects the ten-draw
        // text.
        InitRaffleGetItem(m_HeroList.Count == 1);        
        ShowAwardBox();
        m_IsFinished = false;
    }
    /// <summary>
    /// Reads the item id from field 0 and the count from field 2 of the configured award string. It
    /// colours the item name green for a single draw and cyan otherwise, then formats
    /// RaffleGetItemTip with the count, the name and 1 or 10.
    /// </summary>
    private void InitRaffleGetItem(bool bGetOnceItem)
    {
        m_lblRaffleGetItem.gameObject.SetActive(true);
        string content = string.Empty;
        if (bGetOnceItem)
        {
            content = CommonDefine.RaffleDefine.m_OnceAward;
            int itemId = XmlHelper.GetIntValue(content, 0);
            int itemCount = XmlHelper.GetIntValue(content, 2);
            string itemName = string.Format("[00ff00]{0}[-]", DataManager.Instance.ItemDescContainer.GetItemName(itemId));
            m_lblRaffleGetItem.text = UIHelper.GetReplaceText("RaffleGetItemTip", new object[] { itemCount, itemName, 1 });
        }
        else
        {
            content = CommonDefine.RaffleDefine.m_TenTimesAward;
            int itemId = XmlHelper.GetIntValue(content, 0);
            int itemCount = XmlHelper.GetIntValue(content, 2);
            string itemName = string.Format("[00ffff]{0}[-]", DataManager.Instance.ItemDescContainer.GetItemName(itemId));
            m_lblRaffleGetItem.text = UIHelper.GetReplaceText("RaffleGetItemTip", new object[] { itemCount, itemName, 10 });
        }
    }
    /// <summary>
    /// Plays the box opening clip, schedules the open sound 0.5 s later, and starts the reveal once
    /// the clip's full length has passed.
    /// </summary>
    private void ShowResult()
    {
        m_btnShowResult.gameObject.SetActive(false);
        m_aniBox.Play("choujiangbaoxiang");
        TimerManager.Instance.AddRealTimer("PlaySound", 0.5f, PlayOpenSound);
        TimerManager.Instance.AddRealTimer("RaffleAwardDisplay", m_aniBox["choujiangbaoxiang"].length, StartRaffle);        
    }
    private void PlayOpenSound()
    {
        AudioManager.Instance.Play2DSound("Sound_130031");
    }
    /// <summary>
    /// Only a list of exactly one or ten entries starts a ball path; the open effect is switched on
    /// either way.
    /// </summary>
    private void StartRaffle()
    {
        if (m_HeroList.Count == 1)
        {
            InitRaffleOnce();
        }
        else if (m_HeroList.Count == 10)
        {
            InitRaffleTenTime();
        }
        m_objEffect_Open.gameObject.SetActive(true);
    }
    /// <summary>
    /// Single path: order is identity, and ball 0 flies from m_nPos_BallStart to
    /// m_nPos_BallOnceEnd. Card 0 is moved to that same point so its burst and card appear where
    /// the ball lands. The burst fires after the ball tween's duration, with m_showTimes still 0
    /// from InitResult.
    /// </summary>
    private void InitRaffleOnce()
    {
        m_nSequeue = GetOriginSeq();
        m_objEffect_BallList[0].gameObject.SetActive(true);
        NsEffectManager.RunReplayEffect(m_objEffect_BallList[0], true);
        m_nResultList[0].InitTween(m_nPos_BallOnceEnd, m_nPos_IconEnd);
        m_tpBall[0].from = m_nPos_BallStart;
        m_tpBall[0].to = m_nPos_BallOnceEnd;
        m_tpBall[0].ResetToBeginning();
        // An identity reverse order makes the fly-off send card 0.
        for (int i = 0; i < m_nReverseSequeue.Length; i++)
        {
            m_nReverseSequeue[i] = i;
        }
        TimerManager.Instance.AddRealTimer("DelayShowBoom", m_tpBall[0].duration, ShowBoomEffect);        
        m_tpBall[0].PlayForward();

    }
    /// <summary>
    /// Ten path: after the shuffle, card i moves to slot m_nSequeue[i], and then balls launch one
    /// by one.
    /// </summary>
    private void InitRaffleTenTime()
    {
        m_nSequeue = RandonShuffle();
        m_nReverseSequeue = GetReverseShuffle();
        for (int i = 0; i < m_nSequeue.Length; i++)
        {
            m_nResultList[i].InitTween(m_nTargetPos[m_nSequeue[i]], m_nPos_IconEnd);
        }
        ShowNextBall();
    }
    /// <summary>
    /// Re-arms itself through DelayShowBall at half a ball's tween duration, so balls overlap in
    /// flight. Each call plays the previous ball's animation and launches ball m_showTimes towards
    /// slot m_showTimes. The call after the last launch resets the cursor and starts the first
    /// burst, so ten entries take eleven calls.
    /// </summary>
    private void ShowNextBall()
    {
        if (m_showTimes > 0)
        {
            m_aniBall[m_showTimes-1].Play();
        }
        if (m_showTimes < m_HeroList.Count)
        {
            m_objEffect_BallList[m_showTimes].gameObject.SetActive(true);
            NsEffectManager.RunReplayEffect(m_objEffect_BallList[m_showTimes], true);
            m_tpBall[m_showTimes].from = m_nPos_BallStart;
            m_tpBall[m_showTimes].to = m_nTargetPos[m_showTimes];
            // Clears any finish callback left on the tween, so a landing triggers nothing and only
            // the timer sets the pace.
            m_tpBall[m_showTimes].onFinished = null;
            m_tpBall[m_showTimes].ResetToBeginning();
            m_tpBall[m_showTimes].PlayForward();
            TimerManager.Instance.AddRealTimer("DelayShowBall", m_tpBall[m_showTimes].duration * 0.5f, ShowNextBall);
            m_showTimes++;
        }
        else
        {
            m_showTimes = 0;
            ShowBoomEffect();
        }
    }
    /// <summary>
    /// Reads the rank of card m_nSequeue[m_showTimes] and plays the burst for ranks 1 to 4 at that
    /// card's start position; any other rank plays no burst or sound but still waits. Rank 4 waits
    /// 2.75 s and the others 1.12 s before ShowSpecIcon reveals the card.
    /// </summary>
    private void ShowBoomEffect()
    {
        int star = m_nResultList[m_nSequeue[m_showTimes]].m_curRank;
        switch (star)
        {
            case 1:
                m_objEffect_Green.transform.localPosition = m_nResultList[m_nSequeue[m_showTimes]].m_posStart;
                // Switching the effect off before RunReplayEffect lets the same object restart
                // from the beginning at its new position.
                m_objEffect_Green.SetActive(false);
                NsEffectManager.RunReplayEffect(m_objEffect_Green, true);
                AudioManager.Instance.Play2DSound("Sound_130030");                
                break;
            case 2:
                m_objEffect_Blue.transform.localPosition = m_nResultList[m_nSequeue[m_showTimes]].m_posStart;
                m_objEffect_Blue.SetActive(false);                
                NsEffectManager.RunReplayEffect(m_objEffect_Blue, true);
                AudioManager.Instance.Play2DSound("Sound_130030");                
                break;
            case 3:
                m_objEffect_Purple.transform.localPosition = m_nResultList[m_nSequeue[m_showTimes]].m_posStart;
                m_objEffect_Purple.SetActive(false);                
                NsEffectManager.RunReplayEffect(m_objEffect_Purple, true);
                AudioManager.Instance.Play2DSound("Sound_130033");                
                break;
            case 4:
                m_objEffect_Orange.transform.localPosition = m_nResultList[m_nSequeue[m_showTimes]].m_posStart;
                m_objEffect_Orange.SetActive(false);                
                NsEffectManager.RunReplayEffect(m_objEffect_Orange, true);
                AudioManager.Instance.Play2DSound("Sound_130032");
                break;                
        }
        float effectLength = 0;
        if (star == 4)
        {
            effectLength = 2.75f;
        }
        else
        {
            effectLength = 1.12f;
        }
        TimerManager.Instance.AddRealTimer("RaffleAwardDisplay", effectLength, ShowSpecIcon);
    }
    /// <summary>
    /// After InitRaffleTenTime, card m_nSequeue[t] sits at slot m_nSequeue[m_nSequeue[t]], and ball
    /// k lands on slot k, so the doubly indexed ball is the one under this card. Example: if seq
    /// begins 2,0,1, step 0 reveals card 2 at slot seq[2]=1 and hides ball 1. In the single path
    /// both indexes are 0.
    /// </summary>
    private void ShowSpecIcon()
    {
        m_nShowHeroIdList.Clear();
        m_nResultList[m_nSequeue[m_showTimes]].ShowItem();
        m_objEffect_BallList[m_nSequeue[m_nSequeue[m_showTimes]]].SetActive(false);
        m_aniBall[m_nSequeue[m_nSequeue[m_showTimes]]].Stop();
        // For type 7 the chain stops here: after 0.5 s the hero popup is requested, and the next
        // step runs only when ShowNextEffect, which is public, is called again.
        if (m_nResultList[m_nSequeue[m_showTimes]].m_curData.type == 7)
        {            
            m_nShowHeroIdList.Add(m_nResultList[m_nSequeue[m_showTimes]].m_curData.id);
            TimerManager.Instance.AddRealTimer("DelayShowHero", 0.5f, DelayShowHeroImage);
        }
        else
        {
            ShowNextEffect();
        }
    }
    void DelayShowHeroImage()
    {
        RichPopManager.Instance.PopHeroActiveList(m_nShowHeroIdList);
    }
    /// <summary>
    /// Moves on to the next burst. After the last one, it flips every card marked for transfer and
    /// waits 3.1 s (1 s with no transfers) before enabling the hide-result button.
    /// </summary>
    public void ShowNextEffect()
    {
        m_showTimes++;
        if (m_showTimes < m_HeroList.Count)
        {
            ShowBoomEffect();
        }
        else
        {            
            bool bHasTransfer = false;
            for (int i = 0; i < m_nResultList.Count;i++)
            {
                if (m_nResultList[i].m_bNeedShowTransfer)
                {
                    bHasTransfer = true;
                }
            }
            if (bHasTransfer)
            {
                for (int i = 0; i < m_nResultList.Count; i++)
                {
                    if (m_nResultList[i].m_bNeedShowTransfer)
                    {
                        m_nResultList[i].StartTransfer();
                    }
                }
                AudioManager.Instance.Play2DSound("Sound_130037");
                TimerManager.Instance.AddRealTimer("DelayHideResult", 3.1f, EnableHideResult);
            }
            else
            {
                TimerManager.Instance.AddRealTimer("DelayHideResult", 1f, EnableHideResult);
            }            
        }
    }
    private void EnableHideResult()
    {
        m_btnHide.gameObject.SetActive(false);
        m_IsFinished = true;
        m_btnShowResult.gameObject.SetActive(false);
        m_btnHideResult.gameObject.SetActive(true);
    }
    /// <summary>
    /// Resets the shared cursor for the fly-off phase.
    /// </summary>
    private void HideResult()
    {
        m_btnHideResult.gameObject.SetActive(false);
        m_showTimes = 0;
        ShowNextIconHide();
    }
    /// <summary>
    /// Each call sends card m_nReverseSequeue[m_showTimes] to m_nPos_IconEnd, and PlayTween calls
    /// this method again at 0.6 of the tween duration. Since card j sits at slot m_nSequeue[j], the
    /// inverse order sends cards away in slot order 0 to 9. Once all cards are launched, it calls
    /// SendShowMarqueesInfo and shows the button that closes the view.
    /// </summary>
    private void ShowNextIconHide()
    {
        if (m_showTimes < m_HeroList.Count)
        {
            m_nResultList[m_nReverseSequeue[m_showTimes]].PlayTween();            
            m_showTimes++;
        }
        else
        {
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendShowMarqueesInfo();
            m_btnHide.gameObject.SetActive(true);
            m_btnShowResult.gameObject.SetActive(false);
            m_btnHideResult.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Called from each card's DestroyItem when its fly tween finishes. The destroy burst replays
    /// every time. The box goes back to its daiji clip and the again-buttons are decided only when
    /// m_showTimes equals the entry count, that is, for tweens that finish after the last card was
    /// launched.
    /// </summary>
    private void ShowDestroyEffect()
    {
        m_objEffect_Destroy.SetActive(false);
        NsEffectManager.RunReplayEffect(m_objEffect_Destroy, true);
        if (m_showTimes == m_HeroList.Count)
        {
            m_aniBox.Play("daiji");
            m_objEffect_Open.gameObject.SetActive(false);
            m_lblRaffleGetItem.gameObject.SetActive(false); 
            ShowRaffleAgainButton();
        }
    }
    /// <summary>
    /// Swaps each position with a random index from 0 to 9 (Range with int arguments excludes its
    /// max), so the result is always a permutation of 0 to 9. Example: if i=0 draws 3, the array
    /// starts 3,1,2,0.
    /// </summary>
    private int[] RandonShuffle()
    {
        int index = 0;
        int mix = 0;
        int size = 10;

        int[] nSeq = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
        for (int i = 0; i < nSeq.Length; i++)
        {
            index = nSeq[i];
            mix = UnityEngine.Random.Range(0, size);
            nSeq[i] = nSeq[mix];
            nSeq[mix] = index;
        }
        return nSeq;
    }        
    /// <summary>
    /// Builds the inverse of m_nSequeue, so it must run after m_nSequeue is set. Example: a seq
    /// starting 2,0,1 gives rev[0]=1, rev[1]=2, rev[2]=0.
    /// </summary>
    private int[] GetReverseShuffle()
    {
        int[] nSeq = new int[10];
        for (int i = 0; i < nSeq.Length; i++)
        {
            for (int j = 0; j < m_nSequeue.Length; j++)
            {
                if (m_nSequeue[j] == i)
                {
                    nSeq[i] = j;
                }
            }
        }
        return nSeq;
    }
    private int[] GetOriginSeq()
    {
        return new int[10] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
    }
    /// <summary>
    /// Stops pending timers, sends the RafflePop guide event, hides this panel, shows the parent
    /// view, and saves the skip-display toggle to the player.
    /// </summary>
    public void HideView()
    {
        DestroyTimer();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "RafflePop" });
        m_pnlRaffleResultView.SetActive(false);
        m_RaffleView.ShowRaffleView();
        GamePlayer.Instance.m_bPassRaffleShow = m_togPassDisplay.value;
    }
    /// <summary>
    /// Removes the named timers of the chain; called when a draw starts and when the view closes.
    /// </summary>
    private void DestroyTimer()
    {
        TimerManager.Instance.Destroy("RaffleAwardDisplay");
        TimerManager.Instance.Destroy("DelayShow");
        TimerManager.Instance.Destroy("DelayShowBoom");
        TimerManager.Instance.Destroy("DelayShowBall");
        TimerManager.Instance.Destroy("DelayShowHero");
        TimerManager.Instance.Destroy("DelayHideResult");
    }
    /// <summary>
    /// With operateIndex 0, the free button shows only when BuyHeroFreeTime is at most 0. With 1, a
    /// single draw shows its button unless it was paid with an item the player no longer has. A ten
    /// draw hides its button when it was free; otherwise the same item check applies with the gold
    /// item id.
    /// </summary>
    private void ShowRaffleAgainButton()
    {
        
        if (m_operateIndex == 0)
        {
            if (GamePlayer.Instance.BuyHeroFreeTime <= 0)
            {
                m_btnRaffleFreeAgain.gameObject.SetActive(true);
            }
        }
        else if (m_operateIndex == 1)
        {
            if (m_HeroList.Count == 1)
            {
                if (m_bUseItem)
                {
                    int itemCount = GamePlayer.Instance.GetItemManager().GetItemCount(m_nRecruitItemID);                    
                    m_btnRaffleOnceAgain.gameObject.SetActive(itemCount > 0);
                }
                else
                {
                    m_btnRaffleOnceAgain.gameObject.SetActive(true);
                }
            }
            else
            {
                if (m_bIsFree)
                {
                    m_btnRaffleTenTimesAgain.gameObject.SetActive(false);
                }
                else
                {
                    if (m_bUseItem)
                    {
                        int itemCount = GamePlayer.Instance.GetItemManager().GetItemCount(m_nGoldRecruitItemId);                        
                        m_btnRaffleTenTimesAgain.gameObject.SetActive(itemCount > 0);
                    }
                    else
                    {
                        m_btnRaffleTenTimesAgain.gameObject.SetActive(true);
                    }
                }
            }
        }
        
        
    }
    #region 点击处理
    /// <summary>
    /// Acts only when the last draw was of kind 0, matching the button shown by
    /// ShowRaffleAgainButton.
    /// </summary>
    private void OnBtnRaffleFreeAgainClick()
    {
        if (m_operateIndex == 0)
        {
            m_RaffleView.OnBtnRaffleFreeClick();
            GamePlayer.Instance.m_bPassRaffleShow = m_togPassDisplay.value;
        }
    }
    private void OnBtnRaffleOnceAgainClick()
    {
        if (m_operateIndex == 1)
        {
            m_RaffleView.OnBtnRaffleOnceClick();
            GamePlayer.Instance.m_bPassRaffleShow = m_togPassDisplay.value;
        }
    }
    /// <summary>
    /// No m_operateIndex check here; the button only appears when m_operateIndex is 1 with a
    /// multi-entry list.
    /// </summary>
    private void OnBtnRaffleTenTimesAgainClick()
    {
        m_RaffleView.OnBtnRaffleTenTimesClick();
        GamePlayer.Instance.m_bPassRaffleShow = m_togPassDisplay.value;
    }
    /// <summary>
    /// The box Animation is looked up again on child 900003, replacing the one cached in
    /// WidgetInit, so later Play calls use this child. Clip show plays with daiji queued behind it,
    /// and the timer fires after show alone, handing over to EnableShowResult.
    /// </summary>
    private void ShowAwardBox()
    {
        m_objBox.SetActive(true);
        m_objBoxEffect.SetActive(true);
        m_aniBox = UIHelper.GetChild(m_objBox, "900003").GetComponent<Animation>();
        m_aniBox.Play("show");
        m_aniBox.PlayQueued("daiji");

        float aniLength = 0.0f;
        aniLength += m_aniBox["show"].length;
        TimerManager.Instance.AddRealTimer("RaffleAwardDisplay", aniLength, EnableShowResult);
    }
    /// <summary>
    /// Calls ShowResult directly, so the box opens on its own without a click on the show-result
    /// button.
    /// </summary>
    private void EnableShowResult()
    {
        m_btnShowResult.gameObject.SetActive(false);        
        ShowResult();
    }
    #endregion

    /// <summary>
    /// One result card. It shows a hero, item or equipment chosen by HeroBuy type and records the
    /// rank that picks the burst colour. It runs a position tween for the fly-off, an outer
    /// rotation for the transfer flip and an inner rotation after the flip. The parent view reads
    /// m_posStart, m_curData, m_curRank and m_bNeedShowTransfer.
    /// </summary>
    public class SpecResultItem
    {
        private UISprite[] m_sprStarList = new UISprite[5];
        private RaffleResultView m_parent;
        private GameObject m_objWgt;
        private GameObject m_objWgtChild;
        private UISprite m_sprItem;
        private UIGrid m_grid;
        private UILabel m_lblSoulNum;
        private UILabel m_lblName;
        private UISprite m_sprRank;
        private UISprite m_sprEffect;
        private GameObject m_objNewTip;
        private GameObject m_objSoulTip;
        private TweenPosition m_TweenPosition;
        private Animation m_aniTween;
        public TweenRotation m_TweenRotation;
        private TweenRotation m_TweenRotation_Child;
        public Vector3 m_posStart;
        public HeroBuy m_curData;
        public int m_curRank;
        public bool m_bNeedShowTransfer = false;
        public SpecResultItem(GameObject obj,RaffleResultView view)
        {
            m_objWgt = obj;
            m_parent = view;
            m_TweenPosition = m_objWgt.GetComponent<TweenPosition>();
            m_TweenRotation = m_objWgt.GetComponent<TweenRotation>();
            m_objWgtChild = UIHelper.GetChild(m_objWgt, "Container");
            m_TweenRotation_Child = m_objWgtChild.GetComponent<TweenRotation>();
            GameObject objContainer = UIHelper.GetChild(m_objWgt, "Container/Container");
            m_aniTween = objContainer.GetComponent<Animation>();
            // When the fly-off finishes, the card hides itself and notifies the parent.
            m_TweenPosition.SetOnFinished(DestroyItem);
            m_sprItem = UIHelper.GetChild<UISprite>(m_objWgt, "Container/Container/Spr_Portrait");
            m_grid = UIHelper.GetChild<UIGrid>(m_objWgt, "Container/Container/Grid");
            for (int i = 0; i < m_sprStarList.Length;i++)
            {
                // Sprites Star_1 to Star_5 map to indexes 0 to 4.
                m_sprStarList[i] = UIHelper.GetChild<UISprite>(m_objWgt, "Container/Container/Grid/Star_"+(i+1).ToString());
            }
            m_lblSoulNum = UIHelper.GetChild<UILabel>(m_objWgt, "Container/Container/Lbl_SoulCount");
            m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "Container/Container/Lbl_Name");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objWgt, "Container/Container/Spr_Rank");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_objWgt, "Container/Container/sprEffect");
            m_objNewTip = UIHelper.GetChild(m_objWgt, "Container/Container/Spr_NewMask");
            m_objSoulTip = UIHelper.GetChild(m_objWgt, "Container/Container/Spr_SoulTip");
        }
        /// <summary>
        /// Places the card at its start position and resets both rotations; the fly-off keeps the x
        /// and y of the start and end points but uses z -400 for both.
        /// </summary>
        public void InitTween(Vector3 starPos,Vector3 endPos)
        {
            m_posStart = starPos;
            m_objWgt.transform.localPosition = starPos;
            m_TweenRotation.ResetToBeginning();
            m_TweenRotation_Child.ResetToBeginning();
            m_TweenPosition.from = new Vector3(starPos.x, starPos.y, -400);
            m_TweenPosition.to = new Vector3(endPos.x, endPos.y, -400);
        }
        /// <summary>
        /// Sets the data and shows the post-transfer view directly, leaving the transfer flag
        /// unchanged.
        /// </summary>
        public void UpdateInfo(HeroBuy item)
        {
            m_curData = item;
            m_TweenPosition.ResetToBeginning();
            m_TweenPosition.enabled = false;
            RefreshInfoAfterTransfer();
        }
        public void RefreshInfoAfterTransfer()
        {
            // Type 7 shows a hero with the new marker, 2 an item and 1 equipment; any other type
            // leaves the card's previous display.
            if (m_curData.type == 7)
            {
                UpdateHeroData(m_curData.id, true);
            }
            else if (m_curData.type == 2)
            {
                UpdateItemData(m_curData.id);
            }
            else if (m_curData.type == 1)
            {
                UpdateEquipData(m_curData.id);
            }            
        }
        /// <summary>
        /// Resets all three tweens, records whether this entry will flip, and shows the
        /// pre-transfer view.
        /// </summary>
        public void UpdateInfoBeforeTransfer(HeroBuy item)
        {
            m_curData = item;
            m_TweenPosition.ResetToBeginning();
            m_TweenPosition.enabled = false;
            m_TweenRotation.ResetToBeginning();
            m_TweenRotation_Child.ResetToBeginning();
            m_bNeedShowTransfer = item.needChange;
            RefreshCurDataBeforeTranfer();
        }
        public void RefreshCurDataBeforeTranfer()
        {            
            if (m_curData.type == 7)
            {
                UpdateHeroData(m_curData.id, true);
            }
            else if (m_curData.type == 2)
            {
                // When needChange is set and the item's main type is 2, the card first shows the
                // hero whose id is in m_attrValue, without the new marker; int.Parse throws if
                // that value is not an integer. After the flip, TransferData shows the item
                // itself.
                if (m_curData.needChange)
                {
                    ItemDesc desc = DataManager.Instance.ItemDescContainer.GetItemData(m_curData.id);
                    if (desc.m_mainType == 2)
                    {
                        int heroId = int.Parse(desc.m_attrValue);
                        UpdateHeroData(heroId,false);
                    }
                    else
                    {
                        UpdateItemData(m_curData.id);
                    }
                }
                else
                {
                    UpdateItemData(m_curData.id);
                }
            }
            else if (m_curData.type == 1)
            {
                UpdateEquipData(m_curData.id);
            }            
        }
        /// <summary>
        /// The rank comes from hero quality. Stars use m_curData.star through GetColorByStar, even
        /// when heroId came from an item. Index i is full when i &lt;= starCount, so 2 fills three
        /// stars, 4 fills all five, and a negative value fills none.
        /// </summary>
        private void UpdateHeroData(int heroId,bool bShowNewTip)
        {
            HeroDesc desc = DataManager.Instance.HeroDesContainer.GetData(heroId);
            UIHelper.SetHeroHeadSprite(m_sprItem, desc.m_resCode);
            m_objNewTip.SetActive(bShowNewTip);
            int starCount = 0;
            m_curRank = desc.m_quality;
            starCount = UIHelper.GetColorByStar(m_curData.star);
            m_grid.gameObject.SetActive(true);
            for (int i = 0; i < 5; i++)
            {
                if (i <= starCount)
                {
                    m_sprStarList[i].spriteName = "iconStar_full";                    
                }
                else
                {
                    m_sprStarList[i].spriteName = "iconStar_empty";                    
                }
            }
            int quality = desc.m_quality;
            m_sprRank.spriteName = UIHelper.GetQualityIcon(quality);
            UIHelper.SetItemEffect(m_sprEffect, quality);
            m_lblSoulNum.gameObject.SetActive(false);
            m_lblName.text = desc.m_name;
            m_lblName.color = UIHelper.GetQualityColor(desc.m_quality);
            m_objSoulTip.SetActive(false);
        }
        /// <summary>
        /// The rank comes from item colour, and main type 2 uses the soul icon. The count label
        /// shows only above 1: num 5 shows "5", num 1 hides it.
        /// </summary>
        private void UpdateItemData(int itemId)
        {
            ItemDesc desc = DataManager.Instance.ItemDescContainer.GetItemData(itemId);
            m_curRank = desc.m_color;
            if (desc.m_mainType == 2)
            {
                UIHelper.SetSoulIcon(m_sprItem, desc.m_resCode);
            }
            else
            {
                UIHelper.SetItemIcon(m_sprItem, desc.m_resCode);
            }
            
            m_objNewTip.SetActive(false);
            m_grid.gameObject.SetActive(false);            
            m_sprRank.spriteName = UIHelper.GetQualityIcon(desc.m_color);
            UIHelper.SetItemEffect(m_sprEffect, desc.m_color);
            if (m_curData.num > 1)
            {
                m_lblSoulNum.gameObject.SetActive(true);
                m_lblSoulNum.text = m_curData.num.ToString();
            }
            else
            {
                m_lblSoulNum.gameObject.SetActive(false);
            }
            m_lblName.text = desc.m_name;
            m_lblName.color = UIHelper.GetQualityColor(desc.m_color);
            m_objSoulTip.SetActive(false);
        }
        /// <summary>
        /// Equipment takes its rank from its colour and shows no stars or count.
        /// </summary>
        private void UpdateEquipData(int equipId)
        {
            EquipmentsDesc desc = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(equipId);
            m_curRank = desc.m_color;
            UIHelper.SetEquipIcon(m_sprItem, desc.m_resCode);
            m_objNewTip.SetActive(false);
            m_grid.gameObject.SetActive(false);            
            m_sprRank.spriteName = UIHelper.GetQualityIcon(desc.m_color);
            UIHelper.SetItemEffect(m_sprEffect, desc.m_color);
            m_lblSoulNum.gameObject.SetActive(false);
            m_lblName.text = desc.m_name;
            m_lblName.color = UIHelper.GetQualityColor(desc.m_color);
            m_objSoulTip.SetActive(false);
        }
        /// <summary>
        /// Puts the card back at its slot before showing it, since the fly-off tween may have moved
        /// it.
        /// </summary>
        public void ShowItem()
        {
            m_objWgt.transform.localPosition = m_posStart;
            m_objWgt.SetActive(true);
            m_aniTween.Play();
        }
        /// <summary>
        /// Stops the card's idle animation, starts the fly-off, and schedules the parent's next
        /// card at 0.6 of the tween duration, so flights overlap.
        /// </summary>
        public void PlayTween()
        {
            m_TweenPosition.ResetToBeginning();
            m_aniTween.Stop();
            m_TweenPosition.PlayForward();
            TimerManager.Instance.AddRealTimer("DelayShow", m_TweenPosition.duration*0.6f, m_parent.ShowNextIconHide);
        }
        public void HideItem()
        {
            m_objWgt.SetActive(false);
        }
        /// <summary>
        /// The flag is cleared after notifying the parent, so a card reused in the next draw only
        /// flips if UpdateInfoBeforeTransfer sets it again.
        /// </summary>
        private void DestroyItem()
        {
            m_objWgt.SetActive(false);
            m_parent.ShowDestroyEffect();
            m_bNeedShowTransfer  = false;
        }
        /// <summary>
        /// The outer rotation runs first; its finish callback swaps in the post-transfer data and
        /// then plays the inner rotation, so the new face appears midway through the flip.
        /// </summary>
        public void StartTransfer()
        {
            m_TweenRotation.ResetToBeginning();
            m_TweenRotation.SetOnFinished(TransferData);
            m_TweenRotation.PlayForward();
        }
        private void TransferData()
        {
            RefreshInfoAfterTransfer();
            m_TweenRotation_Child.ResetToBeginning();
            m_TweenRotation_Child.PlayForward();
        }
    }
}
