/*
 * Holds the player's trial state from the server and turns the running fight into a snapshot to
 * send back. Construction requests the data at once, and SetTrialData stores the reply, counts
 * dead heroes and raises Trial_DataUpdate. During a fight, UpdateTrial reads score, wave, buff
 * levels, hero hp and skill cooldowns from FightData, using GetHeroHp and GetSkillData, and sends
 * them through FightNetLogic. Most of the other methods forward a single request to a net logic
 * object.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;

public class TrialManager
{
    /// <summary>
    /// 后台数据结构
    /// </summary>
    public TrialData BaseData;
    /// <summary>
    /// 选择的阶段
    /// </summary>
    public int currentPhase;
    /// <summary>
    /// 缓存死亡人数
    /// </summary>
    public int cacheDeadNum;

    /// <summary>
    /// 试炼是否正在进行中
    /// </summary>
    public bool IsInFight = false;



    /// <summary>
    /// Creating the manager sends a trial data request right away.
    /// </summary>
    public TrialManager()
    {
        //初始化请求试炼相关数据
        RequestTrialData();
    }

    /// <summary>
    /// 请求试炼数据(对应请求user_trial)
    /// </summary>
    public void RequestTrialData()
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().RequestTrialData();
    }

    /// <summary>
    /// 得到试炼数据(对应得到user_trial)
    /// </summary>
    public void SetTrialData(TrialData data)
    {
        this.BaseData = data;

        //缓存死亡
        this.cacheDeadNum = 0;
        // Counts heroes whose hp is exactly 0; with hp 0, 120 and 0 the count is 2.
        for (int i = 0; i < this.BaseData.heros.Count; i++)
        {
            if(this.BaseData.heros[i].hp==0)
            {
                this.cacheDeadNum++;
            }
        }

        //判断是否在战斗中
        if(this.BaseData.heros.Count == 0)
        {
            // An empty hero list means no trial is in progress; a non-empty list sets IsInFight to
            // true.
            this.IsInFight = false;
        }
        else
        {
            this.IsInFight = true;
        }

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Trial_DataUpdate);
    }

    /// <summary>
    /// 开始试炼战斗
    /// </summary>
    /// <param name="phase">阶段</param>
    public void StartFight(int phase)
    {
        // The phase is only kept locally; the request itself carries no arguments.
        this.currentPhase = phase;

        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().StartTrial();
    }

    /// <summary>
    /// 设置试炼阵型(对应user_fightReq)
    /// </summary>
    public void SetTrialTeam(TeamData data)
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SetTrialTeam(data);
    }

    /// <summary>
    /// 检测试炼奖励(对应donateTrial)
    /// </summary>
    public void CheckTrialAward()
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().CheckTrialAward();
    }

    public void OnReceiveCheckTrialAwardSucceed()
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Trial_CheckAward);
    }

    /// <summary>
    /// 更新试炼数据
    /// </summary>
    public void UpdateTrial()
    {
        // If kTrialMode is null, the empty TrialData is still sent and IsInFight is still set to
        // true.
        TrialData trialData = new TrialData();
        if(FightData.Instance().kTrialMode!=null)
        {
            trialData.score = (int)FightData.Instance().kTrialMode.m_nScore;
            trialData.phase = GamePlayer.Instance.GetTrialManager().BaseData.phase;
            trialData.wave = (int)FightData.Instance().kTrialMode.m_nEnemyWaveCount;
            // One hero is added per pass, so trialData.heros[i] below is the entry just added.
            for (int i = 0; i < GamePlayer.Instance.GetTrialManager().BaseData.heros.Count; i++)
            {
                TrialHeroData hero = new TrialHeroData();
                hero.heroId=GamePlayer.Instance.GetTrialManager().BaseData.heros[i].heroId;
                hero.hp = GetHeroHp(hero.heroId);
                trialData.heros.Add(hero);

                Hero iHero=GamePlayer.Instance.GetHeroManager().GetHero(hero.heroId);
                // Skills are matched by position: slot j of SkillData reads active skill j of the
                // hero's army, and entries with skillId 0 are not sent.
                for(int j=0;j<iHero.SkillData.Count;j++)
                {
                    HeroSkillData heroSkill = new HeroSkillData();
                    heroSkill=GetSkillData(iHero.TempId, j);
                    if(heroSkill!=null)
                    {
                        if(heroSkill.skillId==0)
                        {
                            continue;
                        }
                        trialData.heros[i].skill.Add(heroSkill);
                    }
                }
            }
            
            // Four buff slots; slot i is sent only if its level is above 0, with the desc looked
            // up by i+1 and 1. With levels 0, 2, 0, 1, two buffs go out, from slots 1 and 3 with
            // levels 2 and 1.
            for(int i=0;i<4;i++)
            {
                if(FightData.Instance().kTrialMode.m_kBuffLv[i]>0)
                {
                    TrialBuffData buff = new TrialBuffData();
                    buff.buffId = DataManager.Instance.TrialBuffDescContainer.GetTrialBuffDesc(i+1,1).m_id;
                    buff.lv = (int)FightData.Instance().kTrialMode.m_kBuffLv[i];
                    trialData.buffs.Add(buff);
                }
            }

            trialData.killNum = FightData.Instance().kTrialMode.m_nSumKillNum;
        }

        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().UpdateTrail(trialData);
        this.IsInFight = true;
    }


    private int GetHeroHp(long id)
    {
        //跟当前背包里面的血量比对做校验
        bool IsExist = false;
        int  HP=0;
        int  bagHP=0;

        // The hero must be in the first self wave's team, or hp is 0; no loop breaks, so the last
        // match wins.
        for (int i = 0; i < FightData.Instance().kSelfWave[0].team.Count; i++)
        {
            if (FightData.Instance().kSelfWave[0].team[i].id == id)
            {
                IsExist = true;
                bagHP = FightData.Instance().kSelfWave[0].team[i].hp;
            }
        }

        if (IsExist == false)
        {
            HP = 0;
        }
        else
        {
            Army ClientArmy = null;

            List<Army> ClientArmyList = FightData.Instance().kFightMain.GetArmysWithOutSummonBySide(ESide.SIDE_Self);
            for (int i = 0; i < ClientArmyList.Count; i++)
            {
                if (ClientArmyList[i].GetUid() == id)
                {
                    ClientArmy = ClientArmyList[i];
                }
            }

            // In the team but with no matching non-summon army, the team hp is used. A live army
            // gives its hp rounded up, so 37.2 becomes 38, and a dead one gives 0.
            if (ClientArmy == null)
            {
                HP = bagHP;
            }
            else
            {
                if (ClientArmy.IsDead() == false)
                {
                    HP = (int)Mathf.Ceil(ClientArmy.GetMiliData().fHP);
                }
                else
                {
                    HP = 0;
                }
                    
            }
        }
        
        return HP;
    }

    private HeroSkillData GetSkillData(int id, int index)
    {
        HeroSkillData herolSkill = new HeroSkillData();
        Army mili=(Army)FightData.Instance().kFightMain.GetMiliByTempId((int)id);
        // A missing army or an index past its active skills returns the fresh object unchanged;
        // the cooldown is rounded up, so 2.1 becomes 3.
        if (mili!=null && mili.GetActiveSkills().Count>index)
        {
            Army.ActiveSkill iSkill = mili.GetActiveSkills()[index];
            herolSkill.skillId = iSkill.skillId;
            herolSkill.lv = iSkill.skillLv;
            herolSkill.cd = (int)Mathf.Ceil(iSkill.skillCurrentTime);
        }
        return herolSkill;
    }


    /// <summary>
    /// 秒杀包含当前最底层的怪物(对应user_seckillTrial)
    /// </summary>
    public void SeckKillTrial(int index)
    {
        // Sends index as an int under the seckillTrial key through the common request.
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("seckillTrial", index);
    }


    /// <summary>
    /// 请求退出(对应exitTrial)
    /// </summary>
    public void OverTrial()
    {
        IntData _intData = new IntData();
        // The exit request carries the current enemy wave count.
        _intData.data = (int)FightData.Instance().kTrialMode.m_nEnemyWaveCount;
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().OverTrail(_intData);
    }
}
