/*
 * Defines a communication interface and its USBTMC implementation over NI-VISA. RCCommBase gives
 * int status codes and virtual operations whose base bodies do no I/O and report GP_NORMAL, with
 * empty strings or a zero status byte. RCCommUSBTMC overrides them around one UsbSession. Init
 * finds instruments matching a vendor and product ID, chooses a serial number and opens the
 * session. Every other operation needs that session, returns GP_ERROR without one, and stores a
 * caught exception's message for LastErrMsg. End closes the session and clears the field, and Init
 * runs it before reopening, as does the finalizer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VisaNS;

namespace RCComm
{
    /// <summary>
    /// Callers compare results with these constants, and both classes return only GP_NORMAL or
    /// GP_ERROR. LastErrMsg changes only on some failures, so after a success it may still hold an
    /// older message.
    /// </summary>
    public class RCCommBase
    {
        #region 【メンバー定数】
        /// <summary>
        /// 正常
        /// </summary>
        public const int GP_NORMAL = 0;
        /// <summary>
        /// タイムアウト
        /// </summary>
        public const int GP_TM_OUT = 1;
        /// <summary>
        /// エラー
        /// </summary>
        public const int GP_ERROR = 2;
        /// <summary>
        /// インターフェースが見つからない
        /// </summary>
        public const int GP_BRDNONE = 4;
        /// <summary>
        /// エラーチェック
        /// </summary>
        public const int GP_ERRCHECK = 8;
        #endregion
        #region 【メンバー変数】
        /// <summary>
        /// 直前に使用したメッセージ
        /// </summary>
        protected string m_strLastErrMsg = "";
        /// <summary>
        /// 直前に使用したメッセージ;
        /// </summary>
        public string LastErrMsg { get { return this.m_strLastErrMsg; } }
        #endregion
        #region 【コンストラクタ】
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RCCommBase()
        {
            //代行通信における通信デバイスの初期化処理を記述する
        }

        //通信処理

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="strInitInfo">初期化情報</param>
        /// <returns></returns>
        public virtual int Init(string strInitInfo)
        {
            //代行通信における通信デバイスの初期化処理を記述する
            return RCCommBase.GP_NORMAL;
        }
        /// <summary>
        /// 終了処理
        /// </summary>
        public virtual void End()
        {
            //代行通信における通信の終了処理を記述する
        }
        /// <summary>
        /// デバイス初期化処理
        /// </summary>
        /// <returns></returns>
        public virtual int Clear()
        {
            //代行通信に通信デバイスに対する初期化処理を記述する
            return RCCommBase.GP_NORMAL;
        }
        /// <summary>
        /// データ送信処理
        /// </summary>
        /// <param name="strSendData">コマンド文字列</param>
        /// <returns></returns>
        public virtual int SendStr(string strSendData)
        {
            //代行通信における文字列の送信処理を記述する
            return RCCommBase.GP_NORMAL;
        }
        /// <summary>
        /// データ受信処理
        /// </summary>
        /// <param name="strRecvData">応答文字列</param>
        /// <returns></returns>
        public virtual int ReceiveStr(out string strRecvData)
        {
            // The out parameter must be assigned on every path, so the base version returns an
            // empty string.
            strRecvData = "";
            //代行通信における文字列の受信処理を記述する
            return RCCommBase.GP_NORMAL;
        }
        /// <summary>
        /// データ送信処理
        /// </summary>
        /// <param name="byData">送信データ</param>
        /// <returns></returns>
        public virtual int SendBinData(ref byte[] byData)
        {
            //代行通信におけるバイナリデータの送信処理を記述する
            return RCCommBase.GP_NORMAL;
        }
        /// <summary>
        /// クエリ送信処理
        /// </summary>
        /// <param name="strSendData">コマンド文字列</param>
        /// <param name="strRecvData">応答文字列</param>
        /// <returns></returns>
        public virtual int QueryStr(string strSendData, out string strRecvData)
        {
            strRecvData = "";
            //代行通信における文字列の送受信処理を記述する
            return RCCommBase.GP_NORMAL;
        }
        /// <summary>
        /// ステータスバイトリード
        /// </summary>
        /// <param name="status">重畳制御ステータスバイト</param>
        /// <returns></returns>
        public virtual int ReadStatusByte(ref byte status)
        {
            status = 0;
            //代行通信におけるステータスバイトの読み出し処理を記述する
            return RCCommBase.GP_NORMAL;
        }

        #endregion
    }

    /// <summary>
    /// USBTMC形式通信
    /// </summary>
    class RCCommUSBTMC : RCCommBase
    {
        #region 【メンバー定数】
        /// <summary>
        /// 既定のオープンタイムアウト
        /// </summary>
        protected const int DEF_OPENTIMEOUT = 3000;
        /// <summary>
        /// リードバッファ最大長
        /// </summary>
        protected const int RECVSTR_MAXLEN = 1024;

        /// <summary>
        /// デバイス検索文字列
        /// </summary>
        protected const string DEVICE_SERCH_KEY = @"USB[0-9]?*INSTR";
        /// <summary>
        /// Splitting on "::" breaks a VISA resource name such as "USB0::AAAA::BBBB::S1::INSTR" into
        /// header, vendor ID, product ID, serial and class.
        /// </summary>
        protected static string[] DEVICE_NAME_SEPS = { @"::" };

        /// <summary>
        /// デバイス名頭部
        /// </summary>
        protected const string DEVNAME_RESHDR = @"USB0";

        /// <summary>
        /// デバイス名末尾
        /// </summary>
        protected const string DEVNAME_RESCLASS = @"INSTR";
        #endregion
        #region 【メンバー変数】
        /// <summary>
        /// セッションハンドル
        /// </summary>
        private UsbSession m_Session = null;

        /// <summary>
        /// 通信タイムアウト値
        /// </summary>
        private int m_nTimeout = 5000;
        /// <summary>
        /// 終了文字
        /// </summary>
        private byte m_cTermChar = (byte)'\n';
        #endregion

        #region 【コンストラクタ】
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RCCommUSBTMC()
        {
        }
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~RCCommUSBTMC()
        {
            // The finalizer runs End, so a session still open when the object is collected is
            // closed then.
            this.End();
        }
        /// <summary>
        /// 通信可能デバイス一覧取得
        /// </summary>
        /// <param name="vid">VENDER ID</param>
        /// <param name="pid">PRODUCT ID</param>
        /// <param name="res_list">List(シリアル番号)</param>
        public static bool GetCommResList(string vid, string pid, ref System.Collections.Generic.List<string> res_list)
        {
            if (res_list == null)
                return false;
            // The list is emptied first, so entries from an earlier call never remain, even when
            // this call returns false.
            res_list.Clear();
            try
            {
                // Searches the local VISA resource manager with DEVICE_SERCH_KEY; any exception
                // from the search or from parsing a name ends the method with false.
                string[] findResList =
                    ResourceManager.GetLocalManager().FindResources(RCCommUSBTMC.DEVICE_SERCH_KEY);
                HardwareInterfaceType hifType;
                short nIfaceNo = (-1);
                for (int i = 0; i < findResList.Length; ++i)
                {
                    ResourceManager.GetLocalManager().ParseResource(findResList[i],
                        out hifType, out nIfaceNo);
                    if ((int)hifType != (int)HardwareInterfaceType.Usb)
                        continue;

                    string[] sepItems =
                        findResList[i].Split(RCCommUSBTMC.DEVICE_NAME_SEPS, StringSplitOptions.None);
                    // For "USB0::AAAA::BBBB::S1::INSTR" the split gives five items and "S1" is the
                    // serial; names with any other item count are skipped.
                    if (sepItems.Length != 5)   //"USB"+"VID"+"PID"+"Serial"+"CLASS"
                        continue;
                    // Only interface board 0 is accepted, so a device listed under USB1 is skipped
                    // even though the search pattern may match it.
                    if (sepItems[0] != RCCommUSBTMC.DEVNAME_RESHDR)
                        continue;
                    // VID and PID are compared as exact, case-sensitive strings, so they must be
                    // written exactly as they appear in the resource name.
                    if (sepItems[1] != vid)
                        continue;
                    if (sepItems[2] != pid)
                        continue;
                    if (sepItems[4] != RCCommUSBTMC.DEVNAME_RESCLASS)
                        continue;

                    // Only the serial is kept, in the order the resource manager returned the
                    // names.
                    res_list.Add(sepItems[3]);
                }
            }
            catch (Exception)
            {
                return false;
            }
            // Returns false when nothing matched, even without an exception.
            if (res_list.Count <= 0)    //無し
                return false;
            return true;
        }
        #endregion

        #region 【メンバー関数】
        //通信処理
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="strInitInfo">初期化情報（VID,PID,SERIAL）</param>
        /// <returns></returns>
        public override int Init(string strInitInfo)
        {
            // The base call does no I/O and its result is ignored.
            base.Init(strInitInfo);

            int rc = RCCommUSBTMC.GP_NORMAL;

            // Closing any session from an earlier Init lets Init be called again. If this attempt
            // then fails before Open, the object has no session and the other operations return
            // GP_ERROR.
            this.End(); //再初期化対応

            try
            {
                // Expected form is "VID,PID" or "VID,PID,SERIAL". Fields beyond the third are not
                // read. A null strInitInfo throws here and ends as GP_ERROR.
                string[] sepInitInfos =
                    strInitInfo.Split(new char[] { ',' });
                // For example "AAAA" gives one field and ends with "Parameter Error (AAAA)".
                if ((sepInitInfos == null) || (sepInitInfos.Length < 2))
                {
                    this.m_strLastErrMsg =
                        string.Format("Parameter Error ({0})", strInitInfo);
                    return rc = RCCommUSBTMC.GP_ERROR;
                }
                System.Collections.Generic.List<string> res_list = new List<string>();
                // If no matching device exists, GP_ERROR is returned and m_strLastErrMsg is left
                // as it was.
                if (!GetCommResList(sepInitInfos[0], sepInitInfos[1], ref res_list))
                    return rc = RCCommUSBTMC.GP_ERROR;
                if (res_list.Count <= 0)
                    return rc = RCCommUSBTMC.GP_ERROR;
                string strSerial = res_list[0] /*Serial指定が無い場合は先頭検知デバイスを採用*/;
                // An empty third field counts as absent: "AAAA,BBBB," opens the first serial
                // found.
                if ((sepInitInfos.Length >= 3) && (sepInitInfos[2] != ""))
                {
                    // A given serial must match a found serial exactly, otherwise "Device Not
                    // Found" is reported.
                    if (!res_list.Contains(sepInitInfos[2]))
                    {
                        this.m_strLastErrMsg =
                            string.Format("Device Not Found ({0})", strInitInfo);
                        return rc = RCCommUSBTMC.GP_ERROR;
                    }
                    strSerial = sepInitInfos[2];
                }
                // The name is rebuilt with the USB0 header and the given serial, or the first
                // serial found when none is given, giving "USB0::vid::pid::serial::INSTR".
                string resStr =
                    string.Format("USB0::{0}::{1}::{2}::INSTR",
                        sepInitInfos[0], sepInitInfos[1],
                        strSerial);
                // Opens with a 3000 ms open timeout. The "as" cast yields null if the session is
                // not a UsbSession, and the next line then throws, which the catch turns into
                // GP_ERROR.
                this.m_Session =
                    ResourceManager.GetLocalManager().Open(resStr,
                        AccessModes.None, RCCommUSBTMC.DEF_OPENTIMEOUT) as UsbSession;
                // Asserts Remote Enable so the instrument takes remote control. It then clears the
                // device twice, waiting 10 ms after the first clear and 3 ms after the second,
                // before setting attributes.
                this.m_Session.ControlRen(RenMode.Assert);
                this.m_Session.Clear();
                System.Threading.Thread.Sleep(10);
                this.m_Session.Clear();
                System.Threading.Thread.Sleep(3);
                // Sets the termination character to m_cTermChar ('\n') and the I/O timeout to
                // m_nTimeout (5000 ms), which apply to later reads, writes and queries.
                this.m_Session.TerminationCharacter = this.m_cTermChar;
                this.m_Session.Timeout = this.m_nTimeout;
            }
            catch (Exception exc)
            {
                // When the exception is thrown after Open, m_Session stays set; End or the next
                // Init closes it.
                this.m_strLastErrMsg = exc.Message;
                return rc = RCCommUSBTMC.GP_ERROR;
            }
            return rc;
        }
        /// <summary>
        /// 終了処理
        /// </summary>
        public override void End()
        {
            // With no session End does nothing, so it can be called any number of times.
            if (this.m_Session != null)
            {
                try
                {
                    // Sends Go To Local and releases Remote Enable, handing the instrument back to
                    // local control before the session is closed; any exception during teardown is
                    // ignored.
                    this.m_Session.ControlRen(RenMode.DeassertAfterGtl);
                    this.m_Session.Terminate();
                    this.m_Session.Dispose();
                }
                catch
                {
                }
                finally
                {
                    // The field is cleared even when teardown throws, so a later End or Init does
                    // not touch the old session.
                    this.m_Session = null;
                }
            }
        }
        /// <summary>
        /// デバイス初期化処理
        /// </summary>
        /// <returns></returns>
        public override int Clear()
        {
            // Like the other operations below, this needs the session opened by Init. When there
            // is none it reports GP_ERROR without changing m_strLastErrMsg.
            if (this.m_Session == null)
                return RCCommUSBTMC.GP_ERROR;

            try
            {
                this.m_Session.Clear();
            }
            catch (Exception exc)
            {
                this.m_strLastErrMsg = exc.Message;
                return RCCommUSBTMC.GP_ERROR;
            }
            return RCCommUSBTMC.GP_NORMAL;
        }
        /// <summary>
        /// データ送信処理
        /// </summary>
        /// <param name="strSendData">コマンド文字列</param>
        /// <returns></returns>
        public override int SendStr(string strSendData)
        {
            if (this.m_Session == null)
                return RCCommUSBTMC.GP_ERROR;

            try
            {
                this.m_Session.Write(strSendData);
            }
            catch (Exception exc)
            {
                this.m_strLastErrMsg = exc.Message;
                return RCCommUSBTMC.GP_ERROR;
            }
            return RCCommUSBTMC.GP_NORMAL;
        }
        /// <summary>
        /// データ受信処理
        /// </summary>
        /// <param name="strRecvData">応答文字列</param>
        /// <returns></returns>
        public override int ReceiveStr(out string strRecvData)
        {
            // Set before the session check so the caller gets an empty string on every failure
            // path.
            strRecvData = "";
            if (this.m_Session == null)
                return RCCommUSBTMC.GP_ERROR;

            try
            {
                strRecvData = this.m_Session.ReadString();
            }
            catch (Exception exc)
            {
                this.m_strLastErrMsg = exc.Message;
                return RCCommUSBTMC.GP_ERROR;
            }
            return RCCommUSBTMC.GP_NORMAL;
        }
        /// <summary>
        /// データ送信処理
        /// </summary>
        /// <param name="byData">送信データ</param>
        /// <returns></returns>
        public override int SendBinData(ref byte[] byData)
        {
            if (this.m_Session == null)
                return RCCommUSBTMC.GP_ERROR;

            try
            {
                // The array is only read; the ref does not change which array the caller holds.
                this.m_Session.Write(byData);
            }
            catch (Exception exc)
            {
                this.m_strLastErrMsg = exc.Message;
                return RCCommUSBTMC.GP_ERROR;
            }
            return RCCommUSBTMC.GP_NORMAL;
        }
        /// <summary>
        /// クエリ送信処理
        /// </summary>
        /// <param name="strSendData">コマンド文字列</param>
        /// <param name="strRecvData">応答文字列</param>
        /// <returns></returns>
        public override int QueryStr(string strSendData, out string strRecvData)
        {
            strRecvData = "";
            if (this.m_Session == null)
                return RCCommUSBTMC.GP_ERROR;

            try
            {
                // Query writes the command and reads the reply in one call.
                strRecvData = this.m_Session.Query(strSendData);
            }
            catch (Exception exc)
            {
                this.m_strLastErrMsg = exc.Message;
                return RCCommUSBTMC.GP_ERROR;
            }
            return RCCommUSBTMC.GP_NORMAL;
        }
        /// <summary>
        /// ステータスバイトリード
        /// </summary>
        /// <param name="status">重畳制御ステータスバイト</param>
        /// <returns></returns>
        public override int ReadStatusByte(ref byte status)
        {
            // Unlike the string outputs, status is not reset, so on any failure it keeps the
            // caller's value.
            if (this.m_Session == null)
                return RCCommUSBTMC.GP_ERROR;

            try
            {
                status = (byte)this.m_Session.ReadStatusByte();
            }
            catch (Exception exc)
            {
                this.m_strLastErrMsg = exc.Message;
                return RCCommUSBTMC.GP_ERROR;
            }
            return RCCommUSBTMC.GP_NORMAL;
        }
        #endregion
    }
}
