/*
 * Compresses 16-bit samples to four-bit codes and back, with Encode and Decode driving the same
 * per-sample state. m_Predicted and m_Index carry the running prediction and step position from
 * one sample to the next. Each public call resets them to 0 first, so blocks are independent, but
 * one instance handles only one call at a time. EncodeSample picks a code and then runs
 * DecodeSample on it, so the encoder's state matches what Decode rebuilds.
 */
using System;

/// <summary>
/// IMA ADPCM codec for mono 16-bit voice data: four bits per sample. The encoded block starts with
/// the sample count (4 bytes, little endian), so an odd count survives the round trip.
/// </summary>
public class ADPCMCode
{
    /// <summary>
    /// Indexed by the full four-bit code after every sample; entries 0-7 and 8-15 are equal, so the
    /// sign bit never changes the step movement.
    /// </summary>
    private static readonly int[] INDEX_TABLE = { -1, -1, -1, -1, 2, 4, 6, 8, -1, -1, -1, -1, 2, 4, 6, 8 };

    private static readonly int[] STEP_TABLE =
    {
        7, 8, 9, 10, 11, 12, 13, 14, 16, 17, 19, 21, 23, 25, 28, 31, 34, 37, 41, 45,
        50, 55, 60, 66, 73, 80, 88, 97, 107, 118, 130, 143, 157, 173, 190, 209, 230, 253, 279, 307,
        337, 371, 408, 449, 494, 544, 598, 658, 724, 796, 876, 963, 1060, 1166, 1282, 1411, 1552, 1707, 1878, 2066,
        2272, 2499, 2749, 3024, 3327, 3660, 4026, 4428, 4871, 5358, 5894, 6484, 7132, 7845, 8630, 9493, 10442, 11487, 12635, 13899,
        15289, 16818, 18500, 20350, 22385, 24623, 27086, 29794, 32767
    };

    private int m_Predicted;
    private int m_Index;

    public byte[] Encode(short[] samples)
    {
        int count = samples == null ? 0 : samples.Length;
        // One byte per two samples rounded up, after the 4-byte header: 3 samples give 4 + 2 = 6
        // bytes, with the last high nibble left 0.
        byte[] result = new byte[4 + (count + 1) / 2];
        result[0] = (byte)count;
        result[1] = (byte)(count >> 8);
        result[2] = (byte)(count >> 16);
        result[3] = (byte)(count >> 24);

        m_Predicted = 0;
        m_Index = 0;
        for (int i = 0; i < count; i++)
        {
            int code = EncodeSample(samples[i]);
            // Two samples per byte, the first in the low nibble.
            if ((i & 1) == 0)
            {
                result[4 + i / 2] = (byte)code;
            }
            else
            {
                result[4 + i / 2] |= (byte)(code << 4);
            }
        }
        return result;
    }

    public short[] Decode(byte[] data)
    {
        if (data == null || data.Length < 4)
        {
            return new short[0];
        }
        int count = data[0] | (data[1] << 8) | (data[2] << 16) | (data[3] << 24);
        // A truncated block yields only the samples it still holds.
        count = Math.Min(count, (data.Length - 4) * 2);
        short[] result = new short[count];

        m_Predicted = 0;
        m_Index = 0;
        for (int i = 0; i < count; i++)
        {
            int b = data[4 + i / 2];
            int code = (i & 1) == 0 ? (b & 0x0F) : (b >> 4);
            result[i] = DecodeSample(code);
        }
        return result;
    }

    private int EncodeSample(short sample)
    {
        // Worked case from reset: sample 100 with step 7 sets bits 4, 2 and 1, giving code 7.
        // DecodeSample(7) then adds 7 + 3 + 1, reaching a prediction of 11, and moves m_Index from
        // 0 to 8.
        int step = STEP_TABLE[m_Index];
        int diff = sample - m_Predicted;
        int code = 0;
        if (diff < 0)
        {
            code = 8;
            diff = -diff;
        }

        if (diff >= step)
        {
            code |= 4;
            diff -= step;
        }
        step >>= 1;
        if (diff >= step)
        {
            code |= 2;
            diff -= step;
        }
        step >>= 1;
        if (diff >= step)
        {
            code |= 1;
        }

        // The encoder follows the decoder's reconstruction so both stay in step.
        DecodeSample(code);
        return code;
    }

    private short DecodeSample(int code)
    {
        int step = STEP_TABLE[m_Index];
        int diff = step >> 3;
        if ((code & 4) != 0) diff += step;
        if ((code & 2) != 0) diff += step >> 1;
        if ((code & 1) != 0) diff += step >> 2;

        m_Predicted += (code & 8) != 0 ? -diff : diff;
        // Clamping keeps the prediction inside the short range, so the cast on return never wraps.
        if (m_Predicted > short.MaxValue) m_Predicted = short.MaxValue;
        else if (m_Predicted < short.MinValue) m_Predicted = short.MinValue;

        m_Index += INDEX_TABLE[code];
        if (m_Index < 0) m_Index = 0;
        else if (m_Index > STEP_TABLE.Length - 1) m_Index = STEP_TABLE.Length - 1;

        return (short)m_Predicted;
    }
}
