/*
 * Shows the end-of-battle world boss summary. It lists the player's rank and damage, with that
 * damage's share of bossMaxHp, and the names in eightyName, fiftyName and killBossName, using "-"
 * for empty. It also shows a countdown. A repeating half-second real-time timer refreshes the
 * countdown text and returns to the city scene when it runs out; the Close button returns at once.
 */
using System;
using UnityEngine;

public class WorldBossCloseView : IView
{
    UILabel _closeLabel;
    UILabel _rank;
    UILabel _damage;
    UILabel _p80;
    UILabel _p50;
    UILabel _p0;
    GameObject _zhanSha;

    protected override void Init()
    {
        m_Layer = UILayer.Layer1;
        m_IsStack = false;
        _closeLabel = GetChild<UILabel>("CloseTime");
        _rank = GetChild<UILabel>("Rank");
        _damage = GetChild<UILabel>("Damage");
        _p80 = GetChild<UILabel>("P80");
        _p50 = GetChild<UILabel>("P50");
        _p0 = GetChild<UILabel>("P0");
        _zhanSha = GetChild("ZhanSha");

        GameObject temp = GetChild("Bk/Close");
        UIEventListener.Get(temp).onClick += OnClick;
    }

    protected override void OnShow()
    {
        _closeLabel.gameObject.SetActive(true);
        WorldBossManager _manager = GamePlayer.Instance.GetWorldBossManager();
        // Remaining seconds are closeTime minus the time elapsed since closeLocTime; e.g.
        // closeTime 30, closeLocTime 100 and now 112 give 18.
        float _currentTime = Time.realtimeSinceStartup - _manager.closeLocTime;
        _closeLabel.text = UIHelper.GetReplaceText("CloseWorldBoss",
            (int)(_manager.closeTime - _currentTime));

        // The timer's key is reused by OnDestroy to remove it.
        TimerManager.Instance.AddRealTimerRepeat("CloseWorldBossScene", 0.5f, CloseWorldBossScene);

        _rank.text = _manager.myRank.ToString();
        // The absolute value of hurt is displayed, so its sign does not matter.
        long _hurt = System.Math.Abs(_manager.hurt);
        _damage.text = _hurt.ToString() + "(" + string.Format("{0:0.0}", _hurt / _manager.bossMaxHp * 100) + "%)";
        _p80.text = (_manager.eightyName != string.Empty ? _manager.eightyName : "-");
        _p50.text = (_manager.fiftyName != string.Empty ? _manager.fiftyName : "-");
        _p0.text = (_manager.killBossName != string.Empty ? _manager.killBossName : "-");
        if (_manager.bossHp <= 0)
        {
            _zhanSha.SetActive(true);
        }

        GamePlayer.Instance.GetSceneManager().ShowSceneCamera(true);
    }

    void OnClick(GameObject go)
    {
        if (go.name == "Close")
        {
            GamePlayer.Instance.GetSceneManager().BackCityScene();
        }
    }

    protected override void OnDestroy()
    {
        TimerManager.Instance.Destroy("CloseWorldBossScene");
    }

    void CloseWorldBossScene()
    {
        WorldBossManager _manager = GamePlayer.Instance.GetWorldBossManager();
        float _currentTime = Time.realtimeSinceStartup - _manager.closeLocTime;
        // The text key depends on whether the boss still has HP, and the count is cut to whole
        // seconds.
        if (_manager.bossHp > 0)
        {
            _closeLabel.text = UIHelper.GetReplaceText("CloseWorldBossFailed",
                string.Format("{0:N0}", (int)(_manager.closeTime - _currentTime)));
        }
        else
        {
            _closeLabel.text = UIHelper.GetReplaceText("CloseWorldBoss",
                string.Format("{0:N0}", (int)(_manager.closeTime - _currentTime)));
        }
        if (_manager.closeTime - _currentTime <= 0)
        {
            _manager.closeLocTime = Time.realtimeSinceStartup;
            GamePlayer.Instance.GetSceneManager().BackCityScene();
        }
    }
	}
