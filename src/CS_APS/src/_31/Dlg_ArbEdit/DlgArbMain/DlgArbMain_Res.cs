/*
 * Exposes the waveform editor's error, prompt and file-filter strings as static properties. Each
 * property fetches the entry whose key is the property's own name, through one lazily created
 * ResourceManager. Every lookup passes the Culture value, so setting Culture once switches the
 * language of all later lookups made through this class.
 */
namespace CS_APS.src._31.Dlg_ArbEdit.DlgArbMain {
    /// <summary>
    ///   A strongly-typed resource class for the waveform editor's messages and file filters.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DlgArbMain_Res {
        
        /// <summary>
        /// Created on first access to ResourceManager and then reused, so each property below
        /// shares the same instance.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default, in which case each lookup falls back to the calling thread's
        /// CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// No instance is needed, because every member is static.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DlgArbMain_Res() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // This base name has to match the full name of the embedded resource, which is
                    // the namespace plus the class name. If the two drift apart, the build still
                    // succeeds, but GetString throws MissingManifestResourceException at run time.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CS_APS.src._31.Dlg_ArbEdit.DlgArbMain.DlgArbMain_Res", typeof(DlgArbMain_Res).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Settable from outside, so that these strings can be fetched in a language other than the
        /// UI thread's.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Affects only lookups made through this class, not other resource classes or the
            // thread's own culture.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each getter makes a fresh GetString call, with the key spelled exactly as the property
        /// name. A key missing from an otherwise present resource set yields null instead of an
        /// exception, so a misspelled key shows up only as an empty or null message when it is
        /// used.
        /// </summary>
        internal static string ArbErrMsg_MemoryAllocFailer { get { return ResourceManager.GetString("ArbErrMsg_MemoryAllocFailer", resourceCulture); } }
        internal static string ArbErrMsg_FileReadFailer { get { return ResourceManager.GetString("ArbErrMsg_FileReadFailer", resourceCulture); } }
        internal static string ArbErrMsg_FileWriteFailer { get { return ResourceManager.GetString("ArbErrMsg_FileWriteFailer", resourceCulture); } }
        internal static string ArbErrMsg_CplipBoardErr { get { return ResourceManager.GetString("ArbErrMsg_CplipBoardErr", resourceCulture); } }
        internal static string ArbErrMsg_NoPluginDll { get { return ResourceManager.GetString("ArbErrMsg_NoPluginDll", resourceCulture); } }
        internal static string ArbErrMsg_WrongFileFormat { get { return ResourceManager.GetString("ArbErrMsg_WrongFileFormat", resourceCulture); } }
        /// <summary>
        /// These keys, like all the others, get their wording only from the resource file, so the
        /// text can differ per culture without any code change.
        /// </summary>
        internal static string SplErrMsg_NoSplinePoint { get { return ResourceManager.GetString("SplErrMsg_NoSplinePoint", resourceCulture); } }
        internal static string SplErrMsg_SplineSameLR { get { return ResourceManager.GetString("SplErrMsg_SplineSameLR", resourceCulture); } }
        internal static string SplErrMsg_SplinePointOver { get { return ResourceManager.GetString("SplErrMsg_SplinePointOver", resourceCulture); } }
        internal static string CrtErrMsg_WrongConst { get { return ResourceManager.GetString("CrtErrMsg_WrongConst", resourceCulture); } }
        internal static string CrtErrMsg_EvalNumErr { get { return ResourceManager.GetString("CrtErrMsg_EvalNumErr", resourceCulture); } }
        internal static string CrtErrMsg_EvalFuncParenthErr { get { return ResourceManager.GetString("CrtErrMsg_EvalFuncParenthErr", resourceCulture); } }
        internal static string CrtErrMsg_EvalParenthErr { get { return ResourceManager.GetString("CrtErrMsg_EvalParenthErr", resourceCulture); } }
        internal static string CrtErrMsg_EvalFuncArgErr { get { return ResourceManager.GetString("CrtErrMsg_EvalFuncArgErr", resourceCulture); } }
        internal static string CrtErrMsg_EvalDivByZero { get { return ResourceManager.GetString("CrtErrMsg_EvalDivByZero", resourceCulture); } }
        internal static string CrtErrMsg_EvalNotEnoughBuf { get { return ResourceManager.GetString("CrtErrMsg_EvalNotEnoughBuf", resourceCulture); } }
        internal static string CrtErrMsg_EvalNotECode { get { return ResourceManager.GetString("CrtErrMsg_EvalNotECode", resourceCulture); } }
        internal static string CrtErrMsg_EvalStackOver { get { return ResourceManager.GetString("CrtErrMsg_EvalStackOver", resourceCulture); } }
        internal static string CrtErrMsg_NoEnableData { get { return ResourceManager.GetString("CrtErrMsg_NoEnableData", resourceCulture); } }
        internal static string ArbAskMsg_EndConfirm { get { return ResourceManager.GetString("ArbAskMsg_EndConfirm", resourceCulture); } }
        internal static string ArbAskMsgTitle_EndConfirm { get { return ResourceManager.GetString("ArbAskMsgTitle_EndConfirm", resourceCulture); } }
        /// <summary>
        /// These three filter getters return whatever text the resource holds; no format is checked
        /// here.
        /// </summary>
        internal static string FILE_FILTER_BIN { get { return ResourceManager.GetString("FILE_FILTER_BIN", resourceCulture); } }
        internal static string FILE_FILTER_TEXT { get { return ResourceManager.GetString("FILE_FILTER_TEXT", resourceCulture); } }
        internal static string FILE_FILTER_BINTEXT { get { return ResourceManager.GetString("FILE_FILTER_BINTEXT", resourceCulture); } }
    }
}
