/*
 * Wraps an existing widget GameObject as a reward icon. Construction finds its child sprites and
 * labels, and clones a fragment overlay from the back sprite when none exists yet. Every
 * RefreshIcon overload ends in the four-argument version. That version looks up the type and
 * template id in the DataManager containers, then sets the icon sprite, quality background,
 * effect, count label and name. The last type and id are kept in fields, so the default click
 * handler shows a tip for whatever was refreshed most recently.
 */
using UnityEngine;
using System;
public class ItemIcon 
{
	
	public GameObject cacheObj;
	public UISprite spItem;
	public UISprite spBack;
	public UILabel lblName;
	public UISprite spEff;
	public UILabel lblNum;


    public UISprite sprFragment;
    /// <summary>
    /// Last refreshed template id and type, read by DefaultClickTip; until the first RefreshIcon
    /// they hold their default values.
    /// </summary>
    private int iconTemp;
    private ICON_TYPE iconType;
	
	//默认
	public ItemIcon(GameObject go)
	{
		this.cacheObj = go;
		// Replaces any onClick handler already on the object.
		UIEventListener.Get(cacheObj).onClick = DefaultClickTip;
		
		Init();
	}	
	
	//自定义点击
	public ItemIcon(GameObject go, UIEventListener.VoidDelegate del)
	{
		this.cacheObj = go;
		// A null delegate leaves the object's existing click handler in place.
		if(del != null)
			UIEventListener.Get(cacheObj).onClick = del;
		
		Init();
	}	
	
	void Init()
	{
		spItem = cacheObj.GetComponent<UISprite>();
		spBack = UIHelper.GetChild<UISprite>(cacheObj, "back");
		lblName = UIHelper.GetChild<UILabel>(cacheObj, "lblName");		
		lblNum = UIHelper.GetChild<UILabel>(cacheObj, "lblNum");		
		spEff = UIHelper.GetChild<UISprite>(cacheObj, "sprEffect");
        // The overlay is cloned only when no child of that name exists, so building a second
        // ItemIcon on the same object reuses it. It is sized like the item sprite and drawn one
        // depth above it.
        if (cacheObj.transform.FindChild("sprFragment") == null)
        {
            GameObject ol = UIHelper.CloneTemplate(spBack.gameObject);
            ol.name = "sprFragment";
            sprFragment = ol.GetComponent<UISprite>();
            sprFragment.width = spItem.width;
            sprFragment.height = spItem.height;
            sprFragment.depth = spItem.depth + 1;
        }
        // Both the cloned and the pre-existing cases end in this same lookup by name.
        sprFragment = UIHelper.GetChild<UISprite>(cacheObj, "sprFragment");       
        // lblName is optional, but spBack, lblNum, spEff and sprFragment are used below without
        // null checks.
        if (lblName != null)
            lblName.depth = spBack.depth + 1;
        sprFragment.MakePixelPerfect();
        
	}	
	
	
	public void RefreshIcon(string award)
	{
		// Positions 1, 0 and 2 of the award string are passed as type, template id and count.
		RefreshIcon(XmlHelper.GetIntValue(award, 1), XmlHelper.GetIntValue(award, 0), XmlHelper.GetIntValue(award, 2));
	}
	
	public void RefreshIcon(int type, int tempId)
	{
		// A count of 0 keeps the number label hidden.
		RefreshIcon(type, tempId, 0, null);
	}
	
	public void RefreshIcon(int type, int tempId, int num)
	{
		RefreshIcon(type, tempId, num, null);
	}

	public void RefreshIcon(netData.AwardData data)
	{
		RefreshIcon(data.type, data.tempID, data.num);
	}
	//使用默认点击
	public void SetTipDel()
	{
		UIEventListener.Get(cacheObj).onClick = DefaultClickTip;
	}
	
	public void RefreshIcon(int type, int tempId, int num, UIEventListener.VoidDelegate del)
	{
		// A non-null delegate replaces the handler until SetTipDel restores the default.
		if (del != null)
			UIEventListener.Get(cacheObj).onClick = del;
		
		iconType = (ICON_TYPE)type;
		iconTemp = tempId;
		
		// Resets the background to quality 0 and hides the effect and fragment, so nothing from a
		// previous refresh remains. Types without a data lookup, such as Coin, keep these
		// defaults.
		int color = 0;
		spBack.spriteName = UIHelper.GetQualityIcon(0);
		spEff.gameObject.SetActive(false);
        sprFragment.gameObject.SetActive(false);
		
		if (iconType == ICON_TYPE.Equip)
		{
			EquipmentsDesc eq = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(tempId);
			if (eq == null)
			{
				Debuger.LogError("can not found equipt : " + tempId);
				// Returning early skips the count and name updates below, but iconType and
				// iconTemp already hold the new values.
				return;
			}
			color = eq.m_color;
			UIHelper.SetEquipIcon(spItem, eq.m_resCode);
			spBack.spriteName = UIHelper.GetQualityIcon(type, tempId);
			UIHelper.SetItemEffect(spEff, color);
		}
		else if (iconType == ICON_TYPE.Item)
		{
			ItemDesc item = DataManager.Instance.ItemDescContainer.GetItemData(tempId);
			if (item == null)
			{
				Debuger.LogError("type : " + type + "    tempId : " + tempId + "  is not exist!!");
				return;
			}
            // A resCode containing '#' is read as type, sprite and fragment sprite; for example
            // "2#a#b" gives an item-style icon "a" with fragment overlay "b".
            string[] strRes = item.m_resCode.Split('#');
            // With no '#', the whole resCode is the sprite name. Main type 2 with id 1 uses the
            // item icon, other main type 2 entries and main/sub type 8/8 use the soul icon, and
            // everything else uses the item icon.
            if (strRes.Length == 1)     //老数据
            {
                if (item.m_mainType == 2)
                {
                    if (item.m_id == 1)
                    {
                        UIHelper.SetItemIcon(spItem, item.m_resCode);  //魂晶
                    }
                    else
                    {
                        UIHelper.SetSoulIcon(spItem, item.m_resCode);  //天命
                    }
                }
                else if (item.m_mainType == 8 && item.m_subType == 8)
                {
                    UIHelper.SetSoulIcon(spItem, item.m_resCode);  //战印
                }
                else
                {
                    UIHelper.SetItemIcon(spItem, item.m_resCode);
                }
            }
            else   //新数据
            {
                // A first part of 2 follows the item rules above and 1 uses the equipment icon;
                // any other value leaves spItem as it was, though the fragment is still set.
                int type1 = int.Parse(strRes[0]);
                if (type1 == 2)
                {
                    if (item.m_mainType == 2)
                    {
                        if (item.m_id == 1)
                        {
                            UIHelper.SetItemIcon(spItem, strRes[1]);  //魂晶
                        }
                        else
                        {
                            UIHelper.SetSoulIcon(spItem, strRes[1]);  //天命
                        }
                    }
                    else if (item.m_mainType == 8 && item.m_subType == 8)
                    {
                        UIHelper.SetSoulIcon(spItem, strRes[1]);  //战印
                    }
                    else
                    {
                        UIHelper.SetItemIcon(spItem, strRes[1]);
                    }
                }
                else if (type1 == 1)
                {
                    UIHelper.SetEquipIcon(spItem, strRes[1]);
                }
                UIHelper.SetItemIcon(sprFragment, strRes[2]);
                sprFragment.gameObject.SetActive(true);
                
            }

			// Item quality colour drives both the background and the effect.
			color = item.m_color;
			spBack.spriteName = UIHelper.GetQualityIcon(type, tempId);
			UIHelper.SetItemEffect(spEff, color);
			
		}
		else if (iconType == ICON_TYPE.Coin)
		{
			UIHelper.SetItemIcon(spItem, "coin");
		}
		else if (iconType == ICON_TYPE.Gold)
		{
			UIHelper.SetItemIcon(spItem, "gold");
		}
		else if (iconType == ICON_TYPE.Exp)
		{
			UIHelper.SetItemIcon(spItem, "exp");
		}
		else if (iconType == ICON_TYPE.Title)
		{
			UIHelper.SetItemIcon(spItem, "title");
		}
		else if (iconType == ICON_TYPE.HeroExp)
		{
			UIHelper.SetItemIcon(spItem, "hero_exp");
		}
		else if (iconType == ICON_TYPE.WuJiang)
		{
			HeroDesc hero = DataManager.Instance.HeroDesContainer.GetData(tempId);
			if (hero == null)
			{
				Debuger.LogError("hero : " + tempId + " is not found~!");
				return;
			}
			color = hero.m_quality;
			UIHelper.SetHeadIcon(spItem, tempId, false);
			spBack.spriteName = UIHelper.GetQualityIcon(type, tempId);
			UIHelper.SetItemEffect(spEff, color);
		}
		else if (iconType == ICON_TYPE.Reputation)
		{
			UIHelper.SetItemIcon(spItem, "reputation");
		}
		else if(iconType == ICON_TYPE.GreenHeroSoul)
		{
			UIHelper.SetItemIcon(spItem, UIHelper.GetHeroSoulSpriteName(11));
		}
		else if(iconType == ICON_TYPE.BlueHeroSoul)
		{
			UIHelper.SetItemIcon(spItem, UIHelper.GetHeroSoulSpriteName(12));
		}
		else if(iconType == ICON_TYPE.PurpleHeroSoul)
		{
			UIHelper.SetItemIcon(spItem, UIHelper.GetHeroSoulSpriteName(13));
		}
		else if(iconType == ICON_TYPE.OrangeHeroSoul)
		{
			UIHelper.SetItemIcon(spItem, UIHelper.GetHeroSoulSpriteName(14));
		}
		else if(iconType == ICON_TYPE.Tili)
		{
			UIHelper.SetItemIcon(spItem, "tili");
		}
		else if(iconType == ICON_TYPE.MaxTili)
		{
			UIHelper.SetItemIcon(spItem, "maxTili");
		}
		else if(iconType == ICON_TYPE.ForceContribution)
		{
			UIHelper.SetItemIcon(spItem, "ForceContribution");
		}
		else if(iconType == ICON_TYPE.ForceBuild)
		{
			UIHelper.SetItemIcon(spItem, "ForceBuild");
		}
		else if(iconType == ICON_TYPE.ForceCapital)
		{
			UIHelper.SetItemIcon(spItem, "ForceCapital");
		}
		else if(iconType == ICON_TYPE.Fashion)
		{
			FashionDesc fashion= DataManager.Instance.FashionDescContainer.GetData(tempId);
			if(fashion == null)
			{
				Debuger.LogError("can not found Fashion : " + tempId);
				return;
			}
			color = fashion.m_color;
			UIHelper.SetFashionIcon (spItem, fashion.m_resCode);
			spBack.spriteName = UIHelper.GetQualityIcon (type, tempId);
			UIHelper.SetItemEffect (spEff, color);
		}
		else if (iconType == ICON_TYPE.StrengthOfFaith)
		{
			UIHelper.SetItemIcon(spItem, "StrengthOfFaith");
		}
		else
		{
			UIHelper.SetItemIcon(spItem, "none");
		}
        
        // The text is always updated, but the label is shown only for counts above 1.
        lblNum.text = CommonHelper.GetChineseNum(num);
		if(num <= 1)
		{
			lblNum.gameObject.SetActive(false);
		}
		else
		{
			lblNum.gameObject.SetActive(true);
		}
		
		if (lblName != null)
		{
			// The name and its quality colour come from the type and id, not from the looked-up
			// description.
			lblName.text = UIHelper.GetNameByTypeAndID(type, tempId);			
			lblName.color = UIHelper.GetQualityColor(UIHelper.GetQuality(type, tempId));
		}
	}

	public void ClearClickDel()
	{
		// Removes the listener component itself, so both default and custom handlers stop firing.
		UnityEngine.Object.DestroyImmediate(cacheObj.GetComponent<UIEventListener>());
	}
	
	private void DefaultClickTip(GameObject go)
	{
		// Uses the stored fields rather than the clicked object.
		UIHelper.ShowTipByAward(iconTemp,iconType);
	}
	
	public void Show()
	{
		cacheObj.SetActive(true);
	}
	
	public void Hide()
	{
		cacheObj.SetActive(false);
	}
	
}
