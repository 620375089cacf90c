/*
 * Drives one slot of a hero's equipment bar. Each fill method first calls Init to show the icon
 * and rank, hide the arrow and clear the level, then hides both empty markers and draws the
 * equipment. UpdateImage draws from a template id with no level, UpdateOtherEquip draws a piece
 * without hints, and UpdateData also picks an arrow hint. Reset hides the filled visuals, the
 * Show*Empty methods choose which empty marker appears, and ShowWearEffect replays the wear effect
 * that WidgetInit registered for replay.
 */
using UnityEngine;

/// <summary>
/// [内部类]英雄装备栏单个Item
/// </summary>
public class SpecEquipItem
{

	private GameObject m_SpecEquipItem;

	private UISprite m_sprItemImage;
	private UISprite m_sprRank;
	private UISprite m_sprEmpty;
	/// <summary>
	/// Stored as a GameObject rather than a sprite; calling .gameObject on it returns the object
	/// itself.
	/// </summary>
	private GameObject m_sprEmptyWear;
	private UISprite m_sprArrow;
	private UISprite m_sprEffect;
	private Animation m_animation;


	private GameObject m_objWearEffect;
	private UILabel m_lblIntenLv;
    public SpecEquipItem(GameObject obj)
    {
		m_SpecEquipItem = obj;

		WidgetInit();
    }

	private void WidgetInit()
	{
		m_sprItemImage = UIHelper.GetChild<UISprite>(m_SpecEquipItem, "Spr_Equipment");
		m_sprRank = UIHelper.GetChild<UISprite>(m_SpecEquipItem, "Spr_Equipment/Spr_EquipmentRank");
		m_sprEmpty = UIHelper.GetChild<UISprite>(m_SpecEquipItem, "Spr_Empty");
		m_sprEmptyWear = UIHelper.GetChild(m_SpecEquipItem, "Spr_EmptyYellow");
		m_sprArrow = UIHelper.GetChild<UISprite>(m_SpecEquipItem, "Arrow");
		m_sprEffect	= UIHelper.GetChild<UISprite>(m_SpecEquipItem,"Spr_Equipment/sprEffect");
		// The animation sits on the arrow sprite, so playing or stopping it only matters while the
		// arrow is active.
		m_animation = m_sprArrow.GetComponent<Animation>();
		m_lblIntenLv = UIHelper.GetChild<UILabel>(m_SpecEquipItem, "IntenLv");
		
		m_objWearEffect	= UIHelper.GetChild(m_SpecEquipItem,"effect_chuandaizhuangbei");
		// Registers the wear effect for replay so that ShowWearEffect can restart it each time.
		NsEffectManager.SetReplayEffect(m_objWearEffect);
	}

	/// <summary>
	/// tempId is looked up as an equipment template, so there is no enhancement level to show and
	/// the level label stays empty.
	/// </summary>
	public void UpdateImage(int tempId)
	{
		Init();
		m_sprEmpty.gameObject.SetActive(false);
		m_sprEmptyWear.gameObject.SetActive(false);
		
		//这个tempId代表的是装备的模板ID
		EquipmentsDesc equipDesc = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(tempId);
		UIHelper.SetEquipIcon(m_sprItemImage, equipDesc.m_resCode);
		// Uses the "none" sprite when no valid icon was found for the resource code.
		if (!m_sprItemImage.isValid)
		{
			m_sprItemImage.spriteName = "none";	
		}
		m_sprRank.spriteName = UIHelper.GetQualityIcon(equipDesc.m_color);
		UIHelper.SetItemEffect(m_sprEffect,equipDesc.m_color);	//根据装备等级设置装备特效
		m_lblIntenLv.text = string.Empty;
	}
	
	public void UpdateOtherEquip(Equip equip)
	{
		Init();

		m_sprEmpty.gameObject.SetActive(false);
		m_sprEmptyWear.gameObject.SetActive(false);

		UIHelper.SetEquipIcon(m_sprItemImage, equip.BaseData.m_resCode);
		m_sprRank.spriteName = UIHelper.GetQualityIcon(equip.BaseData.m_color);
		UIHelper.SetItemEffect(m_sprEffect, equip.BaseData.m_color);	//根据装备等级设置装备特效
		
		if (equip.IntenLv > 0)
		{
			m_lblIntenLv.text = string.Format("+{0}", equip.IntenLv);
		}
		else
		{
			m_lblIntenLv.text = string.Empty;
		}
	}

	/// <summary>
	/// The arrow hint is checked in order. If the equipment manager reports a better piece, the
	/// first arrow sprite is shown. Otherwise, if the enhancement level is below the player level
	/// and equipment strengthening is open, the second arrow sprite is shown; for example, level 10
	/// with player level 20 qualifies. In every other case the animation is stopped, and the arrow
	/// stays hidden from Init.
	/// </summary>
	public void UpdateData(Equip specEquip, Hero hero)
	{
		Init();

		m_sprEmpty.gameObject.SetActive(false);
		m_sprEmptyWear.gameObject.SetActive(false);

		UIHelper.SetEquipIcon(m_sprItemImage, specEquip.BaseData.m_resCode);
		m_sprRank.spriteName = UIHelper.GetQualityIcon(specEquip.BaseData.m_color);
		UIHelper.SetItemEffect(m_sprEffect, specEquip.BaseData.m_color);	//根据装备等级设置装备特效
		
		if (specEquip.IntenLv > 0)
		{
			m_lblIntenLv.text = string.Format("+{0}", specEquip.IntenLv);
		}
		else
		{
			m_lblIntenLv.text = string.Empty;
		}

		if (GamePlayer.Instance.GetEquipManager().CheckEquipShouldChange(specEquip, hero))
		{
			m_sprArrow.spriteName = "icon_huanzhuang";
			m_sprArrow.gameObject.SetActive(true);
			m_animation.Play();
		}
		else if (specEquip.IntenLv < GamePlayer.Instance.Lv && GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipStrength))
		{
			m_sprArrow.spriteName = "icon_keshengji";
			m_sprArrow.gameObject.SetActive(true);
			m_animation.Play();
		}
		else
		{
			m_animation.Stop();
		}
	}
	
	/// <summary>
	/// Shared setup for every fill: it makes the slot look filled, with the arrow hidden until
	/// UpdateData decides on a hint.
	/// </summary>
	private void Init()
	{
		m_sprItemImage.gameObject.SetActive(true);
		m_sprRank.gameObject.SetActive(true);
		m_sprArrow.gameObject.SetActive(false);
		m_lblIntenLv.text = string.Empty;
	}

	/// <summary>
	/// Puts the slot in its unfilled state by hiding the icon, rank, arrow and wear effect; the
	/// empty markers are left to the Show*Empty methods.
	/// </summary>
	public void Reset()
	{
		m_sprItemImage.gameObject.SetActive(false);
		m_sprRank.gameObject.SetActive(false);
		m_sprArrow.gameObject.SetActive(false);
		m_objWearEffect.SetActive(false);
		m_lblIntenLv.text = string.Empty;
	}

	public void ShowGreyEmpty()
	{
		m_sprEmpty.gameObject.SetActive(true);
		m_sprEmptyWear.gameObject.SetActive(false);
		// Both this method and ShowGreenEmpty use the same sprite and differ only in tint: black
		// here, white there.
		m_sprEmpty.color = Color.black;
	}

	public void ShowGreenEmpty()
	{
		m_sprEmpty.gameObject.SetActive(true);
		m_sprEmptyWear.gameObject.SetActive(false);
		m_sprEmpty.color = Color.white;
	}

	/// <summary>
	/// Shows the other empty marker and hides the tinted one, so only one empty marker is visible
	/// at a time.
	/// </summary>
	public void ShowWearEmpty()
	{
		m_sprEmpty.gameObject.SetActive(false);
		m_sprEmptyWear.gameObject.SetActive(true);
	}

	public void HideEmpty()
	{
		m_sprEmpty.gameObject.SetActive(false);
		m_sprEmptyWear.gameObject.SetActive(false);
	}
	
	//播放装备穿戴特效
	public void ShowWearEffect()
	{
		// Activates the effect object before replaying it, since Reset deactivates it.
		m_objWearEffect.SetActive(true);
		NsEffectManager.RunReplayEffect(m_objWearEffect,true);
	}
}
