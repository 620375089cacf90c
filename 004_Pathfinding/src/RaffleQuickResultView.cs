/*
 * Shows the result screen after a hero draw of one or ten results. Construction fixes ten target
 * slots, clones ten SpecResultItem widgets from a template and wires the retry and close buttons
 * to the parent RaffleView. InitResult must then be called with the results: it fills the widgets,
 * picks a sound from the results, restarts the box animation shown through a render texture, sets
 * the reward tip, lays the widgets out for a single or ten draw and decides which retry button to
 * show. HideView sends a guide event, hides the panel and hands control back to the parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class RaffleQuickResultView
{
    private GameObject m_pnlView;

    private GameObject m_objSpecHeroItem;
    private UIButton m_btnRaffleFreeAgain;                //免费再来一次按钮
    private UIButton m_btnRaffleOnceAgain;                //仅支持抽取单抽从新抽
    private UIButton m_btnRaffleTenTimesAgain;
    private GameObject m_objBox;
    private Animation m_aniBox;
    private UIButton m_btnHide;
    private UILabel m_lblRaffleGetItem;

    /// <summary>
    /// Ten pooled result widgets; widget i always shows result i, while its slot position comes
    /// from the layout sequence.
    /// </summary>
    private List<SpecResultItem> m_nResultList = new List<SpecResultItem>();
    private List<HeroBuy> m_HeroList = new List<HeroBuy>();
    /// <summary>
    /// Ten screen slots for a ten draw, top row first and then bottom row, all at z -218.
    /// </summary>
    private List<Vector3> m_nTargetPos = new List<Vector3>();
    /// <summary>
    /// Declared as Vector2, so the initializer's z is dropped; InitTween widens it back, placing
    /// the single result at (0, 175, 0).
    /// </summary>
    private Vector2 m_nPos_BallOnceEnd = new Vector3(0, 175, 0); 

    /// <summary>
    /// The raffle button that started the draw, compared against RaffleDefine.RaffleButtonIndex; -1
    /// until InitResult runs.
    /// </summary>
    private int m_operateIndex = -1;
    private RaffleView m_parent;
    /// <summary>
    /// Items whose count decides whether the retry for an item-paid single draw (first id) or ten
    /// draw (second id) is offered.
    /// </summary>
    private int m_nRecruitItemID = 70001;           //可以创建英雄道具ID--------目前应该是英雄之书
    private int m_nGoldRecruitItemId = 70053;

    private bool m_bUseItem = false;
    private bool m_bIsFree = false;
    private List<int> m_nShowHeroIdList = new List<int>();
    private UITexture m_BoxRenderTex;
    /// <summary>
    /// m_nSequeue[i] is the slot used for result i; m_nReverseSequeue maps a slot back to its
    /// result.
    /// </summary>
    private int[] m_nSequeue = new int[10];
    private int[] m_nReverseSequeue = new int[10];

    public RaffleQuickResultView(GameObject obj, RaffleView parent)
    {
        m_pnlView = obj;
        m_parent = parent;
        // InitTargetPos must run before WidgetInit, since each cloned widget is placed at
        // m_nTargetPos[i] as it is built.
        InitTargetPos();
        WidgetInit();
    }

    void InitTargetPos()
    {
        m_nTargetPos.Add(new Vector3(-354f, 289f, -218f));
        m_nTargetPos.Add(new Vector3(-178f, 261f, -218));
        m_nTargetPos.Add(new Vector3(-3f, 298f, -218));
        m_nTargetPos.Add(new Vector3(180f, 266f, -218));
        m_nTargetPos.Add(new Vector3(354f, 291f, -218f));
        m_nTargetPos.Add(new Vector3(-393f, 88f, -218f));
        m_nTargetPos.Add(new Vector3(-200f, 118f, -218));
        m_nTargetPos.Add(new Vector3(-3f, 105f, -218));
        m_nTargetPos.Add(new Vector3(201f, 118f, -218));
        m_nTargetPos.Add(new Vector3(391f, 90f, -218f));
    }
    void WidgetInit()
    {
        m_btnHide = UIHelper.GetChild<UIButton>(m_pnlView, "Btn_Hide");
        EventDelegate.Add(m_btnHide.onClick, HideView);

        m_objSpecHeroItem = UIHelper.GetChild(m_pnlView, "Wgt_RaffleResult/Grid/SpecHero");
        // Exactly ten widgets are cloned; InitResult indexes this pool by result, so more than ten
        // results would run past it.
        for (int i = 0; i < 10; i++)
        {
            GameObject newResultItem = UIHelper.CloneTemplate(m_objSpecHeroItem);
            SpecResultItem newItem = new SpecResultItem(newResultItem);
            m_nResultList.Add(newItem);
            m_nResultList[i].InitTween(m_nTargetPos[i]);
        }

        m_btnRaffleFreeAgain = UIHelper.GetChild<UIButton>(m_pnlView, "Wgt_RaffleResult/Btn_RaffleFreeAgain");
        EventDelegate.Add(m_btnRaffleFreeAgain.onClick, OnBtnRaffleFreeAgainClick);

        m_btnRaffleOnceAgain = UIHelper.GetChild<UIButton>(m_pnlView, "Wgt_RaffleResult/Btn_RaffleAgain");
        EventDelegate.Add(m_btnRaffleOnceAgain.onClick, OnBtnRaffleOnceAgainClick);

        m_btnRaffleTenTimesAgain = UIHelper.GetChild<UIButton>(m_pnlView, "Wgt_RaffleResult/Btn_RaffleTenTimes");
        EventDelegate.Add(m_btnRaffleTenTimesAgain.onClick, OnBtnRaffleTenTimesAgainClick);

        m_lblRaffleGetItem = UIHelper.GetChild<UILabel>(m_pnlView, "Lbl_Get");

        // The box camera renders into a new 512 by 512 ARGB32 texture with a 24-bit depth buffer,
        // which the UITexture displays so the 3D box model appears inside the UI.
        Camera boxCamera = UIHelper.GetChild(m_pnlView, "Camera").GetComponent<Camera>();
        boxCamera.targetTexture = new RenderTexture(512, 512, 24, RenderTextureFormat.ARGB32);
        m_BoxRenderTex = UIHelper.GetChild<UITexture>(m_pnlView, "Texture");
        m_BoxRenderTex.mainTexture = boxCamera.targetTexture;
        m_objBox = UIHelper.GetChild(m_pnlView, "model/900003/900003");
        m_aniBox = m_objBox.GetComponent<Animation>();
    }

    public void InitResult(List<HeroBuy> heroList, int operateIndex, bool bUseItem, bool bIsFree)
    {
        m_bUseItem = bUseItem;
        m_bIsFree = bIsFree;
        m_operateIndex = operateIndex;
        m_pnlView.SetActive(true);
        m_HeroList.Clear();
        // From here the caller's list is held by reference; ShowIcon, StartRaffle and the retry
        // checks read its Count.
        m_HeroList = heroList;
        bool bShowPlayMusic = false;
        for (int i = 0; i < heroList.Count; ++i)
        {
            m_nResultList[i].UpdateInfo(heroList[i]);

            //判断如果是英雄且新英雄或获得的道具是英雄碎片则播华丽的音乐
            if (heroList[i].type == (int)AwardType.EAT_HERO && heroList[i].star == 3 || heroList[i].type == (int)AwardType.EAT_HEROITEM && heroList[i].num == 40)
            {
                bShowPlayMusic = true;
            }
        }

        if (bShowPlayMusic == true)
        {
            AudioManager.Instance.Play2DSound("Sound_130019");
        }
        else
        {
            AudioManager.Instance.Play2DSound("Sound_130018");
        }

        // All three retry buttons are hidden first; ShowRaffleAgainButton later shows at most one
        // of them.
        m_btnHide.gameObject.SetActive(true);
        m_btnRaffleFreeAgain.gameObject.SetActive(false);
        m_btnRaffleOnceAgain.gameObject.SetActive(false);
        m_btnRaffleTenTimesAgain.gameObject.SetActive(false);

        m_aniBox.Play("choujiangbaoxiang");
        m_aniBox["choujiangbaoxiang"].normalizedTime = m_aniBox["choujiangbaoxiang"].length * (0.75f);

        // The open sound is scheduled on a timer named "PlaySound" half a second after the draw
        // sound.
        TimerManager.Instance.AddRealTimer("PlaySound", 0.5f, PlayOpenSound);
        // One result counts as a single draw; any other count takes the ten-draw tip, though
        // StartRaffle lays out only counts of one or ten.
        InitRaffleGetItem(m_HeroList.Count == 1);
        StartRaffle();
    }

    void InitRaffleGetItem(bool bGetOnceItem)
    {
        m_lblRaffleGetItem.gameObject.SetActive(true);
        string awardStr = string.Empty;
        if (bGetOnceItem == true)
        {
            awardStr = CommonDefine.RaffleDefine.m_OnceAward;
            // Field 0 of the award string is the item id for the name lookup and field 2 the
            // amount; the [rrggbb]...[-] tags are NGUI colour markup, green for a single draw and
            // cyan for ten, and the last argument is the draw count.
            int itemId = XmlHelper.GetIntValue(awardStr, 0);
            int num = XmlHelper.GetIntValue(awardStr, 2);
            string colorName = string.Format("[00ff00]{0}[-]", DataManager.Instance.ItemDescContainer.GetItemName(itemId));
            m_lblRaffleGetItem.text = UIHelper.GetReplaceText("RaffleGetItemTip", num, colorName, 1);
        }
        else
        {
            awardStr = CommonDefine.RaffleDefine.m_TenTimesAward;
            int itemId = XmlHelper.GetIntValue(awardStr, 0);
            int num = XmlHelper.GetIntValue(awardStr, 2);
            string colorName = string.Format("[00ffff]{0}[-]", DataManager.Instance.ItemDescContainer.GetItemName(itemId));
            m_lblRaffleGetItem.text = UIHelper.GetReplaceText("RaffleGetItemTip", num, colorName, 10);
        }
    }

    void StartRaffle()
    {
        // Other counts skip layout, the hero popup and ShowRaffleAgainButton, so the retry buttons
        // stay hidden.
        if (m_HeroList.Count == 1)
        {
            InitRaffleOnce();
        }
        else if (m_HeroList.Count == 10)
        {
            InitRaffleTenTime();
        }
    }

    void InitRaffleOnce()
    {
        m_nSequeue = GetOriginSeq();

        // The single result moves to (0, 175), and the other nine widgets are hidden because they
        // may still show an earlier ten draw.
        m_nResultList[0].InitTween(m_nPos_BallOnceEnd);

        for (int i = 1; i < m_nResultList.Count; ++i)
        {
            m_nResultList[i].HideItem();
        }

        // The reverse map is reset to identity, matching the unshuffled sequence.
        for (int i = 0; i < m_nReverseSequeue.Length; i++)
        {
            m_nReverseSequeue[i] = i;
        }

        ShowIcon();
        ShowRaffleAgainButton();
    }

    void InitRaffleTenTime()
    {
        // The reverse map must be built after m_nSequeue is assigned, because GetReverseShuffle
        // reads the field.
        m_nSequeue = RandonShuffle();
        m_nReverseSequeue = GetReverseShuffle();

        for (int i = 0; i < m_nSequeue.Length; ++i)
        {
            // Result i goes to slot m_nSequeue[i]; for example, with m_nSequeue[0] = 7 the first
            // result sits at (-3, 105), the middle of the bottom row.
            m_nResultList[i].InitTween(m_nTargetPos[m_nSequeue[i]]);
        }
        ShowIcon();
        ShowRaffleAgainButton();
    }

    void ShowIcon()
    {
        m_nShowHeroIdList.Clear();
        for (int i = 0; i < m_HeroList.Count; ++i)
        {
            // Only hero results are collected, read back from each widget's m_curData, which
            // UpdateInfo set from the same list index; items and equipment never trigger the
            // popup.
            if (m_nResultList[i].m_curData.type == (int)AwardType.EAT_HERO)
            {
                m_nShowHeroIdList.Add(m_nResultList[i].m_curData.id);
            }
        }
        if (m_nShowHeroIdList.Count > 0) //如果新英雄数为1个及以上显示新英雄
        {
            DelayShowHeroImage();
        }
    }

    void ShowRaffleAgainButton()
    {
        //initial button
        if (m_operateIndex == (int)RaffleDefine.RaffleButtonIndex.RAFFELE_BUTTON_ONCE_FREE)
        {
            // A free single draw offers a free retry only while BuyHeroFreeTime is zero or below.
            if (GamePlayer.Instance.BuyHeroFreeTime <= 0)
            {
                m_btnRaffleFreeAgain.gameObject.SetActive(true);
            }
        }
        else if (m_operateIndex == (int)RaffleDefine.RaffleButtonIndex.RAFFELE_BUTTON_COSTGOLD)
        {
            if (m_HeroList.Count == 1)
            {
                // An item-paid single draw offers a retry only while at least one item of the
                // first recruit id remains; a gold-paid one always offers it.
                if (m_bUseItem == true)
                {
                    int nItemCount = GamePlayer.Instance.GetItemManager().GetItemCount(m_nRecruitItemID);
                    m_btnRaffleOnceAgain.gameObject.SetActive(nItemCount > 0);
                }
                else
                {
                    m_btnRaffleOnceAgain.gameObject.SetActive(true);
                }
            }
            else
            {
                // A free ten draw never offers a retry; an item-paid ten draw needs at least one
                // of the second recruit id.
                if (m_bIsFree == true)
                {
                    //免费十连抽只能抽一次
                    m_btnRaffleTenTimesAgain.gameObject.SetActive(false);

                }
                else if (m_bUseItem == true)
                {
                    int nItemCount = GamePlayer.Instance.GetItemManager().GetItemCount(m_nGoldRecruitItemId);
                    m_btnRaffleTenTimesAgain.gameObject.SetActive(nItemCount > 0);
                }
                else
                {
                    m_btnRaffleTenTimesAgain.gameObject.SetActive(true);
                }
            }
        }
    }

    void OnBtnRaffleFreeAgainClick()
    {
        // The free and single retries re-check the button that opened the draw before delegating
        // to the parent; the ten-draw retry delegates without a check.
        if (m_operateIndex == (int)RaffleDefine.RaffleButtonIndex.RAFFELE_BUTTON_ONCE_FREE)
        {
            m_parent.OnBtnRaffleFreeClick();
        }
    }

    void OnBtnRaffleOnceAgainClick()
    {
        if (m_operateIndex == (int)RaffleDefine.RaffleButtonIndex.RAFFELE_BUTTON_COSTGOLD)
        {
            m_parent.OnBtnRaffleOnceClick();
        }
    }

    void OnBtnRaffleTenTimesAgainClick()
    {
        m_parent.OnBtnRaffleTenTimesClick();
    }

    void DelayShowHeroImage()
    {
        RichPopManager.Instance.PopHeroActiveList(m_nShowHeroIdList);
    }
    
    int[] RandonShuffle()
    {
        int[] arry = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9};
        int temp = 0;
        int flag = 0;
        // Each position swaps with a random index from 0 to 9, since Unity's int Range excludes
        // the maximum, so the result is always a permutation of 0 to 9.
        for (int i = 0; i < arry.Length; i++)
        {
            temp = arry[i];
            flag = Random.Range(0, 10);
            arry[i] = arry[flag];
            arry[flag] = temp;
        }
        return arry;
    }

    int[] GetReverseShuffle()
    {
        int[] tmpSeq = new int[10];
        for (int i = 0; i < tmpSeq.Length; i++)
        {
            // Builds the inverse permutation by search: tmpSeq[i] is the position j where
            // m_nSequeue holds i, so m_nSequeue {2, 0, 1, ...} gives {1, 2, 0, ...}.
            for (int j = 0; j < m_nSequeue.Length; j++)
            {
                if (m_nSequeue[j] == i)
                {
                    tmpSeq[i] = j;
                }
            }
        }

        return tmpSeq;
    }

    int[] GetOriginSeq()
    {
        return new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
    }

    void PlayOpenSound()
    {
        AudioManager.Instance.Play2DSound("Sound_130031");
    }
    
    public void HideView()
    {
        // Also bound to Btn_Hide; the guide event goes out first, then the panel closes and the
        // parent raffle view is shown.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "RafflePop");
        m_pnlView.SetActive(false);
        m_parent.ShowRaffleView();
    }

    /// <summary>
    /// One result widget: its inner container bobs on a TweenPosition, and its portrait, stars,
    /// count, name and quality frame come from a hero, hero item or equipment description.
    /// m_curRank keeps the quality or colour of what it last showed.
    /// </summary>
    public class SpecResultItem
    {
        GameObject m_objWgt;
        UISprite m_sprItem;
        UISprite[] m_sprStarList = new UISprite[5];
        UIGrid m_grid = null;
        UILabel m_lblSoulNum;
        UILabel m_lblName;
        UISprite m_sprRank;
        UISprite m_sprEffect;
        GameObject m_objNewTip = null;
        GameObject m_objSoulTip;
        TweenPosition m_tpTween;
        public HeroBuy m_curData; 
        public int m_curRank = 0;
        public bool m_bNeedShowTransfer = false;

        public SpecResultItem(GameObject obj)
        {
            m_objWgt = obj;
            GameObject goContainer = UIHelper.GetChild(m_objWgt, "Container/Container");
            m_tpTween = goContainer.GetComponent<TweenPosition>();
            // Each widget picks, with even odds, whether its bob starts below and rises or starts
            // above and falls, so the ten results do not move in step.
            bool bFromUpSence = Random.Range(0f, 1f) < 0.5f;
            if (bFromUpSence == false)
            {
                m_tpTween.from.y = Random.Range(-7, -10);
                m_tpTween.to.y = Random.Range(7, 10);
            }
            else
            {
                m_tpTween.from.y = Random.Range(7, 10);
                m_tpTween.to.y = Random.Range(-7, -10);
            }
            m_sprItem = UIHelper.GetChild<UISprite>(m_objWgt, "Container/Container/Spr_Portrait");
            m_grid = UIHelper.GetChild<UIGrid>(m_objWgt, "Container/Container/Grid");
            for (int i = 0; i < m_sprStarList.Length; ++i)
            {
                m_sprStarList[i] = UIHelper.GetChild<UISprite>(m_objWgt, "Container/Container/Grid/Star_" + (i + 1).ToString());
            }
            m_lblSoulNum = UIHelper.GetChild<UILabel>(m_objWgt, "Container/Container/Lbl_SoulCount");
            m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "Container/Container/Lbl_Name");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objWgt, "Container/Container/Spr_Rank");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_objWgt, "Container/Container/sprEffect");
            m_objNewTip = UIHelper.GetChild(m_objWgt, "Container/Container/Spr_NewMask");
            m_objSoulTip = UIHelper.GetChild(m_objWgt, "Container/Container/Spr_SoulTip");
        }

        public void InitTween(Vector3 starPos)
        {
            // Only the outer widget is placed; the tween runs on the inner container, so placement
            // and bobbing do not overwrite each other.
            m_objWgt.transform.localPosition = starPos;
        }

        public void UpdateInfo(HeroBuy item)
        {
            m_objWgt.SetActive(true);
            m_curData = item;
            // The widget is activated and its tween started before it is filled; heroes shown this
            // way get the new tip.
            m_tpTween.PlayForward();
            RefreshInfoAfterTransfer();
        }

        public void RefreshInfoAfterTransfer()
        {
            if (m_curData.type == (int)AwardType.EAT_HERO)
            {
                UpdateHeroData(m_curData.id, true);
            }
            else if (m_curData.type == (int)AwardType.EAT_HEROITEM)
            {
                UpdateItemData(m_curData.id);
            }
            else if (m_curData.type == (int)AwardType.EAT_EQUIP)
            {
                UpdateEquipData(m_curData.id);
            }
        }

        /// <summary>
        /// Unlike UpdateInfo, this stores the result without activating the widget or starting its
        /// tween.
        /// </summary>
        public void UpdateInfoBeforeTransfer(HeroBuy item)
        {
            m_curData = item;
            RefreshCurDataBeforeTranfer();
        }

        public void RefreshCurDataBeforeTranfer()
        {
            if (m_curData.type == (int)AwardType.EAT_HERO)
            {
                UpdateHeroData(m_curData.id, true);
            }
            else if (m_curData.type == (int)AwardType.EAT_HEROITEM && m_curData.needChange == true)
            {
                ItemDesc itemdesc = DataManager.Instance.ItemDescContainer.GetItemData(m_curData.id);
                if (itemdesc.m_mainType == (int)ItemMainType.HERO)
                {
                    int heroId = int.Parse(itemdesc.m_attrValue);
                    UpdateHeroData(heroId, false);
                }
                else
                {
                    UpdateItemData(m_curData.id);
                }
            }
            else if (m_curData.type == (int)AwardType.EAT_HEROITEM && m_curData.needChange == false)
            {
                UpdateItemData(m_curData.id);
            }
            else if (m_curData.type == (int)AwardType.EAT_EQUIP)
            {
                UpdateEquipData(m_curData.id);
            }
        }

        void UpdateHeroData(int heroId, bool bShowNewTip)
        {
            HeroDesc desc = DataManager.Instance.HeroDesContainer.GetData(heroId);
            UIHelper.SetHeroHeadSprite(m_sprItem, desc.m_resCode);
            // The new tip follows the caller: shown for hero results and hidden when a hero item
            // is displayed as its hero.
            m_objNewTip.SetActive(bShowNewTip);

            int k_Star = 0;
            m_curRank = desc.m_quality;
            // The awarded star counts rank steps, three to a shown star (as Hero.Star), so
            // i <= k_Star fills star / 3 + 1 stars.
            k_Star = UIHelper.GetColorByStar(m_curData.star);
            m_grid.gameObject.SetActive(true);
            for (int i = 0; i < 5; i++)
            {
                if (i <= k_Star)
                {
                    m_sprStarList[i].spriteName = "iconStar_full";
                }
                else
                {
                    m_sprStarList[i].spriteName = "iconStar_empty";
                }
            }
            int k_Quality = desc.m_quality;
            m_sprRank.spriteName = UIHelper.GetQualityIcon(k_Quality);
            UIHelper.SetItemEffect(m_sprEffect, k_Quality);
            m_lblSoulNum.gameObject.SetActive(false);
            m_lblName.text = desc.m_name;
            m_lblName.color = UIHelper.GetQualityColor(desc.m_quality);
            m_objSoulTip.SetActive(false);
        }

        void UpdateItemData(int itemId)
        {
            ItemDesc itemdesc = DataManager.Instance.ItemDescContainer.GetItemData(itemId);
            // m_curRank takes the item colour here, as it takes the hero quality above and the
            // equipment colour below.
            m_curRank = itemdesc.m_color;
            // Items of main type HERO use the soul portrait set, and all others use the item icon
            // set.
            if (itemdesc.m_mainType == (int)ItemMainType.HERO)
            {
                UIHelper.SetSoulIcon(m_sprItem, itemdesc.m_resCode);
            }
            else
            {
                UIHelper.SetItemIcon(m_sprItem, itemdesc.m_resCode);
            }
            m_objNewTip.SetActive(false);
            m_grid.gameObject.SetActive(false);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(itemdesc.m_color);
            UIHelper.SetItemEffect(m_sprEffect, itemdesc.m_color);
            // The count shows only above one, so 1 hides it and 40 shows "40".
            if (m_curData.num > 1)
            {
                m_lblSoulNum.gameObject.SetActive(true);
                m_lblSoulNum.text = m_curData.num.ToString();
            }
            else
            {
                m_lblSoulNum.gameObject.SetActive(false);
            }
            m_lblName.text = itemdesc.m_name;
            m_lblName.color = UIHelper.GetQualityColor(itemdesc.m_color);
            m_objSoulTip.SetActive(false);
        }

        void UpdateEquipData(int equipId)
        {
            EquipmentsDesc equipdesc = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(equipId);
            m_curRank = equipdesc.m_color;
            UIHelper.SetEquipIcon(m_sprItem, equipdesc.m_resCode);
            m_objNewTip.SetActive(false);
            m_grid.gameObject.SetActive(false);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(equipdesc.m_color);
            UIHelper.SetItemEffect(m_sprEffect, equipdesc.m_color);
            m_lblSoulNum.gameObject.SetActive(false);
            m_lblName.text = equipdesc.m_name;
            m_lblName.color = UIHelper.GetQualityColor(equipdesc.m_color);
            m_objSoulTip.SetActive(false);
        }

        public void HideItem()
        {
            m_objWgt.SetActive(false);
        }
    }


}
