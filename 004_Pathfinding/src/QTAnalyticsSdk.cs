using System.Collections.Generic;

/// <summary>
/// Stand-in of the analytics facade: no analytics service runs in this build, so each report is
/// kept in an in-memory event log (and written to the debug log) instead of being sent.
/// </summary>
public static class QTAnalyticsSdk
{
    private const int MAX_EVENTS = 200;

    private static List<string> m_Events = new List<string>();

    public static void LogEnterGame(string psp)
    {
        Report("enter_game:" + psp);
    }

    public static void LogAchievedLevel(int level)
    {
        Report("achieved_level:" + level);
    }

    public static void LogAchievedVip(int vip)
    {
        Report("achieved_vip:" + vip);
    }

    public static void LogCompletedTutorial(string guideId, string desc)
    {
        Report("completed_tutorial:" + guideId + ":" + desc);
    }

    public static void LogPurchased(string productName, float price)
    {
        Report("purchased:" + productName + ":" + price);
    }

    private static void Report(string evt)
    {
        if (m_Events.Count >= MAX_EVENTS)
        {
            m_Events.RemoveAt(0);
        }
        m_Events.Add(evt);
        Debuger.Log("QTAnalyticsSdk: " + evt);
    }
}
