// Stand-in of the Unity engine: audio sources, clips, listener and microphone; nothing is heard, state is kept.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        float[] m_Data = new float[0];

        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length { get { return frequency == 0 ? 0f : (float)samples / frequency; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream) { return Create(name, lengthSamples, channels, frequency, stream); }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, m_Data = new float[lengthSamples * channels] };
        }

        public bool GetData(float[] data, int offsetSamples)
        {
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length; i++) data[i] = start + i < m_Data.Length ? m_Data[start + i] : 0f;
            return true;
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length && start + i < m_Data.Length; i++) m_Data[start + i] = data[i];
            return true;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        float m_StartedAt = -1f;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public bool isPlaying { get { return m_StartedAt >= 0f && clip != null && (loop || Time.time - m_StartedAt < clip.length); } }

        public void Play() { m_StartedAt = Time.time; }
        public void Stop() { m_StartedAt = -1f; }
        public void PlayOneShot(AudioClip clip) { }

        /// <summary>Silence: the stand-in mixes nothing.</summary>
        public void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    /// <summary>No recording device: Start gives a silent clip of the asked length.</summary>
    public static class Microphone
    {
        static string s_Recording;

        /// <summary>
        /// Always empty, where Unity lists the connected recording devices.
        /// </summary>
        public static string[] devices { get { return new string[0]; } }

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            s_Recording = deviceName ?? "";
            return AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
        }

        public static void End(string deviceName) { s_Recording = null; }
        public static bool IsRecording(string deviceName) { return s_Recording != null; }
        /// <summary>
        /// Always 0, where Unity gives the current sample position in the recording clip, so a
        /// caller polling it never sees the recording advance.
        /// </summary>
        public static int GetPosition(string deviceName) { return 0; }
    }
}
