/*
 * Describes one page of waveform-creation settings as a sequentially laid-out struct that can be
 * marshalled to native code. The two expressions travel as ANSI string pointers, and Param travels
 * as an inline block of WaveParam.ParamMax doubles that is read and written by WaveParam id. Reset
 * clears every field and, through ResetParam, allocates that array, which a default instance
 * leaves null.
 */
using System.Runtime.InteropServices;

namespace Declare
{
    /// <summary>波形パラメータ配列（WaveParamで引く）</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TypeWaveParam
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)WaveParam.ParamMax)]
        public double[] Arry;

        public double this[WaveParam id]
        {
            // Throws NullReferenceException until ResetParam or Reset has allocated Arry.
            get { return Arry[(int)id]; }
            set { Arry[(int)id] = value; }
        }
    }

    /// <summary>波形作成の1ページ分の情報</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TypeWaveData
    {
        public int nPage;
        public CreateMode WaveType;
        public bool bEnable;
        public bool bVisit;
        public double StartX;
        public double EndX;
        [MarshalAs(UnmanagedType.LPStr)]
        public string ConstExp;
        [MarshalAs(UnmanagedType.LPStr)]
        public string MathExp;
        public TypeWaveParam Param;

        /// <summary>パラメータと式を初期化（配列はここで確保）</summary>
        public void ResetParam()
        {
            Param.Arry = new double[(int)WaveParam.ParamMax];
            ConstExp = "";
            MathExp = "";
        }

        /// <summary>全項目を初期化</summary>
        public void Reset()
        {
            nPage = 0;
            WaveType = CreateMode.Mode_Sin;
            bEnable = false;
            bVisit = false;
            StartX = 0;
            EndX = 0;
            ResetParam();
        }
    }
}
