/*
 * Defines an attackable tower that blocks pathfinding with a small navmesh cut and a capsule
 * collider, and that swaps between an intact and a ruined child model. CreatModel clones the scene
 * template and shows only child 1. Each HPChange flashes the rim effect before the base health
 * logic runs, and OnDeathInit shows child 2 and disables the cut and collider.
 */
using UnityEngine;
using Pathfinding;

public class BTower : BItem
{
	public NavmeshCut m_kCut;
	public CapsuleCollider m_kCollider;
	public BItemTowerBehave m_kBehave;
	GameObject m_state1;
    GameObject m_state2;
	private RimLightEffect m_RimEffect;

	public BTower()
		: base()
	{
	}

	public override void Initialize(MiliDesc kDef, ESide eMySide)
	{
		base.Initialize(kDef, eMySide);
		m_fUIOffset = Vector3.up * 5.0f;
		m_kCut = GetObj().AddComponent<NavmeshCut>();
		m_kCut.type = NavmeshCut.MeshType.Rectangle;
		// A 4 by 4 cut surrounds a capsule of radius 1.5 (3 across), and both are centred 2.3 up.
		m_kCut.rectangleSize = new Vector2(4.0f, 4.0f);
		m_kCut.height = 6.0f;
		m_kCut.center = new Vector3(0.0f, 2.3f, 0.0f);
		m_kCollider = GetObj().AddComponent<CapsuleCollider>();
		m_kCollider.radius = 1.5f;
		m_kCollider.height = 4.5f;
		m_kCollider.center = new Vector3(0.0f, 2.3f, 0.0f);

		m_kBehave = GetObj().AddComponent<BItemTowerBehave>();
		m_kBehave.owner = this;
		CanBeAttack = true;
		m_RimEffect = GetObj().AddComponent<RimLightEffect>();
		m_RimEffect.SetMat(m_state1);
	}

	public override float HPChange(MiliBase kcaster, float fHpChange, EDamageText eDamageText)
	{
		// The rim flash runs on every call, including heals and hits after death.
		m_RimEffect.ToRim();
		return base.HPChange(kcaster, fHpChange, eDamageText);
	}

    public override void OnDeathInit()
    {
		base.OnDeathInit();
        m_kCut.enabled = false;
        m_kCollider.enabled = false;
		m_state1.SetActive(false);
		m_state2.SetActive(true);
		CanBeAttack = false;
    }

	protected override GameObject CreatModel(string strModel)
	{
		GameObject rootObj = GameObject.Instantiate(GameObject.Find("MobaBuilding/" + strModel).gameObject) as GameObject;

		m_state1 = rootObj.transform.Find("1").gameObject;
		m_state1.transform.localPosition = Vector3.zero;
		m_state2 = rootObj.transform.Find("2").gameObject;
		m_state2.transform.localPosition = Vector3.zero;
		m_state2.SetActive(false);

		return rootObj;
	}
}
