/*
 * Holds the lookup tables a remote-control driver uses to drive an instrument. These are per-range
 * value limits for the common and area settings, plus SCPI-style command strings for parameters,
 * operations, settings and measurements. The constructor fills every table, and each array is
 * sized by an enum's member count and indexed by casting a member of that enum to int.
 * CheckValidate confirms afterward that the sizes still match the enums. ChangeModelDataType
 * overwrites a subset of the range entries for a model choice, so it only works after
 * construction, and each call replaces what an earlier call wrote.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics.Contracts;
using DataCommon;

namespace DataRemote {
    /// <summary>
    /// リモート制御データテーブル定義
    /// </summary>
    public class tagDataTable {
        /// <summary>
        /// The outer index is an EnumRange member and the inner index is an EnumCommonDataID
        /// member. Only the outer array is allocated here; the constructor creates the rows for
        /// V100 and V200, and rows for any other EnumRange member stay null.
        /// </summary>
        public tagDataRange[][] cmn_rng = new tagDataRange[Enum.GetValues(typeof(EnumRange)).Length][];
        /// <summary>
        /// Same layout as cmn_rng, but the inner index is an EnumAreaDataID member; rows are again
        /// created only for V100 and V200 in the constructor.
        /// </summary>
        public tagDataRange[][] area_rng = new tagDataRange[Enum.GetValues(typeof(EnumRange)).Length][];
        /// <summary>
        /// Each string table has one slot per enum member, so a (int) cast lands in range only
        /// while the enum values run from zero without gaps. A slot the constructor never assigns
        /// stays null.
        /// </summary>
        public string[] cmd_prm = new string[Enum.GetValues(typeof(EnumRmtPrmCmd)).Length];
        public string[] cmd_ope = new string[Enum.GetValues(typeof(EnumRmtOpeCmd)).Length];
        public string[] cmn_cmd = new string[Enum.GetValues(typeof(EnumCommonDataID)).Length];
        public string[] area_cmd = new string[Enum.GetValues(typeof(EnumAreaDataID)).Length];
        public string[] meas_cmd = new string[Enum.GetValues(typeof(EnumMeasData)).Length];

        /// <summary>
        /// Fills the V100 and V200 rows of both range tables and every command table. Calling
        /// ChangeModelDataType later with a zero model reproduces the exact range values set here
        /// for the entries it touches.
        /// </summary>
        public tagDataTable() {
            //===電圧レンジ
            //---80Apk
            cmn_rng[(int)EnumRange.V100] = new tagDataRange[Enum.GetValues(typeof(EnumCommonDataID)).Length];
            // In every tagDataRange built in this file, the first argument is not above the second
            // and the third lies between them; for example (10, 105, 105, 1) keeps 105 inside
            // 10..105. The fourth argument is always 0 or 1.
            cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.wave_type] = new tagDataRange(0, 18, 0, 0);              //ﾌｧﾝｸｼｮﾝﾓｰﾄﾞ
            cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.inp_sync_type] = new tagDataRange(0, 1, 1, 0);             //ｸﾛｯｸﾓｰﾄﾞ
            cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.inp_gain] = new tagDataRange(0, 2200, 1000, 1);             //ｹﾞｲﾝ(1KHｱﾝﾌﾟ)
            cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.phase_start] = new tagDataRange(0, 3599, 0, 1);               //電気角
            // Current limits shrink as the voltage range widens: V100 allows up to 105 and peaks
            // of ±420, while V200 allows 53 and ±210.
            cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.curr_lim_avg] = new tagDataRange(10, 105, 105, 1);           //最大電流
            cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.curr_lim_high] = new tagDataRange(100, 420, 420, 1);        //ﾋﾟｰｸ電流(+)
            cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.curr_lim_low] = new tagDataRange(-420, -100, -420, 1);     //ﾋﾟｰｸ電流(-)
            cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.volt_vpp_high] = new tagDataRange(1, 2200, 2200, 1);            //最大電圧
            cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.volt_vpp_low] = new tagDataRange(-2200, -1, -2200, 1);         //最小電圧
            // The frequency entries are identical for both ranges, 10..5500 with 500 as the third
            // value, and ChangeModelDataType never changes them.
            cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.freq] = new tagDataRange(10, 5500, 500, 1);            //周波数(1.5KHｱﾝﾌﾟ)
            cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.freq_lim_high] = new tagDataRange(10, 5500, 5500, 1);          //最大周波数
            cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.freq_lim_low] = new tagDataRange(10, 5500, 10, 1);            //最小周波数
            //---40Apk
            cmn_rng[(int)EnumRange.V200] = new tagDataRange[Enum.GetValues(typeof(EnumCommonDataID)).Length];
            cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.wave_type] = new tagDataRange(0, 20, 0, 0);              //ﾌｧﾝｸｼｮﾝﾓｰﾄﾞ
            cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.inp_sync_type] = new tagDataRange(0, 1, 1, 0);             //ｸﾛｯｸﾓｰﾄﾞ
            // The V200 gain and voltage bounds are double the V100 ones: 4400 against 2200, and
            // -4400..-1 against -2200..-1.
            cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.inp_gain] = new tagDataRange(0, 4400, 2000, 1);             //ｹﾞｲﾝ(両振り)
            cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.phase_start] = new tagDataRange(0, 3599, 0, 1);               //電気角
            cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.curr_lim_avg] = new tagDataRange(10, 53, 53, 1);             //最大電流
            cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.curr_lim_high] = new tagDataRange(50, 210, 210, 1);         //ﾋﾟｰｸ電流(+)
            cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.curr_lim_low] = new tagDataRange(-210, -50, -210, 1);      //ﾋﾟｰｸ電流(-)
            cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.volt_vpp_high] = new tagDataRange(1, 4400, 4400, 1);            //最大電圧
            cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.volt_vpp_low] = new tagDataRange(-4400, -1, -4400, 1);         //最小電圧
            cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.freq] = new tagDataRange(10, 5500, 500, 1);            //周波数(1.5KHｱﾝﾌﾟ)
            cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.freq_lim_high] = new tagDataRange(10, 5500, 5500, 1);          //最大周波数
            cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.freq_lim_low] = new tagDataRange(10, 5500, 10, 1);            //最小周波数

            //===任意テーブル
            //===電圧レンジ
            //---80Apk
            area_rng[(int)EnumRange.V100] = new tagDataRange[Enum.GetValues(typeof(EnumAreaDataID)).Length];
            // Area ranges for V100; the offset bounds of ±2200 match the common-table voltage
            // limits of the same range.
            area_rng[(int)EnumRange.V100][(int)EnumAreaDataID.volt_vrms] = new tagDataRange(0, 1550, 0, 1);           //Ch1振幅
            area_rng[(int)EnumRange.V100][(int)EnumAreaDataID.volt_vpp] = new tagDataRange(0, 4400, 0, 1);           //Ch2振幅
            area_rng[(int)EnumRange.V100][(int)EnumAreaDataID.offset] = new tagDataRange(-2200, 2200, 0, 1);        //offset
            //---40Apk
            area_rng[(int)EnumRange.V200] = new tagDataRange[Enum.GetValues(typeof(EnumAreaDataID)).Length];
            // Area ranges for V200 double those of V100: 3100, 8800 and ±4400 against 1550, 4400
            // and ±2200.
            area_rng[(int)EnumRange.V200][(int)EnumAreaDataID.volt_vrms] = new tagDataRange(0, 3100, 0, 1);           //Ch1振幅
            area_rng[(int)EnumRange.V200][(int)EnumAreaDataID.volt_vpp] = new tagDataRange(0, 8800, 0, 1);           //Ch2振幅
            area_rng[(int)EnumRange.V200][(int)EnumAreaDataID.offset] = new tagDataRange(-4400, 4400, 0, 1);        //offset

            //===パラメータコマンド
            cmd_prm[(int)EnumRmtPrmCmd.Mode] = ":MODE";
            // Parameter command headers; none carries a value or a trailing question mark.
            cmd_prm[(int)EnumRmtPrmCmd.Range] = ":VOLTage:RANGe";
            cmd_prm[(int)EnumRmtPrmCmd.Measur] = ":DISPlay:MEASure:MODE";

            //===オペレーションコマンド
            cmd_ope[(int)EnumRmtOpeCmd.Reset] = "*RST";
            // *RST, *RCL and *SAV are IEEE 488.2 common commands; *RCL and *SAV are stored here
            // without a memory-number argument.
            cmd_ope[(int)EnumRmtOpeCmd.Recall] = "*RCL";
            cmd_ope[(int)EnumRmtOpeCmd.Store] = "*SAV";

            //===共通データテーブルのコマンド
            cmn_cmd[(int)EnumCommonDataID.wave_type] = ":SOURce:FUNCtion";
            // Each EnumCommonDataID entry gets the command header that pairs with the cmn_rng
            // entry of the same index.
            cmn_cmd[(int)EnumCommonDataID.inp_sync_type] = ":SOURce:PHASe:CLOCk";
            cmn_cmd[(int)EnumCommonDataID.inp_gain] = ":INPut:GAIN";
            cmn_cmd[(int)EnumCommonDataID.phase_start] = ":SOURce:PHASe";
            cmn_cmd[(int)EnumCommonDataID.curr_lim_avg] = ":SOURce:CURRent:LIMit:AVErage";
            cmn_cmd[(int)EnumCommonDataID.curr_lim_high] = ":SOURce:CURRent:LIMit:PEAK:HIGH";
            cmn_cmd[(int)EnumCommonDataID.curr_lim_low] = ":SOURce:CURRent:LIMit:PEAK:LOW";
            cmn_cmd[(int)EnumCommonDataID.volt_vpp_high] = ":SOURce:VOLTage:LIMit:HIGH";
            cmn_cmd[(int)EnumCommonDataID.volt_vpp_low] = ":SOURce:VOLTage:LIMit:LOW";
            cmn_cmd[(int)EnumCommonDataID.freq] = ":SOURce:FREQuency";
            cmn_cmd[(int)EnumCommonDataID.freq_lim_high] = ":SOURce:FREQuency:LIMit:HIGH";
            cmn_cmd[(int)EnumCommonDataID.freq_lim_low] = ":SOURce:FREQuency:LIMit:LOW";

            //===任意データテーブルのコマンド
            area_cmd[(int)EnumAreaDataID.volt_vrms] = ":SOURce:VOLTage";
            area_cmd[(int)EnumAreaDataID.volt_vpp] = ":SOURce:VOLTage";
            area_cmd[(int)EnumAreaDataID.offset] = ":SOURce:VOLTage:OFFSet";

            //===測定モニタデータテーブルのコマンド
            meas_cmd[(int)EnumMeasData.Vavg] = ":MEASure:VOLTage:AVErage?";
            meas_cmd[(int)EnumMeasData.Vrms] = ":MEASure:VOLTage?";
            meas_cmd[(int)EnumMeasData.Vmax] = ":MEASure:VOLTage:HIGH?";
            meas_cmd[(int)EnumMeasData.Vmin] = ":MEASure:VOLTage:LOW?";
            meas_cmd[(int)EnumMeasData.Aave] = ":MEASure:CURRent:AVErage?";
            meas_cmd[(int)EnumMeasData.Arms] = ":MEASure:CURRent?";
            meas_cmd[(int)EnumMeasData.Amax] = ":MEASure:CURRent:HIGH?";
            meas_cmd[(int)EnumMeasData.Amin] = ":MEASure:CURRent:LOW?";
            meas_cmd[(int)EnumMeasData.Apk] = ":MEASure:CURRent:AMPLitude:MAX?";
            meas_cmd[(int)EnumMeasData.CF] = ":MEASure:CURRent:CREStfactor?";
            meas_cmd[(int)EnumMeasData.VA] = ":MEASure:POWer:AC:APParent?";
            meas_cmd[(int)EnumMeasData.W] = ":MEASure:POWer:AC?";
            meas_cmd[(int)EnumMeasData.Var] = ":MEASure:POWer:AC:REACtive?";
            meas_cmd[(int)EnumMeasData.PF] = ":MEASure:POWer:AC:PFACtor?";
            meas_cmd[(int)EnumMeasData.Freq] = ":MEASure:FREQuency?";
            // The trailing argument runs 1 to 4 in the same order as HC01_10 through HC31_40; it
            // is part of the stored string, not appended separately.
            meas_cmd[(int)EnumMeasData.HC01_10] = ":MEASure:CURRent:HARMonic? 1";
            meas_cmd[(int)EnumMeasData.HC11_20] = ":MEASure:CURRent:HARMonic? 2";
            meas_cmd[(int)EnumMeasData.HC21_30] = ":MEASure:CURRent:HARMonic? 3";
            meas_cmd[(int)EnumMeasData.HC31_40] = ":MEASure:CURRent:HARMonic? 4";
            // The ratio queries repeat the 1 to 4 argument pattern of the harmonic queries above,
            // in the order HCP01_10 through HCP31_40.
            meas_cmd[(int)EnumMeasData.HCP01_10] = ":MEASure:CURRent:HARMonic:RATio? 1";
            meas_cmd[(int)EnumMeasData.HCP11_20] = ":MEASure:CURRent:HARMonic:RATio? 2";
            meas_cmd[(int)EnumMeasData.HCP21_30] = ":MEASure:CURRent:HARMonic:RATio? 3";
            meas_cmd[(int)EnumMeasData.HCP31_40] = ":MEASure:CURRent:HARMonic:RATio? 4";

        }

        /// <summary>
        /// 各データの要素数がEnum要素数と一致（データ初期化時のバグチェック）
        /// </summary>
        public bool CheckValidate() {
            // Compares each table's length with its enum's member count and returns false at the
            // first mismatch, otherwise true.
            int lenR = Enum.GetValues(typeof(EnumRange)).Length;

            //===共通
            int lenID = Enum.GetValues(typeof(EnumCommonDataID)).Length;
            // The inner lengths of rows 0 and 1 are read directly, so this relies on the
            // constructor having created both rows; a null outer array returns false before they
            // are touched.
            if (cmn_rng == null || cmn_rng.Length != lenR ||
                cmn_rng[0].Length != lenID || cmn_rng[1].Length != lenID) { return false; }

            // lenID is reused here for the area enum's member count.
            lenID = Enum.GetValues(typeof(EnumAreaDataID)).Length;
            if (area_rng == null || area_rng.Length != lenR ||
                area_rng[0].Length != lenID || area_rng[1].Length != lenID) { return false; }

            //===パラメータコマンド
            if (cmd_prm == null || cmd_prm.Length != Enum.GetValues(typeof(EnumRmtPrmCmd)).Length)
            { return false; }
            //===操作コマンド
            if (cmd_ope == null || cmd_ope.Length != Enum.GetValues(typeof(EnumRmtOpeCmd)).Length)
            { return false; }

            //===共通データテーブルのコマンド
            if (cmn_cmd == null || cmn_cmd.Length != Enum.GetValues(typeof(EnumCommonDataID)).Length)
            { return false; }
            //===任意データテーブルのコマンド
            if (area_cmd == null || area_cmd.Length != Enum.GetValues(typeof(EnumAreaDataID)).Length)
            { return false; }
            //===測定モニタデータのコマンド
            if (meas_cmd == null || meas_cmd.Length != Enum.GetValues(typeof(EnumMeasData)).Length)
            { return false; }

            // Only lengths are compared, so a slot the constructor left null still passes.
            return true;
        }

        /// <summary>
        /// Overwrites the gain, peak-current, voltage-limit and area entries of rows V100 and V200
        /// with new tagDataRange objects. Any code still holding an old instance keeps the old
        /// bounds. The mode byte 0 selects the first branch, and every other value selects the
        /// second.
        /// </summary>
        public void ChangeModelDataType(EnumModel mt) {
            //LOW側:78/26
            if ((byte)mt == 0) {
                //===電圧レンジ
                //---80Apk
                cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.inp_gain] = new tagDataRange(0, 2200, 1000, 1);        //ｹﾞｲﾝ(1KHｱﾝﾌﾟ)
                // The peak-current entries are the same in both branches, so only gain and
                // voltage-related bounds actually differ between models.
                cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.curr_lim_high] = new tagDataRange(100, 420, 420, 1);        //ﾋﾟｰｸ電流(+)
                cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.curr_lim_low] = new tagDataRange(-420, -100, -420, 1);     //ﾋﾟｰｸ電流(-)
                cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.volt_vpp_high] = new tagDataRange(1, 2200, 2200, 1);        //最大電圧
                cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.volt_vpp_low] = new tagDataRange(-2200, -1, -2200, 1);     //最小電圧
                //---40Apk
                cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.inp_gain] = new tagDataRange(0, 4400, 2000, 1);        //ｹﾞｲﾝ(両振り)
                cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.curr_lim_high] = new tagDataRange(50, 210, 210, 1);         //ﾋﾟｰｸ電流(+)
                cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.curr_lim_low] = new tagDataRange(-210, -50, -210, 1);      //ﾋﾟｰｸ電流(-)
                cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.volt_vpp_high] = new tagDataRange(1, 4400, 4400, 1);        //最大電圧
                cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.volt_vpp_low] = new tagDataRange(-4400, -1, -4400, 1);     //最小電圧

                //===任意テーブル
                //===電圧レンジ
                //---80Apk
                area_rng[(int)EnumRange.V100][(int)EnumAreaDataID.volt_vrms] = new tagDataRange(0, 1550, 0, 1);           //Ch1振幅
                // Zero-model area values restore the constructor values exactly: 1550, 4400 and
                // ±2200 for V100.
                area_rng[(int)EnumRange.V100][(int)EnumAreaDataID.volt_vpp] = new tagDataRange(0, 4400, 0, 1);           //Ch2振幅
                area_rng[(int)EnumRange.V100][(int)EnumAreaDataID.offset] = new tagDataRange(-2200, 2200, 0, 1);        //offset
                //---40Apk
                area_rng[(int)EnumRange.V200][(int)EnumAreaDataID.volt_vrms] = new tagDataRange(0, 3100, 0, 1);           //Ch1振幅
                area_rng[(int)EnumRange.V200][(int)EnumAreaDataID.volt_vpp] = new tagDataRange(0, 8800, 0, 1);           //Ch2振幅
                area_rng[(int)EnumRange.V200][(int)EnumAreaDataID.offset] = new tagDataRange(-4400, 4400, 0, 1);        //offset

            } else {
                //HIGH側:156/52
                //===電圧レンジ
                //---80Apk
                cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.inp_gain] = new tagDataRange(0, 2000, 1000, 1);        //ｹﾞｲﾝ(1KHｱﾝﾌﾟ)
                // Example of the nonzero branch for V100: the gain upper bound drops from 2200 to
                // 2000, and the voltage limit becomes 50..2000 instead of 1..2200.
                cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.curr_lim_high] = new tagDataRange(100, 420, 420, 1);        //ﾋﾟｰｸ電流(+)
                cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.curr_lim_low] = new tagDataRange(-420, -100, -420, 1);     //ﾋﾟｰｸ電流(-)
                cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.volt_vpp_high] = new tagDataRange(50, 2000, 2000, 1);        //最大電圧
                cmn_rng[(int)EnumRange.V100][(int)EnumCommonDataID.volt_vpp_low] = new tagDataRange(-2000, -50, -2000, 1);     //最小電圧
                //---40Apk
                cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.inp_gain] = new tagDataRange(0, 4000, 2000, 1);        //ｹﾞｲﾝ(両振り)
                cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.curr_lim_high] = new tagDataRange(50, 210, 210, 1);         //ﾋﾟｰｸ電流(+)
                cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.curr_lim_low] = new tagDataRange(-210, -50, -210, 1);      //ﾋﾟｰｸ電流(-)
                // For V200 the nonzero branch narrows the voltage limits to 100..4000 and
                // -4000..-100, from 1..4400 and -4400..-1.
                cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.volt_vpp_high] = new tagDataRange(100, 4000, 4000, 1);        //最大電圧
                cmn_rng[(int)EnumRange.V200][(int)EnumCommonDataID.volt_vpp_low] = new tagDataRange(-4000, -100, -4000, 1);     //最小電圧

                //===任意テーブル
                //===電圧レンジ
                //---80Apk
                area_rng[(int)EnumRange.V100][(int)EnumAreaDataID.volt_vrms] = new tagDataRange(0, 1400, 0, 1);           //Ch1振幅
                // The area bounds shrink to match: V100 goes to 1400, 4000 and ±2000, and V200
                // goes to 2800, 8000 and ±4000.
                area_rng[(int)EnumRange.V100][(int)EnumAreaDataID.volt_vpp] = new tagDataRange(0, 4000, 0, 1);           //Ch2振幅
                area_rng[(int)EnumRange.V100][(int)EnumAreaDataID.offset] = new tagDataRange(-2000, 2000, 0, 1);        //offset
                //---40Apk
                area_rng[(int)EnumRange.V200][(int)EnumAreaDataID.volt_vrms] = new tagDataRange(0, 2800, 0, 1);           //Ch1振幅
                area_rng[(int)EnumRange.V200][(int)EnumAreaDataID.volt_vpp] = new tagDataRange(0, 8000, 0, 1);           //Ch2振幅
                area_rng[(int)EnumRange.V200][(int)EnumAreaDataID.offset] = new tagDataRange(-4000, 4000, 0, 1);        //offset

            }
            // wave_type, inp_sync_type, phase_start, curr_lim_avg and the three frequency entries
            // keep whatever the constructor set, whichever branch ran.
            return;
        }


    }

}
