/*
 * Records up to 60 seconds from the default microphone at 44100 Hz, stores the take as compressed
 * bytes, and plays such bytes back through one AudioSource. Awake publishes the component as
 * Instance, and Start finds or adds the AudioSource and caches the device list, so both must run
 * before StartRecord or StopRecord. StartRecord begins capture and starts a coroutine that counts
 * whole seconds. StopRecord, called by the user or by that coroutine at the limit, ends capture
 * and compresses the elapsed part of the clip through AudioClipConverter into the buffer that
 * GetRecordData returns.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 麦克风录制管理
/// 最大录制时间为60秒
/// </summary>
public class MicrophoneRecorder : MonoBehaviour
{
    /// <summary>
    /// 最大录制时间
    /// </summary>
    private const int MAX_RECORD_TIME = 60;

    /// <summary>
    /// 采样率
    /// </summary>
    private const int HZ = 44100;

    private static string[] m_MicDevices;
    private AudioSource m_Audio;            // 用于录制时分析声波
    private AudioClip m_AudioClip;
    private static MicrophoneRecorder m_Instance = null;
    public static MicrophoneRecorder Instance
    {
        get { return m_Instance; }
    }
    /// <summary>
    /// Invoked only when the coroutine stops a recording at the 60-second limit, not when
    /// StopRecord is called directly.
    /// </summary>
    public CommonVoidDelegate RecordeFinished = null;

    private bool m_IsRecord = false;
    private Coroutine m_RecordCoroutine = null;
    /// <summary>
    /// Counts whole seconds, one per WaitForSeconds(1); a 15.7-second take is therefore stored as
    /// 15 seconds of audio.
    /// </summary>
    private float m_RecordTime;
    private byte[] m_RecordData;

    void Awake()
    {
        m_Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        m_Audio = gameObject.GetComponent<AudioSource>();
        if (m_Audio == null)
            m_Audio = gameObject.AddComponent<AudioSource>();
        m_Audio.loop = false;

        m_MicDevices = Microphone.devices;
    }

    /// <summary> 获取麦克风音量 </summary> 
    public float GetAveragedVolume()
    {
        float[] data = new float[256];
        float a = 0;

        audio.GetOutputData(data, 0);

        foreach (float s in data)
        {
            a += Mathf.Abs(s);
        }

        return (a / 256);
    }

    /// <summary> 开始录制音频 </summary> 
    public bool StartRecord()
    {
        m_Audio.Stop();
        m_IsRecord = true;
        // Cleared so that GetRecordData returns null until this take is stopped.
        m_RecordData = null;

        if(m_MicDevices.Length == 0)
        {
            Debuger.Log("Audio record error: No Microphone devices...");
            return false;
        }

        m_Audio.mute = true;
        // A null device name selects the default microphone. The clip does not loop, so capture
        // ends after MAX_RECORD_TIME seconds.
        m_AudioClip = Microphone.Start(null, false, MAX_RECORD_TIME, HZ);
        while (Microphone.GetPosition(null) <= 0) ;
        m_RecordCoroutine = StartCoroutine(UpdataRecordTime());
        return true;
    }

    /// <summary>
    /// 更新记录时间
    /// </summary>
    /// <returns></returns>
    private IEnumerator UpdataRecordTime()
    {
        Debuger.Log("Start record timekeeper...");
        m_RecordTime = 0;
        while (m_RecordTime < MAX_RECORD_TIME)
        {
            // Leaves early if capture has already ended; in that case RecordeFinished is not
            // raised below.
            if (!Microphone.IsRecording(null))
                break;
            yield return new WaitForSeconds(1);
            m_RecordTime++;
        }

        if(m_RecordTime >= MAX_RECORD_TIME)
        {
            StopRecord();
            if(RecordeFinished != null)
            {
                RecordeFinished();
            }
        }

        yield return 0;
    }

    /// <summary> 停止录制音频 </summary> 
    /// <returns>返回录制的时间</returns>
    public float StopRecord()
    {
        Debuger.Log("StopRecord");
        if (m_MicDevices.Length == 0)
        {
            Debuger.Log("No Record Device!");
            return 0;
        }

        // After the 60 s limit has stopped the recording, the release still gets its length.
        if (!m_IsRecord)
            return m_RecordData != null ? m_RecordTime : 0;
        if (m_RecordCoroutine != null)
            StopCoroutine(m_RecordCoroutine);
        m_RecordCoroutine = null;
        m_IsRecord = false;
        Microphone.End(null);
        // Only the elapsed fraction of the 60 s buffer is compressed, for example 15 s recorded
        // gives percent 0.25. At the full 60 s the whole buffer is stored.
        if (m_RecordTime <= MAX_RECORD_TIME)
            m_RecordData = GetClipData(m_AudioClip, m_RecordTime/MAX_RECORD_TIME);
        return m_RecordTime;
    }

    /// <summary>
    /// 获取录制的音频数据
    /// </summary>
    /// <returns></returns>
    public byte[] GetRecordData()
    {
        return m_RecordData;
    }

    /// <summary> 播放AudioClip音频数据 </summary> 
    /// <param name="data">AudioClip音频数据</param>
    /// <returns>音频数据时长</returns>
	public float PlayClipData(byte[] data)
    {
        if (data == null || data.Length <= 0)
            return 0;
        // Must be decoded at HZ, the recording rate. clip.length is then samples / 44100, so
        // 661,500 samples gives 15 seconds.
        AudioClip clip = AudioClipConverter.DecompressAudioClip(data, HZ);
        m_Audio.clip = clip;
        m_Audio.mute = false;
        m_Audio.volume = 1f;
        m_Audio.Play();
        return clip.length;
    }

    /// <summary> 获取正在播放的音频时长 </summary> 
    /// <returns>音频数据时长</returns>
	public float GetClipLength()
    {
        if (m_Audio.clip != null)
            return m_Audio.clip.length;
        return 0;
    }

    /// <summary>
    /// 停止播放音频
    /// </summary>
    public void StopClip()
    {
        if (m_Audio != null)
        {
            m_Audio.mute = true;
            m_Audio.Stop();
        }
    }

    /// <summary> 获取AudioClip音频数据 </summary> 
    public byte[] GetClipData(AudioClip clip, float percent)
    {
        if (clip == null)
        {
            // Returning null leaves m_RecordData null, so a later StopRecord call after the limit
            // reports 0.
            Debuger.Log("Audio clip is null...");
            return null;
        }

        return AudioClipConverter.CompressAudioClip(clip, percent);
    }
}
