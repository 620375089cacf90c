/*
 * Keeps the in-fight world boss panel up to date: total damage, damage since lastBattleHurt, rank,
 * and an HP bar split into five colour bands. OnShow and the World_Boss_HPRefresh handler run the
 * same calculation against WorldBossManager, so a change to the bar or text must be made in both.
 * The refresh path formats total damage with plain ToString, while OnShow passes it through
 * CommonHelper.GetChineseNum. World_Boss_Close only sets the battle result to a loss.
 */
using System;
using UnityEngine;

public class WorldBossFightDetailsView : IView
{
    UISprite m_BossHpSprite;
    UISprite m_BossHpSprite1;
    UILabel m_BossHpLabel;
    UILabel CurrentDamage;
    UILabel TotalDamage;
    UILabel Rank;

    protected override void Init()
    {
        m_Layer = UILayer.Layer2;
        m_IsStack = false;
        CurrentDamage = GetChild<UILabel>("Container/CurrentTitle/Label");
        TotalDamage = GetChild<UILabel>("Container/TotalTitle/Label");
        Rank = GetChild<UILabel>("Container/RankTitle/Label");
        m_BossHpSprite = GetChild<UISprite>("Mid_Up/HpSprite");
        m_BossHpSprite1 = GetChild<UISprite>("Mid_Up/HpSprite/HpSprite1");
        m_BossHpLabel = GetChild<UILabel>("Mid_Up/HpSprite/HpLabel");
        // Only these two events are handled in OnReceiveLogicEvent.
        AddLogicEventListener(LogicEventType.World_Boss_HPRefresh);
        AddLogicEventListener(LogicEventType.World_Boss_Close);
    }

    protected override void OnShow()
    {
        long hurt = System.Math.Abs(GamePlayer.Instance.GetWorldBossManager().hurt);
        // The percentage is total damage over bossMaxHp times 100, shown with one decimal.
        TotalDamage.text = CommonHelper.GetChineseNum((long)Mathf.Abs(hurt)) + "(" + string.Format("{0:0.0}", (long)Mathf.Abs(hurt) / GamePlayer.Instance.GetWorldBossManager().bossMaxHp * 100) + "%)";
        // Damage in this battle is the difference between the running total and lastBattleHurt,
        // taken as an absolute value.
        long currentHurt = System.Math.Abs(GamePlayer.Instance.GetWorldBossManager().hurt - GamePlayer.Instance.GetWorldBossManager().lastBattleHurt);
        CurrentDamage.text = currentHurt.ToString() + "(" + string.Format("{0:0.0}", (currentHurt / GamePlayer.Instance.GetWorldBossManager().bossMaxHp * 100)) + "%)";
        Rank.text = GamePlayer.Instance.GetWorldBossManager().myRank.ToString();
        // The HP ratio is split into five bands by currentPercent * 5. The main sprite takes the
        // band's colour and its child HpSprite1 takes the next lower band's colour; below one
        // fifth the child is transparent. For a ratio of 0.65, 3.25 lands in (3, 4], giving green
        // over cyan.
        float currentPercent = GamePlayer.Instance.GetWorldBossManager().bossHp / GamePlayer.Instance.GetWorldBossManager().bossMaxHp;
        //拖拽条

        if (currentPercent * 5 > 4)
        {
            //黄色
            m_BossHpSprite.color = new Color(255.0f / 255, 201.0f / 255, 0.0f, 255.0f / 255);
            //绿色
            m_BossHpSprite1.color = new Color(16.0f / 255, 221.0f / 255, 0.0f, 255.0f / 255);
        }
        else
            if (currentPercent * 5 <= 4 && currentPercent * 5 > 3)
            {
                //绿色
                m_BossHpSprite.color = new Color(16.0f / 255, 221.0f / 255, 0.0f, 255.0f / 255);
                //青色
                m_BossHpSprite1.color = new Color(0, 191.0f / 255, 215.0f / 255, 255.0f / 255);

            }
            else
                if (currentPercent * 5 <= 3 && currentPercent * 5 > 2)
                {
                    //青色
                    m_BossHpSprite.color = new Color(0, 191.0f / 255, 215.0f / 255, 255.0f / 255);
                    //紫色
                    m_BossHpSprite1.color = new Color(225.0f / 255, 0.0f, 201.0f / 255, 255.0f / 255);

                }
                else
                    if (currentPercent * 5 <= 2 && currentPercent * 5 > 1)
                    {
                        //紫色
                        m_BossHpSprite.color = new Color(225.0f / 255, 0.0f, 201.0f / 255, 255.0f / 255);
                        //红色
                        m_BossHpSprite1.color = new Color(175.0f / 255, 0.0f, 0.0f, 255.0f / 255);
                    }
                    else
                        if (currentPercent * 5 <= 1)
                        {
                            //红色
                            m_BossHpSprite.color = new Color(175.0f / 255, 0.0f, 0.0f, 255.0f / 255);
                            //透明
                            m_BossHpSprite1.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
                        }
        // The fill is the fractional part of currentPercent * 5, e.g. 0.65 gives 3.25 and a fill
        // of 0.25. A full ratio of 1 would give 5 - 5 = 0, so it is set to full explicitly; other
        // exact multiples of 0.2, and 0, still give a fill of 0.
        if (currentPercent == 1)
        {
            m_BossHpSprite.fillAmount = 1;
        }
        else
        {
            m_BossHpSprite.fillAmount = (currentPercent * 5 - Mathf.FloorToInt(currentPercent * 5));
        }
        //拖拽条上的文字
        m_BossHpLabel.text = (string.Format("{0:0.00}", (Mathf.Max(0, currentPercent) * 100)) + "%");
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.World_Boss_HPRefresh)
        {
            // This is the same calculation as OnShow, repeated on each HP refresh event.
            long hurt = System.Math.Abs(GamePlayer.Instance.GetWorldBossManager().hurt);
            TotalDamage.text = hurt.ToString() + "(" + string.Format("{0:0.0}", hurt / GamePlayer.Instance.GetWorldBossManager().bossMaxHp * 100) + "%)";
            long currentHurt = System.Math.Abs(GamePlayer.Instance.GetWorldBossManager().hurt - GamePlayer.Instance.GetWorldBossManager().lastBattleHurt);
            CurrentDamage.text = currentHurt.ToString() + "(" + string.Format("{0:0.0}", (currentHurt / GamePlayer.Instance.GetWorldBossManager().bossMaxHp * 100)) + "%)";
            Rank.text = GamePlayer.Instance.GetWorldBossManager().myRank.ToString();
            // The ratio of bossHp to bossMaxHp drives both the band colours and the fill; a
            // negative ratio falls in the lowest band and the label clamps it to 0%.
            float currentPercent = GamePlayer.Instance.GetWorldBossManager().bossHp / GamePlayer.Instance.GetWorldBossManager().bossMaxHp;
            //拖拽条

            if (currentPercent * 5 > 4)
            {
                //黄色
                m_BossHpSprite.color = new Color(255.0f / 255, 201.0f / 255, 0.0f, 255.0f / 255);
                //绿色
                m_BossHpSprite1.color = new Color(16.0f / 255, 221.0f / 255, 0.0f, 255.0f / 255);
            }
            else
                if (currentPercent * 5 <= 4 && currentPercent * 5 > 3)
                {
                    //绿色
                    m_BossHpSprite.color = new Color(16.0f / 255, 221.0f / 255, 0.0f, 255.0f / 255);
                    //青色
                    m_BossHpSprite1.color = new Color(0, 191.0f / 255, 215.0f / 255, 255.0f / 255);

                }
                else
                    if (currentPercent * 5 <= 3 && currentPercent * 5 > 2)
                    {
                        //青色
                        m_BossHpSprite.color = new Color(0, 191.0f / 255, 215.0f / 255, 255.0f / 255);
                        //紫色
                        m_BossHpSprite1.color = new Color(225.0f / 255, 0.0f, 201.0f / 255, 255.0f / 255);

                    }
                    else
                        if (currentPercent * 5 <= 2 && currentPercent * 5 > 1)
                        {
                            //紫色
                            m_BossHpSprite.color = new Color(225.0f / 255, 0.0f, 201.0f / 255, 255.0f / 255);
                            //红色
                            m_BossHpSprite1.color = new Color(175.0f / 255, 0.0f, 0.0f, 255.0f / 255);
                        }
                        else
                            if (currentPercent * 5 <= 1)
                            {
                                // Lowest band: a red main layer over a fully transparent lower
                                // layer, so nothing shows behind the last fifth.
                                m_BossHpSprite.color = new Color(175.0f / 255, 0.0f, 0.0f, 255.0f / 255);
                                m_BossHpSprite1.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
                            }
            // This special case is kept in step with OnShow, since a full bar would otherwise
            // compute a fill of 0.
            if (currentPercent == 1)
            {
                m_BossHpSprite.fillAmount = 1;
            }
            else
            {
                m_BossHpSprite.fillAmount = (currentPercent * 5 - Mathf.FloorToInt(currentPercent * 5));
            }
            //拖拽条上的文字
            m_BossHpLabel.text = (string.Format("{0:0.00}", (Mathf.Max(0, currentPercent) * 100)) + "%");
        }
        else if (package.EventType == LogicEventType.World_Boss_Close)
        {
            // 刚开始，服务器不会把Lose状态发过来。在这里发送。
            FightData.Instance().eBattleResult = EBattleResult.BR_Lose;
        }
    }
}
