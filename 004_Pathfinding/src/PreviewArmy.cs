/*
 * Drives one army in a skill preview. Init builds everything from the hero's data entry: the
 * model, selection ring, flag, soldier units, formation, path mover, shadow, range markers and
 * attack skill list. Callers then issue StandOrder, MoveOrder, AttackOrder or SetBlinkTarget.
 * FixedUpdate advances whichever move or attack is running and returns the army to standing when
 * that step reports done. Soldiers are not children of the army; each physics step the formation
 * is re-anchored on the model and every unit is handed its slot. Attack animation events fire
 * projectiles or raise innate preview events, depending on troop type and the innate id the caller
 * set.
 */
using UnityEngine;

using System.Collections.Generic;

public class PreviewArmy : MonoBehaviour
{

    protected Transform m_kTrans;
    protected GameObject m_kObj;           //Root

    protected GameObject m_kModelRootObj;
    protected GameObject m_kModelObj;      //Model

    protected GameObject m_kSelectObj;    //选中

    protected GameObject m_kSelectGreenObj;
    protected GameObject m_kSelectRedObj;

    public GameObject m_kQiziObj;

    public GameObject m_kSmoke;

    public GameObject BeiciRange;
    public GameObject QunshangRange;
    public GameObject TujiRange;
    public GameObject YuansheRange;
    public GameObject DunShouRange;

    private PreviewArmyPath m_kArmyPath;    //Path
    protected MotionControl m_MotionCtrl;   //动画

    private List<PreviewUnit> m_lsUnits;    //Unit
    protected PreviewArmy m_kTarget;       //当前Army的Target

    private Army.eGroupAction m_eCurrentAction = Army.eGroupAction.GA_IDLE;

    protected int m_TempId;                 //英雄Id  
    protected HeroDesc m_HeroDesc;
    protected ESide m_eMySide;              //阵营
    protected EMili m_eMili;
    protected Vector3 m_kSpawnPoint;        //出生点
    private Formation m_kFormation;
    private ShadowEffect kShadow;
    private float shadowSizeFactor;         //随着部队上下震动的阴影调整系数
    private Vector2 shadowSize;

    public float m_fBeatBackSpeed = 10.0f;	//被弹飞速度
    public float m_fBeDragSpeed = 10.0f;	//被拖拽速度

    public float fExtraMoveSpeedMultiple = 2f;

    private bool m_IsMove;				//正在执行移动
    private bool m_IsAttack;			//正在执行攻击

    private MiliBase.Skill attackSkill;            //用于攻击回调的索引
    private List<MiliBase.Skill> m_kAttackSkills = null;	//普通攻击,技能攻击
    private List<PreviewArmy> m_AttackEnemy = new List<PreviewArmy>();  //满天花雨技能时的目标
    /// <summary>
    /// Index into m_kAttackSkills of the next attack to play; AttackOrder advances and wraps it, so
    /// skills play in list order, round-robin.
    /// </summary>
    private int m_nNormalAttackIndex = 0;
    /// <summary>
    /// Set by the attack animation's finish callback; UpdateAttack reports it so FixedUpdate knows
    /// when the swing has ended.
    /// </summary>
    private bool attackFinish = false;


    /// <summary>
    /// Innate id chosen by the preview script; compared against InnateType constants to pick the
    /// charge behaviour in FixedUpdate and the extra effects on attack events.
    /// </summary>
    private int m_InnateId = 0;
    /// <summary>
    /// Handler passed to MoveOrder; MoveFinish calls it once and clears it, and Hide drops it
    /// without calling it.
    /// </summary>
    private CommonVoidDelegate m_MoveFinishDelegate;

    /// <summary>
    /// Must run once before any other member, since every later method reads the transform, model,
    /// units, path or skill list set up here.
    /// </summary>
    public void Init(int heroTempId, ESide eMySide, Vector3 spawnPoint)
    {
        m_TempId = heroTempId;
        // The hero entry supplies the troop type, model codes, flag text, move speed and attack
        // list used below.
        m_HeroDesc = DataManager.Instance.HeroDesContainer.GetData(heroTempId);
        m_eMySide = eMySide;
        m_eMili = (EMili)m_HeroDesc.m_armyType;
        m_kSpawnPoint = spawnPoint;

        // The name joins side and hero id, e.g. SIDE_Enemy with id 1001 gives CtrlSIDE_Enemy_1001.
        this.name = "Ctrl" + eMySide.ToString() + "_" + m_TempId.ToString();

        m_kObj = this.gameObject;
        // Self and Ally share the Self layer; any side other than these and Enemy falls into
        // Neutral.
        if (eMySide == ESide.SIDE_Self || eMySide == ESide.SIDE_Ally)
        {
            m_kObj.layer = LayerMask.NameToLayer("Self");
        }
        else if (eMySide == ESide.SIDE_Enemy)
        {
            m_kObj.layer = LayerMask.NameToLayer("Enemy");
        }
        else
        {
            m_kObj.layer = LayerMask.NameToLayer("Neutral");
        }
        m_kTrans = m_kObj.transform;
        m_kTrans.position = m_kSpawnPoint;

        // An empty root holds the model and the selection ring, so both sit at the army's local
        // origin with identity rotation and unit scale.
        m_kModelRootObj = new GameObject("ModelRoot");
        m_kModelRootObj.transform.parent = m_kTrans;
        m_kModelRootObj.transform.localPosition = Vector3.zero;
        m_kModelRootObj.transform.localRotation = Quaternion.identity;
        m_kModelRootObj.transform.localScale = Vector3.one;

        // Codes that start with "10000" get the side's integer value appended, so one code
        // resolves to a per-side prefab; other codes are used as given.
        m_kModelObj = CreatModel(m_HeroDesc.m_modelCode.StartsWith("10000") ? m_HeroDesc.m_modelCode + "_" + ((int)eMySide) : m_HeroDesc.m_modelCode);
        m_kModelObj.transform.parent = m_kModelRootObj.transform;
        m_kModelObj.transform.localPosition = Vector3.zero;
        m_kModelObj.transform.localRotation = Quaternion.identity;
        m_kModelObj.transform.localScale = Vector3.one;

        m_kSelectObj = ResourcesManager.Instance.GetPrefab("Selected");
        m_kSelectObj.transform.parent = m_kModelRootObj.transform;
        m_kSelectObj.transform.localPosition = Vector3.zero;
        m_kSelectObj.transform.localScale = Vector3.one;

        // The ring prefab must contain children named green and red; Find returns null otherwise
        // and reading .gameObject would throw.
        m_kSelectGreenObj = m_kSelectObj.transform.Find("green").gameObject;
        m_kSelectRedObj = m_kSelectObj.transform.Find("red").gameObject;


        m_MotionCtrl = m_kObj.AddComponent<MotionControl>();
        m_MotionCtrl.SetControlObj(m_kModelObj);

        // Only the player side faces +Z; allies, enemies and neutrals all face -Z.
        Vector3 forwardDir = (eMySide == ESide.SIDE_Self ? Vector3.forward : -Vector3.forward);
        m_kTrans.forward = forwardDir;

        m_lsUnits = new List<PreviewUnit>();
        int number = 0;
        // Troop types outside these four leave number at 0. That skips the flag, soldiers and
        // formation entirely, so m_kFormation stays null and the per-step formation code does
        // nothing.
        if (m_eMili == EMili.MT_Qi)
        {
            number = CommonDefine.FightDefine.m_Max_Soldier_Qi;
        }
        else if (m_eMili == EMili.MT_Gong)
        {
            number = CommonDefine.FightDefine.m_Max_Soldier_Gong;
        }
        else if (m_eMili == EMili.MT_Qiang)
        {
            number = CommonDefine.FightDefine.m_Max_Soldier_Qiang;
        }
        else if (m_eMili == EMili.MT_Ceshi)
        {
            number = CommonDefine.FightDefine.m_Max_Soldier_Ceshi;
        }
        if (number != 0)
        {
            m_kQiziObj = ResourcesManager.Instance.GetPrefab("Qizi");
            InstanceQiziMaterial Qizi = m_kQiziObj.GetComponentInChildren<InstanceQiziMaterial>();
            Qizi.SetColor(eMySide);
            Qizi.SetName(m_HeroDesc.m_flag);
            m_kQiziObj.transform.position = m_kTrans.position;
            m_kQiziObj.transform.rotation = m_kTrans.rotation;
            m_kQiziObj.transform.localScale = Vector3.one;
            // The flag and soldiers are parented to the army's parent rather than the army, so
            // they do not inherit its motion; FixedUpdate and UpdateFormationPosition move them
            // instead.
            m_kQiziObj.transform.parent = m_kTrans.parent;
            for (int i = 0; i < number; i++)
            {
                GameObject soldierPrefab = ResourcesManager.Instance.GetCharacterPrefab(m_HeroDesc.m_soldierModelIndex + "_" + ((int)eMySide));
                // Each soldier starts at a random spot within ±5 units on X and Z of the spawn
                // point; the formation then pulls it to its slot.
                Vector3 generatePosition = m_kSpawnPoint + new Vector3(Random.Range(-5f, 5f), 0.0f, Random.Range(-5f, 5f));
                PreviewUnit unit = soldierPrefab.AddComponent<PreviewUnit>();
                unit.Initialize(this, generatePosition, forwardDir, i);
                unit.transform.parent = m_kTrans.parent;
                m_lsUnits.Add(unit);
            }
            SetFormation(number);
        }
        //添加路径
        m_kArmyPath = GetObj().AddComponent<PreviewArmyPath>();
        // Initial path speed; SetMoveAnimSpeed refreshes it from GetSpeed on every move update.
        m_kArmyPath.speed = GetSpeed();

        //阴影调整
        shadowSizeFactor = 1f;
        EffectManager.Instance.GetShadowPool().AttachTarget(GetModelObj());


        if (GetModelObj())
        {
            // When a ShadowEffect is on the model, it is sized to 1.2 by 1.2 times
            // shadowSizeFactor, which starts at 1 and is recomputed each physics step.
            shadowSize = new Vector2(1.2f, 1.2f);
            kShadow = GetModelObj().GetComponent<ShadowEffect>();
            if (kShadow != null)
            {
                kShadow.size = shadowSize * shadowSizeFactor;
            }
        }

        // Smoke starts visible and is parented to the army, so it travels with it.
        m_kSmoke = ResourcesManager.Instance.GetPrefab("ArmySmoke");
        m_kSmoke.transform.parent = m_kTrans;
        m_kSmoke.transform.localPosition = Vector3.zero;
        m_kSmoke.SetActive(true);

        // Each innate's range marker sits at the army's origin and starts hidden; the innate
        // preview scripts switch them on. QunShang is drawn at half scale and Tuji at 0.8.
        BeiciRange = ResourcesManager.Instance.GetPrefab("BeiciRange");
        BeiciRange.transform.parent = m_kTrans;
        BeiciRange.transform.localPosition = Vector3.zero;
        BeiciRange.transform.localEulerAngles = Vector3.zero;
        BeiciRange.SetActive(false);

        QunshangRange = ResourcesManager.Instance.GetPrefab("QunShangRange");
        QunshangRange.transform.parent = m_kTrans;
        QunshangRange.transform.localScale = Vector3.one * 0.5f;
        QunshangRange.transform.localPosition = Vector3.zero;
        QunshangRange.SetActive(false);

        TujiRange = ResourcesManager.Instance.GetPrefab("TujiRange");
        TujiRange.transform.parent = m_kTrans;
        TujiRange.transform.localScale = Vector3.one * 0.8f;
        TujiRange.transform.localPosition = Vector3.zero;
        TujiRange.SetActive(false);

        YuansheRange = ResourcesManager.Instance.GetPrefab("YuanSheRange");
        YuansheRange.transform.parent = m_kTrans;
        YuansheRange.transform.localPosition = Vector3.zero;
        YuansheRange.SetActive(false);

        DunShouRange = ResourcesManager.Instance.GetPrefab("DunShouRange");
        DunShouRange.transform.parent = m_kTrans;
        DunShouRange.transform.localPosition = Vector3.zero;
        DunShouRange.SetActive(false);

        //加载特效
        m_kAttackSkills = new List<MiliBase.Skill>();

        // Each entry pairs a skill id with a level. Entries whose id is 0 are skipped, so the list
        // may be shorter than the array, and AttackOrder needs at least one skill left here.
        KeyValuePair<int, int>[] attacks = m_HeroDesc.m_attack;
        for (int i = 0; i < attacks.Length; i++)
        {
            int id = attacks[i].Key;
            if (id == 0)
            {
                continue;
            }
            int level = attacks[i].Value;
            MiliBase.Skill skill = new MiliBase.Skill(id, level, false);

            m_kAttackSkills.Add(skill);
            // Effect assets for each kept skill are loaded here, at Init, rather than at attack
            // time.
            EffectManager.Instance.LoadSkillEffect(id, level);
        }
    }

    /// <summary>
    /// Selection shows the ring with green only; red is forced off in both cases.
    /// </summary>
    public void OnSelected(bool isSelect)
    {
        if (m_kSelectObj != null)
        {
            m_kSelectObj.SetActive(isSelect);
        }
        if (m_kSelectGreenObj != null)
        {
            m_kSelectGreenObj.SetActive(isSelect);
        }
        if (m_kSelectRedObj != null)
        {
            m_kSelectRedObj.SetActive(false);
        }
    }

    /// <summary>
    /// Locking shows the ring with red only. Only the ring is null-checked, so the red and green
    /// children must exist whenever it does.
    /// </summary>
    public void OnLocking(bool isSelect)
    {
        if (m_kSelectObj != null)
        {
            m_kSelectObj.SetActive(isSelect);
            m_kSelectRedObj.SetActive(isSelect);
            m_kSelectGreenObj.SetActive(false);
        }
    }

    public Transform GetTrans()
    {
        return m_kTrans;
    }

    public ESide GetSide()
    {
        return m_eMySide;
    }
    public string GetSoldierModel()
    {
        return m_HeroDesc.m_soldierModelIndex;
    }

    public GameObject GetObj()
    {
        return m_kObj;
    }

    public EMili GetEMili()
    {
        return m_eMili;
    }

    public PreviewArmyPath GetArmyPath()
    {
        return m_kArmyPath;
    }

    /// <summary>
    /// The index must be within 0 to GetUnitCount()-1; List indexing throws otherwise.
    /// </summary>
    public PreviewUnit GetUnitAt(int nIndex)
    {
        return m_lsUnits[nIndex];
    }

    public int GetUnitCount()
    {
        return m_lsUnits.Count;
    }

    /// <summary>
    /// AttackOrder calls this when a ranged attack begins, setting every unit's m_fireTime to 2.
    /// </summary>
    public void ResetLongAttackTime()
    {
        for (int i = 0; i < m_lsUnits.Count; i++)
        {
            m_lsUnits[i].m_fireTime = 2;
        }
    }

    /// <summary>
    /// Position and direction are flattened onto the ground plane (y = 0), so distance and facing
    /// math ignore height and model bob.
    /// </summary>
    public Vector3 GetPos()
    {
        return new Vector3(m_kTrans.position.x, 0, m_kTrans.position.z);
    }

    public Vector3 GetDir()
    {
        return new Vector3(m_kTrans.forward.x, 0, m_kTrans.forward.z);
    }

    /// <summary>
    /// Velocity is read straight from the path component.
    /// </summary>
    public Vector3 GetVel()
    {
        return m_kArmyPath.kCurrentVelocity;
    }

    /// <summary>
    /// With the default multiple of 2 the bonus term is 0 and the hero's move speed is used as is;
    /// a multiple of 3 adds 6, and 1.5 subtracts 3.
    /// </summary>
    public float GetSpeed()
    {
        return m_HeroDesc.m_moveSpeed + 6f * (GetExtraMoveSpeedMultiple() - 2);
    }

    /// <summary>
    /// Virtual so a subclass can change the value that GetSpeed builds on.
    /// </summary>
    public virtual float GetExtraMoveSpeedMultiple()
    {
        return fExtraMoveSpeedMultiple;
    }

    public PreviewArmy GetTarget()
    {
        return m_kTarget;
    }

    /// <summary>
    /// Each unit receives the target army's ground position; with no target it returns false and
    /// leaves targetPos at Vector3.zero.
    /// </summary>
    public bool GetUnitAttackTarget(int unitIndex, out Vector3 targetPos)
    {
        targetPos = Vector3.zero;
        if (m_kTarget == null)
        {
            return false;
        }
        targetPos = m_kTarget.GetPos();
        return true;
    }

    public Army.eGroupAction GetAction()
    {
        return m_eCurrentAction;
    }

    /// <summary>
    /// Returns the army to its spawn point, snaps every soldier onto the army's position,
    /// reactivates everything and issues StandOrder. The closing formation update hands each
    /// soldier its slot at once, instead of on the next physics step.
    /// </summary>
    public void Show()
    {
        m_kQiziObj.SetActive(true);
        m_kSmoke.SetActive(true);
        m_kTrans.position = m_kSpawnPoint;
        for (int i = 0; i < m_lsUnits.Count; i++)
        {
            m_lsUnits[i].GetTransform().position = GetTrans().position;
            m_lsUnits[i].Show();
        }
        this.gameObject.SetActive(true);

        this.ShowShadow();
        this.StandOrder();
        UpdateFormationPosition();
    }

    /// <summary>
    /// The move and attack flags are cleared first, so FixedUpdate cannot complete a move or attack
    /// for a hidden army. Hide then drops pending move and charge callbacks, hides every marker and
    /// unit, and clears the target.
    /// </summary>
    public void Hide()
    {
        m_IsAttack = false;
        m_IsMove = false;

        m_kArmyPath.canMove = false;

        m_MoveFinishDelegate = null;
        m_TujiFinishDelegage = null;

        this.StopMotion();
        this.HideShadow();

        m_kSmoke.SetActive(false);
        m_kQiziObj.SetActive(false);

        BeiciRange.SetActive(false);
        QunshangRange.SetActive(false);
        YuansheRange.SetActive(false);
        TujiRange.SetActive(false);
        DunShouRange.SetActive(false);

        OnSelected(false);
        OnLocking(false);

        for (int i = 0; i < m_lsUnits.Count; i++)
        {
            m_lsUnits[i].Hide();
        }
        this.SetTargetMili(null);
        this.gameObject.SetActive(false);
    }

    private void HideShadow()
    {
        if (kShadow != null)
        {
            kShadow.Hide();
        }
    }

    private void ShowShadow()
    {
        if (kShadow != null)
        {
            kShadow.Show();
        }
    }

    public bool IsDead()
    {
        return false;
    }

    public float GetAttackRange()
    {
        return 999;       //default attack range
    }

    /// <summary>
    /// The index must be valid for the skill list built in Init.
    /// </summary>
    public MiliBase.Skill GetAttackSkillsByIndex(int index)
    {
        return m_kAttackSkills[index];
    }

    protected GameObject CreatModel(string strModel)
    {
        GameObject kModel = ResourcesManager.Instance.GetCharacterPrefab(strModel);	// 创建模型
        return kModel;
    }

    /// <summary>
    /// The formation is anchored on the model's world position facing world +Z, and
    /// UpdateFormationPosition re-anchors it each step. Troop types outside the four leave
    /// m_kFormation null.
    /// </summary>
    private void SetFormation(int nSoldires)
    {
        if (GetEMili() == EMili.MT_Qiang)
        {
            m_kFormation = new Formation(Formation.eFormationType.FT_QIANG, GetModelObj().transform.position, Vector3.forward, nSoldires);
        }
        else if (GetEMili() == EMili.MT_Gong)
        {
            m_kFormation = new Formation(Formation.eFormationType.FT_GONG, GetModelObj().transform.position, Vector3.forward, nSoldires);
        }
        else if (GetEMili() == EMili.MT_Qi)
        {
            m_kFormation = new Formation(Formation.eFormationType.FT_QI, GetModelObj().transform.position, Vector3.forward, nSoldires);
        }
        else if (GetEMili() == EMili.MT_Ceshi)
        {
            m_kFormation = new Formation(Formation.eFormationType.FT_CESHI, GetModelObj().transform.position, Vector3.forward, nSoldires);
        }
    }

    public GameObject GetModelObj()
    {
        return m_kModelObj;
    }

    public void SetTargetMili(PreviewArmy kTarget)
    {
        m_kTarget = kTarget;
    }

    private GameObject TUJIEffect;
    private bool beginBlink = false;
    private PreviewArmy currentBlinkTarget = null;
    private CommonVoidDelegate m_TujiFinishDelegage;

    /// <summary>
    /// Acted on only in FixedUpdate while the innate id is TUJI; the callback runs once, when the
    /// army comes within 6 units of the target.
    /// </summary>
    public void SetBlinkTarget(PreviewArmy target, CommonVoidDelegate finished)
    {
        currentBlinkTarget = target;
        beginBlink = true;

        m_TujiFinishDelegage = finished;
    }

    public void SetInnateId(int id)
    {
        m_InnateId = id;
    }

    /// <summary>
    /// Targets for the QUNSHANGE volley in AttackMotionFunction; with null, that branch falls back
    /// to a single shot at the current target.
    /// </summary>
    public void SetEnemeyList(List<PreviewArmy> list)
    {
        m_AttackEnemy = list;
    }

    // 设置部队待命的处理
    public void StandOrder()
    {
        // 更改行动行为
        SetAction(Army.eGroupAction.GA_IDLE);

        // 部队播放待机动作
        PlayCurMotion("stand", null, null);
    }

    public void UpdateStand()
    {
        // 更新编队
        UpdateFormationPosition();
    }

    public void StandFinish()
    {
        StopMotion();
    }

    // 设置部队移动命令
    public void MoveOrder(Vector3 targetPos, CommonVoidDelegate handler)
    {
        // 开启路径搜索
        m_kArmyPath.canMove = true;
        // The cut component stays off while the path drives the army and is turned back on in
        // MoveFinish.
        m_kArmyPath.cut.enabled = false;
        m_kArmyPath.enabled = true;
        m_kArmyPath.SetTarget(targetPos);

        // The run motion plays with no callbacks, which also drops any attack callbacks left on
        // the motion controller.
        PlayCurMotion("run", null, null);

        // 更改行动行为
        SetAction(Army.eGroupAction.GA_MOVE);

        // 部队当前目标为空
        SetTargetMili(null);

        // Lets FixedUpdate poll UpdateMove until the path reports arrival.
        m_IsMove = true;

        m_MoveFinishDelegate = handler;

    }

    public bool UpdateMove()
    {
        // Both speeds come from the same call, so the ratio is 1 and the scale is 0.5 × 1 + 0.5 =
        // 1. The call still refreshes the path speed through SetMoveAnimSpeed.
        float baseSpeed = GetSpeed();
        float ratioSpeed = GetSpeed();

        // 根据移动速度，来改变播放速率
        SetMoveAnimSpeed(0.5f *(baseSpeed / ratioSpeed) + 0.5f);

        UpdateFormationPosition();

        // Done only when the path has both reached the target and finished seeking; otherwise
        // FixedUpdate keeps calling this.
        if (m_kArmyPath.TargetReached && m_kArmyPath.SeekIsDone())
        {
            return true;
        }

        return false;
    }

    public void MoveFinish()
    {
        // 关闭路径搜索
        m_kArmyPath.canMove = false;
        m_kArmyPath.cut.enabled = true;
        m_kArmyPath.enabled = false;

        // 重置速度
        SetMoveAnimSpeed(1f);

        // 士兵开始闲置
        StopMotion();

        // The handler is cleared after one call, so a later MoveFinish does not repeat it.
        if (m_MoveFinishDelegate != null)
        {
            m_MoveFinishDelegate();
            m_MoveFinishDelegate = null;
        }
    }

    // 攻击命令
    public void AttackOrder(PreviewArmy target)
    {
        // 设置部队攻击目标
        SetTargetMili(target);

        // 如果两者距离大于近战判定距离则播放远程攻击
        if (Vector3.Distance(m_kTarget.GetPos(), GetPos()) < CommonDefine.FightDefine.m_Melee_Attack_Range)
        {
            SetAction(Army.eGroupAction.GA_ATTACK);
        }
        else
        {
            SetAction(Army.eGroupAction.GA_ATTACKLONG);
            ResetLongAttackTime();
        }
        // Cleared before playing, so that this swing's finish callback, not an earlier one, is
        // what ends the attack.
        attackFinish = false;

        // Skills are used round-robin: with three skills the index runs 0, 1, 2, 0. An empty list
        // would throw at this lookup before the modulo is reached.
        attackSkill = GetAttackSkillsByIndex(m_nNormalAttackIndex);
        // The skill's action name picks the animation; AttackMotionFunction handles its events and
        // AttackMotionFinish marks its end.
        PlayCurMotion(attackSkill.GetSkillDesc().m_strAction, AttackMotionFunction, AttackMotionFinish);
        m_nNormalAttackIndex++;
        m_nNormalAttackIndex %= m_kAttackSkills.Count;
        m_IsAttack = true;
    }

    public bool UpdateAttack()
    {
        // 锁定目标
        m_kTrans.forward = m_kTarget.GetPos() - GetPos();
        // Facing is turned toward the target every step before the formation follows. The attack
        // ends once the animation's finish callback has set attackFinish.
        UpdateFormationPosition();
        return attackFinish;
    }

    private void AttackFinish()
    {
        // 士兵开始闲置
        if (!attackFinish)
        {
            StopMotion();
        }
    }

    public void SetAction(Army.eGroupAction eAction)
    {
        m_eCurrentAction = eAction;
    }

    // 攻击回调
    private void AttackMotionFunction(string function, float factor)
    {
        // Only the event named Affect1 does anything; other event names and the factor are
        // ignored.
        if (function == "Affect1")
        {
            // Archer and Ceshi troops fire projectiles; cavalry and spear troops fire none.
            if (this.m_eMili == EMili.MT_Gong || this.m_eMili == EMili.MT_Ceshi)
            {
                // With QUNSHANGE and a list set, one bullet is fired at each listed enemy, and an
                // empty list fires nothing.
                if (m_InnateId == InnateType.QUNSHANGE && m_AttackEnemy != null)
                {
                    for (int i = 0; i < m_AttackEnemy.Count; i++)
                    {
                        // Bullets start 1.8 units above the army's ground point, scaled by its Y
                        // scale: at scale 1.5 the start is 2.7 up.
                        Vector3 vStart = GetPos() + new Vector3(0, 1.8f, 0) * GetTrans().localScale.y;
                        float bulletSpeed = attackSkill.GetSkillDesc().m_fBulletSpeed;
                        GameObject target = m_AttackEnemy[i].GetObj();
                        TrajectoryControl traj = EffectManager.Instance.FireBulletFx(attackSkill.GetSkillDesc().m_strBullet,
                                                            vStart, target, bulletSpeed, 0);

                        traj.CurrentEjectionTimes = 0;
                        traj.Skill = attackSkill;
                        // Each bullet reports its hits to AttackBulletHit.
                        traj.OnCollisionEvent += AttackBulletHit;
                    }
                }
                else
                {
                    Vector3 vStart = GetPos() + new Vector3(0, 1.8f, 0) * GetTrans().localScale.y;
                    float bulletSpeed = attackSkill.GetSkillDesc().m_fBulletSpeed;
                    GameObject target = m_kTarget.GetObj();
                    TrajectoryControl traj = EffectManager.Instance.FireBulletFx(attackSkill.GetSkillDesc().m_strBullet,
                                                            vStart, target, bulletSpeed, 0);

                    traj.CurrentEjectionTimes = 0;
                    traj.Skill = attackSkill;
                    traj.OnCollisionEvent += AttackBulletHit;
                }
            }
            else if (m_eMili == EMili.MT_Qi || m_eMili == EMili.MT_Qiang)
            {
                // BEIXI raises its preview update at the hit frame itself, because these troops
                // launch no bullet to wait for.
                if (m_InnateId == InnateType.BEIXI)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.InnatePreview_Update, m_InnateId);
                }
            }
        }

    }

    private void AttackMotionFinish()
    {
        attackFinish = true;
    }

    private void AttackBulletHit(TrajectoryControl e, GameObject hit, int phase)
    {
        // Raised once per bullet collision, so a QUNSHANGE volley at three enemies can raise up to
        // three events.
        if (m_InnateId == InnateType.YUANSHE || m_InnateId == InnateType.QUNSHANGE)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.InnatePreview_Update, m_InnateId);
        }
    }

    /// <summary>
    /// Re-anchors the formation on the model's world position and facing, then gives unit i the
    /// slot GetPosG(i) to head for. Does nothing when no formation exists.
    /// </summary>
    public void UpdateFormationPosition()
    {
        if (m_kFormation != null)
        {
            m_kFormation.SetArmyPosAndDir(GetModelObj().transform.position, GetModelObj().transform.forward);
            for (int i = 0; i < m_lsUnits.Count; i++)
            {
                m_lsUnits[i].SetTargetPos(m_kFormation.GetPosG(i));
            }
        }
    }

    /// <summary>
    /// The callbacks are set after Play and replace the previous ones, so passing null clears
    /// callbacks left from an earlier attack.
    /// </summary>
    public void PlayCurMotion(string strMotion, MotionFunctionDelegate function = null, MotionFinishDelegage finish = null)
    {
        m_MotionCtrl.Play(strMotion);
        m_MotionCtrl.MotionFunction = function;
        m_MotionCtrl.MotionFinish = finish;
    }

    public void StopMotion()
    {
        m_MotionCtrl.StopMotion();
    }

    /// <summary>
    /// Scales soldier and army animation alike, then refreshes the path speed from GetSpeed.
    /// </summary>
    public void SetMoveAnimSpeed(float fSpeed)
    {
        for (int i = 0; i < m_lsUnits.Count; i++)
        {
            m_lsUnits[i].SetMoveAnimSpeed(fSpeed);
        }
        m_MotionCtrl.SetMotionScale(fSpeed);

        m_kArmyPath.speed = GetSpeed();
    }

    /// <summary>
    /// A move that finishes this step skips the attack check; otherwise an unfinished move and a
    /// running attack are both updated. Either completion clears its flag, tidies up and returns
    /// the army to standing.
    /// </summary>
    void FixedUpdate()
    {
        if ( m_IsMove && UpdateMove() )
        {
            m_IsMove = false;
            MoveFinish();
            StandOrder();
        }
        else if ( m_IsAttack && UpdateAttack() )
        {
            m_IsAttack = false;
            AttackFinish();
            StandOrder();
        }

        
        // The ring follows the model's local X and Z just above the ground at 0.05, ignoring the
        // model's bob.
        m_kSelectObj.transform.localPosition = new Vector3(m_kModelObj.transform.localPosition.x, 0.05f, m_kModelObj.transform.localPosition.z);

        if (m_kFormation != null)
        {
            // The flag eases toward the formation's flag slot: at a 0.02 s fixed step it closes
            // 0.24 of the remaining gap per step. Its height is then matched to the model.
            m_kQiziObj.transform.position = Vector3.Lerp(m_kQiziObj.transform.position, m_kFormation.GetQiziG(), Time.fixedDeltaTime * 12);
            m_kQiziObj.transform.rotation = m_kTrans.rotation;
            m_kQiziObj.transform.position = new Vector3(m_kQiziObj.transform.position.x, GetModelObj().transform.position.y, m_kQiziObj.transform.position.z);
        }


        //根据上下震动调整阴影大小
        shadowSizeFactor = 1f - 0.06f * GetModelObj().transform.localPosition.y;
        // The shadow shrinks as the model rises: at local y 0.5 the factor is 1 − 0.03 = 0.97,
        // giving a size of 1.164 by 1.164.
        if (kShadow != null)
        {
            kShadow.size = shadowSize * shadowSizeFactor;
        }

        //如果是突击天赋
        if (m_InnateId == InnateType.TUJI)
        {
            // The charge effect is created on first need and kept parented to the army, hidden
            // until a charge runs.
            if (TUJIEffect == null)
            {
                GameObject targetEffect = ResourcesManager.Instance.LoadEffectPrefab("buff_800003");
                TUJIEffect = Instantiate(targetEffect, m_kTrans.position, Quaternion.identity) as GameObject;
                TUJIEffect.transform.parent = m_kTrans;
                TUJIEffect.transform.localPosition = Vector3.zero;
                TUJIEffect.SetActive(false);
            }

            if (beginBlink)
            {
                if (currentBlinkTarget != null)
                {
                    TUJIEffect.SetActive(true);
                    // targetDir points from the target to this army, so facing -targetDir turns
                    // the army toward the target.
                    Vector3 targetDir = (GetTrans().position - currentBlinkTarget.GetPos()).normalized;

                    float distance = Vector3.Distance(GetTrans().position, currentBlinkTarget.GetPos());
                    // Beyond 6 units the army moves forward at fBlinkParas units per second, 0.4
                    // units per 0.02 s step at the value 20.
                    if (distance > 6f)
                    {
                        GetTrans().forward = -targetDir;
                        GetTrans().Translate((Vector3.forward * fBlinkParas) * Time.fixedDeltaTime);
                    }

                    // Distance is measured before the move, so the stop is detected on the step
                    // after the army comes within 6 units. The finish callback is then called once
                    // and cleared.
                    if (distance <= 6f)
                    {
                        if (TUJIEffect != null)
                        {
                            TUJIEffect.SetActive(false);
                        }

                        if (m_TujiFinishDelegage != null)
                        {
                            m_TujiFinishDelegage();
                            m_TujiFinishDelegage = null;
                        }
                        beginBlink = false;
                    }
                }
                else
                {
                    // A null target ends the charge without calling the callback.
                    beginBlink = false;
                }

                // Soldiers are re-slotted on every charging step, because the army is moved here
                // rather than by the path component.
                UpdateFormationPosition();
            }
        }
    }

    /// <summary>
    /// Charge speed in units per second, used by the translate in FixedUpdate.
    /// </summary>
    private float fBlinkParas = 20;
}
