/*
 * Tossed-in-the-air state. Enter rolls a short start delay, a horizontal drift and an upward
 * speed. Update then moves the unit ballistically, slowing the climb by m_GV per second and
 * clamping height at the ground. The unit can leave for move only once it has landed and the
 * army's action is no longer GA_BERISE.
 */
using UnityEngine;
using System;

/// <summary>
/// 被抛起的状态
/// </summary>
public class PreviewUnitBeRiseUp : PreviewUnitState
{
    private float delayTime = 0;	// 延时
    private Quaternion quaternion;
    private float horSpeed;			// 水平速度
    private float verSpeed;		    // 竖直速度
    private Vector3 vecDir;
    private bool finish;
    private bool playAnim; // 飞起来
    private bool playAnim2; // 下落

    // 构造函数
    public PreviewUnitBeRiseUp(StateID eID, GameObject kGameObject)
        : base(eID, kGameObject)
    {
    }

    /// <summary>
    /// 检查状态转换条件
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
    /// 进入这个状态
    /// </summary>
    public override void Enter()
    {
        m_kOwner.PlayAnim("stand");
        // A start delay of up to 0.2 s keeps the unit standing before it takes off.
        delayTime = UnityEngine.Random.Range(0f, 0.2f);
        // 水平速度
        horSpeed = UnityEngine.Random.Range(0.2f, 2f);
        // 竖直速度
        verSpeed = CommonDefine.FightDefine.m_RiseSpeed * UnityEngine.Random.Range(1.0f, 1.2f);
        quaternion = UnityEngine.Quaternion.AngleAxis(UnityEngine.Random.Range(0f, 360f), UnityEngine.Vector3.up);
        // Rotating (1,1,1) about the up axis keeps x and z at a combined length of √2. The
        // horizontal speed used is therefore horSpeed × √2, about 0.28 to 2.83 units per second.
        vecDir = quaternion * Vector3.one;
        finish = false;
        playAnim = false;
        playAnim2 = false;
    }

    /// <summary>
    /// 状态的逻辑处理
    /// </summary>
    public override void Update(float fDelta)
    {
        // 延迟时间计算到了才继续
        delayTime -= fDelta;
        if (delayTime < 0f)
        {
            if (!playAnim)
            {
                playAnim = true;
                m_kOwner.PlayAnim("flight");
            }
            // 竖直方向减速
            verSpeed -= Time.deltaTime * CommonDefine.FightDefine.m_GV;

            // 计算速度
            Vector3 vel = new Vector3(
                vecDir.x * horSpeed,
                verSpeed,
                vecDir.z * horSpeed
                );

            // 计算了速度和速度计算了位置
            Vector3 pos = m_kOwner.GetTransform().position + vel * fDelta;
            // 下落结束改为跑步，tag要用到
            m_kOwner.GetTransform().position = new Vector3(pos.x, Mathf.Max(pos.y, 0f), pos.z);
            // Landing is detected by exact equality, which the clamp above produces once a step
            // would take the unit below ground.
            if (m_kOwner.GetTransform().position.y == 0f)
                finish = true;
            if (!finish && !playAnim2) {
                playAnim2 = true;
                m_kOwner.PlayAnim("stand");
            }
        }
    }
}
