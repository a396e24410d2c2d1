/*
 * A strongly typed accessor for the main frame's localized strings: message texts, message titles
 * and progress captions. A single ResourceManager is created on first use and cached in a static
 * field, and every string property goes through it. Each lookup passes the optional Culture
 * override, so the same key can be served in another language without changing callers. The class
 * holds no other state, and its members are all static apart from the unused constructor.
 */
using System.Diagnostics;            // Debug
using System.ComponentModel;         // EditorBrowsableAttribute
using DataCommon;

namespace CS_APS.src._01.Main.FormMainFrame
{
    /// <summary>
    /// FormMain
    /// 文字列リソース取得ヘルパクラス
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class FormMainFrame_Res
    {

        /// <summary>
        /// Cached manager, null until ResourceManager is first read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Culture override passed to every lookup; while null, lookups use the thread's
        /// CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// The internal constructor exists only for the generator; all members are static, so no
        /// instance is needed.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FormMainFrame_Res()
        {
        }

        /// <summary>
        ///   このクラスによって使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Lazy creation means the assembly's resources are not touched until the first
                // string is requested.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the embedded resources name; if it does not,
                    // GetString throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CS_APS.src._01.Main.FormMainFrame.FormMainFrame_Res", typeof(FormMainFrame_Res).Assembly);
                    // Assigned through a temporary so the field never holds a partly built value.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをすべてのリソース参照で使用し
        ///   ます。すべてのリソース参照がそのカルチャに対するもので正しくない可能性があ
        ///   る場合は、CurrentUICulture プロパティを明示的に設定してください。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                // Returns only the override; a null here does not mean there is no culture, only
                // that the UI culture applies.
                return resourceCulture;
            }
            set
            {
                // Setting this affects every later lookup in the class, across all threads,
                // because the field is static.
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   {0}
        ///ファイルが存在しません
        /// </summary>
        internal static string Msg_CloseLogging
        {
            get
            {
                // GetString returns null if the key is absent for the culture and its fallbacks;
                // callers format any placeholder in the text themselves.
                return ResourceManager.GetString("Msg_CloseLogging", resourceCulture);
            }
        }

        /// <summary>
        ///   アプリケーションを終了しますか？
        /// ロギング中のデータは保存されません
        /// </summary>
        internal static string Msg_ExitProgram
        {
            get
            {
                // Text shown when confirming application exit.
                return ResourceManager.GetString("Msg_ExitProgram", resourceCulture);
            }
        }

        /// <summary>
        ///   ファイル保存
        /// </summary>
        internal static string MsgTitle_CloseLogging
        {
            get
            {
                // Title paired with Msg_CloseLogging.
                return ResourceManager.GetString("MsgTitle_CloseLogging", resourceCulture);
            }
        }

        /// <summary>
        ///   アプリケーション
        /// 終了要求
        /// </summary>
        internal static string MsgTitle_ExitProgram
        {
            get
            {
                // Title paired with Msg_ExitProgram.
                return ResourceManager.GetString("MsgTitle_ExitProgram", resourceCulture);
            }
        }

        /// <summary>
        ///   デバイス選択
        /// </summary>
        internal static string MsgTitle_StartConnectDev
        {
            get
            {
                // Title used when choosing a device to connect.
                return ResourceManager.GetString("MsgTitle_StartConnectDev", resourceCulture);
            }
        }

        /// <summary>
        ///   メモリデータ設定中...
        /// </summary>
        internal static string ProgressMsg_MemRecall
        {
            get
            {
                // Progress caption shown while memory data is being recalled.
                return ResourceManager.GetString("ProgressMsg_MemRecall", resourceCulture);
            }
        }

        /// <summary>
        ///   初期化中...
        /// </summary>
        internal static string ProgressMsg_MemReset
        {
            get
            {
                // Progress caption shown during the memory reset.
                return ResourceManager.GetString("ProgressMsg_MemReset", resourceCulture);
            }
        }

        /// <summary>
        ///   メモリ保存中...
        /// </summary>
        internal static string ProgressMsg_MemStore
        {
            get
            {
                // Progress caption shown while storing to memory.
                return ResourceManager.GetString("ProgressMsg_MemStore", resourceCulture);
            }
        }

        /// <summary>
        ///   装置初期化中...
        /// </summary>
        internal static string ProgressMsg_RemoteControl
        {
            get
            {
                // Progress caption shown while remote control runs.
                return ResourceManager.GetString("ProgressMsg_RemoteControl", resourceCulture);
            }
        }

        /// <summary>
        ///   シーケンスデータ設定中...
        /// </summary>
        internal static string ProgressMsg_SeqDataSetting
        {
            get
            {
                // Progress caption shown while sequence data is being sent.
                return ResourceManager.GetString("ProgressMsg_SeqDataSetting", resourceCulture);
            }
        }

        /// <summary>
        ///   波形データ設定中...
        /// </summary>
        internal static string ProgressMsg_WaveDataSetting
        {
            get
            {
                // Progress caption shown while waveform data is being sent.
                return ResourceManager.GetString("ProgressMsg_WaveDataSetting", resourceCulture);
            }
        }
    }
}
