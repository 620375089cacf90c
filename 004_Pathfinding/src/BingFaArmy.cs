/*
 * Fills an army card: the texture, picture and coloured name for the current rank, up to four
 * phase rows, a next-rank hint, and five pairs of rank effects keyed 1 to 5. SetData looks up the
 * rank's table entry and colours each phase row by whether the current rank has reached it. It
 * then lights the effect pair matching the rank. ShowEffectRank and HideEffects switch those pairs
 * without touching anything else.
 */
using System.Collections.Generic;
using UnityEngine;

public class BingFaArmy
{
	public BingFaArmy(GameObject go)
	{
		m_GameObject = go;
		m_LblList = new List<UILabel>();
		m_SpList = new List<UISprite>();
		m_ArmyTex = UIHelper.GetChild<UITexture>(go, "armyIcon");
		m_LblPhaseDesc = UIHelper.GetChild<UILabel>(go, "lblDesc");
		m_LblName = UIHelper.GetChild<UILabel>(go, "lblName");
		m_SpArmy = UIHelper.GetChild<UISprite>(go, "armyPic");
		for (int i = 0; i < 4; i++)
		{
			m_LblList.Add(UIHelper.GetChild<UILabel>(go, "phaseGrid/phase" + (i + 1) + "/Label"));
			m_SpList.Add(UIHelper.GetChild<UISprite>(go, "phaseGrid/phase" + (i + 1) + "/Sprite"));
		}
		// Phase widgets sit in lists indexed 0..3, while the effect objects are keyed by rank
		// 1..5, so a rank can be used directly as a key.
		for (int j = 0; j < 5; j++)
		{
			m_BackEffectDic.Add(j + 1, UIHelper.GetChild(go, "effect_bingfa_back_" + (j + 1)));
			m_BehandEffectDic.Add(j + 1, UIHelper.GetChild(go, "effect_bingfa_behand_" + (j + 1)));
		}
	}

	public void SetData(EBingFaArmyType type, int rank)
	{
		// The hint is cleared here. SetNextRankDesc is what fills it again.
		m_LblPhaseDesc.text = string.Empty;
		m_BaseData = DataManager.Instance.StrategicsAdvancedContainer.GetCurrentRankData(type, rank);
		if (m_BaseData != null)
		{
			m_ArmyTex.mainTexture = ResourcesManager.Instance.LoadUITexture("bingfa_" + m_BaseData.m_rank);
			m_LblName.text = m_BaseData.m_rankName;
		}
		// When the rank has no entry, only the effects are updated, so the texture and name keep
		// their previous values.
		if (m_BaseData == null)
		{
			ShowEffectRank(rank);
			return;
		}
		// These lines dereference m_BaseData only after the null check above has returned early
		// for a missing rank entry.
		m_SpArmy.spriteName = m_BaseData.m_pictureName;
		// The quality colour index is rank minus one, e.g. rank 3 uses colour 2.
		m_LblName.color = UIHelper.GetQualityColor(m_BaseData.m_rank - 1);
		List<StrategicAdvancedDesc> phaseListRange = DataManager.Instance.StrategicsAdvancedContainer.GetPhaseListRange(type, m_BaseData.m_rank);
		// Each phase entry writes m_LblList[i] and m_SpList[i], so the phase list must hold at
		// most four entries. Rows past its count keep their earlier content.
		for (int i = 0; i < phaseListRange.Count; i++)
		{
			m_LblList[i].color = UIHelper.GetQualityColor(phaseListRange[i].m_rank - 1);
			m_SpList[i].color = Color.white;
			m_LblList[i].text = phaseListRange[i].m_name + UIHelper.GetAttrSpecialStr(phaseListRange[i].m_attr);
			// Phases above the current rank are shown with a gray label and a black icon. Reached
			// phases keep their quality colour and a white icon.
			if (m_BaseData.m_rank < phaseListRange[i].m_rank)
			{
				m_LblList[i].color = Color.gray;
				m_SpList[i].color = Color.black;
			}
		}
		ShowEffectRank(rank);
	}

	/// <summary>
	/// Turns on both effects of the pair whose key equals rank and turns off every other pair. A
	/// rank outside 1..5 turns all of them off.
	/// </summary>
	public void ShowEffectRank(int rank)
	{
		List<int> list = new List<int>(m_BackEffectDic.Keys);
		for (int i = 0; i < list.Count; i++)
		{
			int key = list[i];
			if (list[i] == rank)
			{
				m_BehandEffectDic[key].SetActive(true);
				m_BackEffectDic[key].SetActive(true);
			}
			else
			{
				m_BehandEffectDic[key].SetActive(false);
				m_BackEffectDic[key].SetActive(false);
			}
		}
	}

	public void HideEffects()
	{
		using (Dictionary<int, GameObject>.KeyCollection.Enumerator enumerator = m_BehandEffectDic.Keys.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				int key = enumerator.Current;
				m_BehandEffectDic[key].SetActive(false);
				m_BackEffectDic[key].SetActive(false);
			}
		}
	}

	public void SetNextRankDesc(EBingFaArmyType type, int nextRank)
	{
		// Past the army's maximum rank the hint is cleared. Otherwise BingFaNextRank is filled
		// with the level required to reach nextRank.
		if (nextRank <= DataManager.Instance.StrategicsAdvancedContainer.GetArmyMaxRank(type))
		{
			// Reads the condition of nextRank, so a rank missing from the table still shows one.
			int currentRankUpLevel = DataManager.Instance.StrategicsAdvancedContainer.GetCurrentRankUpLevel(type, nextRank);
			m_LblPhaseDesc.text = UIHelper.GetReplaceText("BingFaNextRank", new object[]
			{
				currentRankUpLevel
			});
		}
		else
		{
			m_LblPhaseDesc.text = string.Empty;
		}
	}

	public GameObject m_GameObject;

	private UITexture m_ArmyTex;

	private UILabel m_LblPhaseDesc;

	private UILabel m_LblName;

	private UISprite m_SpArmy;

	private List<UILabel> m_LblList;

	private List<UISprite> m_SpList;

	public StrategicAdvancedDesc m_BaseData;

	public Dictionary<int, GameObject> m_BackEffectDic = new Dictionary<int, GameObject>();

	public Dictionary<int, GameObject> m_BehandEffectDic = new Dictionary<int, GameObject>();
}
