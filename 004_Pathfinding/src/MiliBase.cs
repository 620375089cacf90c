/*
 * Runs one combat unit in a Unity scene. Initialize copies a descriptor into fields and a MiliData
 * stat holder, builds a separate model root holding the model and selection marker, and adds a
 * MotionControl, so it must run before the getters and combat calls are used. The stat getters
 * combine a MiliData base value with its extra constant and multiple values, often against a given
 * opponent. An attack runs MakeDamage, which calls SkillAffect for state-driven skill effects,
 * CalcDamage, and the virtual HPChange, then applies reflect, lifesteal and kill bookkeeping
 * through UpdateKillData. SkillTarget builds target lists through FightData's kFightMain, and
 * Attacker is cleared about two seconds after its last non-null assignment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiliBase : MonoBehaviour
{
	/// <summary>
	/// Pairs a skill id and level with per-use counters that MakeDamage updates: hitNums grows on
	/// every call and killNums on every kill, so one Skill instance tracks one use of the skill
	/// across all its hits.
	/// </summary>
	[Serializable]
	public class Skill
	{
		public bool isSkill;

		public int skillId;

		public int skillLv;

		/// <summary>
		/// MakeDamage multiplies CalcDamage's result by this before any buff multiplier, so the
		/// default 1 leaves damage unscaled.
		/// </summary>
		public float damageFactor = 1f;

		/// <summary>
		/// Incremented at the start of MakeDamage, so the first hit sees 1, which is the value the
		/// SkillHitNumEQ1 branch waits for; it also feeds the hit-count damage buff.
		/// </summary>
		public int hitNums;

		public int killNums;

		public bool killEventFinish;

		/// <summary>
		/// MakeDamage compares this with the unit being hit, so the main-target shockwave buff
		/// fires only on that one unit.
		/// </summary>
		public MiliBase target;

		public Skill(int skillId, int skillLv, bool isSkill = false)
		{
			this.skillId = skillId;
			this.skillLv = skillLv;
			killNums = 0;
			hitNums = 0;
			killEventFinish = false;
			this.isSkill = isSkill;
		}

		/// <summary>
		/// Looked up by id and level on every call with nothing cached, so a changed skillLv takes
		/// effect on the next call.
		/// </summary>
		public SkillDesc GetSkillDesc()
		{
			return DataManager.Instance.SkillDescContainer.GetData(skillId, skillLv);
		}

		public virtual void ResetCurrentTime()
		{
		}
	}

	protected string m_strName;

	[SerializeField]
	protected MiliData m_kData;

	protected int m_TempId;

	protected long m_Uid;

	protected ESide m_eMySide;

	protected EMili m_eMili;

	/// <summary>
	/// IsDead reads this. MakeDamage takes kill bookkeeping only when it turns true during
	/// HPChange, which the base HPChange never does.
	/// </summary>
	protected bool m_bDead;

	/// <summary>
	/// Only the descriptor flag; CanResurrect also returns true for a resurrection buff, while
	/// UpdateDeathData reads this raw flag alone.
	/// </summary>
	protected bool m_bCanResurrect;

	[HideInInspector]
	public bool m_bIsDisappear;

	protected float m_fResurrectTime;

	[HideInInspector]
	public float m_fCurrentResurrectTime;

	/// <summary>
	/// When true, CalcDamage uses zero defence for the target whatever the damage type.
	/// </summary>
	public bool m_bAttackNotDefend;

	protected GameObject m_kObj;

	/// <summary>
	/// Created without a parent, so it does not follow this object's transform after Initialize; it
	/// holds both models and the selection marker, and the hide methods deactivate it separately.
	/// </summary>
	protected GameObject m_kModelRootObj;

	protected GameObject m_kModelObj;

	/// <summary>
	/// Alternate model registered by SetModelObj2; SetMotionAttachObj switches between it and the
	/// main model.
	/// </summary>
	protected GameObject m_kModelObj2;

	/// <summary>
	/// The model that was last chosen by SetMotionAttachObj; the summon effects follow its position
	/// every Update.
	/// </summary>
	protected GameObject m_kCurrentModelObj;

	protected GameObject m_kSelectObj;

	protected GameObject m_kSelectGreenObj;

	protected GameObject m_kSelectRedObj;

	protected Transform m_kTrans;

	protected Skill m_kCurSkill;

	protected MotionControl m_MotionCtrl;

	protected Vector3 m_kSpawnPoint;

	protected MiliBase m_kTarget;

	protected MiliBase m_kSkillTarget;

	/// <summary>
	/// A summon starts with its model hidden, passes kill credit to m_kSummoner, is left out of
	/// death counts, and its own deaths never count as kills.
	/// </summary>
	public bool m_bIsSummon;

	public MiliBase m_kSummoner;

	[HideInInspector]
	public bool m_bSummonShow;

	[HideInInspector]
	public Transform m_kShowEffect;

	[HideInInspector]
	public Transform m_kHideEffect;

	/// <summary>
	/// Copied from the descriptor, while m_fCreatTime records Time.fixedTime at Initialize.
	/// </summary>
	public float m_fLifeTime;

	public float m_fCreatTime;

	public int m_nSideIndex = -1;

	public int m_nKillNum;

	/// <summary>
	/// Kills since this unit last died; UpdateDeathData resets it to 0 for non-summons.
	/// </summary>
	public int m_nKillWhenNeverDie;

	/// <summary>
	/// Kill streak; UpdateKillData restarts it at 1 when the gap since m_nLastKillTime exceeds the
	/// continuous-kill interval.
	/// </summary>
	public int m_nKillNumContinuous;

	public int m_nDeadNum;

	/// <summary>
	/// Holds a Time.time value despite its prefix; Initialize sets it to the spawn time.
	/// </summary>
	public float m_nLastKillTime;

	/// <summary>
	/// Targeting checks and the skill target lists skip units where this is false, and OnHide
	/// clears it.
	/// </summary>
	[HideInInspector]
	public bool CanBeAttack;

	[HideInInspector]
	public string m_strDeathAudio;

	/// <summary>
	/// Countdown in seconds for Attacker. The setter restores it to 2 on a non-null assignment and
	/// FixedUpdate reduces it.
	/// </summary>
	private float timeClearAttacker = 2f;

	private MiliBase m_kAttacker = null;

	[HideInInspector]
	public int m_heroType;

	public float m_nTotalDamage;

	public float m_nTotalSuffer;

	public int m_nLevel;

	public int m_nStar;

	public int m_nAwoke;

	/// <summary>
	/// Assigned by reference from the descriptor, so this unit and the descriptor share one list.
	/// </summary>
	public List<KeyValuePair<int, int>> m_lsAttackBias;

	/// <summary>
	/// Added to the attacker's range in IsInAttackRange, so larger units can be reached from
	/// farther away.
	/// </summary>
	public float m_fboundRadios;

	/// <summary>
	/// When set, SkillAffect and MakeDamage write buff and damage traces with Debug.LogWarning.
	/// </summary>
	public bool LogDamage;

	/// <summary>
	/// A non-null assignment restarts the two-second timer, and a null one leaves the timer as it
	/// is; MakeDamage assigns this only when the target is on one of the caster's enemy sides.
	/// </summary>
	public MiliBase Attacker
	{
		get
		{
			return m_kAttacker;
		}
		set
		{
			if (value != null)
			{
				timeClearAttacker = 2f;
			}
			m_kAttacker = value;
		}
	}

	/// <summary>
	/// Order matters: m_kData, m_kTrans and the model root are created here, and the getters, the
	/// selection handlers and SkillTarget all dereference them afterwards.
	/// </summary>
	public virtual void Initialize(MiliDesc kDef, ESide eMySide)
	{
		m_fCreatTime = Time.fixedTime;
		m_eMySide = eMySide;
		m_Uid = kDef.m_UId;
		m_TempId = kDef.m_nId;
		m_eMili = kDef.m_eMili;
		m_bCanResurrect = kDef.m_bCanResurrect;
		m_fResurrectTime = kDef.m_fResurrectTime;
		m_fLifeTime = kDef.m_fLifeTime;
		m_bIsSummon = kDef.m_bIsSummon;
		m_heroType = kDef.m_heroType;
		m_nLevel = kDef.m_nLevel;
		m_nStar = kDef.m_nStar;
		m_nAwoke = kDef.m_nAwoke;
		m_kData = new MiliData(this, kDef.m_fHpMax, kDef.m_fHp, kDef.m_fAttackValue, kDef.m_fDefendValue, kDef.m_fMagicAttackValue, kDef.m_fMagicDefendValue, kDef.m_fHitRating, kDef.m_fDodge, kDef.m_fDamageContent, kDef.m_fDamageMultiple, kDef.m_fDamageDecContent, kDef.m_fDamageDecMultiple, kDef.m_fCriticalChance, kDef.m_fTen, kDef.m_fSpeed, kDef.m_fAttackRange, kDef.m_fViewRange);
		m_lsAttackBias = kDef.m_lsAttackBias;
		m_bDead = false;
		m_strName = kDef.m_strName;
		// Objects are named "Ctrl" plus the side name, "_" and the descriptor id; the model root
		// adds "ModelRoot" to the same text.
		base.gameObject.name = "Ctrl" + eMySide.ToString() + "_" + kDef.m_nId;
		m_kObj = base.gameObject;
		// Self and Ally share one layer, Enemy has its own, and every other side, NPC included,
		// gets the Neutral layer.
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
		m_kTrans.position = kDef.m_kSpawnPoint;
		m_kSpawnPoint = kDef.m_kSpawnPoint;
		// The root copies this object's position and rotation once; after that the two objects
		// move independently.
		m_kModelRootObj = new GameObject("Ctrl" + eMySide.ToString() + "_" + kDef.m_nId + "ModelRoot");
		m_kModelRootObj.transform.position = m_kTrans.position;
		m_kModelRootObj.transform.rotation = m_kTrans.rotation;
		MiliBinding.BindMiliBase(m_kObj, this);
		// A model name starting with "10000" gets "_" and the numeric side value appended, so one
		// descriptor can select a different prefab per side, and any other name is used unchanged.
		m_kModelObj = CreatModel((!kDef.m_strModelName.StartsWith("10000")) ? kDef.m_strModelName : (kDef.m_strModelName + "_" + (int)eMySide));
		m_kModelObj.transform.parent = m_kModelRootObj.transform;
		m_kModelObj.transform.localPosition = Vector3.zero;
		m_kModelObj.transform.localRotation = Quaternion.identity;
		m_kModelObj.transform.localScale = Vector3.one;
		m_kSelectObj = ResourcesManager.Instance.GetPrefab("Selected");
		m_kSelectObj.transform.parent = m_kModelRootObj.transform;
		m_kSelectObj.transform.localPosition = new Vector3(0f, 0.5f, 0f);
		m_kSelectObj.transform.localScale = Vector3.one;
		// The Selected prefab must have children named green and red, because .gameObject on a
		// null Find result throws.
		m_kSelectGreenObj = m_kSelectObj.transform.Find("green").gameObject;
		m_kSelectRedObj = m_kSelectObj.transform.Find("red").gameObject;
		m_MotionCtrl = m_kObj.AddComponent<MotionControl>();
		m_MotionCtrl.SetControlObj(m_kModelObj);
		m_kCurrentModelObj = m_kModelObj;
		// Summons stay invisible until OnSummonShow activates m_kModelObj.
		if (m_bIsSummon)
		{
			m_kCurrentModelObj.SetActive(false);
		}
		// NPC units get a default show effect, and SetSummonEffect can replace it later.
		if (GetSide() == ESide.SIDE_NPC)
		{
			m_kShowEffect = EffectManager.Instance.GetEffect("effect_zhaohuan");
		}
		m_nKillNum = 0;
		m_nKillWhenNeverDie = 0;
		m_nKillNumContinuous = 0;
		m_nDeadNum = 0;
		// Seeding with the spawn time means the first kill leaves the streak at 1 whichever branch
		// of UpdateKillData runs: 0 incremented gives 1, and a reset also gives 1.
		m_nLastKillTime = Time.time;
		m_nTotalDamage = 0f;
		m_nTotalSuffer = 0f;
		m_strDeathAudio = kDef.m_strDeathAudio;
	}

	/// <summary>
	/// Virtual so subclasses can choose where the model prefab comes from.
	/// </summary>
	protected virtual GameObject CreatModel(string strModel)
	{
		return ResourcesManager.Instance.GetCharacterPrefab(strModel);
	}

	public string GetName()
	{
		return m_strName;
	}

	public bool IsArmyType()
	{
		// Same list as IsEMiliCanBeSkillTarget plus MT_Che, so an MT_Che unit counts as army but
		// is refused by the skill-target filters.
		return GetEMili() == EMili.MT_Qi || GetEMili() == EMili.MT_Qiang || GetEMili() == EMili.MT_Ceshi || GetEMili() == EMili.MT_Gong || GetEMili() == EMili.MT_Boss || GetEMili() == EMili.MT_Che;
	}

	public bool IsEMiliCanBeSkillTarget()
	{
		return GetEMili() == EMili.MT_Qi || GetEMili() == EMili.MT_Qiang || GetEMili() == EMili.MT_Ceshi || GetEMili() == EMili.MT_Gong || GetEMili() == EMili.MT_Boss;
	}

	/// <summary>
	/// Replaces any effects set earlier, including the NPC default from Initialize.
	/// </summary>
	public void SetSummonEffect(SummonDesc summonDesc)
	{
		m_kShowEffect = EffectManager.Instance.GetEffect(summonDesc.m_strShowEffect);
		m_kHideEffect = EffectManager.Instance.GetEffect(summonDesc.m_strHideEffect);
	}

	/// <summary>
	/// Called from Update, so both effects follow whichever model is current every frame.
	/// </summary>
	public void UpdateSummonEffectPos()
	{
		if (m_kShowEffect != null && m_kCurrentModelObj != null)
		{
			m_kShowEffect.position = m_kCurrentModelObj.transform.position;
		}
		if (m_kHideEffect != null && m_kCurrentModelObj != null)
		{
			m_kHideEffect.position = m_kCurrentModelObj.transform.position;
		}
	}

	public MotionControl GetMotionControl()
	{
		return m_MotionCtrl;
	}

	/// <summary>
	/// Play runs first and the callbacks are replaced afterwards; passing null clears any callback
	/// left from an earlier motion.
	/// </summary>
	public void PlayCurMotion(string strMotion, MotionFunctionDelegate function = null, MotionFinishDelegage finish = null)
	{
		m_MotionCtrl.Play(strMotion);
		m_MotionCtrl.MotionFunction = function;
		m_MotionCtrl.MotionFinish = finish;
	}

	/// <summary>
	/// Passing m_kModelObj shows it and hides the alternate; any other object shows m_kModelObj2
	/// and hides the main model. The new current model takes the old one's world position, and
	/// MotionControl is pointed at it.
	/// </summary>
	public void SetMotionAttachObj(GameObject obj)
	{
		if (obj == m_kModelObj)
		{
			if (m_kModelObj2 != null)
			{
				m_kModelObj2.SetActive(false);
			}
			if (m_kModelObj != null)
			{
				m_kModelObj.SetActive(true);
			}
		}
		else
		{
			if (m_kModelObj2 != null)
			{
				m_kModelObj2.SetActive(true);
			}
			if (m_kModelObj != null)
			{
				m_kModelObj.SetActive(false);
			}
		}
		Vector3 position = m_kCurrentModelObj.transform.position;
		m_kCurrentModelObj = obj;
		m_kCurrentModelObj.transform.position = position;
		m_MotionCtrl.SetControlObj(obj);
	}

	public void SetMotionScale(float scale)
	{
		m_MotionCtrl.SetMotionScale(scale);
	}

	public void StopMotion()
	{
		m_MotionCtrl.StopMotion();
	}

	public long GetUid()
	{
		return m_Uid;
	}

	public int GetTempId()
	{
		return m_TempId;
	}

	public ESide GetSide()
	{
		return m_eMySide;
	}

	/// <summary>
	/// The result is a mask tested with &amp; elsewhere; Self and Ally combine into one mask, and
	/// NPC or any other value gives SIDE_NONE.
	/// </summary>
	public ESide GetAllySide()
	{
		if (m_eMySide == ESide.SIDE_Self || m_eMySide == ESide.SIDE_Ally)
		{
			return ESide.SIDE_Self | ESide.SIDE_Ally;
		}
		if (m_eMySide == ESide.SIDE_Enemy)
		{
			return ESide.SIDE_Enemy;
		}
		if (m_eMySide == ESide.SIDE_Neutral)
		{
			return ESide.SIDE_Neutral;
		}
		return ESide.SIDE_NONE;
	}

	/// <summary>
	/// Neutral is hostile to every other side. An NPC gets SIDE_NONE, so it finds no attackable
	/// target through IsTargetCanAttack.
	/// </summary>
	public ESide GetEnemySide()
	{
		if (m_eMySide == ESide.SIDE_Self || m_eMySide == ESide.SIDE_Ally)
		{
			return ESide.SIDE_Enemy | ESide.SIDE_Neutral;
		}
		if (m_eMySide == ESide.SIDE_Enemy)
		{
			return ESide.SIDE_Self | ESide.SIDE_Ally | ESide.SIDE_Neutral;
		}
		if (m_eMySide == ESide.SIDE_Neutral)
		{
			return ESide.SIDE_Self | ESide.SIDE_Ally | ESide.SIDE_Enemy;
		}
		return ESide.SIDE_NONE;
	}

	/// <summary>
	/// Self and Ally fire on one bullet layer and every other side on the other.
	/// </summary>
	public int GetBulletLayer()
	{
		if (m_eMySide == ESide.SIDE_Self || m_eMySide == ESide.SIDE_Ally)
		{
			return 16;
		}
		return 17;
	}

	public MiliData GetMiliData()
	{
		return m_kData;
	}

	public EMili GetEMili()
	{
		return m_eMili;
	}

	public GameObject GetObj()
	{
		return m_kObj;
	}

	public GameObject GetModelRootObj()
	{
		return m_kModelRootObj;
	}

	public GameObject GetModelObj()
	{
		return m_kModelObj;
	}

	/// <summary>
	/// The alternate model is placed at the model root's origin; names containing "400083" are
	/// scaled by 3, and others by 1.5.
	/// </summary>
	public void SetModelObj2(GameObject obj)
	{
		m_kModelObj2 = obj;
		m_kModelObj2.transform.parent = m_kModelRootObj.transform;
		m_kModelObj2.transform.localPosition = Vector3.zero;
		m_kModelObj2.transform.localRotation = Quaternion.identity;
		if (m_kModelObj2.name.Contains("400083"))
		{
			m_kModelObj2.transform.localScale = Vector3.one * 3f;
		}
		else
		{
			m_kModelObj2.transform.localScale = Vector3.one * 1.5f;
		}
	}

	public GameObject GetModelObj2()
	{
		return m_kModelObj2;
	}

	public GameObject GetCurrentModelObj()
	{
		return m_kCurrentModelObj;
	}

	public Transform GetTrans()
	{
		return m_kTrans;
	}

	/// <summary>
	/// The height is dropped, so every distance built from GetPos is measured on the ground plane
	/// only.
	/// </summary>
	public Vector3 GetPos()
	{
		return new Vector3(m_kTrans.position.x, 0f, m_kTrans.position.z);
	}

	public Vector3 GetDir()
	{
		return new Vector3(m_kTrans.forward.x, 0f, m_kTrans.forward.z);
	}

	public Skill GetCurrentSkill()
	{
		return m_kCurSkill;
	}

	public bool CanResurrect()
	{
		return m_bCanResurrect || HasResurrectionBuff();
	}

	public float GetResurrectTime()
	{
		return m_fResurrectTime;
	}

	public float GetViewRange()
	{
		return GetMiliData().fViewRange;
	}

	/// <summary>
	/// Example: base 1000, extra constant 200 and multiple 1.1 give (1000 + 200) × 1.1 = 1320;
	/// SkillTarget divides current HP by this to get a ratio.
	/// </summary>
	public float GetHpInit()
	{
		return (GetMiliData().fHPInit + GetMiliData().GetExtraHpConstantValue()) * GetMiliData().GetExtraHpMultipleValue();
	}

	/// <summary>
	/// mili is the opponent, so the extra values can depend on who is fought, and the result is
	/// floored at 0; the next three getters work the same way.
	/// </summary>
	public float GetHitRating(MiliBase mili)
	{
		return Mathf.Max(0f, (GetMiliData().fHitRating + GetMiliData().GetExtraHitRatingConstantValue(mili)) * GetMiliData().GetExtraHitRatingMultipleValue(mili));
	}

	public float GetDodge(MiliBase mili)
	{
		return Mathf.Max(0f, (GetMiliData().fDodge + GetMiliData().GetExtraDodgeConstantValue(mili)) * GetMiliData().GetExtraDodgeMultipleValue(mili));
	}

	public float GetCriticalChance(MiliBase mili)
	{
		return Mathf.Max(0f, (GetMiliData().fCriticalChance + GetMiliData().GetExtraCriticalChanceConstantValue(mili)) * GetMiliData().GetExtraCriticalChanceMultipleValue(mili));
	}

	public float GetTen(MiliBase mili)
	{
		return Mathf.Max(0f, (GetMiliData().fTen + GetMiliData().GetExtraTenConstantValue(mili)) * GetMiliData().GetExtraTenMultipleValue(mili));
	}

	/// <summary>
	/// The extra multiple shifts speed by 6 per unit away from 2. Example: fSpeed 5 gives 5 at
	/// multiple 2 and 8 at 2.5, while at 1 it gives −1, clamped to 0.
	/// </summary>
	public float GetSpeed()
	{
		return Mathf.Max(0f, GetMiliData().fSpeed + 6f * (GetExtraMoveSpeedMultiple() - 2f));
	}

	public virtual float GetExtraMoveSpeedMultiple()
	{
		return GetMiliData().GetExtraMoveSpeedMultipleValue();
	}

	/// <summary>
	/// Absorbed attack is added before the multiple, so it is scaled too; the defence and magic
	/// getters below follow the same pattern.
	/// </summary>
	public virtual float GetAttackValue(MiliBase mili)
	{
		return (GetMiliData().fAttackValue + GetMiliData().GetExtraAttackValueConstantValue(mili) + GetMiliData().GetAbsorbAttackValue()) * GetMiliData().GetExtraAttackValueMultipleValue(mili);
	}

	public virtual float GetDefendValue(MiliBase mili)
	{
		return (GetMiliData().fDefendValue + GetMiliData().GetExtraDefendValueConstantValue(mili) + GetMiliData().GetAbsorbDefendValue()) * GetMiliData().GetExtraDefendValueMultipleValue(mili);
	}

	public virtual float GetMagicAttackValue(MiliBase mili)
	{
		return (GetMiliData().fMagicAttackValue + GetMiliData().GetExtraMagicAttackValueConstantValue(mili) + GetMiliData().GetAbsorbMagicAttackValue()) * GetMiliData().GetExtraMagicAttackValueMultipleValue(mili);
	}

	public virtual float GetMagicDefendValue(MiliBase mili)
	{
		return (GetMiliData().fMagicDefendValue + GetMiliData().GetExtraMagicDefendValueConstantValue(mili) + GetMiliData().GetAbsorbMagicDefendValue()) * GetMiliData().GetExtraMagicDefendValueMultipleValue(mili);
	}

	/// <summary>
	/// Base and extra values add here, with no multiplication; CalcDamage subtracts the target's
	/// Dec counterparts from them.
	/// </summary>
	public float GetDamageConstant(MiliBase mili)
	{
		return GetMiliData().fDamageConstant + GetMiliData().GetExtraDamageConstantValue(mili);
	}

	public float GetDamageMultiple(MiliBase mili)
	{
		return GetMiliData().fDamageMultiple + GetMiliData().GetExtraDamageMultipleValue(mili);
	}

	public float GetDamageDecConstant(MiliBase mili)
	{
		return GetMiliData().fDamageDecConstant + GetMiliData().GetExtraDamageDecConstantValue(mili);
	}

	public float GetDamageDecMultiple(MiliBase mili)
	{
		return GetMiliData().fDamageDecMultiple + GetMiliData().GetExtraDamageDecMultipleValue(mili);
	}

	public float GetExtraVampiricMultiple()
	{
		return GetMiliData().GetExtraVampiricMultipleValue();
	}

	public float GetExtraVampiricConstant()
	{
		return GetMiliData().GetExtraVampiricConstantValue();
	}

	public float GetExtraVampiricFactor()
	{
		return GetMiliData().GetExtraVampiricFactorValue();
	}

	/// <summary>
	/// Floored at 0.5 whatever MiliData returns.
	/// </summary>
	public float GetExtraShieldFactor()
	{
		return Mathf.Max(0.5f, GetMiliData().GetExtraShieldFactorValue());
	}

	public float GetExtraBacklashDamageMultiple()
	{
		return GetMiliData().GetExtraBacklashDamageMultipleValue();
	}

	public float GetExtraBacklashDamageConstant()
	{
		return GetMiliData().GetExtraBacklashDamageConstantValue();
	}

	public float GetAttackRange()
	{
		return GetMiliData().fAttackRange;
	}

	public virtual float GetExtraAttackSpeedMultiple()
	{
		return GetMiliData().GetExtraAttackSpeedMultipleValue();
	}

	public float GetCriticalValue()
	{
		return GetMiliData().GetCriticalValue();
	}

	public bool IsDead()
	{
		return m_bDead;
	}

	/// <summary>
	/// The base class never has the buff; subclasses override it, and CanResurrect and the kill
	/// filter in MakeDamage consult it.
	/// </summary>
	public virtual bool HasResurrectionBuff()
	{
		return false;
	}

	public virtual void Update()
	{
		UpdateSummonEffectPos();
	}

	/// <summary>
	/// Counts down with fixedDeltaTime only while an attacker is set, so Attacker clears once 2
	/// seconds pass with no new non-null assignment.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if (Attacker != null)
		{
			timeClearAttacker -= Time.fixedDeltaTime;
			if (timeClearAttacker < 0f)
			{
				Attacker = null;
			}
		}
	}

	/// <summary>
	/// Green marks a selected unit and red a locked one; OnBeLocked and OnLocking give the same
	/// look.
	/// </summary>
	public virtual void OnSelected()
	{
		if (m_kSelectObj != null)
		{
			m_kSelectObj.SetActive(true);
		}
		if (m_kSelectGreenObj != null)
		{
			m_kSelectGreenObj.SetActive(true);
		}
		if (m_kSelectRedObj != null)
		{
			m_kSelectRedObj.SetActive(false);
		}
	}

	public virtual void OnUnselected()
	{
		if (m_kSelectObj != null)
		{
			m_kSelectObj.SetActive(false);
		}
		if (m_kSelectGreenObj != null)
		{
			m_kSelectGreenObj.SetActive(false);
		}
		if (m_kSelectRedObj != null)
		{
			m_kSelectRedObj.SetActive(false);
		}
	}

	/// <summary>
	/// Only m_kSelectObj is null-checked; the red and green children are assumed to exist because
	/// Initialize found them.
	/// </summary>
	public virtual void OnBeLocked()
	{
		if (m_kSelectObj != null)
		{
			m_kSelectObj.SetActive(true);
			m_kSelectRedObj.SetActive(true);
			m_kSelectGreenObj.SetActive(false);
		}
	}

	public virtual void OnLocking()
	{
		if (m_kSelectObj != null)
		{
			m_kSelectObj.SetActive(true);
			m_kSelectRedObj.SetActive(true);
			m_kSelectGreenObj.SetActive(false);
		}
	}

	public virtual void OnUnLocking()
	{
		if (m_kSelectObj != null)
		{
			m_kSelectObj.SetActive(true);
			m_kSelectRedObj.SetActive(false);
			m_kSelectGreenObj.SetActive(true);
		}
	}

	public virtual void OnUnBeLocked()
	{
		if (m_kSelectObj != null)
		{
			m_kSelectObj.SetActive(false);
			m_kSelectRedObj.SetActive(false);
			m_kSelectGreenObj.SetActive(false);
		}
	}

	/// <summary>
	/// Only summons hide their show and hide effects here.
	/// </summary>
	public virtual void OnDeathInit()
	{
		if (m_bIsSummon)
		{
			if (m_kShowEffect != null)
			{
				EffectManager.Instance.HideEffect(m_kShowEffect);
			}
			if (m_kHideEffect != null)
			{
				EffectManager.Instance.HideEffect(m_kHideEffect);
			}
		}
	}

	/// <summary>
	/// Deactivates the unit and its model root and sends Milis_Despawn, but leaves m_bDead
	/// unchanged.
	/// </summary>
	public virtual void OnDeathHide()
	{
		m_kObj.SetActive(false);
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Milis_Despawn, this);
		m_kModelRootObj.SetActive(false);
	}

	/// <summary>
	/// The base applies nothing and returns the requested change, so MakeDamage's dealt equals the
	/// computed damage unless a subclass returns a different applied amount.
	/// </summary>
	public virtual float HPChange(MiliBase kcaster, float fHpChange, EDamageText eDamageText = EDamageText.DT_None)
	{
		return fHpChange;
	}

	public virtual void OnSummonShow()
	{
		m_bSummonShow = true;
		m_kModelObj.SetActive(true);
	}

	/// <summary>
	/// Marks the unit dead before OnDeathInit runs, so the hide effect is first passed to
	/// HideEffect and then replayed below.
	/// </summary>
	public virtual void OnSummonHide()
	{
		m_bDead = true;
		OnDeathInit();
		m_kObj.SetActive(false);
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Milis_Despawn, this);
		if (m_kHideEffect != null)
		{
			NsEffectManager.RunReplayEffect(m_kHideEffect.gameObject, true);
		}
		m_kModelRootObj.SetActive(false);
	}

	/// <summary>
	/// Unlike the death paths, this leaves m_bDead unchanged and sends Army_Data_Update_Hp instead
	/// of Milis_Despawn.
	/// </summary>
	public virtual void OnHide()
	{
		m_bIsDisappear = true;
		CanBeAttack = false;
		m_kObj.SetActive(false);
		m_kModelRootObj.SetActive(false);
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Data_Update_Hp, this);
	}

	public virtual void OnSummonEffectShow()
	{
		if (m_kShowEffect != null)
		{
			NsEffectManager.RunReplayEffect(m_kShowEffect.gameObject, true);
		}
	}

	public virtual void OnResurrectOriginal()
	{
	}

	public virtual void OnDestroy()
	{
	}

	/// <summary>
	/// Summons skip all of it. An enemy sends MonsterDead, and also EnemyDead when its descriptor
	/// flag forbids resurrection; a tower in MOBA mode sends KillEnemy naming itself as both
	/// parties with the streak counter just reset to 0.
	/// </summary>
	protected virtual void UpdateDeathData()
	{
		if (!m_bIsSummon)
		{
			m_nDeadNum++;
			m_nKillWhenNeverDie = 0;
			if (m_eMySide == ESide.SIDE_Self)
			{
				LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FightData_Change, FightDataType.DT_ArmyDead, this);
			}
			else if (m_eMySide == ESide.SIDE_Enemy)
			{
				LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FightData_Change, FightDataType.DT_MonsterDead, this);
				if (!m_bCanResurrect)
				{
					LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FightData_Change, FightDataType.DT_EnemyDead, this);
				}
			}
			else if (m_eMySide == ESide.SIDE_Ally)
			{
				LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FightData_Change, FightDataType.DT_AllyDead, this);
			}
			if (m_eMili == EMili.MT_Tower && FightData.Instance().ePlayMode == EPlayMode.PM_MOBA && !m_bIsSummon)
			{
				LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FightData_KillEnemy, this, this, m_nKillWhenNeverDie, m_nKillNumContinuous);
			}
			if (m_eMili == EMili.MT_Collection)
			{
				LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FightData_Change, FightDataType.DT_TreasureChest, this);
			}
		}
	}

	public void SetTargetMili(MiliBase kTarget)
	{
		m_kTarget = kTarget;
	}

	public void SetSkillTarget(MiliBase kTarget)
	{
		m_kSkillTarget = kTarget;
	}

	public MiliBase GetTargetMili()
	{
		return m_kTarget;
	}

	public MiliBase GetSkillTarget()
	{
		return m_kSkillTarget;
	}

	/// <summary>
	/// A set but dead target counts as no target.
	/// </summary>
	public bool IsHasTarget()
	{
		if (m_kTarget == null)
		{
			return false;
		}
		if (m_kTarget.IsDead())
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Example: a Self attacker's enemy mask is Enemy|Neutral, so an Ally target gives 0 after the
	/// &amp; and is refused.
	/// </summary>
	public bool IsTargetCanAttack()
	{
		if (!IsHasTarget())
		{
			return false;
		}
		if ((GetEnemySide() & m_kTarget.GetSide()) == 0)
		{
			return false;
		}
		if (!m_kTarget.CanBeAttack)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Strict comparison: with attack range 3 and target radius 0.5, a ground distance of 3.4 is in
	/// range and 3.5 is not.
	/// </summary>
	public bool IsInAttackRange()
	{
		if (!IsTargetCanAttack())
		{
			return false;
		}
		if ((m_kTarget.GetPos() - GetPos()).magnitude < GetMiliData().fAttackRange + m_kTarget.m_fboundRadios)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Physical (value 0) uses the attack and defend pair and SD_Magic uses the magic pair; any
	/// other type gets 0 attack. A miss returns 0 whatever the stats.
	/// </summary>
	private float CalcDamage(MiliBase kTarget, ESkillDamage eSkillDamage, bool bIsHit, bool bIsCritical)
	{
		float attackValue = 0f;
		attackValue = ((eSkillDamage != 0) ? ((eSkillDamage != ESkillDamage.SD_Magic) ? 0f : GetMagicAttackValue(kTarget)) : GetAttackValue(kTarget));
		float defendValue = 0f;
		if (!m_bAttackNotDefend)
		{
			defendValue = ((eSkillDamage != 0) ? ((eSkillDamage != ESkillDamage.SD_Magic) ? 0f : kTarget.GetMagicDefendValue(this)) : kTarget.GetDefendValue(this));
		}
		float baseDamage = 0f;
		// Example: attack 100 against defence 100 gives 100 / (1 + 2) ≈ 33.3. Against defence 300
		// the attack is below 150, so the result is 100 / 10 = 10; at exactly half the defence the
		// upper formula gives attack / 5.
		baseDamage = ((!(attackValue >= defendValue / 2f)) ? (attackValue / 10f) : (attackValue / (1f + 2f * defendValue / attackValue)));
		float damageConstant = GetDamageConstant(kTarget);
		float damageMultiple = GetDamageMultiple(kTarget);
		float damageDecConstant = kTarget.GetDamageDecConstant(this);
		float damageDecMultiple = kTarget.GetDamageDecMultiple(this);
		// Example: base 33.3 with multiple 1.2, dec multiple 0.2, constant 10 and dec constant 0
		// gives ceil(33.3 + 10) = 44.
		float damage = Mathf.Ceil(baseDamage * (damageMultiple - damageDecMultiple) + (damageConstant - damageDecConstant));
		// The spread is ±ceil(damage / 80), so 44 gives a random value between −1 and 1.
		float spread = UnityEngine.Random.Range(0f - Mathf.Ceil(damage / 80f), Mathf.Ceil(damage / 80f));
		float finalDamage = 0f;
		if (bIsHit)
		{
			if (bIsCritical)
			{
				float criticalValue = GetCriticalValue();
				// A critical hit is at least 2 and a normal hit at least 1, so a hit never does
				// less than that.
				finalDamage = Mathf.Max(Mathf.Ceil((damage + spread) * criticalValue), 2f);
			}
			else
			{
				finalDamage = Mathf.Max(Mathf.Ceil(damage + spread), 1f);
			}
		}
		return finalDamage;
	}

	/// <summary>
	/// Chooses targets by m_eSkillReleaseTarget and returns an empty list for values it does not
	/// handle; rangeFactor scales only m_fEffectRange, in the two area cases.
	/// </summary>
	public List<MiliBase> SkillTarget(Skill skill, MiliBase target, float rangeFactor = 1f)
	{
		SkillDesc skillDesc = skill.GetSkillDesc();
		List<MiliBase> list = new List<MiliBase>();
		// Value 0 always returns the caster alone.
		if (skillDesc.m_eSkillReleaseTarget == 0)
		{
			list.Add(this);
		}
		else if (skillDesc.m_eSkillReleaseTarget == 6)
		{
			if (target != null && target.IsArmyType() && target.IsEMiliCanBeSkillTarget() && target.CanBeAttack)
			{
				list.Add(target);
			}
		}
		else if (skillDesc.m_eSkillReleaseTarget == 3 || skillDesc.m_eSkillReleaseTarget == 4)
		{
			if (target != null && target.IsArmyType() && target.IsEMiliCanBeSkillTarget() && target.CanBeAttack)
			{
				Vector3 pos = target.GetPos();
				Vector3 dirFrom = pos - GetPos();
				float range = skillDesc.m_fEffectRange * rangeFactor;
				float range2 = skillDesc.m_fEffectRange2;
				int range3 = skillDesc.m_fEffectRange3;
				ESide skillReleaseSide = GetAllySide();
				if (skillDesc.m_eSkillReleaseTarget == 3)
				{
					skillReleaseSide = GetEnemySide();
				}
				List<Army> armiesAroundTarget = FightData.Instance().kFightMain.SkillFindArmysByArea(skillReleaseSide, pos, dirFrom, range, range2, range3, (ESkillArea)skillDesc.m_eSkillArea);
				for (int i = 0; i < armiesAroundTarget.Count; i++)
				{
					list.Add(armiesAroundTarget[i]);
				}
			}
		}
		else if (skillDesc.m_eSkillReleaseTarget == 1 || skillDesc.m_eSkillReleaseTarget == 2)
		{
			Vector3 dir = GetDir();
			float range4 = skillDesc.m_fEffectRange * rangeFactor;
			float range5 = skillDesc.m_fEffectRange2;
			int range6 = skillDesc.m_fEffectRange3;
			ESide skillReleaseSide2 = GetAllySide();
			if (skillDesc.m_eSkillReleaseTarget == 1)
			{
				skillReleaseSide2 = GetEnemySide();
			}
			List<Army> armiesInFront = FightData.Instance().kFightMain.SkillFindArmysByArea(skillReleaseSide2, GetPos(), dir, range4, range5, range6, (ESkillArea)skillDesc.m_eSkillArea);
			for (int j = 0; j < armiesInFront.Count; j++)
			{
				list.Add(armiesInFront[j]);
			}
		}
		else if (skillDesc.m_eSkillReleaseTarget == 7)
		{
			int atOrAboveRatio = ((skillDesc.m_eSkillArea > 0) ? 1 : 0);
			ESide skillReleaseSide3 = ((skillDesc.m_fEffectRange != 1f) ? GetAllySide() : GetEnemySide());
			List<Army> armysBySide = FightData.Instance().kFightMain.GetArmysBySide(skillReleaseSide3);
			for (int k = 0; k < armysBySide.Count; k++)
			{
				if (!armysBySide[k].CanBeAttack)
				{
					continue;
				}
				if (atOrAboveRatio != 0 && armysBySide[k].GetMiliData().fHP / armysBySide[k].GetHpInit() >= skillDesc.m_fEffectRange2)
				{
					list.Add(armysBySide[k]);
				}
				if (atOrAboveRatio == 0 && armysBySide[k].GetMiliData().fHP / armysBySide[k].GetHpInit() < skillDesc.m_fEffectRange2)
				{
					list.Add(armysBySide[k]);
				}
			}
		}
		else if (skillDesc.m_eSkillReleaseTarget == 8)
		{
			ESide skillReleaseSide4 = ((skillDesc.m_fEffectRange != 1f) ? GetAllySide() : GetEnemySide());
			List<Army> armysBySide2 = FightData.Instance().kFightMain.GetArmysBySide(skillReleaseSide4);
			EMili eMili = (EMili)skillDesc.m_eSkillArea;
			for (int l = 0; l < armysBySide2.Count; l++)
			{
				if (armysBySide2[l].CanBeAttack && armysBySide2[l].GetEMili() == eMili)
				{
					list.Add(armysBySide2[l]);
				}
			}
		}
		else if (skillDesc.m_eSkillReleaseTarget == 9)
		{
			// A negative m_eSkillArea sets the order flag. An m_fEffectRange3 of 0 passes 999 as
			// the HP percent instead.
			bool downToUp = skillDesc.m_eSkillArea < 0;
			ESide skillReleaseSide5 = ((skillDesc.m_fEffectRange != 1f) ? GetAllySide() : GetEnemySide());
			int hpPer = ((skillDesc.m_fEffectRange3 != 0) ? skillDesc.m_fEffectRange3 : 999);
			List<Army> armyBySideHPPer = FightData.Instance().kFightMain.GetArmyBySideHPPer(skillReleaseSide5, hpPer, downToUp);
			for (int m = 0; m < armyBySideHPPer.Count; m++)
			{
				if (armyBySideHPPer[m].CanBeAttack)
				{
					list.Add(armyBySideHPPer[m]);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Runs every effect of the skill whose state matches. Integer Random.Range(0, 100) rolls 0 to
	/// 99 and the effect is skipped when m_nProb is below the roll. Example: m_nProb 30 passes on
	/// 31 of 100 rolls, 100 always passes, and 0 passes only on a roll of 0.
	/// </summary>
	public void SkillAffect(MiliBase kTarget, Skill kSkill, EState eState)
	{
		SkillDesc skillDesc = kSkill.GetSkillDesc();
		List<SkillDesc.SkillEffect> skillEffectList = skillDesc.m_SkillEffectList;
		for (int i = 0; i < skillEffectList.Count; i++)
		{
			if (skillEffectList[i].m_eState != (int)eState || skillEffectList[i].m_nProb < UnityEngine.Random.Range(0, 100))
			{
				continue;
			}
			// Effect kind 0 adds a buff to kTarget when the effect target is 1, or to the caster
			// when it is 0.
			if (skillEffectList[i].m_eSkillEffect == 0)
			{
				int fParas = skillEffectList[i].m_fParas;
				BuffDesc data = DataManager.Instance.BuffDescContainer.GetData(fParas);
				if (skillEffectList[i].m_eSkillEffectTarget == 1)
				{
					if ((bool)kTarget && !kTarget.IsDead() && kTarget.IsArmyType() && kTarget.IsEMiliCanBeSkillTarget())
					{
						AudioManager.Instance.Play3DSound(skillDesc.m_strHurtAudio, kTarget.GetTrans());
						Army army = kTarget as Army;
						// Buff type 26 also sets a knock-back direction away from the caster, with
						// a duration of the buff lifetime divided by 1000.
						if (data.m_eBuff == 26)
						{
							Vector3 toTarget = kTarget.GetPos() - GetPos();
							army.SetBeatBackInfo(toTarget.normalized, (float)data.m_fLifeTime / 1000f);
						}
						army.GetBuffMgr().AddBuff(data, this, kSkill);
						if (LogDamage && skillDesc.m_eSkill == 0)
						{
							string targetSideLabel = ((kTarget.GetSide() != ESide.SIDE_Self && kTarget.GetSide() != ESide.SIDE_Ally) ? " 对敌方 " : " 对我方 ");
							string casterSideLabel = ((m_eMySide == ESide.SIDE_Self || m_eMySide == ESide.SIDE_Ally) ? "============我方 " : "============敌方 ");
							Debug.LogWarning(casterSideLabel + m_strName + "使用技能： " + skillDesc.m_strName + targetSideLabel + kTarget.m_strName + " 添加了Buff, buff名字是： " + data.m_strName);
						}
					}
				}
				else
				{
					// Effect targets other than 0 and 1 are skipped, as are dead casters and
					// casters that fail the army checks.
					if (skillEffectList[i].m_eSkillEffectTarget != 0 || IsDead() || !IsArmyType() || !IsEMiliCanBeSkillTarget())
					{
						continue;
					}
					Army selfArmy = this as Army;
					// Before adding the buff, buff 31 sets a concussion direction toward kTarget,
					// with a distance only when the skill's release target is 5; buff 30 stores
					// kTarget as the blink target and 44 as the attribute-absorb target.
					if (data.m_eBuff == 31)
					{
						Vector3 toTarget = kTarget.GetPos() - GetPos();
						selfArmy.m_kConcussionDir = toTarget.normalized;
						if (skillDesc.m_eSkillReleaseTarget == 5)
						{
							selfArmy.m_fConcussionDistance = skillDesc.m_fBulletMoveDistance;
						}
						selfArmy.m_fConcussionSpeed = skillDesc.m_fBulletSpeed;
					}
					else if (data.m_eBuff == 30)
					{
						selfArmy.m_kBlinkTarget = kTarget;
					}
					else if (data.m_eBuff == 44)
					{
						selfArmy.m_kAbsorbAttrTarget = kTarget;
					}
					selfArmy.GetBuffMgr().AddBuff(data, this, kSkill);
					if (LogDamage && skillDesc.m_eSkill == 0)
					{
						string casterSideLabel = ((m_eMySide != ESide.SIDE_Self && m_eMySide != ESide.SIDE_Ally) ? "============敌方 " : "============我方 ");
						Debug.LogWarning(casterSideLabel + m_strName + "使用技能： " + skillDesc.m_strName + "对自己 添加了Buff, buff名字是： " + data.m_strName);
					}
				}
			}
			else if (skillEffectList[i].m_eSkillEffect == 1)
			{
				AudioManager.Instance.Play3DSound(skillDesc.m_strHurtAudio, GetTrans());
				int fParas2 = skillEffectList[i].m_fParas;
				SummonDesc summonDesc = DataManager.Instance.SummonDescContainer.GetData(fParas2);
				int nCount = summonDesc.m_nCount;
				for (int j = 0; j < summonDesc.m_nCount; j++)
				{
					// Units are spaced 5 apart across and 5 behind, in the caster's local space.
					// Example: a count of 3 gives x = −5, 0 and 5 at z = −5.
					Vector3 localOffset = new Vector3(((float)j - ((float)nCount - 1f) / 2f) * 5f, 0f, -5f);
					Vector3 pos = GetTrans().TransformPoint(localOffset);
					int nMonsterId = summonDesc.m_nMonsterId;
					MonsterDesc monsterDesc = DataManager.Instance.MonsterDescContainer.GetData(nMonsterId);
					FightData.Instance().kFightMain.SummonMiliBase(monsterDesc, summonDesc, pos, GetSide(), this, GetMiliData().GetSummonLifeTimeValue(), GetMiliData().GetSummonLifeTimeFactor());
				}
			}
			else if (skillEffectList[i].m_eSkillEffect == 3)
			{
				int fParas3 = skillEffectList[i].m_fParas;
				Skill skill = new Skill(fParas3, skillDesc.m_nLv, isSkill: false);
				if (skill.GetSkillDesc().m_strBullet == string.Empty)
				{
					List<MiliBase> list = SkillTarget(skill, kTarget);
					for (int k = 0; k < list.Count; k++)
					{
						SkillAffect(list[k], skill, eState);
					}
					continue;
				}
				Army kArmy = this as Army;
				MiliBase kNearestArmy = FightData.Instance().kFightMain.FindHpLowerArmyBySideInRange(GetEnemySide(), kTarget.GetPos(), skill.GetSkillDesc().m_fEffectRange, kTarget);
				if (kNearestArmy != null)
				{
					// The bullet starts 1.8 units up, scaled by the motion's vertical scale.
					Vector3 start = GetPos() + new Vector3(0f, 1.8f, 0f) * GetMotionControl().GetScale().y;
					GameObject gameObject = kNearestArmy.GetObj();
					TrajectoryControl trajectoryControl = EffectManager.Instance.FireBulletFx(skill.GetSkillDesc().m_strBullet, start, gameObject, skill.GetSkillDesc().m_fBulletSpeed, GetBulletLayer());
					trajectoryControl.Skill = skill;
					trajectoryControl.Owner = this;
					trajectoryControl.mainTarget = kNearestArmy;
					trajectoryControl.OnCollisionEvent += kArmy.GetBehave().SkillBulletHit;
					trajectoryControl.CurrentEjectionTimes = 0;
				}
			}
			else if (skillEffectList[i].m_eSkillEffect == 4)
			{
				int fParas4 = skillEffectList[i].m_fParas;
				Army selfArmy = this as Army;
				Skill passiveSkillsByTempId = selfArmy.GetPassiveSkillsByTempId(fParas4);
				if (passiveSkillsByTempId != null)
				{
					SkillAffect(kTarget, passiveSkillsByTempId, eState);
				}
			}
			else
			{
				// Of the remaining kinds, only 5 aimed at a living army target does anything: it
				// strips all of that target's debuffs.
				if (skillEffectList[i].m_eSkillEffect != 5 || skillEffectList[i].m_eSkillEffectTarget != 1 || kTarget.IsDead() || !kTarget.IsArmyType() || !kTarget.IsEMiliCanBeSkillTarget())
				{
					continue;
				}
				Army targetArmy = kTarget as Army;
				targetArmy.GetBuffMgr().RemoveAllDeBuff();
			}
		}
	}

	/// <summary>
	/// Order: count the hit, run effects for state, then, if the skill deals damage, roll hit and
	/// crit, compute and scale damage, apply it through HPChange, then reflect, lifesteal and kill
	/// bookkeeping. A skill with no damage type only shows its target effect.
	/// </summary>
	public void MakeDamage(MiliBase kTarget, Skill skill, EState state, EDamageText damageText = EDamageText.DT_None)
	{
		skill.hitNums++;
		SkillAffect(kTarget, skill, state);
		SkillDesc skillDesc = skill.GetSkillDesc();
		ESkillDamage eSkillDamage = (ESkillDamage)skillDesc.m_eSkillDamage;
		if (eSkillDamage != ESkillDamage.SD_None)
		{
			if ((GetEnemySide() & kTarget.GetSide()) != 0)
			{
				kTarget.Attacker = this;
			}
			if (skillDesc.m_strTargetShowA != string.Empty)
			{
				EffectManager.Instance.ShowEffectAtTrans(kTarget.GetTrans(), skillDesc.m_strTargetShowA);
			}
			else
			{
				EffectManager.Instance.ShowEffectAtTrans(kTarget.GetTrans(), "beattack_0" + UnityEngine.Random.Range(1, 5));
			}
			float hitRating = GetHitRating(kTarget);
			float dodge = kTarget.GetDodge(this);
			// Example: equal hit rating and dodge give ceil(2500 + 0.5 × 13000) / 10000 = 0.9, and
			// dodge 0 gives 1.55, a sure hit; both at 0 give chance 0.
			float hitChance = ((hitRating == 0f && dodge == 0f) ? 0f : (Mathf.Ceil(2500f + hitRating / (hitRating + dodge) * 13000f) / 10000f));
			bool isHit = hitChance > UnityEngine.Random.Range(0f, 1f);
			// Buff-event damage always hits and, further down, never crits.
			if (state == EState.S_BuffEvent)
			{
				isHit = true;
			}
			// A miss lets an army caster run its passive skills with the S_Miss state.
			if (!isHit && IsArmyType())
			{
				Army army = this as Army;
				for (int i = 0; i < army.GetPassiveSkills().Count; i++)
				{
					SkillAffect(this, army.GetPassiveSkills()[i], EState.S_Miss);
				}
			}
			float criticalChance = GetCriticalChance(kTarget);
			float ten = kTarget.GetTen(this);
			// Example: critical chance 10 against toughness 10 gives 10 / (10 + 90) = 0.1.
			float critChance = ((criticalChance == 0f && ten == 0f) ? 0f : (Mathf.Ceil(10000f * criticalChance / (criticalChance + 9f * ten)) / 10000f));
			bool isCritical = critChance > UnityEngine.Random.Range(0f, 1f);
			if (state == EState.S_BuffEvent)
			{
				isCritical = false;
			}
			if (isCritical)
			{
				SkillAffect(kTarget, skill, EState.S_MakeCritical);
			}
			float damage = CalcDamage(kTarget, (ESkillDamage)skillDesc.m_eSkillDamage, isHit, isCritical);
			damage *= skill.damageFactor;
			if (IsArmyType() && skill.isSkill)
			{
				Army selfArmy = this as Army;
				BuffMgr.Buff skillHit1Buff = selfArmy.GetBuffMgr().GetSkillHit1Buff();
				if (skill.hitNums == 1 && skillHit1Buff != null)
				{
					SkillAffect(kTarget, skillHit1Buff.GetCasterSkill(), EState.S_SkillHitNumEQ1);
				}
				BuffMgr.Buff skillHitNumToDamageBuff = selfArmy.GetBuffMgr().GetSkillHitNumToDamageBuff();
				if (skillHitNumToDamageBuff != null)
				{
					// Example: 3 hits with a parameter of 0.1 give 1.3, but a second parameter of
					// 1.5 raises the multiplier to 1.5.
					damage *= Mathf.Max((float)skill.hitNums * skillHitNumToDamageBuff.GetParas() + 1f, skillHitNumToDamageBuff.GetBuffParas2());
				}
				if (state == EState.S_MakeDamage)
				{
					// Only a main-damage call can trigger the shockwave, and only on the skill's
					// recorded target.
					BuffMgr.Buff skillMainTargetShockWaveBuff = selfArmy.GetBuffMgr().GetSkillMainTargetShockWaveBuff();
					if (skillMainTargetShockWaveBuff != null && skill.target == kTarget)
					{
						SkillAffect(kTarget, skillMainTargetShockWaveBuff.GetCasterSkill(), EState.S_MakeDamage);
					}
				}
			}
			if (LogDamage)
			{
				string phaseLabel = ((state == EState.S_BuffEvent) ? "buff阶段" : "一般伤害阶段");
				string casterSideLabel = ((m_eMySide == ESide.SIDE_Self || m_eMySide == ESide.SIDE_Ally) ? "################我方 " : "################敌方 ");
				string targetSideLabel = ((kTarget.GetSide() != ESide.SIDE_Self && kTarget.GetSide() != ESide.SIDE_Ally) ? " 对敌方 " : " 对我方 ");
				Debug.LogWarning(casterSideLabel + m_strName + "使用技能： " + skillDesc.m_strName + "在" + phaseLabel + targetSideLabel + kTarget.m_strName + " 造成 " + damage + " 的伤害");
			}
			// Taken before HPChange, so only a hit that moves the target from alive to dead counts
			// as a kill below.
			bool wasDead = kTarget.IsDead();
			float dealt = 0f;
			// HPChange returns the signed change it actually applied. The sign is flipped so dealt
			// holds the damage really dealt, after shields and other effects. Reflect and
			// lifesteal below are based on that value, not on damage.
			dealt = ((!isHit) ? (0f - kTarget.HPChange(this, 0f - damage, EDamageText.DT_Dodge | damageText)) : ((!isCritical) ? (0f - kTarget.HPChange(this, 0f - damage, EDamageText.DT_None | damageText)) : (0f - kTarget.HPChange(this, 0f - damage, EDamageText.DT_Critical | damageText))));
			float extraBacklashDamageMultiple = kTarget.GetExtraBacklashDamageMultiple();
			float extraBacklashDamageConstant = kTarget.GetExtraBacklashDamageConstant();
			// Example: 200 dealt with multiple 0.1 and constant 5 reflects 25 onto this army unit,
			// unless its backlash flag blocks it.
			float reflected = extraBacklashDamageMultiple * dealt + extraBacklashDamageConstant;
			if (reflected > 0f && IsArmyType())
			{
				Army selfArmy = this as Army;
				if (!selfArmy.m_bBacklashNotEffect)
				{
					HPChange(kTarget, 0f - reflected, EDamageText.DT_Backlash);
				}
			}
			float extraVampiricMultiple = GetExtraVampiricMultiple();
			float extraVampiricConstant = GetExtraVampiricConstant();
			float extraVampiricFactor = GetExtraVampiricFactor();
			// Example: factor 1, dealt 200, multiple 0.2 and constant 0 heal this unit by 40.
			float lifesteal = extraVampiricFactor * (dealt * extraVampiricMultiple + extraVampiricConstant);
			bool healed = false;
			if (lifesteal > 0f)
			{
				healed = true;
				HPChange(kTarget, lifesteal, EDamageText.DT_Vampiric);
			}
			if (kTarget.IsArmyType())
			{
				Army targetArmy = kTarget as Army;
				// When the target has this buff, this unit's HPChange is called with the buff
				// parameter.
				BuffMgr.Buff hitAddHp = targetArmy.GetBuffMgr().GetHitAddHp();
				if (hitAddHp != null)
				{
					healed = true;
					HPChange(kTarget, hitAddHp.GetParas(), EDamageText.DT_Vampiric);
				}
			}
			if (healed)
			{
				EffectManager.Instance.ShowEffectAtTrans(m_kTrans, "effect_vampiric", 1.5f);
			}
			if (!wasDead && kTarget.IsDead())
			{
				// Gates, towers, summons and units with a resurrection buff give no kill
				// statistics, and a summon's kills go to m_kSummoner; the kill effects and
				// killNums below still run for them.
				if (kTarget.GetEMili() != EMili.MT_Gate && kTarget.GetEMili() != EMili.MT_Tower && !kTarget.m_bIsSummon && !kTarget.HasResurrectionBuff())
				{
					if (m_bIsSummon)
					{
						UpdateKillData(m_kSummoner, kTarget);
					}
					else
					{
						UpdateKillData(this, kTarget);
					}
				}
				SkillAffect(kTarget, skill, EState.S_KillAtOnce);
				skill.killNums++;
			}
		}
		else if (skillDesc.m_strTargetShowA != string.Empty)
		{
			EffectManager.Instance.ShowEffectAtTrans(kTarget.GetTrans(), skillDesc.m_strTargetShowA);
		}
	}

	/// <summary>
	/// Streak example: kills spaced closer than the interval give 1, 2, 3; a longer gap restarts at
	/// 1. The DT_ArmyKill check uses this unit's side and payload, which is the summon rather than
	/// Killer when a summon kills.
	/// </summary>
	public void UpdateKillData(MiliBase Killer, MiliBase Sufferer)
	{
		Killer.m_nKillNum++;
		Killer.m_nKillWhenNeverDie++;
		if (Time.time - Killer.m_nLastKillTime > CommonDefine.FightDefine.m_Kill_Num_Continuous_Time_Interval)
		{
			Killer.m_nKillNumContinuous = 1;
		}
		else
		{
			Killer.m_nKillNumContinuous++;
		}
		Killer.m_nLastKillTime = Time.time;
		if (GetSide() == ESide.SIDE_Self)
		{
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FightData_Change, FightDataType.DT_ArmyKill, this);
		}
		if (Killer.GetSide() == ESide.SIDE_Enemy && Sufferer.GetSide() == ESide.SIDE_Self && !Sufferer.m_bIsSummon)
		{
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FightData_Change, FightDataType.DT_MonsterKill, Killer);
		}
		// Summons never produce the MOBA kill event as sufferers.
		if (FightData.Instance().ePlayMode == EPlayMode.PM_MOBA && !Sufferer.m_bIsSummon)
		{
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FightData_KillEnemy, Killer, Sufferer, Killer.m_nKillWhenNeverDie, Killer.m_nKillNumContinuous);
		}
	}
}
