// Stands in for the Anti-Cheat Toolkit's speed-hack and injection detectors: they keep their settings and callback and never detect here.
using System;

namespace CodeStage.AntiCheat.Detectors
{
    public class SpeedHackDetector
    {
        public static SpeedHackDetector Instance { get; } = new SpeedHackDetector();

        public bool autoDispose;
        public bool keepAlive = true;
        Action m_OnDetected;

        public static void StartDetection(Action callback, float checkInterval, int maxFalsePositives) { Instance.m_OnDetected = callback; }
    }

    public class InjectionDetector
    {
        public static InjectionDetector Instance { get; } = new InjectionDetector();

        public bool autoDispose;
        public bool keepAlive = true;
        Action m_OnDetected;

        public static void StartDetection(Action callback) { Instance.m_OnDetected = callback; }
    }
}
