/*
 * Drives one equipment row in the wear list for the hero being dressed. Each row can show either
 * an unworn piece or a piece already worn by some hero. The two UpdateData overloads record the
 * equipment, its owner uid (0 when unworn) and the current hero, and fill in the icon, quality,
 * enhancement level, level requirement, owner and power. A click uses those stored values: if the
 * current hero meets the level requirement, it sends a wear request or, when the hero already owns
 * the piece, an unload request, and then hides the parent widget. Otherwise it shows a level
 * popup.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 装备穿戴页面装备
/// </summary>
public class SpecBackpackEquip
{
	private GameObject m_SpecBackpackEquip;

	private UIButton m_btnEquip;
	private UISprite m_sprItemImage;
	private UISprite m_sprItemRank;
	private UISprite m_sprItemMili;
	private UISprite m_sprItemEffect;
	
	private UILabel m_lblEquipName;
	private UILabel m_lblEquipIntenLv;
	private UILabel m_lblEquipLevel;
	private UILabel m_lblEquipOwner;
	private UILabel m_lblEquipFightValue;
	
	private GameObject m_objBoundary;
		
	// 背包中的装备
	private Equip m_curEquip;
	private Hero m_curHero;
	/// <summary>
	/// Uid of the hero wearing the equipment, or 0 for unworn equipment; the click handler compares
	/// it with the current hero's uid.
	/// </summary>
	private long m_ownerUid;
	
	private EquipWearWidget m_EquipWearWidget;

	public SpecBackpackEquip(GameObject obj, Hero hero, EquipWearWidget parent)
	{
		m_SpecBackpackEquip = obj;
		m_curHero	=	hero;
		m_EquipWearWidget	=	parent;
		
		WidgetInit();
	}

	public Equip CurEquip
	{
		get { return m_curEquip; }
	}

	private void WidgetInit()
	{
		m_btnEquip = m_SpecBackpackEquip.GetComponent<UIButton>();
		EventDelegate.Add(m_btnEquip.onClick, OnBtnSpecEquipmentClick);
		
		
		m_sprItemImage = UIHelper.GetChild<UISprite>(m_SpecBackpackEquip, "Bg_SpecBackpackEquip/Bg_SpecEquip");
		m_sprItemRank = UIHelper.GetChild<UISprite>(m_SpecBackpackEquip, "Bg_SpecBackpackEquip/Spr_SpecEquipColor");
		m_sprItemMili = UIHelper.GetChild<UISprite>(m_SpecBackpackEquip, "Bg_SpecBackpackEquip/Spr_Mili");
		m_sprItemEffect = UIHelper.GetChild<UISprite>(m_SpecBackpackEquip, "Bg_SpecBackpackEquip/Spr_Effect");
		
		m_sprItemMili.gameObject.SetActive(false);
		
		m_lblEquipName = UIHelper.GetChild<UILabel>(m_SpecBackpackEquip, "Wgt_EquipInfo/Lbl_EquipName");
		m_lblEquipIntenLv = UIHelper.GetChild<UILabel>(m_SpecBackpackEquip, "Wgt_EquipInfo/Lbl_EquipIntenLv");
		m_lblEquipLevel	= UIHelper.GetChild<UILabel>(m_SpecBackpackEquip, "Wgt_EquipInfo/Lbl_EquipLevel");
		m_lblEquipOwner	= UIHelper.GetChild<UILabel>(m_SpecBackpackEquip, "Wgt_EquipInfo/Lbl_EquipOwner");
		m_lblEquipFightValue = UIHelper.GetChild<UILabel>(m_SpecBackpackEquip, "Wgt_EquipInfo/Lbl_EquipFightValue");
		
		m_objBoundary = UIHelper.GetChild(m_SpecBackpackEquip, "Boundary");

	}
	
	/// <summary>
	/// Redraws the row from the stored equipment and hero, so an UpdateData overload must have run
	/// first. In the worn case the current hero is passed as the owner, so the owner uid becomes
	/// that hero's uid.
	/// </summary>
	public void Update(bool ifWore, int index)
	{
		//index的作用只是供我来排序，没实际意义
		if (ifWore)
		{
			UpdateData(m_curEquip, m_curHero, m_curHero, index);
		}
		else
		{
			UpdateData(m_curEquip, m_curHero, index);
		}
	}

	//未穿戴的装备
	public void UpdateData(Equip equip, Hero _CurHero, int index)
	{
		Show();

		m_curEquip = equip;
		m_ownerUid = 0;
		m_curHero = _CurHero;

		// The row object is renamed "b" plus the index, while worn rows use "a" plus the index.
		m_SpecBackpackEquip.name = string.Format("b{0}", index);
		
		UIHelper.SetEquipIcon(m_sprItemImage, equip.BaseData.m_resCode);
		// Falls back to the "none" sprite when SetEquipIcon leaves the sprite invalid.
		if (!m_sprItemImage.isValid)
		{
			m_sprItemImage.spriteName = "none";	
		}
		
		m_sprItemRank.spriteName = UIHelper.GetQualityIcon(m_curEquip.BaseData.m_color);

		m_lblEquipName.color = UIHelper.GetQualityColor(m_curEquip.BaseData.m_color);	//根据装备等级改变装备名字颜色
		UIHelper.SetItemEffect(m_sprItemEffect, m_curEquip.BaseData.m_color);	//根据装备等级设置装备特效
			


		UIHelper.GetEquipPrefixName(m_lblEquipName, equip);
		// Enhancement level 0 shows nothing, and any other level shows as "+N", for example "+5".
		// The anchors are refreshed afterwards so the layout follows the new text.
		if (equip.IntenLv == 0)
		{
			m_lblEquipIntenLv.text = string.Empty;
		}
		else
		{
			m_lblEquipIntenLv.text = string.Format("+{0}", equip.IntenLv);
		}
		m_lblEquipIntenLv.UpdateAnchors();
		
		// For colours 0 to 4 this sets the name colour last, replacing the quality colour set
		// earlier; any other colour value keeps the quality colour.
		switch (equip.BaseData.m_color)
		{
			case 0:
				m_lblEquipName.color = ColorDef.White;
				break;
			case 1:
				m_lblEquipName.color = ColorDef.Green;
				break;
			case 2:
				m_lblEquipName.color = ColorDef.Blue;
				break;
			case 3:
				m_lblEquipName.color = ColorDef.Purple;
				break;
			case 4:
				m_lblEquipName.color = ColorDef.Orange;
				break;
			default:
				break;
		}


		m_lblEquipLevel.text = equip.BaseData.m_reqLv.ToString() + DataManager.Instance.LanguageContainer.GetText("Rank");
		// Unworn equipment has no owner, so the owner label is cleared.
		m_lblEquipOwner.text = string.Empty;
		m_lblEquipFightValue.text = DataManager.Instance.LanguageContainer.GetText("FightValue") + "：" + m_curEquip.FightValue;
	}
	//已穿戴的装备
	public void UpdateData(Equip equip, Hero hero,Hero _CurHero, int index)
	{
		Show();

		m_curEquip = equip;
		m_ownerUid = hero.Uid;
		m_curHero = _CurHero;
		
		m_SpecBackpackEquip.name = string.Format("a{0}", index);

		UIHelper.SetEquipIcon(m_sprItemImage, equip.BaseData.m_resCode);
		if (!m_sprItemImage.isValid)
		{
			m_sprItemImage.spriteName = "none";	
		}
		
		
		
		m_sprItemRank.spriteName = UIHelper.GetQualityIcon(m_curEquip.BaseData.m_color);
		UIHelper.SetItemEffect(m_sprItemEffect, m_curEquip.BaseData.m_color);	//根据装备等级设置装备特效
		m_lblEquipName.color = UIHelper.GetQualityColor(m_curEquip.BaseData.m_color);	//根据装备等级改变装备名字颜色
		
		UIHelper.GetEquipPrefixName(m_lblEquipName, equip);
		if (equip.IntenLv == 0)
		{
			m_lblEquipIntenLv.text = string.Empty;
		}
		else
		{
			m_lblEquipIntenLv.text = string.Format("+{0}", equip.IntenLv);
		}
		m_lblEquipIntenLv.UpdateAnchors();
		
		m_lblEquipLevel.text = equip.BaseData.m_reqLv.ToString() + DataManager.Instance.LanguageContainer.GetText("Rank");
		m_lblEquipOwner.text = DataManager.Instance.LanguageContainer.GetText("EquipOwner") + "：" + hero.BaseData.m_name;
		m_lblEquipFightValue.text = DataManager.Instance.LanguageContainer.GetText("FightValue") + "：" + m_curEquip.FightValue;
		
		ShowBoundary();
	}
	
	/// <summary>
	/// The level gate comes first: with hero level 30 and required level 35, only the popup is
	/// shown. When the levels pass, an owner uid different from the current hero's uid sends a wear
	/// request carrying the equipment, the target hero and the current owner. A matching uid sends
	/// an unload request for that single piece.
	/// </summary>
	private void OnBtnSpecEquipmentClick()
	{
		if (m_curHero.Level >= m_curEquip.BaseData.m_reqLv)
		{

			if (m_curHero.Uid != m_ownerUid)
			{
				NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendEquipWear(m_curEquip.Uid, m_curHero.Uid, m_ownerUid);
			}
			else
			{
				List<long> equipUids = new List<long>();
				equipUids.Add(m_curEquip.Uid);
				NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendEquipUnload(equipUids);
			}
			
			// The parent view is hidden right after either request is sent.
			m_EquipWearWidget.HideView();

		}
		else
		{
			GUIManager.Instance.ShowPopView ("NotReachWearReqLevel", new object[0]);
		}
	}

	private void Show()
	{
		m_SpecBackpackEquip.SetActive(true);
	}
	
	public void Hide()
	{
		m_SpecBackpackEquip.SetActive(false);
	}
	
	public void ShowBoundary()
	{
		m_objBoundary.SetActive(true);
	}
	
	public void HideBoundary()
	{
		m_objBoundary.SetActive(false);
	}

	/// <summary>
	/// Blocks clicks by disabling the BoxCollider on the button's object, which must carry one.
	/// </summary>
	public void DisableClick()
	{
		m_btnEquip.GetComponent<BoxCollider>().enabled = false;
	}

	public void EnableClick()
	{
		m_btnEquip.GetComponent<BoxCollider>().enabled = true;
	}
}
