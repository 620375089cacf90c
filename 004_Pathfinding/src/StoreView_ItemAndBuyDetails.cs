/*
 * Builds and refreshes the shop's item cells and the details panel for the selected entry, using
 * the ShopData each receives. Each Item clones a template cell under a grid and fills it in Init.
 * BuyDetails fills the side panel in ItemSelect, and SetNumAndCost refreshes its quantity, cost
 * and limit labels. Both classes use the view's CheckDiscountType and CheckRestrictType flags.
 * Both run half-second real-time countdowns measured from StoreView's locTime, keyed by the entry
 * id. Item.Destroy and a switch of selection in ItemSelect remove those countdowns.
 */
using UnityEngine;
using netData;

public partial class StoreView
{
	/// <summary>
	/// One shop cell cloned from the template. _data keeps the ShopData reference itself, and the
	/// view finds the cell by that reference.
	/// </summary>
	private class Item
	{
		/// <summary>
		/// The cloned cell this Item owns; Destroy removes it.
		/// </summary>
		private GameObject _obj;

		/// <summary>
		/// Highlight object; only Select and UnSelect change it after construction.
		/// </summary>
		private GameObject _select;

		private UILabel _name;

		private UILabel _num;

		private UISprite _icon;

		private UISprite _quality;

		private UISprite _qualityEffect;

		private UILabel _labelNewPrice;

		private UISprite _sprNewMoneyType;

		/// <summary>
		/// Looked up by the same "Restrict" path as _labelRestrictTitle, so the title text sits on
		/// the object that Init shows and hides.
		/// </summary>
		private GameObject _restrict;

		private UILabel _labelRestrictTitle;

		private UILabel _labelRestrict;

		private GameObject _discount;

		private UILabel _labelDiscount;

		/// <summary>
		/// The grid holding this cell. ItemTimeRecount repositions it after the cell removes itself
		/// so the remaining cells close up.
		/// </summary>
		private UIGrid _parentGrid;

		public ShopData _data;

		/// <summary>
		/// Overlay sprite made in the constructor. Init hides it first and shows it again only for
		/// type 2 items whose resCode has '#' parts.
		/// </summary>
		private UISprite m_SprItenIcon;

		/// <summary>
		/// Clones the template under parent at unit scale and the local origin, and activates it.
		/// It links the clone's drag to scrollView so dragging a cell scrolls the list. A click on
		/// the whole cell goes to the caller's onClick, and a click on the icon goes to OnDetails.
		/// </summary>
		public Item(GameObject obj, Transform parent, UIScrollView scrollView, UIEventListener.VoidDelegate onClick, UIGrid gird)
		{
			// The template itself is never changed; each Item works on its own copy.
			_obj = (Object.Instantiate((Object)obj) as GameObject);
			_obj.transform.parent = parent;
			_obj.transform.localScale = Vector3.one;
			_obj.transform.localPosition = Vector3.zero;
			_obj.SetActive(true);
			// The template must carry a UIDragScrollView, because the GetComponent result is used
			// without a check.
			_obj.GetComponent<UIDragScrollView>().scrollView = scrollView;
			_name = UIHelper.GetChild<UILabel>(_obj, "Name");
			_icon = UIHelper.GetChild<UISprite>(_obj, "Icon");
			UIEventListener.Get(_icon.gameObject).onClick += OnDetails;
			_quality = UIHelper.GetChild<UISprite>(_obj, "Icon/back");
			_qualityEffect = UIHelper.GetChild<UISprite>(_obj, "Icon/sprEffect");
			_num = UIHelper.GetChild<UILabel>(_obj, "Icon/Num");
			_select = UIHelper.GetChild(_obj, "Select");
			// Every new cell starts unselected.
			_select.SetActive(false);
			_labelNewPrice = UIHelper.GetChild<UILabel>(_obj, "Price/LabelPriceNum");
			_sprNewMoneyType = UIHelper.GetChild<UISprite>(_obj, "Price/MoneyType");
			_restrict = UIHelper.GetChild(_obj, "Restrict");
			_labelRestrictTitle = UIHelper.GetChild<UILabel>(_obj, "Restrict");
			_labelRestrict = UIHelper.GetChild<UILabel>(_obj, "Restrict/LabelRestrictNum");
			_discount = UIHelper.GetChild(_obj, "Discount");
			_labelDiscount = UIHelper.GetChild<UILabel>(_obj, "Discount/LabelDiscount");
			UIEventListener.Get(_obj).onClick += onClick;
			_parentGrid = gird;
			// Extra sprite drawn one depth above the icon. It stays hidden unless the item's
			// resource code has '#' parts.
			GameObject fragment = UIHelper.CloneTemplate(_quality.gameObject);
			fragment.name = "sprFragment";
			m_SprItenIcon = fragment.GetComponent<UISprite>();
			// The overlay takes the icon's size, not the size of the quality frame it was cloned
			// from.
			m_SprItenIcon.width = _icon.width;
			m_SprItenIcon.height = _icon.height;
			m_SprItenIcon.depth = _icon.depth + 1;
			m_SprItenIcon.MakePixelPerfect();
		}

		/// <summary>
		/// Fills the cell in a fixed order: name and colour, count, quality frame, icon by item
		/// type, price, discount badge, and then one restriction line. alreadyBuy is how many the
		/// player has bought, and only the Num restriction reads it. Each call overwrites what the
		/// previous Init showed, except where a branch leaves a widget untouched.
		/// </summary>
		public void Init(ShopData data, int alreadyBuy)
		{
			// Hiding first keeps an overlay from an earlier Init off items that have no '#' parts.
			m_SprItenIcon.gameObject.SetActive(false);
			_data = data;
			// The name prefix zero-pads the order, and OnItemClick parses the id after the '_'.
			_obj.name = _data.order.ToString("00") + "_" + _data.id;
			_name.text = UIHelper.GetNameByTypeAndID(data.item.type, data.item.tempID);
			_name.color = UIHelper.GetQualityColor(UIHelper.GetQuality(data.item.type, data.item.tempID));
			// The count label is hidden only for a count of exactly 1. For example, num 5 shows
			// "5".
			if (data.item.num == 1)
			{
				_num.gameObject.SetActive(false);
			}
			else
			{
				_num.gameObject.SetActive(true);
				_num.text = data.item.num.ToString();
			}
			// Set before the type branches for every type; the type 7 branch sets it again after
			// its null check.
			_quality.spriteName = UIHelper.GetQualityIcon(data.item.type, data.item.tempID);
			// Types 1, 2, 7 and 20 read description tables from DataManager. The other listed
			// types use fixed sprite names, and any unlisted type gets "none".
			if (data.item.type == 1)
			{
				// The result is used without a null check, unlike the type 7 branch below.
				EquipmentsDesc equipmentsData = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(data.item.tempID);
				UIHelper.SetEquipIcon(_icon, equipmentsData.m_resCode);
				UIHelper.SetItemEffect(_qualityEffect, equipmentsData.m_color);
			}
			else if (data.item.type == 2)
			{
				ItemDesc itemData = DataManager.Instance.ItemDescContainer.GetItemData(data.item.tempID);
				// A resCode split on '#' uses index 1 for the main icon and index 2 for the
				// overlay. A code with exactly two parts would fail at resParts[2].
				string[] resParts = itemData.m_resCode.Split('#');
				string icon = string.Empty;
				// For example, "x" gives one part and the icon is "x". "a#b#c" gives icon "b" and
				// overlay "c".
				if (resParts.Length == 1)
				{
					icon = itemData.m_resCode;
				}
				else
				{
					icon = resParts[1];
				}
				// Main type 2, and main type 8 with sub type 8, use the soul icon setter. The 8/8
				// case picks the same name as icon. All other item types use the plain item icon.
				if (itemData.m_mainType == 2)
				{
					UIHelper.SetSoulIcon(_icon, icon);
				}
				else if (itemData.m_mainType == 8 && itemData.m_subType == 8)
				{
					if (resParts.Length == 1)
					{
						UIHelper.SetSoulIcon(_icon, itemData.m_resCode);
					}
					else
					{
						UIHelper.SetSoulIcon(_icon, resParts[1]);
					}
				}
				else
				{
					UIHelper.SetItemIcon(_icon, icon);
				}
				UIHelper.SetItemEffect(_qualityEffect, itemData.m_color);
				// The overlay is only shown when the split produced more than one part.
				if (resParts.Length != 1)
				{
					UIHelper.SetItemIcon(m_SprItenIcon, resParts[2]);
					m_SprItenIcon.gameObject.SetActive(true);
				}
			}
			else if (data.item.type == 3)
			{
				UIHelper.SetItemIcon(_icon, "coin");
			}
			else if (data.item.type == 4)
			{
				UIHelper.SetItemIcon(_icon, "gold");
			}
			else if (data.item.type == 6)
			{
				UIHelper.SetItemIcon(_icon, "exp");
			}
			else if (data.item.type == 8)
			{
				UIHelper.SetItemIcon(_icon, "title");
			}
			else if (data.item.type == 9)
			{
				UIHelper.SetItemIcon(_icon, "hero_exp");
			}
			else if (data.item.type == 11 || data.item.type == 12 || data.item.type == 13 || data.item.type == 14)
			{
				// Types 11 to 14 share one helper that picks the sprite from the type.
				UIHelper.SetItemIcon(_icon, UIHelper.GetHeroSoulSpriteName(data.item.type));
			}
			else if (data.item.type == 7)
			{
				HeroDesc heroDesc = DataManager.Instance.HeroDesContainer.GetData(data.item.tempID);
				if (heroDesc == null)
				{
					Debuger.LogError("hero : " + data.item.tempID + " is not found~!");
					// Returning here skips the price, badge and restriction setup, so the cell
					// keeps whatever values it showed before.
					return;
				}
				else
				{
					UIHelper.SetHeadIcon(_icon, data.item.tempID, false);
					_quality.spriteName = UIHelper.GetQualityIcon(data.item.type, data.item.tempID);
					UIHelper.SetItemEffect(_qualityEffect, heroDesc.m_quality);
				}
			}
			else if (data.item.type == 15)
			{
				UIHelper.SetItemIcon(_icon, "tili");
			}
			else if (data.item.type == 16)
			{
				UIHelper.SetItemIcon(_icon, "maxTili");
			}
			else if (data.item.type == 17)
			{
				UIHelper.SetItemIcon(_icon, "ForceContribution");
			}
			else if (data.item.type == 18)
			{
				UIHelper.SetItemIcon(_icon, "ForceBuild");
			}
			else if (data.item.type == 19)
			{
				UIHelper.SetItemIcon(_icon, "ForceCapital");
			}
			else if (data.item.type == 20)
			{
				// Like type 1, the fashion lookup is used without a null check.
				FashionDesc fashionDesc = DataManager.Instance.FashionDescContainer.GetData(data.item.tempID);
				UIHelper.SetFashionIcon(_icon, fashionDesc.m_resCode);
				UIHelper.SetItemEffect(_qualityEffect, fashionDesc.m_color);
			}
			else if (data.item.type == 21)
			{
				UIHelper.SetItemIcon(_icon, "StrengthOfFaith");
			}
			else
			{
				UIHelper.SetItemIcon(_icon, "none");
			}
			// The cell always shows realPrice. currencyType 1 selects "icon_tongqian", and any
			// other value selects "icon_yuanbao".
			_labelNewPrice.text = data.realPrice.ToString();
			_sprNewMoneyType.spriteName = ((data.currencyType != 1) ? "icon_yuanbao" : "icon_tongqian");
			// The result is a set of flags, but the badge shows only the first match in the order
			// Hot, RestrictTime, Discount, RestrictNum, each with its own colours and text.
			DiscountType discountType = CheckDiscountType(data);
			if (discountType == DiscountType.None)
			{
				_discount.SetActive(false);
			}
			else
			{
				_discount.SetActive(true);
				if ((discountType & DiscountType.Hot) != 0)
				{
					_labelDiscount.gradientTop = new Color32(byte.MaxValue, byte.MaxValue, 0, byte.MaxValue);
					_labelDiscount.gradientBottom = new Color32(byte.MaxValue, 0, 0, byte.MaxValue);
					_labelDiscount.effectColor = new Color32(39, 0, 0, byte.MaxValue);
					_labelDiscount.text = UIHelper.GetReplaceText("WhatsHot");
				}
				else if ((discountType & DiscountType.RestrictTime) != 0)
				{
					_labelDiscount.gradientTop = new Color32(byte.MaxValue, byte.MaxValue, 99, byte.MaxValue);
					_labelDiscount.gradientBottom = new Color32(byte.MaxValue, 200, 0, byte.MaxValue);
					_labelDiscount.effectColor = new Color32(36, 0, 0, byte.MaxValue);
					_labelDiscount.text = UIHelper.GetReplaceText("RestrictTime");
				}
				else if ((discountType & DiscountType.Discount) != 0)
				{
					_labelDiscount.gradientTop = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
					_labelDiscount.gradientBottom = new Color32(byte.MaxValue, 217, 116, byte.MaxValue);
					_labelDiscount.effectColor = new Color32(26, 18, 0, byte.MaxValue);
					// The value is in tenths of a percent. For example, realPrice 75 and price 100
					// give 750, and pricePercent is 75. With discountNum 10 the label reads "7.5" plus
					// the discount word; otherwise it reads "25%". price must be non-zero.
					int pricePermille = data.realPrice * 1000 / data.price;
					float pricePercent = Mathf.Round(pricePermille / 10f);
					// The "N discount" wording is used only when this value is exactly 10; any
					// other value gives the percent-off form.
					float discountNum = VersionDifferenceConstantManager.Instance.GetDiscountNum();
					if(discountNum == 10f)
					{
						_labelDiscount.text = (pricePercent / 10f).ToString() + DataManager.Instance.LanguageContainer.GetText("discount"); 
                    }
					else
					{
						float percentOff = 100f - pricePercent;
						_labelDiscount.text = percentOff + "%";
					}
				}
				else if ((discountType & DiscountType.RestrictNum) != 0)
				{
					_labelDiscount.gradientTop = new Color32(byte.MaxValue, byte.MaxValue, 99, byte.MaxValue);
					_labelDiscount.gradientBottom = new Color32(byte.MaxValue, 200, 0, byte.MaxValue);
					_labelDiscount.effectColor = new Color32(36, 0, 0, byte.MaxValue);
					_labelDiscount.text = UIHelper.GetReplaceText("RestrictNum");
				}
			}
			// vip and lv come back as the required levels. Only one restriction is shown, chosen
			// in the order VIP, LV, TotalNum, Num, Time.
			RestrictType restrictType = CheckRestrictType(data, out int vip, out int lv);
			if (restrictType == RestrictType.None)
			{
				_restrict.SetActive(false);
			}
			else
			{
				_restrict.SetActive(true);
				if ((restrictType & RestrictType.VIP) != 0)
				{
					_labelRestrictTitle.text = DataManager.Instance.LanguageContainer.GetText("BuyCondition");
					// Green when the player's VIP level meets the requirement, red otherwise; LV
					// below follows the same rule.
					if (GamePlayer.Instance.Vip >= vip)
					{
						_labelRestrict.color = Color.green;
					}
					else
					{
						_labelRestrict.color = Color.red;
					}
					_labelRestrict.text = UIHelper.GetReplaceText("BuyConditionVipLevel", vip);
				}
				else if ((restrictType & RestrictType.LV) != 0)
				{
					_labelRestrictTitle.text = DataManager.Instance.LanguageContainer.GetText("BuyCondition");
					if (GamePlayer.Instance.Lv >= lv)
					{
						_labelRestrict.color = Color.green;
					}
					else
					{
						_labelRestrict.color = Color.red;
					}
					_labelRestrict.text = UIHelper.GetReplaceText("BuyConditionLevel", lv);
				}
				else if ((restrictType & RestrictType.TotalNum) != 0)
				{
					_labelRestrictTitle.text = DataManager.Instance.LanguageContainer.GetText("BuyTotalNumRestrict");
					// serverNum is shown as the remaining total. A value above zero is green, and
					// zero or less is red.
					if (data.serverNum > 0)
					{
						_labelRestrict.color = Color.green;
					}
					else
					{
						_labelRestrict.color = Color.red;
					}
					_labelRestrict.text = data.serverNum.ToString();
				}
				else if ((restrictType & RestrictType.Num) != 0)
				{
					_labelRestrictTitle.text = DataManager.Instance.LanguageContainer.GetText("BuyNumRestrict");
					// For example, alreadyBuy 2 with purchase 5 shows "(2/5)" in green, and 5 with
					// 5 shows "(5/5)" in red.
					if (alreadyBuy < data.purchase)
					{
						_labelRestrict.color = Color.green;
					}
					else
					{
						_labelRestrict.color = Color.red;
					}
					_labelRestrict.text = "(" + alreadyBuy + "/" + data.purchase + ")";
				}
				else if ((restrictType & RestrictType.Time) != 0)
				{
					_labelRestrictTitle.text = DataManager.Instance.LanguageContainer.GetText("TimeRestrict");
					_labelRestrict.color = Color.green;
					// Sets the label at once, then refreshes it every 0.5 s under a key built from
					// the id. Destroy removes that timer.
					ItemTimeRecount();
					TimerManager.Instance.AddRealTimerRepeat("ItemTimeRecount" + _data.id, 0.5f, ItemTimeRecount);
				}
			}
		}

		/// <summary>
		/// Only toggles the highlight; the view decides which cell is selected.
		/// </summary>
		public void Select()
		{
			_select.SetActive(true);
		}

		public void UnSelect()
		{
			_select.SetActive(false);
		}

		/// <summary>
		/// Removes the cell object. The countdown timer is cancelled only when endTime - startTime
		/// is positive.
		/// </summary>
		public void Destroy()
		{
			Object.Destroy(_obj);
			if (_data.endTime - _data.startTime > 0)
			{
				TimerManager.Instance.Destroy("ItemTimeRecount" + _data.id);
			}
		}

		/// <summary>
		/// Shows the award tip for this item, with its type cast to ICON_TYPE.
		/// </summary>
		private void OnDetails(GameObject obj)
		{
			UIHelper.ShowTipByAward(_data.item.tempID, (ICON_TYPE)_data.item.type);
			// Clicking the icon also selects the cell, through the same handler the cell click
			// uses.
			UIEventListener.Get(_obj).onClick(_obj);
		}

		private void ItemTimeRecount()
		{
			// The countdown runs in real time from locTime. For example, 7265 s left shows
			// "02:01:05". When it reaches zero the cell destroys itself and the grid closes the
			// gap, but the Item stays in the view's list.
			float elapsed = Time.realtimeSinceStartup - locTime;
			// The duration is endTime - startTime, not the time left until endTime. Remaining time
			// is clamped at zero and truncated to whole seconds, and hours are not wrapped at 24,
			// so 90000 s shows "25:00:00".
			int hoursLeft = (int)Mathf.Max(0f, (float)(_data.endTime - _data.startTime) - elapsed) / 3600;
			int minutesLeft = (int)Mathf.Max(0f, (float)(_data.endTime - _data.startTime) - elapsed) % 3600 / 60;
			int secondsLeft = (int)Mathf.Max(0f, (float)(_data.endTime - _data.startTime) - elapsed) % 60;
			// The label keeps ticking while time is left. At zero it shows all zeros once before
			// the cell is removed.
			if ((float)(_data.endTime - _data.startTime) - elapsed > 0f)
			{
				_labelRestrict.text = string.Format("{0:00}", hoursLeft) + ":" + string.Format("{0:00}", minutesLeft) + ":" + string.Format("{0:00}", secondsLeft);
			}
			else
			{
				_labelRestrict.text = string.Format("{0:00}", 0) + ":" + string.Format("{0:00}", 0) + ":" + string.Format("{0:00}", 0);
				Destroy();
				_parentGrid.Reposition();
			}
		}
	}

	/// <summary>
	/// The details panel for the selected entry, with its own countdown timer keyed by the id.
	/// </summary>
	private class BuyDetails
	{
		/// <summary>
		/// The panel shows either these contents or the "RenWu" object. ItemSelect switches to the
		/// contents and NoItemSelect switches back.
		/// </summary>
		private GameObject _detailContents;

		private GameObject _renwu;

		private UILabel _name;

		private UILabel _desc;

		/// <summary>
		/// Rows one to seven under this grid are shown or hidden by ItemSelect, which then
		/// repositions the grid.
		/// </summary>
		private UIGrid _grid;

		private GameObject _condition1;

		private UILabel _labelCondition1;

		private GameObject _condition2;

		private UILabel _labelCondition2;

		private GameObject _restrictTime;

		private UILabel _labelRestrictTime;

		private GameObject _oldPrice;

		private UILabel _labelOldPrice;

		/// <summary>
		/// Holds only the strikethrough markup drawn over the old price; the digits are in
		/// _labelOldPrice.
		/// </summary>
		private UILabel _labelOldPriceLine;

		private UISprite _sprOldMoneyType;

		private UILabel _labelNewPrice;

		private UISprite _sprNewMoneyType;

		private GameObject _restrict;

		private UILabel _labelRestrict;

		private GameObject _restrictTotal;

		private UILabel _labelRestrictTotal;

		private UILabel _labelCountNums;

		private UILabel _labelCost;

		private UISprite _sprCostMoneyType;

		private UILabel _labelHave;

		private UISprite _sprHaveMoneyType;

		private GameObject _discount;

		private UILabel _labelDiscount;

		/// <summary>
		/// _add and _sub are the sprites on the Add and Sub buttons, tinted by SetNumAndCost to
		/// show whether each can act.
		/// </summary>
		private UISprite _add;

		private UISprite _sub;

		/// <summary>
		/// The entry now shown. The countdown reads it, and its id builds the timer key.
		/// </summary>
		public ShopData _data;

		/// <summary>
		/// Add and Sub both feed the same OnClick, so that handler must tell them apart by the
		/// GameObject it receives.
		/// </summary>
		public BuyDetails(GameObject obj, UIEventListener.VoidDelegate OnClick)
		{
			_detailContents = UIHelper.GetChild(obj, "DetailContents");
			_renwu = UIHelper.GetChild(obj, "RenWu");
			_name = UIHelper.GetChild<UILabel>(_detailContents, "Name");
			_desc = UIHelper.GetChild<UILabel>(_detailContents, "Desc");
			_grid = UIHelper.GetChild<UIGrid>(_detailContents, "Grid");
			_condition1 = UIHelper.GetChild(_detailContents, "Grid/1RestrictCondition");
			_labelCondition1 = UIHelper.GetChild<UILabel>(_detailContents, "Grid/1RestrictCondition/LabelCondition");
			_condition2 = UIHelper.GetChild(_detailContents, "Grid/2RestrictCondition");
			_labelCondition2 = UIHelper.GetChild<UILabel>(_detailContents, "Grid/2RestrictCondition/LabelCondition");
			_restrictTime = UIHelper.GetChild(_detailContents, "Grid/3RestrictTime");
			_labelRestrictTime = UIHelper.GetChild<UILabel>(_detailContents, "Grid/3RestrictTime/LabelRestrictTime");
			_oldPrice = UIHelper.GetChild(_detailContents, "Grid/4PriceOld");
			_labelOldPrice = UIHelper.GetChild<UILabel>(_detailContents, "Grid/4PriceOld/LabelPriceNum");
			_labelOldPriceLine = UIHelper.GetChild<UILabel>(_detailContents, "Grid/4PriceOld/LabelPriceLine");
			_sprOldMoneyType = UIHelper.GetChild<UISprite>(_detailContents, "Grid/4PriceOld/MoneyType");
			_labelNewPrice = UIHelper.GetChild<UILabel>(_detailContents, "Grid/5Price/LabelPriceNum");
			_sprNewMoneyType = UIHelper.GetChild<UISprite>(_detailContents, "Grid/5Price/MoneyType");
			_restrict = UIHelper.GetChild(_detailContents, "Grid/6Restrict");
			_labelRestrict = UIHelper.GetChild<UILabel>(_detailContents, "Grid/6Restrict/LabelRestrictNum");
			_restrictTotal = UIHelper.GetChild(_detailContents, "Grid/7RestrictTotal");
			_labelRestrictTotal = UIHelper.GetChild<UILabel>(_detailContents, "Grid/7RestrictTotal/LabelRestrictNum");
			_discount = UIHelper.GetChild(_detailContents, "Discount");
			_labelDiscount = UIHelper.GetChild<UILabel>(_detailContents, "Discount/LabelDiscount");
			_labelCountNums = UIHelper.GetChild<UILabel>(_detailContents, "CountNums/LabelCountNums");
			GameObject addBtn = UIHelper.GetChild(_detailContents, "CountNums/Add");
			UIEventListener.Get(addBtn).onClick += OnClick;
			_add = UIHelper.GetChild<UISprite>(_detailContents, "CountNums/Add");
			GameObject subBtn = UIHelper.GetChild(_detailContents, "CountNums/Sub");
			UIEventListener.Get(subBtn).onClick += OnClick;
			_sub = UIHelper.GetChild<UISprite>(_detailContents, "CountNums/Sub");
			_labelCost = UIHelper.GetChild<UILabel>(_detailContents, "Cost/LabelCost");
			_sprCostMoneyType = UIHelper.GetChild<UISprite>(_detailContents, "Cost/MoneyType");
			_labelHave = UIHelper.GetChild<UILabel>(_detailContents, "Have/LabelHave");
			_sprHaveMoneyType = UIHelper.GetChild<UISprite>(_detailContents, "Have/MoneyType");
		}

		/// <summary>
		/// Fills the panel for data. It sets name, description, new and old price, the discount
		/// badge and every restriction row that applies, then repositions the grid. alreadyBuy
		/// feeds the "(bought/limit)" label.
		/// </summary>
		public void ItemSelect(ShopData data, int alreadyBuy)
		{
			// Stops the previous entry's countdown before switching, so only one details timer
			// runs at a time.
			if (_data != null && _data != data && _data.endTime - _data.startTime > 0)
			{
				TimerManager.Instance.Destroy("BuyDetailsTimeRecount" + _data.id);
			}
			// Set before the rows are built, because the timer key and BuyDetailsTimeRecount read
			// _data.
			_data = data;
			_detailContents.SetActive(true);
			_renwu.SetActive(false);
			_name.text = UIHelper.GetNameByTypeAndID(data.item.type, data.item.tempID);
			_name.color = UIHelper.GetQualityColor(UIHelper.GetQuality(data.item.type, data.item.tempID));
			// Only types 1 and 2 set a description; for other types _desc keeps the text from the
			// previous selection.
			if (data.item.type == 1)
			{
				EquipmentsDesc equipmentsData = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(data.item.tempID);
				// Turns the two-character sequence backslash-n in the table text into real line
				// breaks.
				_desc.text = equipmentsData.m_desc.Replace("\\n", "\n");
			}
			else if (data.item.type == 2)
			{
				ItemDesc itemData = DataManager.Instance.ItemDescContainer.GetItemData(data.item.tempID);
				_desc.text = itemData.m_desc.Replace("\\n", "\n");
			}
			_labelNewPrice.text = data.realPrice.ToString();
			_sprNewMoneyType.spriteName = ((data.currencyType != 1) ? "icon_yuanbao" : "icon_tongqian");
			// The old price row appears only when realPrice differs from price.
			if (data.realPrice == data.price)
			{
				_oldPrice.SetActive(false);
			}
			else
			{
				_labelOldPrice.text = data.price.ToString();
				// Builds a strikethrough of two spaces per digit to cover the old price. For
				// example, price 250 has 3 digits, giving 6 spaces. price must be at least 1.
				int digits = (int)Mathf.Log10(data.price) + 1;
				string strike = string.Empty;
				for (int i = 0; i < 2 * digits; i++)
				{
					strike += " ";
				}
				strike = "[s]" + strike + "[/s]";
				_labelOldPriceLine.text = strike;
				_sprOldMoneyType.spriteName = ((data.currencyType != 1) ? "icon_yuanbao" : "icon_tongqian");
				_oldPrice.SetActive(true);
			}
			DiscountType discountType = CheckDiscountType(data);
			if (discountType == DiscountType.None)
			{
				_discount.SetActive(false);
			}
			else
			{
				_discount.SetActive(true);
				if ((discountType & DiscountType.Hot) != 0)
				{
					_labelDiscount.gradientTop = new Color32(byte.MaxValue, byte.MaxValue, 0, byte.MaxValue);
					_labelDiscount.gradientBottom = new Color32(byte.MaxValue, 0, 0, byte.MaxValue);
					_labelDiscount.effectColor = new Color32(39, 0, 0, byte.MaxValue);
					_labelDiscount.text = UIHelper.GetReplaceText("WhatsHot");
				}
				else if ((discountType & DiscountType.RestrictTime) != 0)
				{
					_labelDiscount.gradientTop = new Color32(byte.MaxValue, byte.MaxValue, 99, byte.MaxValue);
					_labelDiscount.gradientBottom = new Color32(byte.MaxValue, 200, 0, byte.MaxValue);
					_labelDiscount.effectColor = new Color32(36, 0, 0, byte.MaxValue);
					_labelDiscount.text = UIHelper.GetReplaceText("RestrictTime");
				}
				else if ((discountType & DiscountType.Discount) != 0)
				{
					_labelDiscount.gradientTop = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
					_labelDiscount.gradientBottom = new Color32(byte.MaxValue, 217, 116, byte.MaxValue);
					_labelDiscount.effectColor = new Color32(26, 18, 0, byte.MaxValue);
					// The same tenths-of-a-percent rule as the cell badge in Item.Init; price must
					// be non-zero here too.
					int pricePermille = data.realPrice * 1000 / data.price;
					float pricePercent = Mathf.Round(pricePermille / 10f);
					float _discountNum = VersionDifferenceConstantManager.Instance.GetDiscountNum();

					if(_discountNum == 10f)
					{
						_labelDiscount.text = (pricePercent / 10f).ToString() + DataManager.Instance.LanguageContainer.GetText("discount"); 
                    }
					else
					{
						float percentOff = 100f - pricePercent;
						_labelDiscount.text = percentOff + "%";
					}	
				}
				else if ((discountType & DiscountType.RestrictNum) != 0)
				{
					_labelDiscount.gradientTop = new Color32(byte.MaxValue, byte.MaxValue, 99, byte.MaxValue);
					_labelDiscount.gradientBottom = new Color32(byte.MaxValue, 200, 0, byte.MaxValue);
					_labelDiscount.effectColor = new Color32(36, 0, 0, byte.MaxValue);
					_labelDiscount.text = UIHelper.GetReplaceText("RestrictNum");
				}
			}
			// Unlike the cell, the panel shows every restriction that applies at once. With VIP
			// and LV both set, VIP takes row 1 and LV row 2. LV alone moves up to row 1.
			RestrictType restrictType = CheckRestrictType(data, out int vip, out int lv);
			if ((restrictType & RestrictType.VIP) != 0)
			{
				_condition1.SetActive(true);
				if (GamePlayer.Instance.Vip >= vip)
				{
					_labelCondition1.color = Color.green;
				}
				else
				{
					_labelCondition1.color = Color.red;
				}
				_labelCondition1.text = UIHelper.GetReplaceText("BuyConditionVipLevel", vip);
				if ((restrictType & RestrictType.LV) != 0)
				{
					_condition2.SetActive(true);
					if (GamePlayer.Instance.Lv >= lv)
					{
						_labelCondition2.color = Color.green;
					}
					else
					{
						_labelCondition2.color = Color.red;
					}
					_labelCondition2.text = UIHelper.GetReplaceText("BuyConditionLevel", lv);
				}
				else
				{
					_condition2.SetActive(false);
				}
			}
			else
			{
				if ((restrictType & RestrictType.LV) != 0)
				{
					_condition1.SetActive(true);
					if (GamePlayer.Instance.Lv >= lv)
					{
						_labelCondition1.color = Color.green;
					}
					else
					{
						_labelCondition1.color = Color.red;
					}
					_labelCondition1.text = UIHelper.GetReplaceText("BuyConditionLevel", lv);
				}
				else
				{
					_condition1.SetActive(false);
				}
				_condition2.SetActive(false);
			}
			// The server-wide remaining count row: green above zero, red at zero or below.
			if ((restrictType & RestrictType.TotalNum) != 0)
			{
				_restrictTotal.SetActive(true);
				if (data.serverNum > 0)
				{
					_labelRestrictTotal.color = Color.green;
				}
				else
				{
					_labelRestrictTotal.color = Color.red;
				}
				_labelRestrictTotal.text = data.serverNum.ToString();
			}
			else
			{
				_restrictTotal.SetActive(false);
			}
			// The per-player limit row, as "(bought/limit)", red once the limit is reached.
			if ((restrictType & RestrictType.Num) != 0)
			{
				_restrict.SetActive(true);
				if (alreadyBuy < data.purchase)
				{
					_labelRestrict.color = Color.green;
				}
				else
				{
					_labelRestrict.color = Color.red;
				}
				_labelRestrict.text = "(" + alreadyBuy + "/" + data.purchase + ")";
			}
			else
			{
				_restrict.SetActive(false);
			}
			// Shows the time left right away, then refreshes it every 0.5 s under a key built from
			// the id.
			if ((restrictType & RestrictType.Time) != 0)
			{
				_restrictTime.SetActive(true);
				_labelRestrictTime.color = Color.green;
				BuyDetailsTimeRecount();
				TimerManager.Instance.AddRealTimerRepeat("BuyDetailsTimeRecount" + _data.id, 0.5f, BuyDetailsTimeRecount);
			}
			else
			{
				_restrictTime.SetActive(false);
			}
			// Repositioning after all rows are toggled lets the visible rows close the gaps left
			// by hidden ones.
			_grid.Reposition();
		}

		/// <summary>
		/// Add and Sub are tinted black when they cannot change the quantity: both when the limit
		/// is used up, Sub at quantity 1, and Add when quantity plus bought equals the limit.
		/// </summary>
		public void SetNumAndCost(ShopData data, int alreadyBuy, int nums, int cost)
		{
			// cost and nums come from the caller; this method only displays them and compares cost
			// with the player's money. A purchase of 0 means no limit for the button tints. For
			// example, purchase 5, alreadyBuy 3 and nums 2 tint Add black and leave Sub white.
			int currencyType = data.currencyType;
			_labelCountNums.text = nums.ToString();
			if (data.purchase != 0 && data.purchase - alreadyBuy == 0)
			{
				_sub.color = Color.black;
				_add.color = Color.black;
			}
			else
			{
				if (nums == 1)
				{
					_sub.color = Color.black;
				}
				else
				{
					_sub.color = Color.white;
				}
				if (data.purchase != 0 && nums + alreadyBuy == data.purchase)
				{
					_add.color = Color.black;
				}
				else
				{
					_add.color = Color.white;
				}
			}
			_labelCost.text = cost.ToString();
			// currencyType 1 is checked against Coin and 2 against Gold. The cost turns red when
			// it exceeds the balance. Any other value leaves the balance label and money icons
			// unchanged.
			if (currencyType == 1)
			{
				_labelHave.text = GamePlayer.Instance.Coin.ToString();
				_sprCostMoneyType.spriteName = "icon_tongqian";
				_sprHaveMoneyType.spriteName = "icon_tongqian";
				if (cost > GamePlayer.Instance.Coin)
				{
					_labelCost.color = Color.red;
				}
				else
				{
					_labelCost.color = Color.white;
				}
			}
			else if (currencyType == 2)
			{
				_labelHave.text = GamePlayer.Instance.Gold.ToString();
				_sprCostMoneyType.spriteName = "icon_yuanbao";
				_sprHaveMoneyType.spriteName = "icon_yuanbao";
				if (cost > GamePlayer.Instance.Gold)
				{
					_labelCost.color = Color.red;
				}
				else
				{
					_labelCost.color = Color.white;
				}
			}
			// Refreshes the per-player limit label after a change in alreadyBuy; skipped when
			// purchase is 0.
			if (data.purchase != 0)
			{
				if (alreadyBuy < data.purchase)
				{
					_labelRestrict.color = Color.green;
					_labelRestrict.text = "(" + alreadyBuy + "/" + data.purchase + ")";
				}
				else
				{
					_labelRestrict.color = Color.red;
					_labelRestrict.text = "(" + alreadyBuy + "/" + data.purchase + ")";
				}
			}
			// A serverNum of -1 or lower leaves the total label unchanged.
			if (data.serverNum > -1)
			{
				if (data.serverNum > 0)
				{
					_labelRestrictTotal.color = Color.green;
				}
				else
				{
					_labelRestrictTotal.color = Color.red;
				}
				_labelRestrictTotal.text = data.serverNum.ToString();
			}
		}

		/// <summary>
		/// Shows the empty "RenWu" view; the countdown timer is not removed here.
		/// </summary>
		public void NoItemSelect()
		{
			_renwu.SetActive(true);
			_detailContents.SetActive(false);
		}

		/// <summary>
		/// The same countdown rule as ItemTimeRecount, from locTime and endTime - startTime. At
		/// zero it writes "00:00:00" and switches the panel to the empty view instead of destroying
		/// anything.
		/// </summary>
		private void BuyDetailsTimeRecount()
		{
			float elapsed = Time.realtimeSinceStartup - locTime;
			int hoursLeft = (int)Mathf.Max(0f, (float)(_data.endTime - _data.startTime) - elapsed) / 3600;
			int minutesLeft = (int)Mathf.Max(0f, (float)(_data.endTime - _data.startTime) - elapsed) % 3600 / 60;
			int secondsLeft = (int)Mathf.Max(0f, (float)(_data.endTime - _data.startTime) - elapsed) % 60;
			if ((float)(_data.endTime - _data.startTime) - elapsed > 0f)
			{
				_labelRestrictTime.text = string.Format("{0:00}", hoursLeft) + ":" + string.Format("{0:00}", minutesLeft) + ":" + string.Format("{0:00}", secondsLeft);
			}
			else
			{
				_labelRestrictTime.text = string.Format("{0:00}", 0) + ":" + string.Format("{0:00}", 0) + ":" + string.Format("{0:00}", 0);
				NoItemSelect();
			}
		}
	}
}
