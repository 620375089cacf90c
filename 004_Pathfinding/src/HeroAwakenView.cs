/*
 * A stacked UI panel that shows one hero's current growth stats beside the values they would reach
 * after one more awakening, lists the items that awakening costs, and sends the awaken request.
 * Init caches every widget once. The panel listens for two logic events only between OnShow and
 * OnHide. Awaken_Show stores the hero in m_SpecHero, and both events then run UpdateHeroData
 * followed by UpdatePillInfo. UpdatePillInfo computes bNumSatisfy, which OnBtnAwakenClick reads to
 * choose between sending the request and showing a popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroAwakenView : IView
{
	private UIButton m_btnExit;

	private UIButton m_btnAwaken;

	private UILabel m_HeroName;

	private UITexture m_texHeroBg;

	private UITexture m_texHero;

	private Material m_matHero;

	/// <summary>
	/// Set only by the Awaken_Show event and read by both refresh methods and the click handler, so
	/// Awaken_Show must arrive before Awaken_Update or a button click.
	/// </summary>
	private Hero m_SpecHero;

	/// <summary>
	/// Pooled icons cloned from ItemObj. Index 0 is the soul stone, index 1 is the awaken item, and
	/// index 2 onward maps to the entries of m_awokeMaterial.
	/// </summary>
	private List<ItemIcon> m_ItemIcon = new List<ItemIcon>();

	private UILabel m_HeroAwakenQuality;

	private UILabel m_HeroQuality;

	private UILabel m_HeroGrowth;

	private UILabel m_HeroGrowth1;

	private UILabel m_HeroGrowth2;

	private UILabel m_HeroGrowth3;

	private UILabel m_HeroTitleGrowth;

	private UILabel m_HeroTitleGrowth1;

	private UILabel m_HeroTitleGrowth2;

	private UILabel m_HeroTitleGrowth3;

	private UILabel m_Lbl_HeroAwakenGrowth;

	private UILabel m_Lbl_HeroAwakenGrowth1;

	private UILabel m_Lbl_HeroAwakenGrowth2;

	private UILabel m_Lbl_HeroAwakenGrowth3;

	private UILabel m_AwakenNeed;

	private UILabel m_lblAwaken;

	private UILabel m_lblAwakenInfo;

	private UIGrid m_GridItem;

	private GameObject ItemObj;

	/// <summary>
	/// True only when every cost shown by the last UpdatePillInfo is covered; if that method
	/// returns early, the previous value stays.
	/// </summary>
	public bool bNumSatisfy = true;

	protected override void Init()
	{
		this.m_Layer = UILayer.Default;
		this.m_IsStack = true;
		// Every handler uses the widgets cached here, so this must run before any event or click
		// is handled.
		this.WidgetInit();
	}

	protected override void OnShow()
	{
		base.OnShow();
		// Listeners are added here and removed in OnHide, so OnReceiveLogicEvent handles these
		// events only while the panel is shown.
		base.AddLogicEventListener(LogicEventType.Awaken_Show);
		base.AddLogicEventListener(LogicEventType.Awaken_Update);
	}

	public override EscapeState OnEscape()
	{
		// Escape goes through the same exit path as the close button, so the team update flag is
		// set either way.
		this.OnBtnExitClick();
		return EscapeState.Hide;
	}

	protected override void OnHide()
	{
		base.OnHide();
		base.RemoveLogicEventListener(LogicEventType.Awaken_Show);
		base.RemoveLogicEventListener(LogicEventType.Awaken_Update);
	}

	public override void OnReceiveLogicEvent(EventPackage package)
	{
		if (package.EventType == LogicEventType.Awaken_Show)
		{
			// The event payload's first object must be a Hero; any other type makes this cast
			// throw InvalidCastException.
			this.m_SpecHero = (Hero)package.EventObject[0];
			this.UpdateHeroData(this.m_SpecHero);
			this.UpdatePillInfo();
		}
		else if (package.EventType == LogicEventType.Awaken_Update)
		{
			// By the time this event arrives, Awoke already holds the new level, so the popup
			// shows the step from the old to the new level, e.g. 2 to 3. Both panels then refresh
			// from the same stored hero.
			RichPopManager.Instance.PopHeroAwaken(this.m_SpecHero, this.m_SpecHero.Awoke - 1, this.m_SpecHero.Awoke);
			this.UpdateHeroData(this.m_SpecHero);
			this.UpdatePillInfo();
		}
	}

	private void WidgetInit()
	{
		this.m_btnExit = base.GetChild<UIButton>("BtnClose");
		EventDelegate.Add(this.m_btnExit.onClick, new EventDelegate.Callback(this.OnBtnExitClick));
		this.m_btnAwaken = base.GetChild<UIButton>("Info/Btn_HeroAwaken");
		EventDelegate.Add(this.m_btnAwaken.onClick, new EventDelegate.Callback(this.OnBtnAwakenClick));
		this.m_HeroName = base.GetChild<UILabel>("Wgt_HeroInfo/LabelHeroName");
		// One material is shared by both textures, so a _MaskTex set through either texture
		// applies to both.
		this.m_matHero = new Material(Shader.Find("Quaberex/UI/Alpha Cull"));
		this.m_texHeroBg = base.GetChild<UITexture>("Wgt_HeroInfo/Tex_HeroBg");
		this.m_texHero = base.GetChild<UITexture>("Wgt_HeroInfo/Tex_Hero");
		this.m_texHeroBg.material = this.m_matHero;
		this.m_texHero.material = this.m_matHero;
		this.m_HeroAwakenQuality = base.GetChild<UILabel>("Info/BeforeAwaken/Title_HeroAttribute/Lbl_AwakenQuality/Lbl_HeroAwakenQuality");
		this.m_HeroQuality = base.GetChild<UILabel>("Info/BeforeAwaken/Title_HeroAttribute/Lbl_TitleQuality/Lbl_HeroQuality");
		this.m_HeroGrowth = base.GetChild<UILabel>("Info/BeforeAwaken/Title_HeroAttribute/Lbl_TitleQuality/Lbl_TitleGrowth/Lbl_HeroGrowth");
		this.m_HeroGrowth1 = base.GetChild<UILabel>("Info/BeforeAwaken/Title_HeroAttribute/Lbl_TitleQuality/Lbl_TitleGrowth1/Lbl_HeroGrowth1");
		this.m_HeroGrowth2 = base.GetChild<UILabel>("Info/BeforeAwaken/Title_HeroAttribute/Lbl_TitleQuality/Lbl_TitleGrowth2/Lbl_HeroGrowth2");
		this.m_HeroGrowth3 = base.GetChild<UILabel>("Info/BeforeAwaken/Title_HeroAttribute/Lbl_TitleQuality/Lbl_TitleGrowth3/Lbl_HeroGrowth3");
		this.m_HeroTitleGrowth = base.GetChild<UILabel>("Info/BeforeAwaken/Title_HeroAttribute/Lbl_TitleQuality/Lbl_TitleGrowth");
		this.m_HeroTitleGrowth1 = base.GetChild<UILabel>("Info/BeforeAwaken/Title_HeroAttribute/Lbl_TitleQuality/Lbl_TitleGrowth1");
		this.m_HeroTitleGrowth2 = base.GetChild<UILabel>("Info/BeforeAwaken/Title_HeroAttribute/Lbl_TitleQuality/Lbl_TitleGrowth2");
		this.m_HeroTitleGrowth3 = base.GetChild<UILabel>("Info/BeforeAwaken/Title_HeroAttribute/Lbl_TitleQuality/Lbl_TitleGrowth3");
		this.m_Lbl_HeroAwakenGrowth = base.GetChild<UILabel>("Info/BeforeAwaken/Title_HeroAttribute/Lbl_AwakenQuality/Lbl_HeroAwakenGrowth");
		this.m_Lbl_HeroAwakenGrowth1 = base.GetChild<UILabel>("Info/BeforeAwaken/Title_HeroAttribute/Lbl_AwakenQuality/Lbl_HeroAwakenGrowth1");
		this.m_Lbl_HeroAwakenGrowth2 = base.GetChild<UILabel>("Info/BeforeAwaken/Title_HeroAttribute/Lbl_AwakenQuality/Lbl_HeroAwakenGrowth2");
		this.m_Lbl_HeroAwakenGrowth3 = base.GetChild<UILabel>("Info/BeforeAwaken/Title_HeroAttribute/Lbl_AwakenQuality/Lbl_HeroAwakenGrowth3");
		this.m_lblAwaken = base.GetChild<UILabel>("Info/BeforeAwaken/Title_HeroAttribute/Lbl_AwakenQuality");
		this.m_lblAwakenInfo = base.GetChild<UILabel>("Info/BeforeAwaken/Title_HeroAttribute/LabelInfo");
		// The template icon lives inside the grid and is cloned for each cost entry.
		this.ItemObj = base.GetChild("Info/BeforeAwaken/Title_AwakenNeed/Item/Grid/ItemIcon");
		this.m_GridItem = base.GetChild<UIGrid>("Info/BeforeAwaken/Title_AwakenNeed/Item/Grid");
	}

	public void UpdateHeroData(Hero specHero)
	{
		// At the awakening cap, the button is darkened and the next-quality label is swapped for
		// the info label. Below the cap, the labels are swapped back.
		if (this.m_SpecHero.Awoke >= VersionDifferenceConstantManager.Instance.GetHeroAwokeMaxTime())
		{
			UIHelper.SetButtonColor(this.m_btnAwaken, Color.black);
			this.m_lblAwaken.gameObject.SetActive(false);
			this.m_lblAwakenInfo.gameObject.SetActive(true);
		}
		else
		{
			this.m_lblAwaken.gameObject.SetActive(true);
			this.m_lblAwakenInfo.gameObject.SetActive(false);
		}
		this.m_HeroName.text = UIHelper.GetHeroPrefixName(specHero.BaseData.m_name, specHero.Rank);
		this.m_HeroName.color = UIHelper.GetQualityColor(specHero.Color);
		this.m_texHero.mainTexture = ResourcesManager.Instance.LoadHeroCard(specHero.BaseData.m_cardCode);
		this.m_texHero.material.SetTexture("_MaskTex", ResourcesManager.Instance.LoadHeroCard(specHero.BaseData.m_cardCode + "_alpha"));
		this.m_texHeroBg.mainTexture = ResourcesManager.Instance.LoadHeroCard(specHero.BaseData.m_cardCode);
		this.m_texHeroBg.material.SetTexture("_MaskTex", ResourcesManager.Instance.LoadHeroCard(specHero.BaseData.m_cardCode + "_alpha"));
		// The preview quality is one step above the current one, e.g. Color 3 shows the
		// description and colour for 4.
		this.m_HeroAwakenQuality.text = UIHelper.GetQualityDescStr(specHero.Color + 1);
		this.m_HeroAwakenQuality.color = UIHelper.GetQualityColor(specHero.Color + 1);
		this.m_HeroQuality.text = UIHelper.GetQualityDescStr(specHero.Color);
		EMili eMili = (EMili)specHero.BaseData.m_armyType;
		// Army type picks whether row 1 shows magic or physical attack growth. Rows 2, 3 and the
		// base row are the same for every hero.
		if (eMili == EMili.MT_Ceshi)
		{
			float magicAttackGrow = specHero.GetMagicAttackGrow();
			// The after-awakening value keeps the current Star and uses Awoke + 1, matching the
			// single level that the next request adds.
			float magicAttackGrowByStarAndAwoke = specHero.GetMagicAttackGrowByStarAndAwoke(specHero.Star, specHero.Awoke + 1);
			this.m_HeroTitleGrowth1.text = UIHelper.GetReplaceText("MagicalAttackGrow", new object[0]) + ":";
			// Values are rounded to two decimals before display, e.g. 1.2345 becomes 1.23.
			this.m_HeroGrowth1.text = Math.Round((double)magicAttackGrow, 2).ToString();
			this.m_Lbl_HeroAwakenGrowth1.text = Math.Round((double)magicAttackGrowByStarAndAwoke, 2).ToString();
		}
		else
		{
			float phyAttackGrow = specHero.GetPhyAttackGrow();
			float phyAttackGrowByStarAndAwoke = specHero.GetPhyAttackGrowByStarAndAwoke(specHero.Star, specHero.Awoke + 1);
			this.m_HeroTitleGrowth1.text = UIHelper.GetReplaceText("PhysicAttackGrow", new object[0]) + ":";
			this.m_HeroGrowth1.text = Math.Round((double)phyAttackGrow, 2).ToString();
			this.m_Lbl_HeroAwakenGrowth1.text = Math.Round((double)phyAttackGrowByStarAndAwoke, 2).ToString();
		}
		float phyDefGrow = specHero.GetPhyDefGrow();
		float phyDefGrowByStarAndAwoke = specHero.GetPhyDefGrowByStarAndAwoke(specHero.Star, specHero.Awoke + 1);
		this.m_HeroTitleGrowth2.text = UIHelper.GetReplaceText("PhysicDefGrow", new object[0]) + ":";
		this.m_HeroGrowth2.text = Math.Round((double)phyDefGrow, 2).ToString();
		this.m_Lbl_HeroAwakenGrowth2.text = Math.Round((double)phyDefGrowByStarAndAwoke, 2).ToString();
		float magicDefGrow = specHero.GetMagicDefGrow();
		float magicDefGrowByStarAndAwoke = specHero.GetMagicDefGrowByStarAndAwoke(specHero.Star, specHero.Awoke + 1);
		this.m_HeroTitleGrowth3.text = UIHelper.GetReplaceText("MagicalDefGrow", new object[0]) + ":";
		this.m_HeroGrowth3.text = Math.Round((double)magicDefGrow, 2).ToString();
		this.m_Lbl_HeroAwakenGrowth3.text = Math.Round((double)magicDefGrowByStarAndAwoke, 2).ToString();
		float maxHpGrow = specHero.GetMaxHpGrow();
		float maxHpGrowByStarAndAwoke = specHero.GetMaxHpGrowByStarAndAwoke(specHero.Star, specHero.Awoke + 1);
		this.m_HeroTitleGrowth.text = UIHelper.GetReplaceText("MaxHpGrow", new object[0]) + ":";
		this.m_HeroGrowth.text = Math.Round((double)maxHpGrow, 2).ToString();
		this.m_Lbl_HeroAwakenGrowth.text = Math.Round((double)maxHpGrowByStarAndAwoke, 2).ToString();
		// The button is disabled at the cap, or when the current quality has no awaken
		// description. That is the same lookup whose absence makes UpdatePillInfo skip its work.
		if (this.m_SpecHero.Awoke >= VersionDifferenceConstantManager.Instance.GetHeroAwokeMaxTime() || DataManager.Instance.HeroAwokeDescContainer.GetData((int)specHero.Color) == null)
		{
			this.m_btnAwaken.isEnabled = false;
		}
		else
		{
			this.m_btnAwaken.isEnabled = true;
		}
	}

	public void UpdatePillInfo()
	{
		int color = this.m_SpecHero.Color;
		// With no description for this quality, the icons, the counts and bNumSatisfy keep
		// whatever the previous refresh left.
		HeroAwokeDesc data = DataManager.Instance.HeroAwokeDescContainer.GetData(color);
		if (data == null)
		{
			return;
		}
		int soulStoneId = GamePlayer.Instance.GetHeroManager().SoulStoneIndex[this.m_SpecHero.TempId];
		int needSoul = (int)data.m_needSoul;
		int awoke = (int)this.m_SpecHero.BaseData.m_awoke;
		int needAwoke = data.m_needAwoke;
		string[] awokeMaterial = data.m_awokeMaterial;
		// Two fixed icons come before the listed materials, e.g. 3 material entries give 5 icons.
		int iconCount = awokeMaterial.Length + 2;
		for (int i = 0; i < iconCount; i++)
		{
			// Icons are created lazily and reused across refreshes. The list only grows, and icons
			// at index iconCount or above are not touched here.
			if (this.m_ItemIcon.Count <= i)
			{
				GameObject iconObj = UIHelper.CloneTemplate(this.ItemObj);
				ItemIcon item = new ItemIcon(iconObj);
				this.m_ItemIcon.Add(item);
				iconObj.SetActive(true);
			}
			if (i == 0)
			{
				this.m_ItemIcon[i].RefreshIcon(2, soulStoneId, needSoul);
				int itemCount = GamePlayer.Instance.GetItemManager().GetItemCount(soulStoneId);
				this.m_ItemIcon[i].lblNum.text = string.Format("({0}/{1})", itemCount, needSoul);
				// The first icon assigns bNumSatisfy outright, and later icons only AND into it,
				// so one short item makes the whole check false.
				this.bNumSatisfy = (itemCount >= needSoul);
				if (itemCount >= needSoul)
				{
					this.m_ItemIcon[i].lblNum.color = Color.green;
				}
				else
				{
					this.m_ItemIcon[i].lblNum.color = Color.red;
				}
			}
			else if (i == 1)
			{
				// The awaken item's id comes from the hero's base data, while its required count
				// comes from the quality's description.
				this.m_ItemIcon[i].RefreshIcon(2, awoke, needAwoke);
				int awokeCount = GamePlayer.Instance.GetItemManager().GetItemCount(awoke);
				this.m_ItemIcon[i].lblNum.text = string.Format("({0}/{1})", awokeCount, needAwoke);
				if (awokeCount >= needAwoke)
				{
					this.m_ItemIcon[i].lblNum.color = Color.green;
				}
				else
				{
					this.m_ItemIcon[i].lblNum.color = Color.red;
				}
				this.bNumSatisfy = (awokeCount >= needAwoke && this.bNumSatisfy);
			}
			else
			{
				// Each material entry is read as three fields: item id at 0, icon type at 1,
				// required count at 2.
				int materialId = XmlHelper.GetIntValue(awokeMaterial[i - 2], 0);
				int iconType = XmlHelper.GetIntValue(awokeMaterial[i - 2], 1);
				int needCount = XmlHelper.GetIntValue(awokeMaterial[i - 2], 2);
				int materialCount = GamePlayer.Instance.GetItemManager().GetItemCount(materialId);
				this.m_ItemIcon[i].RefreshIcon(iconType, materialId, needCount);
				this.m_ItemIcon[i].lblNum.text = string.Format("({0}/{1})", materialCount, needCount);
				if (materialCount >= needCount)
				{
					this.m_ItemIcon[i].lblNum.color = Color.green;
				}
				else
				{
					this.m_ItemIcon[i].lblNum.color = Color.red;
				}
				this.bNumSatisfy = (materialCount >= needCount && this.bNumSatisfy);
			}
			this.m_ItemIcon[i].lblNum.gameObject.SetActive(true);
		}
		// Both event paths run this method after UpdateHeroData, so the colour set here replaces
		// the one UpdateHeroData chose.
		if (this.bNumSatisfy)
		{
			UIHelper.SetButtonColor(this.m_btnAwaken, Color.white);
		}
		if (!this.bNumSatisfy)
		{
			UIHelper.SetButtonColor(this.m_btnAwaken, Color.black);
		}
		// The grid is re-laid out because icons may have just been cloned into it.
		this.m_GridItem.Reposition();
	}

	private void OnBtnAwakenClick()
	{
		// This check uses the counts from the last refresh and does not recount the items at click
		// time.
		if (!this.bNumSatisfy)
		{
			GUIManager.Instance.ShowPopView("MaterialNotEnough", new object[0]);
			return;
		}
		// Only the request is sent here; the panel changes when the Awaken_Update event comes
		// back.
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendAwaken(this.m_SpecHero.Uid);
	}

	private void OnBtnExitClick()
	{
		// The hero manager is flagged for a team update before the panel hides, whether it was
		// closed by button or by escape.
		GamePlayer.Instance.GetHeroManager().m_bNeedUpdateTeam = true;
		GUIManager.Instance.HideView<HeroAwakenView>();
	}
}
