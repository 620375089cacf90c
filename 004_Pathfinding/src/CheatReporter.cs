/*
 * Arms three anti-cheat checks: speed hacks, DLL injection, and tampering with ObscuredInt and
 * ObscuredFloat values in memory. Each check is wired to a callback that logs a warning and sends
 * a cheat report of the matching type through CommonNetLogic. A lazily created singleton holds the
 * state. Each Start method must be called for its check to report anything.
 */
using UnityEngine;
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;

public class CheatReporter
{
    /// <summary>
    /// Created on the first read of Instance; the Start methods and the callbacks all run on that
    /// one object.
    /// </summary>
    private static CheatReporter m_Instance = null;
    public static CheatReporter Instance
    {
        get
        {
            if (m_Instance == null)
            { 
                m_Instance = new CheatReporter();
            }
            return m_Instance;
        }
    }

    public void StartSpeedDetection()
    {
        SpeedHackDetector.Instance.autoDispose = true;
        SpeedHackDetector.Instance.keepAlive = false;
        SpeedHackDetector.StartDetection(OnSpeedHackDetected, 1f, 5);
    }

    private void OnSpeedHackDetected()
    {
        Debuger.LogWarning("CheatReporter: Speed hack detected!");
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendCheatReport(CHEAT_DECT_TYPE.SpeedHack);
    }


    public void StartInjectionDetection()
    {
        InjectionDetector.Instance.autoDispose = true;
        InjectionDetector.Instance.keepAlive = false;
        InjectionDetector.StartDetection(OnInjectionDetected);
    }

    private void OnInjectionDetected()
    {
        Debuger.LogWarning("CheatReporter: Injection detected!");
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendCheatReport(CHEAT_DECT_TYPE.DllInjection);
    }

    public void StartMemoryDetection()
    {
        // Random.Range with ints excludes the upper bound, so each key falls from 1 to 999; int
        // and float get separate keys but share OnMemoryDetected.
        ObscuredInt.SetNewCryptoKey(UnityEngine.Random.Range(1, 1000));
        ObscuredInt.onCheatingDetected = OnMemoryDetected;

        ObscuredFloat.SetNewCryptoKey(UnityEngine.Random.Range(1, 1000));
        ObscuredFloat.onCheatingDetected = OnMemoryDetected;
    }

    private void OnMemoryDetected()
    {
        Debuger.LogWarning("CheatReporter: Cheating detected!");
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendCheatReport(CHEAT_DECT_TYPE.MemoryCheat);
    }
}
