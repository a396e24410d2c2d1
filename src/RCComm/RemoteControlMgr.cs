/*
 * Runs all instrument communication on one worker thread: it keeps a USBTMC link alive, polls
 * device state, logs measurements and carries out one queued operator request at a time. Callers
 * hand a request to CommandRequest, which stores it and sets an event. ThreadProc wakes, verifies
 * or reopens the link through ConnectAndTargetCheck, then routes the request through
 * CommandRequestProc to the common, remote-panel or sequence handlers. Every device exchange goes
 * through ReqCommand, ReqInquiry or ReqBinCommad. Progress and errors reach the main form only
 * through BeginInvoke.
 */
namespace RCComm
{
	using System;
	using System.Threading;
	using System.Windows.Forms;
	using DataCommon;
	using DataRemote;
	using DataSequence;
	using CS_APS.Properties;
	using EnumAreaDataID = DataRemote.EnumAreaDataID;

	/// <summary>
	/// Call Initialize before CommandRequest, which refuses every request while no worker thread
	/// exists. Exit stops the worker. The three public handler fields may stay null, in which case
	/// that kind of UI notice is simply not posted.
	/// </summary>
	public class RemoteControlMgr
	{
		///==========================================================================
		/// <summary>
		/// リモートコントロールマネージャインスタンスを初期化する。
		/// </summary>
		public RemoteControlMgr() {}

		/// <summary>
		/// リモートコントロールマネージャインスタンスの破棄処理を行います。
		/// </summary>
		///==========================================================================
		~RemoteControlMgr()
		{
			// Exit stops and joins the worker before the wait handles it uses are closed.
			Exit();

			m_evMeasur.Close();
			m_evCmdReq.Close();
			m_evThreadEnd.Close();
		}

		///==========================================================================
		/// <summary>
		/// リモートコントロールマネージャの初期化を行い、通信スレッドを開始する。
		/// </summary>
		/// <param name="main">メインフォームインスタンス</param>
		/// <param name="cmn">共通データインスタンス</param>
		/// <param name="rmt">リモートパネルデータインスタンス</param>
		/// <param name="seq">シーケンサパネルデータインスタンス</param>
		///==========================================================================
		public void Initialize(Form main, DataCommonMgr cmn, DataRemoteMgr rmt, DataSequenceMgr seq)
		{
			// インスタンスを登録する
			m_frmMain = main;
			m_pCmnData = cmn;
			m_pRmtData = rmt;
			m_pSeqData = seq;

			// The lock serialises a restart against Exit and CommandRequest, which lock the same
			// instance.
			lock(this)
			{
				// すでにスレッドが起動している場合は終了する
				Exit();

				// スレッドを開始する
				try
				{
					m_Thread = new Thread(new ThreadStart(ThreadProc));
					// Copies the caller's UI culture, so resource strings looked up on the worker,
					// such as error messages, come out in the same language.
					m_Thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
					m_Thread.Start();
				}
				catch (Exception)
				{
					// On failure the manager is left without a worker, so CommandRequest returns
					// false from then on.
					m_Thread = null;
				}
			}
		}

		///==========================================================================
		/// <summary>
		/// リモートコントロールマネージャの通信スレッドを終了する。
		/// </summary>
		///==========================================================================
		public void Exit()
		{
			// Holding the lock while joining keeps CommandRequest from queuing work for a thread
			// that is shutting down.
			lock(this)
			{
				// 実行中のスレッドがあるかを確認する
				if (m_Thread == null) return;

				// スレッドに終了を指示する
				m_evThreadEnd.Set();
				
				// 終了を待つ
				m_Thread.Join();
				// The end event is manual-reset, so it must be cleared here, or a worker started
				// by a later Initialize would stop at once.
				m_evThreadEnd.Reset();

				m_Thread = null;
			}
		}

		///==========================================================================
		/// <summary>
		/// 機器の情報をチェック中かを確認します
		/// </summary>
		/// <returns>機器の情報をチェック中かを確認します</returns>
		///==========================================================================
		public bool IsMesMonitor()
		{
			bool ret;

			lock(this)
			{
				// WaitOne on the manual-reset measuring event only tests its state, waiting up to
				// 10 ms, and does not clear it. The event stays set from a successful MeasStart
				// until MeasStop or DisconnectProc.
				ret = m_evMeasur.WaitOne(10, false);
			}

			return ret;
		}

		///==========================================================================
		/// <summary>
		/// 通信スレッドに対して要求を行います
		/// </summary>
		/// <param name="req">通信要求型</param>
		/// <returns>要求を受け付けたかを返します</returns>
		///==========================================================================
		public bool CommandRequest(EnumCmdReqType req)
		{
			// Only one request can be pending, because m_CmdReq holds a single value. The worker
			// clears it together with m_evCmdReq only after finishing, so a request made in the
			// meantime is rejected and a busy notice is posted to the UI thread.
			lock(this)
			{
				// スレッドが起動しているかを確認する
				if (m_Thread == null) return false;

				// コマンド実行中に送信はできない
				if (m_evCmdReq.WaitOne(10, false))
				{
					if (m_frmMain != null && m_CommErrorNotice != null)
					{
						// コミュニケーションエラー通知キューに処理を積む
						m_frmMain.BeginInvoke(m_CommErrorNotice, new object[2] {Resources.CmnMsg_CommProgress, Resources.CmnMsgTitle_CommProgress});
					}
					return false;
				}

				// 切断要求の場合は接続されているかを確認する
				if (req == EnumCmdReqType.Disconnect)
				{
					// Disconnect is accepted only while m_evConnect is set. ConnectAndTargetCheck
					// sets it on going online and DisconnectProc clears it.
					if (!m_evConnect.WaitOne(10, false)) return false;
				}

				// リクエストを記憶して、シグナル状態にする
				m_CmdReq = req;
				// The value is stored before the event is set, so the worker never sees the event
				// with a stale request.
				m_evCmdReq.Set();
			}

			return true;
		}

		///==========================================================================
		/// <summary>
		/// 通信スレッド：接続確認と機種確認を行います。
		/// </summary>
		protected bool ConnectAndTargetCheck()
		{
			// Runs on the worker before any request or measurement. It opens the link if needed,
			// clears status, checks the instrument's identity, and on the first success primes the
			// state with Monitoring and marks the link online. Every failure throws
			// RemoteCommErrorException, and every path that returns gives false, so the caller in
			// ThreadProc always goes on to Monitoring.
			string sendStr = "";
			string recevStr = "";
			string strCmd;
			string strErrCheckResp = "";

			// 最新の機種と通信情報を取得する
			CommInfo newInfo = new CommInfo();
			m_pCmnData.GetComInfo(ref newInfo);

			// A change of model or communication settings closes the current link, so the block
			// below reopens it with the new settings.
			if (m_Model != m_pCmnData.Model || m_CommInfo != newInfo)
			{
				// 通信設定が変更されていたら
				DisconnectProc();
			}

			m_Model = m_pCmnData.Model;
			m_CommInfo = newInfo;

			// 未接続だったら接続する
			if (m_Comm == null)
			{
				// USBTMC
				if ((m_CommInfo.rmtif & EnumRemoteCtrlIF.VISA_USBTMC) != 0)
				{
					m_Comm = new RCCommUSBTMC();
					// The connection string is the vendor and product IDs as four-digit hex; for
					// example, IDs 0x1234 and 0xAB give "0x1234,0x00AB".
					sendStr = string.Format("0x{0:X4},0x{1:X4}", (ushort)m_CommInfo.vid, (ushort)m_CommInfo.pid);
				}

				// 初期化
				if (m_Comm == null || m_Comm.Init(sendStr) != 0)
				{
					// Only the USBTMC interface is handled. Any other interface setting leaves
					// m_Comm null and ends here with a connect error.
					m_pCmnData.AddLogCommEvent("[Connect] Connect Error!");
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommError, Resources.CmnMsg_CommError, true);
				}
				m_pCmnData.AddLogCommEvent("[Connect] Connect Success!");

				// クリア
				if (m_Comm.Clear() != 0)
				{
					m_pCmnData.AddLogCommEvent("[Connect] Clear Error!");
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommError, Resources.CmnMsg_CommError);
				}

				Thread.Sleep(10);
			}

			// ステータスバイトのエラービットをクリアする
			if (ReqCommand("*CLS", false, ref strErrCheckResp) != CommWorkResult.Success)
			{
				// *CLS is the IEEE 488.2 clear-status command. It is sent on every check, so error
				// bits from earlier exchanges do not carry into the next one.
				m_pCmnData.AddLogCommEvent("[Connect] *CLS Command Error!");
				throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommError, Resources.CmnMsg_CommError, true);
			}

			Thread.Sleep(10);

			// 機器のチェック
			strCmd = m_pCmnData.GetCommonCmd(EnumCmnCmdType.Idn);
			sendStr = strCmd;

			if (ReqInquiry(sendStr, out recevStr) != CommWorkResult.Success)
			{
				m_pCmnData.AddLogCommEvent("[Init] *IDN? Query Error!");
				throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
			}

			// The identification reply is split on commas, and its second field, trimmed, must
			// equal the command text for the configured model. A reply with fewer than two fields
			// also fails.
			string[] rets = recevStr.Split(',');
			if (rets == null || rets.Length < 2 || rets[1].Trim() != DataCommon.EnumTextMgr.GetCmdPrmText(m_pCmnData.Model))
			{
				m_pCmnData.AddLogCommEvent("[Init] *IDN? Check Error! Recieve={0}", recevStr);
				throw new RemoteCommErrorException(Resources.CmnMsgTitle_DevChkError,
					string.Format(Resources.CmnMsg_DevChkError, recevStr), true);
			}

			if (m_pCmnData.ComState != EnumComState.Online)
			{
				// This block runs only on the transition to online. The state is read once before
				// Online and the connect event are published, so the worker's keep-alive wait and
				// Disconnect requests see a fully primed link.
				Monitoring(false);

				m_pCmnData.ComState = EnumComState.Online;
				m_evConnect.Set();
			}

			return false;
		}

		///==========================================================================
		/// <summary>
		/// 通信スレッド：通信終了処理を行います
		/// </summary>
		private void DisconnectProc()
		{
			// Can be called repeatedly. The connect event is cleared first, the link is closed
			// only if open, and a running measurement log is stopped and its flags cleared before
			// the state is set offline.
			m_evConnect.Reset();
			if (m_Comm != null)
			{
				m_Comm.End();
				m_Comm = null;

				m_pCmnData.AddLogCommEvent("[Disconnect] Communication Disconnect!");
			}

			if (m_evMeasur.WaitOne(10, false))
			{
				m_evMeasur.Reset();
				m_pRmtData.StopMeasLog();
				m_pCmnData.LoggingState = false;
			}

			m_pCmnData.ComState = EnumComState.Offline;
		}

		///==========================================================================
		/// <summary>
		/// 通信スレッド：データのモニタリングを行います。
		/// </summary>
		protected void Monitoring(bool bCheckStatus)
		{
			// Refreshes the output state, then the warning and operation status, and under
			// sequence control the running step. With bCheckStatus false, as in every call in this
			// class, the status byte is still read but replaced by 0xFF, so both the warning and
			// the operation queries run every time.
			byte status = 0;
			uint statarg;
			int runstep;
			string strCmd;
			string recevStr;

			// 出力状態
			strCmd = string.Format("{0}?", m_pCmnData.GetCommonCmd(EnumCmnCmdType.Output));

			if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success ||
				!uint.TryParse(recevStr, out statarg))
			{
				throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
			}
			// Any non-zero numeric reply counts as output on.
			m_pCmnData.OutpState = (statarg != 0);

			// ステータスバイトからイベント登録が発生したらステータスを取得する
			if (CheckStatusByte(ref status) != CommWorkResult.Success)
			{
				throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
			}
			status = (bCheckStatus ? status : (byte)0xFF);

			// STB_EAV_WRN（注意状態あり）
			if ((status & (byte)EnumStatusBit.Warning) != 0)
			{
				strCmd = string.Format("{0}", m_pCmnData.GetCommonCmd(EnumCmnCmdType.WarnState));
				if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success ||
					!uint.TryParse(recevStr, out statarg))
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout);
				}
				m_pCmnData.WarnStatus = statarg;
			}

			// STB_EAV_STS（操作状態あり）
			uint lastOpe = m_pCmnData.OpeStatus;
			// lastOpe keeps the status from before this refresh, so the sequence branch below can
			// tell whether the operation bits changed.
			if ((status & (byte)EnumStatusBit.Ope) != 0)
			{
				strCmd = m_pCmnData.GetCommonCmd(EnumCmnCmdType.OpeState);
				if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success ||
					!uint.TryParse(recevStr, out statarg))
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
				}
				m_pCmnData.OpeStatus = statarg;
			}

			if (m_pCmnData.ControlType == EnumControlType.Sequence)
			{
				// The step is read while the sequence runs, or when it has just entered hold. The
				// run state returns to -1 with a zero timestamp when the status changed and the
				// sequence is neither holding nor running.
				if (m_pCmnData.IsOpeStatus(EnumOpeStatusBit.Seq_Run) ||
					(lastOpe != m_pCmnData.OpeStatus && m_pCmnData.IsOpeStatus(EnumOpeStatusBit.Seq_Hold)))
				{
					strCmd = m_pSeqData.GetSeqCommand(EnumSeqPrmCmd.RunStep);
					if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success ||
						!int.TryParse(recevStr, out runstep))
					{
						throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
					}
					// The device's step number is lowered by one before it is stored, so a reply
					// of 3 is passed on as 2.
					runstep--;
					m_pSeqData.UpdateSequenceRunState(runstep, System.DateTime.Now.Ticks);
				}
				else if (!m_pCmnData.IsOpeStatus(EnumOpeStatusBit.Seq_Hold) && lastOpe != m_pCmnData.OpeStatus)
				{
					m_pSeqData.UpdateSequenceRunState(-1, 0);
				}
			}
		}

		///==========================================================================
		/// <summary>
		/// 通信スレッド：測定データのロギングを行います。
		/// </summary>
		protected void Measuring()
		{
			string str;
			// The timestamp ends in a comma, so the device values can follow as further CSV
			// fields.
			string time = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss,");

			string strCmd = "";
			// One query is built by joining the command of each enabled measurement with ';'. For
			// example, two enabled items A and B give "A;B;", so a single round trip returns every
			// value.
			foreach (EnumMeasData meastype in Enum.GetValues(typeof(EnumMeasData)))
			{
				if (m_pRmtData.GetCommandMeasur(meastype, out str))
				{
					strCmd += str;
					strCmd += ";";
				}
			}

			string recevStr;
			if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success)
			{
				throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
			}

			// Semicolons in the reply become commas, so a reply of "1.5;2.0" is logged as the
			// timestamp followed by 1.5,2.0.
			time += recevStr.Replace(';', ',');
			m_pRmtData.AddMeasLogData(time);
		}

		///==========================================================================
		/// <summary>
		/// 通信スレッド：通信要求処理を行います。
		/// </summary>
		protected void CommandRequestProc()
		{
			string strErrCheckResp = "";

			// リクエストを取得する
			EnumCmdReqType type = m_CmdReq;

			// Unknown means nothing is pending. Disconnect only closes the link and sends nothing
			// further to the device.
			if (type == EnumCmdReqType.Unknown) return;
			if (type == EnumCmdReqType.Disconnect)
			{
				DisconnectProc();
				return;
			}

			// "*CLS"を送信する
			if (ReqCommand("*CLS", false, ref strErrCheckResp) != CommWorkResult.Success)
			{
				throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommError, Resources.CmnMsg_CommError);
			}
			Thread.Sleep(10);

			// 共通のコマンドを処理する
			bool bMonitoring = CommonCommand(type);

			// 機器のデータに関するコマンドを処理する
			if (!bMonitoring)
			{
				// CommonCommand returns true when it handled the request, so only the other
				// request types reach the panel handlers, chosen by the current control type. A
				// type that neither handler knows is ignored.
				if (m_pCmnData.ControlType == EnumControlType.Remote)
				{
					RemoteCommand(type);  // リモートコントロール
				}
				else if (m_pCmnData.ControlType == EnumControlType.Sequence)
				{
					SequenceCommand(type);   // シーケンス
				}
			}

			// コマンド実行によって接続状態などに影響する場合はモニタリングを行う
			Monitoring(false);
		}

		///==========================================================================
		/// <summary>
		/// 通信スレッド：電源オフ時の停止処理
		/// </summary>
		protected void ReadyState()
		{
			// Acts only while output is on. It clears status and sends output OFF; on an error
			// reply it clears status again and carries on. It then polls the output query until
			// the reply is "0". recevStr starts at "1", so at least one poll runs. Polls are 100
			// ms apart, and after 20 replies other than "0", about 2 s, it throws.
			if (m_pCmnData.OutpState)
			{
				// 出力をOFFにする
				Thread.BeginCriticalRegion();
				// BeginCriticalRegion above tells the runtime host that a failure inside this span
				// may affect more than the current thread.
				string strCmd, recevStr;
				string strErrCheckResp = "";

				// 現在の出力設定などは破棄する
				ReqCommand("*CLS", false, ref strErrCheckResp);

				// 出力をOFFにする
				strCmd = string.Format("{0} OFF", m_pCmnData.GetCommonCmd(EnumCmnCmdType.Output));
				strErrCheckResp = "";
				if (ReqCommand(strCmd, false, ref strErrCheckResp) != CommWorkResult.Success)
				{
					// 設定できなくても破棄して次に進む
					ReqCommand("*CLS", false, ref strErrCheckResp);
				}

				// 出力をOFFまで待つ
				strCmd = string.Format("{0}?", m_pCmnData.GetCommonCmd(EnumCmnCmdType.Output));
				recevStr = "1";
				int wait = 0;
				while (recevStr != "0")
				{
					if (wait >= 20)
					{
						throw new RemoteCommErrorException(Resources.CmnMsgTitle_CannotOutpOFF, Resources.CmnMsg_CannotOutpOFF, true);
					}
					Thread.Sleep(100);
					if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success)
					{
						throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
					}
					wait++;
				}
				Thread.EndCriticalRegion();
			}
		}

		///==========================================================================
		/// <summary>
		/// 通信スレッド：リモートコントロールに関する送信要求の通信を行います。
		/// </summary>
		/// <param name="type">コマンド要求</param>
		///==========================================================================
		protected void RemoteCommand(EnumCmdReqType type)
		{
			// RmtUpdate and RmtMemSav first push the panel settings to the device. RmtUpdate and
			// RmtRefresh then only read them back. Reset, recall and store each send one operation
			// command that waits for the device's Busy bit to clear. An unlisted type, or an
			// operation whose command cannot be built, returns without reading back.
			EnumCommProgType prog = EnumCommProgType.MemRecall;
			string strCmd = "", strErrCheckResp = "";
			if (type == EnumCmdReqType.RmtUpdate || type == EnumCmdReqType.RmtMemSav)
			{
				// 装置にデータを送信する
				RemoteDataDownload();
			}
			
			if (type == EnumCmdReqType.RmtUpdate || type == EnumCmdReqType.RmtRefresh)
			{
				// 装置からデータを読み込む(Update指定時は送信も行った後となる)
				strCmd = "";
			}
			else if (type == EnumCmdReqType.RmtMemRst)
			{
				// メモリリセット
				prog = EnumCommProgType.MemReset;
					
				// リセットコマンドを作る
				if (!m_pRmtData.GetCommandOpe(EnumRmtOpeCmd.Reset, out strCmd)) return;
			}
			else if (type == EnumCmdReqType.RmtMemRcl)
			{
				// メモリ呼び出し
				prog = EnumCommProgType.MemRecall;
					
				// 呼び出しコマンドを作る
				if (!m_pRmtData.GetCommandOpe(EnumRmtOpeCmd.Recall, out strCmd)) return;
			}
			else if (type == EnumCmdReqType.RmtMemSav)
			{
				// メモリ格納
				prog = EnumCommProgType.MemStore;
					
				// 格納コマンドを作る
				if (!m_pRmtData.GetCommandOpe(EnumRmtOpeCmd.Store, out strCmd)) return;
			}
			else
			{
				return;
			}

			if (strCmd != "")
			{
				// RESET、LOAD、STOREの操作は操作終了を待つ
				ProgressStart(prog, 100);
				ProgressNotice(30);
				CommWorkResult ret = ReqCommand(strCmd, true, ref strErrCheckResp);
				if (ret == CommWorkResult.ErrorCheck)
				{
					ProgressNotice(-1);
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_ErrorCheckResp, strErrCheckResp);
				}
				else if (ret != CommWorkResult.Success)
				{
					ProgressNotice(-1);
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
				}
				ProgressNotice(-1);
			}

			// 常に装置からの取り込みを行う
			RemoteDataUpload();
		}

		///==========================================================================
		/// <summary>
		/// 通信スレッド：リモートコントロールの装置にデータをアップロードします
		/// </summary>
		///==========================================================================
		protected void RemoteDataDownload()
		{
			CommWorkResult ret = (CommWorkResult)(-1);
			string strCmd, recevStr;
			string strErrCheckResp = "";

			// MODE
			m_pRmtData.GetCommandPrm(EnumRmtPrmCmd.Mode, true, out strCmd);
			// Mode and Range are read back first and written only when they differ from the panel.
			// A change is refused while output is on, and the write waits for Busy to clear.
			if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success)
			{
				throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
			}

			// The reply is mapped to its enum value, and both sides are compared as bytes.
			if ((byte)m_pRmtData.Mode != (byte)DataCommon.EnumTextMgr.GetCmdPrmValue(recevStr, typeof(EnumMode)))
			{
				// 値が変わっていたら
				if (m_pCmnData.OutpState)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_TurnOutpOff, Resources.CmnMsg_TurnOutpOff);
				}
				m_pRmtData.GetCommandPrm(EnumRmtPrmCmd.Mode, false, out strCmd);
				ret = ReqCommand(strCmd, true, ref strErrCheckResp);
				if (ret == CommWorkResult.ErrorCheck)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_ErrorCheckResp, strErrCheckResp);
				}
				else if (ret != CommWorkResult.Success)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
				}
			}

			// RANGE
			m_pRmtData.GetCommandPrm(EnumRmtPrmCmd.Range, true, out strCmd);
			if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success)
			{
				throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
			}
			if ((byte)m_pRmtData.Range != (byte)DataCommon.EnumTextMgr.GetCmdPrmValue(recevStr, typeof(EnumRange)))
			{
				// 値が変わっていたら
				if (m_pCmnData.OutpState)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_TurnOutpOff, Resources.CmnMsg_TurnOutpOff);
				}
				m_pRmtData.GetCommandPrm(EnumRmtPrmCmd.Range, false, out strCmd);
				ret = ReqCommand(strCmd, true, ref strErrCheckResp);
				if (ret == CommWorkResult.ErrorCheck)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_ErrorCheckResp, strErrCheckResp);
				}
				else if (ret != CommWorkResult.Success)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
				}
			}

			// 波形タイプは先に
			if (m_pRmtData.GetCommandCommon(EnumCommonDataID.wave_type, false, out strCmd))
			{
				ret = ReqCommand(strCmd, false, ref strErrCheckResp);
				if (ret == CommWorkResult.ErrorCheck)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_ErrorCheckResp, strErrCheckResp);
				}
				else if (ret != CommWorkResult.Success)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
				}
			}

			// 共通データ
			foreach (EnumCommonDataID dataid in Enum.GetValues(typeof(EnumCommonDataID)))
			{
				// Only items for which GetCommandCommon yields a command are written. wave_type is
				// excluded here because it was sent above.
				if (m_pRmtData.GetCommandCommon(dataid, false, out strCmd) && dataid != EnumCommonDataID.wave_type)
				{
					// 出力ON中はInitialphaseとInput Sync Typeは送信しない
					if (m_pCmnData.OutpState && (dataid == EnumCommonDataID.phase_start 
						|| dataid == EnumCommonDataID.inp_sync_type))
					{
						continue;
					}
					ret = ReqCommand(strCmd, false, ref strErrCheckResp);
					if (ret == CommWorkResult.ErrorCheck)
					{
						throw new RemoteCommErrorException(Resources.CmnMsgTitle_ErrorCheckResp, strErrCheckResp);
					}
					else if (ret != CommWorkResult.Success)
					{
						throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
					}
				}
			}

			// 各コンテキストデータ
			foreach (EnumAreaDataID areadataid in Enum.GetValues(typeof(EnumAreaDataID)))
			{
				// Area values are written after all common values, each without a Busy wait.
				if (m_pRmtData.GetCommandArea(areadataid, false, out strCmd))
				{
					ret = ReqCommand(strCmd, false, ref strErrCheckResp);
					if (ret == CommWorkResult.ErrorCheck)
					{
						throw new RemoteCommErrorException(Resources.CmnMsgTitle_ErrorCheckResp, strErrCheckResp);
					}
					else if (ret != CommWorkResult.Success)
					{
						throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
					}
				}
			}
		}

		///==========================================================================
		/// <summary>
		/// 通信スレッド：リモートコントロールの機器のデータをダウンロードします。
		/// </summary>
		///==========================================================================
		protected void RemoteDataUpload()
		{
			// Reads back mode, range, each common item and each area item and stores them in the
			// panel data. Any failed query stops the rest with a timeout error.
			string strCmd, recevStr;

			// MODE
			if (m_pRmtData.GetCommandPrm(EnumRmtPrmCmd.Mode, true, out strCmd))
			{
				if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
				}
				m_pRmtData.Mode = (EnumMode)DataCommon.EnumTextMgr.GetCmdPrmValue(recevStr, typeof(EnumMode));
			}

			// RANGE
			if (m_pRmtData.GetCommandPrm(EnumRmtPrmCmd.Range, true, out strCmd))
			{
				if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
				}
				m_pRmtData.Range = (EnumRange)DataCommon.EnumTextMgr.GetCmdPrmValue(recevStr, typeof(EnumRange));
			}

			// 共通データ
			foreach (EnumCommonDataID dataid in Enum.GetValues(typeof(EnumCommonDataID)))
			{
				if (m_pRmtData.GetCommandCommon(dataid, true, out strCmd))
				{
					if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success)
					{
						throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
					}
					// Wave type and input sync type replies are converted to their enum value and
					// stored as that value's text. Other replies are stored as received.
					if (dataid == EnumCommonDataID.wave_type)
					{
						recevStr = DataCommon.EnumTextMgr.GetCmdPrmValue(
							recevStr, typeof(EnumWaveType)).ToString();
					}
					else if (dataid == EnumCommonDataID.inp_sync_type)
					{
						recevStr = DataCommon.EnumTextMgr.GetCmdPrmValue(
							recevStr, typeof(EnumInpSyncType)).ToString();
					}
					m_pRmtData.SetSettingCommon(dataid, recevStr, false);
				}
			}

			// 各コンテキストデータ
			foreach (EnumAreaDataID areadataid in Enum.GetValues(typeof(EnumAreaDataID)))
			{
				if (m_pRmtData.GetCommandArea(areadataid, true, out strCmd))
				{
					if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success)
					{
						throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
					}
					m_pRmtData.SetSettingArea(areadataid, recevStr, false);
				}
			}

			// 測定タイプ
			if (!m_pRmtData.GetMeasTypeEnable(m_pRmtData.Measer) &&
				m_pRmtData.GetCommandPrm(EnumRmtPrmCmd.Measur, true, out strCmd))
			{
				// The measurement type is read back only when the panel's current type is not
				// enabled. If the query fails, the type falls back to RMS before the error is
				// thrown.
				if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success)
				{
					m_pRmtData.Measer = EnumMeasType.RMS;
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
				}
				m_pRmtData.Measer = (EnumMeasType)DataCommon.EnumTextMgr.GetCmdPrmValue(recevStr, typeof(EnumMeasType));
			}
		}

		///==========================================================================
		/// <summary>
		/// 通信スレッド：シーケンスコントロールに関する送信要求の通信を行います。
		/// </summary>
		/// <param name="type">コマンド要求</param>
		///==========================================================================
		protected void SequenceCommand(EnumCmdReqType type)
		{
			// SeqChangeMode goes to SequenceDataDownload. Start, hold, stop and the two branch
			// requests each send one run command without a Busy wait. Any other type returns
			// without sending anything.
			string strCmd = "";
			string strErrCheckResp = "";

			// シーケンスコントロールに関するコマンドを受信する
			if (type == EnumCmdReqType.SeqChangeMode)
			{
				// 装置にデータを送信する
				SequenceDataDownload();
				return;
			}
			else if (type == EnumCmdReqType.SeqStart)
			{
				strCmd = m_pSeqData.GetSeqCommand(EnumSeqPrmCmd.RunStart);
			}
			else if (type == EnumCmdReqType.SeqHold)
			{
				strCmd = m_pSeqData.GetSeqCommand(EnumSeqPrmCmd.RunHold);
			}
			else if (type == EnumCmdReqType.SeqStop)
			{
				strCmd = m_pSeqData.GetSeqCommand(EnumSeqPrmCmd.RunStop);
			}
			else if (type == EnumCmdReqType.SeqBranch1)
			{
				strCmd = m_pSeqData.GetSeqCommand(EnumSeqPrmCmd.RunBranch1);
			}
			else if (type == EnumCmdReqType.SeqBranch2)
			{
				strCmd = m_pSeqData.GetSeqCommand(EnumSeqPrmCmd.RunBranch2);
			}
			else return;

			CommWorkResult ret = ReqCommand(strCmd, false, ref strErrCheckResp);
			if (ret == CommWorkResult.ErrorCheck)
			{
				throw new RemoteCommErrorException(Resources.CmnMsgTitle_ErrorCheckResp, strErrCheckResp);
			}
			else if (ret != CommWorkResult.Success)
			{
				throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
			}
		}

		// comandTableの必要な部分
		private static EnumSeqPrmCmd[] s_SeqCommonCmd =
			new EnumSeqPrmCmd[]{
				EnumSeqPrmCmd.Mode,							// SEQUENCE共通パラメータ(シーケンスパネルデータモード設定)
				EnumSeqPrmCmd.Range,						// SEQUENCE共通パラメータ(シーケンスパネルデータレンジ設定)
				EnumSeqPrmCmd.Function,						// SEQUENCE共通パラメータ(演算式設定)
				EnumSeqPrmCmd.MeasMode};					// SEQUENCE共通パラメータ(限度テスト時の判定モード設定)

		///==========================================================================
		/// <summary>
		/// 通信スレッド：シーケンスコントローラにデータをアップロードします。
		/// </summary>
		///==========================================================================
		protected void SequenceDataDownload()
		{
			// Toggles between edit and control. From Edit it sends the whole sequence and sets
			// Control only when every step succeeded. From any other run status it just sets Edit,
			// with no device traffic. Failures are stored in outerr and jump to abort, so the
			// progress bar is closed before the exception is thrown.
			int max = -1;
			CommWorkResult ret = (CommWorkResult)(-1);
			string strCmd = null, recevStr = null;
			string strErrCheckResp = null;
			bool bCheck = false;
			RemoteCommErrorException outerr = null;

			if (m_pCmnData.RunStatus == EnumRunStatus.Edit)
			{
				// シークエンスデータの確定済み

				// 送信するシーケンスパネルコマンド数を取得する
				max = s_SeqCommonCmd.Length + m_pSeqData.StepDataCount + 2;
				ProgressStart(EnumCommProgType.SeqSet, max);

				// max is reused as the running progress position. Once it is 0 or more, the abort
				// block knows a progress bar was started.
				max = 0;
				if (m_pCmnData.OutpState)
				{
					// ON時はON状態と同じモードでないといけない
					string[] strCmds = m_pSeqData.GetSeqCommand(EnumSeqPrmCmd.Mode).Split(new char[]{' '});
					// The query is the set command's text up to its first space plus '?'; for
					// example, "CMD 2" becomes "CMD?".
					strCmd = string.Format("{0}?", strCmds[0]);
					if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success)
					{
						outerr = new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
						goto abort;
					}
					if ((byte)m_pSeqData.Mode != (byte)DataCommon.EnumTextMgr.GetCmdPrmValue(recevStr, typeof(EnumMode)))
					{
						// 値が変わっていたら
						outerr = new RemoteCommErrorException(Resources.CmnMsgTitle_TurnOutpOff, Resources.CmnMsg_TurnOutpOff);
						goto abort;
					}
	
					ProgressNotice(++max);

					// ON中はRangeも同じでないといけない
					strCmds = m_pSeqData.GetSeqCommand(EnumSeqPrmCmd.Range).Split(new char[]{' '});
					strCmd = string.Format("{0}?", strCmds[0]);
					if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success)
					{
						outerr = new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
						goto abort;
					}
					if ((byte)m_pSeqData.Range != (byte)DataCommon.EnumTextMgr.GetCmdPrmValue(recevStr, typeof(EnumRange)))
					{
						// 値が変わっていたら
						outerr = new RemoteCommErrorException(Resources.CmnMsgTitle_TurnOutpOff, Resources.CmnMsg_TurnOutpOff);
						goto abort;
					}

					ProgressNotice(++max);
				}
				else
				{
					// With output off nothing is checked, but the position still jumps to 2, so
					// the count matches the output-on path.
					max++;
					ProgressNotice(++max);
				}

				// 共通のパラメータ
				strCmd = m_pSeqData.GetSeqCommand(EnumSeqPrmCmd.TimeUnit);
				if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success)
				{
					outerr = new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
					goto abort;
				}
				// TimeUnit is only read here. A reply of "1" means milliseconds; any other reply
				// means seconds.
				m_pSeqData.TimeUnit = (recevStr == "1") ? EnumTimeUnit.Millisec : EnumTimeUnit.Second;

				foreach (EnumSeqPrmCmd cmdtyp in s_SeqCommonCmd)
				{
					// While output is on, Mode and Range have already been checked as equal, so
					// they are not resent but still count a progress tick.
					if (m_pCmnData.OutpState && (cmdtyp == EnumSeqPrmCmd.Mode || cmdtyp == EnumSeqPrmCmd.Range))
					{
						ProgressNotice(++max);
						continue;
					}
					// Mode and Range writes wait for the device's Busy bit to clear; the function
					// and measuring-mode writes do not.
					bCheck = (cmdtyp == EnumSeqPrmCmd.Mode) || (cmdtyp == EnumSeqPrmCmd.Range);
					strCmd = m_pSeqData.GetSeqCommand(cmdtyp);
					ret = ReqCommand(strCmd, bCheck, ref strErrCheckResp);
					if (ret == CommWorkResult.ErrorCheck)
					{
						outerr = new RemoteCommErrorException(Resources.CmnMsgTitle_ErrorCheckResp, strErrCheckResp);
						goto abort;
					}
					else if (ret != CommWorkResult.Success)
					{
						outerr = new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
						goto abort;
					}
					ProgressNotice(++max);
				}

				// ステップ設定
				for (int i = 0; i < m_pSeqData.StepDataCount; i++)
				{
					// シーケンスステップを送信
					m_pSeqData.SelStep = i;
					// SelStep selects which step GetSeqCommand formats, so it must be set before
					// the three commands for that step are built. Each step adds one progress tick
					// after all three succeed.
					strCmd = m_pSeqData.GetSeqCommand(EnumSeqPrmCmd.SeqStep);
					ret = ReqCommand(strCmd, false, ref strErrCheckResp);
					if (ret == CommWorkResult.ErrorCheck)
					{
						outerr = new RemoteCommErrorException(Resources.CmnMsgTitle_ErrorCheckResp, strErrCheckResp);
						goto abort;
					}
					else if (ret != CommWorkResult.Success)
					{
						outerr = new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
						goto abort;
					}

					// 共通パラメータを送信
					strCmd = m_pSeqData.GetSeqCommand(EnumSeqPrmCmd.CommonParam);
					ret = ReqCommand(strCmd, false, ref strErrCheckResp);
					if (ret == CommWorkResult.ErrorCheck)
					{
						outerr = new RemoteCommErrorException(Resources.CmnMsgTitle_ErrorCheckResp, strErrCheckResp);
						goto abort;
					}
					else if (ret != CommWorkResult.Success)
					{
						outerr = new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
						goto abort;
					}

					// 各モードパラメータを送信
					strCmd = m_pSeqData.GetSeqCommand(EnumSeqPrmCmd.StepParam);
					ret = ReqCommand(strCmd, false, ref strErrCheckResp);
					if (ret == CommWorkResult.ErrorCheck)
					{
						outerr = new RemoteCommErrorException(Resources.CmnMsgTitle_ErrorCheckResp, strErrCheckResp);
						goto abort;
					}
					else if (ret != CommWorkResult.Success)
					{
						outerr = new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
						goto abort;
					}
					ProgressNotice(++max);
				}

				m_pCmnData.RunStatus = EnumRunStatus.Control;
			}
			else
			{
				// シークエンスデータのダウンロード
				m_pCmnData.RunStatus = EnumRunStatus.Edit;
			}

			// Reached both by falling through and by goto. max stays -1 only on the path that
			// switches to Edit, where no progress bar was started.
			abort:
			// 進捗を終了する
			if (max >= 0) ProgressNotice(-1);

			// 例外をスローする
			if (outerr != null) throw outerr;
		}
		
		///==========================================================================
		/// <summary>
		/// 通信スレッド：共通コマンド送信処理を行います。
		/// </summary>
		/// <param name="type">コマンド要求</param>
		///==========================================================================
		protected bool CommonCommand(EnumCmdReqType type)
		{
			// Handles requests that do not depend on the control type, returning true for each of
			// them and false for any other type. Output on/off, ArbSet and MeasStart finish inside
			// their branch. The others leave a command in strCmd for the shared send at the end,
			// or leave it empty to send nothing, as for Ready or when warnings cannot be cleared.
			CommWorkResult ret;
			string strCmd = "";
			string recevStr = "";
			string strErrCheckResp = "";

			// 共通コマンドを受信する
			if (type == EnumCmdReqType.OutpOn || type == EnumCmdReqType.OutpOff)
			{
				strCmd = string.Format("{0} {1}", m_pCmnData.GetCommonCmd(EnumCmnCmdType.Output),
					(type == EnumCmdReqType.OutpOn) ? "ON" : "OFF");
				ret = ReqCommand(strCmd, false, ref strErrCheckResp);
				if (ret == CommWorkResult.ErrorCheck)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_ErrorCheckResp, strErrCheckResp);
				}
				else if (ret != CommWorkResult.Success)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
				}

				// 出力状態が変わるまで待つ
				string strWait = (type == EnumCmdReqType.OutpOn) ? "1" : "0";
				strCmd = string.Format("{0}?", m_pCmnData.GetCommonCmd(EnumCmnCmdType.Output));
				int wait = 0;
				// "*" never matches the expected "1" or "0", so at least one poll runs. As in
				// ReadyState, up to 20 polls 100 ms apart may pass before it throws.
				recevStr = "*";
				while (recevStr != strWait)
				{
					if (wait >= 20)
					{
						throw new RemoteCommErrorException(Resources.CmnMsgTitle_CannotOutpOFF, Resources.CmnMsg_CannotOutpOFF, true);
					}
					Thread.Sleep(100);
					if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success)
					{
						throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
					}
					wait++;
				}

				return true;
			}
			else if (type == EnumCmdReqType.WarnClr)
			{
				// 注意状態クリア
				if (m_pCmnData.IsClearEnableWarning())
					strCmd = m_pCmnData.GetCommonCmd(EnumCmnCmdType.Reset);
			}
			else if (type == EnumCmdReqType.ArbClr)
			{
				// Arbメモリクリア
				if (m_pCmnData.OutpState)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_TurnOutpOff, Resources.CmnMsg_TurnOutpOff);
				}
				strCmd = m_pCmnData.GetArbClearCommand();
			}
			else if (type == EnumCmdReqType.ArbSet)
			{
				// Arb設定
				if (m_pCmnData.OutpState)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_TurnOutpOff, Resources.CmnMsg_TurnOutpOff);
				}
				byte[] byBinData = null;
				// When GetArbSetCommand yields no binary data, nothing is sent, yet the request
				// still counts as handled.
				if (m_pCmnData.GetArbSetCommand(out byBinData))
				{
					// バイナリデーターの場合は専用の通信を行う
					ProgressStart(EnumCommProgType.WaveTransfer, 100);
					ProgressNotice(50);

					CommWorkResult ret_err = ReqBinCommad(ref byBinData, ref strErrCheckResp);
					if (ret_err == CommWorkResult.ErrorCheck)
					{
						ProgressNotice(-1);
						throw new RemoteCommErrorException(Resources.CmnMsgTitle_ErrorCheckResp, strErrCheckResp);
					}
					else if (ret_err != CommWorkResult.Success)
					{
						ProgressNotice(-1);
						throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
					}
					ProgressNotice(-1);
				}
				return true;
			}
			else if (type == EnumCmdReqType.Ready)
			{
				// 電源オフ時の停止処理
				ReadyState();
			}
			else if (type == EnumCmdReqType.MeasStart)
			{
				// 測定開始
				m_pRmtData.GetCommandPrm(EnumRmtPrmCmd.Measur, false, out strCmd);
				strCmd = string.Format("{0} {1}", strCmd, DataCommon.EnumTextMgr.GetCmdPrmText(m_pRmtData.Measer));

				ret = ReqCommand(strCmd, false, ref strErrCheckResp);
				if (ret == CommWorkResult.ErrorCheck)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_ErrorCheckResp, strErrCheckResp);
				}
				else if (ret != CommWorkResult.Success)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
				}

				// The measuring event is set only after the device accepted the type. From then on
				// ThreadProc logs data and switches to its keep-alive wait.
				m_evMeasur.Set();
				m_pCmnData.LoggingState = true;
				m_pRmtData.StartMeasLog();
				return true;
			}
			else if (type == EnumCmdReqType.MeasStop)
			{
				// 測定停止
				m_evMeasur.Reset();
				// Logging stops before the RMS command is sent, so a failed send still leaves
				// measuring stopped.
				m_pRmtData.StopMeasLog();

				m_pRmtData.GetCommandPrm(EnumRmtPrmCmd.Measur, false, out strCmd);
				strCmd = string.Format("{0} {1}", strCmd, DataCommon.EnumTextMgr.GetCmdPrmText(EnumMeasType.RMS));
				m_pCmnData.LoggingState = false;
			}
			else
			{
				return false;
			}

			if (strCmd != "")
			{
				ret = ReqCommand(strCmd, false, ref strErrCheckResp);
				if (ret == CommWorkResult.ErrorCheck)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_ErrorCheckResp, strErrCheckResp);
				}
				else if (ret != CommWorkResult.Success)
				{
					throw new RemoteCommErrorException(Resources.CmnMsgTitle_CommTimeout, Resources.CmnMsg_CommTimeout, true);
				}
			}
			return true;
		}
		
		///==========================================================================
		/// <summary>
		/// 通信スレッド：コマンドを送信処理する
		/// </summary>
		/// <param name="send">リクエストするコマンド</param>
		/// <param name="bWaitBusyOff">機器のBusyビットオフを待つかどうか</param>
		///==========================================================================
		private CommWorkResult ReqCommand(string send, bool bWaitBusyOff, ref string strErrCheckResp)
		{
			// Writes the command, then the instrument's error query, and reads the reply. A first
			// comma-separated field of "0" means success: "0,xyz" passes, while "12,xyz" returns
			// ErrorCheck with the whole reply in strErrCheckResp. Send or read failures return
			// Error. Each string gets its own newline terminator.
			string strCmd = "";
			string recevStr = "";
			strErrCheckResp = "";

			// コマンドを送付する
			m_pCmnData.AddLogCommEvent("[Request] Send Start! Cmd={0}", send);
			if (m_Comm.SendStr(string.Format("{0}\n", send)) != 0)
			{
				m_pCmnData.AddLogCommEvent("[Request] Send Error! Cmd={0}", send);

				return CommWorkResult.Error;
			}

			// ErrCheckを取得する
			strCmd = m_pCmnData.GetCommonCmd(EnumCmnCmdType.ErrCheck);
			if (m_Comm.SendStr(string.Format("{0}\n", strCmd)) != 0)
			{
				m_pCmnData.AddLogCommEvent("[Request] ErrCheck Send Error! Cmd={0}", send);

				return CommWorkResult.Error;
			}
			if (m_Comm.ReceiveStr(out recevStr) != 0)
			{
				m_pCmnData.AddLogCommEvent("[Request] ErrCheck Receive Error! Cmd={0}", send);

				return CommWorkResult.Error;
			}

			// ErrCheckResp
			if (recevStr.Length > 1 && recevStr[recevStr.Length - 1] == '\n')
			{
				// One trailing newline is removed, but only when the reply is longer than one
				// character.
				recevStr = recevStr.Substring(0, recevStr.Length - 1);
			}
			string[] retstr = recevStr.Split(',');
			if (retstr.Length < 1)
			{
				m_pCmnData.AddLogCommEvent("[Request] ErrCheck Result Error!  Cmd={0}, Err={1}", send, recevStr);
				return CommWorkResult.Error;
			}
			if (retstr[0] != "0")
			{
				strErrCheckResp = recevStr;

				m_pCmnData.AddLogCommEvent("[Request] ErrCheck Result Error!  Cmd={0}, Err={1}", send, recevStr);
				return CommWorkResult.ErrorCheck;
			}
    
			// Busyが解除されるまで待つ
			if (bWaitBusyOff)
			{
				// With bWaitBusyOff, the operation status is polled every 100 ms until Busy
				// clears, updating OpeStatus on each poll. A failed or non-numeric reply returns
				// Error. A set thread-end event leaves the loop, and the command is then reported
				// as successful.
				strCmd = m_pCmnData.GetCommonCmd(EnumCmnCmdType.OpeState);
				while (!m_evThreadEnd.WaitOne(100, false))
				{
					// 操作状態を取得する
					if (ReqInquiry(strCmd, out recevStr) != CommWorkResult.Success)
					{
						// 通信失敗
						return CommWorkResult.Error;
					}
					try
					{
						m_pCmnData.OpeStatus = Convert.ToUInt32(recevStr);
						if (!m_pCmnData.IsOpeStatus(EnumOpeStatusBit.Busy)) break;
					}
					catch (Exception)
					{
						// 無効な処理
						return CommWorkResult.Error;
					}
				}
			}

			m_pCmnData.AddLogCommEvent("[Request] Send Success! Cmd={0}", send);
			return CommWorkResult.Success;
		}

		///==========================================================================
		/// <summary>
		/// 通信スレッド：コマンドを送信して結果を取得する
		/// </summary>
		/// <param name="send">問い合わせするコマンド</param>
		/// <param name="recv">問い合わせの結果</param>
		private CommWorkResult ReqInquiry(string send, out string recv)
		{
			// recv is empty on every error return. Without an open link the query fails at once.
			recv = "";
			if (m_Comm == null)
			{
				return CommWorkResult.Error;
			}

			// コマンドを送信する
			if (m_Comm.SendStr(string.Format("{0}\n", send)) != 0)
			{
				m_pCmnData.AddLogCommEvent("[Qery] Send Error! Cmd={0}", send);

				return CommWorkResult.Error;
			}

			// ステータスバイト取得
			int cnt = 0;
			byte status = 0;
			while ((status & 0x01) != 0)
			{
				if (CheckStatusByte(ref status) != CommWorkResult.Success)
				{
					m_pCmnData.AddLogCommEvent("[Qery] ReadStatusByte Error! Cmd={0}", send);

					return CommWorkResult.Error;
				}
				cnt++;
				if (cnt > 50) break;
			}

			// 返事を受信する
			System.Threading.Thread.Sleep(4);
			// The reply is read after a 4 ms pause, and one trailing newline is stripped the same
			// way as in ReqCommand.
			if (m_Comm.ReceiveStr(out recv) != 0)
			{
				m_pCmnData.AddLogCommEvent("[Qery] Receive Error! Cmd={0}", send);

				return CommWorkResult.Error;
			}
			if (recv.Length > 1 && recv[recv.Length - 1] == '\n')
			{
				recv = recv.Substring(0, recv.Length - 1);
			}

			return CommWorkResult.Success;
		}

		///==========================================================================
		/// <summary>
		/// 通信スレッド：バイナリコマンドを送信処理する
		/// </summary>
		/// <param name="byBinData">送信するバイナリデーターへの参照</param>
		/// <param name="strErrCheckResp">装置がエラーの場合に返すエラーメッセージ</param>
		///==========================================================================
		private CommWorkResult ReqBinCommad(ref byte[] byBinData, ref string strErrCheckResp)
		{
			// Sends a binary block, then waits about 250 ms by reading the status byte 50 times, 5
			// ms apart, with the results ignored. It then checks the error reply the same way as
			// ReqCommand.
			strErrCheckResp = "";

			// バイナリーデータを送付する
			m_pCmnData.AddLogCommEvent("[Request] Send Start! (Send Bin Data)");
			if (m_Comm.SendBinData(ref byBinData) != 0)
			{
				m_pCmnData.AddLogCommEvent("[Request] Send Error! (Send Bin Data)");

				return CommWorkResult.Error;
			}

			// 少し待つ
			int cnt = 0;
			byte status = 0;
			while (cnt < 50)
			{
				System.Threading.Thread.Sleep(5);
				m_Comm.ReadStatusByte(ref status);
				cnt++;
			}

			// ErrCheckを取得する
			string recevStr = "";
			string strCmd = m_pCmnData.GetCommonCmd(EnumCmnCmdType.ErrCheck);
			if (m_Comm.SendStr(strCmd) != 0)
			{
				m_pCmnData.AddLogCommEvent("[Request] ErrCheck Send Error! (Send Bin Data)");

				return CommWorkResult.Error;
			}
			if (m_Comm.ReceiveStr(out recevStr) != 0)
			{
				m_pCmnData.AddLogCommEvent("[Request] ErrCheck Receive Error! (Send Bin Data)");

				return CommWorkResult.Error;
			}

			// ErrCheckResp
			if (recevStr.Length > 1 && recevStr[recevStr.Length - 1] == '\n')
			{
				recevStr = recevStr.Substring(0, recevStr.Length - 1);
			}
			string[] retstr = recevStr.Split(',');
			if (retstr.Length < 1)
			{
				m_pCmnData.AddLogCommEvent("[Request] ErrCheck Result Error! (Send Bin Data)  Err={0}", recevStr);
				return CommWorkResult.Error;
			}
			if (retstr[0] != "0")
			{
				strErrCheckResp = recevStr;

				m_pCmnData.AddLogCommEvent("[Request] ErrCheck Result Error! (Send Bin Data)  Err={0}", recevStr);
				return CommWorkResult.ErrorCheck;
			}

			m_pCmnData.AddLogCommEvent("[Request] Send Sucess! (BinData)");
			return CommWorkResult.Success;
		}

		///==========================================================================
		/// <summary>
		/// 通信スレッド：ステータスバイトを取得する
		/// </summary>
		/// <param name="status">ステータスバイトを返す変数への参照</param>
		///==========================================================================
		private CommWorkResult CheckStatusByte(ref byte status)
		{
			// Any non-zero return from the link counts as failure and is logged.
			if (m_Comm.ReadStatusByte(ref status) != 0)
			{
				m_pCmnData.AddLogCommEvent("[Check] ReadStatusByte Error!");

				return CommWorkResult.Error;
			}
			return CommWorkResult.Success;
		}

		///==========================================================================
		/// <summary>
		/// 通信スレッド：通報処理、プログレスバーの開始通知を行う
		/// </summary>
		/// <param name="type">プログレスの開始理由</param>
		/// <param name="max">プログレスバーの最大値</param>
		///==========================================================================
		private void ProgressStart(EnumCommProgType type, int max)
		{
			// BeginInvoke queues the handler on the main form's UI thread and returns without
			// waiting, so the worker does not block on the UI. With no form or no handler, the
			// notice is dropped.
			if (m_frmMain != null && m_CommProgressStart != null)
			{
				// コミュニケーション進捗状態開始通知キューに処理を積む
				m_frmMain.BeginInvoke(m_CommProgressStart, new object[2] {type, max});
			}

			return;
		}
		
		///==========================================================================
		/// <summary>
		/// 通信スレッド：プログレスバーの更新状態を通知を行う
		/// </summary>
		/// <param name="pos">プログレスバーの現在値</param>
		///==========================================================================
		private void ProgressNotice(int pos)
		{
			// Callers in this class pass -1 after the last step of each operation, on success and
			// on failure alike.
			if (m_frmMain != null && m_CommProgressNotice != null)
			{
				// コミュニケーション進捗状態更新通知キューに処理を積む
				m_frmMain.BeginInvoke(m_CommProgressNotice, new object[1] {pos});
			}

			return;
		}

		// 通信処理の結果
		private enum CommWorkResult
		{
			/// <summary>
			/// Callers test for Success and ErrorCheck; any other value is treated as a
			/// communication failure.
			/// </summary>
			Success = 0,
			Error = 2,
			ErrorCheck = 8,
		}
		
		///==========================================================================
		// スレッド所有データ
		///==========================================================================
		protected Thread m_Thread = null;
		/// <summary>
		/// Set by Exit to stop the worker. It also ends a Busy wait in ReqCommand.
		/// </summary>
		protected ManualResetEvent m_evThreadEnd = new ManualResetEvent(false);
		/// <summary>
		/// Set while the link is online. ThreadProc's keep-alive wait returns at once while it
		/// stays set.
		/// </summary>
		protected ManualResetEvent m_evConnect = new ManualResetEvent(false);
		/// <summary>
		/// Set by CommandRequest and cleared by the worker after each request, whether or not the
		/// request succeeded.
		/// </summary>
		protected ManualResetEvent m_evCmdReq = new ManualResetEvent(false);
		/// <summary>
		/// Set while measurement logging runs. It is tested with short waits and never consumed.
		/// </summary>
		protected ManualResetEvent m_evMeasur = new ManualResetEvent(false);

		/// <summary>
		/// The worker reads this only after it has seen m_evCmdReq set.
		/// </summary>
		protected EnumCmdReqType m_CmdReq = EnumCmdReqType.Unknown;
		/// <summary>
		/// Null while offline. ConnectAndTargetCheck creates it and DisconnectProc closes it.
		/// </summary>
		protected RCCommBase m_Comm = null;
		protected EnumModel m_Model;
		/// <summary>
		/// The model and this starting value are compared with the current settings on every
		/// ConnectAndTargetCheck, and any difference closes the link.
		/// </summary>
		protected CommInfo m_CommInfo = new CommInfo(EnumVenderID.NF, EnumProductID.APS_1102A, EnumRemoteCtrlIF.VISA_USBTMC);

		// 外部データ
		protected Form m_frmMain;
		protected DataCommonMgr m_pCmnData;
		protected DataRemoteMgr m_pRmtData;
		protected DataSequenceMgr m_pSeqData;

		// 通知ハンドラ
		public CommProgressStartHdr m_CommProgressStart;
		public CommProgressNoticeHdr m_CommProgressNotice;
		public CommErrorNoticeHdr m_CommErrorNotice;

		///==========================================================================
		/// <summary>
		/// リモートコントロールマネージャの通信処理スレッド実行関数
		/// </summary>
		///==========================================================================
		protected void ThreadProc()
		{
			// eswait omits the request event. In the busy states the loop wakes on the connect
			// event, which stays set while online, so it cycles continuously and still picks up
			// pending requests and measurements on each pass. Offline, it blocks until Exit.
			// ecwait blocks until a request, measuring, or Exit.
			WaitHandle[] eswait = { m_evThreadEnd, m_evConnect };
			WaitHandle[] ecwait = { m_evThreadEnd, m_evCmdReq, m_evMeasur };
			// cnt counts passes. When it has reached 5, the next pass runs the connect check and
			// resets it, so the check runs on every sixth pass, e.g. passes 6, 12 and 18. Each
			// pass also waits up to 100 ms on the end event after waking, which paces the loop.
			int cnt = 0;
			DateTime logTime = DateTime.Now;

			while (true)
			{
				// 通信の接続状態とシグナル状態に応じてイベントの待ち先を切り替える
				if (m_pCmnData.OutpState ||		// 出力がONなら
					m_pCmnData.IsOpeStatus(EnumOpeStatusBit.Seq_Hold | EnumOpeStatusBit.Seq_Run) ||
					m_evMeasur.WaitOne(10, false))
				{
					// 出力ON、機器操作中、測定中は接続状態のキープのみ
					WaitHandle.WaitAny(eswait);
				}
				else
				{
					// それ以外はキープ以外にコマンド要求を処理が重要
					WaitHandle.WaitAny(ecwait);
				}

				// スレッド終了のシグナル状態ならスレッドを終了する
				if (m_evThreadEnd.WaitOne(100, false)) break;
				
				// 状態をチェックする
				bool bReqTaken = false;  // この周回で要求を受け取ったか
				try
				{
					bool bJustConnected = false;  // 通信開始直後かどうか

					// 接続状態確認および機器の接続状態の確認
					if (cnt >= 5)
					{
						cnt = 0;
						if (!ConnectAndTargetCheck())
						{
							// 機器の状態をモニタリングする
							Monitoring(false);
						}
						bJustConnected = true;
					}
					else cnt++;

					// 測定データの読み出し
					TimeSpan dts = DateTime.Now - logTime;

					// Measurement data is read when logging is on and LogSaveInterval seconds have
					// passed; an interval of 2 needs 2000 ms since the last row. A connect check
					// runs first unless this pass already did one.
					if (m_evMeasur.WaitOne(10, false) &&
						dts.TotalMilliseconds >= m_pRmtData.LogSaveInterval * 1000)
				    {
						if (!bJustConnected)
						{
							ConnectAndTargetCheck();
							bJustConnected = true;
						}
						Measuring();
						logTime = DateTime.Now;
				    }
				
					// リクエストの確認
					if (m_evCmdReq.WaitOne(10, false))
					{
						// bReqTaken makes the finally block clear the request even if the connect
						// check or the handler throws.
						bReqTaken = true;
						if (!bJustConnected)
						{
							ConnectAndTargetCheck();
							bJustConnected = true;
						}
					    CommandRequestProc();
					}
				}
				catch (RemoteCommErrorException ex)
				{
					// こちらでエラーが発生したらユーザーに通知する
					if (ex.CommDisconnect)
					{
						// An error flagged CommDisconnect closes the link and resets cnt. The link
						// is then reopened by the next request, the next measurement, or the sixth
						// pass.
						cnt = 0;
						DisconnectProc();
					}
					if (m_frmMain != null && m_CommErrorNotice != null)
					{
						m_frmMain.BeginInvoke(m_CommErrorNotice, new object[2] {ex.Message, ex.GuideTitle});
					}
				}
				finally
				{
					// 機器操作の場合はいかなる場合にもシグナル状態を解除する
					if (bReqTaken)
					{
						m_CmdReq = EnumCmdReqType.Unknown;
						m_evCmdReq.Reset();
					}
				}
			}

			// 終了処理を行う
			DisconnectProc();
		}
	}
}
