/*
 * Defines shared data types: an integer range with a digit count used to validate numeric input, a
 * list of ranges, a settings record, a communication-info value type and a constant table.
 * DataRangeChecker.Check takes a tagDataRange, parses the text with that range's digits through
 * Tool.StringToData, and then tests the result against min and max, both inclusive. tagDataSetting
 * and tagDataTable each expose CheckValidate to confirm their contents fit the declared enums. The
 * table fills its model map, status texts and command strings in its constructor.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Utility;

namespace DataCommon
{
    /// <summary>
    /// digits is passed to the Tool string conversions together with min, max and deflt, so all
    /// four go together in parsing and formatting.
    /// </summary>
    public struct tagDataRange
    {
        [XmlElement("Min")]
        public int min;
        [XmlElement("Max")]
        public int max;
        [XmlElement("Default")]
        public int deflt;
        [XmlElement("Digits")]
        public UInt16 digits;

        public tagDataRange( int nMin, int nMax, int nDefault, UInt16 wDigits)
        {
            min = nMin;
            max = nMax;
            deflt = nDefault;
            digits = wDigits;
        }
        /// <summary>
        /// Copies each field one by one; assigning one struct to another gives the same result.
        /// </summary>
        public tagDataRange(tagDataRange src)
        {
            this.min = src.min;
            this.max = src.max;
            this.deflt = src.deflt;
            this.digits = src.digits;
        }
    }

    public class tagDataRangeList
    {
        public List<tagDataRange> listdata;

        public tagDataRangeList()
        {
            listdata = new List<tagDataRange>();
        }
        public tagDataRangeList(tagDataRange[] arySrc)
        {
            listdata = new List<tagDataRange>(arySrc);
        }
        /// <summary>
        ///  インデックスアクセス
        /// </summary>
        /// <remarks>
        /// インデックスが 0 <= index < list.Count の範囲外のときは、空を返す。
        /// </remarks>
        public tagDataRange this[ int index ]
        {
            get{
                if ( index < 0 || index >= listdata.Count )
                {
                    // A caller cannot tell this default value from a stored range whose fields are
                    // all zero, so it should check Count first when the difference matters.
                    return new tagDataRange();
                }
                else
                {
                    return listdata[index];
                }
            }
        }
        public int Count
        {
            get{ return listdata.Count; }
        }
    }

    public class DataRangeChecker
    {
        /// <summary>
        /// Returns false with a message when parsing fails or the value is outside min to max, both
        /// ends included. For example, with min 0 and max 100, text parsing to 150 fails the range
        /// test and the message shows both limits formatted with the range's digits. A null
        /// frmParent suppresses every message. After a range failure nData still holds the parsed
        /// value.
        /// </summary>
        static public bool Check(System.Windows.Forms.Form frmParent, string strText, ref tagDataRange DataRange, out int nData)
        {
            nData = 0;
            if (false == Tool.StringToData(strText, out nData, DataRange.digits))
            {
                if (frmParent != null)
                {
                    UserMessage.UserMessageBox(frmParent, CS_APS.Properties.Resources.CmnMsg_EnterNumVal, CS_APS.Properties.Resources.CmnMsgTitle_EnterNumVal);
                }
                return false;
            }
            if (nData < DataRange.min || nData > DataRange.max)
            {
                if (frmParent != null)
                {
                    string minText, maxText;
                    Tool.DataToString(out minText, DataRange.min, DataRange.digits);
                    Tool.DataToString(out maxText, DataRange.max, DataRange.digits);

                    UserMessage.UserMessageBox(frmParent, string.Format(CS_APS.Properties.Resources.CmnMsg_EnterWithinVal, minText, maxText), CS_APS.Properties.Resources.CmnMsgTitle_EnterWithinVal);
                }
                return false;
            }
            return true;
        }
    }

    public class tagDataSetting
    {
        [XmlElement("Model")]
        public EnumModel model;
        [XmlElement("RemoteIF")]
        public EnumRemoteCtrlIF remoteif = EnumRemoteCtrlIF.VISA_USBTMC;

        /// <summary>
        /// The model must equal one defined EnumModel value. remoteif only needs to share at least
        /// one bit with any defined interface value, so a value of 0 never passes.
        /// </summary>
        public bool CheckValidate()
        {
            bool ret = false;
            Array model_enm = Enum.GetValues(typeof(EnumModel));
            foreach ( EnumModel em in model_enm )
            {
                if ( em == model )
                {
                    ret = true;
                    break;
                }
            }
            if ( ret == false )
            {
                return false;
            }

            ret = false;
            Array rmtif_enum = Enum.GetValues(typeof(EnumRemoteCtrlIF));
            foreach ( EnumRemoteCtrlIF rif in rmtif_enum )
            {
                if ( (remoteif & rif) != 0 )
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }
     }

    /// <summary>
    /// コマンド通信情報テーブル
    /// </summary>
    public struct CommInfo
    {
        public EnumVenderID vid;
        public EnumProductID pid;
        public EnumRemoteCtrlIF rmtif;

        public CommInfo(EnumVenderID Vid, EnumProductID Pid, EnumRemoteCtrlIF RmtIF)
        {
            vid = Vid;
            pid = Pid;
            rmtif = RmtIF;
        }
        /// <summary>
        /// Compares all three fields. An object of another type or null is unequal, and obj is
        /// unboxed only after the type check.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ( obj == null || this.GetType() != obj.GetType() )
            {
                return false;
            }

            CommInfo ci = (CommInfo)obj;
            if( this.vid != ci.vid || this.pid != ci.pid || this.rmtif != ci.rmtif )
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// XOR of the three field hashes: equal values always give equal hashes, which keeps this
        /// consistent with Equals for dictionary use.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            hash ^= vid.GetHashCode();
            hash ^= pid.GetHashCode();
            hash ^= rmtif.GetHashCode();

            return hash;
        }

        /// <summary>
        /// Both operators go through Equals, so each comparison boxes the second operand.
        /// </summary>
        public static bool operator==(CommInfo ci1, CommInfo ci2)
        {
            return ci1.Equals( ci2 );
        }

        public static bool operator!=(CommInfo ci1, CommInfo ci2)
        {
            return !ci1.Equals(ci2);
        }
    }

    public class tagDataTable
    {
        /// <summary>
        /// 機種とコンポーネント情報の関連
        /// </summary>
        public Dictionary<EnumModel, CommInfo> ModelList = new Dictionary<EnumModel, CommInfo>();

        /// <summary>
        /// Indexed by status position 0 to 15; the slots with an empty string have no text to show.
        /// </summary>
        public string[] StatusText = new string[16];
        /// <summary>
        /// Sized to the number of EnumCmnCmdType values, so the casts below index correctly only
        /// while that enum's values run from 0 to one less than its count. Any entry not assigned
        /// below stays null.
        /// </summary>
        public string[] CmnCmd = new string[Enum.GetValues(typeof(EnumCmnCmdType)).Length];

        public tagDataTable()
        {
            // Dictionary.Add throws on a duplicate key, so each model may appear only once here.
            ModelList.Add( EnumModel.APS_1102A, new CommInfo( EnumVenderID.NF, EnumProductID.APS_1102A, EnumRemoteCtrlIF.VISA_USBTMC) );
            ModelList.Add( EnumModel.APS_1102, new CommInfo( EnumVenderID.NF, EnumProductID.APS_1102, EnumRemoteCtrlIF.VISA_USBTMC) );

            StatusText[  0] = "OV";     // EnumStatusStringType.OV
            StatusText[  1] = "OC RMS"; // EnumStatusStringType.OCRMS
            StatusText[  2] = "RTCNTerr";// EnumStatusStringType.External
            StatusText[  3] = "OC PK";  // EnumStatusStringType.OCPK
            StatusText[  4] = "DC OV";  // EnumStatusStringType.DCOV
            StatusText[  5] = "DC UV";  // EnumStatusStringType.DCUV
            StatusText[  6] = "OH";     // EnumStatusStringType.OH
            StatusText[  7] = "Freq";   // EnumStatusStringType.Freq
            StatusText[  8] = "";       // EnumStatusStringType.None
            StatusText[  9] = "";       // EnumStatusStringType.None
            StatusText[ 10] = "UNLOCK"; // EnumStatusStringType.UNLOCK
            StatusText[ 11] = "SAT_LMT";// EnumStatusStringType.SAT_LMT
            StatusText[ 12] = "Watt";   // EnumStatusStringType.Watt
            StatusText[ 13] = "Irms";   // EnumStatusStringType.Irms
            StatusText[ 14] = "Ipk";    // EnumStatusStringType.Ipk
            StatusText[ 15] = "";       // EnumStatusStringType.MAX(Undef)

            // 形式共通コマンド
            CmnCmd[(int)EnumCmnCmdType.Idn]         = "*IDN?";
            CmnCmd[(int)EnumCmnCmdType.Output]      = ":OUTPut";
            CmnCmd[(int)EnumCmnCmdType.Reset]       = ":SYSTem:WRELease 1";
            CmnCmd[(int)EnumCmnCmdType.ErrCheck]    = ":SYSTem:ERRor?";
            CmnCmd[(int)EnumCmnCmdType.WarnState]   = ":STATus:WARNing:CONDition?";
            CmnCmd[(int)EnumCmnCmdType.OpeState]    = ":STATus:OPERation:CONDition?";

            // The {0} placeholder must be filled with string.Format before this command is sent.
            CmnCmd[(int)EnumCmnCmdType.ArbSet]      = ":TRACe:DATA ARB{0},#48192";
            CmnCmd[(int)EnumCmnCmdType.ArbClear]    = ":TRACe:DELete ARB";
        }

        /// <summary>
        /// テーブルデータの整合性チェック
        /// </summary>
        public bool CheckValidate()
        {
            // テーブルに機種データがない
            if (ModelList.Count <= 0) return false;
            // ユーザ通信コマンド
            if (CmnCmd.Length != Enum.GetValues(typeof(EnumCmnCmdType)).Length) return false;

            // The model map must hold at least one entry. CmnCmd must still have one slot per enum
            // value, because the field is public and can be replaced with an array of another
            // length.
            return true;
        }
    }

}
