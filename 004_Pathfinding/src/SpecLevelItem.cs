/*
 * Fills in and reacts to one row of a drop-source list, where each row is a UI object with a
 * button and two labels. LevelItemUpdate picks the row's text, colour and clickable state from a
 * DropSourceType and an integer whose meaning depends on that type. It stores the type and the
 * derived index in fields that OnBtnSpecLevelClick reads later to choose a FunctionGuide route.
 * Rows that end up hidden stay hidden until Show is called, because the update never reactivates
 * the object.
 */
using UnityEngine;

public class SpecLevelItem
{
	/// <summary>
	/// Root object of the row; it carries the UIButton and is the object hidden or shown.
	/// </summary>
	private GameObject m_objSpecHeroItem;

	private UILabel m_lblLevelName;

	private UILabel m_lblLevelInfo;

	private UIButton m_btnLevelItem;

	/// <summary>
	/// Level or chapter id kept from the last update for the click handler. Types that don't set it
	/// leave the previous value, which their click branches ignore.
	/// </summary>
	private int m_LevelIndex;

	/// <summary>
	/// Only written by the Fusion branch and only read by the Fusion click branch.
	/// </summary>
	private int m_nCompoundIndex;

	/// <summary>
	/// Last type passed to LevelItemUpdate; the click handler branches on it.
	/// </summary>
	private DropSourceType m_LevelType;

	public SpecLevelItem(GameObject obj)
	{
		m_objSpecHeroItem = obj;
		WidgetInit();
	}

	/// <summary>
	/// Looks up the button on the root and the two labels by child name, and wires the click
	/// handler to the button's onClick.
	/// </summary>
	private void WidgetInit()
	{
		m_btnLevelItem = m_objSpecHeroItem.GetComponent<UIButton>();
		EventDelegate.Add(m_btnLevelItem.onClick, OnBtnSpecLevelClick);
		m_lblLevelName = UIHelper.GetChild<UILabel>(m_objSpecHeroItem, "Lbl_LevelName");
		m_lblLevelInfo = UIHelper.GetChild<UILabel>(m_objSpecHeroItem, "Lbl_LevelInfo");
	}

	/// <summary>
	/// Each branch sets the name label and the button's enabled state. Branches with an empty info
	/// label don't set its colour, so the previous colour stays.
	/// </summary>
	public void LevelItemUpdate(DropSourceType type, int level)
	{
		m_LevelType = type;
		// Deactivates the row but leaves its labels and index unchanged.
		if (m_LevelType == DropSourceType.NoSource)
		{
			m_objSpecHeroItem.SetActive(false);
		}
		else if (m_LevelType == DropSourceType.NormalLevels)
		{
			// Here level is a LevelDesc id; a miss falls through to the generic "drop from battle"
			// text below.
			LevelDesc data = DataManager.Instance.LevelDescContainer.GetData(level);
			if (data != null)
			{
				m_LevelIndex = data.m_id;
				// Ids up to 1000000 are treated as normal levels and larger ones as elite, which
				// gets the extra "Elite" prefix.
				if (m_LevelIndex <= 1000000)
				{
					m_lblLevelName.text = string.Format("{0}{1}", DataManager.Instance.LanguageContainer.GetText("BattleLevel"), data.m_name);
					// The level counts as locked while the player's current PVE id is below it.
					// For example, with CurrentPveID 120, level 121 shows "DidNotOpen" in grey and
					// the button is disabled.
					if (GamePlayer.Instance.GetPveLevelManager().CurrentPveID < data.m_id)
					{
						m_lblLevelInfo.text = DataManager.Instance.LanguageContainer.GetText("DidNotOpen");
						m_lblLevelInfo.color = ColorDef.Grey;
						m_btnLevelItem.enabled = false;
					}
					else
					{
						m_lblLevelInfo.text = string.Format("[u]{0}[/u]", DataManager.Instance.LanguageContainer.GetText("ClickToFight"));
						m_lblLevelInfo.color = ColorDef.Green;
						m_btnLevelItem.enabled = true;
					}
				}
				else
				{
					m_lblLevelName.text = string.Format("{0}{1}{2}", DataManager.Instance.LanguageContainer.GetText("Elite"), DataManager.Instance.LanguageContainer.GetText("BattleLevel"), data.m_name);
					// Locked only when both parts hold: the elite progress id is below this level
					// and the EliteLevel function reports open. Otherwise the row shows the green
					// link.
					if (GamePlayer.Instance.GetPveLevelManager().currentEliteID < data.m_id && GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EliteLevel))
					{
						m_lblLevelInfo.text = DataManager.Instance.LanguageContainer.GetText("DidNotOpen");
						m_lblLevelInfo.color = ColorDef.Grey;
						m_btnLevelItem.enabled = false;
					}
					else
					{
						m_lblLevelInfo.text = string.Format("[u]{0}[/u]", DataManager.Instance.LanguageContainer.GetText("ClickToFight"));
						m_lblLevelInfo.color = ColorDef.Green;
						m_btnLevelItem.enabled = true;
					}
				}
			}
			else
			{
				// Index 0 marks this fallback, so a click opens the level guide without a specific
				// level.
				m_lblLevelName.text = DataManager.Instance.LanguageContainer.GetText("ItemDropFromBattle");
				m_LevelIndex = 0;
				m_lblLevelInfo.text = string.Empty;
				m_btnLevelItem.enabled = true;
			}
		}
		else if (m_LevelType == DropSourceType.Raffle)
		{
			m_lblLevelName.text = DataManager.Instance.LanguageContainer.GetText("ItemDropFromRaffle");
			m_lblLevelInfo.text = string.Empty;
			m_btnLevelItem.enabled = true;
		}
		else if (m_LevelType == DropSourceType.Arena)
		{
			m_lblLevelName.text = DataManager.Instance.LanguageContainer.GetText("ItemDropFromArena");
			m_lblLevelInfo.text = string.Empty;
			m_btnLevelItem.enabled = true;
		}
		else if (m_LevelType == DropSourceType.TaoFaDongZhuo)
		{
			m_lblLevelName.text = DataManager.Instance.LanguageContainer.GetText("ItemDropFromTaofadongzhuo");
			m_lblLevelInfo.text = string.Empty;
			m_btnLevelItem.enabled = true;
		}
		else if (m_LevelType == DropSourceType.YingXiongLianMeng)
		{
			m_lblLevelName.text = DataManager.Instance.LanguageContainer.GetText("ItemDropFromYingXiongLianMeng");
			m_lblLevelInfo.text = string.Empty;
			m_btnLevelItem.enabled = true;
		}
		else if (m_LevelType == DropSourceType.Trial)
		{
			m_lblLevelName.text = DataManager.Instance.LanguageContainer.GetText("ItemDropFromTrial");
			m_lblLevelInfo.text = string.Empty;
			m_btnLevelItem.enabled = true;
		}
		else if (m_LevelType == DropSourceType.EliteLevel)
		{
			// Raw elite numbers below 1000000 are shifted into the elite id range. For example,
			// level 5 becomes 1000005, while 1000000 or more is used as is. The same index is then
			// used for the lookup and for the lock check.
			if (level < 1000000)
			{
				m_LevelIndex = level + 1000000;
			}
			else
			{
				m_LevelIndex = level;
			}
			LevelDesc data2 = DataManager.Instance.LevelDescContainer.GetData(m_LevelIndex);
			m_lblLevelName.text = string.Format("{0}{1}{2}", DataManager.Instance.LanguageContainer.GetText("Elite"), DataManager.Instance.LanguageContainer.GetText("BattleLevel"), data2.m_name);
			if (GamePlayer.Instance.GetPveLevelManager().currentEliteID < m_LevelIndex && GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EliteLevel))
			{
				m_lblLevelInfo.text = DataManager.Instance.LanguageContainer.GetText("DidNotOpen");
				m_lblLevelInfo.color = ColorDef.Grey;
				m_btnLevelItem.enabled = false;
			}
			else
			{
				m_lblLevelInfo.text = string.Format("[u]{0}[/u]", DataManager.Instance.LanguageContainer.GetText("ClickToFight"));
				m_lblLevelInfo.color = ColorDef.Green;
				m_btnLevelItem.enabled = true;
			}
		}
		else if (m_LevelType == DropSourceType.BraveTrial)
		{
			m_LevelIndex = level;
			m_lblLevelName.text = DataManager.Instance.LanguageContainer.GetText("ItemDropFromBraveTrial");
			m_lblLevelInfo.text = string.Empty;
			m_btnLevelItem.enabled = true;
		}
		else if (m_LevelType == DropSourceType.FriendPK)
		{
			m_lblLevelName.text = DataManager.Instance.LanguageContainer.GetText("ItemDropFromFriendPK");
			m_lblLevelInfo.text = string.Empty;
			m_btnLevelItem.enabled = true;
		}
		else if (m_LevelType == DropSourceType.WifiPK)
		{
			m_lblLevelName.text = DataManager.Instance.LanguageContainer.GetText("ItemDropFromWifiPK");
			m_lblLevelInfo.text = string.Empty;
			m_btnLevelItem.enabled = true;
		}
		else if (m_LevelType == DropSourceType.WorldBoss)
		{
			m_lblLevelName.text = DataManager.Instance.LanguageContainer.GetText("ItemDropFromWorldBoss");
			m_lblLevelInfo.text = string.Empty;
			m_btnLevelItem.enabled = true;
		}
		else if (m_LevelType == DropSourceType.ChapterAward)
		{
			bool flag = false;
			m_LevelIndex = level;
			// Values below 100000 are normal chapter numbers and larger ones are elite chapters
			// offset by 100000.
			if (level < 100000)
			{
				m_lblLevelName.text = UIHelper.GetReplaceText("ItemDropFromNormalLevelBox", level);
				// The chapter counts as reached once progress hits level times 10. For example,
				// chapter 3 needs CurrentPveID of at least 30.
				flag = ((GamePlayer.Instance.GetPveLevelManager().CurrentPveID >= level * 10) ? true : false);
			}
			else
			{
				// The label shows the offset-free number, but the check still multiplies the full
				// value. For example, 100002 displays 2 and compares currentEliteID against
				// 1000020.
				m_lblLevelName.text = UIHelper.GetReplaceText("ItemDropFromEliteLevelBox", level - 100000);
				flag = ((GamePlayer.Instance.GetPveLevelManager().currentEliteID >= level * 10) ? true : false);
			}
			if (!flag)
			{
				m_lblLevelInfo.text = DataManager.Instance.LanguageContainer.GetText("DidNotOpen");
				m_lblLevelInfo.color = ColorDef.Grey;
				m_btnLevelItem.enabled = false;
			}
			else
			{
				m_lblLevelInfo.text = string.Format("[u]{0}[/u]", DataManager.Instance.LanguageContainer.GetText("ClickToFight"));
				m_lblLevelInfo.color = ColorDef.Green;
				m_btnLevelItem.enabled = true;
			}
		}
		else if (m_LevelType == DropSourceType.DailyTask)
		{
			m_lblLevelName.text = DataManager.Instance.LanguageContainer.GetText("ItemDropFromDailyTask");
			m_lblLevelInfo.text = string.Empty;
			m_btnLevelItem.enabled = true;
		}
		else if (m_LevelType == DropSourceType.Fusion)
		{
			// For this type the level argument is a compound index that is stored for the click
			// handler.
			m_nCompoundIndex = level;
			m_lblLevelName.text = DataManager.Instance.LanguageContainer.GetText("ItemDropFromCompound");
			m_lblLevelInfo.text = string.Empty;
			m_btnLevelItem.enabled = true;
		}
		else if (m_LevelType == DropSourceType.Activeness)
		{
			m_lblLevelName.text = DataManager.Instance.LanguageContainer.GetText("ItemDropFromActiveness");
			m_lblLevelInfo.text = string.Empty;
			m_btnLevelItem.enabled = true;
		}
		else if (m_LevelType == DropSourceType.Activity)
		{
			m_lblLevelName.text = DataManager.Instance.LanguageContainer.GetText("ItemDropFromActivity");
			m_lblLevelInfo.text = string.Empty;
			// The only listed source that shows the text with its button disabled, and its click
			// branch has no guide call.
			m_btnLevelItem.enabled = false;
		}
		else if (m_LevelType == DropSourceType.Shop)
		{
			m_lblLevelName.text = DataManager.Instance.LanguageContainer.GetText("ItemDropFromShop");
			m_lblLevelInfo.text = string.Empty;
			m_btnLevelItem.enabled = true;
		}
		else if (m_LevelType == DropSourceType.Explore)
		{
			m_lblLevelName.text = DataManager.Instance.LanguageContainer.GetText("ItemDropFromExplore");
			m_lblLevelInfo.text = string.Empty;
			m_btnLevelItem.enabled = true;
		}
		else if (m_LevelType == DropSourceType.Heidian)
		{
			m_lblLevelName.text = DataManager.Instance.LanguageContainer.GetText("ItemDropFromHeidian");
			m_lblLevelInfo.text = string.Empty;
			m_btnLevelItem.enabled = true;
		}
		else
		{
			// Any type not listed above hides the row, the same as NoSource.
			m_objSpecHeroItem.SetActive(false);
		}
	}

	/// <summary>
	/// Hide and Show only toggle the root object. Show is required to bring back a row that
	/// LevelItemUpdate deactivated.
	/// </summary>
	public void Hide()
	{
		m_objSpecHeroItem.SetActive(false);
	}

	public void Show()
	{
		m_objSpecHeroItem.SetActive(true);
	}

	/// <summary>
	/// Dispatches on the type stored by the last update. Level-based types pass m_LevelIndex, and
	/// Fusion passes m_nCompoundIndex.
	/// </summary>
	private void OnBtnSpecLevelClick()
	{
		if (m_LevelType == DropSourceType.NormalLevels)
		{
			// A zero index comes from the NormalLevels fallback where no LevelDesc was found.
			if (m_LevelIndex != 0)
			{
				// The clicked id is recorded on the level manager before the guide is started with
				// it.
				GamePlayer.Instance.GetPveLevelManager().SetClickLevelId(m_LevelIndex);
				FunctionGuide.Instance.GuideFightLevel(m_LevelIndex, true);
			}
			else
			{
				FunctionGuide.Instance.GuideFightLevel();
			}
		}
		else if (m_LevelType == DropSourceType.Raffle)
		{
			FunctionGuide.Instance.GuideBuyHero();
		}
		else if (m_LevelType == DropSourceType.Arena)
		{
			FunctionGuide.Instance.GuideFightArena();
		}
		else if (m_LevelType == DropSourceType.TaoFaDongZhuo)
		{
			FunctionGuide.Instance.GuideFightFB2();
		}
		else if (m_LevelType == DropSourceType.YingXiongLianMeng)
		{
			FunctionGuide.Instance.GuideFightFB3();
		}
		else if (m_LevelType == DropSourceType.Trial)
		{
			FunctionGuide.Instance.GuideFightTrail();
		}
		else if (m_LevelType == DropSourceType.EliteLevel)
		{
			GamePlayer.Instance.GetPveLevelManager().SetClickLevelId(m_LevelIndex);
			FunctionGuide.Instance.GuideFightLevel(m_LevelIndex, true);
		}
		else if (m_LevelType == DropSourceType.BraveTrial)
		{
			FunctionGuide.Instance.GuideBraveTrial(m_LevelIndex);
		}
		else if (m_LevelType == DropSourceType.FriendPK)
		{
			FunctionGuide.Instance.GuideFriendPK();
		}
		else if (m_LevelType == DropSourceType.WifiPK)
		{
			FunctionGuide.Instance.GuideWifiPK();
		}
		else if (m_LevelType == DropSourceType.WorldBoss)
		{
			FunctionGuide.Instance.GuideWorldBoss();
		}
		else if (m_LevelType == DropSourceType.ChapterAward)
		{
			FunctionGuide.Instance.GuideFightChapter(m_LevelIndex);
		}
		else if (m_LevelType == DropSourceType.DailyTask)
		{
			FunctionGuide.Instance.GuideDailyTask();
		}
		else if (m_LevelType == DropSourceType.Fusion)
		{
			// These static fields on CompoundView are set before GuideCompound runs, so the
			// compound view can read them when it opens.
			CompoundView.m_bShowSpecTog = true;
			CompoundView.m_nInitIndex = m_nCompoundIndex;
			FunctionGuide.Instance.GuideCompound();
		}
		else if (m_LevelType == DropSourceType.Activeness)
		{
			FunctionGuide.Instance.GuideActiveness();
		}
		else if (m_LevelType != DropSourceType.Activity)
		{
			if (m_LevelType == DropSourceType.Shop)
			{
				FunctionGuide.Instance.GuideShop();
			}
			else if (m_LevelType == DropSourceType.Explore)
			{
				FunctionGuide.Instance.GuideDiscovery();
			}
			else if (m_LevelType == DropSourceType.Heidian)
			{
				FunctionGuide.Instance.GuideHeiDian();
			}
		}
		// Runs after every branch, including Activity and unmatched types, so any click closes the
		// DropSearchView.
		GUIManager.Instance.HideView<DropSearchView>();
	}

	/// <summary>
	/// Turns off the button's BoxCollider rather than the UIButton. This is separate from the
	/// enabled state that LevelItemUpdate sets, so the two settings don't overwrite each other.
	/// </summary>
	public void DisableClick()
	{
		m_btnLevelItem.GetComponent<BoxCollider>().enabled = false;
	}

	public void EnableClick()
	{
		m_btnLevelItem.GetComponent<BoxCollider>().enabled = true;
	}
}
