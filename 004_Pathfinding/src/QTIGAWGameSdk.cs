using System.Collections.Generic;

/// <summary>
/// Stand-in of the IGAWorks analytics facade: no analytics service runs in this build, so each
/// report is kept in an in-memory event log (and written to the debug log) instead of being sent.
/// The When* calls are the trigger points at which the service would show its promotion popups.
/// </summary>
public static class QTIGAWGameSdk
{
    private const int MAX_EVENTS = 200;

    private static List<string> m_Events = new List<string>();

    public static void LogEnterLogin()
    {
        Report("enter_login");
    }

    public static void LogLoginGame()
    {
        Report("login_game");
    }

    public static void LogCreateRole()
    {
        Report("create_role");
    }

    public static void LogPlayerLevel(int level)
    {
        Report("player_level:" + level);
    }

    public static void LogPlayerVip(int vip)
    {
        Report("player_vip:" + vip);
    }

    public static void LogPlayerPassLevel(int levelId)
    {
        Report("pass_level:" + levelId);
    }

    public static void LogCompletedTutorial(int guideId)
    {
        Report("tutorial:" + guideId);
    }

    public static void LogInAppPurchase(string productName)
    {
        Report("purchase:" + productName);
    }

    public static void WhenEnterLogin()
    {
        Report("when:enter_login");
    }

    public static void WhenEnterCity()
    {
        Report("when:enter_city");
    }

    public static void WhenPassLevel10()
    {
        Report("when:pass_level_10");
    }

    public static void WhenPassLevel13()
    {
        Report("when:pass_level_13");
    }

    private static void Report(string evt)
    {
        // The oldest entries go first, so a long session keeps a bounded log.
        if (m_Events.Count >= MAX_EVENTS)
        {
            m_Events.RemoveAt(0);
        }
        m_Events.Add(evt);
        Debuger.Log("QTIGAWGameSdk: " + evt);
    }
}
