/*
 * Drives one soldier GameObject inside an army. Initialize places it, binds its MeshAnimation
 * model, builds a state machine of thirteen states with idle as the default, and attaches a
 * shadow. Each frame Update rescales the shadow by height, advances the state machine, redraws the
 * soldier's formation offset while the army moves, and ticks the arrow effect. The state classes
 * call back into it to read the army, the distance to the attack target and the death flag, and
 * use SetTargetPos, SetVel, SetDir, UpdateMove and UpdateRotation to move and turn it. OnEnable
 * creates the arrow effect; OnDisable and OnDestroy dispose it.
 */
using UnityEngine;

public class Unit : MonoBehaviour
{
    /// <summary>
    /// The soldier's slot in its army; it is part of the GameObject name and keys the lookup in the
    /// army's attack-target manager.
    /// </summary>
    int m_nIndex;
    /// <summary>
    /// 部队状态机
    /// </summary>
    [SerializeField]
    protected FSMMachine m_kMachine;

    /// <summary>
    /// 此Unit的GameObject
    /// </summary>
    protected GameObject m_kGameObject;

    /// <summary>
    /// Trasform缓存
    /// </summary>
    protected Transform m_kTransform;

    /// <summary>
    /// 所属的兵团
    /// </summary>
    protected Army m_kArmy;

    /// <summary>
    /// 目标位置（移动目标
    /// </summary>
    protected Vector3 m_kTargetPos;

    //被击退信息
    protected float m_fBeBeatBackTime;
    /// <summary>
    /// Point that UpdateMove heads for while the state machine is in the beat-back state;
    /// SetBeBeatBackTarget sets it.
    /// </summary>
    protected Vector3 m_kBeBeatBackPos;
    Vector3 m_kBeBeatBackDir;

    //动画速度
    protected float m_fAnimSpeed;
    protected float m_fAttackAnimSpeed;
    protected float m_fMoveAnimSpeed;

    /// <summary>
    /// UpdateRotation turns this rotation step by step and copies it onto the transform, so it is
    /// not read back from the transform.
    /// </summary>
    private Quaternion m_kQtRotation;
    private MeshAnimation m_kMeshAnimation;

    /// <summary>
    /// 速度
    /// </summary>
    Vector3 m_kVel;
    /// <summary>
    /// Random offset on x and z that SetTargetPos adds to every target. Update redraws it while the
    /// army moves, and the approach state zeroes it.
    /// </summary>
    public Vector3 formationRandom;

    /// <summary>
    /// 方向
    /// </summary>
    Vector3 m_kDir;

    /// <summary>
    /// 箭矢特效
    /// </summary>
    ArrowEffect m_kArrowEffect;

    ShadowEffect kShadow;
    float shadowSizeFactor;
    Vector2 shadowSize;
    
    private float m_fTime;
    private bool m_bIsDead;
    /// <summary>
    /// Remaining ranged shots. Initialize sets it to 2, the long-distance attack state spends one
    /// per arrow, and the other attack states stop choosing ranged attack once it is 0.
    /// </summary>
    public int m_fireTime;

    /// <summary>
    /// 初始化士兵
    /// </summary>
    /// <param name="pos">位置</param>
    /// <param name="euler">欧拉角</param>
    public void Initialize(Army kGroup, Vector3 pos, Vector3 euler, int index)
    {

        //获取GameObject并且设置名称
        m_kGameObject = this.gameObject;
       // The name is the side's enum text followed by the index.
       m_kGameObject.name = kGroup.GetSide().ToString()+index.ToString();

       m_nIndex=index;
        
       
        m_kTransform = m_kGameObject.transform;
        m_kTransform.position = pos;
        m_kTransform.eulerAngles = euler;
        m_fAnimSpeed = 1f;
        m_fBeBeatBackTime = 0f;
        m_fAttackAnimSpeed = 1f;
        m_fMoveAnimSpeed = 1f;
        m_kQtRotation = new Quaternion();
        formationRandom = Vector3.zero;
        m_fireTime = 2;
        //初始化目标
        m_kTargetPos = pos;     //目标
        // With magnitude 1, UpdateMove steps one unit per second until a state calls SetVel;
        // m_kDir is not set here.
        m_kVel = Vector3.forward;   //速度

        //设置兵团
        m_kArmy = kGroup;

        //属性组件
        m_kMeshAnimation = m_kGameObject.GetComponent<MeshAnimation>();

        m_kMeshAnimation.SetPrefab(kGroup.GetSoldierModel());
        
        SetAnimSpeed(1f);

        m_fTime = 0;             //计时器

        //初始化状态机
        m_kMachine = new FSMMachine();

        //初始化各种状态
        UnitFSMStateIdle kIdleState = new UnitFSMStateIdle(StateID.UNIT_SID_IDLE, this.gameObject);
        // Each state looks up this Unit through GetComponent in its constructor and reads the
        // fields set above when it runs.
        m_kMachine.AddState(kIdleState);
        m_kMachine.AddState(new UnitFSMStateAttackApproach(StateID.UNIT_SID_ATTACK_APPROACH, this.gameObject));
        m_kMachine.AddState(new UnitFSMStateEscape(StateID.UNIT_SID_ESCAPE, this.gameObject));
        m_kMachine.AddState(new UnitFSMStateAttackIdle(StateID.UNIT_SID_ATTACK_IDLE, this.gameObject));
        m_kMachine.AddState(new UnitFSMStateAttack(StateID.UNIT_SID_ATTACK, this.gameObject));
        m_kMachine.AddState(new UnitFSMStateAttackLongDistance(StateID.UNIT_SID_ATTACK_LONGDISTANCE,this.gameObject));
        m_kMachine.AddState(new UnitFSMStateDeath(StateID.UNIT_SID_DEATH, this.gameObject));
        m_kMachine.AddState(new UnitFSMStateFollow(StateID.UNIT_SID_MOVE, this.gameObject));
        m_kMachine.AddState(new UnitFSMStateBeBeatBack(StateID.UNIT_SID_BEATBACK, this.gameObject));
        m_kMachine.AddState(new UnitFSMStateBeDrag(StateID.UNIT_SID_BEDRAG, this.gameObject));
        m_kMachine.AddState(new UnitFSMStateBeRiseUp(StateID.UNIT_SID_BERISE, this.gameObject));
        m_kMachine.AddState(new UnitFSMStateWin(StateID.UNIT_SID_WIN, this.gameObject));
        m_kMachine.AddState(new UnitFSMStateLose(StateID.UNIT_SID_LOSE, this.gameObject));
        m_kMachine.SetDefaultState(kIdleState);

        shadowSizeFactor = 1;
        EffectManager.Instance.GetShadowPool().AttachTarget(m_kGameObject);
        if(m_kGameObject)
        {
	    	shadowSize = new Vector2(.7f,.9f);
            // Units of EMili.MT_Qi get a shadow 1.5 times larger, 1.05 by 1.35 instead of 0.7 by
            // 0.9.
            if (m_kArmy.GetEMili() == EMili.MT_Qi)
            {
                shadowSize *= 1.5f;
            }
	    	kShadow = m_kGameObject.GetComponent<ShadowEffect>();
                if (kShadow != null)
                {
                    kShadow.size = shadowSize * shadowSizeFactor;
                }
        }
        m_bIsDead = false;
    }

    /// <summary>
    /// 获取距离攻击目标的距离
    /// </summary>
    /// <param name="fDist"></param>
    /// <returns>是否有攻击目标</returns>
    public bool GetDistToAttackTarget( out float fDist)
    {
        Vector3 kPos;
        // The target comes from the army's attack-target manager for this soldier's index. The
        // distance is straight-line in 3D, including height. With no target the out value is 0 and
        // false is returned, so callers must check the result before using fDist.
        if (m_kArmy.GetAttackTargetMgr().GetUnitAttackTarget(m_nIndex, out kPos) == true)
        {
            fDist = (kPos - m_kTransform.position).magnitude;
            return true;
        }
        else
        {

            fDist = 0;
            return false;
        }
    }

    /// <summary>
    /// 获取前方敌人位置
    /// </summary>
    /// <param name="kPos"></param>
    /// <returns></returns>
    public bool GetEnemyPos( out Vector3 kPos)
    {
        return m_kArmy.GetAttackTargetMgr().GetUnitAttackTarget(m_nIndex, out kPos);
    }

    /// <summary>
    /// 获取是否死亡
    /// </summary>
    /// <returns></returns>
    public bool GetIsDead( )
    {

        return m_bIsDead;
    }
    /// <summary>
    /// 设置兵是否死亡
    /// </summary>
    /// <param name="bDead"></param>
    public void SetIsDead(bool bDead)
    {

        m_bIsDead = bDead;
    }
    /// <summary>
    /// 当销毁的时候
    /// </summary>
    void OnDestroy()
    {
        m_kArrowEffect.Dispose();
    }

    void OnEnable()
    {
        // A new ArrowEffect is built on every enable, so Hide followed by Show gives the unit a
        // new one after OnDisable has disposed the old one.
        m_kArrowEffect = new ArrowEffect( EffectManager.Instance.GetArrowPool());
    }

    void OnDisable()
    {
        m_kArrowEffect.Dispose();
    }

    /// <summary>
    /// 设置目标位置
    /// </summary>
    /// <param name="kPos"></param>
    public void SetTargetPos(Vector3 kPos)
    {
        // Callers pass the formation point and each soldier is offset from it: a point (10,0,5)
        // with offset (0.3,0,-0.5) gives the target (10.3,0,4.5).
        m_kTargetPos = kPos + formationRandom;
    }

    /// <summary>
    /// 是否到达
    /// </summary>
    /// <returns></returns>
    public bool ArriveTarget()
    {
        // Arrival means within 0.05 world units, measured in 3D.
        return ((m_kTransform.position - m_kTargetPos).magnitude < 0.05f);
    }
    
    /// <summary>
    /// 设置被击退信息
    /// </summary>
    /// <param name="kBeBeatBackDir"></param>
    public void SetBeatBackInfo(Vector3 kBeBeatBackDir,float fBeBeatBackTime)
    {
        m_kBeBeatBackDir = kBeBeatBackDir;
        m_fBeBeatBackTime = fBeBeatBackTime;
    }

    public Vector3 GetBeBeatBackDir()
    {
        return m_kBeBeatBackDir;
    }
    public float GetBeBeatBackTime()
    {
        return m_fBeBeatBackTime; 
    }

    /// <summary>
    /// 获取特效
    /// </summary>
    /// <returns></returns>
    public ArrowEffect GetArrowEffect()
    {
        return m_kArrowEffect;
    }

    /// <summary>
    /// 获取目标位置
    /// </summary>
    /// <returns></returns>
    public Vector3 GetTargetPos()
    {
        return m_kTargetPos;
    }

    /// <summary>
    /// 获取位置
    /// </summary>
    /// <returns></returns>
    public Vector3 GetPos()
    {
        return m_kTransform.position;
    }

    /// <summary>
    /// 获取变换
    /// </summary>
    /// <returns></returns>
    public Transform GetTransform()
    {
        return m_kTransform;
    }

    /// <summary>
    /// 获取速度
    /// </summary>
    /// <returns></returns>
    public Vector3 GetVel()
    {
        return m_kVel;
    }

    /// <summary>
    /// 获取兵团
    /// </summary>
    /// <returns></returns>
    public Army GetArmy()
    {
        return m_kArmy;
    }
    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        m_kGameObject.SetActive(true);
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        m_kGameObject.SetActive(false);
    }

    /// <summary>
    /// 从内存池释放
    /// </summary>
    public void Despawn()
    {
        MilisPoolManager.Instance.Despawn( m_kGameObject);
    }

    /// <summary>
    /// 转变颜色
    /// </summary>
    public void ToRed()
    {
        m_kGameObject.renderer.material.SetColor("_Color", new Color(1.0f, 0.125f, 0.125f,1.0f));

    }

    public void ToNormal()
    {
        m_kGameObject.renderer.material.SetColor("_Color", Color.white);
    }

    /// <summary>
    /// 设置动画速度
    /// </summary>
    /// <param name="fSpeed"></param>
    public void SetAnimSpeed(float fSpeed)
    {
        // A random factor between 1 and 1.25 multiplies the given speed. Units set to 1 play
        // between 1x and 1.25x, so soldiers given the same speed drift out of step.
        m_fAnimSpeed = Random.Range(1f, 1.25f) * fSpeed ;
        m_kMeshAnimation.SetSpeedScale(m_fAnimSpeed );
    }


    /// <summary>
    /// 设置攻击动画速度
    /// </summary>
    /// <param name="fSpeed"></param>
    public void SetAttackAnimSpeed(float fSpeed)
    {
        m_kMeshAnimation.SetAttackSpeedScale( fSpeed);
    }

    /// <summary>
    /// 设置移动动画速度
    /// </summary>
    /// <param name="fSpeed"></param>
    public void SetMoveAnimSpeed(float fSpeed)
    {
        m_kMeshAnimation.SetMoveSpeedScale( fSpeed);
    }

	/// <summary>
	/// 播放某个Anim
	/// </summary>
	/// <param name="strAnim"></param>
	public void PlayAnim( string strAnim)
	{
		// Any animation name containing "death" also turns the body by a random yaw of 1 to 360
		// degrees on top of its current facing.
		if(strAnim.Contains("death"))
		{
			float fRotY = Random.Range(1f,360f);
			Quaternion rotY = Quaternion.Euler(0,fRotY,0);
			m_kTransform.rotation = m_kTransform.rotation * rotY;
		}
		m_kMeshAnimation.PlayAnimation(strAnim);
	}

    public void HideShadow()
    {
        if (kShadow != null)
        {
            kShadow.Hide();
        }
    }
    public void ShowShadow()
    {
        if (kShadow != null)
        {
            kShadow.Show();
        }
    }

    /// <summary>
    /// 设置击退目标位置
    /// </summary>
    /// <param name="kPos"></param>
    public void SetBeBeatBackTarget(Vector3 kPos)
    {
        m_kBeBeatBackPos = kPos;
    }

    /// <summary>
    /// 设置速度
    /// </summary>
    /// <param name="kVel"></param>
    public void SetVel(Vector3 kVel)
    {
        m_kVel = kVel;
        SetDir(m_kVel);
    }

    /// <summary>
    /// 设置速度
    /// </summary>
    /// <param name="fVert"></param>
    /// <param name="fHori"></param>
    public void SetVel(float fVert,float fHori)
    {
        // Arguments come vertical first, then horizontal: fHori goes to x, fVert goes to z, and y
        // is zeroed.
        m_kVel.Set(fHori,0,fVert);
        SetDir(m_kVel);
    }

    /// <summary>
    /// 设置方向
    /// </summary>
    /// <param name="dir"></param>
    public void SetDir(Vector3 dir)
    {
        m_kDir = dir;
    }

    /// <summary>
    /// 更新每帧移动
    /// </summary>
    public void UpdateMove(float fDelta)
    {
        Vector3 kTargetPos;
        // In the beat-back state the unit heads for m_kBeBeatBackPos instead of its normal target.
        if (m_kMachine.GetCurrentStateID() == StateID.UNIT_SID_BEATBACK)
        {
            kTargetPos = (m_kBeBeatBackPos - GetPos());
        }
        else
        {
            kTargetPos = (GetTargetPos() - GetPos());
        }
        // The step is capped at the remaining distance so the unit stops on the target: with 0.3
        // left, speed 5 and delta 0.1 it moves 0.3, not 0.5. Only the speed of m_kVel is used, and
        // the direction comes from the vector to the target. At the target that vector normalizes
        // to zero, so nothing moves.
        float fMoveDist = Mathf.Min(kTargetPos.magnitude, GetVel().magnitude * fDelta);
        Vector3 kTransOff = fMoveDist * kTargetPos.normalized;
        m_kTransform.Translate(kTransOff, Space.World);
    }

    /// <summary>
    /// 更新每帧旋转
    /// </summary>
    public void UpdateRotation(float fDelta)
    {
        if (m_kGameObject.activeSelf)
        {
            // Only the horizontal part of m_kDir is used, so the unit turns about the vertical
            // axis. Near-zero horizontal directions are skipped because LookRotation needs a
            // non-zero vector.
            Vector3 kTargetDir = Vector3.zero;
            kTargetDir.x = m_kDir.x;
            kTargetDir.z = m_kDir.z;
            kTargetDir.Normalize();
            if (kTargetDir.magnitude > 0.01)
            {
                // Turning is limited to 300 degrees per second, so at a delta of 0.02 the rotation
                // moves at most 6 degrees toward the target facing.
                m_kQtRotation = Quaternion.RotateTowards(m_kQtRotation, Quaternion.LookRotation(kTargetDir), fDelta * 300.0f);
                m_kTransform.rotation = m_kQtRotation;
            }
        }
    }
    /// <summary>
    /// 更新
    /// </summary>
    void Update()
    {
        // Nothing runs until Initialize has set the army, nor while the army's object is missing.
        if (this.m_kArmy == null || this.m_kArmy.GetObj()==null)
            return;

        // The shadow shrinks as the unit rises: the factor is 1 at height 0 and 0.7 at height 5.
        shadowSizeFactor = GetTransform().localPosition.y * -0.06f+1;

        if (kShadow != null)
        {
            kShadow.size = shadowSize * shadowSizeFactor;
        }
    
        if (m_kMachine != null)
        {
            m_kMachine.UpdateMachine(Time.deltaTime);
        }

        // While the army moves, the offset is redrawn within ±0.8 on x and z each time m_fTime
        // passes m_Formation_Random_Time. The timer only advances during GA_MOVE, so it resumes
        // from where it stopped.
        if(GetArmy().GetAction() == Army.eGroupAction.GA_MOVE)
        {
            m_fTime += Time.deltaTime;
            if(m_fTime > CommonDefine.FightDefine.m_Formation_Random_Time)
            {
                m_fTime = 0;
                formationRandom = new Vector3(Random.Range(-0.8f,0.8f),0f,Random.Range(-0.8f,0.8f));
            }
        }
        
        // This runs after the state machine, so any SetTarget call a state made this frame comes
        // before this tick.
        m_kArrowEffect.Update(Time.deltaTime);
    }
}
