/*
 * Schedules local notifications when the app pauses and clears them on start-up and on resume, so
 * a set exists only while the game is in the background. On pause it builds fixed-time reminders
 * and game-event reminders (energy, returning heroes, finished production), but only when
 * CommonDefine.IsPushNotification is set. It adds the login reminders regardless of that flag.
 * Each reminder comes from a PushNoticeDesc in DataManager and is skipped when its linked function
 * is not open for the player.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PushNotificationManager : MonoBehaviour
{
    /// <summary>
    /// C# 启动不执行ios代码，需要c写到.h中
    /// </summary>
    void Awake()
    {
        //设置二次验证不受影响
        ClearLocalNotifications();

        //注册本地通知，非云推送
        QTGameSdk.RegisterLocalNotification();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            CreateLocalNotifications();
        }
        else
        {
            ClearLocalNotifications();
        }
    }

    private void CreateLocalNotifications()
    {
        // Nothing is scheduled until the data tables are loaded; this check also gates the login
        // reminders.
        if (!DataManager.Instance.IsInit)
            return;
        if (CommonDefine.IsPushNotification)
        {
            CreateFixedTimeNoti();
            CreateGameEventNoti();
        }
        CreateAwakeLoginNoti();
    }
    /// <summary>
    /// 创建固定时间通知
    /// </summary>
    private void CreateFixedTimeNoti()
    {
        if (GamePlayer.Instance == null)
            return;

        List<PushNoticeDesc> _timeNotiList = DataManager.Instance.PushNoticeDescContainer.TimerNotiList;
        if (_timeNotiList == null || _timeNotiList.Count == 0)
            return;

        for (int i = 0; i < _timeNotiList.Count; i++)
        {
            PushNoticeDesc _desc = _timeNotiList[i];

            //判断当前功能是否开放
            if (!IsNeedPushNoti(_desc.m_function))
                continue;

            // m_time is read with DateTime.Parse. A string holding only a time of day parses to
            // today at that time, which is why the checks below move past times forward.
            DateTime _time = DateTime.Parse(_desc.m_time);
            //每日 或不填
            if (_desc.m_cycle.Length == 0 || _desc.m_cycle[0] == -1)
            {
                // An empty cycle, or -1 as its first entry, means daily. A time already past today
                // moves to tomorrow: 12:00 parsed at 15:00 fires tomorrow at 12:00.
                if (_time < DateTime.Now)
                {
                    _time = _time.AddDays(1);
                }
                QTGameSdk.PushLocalNotificationMsg(_desc.m_desc, _time, 1);
            }
            else
            {
                for (int j = 0; j < _desc.m_cycle.Length; j++)
                {
                    // A -1 later in the array also means daily. The loop breaks there, so weekday
                    // entries after it are skipped, while those before it have already been
                    // scheduled.
                    if (_desc.m_cycle[j] == -1)
                    {
                        if (_time < DateTime.Now)
                        {
                            _time = _time.AddDays(1);
                        }
                        QTGameSdk.PushLocalNotificationMsg(_desc.m_desc, _time, 1);
                        break;
                    }
                    else
                    {
                        DateTime _weekTime = _time;
                        // Weekdays use DayOfWeek numbering, Sunday 0 to Saturday 6. From Friday
                        // (5) to Monday (1) the code adds 7 - (5 - 1) = 3 days, and from Monday to
                        // Friday it adds 5 - 1 = 4. On the same day it adds 7 only when the time
                        // has already passed.
                        int _day = (int)DateTime.Now.DayOfWeek;
                        if (_day > _desc.m_cycle[j])
                        {
                            _weekTime = _weekTime.AddDays(7 - (_day - _desc.m_cycle[j]));
                        }
                        else if (_day < _desc.m_cycle[j])
                        {
                            _weekTime = _weekTime.AddDays(_desc.m_cycle[j] - _day);
                        }
                        else if (_weekTime < DateTime.Now)
                        {
                            _weekTime = _weekTime.AddDays(7);
                        }
                        QTGameSdk.PushLocalNotificationMsg(_desc.m_desc, _weekTime, 2);
                    }
                }
            }
        }
    }

    private void CreateGameEventNoti()
    {
        if (GamePlayer.Instance == null)
            return;

        //体力恢复
        PushNoticeDesc _eventDesc = DataManager.Instance.PushNoticeDescContainer.GetCustomNoti(6);
        if (_eventDesc != null && IsNeedPushNoti(_eventDesc.m_function))
        {
            // The energy recovery time is added as minutes, while the hero and production times
            // below are added as seconds. A result of 0 or less schedules nothing.
            int _time = GamePlayer.Instance.GetEnergyRecoverTime();         
            if (_time > 0)
            {
                QTGameSdk.PushLocalNotificationMsg(_eventDesc.m_desc, DateTime.Now.AddMinutes(_time));
            }
        }

        //探索武将归来
        _eventDesc = DataManager.Instance.PushNoticeDescContainer.GetCustomNoti(7);
        if (_eventDesc != null && IsNeedPushNoti(_eventDesc.m_function))
        {
            int _time = GamePlayer.Instance.GetDiscoveryManager().GetHeroBackMinTime();
            if (_time > 0)
            {
                QTGameSdk.PushLocalNotificationMsg(_eventDesc.m_desc, DateTime.Now.AddSeconds(_time));
            }
        }

        //军械制造完成
        _eventDesc = DataManager.Instance.PushNoticeDescContainer.GetCustomNoti(8);
        if (_eventDesc != null && IsNeedPushNoti(_eventDesc.m_function))
        {
            int _time = GamePlayer.Instance.GetTrainManager().GetTrainFinMinTime();
            if (_time > 0)
            {
                QTGameSdk.PushLocalNotificationMsg(_eventDesc.m_desc, DateTime.Now.AddSeconds(_time));
            }
        }
    }
   
    private void CreateAwakeLoginNoti()
    {
        // Schedules four reminders at 2, 3, 4 and 7 days after the parsed time. There is no player
        // check and no function-open check here.
        PushNoticeDesc _eventDesc = DataManager.Instance.PushNoticeDescContainer.GetCustomNoti(9);
        if (_eventDesc != null)
        {
            DateTime _time = DateTime.Parse(_eventDesc.m_time);
            QTGameSdk.PushLocalNotificationMsg(_eventDesc.m_desc, _time.AddDays(2));
            QTGameSdk.PushLocalNotificationMsg(_eventDesc.m_desc, _time.AddDays(3));
            QTGameSdk.PushLocalNotificationMsg(_eventDesc.m_desc, _time.AddDays(4));
            QTGameSdk.PushLocalNotificationMsg(_eventDesc.m_desc, _time.AddDays(7));
        }
    }

    private bool IsNeedPushNoti(int functionId)
    {
        // Function id 0 marks a notice not tied to any feature, so it always passes.
        if (functionId == 0)
            return true;
        return GamePlayer.Instance.GetFunctionManager().IsOpen((FUNCTION_ID)functionId);
    }

    private void ClearLocalNotifications()
    {
        QTGameSdk.ClearLocalNotificationMsg();
    }
}
