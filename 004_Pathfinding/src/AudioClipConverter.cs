/*
 * Converts an AudioClip to compact bytes and back. Compression takes a leading share of the clip's
 * samples, scales them to 16-bit shorts, passes them through m_Code.Encode and GZips the result.
 * Decompression GUnzips the bytes, passes them through m_Code.Decode and builds a mono clip from
 * the shorts. The static m_Code, m_Tmp and m_Data are shared by every call, so each entry point
 * clears its list before filling it.
 */
using ICSharpCode.SharpZipLib.GZip;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class AudioClipConverter
{
    private static ADPCMCode m_Code = new ADPCMCode();
    private static List<short> m_Tmp = new List<short>();
    private static List<byte> m_Data = new List<byte>();

    public static byte[] CompressAudioClip(AudioClip clip, float percent)
    {
        m_Data.Clear();
        short[] shts = AudioClipToShorts(clip, percent);
        byte[] result = m_Code.Encode(shts);

        m_Data.AddRange(result);

        return zip(m_Data.ToArray());
    }

    public static AudioClip DecompressAudioClip(byte[] data, int frequency)
    {
        byte[] tmp = unzip(data);
        short[] shts = m_Code.Decode(tmp);
        m_Tmp.Clear();
        m_Tmp.AddRange(shts);

        return ShortsToAudioClip(m_Tmp.ToArray(), frequency);
    }

    /// <summary>
    /// 将AudioClip转化为Short数组
    /// </summary>
    /// <param name="clip">AudioClip对象</param>
    /// <param name="percent">数据百分比</param>
    /// <returns>Short数组</returns>
    public static short[] AudioClipToShorts(AudioClip clip, float percent)
    {
        // percent selects the leading share of the clip to keep; for example, 2,646,000 samples at
        // 0.25 gives 661,500 samples.
        int count = Mathf.RoundToInt(clip.samples * percent);

        float[] floatArray = new float[count];
        clip.GetData(floatArray, 0);
        short[] intArray = new short[count];

        for (int i = 0; i < floatArray.Length; i++)
        {
            // Samples are clamped to [-1, 1] before scaling so the cast stays inside the short
            // range; 0.5 becomes 16383.5, which the cast truncates to 16383.
            float value = Mathf.Clamp(floatArray[i], -1f, 1f);
            float scaled = value * 0x7FFF;
            intArray[i] = (short)scaled;
        }

        return intArray;
    }

    /// <summary>
    /// 将Short数组装换为AudioClip对象
    /// </summary>
    /// <param name="data">AudioClip数据</param>
    /// <param name="frequency">AudioClip频率</param>
    /// <returns>AudioClip对象</returns>
    public static AudioClip ShortsToAudioClip(short[] data, int frequency)
    {
        float[] floatArr = new float[data.Length];


        for (int i = 0; i < floatArr.Length; i++)
        {
            short shortValue = data[i];
            // This reverses the scaling in AudioClipToShorts: 16383 / 32767 is about 0.49998, so a
            // round trip loses at most one step.
            floatArr[i] = shortValue / 32767.0f;
        }

        // The clip has one channel and is not streamed. Its length in seconds is data.Length /
        // frequency, so frequency must match the rate the samples were recorded at.
        AudioClip clip = AudioClip.Create("clip", data.Length, 1, frequency, false, false);
        clip.SetData(floatArr, 0);

        return clip;
    }
    public static byte[] zip(byte[] bytes)
    {
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (GZipOutputStream zipOutputStream = new GZipOutputStream(memoryStream))
            {
                zipOutputStream.Write(bytes, 0, bytes.Length);
            }

            // The GZip stream has been disposed by this point, so its footer is written;
            // MemoryStream.ToArray still works on a closed stream.
            return memoryStream.ToArray();
        }
    }

    public static byte[] unzip(byte[] data)
    {
        MemoryStream result = new MemoryStream();
        GZipInputStream inputStream = new GZipInputStream(new MemoryStream(data));
        byte[] buffer = new byte[4096];

        while (true)
        {
            // Reads 4096-byte chunks until Read returns 0, appending each chunk to result.
            int ret = inputStream.Read(buffer, 0, buffer.Length);

            if (ret <= 0)
            {
                break;
            }

            result.Write(buffer, 0, ret);
        }

        return result.ToArray();
    }
}
