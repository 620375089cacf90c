/*
 * Fills and drives the level detail popup for the level id held by the PVE level manager. OnShow
 * loads that level's LevelDesc into levelData, and SetUIData then fills the top section (title,
 * stars), the middle section (star conditions, enemy formation, background) and the bottom section
 * (sweep buttons, prizes, energy, counters). Init must run first because it resolves every widget
 * and creates the three prize icons once. While the view is shown it listens for sweep results and
 * energy changes to refresh its counters. Its three buttons share one handler, which starts a
 * fight, opens the energy purchase view, or asks for sweep confirmation before handing off to
 * SaoDangView.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelInfoView : IView
{
    //Top
    UILabel lblTitle;

    /// <summary>
    /// Star sprites for ratings one to three, filled in Init; SetTopData turns on the first N of
    /// them for a rating of N.
    /// </summary>
    UnityEngine.GameObject[] starArr = new GameObject[3];

    //Mid
    UILabel lblRecmdLevel;

    /// <summary>
    /// Labels for the three star conditions, in the same order as m_starReq1Desc to m_starReq3Desc.
    /// </summary>
    UnityEngine.GameObject[] conditionArr = new GameObject[3];

    /// <summary>
    /// Children of this grid are clones of enemyTemplate and are kept between shows, so SetMidData
    /// reuses them by index.
    /// </summary>
    UIGrid enemyGrid;
    UnityEngine.GameObject enemyTemplate;

    UIGrid prizeGrid;
    UnityEngine.GameObject prizeTemplate;

    //bottom
    UILabel lblEnergy;
    UILabel lblKnack;

    /// <summary>
    /// Shown only while the single sweep button is active in the hierarchy.
    /// </summary>
    UnityEngine.GameObject lblSaoDangTip;

    UIButton btnSaoDang, btnSaoDangTen, btnStart;

    UITexture backTexture;

    /// <summary>
    /// Copied from the level manager on every show; levelData is that level's row, and every
    /// handler that runs after OnShow reads it.
    /// </summary>
    int clickLevelID;
    LevelDesc levelData;

    UILabel lblFightNum;

    UIGrid lblGrid;

    UILabel lblHeroGet;


    //dic
    Dictionary<UnityEngine.GameObject, int> typeDic = new Dictionary<UnityEngine.GameObject, int>();
    Dictionary<UnityEngine.GameObject, int> tempIDDic = new Dictionary<UnityEngine.GameObject, int>();
    /// <summary>
    /// Maps each cloned enemy slot to its wrapper. An entry is added when SetMidData clones a slot,
    /// and reused slots are looked up here by their GameObject.
    /// </summary>
    Dictionary<UnityEngine.GameObject, LevelInfoEnemyObj> dataDic = new Dictionary<UnityEngine.GameObject, LevelInfoEnemyObj>();
    /// <summary>
    /// Holds exactly three prize icons built once in Init; prizes past the third entry of m_getItem
    /// are not shown.
    /// </summary>
    List<ItemIcon> prizeItemList = new List<ItemIcon>();

    protected override void Init()
    {
        base.Init();
        m_IsStack = false;
        m_Layer = UILayer.Layer1;

        //如果有Background，使用BackGround这个名字统一处理
        UIEventListener.Get(GetChild("BackGround")).onClick = OnClickBack;
        //获取控件
        lblTitle = GetChild<UILabel>("top/lblTitle");

        // Children are named by a 1-based index, so i = 0 reads "top/stars/1/Sprite" and
        // "lblCondition1".
        for (int i = 0; i < 3; i++)
        {
            starArr[i] = GetChild("top/stars/" + (i + 1) + "/Sprite");
            conditionArr[i] = GetChild("mid/condition/Labels/lblCondition" + (i + 1));
        }

        enemyGrid = GetChild<UIGrid>("mid/enemyFormation/enemyGrid");
        enemyTemplate = GetChild("mid/enemyFormation/enemyTemplate");

        prizeGrid = GetChild<UIGrid>("bottom/levelPrize/itemGrid");

        backTexture = GetChild<UITexture>("mid/midBack");

        prizeTemplate = GetChild("bottom/levelPrize/prizeTemplate");

        lblEnergy = GetChild<UILabel>("bottom/btns/lblEnergyCost");


        //按钮点击
        btnStart = GetChild<UIButton>("bottom/btns/btnStart");
        btnSaoDang = GetChild<UIButton>("bottom/btns/btnSaoDang");
        btnSaoDangTen = GetChild<UIButton>("bottom/btns/btnTen");
        // All three buttons share OnButtonClick, which tells them apart through UIButton.current.
        EventDelegate.Add(btnStart.onClick, OnButtonClick);
        EventDelegate.Add(btnSaoDang.onClick, OnButtonClick);
        EventDelegate.Add(btnSaoDangTen.onClick, OnButtonClick);

        lblRecmdLevel = GetChild<UILabel>("mid/lblRecmdLevel/Label");

        lblSaoDangTip = GetChild("bottom/btns/lblSaoDangTip");

        lblFightNum = GetChild<UILabel>("bottom/lblGrid/lblFightNum");

        lblHeroGet = GetChild<UILabel>("bottom/lblGrid/lblGetHero");

        lblGrid = GetChild<UIGrid>("bottom/lblGrid");

        //初始化Clone的Icon
        for (int i = 0; i < 3; i++)
        {
            // Cloned under prizeGrid from prizeTemplate. SetBottomData indexes this list 0..2, so
            // the count created here must stay three.
            prizeItemList.Add(new ItemIcon(NGUITools.AddChild(prizeGrid.gameObject, prizeTemplate)));
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
        GamePlayer.Instance.GetPveLevelManager().isShowLevelView = false;

        // The id is read fresh on every show, so one view instance serves whichever level was
        // clicked last. levelData must be loaded before SetUIData, which reads it throughout.
        clickLevelID = GamePlayer.Instance.GetPveLevelManager().ClickLevelId;

        levelData = DataManager.Instance.LevelDescContainer.GetData(clickLevelID);

        SetUIData();

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.OpenLevelInfoView);
        // These guide events carry the start and ten-sweep button objects so a tutorial step can
        // point at them; they are sent after the UI is filled.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClickFightLevel", btnStart.gameObject);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "BtnSaoDang", btnSaoDangTen.gameObject);

        // Listeners added here are removed in OnHide, so the counters only refresh while the view
        // is visible.
        AddLogicEventListener(LogicEventType.SaoDangResult);

        AddLogicEventListener(LogicEventType.GamePlayer_EneryChange);
    }

    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }

    protected override void OnHide()
    {
        base.OnHide();

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.CloseLevelInfoView);

        RemoveLogicEventListener(LogicEventType.SaoDangResult);

        RemoveLogicEventListener(LogicEventType.GamePlayer_EneryChange);
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        if (package.EventType == LogicEventType.SaoDangResult)
        {
            //检测是否有额外的精英副本掉落
            if (levelData.m_id > 1000000)
            {
                // For ids above 1000000, a finished sweep increments this level's local count in
                // m_EliteNumDic before RefreshLblGrid redraws the remaining-count label.
                GamePlayer.Instance.GetPveLevelManager().m_EliteNumDic[levelData.m_id]++;
            }
            RefreshLblGrid();
        }
        else if (package.EventType == LogicEventType.GamePlayer_EneryChange)
        {
            // Shows current energy over this level's cost. For example, energy 45 and m_tili 6
            // give "45/6".
            lblEnergy.text = GamePlayer.Instance.Energy + "/" + levelData.m_tili;
        }
    }

    #region init

    private void SetUIData()
    {
        SetTopData();
        SetMidData();
        SetBottomData();
    }

    private void SetTopData()
    {
        lblTitle.text = levelData.m_name;

        // The rating gates the star sprites below, and the sweep buttons require a rating of
        // exactly 3.
        int starNum = GamePlayer.Instance.GetPveLevelManager().GetStarNum(clickLevelID);

        for (int i = 0; i < 3; i++)
        {
            // A rating of 2 turns on stars 0 and 1 (2 > 0 and 2 > 1) and leaves star 2 off; a
            // rating of 0 hides all three.
            starArr[i].SetActive(starNum > i);
        }
    }

    private void SetMidData()
    {
        typeDic.Clear();
        tempIDDic.Clear();
        //设置条件
        //no.1
        StarConditionSet(conditionArr[0], levelData.m_starReq1Desc);
        //no.2
        StarConditionSet(conditionArr[1], levelData.m_starReq2Desc);
        //no.3
        StarConditionSet(conditionArr[2], levelData.m_starReq3Desc);

        lblRecmdLevel.text = levelData.m_fightValue.ToString();

        string enemyArmyList = levelData.m_armyList;
        // An empty army list hides the whole formation panel, which is the grid's parent, rather
        // than only its slots.
        if (enemyArmyList == string.Empty)
        {
            enemyGrid.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            enemyGrid.transform.parent.gameObject.SetActive(true);
            int[] enemyIDArr = XmlHelper.Str2IntArray(enemyArmyList);
            int length = enemyIDArr.Length;
            // Slots are reused by index. An existing child at index i is refreshed through
            // dataDic, and when the grid is too short a new clone of enemyTemplate is added and
            // registered. A monster id with no MonsterDesc leaves its slot hidden, but the slot
            // still occupies that index.
            for (int i = 0; i < length; i++)
            {
                MonsterDesc data = DataManager.Instance.MonsterDescContainer.GetData(enemyIDArr[i]);
                if (i < enemyGrid.transform.childCount)
                {
                    GameObject obj = enemyGrid.transform.GetChild(i).gameObject;
                    if (data == null)
                    {
                        obj.SetActive(false);
                    }
                    else
                    {
                        dataDic[obj].RefreshData(data);
                        obj.SetActive(true);
                    }
                }
                else
                {
                    GameObject obj = NGUITools.AddChild(enemyGrid.gameObject, enemyTemplate);
                    dataDic[obj] = new LevelInfoEnemyObj(obj);

                    if (data == null)
                    {
                        obj.SetActive(false);
                    }
                    else
                    {
                        dataDic[obj].RefreshData(data);
                        obj.SetActive(true);
                    }

                }
            }

            // Hides slots left over from a level with more enemies. For example, five children and
            // three ids hide children 3 and 4.
            for (int i = length; i < enemyGrid.transform.childCount; i++)
            {
                enemyGrid.transform.GetChild(i).gameObject.SetActive(false);
            }

            // Repositioning after the visibility changes lays the visible slots out without gaps.
            enemyGrid.Reposition();
        }

        // Play mode "1" uses levelBack6. Mode "0" picks levelBack7 when the scene's resource name
        // contains "mode_1" and levelBack8 otherwise. Any other mode keeps the texture from the
        // previous show.
        if (levelData.m_playMode == "1")
        {
            backTexture.mainTexture = ResourcesManager.Instance.LoadUITexture("levelBack6");
        }
        else if (levelData.m_playMode == "0")
        {
            int sceneID = levelData.m_scene;
            LevelSceneDesc levelSceneData = DataManager.Instance.LevelSceneDescContainer.GetData(sceneID);
            if (levelSceneData.m_sceneRes.Contains("mode_1"))
            {
                backTexture.mainTexture = ResourcesManager.Instance.LoadUITexture("levelBack7");
            }
            else
            {
                backTexture.mainTexture = ResourcesManager.Instance.LoadUITexture("levelBack8");
            }
        }
    }

    /// <summary>
    /// 通关条件设置
    /// </summary>
    /// <param name="desc">描述</param>
    private void StarConditionSet(UnityEngine.GameObject go, string desc)
    {
        // The string "0" marks a condition as absent and hides its label. Any other text,
        // including an empty string, is shown as it is.
        if (desc == "0")
        {
            go.SetActive(false);
        }
        else
        {
            go.SetActive(true);
            go.GetComponent<UILabel>().text = desc;
        }
    }

    private void SetBottomData()
    {
        // The single sweep only needs the function to be unlocked. The ten-sweep also requires
        // m_numLimit == 0, that is, no fight-count limit on this level.
        btnSaoDang.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.SaoDang));
        btnSaoDangTen.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.SaoDang) && levelData.m_numLimit == 0);
        // Uses activeInHierarchy, so the tip also stays hidden when a parent of the button is
        // inactive.
        lblSaoDangTip.gameObject.SetActive(btnSaoDang.gameObject.activeInHierarchy);
        for (int i = 0; i < 3; i++)
        {
            ItemIcon icon = prizeItemList[i];
            if (i < levelData.m_getItem.Length)
            {
                // Each m_getItem pair is passed to RefreshIcon as its Key and Value.
                icon.RefreshIcon(levelData.m_getItem[i].Key, levelData.m_getItem[i].Value);
                icon.Show();
            }
            else
            {
                icon.Hide();
            }

        }
        prizeGrid.Reposition();

        lblEnergy.text = GamePlayer.Instance.Energy + "/" + levelData.m_tili;

        RefreshLblGrid();
    }

    #endregion

    /// <summary>
    /// 刷新剩余次数和未获得武将的信息Lbl
    /// </summary>
    private void RefreshLblGrid()
    {
        // The remaining-count label appears only for ids above 1000000 with a nonzero m_numLimit.
        // For example, a limit of 5 with 2 fights used shows "3/5" inside the LevelFightNum text.
        if (levelData.m_id > 1000000 && levelData.m_numLimit != 0)
        {
            lblFightNum.gameObject.SetActive(true);
            lblFightNum.GetComponent<UILabel>().text = UIHelper.GetReplaceText("LevelFightNum", levelData.m_numLimit - GamePlayer.Instance.GetPveLevelManager().GetEliteLevelFightNum(levelData.m_id) + "/" + levelData.m_numLimit);
        }
        else
        {
            lblFightNum.gameObject.SetActive(false);
        }

        string specialDropInfo = DataManager.Instance.LevelDescContainer.GetSpecialDrop(levelData.m_id);
        KeyValuePair<int, int>[] fullKeyValues = DataManager.Instance.LevelDescContainer.GetOverItems(levelData.m_id);
        // The hero hint needs both a special-drop entry other than "0" and at least one over item;
        // only the first over item is named.
        if (specialDropInfo != "0" && fullKeyValues.Length != 0)
        {
            lblHeroGet.gameObject.SetActive(true);
            // totalNum is the first integer in the special-drop string. The label shows totalNum
            // minus the fights so far; for example, 30 - 12 gives 18.
            int totalNum = XmlHelper.GetIntValue(specialDropInfo, 0);
            int myFightNum = GamePlayer.Instance.GetPveLevelManager().GetLevelTotalCnt(levelData.m_id);
            Debug.Log("totalNum need : " + totalNum);
            Debug.Log("my fight num : " + myFightNum);
            //容错处理
            if (myFightNum == -1)
            {
                // A result of -1 means no total is recorded. The label is hidden and the method
                // returns before lblGrid.Reposition runs.
                Debug.LogError("Level : " + levelData.m_id + "  Total fight num is not exist!");
                lblHeroGet.gameObject.SetActive(false);
                return;
            }

            KeyValuePair<int, int> keyValue = fullKeyValues[0];
            // The item name is wrapped in the color code of its quality, looked up from the same
            // type and id pair.
            lblHeroGet.GetComponent<UILabel>().text = UIHelper.GetReplaceText("LevelHeroGet", totalNum - myFightNum, (UIHelper.GetQualityColorCode(UIHelper.GetNameByTypeAndID(keyValue.Key, keyValue.Value), (EHeroQuality)UIHelper.GetQuality(keyValue.Key, keyValue.Value))));
        }
        else
        {
            lblHeroGet.gameObject.SetActive(false);
        }
        // Repositioning after both labels are toggled closes the gap left by a hidden one.
        lblGrid.Reposition();
    }


    /// <summary>
    /// Button监听
    /// </summary>
    private void OnButtonClick()
    {
        UIButton current = UIButton.current;
        if (current == btnStart)
        {
            // The guide event is sent before the energy check, so a tutorial step advances even
            // when the fight does not start.
            int mlevelId = GamePlayer.Instance.GetPveLevelManager().ClickLevelId;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FinishClickFightLevel", mlevelId);
            // With too little energy the player goes to TiliBuyView instead of a fight request.
            if (GamePlayer.Instance.Energy < levelData.m_tili)
            {
                OnOpenBuyTili();
                return;
            }
            //直接在这里请求PVE消息
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqStartPVE(levelData.m_id);
        }
        else if (current == btnSaoDang)
        {
            // The checks run in order: a full three-star rating, energy for one run, and then, for
            // ids above 1000000 with a limit, at least one fight left (used >= limit blocks).
            if (GamePlayer.Instance.GetPveLevelManager().GetStarNum(levelData.m_id) != 3)
            {
                GUIManager.Instance.ShowPopView("SaoDangStars");
                return;
            }

            if (GamePlayer.Instance.Energy < levelData.m_tili)
            {
                OnOpenBuyTili();
                return;
            }

            if (levelData.m_id > 1000000 && levelData.m_numLimit != 0 && GamePlayer.Instance.GetPveLevelManager().GetEliteLevelFightNum(levelData.m_id) >= levelData.m_numLimit)
            {
                GUIManager.Instance.ShowPopView("ArenaTimeUpLimit");
                return;
            }
            //弹窗确认
            GUIManager.Instance.ShowConfirmView("SaoDangTili", OnSureSaoDang, new object[] { 1 }, null, new object[] { levelData.m_tili, 1 });
        }
        else if (current == btnSaoDangTen)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FinishBtnSaoDang");

            if (GamePlayer.Instance.GetPveLevelManager().GetStarNum(levelData.m_id) != 3)
            {
                GUIManager.Instance.ShowPopView("SaoDangStars");
                return;
            }

            // Ten runs cost ten times m_tili; for example, 6 per run needs 60 energy.
            if (GamePlayer.Instance.Energy < levelData.m_tili * 10)
            {
                OnOpenBuyTili();
                return;
            }

            // Blocks when ten more fights would pass the limit; for example, 3 used of a limit of
            // 10 gives 13 > 10.
            if (levelData.m_id > 1000000 && levelData.m_numLimit != 0 && GamePlayer.Instance.GetPveLevelManager().GetEliteLevelFightNum(levelData.m_id) + 10 > levelData.m_numLimit)
            {
                GUIManager.Instance.ShowPopView("ArenaTimeUpLimit");
                return;
            }

            //弹窗确认
            GUIManager.Instance.ShowConfirmView("SaoDangTili", OnSureSaoDang, new object[] { 10 }, null, new object[] { levelData.m_tili * 10, 10 });
        }
    }

    private void OnSureSaoDang(object[] args)
    {
        // Checks run again at confirm time. A full backpack stops the sweep, and energy is
        // compared again against the cost for the chosen count.
        if (GamePlayer.Instance.GetBackpackManager().GetBackpackCount() >= CommonDefine.SettingDefine.m_BackpackMaxNum)
        {
            GUIManager.Instance.ShowPopView("BackpackNumReachMax");
            return;
        }

        // args[0] is the boxed run count (1 or 10) given as the first object array to
        // ShowConfirmView; the second array only fills the confirm text with cost and count.
        int num = (int)args[0];
        int useNum = num * levelData.m_tili;
        if (useNum > GamePlayer.Instance.Energy)
        {
            GUIManager.Instance.ShowPopView("TiliNotEnough");
            return;
        }

        // Sweep count, level id and a zero time are stored before the forced SaoDang event is sent
        // to SaoDangView, so the values are already in place when that view handles the event.
        PlayerPrefsManager.Instance.SetSaoDang(num);
        PlayerPrefsManager.Instance.SetSaoDangID(levelData.m_id);
        PlayerPrefsManager.Instance.SetSaoDangTime(0);
        LogicEventDispatcher.Instance.SendLogicEventForce<SaoDangView>(LogicEventType.SaoDang);
    }

    private void OnClickBack(UnityEngine.GameObject go)
    {
        Hide();
    }


    void OnOpenBuyTili()
    {
        GUIManager.Instance.ShowView<TiliBuyView>();
    }

    /// <summary>
    /// Wraps one cloned enemy slot. The constructor caches the slot's widgets and click hook once,
    /// and RefreshData re-skins them; the click handler reads the data passed in last.
    /// </summary>
    class LevelInfoEnemyObj
    {

        public GameObject _cacheObj;
        UISprite headIco;
        UISprite backIco;
        UISprite armyIco;
        UILabel lblName;
        UILabel lblLv;

        MonsterDesc _data;

        public LevelInfoEnemyObj(GameObject go)
        {
            _cacheObj = go;
            headIco = UIHelper.GetChild<UISprite>(_cacheObj, "headIcon");
            backIco = _cacheObj.GetComponent<UISprite>();
            lblName = UIHelper.GetChild<UILabel>(_cacheObj, "lblName");
            lblLv = UIHelper.GetChild<UILabel>(_cacheObj, "lblLv");
            armyIco = UIHelper.GetChild<UISprite>(_cacheObj, "headIcon/army");

            UIEventListener.Get(_cacheObj).onClick = OnClickMonster;
        }

        public void RefreshData(MonsterDesc data)
        {
            _data = data;
            UIHelper.SetHeroHeadSprite(headIco, data.m_resCode);
            lblName.text = data.m_name;
            // The star count maps to one quality color, which sets both the frame sprite and the
            // name color.
            int color = UIHelper.GetColorByStar(data.m_star);
            backIco.spriteName = UIHelper.GetQualityIcon(color);
            lblName.color = UIHelper.GetQualityColor(color);
            lblLv.text = "Lv" + data.m_lv;
            UIHelper.SetArmyIcon(armyIco, data.m_tempId, ESide.SIDE_Enemy, true);
        }

        private void OnClickMonster(GameObject go)
        {
            // The template id is passed through the static EnemyTipsView.TempID before that view
            // is shown.
            EnemyTipsView.TempID = _data.m_tempId;
            GUIManager.Instance.ShowView<EnemyTipsView>();
        }
    }
}
