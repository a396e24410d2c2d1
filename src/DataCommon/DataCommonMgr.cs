/*
 * Holds the shared settings, lookup table and live instrument status for a Windows Forms
 * application, along with thin logging wrappers. Initialize must run first: it stores the parent
 * form, starts logging and loads the settings XML from the startup folder. Exit saves the settings
 * back and stops logging. The per-model communication table is loaded separately through
 * LoadTableFile. Status setters lock on the instance and act only when the value changes; on a
 * change they queue m_ChangeDataHdr on the parent form's thread with a notice ID naming what
 * changed. The arb set command is built by CreateArbSetCommand and later copied out by
 * GetArbSetCommand.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Xml.Serialization;
using Utility;
using Logging;
using System.IO;

namespace DataCommon
{
    public class DataCommonMgr
    {
        //--- 定数定義
        private const string CMN_SETTING_FILE = @"\DataCmnSetting.xml";

        //--- クラス宣言
        protected LogMgr m_Logging = new LogMgr();

        //--- メンバ変数宣言
        protected tagDataSetting m_Setting = new tagDataSetting();
        /// <summary>
        /// Supplies the per-model communication entries, command templates and status texts; stays
        /// at its default until LoadTableFile succeeds.
        /// </summary>
        protected tagDataTable m_Table = new tagDataTable();
        protected EnumControlType m_ControlType;
        /// <summary>
        /// Address written into both the arb set and arb clear commands; starts at 1.
        /// </summary>
        protected int m_nArbAdrr = 1;
        /// <summary>
        /// Buffer rebuilt by CreateArbSetCommand and copied out by GetArbSetCommand; empty until
        /// the first build.
        /// </summary>
        protected List<byte> m_ArbSendData = new List<byte>();
        /// <summary>
        /// Warning and operation bitfields; both are forced to 0 when ComState becomes Offline.
        /// </summary>
        protected uint m_dwWarnStatus;
        protected uint m_dwOpeStatus;
        protected EnumRunStatus m_enumRunState = EnumRunStatus.Edit;
        protected bool m_bOutpState;
        protected bool m_bLoggging;
        protected EnumComState m_ComState;
        Form m_frmParent;
        /// <summary>
        /// Used to turn the formatted arb set command text into bytes; .NET's ASCII encoder
        /// replaces any non-ASCII character with '?'.
        /// </summary>
        private Encoding m_Enc = Encoding.ASCII;

        /// <summary>
        /// When null, no change notices are sent; otherwise it receives one EnumDataCmnNoticeID
        /// argument naming the item that changed.
        /// </summary>
        public ChangeCmnDataHdr m_ChangeDataHdr;

        public DataCommonMgr()
        {
        }

        /// <summary>
        /// Settings are loaded only after logging starts, and the load result is ignored, so a
        /// missing or invalid file silently leaves the defaults in place.
        /// </summary>
        public void Initialize(Form frm)
        {
            //--- 親画面インスタンスを保管
            m_frmParent = frm;

            m_Logging.InitMgr();

            LoadSettingFile(Application.StartupPath + CMN_SETTING_FILE);
        }

        /// <summary>
        /// Settings are saved before logging stops; a failed save is not reported.
        /// </summary>
        public void Exit()
        {
            //--- プロパティファイルを保存(更新)する
            SaveSettingFile(Application.StartupPath + CMN_SETTING_FILE);

            m_Logging.ExitMgr();
        }

        /// <summary>
        /// Does nothing if Initialize was never called.
        /// </summary>
        public void ApplicatinEnd()
        {
            if (m_frmParent != null)
            {
                m_frmParent.Close();
            }
        }

        public Form MainFrame
        {
            get { return m_frmParent; }
        }

        public void AddLogOpeEvent(string format, params object[] args)
        {
            AddLogMsg(EnumLogType.Ope, format, args);
        }

        public void AddLogCommEvent(string format, params object[] args)
        {
            AddLogMsg(EnumLogType.Comm, format, args);
        }

        public void AddLogAplEvent(string format, params object[] args)
        {
            AddLogMsg(EnumLogType.Application, format, args);
        }

        /// <summary>
        /// All three public log wrappers meet here; the lock on m_Logging serializes writers. If
        /// string.Format throws, for example format "{1}" with only one argument, the raw format
        /// and the exception message are logged as an Application entry instead.
        /// </summary>
        private void AddLogMsg(EnumLogType logtype, string format, params object[] args)
        {
            lock (m_Logging)
            {
                try
                {
                    m_Logging.AddLogMsg(logtype, string.Format(format, args));
                }
                catch (Exception ex)
                {
                    m_Logging.AddLogMsg(EnumLogType.Application, string.Format("AddLogMsg(...) Error! format={0}(Err={1})", format, ex.Message));
                }
            }
        }

        /// <summary>
        /// Returns false and keeps the current settings when the XML loader returns null or the
        /// loaded object fails CheckValidate.
        /// </summary>
        public bool LoadSettingFile(string strFilePath)
        {
            // XMLファイルから読込する
            tagDataSetting ds = (tagDataSetting)Tool.LoadXmlEx(strFilePath, typeof(tagDataSetting));
            if (ds == null)
            {
                return false;
            }

            if (!ds.CheckValidate())
            {
                return false;
            }

            m_Setting = ds;

            return true;
        }
        /// <summary>
        /// Writes the current m_Setting and returns false when Tool.SaveXmlEx reports failure.
        /// </summary>
        public bool SaveSettingFile(string strFilePath)
        {
            if (!Tool.SaveXmlEx(strFilePath, m_Setting, 4))
            {
                // エラー時の処理
                return false;
            }

            return true;
        }

        /// <summary>
        /// Any exception from File.Delete becomes false; File.Delete does not throw for a missing
        /// file, so that case returns true.
        /// </summary>
        public bool DeleteSettingFile(string strFilePath)
        {
            try
            {
                File.Delete(strFilePath);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same pattern as LoadSettingFile: m_Table is replaced only by a loaded object that passes
        /// CheckValidate.
        /// </summary>
        public bool LoadTableFile(string strFilePath)
        {
            // XMLファイルから読込する
            tagDataTable tb = (tagDataTable)Tool.LoadXmlEx(strFilePath, typeof(tagDataTable));
            if (tb == null)
            {
                return false;
            }

            if (!tb.CheckValidate())
            {
                return false;
            }
            m_Table = tb;

            return true;
        }
        public bool SaveTableFile(string strFilePath)
        {
            if (!Tool.SaveXmlEx(strFilePath, m_Table, 4))
            {
                // エラー時の処理
                return false;
            }

            return true;
        }

        public bool DeleteTableFile(string strFilePath)
        {
            try
            {
                File.Delete(strFilePath);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads under the same instance lock that SetCommInfo writes under, so it never sees a
        /// half-applied change.
        /// </summary>
        public EnumModel Model
        {
            get
            {
                EnumModel ret;
                lock (this)
                {
                    ret = m_Setting.model;
                }
                return ret;
            }
        }
        public EnumRemoteCtrlIF RemoteCtrlIF
        {
            get
            {
                EnumRemoteCtrlIF ret;
                lock (this)
                {
                    ret = m_Setting.remoteif;
                }
                return ret;
            }
        }

        /// <summary>
        /// Sends no notice when both values already match. Otherwise it updates both and queues a
        /// SysSetting notice; the change reaches the file only when Exit or SaveSettingFile runs.
        /// </summary>
        public void SetCommInfo(EnumModel model, EnumRemoteCtrlIF rmtif)
        {
            lock (this)
            {
                if (model == m_Setting.model && rmtif == m_Setting.remoteif) return;

                m_Setting.model = model;
                m_Setting.remoteif = rmtif;

                // BeginInvoke returns without waiting, so the handler runs later on the form's
                // thread, after this lock is released.
                if (m_ChangeDataHdr != null) m_frmParent.BeginInvoke(m_ChangeDataHdr, new object[] { EnumDataCmnNoticeID.SysSetting });
            }
        }

        /// <summary>
        /// Leaves ci untouched when the selected model has no table entry or the selected interface
        /// is not among the entry's interface flags. Otherwise ci gets the entry with rmtif
        /// narrowed to the selected interface. For example, an entry that allows two interfaces,
        /// with one of them selected, gives a nonzero AND, and ci.rmtif becomes that single flag.
        /// </summary>
        public void GetComInfo(ref CommInfo ci)
        {
            lock (this)
            {
                if (!m_Table.ModelList.ContainsKey(m_Setting.model)) return;
                if ((m_Table.ModelList[m_Setting.model].rmtif & m_Setting.remoteif) == 0) return;

                ci = m_Table.ModelList[m_Setting.model];
                ci.rmtif = m_Setting.remoteif;
            }
        }

        /// <summary>
        /// Returns the model's supported interface flags; an unknown model falls back to
        /// VISA_USBTMC.
        /// </summary>
        public EnumRemoteCtrlIF GetComTypeList(EnumModel model)
        {
            lock (this)
            {
                if (!m_Table.ModelList.ContainsKey(model)) return EnumRemoteCtrlIF.VISA_USBTMC;

                return m_Table.ModelList[model].rmtif;
            }
        }
        /// <summary>
        /// Out-of-range command types return an empty string instead of throwing; unlike most
        /// members, this read takes no lock.
        /// </summary>
        public string GetCommonCmd(EnumCmnCmdType type)
        {
            if ((int)type < 0 || (int)type >= m_Table.CmnCmd.Length) return "";
            return m_Table.CmnCmd[(int)type];
        }

        public int ArbAddress
        {
            get
            {
                int ret;
                lock (this)
                {
                    ret = m_nArbAdrr;
                }
                return ret;
            }
            set
            {
                lock (this)
                {
                    m_nArbAdrr = value;
                }
            }
        }

        /// <summary>
        /// The ArbSet template is a format string whose placeholder receives the address. Its ASCII
        /// bytes come first, then the raw arb data, and together they replace any earlier buffer
        /// contents.
        /// </summary>
        public void CreateArbSetCommand(byte[] byArbData)
        {
            lock (this)
            {
                string strSend = string.Format(m_Table.CmnCmd[(int)EnumCmnCmdType.ArbSet], m_nArbAdrr);
                byte[] byCmd = m_Enc.GetBytes(strSend);

                m_ArbSendData.Clear();
                for (int i = 0; i < byCmd.Length; i++)
                {
                    m_ArbSendData.Add(byCmd[i]);
                }
                for (int i = 0; i < byArbData.Length; i++)
                {
                    m_ArbSendData.Add(byArbData[i]);
                }
            }

        }
        /// <summary>
        /// Returns a copy, so later rebuilds do not change an array already handed out; when
        /// nothing has been built yet, it returns false with null.
        /// </summary>
        public bool GetArbSetCommand(out byte[] byData)
        {
            bool ret;
            lock (this)
            {
                if (m_ArbSendData.Count <= 0)
                {
                    byData = null;
                    ret = false;
                }
                else
                {
                    byData = new byte[m_ArbSendData.Count];
                    for (int i = 0; i < m_ArbSendData.Count; i++)
                    {
                        byData[i] = m_ArbSendData[i];
                    }
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Unlike the set command, the address is appended after the template text; with address 3
        /// the result is the ArbClear text followed by "3".
        /// </summary>
        public string GetArbClearCommand()
        {
            string ret;
            lock (this)
            {
                string strSend = string.Format("{0}{1}", m_Table.CmnCmd[(int)EnumCmnCmdType.ArbClear], m_nArbAdrr);
                ret = strSend;
            }

            return ret;
        }


        /// <summary>
        /// Setting an equal value sends no notice; a change queues a CtrlType notice.
        /// </summary>
        public EnumControlType ControlType
        {
            get
            {
                EnumControlType ret;
                lock (this)
                {
                    ret = m_ControlType;
                }
                return ret;
            }
            set
            {
                lock (this)
                {
                    if (m_ControlType != value)
                    {
                        m_ControlType = value;
                        if (m_ChangeDataHdr != null) m_frmParent.BeginInvoke(m_ChangeDataHdr, new object[] { EnumDataCmnNoticeID.CtrlType });
                    }
                }
            }
        }

        /// <summary>
        /// The list is cleared first and filled again; a control type other than Remote or Sequence
        /// leaves it empty.
        /// </summary>
        public void GetModeList(EnumControlType control, ref List<EnumMode> list)
        {
            list.Clear();
            if (control == EnumControlType.Remote)
            {
                // Remote mode offers every mode value in enum order, while sequence mode only
                // offers the internal-source modes AC_INT and ACDC_INT.
                foreach (EnumMode item in Enum.GetValues(typeof(EnumMode)))
                {
                    list.Add(item);
                }
            }
            else if (control == EnumControlType.Sequence)
            {
                list.Add(EnumMode.AC_INT);
                list.Add(EnumMode.ACDC_INT);
            }
        }

        /// <summary>
        /// Bit set in which each warning occupies one bit; a change queues a WarnState notice.
        /// </summary>
        public uint WarnStatus
        {
            get
            {
                uint ret;
                lock (this)
                {
                    ret = m_dwWarnStatus;
                }
                return ret;
            }
            set
            {
                lock (this)
                {
                    if (m_dwWarnStatus != value)
                    {
                        m_dwWarnStatus = value;
                        if (m_ChangeDataHdr != null) m_frmParent.BeginInvoke(m_ChangeDataHdr, new object[] { EnumDataCmnNoticeID.WarnState });
                    }
                }
            }
        }

        /// <summary>
        /// Operation bit set tested through IsOpeStatus; a change queues an OpeState notice.
        /// </summary>
        public uint OpeStatus
        {
            get
            {
                uint ret;
                lock (this)
                {
                    ret = m_dwOpeStatus;
                }
                return ret;
            }
            set
            {
                lock (this)
                {
                    if (m_dwOpeStatus != value)
                    {
                        m_dwOpeStatus = value;
                        if (m_ChangeDataHdr != null) m_frmParent.BeginInvoke(m_ChangeDataHdr, new object[] { EnumDataCmnNoticeID.OpeState });
                    }
                }
            }
        }
        /// <summary>
        /// Starts as Edit, the state in which GetOperationEnable refuses Start.
        /// </summary>
        public EnumRunStatus RunStatus
        {
            get
            {
                EnumRunStatus ret;
                lock (this)
                {
                    ret = m_enumRunState;
                }
                return ret;
            }
            set
            {
                lock (this)
                {
                    if (m_enumRunState != value)
                    {
                        m_enumRunState = value;
                        if (m_ChangeDataHdr != null) m_frmParent.BeginInvoke(m_ChangeDataHdr, new object[] { EnumDataCmnNoticeID.RunState });
                    }
                }
            }
        }


        /// <summary>
        /// Output on/off flag; Start is refused in sequence mode while it is false.
        /// </summary>
        public bool OutpState
        {
            get
            {
                bool ret;
                lock (this)
                {
                    ret = m_bOutpState;
                }
                return ret;
            }
            set
            {
                lock (this)
                {
                    if (m_bOutpState != value)
                    {
                        m_bOutpState = value;
                        if (m_ChangeDataHdr != null) m_frmParent.BeginInvoke(m_ChangeDataHdr, new object[] { EnumDataCmnNoticeID.OutpState });
                    }
                }
            }
        }

        public bool LoggingState
        {
            get
            {
                bool ret;
                lock (this)
                {
                    ret = m_bLoggging;
                }
                return ret;
            }
            set
            {
                lock (this)
                {
                    if (m_bLoggging != value)
                    {
                        m_bLoggging = value;
                        if (m_ChangeDataHdr != null) m_frmParent.BeginInvoke(m_ChangeDataHdr, new object[] { EnumDataCmnNoticeID.LoggingState });
                    }
                }
            }
        }

        public EnumComState ComState
        {
            get
            {
                EnumComState ret;
                lock (this)
                {
                    ret = m_ComState;
                }
                return ret;
            }
            set
            {
                lock (this)
                {
                    if (m_ComState != value)
                    {
                        m_ComState = value;
                        // Going Offline resets the other status fields directly, bypassing their
                        // setters, so only the ComState notice is sent; a handler must re-read
                        // every status value when it gets it.
                        if (m_ComState == EnumComState.Offline)
                        {
                            m_dwWarnStatus = (uint)0;
                            m_dwOpeStatus = (uint)0;
                            m_enumRunState = EnumRunStatus.Edit;
                            m_bOutpState = false;
                            m_bLoggging = false;
                        }
                        if (m_ChangeDataHdr != null) m_frmParent.BeginInvoke(m_ChangeDataHdr, new object[] { EnumDataCmnNoticeID.ComState });
                    }
                }
            }
        }

        /// <summary>
        /// Bits 0 to 15 index StatusText; any higher bit returns an empty string.
        /// </summary>
        public string GetCtrlStatusTxt(byte bit)
        {
            string ret;
            lock (this)
            {
                if (bit > 15)
                {
                    ret = "";
                }
                else
                {
                    ret = m_Table.StatusText[bit];
                }
            }
            return ret;
        }
        /// <summary>
        /// Tests one bit; bit 3, for example, checks mask 0x8. Bits above 15 report false.
        /// </summary>
        public bool IsWarnStatus(byte bit)
        {
            bool ret;
            lock (this)
            {
                if (bit > 15)
                {
                    ret = false;
                }
                else if ((m_dwWarnStatus & ((uint)1 << bit)) == 0)
                {
                    ret = false;
                }
                else
                {
                    ret = true;
                }
            }
            return ret;
        }
        /// <summary>
        /// Mask 255 covers bits 0 to 7, so only those warnings count as clearable; a warning in
        /// bits 8 to 15 alone returns false.
        /// </summary>
        public bool IsClearEnableWarning()
        {
            ushort warnMask = 255;
            lock (this)
            {
                if ((m_dwWarnStatus & warnMask) != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when any of the given bits is set, so passing OR-ed flags means "either", as
        /// GetOperationEnable does with Seq_Run and Seq_Hold.
        /// </summary>
        public bool IsOpeStatus(EnumOpeStatusBit status)
        {
            bool ret;
            lock (this)
            {
                if ((m_dwOpeStatus & (uint)status) == 0)
                {
                    ret = false;
                }
                else
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Decides whether the given operation is allowed for the control type. Remote mode only
        /// allows Output; every unlisted combination falls through to false.
        /// </summary>
        public bool GetOperationEnable(EnumControlType ctrlType, EnumOperationType OpeType)
        {
            // In remote control every operation except Output is refused; each refused case
            // returns false explicitly.
            if (ctrlType == EnumControlType.Remote)
            {
                if (OpeType == EnumOperationType.Mode)
                {
                    return false;
                }
                else if (OpeType == EnumOperationType.Output)
                {
                    return true;
                }
                else if (OpeType == EnumOperationType.Start)
                {
                    return false;
                }
                else if (OpeType == EnumOperationType.Stop)
                {
                    return false;
                }
                else if (OpeType == EnumOperationType.Hold)
                {
                    return false;
                }
                else if (OpeType == EnumOperationType.branch0)
                {
                    return false;
                }
                else if (OpeType == EnumOperationType.branch1)
                {
                    return false;
                }
            }
            else if (ctrlType == EnumControlType.Sequence)
            {
                // Mode changes in sequence control depend only on the run and hold bits.
                if (OpeType == EnumOperationType.Mode)
                {
                    // 全て実行中の場合は設定不可
                    if (IsOpeStatus(EnumOpeStatusBit.Seq_Run | EnumOpeStatusBit.Seq_Hold))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (OpeType == EnumOperationType.Output)
                {
                    // In sequence control, Output is always allowed, whatever the run state.
                    return true;
                }
                else if (OpeType == EnumOperationType.Start)
                {
                    // 編集中・出力OFF・実行中の場合は実行不可
                    if (RunStatus == EnumRunStatus.Edit || OutpState == false || IsOpeStatus(EnumOpeStatusBit.Seq_Run))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (OpeType == EnumOperationType.Stop)
                {
                    // 停止中の場合はアプローチ不可
                    if (IsOpeStatus(EnumOpeStatusBit.Seq_Run | EnumOpeStatusBit.Seq_Hold))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (OpeType == EnumOperationType.Hold)
                {
                    // 実行中以外はアプローチ不可
                    if (IsOpeStatus(EnumOpeStatusBit.Seq_Run))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (OpeType == EnumOperationType.branch0)
                {
                    // 実行中以外はアプローチ不可
                    if (IsOpeStatus(EnumOpeStatusBit.Seq_Run))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (OpeType == EnumOperationType.branch1)
                {
                    // 実行中以外はアプローチ不可
                    if (IsOpeStatus(EnumOpeStatusBit.Seq_Run))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Relies on enum order: Squ and every wave type declared at or after Arb1 count as Vrms.
        /// </summary>
        public bool IsVoltUnitVrms(EnumWaveType wave)
        {
            if (wave >= EnumWaveType.Arb1 || wave == EnumWaveType.Squ)
            {
                return true;
            }
            return false;
        }


    }
}
