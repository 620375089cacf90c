/*
 * Shows the player's damage, rank and the boss's remaining health during a force boss fight. Every
 * value is read from the force manager, not from the event that arrives. OnShow fills in the boss
 * name and icon and stores the player's total damage at that moment in iniHurt. Each
 * Force_Boss_FightData event then recomputes the same labels, so the current-damage figure is the
 * growth in total damage since the view was last shown.
 */
using System;
using UnityEngine;

public class ForceBossFightDetailsView : IView 
{
    UISprite m_BossIcon;
    
    UILabel m_BossLabel;

    UISprite m_BossHpSprite;

    UILabel m_BossHpLabel;

    UILabel CurrentDamage;

    UILabel TotalDamage;

    UILabel Rank;

    /// <summary>
    /// Total damage captured by OnShow. Later events subtract it so that CurrentDamage counts only
    /// damage dealt while the view is open.
    /// </summary>
    long iniHurt;

    protected override void Init()
    {
        m_Layer = UILayer.Layer2;
        m_IsStack = false;

        m_BossIcon = GetChild<UISprite>("Mid_Up/Icon");
        m_BossLabel = GetChild<UILabel>("Mid_Up/Label");
        CurrentDamage = GetChild<UILabel>("Container/CurrentTitle/Label");
        TotalDamage = GetChild<UILabel>("Container/TotalTitle/Label");
        Rank = GetChild<UILabel>("Container/RankTitle/Label");
        m_BossHpSprite = GetChild<UISprite>("Mid_Up/HpSprite");
        m_BossHpLabel = GetChild<UILabel>("Mid_Up/HpSprite/HpLabel");
        AddLogicEventListener(LogicEventType.Force_Boss_FightData);
    }

    protected override void OnShow()
    {
        MonsterDesc monster = DataManager.Instance.MonsterDescContainer.GetData(GamePlayer.Instance.GetForceManager().m_nTempId);
        m_BossLabel.text = monster.m_name;
        m_BossIcon.spriteName = monster.m_resCode;
        long TotalDamageNum = (long)Math.Abs(GamePlayer.Instance.GetForceManager().m_nBossMyHurt);
        
        // iniHurt is set to the value just read, so the current damage shown on opening is always
        // 0 (0.0%).
        iniHurt = TotalDamageNum;
        long hp = (long)GamePlayer.Instance.GetForceManager().m_nBossMaxHp;
        // Percent of max HP with one decimal: 1500 damage against 60000 HP gives 1500/60000*100 =
        // 2.5, shown as "1500(2.5%)".
        TotalDamage.text = TotalDamageNum + "(" + string.Format("{0:0.0}", (float)TotalDamageNum / hp * 100f) + "%)";
        long CurrentDamageNum = (long)Math.Abs((TotalDamageNum - iniHurt));
        CurrentDamage.text = CurrentDamageNum + "(" + string.Format("{0:0.0}", (float)CurrentDamageNum / hp * 100f) + "%)";
        Rank.text = GamePlayer.Instance.GetForceManager().m_nBossMyRank.ToString();
        float num = (float)GamePlayer.Instance.GetForceManager().m_nBossHp / (float)hp;
        if (num == 1)
            m_BossHpSprite.fillAmount = 1;
        else
            m_BossHpSprite.fillAmount = num;
        // Only the label clamps a negative ratio to zero; the fill amount above gets num
        // unchanged. A ratio of 0.1234 shows as "12.34%".
        m_BossHpLabel.text = string.Format("{0:0.00}",(Mathf.Max(0,num) * 100)) + "%";
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.Force_Boss_FightData)
        {
            long TotalDamageNum = (long)Math.Abs(GamePlayer.Instance.GetForceManager().m_nBossMyHurt);
            long hp = (long)GamePlayer.Instance.GetForceManager().m_nBossMaxHp;
            TotalDamage.text = TotalDamageNum + "(" + string.Format("{0:0.0}",(float)TotalDamageNum/ hp*100f) + "%)";
            // Example: if the view opened at 1000 total damage and the total is now 1800, the
            // current damage shown is 800.
            long CurrentDamageNum = (long)Math.Abs((TotalDamageNum - iniHurt));
            CurrentDamage.text = CurrentDamageNum + "(" + string.Format("{0:0.0}", (float)CurrentDamageNum / hp * 100f) + "%)";
            Rank.text = GamePlayer.Instance.GetForceManager().m_nBossMyRank.ToString();
            float num = (float)GamePlayer.Instance.GetForceManager().m_nBossHp / (float)hp;
            if (num == 1)
                m_BossHpSprite.fillAmount = 1;
            else
                m_BossHpSprite.fillAmount = num;
            m_BossHpLabel.text = string.Format("{0:0.00}",(Mathf.Max(0,num) * 100)) + "%";

        }
    }
}
