/*
 * Central effect service, reached through a lazily created singleton, that preloads effect prefabs
 * into a PathologicalGames SpawnPool named "EffectPool" and spawns, fires and returns instances
 * from it. LoadCityFX or LoadFightFX must run first: they create the pool and call
 * CacheEffectInPool. LoadFightFX also walks every hero in the fight's waves and follows their
 * skills, buffs, summons and motion events to the effect names they use. ShowEffectAtPos,
 * ShowEffectAtTrans and FireBulletFx spawn names already cached, and HideEffect or a timed despawn
 * returns them.
 */
using netData;
using PathologicalGames;
using PigeonCoopToolkit.Effects.Trails;
using System.Collections.Generic;
using UnityEngine;

/**
 * \brief EffectManager class
 * 
 * \note 特效管理器，特效管理通过使用PoolManager来实现
 */
public class EffectManager  {
    /// <summary>
    /// The shadow and arrow pools are created on the first Get call, each on its own new
    /// GameObject; the spawn pool is created only by LoadCityFX or LoadFightFX.
    /// </summary>
    private ShadowPool m_ShadowPool;
    private ArrowPool m_ArrowPool;
    private SpawnPool m_SpawnPool;

    /// <summary>
    /// Default limitAmount for every prefab pool added through the single-argument
    /// CacheEffectInPool.
    /// </summary>
    public int SKILL_EFFECT_LIMIT = 10;

    private static EffectManager m_Instance = null;
    public static EffectManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new EffectManager();
            }
            return m_Instance;
        }
    }

    public ShadowPool GetShadowPool()
    {
        if (m_ShadowPool == null)
        {
            // After this GameObject has been destroyed, Unity's null comparison makes this branch
            // build a new one.
            m_ShadowPool = new GameObject("ShadowPool").AddComponent<ShadowPool>();
        }
        return m_ShadowPool;
    }

    public ArrowPool GetArrowPool()
    {
        if (m_ArrowPool == null)
        {
            m_ArrowPool = new GameObject("ArrowPool").AddComponent<ArrowPool>();
        }
        return m_ArrowPool;
    }

    //加载主城用到的资源
    public void LoadCityFX()
    {
        if (m_SpawnPool == null)
        {
            // Both Load methods share this one pool. A name cached by an earlier call is skipped
            // later, so the limit settings from its first caching stay.
            m_SpawnPool = PoolManager.Pools.Create("EffectPool");
        }

        CacheEffectInPool("effect_rolelevelup");
        CacheEffectInPool("effect_guwu");
        CacheEffectInPool("effect_guwu_buff");
    }


    //加载战斗场景用到的资源
    public void LoadFightFX()
    {
        if (m_SpawnPool == null)
        {
            Debuger.Log("Load Effect FX");
            m_SpawnPool = PoolManager.Pools.Create("EffectPool");
        }

        // Gold and the two common bullets get a limit of 40 with FIFO on; every other name uses
        // SKILL_EFFECT_LIMIT with FIFO off.
        CacheEffectInPool("effect_gold",40,true);
        CacheEffectInPool("bullet_default",40,true);
        CacheEffectInPool("bullet_tower",40,true);
        CacheEffectInPool("bullet_skill");
        CacheEffectInPool("buff_85000001");//炸弹
        CacheEffectInPool("buff_85000002");//电磁脉冲
        CacheEffectInPool("buff_013");
        CacheEffectInPool("buff_005");
        CacheEffectInPool("beattack_01");
        CacheEffectInPool("beattack_02");
        CacheEffectInPool("beattack_03");
        CacheEffectInPool("beattack_04");
        CacheEffectInPool("effect_vampiric");
        CacheEffectInPool("effect_Carriage");
        CacheEffectInPool("effect_zhaohuan");
        //硬编码

        CacheEffectInPool("bullet_100041_root2");
        CacheEffectInPool("bullet_400013_root_2");

        // Preloads the effects of every hero in the kSelfWave, kOtherWave and kEventWave lists of
        // FightData.
        LoadFxOnSide(FightData.Instance().kSelfWave);
        LoadFxOnSide(FightData.Instance().kOtherWave);
        LoadFxOnSide(FightData.Instance().kEventWave);
    }

    //显示特效在目标点，生命周期lifttime
    public void ShowEffectAtPos(Vector3 targetPos, string name)
    {
        ShowEffectAtPos(targetPos, name, 5.0f);
    }
    /// <summary>
    /// Spawns a cached effect at targetPos with no rotation, replays it and schedules a despawn
    /// back under the pool's transform after lifeTime seconds (5 in the short overload). A name
    /// that was never cached returns silently, and only a missing pool is logged.
    /// </summary>
    public void ShowEffectAtPos(Vector3 targetPos, string name, float lifeTime)
    {
        if (m_SpawnPool == null)
        {
            Debuger.LogError("EffectPool is not init...");
            return ;
        }
        if (!m_SpawnPool.prefabPools.ContainsKey(name))
        {
            return ;
        }
        Transform inst = m_SpawnPool.Spawn(name, targetPos, Quaternion.identity);
        if (inst != null)
        {
            NsEffectManager.RunReplayEffect(inst.gameObject, true);
            m_SpawnPool.Despawn(inst, lifeTime, m_SpawnPool.transform);
        }
    }

    //显示特效在目标父节点，生命周期lifttime
    public void ShowEffectAtTrans(Transform trans, string name)
    {
        ShowEffectAtTrans(trans, name, 5.0f);
    }
    /// <summary>
    /// Spawns the effect as a child of trans at zero local offset. A lifeTime of zero or less
    /// schedules no despawn, so the returned transform stays out until the caller passes it to
    /// HideEffect. The short overload always uses 5 seconds and drops the result.
    /// </summary>
    public Transform ShowEffectAtTrans(Transform trans, string name, float lifeTime)
    {
        if (m_SpawnPool == null)
        {
            Debuger.LogError("EffectPool is not init...");
            return null;
        }
        if (!m_SpawnPool.prefabPools.ContainsKey(name))
        {
            return null;
        }
        Transform inst = m_SpawnPool.Spawn(name, Vector3.zero, Quaternion.identity, trans);
        inst.transform.localPosition = Vector3.zero;
        if (inst != null)
        {
            NsEffectManager.RunReplayEffect(inst.gameObject, true);
            if(lifeTime > 0)
            {
                m_SpawnPool.Despawn(inst, lifeTime, m_SpawnPool.transform);
            }
        }
        return inst;
    }

    /// <summary>
    /// Checks the pool's prefabs table, spawns the instance far off at x = -1000 and deactivates
    /// it. The caller is left to position, activate and later hide it, and gets null when there is
    /// no pool or the name is unknown.
    /// </summary>
    public Transform GetEffect(string name)
    {
        if(m_SpawnPool==null)
        {
            return null;
        }
        Transform effect=null;
        if(m_SpawnPool.prefabs.ContainsKey(name))
        {
            effect=m_SpawnPool.Spawn(name,new Vector3(-1000,0,0),Quaternion.identity);
            if(effect != null)
            {
                effect.gameObject.SetActive(false);
            }
        }
        return effect;
    }

    public void HideEffect(Transform effectTrans)
    {
        HideEffect(effectTrans, false);
    }

    /// <summary>
    /// With isFade, an existing FadeAlphaInOut is reused or one is added, and it is told to fade
    /// out over one second before the despawn step. Only transforms this pool spawned are
    /// despawned; anything else is left in place.
    /// </summary>
    public void HideEffect(Transform effectTrans,bool isFade)
    {
        if(m_SpawnPool==null || effectTrans==null)
        {
            return;
        }
        if (isFade)
        {
            FadeAlphaInOut fade = effectTrans.GetComponent<FadeAlphaInOut>();
            if (fade == null)
            {
                fade=effectTrans.gameObject.AddComponent<FadeAlphaInOut>();
            }
            fade.FadeOut(1.0f);
        }
        if (m_SpawnPool.IsSpawned(effectTrans))
        {
            m_SpawnPool.Despawn(effectTrans, m_SpawnPool.transform);
        }
    }

    /// <summary>
    /// In the three string overloads, a GameObject target makes the bullet follow its transform
    /// with MoveDistance 0. A position target uses the given moveDistance, or 99 when none is
    /// passed.
    /// </summary>
    public TrajectoryControl FireBulletFx(string strBullet, Vector3 startPos, GameObject target, float speed,int layer)
    {
        return Internal_FireBulletFx(strBullet, startPos, target, Vector3.zero, speed, 0f, layer);
    }
    public TrajectoryControl FireBulletFx(string strBullet, Vector3 startPos, Vector3 targetPos, float speed,int layer)
    {
        return Internal_FireBulletFx(strBullet, startPos, null, targetPos, speed, 99f, layer);
    }
    public TrajectoryControl FireBulletFx(string strBullet, Vector3 startPos, Vector3 targetPos, float speed, float  moveDistance, int layer)
    {
        return Internal_FireBulletFx(strBullet, startPos, null, targetPos, speed, moveDistance, layer);
    }

    /// <summary>
    /// Spawns the bullet at startPos and keeps it inactive while it is configured. Every Renderer,
    /// ParticleSystem and TrailRenderer_Base under it, inactive ones included, is moved to the
    /// given layer, which also becomes its CollsionLayer. TatType TRANSFORM stores the target
    /// transform, and POSITION stores targetPos and MoveDistance. The bullet is then replayed and
    /// returned.
    /// </summary>
    TrajectoryControl Internal_FireBulletFx(string strBullet, Vector3 startPos, GameObject target, Vector3 targetPos, float speed, float moveDistance, int layer)
    {
        if (m_SpawnPool == null)
        {
            Debuger.LogError("Fight spawnPool is not init...");
            return null;
        }
        Transform inst = m_SpawnPool.Spawn(strBullet, startPos, Quaternion.identity);
        if (inst == null)
        {
            Debuger.LogError(strBullet + " is not exist...");
        }

        inst.gameObject.SetActive(false);
        TrajectoryControl bullet = inst.GetComponent<TrajectoryControl>();
        
        bullet.CollsionLayer = layer;
        Renderer[] rends = bullet.gameObject.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < rends.Length; i++)
        {
            rends[i].gameObject.layer = layer;
        }

        ParticleSystem[] ps = bullet.gameObject.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < ps.Length; i++)
        {
            ps[i].gameObject.layer = layer;
        }

        TrailRenderer_Base[] trails = bullet.gameObject.GetComponentsInChildren<TrailRenderer_Base>(true);
        for (int i = 0; i < trails.Length; i++)
        {
            trails[i].gameObject.layer = layer;
        }

        if (target != null)
        {
            bullet.TatType = TrajectoryControl.TargetType.TRANSFORM;
            bullet.Target = target.transform;
        }
        else
        {
            bullet.TatType = TrajectoryControl.TargetType.POSITION;
            bullet.TargetPos = targetPos;
            bullet.MoveDistance = moveDistance;
        }

        bullet.MoveSpeed = speed;
        NsEffectManager.RunReplayEffect(inst.gameObject, true);
        return bullet;
    }

    public TrajectoryControl FireBulletFx(TrajectoryControl bullet, Vector3 startPos, GameObject target, float speed, int layer)
    {
        return Internal_FireBulletFx(bullet, startPos, target, Vector3.zero, speed,0f, layer);
    }

    public TrajectoryControl FireBulletFx(TrajectoryControl bullet, Vector3 startPos, Vector3 targetPos, float speed, float moveDistance,int layer)
    {
        return Internal_FireBulletFx(bullet, startPos, null, targetPos, speed, moveDistance, layer);
    }

    /// <summary>
    /// Reconfigures a bullet the caller already holds instead of spawning one. Unlike the string
    /// version, it sets only CollsionLayer and leaves the layers of its child renderers as they
    /// are.
    /// </summary>
    TrajectoryControl Internal_FireBulletFx(TrajectoryControl bullet, Vector3 startPos, GameObject target, Vector3 targetPos, float speed,float moveDistance, int layer)
    {
        if (bullet == null)
        {
            Debuger.LogError("Bullet is null...");
            return null;
        }

        bullet.gameObject.SetActive(false);
        bullet.CollsionLayer = layer;

        if (target != null)
        {
            bullet.TatType = TrajectoryControl.TargetType.TRANSFORM;
            bullet.Target = target.transform;
        }
        else
        {
            bullet.TatType = TrajectoryControl.TargetType.POSITION;
            bullet.TargetPos = targetPos;
            bullet.MoveDistance = moveDistance;
        }

        bullet.MoveSpeed = speed;
        NsEffectManager.RunReplayEffect(bullet.gameObject, true);
        return bullet;
    }


    //从大地图角色，战斗中预先加载这个角色会使用的特效
    void LoadFxOnSide(List<WaveData> waveList)
    {
        // A null list logs an error and loads nothing for that side.
        if (waveList == null)
        {
            Debuger.LogError("Error: fight wave list is null...");
            return;
        }

        // First converts every team member of every wave into a MiliDesc, then loads the effects
        // of each hero's active, passive, aura and attack skills at the levels recorded there.
        // Repeated skills only repeat lookups, since CacheEffectInPool skips names already pooled.
        List<MiliDesc> miliHeros = new List<MiliDesc>();
        for (int i = 0; i < waveList.Count; i++)
        {
            for (int j = 0; j < waveList[i].team.Count; j++)
            {
                BattleHeroData heroData = waveList[i].team[j];
                miliHeros.Add(MiliDesc.BattleHeroDataToMiliBaseDesc(heroData));
            }
        }

        for (int index = 0; index < miliHeros.Count; index++)
        {
            MiliDesc desc = miliHeros[index];
            for (int i = 0; i < desc.m_kSkills.Count; i++)
            {
                int skillID = desc.m_kSkills[i].skillId;
                int skllLv = desc.m_kSkills[i].lv;
                LoadSkillEffect(desc, skillID, skllLv);
            }


            for (int i = 0; i < desc.m_kPassiveSkills.Count; i++)
            {
                int skillID = desc.m_kPassiveSkills[i].skillId;
                int skllLv = desc.m_kPassiveSkills[i].lv;
                LoadSkillEffect(desc, skillID, skllLv);
            }


            for (int i = 0; i < desc.m_kAuraSkills.Count; i++)
            {
                int skillID = desc.m_kAuraSkills[i].skillId;
                int skllLv = desc.m_kAuraSkills[i].lv;
                LoadSkillEffect(desc, skillID, skllLv);
            }


            for (int i = 0; i < desc.m_kAttackSkills.Count; i++)
            {
                int skillID = desc.m_kAttackSkills[i].skillId;
                int skllLv = desc.m_kAttackSkills[i].lv;
                LoadSkillEffect(desc, skillID, skllLv);
            }
        }
    }

    /// <summary>
    /// Loads with no hero context, so an UPLEVELSKILL link falls back to the given level.
    /// </summary>
    public void LoadSkillEffect(int id,int lv)
    {
        LoadSkillEffect(null, id, lv);
    }

    /// <summary>
    /// Needs the pool from LoadCityFX or LoadFightFX, since CacheEffectInPool uses it directly.
    /// Caches the skill's bullet and target effects, follows each entry of m_SkillEffectList to
    /// further effects, then caches the CreateEffect events of the skill's motion. An unknown id
    /// and level pair logs a warning and stops.
    /// </summary>
    public void LoadSkillEffect(MiliDesc desc, int id, int lv)
    {
        SkillDesc skill = DataManager.Instance.SkillDescContainer.GetData(id, lv);
        if (skill == null)
        {
            Debuger.LogWarning("SkillDesc is null : " + id + " lv: " + lv);
            return;
        }

        CacheEffectInPool(skill.m_strBullet);
        CacheEffectInPool(skill.m_strTargetShowA);


        for (int index = 0; index < skill.m_SkillEffectList.Count; index++)
        {
            SkillDesc.SkillEffect effect = skill.m_SkillEffectList[index];
            if (effect.m_eSkillEffect == SkillDesc.SkillEffect.ESkillEffect.ADDBUFF)
            {
                // For ADDBUFF, m_fParas is used as the buff id, and a buff that cannot be found is
                // skipped without a log.
                BuffDesc buff=DataManager.Instance.BuffDescContainer.GetData(effect.m_fParas);
                if (buff != null)
                {
                    CacheEffectInPool(buff.m_strEffect);
                }
            }
            else if (effect.m_eSkillEffect == SkillDesc.SkillEffect.ESkillEffect.SUMMON)
            {
                SummonDesc summon = DataManager.Instance.SummonDescContainer.GetData(effect.m_fParas);
                if (summon == null)
                {
                    Debuger.LogWarning("SummonDesc is null: id" + effect.m_fParas);
                    continue;
                }
                CacheEffectInPool(summon.m_strShowEffect);
                CacheEffectInPool(summon.m_strHideEffect);

                //召唤物需要加载召唤物身上技能特效
                MonsterDesc monDesc = DataManager.Instance.MonsterDescContainer.GetData(summon.m_nMonsterId);
                // The summoned monster's attack, skill and passive arrays hold pairs of skill id
                // and level, which are loaded through the overload without a hero context.
                if (monDesc != null)
                {
                    LoadSkillEffect(monDesc.m_attack);
                    LoadSkillEffect(monDesc.m_skill);
                    LoadSkillEffect(monDesc.m_passive);
                }
            }
            else if (effect.m_eSkillEffect == SkillDesc.SkillEffect.ESkillEffect.UPSKILL)
            {
                // UPSKILL loads the linked skill at this skill's level and keeps the hero context.
                LoadSkillEffect(desc, effect.m_fParas, lv);
            }
            else if (effect.m_eSkillEffect == SkillDesc.SkillEffect.ESkillEffect.UPLEVELSKILL)
            {
                // Example: a level 3 skill whose UPLEVELSKILL entry names skill 500, on a hero
                // holding 500 as a level 5 passive, loads skill 500 at level 5. Without desc, or
                // when 500 is not among its passives, it loads at level 3.
                int passiveLv = lv;
                //找被动技能的等级
                if (desc != null && desc.m_kPassiveSkills != null)
                {
                    for (int i = 0; i < desc.m_kPassiveSkills.Count; i++)
                    {
                        if (desc.m_kPassiveSkills[i].skillId == effect.m_fParas)
                        {
                            passiveLv = desc.m_kPassiveSkills[i].lv;
                            break;
                        }
                    }
                }
                LoadSkillEffect(desc, effect.m_fParas, passiveLv);
            }
        }

        //通过骨骼特效事件加载骨骼上特效
        MotionDesc md = DataManager.Instance.MotionDescContainer.GetData(skill.m_strAction);
        if (md != null && md.m_MotionEventList != null)
        {
            for (int index = 0; index < md.m_MotionEventList.Count; index++)
            {
                if (md.m_MotionEventList[index].m_EventType == (int)MotionEventType.CreateEffect)
                {
                    // The first argument of a CreateEffect motion event is read as the effect
                    // prefab name.
                    CacheEffectInPool(XmlHelper.GetStrValue(md.m_MotionEventList[index].m_Args, 0));
                }
            }
        }
    }

    void LoadSkillEffect(KeyValuePair<int, int>[] skillArray)
    {
        if (skillArray != null)
        {
            for (int index = 0; index < skillArray.Length; index++)
            {
                LoadSkillEffect(skillArray[index].Key, skillArray[index].Value);
            }
        }
    }


    void CacheEffectInPool(string name)
    {
        CacheEffectInPool(name, SKILL_EFFECT_LIMIT,false);
    }
    /**
     * \brief 缓存特效Prefab，如果已经缓存的，则直接度返回
     * 
     * \param[in] name 特效prefab_name
     */
    void CacheEffectInPool(string name,int limitAmount,bool limitFIFO)
    {
        // Null or empty names, names already pooled and prefabs ResourcesManager cannot find all
        // leave the pool unchanged. A new PrefabPool preloads 5 instances and is recorded in
        // _perPrefabPoolOptions as well as created on the pool.
        if (!string.IsNullOrEmpty(name) && !m_SpawnPool.prefabPools.ContainsKey(name))
        {
            GameObject prefab = ResourcesManager.Instance.LoadEffectPrefab(name);
            if (prefab != null)
            {
                PrefabPool pool = new PrefabPool(prefab.transform);
                pool.preloadAmount = 5;
                pool.limitAmount = limitAmount;
                pool.limitInstances = false;
                pool.limitFIFO = limitFIFO;//FALSE 不能大于limitAmount
                m_SpawnPool._perPrefabPoolOptions.Add(pool);
                m_SpawnPool.CreatePrefabPool(pool);
            }
        }
    }


    /// <summary>
    /// Instantiates from LoadPrefab with an explicit path, outside the pool, and parents the
    /// instance to tr at zero offset. Nothing keeps or despawns this instance, so it stays until
    /// something else destroys it.
    /// </summary>
    public void PlayEffectAtTransform(string effectName, Transform tr,string path )
    {
        GameObject effect = GameObject.Instantiate(ResourcesManager.Instance.LoadPrefab(effectName,path)) as GameObject;
        effect.transform.parent = tr;
        effect.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Same as above, but placed at a world position with no parent.
    /// </summary>
    public void PlayEffectAtPos(string effectName, Vector3 pos, string path)
    {
        GameObject effect = GameObject.Instantiate(ResourcesManager.Instance.LoadPrefab(effectName, path)) as GameObject;
        effect.transform.position = pos;
    }

    /// <summary>
    /// The caller's variable is filled on the first call and replayed on later ones, so passing the
    /// same variable avoids a second Instantiate. When the prefab is missing, effect stays null and
    /// nothing plays.
    /// </summary>
    public void ShowEffect(ref GameObject effect, string name)
    {
        if (effect != null)
        {
            NsEffectManager.RunReplayEffect(effect, true);
        }
        else
        {
            GameObject prefab = ResourcesManager.Instance.LoadEffectPrefab(name);
            if (prefab != null)
            {
                effect = GameObject.Instantiate(prefab) as GameObject;
                if (effect != null)
                {
                    NsEffectManager.SetReplayEffect(effect);
                }
                NsEffectManager.RunReplayEffect(effect, true);
            }
        }
    }

    /// <summary>
    /// Destroys the arrow and spawn pool objects but keeps the shadow pool. The fields keep their
    /// references; once Unity finishes the destruction at the end of the frame they compare equal
    /// to null, so GetArrowPool and the Load methods create new pools.
    /// </summary>
    public void ClearPreviewPool()
    {
        if (m_ArrowPool != null)
        {
            GameObject.Destroy(m_ArrowPool.gameObject);
        }
        if (m_SpawnPool != null)
        {
            GameObject.Destroy(m_SpawnPool.gameObject);
        }
    }

    /// <summary>
    /// Like ClearPreviewPool, but the shadow pool is destroyed too.
    /// </summary>
    public void Dispose()
    {
        if (m_ArrowPool != null)
        {
            GameObject.Destroy(m_ArrowPool.gameObject);
        }
        if (m_ShadowPool != null)
        {
            GameObject.Destroy(m_ShadowPool.gameObject);
        }
        if (m_SpawnPool != null)
        {
            GameObject.Destroy(m_SpawnPool.gameObject);
        }
    }

}
