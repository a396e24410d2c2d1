/*
 * Sets up and runs the Windows Forms application. It hooks two process-wide handlers that show an
 * uncaught exception's message and stack trace in a message box, and it switches the UI culture to
 * Japanese when the runtime offers that culture. It then runs FormMainFrame as the main window. An
 * exception escaping the message loop is shown the same way in Main's catch block, and finally
 * disposes the form however Run ends.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace CS_APS
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            //---------------------------------------------------------------
            //例外捕捉イベント登録
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // ThreadException receives exceptions thrown on the UI thread inside the message loop,
            // and the AppDomain's UnhandledException receives those from other threads; both are
            // attached before the form is created.
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(Application_UnhandledException);
            //---------------------------------------------------------------

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //ウィンドウ表示言語設定
            System.Globalization.CultureInfo[] cultures =
            CultureInfo.GetCultures(CultureTypes.AllCultures);
            CultureInfo jpCulture = null;
            int cultIdx;
            // Scans every known culture for LCID 1041; if none matches, jpCulture stays null and
            // the thread keeps its default UI culture.
            for (cultIdx = 0; cultIdx < cultures.Length; ++cultIdx)
            {
                if (cultures[cultIdx].LCID == 1041)   //ja-JP
                {
                    jpCulture = cultures[cultIdx];
                    break;
                }
            }
            if (jpCulture != null)
            {   //言語設定発見→設定
                try
                {
                    // The UI culture decides which localized resources
                    // ComponentResourceManager.ApplyResources loads, so it is set before the form
                    // is built; a failure is ignored and the default culture stays.
                    Thread.CurrentThread.CurrentUICulture = jpCulture;
                }
                catch (Exception)
                {
                }
            }


            FormMainFrame F = null;
            try
            {
                F = new FormMainFrame();
                Application.Run(F);
            }
            catch (Exception exc)
            {
                if (exc != null)
                {
                    //メッセージ生成
                    string msg = string.Format("Program Error!\n[Message]\n{0}\n\n[StackTrace]\n{1}",
                        exc.Message, exc.StackTrace);
                    System.Windows.Forms.MessageBox.Show(msg, "Error", System.Windows.Forms.MessageBoxButtons.OK);
                }
            }
            finally
            {
                // F is null if the constructor threw, and IsDisposed is true if closing already
                // disposed the form; Dispose runs only in the other case.
                if (null != F)
                {
                    if (!(F.IsDisposed))
                    {
                        F.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// UIスレッドでの非ハンドルな例外スロータイベント登録
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // After this handler returns, the message loop keeps running; the exception is shown,
            // not rethrown.
            if (e.Exception != null)
            {
                //メッセージ生成
                string msg = string.Format("Application_ThreadException Event\n[Message]\n{0}\n\n[StackTrace]\n{1}",
                    e.Exception.Message, e.Exception.StackTrace);
                System.Windows.Forms.MessageBox.Show(msg, "Error", System.Windows.Forms.MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// 非UIスレッドでの非ハンドルな例外スロータイベント登録
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject may not be an Exception, and then nothing is shown; the runtime
            // still ends the process after this event.
            Exception exc = e.ExceptionObject as Exception;
            if (exc != null)
            {
                //メッセージ生成
                string msg = string.Format("Application_UnhandledException Event\n[Message]\n{0}\n\n[StackTrace]\n{1}",
                    exc.Message, exc.StackTrace);
                System.Windows.Forms.MessageBox.Show(msg, "Error", System.Windows.Forms.MessageBoxButtons.OK);
            }
        }
    }
}
