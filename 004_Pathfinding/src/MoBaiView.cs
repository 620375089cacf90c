/*
 * Shows the player held in WorldBossManager.m_lastKiller, or an NPC model when there is none, with
 * a remaining count, a popularity value and a damage ranking split into level groups. OnShow reads
 * bossHurtRankForMoBai, renders the model into a texture and picks the starting group.
 * SetGroupItem fills the group header and the picker buttons, and ShowPaihang fills the pooled
 * PaiHang rows and the player's own row. The ChangeGroup header switches between the picker and
 * the ranking panel, and choosing a group rebuilds both. OnHide closes the render target that
 * OnShow opens.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;

public class MoBaiView : IView                
{
    /// <summary>
    /// Base term of the count in _mobaiNum: time + m_nMoBaiBuyNum - m_nMoBaiNum, so with values 2
    /// and 4 the label reads 1.
    /// </summary>
    private const int time = 3;
	private UILabel _name;
	private UILabel _renqi;
	private UILabel _mobaiNum;
	private GameObject _details;
	private GameObject _xuweiyidai;
	private GameObject _helpPanel;
	private UILabel _selfName;
	private UILabel _selfNum;
	private UILabel _selfDamage;
	private UISprite _selfNumSprite;
	/// <summary>
	/// Row pool shared by all groups; ShowPaihang hides surplus rows instead of removing them.
	/// </summary>
	private List<PaiHang> m_PaihangList = new List<PaiHang>();
	private UIGrid _paiHangGrid;
	private GameObject _zhanwupaihang;
	
	private UIButton btnLook;
	private UIButton btnHelp;
	private GameObject _paiHangItem;
	/// <summary>
	/// cid of m_lastKiller, used by the Look button and by the model texture click to request
	/// character info; OnShow sets it only when a killer exists.
	/// </summary>
	private int lastCid;
	
	private GameObject texureObj;
	
	private UIButton btnClose;

	/// <summary>
	/// Copy of worshipCnt that OnReceiveLogicEvent increments on each WorshipComplete_Req, so the
	/// label updates without fresh rank data.
	/// </summary>
	private int renQiTemp;

                
    #region 分组排行
    private UITexture m_ModelRenderTex;
    private UILabel m_LblHelp;
    private GameObject m_changeGroupObj;
    private GameObject m_groupObj;
    private List<GroupItem> m_groupList = new List<GroupItem>();
    private TweenAlpha m_groupAlpha;
    private GameObject m_panghangDetailsObj;
    private TweenAlpha m_panghangDetailsAlpha;
    private UILabel m_groupName;
    private UILabel m_groupLv;
    private UISprite m_groupSprite;
    private int m_currentGroup;
    /// <summary>
    /// Number of picker buttons built in Init, found as children named "1" to "6" under
    /// PaiHangGroup.
    /// </summary>
    private const int m_groupCount = 6;
    #endregion

    protected override void Init()
	{
        _details = GetChild("Details");
		m_ModelRenderTex = GetChild<UITexture>("Details/Texture");
		_xuweiyidai = GetChild("XuWeiYiDai");
		_mobaiNum = GetChild<UILabel>("Details/MoBaiNumTitle/MoBaiNum");
		_renqi = GetChild<UILabel>("Details/RenQi/lblRenQi");
		_name = GetChild<UILabel>("Details/Name");
		_paiHangItem = GetChild("PaiHangDetails/YouPaiMing/ScrollView/Item");
		_paiHangGrid = GetChild<UIGrid>("PaiHangDetails/YouPaiMing/ScrollView/Content");
		_selfName = GetChild<UILabel>("PaiHangDetails/YouPaiMing/SelfLabelName");
		_selfNum = GetChild<UILabel>("PaiHangDetails/YouPaiMing/SelfLabelNum");
		_selfDamage = GetChild<UILabel>("PaiHangDetails/YouPaiMing/SelfLabelDamage");
		_selfNumSprite = GetChild<UISprite>("PaiHangDetails/YouPaiMing/SelfSpriteNum");
		texureObj = GetChild("Details/Texture");
		
		btnClose = GetChild<UIButton>("btnClose");
		EventDelegate.Add(btnClose.onClick, Hide);
		// The model texture also acts as a button; OnClickSelfDetail acts only when a last killer
		// exists.
		UIEventListener.Get(texureObj).onClick = OnClickSelfDetail;

 		_helpPanel = GetChild("HelpPanel");
		m_LblHelp = GetChild<UILabel>("HelpPanel/Label");
		m_LblHelp.text = UIHelper.GetReplaceText("MoBaiHelp");
        UIEventListener.Get(GetChild("HelpPanel/mask")).onClick = OnClickHelpBack;
		
		btnLook = GetChild<UIButton>("Details/btnLook");
		btnHelp = GetChild<UIButton>("Details/btnHelp");
		EventDelegate.Add(btnLook.onClick, OnHandleLookDetail);
		EventDelegate.Add(btnHelp.onClick, OnHandleHelp);
		
		_zhanwupaihang = GetChild("PaiHangDetails/ZhanwuPaiMing");
		
		GameObject moBaiBtn = GetChild("Details/BtnMoBai");
		// BtnMoBai and AddTimes share OnClick, which tells them apart by GameObject name, so
		// renaming either object changes which branch runs.
		UIEventListener.Get(moBaiBtn).onClick += OnClick;
		
		GameObject addTime = GetChild("Details/MoBaiNumTitle/AddTimes");
		UIEventListener.Get(addTime).onClick += OnClick;

        #region 分组排行
        m_changeGroupObj = GetChild("PaiHang/ChangeGroup");
        UIEventListener.Get(m_changeGroupObj).onClick = OnShowGroup;

        m_groupObj = GetChild("PaiHangGroup");
        m_groupObj.SetActive(false);
        m_groupAlpha = GetChild<TweenAlpha>("PaiHangGroup");
        m_groupName = GetChild<UILabel>("PaiHang/GroupName");
        m_groupLv = GetChild<UILabel>("PaiHang/GroupLv");
        m_groupSprite = GetChild<UISprite>("PaiHang/GroupTitle");
        m_panghangDetailsObj = GetChild("PaiHangDetails");
        m_panghangDetailsAlpha = GetChild<TweenAlpha>("PaiHangDetails");

        for (int i = 0; i < m_groupCount; i++)
        {
            // Item i is found by the child name i + 1; OnSelectGroup parses that name back into
            // the list index.
            GroupItem groupItem = new GroupItem(m_groupObj.transform.Find((i + 1).ToString()).gameObject, OnSelectGroup);
            m_groupList.Add(groupItem);
        }
        #endregion

		AddLogicEventListener(LogicEventType.WorshipComplete_Req);	// "膜拜完成"
		AddLogicEventListener(LogicEventType.WorshipBuySuc_Req);	// "购买膜拜次数完成"
	}
	
	
	protected override void OnShow()
    {
		WorldBossManager worldInfo = GamePlayer.Instance.GetWorldBossManager();
		BossHurtRankData bossHurtData = worldInfo.bossHurtRankForMoBai;

		//如果有击杀者
		if(worldInfo.m_lastKiller != null)
		{
			_details.SetActive(true);
			_xuweiyidai.SetActive(false);
			lastCid = worldInfo.m_lastKiller.cid;
			// The avatar is built from the killer's playerId and fashion list and rendered into
			// m_ModelRenderTex through OpenTargetRender.
			GameObject moveObj = AvatarCreator.CreateAvatarByFashionDatas(worldInfo.m_lastKiller.playerId, worldInfo.m_lastKiller.fashionList);
			m_ModelRenderTex.mainTexture = AvatarCreator.OpenTargetRender(moveObj);
			_mobaiNum.text = (time + GamePlayer.Instance.m_nMoBaiBuyNum - GamePlayer.Instance.m_nMoBaiNum).ToString();
			
			renQiTemp = bossHurtData.worshipCnt;
			_renqi.text = UIHelper.GetReplaceText("Popular") + ":" + bossHurtData.worshipCnt;
			_name.text = worldInfo.m_lastKiller.name;
			btnLook.gameObject.SetActive(true);
		}
		else
		{
			_details.SetActive(true);
			_xuweiyidai.SetActive(false);
			// With no killer, a fixed NPC prefab is shown and the Look button is hidden, because
			// there is no cid to query.
			GameObject moveObj = GameObject.Instantiate(ResourcesManager.Instance.LoadPrefab("npc10002", "Prefabs/NPC")) as GameObject;
			m_ModelRenderTex.mainTexture = AvatarCreator.OpenTargetRender(moveObj);
			_mobaiNum.text = (time + GamePlayer.Instance.m_nMoBaiBuyNum - GamePlayer.Instance.m_nMoBaiNum).ToString();
			renQiTemp = bossHurtData.worshipCnt;
			_renqi.text = UIHelper.GetReplaceText("Popular") + ":" + bossHurtData.worshipCnt;
			_name.text = DataManager.Instance.LanguageContainer.GetText("ZuoCiName");
			btnLook.gameObject.SetActive(false);
		}
		
		// When there is no rank data or groupList is empty, _zhanwupaihang is activated and the
		// header shows group 0; no rows are filled.
		if(bossHurtData == null)
		{
			_zhanwupaihang.SetActive(true);
            SetGroupItem(0);
		}
		else if(bossHurtData.groupList.Count == 0)
		{
			_zhanwupaihang.SetActive(true);
            SetGroupItem(0);
		}
        else
        {
            // Otherwise the header and the ranking open on the group stored in the rank data.
            SetGroupItem(worldInfo.bossHurtRankForMoBai.group);
            ShowPaihang(worldInfo.bossHurtRankForMoBai.group);
        }
	}
	
	public override void OnReceiveLogicEvent (EventPackage package)
    {
        if (package.EventType == LogicEventType.WorshipComplete_Req)
		{
			_mobaiNum.text = (time + GamePlayer.Instance.m_nMoBaiBuyNum - GamePlayer.Instance.m_nMoBaiNum).ToString();
			// Popularity is raised locally instead of being read again from bossHurtData.
			renQiTemp ++;
			_renqi.text = UIHelper.GetReplaceText("Popular") + renQiTemp.ToString();
		}
		else if(package.EventType == LogicEventType.WorshipBuySuc_Req)
		{
			_mobaiNum.text = (time + GamePlayer.Instance.m_nMoBaiBuyNum - GamePlayer.Instance.m_nMoBaiNum).ToString();
		}
	}
	
	public void OnClick(GameObject go)
    {
		if(go.name == "BtnMoBai")
		{
			NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqWorshipPlayer();
		}
		else if(go.name == "AddTimes")
		{
            BuyNumsPopView.eBuyType = BuyNumsPopView.BuyNumsType.Mobai;
            // The purchase cap grows with VIP level through integer division: Vip 7 gives 7 / 3 +
            // 5 = 7.
            BuyNumsPopView.BuyTimesMax = GamePlayer.Instance.Vip / 3 + 5;
            // BuyNumsPopView is set up through static fields, so they must be assigned before
            // ShowView opens it.
            BuyNumsPopView.AlreadyBuyTimes = GamePlayer.Instance.m_nMoBaiBuyNum;
            BuyNumsPopView.SetBuyType(BuyNumsPopView.BuyMoneyType.Coin);
            GUIManager.Instance.ShowView<BuyNumsPopView>();
        }
    }
	private void OnHandleLookDetail()
    {
		NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqCharInfo(lastCid);
    }
	
	private void OnClickSelfDetail(GameObject go)
    {
		WorldBossManager worldInfo = GamePlayer.Instance.GetWorldBossManager();
		if (worldInfo.m_lastKiller != null)
        {
			OnHandleLookDetail();	
		}
	}
	
	private void OnHandleHelp()
    {
		_helpPanel.SetActive(true);
	}
	
	protected override void OnHide()
    {
		// Releases the render target that OnShow opened for the model.
		AvatarCreator.CloseTargetRender();
	}
	
	private void OnClickHelpBack(GameObject go)
    {
		_helpPanel.SetActive(false);
	}

	//显示排行榜
	/// <summary>
	/// 显示排行
	/// </summary>
	/// <param name="group">Group.</param>
	private void ShowPaihang(int group)
	{
		WorldBossManager worldInfo = GamePlayer.Instance.GetWorldBossManager();
		BossHurtRankData bossHurtData = worldInfo.bossHurtRankForMoBai;
		// Stays 0 unless the local player's cid appears in the group; ShowPaihang displays 0 as
		// "-".
		int num = 0;
		List<BBRankData> selectGroup = null;
		// If several entries share the requested group number, the last one found is used.
		for(int i = 0; i < bossHurtData.groupList.Count; ++i)
		{
			if(bossHurtData.groupList[i].group == group)
			{
				selectGroup = bossHurtData.groupList[i].list;
			}
		}
		
		// An unmatched group hides every pooled row and shows _zhanwupaihang.
		if(selectGroup == null)
		{
			_zhanwupaihang.SetActive(true);
			for (int i = 0; i < m_PaihangList.Count; i++)
			{
				m_PaihangList[i].SetActive(false);
			}
		}
		else
		{
			_zhanwupaihang.SetActive(false);
			for (int i = 0; i < selectGroup.Count; i++)
			{
				BBRankData data = selectGroup[i];
				// Rows are reused by index; a new PaiHang is cloned from the template only when
				// the pool is shorter than the group.
				if (m_PaihangList.Count <= i)
				{
					PaiHang paihang = new PaiHang(_paiHangItem);
					m_PaihangList.Add(paihang);
					paihang.Init(data);
				}
				else
				{
					m_PaihangList[i].SetActive(true);
					m_PaihangList[i].Init(data);
				}
				if (data.cid == GamePlayer.Instance.Cid)
				{
					num = data.rank;
				}
			}
			
			// Hides rows left over from a larger group: with 8 pooled rows and 5 entries, rows 5
			// to 7 are hidden.
			for (int i = selectGroup.Count; i < m_PaihangList.Count; i++)
			{
				m_PaihangList[i].SetActive(false);
			}
		}

		// Makes the UIGrid lay out its content again after rows were shown or hidden.
		_paiHangGrid.repositionNow = true;
		
		// Ranks 1 to 3 use medal sprites; any other rank uses the number label.
		if(num == 1)
		{
			_selfNumSprite.spriteName = "1st";
			_selfNumSprite.gameObject.SetActive(true);
			_selfNum.gameObject.SetActive(false);
		}
		else if(num == 2)
		{
			_selfNumSprite.spriteName = "2nd";
			_selfNumSprite.gameObject.SetActive(true);
			_selfNum.gameObject.SetActive(false);
		}
		else if(num == 3)
		{
			_selfNumSprite.spriteName = "3rd";
			_selfNumSprite.gameObject.SetActive(true);
			_selfNum.gameObject.SetActive(false);
		}
		else
		{
			_selfNum.text = num == 0 ? "-" : num.ToString();
			_selfNumSprite.gameObject.SetActive(false);
			_selfNum.gameObject.SetActive(true);
		}
		
		_selfName.text = GamePlayer.Instance.Name;
		// Damage is made non-negative with Mathf.Abs and then formatted by GetChineseNum.
		_selfDamage.text = CommonHelper.GetChineseNum((long)Mathf.Abs((float)bossHurtData.myHurt));
	}
	
	/// <summary>
	/// One ranking row: it wraps a clone of the Item template and requests the row's character info
	/// when clicked.
	/// </summary>
	public class PaiHang
	{
		public UILabel m_num;
		public UISprite m_numSprite;
		public UILabel m_name;
		public UILabel m_damage;
		
		private BBRankData m_data;
		private GameObject m_cacheObj;

		public PaiHang(GameObject obj)
		{
			// The clone goes under the template's sibling Content, which is the UIGrid that
			// ShowPaihang repositions.
			GameObject paiHang = NGUITools.AddChild(UIHelper.GetChild(obj.transform.parent.gameObject, "Content"), obj);
			m_cacheObj = paiHang;
            paiHang.SetActive(true);
            m_num = paiHang.transform.Find("SelfLabelNum").GetComponent<UILabel>();
            m_name = paiHang.transform.Find("SelfLabelName").GetComponent<UILabel>();
            m_damage = paiHang.transform.Find("SelfLabelDamage").GetComponent<UILabel>();
            m_numSprite = paiHang.transform.Find("SelfSpriteNum").GetComponent<UISprite>();
            UIEventListener.Get(m_cacheObj).onClick = OnClickRankPlayer;
        }

		public void Init(BBRankData data)
		{
			m_data = data;
            m_name.text = data.name;
            m_damage.text = CommonHelper.GetChineseNum((long)Mathf.Abs((float)data.hurt));
            // Any rank up to 3, including 0 or a negative rank, takes the sprite branch; only 1, 2
            // and 3 assign a sprite name.
            if (data.rank <= 3)
            {
                m_numSprite.gameObject.SetActive(true);
                m_num.gameObject.SetActive(false);
                if (data.rank == 1)
                {
                    m_numSprite.spriteName = "1st";
                }
                else if (data.rank == 2)
                {
                    m_numSprite.spriteName = "2nd";
                }
                else if (data.rank == 3)
                {
                    m_numSprite.spriteName = "3rd";
                }
            }
            else
            {
                m_num.text = data.rank.ToString();
                m_num.gameObject.SetActive(true);
                m_numSprite.gameObject.SetActive(false);
            }
		}
		
		public void SetActive(bool isActive)
		{
			m_cacheObj.SetActive(isActive);	
		}
		
		private void OnClickRankPlayer(GameObject go)
		{
			// Uses the cid from the data passed to the most recent Init call.
			NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqCharInfo(m_data.cid);
		}

	}

    #region 分组排行

    /// <summary>
    /// One picker button: it holds the group number it currently represents and replays a position
    /// tween when the picker opens.
    /// </summary>
    public class GroupItem
    {
        public int m_groupIndex;
        public GameObject m_obj;
        public UISprite m_groupTitle;
        public UILabel m_groupLv;
        public UILabel m_groupName;
        public UITweener m_tweenPosition;

        public GroupItem(GameObject obj, UIEventListener.VoidDelegate onClick)
        {
            m_obj = obj;
            m_groupTitle = obj.transform.Find("GroupTitle").GetComponent<UISprite>();
            m_groupLv = obj.transform.Find("GroupLv").GetComponent<UILabel>();
            m_groupName = obj.transform.Find("GroupName").GetComponent<UILabel>();
            UIEventListener.Get(m_obj).onClick = onClick;
            m_tweenPosition = obj.GetComponent<TweenPosition>();
        }

        public void SetInfo(int group)
        {
            m_groupIndex = group;

            // Group 0 is the all-levels entry; other groups read their title and level bounds from
            // BossAwardDescContainer.
            if (group == 0)
            {
                m_groupName.text = DataManager.Instance.LanguageContainer.GetText("All");
                m_groupLv.text = "Lv.1 ~ ";
                m_groupTitle.spriteName = "icon_fenzu_01";
            }
            else
            {
                m_groupName.text = DataManager.Instance.BossAwardDescContainer.GetData(group).m_title;
                // The range runs from this group's m_rank to one below the previous group's
                // m_rank, and group 1 has no upper bound. If group 2 has m_rank 40 and group 1 has
                // m_rank 60, group 2 shows "Lv.40 ~ Lv.59".
                m_groupLv.text = group == 1 ?  "Lv." + DataManager.Instance.BossAwardDescContainer.GetData(group).m_rank + " ~ " :
                    "Lv." + DataManager.Instance.BossAwardDescContainer.GetData(group).m_rank + " ~ Lv." +
                        (DataManager.Instance.BossAwardDescContainer.GetData(group - 1).m_rank - 1);
                m_groupTitle.spriteName = "icon_fenzu_0" + (8 - group).ToString();
            }

        }

        public void ResetPosition()
        {
            m_tweenPosition.ResetToBeginning();
        }

        public void Play()
        {
            m_tweenPosition.PlayForward();
        }

        public int GroupIndex()
        {
            return m_groupIndex;
        }
    }


    private void OnShowGroup(GameObject go)
    {
        // When the picker is hidden, this hides the ranking panel, fades the picker in and replays
        // every item's slide from its start; otherwise it fades the ranking panel back in.
        if (!m_groupObj.activeInHierarchy)
        {
            ClosePaiHangDetails();

            m_groupObj.SetActive(true);
            m_groupAlpha.ResetToBeginning();
            m_groupAlpha.PlayForward();
            for (int i = 0; i < m_groupList.Count; i++)
            {
                m_groupList[i].ResetPosition();
                m_groupList[i].Play();
            }

        }
        else
        {
            m_panghangDetailsObj.SetActive(true);
            m_groupObj.SetActive(false);
            m_panghangDetailsAlpha.ResetToBeginning();
            m_panghangDetailsAlpha.PlayForward();
        }
    }


    private void OnSelectGroup(GameObject go)
    {
        // Item names are 1-based, so object "3" maps to m_groupList[2]; the group number comes
        // from what SetInfo last stored there, not from the name.
        int group = m_groupList[int.Parse(go.name) - 1].GroupIndex();
        SetGroupItem(group);
        ShowPaihang(group);
        m_panghangDetailsObj.SetActive(true);
        m_groupObj.SetActive(false);
        m_panghangDetailsAlpha.ResetToBeginning();
        m_panghangDetailsAlpha.PlayForward();
    }


    private void SetGroupItem(int currentGroup)
    {
        // Stores the selection, fills the header for it, then reassigns groups to the picker
        // items.
        m_currentGroup = currentGroup;

        if (m_currentGroup == 0)
        {
            m_groupName.text = DataManager.Instance.LanguageContainer.GetText("All");
            m_groupLv.text = "Lv.1 ~ ";
            m_groupSprite.spriteName = "icon_fenzu_01";
        }
        else
        {
            m_groupName.text = DataManager.Instance.BossAwardDescContainer.GetData(m_currentGroup).m_title;
            // Builds the same range text as GroupItem.SetInfo.
            m_groupLv.text = m_currentGroup == 1 ? "Lv." + DataManager.Instance.BossAwardDescContainer.GetData(m_currentGroup).m_rank + " ~ " :
                "Lv." + DataManager.Instance.BossAwardDescContainer.GetData(m_currentGroup).m_rank + " ~ Lv." +
                (DataManager.Instance.BossAwardDescContainer.GetData(m_currentGroup - 1).m_rank - 1);
            m_groupSprite.spriteName = "icon_fenzu_0" + (8 - m_currentGroup).ToString();
        }

        // Runs over groups 0 to 6 and gives each item a group other than the current one; when an
        // item is written twice, the later value wins. With current group 2, the items end up as
        // 0, 1, 3, 4, 5, 6, and with current group 6 they are 0 to 5.
        for (int i = 0; i < m_groupCount + 1; i++)
        {
            if (i <= currentGroup && i < m_groupList.Count)
            {
                m_groupList[i].SetInfo(i);
            }
            else
            {
                if (currentGroup == m_groupList.Count)
                {
                    m_groupList[i - 1].SetInfo(i - 1);
                }
                else
                {
                    m_groupList[i - 1].SetInfo(i);
                }
            }
        }
    }


    /// <summary>
    /// Hides only the ranking panel; OnShowGroup calls this before it shows the picker.
    /// </summary>
    private void ClosePaiHangDetails()
    {
        m_panghangDetailsObj.SetActive(false);
    }
    #endregion
}
