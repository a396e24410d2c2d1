using System.Text;

namespace CS_APS.src._31.Dlg_ArbEdit.UCtrlSpline
{
    /// <summary>
    /// Typed accessor for the spline editor's localized file-dialog filter strings.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class UCtrlSpline_Res {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCtrlSpline_Res() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is created lazily on first use. Two threads racing here may each
                // build one, and the last one assigned is kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource's namespace and file name, or
                    // every lookup returns null.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CS_APS.src._31.Dlg_ArbEdit.UCtrlSpline.UCtrlSpline_Res", typeof(UCtrlSpline_Res).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // A null culture makes GetString use the current UI culture.
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point files (*.pnt)|*.pnt|All files (*.*)|*.*.
        /// </summary>
        internal static string FILE_FILTER_TEXT {
            get {
                // The value is in OpenFileDialog/SaveFileDialog filter syntax: pairs of a
                // description and a pattern, separated by "|".
                return ResourceManager.GetString("FILE_FILTER_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extra files(*.extra)|*.extra|All files (*.*)|*.*.
        /// </summary>
        internal static string FILE_FILTER_TEXT2 {
            get {
                // Same pair format as FILE_FILTER_TEXT; the entry count must stay even or the
                // dialog Filter setter throws.
                return ResourceManager.GetString("FILE_FILTER_TEXT2", resourceCulture);
            }
        }
    }
}
