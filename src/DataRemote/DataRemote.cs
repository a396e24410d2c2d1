using System;
using System.Xml.Serialization;

using DataCommon;

namespace DataRemote
{
    /// <summary>
    /// Remote Control Mode 설정 클래스
    /// </summary>
    public struct tagCommonData
    {
        /// <summary>
        /// Function Wave Type
        /// </summary>
        [XmlElement("WAVE_TYPE")]
        public EnumWaveType wave_type;
        /// <summary>
        /// Sync Type
        /// </summary>
        [XmlElement("INP_SYNC_TYPE")]
        public EnumInpSyncType inp_sync_type;
        /// <summary>
        /// Input O/P Gain
        /// </summary>
        [XmlElement("INP_GAIN")]
        public int inp_gain;
        /// <summary>
        /// 출력 위상
        /// </summary>
        [XmlElement("PHASE_START")]
        public int phase_start;
        /// <summary>
        /// 평균 전류값
        /// </summary>
        [XmlElement("CURR_LIM_AVG")]
        public int curr_lim_avg;
        /// <summary>
        /// Peak Current 상위값
        /// </summary>
        [XmlElement("CURR_LIM_PEAK_HIGH")]
        public int curr_lim_high;
        /// <summary>
        /// Peak Current 하위값
        /// </summary>
        [XmlElement("CURR_LIM_PEAK_LOW")]
        public int curr_lim_low;
        /// <summary>
        /// Voltage의 Vpp 상위설정값
        /// </summary>
        [XmlElement("VOLT_LIM_PEAK_HIGH")]
        public int volt_vpp_high;
        /// <summary>
        /// Voltage의 Vpp 하위설정값
        /// </summary>
        [XmlElement("VOLT_LIM_PEAK_LOW")]
        public int volt_vpp_low;
        /// <summary>
        /// Function Freq.
        /// </summary>
        [XmlElement("FREQ")]
        public int freq;
        /// <summary>
        /// 주파수 상위값
        /// </summary>
        [XmlElement("FREQ_LIM_HIGH")]
        public int freq_lim_high;
        /// <summary>
        /// 주파수 하위값
        /// </summary>
        [XmlElement("FREQ_LIM_LOW")]
        public int freq_lim_low;

        /// <summary>
        /// 구조체 데이터 초기화
        /// </summary>
        public void Clear()
        {
            // A struct cannot declare a parameterless constructor in this C# version, so owners
            // must call Clear to get these defaults.
            wave_type = EnumWaveType.Sin;
            inp_sync_type = EnumInpSyncType.Line;
            inp_gain = 0;
            phase_start = 0;
            curr_lim_avg = 0;
            curr_lim_high = 0;
            curr_lim_low = 0;
            volt_vpp_high = 0;
            volt_vpp_low = 0;
            freq = 0;
            // The frequency limits default to 10..5500, not 0, so a freshly cleared record still
            // has a nonzero allowed range.
            freq_lim_high = 5500;
            freq_lim_low = 10;
        }
    }

    /// <summary>
    /// Memory Area Freq 설정 클래스
    /// </summary>
    public struct tagAreaData
    {
        /// <summary>
        /// AC RMS
        /// </summary>
        [XmlElement("ACV_RMS")]
        public int volt_vrms;
        /// <summary>
        /// Vpp
        /// </summary>
        [XmlElement("ACV_PP")]
        public int volt_vpp;
        /// <summary>
        /// DC offset
        /// </summary>
        [XmlElement("DCV")]
        public int offset;
        /// <summary>
        /// 구조체 데이터 초기화
        /// </summary>
        public void Clear()
        {
            // All values are integers; the scaling to physical units is applied outside this
            // struct.
            volt_vpp = 0;
            volt_vrms = 0;
            offset = 0;
        }
    }

    /// <summary>
    /// Remote Control Mode 전체 설정 클래스
    /// </summary>
    public class tagDataSetting
    {
        /// <summary>
        /// APS Mode
        /// </summary>
        [XmlElement("Mode")]
        public EnumMode mode;
        /// <summary>
        /// Range
        /// </summary>
        [XmlElement("Range")]
        public EnumRange rng;
        /// <summary>
        /// Measur
        /// </summary>
        [XmlElement("Measur")]
        public EnumMeasType mes;
        /// <summary>
        /// APS Model
        /// </summary>
        [XmlElement("Model")]
        public string model = EnumModel.APS_1102A.ToString();
        /// <summary>
        /// common data for Remote Control Mode
        /// </summary>
        [XmlElement("Common")]
        public tagCommonData cmn = new tagCommonData();
        /// <summary>
        /// memory area data for Remote Control Mode
        /// </summary>
        [XmlElement("Area")]
        public tagAreaData area = new tagAreaData();
        /// <summary>
        /// 로깅 설정
        /// </summary>
        [XmlElement("Logging")]
        public tagLoggingSetting logging = new tagLoggingSetting();

        /// <summary>
        /// The field initializers create cmn and area zeroed; calling Clear here applies the
        /// nonzero frequency-limit defaults.
        /// </summary>
        public tagDataSetting()
        {
            cmn.Clear();
            area.Clear();
        }

        /// <summary>
        /// 파일로 부터 읽어들인 데이터 정합성 확인
        /// </summary>
        /// <returns></returns>
        public bool CheckValidate()
        {
            // XmlSerializer leaves an element null when it is missing from the file, so a file
            // without a Logging section is rejected here.
            if (logging == null)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Data Logging 모드 설정 클래스
    /// </summary>
    public class tagLoggingSetting
    {
        /// <summary>
        /// 측정값 파일 저장 설정
        /// </summary>
        [XmlElement("SaveFile")]
        public bool SaveFile;
        /// <summary>
        /// 데이터 로깅 간격 설정
        /// </summary>
        [XmlElement("Interval")]
        public int Interval;
        /// <summary>
        /// 측정값 저장 폴더
        /// </summary>
        [XmlElement("SaveDir")]
        public string SaveDir;

        public tagLoggingSetting()
        {
            SaveFile = false;
            // This default interval applies when the file omits Interval, because the serializer
            // keeps constructor values for absent elements.
            Interval = 2;
            SaveDir = "";
        }
    }
}
