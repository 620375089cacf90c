// Stands in for the Anti-Cheat Toolkit's obscured value types: each keeps its value XOR-ed with a key and reads back and computes like its plain type.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        static int s_CryptoKey = 444444;
        /// <summary>
        /// This stub never raises it, unlike the toolkit, which raises it when a value is found
        /// tampered with in memory.
        /// </summary>
        public static Action onCheatingDetected;

        readonly int m_Key;
        readonly int m_Hidden;

        ObscuredInt(int value) { m_Key = s_CryptoKey; m_Hidden = value ^ s_CryptoKey; }

        // Values made before a rekey keep their own key, so they still read back unchanged.
        public static void SetNewCryptoKey(int newKey) { s_CryptoKey = newKey; }

        int Value { get { return m_Hidden ^ m_Key; } }

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value.Value; }

        public override bool Equals(object obj) { return obj is ObscuredInt o && o.Value == Value; }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public override string ToString() { return Value.ToString(); }
    }

    public struct ObscuredFloat
    {
        static int s_CryptoKey = 230887;
        public static Action onCheatingDetected;

        readonly int m_Key;
        readonly int m_Hidden;

        ObscuredFloat(float value) { m_Key = s_CryptoKey; m_Hidden = BitConverter.SingleToInt32Bits(value) ^ s_CryptoKey; }

        public static void SetNewCryptoKey(int newKey) { s_CryptoKey = newKey; }

        float Value { get { return BitConverter.Int32BitsToSingle(m_Hidden ^ m_Key); } }

        public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat(value); }
        public static implicit operator float(ObscuredFloat value) { return value.Value; }

        public override bool Equals(object obj) { return obj is ObscuredFloat o && o.Value.Equals(Value); }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public override string ToString() { return Value.ToString(); }
    }

    public struct ObscuredLong
    {
        static long s_CryptoKey = 444442;

        readonly long m_Key;
        readonly long m_Hidden;

        ObscuredLong(long value) { m_Key = s_CryptoKey; m_Hidden = value ^ s_CryptoKey; }

        long Value { get { return m_Hidden ^ m_Key; } }

        public static implicit operator ObscuredLong(long value) { return new ObscuredLong(value); }
        public static implicit operator long(ObscuredLong value) { return value.Value; }

        public override bool Equals(object obj) { return obj is ObscuredLong o && o.Value == Value; }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public override string ToString() { return Value.ToString(); }
    }
}
