/*
 * Runs a fusion panel that shows up to five material slots, one result slot, a coin cost label and
 * two buttons: one fuses once, the other fuses as many times as the player can afford.
 * ShowTargetData loads a recipe and finds two things: whether one fusion is possible from
 * materials, and how many fusions both materials and coins allow. It then lays out the material
 * slots and tints the buttons. The button handlers send a fusion request with a count of 1 or that
 * maximum, then blank the slot text and hide the buttons. Later, PlayEffect and PlayAnimation show
 * the outcome from flags set along the way, and Init restores the empty four-slot layout. The
 * nested SpecForgeTargetItem wraps one slot's widgets and the data behind them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// All child widgets are looked up once, from the GameObject given to the constructor, so the
/// panel's hierarchy names must match those used in WidgetInit.
/// </summary>
public class SpecForgeTarget
{
    /// <summary>
    ///  UI相关
    /// </summary>
    private GameObject m_wgt;

    /// <summary>
    /// Keys are the five slot objects in m_objMat, so every lookup goes through m_objMat[i]; the
    /// result slot is kept apart in m_matResult.
    /// </summary>
    private Dictionary<GameObject, SpecForgeTargetItem> m_matList;
    private GameObject[] m_objMat = new GameObject[5];
    private SpecForgeTargetItem m_matResult;
    private GameObject m_objResult;
    private UILabel m_lblCost;
    private UISprite m_sprCoin;
    private UIButton m_btnCompound;
    private UIButton m_btnAllCompound;

    /// <summary>
    /// One X-offset table for each material count, where entry i positions slot i and all slots
    /// share m_nMatPosY; with three materials the slots sit at -140, 0 and 140.
    /// </summary>
    int[] m_nTwoMatPosX = new int[] {-140, 140};
    int[] m_nThreeMatPosX = new int[] {-140, 0, 140};
    int[] m_nFourMatPosX = new int[] {-180, -60, 60, 180};
    int[] m_nFiveMatPosX = new int[] {-190, -95, 0, 95, 190};
    int m_nMatPosY = 120;
    /// <summary>
    /// One arrow graphic for each layout; only the arrow at index count-1 is active, so four
    /// materials light Arrow_4.
    /// </summary>
    private GameObject[] m_objArrow = new GameObject[5];

    /// <summary>
    ///  逻辑数据
    /// </summary>
    private bool m_bEnableOp; // 是否可以进行操作

    /// <summary>
    /// Covers only materials held against the recipe; coins are checked separately in the click
    /// handlers.
    /// </summary>
    private int m_nNeedMoney; // 所需的金额
    private int m_nTargetMat; // 目标的id
    /// <summary>
    /// Minimum, over all recipe materials, of held divided by required, then capped by coins
    /// divided by cost; all-compound sends this number.
    /// </summary>
    private int m_nEnableFusionNum; // 可用的融合个数
    /// <summary>
    /// Never assigned in this class, so it keeps 0 and a lone material slot sits at X 0.
    /// </summary>
    private int m_nOneMatPosX;
    /// <summary>
    /// Set by PlayEffect and read by PlayAnimation, so PlayEffect has to run first for the right
    /// branch to show.
    /// </summary>
    bool m_bIfSucceed;
    /// <summary>
    /// Set by EnsureMaterialCost (false) or ConfirmAllCompound (true) before the request is sent;
    /// PlayAnimation uses it to choose between a count of 1 and m_nEnableFusionNum.
    /// </summary>
    bool m_bIfCompoundAll;

    /// <summary>
    /// Recipe last passed to ShowTargetData; PlayAnimation reads its reward id, type and amount, so
    /// a recipe must have been shown beforehand.
    /// </summary>
    FusionDesc m_curDesc;

    public SpecForgeTarget(GameObject obj)
    {
        m_wgt = obj;
        WidgetInit();
    }

    /// <summary>
    /// Slots are children named "1" to "5", and their arrows sit under Target/Arrow/Arrow_1 to _5;
    /// the click handlers are registered here only once.
    /// </summary>
    private void WidgetInit()
    {
        m_matList = new Dictionary<GameObject, SpecForgeTargetItem>();
        for (int i = 0; i < 5; i++)
        {
            m_objMat[i] = UIHelper.GetChild(m_wgt, (i + 1).ToString());
            SpecForgeTargetItem item = new SpecForgeTargetItem(m_objMat[i]);
            m_matList[m_objMat[i]] = item;
            m_objArrow[i] = UIHelper.GetChild(m_wgt, "Target/Arrow/Arrow_" + (i + 1));
        }

        m_objResult = UIHelper.GetChild(m_wgt, "Target");
        m_matResult = new SpecForgeTargetItem(m_objResult);
        m_lblCost = UIHelper.GetChild<UILabel>(m_wgt, "Lbl_Cost");
        m_sprCoin = UIHelper.GetChild<UISprite>(m_wgt, "Lbl_Cost/Spr_Coin");
        m_btnCompound = UIHelper.GetChild<UIButton>(m_wgt, "Btn_StartCompound");
        EventDelegate.Add(m_btnCompound.onClick, OnBtnCompoundClick);
        m_btnAllCompound = UIHelper.GetChild<UIButton>(m_wgt, "Btn_AllCompound");
        EventDelegate.Add(m_btnAllCompound.onClick, OnBtnAllCompoundClick);
    }

    /// <summary>
    ///  初始化界面状态
    /// </summary>
    public void Init()
    {
        // Puts the panel back to four visible slots at the four-slot offsets with arrow index 3, a
        // zero cost and disabled tinting. It also shows the buttons again, which the send handlers
        // hide.
        m_matResult.Reset();
        for (int i = 0; i < 5; i++)
        {
            m_matList[m_objMat[i]].Reset();
            if (i < 4)
            {
                m_objMat[i].transform.localPosition = new Vector3(m_nFourMatPosX[i], m_nMatPosY);
                m_matList[m_objMat[i]].ShowWgt();
            }
            else
            {
                m_matList[m_objMat[i]].HideWgt();
            }

            m_objArrow[i].SetActive(i == 3);
        }

        m_nNeedMoney = 0;
        m_nEnableFusionNum = 0;
        m_lblCost.gameObject.SetActive(true);
        m_lblCost.text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("Cost"), 0);
        m_sprCoin.gameObject.SetActive(true);
        m_sprCoin.UpdateAnchors();

        m_nTargetMat = 0;
        m_bEnableOp = false;
        ChangeBtnState();
        m_btnCompound.gameObject.SetActive(true);
        m_btnAllCompound.gameObject.SetActive(true);
    }

    /// <summary>
    /// Starts the result slot's effect, then plays a sound on a real-time timer with delay 1. The
    /// cost label and coin icon stay hidden until ShowTargetData or Init turns them back on.
    /// </summary>
    public void PlayEffect(bool ifSucceed)
    {
        m_bIfSucceed = ifSucceed;
        m_matResult.PlayEffect();
        TimerManager.Instance.AddRealTimer("PlaySound", 1, PlaySound);
        m_lblCost.gameObject.SetActive(false);
        m_sprCoin.gameObject.SetActive(false);
    }

    void PlaySound()
    {
        AudioManager.Instance.Play2DSound("Sound_130028");
    }

    public void PlayAnimation()
    {
        // Example: for an all-compound of 3 fusions of a recipe giving 2 each, the animation shows
        // 3 and the message reports 6.
        int num = 1;
        if (m_bIfCompoundAll) {
            num = m_nEnableFusionNum;
        }
        if (m_bIfSucceed)
        {
            m_matResult.InitAniObj(num);
            int itemId = m_curDesc.m_itemId;
            int mainType = m_curDesc.m_mainType; ;
            int itemNum = m_curDesc.m_num * num;
            string itemName = UIHelper.GetNameAndNumByData(mainType, itemId, itemNum);
            string chenggong = string.Format("{0}{1}", UIHelper.GetReplaceText("FusionItemSucceed"), UIHelper.GetReplaceText("GongXiHuoDe", itemName));
            GUIManager.Instance.ShowFloatView(chenggong);
        }
        else
        {
            // On failure, InitFailAniObj schedules another "FusionItemFail" float view through its
            // timer as well.
            GUIManager.Instance.ShowFloatView("FusionItemFail");
            m_matResult.InitFailAniObj(num);
        }
        // Hides every material slot, including ones already hidden, so only the result animation
        // stays on screen.
        foreach (var item in m_matList.Values)
        {
            item.HideWgt();
        }

        // Hides the result slot's own icon and clears its texts, leaving the temporary animated
        // copy made by InitAniObj or InitFailAniObj as the visible icon.
        m_matResult.HideResult(); //隐藏结果
        m_matResult.TemporarilyHide(); //隐藏
    }

    /// <summary>
    /// Hides and rewinds both the success and failure copies, so the next Play call starts from the
    /// first frame.
    /// </summary>
    public void HideAnimtion()
    {
        m_matResult.HideAniObj();
        m_matResult.HideFailAniObj();
    }

    /// <summary>
    ///  显示目标物品的信息
    /// </summary>
    /// <param Name="kindId">融合的种类</param>
    /// <param Name="itemId">目标物品的id</param>
    public void ShowTargetData(int kindId, int itemId)
    {
        // Sets the current recipe, target id and unit cost in one place; the click handlers and
        // PlayAnimation read these later.
        FusionDesc fusionDesc = DataManager.Instance.FusionDescContainer.GetData(kindId, itemId);
        m_curDesc = fusionDesc;
        m_nTargetMat = fusionDesc.m_id;
        m_nNeedMoney = fusionDesc.m_materialCoin;
        // Red means the player cannot pay for even a single fusion.
        if (GamePlayer.Instance.Coin < m_nNeedMoney)
        {
            m_lblCost.color = Color.red;
        }
        else
        {
            m_lblCost.color = Color.white;
        }

        m_lblCost.text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("Cost"),
            fusionDesc.m_materialCoin);
        m_sprCoin.gameObject.SetActive(true);
        m_sprCoin.UpdateAnchors();

        int materialNum = fusionDesc.m_material.Length; // 合成物品需要的各种材料的数量
        List<int> mateId = new List<int>(); //合成材料的id
        List<int> mateType = new List<int>(); // 合成材料的类型
        List<int> mateNum = new List<int>(); // 合成材料的数量
        m_bEnableOp = true;
        int curHasNum = 0;
        // Each material entry holds id, type and required count at fields 0, 1 and 2, read through
        // XmlHelper.
        for (int i = 0; i < fusionDesc.m_material.Length; i++)
        {
            int id = XmlHelper.GetIntValue(fusionDesc.m_material[i], 0);
            int type = XmlHelper.GetIntValue(fusionDesc.m_material[i], 1);
            int num = XmlHelper.GetIntValue(fusionDesc.m_material[i], 2);
            int tmpEnableNum = 0;
            // Type 1 counts equipment; any other type counts ordinary items.
            if (type == 1)
            {
                curHasNum = GamePlayer.Instance.GetEquipManager().GetEquipCount(id);
            }
            else
            {
                curHasNum = GamePlayer.Instance.GetItemManager().GetItemCount(id);
            }

            // Integer division, so holding 7 when 3 are needed allows 2 fusions.
            tmpEnableNum = curHasNum / num;
                
            // A single short material clears the flag; it is never set back to true inside the
            // loop.
            if (curHasNum < num)
            {
                m_bEnableOp = false;
            }

            // The first material seeds the minimum and later ones can only lower it; quotients 2,
            // 5 and 1 leave 1.
            if (i == 0)
            {
                m_nEnableFusionNum = tmpEnableNum;
            }
            else
            {
                if (tmpEnableNum < m_nEnableFusionNum)
                {
                    m_nEnableFusionNum = tmpEnableNum;
                }
            }

            mateId.Add(id);
            mateType.Add(type);
            mateNum.Add(num);
        }

        // Coin cap, skipped when the cost is 0 to avoid dividing by zero; with 250 coins, a cost
        // of 100 and materials for 4, the count drops to 2.
        if (m_nNeedMoney > 0 && m_nEnableFusionNum > GamePlayer.Instance.Coin / m_nNeedMoney) {
            m_nEnableFusionNum = (int)(GamePlayer.Instance.Coin / m_nNeedMoney);
        }

        int resultMainType = fusionDesc.m_mainType;
        int resultNum = fusionDesc.m_num;

        // bResult true makes the result slot's label carry the "xN" amount suffix.
        m_matResult.UpdateData(itemId, resultMainType, true, resultNum);
        ShowSacrificeMaterial(materialNum, mateId, mateType, mateNum);
        ChangeBtnState();
    }

    /// <summary>
    /// Changes only the tint; the buttons stay clickable, and each handler re-checks m_bEnableOp
    /// itself.
    /// </summary>
    private void ChangeBtnState()
    {
        if (!m_bEnableOp)
        {
            UIHelper.SetButtonColor(m_btnCompound, Color.black);
            UIHelper.SetButtonColor(m_btnAllCompound, Color.black);
        }
        else
        {
            UIHelper.SetButtonColor(m_btnCompound, Color.white);
            UIHelper.SetButtonColor(m_btnAllCompound, Color.white);
        }
    }
    #region 合成按钮的逻辑

    /// <summary>
    /// Checks run in order: materials first, then coins for a single fusion, then an optional
    /// confirmation popup controlled by a version switch. EnsureMaterialCost runs either as the
    /// popup callback or directly with null.
    /// </summary>
    private void OnBtnCompoundClick()
    {
        if (m_bEnableOp)
        {
            if (GamePlayer.Instance.Coin < m_nNeedMoney)
            {
                GUIManager.Instance.ShowPopView("NoEnoughCoin");
            } else if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostMaterial))
            {
                GUIManager.Instance.ShowPopView(POP_TYPE.Materail, "Synthesis", EnsureMaterialCost, null, null);
            }
            else
            {
                EnsureMaterialCost(null);
            }
        }
        else
        {
            GUIManager.Instance.ShowPopView("MaterialNotEnough");
        }
    }

    /// <summary>
    /// Clears m_bIfCompoundAll before sending so the later animation uses a count of 1. It then
    /// blanks the slot texts and hides both buttons until Init shows them again.
    /// </summary>
    private void EnsureMaterialCost(params object[] args)
    {
        AudioManager.Instance.Play2DSound("Sound_130027");
        m_bIfCompoundAll = false;
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendItemFusion(m_nTargetMat, 1);

        foreach (var item in m_matList.Values)
        {
            item.TemporarilyHide();
        }

        m_btnCompound.gameObject.SetActive(false);
        m_btnAllCompound.gameObject.SetActive(false);
    }

    private void OnBtnAllCompoundClick()
    {
        if (m_bEnableOp)
        {
            // Because m_bEnableOp already means every material quotient is at least 1, a zero here
            // comes from the coin cap.
            if (m_nEnableFusionNum == 0)
            {
                GUIManager.Instance.ShowPopView("MaterialNotEnough");
                return;
            }

            if (GamePlayer.Instance.Coin < m_nNeedMoney)
            {
                GUIManager.Instance.ShowPopView("NoEnoughCoin");
            }
            else
            {
                AudioManager.Instance.Play2DSound("Sound_130027");
                // Popup arguments are total cost, fusion count, the target's hex colour and its
                // name; 3 fusions at 100 each give 300.
                object[] objs = new object[] {m_nEnableFusionNum * m_nNeedMoney, m_nEnableFusionNum, GetTargetDescColor(m_matResult.m_curColor), m_matResult.m_curName};
                CommonObjectDelegate okCallBack = ConfirmAllCompound;
                GUIManager.Instance.ShowPopView("CostSomeMoneyToCompoundAll", okCallBack, objs, new object[]{objs[0], objs[1], objs[2], objs[3]});
            }
        }
        else
        {
            GUIManager.Instance.ShowPopView("MaterialNotEnough");
        }
    }

    /// <summary>
    /// Maps quality 1 to 4 to hex colour strings; any other quality value falls back to "FFFFFF".
    /// </summary>
    string GetTargetDescColor(int quality)
    {
        string color = "FFFFFF";
        if (quality == 1)
        {
            color = "64ff00";
        }
        else if (quality == 2)
        {
            color = "00ffff";
        }
        else if (quality == 3)
        {
            color = "ff00ff";
        }
        else if (quality == 4)
        {
            color = "ff6400";
        }
        return color;
    }

    /// <summary>
    /// Sends the count computed at the last ShowTargetData and marks the request as all-compound
    /// for PlayAnimation.
    /// </summary>
    private void ConfirmAllCompound(params object[] args)
    {
        m_bIfCompoundAll = true;
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>()
            .SendItemFusion(m_nTargetMat, m_nEnableFusionNum);
        foreach (var item in m_matList.Values)
        {
            item.TemporarilyHide();
        }

        m_btnCompound.gameObject.SetActive(false);
        m_btnAllCompound.gameObject.SetActive(false);
    }

    #endregion

    #region 显示牺牲物品的操作

    /// <summary>
    ///  显示所需的牺牲物品
    /// </summary>
    /// <param Name="count">牺牲品的数量</param>
    /// <param Name="idList">牺牲品的Id</param>
    /// <param Name="typeList">牺牲品的类型</param>
    /// <param Name="numList">牺牲品的数量</param>
    private void ShowSacrificeMaterial(int count, List<int> idList, List<int> typeList, List<int> numList)
    {
        // The arrow matching the count lights; with a count of 0 or above 5, no arrow stays
        // active.
        for (int i = 0; i < 5; i++)
        {
            if (i + 1 == count)
            {
                m_objArrow[i].SetActive(true);
            }
            else
            {
                m_objArrow[i].SetActive(false);
            }
        }

        // The branches for counts 1 to 4 differ only in the X offsets they use; count 5 fills
        // every slot, and any other count logs a warning and leaves the slots as they were.
        if (count == 1)
        {
            for (int i = 0; i < 5; i++)
            {
                if (i < count)
                {
                    m_matList[m_objMat[i]].ShowWgt();
                    m_matList[m_objMat[i]].UpdateData(idList[i], typeList[i], false, numList[i]);
                    // A lone material uses m_nOneMatPosX rather than a table.
                    m_objMat[i].transform.localPosition = new Vector3(m_nOneMatPosX, m_nMatPosY);
                }
                else
                {
                    // Unused slots are reset and hidden so data from an earlier recipe does not
                    // stay visible.
                    m_matList[m_objMat[i]].Reset();
                    m_matList[m_objMat[i]].HideWgt();
                }
            }
        }
        else if (count == 2)
        {
            for (int i = 0; i < 5; i++)
            {
                if (i < count)
                {
                    m_matList[m_objMat[i]].ShowWgt();
                    m_matList[m_objMat[i]].UpdateData(idList[i], typeList[i], false, numList[i]);
                    m_objMat[i].transform.localPosition = new Vector3(m_nTwoMatPosX[i], m_nMatPosY);
                }
                else
                {
                    m_matList[m_objMat[i]].Reset();
                    m_matList[m_objMat[i]].HideWgt();
                }
            }
        }
        else if (count == 3)
        {
            for (int i = 0; i < 5; i++)
            {
                if (i < count)
                {
                    m_matList[m_objMat[i]].ShowWgt();
                    m_matList[m_objMat[i]].UpdateData(idList[i], typeList[i], false, numList[i]);
                    m_objMat[i].transform.localPosition = new Vector3(m_nThreeMatPosX[i], m_nMatPosY);
                }
                else
                {
                    m_matList[m_objMat[i]].Reset();
                    m_matList[m_objMat[i]].HideWgt();
                }
            }
        }
        else if (count == 4)
        {
            for (int i = 0; i < 5; i++)
            {
                if (i < count)
                {
                    m_matList[m_objMat[i]].ShowWgt();
                    m_matList[m_objMat[i]].UpdateData(idList[i], typeList[i], false, numList[i]);
                    m_objMat[i].transform.localPosition = new Vector3(m_nFourMatPosX[i], m_nMatPosY);
                }
                else
                {
                    m_matList[m_objMat[i]].Reset();
                    m_matList[m_objMat[i]].HideWgt();
                }
            }
        }
        else if (count == 5)
        {
            for (int i = 0; i < 5; i++)
            {
                m_matList[m_objMat[i]].ShowWgt();
                m_matList[m_objMat[i]].UpdateData(idList[i], typeList[i], false, numList[i]);
                m_objMat[i].transform.localPosition = new Vector3(m_nFiveMatPosX[i], m_nMatPosY);
            }
        }
        else
        {
            Debuger.LogWarning("The scarificeNum is false   " + count);
        }
    }

    #endregion

    /// <summary>
    /// Wraps one slot: the icon, quality frame, effect, name and held/needed label, plus the data
    /// other code reads back from it.
    /// </summary>
    public class SpecForgeTargetItem
    {
        /// <summary>
        ///  UI相关
        /// </summary>
        private GameObject m_obj;

        private UISprite m_sprGem;
        private UISprite m_sprRank;
        private UISprite m_sprEffect;
        private UILabel m_lblName;
        private UIButton m_btnItem;
        private UILabel m_lblRemain;
        private GameObject m_objSoulTip;
        private GameObject m_objEffect;

        /// <summary>
        ///  逻辑数据
        /// </summary>
        public int m_curItemId; // 目前物品的id

        public int m_curLevel; // 物品的等级
        public int m_curMainType;
        /// <summary>
        /// Quality value; the outer class reads it for the popup colour, and the animation copies
        /// reuse it for their effect.
        /// </summary>
        public int m_curColor;
        public string m_curName;
        /// <summary>
        /// Chooses the tip type on click and the soul icon path in the animation copies.
        /// </summary>
        private ItemType m_curItemType;

        #region 初始化操作

        public SpecForgeTargetItem(GameObject obj)
        {
            m_obj = obj;
            WidgetInit();
        }

        private void WidgetInit()
        {
            // Requires a UIButton on the slot's root object, otherwise the click registration
            // fails.
            m_btnItem = m_obj.GetComponent<UIButton>();
            EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
            m_sprGem = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem");
            m_sprRank = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem/Spr_Rank");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem/sprEffect");
            m_lblName = UIHelper.GetChild<UILabel>(m_obj, "Lbl_Name");
            m_lblRemain = UIHelper.GetChild<UILabel>(m_obj, "Spr_Gem/Lbl_Num");
            m_objSoulTip = UIHelper.GetChild(m_obj, "Spr_Gem/Spr_SoulTip");
            m_objEffect = UIHelper.GetChild(m_obj, "Effect");
        }

        #endregion

        public void PlayEffect()
        {
            m_objEffect.SetActive(true);
        }

        /// <summary>
        ///  更新界面数据
        /// </summary>
        /// <param Name="itemId">物品的id</param>
        /// <param Name="num">物品的数量</param>
        public void UpdateData(int itemId, int mainType, bool bResult, int num)
        {
            m_objEffect.SetActive(false);
            m_curItemId = itemId;
            m_curColor = 0;
            m_curMainType = mainType; //向外暴露的信息
            if (mainType == 2)
            {
                ItemDesc itemDesc = DataManager.Instance.ItemDescContainer.GetItemData(itemId);
                ItemType itemType = (ItemType) itemDesc.m_mainType;
                m_curItemType = itemType;
                m_curColor = itemDesc.m_color;
                m_curLevel = itemDesc.m_itemLv;
                m_curName = itemDesc.m_name;
                m_obj.SetActive(true);
                m_sprGem.gameObject.SetActive(true);
                if (itemType != ItemType.Soul)
                {
                    UIHelper.SetItemIcon(m_sprGem, itemDesc.m_resCode);
                    m_objSoulTip.SetActive(false);
                }
                else
                {
                    UIHelper.SetSoulIcon(m_sprGem, itemDesc.m_resCode);
                    m_objSoulTip.SetActive(false);
                }

                UIHelper.SetItemEffect(m_sprEffect, itemDesc.m_color);
                m_sprRank.spriteName = UIHelper.GetQualityIcon(itemDesc.m_color);
                if (!bResult)
                {
                    m_lblName.text = itemDesc.m_name;
                }
                else
                {
                    // Result item labels add "xN" only when N is above 1, whereas equipment
                    // results always add it.
                    if (num > 1)
                    {
                        m_lblName.text = string.Format("{0} x{1}", itemDesc.m_name, num);
                    }
                    else
                    {
                        m_lblName.text = itemDesc.m_name;
                    }
                }

                m_lblName.color = UIHelper.GetQualityColor(itemDesc.m_color);
                int curHasNum = GamePlayer.Instance.GetItemManager().GetItemCount(itemId);
                // Shows held/needed, such as "2/3", in red when the player is short and green
                // otherwise.
                m_lblRemain.text = string.Format("{0}/{1}", curHasNum, num);
                if (curHasNum < num)
                {
                    m_lblRemain.color = Color.red;
                }
                else
                {
                    m_lblRemain.color = Color.green;
                }
            }
            else if (mainType == 1)
            {
                EquipmentsDesc equipmentsDesc =
                    DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(itemId);
                m_obj.SetActive(true);
                m_sprGem.gameObject.SetActive(true);
                m_curColor = equipmentsDesc.m_color;
                m_curName = equipmentsDesc.m_name;
                m_curItemType = ItemType.Equip;
                UIHelper.SetEquipIcon(m_sprGem, equipmentsDesc.m_resCode);
                m_objSoulTip.SetActive(false);
                UIHelper.SetItemEffect(m_sprEffect, equipmentsDesc.m_color);
                m_sprRank.spriteName = UIHelper.GetQualityIcon(equipmentsDesc.m_color);
                if (!bResult)
                {
                    m_lblName.text = equipmentsDesc.m_name;
                }
                else
                {
                    // Unlike the item branch, this suffix appears even when num is 1.
                    m_lblName.text = string.Format("{0} x{1}", equipmentsDesc.m_name, num);
                }

                m_lblName.color = UIHelper.GetQualityColor(equipmentsDesc.m_color);
                int curHasNum = GamePlayer.Instance.GetEquipManager().GetEquipCount(itemId);
                m_lblRemain.text = string.Format("{0}/{1}", curHasNum, num);
                if (curHasNum < num)
                {
                    m_lblRemain.color = Color.red;
                }
                else
                {
                    m_lblRemain.color = Color.green;
                }
            }
        }

        /// <param Name="compoundNum">合成之后 物品的个数</param>
        public void InitAniObj(int compoundNum)
        {
            var sprGem = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp");
            var sprRank = UIHelper.GetChild<UISprite>(sprGem.gameObject, "Spr_Rank");
            var sprEffect = UIHelper.GetChild<UISprite>(sprGem.gameObject, "sprEffect");
            GameObject soulTip = UIHelper.GetChild(sprGem.gameObject, "Spr_SoulTip");
            soulTip.SetActive(false);
            UILabel lblNum = UIHelper.GetChild<UILabel>(sprGem.gameObject, "Lbl_Num"); // 临时的
            // 设置icon的sprite
            if (m_curMainType == 1)
            {
                UIHelper.SetEquipIcon(sprGem, m_sprGem.spriteName);
            }
            else if (m_curItemType == ItemType.Soul && m_curItemId != 1)
            {
                soulTip.SetActive(true);
                UIHelper.SetHeroHeadSprite(sprGem, m_sprGem.spriteName);
            }
            else
            {
                UIHelper.SetItemIcon(sprGem, m_sprGem.spriteName);
            }

            // The count badge shows only for more than one result.
            lblNum.gameObject.SetActive(compoundNum > 1);
            lblNum.text = compoundNum.ToString();
            sprRank.spriteName = m_sprRank.spriteName;
            UIHelper.SetItemEffect(sprEffect, m_curColor);
            // 设置动画
            sprGem.gameObject.SetActive(true);
            Animation ani = sprGem.transform.GetComponent<Animation>();
            ani.Play();
        }

        /// <summary>
        /// Rewinding after hiding puts the animation back at its start for the next InitAniObj.
        /// </summary>
        public void HideAniObj()
        {
            UISprite sprGem = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp");
            sprGem.gameObject.SetActive(false);
            Animation ani = sprGem.transform.GetComponent<Animation>();
            ani.Rewind();
        }

        //失败动画
        public void InitFailAniObj(int compoundNum)
        {
            UISprite sprGem = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp2");
            var sprRank = UIHelper.GetChild<UISprite>(sprGem.gameObject, "Spr_Rank");
            var sprEffect = UIHelper.GetChild<UISprite>(sprGem.gameObject, "sprEffect");
            GameObject soulTip = UIHelper.GetChild(sprGem.gameObject, "Spr_SoulTip");
            UILabel lblNum = UIHelper.GetChild<UILabel>(sprGem.gameObject, "Lbl_Num"); // 临时的
            soulTip.SetActive(false);

            // 设置icon的sprite
            if (m_curMainType == 1)
            {
                UIHelper.SetEquipIcon(sprGem, m_sprGem.spriteName);
            }
            else if (m_curItemType == ItemType.Soul && m_curItemId != 1)
            {
                soulTip.SetActive(true);
                UIHelper.SetHeroHeadSprite(sprGem, m_sprGem.spriteName);
            }
            else
            {
                UIHelper.SetItemIcon(sprGem, m_sprGem.spriteName);
            }

            sprRank.spriteName = m_sprRank.spriteName;
            UIHelper.SetItemEffect(sprEffect, m_curColor);
            //设置动画
            sprGem.gameObject.SetActive(true);
            lblNum.gameObject.SetActive(false);
            lblNum.text = compoundNum.ToString();
            Animation ani = sprGem.transform.GetComponent<Animation>();
            ani.Play();
            TimerManager.Instance.AddTimer("ShowFusionItemFail", 1, ShowFusionItemFail);
        }

        void ShowFusionItemFail()
        {
            GUIManager.Instance.ShowFloatView("FusionItemFail");
        }

        /// <summary>
        /// Same hide-and-rewind step as HideAniObj, for the failure copy.
        /// </summary>
        public void HideFailAniObj()
        {
            UISprite sprGem = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp2");
            sprGem.gameObject.SetActive(false);
            Animation ani = sprGem.transform.GetComponent<Animation>();
            ani.Rewind();
        }

        public void ShowWgt()
        {
            m_obj.SetActive(true);
        }

        public void HideWgt()
        {
            m_obj.SetActive(false);
        }

        /// <summary>
        /// Hides only the icon; the slot object itself stays active.
        /// </summary>
        public void HideResult()
        {
            m_sprGem.gameObject.SetActive(false);
        }

        /// <summary>
        ///  重置前数据
        /// </summary>
        public void Reset()
        {
            m_curItemId = 0;
            m_curLevel = 0;
            m_lblName.text = string.Empty;
            m_sprGem.gameObject.SetActive(false);
            m_objEffect.SetActive(false);
        }

        /// <summary>
        /// Blanks only the two texts; the icon and quality frame stay visible.
        /// </summary>
        public void TemporarilyHide()
        {
            m_lblRemain.text = string.Empty;
            m_lblName.text = string.Empty;
        }

        /// <summary>
        /// Equipment opens the EquiptTemp tip; any other type opens the Item tip.
        /// </summary>
        private void OnBtnItemClick()
        {
            if (m_curItemId == 0)
            {
                GUIManager.Instance.ShowPopView("PleaseSelectFusionMaterial");
            }
            else
            {
                if (m_curItemType != ItemType.Equip)
                    UIHelper.ShowTipByTipType(m_curItemId, TipType.Item);
                else
                    UIHelper.ShowTipByTipType(m_curItemId, TipType.EquiptTemp);
            }
        }
    }
}
