/*
 * Drives one soldier of a preview army: Initialize places it, builds a state machine of unit
 * behaviours with idle as the default, and sizes its shadow. Afterwards FixedUpdate ticks the
 * machine, rescales the shadow by height, rerolls a small formation offset while the army moves,
 * and advances the arrow effect. Target position, velocity, facing direction and beat-back data
 * live here and are exposed through getters and setters. UpdateMove and UpdateRotation turn that
 * data into transform changes. Initialize must run before the first FixedUpdate, which reads the
 * army and the machine.
 */
using UnityEngine;
using System;

/// <summary>
/// 战斗单位类 包含部队ID
/// </summary>
public class PreviewUnit : MonoBehaviour
{
	//////////////////////////////////////////////////////data
	private int m_nIndex;						// 			单位在部队中的索引
	[SerializeField]
		protected FSMMachine m_kMachine;						// 			状态机
	protected GameObject m_kGameObject;						//
	protected Transform m_kTransform;						//			
	protected PreviewArmy m_kArmy;							//			部队
	protected Vector3 m_kTargetPos;			//			移动目的地
	protected float m_fBeBeatBackTime;		//			击退时间
	protected Vector3 m_kBeBeatBackPos;		//			击退目的地
	
	protected float m_fAnimSpeed;
	protected float m_fAttackAnimSpeed;
	protected float m_fMoveAnimSpeed;
	
	private Quaternion m_kQtRotation;		//			单位旋转
	private Vector3 m_kVel;					//			速度
	private Vector3 m_kDir;					//			方向

	private Vector3 m_kBeBeatBackDir;		//			击退方向
	private ArrowEffect m_kArrowEffect = null; //当前单位的火箭头特效
	/// <summary>
	/// Offset added by SetTargetPos; FixedUpdate rerolls it within ±0.8 on x and z, leaving y at
	/// zero.
	/// </summary>
	public Vector3 formationRandom = Vector3.zero;//阵型排布随机系数
	
	private MeshAnimation m_kMeshAnimation;
	
	private ShadowEffect kShadow;
	private float shadowSizeFactor;			//阴影的尺寸变化系数
	Vector2 shadowSize;
	private float m_fTime;
	private bool m_bIsDead = false;
	public int m_fireTime;						//单位是否开火的参数
	/////////////////////////////////////////////////interface
	public void Initialize (PreviewArmy kGroup, Vector3 pos, Vector3 dir, int index)
	{	
		m_kGameObject = gameObject;												
		// The name is the side's ToString followed by the index, so side A with index 3 gives
		// "A3".
		m_kGameObject.name = kGroup.GetSide().ToString() + index.ToString();									//单位初始化函数
		m_nIndex = index;
		m_kTransform = m_kGameObject.transform;
		
		m_kTransform.position = pos;
		m_kTransform.forward = dir;
		
		m_fAnimSpeed = 1.0f;
		m_fBeBeatBackTime = 0.0f;
		m_fAttackAnimSpeed = 1.0f;
		m_fMoveAnimSpeed = 1.0f;
		
		m_kQtRotation = new Quaternion();
		
		formationRandom = Vector3.zero;
		m_fireTime = 2;
		
		// The target starts at the spawn point, so ArriveTarget is true until SetTargetPos is
		// called.
		m_kTargetPos = pos;
		m_kVel = Vector3.forward;
		m_kArmy = kGroup;
		
		m_kMeshAnimation = m_kGameObject.GetComponent<MeshAnimation>();
		m_kMeshAnimation.SetPrefab(kGroup.GetSoldierModel());
		
		// SetAnimSpeed randomizes, so with 1.0 the stored speed lands between 1.0 and 1.25.
		SetAnimSpeed(1.0f);
		
		m_fTime = 0.0f;
		
		// A fresh machine replaces any serialized one, and each state is handed this gameObject.
		m_kMachine = new FSMMachine ();
		
		PreviewUnitIdle kIdle = new PreviewUnitIdle (StateID.UNIT_SID_IDLE, gameObject);
		m_kMachine.AddState (kIdle);
		
		m_kMachine.AddState (new PreviewUnitAttackApproach (StateID.UNIT_SID_ATTACK_APPROACH, gameObject));		
		m_kMachine.AddState (new PreviewUnitEscape (StateID.UNIT_SID_ESCAPE, gameObject));		
		m_kMachine.AddState (new PreviewUnitAttackIdle (StateID.UNIT_SID_ATTACK_IDLE, gameObject));
		
		m_kMachine.AddState (new PreviewUnitAttack (StateID.UNIT_SID_ATTACK, gameObject));
		m_kMachine.AddState (new PreviewUnitAttackLongDistance(StateID.UNIT_SID_ATTACK_LONGDISTANCE, gameObject));
		m_kMachine.AddState (new PreviewUnitDeath (StateID.UNIT_SID_DEATH, gameObject));
		
		m_kMachine.AddState (new PreviewUnitFollow (StateID.UNIT_SID_MOVE, gameObject));
		m_kMachine.AddState (new PreviewUnitBeBeatBack (StateID.UNIT_SID_BEATBACK, gameObject));	
		
		
		m_kMachine.AddState (new PreviewUnitBeDrag (StateID.UNIT_SID_BEDRAG, gameObject));
		m_kMachine.AddState (new PreviewUnitBeRiseUp (StateID.UNIT_SID_BERISE, gameObject));
		
		m_kMachine.SetDefaultState (kIdle);
		//阴影
		shadowSizeFactor = 1.0f;
		EffectManager.Instance.GetShadowPool().AttachTarget(m_kGameObject);
		if(m_kGameObject){
			// Base shadow is 0.7 by 0.9; for MT_Qi it becomes 1.05 by 1.35.
			shadowSize = new Vector2(0.7f, 0.9f);
			if(m_kArmy.GetEMili() == EMili.MT_Qi){
				shadowSize *= 1.5f;
			}
			kShadow = m_kGameObject.GetComponent<ShadowEffect>();
			if(kShadow != null){
				kShadow.size = shadowSize * shadowSizeFactor;
			}
		}															

		m_bIsDead = false;
	}
	
	/// <summary>
	/// Returns false and writes 0 to fDist when the army reports no attack target for this index.
	/// </summary>
	public bool GetDistToAttackTarget (out float fDist)
	{
		Vector3 vTarget;

		if (m_kArmy.GetUnitAttackTarget (m_nIndex, out vTarget)) {
			fDist = (vTarget - m_kTransform.position).magnitude;
			return true;
		} else {
			fDist = 0.0f;
			return false;
		}
	
	}

	/// <summary>
	/// 获取敌人坐标
	/// </summary>
	public bool GetEnemyPos(out Vector3 kPos){
		return m_kArmy.GetUnitAttackTarget (m_nIndex, out kPos);
	}
	
	public bool GetIsDead ()
	{
		return m_bIsDead;
	}

	public void SetIsDead (bool bDead)
	{
		m_bIsDead = bDead;
	}
	
	void OnDestroy()
	{
		HideShadow();
		// The arrow effect is created in OnEnable and disposed here and in OnDisable.
		m_kArrowEffect.Dispose();
	}

	void OnEnable()
	{
		ShowShadow();
		m_kArrowEffect = new ArrowEffect(EffectManager.Instance.GetArrowPool());
	}

	void OnDisable()
	{
		HideShadow();
		m_kArrowEffect.Dispose();
	}
	
	public void SetTargetPos(Vector3 kPos){
		// The offset is applied at call time, so a later reroll only takes effect at the next
		// call.
		m_kTargetPos = kPos + formationRandom;
	}

	public bool ArriveTarget(){
		// Arrival means within 0.05 units in full 3D distance, including height.
		return (m_kTransform.position - m_kTargetPos).magnitude < 0.05f;
	}

	/// <summary>
	/// 设置被击退的信息.
	/// </summary>
	public void SetBeatBackInfo (Vector3 kBeBeatBackDir, float fBeBeatBackTime)
	{			
		m_kBeBeatBackDir = kBeBeatBackDir;
		m_fBeBeatBackTime = fBeBeatBackTime;
	}

	/// <summary>
	/// 获取被击退的方向.
	/// </summary>
	public Vector3 GetBeBeatBackDir ()
	{	
		return m_kBeBeatBackDir;
	}

	public float GetBeBeatBackTime ()
	{	
		return m_fBeBeatBackTime;
	}

	/// <summary>
	/// 获取火箭头特效对象
	/// </summary>
	public ArrowEffect GetArrowEffect(){
		return m_kArrowEffect;
	}
	
	public Vector3 GetTargetPos ()
	{
		return m_kTargetPos;
	}
	
	public Vector3 GetPos ()
	{
		return m_kTransform.position;
	}
	
	public Transform GetTransform ()
	{
		return m_kTransform;
	}

	
	public Vector3 GetVel ()
	{
		return m_kVel;
	}
	
	public PreviewArmy GetArmy ()
	{
		return m_kArmy;
	}
	
	public void Show ()
	{
		m_kGameObject.SetActive (true);
	}

	public void Hide ()
	{
		m_kGameObject.SetActive (false);
	}
	
	public void ToRed(){
		m_kGameObject.renderer.material.SetColor("_Color", new UnityEngine.Color(1.0f, 0.125f, 0.125f, 1.0f) );
	}
	
	public void ToNormal(){
		m_kGameObject.renderer.material.SetColor("_Color", Color.white );
	}

	/// <summary>
	/// 设置动作的速度.
	/// </summary>
	public void SetAnimSpeed (float fSpeed)
	{	
		// The random factor multiplies the input, so fSpeed 2 gives a scale between 2.0 and 2.5.
		m_fAnimSpeed = UnityEngine.Random.Range(1.0f, 1.25f) * fSpeed;
		m_kMeshAnimation.SetSpeedScale (m_fAnimSpeed);
	}
	
	public void SetAttackAnimSpeed (float fSpeed)
	{	
		m_kMeshAnimation.SetAttackSpeedScale (fSpeed);	
	}

	public void SetMoveAnimSpeed (float fSpeed)
	{	
		m_kMeshAnimation.SetMoveSpeedScale (fSpeed);	
	}

	/// <summary>
	/// 播放动画.
	/// </summary>
	public void PlayAnim (string strAnim)
	{		
		// Any clip whose name contains "death" first spins the unit by a random yaw of 1 to 360
		// degrees.
		if (strAnim.Contains("death")){
			float fAng = UnityEngine.Random.Range(1.0f, 360.0f);
			Quaternion qtRotate = Quaternion.Euler(0, fAng, 0);

			m_kTransform.rotation *= qtRotate;
		}
		m_kMeshAnimation.PlayAnimation (strAnim);
	}

	public void HideShadow(){
		if(kShadow != null){
			kShadow.Hide();
		}
	}

	public void ShowShadow(){
		if(kShadow != null){
			kShadow.Show();
		}
	}

	public void SetBeBeatBackTarget (Vector3 kPos)
	{
		m_kBeBeatBackPos = kPos;
	}

	public void SetVel (Vector3 kVel)
	{
		m_kVel = kVel;
		SetDir (m_kVel);
	}

	public void SetVel (float fVert, float fHori)
	{
		// The vertical input maps to z and the horizontal input to x, with y fixed at 0.
		m_kVel.Set (fHori, 0.0f, fVert);
		SetDir (m_kVel);
	}


	/// <summary>
	/// 设置方向
	/// </summary>
	public void SetDir (Vector3 dir)
	{		
		m_kDir = dir;
	}

	/// <summary>
	/// 更新位移.
	/// </summary>
	public void UpdateMove (float fDelta)
	{
		Vector3 vDir;

		// While in the beat-back state the unit heads for the beat-back point instead of the move
		// target.
		if (m_kMachine.GetCurrentStateID () == StateID.UNIT_SID_BEATBACK) {
			vDir = m_kBeBeatBackPos - GetPos ();
		} else {
			vDir = GetTargetPos () - GetPos ();
		}
		
		// The step is clamped to the remaining distance so the unit never overshoots. With speed 5
		// and delta 0.02 the step is 0.1, and at 0.05 away the unit lands exactly on the point. A
		// zero direction normalizes to zero and produces no move.
		float fMaxDist = Mathf.Min (vDir.magnitude, GetVel ().magnitude * fDelta);
			
		Vector3 vMove = fMaxDist * vDir.normalized;
		
		m_kTransform.Translate (vMove, Space.World);

	}
	

	/// <summary>
	/// 更新旋转.
	/// </summary>
	public void UpdateRotation (float fDelta)	{
		if(m_kGameObject.activeSelf){
			Vector3 vDir = Vector3.zero;
			// Only the XZ part of the direction is used, so vertical velocity never tilts the
			// unit.
			vDir.x = m_kDir.x;
			vDir.z = m_kDir.z;
			vDir.Normalize ();
	
			if (vDir.magnitude > 0.01) {
				// The unit turns at most 300 degrees per second; a near-zero direction leaves the
				// rotation unchanged.
				m_kQtRotation = Quaternion.RotateTowards (m_kQtRotation, Quaternion.LookRotation (vDir), fDelta * 300.0f);
				m_kTransform.rotation = m_kQtRotation;
			}
		}
	}
	
	/// <summary>
	/// 更新单位.
	/// </summary>
	void FixedUpdate ()
	{
		// The shadow shrinks by 6% per unit of local height: at y = 5 the factor is 0.7, and it
		// grows above 1 below y = 0.
		shadowSizeFactor = GetTransform().localPosition.y * 0.06f * -1 + 1.0f;
		if(kShadow != null){
			kShadow.size = shadowSize * shadowSizeFactor;
		}
		if (m_kMachine != null) {
			m_kMachine.UpdateMachine (Time.fixedDeltaTime);
		}
		// The timer only runs while the army is in GA_MOVE, and it resets once it passes the
		// configured formation time.
		if (GetArmy().GetAction() == Army.eGroupAction.GA_MOVE){m_fTime += Time.fixedDeltaTime;
			if(m_fTime > CommonDefine.FightDefine.m_Formation_Random_Time)
			{
				m_fTime = 0f;
				formationRandom = new Vector3(UnityEngine.Random.Range(-0.8f,0.8f),0f,UnityEngine.Random.Range(-0.8f,0.8f));
			}
		}
		m_kArrowEffect.Update(Time.fixedDeltaTime);//火箭头特效
	}		
}
