/*
 * Builds a five-tab shop window from the static kShopsData. OnShow names and reveals one toggle
 * for each type id from 1 to 5, fills buydatas with a bought count for each item, and adds an Item
 * row to the grid of the matching tab for each ShopData. Clicking a row selects it and drives the
 * BuyDetails panel through _currentShopData and _currentNums; item clicks and Add clamp that
 * quantity to the item's purchase limit minus what is already bought. OnBuy checks the limit and
 * sends a buy request, and the BuySuc logic event then refreshes the currency labels, the selected
 * row and the detail panel. OnHide destroys the rows and clears the shared state, so the next
 * OnShow rebuilds from scratch.
 */
using System.Collections.Generic;
using UnityEngine;
using netData;

public partial class StoreView : IView
{
	/// <summary>
	/// Must be assigned before the view is shown, because OnShow, OnItemClick and
	/// InitAlreadyBuyData read typeList, list and logList from it.
	/// </summary>
	public static ShopsData kShopsData;

	public static float locTime;

	private GameObject _itemObj;

	private GameObject _buyDetailsObj;

	/// <summary>
	/// Rows for shop type 1. The lists for types 2 to 5 work the same way. The rows are found by
	/// reference equality of their _data with a ShopData, and OnHide destroys and clears them.
	/// </summary>
	private List<Item> _1s = new List<Item>();

	private UIScrollView _1ScrollView;

	private UILabel _1Name;

	private UILabel _1Name1;

	private List<Item> _2s = new List<Item>();

	private UIScrollView _2ScrollView;

	private UILabel _2Name;

	private UILabel _2Name1;

	private List<Item> _3s = new List<Item>();

	private UIScrollView _3ScrollView;

	private UILabel _3Name;

	private UILabel _3Name1;

	private List<Item> _4s = new List<Item>();

	private UIScrollView _4ScrollView;

	private UILabel _4Name;

	private UILabel _4Name1;

	private List<Item> _5s = new List<Item>();

	private UIScrollView _5ScrollView;

	private UILabel _5Name;

	private UILabel _5Name1;

	private UIGrid _1Grid;

	private UIGrid _2Grid;

	private UIGrid _3Grid;

	private UIGrid _4Grid;

	private UIGrid _5Grid;

	private UIToggle _1Toggle;

	private UIToggle _2Toggle;

	private UIToggle _3Toggle;

	private UIToggle _4Toggle;

	private UIToggle _5Toggle;

	private UILabel _haveGold;

	private UILabel _haveCoin;

	/// <summary>
	/// The selected item, or null when nothing is selected. Switching tabs and hiding the view
	/// reset it to null.
	/// </summary>
	private ShopData _currentShopData;

	/// <summary>
	/// The chosen quantity. For items with a nonzero purchase limit it is kept between 0 and the
	/// remaining allowance, and 0 means nothing more can be bought.
	/// </summary>
	private int _currentNums;

	private BuyDetails _details;

	/// <summary>
	/// Static shared bought counts, with one entry for each item in kShopsData.list after
	/// InitAlreadyBuyData. OnHide clears it so that a second OnShow does not append duplicates.
	/// </summary>
	public static List<BuyData> buydatas = new List<BuyData>();

	/// <summary>
	/// Resolves the child widgets by their hierarchy paths and wires every button. Registering for
	/// BuySuc is what makes OnReceiveLogicEvent run after a purchase.
	/// </summary>
	protected override void Init()
	{
		_itemObj = GetChild("Content/Item");
		_buyDetailsObj = GetChild("Content/Details");
		_1Toggle = GetChild<UIToggle>("Content/1");
		// All five toggles share OnToggle, which tells them apart by GameObject name, so the
		// objects must be named "1" to "5".
		UIEventListener.Get(_1Toggle.gameObject).onClick += OnToggle;
		_2Toggle = GetChild<UIToggle>("Content/2");
		UIEventListener.Get(_2Toggle.gameObject).onClick += OnToggle;
		_3Toggle = GetChild<UIToggle>("Content/3");
		UIEventListener.Get(_3Toggle.gameObject).onClick += OnToggle;
		_4Toggle = GetChild<UIToggle>("Content/4");
		UIEventListener.Get(_4Toggle.gameObject).onClick += OnToggle;
		_5Toggle = GetChild<UIToggle>("Content/5");
		UIEventListener.Get(_5Toggle.gameObject).onClick += OnToggle;
		_1Grid = GetChild<UIGrid>("Content/1Content/UIScrollview/UIGrid");
		_2Grid = GetChild<UIGrid>("Content/2Content/UIScrollview/UIGrid");
		_3Grid = GetChild<UIGrid>("Content/3Content/UIScrollview/UIGrid");
		_4Grid = GetChild<UIGrid>("Content/4Content/UIScrollview/UIGrid");
		_5Grid = GetChild<UIGrid>("Content/5Content/UIScrollview/UIGrid");
		_1ScrollView = GetChild<UIScrollView>("Content/1Content/UIScrollview");
		_1Name = GetChild<UILabel>("Content/1/Label1");
		_1Name1 = GetChild<UILabel>("Content/1/Label2");
		_2ScrollView = GetChild<UIScrollView>("Content/2Content/UIScrollview");
		_2Name = GetChild<UILabel>("Content/2/Label1");
		_2Name1 = GetChild<UILabel>("Content/2/Label2");
		_3ScrollView = GetChild<UIScrollView>("Content/3Content/UIScrollview");
		_3Name = GetChild<UILabel>("Content/3/Label1");
		_3Name1 = GetChild<UILabel>("Content/3/Label2");
		_4ScrollView = GetChild<UIScrollView>("Content/4Content/UIScrollview");
		_4Name = GetChild<UILabel>("Content/4/Label1");
		_4Name1 = GetChild<UILabel>("Content/4/Label2");
		_5ScrollView = GetChild<UIScrollView>("Content/5Content/UIScrollview");
		_5Name = GetChild<UILabel>("Content/5/Label1");
		_5Name1 = GetChild<UILabel>("Content/5/Label2");
		GameObject closeBtn = GetChild("Bk/btnCloseEx");
		UIEventListener.Get(closeBtn).onClick += CloseView;
		GameObject buyBtn = GetChild("Content/Details/DetailContents/BtnBuy");
		UIEventListener.Get(buyBtn).onClick += OnBuy;
		GameObject rechargeBtn = GetChild("Content/BtnRecharge");
		UIEventListener.Get(rechargeBtn).onClick += OnRecharge;
		_haveGold = GetChild<UILabel>("Content/HaveGold/LabelHave");
		_haveCoin = GetChild<UILabel>("Content/HaveCoin/LabelHave");
		// BuyDetails gets OnChangeItemNum as its callback, which acts on objects named "Add" or
		// "Sub".
		_details = new BuyDetails(_buyDetailsObj, OnChangeItemNum);
		AddLogicEventListener(LogicEventType.BuySuc);
	}

	public override EscapeState OnEscape()
	{
		Hide();
		return EscapeState.Hide;
	}

	protected override void OnShow()
	{
		// Only the type ids present in typeList get their toggle labelled and activated. Entries
		// with ids outside 1 to 5 are ignored.
		for (int i = 0; i < kShopsData.typeList.Count; i++)
		{
			if (kShopsData.typeList[i].id == 1)
			{
				_1Name.text = kShopsData.typeList[i].name;
				_1Name1.text = kShopsData.typeList[i].name;
				_1Toggle.gameObject.SetActive(true);
			}
			else if (kShopsData.typeList[i].id == 2)
			{
				_2Name.text = kShopsData.typeList[i].name;
				_2Name1.text = kShopsData.typeList[i].name;
				_2Toggle.gameObject.SetActive(true);
			}
			else if (kShopsData.typeList[i].id == 3)
			{
				_3Name.text = kShopsData.typeList[i].name;
				_3Name1.text = kShopsData.typeList[i].name;
				_3Toggle.gameObject.SetActive(true);
			}
			else if (kShopsData.typeList[i].id == 4)
			{
				_4Name.text = kShopsData.typeList[i].name;
				_4Name1.text = kShopsData.typeList[i].name;
				_4Toggle.gameObject.SetActive(true);
			}
			else if (kShopsData.typeList[i].id == 5)
			{
				_5Name.text = kShopsData.typeList[i].name;
				_5Name1.text = kShopsData.typeList[i].name;
				_5Toggle.gameObject.SetActive(true);
			}
		}
		// This must run before the rows are built, because each Item.Init receives GetAlreadyBuy,
		// which reads buydatas. If it ran later, every row would show 0 bought.
		InitAlreadyBuyData();
		_haveGold.text = GamePlayer.Instance.Gold.ToString();
		_haveCoin.text = GamePlayer.Instance.Coin.ToString();
		// An item whose type is not 1 to 5 gets no row.
		for (int j = 0; j < kShopsData.list.Count; j++)
		{
			ShopData shopData = kShopsData.list[j];
			if (shopData.type == 1)
			{
				Item item = new Item(_itemObj, _1Grid.transform, _1ScrollView, OnItemClick, _1Grid);
				item.Init(shopData, GetAlreadyBuy(shopData.id));
				_1s.Add(item);
			}
			else if (shopData.type == 2)
			{
				Item item = new Item(_itemObj, _2Grid.transform, _2ScrollView, OnItemClick, _2Grid);
				item.Init(shopData, GetAlreadyBuy(shopData.id));
				_2s.Add(item);
			}
			else if (shopData.type == 3)
			{
				Item item = new Item(_itemObj, _3Grid.transform, _3ScrollView, OnItemClick, _3Grid);
				item.Init(shopData, GetAlreadyBuy(shopData.id));
				_3s.Add(item);
			}
			else if (shopData.type == 4)
			{
				Item item = new Item(_itemObj, _4Grid.transform, _4ScrollView, OnItemClick, _4Grid);
				item.Init(shopData, GetAlreadyBuy(shopData.id));
				_4s.Add(item);
			}
			else if (shopData.type == 5)
			{
				Item item = new Item(_itemObj, _5Grid.transform, _5ScrollView, OnItemClick, _5Grid);
				item.Init(shopData, GetAlreadyBuy(shopData.id));
				_5s.Add(item);
			}
		}
		// Grids are laid out and scroll views reset only after every row has been added, so the
		// layout covers the full content.
		_1Grid.Reposition();
		_2Grid.Reposition();
		_3Grid.Reposition();
		_4Grid.Reposition();
		_5Grid.Reposition();
		_1ScrollView.ResetPosition();
		_2ScrollView.ResetPosition();
		_3ScrollView.ResetPosition();
		_4ScrollView.ResetPosition();
		_5ScrollView.ResetPosition();
		// With nothing selected the detail panel is put into its empty state.
		if (_currentShopData == null)
		{
			_details.NoItemSelect();
		}
	}

	/// <summary>
	/// Clears the selection, the quantity and buydatas, then destroys the rows in each list.
	/// Without this the next OnShow would stack new rows on the old ones.
	/// </summary>
	protected override void OnHide()
	{
		_currentShopData = null;
		_currentNums = 0;
		buydatas.Clear();
		for (int i = 0; i < _1s.Count; i++)
		{
			_1s[i].Destroy();
		}
		_1s.Clear();
		for (int j = 0; j < _2s.Count; j++)
		{
			_2s[j].Destroy();
		}
		_2s.Clear();
		for (int k = 0; k < _3s.Count; k++)
		{
			_3s[k].Destroy();
		}
		_3s.Clear();
		for (int l = 0; l < _4s.Count; l++)
		{
			_4s[l].Destroy();
		}
		_4s.Clear();
		for (int m = 0; m < _5s.Count; m++)
		{
			_5s[m].Destroy();
		}
		_5s.Clear();
	}

	protected override void OnDestroy()
	{
	}

	public override void OnReceiveLogicEvent(EventPackage package)
	{
		// Currency labels are re-read from GamePlayer because the purchase changed them.
		if (package.EventType == LogicEventType.BuySuc)
		{
			_haveGold.text = GamePlayer.Instance.Gold.ToString();
			_haveCoin.text = GamePlayer.Instance.Coin.ToString();
			if (_currentShopData != null)
			{
				// The selected item's row is re-initialised with its current bought count from
				// buydatas. Each list is scanned because the item's tab is not recorded.
				for (int i = 0; i < _1s.Count; i++)
				{
					if (_1s[i]._data == _currentShopData)
					{
						_1s[i].Init(_currentShopData, GetAlreadyBuy(_currentShopData.id));
					}
				}
				for (int j = 0; j < _2s.Count; j++)
				{
					if (_2s[j]._data == _currentShopData)
					{
						_2s[j].Init(_currentShopData, GetAlreadyBuy(_currentShopData.id));
					}
				}
				for (int k = 0; k < _3s.Count; k++)
				{
					if (_3s[k]._data == _currentShopData)
					{
						_3s[k].Init(_currentShopData, GetAlreadyBuy(_currentShopData.id));
					}
				}
				for (int l = 0; l < _4s.Count; l++)
				{
					if (_4s[l]._data == _currentShopData)
					{
						_4s[l].Init(_currentShopData, GetAlreadyBuy(_currentShopData.id));
					}
				}
				for (int m = 0; m < _5s.Count; m++)
				{
					if (_5s[m]._data == _currentShopData)
					{
						_5s[m].Init(_currentShopData, GetAlreadyBuy(_currentShopData.id));
					}
				}
				// With no purchase limit (0) the quantity is kept and only the cost is recomputed.
				if (_currentShopData.purchase == 0)
				{
					int cost = _currentNums * _currentShopData.realPrice;
					_details.SetNumAndCost(_currentShopData, GetAlreadyBuy(_currentShopData.id), _currentNums, cost);
				}
				else
				{
					// The quantity is clamped to what may still be bought. For example, with
					// purchase 5, bought 4 and quantity 3, min(1, 3) gives 1, and cost is 1 ×
					// realPrice.
					_currentNums = Mathf.Max(0, Mathf.Min(_currentShopData.purchase - GetAlreadyBuy(_currentShopData.id), _currentNums));
					int cost = _currentNums * _currentShopData.realPrice;
					_details.SetNumAndCost(_currentShopData, GetAlreadyBuy(_currentShopData.id), _currentNums, cost);
				}
			}
		}
	}

	/// <summary>
	/// Acts only when the clicked toggle is now on. It clears the selection because the selected
	/// item may sit in another tab.
	/// </summary>
	private void OnToggle(GameObject obj)
	{
		if (obj.name == "1" && _1Toggle.value)
		{
			_1Grid.Reposition();
			_1ScrollView.ResetPosition();
			ItemUnSelect(_currentShopData);
			_currentShopData = null;
			_details.NoItemSelect();
			AudioManager.Instance.Play2DSound("Sound_130026");
		}
		else if (obj.name == "2" && _2Toggle.value)
		{
			_2Grid.Reposition();
			_2ScrollView.ResetPosition();
			ItemUnSelect(_currentShopData);
			_currentShopData = null;
			_details.NoItemSelect();
			AudioManager.Instance.Play2DSound("Sound_130026");
		}
		else if (obj.name == "3" && _3Toggle.value)
		{
			_3Grid.Reposition();
			_3ScrollView.ResetPosition();
			ItemUnSelect(_currentShopData);
			_currentShopData = null;
			_details.NoItemSelect();
			AudioManager.Instance.Play2DSound("Sound_130026");
		}
		else if (obj.name == "4" && _4Toggle.value)
		{
			_4Grid.Reposition();
			_4ScrollView.ResetPosition();
			ItemUnSelect(_currentShopData);
			_currentShopData = null;
			_details.NoItemSelect();
			AudioManager.Instance.Play2DSound("Sound_130026");
		}
		else if (obj.name == "5" && _5Toggle.value)
		{
			_5Grid.Reposition();
			_5ScrollView.ResetPosition();
			ItemUnSelect(_currentShopData);
			_currentShopData = null;
			_details.NoItemSelect();
			AudioManager.Instance.Play2DSound("Sound_130026");
		}
	}

	/// <summary>
	/// Reads the shop id from the part of the row name after the first '_'. int.Parse throws if
	/// that part is not numeric, and indexing throws if there is no '_'.
	/// </summary>
	private void OnItemClick(GameObject obj)
	{
		string[] nameParts = obj.name.Split('_');
		int shopId = int.Parse(nameParts[1]);
		// Clicking a different item selects it with quantity 1. Clicking the selected item again
		// adds one to the quantity.
		if (_currentShopData == null || _currentShopData.id != shopId)
		{
			if (_currentShopData != null)
			{
				ItemUnSelect(_currentShopData);
			}
			for (int i = 0; i < kShopsData.list.Count; i++)
			{
				if (kShopsData.list[i].id == shopId)
				{
					_currentShopData = kShopsData.list[i];
					break;
				}
			}
			_currentNums = 1;
			if (_currentShopData.purchase != 0)
			{
				// With purchase 3 and 3 already bought, min(0, 1) gives 0, which OnBuy later
				// rejects with "BuyOut".
				_currentNums = Mathf.Max(0, Mathf.Min(_currentShopData.purchase - GetAlreadyBuy(_currentShopData.id), _currentNums));
			}
			ItemSelect(_currentShopData);
			_details.ItemSelect(_currentShopData, GetAlreadyBuy(shopId));
			int cost = _currentNums * _currentShopData.realPrice;
			_details.SetNumAndCost(_currentShopData, GetAlreadyBuy(_currentShopData.id), _currentNums, cost);
			AudioManager.Instance.Play2DSound("Sound_130026");
		}
		else
		{
			// Repeated clicks also respect the limit. With purchase 5, bought 2 and quantity 3,
			// the fourth click gives min(3, 4) = 3.
			_currentNums++;
			if (_currentShopData.purchase != 0)
			{
				_currentNums = Mathf.Max(0, Mathf.Min(_currentShopData.purchase - GetAlreadyBuy(_currentShopData.id), _currentNums));
			}
			int cost = _currentNums * _currentShopData.realPrice;
			_details.SetNumAndCost(_currentShopData, GetAlreadyBuy(_currentShopData.id), _currentNums, cost);
			AudioManager.Instance.Play2DSound("Sound_130026");
		}
	}

	private void OnChangeItemNum(GameObject obj)
	{
		if (_currentShopData == null)
		{
			return;
		}
		if (obj.name == "Add")
		{
			_currentNums++;
			if (_currentShopData.purchase != 0)
			{
				_currentNums = Mathf.Max(0, Mathf.Min(_currentShopData.purchase - GetAlreadyBuy(_currentShopData.id), _currentNums));
			}
		}
		else if (obj.name == "Sub")
		{
			// Sub never goes below 1.
			_currentNums--;
			_currentNums = Mathf.Max(1, _currentNums);
		}
		int cost = _currentNums * _currentShopData.realPrice;
		_details.SetNumAndCost(_currentShopData, GetAlreadyBuy(_currentShopData.id), _currentNums, cost);
	}

	private void OnBuy(GameObject obj)
	{
		if (_currentShopData == null)
		{
			return;
		}
		// The purchase goes ahead only when the quantity is nonzero and either the item is
		// unlimited or the quantity fits in purchase minus bought.
		if (_currentNums != 0 && (_currentShopData.purchase == 0 || _currentNums <= _currentShopData.purchase - GetAlreadyBuy(_currentShopData.id)))
		{
			// When the currency type is not 1 and the version switch is open, a ConsumeGold popup
			// shows the total cost and calls EnsureGoldCost on confirm. All other cases send the
			// request at once.
			if (_currentShopData.currencyType != 1)
			{
				int cost = _currentNums * _currentShopData.realPrice;
				if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostGold))
				{
					GUIManager.Instance.ShowPopView(POP_TYPE.ConsumeGold, "BuySomething", EnsureGoldCost, null, cost);
				}
				else
				{
					EnsureGoldCost();
				}
			}
			else
			{
				EnsureGoldCost();
			}
		}
		else
		{
			GUIManager.Instance.ShowPopView("BuyOut");
		}
	}

	/// <summary>
	/// The params signature lets it serve as the popup callback. It reads the selection and
	/// quantity when it runs, not when the popup opened.
	/// </summary>
	private void EnsureGoldCost(params object[] args)
	{
		NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqShopBuy(_currentShopData.id, _currentNums);
	}

	private void OnRecharge(GameObject obj)
	{
		GUIManager.Instance.ShowView<RechargeView>();
	}

	private void CloseView(GameObject obj)
	{
		Hide();
	}

	/// <summary>
	/// Unhighlights the rows for data in each of the five lists. Null means there is nothing to do.
	/// </summary>
	private void ItemUnSelect(ShopData data)
	{
		if (data == null)
		{
			return;
		}
		for (int i = 0; i < _1s.Count; i++)
		{
			if (_1s[i]._data == data)
			{
				_1s[i].UnSelect();
			}
		}
		for (int j = 0; j < _2s.Count; j++)
		{
			if (_2s[j]._data == data)
			{
				_2s[j].UnSelect();
			}
		}
		for (int k = 0; k < _3s.Count; k++)
		{
			if (_3s[k]._data == data)
			{
				_3s[k].UnSelect();
			}
		}
		for (int l = 0; l < _4s.Count; l++)
		{
			if (_4s[l]._data == data)
			{
				_4s[l].UnSelect();
			}
		}
		for (int m = 0; m < _5s.Count; m++)
		{
			if (_5s[m]._data == data)
			{
				_5s[m].UnSelect();
			}
		}
	}

	/// <summary>
	/// Highlights the rows for data and unhighlights every other row, so at most one item appears
	/// selected.
	/// </summary>
	private void ItemSelect(ShopData data)
	{
		if (data == null)
		{
			return;
		}
		for (int i = 0; i < _1s.Count; i++)
		{
			if (_1s[i]._data == data)
			{
				_1s[i].Select();
			}
			else
			{
				_1s[i].UnSelect();
			}
		}
		for (int j = 0; j < _2s.Count; j++)
		{
			if (_2s[j]._data == data)
			{
				_2s[j].Select();
			}
			else
			{
				_2s[j].UnSelect();
			}
		}
		for (int k = 0; k < _3s.Count; k++)
		{
			if (_3s[k]._data == data)
			{
				_3s[k].Select();
			}
			else
			{
				_3s[k].UnSelect();
			}
		}
		for (int l = 0; l < _4s.Count; l++)
		{
			if (_4s[l]._data == data)
			{
				_4s[l].Select();
			}
			else
			{
				_4s[l].UnSelect();
			}
		}
		for (int m = 0; m < _5s.Count; m++)
		{
			if (_5s[m]._data == data)
			{
				_5s[m].Select();
			}
			else
			{
				_5s[m].UnSelect();
			}
		}
	}

	/// <summary>
	/// Adds one BuyData for each shop item, with the count from the first logList entry that has
	/// the same id, or 0 if none matches.
	/// </summary>
	private void InitAlreadyBuyData()
	{
		for (int i = 0; i < kShopsData.list.Count; i++)
		{
			bool logged = false;
			for (int j = 0; j < kShopsData.logList.Count; j++)
			{
				if (kShopsData.list[i].id == kShopsData.logList[j].id)
				{
					logged = true;
					buydatas.Add(new BuyData(kShopsData.logList[j].id, kShopsData.logList[j].cnt));
					break;
				}
			}
			if (!logged)
			{
				buydatas.Add(new BuyData(kShopsData.list[i].id, 0));
			}
		}
	}

	/// <summary>
	/// Returns the count of the first entry with this id, or 0 when there is none.
	/// </summary>
	private int GetAlreadyBuy(int id)
	{
		int result = 0;
		for (int i = 0; i < buydatas.Count; i++)
		{
			if (buydatas[i].id == id)
			{
				result = buydatas[i].nums;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Combines flags with |=. reqType 3 adds VIP and reqType 4 adds LV, and each reports its
	/// value; if a type repeats, the last value wins. For example, one reqType 4 with value 20,
	/// purchase 3 and serverNum -1 give LV|Num = 10 with lv 20.
	/// </summary>
	public static RestrictType CheckRestrictType(ShopData data, out int vip, out int lv)
	{
		vip = 0;
		lv = 0;
		RestrictType restrictType = RestrictType.None;
		for (int i = 0; i < data.reqList.Count; i++)
		{
			if (data.reqList[i].reqType == 3)
			{
				restrictType |= RestrictType.VIP;
				vip = data.reqList[i].value;
			}
			else if (data.reqList[i].reqType == 4)
			{
				restrictType |= RestrictType.LV;
				lv = data.reqList[i].value;
			}
		}
		if (data.serverNum > -1)
		{
			restrictType |= RestrictType.TotalNum;
		}
		if (data.purchase > 0)
		{
			restrictType |= RestrictType.Num;
		}
		// The time restriction applies only when endTime is later than startTime.
		if (data.endTime - data.startTime > 0)
		{
			restrictType |= RestrictType.Time;
		}
		return restrictType;
	}

	/// <summary>
	/// Example: isHot true, realPrice 80 against price 100, and serverNum -1 with purchase 0 give
	/// Hot|Discount = 5.
	/// </summary>
	public static DiscountType CheckDiscountType(ShopData data)
	{
		DiscountType discountType = DiscountType.None;
		if (data.isHot)
		{
			discountType |= DiscountType.Hot;
		}
		if (data.endTime - data.startTime > 0)
		{
			discountType |= DiscountType.RestrictTime;
		}
		if (data.realPrice != data.price)
		{
			discountType |= DiscountType.Discount;
		}
		if (data.serverNum > -1 || data.purchase > 0)
		{
			discountType |= DiscountType.RestrictNum;
		}
		return discountType;
	}
}
