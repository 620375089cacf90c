/*
 * Drives one attribute row: a name, a level, attribute text, an experience slider with a progress
 * label, and a floating "+N" gain label. SetData draws a model snapshot with no animation and
 * records its level, experience and the army rank as a baseline. Each later RefreshData compares
 * the new model with that baseline to animate the slider and show the gain, then moves the
 * baseline forward. SetData must therefore run before the first RefreshData.
 */
using System;
using UnityEngine;

public class AttrObj
{
	public AttrObj(GameObject go, EBingFaAttrType type)
	{
		m_GameObject = go;
		m_Type = type;
		m_lblName = UIHelper.GetChild<UILabel>(go, "lblName");
		m_Slider = UIHelper.GetChild<UISlider>(go, "slider");
		m_LblLv = UIHelper.GetChild<UILabel>(go, "lblLv");
		m_LblAttr = UIHelper.GetChild<UILabel>(go, "lblAttr");
		m_LblProgress = UIHelper.GetChild<UILabel>(go, "slider/lblSlider");
		m_LblExpFeedBack = UIHelper.GetChild<UILabel>(go, "lblFeedBack");
	}

	public EBingFaAttrType Type
	{
		get
		{
			return m_Type;
		}
	}

	/// <summary>
	/// Records level, experience and army rank as the baseline that RefreshData diffs against, and
	/// draws the row without any tween.
	/// </summary>
	public void SetData(BingFaArmyAttrModel attrModel, BingFaArmyModel armyData)
	{
		m_ModelArmy = armyData;
		lastArmyLv = m_ModelArmy.GetCurrentRank();
		m_ModelData = attrModel;
		lv = attrModel.m_DescData.m_lvl;
		exp = attrModel.GetExp();
		m_LblLv.text = "Lv." + attrModel.m_DescData.m_lvl;
		// Removes tweens left on the gain label by an earlier RefreshData and hides the label
		// (alpha 0), so a fresh SetData never shows a stale popup.
		if (m_LblExpFeedBack.GetComponent<TweenAlpha>() != null)
		{
			UnityEngine.Object.Destroy(m_LblExpFeedBack.GetComponent<TweenAlpha>());
		}
		if (m_LblExpFeedBack.GetComponent<TweenPosition>() != null)
		{
			UnityEngine.Object.Destroy(m_LblExpFeedBack.GetComponent<TweenPosition>());
		}
		m_LblExpFeedBack.alpha = 0f;
		// At the table's maximum level the row shows "Max" and a full slider. Otherwise it shows
		// current/needed, e.g. 30/120 with the slider at 0.25.
		if (lv == DataManager.Instance.StrategicsContainer.GetMaxLv(attrModel.m_DescData.m_id))
		{
			m_LblProgress.text = "Max";
			m_Slider.value = 1f;
		}
		else
		{
			m_LblProgress.text = m_ModelData.GetExp() + "/" + m_ModelData.m_DescData.m_exp;
			m_Slider.value = (float)m_ModelData.GetExp() / (float)m_ModelData.m_DescData.m_exp;
		}
		m_lblName.text = m_ModelData.m_DescData.m_attrName;
		m_LblAttr.text = UIHelper.GetAttrSpecialStr(m_ModelData.m_DescData.m_attr);
	}

	public void RefreshData(BingFaArmyAttrModel attrModel, BingFaArmyModel armyData)
	{
		m_ModelArmy = armyData;
		m_ModelData = attrModel;
		int maxLv = DataManager.Instance.StrategicsContainer.GetMaxLv(attrModel.m_DescData.m_id);
		if (m_ModelData.m_DescData.m_lvl == maxLv)
		{
			m_LblProgress.text = "Max";
			m_Slider.value = 1f;
		}
		else
		{
			m_LblProgress.text = m_ModelData.GetExp() + "/" + m_ModelData.m_DescData.m_exp;
			// Animates only when level or experience moved since the last call. The last argument
			// is 1 when the level changed and 0 when only experience did.
			if (lv != m_ModelData.m_DescData.m_lvl || exp != m_ModelData.GetExp())
			{
				if (m_ModelData.m_DescData.m_lvl == maxLv)
				{
					TweenSliderExtend.Begin(m_Slider.gameObject, 0.5f, 1f, (m_ModelData.m_DescData.m_lvl != lv) ? 1 : 0);
				}
				else
				{
					TweenSliderExtend.Begin(m_Slider.gameObject, 0.5f, (float)m_ModelData.GetExp() / (float)m_ModelData.m_DescData.m_exp, (m_ModelData.m_DescData.m_lvl != lv) ? 1 : 0);
				}
			}
		}
		if (lv != m_ModelData.m_DescData.m_lvl || exp != m_ModelData.GetExp())
		{
			// The gain label jumps to full alpha, holds for one second, then fades over one second
			// while sliding from x 280 to 300, and a sound plays. It is skipped when the army rank
			// changed since the last call, so a rank-up refresh shows no popup.
			if (lastArmyLv == m_ModelArmy.GetCurrentRank())
			{
				if (m_LblExpFeedBack.GetComponent<TweenAlpha>() != null)
				{
					UnityEngine.Object.Destroy(m_LblExpFeedBack.GetComponent<TweenAlpha>());
				}
				TweenAlpha tweenAlpha = m_LblExpFeedBack.gameObject.AddComponent<TweenAlpha>();
				m_LblExpFeedBack.alpha = 1f;
				tweenAlpha.from = 1f;
				tweenAlpha.to = 0f;
				tweenAlpha.duration = 1f;
				tweenAlpha.delay = 1f;
				if (m_LblExpFeedBack.GetComponent<TweenPosition>() != null)
				{
					UnityEngine.Object.Destroy(m_LblExpFeedBack.GetComponent<TweenPosition>());
				}
				TweenPosition tweenPosition = m_LblExpFeedBack.gameObject.AddComponent<TweenPosition>();
				tweenPosition.from = new Vector3(280f, 0f, 0f);
				tweenPosition.to = new Vector3(300f, 0f, 0f);
				tweenPosition.duration = 0.5f;
				AudioManager.Instance.Play2DSound("Sound_130005");
			}
		}
		// The rank baseline moves forward on every call, even when no popup was shown.
		lastArmyLv = m_ModelArmy.GetCurrentRank();
		// Same level: the gain is the plain difference, so experience going from 40 to 65 shows
		// "+25".
		if (lv == m_ModelData.m_DescData.m_lvl && exp != m_ModelData.GetExp())
		{
			m_LblExpFeedBack.text = string.Format("+{0}", m_ModelData.GetExp() - exp);
		}
		else if (lv != m_ModelData.m_DescData.m_lvl)
		{
			// Level changed: the gain is what the old level still needed plus the new experience.
			// With lv 3, exp 40, GetUpExp 100 and new exp 15, the label shows "+75".
			int num = DataManager.Instance.StrategicsContainer.GetUpExp(m_ModelData.m_DescData.m_id, lv) - exp;
			num += m_ModelData.GetExp();
			m_LblExpFeedBack.text = string.Format("+{0}", num);
		}
		// Moves the baseline forward so the next RefreshData diffs against this state.
		lv = m_ModelData.m_DescData.m_lvl;
		exp = m_ModelData.GetExp();
		m_LblLv.text = "Lv." + m_ModelData.m_DescData.m_lvl;
		m_lblName.text = m_ModelData.m_DescData.m_attrName;
		m_LblAttr.text = UIHelper.GetAttrSpecialStr(m_ModelData.m_DescData.m_attr);
	}

	public GameObject m_GameObject;

	private EBingFaAttrType m_Type;

	private UILabel m_lblName;

	private UISlider m_Slider;

	private UILabel m_LblLv;

	private UILabel m_LblAttr;

	private UILabel m_LblProgress;

	private UILabel m_LblExpFeedBack;

	public BingFaArmyAttrModel m_ModelData;

	public BingFaArmyModel m_ModelArmy;

	private int lv;

	private int exp;

	private int lastArmyLv;
}
