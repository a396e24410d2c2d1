/*
 * Axis unit kinds, user unit item IDs and two plain structs holding the wave editor's system
 * settings and unit data.
 */
namespace DataArbMain
{
    /// <summary>X軸単位種別列挙定義</summary>
    public enum EnumArbUnitTypeX : byte
    {
        /// <summary>
        /// Addr, Time and User are 0, 1 and 2; EnumArbUnitTypeY mirrors this with Data, Volt and
        /// User, so User is 2 in both enums.
        /// </summary>
        Addr,
        Time,
        User
    }

    /// <summary>Y軸単位種別列挙定義</summary>
    public enum EnumArbUnitTypeY : byte
    {
        Data,
        Volt,
        User
    }

    /// <summary>ユーザー単位項目ID列挙定義</summary>
    public enum EnumUserUnitID : byte
    {
        Min,
        Max,
        Name
    }

    /// <summary>波形エディタシステム設定構造体</summary>
    public struct WdbSystemSetting
    {
        /// <summary>
        /// As a struct with public fields, a default instance has every number at zero and both
        /// name strings null until they are assigned.
        /// </summary>
        public int m_nWdbMemoryWidth;
        public int m_nWdbMemoryHeight;
        public short m_shWdbMemoryMin;
        public short m_shWdbMemoryMax;
        public double m_dWdbFreq;
        public double m_dWdbAmplitude;
        public short m_shWdbUserUnitX;
        public double m_dWdbUserStartX;
        public double m_dWdbUserEndX;
        public short m_shWdbUserUnitY;
        public double m_dWdbUserMinY;
        public double m_dWdbUserMaxY;
        public string m_strWdbUserNameX;
        public string m_strWdbUserNameY;
    }

    /// <summary>単位データ構造体</summary>
    public struct tagUnitData
    {
        public EnumArbUnitTypeX utx;
        public double Freq;
        public tagUserUnit userx;
        public EnumArbUnitTypeY uty;
        public double Volt;
        public tagUserUnit usery;
    }
}
