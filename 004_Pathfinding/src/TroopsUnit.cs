/*
 * TroopsUnit is the base component for one soldier. It holds the movement state, target and facing
 * that the TroopsStates classes read and write, and builds the state machine with one instance of
 * each state. Subclasses supply the four animation methods. They must also set the transform, game
 * object, owner group and index before the shared methods run, because those methods dereference
 * them.
 */
using UnityEngine;

public abstract class TroopsUnit : MonoBehaviour
{
    public abstract void PlayAttack();
    public abstract void PlayIdle();
    public abstract void PlayMove();
    public abstract void PlayDeath();

    /// <summary>
    /// Attack ranges used by TroopsStateAttackApproach: jinRange for MT_Qi and MT_Qiang units,
    /// yuanRange for MT_Ceshi and MT_Gong.
    /// </summary>
    public const float jinRange = 3f;
    public const float yuanRange = 12f;

    protected int m_nIndex;
    protected Troops m_kOwner;
    protected EMili m_eMili;
    protected GameObject m_kGameObject;
    protected Transform m_kTransform;
    protected FSMMachine m_kMachine;
    protected Vector3 m_kVel;
    protected Vector3 m_kDir;
    protected ShadowEffect kShadow;
    protected ArrowEffect m_kArrowEffect;
    protected Vector3 m_kTargetPos;
    protected Quaternion m_kQtRotation;
    public virtual void Initialize()
    {
        
        // Each state looks up this component on the same game object. The follow state is
        // registered under TROOPS_SID_MOVE, so transitions to MOVE run TroopsStateFollow.
        m_kMachine = new FSMMachine();
        TroopsStateIdle kTroopsStateIdle = new TroopsStateIdle(StateID.TROOPS_SID_IDLE, gameObject);
        m_kMachine.AddState(kTroopsStateIdle);
        TroopsStateAttackApproach kTroopsStateApporach = new TroopsStateAttackApproach(StateID.TROOPS_SID_ATTACK_APPROACH, gameObject);
        m_kMachine.AddState(kTroopsStateApporach);
        TroopsStateAttackIdle kTroopsStateAttackIdle = new TroopsStateAttackIdle(StateID.TROOPS_SID_ATTACK_IDLE, gameObject);
        m_kMachine.AddState(kTroopsStateAttackIdle);
        TroopsStateAttack kTroopsStateAttack = new TroopsStateAttack(StateID.TROOPS_SID_ATTACK, gameObject);
        m_kMachine.AddState(kTroopsStateAttack);
        TroopsStateDeath kTroopsStateDeath = new TroopsStateDeath(StateID.TROOPS_SID_DEATH, gameObject);
        m_kMachine.AddState(kTroopsStateDeath);
        TroopsStateFollow kTroopsStateFollow = new TroopsStateFollow(StateID.TROOPS_SID_MOVE, gameObject);
        m_kMachine.AddState(kTroopsStateFollow);
    }

    public Troops GetOwner() { return m_kOwner; }
    public EMili GetEMili() { return m_eMili; }
    /// <summary>
    /// Treats positions within 0.05 units of the target as arrived.
    /// </summary>
    public bool ArriveTarget() { return (m_kTransform.position - m_kTargetPos).magnitude < 0.05f; }
    //attack
    public bool GetDistToAttackTarget(out float fDist)
    {
        Vector3 kTargetPos;
        // Asks the owner group's attack-target manager for the target assigned to this unit's
        // index. With no target, fDist is 0 and the result is false, which the states treat as
        // target lost.
        if (m_kOwner.GetAttackTargetMgr().GetUnitAttackTarget(m_nIndex, out kTargetPos))
        {
            fDist = (kTargetPos - m_kTransform.position).magnitude;
            return true;
        }
        fDist = 0;
        return false;
    }



    //move
    public Vector3 GetPos()
    {
        // Step is min(remaining distance, speed × delta). At 0.2 away, speed 10 and delta 0.033,
        // the step is min(0.2, 0.33) = 0.2, so the unit lands on the target instead of passing it.
        return m_kTransform.position;
    }
    public void SetTargetPos(Vector3 targetPos)
    {
        m_kTargetPos = targetPos;
    }
    public void UpdateMove(float fDelta)
    {
        Vector3 kDir = m_kTargetPos - GetPos();
        float fStep = Mathf.Min(kDir.magnitude, m_kVel.magnitude * fDelta);
        Vector3 kDelta = fStep * kDir.normalized;

        // Translate uses local space by default, so the world-space delta is applied in
        // world space explicitly, whatever the transform's rotation.
        m_kTransform.Translate(kDelta, Space.World);

    }
    /// <summary>
    /// Only the XZ part of the facing is used, so units never pitch. The turn is capped at 300
    /// degrees per second, and a zero facing keeps the last rotation.
    /// </summary>
    public void UpdateRotation(float fDelta)
    {
        if (m_kGameObject.activeSelf)
        {
            Vector3 kDir = Vector3.zero;
            kDir.x = m_kDir.x;
            kDir.z = m_kDir.z;
            kDir.Normalize();
            if (kDir.magnitude > 0.01)
            {
                m_kQtRotation = Quaternion.RotateTowards(m_kQtRotation, Quaternion.LookRotation(kDir), fDelta * 300);
                m_kTransform.rotation = m_kQtRotation;
            }
        }
    }
    /// <summary>
    /// Velocity also sets the facing direction, so a unit always turns toward where it moves.
    /// </summary>
    public void SetVel(Vector3 kVel)
    {
        m_kVel = kVel;
        SetDir(m_kVel);
    }
    /// <summary>
    /// Vertical goes to z and horizontal to x, with y forced to 0.
    /// </summary>
    public void SetVel(float fVert, float fHori)
    {
        m_kVel.Set(fHori, 0, fVert);
        SetDir(m_kVel);
    }
    public void SetDir(Vector3 dir)
    {
        m_kDir = dir;
    }

    public Vector3 GetTargetPos()
    {
        return m_kTargetPos;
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

    public void Hide()
    {
        // Deactivating the object also stops UpdateRotation, which checks activeSelf.
        m_kGameObject.SetActive(false);
    }
}
