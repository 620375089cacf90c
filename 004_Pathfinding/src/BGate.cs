/*
 * Defines an attackable gate building that blocks pathfinding with a navmesh cut and a box
 * collider, and that shows damage through four child models. CreatModel clones a scene template
 * and finds children 1 to 4, of which only child 1 starts active. HPChange swaps to child 2 or 3
 * as health drops, and OnDeathInit shows child 4 and turns off the cut and collider so units can
 * pass.
 */
using UnityEngine;
using Pathfinding;
public class BGate : BItem
{
	public NavmeshCut m_kCut;
	public BoxCollider m_kcollider;
	public BItemGateBehave m_kBehave;
	public GameObject m_state1;
	public GameObject m_state2;
	public GameObject m_state3;
	public GameObject m_state4;
	private RimLightEffect m_RimEffect;

	public BGate()
		: base()
	{
	}

	public override void Initialize(MiliDesc kDef, ESide eMySide)
	{
		base.Initialize(kDef, eMySide);
		m_fboundRadios = 3.0f;
		m_fUIOffset = Vector3.up * 8.0f;
		m_kCut = GetObj().AddComponent<NavmeshCut>();
		m_kCut.type = NavmeshCut.MeshType.Rectangle;
		// The cut and the collider are both 40 wide and centred 2.3 up, but the cut is 6 deep
		// while the collider is 3 deep.
		m_kCut.rectangleSize = new Vector2(40, 6);
		m_kCut.height = 6.0f;
		m_kCut.center = new Vector3(0.0f, 2.3f, 0.0f);

		m_kcollider = GetObj().AddComponent<BoxCollider>();
		m_kcollider.size = new Vector3(40f, 4.5f, 3);
		m_kcollider.center = new Vector3(0.0f, 2.3f, 0.0f);

		m_kBehave = GetObj().AddComponent<BItemGateBehave>();
		m_kBehave.owner = this;
		CanBeAttack = true;
		m_RimEffect = GetObj().AddComponent<RimLightEffect>();
		m_RimEffect.SetMat(m_state1);
	}

	protected override GameObject CreatModel(string strModel)
	{
		GameObject rootObj = GameObject.Instantiate(GameObject.Find("MobaBuilding/" + strModel).gameObject) as GameObject;

		m_state1 = rootObj.transform.Find("1").gameObject;
		m_state1.transform.localPosition = Vector3.zero;
		m_state2 = rootObj.transform.Find("2").gameObject;
		m_state2.transform.localPosition = Vector3.zero;
		m_state2.SetActive(false);
		m_state3 = rootObj.transform.Find("3").gameObject;
		m_state3.transform.localPosition = Vector3.zero;
		m_state3.SetActive(false);
		m_state4 = rootObj.transform.Find("4").gameObject;
		m_state4.transform.localPosition = Vector3.zero;
		m_state4.SetActive(false);

		return rootObj;
	}

	public override float HPChange(MiliBase kcaster, float fHpChange, EDamageText eDamageText)
	{
		float fHpChanged = base.HPChange(kcaster, fHpChange, eDamageText);
		if (!IsDead())
		{
			// The health ratio picks the model. For example, 600 of 1000 (0.6) shows state 2, 500
			// or less shows state 3, and full health leaves the current model unchanged.
			if (GetMiliData().fHP / GetHpInit() > 0.5f && GetMiliData().fHP / GetHpInit() < 1)
			{
				m_state1.SetActive(false);
				m_state2.SetActive(true);
				m_state3.SetActive(false);
				m_state4.SetActive(false);
				m_RimEffect.SetMat(m_state2);
			}
			else if (GetMiliData().fHP / GetHpInit() <= 0.5f)
			{
				m_state1.SetActive(false);
				m_state2.SetActive(false);
				m_state3.SetActive(true);
				m_state4.SetActive(false);
				m_RimEffect.SetMat(m_state3);
			}
			m_RimEffect.ToRim();
		}
		return fHpChanged;
	}

	public void ToRim()
	{
		m_RimEffect.ToRim();
	}

	public override void OnDeathInit()
	{
		base.OnDeathInit();
		m_kCut.enabled = false;
		m_kcollider.enabled = false;
		m_state1.SetActive(false);
		m_state2.SetActive(false);
		m_state3.SetActive(false);
		m_state4.SetActive(true);
		CanBeAttack = false;
	}

	/// <summary>
	/// This empty override means nothing is hidden here on death.
	/// </summary>
	public override void OnDeathHide()
	{
	}

}
