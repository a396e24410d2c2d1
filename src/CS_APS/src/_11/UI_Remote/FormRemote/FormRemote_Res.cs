namespace CS_APS.src._11.UI_Remote.FormRemote {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class FormRemote_Res {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FormRemote_Res() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CS_APS.src._11.UI_Remote.FormRemote.FormRemote_Res", typeof(FormRemote_Res).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setting Data File (*.RData)|*.RData|Import Setting File (*.*)|*.*.
        /// </summary>
        internal static string FILEOPEN_FILTER_DATA {
            get {
                return ResourceManager.GetString("FILEOPEN_FILTER_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setting Data File (*.RData)|*.RData.
        /// </summary>
        internal static string FILESAVE_FILTER_DATA {
            get {
                return ResourceManager.GetString("FILESAVE_FILTER_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close the arbitrary wave editor before leaving this screen..
        /// </summary>
        internal static string Msg_CloseArbEdit {
            get {
                return ResourceManager.GetString("Msg_CloseArbEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The setting file could not be loaded.\n{0}.
        /// </summary>
        internal static string Msg_LoadFileError {
            get {
                return ResourceManager.GetString("Msg_LoadFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The output is on. Turn the output off and continue?.
        /// </summary>
        internal static string Msg_OutpOff {
            get {
                return ResourceManager.GetString("Msg_OutpOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset all settings stored in the instrument memory?.
        /// </summary>
        internal static string Msg_ResetMemory {
            get {
                return ResourceManager.GetString("Msg_ResetMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The setting file could not be saved..
        /// </summary>
        internal static string Msg_SaveFileError {
            get {
                return ResourceManager.GetString("Msg_SaveFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turn the output off before changing this selection..
        /// </summary>
        internal static string Msg_SelectAfterOutpOff {
            get {
                return ResourceManager.GetString("Msg_SelectAfterOutpOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turn the output off before changing this setting..
        /// </summary>
        internal static string Msg_SettingAfterOutpOff {
            get {
                return ResourceManager.GetString("Msg_SettingAfterOutpOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Changing this resets the current settings. Continue?.
        /// </summary>
        internal static string Msg_SettingReset {
            get {
                return ResourceManager.GetString("Msg_SettingReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arbitrary Wave Editor Open.
        /// </summary>
        internal static string MsgTitle_CloseArbEdit {
            get {
                return ResourceManager.GetString("MsgTitle_CloseArbEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Load Error.
        /// </summary>
        internal static string MsgTitle_LoadFileError {
            get {
                return ResourceManager.GetString("MsgTitle_LoadFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Off.
        /// </summary>
        internal static string MsgTitle_OutpOff {
            get {
                return ResourceManager.GetString("MsgTitle_OutpOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Memory Reset.
        /// </summary>
        internal static string MsgTitle_ResetMemory {
            get {
                return ResourceManager.GetString("MsgTitle_ResetMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Save Error.
        /// </summary>
        internal static string MsgTitle_SaveFileError {
            get {
                return ResourceManager.GetString("MsgTitle_SaveFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Is On.
        /// </summary>
        internal static string MsgTitle_SelectAfterOutpOff {
            get {
                return ResourceManager.GetString("MsgTitle_SelectAfterOutpOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Is On.
        /// </summary>
        internal static string MsgTitle_SettingAfterOutpOff {
            get {
                return ResourceManager.GetString("MsgTitle_SettingAfterOutpOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setting Reset.
        /// </summary>
        internal static string MsgTitle_SettingReset {
            get {
                return ResourceManager.GetString("MsgTitle_SettingReset", resourceCulture);
            }
        }
    }
}
