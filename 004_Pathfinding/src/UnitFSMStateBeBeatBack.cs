/*
 * Knock-back state. On entry the soldier plays the flight animation and gets a landing point along
 * its beat-back direction, turned randomly by up to 60 degrees and pushed at 1.3 to 2 times the
 * army's beat-back speed for the stored beat-back time. Update moves it there each frame. It
 * leaves for MOVE as soon as the army stops beat-back, whether or not it has arrived.
 */
using UnityEngine;

/// <summary>
/// 被击退
/// </summary>
public class UnitFSMStateBeBeatBack : FSMState
{
    Unit m_kOwner;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="eID"></param>
    /// <param name="kGameObject"></param>
    public UnitFSMStateBeBeatBack(StateID eID, GameObject kGameObject)
        : base(eID, kGameObject)
    {
        m_kOwner = kGameObject.GetComponent<Unit>();
    }

    /// <summary>
    /// 检测转移
    /// </summary>
    /// <returns></returns>
    public override StateID CheckTransitions()
    {
        if (m_kOwner.GetArmy().GetAction() != Army.eGroupAction.GA_BEBEATBACK)
        {
            return StateID.UNIT_SID_MOVE;
        }
        return m_eID;
    }

    /// <summary>
    /// 进入状态
    /// </summary>
    public override void Enter()
    {
        //播放被击飞动画
        m_kOwner.PlayAnim("flight");
        float fTargetSpeed = UnityEngine.Random.Range(m_kOwner.GetArmy().m_fBeatBackSpeed * 1.3f, m_kOwner.GetArmy().m_fBeatBackSpeed * 2.0f);
        Quaternion qtRandom = Quaternion.AngleAxis(UnityEngine.Random.Range(-60.0f, 60.0f), Vector3.up);
        // A direction of length 1, speed 10 and time 0.5 put the target 5 units away.
        m_kOwner.SetBeBeatBackTarget(m_kOwner.GetPos() + qtRandom * (m_kOwner.GetBeBeatBackDir()) * fTargetSpeed * m_kOwner.GetBeBeatBackTime());
        Vector3 kDir = qtRandom * (m_kOwner.GetBeBeatBackDir()) * fTargetSpeed;
        // SetVel takes vertical first, then horizontal, so passing z then x keeps the horizontal
        // components and drops y.
        m_kOwner.SetVel(kDir.z, kDir.x);
    }

    public override void Update(float fDelta)
    {
        // UpdateMove heads for the beat-back point because the machine is in this state. Rotation
        // is not updated, so the soldier keeps its facing.
        m_kOwner.UpdateMove(fDelta);
    }
}
