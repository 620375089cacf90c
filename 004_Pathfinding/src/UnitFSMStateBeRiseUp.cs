/*
 * Launch state. After a random delay of up to 0.2 seconds, the soldier is thrown on an arc in a
 * random horizontal direction and pulled down by m_GV until it reaches height 0. Enter rolls the
 * launch values, and Update integrates the motion and switches the animations. CheckTransitions
 * leaves for MOVE only when the army has left the rise action and the soldier has landed.
 */
using UnityEngine;

/// <summary>
/// 被击飞
/// </summary>
public class UnitFSMStateBeRiseUp : FSMState
{
    private float delayTime;
    private Quaternion quaternion;

    private float horSpeed;
    private float verSpeed;

    private Vector3 vecDir;

    private bool finish;

    private bool playAnim;
    private bool playAnim2;

    Unit m_kOwner;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="eID"></param>
    /// <param name="kGameObject"></param>
    public UnitFSMStateBeRiseUp(StateID eID, GameObject kGameObject)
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
        if (m_kOwner.GetArmy().GetAction() != Army.eGroupAction.GA_BERISE && finish)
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
        m_kOwner.PlayAnim("stand");
        delayTime = UnityEngine.Random.Range(0f, 0.2f);
        horSpeed = UnityEngine.Random.Range(0.2f, 2f);
        verSpeed = CommonDefine.FightDefine.m_RiseSpeed * UnityEngine.Random.Range(1f, 1.2f);
        quaternion = Quaternion.AngleAxis(UnityEngine.Random.Range(0f, 360f), Vector3.up);

        // Rotating (1,1,1) about the vertical axis keeps a horizontal length of about 1.41, so the
        // real horizontal speed is about 1.41 times horSpeed.
        vecDir = quaternion * Vector3.one;

        finish = false;

        playAnim = false;
        playAnim2 = false;
    }

    public override void Update(float fDelta)
    {
        delayTime -= fDelta;

        if (delayTime < 0)
        {
            // Flight plays once when the delay ends, and stand plays once on landing.
            if (!playAnim)
            {
                playAnim = true;
                m_kOwner.PlayAnim("flight");
            }

            // Gravity uses Time.deltaTime while the position uses fDelta; Unit.Update passes
            // Time.deltaTime to the machine, so the two match there.
            verSpeed -= Time.deltaTime * CommonDefine.FightDefine.m_GV;
            Vector3 vecTarget = new Vector3(vecDir.x * horSpeed, verSpeed, vecDir.z * horSpeed);
            Vector3 pos = m_kOwner.GetTransform().position + vecTarget * fDelta;
            // Height is clamped at 0, which makes the exact equality test below reliable for
            // detecting landing.
            m_kOwner.GetTransform().position = new Vector3(pos.x, Mathf.Max(pos.y, 0), pos.z);
            if (m_kOwner.GetTransform().position.y == 0)
            {
                finish = true;
            }
            if (finish && !playAnim2)
            {
                playAnim2 = true;
                m_kOwner.PlayAnim("stand");
            }
        }
    }
}
