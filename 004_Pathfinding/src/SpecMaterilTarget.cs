/*
 * Drives a fusion panel with one target slot and up to five material slots. Each slot is wrapped
 * in a SpecMatTargetItem that shows an item, equipment or hero with its quality frame, name and an
 * owned/needed count. ShowTargetData loads a FusionDesc, fills the slots and works out two values:
 * whether one fusion is possible (m_bEnableOp) and how many fusions both the materials and the
 * coin allow (m_nEnableFusionNum). The two buttons send SendItemFusion with a count of 1 or with
 * that maximum, then hide themselves until Init runs again. The result then plays in order:
 * PlayEffect records success, PlayAnimation shows the matching animation and message using
 * m_curDesc and the compound-all flag, and HideAnimtion rewinds both animations.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpecMaterilTarget
{
	/// <summary>
	/// Wraps one slot object whose constructor looks up its widgets by child path, so the object
	/// must carry Spr_Gem, Lbl_Name, Effect and the other named children. The m_cur* fields record
	/// what UpdateData last showed; the animation methods, the click handler and the outer confirm
	/// popup read them.
	/// </summary>
	public class SpecMatTargetItem
	{
		private GameObject m_obj;

		private UISprite m_sprGem;

		private UISprite m_sprRank;

		private UISprite m_sprEffect;

		private UILabel m_lblName;

		private UIButton m_btnItem;

		private UILabel m_lblRemain;

		private GameObject m_objSoulTip;

		private GameObject m_objEffect;

		private UISprite sprFragment;

		public int m_curItemId;

		public int m_curLevel;

		public int m_curMainType;

		public int m_curColor;

		public string m_curName;

		private ItemType m_curItemType;

		public SpecMatTargetItem(GameObject obj)
		{
			m_obj = obj;
			WidgetInit();
		}

		private void WidgetInit()
		{
			m_btnItem = m_obj.GetComponent<UIButton>();
			EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
			m_sprGem = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem");
			m_sprRank = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem/Spr_Rank");
			m_sprEffect = UIHelper.GetChild<UISprite>(m_obj, "Spr_Gem/sprEffect");
			m_lblName = UIHelper.GetChild<UILabel>(m_obj, "Lbl_Name");
			m_lblRemain = UIHelper.GetChild<UILabel>(m_obj, "Spr_Gem/Lbl_Num");
			m_objSoulTip = UIHelper.GetChild(m_obj, "Spr_Gem/Spr_SoulTip");
			m_objEffect = UIHelper.GetChild(m_obj, "Effect");
			// The fragment overlay is made from the rank sprite through CloneTemplate, sized like
			// the gem icon and drawn one depth above it. It stays hidden unless an item's resource
			// code names a fragment.
			GameObject fragment = UIHelper.CloneTemplate(m_sprRank.gameObject);
			fragment.name = "sprFragment";
			sprFragment = fragment.GetComponent<UISprite>();
			sprFragment.width = m_sprGem.width;
			sprFragment.height = m_sprGem.height;
			sprFragment.depth = m_sprGem.depth + 1;
			sprFragment.MakePixelPerfect();
		}

		public void PlayEffect()
		{
			m_objEffect.SetActive(value: true);
		}

		/// <summary>
		/// mainType picks the data table: 2 is item, 1 is equipment, 7 is hero. Any other value
		/// only stores the id and mainType, clears the effect, colour and fragment, and leaves the
		/// rest of the slot as it was. count is the number needed, or the number produced when
		/// bResult is true.
		/// </summary>
		public void UpdateData(int itemId, int mainType, bool bResult, int count)
		{
			m_objEffect.SetActive(value: false);
			m_curItemId = itemId;
			m_curColor = 0;
			m_curMainType = mainType;
			sprFragment.gameObject.SetActive(value: false);
			if (mainType == 2)
			{
				ItemDesc itemData = DataManager.Instance.ItemDescContainer.GetItemData(itemId);
				// m_resCode is either a plain icon name or '#'-separated, with the icon at index 1
				// and the fragment overlay at index 2. A two-part code would fail at resParts[2]
				// below.
				string[] resParts = itemData.m_resCode.Split('#');
				ItemType itemType = (ItemType)itemData.m_mainType;
				m_curItemType = itemType;
				m_curColor = itemData.m_color;
				m_curLevel = itemData.m_itemLv;
				m_curName = itemData.m_name;
				m_obj.SetActive(value: true);
				m_sprGem.gameObject.SetActive(value: true);
				string icon = string.Empty;
				if (resParts.Length == 1)
				{
					icon = itemData.m_resCode;
				}
				else
				{
					icon = resParts[1];
				}
				if (itemType != ItemType.Soul)
				{
					// Material items of subType 8 use the soul icon setter, as Soul items do; the
					// soul tip is hidden on both paths here.
					if (itemType == ItemType.Material && itemData.m_subType == 8)
					{
						UIHelper.SetSoulIcon(m_sprGem, icon);
					}
					else
					{
						UIHelper.SetItemIcon(m_sprGem, icon);
					}
					m_objSoulTip.SetActive(value: false);
				}
				else
				{
					UIHelper.SetSoulIcon(m_sprGem, icon);
					m_objSoulTip.SetActive(value: false);
				}
				UIHelper.SetItemEffect(m_sprEffect, itemData.m_color);
				m_sprRank.spriteName = UIHelper.GetQualityIcon(itemData.m_color);
				// Only result slots producing more than one get a suffix, e.g. "name x3" for a
				// count of 3; material slots show the bare name.
				if (!bResult)
				{
					m_lblName.text = itemData.m_name;
				}
				else if (count > 1)
				{
					m_lblName.text = $"{itemData.m_name} x{count}";
				}
				else
				{
					m_lblName.text = itemData.m_name;
				}
				m_lblName.color = UIHelper.GetQualityColor(itemData.m_color);
				int itemCount = GamePlayer.Instance.GetItemManager().GetItemCount(itemId);
				m_lblRemain.text = $"{itemCount}/{count}";
				// Owned against needed: 3 owned of 5 gives "3/5" in red, and 5 or more turns it
				// green.
				if (itemCount < count)
				{
					m_lblRemain.color = Color.red;
				}
				else
				{
					m_lblRemain.color = Color.green;
				}
				if (resParts.Length != 1)
				{
					UIHelper.SetItemIcon(sprFragment, resParts[2]);
					sprFragment.gameObject.SetActive(value: true);
				}
			}
			else if (mainType == 1)
			{
				EquipmentsDesc equipmentsData = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(itemId);
				m_obj.SetActive(value: true);
				m_sprGem.gameObject.SetActive(value: true);
				m_curColor = equipmentsData.m_color;
				m_curName = equipmentsData.m_name;
				m_curItemType = ItemType.Equip;
				UIHelper.SetEquipIcon(m_sprGem, equipmentsData.m_resCode);
				m_objSoulTip.SetActive(value: false);
				UIHelper.SetItemEffect(m_sprEffect, equipmentsData.m_color);
				m_sprRank.spriteName = UIHelper.GetQualityIcon(equipmentsData.m_color);
				// Unlike items, equipment result slots always get the "xN" suffix, even when count
				// is 1.
				if (!bResult)
				{
					m_lblName.text = equipmentsData.m_name;
				}
				else
				{
					m_lblName.text = $"{equipmentsData.m_name} x{count}";
				}
				m_lblName.color = UIHelper.GetQualityColor(equipmentsData.m_color);
				int equipCount = GamePlayer.Instance.GetEquipManager().GetEquipCount(itemId);
				m_lblRemain.text = $"{equipCount}/{count}";
				if (equipCount < count)
				{
					m_lblRemain.color = Color.red;
				}
				else
				{
					m_lblRemain.color = Color.green;
				}
			}
			else if (mainType == 7)
			{
				// Hero slots use m_quality as the colour and leave the remain label, the effect
				// sprite and m_curLevel untouched.
				HeroDesc data = DataManager.Instance.HeroDesContainer.GetData(itemId);
				m_obj.SetActive(value: true);
				m_sprGem.gameObject.SetActive(value: true);
				m_curColor = data.m_quality;
				m_curName = data.m_name;
				m_curItemType = ItemType.Hero;
				UIHelper.SetHeroHeadSprite(m_sprGem, data.m_resCode);
				m_objSoulTip.SetActive(value: false);
				UIHelper.GetHeroBgIcon(m_curColor);
				m_sprRank.spriteName = UIHelper.GetQualityIcon(m_curColor);
				m_lblName.text = m_curName;
				m_lblName.color = UIHelper.GetQualityColor(m_curColor);
			}
		}

		/// <summary>
		/// Copies the slot's current gem sprite name, frame and effect onto the Spr_GemTemp child
		/// and plays its Animation, so UpdateData must have filled the slot first. The icon setter
		/// follows the stored type: equipment; soul shown as a hero head with the soul tip unless
		/// the id is 1; item otherwise.
		/// </summary>
		public void InitAniObj(int compoundNum)
		{
			UISprite child = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp");
			UISprite rankSprite = UIHelper.GetChild<UISprite>(child.gameObject, "Spr_Rank");
			UISprite effectSprite = UIHelper.GetChild<UISprite>(child.gameObject, "sprEffect");
			GameObject soulTip = UIHelper.GetChild(child.gameObject, "Spr_SoulTip");
			soulTip.SetActive(value: false);
			UILabel numLabel = UIHelper.GetChild<UILabel>(child.gameObject, "Lbl_Num");
			if (m_curMainType == 1)
			{
				UIHelper.SetEquipIcon(child, m_sprGem.spriteName);
			}
			else if (m_curItemType == ItemType.Soul && m_curItemId != 1)
			{
				soulTip.SetActive(value: true);
				UIHelper.SetHeroHeadSprite(child, m_sprGem.spriteName);
			}
			else
			{
				UIHelper.SetItemIcon(child, m_sprGem.spriteName);
			}
			// The count badge shows only for more than one fusion: hidden for 1, "3" for 3.
			numLabel.gameObject.SetActive(compoundNum > 1);
			numLabel.text = compoundNum.ToString();
			rankSprite.spriteName = m_sprRank.spriteName;
			UIHelper.SetItemEffect(effectSprite, m_curColor);
			child.gameObject.SetActive(value: true);
			Animation anim = child.transform.GetComponent<Animation>();
			anim.Play();
		}

		public void HideAniObj()
		{
			UISprite child = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp");
			child.gameObject.SetActive(value: false);
			Animation anim = child.transform.GetComponent<Animation>();
			// Rewind puts the animation back at its start, so the next Play runs from the
			// beginning.
			anim.Rewind();
		}

		/// <summary>
		/// Failure counterpart of InitAniObj on Spr_GemTemp2, with the count badge always hidden.
		/// One second later a timer shows the "FusionItemFail" float view, in addition to the one
		/// PlayAnimation shows right away.
		/// </summary>
		public void InitFailAniObj(int compoundNum)
		{
			UISprite child = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp2");
			UISprite rankSprite = UIHelper.GetChild<UISprite>(child.gameObject, "Spr_Rank");
			UISprite effectSprite = UIHelper.GetChild<UISprite>(child.gameObject, "sprEffect");
			GameObject soulTip = UIHelper.GetChild(child.gameObject, "Spr_SoulTip");
			UILabel numLabel = UIHelper.GetChild<UILabel>(child.gameObject, "Lbl_Num");
			soulTip.SetActive(value: false);
			if (m_curMainType == 1)
			{
				UIHelper.SetEquipIcon(child, m_sprGem.spriteName);
			}
			else if (m_curItemType == ItemType.Soul && m_curItemId != 1)
			{
				soulTip.SetActive(value: true);
				UIHelper.SetHeroHeadSprite(child, m_sprGem.spriteName);
			}
			else
			{
				UIHelper.SetItemIcon(child, m_sprGem.spriteName);
			}
			rankSprite.spriteName = m_sprRank.spriteName;
			UIHelper.SetItemEffect(effectSprite, m_curColor);
			child.gameObject.SetActive(value: true);
			numLabel.gameObject.SetActive(value: false);
			numLabel.text = compoundNum.ToString();
			Animation anim = child.transform.GetComponent<Animation>();
			anim.Play();
			TimerManager.Instance.AddTimer("ShowFusionItemFail", 1f, ShowFusionItemFail);
		}

		private void ShowFusionItemFail()
		{
			GUIManager.Instance.ShowFloatView("FusionItemFail");
		}

		public void HideFailAniObj()
		{
			UISprite child = UIHelper.GetChild<UISprite>(m_obj, "Spr_GemTemp2");
			child.gameObject.SetActive(value: false);
			Animation anim = child.transform.GetComponent<Animation>();
			anim.Rewind();
		}

		public void ShowWgt()
		{
			m_obj.SetActive(value: true);
		}

		public void HideWgt()
		{
			m_obj.SetActive(value: false);
		}

		public void HideResult()
		{
			m_sprGem.gameObject.SetActive(value: false);
		}

		/// <summary>
		/// Sets the id to 0, which OnBtnItemClick treats as an empty slot; the type, colour and
		/// name fields keep their values.
		/// </summary>
		public void Reset()
		{
			m_curItemId = 0;
			m_curLevel = 0;
			m_lblName.text = string.Empty;
			m_sprGem.gameObject.SetActive(value: false);
			m_objEffect.SetActive(value: false);
		}

		/// <summary>
		/// Clears only the two labels; the icon and frame stay visible.
		/// </summary>
		public void TemporarilyHide()
		{
			m_lblRemain.text = string.Empty;
			m_lblName.text = string.Empty;
		}

		/// <summary>
		/// Chooses the tip view from the stored type: equipment, hero, or item for every other
		/// type.
		/// </summary>
		private void OnBtnItemClick()
		{
			if (m_curItemId == 0)
			{
				GUIManager.Instance.ShowPopView("PleaseSelectFusionMaterial");
			}
			else if (m_curItemType != ItemType.Equip)
			{
				if (m_curItemType == ItemType.Hero)
				{
					UIHelper.ShowTipByTipType(m_curItemId, TipType.WuJiang);
				}
				else
				{
					UIHelper.ShowTipByTipType(m_curItemId, TipType.Item);
				}
			}
			else
			{
				UIHelper.ShowTipByTipType(m_curItemId, TipType.EquiptTemp);
			}
		}
	}

	private GameObject m_wgt;

	/// <summary>
	/// Keyed by the slot objects in m_objMat, so every lookup goes through that array in order 1 to
	/// 5.
	/// </summary>
	private Dictionary<GameObject, SpecMatTargetItem> m_matList;

	private SpecMatTargetItem m_matResult;

	private GameObject m_objResult;

	private UILabel m_lblCost;

	private UISprite m_sprCoin;

	private UIButton m_btnCompound;

	private UIButton m_btnAllCompound;

	private bool m_bEnableOp;

	private int m_nNeedMoney;

	private int m_nTargetMat;

	private int m_nEnableFusionNum;

	/// <summary>
	/// Slot objects named "1" to "5"; index i holds the recipe's i-th material.
	/// </summary>
	private GameObject[] m_objMat = new GameObject[5];

	/// <summary>
	/// X positions for each material count, indexed by slot; every row shares the y value
	/// m_nMatPosY.
	/// </summary>
	private int[] m_nTwoMatPosX = new int[2]
	{
		-140,
		140
	};

	private int[] m_nThreeMatPosX = new int[3]
	{
		-140,
		0,
		140
	};

	private int[] m_nFourMatPosX = new int[4]
	{
		-180,
		-60,
		60,
		180
	};

	private int[] m_nFiveMatPosX = new int[5]
	{
		-190,
		-95,
		0,
		95,
		190
	};

	private int m_nMatPosY = -90;

	/// <summary>
	/// X for a lone material; it is not assigned here, so it stays 0, the same x as the middle of
	/// the three- and five-slot rows.
	/// </summary>
	private int m_nOneMatPosX;

	/// <summary>
	/// One arrow per material count; only Arrow_N is shown for N materials.
	/// </summary>
	private GameObject[] m_objArrow = new GameObject[5];

	private bool m_bIfSucceed;

	/// <summary>
	/// Set by the two send paths and read later in PlayAnimation to choose a count of 1 or
	/// m_nEnableFusionNum.
	/// </summary>
	private bool m_bIfCompoundAll;

	private FusionDesc m_curDesc;

	public SpecMaterilTarget(GameObject obj)
	{
		m_wgt = obj;
		WidgetInit();
	}

	private void WidgetInit()
	{
		m_matList = new Dictionary<GameObject, SpecMatTargetItem>();
		for (int i = 0; i < 5; i++)
		{
			m_objMat[i] = UIHelper.GetChild(m_wgt, (i + 1).ToString());
			SpecMatTargetItem matItem = new SpecMatTargetItem(m_objMat[i]);
			m_matList[m_objMat[i]] = matItem;
			m_objArrow[i] = UIHelper.GetChild(m_wgt, "Target/Arrow/Arrow_" + (i + 1));
		}
		m_objResult = UIHelper.GetChild(m_wgt, "Target");
		m_matResult = new SpecMatTargetItem(m_objResult);
		m_lblCost = UIHelper.GetChild<UILabel>(m_wgt, "Lbl_Cost");
		m_sprCoin = UIHelper.GetChild<UISprite>(m_wgt, "Lbl_Cost/Spr_Coin");
		m_btnCompound = UIHelper.GetChild<UIButton>(m_wgt, "Btn_StartCompound");
		EventDelegate.Add(m_btnCompound.onClick, OnBtnCompoundClick);
		m_btnAllCompound = UIHelper.GetChild<UIButton>(m_wgt, "Btn_AllCompound");
		EventDelegate.Add(m_btnAllCompound.onClick, OnBtnAllCompoundClick);
	}

	/// <summary>
	/// Returns the panel to its empty state. Four blank slots sit in the four-slot row with
	/// Arrow_4, and the fifth slot is hidden. Cost is 0, and both buttons are shown but dimmed
	/// because m_bEnableOp is false.
	/// </summary>
	public void Init()
	{
		m_matResult.Reset();
		for (int i = 0; i < 5; i++)
		{
			m_matList[m_objMat[i]].Reset();
			if (i < 4)
			{
				m_objMat[i].transform.localPosition = new Vector3(m_nFourMatPosX[i], m_nMatPosY);
				m_matList[m_objMat[i]].ShowWgt();
			}
			else
			{
				m_matList[m_objMat[i]].HideWgt();
			}
			m_objArrow[i].SetActive(i == 3);
		}
		m_nNeedMoney = 0;
		m_nEnableFusionNum = 0;
		m_lblCost.gameObject.SetActive(value: true);
		m_lblCost.text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("Cost"), 0);
		m_sprCoin.gameObject.SetActive(value: true);
		m_sprCoin.UpdateAnchors();
		m_nTargetMat = 0;
		m_bEnableOp = false;
		ChangeBtnState();
		m_btnCompound.gameObject.SetActive(value: true);
		m_btnAllCompound.gameObject.SetActive(value: true);
	}

	/// <summary>
	/// Must come before PlayAnimation, which reads the success flag stored here. The sound is
	/// delayed one second through a real-time timer.
	/// </summary>
	public void PlayEffect(bool ifSucceed)
	{
		m_bIfSucceed = ifSucceed;
		m_matResult.PlayEffect();
		TimerManager.Instance.AddRealTimer("PlaySound", 1f, PlaySound);
		m_lblCost.gameObject.SetActive(value: false);
		m_sprCoin.gameObject.SetActive(value: false);
	}

	private void PlaySound()
	{
		AudioManager.Instance.Play2DSound("Sound_130028");
	}

	public void PlayAnimation()
	{
		// Example: a compound-all of 3 fusions with m_num 2 reports 6 of the item in the success
		// text and shows "3" on the badge.
		int fusionCount = 1;
		if (m_bIfCompoundAll)
		{
			fusionCount = m_nEnableFusionNum;
		}
		if (m_bIfSucceed)
		{
			m_matResult.InitAniObj(fusionCount);
			int itemId = m_curDesc.m_itemId;
			int mainType = m_curDesc.m_mainType;
			int resultNum = m_curDesc.m_num * fusionCount;
			string nameAndNumByData = UIHelper.GetNameAndNumByData(mainType, itemId, resultNum);
			string content = $"{UIHelper.GetReplaceText("FusionItemSucceed")}{UIHelper.GetReplaceText("GongXiHuoDe", nameAndNumByData)}";
			GUIManager.Instance.ShowFloatView(content);
		}
		else
		{
			GUIManager.Instance.ShowFloatView("FusionItemFail");
			m_matResult.InitFailAniObj(fusionCount);
		}
		// Afterwards every material slot is hidden, and the result slot keeps only its animation
		// objects visible.
		foreach (SpecMatTargetItem matItem in m_matList.Values)
		{
			matItem.HideWgt();
		}
		m_matResult.HideResult();
		m_matResult.TemporarilyHide();
	}

	public void HideAnimtion()
	{
		m_matResult.HideAniObj();
		m_matResult.HideFailAniObj();
	}

	/// <summary>
	/// Loads the recipe for kindId and itemId into m_curDesc for PlayAnimation. The recipe id
	/// stored in m_nTargetMat is what the fusion request sends.
	/// </summary>
	public void ShowTargetData(int kindId, int itemId)
	{
		FusionDesc data = DataManager.Instance.FusionDescContainer.GetData(kindId, itemId);
		m_curDesc = data;
		m_nTargetMat = data.m_id;
		m_nNeedMoney = data.m_materialCoin;
		if (GamePlayer.Instance.Coin < m_nNeedMoney)
		{
			m_lblCost.color = Color.red;
		}
		else
		{
			m_lblCost.color = Color.white;
		}
		m_lblCost.text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("Cost"), data.m_materialCoin);
		m_sprCoin.gameObject.SetActive(value: true);
		m_sprCoin.UpdateAnchors();
		int materialCount = data.m_material.Length;
		List<int> idList = new List<int>();
		List<int> typeList = new List<int>();
		List<int> numList = new List<int>();
		m_bEnableOp = true;
		int ownedCount = 0;
		// Each material string holds id, type and needed count at XmlHelper indexes 0, 1 and 2.
		// Type 1 counts equipment; any other type counts items.
		for (int i = 0; i < data.m_material.Length; i++)
		{
			int materialId = XmlHelper.GetIntValue(data.m_material[i]);
			int materialType = XmlHelper.GetIntValue(data.m_material[i], 1);
			int needNum = XmlHelper.GetIntValue(data.m_material[i], 2);
			int batchCount = 0;
			if (materialType == 1)
			{
				ownedCount = GamePlayer.Instance.GetEquipManager().GetEquipCount(materialId);
			}
			else
			{
				ownedCount = GamePlayer.Instance.GetItemManager().GetItemCount(materialId);
			}
			// Integer division gives the whole batches this material allows, so needNum must not
			// be zero. Example: 7 owned of 2 needed gives 3.
			batchCount = ownedCount / needNum;
			if (ownedCount < needNum)
			{
				m_bEnableOp = false;
			}
			// m_nEnableFusionNum ends as the smallest batch count, e.g. batches 3 and 5 give 3,
			// and any short material clears m_bEnableOp. With no materials the loop is skipped,
			// leaving m_bEnableOp true and the count from the previous call.
			if (i == 0)
			{
				m_nEnableFusionNum = batchCount;
			}
			else if (batchCount < m_nEnableFusionNum)
			{
				m_nEnableFusionNum = batchCount;
			}
			idList.Add(materialId);
			typeList.Add(materialType);
			numList.Add(needNum);
		}
		// When there is a cost, the count is capped by affordable fusions: 250 coin at 100 each
		// caps 3 to 2.
		if (m_nNeedMoney > 0 && m_nEnableFusionNum > (int)(GamePlayer.Instance.Coin / m_nNeedMoney))
		{
			m_nEnableFusionNum = (int)(GamePlayer.Instance.Coin / m_nNeedMoney);
		}
		int mainType = data.m_mainType;
		int resultNum = data.m_num;
		// The result slot gets bResult true and the recipe's output count, so its name shows "xN"
		// above 1 and its label compares owned to that count.
		m_matResult.UpdateData(itemId, mainType, bResult: true, resultNum);
		ShowSacrificeMaterial(materialCount, idList, typeList, numList);
		ChangeBtnState();
	}

	/// <summary>
	/// Only tints the buttons; they stay clickable, and the click handlers check m_bEnableOp again.
	/// </summary>
	private void ChangeBtnState()
	{
		if (!m_bEnableOp)
		{
			UIHelper.SetButtonColor(m_btnCompound, Color.black);
			UIHelper.SetButtonColor(m_btnAllCompound, Color.black);
		}
		else
		{
			UIHelper.SetButtonColor(m_btnCompound, Color.white);
			UIHelper.SetButtonColor(m_btnAllCompound, Color.white);
		}
	}

	private void OnBtnCompoundClick()
	{
		if (m_bEnableOp)
		{
			// Coin is checked for a single fusion. When that version feature is on, the confirm
			// popup calls EnsureMaterialCost only if the player confirms.
			if (GamePlayer.Instance.Coin < m_nNeedMoney)
			{
				GUIManager.Instance.ShowPopView("NoEnoughCoin");
				return;
			}
			if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostMaterial))
			{
				GUIManager.Instance.ShowPopView(POP_TYPE.Materail, "Synthesis", EnsureMaterialCost);
			}
			else
			{
				EnsureMaterialCost();
			}
		}
		else
		{
			GUIManager.Instance.ShowPopView("MaterialNotEnough");
		}
	}

	/// <summary>
	/// The params object[] signature lets this serve as the popup callback. Clearing the
	/// compound-all flag makes PlayAnimation use a count of 1. Both buttons stay hidden until Init
	/// shows them again.
	/// </summary>
	private void EnsureMaterialCost(params object[] args)
	{
		AudioManager.Instance.Play2DSound("Sound_130027");
		m_bIfCompoundAll = false;
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendItemFusion(m_nTargetMat, 1);
		foreach (SpecMatTargetItem matItem in m_matList.Values)
		{
			matItem.TemporarilyHide();
		}
		m_btnCompound.gameObject.SetActive(value: false);
		m_btnAllCompound.gameObject.SetActive(value: false);
	}

	private void OnBtnAllCompoundClick()
	{
		if (m_bEnableOp)
		{
			// This can be 0 while m_bEnableOp is true, when the coin covers less than one fusion.
			if (m_nEnableFusionNum == 0)
			{
				GUIManager.Instance.ShowPopView("MaterialNotEnough");
				return;
			}
			if (GamePlayer.Instance.Coin < m_nNeedMoney)
			{
				GUIManager.Instance.ShowPopView("NoEnoughCoin");
				return;
			}
			AudioManager.Instance.Play2DSound("Sound_130027");
			// Popup arguments are total cost, fusion count, hex colour of the result's quality and
			// the result name; 2 fusions at 100 coin give 200. The sound plays before the player
			// confirms.
			object[] popupArgs = new object[4]
			{
				m_nEnableFusionNum * m_nNeedMoney,
				m_nEnableFusionNum,
				GetTargetDescColor(m_matResult.m_curColor),
				m_matResult.m_curName
			};
			CommonObjectDelegate view = ConfirmAllCompound;
			GUIManager.Instance.ShowPopView("CostSomeMoneyToCompoundAll", view, popupArgs, popupArgs[0], popupArgs[1], popupArgs[2], popupArgs[3]);
		}
		else
		{
			GUIManager.Instance.ShowPopView("MaterialNotEnough");
		}
	}

	/// <summary>
	/// Maps qualities 1 to 4 to six-digit hex colour strings for the popup text; any other quality
	/// gives FFFFFF.
	/// </summary>
	private string GetTargetDescColor(int quality)
	{
		string result = "FFFFFF";
		if (quality == 1)
		{
			result = "64ff00";
		}
		else if (quality == 2)
		{
			result = "00ffff";
		}
		else if (quality == 3)
		{
			result = "ff00ff";
		}
		else if (quality == 4)
		{
			result = "ff6400";
		}
		return result;
	}

	/// <summary>
	/// Sends the maximum as last computed by ShowTargetData; it is not recomputed here.
	/// </summary>
	private void ConfirmAllCompound(params object[] args)
	{
		m_bIfCompoundAll = true;
		NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendItemFusion(m_nTargetMat, m_nEnableFusionNum);
		foreach (SpecMatTargetItem matItem in m_matList.Values)
		{
			matItem.TemporarilyHide();
		}
		m_btnCompound.gameObject.SetActive(value: false);
		m_btnAllCompound.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// Lays out count material slots using the position row for that count, and resets and hides
	/// the rest. idList, typeList and numList need at least count entries. A count outside 1 to 5
	/// hides every arrow, logs a warning and leaves the slots as they were.
	/// </summary>
	private void ShowSacrificeMaterial(int count, List<int> idList, List<int> typeList, List<int> numList)
	{
		for (int i = 0; i < 5; i++)
		{
			if (i + 1 == count)
			{
				m_objArrow[i].SetActive(value: true);
			}
			else
			{
				m_objArrow[i].SetActive(value: false);
			}
		}
		if (count == 1)
		{
			for (int j = 0; j < 5; j++)
			{
				if (j < count)
				{
					m_matList[m_objMat[j]].ShowWgt();
					m_matList[m_objMat[j]].UpdateData(idList[j], typeList[j], bResult: false, numList[j]);
					m_objMat[j].transform.localPosition = new Vector3(m_nOneMatPosX, m_nMatPosY);
				}
				else
				{
					m_matList[m_objMat[j]].Reset();
					m_matList[m_objMat[j]].HideWgt();
				}
			}
			return;
		}
		if (count == 2)
		{
			for (int k = 0; k < 5; k++)
			{
				if (k < count)
				{
					m_matList[m_objMat[k]].ShowWgt();
					m_matList[m_objMat[k]].UpdateData(idList[k], typeList[k], bResult: false, numList[k]);
					m_objMat[k].transform.localPosition = new Vector3(m_nTwoMatPosX[k], m_nMatPosY);
				}
				else
				{
					m_matList[m_objMat[k]].Reset();
					m_matList[m_objMat[k]].HideWgt();
				}
			}
			return;
		}
		if (count == 3)
		{
			for (int l = 0; l < 5; l++)
			{
				if (l < count)
				{
					m_matList[m_objMat[l]].ShowWgt();
					m_matList[m_objMat[l]].UpdateData(idList[l], typeList[l], bResult: false, numList[l]);
					m_objMat[l].transform.localPosition = new Vector3(m_nThreeMatPosX[l], m_nMatPosY);
				}
				else
				{
					m_matList[m_objMat[l]].Reset();
					m_matList[m_objMat[l]].HideWgt();
				}
			}
			return;
		}
		if (count == 4)
		{
			for (int m = 0; m < 5; m++)
			{
				if (m < count)
				{
					m_matList[m_objMat[m]].ShowWgt();
					m_matList[m_objMat[m]].UpdateData(idList[m], typeList[m], bResult: false, numList[m]);
					m_objMat[m].transform.localPosition = new Vector3(m_nFourMatPosX[m], m_nMatPosY);
				}
				else
				{
					m_matList[m_objMat[m]].Reset();
					m_matList[m_objMat[m]].HideWgt();
				}
			}
			return;
		}
		if (count == 5)
		{
			for (int n = 0; n < 5; n++)
			{
				m_matList[m_objMat[n]].ShowWgt();
				m_matList[m_objMat[n]].UpdateData(idList[n], typeList[n], bResult: false, numList[n]);
				m_objMat[n].transform.localPosition = new Vector3(m_nFiveMatPosX[n], m_nMatPosY);
			}
			return;
		}
		Debuger.LogWarning("The scarificeNum is false   " + count);
	}
}
