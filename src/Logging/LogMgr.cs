using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;

namespace Logging
{
    #region [Log Spool Data Save]
    /// <summary>
    /// Log data 정보 교환용 클래스
    /// </summary>
    public class LogData
    {
        /// <summary>
        /// 로그의 종류 : 배열 인덱스와 일치해야함
        /// </summary>
        public EnumLogType logType;
        /// <summary>
        /// The logType value doubles as the index into the spool array, so enum order must match
        /// the spool order.
        /// </summary>
        public string strLogMsg;

        public LogData(EnumLogType type, string msg) {
            logType = type;
            strLogMsg = msg;
        }
    }

    /// <summary>
    /// Log Data를 저장관리하는 클래스
    /// </summary>
    public class LogSpoolData
    {
        /// <summary>
        /// file name
        /// </summary>
        public string filename = "";
        /// <summary>
        /// 최대 적재 건수
        /// </summary>
        public int max_num = 0;

        /// <summary>
        /// 최대 갯수만큼 관리하기 위한 List
        /// </summary>
        private List<string> spool = new List<string>();

        public LogSpoolData(string strFileName, int nMaxNum) {
            filename = strFileName;
            max_num = nMaxNum;
        }
        /// <summary>
        /// Log text data count
        /// </summary>
        public int DataCount {
            get {
                return spool.Count;
            }
        }
        /// <summary>
        /// Index를 사용하여 Log text를 Read 만 하도록 하는 Index
        /// </summary>
        /// <param name="index">Data index</param>
        /// <returns>Log text</returns>
        public string this[int index]
        {
            get
            {
                // Out-of-range reads return an empty string instead of throwing.
                if (index < 0 || index >= spool.Count)
                {
                    return "";
                }
                return spool[index];
            }
        }
        /// <summary>
        /// Data 를 spool List 의 뒤쪽에 ADD 하는 Method
        /// </summary>
        /// <param name="add"></param>
        public void Add(string add)
        {
            spool.Add(add);
        }
        /// <summary>
        /// 최대 갯수 제한을 초과하는 상위 index부터 삭제하는 Method
        /// </summary>
        public void CheckMaxNum()
        {
            // A max_num of zero or less means the spool grows without limit.
            if (max_num <= 0) return;

            // The oldest lines are dropped first, so the file keeps the most recent max_num
            // entries; with 100 and 103 lines, the first 3 are removed.
            while (spool.Count > max_num)
            {
                spool.RemoveAt(0);
            }
        }
    }
    #endregion

    /// <summary>
    /// Log 파일 생성 관리 클래스
    /// </summary>
    public class LogMgr
    {
        /// <summary>
        /// Log 데이터 저장 쓰레드
        /// </summary>
        protected Thread m_ThreadLog;
        /// <summary>
        /// 쓰레드 종료 요청 이벤트
        /// </summary>
        protected AutoResetEvent m_evThreadEnd = new AutoResetEvent(false);
        /// <summary>
        /// 로그 데이터 추가요청 이벤트
        /// </summary>
        protected ManualResetEvent m_evAddLog = new ManualResetEvent(false);
        /// <summary>
        /// 저장할 로그 List
        /// </summary>
        protected List<LogData> m_LogList = new List<LogData>();
        /// <summary>
        /// 파일 쓰기 최적화를 위한 각 로그별 저장 공간을 구분해줌
        /// </summary>
        private LogSpoolData[] m_Spools = {
               new LogSpoolData("Operation.log", 100),
               new LogSpoolData("RemoteComm.log", 300),
               new LogSpoolData("Application.log", 100)};
            /// <summary>
        /// 로그데이터 저장 폴더명
        /// 형태 "\\Log\\"
        /// 항상 위의 형태와 같아야 함 ( 상하위 디렉토리 처리를 하지 않음 )
        /// </summary>
        private string m_strLogDir = "\\Log\\";


        public LogMgr()
        {
            m_ThreadLog = null;
        }

        /// <summary>
        /// The finalizer joins the writer thread, so it blocks until that thread reads the end
        /// event.
        /// </summary>
        ~LogMgr()
        {
            ExitMgr();
        }

        /// <summary>
        /// Log Data Save Thread 초기화
        /// </summary>
        public void InitMgr()
        {
            // Stopping any running thread first prevents two writers when InitMgr is called twice;
            // this also discards queued messages.
            ExitMgr();

            try
            {
                if (m_ThreadLog == null)
                {
                    m_ThreadLog = new Thread(new ThreadStart(ThreadProc));
                    m_ThreadLog.Start();
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Log Data Save Thread 종료
        /// </summary>
        public void ExitMgr()
        {
            // Set comes before Join because the thread exits only after it sees the end event.
            if (m_ThreadLog != null)
            {
                m_evThreadEnd.Set();
                m_ThreadLog.Join();

                m_ThreadLog = null;
            }

            // Unwritten messages are dropped on exit, and the event is reset under the same lock
            // so the next thread does not wake to an empty list.
            lock (((System.Collections.ICollection)m_LogList).SyncRoot)
            {
                while (m_LogList.Count > 0)
                {
                    m_LogList.RemoveAt(0);
                }

                m_evAddLog.Reset();
            }
        }

        public void AddLogMsg(EnumLogType logType, string strMsg)
        {
            lock (((System.Collections.ICollection)m_LogList).SyncRoot)
            {
                // The format uses the 12-hour "hh" with no AM/PM marker, so morning and afternoon
                // entries look the same.
                m_LogList.Add(new LogData(logType, string.Format("{0}\t{1}", DateTime.Now.ToString("yy/MM/dd hh:mm:ss"), strMsg)));
                m_evAddLog.Set();
            }
        }

        /// <summary>
        /// 쓰레드 처리 Proc
        /// </summary>
        protected void ThreadProc()
        {
            WaitHandle[] evWait = { m_evThreadEnd, m_evAddLog };
            int nEvent = -1;

            while (true)
            {
                // The end event is index 0 and takes priority. A 5-second timeout (WaitTimeout)
                // also reaches the write step, which returns at once when the list is empty.
                nEvent = WaitHandle.WaitAny(evWait, 5000, false);
                if (nEvent == 0)
                {
                    // Thread End Event
                    return;
                }

                WriteLogFileProc();
            }
        }

        /// <summary>
        /// 파일 저장을 위하여 각 던져진 데이터를 타입별로 별도 저장 후
        /// 지정된 일정량이 되면 파일에 저장함
        /// 로그파일의 저장공간을 조절하여 최대 저장량을 제어
        /// </summary>
        private void WriteLogFileProc()
        {
            // 로그 타입 (저장될 파일)별 구분
            uint flag = 0;
            // The queue is emptied into the spools inside the lock; file I/O happens after the
            // lock is released so callers of AddLogMsg are not blocked.
            lock (((System.Collections.ICollection)m_LogList).SyncRoot)
            {
                if (m_LogList.Count <= 0)
                {
                    // The manual-reset event stays signaled until it is reset here; without this
                    // reset WaitAny would spin.
                    m_evAddLog.Reset();
                    return;
                }

                foreach (LogData data in m_LogList)
                {
                    // Log types outside the spool range are silently discarded.
                    if ((int)data.logType >= 0 && (int)data.logType < m_Spools.Length)
                    {
                        // Each bit marks a spool that received new lines; only those files are
                        // rewritten. This limits the spool count to 32.
                        flag |= (uint)(1 << ((int)data.logType));
                        m_Spools[(int)data.logType].Add(data.strLogMsg);
                    }
                }

                // List Clear
                m_LogList.Clear();
            }

            // Write Log File : 별도 파일로 저장
            for (int i = 0; i < m_Spools.Length; i++)
            {
                // The spool is trimmed before writing, so each file never holds more than max_num
                // lines.
                if ((flag & (1 << i)) != 0)
                {
                    m_Spools[i].CheckMaxNum();
                    WriteLogFile(m_Spools[i]);
                }
            }
        }

        /// <summary>
        /// Log 파일에 Write
        /// </summary>
        /// <param name="data"></param>
        private void WriteLogFile(LogSpoolData data)
        {
            StreamWriter file = null;
            // The log directory path must start and end with a backslash because it is appended
            // directly to the startup path.
            string dir = Application.StartupPath + m_strLogDir; ;

            try
            {
                //로그 폴더가 없으면 생성한다.
                if (m_strLogDir != "" && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                dir = string.Format("{0}\\{1}", dir, data.filename);
                // append=false rewrites the whole file from the spool each time, which is how the
                // file size stays capped.
                file = new StreamWriter(dir, false, System.Text.Encoding.Default);
                if (file == null)
                {
                    return;
                }

                for (int i = 0; i < data.DataCount; i++)
                {
                    file.Write(data[i] + "\r\n");
                }
            }
            catch (Exception ex)
            {
                // This message box runs on the logging thread, and it blocks further writes until
                // the user dismisses it.
                MessageBox.Show(string.Format("WriteLogFile(...) Error!\n{0}", ex.Message));
            }
            finally
            {
                if (file != null)
                {
                    file.Close();
                }
            }
        }
    }
}
