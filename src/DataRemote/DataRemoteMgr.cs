/*
 * Holds the current output settings of a remote-controlled power source, plus a table of per-range
 * limits, defaults, digit counts and command words, and turns them into remote command strings.
 * Settings come from several sources: table defaults (ClearSettingData), XML files, an imported
 * key/value text file, or single setters. Each is range-checked against the table row for the
 * current range. Enable checks decide which items apply in the current operating mode before any
 * command is built. Changes are posted to the parent form through BeginInvoke. Measurement log
 * lines are kept in a capped memory cache and, when saving is on, appended to text files that roll
 * over after a fixed row count.
 */
namespace DataRemote {
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Windows.Forms;

  //------------------------------
  // リモートOBJ
  //------------------------------
  #region DataRemoteMgr

  /// <summary>
  /// リモートOBJ
  /// </summary>
  public class DataRemoteMgr {
    /// <summary>
    /// Bound to OnOutpLogFile in the constructor and invoked directly, so log rows are written on
    /// the caller's thread while AddMeasLogData still holds the lock.
    /// </summary>
    private delegate void OutpLogFileHdr();
    /// <summary>
    /// Caps both the in-memory display cache and the number of rows written to one log file before
    /// a new file is started.
    /// </summary>
    public const uint MAX_LOGCOUNT = 3600;              // 最大ログ件数
    /// <summary>
    /// Number of harmonic orders covered by each HC/HCP measurement item; MakeLogFileHeader expands
    /// each such item into this many columns.
    /// </summary>
    public const int  HC_COUNT     = 10;                // 高調波測定の個数
    public const int  MemoryNoMax  = 30;                // メモリ件数
    /// <summary>
    /// Appended as a decimal number to the recall and store commands built in GetCommandOpe.
    /// </summary>
    protected Byte            m_RmtOpeAddr;             // リモートメモリ番号
    /// <summary>
    /// Target of every BeginInvoke notice and the owner passed to the range checker when errors are
    /// to be shown; while it is null no notice is posted.
    /// </summary>
    private   Form            m_frmParent;              // 親OBJ（排他Object用）
    private   DataCommon.DataCommonMgr m_pCmnData;      // 共通OBJ
    /// <summary>
    /// Posted with an EnumDataRmtNoticeID when mode, range, measurement type, waveform, common or
    /// phase-voltage data change; callers assign it directly.
    /// </summary>
    public ChangeRmtDataHdr   m_ChangeRmtDataHdr;       // リモートデータコール（応答通知用）
    /// <summary>
    /// Posted with an EnumDataLogNoticeID when the log cache is cleared (Init), a line is added
    /// (Update), or logging starts or stops (State).
    /// </summary>
    public ChangeLogDataHdr   m_ChangeLogDataHdr;       // ロギングデータコール（応答通知用）
    private OutpLogFileHdr    m_OutpLogHdr;             // ロギングデータをファイル出力
    /// <summary>
    /// Indexed as cmn_rng/area_rng[range][data id] for limits, defaults and digits, and as cmd_prm,
    /// cmd_ope, cmn_cmd, area_cmd and meas_cmd for command words; LoadFileTable replaces it
    /// wholesale.
    /// </summary>
    protected tagDataTable    m_Table   = new tagDataTable();   // データテーブル
    /// <summary>
    /// Replaced only by a loaded or imported copy that passed validation, so a failed load leaves
    /// the current values in place.
    /// </summary>
    protected tagDataSetting  m_Setting = new tagDataSetting(); // データ設定値
    /// <summary>
    /// Display cache drained by GetLogData; holds at most MAX_LOGCOUNT lines, dropping the oldest
    /// first.
    /// </summary>
    protected List<string>    m_LoggingWork = new List<string>();   // ロギングキャッシュ
    /// <summary>
    /// Lines waiting to be appended to the log file; filled only while LogSaveEnable is true and
    /// emptied by OnOutpLogFile.
    /// </summary>
    protected List<string>    m_LoggingFile = new List<string>();   // ロギングキャッシュ
    /// <summary>
    /// An empty path makes the next OnOutpLogFile start a new file with a fresh header.
    /// </summary>
    protected string          m_strLogFile = "";      // 出力ログファイルパス
    /// <summary>
    /// Rows written to the current file; reaching MAX_LOGCOUNT makes the next write start a new
    /// file. The starting -1 is never compared, because the path is still empty at that point.
    /// </summary>
    protected int             m_nLogOutpCnt = -1;     // 出力ログ件数

    #region リモートデータ管理

    // 【初期化】
    public DataRemoteMgr() {
      // The only assignment of the file-output delegate; AddMeasLogData calls it after queuing
      // each line.
      m_OutpLogHdr = new OutpLogFileHdr(OnOutpLogFile);
    }
    // 【解放】
    ~DataRemoteMgr() {
    }
    // [初期化]
    public void Initialize(Form Parent, ref DataCommon.DataCommonMgr CmnData) {
      m_frmParent = Parent;
      m_pCmnData = CmnData;
      // Switches the table's model-dependent data before ClearSettingData reads defaults from it;
      // the switch is skipped if m_Setting.model already holds this model's enum name.
      ChangeModelDataType(CmnData.Model);
      // Fills every common and phase-voltage setting with the table default for the current range.
      ClearSettingData();
    }
    // 【終了】
    public void Exit() {
    }
    // 【アプリケーションデータテーブル（規格値）をファイルから読込み】
    public bool LoadFileTable(string filepath) {
      tagDataTable build;

      // The whole load runs under the lock. The new table is swapped in only after it parsed and
      // passed CheckValidate, so a bad file leaves the old table in use.
      lock (this) {
        if (!File.Exists(filepath)) return false;

        // データ規格設定を読込み
        build = (tagDataTable)Utility.Tool.LoadXmlEx(filepath,typeof(tagDataTable));
        if (build==null) return false;

        // ファイルの整合性チェック
        if (!build.CheckValidate()) return false;

        // 反映
        m_Table = build;
      }
      return true;
    }
    // 【アプリケーションデータテーブル（規格値）をファイルに保存】
    public bool SaveFileTable(string filepath) {
      lock (this) {
        // Serializes the live table under the lock so it cannot change while being written.
        if (!Utility.Tool.SaveXml(filepath, m_Table)) return false;
      }
      return true;
    }

    //------------------------------
    // 設定
    //------------------------------
    #region 設定

    // 【機種依存データの切り替え】
    public void ChangeModelDataType(DataCommon.EnumModel mt) {
      // The model is compared and stored as the enum name. An unchanged model returns early, so
      // the table's model data is not switched twice.
      if (m_Setting.model == mt.ToString()) return;
      m_Setting.model = mt.ToString();
      m_Table.ChangeModelDataType(mt);
    }

    // 【設定値保存ファイルを読込み】
    public bool LoadFileSetting(string filepath, ref string err_reason) {
      bool bResult;
      tagDataSetting build;

      lock (this) {
        if (!File.Exists(filepath)) {
          err_reason = CS_APS.Properties.Resources.FileLoadErr_NotExist;
          return false;
        }

        // データを読込み
        build = (tagDataSetting)Utility.Tool.LoadXmlEx(filepath,typeof(tagDataSetting));
        if (build==null) {
          err_reason = CS_APS.Properties.Resources.FileLoadErr_Format;
          return false;
        }

        // ファイルの整合性チェック
        if (!build.CheckValidate()) {
          err_reason = CS_APS.Properties.Resources.FileLoadErr_Format;
          return false;
        }

        // 機種チェック
        bResult = true;
        // A file whose model text equals the connected model's display text loads directly.
        // Otherwise only the listed older names are accepted, each tied to one model. Everything
        // else fails with a message naming the file's model.
        if (build.model != DataCommon.EnumTextMgr.GetDispText(m_pCmnData.Model)) {
          if (build.model == "EC1000S" || build.model == "EC750S") {
            bResult = (m_pCmnData.Model == DataCommon.EnumModel.APS_1102);
          } else if (build.model == "EC1000SA") {
            // Files saved under the older SA model name load only on an APS_1102A.
            bResult = (m_pCmnData.Model == DataCommon.EnumModel.APS_1102A);
          } else {
            bResult = false;
          }
        }
        if (!bResult) {
          err_reason = string.Format(CS_APS.Properties.Resources.FileLoadErr_Model, build.model);
          return false;
        }
        // Normalizes the stored model to the enum-name form that ChangeModelDataType compares
        // against.
        build.model = m_pCmnData.Model.ToString();

        // 反映
        m_Setting = build;

        // Posts a Mode notice so listeners reread the whole setting; unlike the Mode setter, the
        // log cache is not cleared here.
        ChangeRmtDataNotice(EnumDataRmtNoticeID.Mode);

      }
      return true;
    }

    // 【設定値保存ファイルに保存】
    public bool SaveFileSetting(string filepath) {
      lock (this) {
        // The file carries the model's display text, which LoadFileSetting compares on reading.
        // The in-memory model field keeps that display text after this call.
        m_Setting.model = DataCommon.EnumTextMgr.GetDispText(m_pCmnData.Model);
        if (!Utility.Tool.SaveXmlEx(filepath, m_Setting, 1)) return false;
      }
      return true;
    }

    // 【設定値保存ファイルを読込み】
    public bool ImportFileSetting(string filepath, ref string err_reason) {
      string strName;
      string strLine;
      string[] strCol;
      // Splitting on both '=' and ',' turns a line such as OSC_PRM00=0,3 into the three columns
      // OSC_PRM00, 0 and 3.
      char[] charDlm = new char[]{ '=' ,','};
      // Parsing fills this local copy, so m_Setting stays untouched until the whole file is
      // accepted. Keys absent from the file keep the values new tagDataSetting() gives, logging
      // options included.
      tagDataSetting build = new tagDataSetting();
      int tmp;

      if (!File.Exists(filepath)) {
        err_reason = CS_APS.Properties.Resources.FileLoadErr_NotExist;
        return false;
      }

      // 設定のインポート時は機種情報を引き継ぎ
      build.model = DataCommon.EnumTextMgr.GetDispText(m_pCmnData.Model);

      using (StreamReader st = new StreamReader(filepath, System.Text.Encoding.Default)) {
        strName = "";
        // Every rejected line leaves the loop with break, so strLine is still non-null afterwards
        // and the import fails; only reading to end of file leaves it null.
        while ((strLine = st.ReadLine()) != null) {

          // Blank lines and ';' lines are skipped. Lines before the first section header, or in
          // unlisted sections, fall through every branch and are ignored.
          if (strLine == "" || strLine.StartsWith(";")) continue;

          // A bracketed line selects the section for all following lines until the next header.
          if (strLine.StartsWith("[") && strLine.EndsWith("]")) strName = strLine;
          else {
            strCol = strLine.Split(charDlm);
            // Split never returns null; a line with neither '=' nor ',' gives one column and is
            // skipped.
            if (strCol == null || strCol.Length < 2) continue;

            // 【ファイルヘッダー】
            if (strName == "[FILE]") {

              // 製品名(SPSC固定)
              if (strCol[0]=="PROGID") {
                // PROGID and VERNO must match exactly. Any other value, or any other key in this
                // section, aborts the import.
                if ((strCol.Length==2)&&(strCol[1] == "SPSC")) continue;
                break;

              // 設定値VerNo. : 1.00固定
              } else if (strCol[0]=="VERNO") {
                if ((strCol.Length==2)&&(strCol[1] == "1.00")) continue;
                break;
              } else break;

            // 【機種データ】
            } else if (strName == "[MODEL]") {

              // 機種名称
              if (strCol[0]=="NAME") {
                // EC1000S/APS-1102の場合のみ通す
                if ((strCol.Length == 2) && ((strCol[1] == "EC1000S") || (strCol[1] == "APS-1102"))) continue;
                break;
              } else break;

            // 【オシレータ】
            } else if (strName == "[OSCPRM]") {

              if (strCol[0]=="OSC_PRM00") {                     // 【動作モード/AC内部/外部基準/AC+DC内部基準/外部基準/加算/同期】
                // Keys read as choice codes require the middle column "0", and keys passed to the
                // range checker require "1"; a mismatch aborts the import.
                if (strCol.Length != 3 || strCol[1] != "0") break;
                if (strCol[2]=="0") build.mode =  DataCommon.EnumMode.AC_INT;   // 内部(AC)
                else if (strCol[2]=="1")  build.mode =  DataCommon.EnumMode.AC_EXT;    // 外部
                else if (strCol[2]=="2")  build.mode =  DataCommon.EnumMode.AC_ADD;    // 加算
                else if (strCol[2]=="3")  build.mode =  DataCommon.EnumMode.AC_SYNC;   // 同期
                else if (strCol[2]=="4")  build.mode =  DataCommon.EnumMode.ACDC_INT;  // 内部(AC+DC)
                else if (strCol[2]=="5")  build.mode =  DataCommon.EnumMode.ACDC_EXT;  // 外部
                else if (strCol[2]=="6")  build.mode =  DataCommon.EnumMode.ACDC_ADD;  // 加算
                else if (strCol[2]=="7")  build.mode =  DataCommon.EnumMode.ACDC_SYNC; // 同期
                else break;

              } else if (strCol[0]=="OSC_PRM01") {               // 【レンジ/EC1000S（常に0固定）対応のため0のみチェック】
                if (strCol.Length != 3 || strCol[1] != "0") break;
                // SetSettingCommon and SetSettingArea pick their table row from build.rng. Numeric
                // keys placed before OSC_PRM01 in the file are therefore checked against the range
                // build started with.
                if (strCol[2]=="0") build.rng = DataCommon.EnumRange.V100;   // 100V
                else if (strCol[2]=="1")  build.rng = DataCommon.EnumRange.V200;   // 200V
                else break;

              } else if (strCol[0]=="OSC_PRM02") {               // 【周波数】
                if (strCol.Length != 3 || strCol[1] != "1") break;
                // The text goes through the same range check as interactive input, with no error
                // display (disperr false); a rejected value aborts the import.
                if (!SetSettingCommon(EnumCommonDataID.freq, strCol[2], false, ref build)) break;

              } else if (strCol[0]=="OSC_PRM03") {               // 【出力波形】
                if (strCol.Length != 3 || strCol[1] != "0") break;
                if (int.TryParse(strCol[2],out tmp)==false) break;
                // Codes 0 and 1 map to Sin and Squ, and 2 to 17 are cast straight to EnumWaveType
                // (5 becomes (EnumWaveType)5); anything else aborts.
                if (tmp == 0) build.cmn.wave_type = DataCommon.EnumWaveType.Sin;
                else if (tmp == 1) build.cmn.wave_type = DataCommon.EnumWaveType.Squ;
                else if (tmp >= 2 && tmp <= 17) build.cmn.wave_type = (DataCommon.EnumWaveType)tmp;
                else break;

              } else if (strCol[0]=="OSC_PRM04") {               // 【相電圧】
                if (strCol.Length != 3 || strCol[1] != "1") break;
                // volt is resolved to volt_vrms or volt_vpp from build.cmn.wave_type, so the unit
                // follows the imported waveform only if OSC_PRM03 comes earlier in the file.
                if (!SetSettingArea(EnumAreaDataID.volt, strCol[2], false, ref build)) break;

              } else if (strCol[0]=="OSC_PRM05") {               // 【DCオフセット】
                if (strCol.Length != 3 || strCol[1] != "1") break;
                if (!SetSettingArea(EnumAreaDataID.offset, strCol[2], false, ref build)) break;

              } else if (strCol[0]=="OSC_PRM06") {               // 【始相設定】
                if (strCol.Length != 3 || strCol[1] != "1") break;
                if (!SetSettingCommon(EnumCommonDataID.phase_start, strCol[2], false, ref build)) break;

              } else if (strCol[0]=="OSC_PRM07") {               // 【同期信号/入力ライン/配線経由】
                if (strCol.Length != 3 || strCol[1] != "0") break;
                if (int.TryParse(strCol[2],out tmp)==false) break;
                if (tmp==0) build.cmn.inp_sync_type = DataCommon.EnumInpSyncType.Line;  // 入力ライン
                else if (tmp==1) build.cmn.inp_sync_type = DataCommon.EnumInpSyncType.Ext;   // 配線経由
                else break;

              } else if (strCol[0]=="OSC_PRM08") {               // 【同期信号/同期レベル】
                if (strCol.Length != 3 || strCol[1] != "1") break;
                if (!SetSettingCommon(EnumCommonDataID.inp_gain, strCol[2], false, ref build)) break;

              } else break;

            // 【その他機能】
            } else if (strName == "[MISCPRM]") {

              if (strCol[0]=="MISC_PRM00") {                    // 【電流リミッタ/定格平均値】
                if (strCol.Length != 3 || strCol[1] != "1") break;
                if (!SetSettingCommon(EnumCommonDataID.curr_lim_avg, strCol[2], false, ref build)) break;

              } else if (strCol[0]=="MISC_PRM01") {              // 【電流リミッタ/高】
                if (strCol.Length != 3 || strCol[1] != "1") break;
                if (!SetSettingCommon(EnumCommonDataID.curr_lim_high, strCol[2], false, ref build)) break;

              } else if (strCol[0]=="MISC_PRM02") {              // 【電流リミッタ/低】
                if (strCol.Length != 3 || strCol[1] != "1") break;
                if (!SetSettingCommon(EnumCommonDataID.curr_lim_low, strCol[2], false, ref build)) break;

              } else if (strCol[0]=="MISC_PRM03") {              // 【周波数リミッタ/高】
                if (strCol.Length != 3 || strCol[1] != "1") break;
                if (!SetSettingCommon(EnumCommonDataID.freq_lim_high, strCol[2], false, ref build)) break;

              } else if (strCol[0]=="MISC_PRM04") {              // 【周波数リミッタ/低】
                if (strCol.Length != 3 || strCol[1] != "1") break;
                if (!SetSettingCommon(EnumCommonDataID.freq_lim_low, strCol[2], false, ref build)) break;

              } else if (strCol[0]=="MISC_PRM05") {              // 【電圧リミッタ/高】
                if (strCol.Length != 3 || strCol[1] != "1") break;
                if (!SetSettingCommon(EnumCommonDataID.volt_vpp_high, strCol[2], false, ref build)) break;

              } else if (strCol[0]=="MISC_PRM06") {              // 【電圧リミッタ/低】
                if (strCol.Length != 3 || strCol[1] != "1") break;
                if (!SetSettingCommon(EnumCommonDataID.volt_vpp_low, strCol[2], false, ref build)) break;

              } else if (strCol[0]=="MISC_PRM07") {              // 【測定項目/基本データ】
                if (strCol.Length != 3 || strCol[1] != "0") break;
                // The basic-data selection must be one of "0" to "6", but it is only checked and
                // never stored in build.
                if (strCol[2]=="0" || strCol[2]=="1" || strCol[2]=="2" || strCol[2]=="3" ||
                    strCol[2]=="4" || strCol[2]=="5" || strCol[2]=="6") continue;
                break;

              } else break;

            // 【コメント】
            } else if (strName == "[COMMENT]") {

            }

          }
        }
      }

      // 最後まで読込めた場合のみ反映
      if (strLine == null && build.CheckValidate()) {
        // Only the swap and the notice run under the lock; the parsing above touched only the
        // local build and reads of m_Table.
        lock (this) {
          m_Setting = build;

          ChangeRmtDataNotice(EnumDataRmtNoticeID.Mode);
        }
        return true;
      }

      // Any early stop, including an unknown key or value, is reported as a format error.
      err_reason = CS_APS.Properties.Resources.FileLoadErr_Format;
      return false;
    }

    // 【数値書式を考慮して規格値を戻す】
    public void ClearSettingData() {
      lock (this) {
        // Every default comes from the table row of the current range; for example, EnumRange.V200
        // selects row (int)V200.
        Int32 rng = (Int32)m_Setting.rng;

        // The two enum-valued items keep integer defaults in the table and are cast back here.
        m_Setting.cmn.wave_type = (DataCommon.EnumWaveType)m_Table.cmn_rng[rng][(Int32)(EnumCommonDataID.wave_type)].deflt;
        m_Setting.cmn.inp_sync_type = (DataCommon.EnumInpSyncType)m_Table.cmn_rng[rng][(Int32)(EnumCommonDataID.inp_sync_type)].deflt;
        m_Setting.cmn.inp_gain        = m_Table.cmn_rng[rng][(Int32)(EnumCommonDataID.inp_gain)].deflt;
        m_Setting.cmn.phase_start     = m_Table.cmn_rng[rng][(Int32)(EnumCommonDataID.phase_start)].deflt;
        m_Setting.cmn.curr_lim_avg    = m_Table.cmn_rng[rng][(Int32)(EnumCommonDataID.curr_lim_avg)].deflt;
        m_Setting.cmn.curr_lim_high   = m_Table.cmn_rng[rng][(Int32)(EnumCommonDataID.curr_lim_high)].deflt;
        m_Setting.cmn.curr_lim_low    = m_Table.cmn_rng[rng][(Int32)(EnumCommonDataID.curr_lim_low)].deflt;
        m_Setting.cmn.volt_vpp_high   = m_Table.cmn_rng[rng][(Int32)(EnumCommonDataID.volt_vpp_high)].deflt;
        m_Setting.cmn.volt_vpp_low    = m_Table.cmn_rng[rng][(Int32)(EnumCommonDataID.volt_vpp_low)].deflt;
        m_Setting.cmn.freq            = m_Table.cmn_rng[rng][(Int32)(EnumCommonDataID.freq)].deflt;
        m_Setting.cmn.freq_lim_high   = m_Table.cmn_rng[rng][(Int32)(EnumCommonDataID.freq_lim_high)].deflt;
        m_Setting.cmn.freq_lim_low    = m_Table.cmn_rng[rng][(Int32)(EnumCommonDataID.freq_lim_low)].deflt;

        m_Setting.area.offset    = m_Table.area_rng[rng][(Int32)(EnumAreaDataID.offset)].deflt;
        m_Setting.area.volt_vpp  = m_Table.area_rng[rng][(Int32)(EnumAreaDataID.volt_vpp)].deflt;
        m_Setting.area.volt_vrms = m_Table.area_rng[rng][(Int32)(EnumAreaDataID.volt_vrms)].deflt;
      }

      // Runs after the lock is released, and Measer locks by itself. A harmonic measurement type
      // left selected outside AC_INT falls back to RMS, which clears the log and posts a Meas
      // notice.
      if (!GetMeasTypeEnable(Measer)) Measer = DataCommon.EnumMeasType.RMS;
    }

    // 【動作モード】
    public DataCommon.EnumMode Mode {
      get {
        DataCommon.EnumMode mode;
        lock (this) {mode = m_Setting.mode; }
        return mode;
      }
      set {
        lock (this) {
          // Setting the same value does nothing. A real change clears the log cache and path, so
          // the next log file gets a header built for the new mode, and then posts a Mode notice.
          if (m_Setting.mode != value) {
            m_Setting.mode = value;
            ClearLogData();
            ChangeRmtDataNotice(EnumDataRmtNoticeID.Mode);
          }
        }
      }
    }

    // 【レンジ】
    public DataCommon.EnumRange Range {
      get {
        DataCommon.EnumRange range;
        lock (this) {range = m_Setting.rng; }
        return range;
      }
      set {
        lock (this) {
          // Same pattern as Mode: only a real range change clears the log and posts a Range
          // notice.
          if (m_Setting.rng != value) {
            m_Setting.rng = value;
            ClearLogData();
            ChangeRmtDataNotice(EnumDataRmtNoticeID.Range);
          }
        }
      }
    }

    // 【測定種別】
    public DataCommon.EnumMeasType Measer {
      get {
        DataCommon.EnumMeasType type;
        lock (this) {type = m_Setting.mes; }
        return type;
      }
      set {
        lock (this) {
          // Changing the measurement type changes which items MakeLogFileHeader includes, so the
          // log is cleared before the Meas notice.
          if (m_Setting.mes != value) {
            m_Setting.mes = value;
            ClearLogData();
            ChangeRmtDataNotice(EnumDataRmtNoticeID.Meas);
          }
        }
      }
    }

    // 【相電圧単位が共通データならtrue/個別データならfalse】
    public bool IsPhaseVoltUnitVrms() {
      lock (this) {
        return IsPhaseVoltUnitVrms(m_Setting.cmn.wave_type);
      }
    }
    private static bool IsPhaseVoltUnitVrms(DataCommon.EnumWaveType wave) {
      // Sin and Squ set phase voltage as an RMS value; every other waveform uses peak-to-peak.
      return wave == DataCommon.EnumWaveType.Sin || wave == DataCommon.EnumWaveType.Squ;
    }

    #endregion

    #region リモートメモリ操作

    // [【操作】リモートメモリ番号] Byte
    public Byte OpeAddr {
      get {
        Byte val;
        lock (this) { val = m_RmtOpeAddr; }
        return val;
      }
      set {
        lock (this) { m_RmtOpeAddr = value; }
      }
    }

    // 【コントロールプログラム】
    // リモートID { Mode,Range,Meas }
    // get : trueで問合せコマンドを生成
    // return : 引数文字列
    public bool GetCommandPrm(EnumRmtPrmCmd id, bool bInquiry, out string get) {
      get = "";

      lock (this) {
        // Ids outside the command table return false with an empty string.
        if (id < 0 || (int)id >= m_Table.cmd_prm.Length) return false;

        if (bInquiry) {
          // 問合せコマンド
          get = string.Format("{0}?", m_Table.cmd_prm[(int)id]);
          return true;
        }

        // Mode and Range append their parameter text after a space; the measurement command is
        // sent bare; any other id returns false.
        if (id == EnumRmtPrmCmd.Mode) get = string.Format("{0} {1}", m_Table.cmd_prm[(int)id], DataCommon.EnumTextMgr.GetCmdPrmText(m_Setting.mode));
        else if (id == EnumRmtPrmCmd.Range) get = string.Format("{0} {1}", m_Table.cmd_prm[(int)id], DataCommon.EnumTextMgr.GetCmdPrmText(m_Setting.rng));
        else if (id == EnumRmtPrmCmd.Measur) get = m_Table.cmd_prm[(int)id];
        else return false;

      }
      return true;
    }

    // 【オペレーションプログラム】 
    // リモートID { *RST,*RCL,*SAV }
    public bool GetCommandOpe(DataCommon.EnumRmtOpeCmd id, out string get) {
      get = "";

      lock (this) {
        if (id < 0 || (int)id >= m_Table.cmd_ope.Length) return false;

        // Reset is sent bare. Recall and store append the memory number, so OpeAddr 5 gives the
        // command word followed by " 5".
        if (id == DataCommon.EnumRmtOpeCmd.Reset) get = m_Table.cmd_ope[(int)id];
        else if (id == DataCommon.EnumRmtOpeCmd.Recall) get = string.Format("{0} {1}", m_Table.cmd_ope[(int)id], this.m_RmtOpeAddr);
        else if (id == DataCommon.EnumRmtOpeCmd.Store) get = string.Format("{0} {1}", m_Table.cmd_ope[(int)id], this.m_RmtOpeAddr);
        else return false;

      }
      return true;
    }

    #endregion

    #region 各データプログラム

    // 【共通データID】
    // リモートID { wave_type, inp_sync_type, inp_gain, phase_start, curr_lim_avg, curr_lim_high, curr_lim_low, 
    //              volt_vpp_high, volt_vpp_low, freq, freq_lim_high, freq_lim_low }

    // 【コントロールプログラム】
    // get : 出力文字列を指定
    public void GetSettingCommon(EnumCommonDataID id, out string strCmd) {
      int cmn = -1;
      string strTmp;
      strCmd = "";

      lock (this) {
        // This check always passes, so every id reaches the switch; an unmatched id formats the
        // value -1.
        if (!CheckSettingCommonID(ref id)) return;

        switch (id) {
          case EnumCommonDataID.wave_type:     cmn = (int)m_Setting.cmn.wave_type;         break;
          case EnumCommonDataID.inp_sync_type: cmn = (int)m_Setting.cmn.inp_sync_type;     break;
          case EnumCommonDataID.inp_gain:      cmn = m_Setting.cmn.inp_gain;          break;
          case EnumCommonDataID.phase_start:   cmn = m_Setting.cmn.phase_start;       break;
          case EnumCommonDataID.curr_lim_avg:  cmn = m_Setting.cmn.curr_lim_avg;      break;
          case EnumCommonDataID.curr_lim_high: cmn = m_Setting.cmn.curr_lim_high;     break;
          case EnumCommonDataID.curr_lim_low:  cmn = m_Setting.cmn.curr_lim_low;      break;
          case EnumCommonDataID.volt_vpp_high: cmn = m_Setting.cmn.volt_vpp_high;     break;
          case EnumCommonDataID.volt_vpp_low:  cmn = m_Setting.cmn.volt_vpp_low;      break;
          case EnumCommonDataID.freq:            cmn = m_Setting.cmn.freq;              break;
          case EnumCommonDataID.freq_lim_high: cmn = m_Setting.cmn.freq_lim_high;     break;
          case EnumCommonDataID.freq_lim_low:  cmn = m_Setting.cmn.freq_lim_low;      break;
          default: cmn = -1; break;
        }

        strTmp = "";
        // The digits of the current range's row set the decimal layout of the stored integer.
        Utility.Tool.DataToString(out strTmp, cmn, m_Table.cmn_rng[(int)m_Setting.rng][(int)id].digits);
        strCmd = strTmp;
      }
    }

    // set : 値を渡す
    public bool SetSettingCommon(EnumCommonDataID id, string set, bool disperr) {
      bool bRet = false;
      lock (this) {
        bRet = SetSettingCommon(id, set, disperr, ref m_Setting);
        // The notice is posted whether or not the value was accepted. A waveform change uses the
        // Wave notice because it decides which phase-voltage unit applies.
        if (id == EnumCommonDataID.wave_type) ChangeRmtDataNotice(EnumDataRmtNoticeID.Wave);
        else ChangeRmtDataNotice(EnumDataRmtNoticeID.Cmn);
      }
      return bRet;
    }
    /// <summary>
    /// Serves both the public setter (on m_Setting) and ImportFileSetting (on its local copy).
    /// Checks the text against the row for setting.rng and stores the parsed integer only on
    /// success.
    /// </summary>
    protected bool SetSettingCommon(EnumCommonDataID id, string set, bool disperr, ref tagDataSetting setting) {

      int p_set;
      DataCommon.tagDataRange data;

      if (!CheckSettingCommonID(ref id)) return false;

      p_set = 0;                        // 個別ID前提であれば初期化不要
      data = m_Table.cmn_rng[(int)setting.rng][(int)id];

      // データチェック
      if (!DataCommon.DataRangeChecker.Check(disperr?m_frmParent:null, set, ref data, out p_set)) {
        return false;
      }
        
      // Enum-valued items are stored by casting the parsed integer.
      if (id == EnumCommonDataID.wave_type) {
        setting.cmn.wave_type = (DataCommon.EnumWaveType)p_set;
      } else if (id == EnumCommonDataID.inp_sync_type) {
        setting.cmn.inp_sync_type = (DataCommon.EnumInpSyncType)p_set;
      } else if (id == EnumCommonDataID.inp_gain) {
        setting.cmn.inp_gain = p_set;
      } else if (id == EnumCommonDataID.phase_start) {
        setting.cmn.phase_start = p_set;
      } else if (id == EnumCommonDataID.curr_lim_avg) {
        setting.cmn.curr_lim_avg = p_set;
      } else if (id == EnumCommonDataID.curr_lim_high) {
        setting.cmn.curr_lim_high = p_set;
      } else if (id == EnumCommonDataID.curr_lim_low) {
        setting.cmn.curr_lim_low = p_set;

      } else if (id == EnumCommonDataID.volt_vpp_high) {
        setting.cmn.volt_vpp_high = p_set;
      } else if (id == EnumCommonDataID.volt_vpp_low) {
        setting.cmn.volt_vpp_low = p_set;
      } else if (id == EnumCommonDataID.freq) {
        setting.cmn.freq = p_set;
      } else if (id == EnumCommonDataID.freq_lim_high) {
        setting.cmn.freq_lim_high = p_set;
      } else if (id == EnumCommonDataID.freq_lim_low) {
        setting.cmn.freq_lim_low = p_set;
      }

      return true;
    }

    // 【適用確認】
    public bool GetDataEnableCommon(EnumCommonDataID id) {

      lock (this) {

        if (!CheckSettingCommonID(ref id)) return false;

        // Waveform and start phase do not apply in the two external modes.
        if (id == EnumCommonDataID.wave_type || id == EnumCommonDataID.phase_start) {
          if (m_Setting.mode == DataCommon.EnumMode.AC_EXT || m_Setting.mode == DataCommon.EnumMode.ACDC_EXT) return false;
        } else if (id == EnumCommonDataID.inp_sync_type) {        // 【入力方法】
          // 動作モードが同期の時だけ
          if (!(m_Setting.mode == DataCommon.EnumMode.AC_SYNC || m_Setting.mode == DataCommon.EnumMode.ACDC_SYNC)) return false;
        } else if (id == EnumCommonDataID.inp_gain) {
          // 動作モードが外部・加算の時だけ
          if ((m_Setting.mode == DataCommon.EnumMode.AC_INT) || (m_Setting.mode == DataCommon.EnumMode.AC_SYNC) ||
              (m_Setting.mode == DataCommon.EnumMode.ACDC_INT) || (m_Setting.mode == DataCommon.EnumMode.ACDC_SYNC)) return false;
        } else if (id == EnumCommonDataID.curr_lim_avg ||
            id == EnumCommonDataID.curr_lim_high ||
            id == EnumCommonDataID.curr_lim_low || 
            id == EnumCommonDataID.volt_vpp_high ||
            id == EnumCommonDataID.volt_vpp_low) {
          // 常に有効
        } else if (id == EnumCommonDataID.freq) {
          // Frequency is disabled in the external and sync modes, so it applies only in the
          // internal and add modes; the frequency limits are always enabled.
          if ((m_Setting.mode == DataCommon.EnumMode.AC_EXT) || (m_Setting.mode == DataCommon.EnumMode.AC_SYNC) ||
              (m_Setting.mode == DataCommon.EnumMode.ACDC_EXT) || (m_Setting.mode == DataCommon.EnumMode.ACDC_SYNC)) return false;
        } else if (id == EnumCommonDataID.freq_lim_high ||
            id == EnumCommonDataID.freq_lim_low) {
          //do none
        }

      }

      return true;
    }

    // 【コントロールプログラム】
    // リモートID { wave_type, inp_sync_type, inp_gain, phase_start, curr_lim_avg, curr_lim_high, curr_lim_low, 
    //              volt_vpp_high, volt_vpp_low, freq, freq_lim_high, freq_lim_low }
    // get : trueで問合せコマンドを生成
    // return : 引数文字列
    public bool GetCommandCommon(EnumCommonDataID id, bool bInquiry, out string get) {
      string strTmp;
      int cmn;
      int rng;
      get = "";

      lock (this) {

        // A disabled item returns false with an empty string, even for an inquiry. The lock is
        // re-entered on the same thread inside GetDataEnableCommon.
        if (!GetDataEnableCommon(id)) return false;

        if (!CheckSettingCommonID(ref id)) return false;

        if (bInquiry) {
          // 問合せコマンド
          get = string.Format("{0}?", m_Table.cmn_cmd[(int)id]);
          return true;
        }

        strTmp = "";
        cmn = -1;

        if (id == EnumCommonDataID.wave_type) {
          // Waveform and sync source send their parameter text. Every other item sends its integer
          // value formatted with the table digits for the current range.
          get = string.Format("{0} {1}", m_Table.cmn_cmd[(int)id], DataCommon.EnumTextMgr.GetCmdPrmText(m_Setting.cmn.wave_type));
          return true;
        } else if (id == EnumCommonDataID.inp_sync_type) {
          get = string.Format("{0} {1}", m_Table.cmn_cmd[(int)id], DataCommon.EnumTextMgr.GetCmdPrmText(m_Setting.cmn.inp_sync_type));
          return true;
        } else if (id == EnumCommonDataID.inp_gain) {
          cmn = m_Setting.cmn.inp_gain;
        } else if (id == EnumCommonDataID.phase_start) {
          cmn = m_Setting.cmn.phase_start;
        } else if (id == EnumCommonDataID.curr_lim_avg) {
          cmn = m_Setting.cmn.curr_lim_avg;
        } else if (id == EnumCommonDataID.curr_lim_high) {
          cmn = m_Setting.cmn.curr_lim_high;
        } else if (id == EnumCommonDataID.curr_lim_low) {
          cmn = m_Setting.cmn.curr_lim_low;
        } else if (id == EnumCommonDataID.volt_vpp_high) {
          cmn = m_Setting.cmn.volt_vpp_high;
        } else if (id == EnumCommonDataID.volt_vpp_low) {
          cmn = m_Setting.cmn.volt_vpp_low;
        } else if (id == EnumCommonDataID.freq) {
          cmn = m_Setting.cmn.freq;
        } else if (id == EnumCommonDataID.freq_lim_high) {
          cmn = m_Setting.cmn.freq_lim_high;
        } else if (id == EnumCommonDataID.freq_lim_low) {
          cmn = m_Setting.cmn.freq_lim_low;
        } else
          return false;

        rng = (int)m_Setting.rng;
        Utility.Tool.DataToString(out strTmp, cmn, m_Table.cmn_rng[rng][(int)id].digits);
        get = string.Format("{0} {1}", m_Table.cmn_cmd[(int)id], strTmp);
      }

      return true;
    }
    #endregion

    // 相電圧
    #region 各データプログラム【相電圧データ】

    // 【相電圧データID】
    // リモートID { volt_vrms, volt_vpp, offset }
    
    // 【コントロールプログラム】
    // get : 出力文字列を指定
    public void GetSettingArea(EnumAreaDataID id, out string get) {
      int p_area;
      get = "";

      lock (this) {
        // volt is replaced by volt_vrms or volt_vpp according to the current waveform before the
        // value is picked.
        if (!CheckSettingAreaID(ref id)) return;

        p_area = -1;
        if (id == EnumAreaDataID.volt_vrms) p_area = m_Setting.area.volt_vrms;
        else if (id == EnumAreaDataID.volt_vpp) p_area = m_Setting.area.volt_vpp;
        else if (id == EnumAreaDataID.offset) p_area = m_Setting.area.offset;

        // An id left unmatched formats -1 with that id's digits.
        Utility.Tool.DataToString(out get, p_area, m_Table.area_rng[(int)m_Setting.rng][(int)id].digits);
      }
    }

    // set : 値を渡す
    public bool SetSettingArea(EnumAreaDataID id, string set, bool disperr) {
      bool bRet = false;
      lock (this) {
        bRet = SetSettingArea(id, set, disperr, ref m_Setting);
        // The Area notice is posted whether or not the value was accepted.
        ChangeRmtDataNotice(EnumDataRmtNoticeID.Area);
      }
      return bRet;
    }
    /// <summary>
    /// Public overload on any setting object; volt resolves against setting.cmn.wave_type, so an
    /// imported file uses its own waveform rather than the live one.
    /// </summary>
    public bool SetSettingArea(EnumAreaDataID id, string set, bool disperr, ref tagDataSetting setting) {
      int p_set;
      DataCommon.tagDataRange data;

      if (!CheckSettingAreaID(ref id, setting.cmn.wave_type)) return false;

      p_set = 0;                        // 個別ID前提であれば初期化不要
      data = m_Table.area_rng[(int)setting.rng][(int)id];

      // データチェック
      if (!DataCommon.DataRangeChecker.Check(disperr?m_frmParent:null, set, ref data, out p_set)) {
        return false;
      }

      if (id == EnumAreaDataID.volt_vrms) {
        setting.area.volt_vrms = p_set;
      } else if (id == EnumAreaDataID.volt_vpp) {
        setting.area.volt_vpp = p_set;
      } else if (id == EnumAreaDataID.offset) {
        setting.area.offset = p_set;
      }

      return true;
    }

    // 【適用確認】
    public bool GetDataEnableArea(EnumAreaDataID id) {
      //エリア設定
      lock (this) {

        // volt is first mapped to the unit matching the waveform, so asking about volt is true
        // outside the external modes. With Sin it becomes volt_vrms and IsPhaseVoltUnitVrms
        // returns true.
        if (!CheckSettingAreaID(ref id)) return false;
        
        if (id==EnumAreaDataID.volt_vrms) {
          // 動作モードと出力波形設定
          if (m_Setting.mode == DataCommon.EnumMode.AC_EXT || m_Setting.mode == DataCommon.EnumMode.ACDC_EXT) return false;
          // An explicit unit is enabled only when it matches the unit the current waveform uses.
          return IsPhaseVoltUnitVrms();

        } else if (id == EnumAreaDataID.volt_vpp) {
          // 動作モードと出力波形設定
          if (m_Setting.mode == DataCommon.EnumMode.AC_EXT || m_Setting.mode == DataCommon.EnumMode.ACDC_EXT) return false;
          return !IsPhaseVoltUnitVrms();

        } else if (id == EnumAreaDataID.offset) {
          // 動作モード
          if (m_Setting.mode == DataCommon.EnumMode.ACDC_INT || m_Setting.mode == DataCommon.EnumMode.ACDC_ADD || m_Setting.mode == DataCommon.EnumMode.ACDC_SYNC) return true;
          else return false;

        } else {
          return false;
        }

      }
    }

    // 【コントロールプログラム】
    // リモートID { volt_vrms, volt_vpp, offset }
    // get : trueで問合せコマンドを生成
    // return : 引数文字列
    public bool GetCommandArea(EnumAreaDataID id, bool bInquiry, out string get) {
      string strTmp;
      int p_area;
      int rng;
      get = "";

      lock (this) {
        // Disabled items return false with an empty string, so nothing is sent for them, not even
        // an inquiry.
        if (!GetDataEnableArea(id)) return false;

        if (!CheckSettingAreaID(ref id)) return false;

        if (bInquiry) {
          // 問合せコマンド
          get = string.Format("{0}?", m_Table.area_cmd[(int)id]);
          return true;
        }

        strTmp = "";
        p_area = -1;

        if (id == EnumAreaDataID.volt_vrms) p_area = m_Setting.area.volt_vrms;
        else if (id == EnumAreaDataID.volt_vpp) p_area = m_Setting.area.volt_vpp;
        else if (id == EnumAreaDataID.offset) p_area = m_Setting.area.offset;

        rng = (int)m_Setting.rng;
        Utility.Tool.DataToString(out strTmp, p_area, m_Table.area_rng[rng][(int)id].digits);
        get = string.Format("{0} {1}", m_Table.area_cmd[(int)id], strTmp);

      }

      return true;
    }

    #endregion

    // 測定値
    #region 各データプログラム【測定データ】

    // 【測定種別】
    // 瞬時/平均値
    // ピーク値
    // 測定データ
    // 高調波データ

    // 【測定可能】測定種別は、
    public bool GetMeasTypeEnable(DataCommon.EnumMeasType type) {

      lock (this) {
        // 高調波測定は内部(AC)の時だけ
        if (type == DataCommon.EnumMeasType.HC1 || type == DataCommon.EnumMeasType.HC2 || type == DataCommon.EnumMeasType.HC3 || type == DataCommon.EnumMeasType.HC4) {
          // The harmonic types HC1 to HC4 need AC_INT; every other type is always allowed.
          if (m_Setting.mode != DataCommon.EnumMode.AC_INT) return false;
        }
      }

      return true;
    }

    // 【測定データID】
    // リモートID { Vrms, Vmax, Vmin, Aave, Arms, Amax, Amin, Apk, CF, VA, W, Var, PF, Freq,
    //              HC01-10, HC11-20, HC21-30, HC31-40, HCP01-10, HCP11-20, HCP21-30, HCP31-40 }

    // 【適用確認】
    public bool GetMeasDataEnable(DataCommon.EnumMeasData data) {
      //測定値設定

      lock (this) {

        // 平均・最大・最小値では高調波データ以外、高調波測定では高調波データのみ
        if (m_Setting.mes == DataCommon.EnumMeasType.RMS || m_Setting.mes == DataCommon.EnumMeasType.AVG || m_Setting.mes == DataCommon.EnumMeasType.PEAK) {
          // First filter: RMS, AVG and PEAK exclude all harmonic items, and any other type allows
          // only harmonic items.
          if (data == DataCommon.EnumMeasData.HC01_10 || data == DataCommon.EnumMeasData.HC11_20 || data == DataCommon.EnumMeasData.HC21_30 || data == DataCommon.EnumMeasData.HC31_40 ||
              data == DataCommon.EnumMeasData.HCP01_10 || data == DataCommon.EnumMeasData.HCP11_20 || data == DataCommon.EnumMeasData.HCP21_30 || data == DataCommon.EnumMeasData.HCP31_40) return false;
        } else {
          if (!(data == DataCommon.EnumMeasData.HC01_10 || data == DataCommon.EnumMeasData.HC11_20 || data == DataCommon.EnumMeasData.HC21_30 || data == DataCommon.EnumMeasData.HC31_40 ||
                data == DataCommon.EnumMeasData.HCP01_10 || data == DataCommon.EnumMeasData.HCP11_20 || data == DataCommon.EnumMeasData.HCP21_30 || data == DataCommon.EnumMeasData.HCP31_40)) return false;
        }

        // 先頭の測定値（AC系モード以外）
        if (data == default(DataCommon.EnumMeasData)) {
          // The item equal to default(EnumMeasData), value 0, is disabled in the four AC modes.
          if (m_Setting.mode == DataCommon.EnumMode.AC_INT || m_Setting.mode == DataCommon.EnumMode.AC_EXT ||
              m_Setting.mode == DataCommon.EnumMode.AC_ADD || m_Setting.mode == DataCommon.EnumMode.AC_SYNC) return false;

        } else if (data == DataCommon.EnumMeasData.Vrms || data == DataCommon.EnumMeasData.Vmax || data == DataCommon.EnumMeasData.Vmin ||
                   data == DataCommon.EnumMeasData.Aave || data == DataCommon.EnumMeasData.Arms || data == DataCommon.EnumMeasData.Amax ||
                   data == DataCommon.EnumMeasData.Amin || data == DataCommon.EnumMeasData.Apk || data == DataCommon.EnumMeasData.CF ||
                   data == DataCommon.EnumMeasData.VA || data == DataCommon.EnumMeasData.W || data == DataCommon.EnumMeasData.Var ||
                   data == DataCommon.EnumMeasData.PF) {
          //do none

        // 同期
        } else if (data == DataCommon.EnumMeasData.Freq) {
          // Freq applies only in the two sync modes.
          if (!(m_Setting.mode == DataCommon.EnumMode.AC_SYNC || m_Setting.mode == DataCommon.EnumMode.ACDC_SYNC)) return false;

        // 内部(AC)
        } else if (data == DataCommon.EnumMeasData.HC01_10 || data == DataCommon.EnumMeasData.HC11_20 || data == DataCommon.EnumMeasData.HC21_30 || data == DataCommon.EnumMeasData.HC31_40) {
          if (m_Setting.mode != DataCommon.EnumMode.AC_INT) return false;

        // 内部(AC)
        } else if (data == DataCommon.EnumMeasData.HCP01_10 || data == DataCommon.EnumMeasData.HCP11_20 || data == DataCommon.EnumMeasData.HCP21_30 || data == DataCommon.EnumMeasData.HCP31_40) {
          if (m_Setting.mode != DataCommon.EnumMode.AC_INT) return false;

        } else {
          // Items not listed above are disabled.
          return false;
        }

      }

      return true;
    }

    // 【コントロールプログラム】
    // リモートID { Vrms, Vmax, Vmin, Aave, Arms, Amax, Amin, Apk, CF, VA, W, Var, PF, Freq,
    //              HC01-10, HC11-20, HC21-30, HC31-40, HCP01-10, HCP11-20, HCP21-30, HCP31-40 }
    // return : 引数文字列
    public bool GetCommandMeasur(DataCommon.EnumMeasData id, out string get) {

      lock (this) {
        if (!GetMeasDataEnable(id)) {
          get = "";
          return false;
        }
        // The command word is indexed by the item's integer value.
        get = m_Table.meas_cmd[(int)id];
      }

      return true;
    }
    #endregion

    #region メモリ取得（独自用途）

    // 【ログ取得】
    public void GetLogData(ref List<string> list) {
      lock (this) {
        // Hands the cached lines to the caller and empties the cache, so each line is returned
        // once.
        foreach (string val in m_LoggingWork) list.Add(val);
        m_LoggingWork.Clear();
      }
    }
    // 【ログ記録開始】
    public void StartMeasLog() {
      lock (this) {
        // ClearLogData already posts Init and empties the path, so listeners see Init before the
        // State notice and the next write opens a new file.
        ClearLogData();
        m_strLogFile = "";

        // クリア状況の通知
        if (m_ChangeLogDataHdr != null && m_frmParent != null) m_frmParent.BeginInvoke(m_ChangeLogDataHdr, EnumDataLogNoticeID.State);
      }
    }
    // 【ログ記録停止】
    public void StopMeasLog() {
      lock (this) {
        // 停止状況の通知
        if (m_ChangeLogDataHdr != null && m_frmParent != null) m_frmParent.BeginInvoke(m_ChangeLogDataHdr, EnumDataLogNoticeID.State);
      }
    }
    // 【ログ記録追加】
    public bool AddMeasLogData(string strLog) {

      lock (this) {
        // At MAX_LOGCOUNT entries the oldest line is dropped first, keeping the cache at its cap.
        if (m_LoggingWork.Count >= MAX_LOGCOUNT) m_LoggingWork.RemoveAt(0);
        m_LoggingWork.Add(strLog);

        // 更新状況の通知
        if (m_ChangeLogDataHdr != null && m_frmParent != null) m_frmParent.BeginInvoke(m_ChangeLogDataHdr, EnumDataLogNoticeID.Update);

        // With saving on, the line is queued and written at once by OnOutpLogFile while this lock
        // is still held.
        if (m_OutpLogHdr != null && LogSaveEnable) {
          m_LoggingFile.Add(strLog);
          m_OutpLogHdr();
        }
      }

      return true;
    }
    // 【ヘッダーファイル生成】
    public void MakeLogFileHeader(ref string strHeader) {
      int offs;
      string strTmp;

      strHeader = "Time";
      // Columns follow EnumMeasData order and include only the items GetMeasDataEnable allows for
      // the current mode and measurement type.
      foreach (DataCommon.EnumMeasData mes in Enum.GetValues(typeof(DataCommon.EnumMeasData))) {
        if (GetMeasDataEnable(mes)) {
          if ((int)(mes) < (int)DataCommon.EnumMeasData.HC01_10) {
            strTmp = "," + DataCommon.EnumTextMgr.GetDispText(mes);
          } else {
            // Each harmonic item expands to HC_COUNT columns, using its display text as a format
            // string for the order number. HC11_20 gives offs 1 and orders 11 to 20; HCP items
            // count from HCP01_10 the same way.
            if ((int)mes < (int)DataCommon.EnumMeasData.HCP01_10) offs = (int)mes - (int)DataCommon.EnumMeasData.HC01_10;
            else offs = (int)mes - ((int)DataCommon.EnumMeasData.HCP01_10);
            strTmp = "";
            for (int c = 1; c <= DataRemote.DataRemoteMgr.HC_COUNT; c++) strTmp = strTmp + ',' + string.Format(DataCommon.EnumTextMgr.GetDispText(mes), offs * DataRemote.DataRemoteMgr.HC_COUNT + c);
          }

          strHeader += strTmp;
        }
      }

    }

    // 【ログデータの放棄】
    public void ClearLogData() {
      lock (this) {
        // Only the display cache and the file path are cleared; queued file rows and the row count
        // stay. The empty path makes the next write start a new file.
        m_LoggingWork.Clear();
        m_strLogFile = "";

        // クリア状況の通知
        if (m_ChangeLogDataHdr != null && m_frmParent != null) m_frmParent.BeginInvoke(m_ChangeLogDataHdr, EnumDataLogNoticeID.Init);
      }
    }

    // 【データログ出力処理】
    protected void OnOutpLogFile() {
      List<string> list = new List<string>();
      string[] strCol;
      string strLogSrc;

      // The queue is copied and emptied under the lock; the writing below runs with whatever lock
      // the caller holds.
      lock (this) {
        foreach (string val in m_LoggingFile) list.Add(val);
        m_LoggingFile.Clear();
      }
      if (list.Count <= 0) return;

      // A new file starts when none is open or the current one has reached MAX_LOGCOUNT rows.
      if (m_strLogFile == "" || m_nLogOutpCnt >= MAX_LOGCOUNT) {
        strCol = list[0].Split(new char[] { ',' });
        // The file name is the first column of the first queued line, with '/' removed and spaces
        // and ':' turned into '_'. For example, "a/b c:d" gives ab_c_d.txt in LogSaveDir.
        strLogSrc = strCol[0].Replace("/", "");
        strLogSrc = strLogSrc.Replace(' ', '_');
        strLogSrc = strLogSrc.Replace(':', '_');
        m_strLogFile = string.Format("{0}\\{1}.txt", LogSaveDir, strLogSrc);
        m_nLogOutpCnt = 0;

        strLogSrc = "";
        MakeLogFileHeader(ref strLogSrc);

        try {
          // FileMode.Create overwrites a file of the same name, and the header is written alone
          // before any rows.
          using (FileStream fileobj = new FileStream(m_strLogFile, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite))
          using (StreamWriter sw = new StreamWriter(fileobj)) {
            sw.Write(strLogSrc + "\r\n");
            sw.Close();
            fileobj.Close();
          }
        } catch (Exception) {
          // If the header cannot be written, the queued rows are dropped; the path is cleared so
          // the next call tries to start a new file again.
          m_strLogFile = "";
          return;
        }
      }

      // If the file no longer exists, the copied rows are dropped, and the path stays set.
      if (!File.Exists(m_strLogFile)) return;

      try {
        // Write errors are caught and ignored, and any rows not yet written are lost.
        using (FileStream fileobj = new FileStream(m_strLogFile, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite))
        using (StreamWriter sw = new StreamWriter(fileobj)) {
          foreach (string str in list) {
            sw.Write(string.Format("{0}\r\n", str));
            // Counts each row written, which drives the rollover check above.
            m_nLogOutpCnt++;
          }
          sw.Close();
          fileobj.Close();
        }
      } catch (Exception) {
      }
    }

    // 【データログ保存有無】
    public bool LogSaveEnable {
      get {
        bool enable;
        // Stored inside m_Setting, so loading or importing a setting replaces it along with
        // everything else.
        lock (this) { enable = m_Setting.logging.SaveFile; }
        return enable;
      }
      set {
        lock (this) { m_Setting.logging.SaveFile = value; }
      }
    }

    // 【データログインターバル】
    public int LogSaveInterval {
      get {
        int val;
        lock (this) { val = m_Setting.logging.Interval; }
        return val;
      }
      set {
        lock (this) { m_Setting.logging.Interval = value; }
      }
    }

    // 【データログ保存ディレクトリ】
    public string LogSaveDir {
      get {
        string dir;
        lock (this) { dir = m_Setting.logging.SaveDir; }
        return dir;
      }
      set {
        lock (this) { m_Setting.logging.SaveDir = value; }
      }
    }

    #endregion

    #endregion

    #region プライベート定義

    //------------------------------
    // 定義
    //------------------------------
    /// プライベート

    #region データチェック

    // 【共通データのデータID存在チェック】
    private bool CheckSettingCommonID(ref EnumCommonDataID id) {
      // Accepts every id unchanged.
      return true;
    }
    // 【相電圧データのデータID存在チェック】
    private bool CheckSettingAreaID(ref EnumAreaDataID id) {
      // Resolves volt against the live waveform.
      return CheckSettingAreaID(ref id, m_Setting.cmn.wave_type);
    }
    /// <summary>
    /// Rewrites the caller's id in place; volt_vrms, volt_vpp and offset pass through unchanged.
    /// </summary>
    private bool CheckSettingAreaID(ref EnumAreaDataID id, DataCommon.EnumWaveType wave) {
      // 相電圧単位
      if (id == EnumAreaDataID.volt) {
        // volt stands for whichever unit the given waveform uses.
        if (IsPhaseVoltUnitVrms(wave)) id = EnumAreaDataID.volt_vrms;
        else                       id = EnumAreaDataID.volt_vpp;
      }

      return true;
    }
    #endregion

    // 追加（デリゲート）
    #region デリゲート

    // 【リモートデータ更新通知】
    private void ChangeRmtDataNotice(EnumDataRmtNoticeID id) {
      if (m_frmParent == null || m_ChangeRmtDataHdr == null) return;
      // BeginInvoke queues the handler on the form's UI thread and returns at once, so handlers
      // run after the caller releases the lock; the form's window handle must already exist.
      m_frmParent.BeginInvoke(m_ChangeRmtDataHdr, new Object[] { id });
    }

    #endregion

    #endregion
  }

  #endregion
}
