/*
 * Four popup panels show the results of equipment and hero operations. Each wraps a prefab
 * GameObject whose child widgets are looked up once by path in the constructor. A Show method then
 * fills them from the given equipment or hero data, activates the panel and plays its tween. A
 * real-time timer named "EnableHideWgt" later marks the panel finished and lets Btn_Hide close it;
 * until then taps do nothing, or in the equipment attribute panel they skip the animation. Closing
 * deactivates the panel, hides RichPopView and ends the RichPopManager pop show, and OnEscape
 * answers Ignore, Wait or Hide from the same visibility and finished state.
 */
using UnityEngine;

/// <summary>
/// Shows the before and after values of up to five changed equipment attributes, with a title
/// chosen by the equipment manager's current operation.
/// </summary>
public class UIEffect_EquipAttrChange
{
	private GameObject m_objWgt = null;
	private UIPlayTweenExtend m_playTween = null;

	private UISprite m_sprResult = null;
	private UISprite m_sprEquip = null;
	private UISprite m_sprRank = null;

	private GameObject m_objTitleShengji = null;
	private GameObject m_objTitleJianding = null;
	private GameObject m_objTitleXiangqian = null;
	private GameObject m_objTitleRefine = null;

	/// <summary>
	/// One row per changed attribute; the five slots match children Attr1 to Attr5 and cap how many
	/// changes are listed.
	/// </summary>
	private GameObject[] m_objAttr = new GameObject[5];
	private UILabel[] m_lblOrigin = new UILabel[5];
	private UILabel[] m_lblCur = new UILabel[5];

	private UIButton m_btnHide = null;

	private Equip m_curEquip = null;
	/// <summary>
	/// Parallel arrays indexed by AttrType value; DelayShow sets them and ShowEquipAttrChange reads
	/// them, so they must be assigned before any direct call to ShowEquipAttrChange.
	/// </summary>
	private float[] m_originAttr = null;
	private float[] m_curAttr = null;

	private bool m_IsDelayShow = false;   //这个属性装备属性没变化而延迟进行属性飘字
	/// <summary>
	/// Becomes true once EnableHide runs; OnEscape uses it to choose between closing the panel and
	/// skipping the animation.
	/// </summary>
	private bool m_IsFinished = false;

	public UIEffect_EquipAttrChange(GameObject obj)
	{
		m_objWgt = obj;
		m_playTween = m_objWgt.GetComponent<UIPlayTweenExtend>();

		m_sprEquip = UIHelper.GetChild<UISprite>(m_objWgt, "Display/Equip/Portrait");
		m_sprRank = UIHelper.GetChild<UISprite>(m_objWgt, "Display/Equip/Rank");
		m_objTitleShengji = UIHelper.GetChild(m_objWgt, "Display/TitleShengji");
		m_objTitleJianding = UIHelper.GetChild(m_objWgt, "Display/TitleJianding");
		m_objTitleXiangqian = UIHelper.GetChild(m_objWgt, "Display/TitleXiangqian");
		m_objTitleRefine = UIHelper.GetChild(m_objWgt, "Display/TitleRefine");

		m_sprResult = UIHelper.GetChild<UISprite>(m_objWgt, "Result");
		for(int i = 0; i < 5; ++i)
		{
			m_objAttr[i] = UIHelper.GetChild(m_objWgt, "Result/Grid/Attr"+(i+1).ToString());
			m_lblOrigin[i] = UIHelper.GetChild<UILabel>(m_objWgt, "Result/Grid/Attr"+(i+1).ToString()+"/Origin");
			m_lblCur[i] = UIHelper.GetChild<UILabel>(m_objWgt, "Result/Grid/Attr"+(i+1).ToString()+"/Cur");
		}

		// Resetting on play and when disabled makes each show start the tween from its first
		// frame, although the same panel object is reused.
		m_playTween.resetOnPlay = true;
		m_playTween.resetIfDisabled = true;
	
		m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Hide");
	}

	/// <summary>
	/// Stores the data now and shows it after time seconds of real time through the "DelayShow"
	/// timer; while waiting, m_IsDelayShow makes OnEscape answer Wait for the still inactive panel
	/// instead of Ignore.
	/// </summary>
	public void DelayShow(Equip specEquip, float[] originAttr, float[] curAttr, float time)
	{
		m_IsDelayShow = true;
		m_curEquip = specEquip;
		m_originAttr = originAttr;
		m_curAttr = curAttr;
		TimerManager.Instance.AddRealTimer("DelayShow", time, ShowEquipAttrChange);
	}

	// 显示属性
	public void ShowEquipAttrChange()
	{
		m_IsDelayShow = false;
		m_IsFinished = false;
		m_objWgt.SetActive(true);	// 回调只执行一次的话， 走quickshow  animation.play 就不会走回调了.

		UIHelper.SetEquipIcon(m_sprEquip, m_curEquip.BaseData.m_resCode);
		m_sprRank.spriteName = UIHelper.GetQualityIcon(m_curEquip.BaseData.m_color);

		// Upgrade and GemUpgrade share the upgrade title; each other title is switched on only for
		// its own operation, so an operation not tested here shows no title.
		m_objTitleShengji.SetActive(GamePlayer.Instance.GetEquipManager().m_curOpIndex
			== EquipOpType.Upgrade
			|| GamePlayer.Instance.GetEquipManager().m_curOpIndex
			== EquipOpType.GemUpgrade);
		m_objTitleJianding.SetActive(GamePlayer.Instance.GetEquipManager().m_curOpIndex == EquipOpType.Idetify);
		m_objTitleXiangqian.SetActive(GamePlayer.Instance.GetEquipManager().m_curOpIndex == EquipOpType.Inlay);
		m_objTitleRefine.SetActive(GamePlayer.Instance.GetEquipManager().m_curOpIndex == EquipOpType.Refine);

		// Walks every attribute slot but fills rows only for changed values, packing them from row
		// 0; index counts filled rows. curAttr must be at least as long as originAttr.
		int length = m_originAttr.Length;
		int index = 0;
		for(int i=0;i<length;++i)
		{
			float result = m_curAttr[i] - m_originAttr[i];
			// Once five rows are used, the remaining attributes are still iterated but skipped.
			if(index>=m_lblOrigin.Length)
				continue;
			if(result != 0)
			{
				m_objAttr[index].SetActive(true);
				// The array position is cast straight to AttrType, so the arrays must follow that
				// enum's order. Flat values print floored, so 152.9 shows as 152; percentage
				// values are fractions scaled by 100 and floored, so 0.125 shows as 12%. A
				// position with no case here still takes a row and keeps the labels' earlier text.
				switch((AttrType)(i))
				{
				case AttrType.phyAttack:
					m_lblOrigin[index].text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("phyAttack"),Mathf.FloorToInt(m_originAttr[i]));
					m_lblCur[index].text = Mathf.FloorToInt(m_curAttr[i]).ToString();
					break;
				case AttrType.phyAttackPer:
					m_lblOrigin[index].text = string.Format("{0}：{1}%", DataManager.Instance.LanguageContainer.GetText("phyAttackPer"), Mathf.FloorToInt(100*m_originAttr[i]));
					m_lblCur[index].text = string.Format("{0}%",Mathf.FloorToInt(100*m_curAttr[i]));
					break;
				case AttrType.magicAttack:
					m_lblOrigin[index].text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("magicAttack"), Mathf.FloorToInt(m_originAttr[i]));
					m_lblCur[index].text = Mathf.FloorToInt(m_curAttr[i]).ToString();
					break;
				case AttrType.magicAttackPer:
					m_lblOrigin[index].text = string.Format("{0}：{1}%", DataManager.Instance.LanguageContainer.GetText("magicAttackPer"), Mathf.FloorToInt(100*m_originAttr[i]));
					m_lblCur[index].text = string.Format("{0}%",Mathf.FloorToInt(100*m_curAttr[i]));
					break;
				case AttrType.phyDef:
					m_lblOrigin[index].text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("phyDef"), Mathf.FloorToInt(m_originAttr[i]));
					m_lblCur[index].text = Mathf.FloorToInt(m_curAttr[i]).ToString();
					break;
				case AttrType.phyDefPer:
					m_lblOrigin[index].text = string.Format("{0}：{1}%", DataManager.Instance.LanguageContainer.GetText("phyDefPer"), Mathf.FloorToInt(100*m_originAttr[i]));
					m_lblCur[index].text = string.Format("{0}%",Mathf.FloorToInt(100*m_curAttr[i]));
					break;
				case AttrType.magicDef:
					m_lblOrigin[index].text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("magicDef"), Mathf.FloorToInt(m_originAttr[i]));
					m_lblCur[index].text = Mathf.FloorToInt(m_curAttr[i]).ToString();
					break;
				case AttrType.magicDefPer:
					m_lblOrigin[index].text = string.Format("{0}：{1}%", DataManager.Instance.LanguageContainer.GetText("magicDefPer"), Mathf.FloorToInt(100*m_originAttr[i]));
					m_lblCur[index].text = string.Format("{0}%",Mathf.FloorToInt(100*m_curAttr[i]));
					break;
				case AttrType.maxHp:
					m_lblOrigin[index].text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("maxHp"), Mathf.FloorToInt(m_originAttr[i]));
					m_lblCur[index].text = Mathf.FloorToInt(m_curAttr[i]).ToString();
					break;
				case AttrType.maxHpPer:
					m_lblOrigin[index].text = string.Format("{0}：{1}%", DataManager.Instance.LanguageContainer.GetText("maxHpPer"), Mathf.FloorToInt(100*m_originAttr[i]));
					m_lblCur[index].text = string.Format("{0}%",Mathf.FloorToInt(100*m_curAttr[i]));
					break;
				case AttrType.attSpeed:
					m_lblOrigin[index].text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("attSpeedPer"), Mathf.FloorToInt(m_originAttr[i]));
					m_lblCur[index].text = Mathf.FloorToInt(m_curAttr[i]).ToString();
					break;
				case AttrType.attSpeedPer:
					m_lblOrigin[index].text = string.Format("{0}：{1}%", DataManager.Instance.LanguageContainer.GetText("attSpeedPer"), Mathf.FloorToInt(100*m_originAttr[i]));
					m_lblCur[index].text = string.Format("{0}%",Mathf.FloorToInt(100*m_curAttr[i]));
					break;
				case AttrType.moveSpeed:
					m_lblOrigin[index].text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("moveSpeedPer"), Mathf.FloorToInt(m_originAttr[i]));
					m_lblCur[index].text = Mathf.FloorToInt(m_curAttr[i]).ToString();
					break;
				case AttrType.moveSpeedPer:
					m_lblOrigin[index].text = string.Format("{0}：{1}%", DataManager.Instance.LanguageContainer.GetText("moveSpeedPer"), Mathf.FloorToInt(100*m_originAttr[i]));
					m_lblCur[index].text = string.Format("{0}%",Mathf.FloorToInt(100*m_curAttr[i]));
					break;
				case AttrType.hurt:
					m_lblOrigin[index].text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("hurt"), Mathf.FloorToInt(m_originAttr[i]));
					m_lblCur[index].text = Mathf.FloorToInt(m_curAttr[i]).ToString();
					break;
				case AttrType.hurtPer:
					m_lblOrigin[index].text = string.Format("{0}：{1}%", DataManager.Instance.LanguageContainer.GetText("hurtPer"), Mathf.FloorToInt(100*m_originAttr[i]));
					m_lblCur[index].text = string.Format("{0}%",Mathf.FloorToInt(100*m_curAttr[i]));
					break;
				case AttrType.reduceHurtPer:
					m_lblOrigin[index].text = string.Format("{0}：{1}%", DataManager.Instance.LanguageContainer.GetText("reduceHurtPer"), Mathf.FloorToInt(100*m_originAttr[i]));
					m_lblCur[index].text = string.Format("{0}%",Mathf.FloorToInt(100*m_curAttr[i]));
					break;
				}
				++index;
			}
		}
		// The background grows 40 per row from a base of 220; three changed attributes give 340.
		m_sprResult.height = 220 + index * 40;

		// Hides rows left over from an earlier show that had more changes.
		for(int i = index; i < 5; ++i )
		{
			m_objAttr[i].SetActive(false);
		}

		// 播放背景动画
		m_playTween.Play(true);
		// Until the 4.2 second timer fires, a tap on Btn_Hide only jumps the tween to its final
		// frame; EnableHide then rebinds the button so that a tap closes the panel.
		UIEventListener.Get(m_btnHide.gameObject).onClick = ShowFinal;
		TimerManager.Instance.AddRealTimer("EnableHideWgt", 4.2f, EnableHide);
	}

	/// <summary>
	/// Skips the tween to its final state and makes the panel closable at once. The pending
	/// "EnableHideWgt" timer is destroyed first so EnableHide does not run a second time later.
	/// </summary>
	private void ShowFinal(GameObject obj)
	{
		TimerManager.Instance.Destroy("EnableHideWgt");
		m_playTween.ShowFinal();
		EnableHide();
	}

	/* 延时一定时间结束装备属性*/
	private void EnableHide()
	{
		// 延时锁定隐藏
		m_IsFinished = true;
		// Replaces ShowFinal, so from now on a single tap closes the panel.
		UIEventListener.Get(m_btnHide.gameObject).onClick = OnBtnHideClick;
	}

	private void OnBtnHideClick(GameObject obj)
	{
		m_objWgt.SetActive(false);
		GUIManager.Instance.HideView<RichPopView>();
		RichPopManager.Instance.EndPopShow();
	}

	/// <summary>
	/// Checks run in order: a pending delayed show waits, an inactive panel is ignored, a finished
	/// panel closes, and an unfinished one skips to its final frame and waits, so a second escape
	/// then closes it.
	/// </summary>
	public EscapeState OnEscape()
	{
		if (m_IsDelayShow == true)
		{
			return EscapeState.Wait;
		}

		if (false == m_objWgt.activeInHierarchy)
		{
			return EscapeState.Ignore;
		}

		if (true == m_IsFinished)
		{
			OnBtnHideClick(null);
			return EscapeState.Hide;
		}
		else
		{
			ShowFinal(null);
			return EscapeState.Wait;
		}
	}
}

/// <summary>
/// Shows the equipment produced by a compound operation, an optional coin amount and a success or
/// failure title.
/// </summary>
public class UIEffect_EquipCompound
{
	private GameObject m_objWgt = null;
	private UIPlayTweenExtend m_playTween = null;

	private GameObject m_objTitleSucceed = null;
	private GameObject m_objTitleFail = null;

	private GameObject m_objEquip = null;   // Display/Result/Equip
	private UISprite m_sprEquip = null;
	private UISprite m_sprEquipRank = null;
	private UISprite m_sprEquipEffect = null;
	private UILabel m_lblEquipName = null;
	private UILabel m_lblIntenLv = null;
	
	private GameObject m_objCoin = null; // Display/Result/Money
	private UISprite m_sprCoin = null;
	private UILabel m_lblCoinNum = null;
	
	private UIButton m_btnHide = null;

	private bool m_IsFinished = false;

	public UIEffect_EquipCompound(GameObject obj)
	{
		m_objWgt = obj;
		m_playTween = m_objWgt.GetComponent<UIPlayTweenExtend>();

		m_playTween.resetOnPlay = true;
		m_playTween.resetIfDisabled = true;

		m_objTitleSucceed = UIHelper.GetChild(m_objWgt, "Display/Succeed");
		m_objTitleFail = UIHelper.GetChild(m_objWgt, "Display/Fail");

		m_objEquip = UIHelper.GetChild(m_objWgt, "Result/Equip");
		m_sprEquip = UIHelper.GetChild<UISprite>(m_objWgt, "Result/Equip/Portrait");
		m_sprEquipRank = UIHelper.GetChild<UISprite>(m_objWgt, "Result/Equip/Rank");
		m_sprEquipEffect = UIHelper.GetChild<UISprite>(m_objWgt, "Result/Equip/Effect");
		m_lblEquipName = UIHelper.GetChild<UILabel>(m_objWgt, "Result/Equip/Lbl_Name");
		m_lblIntenLv = UIHelper.GetChild<UILabel>(m_objWgt, "Result/Equip/Lbl_IntenLv");

		m_objCoin = UIHelper.GetChild(m_objWgt, "Result/Money");
		m_sprCoin = UIHelper.GetChild<UISprite>(m_objWgt, "Result/Money/Portrait");
		m_lblCoinNum = UIHelper.GetChild<UILabel>(m_objWgt, "Result/Money/Lbl_Num");

		m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Hide");
	}

	public void ShowEquipCompound(long equipUid,int moneyNum,bool ifSucceed)
	{
		Equip equip = GamePlayer.Instance.GetEquipManager().GetEquip(equipUid);
		// If the equipment manager cannot resolve the uid, this hides RichPopView and ends the pop
		// show without activating the panel.
		if(equip==null)
		{
			GUIManager.Instance.HideView<RichPopView>();
			RichPopManager.Instance.EndPopShow();
			return;
		}
		m_IsFinished = false;
		m_objWgt.SetActive(true);	// 回调只执行一次的话， 走quickshow  animation.play 就不会走回调了.

		if(ifSucceed)
		{
			AudioManager.Instance.Play2DSound("Sound_130028");
		}
		
		m_objTitleSucceed.SetActive(ifSucceed);
		m_objTitleFail.SetActive(!ifSucceed);
		
		if(equip!=null)
		{
			UIHelper.SetEquipIcon(m_sprEquip,equip.BaseData.m_resCode);
			m_sprEquipRank.spriteName = UIHelper.GetQualityIcon(equip.BaseData.m_color);
			UIHelper.SetItemEffect(m_sprEquipEffect,equip.BaseData.m_color);
			UIHelper.GetEquipPrefixName(m_lblEquipName,equip);
			// The strengthen level shows as "+N" only above zero, so 3 becomes +3; at zero or
			// below the label is cleared, so text from an earlier equipment does not remain.
			if(equip.IntenLv>0)
			{
				m_lblIntenLv.text = string.Format("+{0}", equip.IntenLv);
			}
			else
			{
				m_lblIntenLv.text = string.Empty;
			}
		}
		
		// Any non-zero amount puts the coin beside the equipment, with the equipment at x -80 and
		// the coin at x 80. With zero, the coin is hidden and the equipment is centred at x 0;
		// both use y -140.
		if(moneyNum!=0)
		{
			m_objEquip.transform.localPosition = new Vector3(-80,-140,0);
			m_objCoin.transform.localPosition = new Vector3(80,-140,0);
			m_objCoin.SetActive(true);
			UIHelper.SetItemIcon(m_sprCoin,"coin");
			m_lblCoinNum.text = moneyNum.ToString();
		}
		else
		{
			m_objEquip.transform.localPosition = new Vector3(0,-140,0);
			m_objCoin.SetActive(false);
		}
		
		// 播放背景动画
		m_playTween.Play(true);
		// Clearing the handler makes taps do nothing until EnableHide runs after 1.5 seconds.
		UIEventListener.Get(m_btnHide.gameObject).onClick = null;
		TimerManager.Instance.AddRealTimer("EnableHideWgt", 1.5f, EnableHide);
	}

	//展示动画不用点击屏幕，延时一定时间内操作
	private void EnableHide()
	{
		// In auto fusion mode the panel closes itself without waiting for a tap, and HideEffect
		// then sends Equip_Advanced_End; m_IsFinished stays false on this path.
		if(GamePlayer.Instance.GetFusionManager().IsAutoFusionEquip)
		{
			OnBtnHideClick(m_btnHide.gameObject);
		}
		else
		{
			// 延时锁定隐藏
			m_IsFinished = true;
			UIEventListener.Get(m_btnHide.gameObject).onClick = OnBtnHideClick;
		}
	}

	private void OnBtnHideClick(GameObject go)
	{
		HideEffect();
	}

	/// <summary>
	/// Also called from OnEscape and from outside the class. Equip_Advanced_End is sent only while
	/// auto fusion is on.
	/// </summary>
	public void HideEffect()
	{
		m_objWgt.SetActive(false);
		GUIManager.Instance.HideView<RichPopView>();
		RichPopManager.Instance.EndPopShow();
		if(GamePlayer.Instance.GetFusionManager().IsAutoFusionEquip)
		{
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Equip_Advanced_End);
		}
	}

	/// <summary>
	/// Escape cannot skip the animation here; before EnableHide it only returns Wait.
	/// </summary>
	public EscapeState OnEscape()
	{
		if (false == m_objWgt.activeInHierarchy)
		{
			return EscapeState.Ignore;
		}

		if (true == m_IsFinished)
		{
			HideEffect();
			return EscapeState.Hide;
		}
		else
		{
			return EscapeState.Wait;
		}
	}
}

/// <summary>
/// Shows the result of a save operation with separate success and failure layouts, each a Result
/// grid of equipment and coin icons.
/// </summary>
public class UIEffect_EquipSave
{
	private GameObject m_objWgt = null;
	private UIPlayTweenExtend m_playTween = null;
	
	private GameObject m_objTitleSucceed = null;
	private GameObject m_objTitleFail = null;

	private GameObject m_objSuccess = null;
	/// <summary>
	/// Each Result wraps the Grid under its layout; only the one matching the outcome is activated
	/// and refreshed.
	/// </summary>
	private Result m_resultSuccess = null;
	private GameObject m_objFail = null;
	private Result m_resultFail = null;

	private UIButton m_btnHide = null;
	
	private bool m_IsFinished = false;

	public UIEffect_EquipSave(GameObject obj)
	{
		m_objWgt = obj;
		m_playTween = m_objWgt.GetComponent<UIPlayTweenExtend>();
		
		m_playTween.resetOnPlay = true;
		m_playTween.resetIfDisabled = true;
		
		m_objTitleSucceed = UIHelper.GetChild(m_objWgt, "Display/Succeed");
		m_objTitleFail = UIHelper.GetChild(m_objWgt, "Display/Fail");
		
		m_objSuccess = UIHelper.GetChild(m_objWgt, "Result/Succeed");
		m_resultSuccess = new Result(UIHelper.GetChild(m_objSuccess,"Grid"));
		m_objFail = UIHelper.GetChild(m_objWgt, "Result/Fail");
		m_resultFail = new Result(UIHelper.GetChild(m_objFail,"Grid"));
		
		m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Hide");
	}
	
	public void ShowEquipSave(long equipUid, int money, bool ifSucceed)
	{
		// Reset before the lookup, so a missing equipment also leaves the panel marked unfinished.
		m_IsFinished = false;
		Equip equip = GamePlayer.Instance.GetEquipManager().GetEquip(equipUid);
		if(equip == null)
		{
			GUIManager.Instance.HideView<RichPopView>();
			RichPopManager.Instance.EndPopShow();
			return;
		}
		m_objWgt.SetActive(true);	// 回调只执行一次的话， 走quickshow  animation.play 就不会走回调了.
		
		if(ifSucceed)
		{
			AudioManager.Instance.Play2DSound("Sound_130028");
		}
		
		m_objTitleSucceed.SetActive(ifSucceed);
		m_objTitleFail.SetActive(!ifSucceed);
		
		if(equip!=null)
		{
			if(ifSucceed)
			{
				m_objSuccess.SetActive(true);
				m_objFail.SetActive(false);
				m_resultSuccess.UpdateData(equip,money);
			}
			else
			{
				m_objSuccess.SetActive(false);
				m_objFail.SetActive(true);
				m_resultFail.UpdateData(equip,money);
			}
		}
		
		// 播放背景动画
		m_playTween.Play(true);
		UIEventListener.Get(m_btnHide.gameObject).onClick = null;
		TimerManager.Instance.AddRealTimer("EnableHideWgt", 1.5f, EnableHide);
	}
	
	private void EnableHide()
	{
		// 延时锁定隐藏
		m_IsFinished = true;
		if(GamePlayer.Instance.GetFusionManager().IsAutoFusionEquip)
		{
			OnBtnHideClick(m_btnHide.gameObject);
		}
		else
		{
			UIEventListener.Get(m_btnHide.gameObject).onClick = OnBtnHideClick;
		}
	}

	private void OnBtnFinish(GameObject go)
	{
		m_playTween.ShowFinal();
		UIEventListener.Get(m_btnHide.gameObject).onClick = OnBtnHideClick;
	}

	private void OnBtnHideClick(GameObject go)
	{
		HideEffect();
	}

	public void HideEffect()
	{
		m_objWgt.SetActive(false);
		GUIManager.Instance.HideView<RichPopView>();
		RichPopManager.Instance.EndPopShow();

		// Equip_Save_End is sent only in auto fusion mode, whether the close came from the timer,
		// a tap or escape.
		if(GamePlayer.Instance.GetFusionManager().IsAutoFusionEquip)
		{
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Equip_Save_End);
		}
	}
	
	public EscapeState OnEscape()
	{
		if (false == m_objWgt.activeInHierarchy)
		{
			return EscapeState.Ignore;
		}

		if (true == m_IsFinished)
		{
			HideEffect();
			return EscapeState.Hide;
		}
		else
		{
			return EscapeState.Wait;
		}
	}
	
	/// <summary>
	/// Fills the grid of one layout: child "1" holds the equipment icon and its level label, and
	/// child "2" holds the coin icon.
	/// </summary>
	private class Result
	{
		private GameObject m_objWgt = null;
		private UIGrid m_grid = null;
		
		private ItemIcon m_nEquip = null;
		private UILabel m_lblLv = null;
		
		private ItemIcon m_nCoin = null;
		
		public Result(GameObject obj)
		{
			m_objWgt = obj;
			
			m_grid = m_objWgt.GetComponent<UIGrid>();
			
			GameObject objequip = UIHelper.GetChild(m_objWgt,"1");
			m_nEquip = new ItemIcon(objequip);
			m_lblLv = UIHelper.GetChild<UILabel>(objequip,"lblLv");
			
			GameObject objCoin = UIHelper.GetChild(m_objWgt,"2");
			m_nCoin = new ItemIcon(objCoin);
		}
		
		/// <summary>
		/// Refreshes the equipment icon from its TempId; the level label shows +N above zero and is
		/// empty otherwise.
		/// </summary>
		public void UpdateData(Equip equip, int money)
		{
			m_nEquip.RefreshIcon(1, equip.TempId, 1);
			if(equip.IntenLv>0)
			{
				m_lblLv.text = string.Format("+{0}", equip.IntenLv);
			}
			else
			{
				m_lblLv.text = string.Empty;
			}
			
			// The coin icon is refreshed only for a positive amount; otherwise its object is
			// deactivated. Reposition then lays out the grid again after the coin's state changes.
			if (money > 0)
			{
				m_nCoin.RefreshIcon(3, 0, money);
			}
			else
			{
				m_nCoin.cacheObj.SetActive(false);
			}
			
			m_grid.Reposition();
		}
	}
}
	
/// <summary>
/// Shows up to five changed hero attributes, then after two seconds animates their values through
/// GUIManager's value change view.
/// </summary>
public class UIEffect_HeroAttrChange
{
	private GameObject m_objWgt = null;
	private UIPlayTween m_playTween = null;
	
	private UISprite m_sprResult = null;
	private UISprite m_sprHero = null;
	private UISprite m_sprRank = null;
	
	private GameObject[] m_objAttr = new GameObject[5];
	private UILabel[] m_lblAttrName = new UILabel[5];
	private UILabel[] m_lblAttrValue = new UILabel[5];
	
	private UIButton m_btnHide = null;
	
	/// <summary>
	/// Kept for ShowAttrFloat, which runs later from a timer and reads both arrays again.
	/// </summary>
	private float[] m_curAttr = null;
	private float[] m_originAttr = null;

	/// <summary>
	/// Saved so ShowAttrFloat filters out the same attack attribute as the show did.
	/// </summary>
	private int m_curArmyType = 0;
	private bool m_IsFinished = false;

	public UIEffect_HeroAttrChange(GameObject obj)
	{
		m_objWgt = obj;
		m_playTween = m_objWgt.GetComponent<UIPlayTween>();

		m_sprHero = UIHelper.GetChild<UISprite>(m_objWgt, "Display/Hero/Portrait");
		m_sprRank = UIHelper.GetChild<UISprite>(m_objWgt, "Display/Hero/Rank");

		m_sprResult = UIHelper.GetChild<UISprite>(m_objWgt, "Result");
		for (int i = 0; i < 5; ++i)
		{
			m_objAttr[i] = UIHelper.GetChild(m_objWgt,"Result/Grid/Attr"+(i+1).ToString());
			m_lblAttrName[i] = UIHelper.GetChild<UILabel>(m_objWgt,"Result/Grid/Attr"+(i+1).ToString()+"/name");
			m_lblAttrValue[i] = UIHelper.GetChild<UILabel>(m_objWgt,"Result/Grid/Attr"+(i+1).ToString()+"/value");
		}

		m_playTween.resetOnPlay = true;
		m_playTween.resetIfDisabled = true;

		m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Hide");
		// The handler is bound once here; closing is then gated by toggling m_btnHide.enabled
		// rather than by swapping handlers.
		EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
	}
	
	public void ShowHeroAttrChange(Hero specHero, float[] originAttr, float[] curAttr)
	{
		m_IsFinished = false;
		m_objWgt.SetActive(true);
		UIHelper.SetHeroHeadSprite(m_sprHero, specHero.BaseData.m_resCode);
		m_sprRank.spriteName = UIHelper.GetQualityIcon(specHero.Color);
		m_curArmyType = specHero.BaseData.m_armyType;

		int length = originAttr.Length;
		int index = 0;

		m_curAttr = curAttr;
		m_originAttr = originAttr;

		for(int i=0;i<length;++i)
		{
			float result = curAttr[i] - originAttr[i];
			if(index>=m_lblAttrName.Length)
				continue;

            // Magic heroes never list physical attack and other heroes never list magic attack,
            // even when it changed; a skipped slot takes no row.
            if (specHero.BaseData.m_armyType == (int)ArmyType.Magic
               && i == (int)HeroAttrType.HeroPhyAttack)
            {
                continue;
            }

            if (specHero.BaseData.m_armyType != (int)ArmyType.Magic
               && i == (int)HeroAttrType.HeroMagicAttack)
            {
                continue;
            }

			if(result != 0)
			{
				m_objAttr[index].SetActive(true);
				m_lblAttrName[index].text = UIHelper.GetAttrNameByType((HeroAttrType)i);
				// The value label shows the current value truncated to int with a plus sign, not
				// the difference; 153.7 shows as +153.
				m_lblAttrValue[index].text = string.Format("+{0}", (int)curAttr[i]);
				++index;
			}
		}
		// The base height here is 210, so two rows give 290.
		m_sprResult.height = 210 + index * 40;

		for (int i = index; i < 5; ++i)
		{
			m_objAttr[i].SetActive(false);
		}

		// 播放背景动画
		m_playTween.Play(true);
		// Taps are ignored until EnableHide enables the button again after 4.2 seconds.
		m_btnHide.enabled = false;

        //延迟显示战斗力数字变化提示
        TimerManager.Instance.AddRealTimer("DelayShow", 2f, ShowAttrFloat);
		// Both timers use real time; the value animation at 2 seconds starts before the panel
		// becomes closable at 4.2 seconds.
		TimerManager.Instance.AddRealTimer("EnableHideWgt", 4.2f, EnableHide);
	}

    /// <summary>
    /// Repeats the row selection of ShowHeroAttrChange so that index reaches the same label that
    /// showed each attribute. The two loops must keep the same filters, or values animate on the
    /// wrong rows. Each changed value animates from its original to its current integer.
    /// </summary>
    private void ShowAttrFloat()
    {
        int length = m_originAttr.Length;
        int index = 0;

        for (int i = 0; i < length; ++i)
        {
            float result = m_curAttr[i] - m_originAttr[i];
            if (index >= m_lblAttrName.Length)
                continue;

            if (result != 0)
            {
				if(m_curArmyType == (int)ArmyType.Magic && i == (int)HeroAttrType.HeroPhyAttack)
				{
					continue;
				}
				
				if(m_curArmyType != (int)ArmyType.Magic && i == (int)HeroAttrType.HeroMagicAttack)
				{
					continue;
				}

                GUIManager.Instance.ShowValueChangeView(m_lblAttrValue[index], (int)m_originAttr[i], (int)m_curAttr[i], true);
                ++index;
            }
        }
    }

	private void EnableHide()
	{
		m_IsFinished = true;
		m_btnHide.enabled = true;
	}

	private void OnBtnHideClick()
	{
		m_objWgt.SetActive(false);
		GUIManager.Instance.HideView<RichPopView>();
		RichPopManager.Instance.EndPopShow();
	}

	/// <summary>
	/// There is no skip step in this panel, so before EnableHide escape only waits; afterwards it
	/// closes the panel through the same path as the button.
	/// </summary>
	public EscapeState OnEscape()
	{
		if (false == m_objWgt.activeInHierarchy)
		{
			return EscapeState.Ignore;
		}
		
		if (true == m_IsFinished)
		{
			OnBtnHideClick();
			return EscapeState.Hide;
		}
		else
		{
			return EscapeState.Wait;
		}
	}
}
