/*
 * Keeps one lazily created manager that owns a PathologicalGames SpawnPool named "Soldiers", fills
 * it with prefab pools for unit models and the "Qizi" effect, and hands out and takes back their
 * instances. One of the two load methods must run first: LoadSoldiers builds the pool from the
 * fight's wave data, including monsters that skills summon, while LoadAllSoldiers registers a
 * fixed list of names. Until a load method runs, the spawn methods return null and Despawn does
 * nothing. Each prefab name is registered at most once. Dispose destroys the pool's GameObject and
 * clears the singleton, so the next access builds a new manager with no pool.
 */
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

public class MilisPoolManager
{
    /// <summary>
    /// Null until LoadSoldiers or LoadAllSoldiers creates it; every public method checks it before
    /// use.
    /// </summary>
    private SpawnPool m_SoldiersSpawnPool;

    private static MilisPoolManager m_Instance = null;
    public static MilisPoolManager Instance
    {
        get
        {
            // Created on first access; Dispose sets it back to null, so a later access starts over
            // with an empty manager.
            if (m_Instance == null)
            {
                m_Instance = new MilisPoolManager();
            }

            return m_Instance;
        }
    }

    public MilisPoolManager()
    {
    }


    /// <summary>
    /// 加载该场战斗可能用到的单位资源
    /// </summary>
    public void LoadSoldiers()
    {
        // Only the first load call on an instance does anything, so calling LoadAllSoldiers after
        // LoadSoldiers registers nothing more.
        if (m_SoldiersSpawnPool == null)
        {
            m_SoldiersSpawnPool = PoolManager.Pools.Create("Soldiers");

            // All three sides are scanned into the same pool; names repeated across sides or waves
            // are skipped by CacheSoliderInPool.
            LoadSoldiersOnSide(FightData.Instance().kSelfWave);
            LoadSoldiersOnSide(FightData.Instance().kOtherWave);
            LoadSoldiersOnSide(FightData.Instance().kEventWave);

            // The "Qizi" effect is registered after the units, with a cap of 10 rather than the
            // 100 used for wave units.
            CacheQiInPool(10, true);
        }
    }
    public void LoadAllSoldiers()
    {
        if (m_SoldiersSpawnPool == null)
        {
            m_SoldiersSpawnPool = PoolManager.Pools.Create("Soldiers");

            // Each fixed name is registered with a cap of 10 and FIFO limiting.
            CacheSoliderInPool("CeshiNan_1", 10, true);
            CacheSoliderInPool("CeshiNan_2", 10, true);
            CacheSoliderInPool("CeshiNan_4", 10, true);
            CacheSoliderInPool("CeshiNan_8", 10, true);
            CacheSoliderInPool("CeshiNan_16", 10, true);
            CacheSoliderInPool("CeshiNv_1", 10, true);
            CacheSoliderInPool("CeshiNv_2", 10, true);
            CacheSoliderInPool("CeshiNv_4", 10, true);
            CacheSoliderInPool("CeshiNv_8", 10, true);
            CacheSoliderInPool("CeshiNv_16", 10, true);
            CacheSoliderInPool("Gong_1", 10, true);
            CacheSoliderInPool("Gong_2", 10, true);
            CacheSoliderInPool("Gong_4", 10, true);
            CacheSoliderInPool("Gong_8", 10, true);
            CacheSoliderInPool("Gong_16", 10, true);
            CacheSoliderInPool("Qi_1", 10, true);
            CacheSoliderInPool("Qi_2", 10, true);
            CacheSoliderInPool("Qi_4", 10, true);
            CacheSoliderInPool("Qi_8", 10, true);
            CacheSoliderInPool("Qi_16", 10, true);
            CacheSoliderInPool("Qiang_1", 10, true);
            CacheSoliderInPool("Qiang_2", 10, true);
            CacheSoliderInPool("Qiang_4", 10, true);
            CacheSoliderInPool("Qiang_8", 10, true);
            CacheSoliderInPool("Qiang_16", 10, true);
            CacheQiInPool(10, true);
        }
    }

    public GameObject GetSoldier(string name)
    {
        if (m_SoldiersSpawnPool == null)
        {
            return null;
        }
        // The name must match a registered pool key, which is a model name, an underscore and a
        // side number, such as "Gong_2".
        var t = m_SoldiersSpawnPool.Spawn(name);
        return t.gameObject;
    }

    public void Despawn(GameObject obj)
    {
        if (m_SoldiersSpawnPool == null || obj == null)
        {
            return;
        }

        // Returns the instance to the pool through its transform rather than destroying it.
        m_SoldiersSpawnPool.Despawn(obj.transform);
    }

    public GameObject GetQizi()
    {
        if (m_SoldiersSpawnPool == null)
        {
            return null;
        }
        var t = m_SoldiersSpawnPool.Spawn("Qizi");
        return t.gameObject;
    }

    /// <summary>
    /// Flattens every team member of every wave into descriptors, then caches each model per side,
    /// plus the monsters that the member's skills summon.
    /// </summary>
    private void LoadSoldiersOnSide(List<netData.WaveData> waveList)
    {
        if (waveList == null)
        {
            Debuger.LogError("Error: fight wave list is null...");
            return;
        }

        List<MiliDesc> soldierDatas = new List<MiliDesc>();
        for (int i = 0; i < waveList.Count; ++i)
        {
            for (int j = 0; j < waveList[i].team.Count; j++)
            {
                netData.BattleHeroData heroData = waveList[i].team[j];
                var desc = MiliDesc.BattleHeroDataToMiliBaseDesc(heroData);
                soldierDatas.Add(desc);
            }
        }

        for (int m = 0; m < soldierDatas.Count; ++m)
        {
            var desc = soldierDatas[m];
            // A null model passes this check but is then dropped by the IsNullOrEmpty test in
            // CacheSoliderInPool.
            if (desc.m_strSoldierModel != string.Empty)
            {
                // The key joins the model and the numeric side: for example, model "Qiang" with a
                // side value of 1 gives "Qiang_1".
                CacheSoliderInPool(desc.m_strSoldierModel + "_"+((int)desc.m_eSide).ToString(), 100, true);
                //召唤怪物统计 
                for (int i = 0; i < desc.m_kSkills.Count; i++)
                {
                    int skillId = desc.m_kSkills[i].skillId;
                    int skillLV = desc.m_kSkills[i].lv;
                    // Each skill is looked up by both id and level, so the effects found depend on
                    // the level the member has.
                    SkillDesc skilldesc = DataManager.Instance.SkillDescContainer.GetData(skillId, skillLV);
                    for (int j = 0; j < skilldesc.m_SkillEffectList.Count; j++)
                    {
                        SkillDesc.SkillEffect skillEffect = skilldesc.m_SkillEffectList[j];                    
                        // For a summon effect, m_fParas is a summon id, which leads to a monster
                        // id and then to its model; the monster is cached under the caster's side.
                        if (skillEffect.m_eSkillEffect == (int)eSkillEffectType.SummonMonster)
                        {
                            //统计召喚怪物
                            int nSummonID = skillEffect.m_fParas;
                            SummonDesc summonDesc = DataManager.Instance.SummonDescContainer.GetData(nSummonID);
                            int nMonsterID = summonDesc.m_nMonsterId;
                            MonsterDesc monDesc = DataManager.Instance.MonsterDescContainer.GetData(nMonsterID);
                            CacheSoliderInPool(monDesc.m_soldierModelIndex + "_" + ((int)desc.m_eSide).ToString(), 100, true);
                        }
                        else if (skillEffect.m_eSkillEffect == (int)eSkillEffectType.BeginSkill)
                        {
                            // For a BeginSkill effect, m_fParas is read as another skill id at the
                            // caster's level. Only that skill's direct summon effects are scanned,
                            // with no deeper nesting.
                            SkillDesc desc0 = DataManager.Instance.SkillDescContainer.GetData(skillEffect.m_fParas, skillLV);
                            for (int j0 = 0; j0 < desc0.m_SkillEffectList.Count; j0++)
                            {
                                SkillDesc.SkillEffect effect = desc0.m_SkillEffectList[j0];
                                if (effect.m_eSkillEffect == (int)eSkillEffectType.SummonMonster)
                                {
                                    //统计召喚怪物
                                    int nSummonID0 = effect.m_fParas;
                                    SummonDesc summonDesc0 = DataManager.Instance.SummonDescContainer.GetData(nSummonID0);
                                    int nMonsterID0 = summonDesc0.m_nMonsterId;
                                    MonsterDesc monDesc0 = DataManager.Instance.MonsterDescContainer.GetData(nMonsterID0);
                                    CacheSoliderInPool(monDesc0.m_soldierModelIndex + "_" + ((int)desc.m_eSide).ToString(), 100, true);
                                }
                            }
                        }

                    }
                }
            }
        }//the end of for
    }

    /// <summary>
    /// Returns early on an empty name or an already registered key, so a model used by many units
    /// is loaded once; if the prefab fails to load, no pool is registered.
    /// </summary>
    private void CacheSoliderInPool(string name, int limitAmount, bool limitFIFO)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }

        if (m_SoldiersSpawnPool.prefabPools.ContainsKey(name))
        {
            return;
        }

        GameObject obj = ResourcesManager.Instance.LoadCharactorPrefab(name);
        if (obj != null)
        {
            PrefabPool newPrefabPool = new PrefabPool(obj.transform);
            // Five instances are built up front when the prefab pool is created.
            newPrefabPool.preloadAmount = 5;// 初始化的数量，预先生成出来
            newPrefabPool.limitAmount = limitAmount;// 限制最大缓存数量
            newPrefabPool.limitInstances = false;
            newPrefabPool.limitFIFO = limitFIFO;
            // The options are recorded in the pool's per-prefab list and also used to create the
            // prefab pool right away.
            m_SoldiersSpawnPool._perPrefabPoolOptions.Add(newPrefabPool);
            m_SoldiersSpawnPool.CreatePrefabPool(newPrefabPool);
        }
    }

    /// <summary>
    /// Works like CacheSoliderInPool but with the fixed key "Qizi" and an effect prefab; it reads
    /// the pool without a null check, so it runs only after the pool exists.
    /// </summary>
    private void CacheQiInPool(int limitAmount, bool limitFIFO)
    {
        if (m_SoldiersSpawnPool.prefabPools.ContainsKey("Qizi"))
        {
            return;
        }

        GameObject obj = ResourcesManager.Instance.LoadEffectPrefab("Qizi");
        if (obj != null)
        {
            PrefabPool newPrefabPool = new PrefabPool(obj.transform);
            newPrefabPool.preloadAmount = 5;// 初始化的数量，预先生成出来
            newPrefabPool.limitAmount = limitAmount;// 限制最大缓存数量
            newPrefabPool.limitInstances = false;
            newPrefabPool.limitFIFO = limitFIFO;
            m_SoldiersSpawnPool._perPrefabPoolOptions.Add(newPrefabPool);
            m_SoldiersSpawnPool.CreatePrefabPool(newPrefabPool);
        }
    }

    public void Dispose()
    {
        if (m_SoldiersSpawnPool != null)
        {
            // Destroying the pool's GameObject takes its spawned and cached instances with it.
            GameObject.Destroy(m_SoldiersSpawnPool.gameObject);
        }

        // The field is not cleared here, but since the instance is dropped, the next manager
        // starts with a null pool and must be loaded again.
        m_Instance = null;
    }
}
