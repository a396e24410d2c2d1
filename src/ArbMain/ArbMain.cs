using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using CS_APS.src._31.Dlg_ArbEdit.DlgArbMain;
using CS_APS.src._31.Dlg_ArbEdit.UCtrlCreate;
using Utility;
namespace ArbMain
{
    /// <summary>
    /// Maps each editor error code to its localized message. The table stays empty until
    /// CreateHashtable runs, so every lookup before that behaves as an unknown code.
    /// </summary>
    public class ErrorMsgManager
    {
        /// <summary>
        /// Shared by all callers and keyed by the boxed ErrorCode value. Boxed enums compare by
        /// value, so any ErrorCode with the same value finds the entry. Hashtable allows many
        /// concurrent readers with one writer, but nothing here stops two threads from calling
        /// CreateHashtable at once.
        /// </summary>
        private static System.Collections.Hashtable ht = new System.Collections.Hashtable();

        /// <summary>
        /// Fills the table from the resource strings. Each string is read when this runs, so
        /// messages follow the UI culture active at that moment, not a later one. Call it again
        /// after a culture change to refresh the text. The indexer assignment overwrites an
        /// existing key instead of throwing as Add would, so repeated calls are allowed.
        /// </summary>
        public static void CreateHashtable()
        {
            // Each assignment stands alone, so their order does not matter. A code left out here
            // makes GetErrorMsg return an empty string, and the caller shows no text.
            ht[ErrorCode.MemoryAllocFailer] = DlgArbMain_Res.ArbErrMsg_MemoryAllocFailer;
            ht[ErrorCode.FileReadFailer] = DlgArbMain_Res.ArbErrMsg_FileReadFailer;
            ht[ErrorCode.FileWriteFailer] = DlgArbMain_Res.ArbErrMsg_FileWriteFailer;
            ht[ErrorCode.CplipBoardErr] = DlgArbMain_Res.ArbErrMsg_CplipBoardErr;
            ht[ErrorCode.NoPluginDll] = DlgArbMain_Res.ArbErrMsg_NoPluginDll;
            ht[ErrorCode.WrongFileFormat] = DlgArbMain_Res.ArbErrMsg_WrongFileFormat;
            // The spline messages use the SplErrMsg resource names. The expression and creation
            // messages below use CrtErrMsg. A new code needs both an entry here and a resource
            // string.
            ht[ErrorCode.NoSplinePoint] = DlgArbMain_Res.SplErrMsg_NoSplinePoint;
            ht[ErrorCode.SplineSameLR] = DlgArbMain_Res.SplErrMsg_SplineSameLR;
            ht[ErrorCode.SplinePointOver] = DlgArbMain_Res.SplErrMsg_SplinePointOver;
            ht[ErrorCode.WrongConst] = DlgArbMain_Res.CrtErrMsg_WrongConst;
            ht[ErrorCode.EvalNumErr] = DlgArbMain_Res.CrtErrMsg_EvalNumErr;
            ht[ErrorCode.EvalFuncParenthErr] = DlgArbMain_Res.CrtErrMsg_EvalFuncParenthErr;
            ht[ErrorCode.EvalParenthErr] = DlgArbMain_Res.CrtErrMsg_EvalParenthErr;
            ht[ErrorCode.EvalFuncArgErr] = DlgArbMain_Res.CrtErrMsg_EvalFuncArgErr;
            ht[ErrorCode.EvalDivByZero] = DlgArbMain_Res.CrtErrMsg_EvalDivByZero;
            ht[ErrorCode.EvalNotEnoughBuf] = DlgArbMain_Res.CrtErrMsg_EvalNotEnoughBuf;
            ht[ErrorCode.EvalNotECode] = DlgArbMain_Res.CrtErrMsg_EvalNotECode;
            ht[ErrorCode.EvalStackOver] = DlgArbMain_Res.CrtErrMsg_EvalStackOver;
            // This code reuses the EvalNumErr resource string, so both codes show the same text.
            // Giving it its own message means adding a resource and changing only this line.
            ht[ErrorCode.EvalUnknownECode] = DlgArbMain_Res.CrtErrMsg_EvalNumErr;
            // A resource missing from the current culture falls back to the neutral resources. If
            // no resource holds the key at all, the stored value is null, and GetErrorMsg then
            // returns null instead of an empty string.
            ht[ErrorCode.NoEnableData] = DlgArbMain_Res.CrtErrMsg_NoEnableData;

        }

        /// <summary>
        /// Returns an empty string, never throws, for a code that is not in the table, including
        /// every code before CreateHashtable has run. An entry that is in the table but holds null
        /// is returned as null, so callers that concatenate or measure the result should allow for
        /// both.
        /// </summary>
        public static string GetErrorMsg( ErrorCode Code )
        {
            // Contains tests the key, so the cast below only runs for codes that were stored. The
            // cast to string works because every stored value is a resource string or null.
            if( !ht.Contains( Code ) ) { return ""; }
            return (string)ht[Code];
        }

        /// <summary>
        /// Shows the code's message in an error box with OK. Returns early for unmapped codes.
        /// </summary>
        public static void ShowErrMessageBox(ErrorCode Code)
        {
            if( ! ht.Contains(Code) ) { return; }
            UserMessage.UserMessageBox(null, GetErrorMsg(Code), EnumIconType.ICON_ERROR, EnumBtnType.BTN_OKONLY);
        }

    }

}


namespace CS_APS.src._31.Dlg_ArbEdit.UCtrlCreate
{
    using System;


    /// <summary>
    /// Strongly typed access to the UCtrlCreate_Res resources. Each property looks up its key by
    /// name at call time, so renaming a key in the resource file makes that property return null
    /// rather than fail to build.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UCtrlCreate_Res {
        
        /// <summary>
        /// Created on first use of ResourceManager. Two threads racing on first use may each build
        /// one, and the last assignment wins. Both load the same resources, so lookups still agree.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default. A null culture makes GetString use the thread's CurrentUICulture, so
        /// labels follow the UI language unless Culture is set.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCtrlCreate_Res() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource's namespace and file name
                    // exactly. If they differ, the first GetString call throws
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CS_APS.src._31.Dlg_ArbEdit.UCtrlCreate.UCtrlCreate_Res", typeof(UCtrlCreate_Res).Assembly);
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
        ///   Looks up a localized string similar to  *** Arbitrary Waveform File .
        /// </summary>
        internal static string CrtFileHeader00 {
            get {
                return ResourceManager.GetString("CrtFileHeader00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** File Version ,
        /// </summary>
        internal static string CrtFileHeader01 {
            get {
                return ResourceManager.GetString("CrtFileHeader01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Creation Date ,
        /// </summary>
        internal static string CrtFileHeader02 {
            get {
                return ResourceManager.GetString("CrtFileHeader02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Wave Type ,
        /// </summary>
        internal static string CrtFileHeader03 {
            get {
                return ResourceManager.GetString("CrtFileHeader03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Number of Segment ,
        /// </summary>
        internal static string CrtFileHeader04 {
            get {
                return ResourceManager.GetString("CrtFileHeader04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Create Time ,
        /// </summary>
        internal static string CrtFileHeader05 {
            get {
                return ResourceManager.GetString("CrtFileHeader05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Comment ,
        /// </summary>
        internal static string CrtFileHeader06 {
            get {
                return ResourceManager.GetString("CrtFileHeader06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Number of Marker ,
        /// </summary>
        internal static string CrtFileHeader07 {
            get {
                return ResourceManager.GetString("CrtFileHeader07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Number of DAC Resolution ,
        /// </summary>
        internal static string CrtFileHeader08 {
            get {
                return ResourceManager.GetString("CrtFileHeader08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Reserve,.
        /// </summary>
        internal static string CrtFileHeader09 {
            get {
                return ResourceManager.GetString("CrtFileHeader09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Crt Format ,
        /// </summary>
        internal static string CrtFileParam00 {
            get {
                return ResourceManager.GetString("CrtFileParam00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Wave Type ,
        /// </summary>
        internal static string CrtFileParam01 {
            get {
                return ResourceManager.GetString("CrtFileParam01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Wave Data ,
        /// </summary>
        internal static string CrtFileParam02 {
            get {
                return ResourceManager.GetString("CrtFileParam02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Only One Process ,
        /// </summary>
        internal static string CrtFileParam03 {
            get {
                return ResourceManager.GetString("CrtFileParam03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Print ,
        /// </summary>
        internal static string CrtFileParam04 {
            get {
                return ResourceManager.GetString("CrtFileParam04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Whole Wave,.
        /// </summary>
        internal static string CrtFileParam05 {
            get {
                return ResourceManager.GetString("CrtFileParam05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Left Marker Pos ,
        /// </summary>
        internal static string CrtFileParam06 {
            get {
                return ResourceManager.GetString("CrtFileParam06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Right Marker Pos ,
        /// </summary>
        internal static string CrtFileParam07 {
            get {
                return ResourceManager.GetString("CrtFileParam07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Top Y1 ,
        /// </summary>
        internal static string CrtFileParam08 {
            get {
                return ResourceManager.GetString("CrtFileParam08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Bottom Y1 ,
        /// </summary>
        internal static string CrtFileParam09 {
            get {
                return ResourceManager.GetString("CrtFileParam09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Top Y2 ,
        /// </summary>
        internal static string CrtFileParam10 {
            get {
                return ResourceManager.GetString("CrtFileParam10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Bottom Y2 ,
        /// </summary>
        internal static string CrtFileParam11 {
            get {
                return ResourceManager.GetString("CrtFileParam11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Format ,
        /// </summary>
        internal static string CrtFileParam12 {
            get {
                return ResourceManager.GetString("CrtFileParam12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Place ,
        /// </summary>
        internal static string CrtFileParam13 {
            get {
                return ResourceManager.GetString("CrtFileParam13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Over X1 Amp ,
        /// </summary>
        internal static string CrtFileParam14 {
            get {
                return ResourceManager.GetString("CrtFileParam14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Over X1 Off ,
        /// </summary>
        internal static string CrtFileParam15 {
            get {
                return ResourceManager.GetString("CrtFileParam15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Over X2 Amp ,
        /// </summary>
        internal static string CrtFileParam16 {
            get {
                return ResourceManager.GetString("CrtFileParam16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  *** Wave Type ,
        /// </summary>
        internal static string CrtPrintParam00 {
            get {
                return ResourceManager.GetString("CrtPrintParam00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Only One Process ,
        /// </summary>
        internal static string CrtPrintParam01 {
            get {
                return ResourceManager.GetString("CrtPrintParam01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Print ,
        /// </summary>
        internal static string CrtPrintParam02 {
            get {
                return ResourceManager.GetString("CrtPrintParam02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Whole Wave ,
        /// </summary>
        internal static string CrtPrintParam03 {
            get {
                return ResourceManager.GetString("CrtPrintParam03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Left Marker Pos ,
        /// </summary>
        internal static string CrtPrintParam04 {
            get {
                return ResourceManager.GetString("CrtPrintParam04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Right Marker Pos ,
        /// </summary>
        internal static string CrtPrintParam05 {
            get {
                return ResourceManager.GetString("CrtPrintParam05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Top Y1 ,
        /// </summary>
        internal static string CrtPrintParam06 {
            get {
                return ResourceManager.GetString("CrtPrintParam06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Bottom Y1 ,
        /// </summary>
        internal static string CrtPrintParam07 {
            get {
                return ResourceManager.GetString("CrtPrintParam07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Top Y2 ,
        /// </summary>
        internal static string CrtPrintParam08 {
            get {
                return ResourceManager.GetString("CrtPrintParam08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Bottom Y2 ,
        /// </summary>
        internal static string CrtPrintParam09 {
            get {
                return ResourceManager.GetString("CrtPrintParam09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Even Format,.
        /// </summary>
        internal static string CrtPrintParam10 {
            get {
                return ResourceManager.GetString("CrtPrintParam10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Over X1 Amp ,
        /// </summary>
        internal static string CrtPrintParam11 {
            get {
                return ResourceManager.GetString("CrtPrintParam11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Over X1 Off ,
        /// </summary>
        internal static string CrtPrintParam12 {
            get {
                return ResourceManager.GetString("CrtPrintParam12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** Over X2 Amp.
        /// </summary>
        internal static string CrtPrintParam13 {
            get {
                return ResourceManager.GetString("CrtPrintParam13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SIN.
        /// </summary>
        internal static string CrtWaveType00 {
            get {
                return ResourceManager.GetString("CrtWaveType00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to COS.
        /// </summary>
        internal static string CrtWaveType01 {
            get {
                return ResourceManager.GetString("CrtWaveType01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RECT.
        /// </summary>
        internal static string CrtWaveType02 {
            get {
                return ResourceManager.GetString("CrtWaveType02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TRI.
        /// </summary>
        internal static string CrtWaveType03 {
            get {
                return ResourceManager.GetString("CrtWaveType03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAW+.
        /// </summary>
        internal static string CrtWaveType04 {
            get {
                return ResourceManager.GetString("CrtWaveType04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAW-.
        /// </summary>
        internal static string CrtWaveType05 {
            get {
                return ResourceManager.GetString("CrtWaveType05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arbitrary Waveform File (*.arb;*.dac)|*.arb;*.dac|
        ///Arbitrary Workspace File (*.evfw)|*.evfw.
        /// </summary>
        internal static string FILE_FILTER_TEXT {
            get {
                return ResourceManager.GetString("FILE_FILTER_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to msec.
        /// </summary>
        internal static string UnitNameX00 {
            get {
                return ResourceManager.GetString("UnitNameX00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to usec.
        /// </summary>
        internal static string UnitNameX01 {
            get {
                return ResourceManager.GetString("UnitNameX01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to nsec.
        /// </summary>
        internal static string UnitNameX02 {
            get {
                return ResourceManager.GetString("UnitNameX02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to %.
        /// </summary>
        internal static string UnitNameY00 {
            get {
                return ResourceManager.GetString("UnitNameY00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to V.
        /// </summary>
        internal static string UnitNameY01 {
            get {
                return ResourceManager.GetString("UnitNameY01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to dBm.
        /// </summary>
        internal static string UnitNameY02 {
            get {
                return ResourceManager.GetString("UnitNameY02", resourceCulture);
            }
        }
    }
}

namespace Utility
{

    //--------------------------------------------------//
    //--           ユーザー用メッセージボックス
    public static class UserMessage
    {
        /// <summary>
        /// Used by every overload that takes no title argument.
        /// </summary>
        static string   s_strDefTitle   = "Guidance";
        /// <summary>
        /// Used by every overload that takes no icon argument.
        /// </summary>
        static EnumIconType s_DefIcon    = EnumIconType.ICON_WARNING;
        /// <summary>
        /// Used by every overload that takes no button argument. With OK only, the dialog offers
        /// the user a single way out.
        /// </summary>
        static EnumBtnType  s_DefBtn     = EnumBtnType.BTN_OKONLY;


        /// <summary>
        /// ユーザー用メッセージボックス
        /// </summary>
        /// <param name="owner">                親Form</param>
        /// <param name="strMessage">           表示メッセージ</param>
        /// <param name="strTitle">             ダイアログタイトル</param>
        /// <param name="icon">                 アイコン種類</param>
        /// <param name="Btn">                  ボタン種類</param>
        /// <returns></returns>
        public static DialogResult UserMessageBox( Control owner , string strMessage , string strTitle , EnumIconType icon , EnumBtnType Btn )
        {
            DlgMessageBox   messageBox = new DlgMessageBox();
            // The parameters must be set before ShowDialog, because the dialog is laid out when it
            // is shown.
            messageBox.SetDispParam( strMessage , strTitle , icon , Btn );
            // Blocks until the user closes the dialog. The owner keeps the box in front of that
            // form and centres it, depending on how DlgMessageBox positions itself. A null owner
            // leaves the choice of owner to Windows Forms.
            DialogResult result = messageBox.ShowDialog(owner);
            // A form shown with ShowDialog is hidden, not disposed, when closed. Without this
            // call, its window handle and controls stay alive until finalization. If ShowDialog
            // throws, this line is skipped.
            messageBox.Dispose();

            return  result;

        }

        /// <summary>
        /// ユーザー用メッセージボックス
        /// </summary>
        /// <param name="owner">                親Form</param>
        /// <param name="strMessage">           表示メッセージ</param>
        /// <param name="icon">                 アイコン種類</param>
        /// <param name="Btn">                  ボタン種類</param>
        /// <returns></returns>
        public static DialogResult UserMessageBox( Control owner , string strMessage , EnumIconType icon , EnumBtnType Btn )
        {
            DlgMessageBox   messageBox = new DlgMessageBox();
            messageBox.SetDispParam( strMessage , s_strDefTitle , icon , Btn );
            DialogResult result = messageBox.ShowDialog(owner);
            messageBox.Dispose();

            return  result;
        }


        /// <summary>
        /// ユーザー用メッセージボックス
        /// </summary>
        /// <param name="owner">                親Form</param>
        /// <param name="strMessage">           表示メッセージ</param>
        /// <param name="strTitle">             ダイアログタイトル</param>
        /// <param name="Btn">                  ボタン種類</param>
        /// <returns></returns>
        public static DialogResult UserMessageBox( Control owner , string strMessage , string strTitle , EnumBtnType Btn )
        {
            DlgMessageBox   messageBox = new DlgMessageBox();
            messageBox.SetDispParam( strMessage , strTitle , s_DefIcon , Btn );
            DialogResult result = messageBox.ShowDialog(owner);
            messageBox.Dispose();

            return  result;
        }

        /// <summary>
        /// ユーザー用メッセージボックス
        /// </summary>
        /// <param name="owner">                親Form</param>
        /// <param name="strMessage">           表示メッセージ</param>
        /// <param name="strTitle">             ダイアログタイトル</param>
        /// <param name="icon">                 アイコン種類</param>
        /// <returns></returns>
        public static DialogResult UserMessageBox( Control owner , string strMessage , string strTitle , EnumIconType icon )
        {
            DlgMessageBox   messageBox = new DlgMessageBox();
            messageBox.SetDispParam( strMessage , strTitle , icon , s_DefBtn );
            DialogResult result = messageBox.ShowDialog(owner);
            messageBox.Dispose();

            return  result;
        }

        /// <summary>
        /// ユーザー用メッセージボックス
        /// </summary>
        /// <param name="owner">                親Form</param>
        /// <param name="strMessage">           表示メッセージ</param>
        /// <param name="Btn">                  ボタン種類</param>
        /// <returns></returns>
        public static DialogResult UserMessageBox( Control owner , string strMessage , EnumBtnType Btn)
        {
            DlgMessageBox   messageBox = new DlgMessageBox();
            messageBox.SetDispParam( strMessage , s_strDefTitle , s_DefIcon , Btn );
            DialogResult result = messageBox.ShowDialog(owner);
            messageBox.Dispose();

            return  result;
        }

        /// <summary>
        /// ユーザー用メッセージボックス
        /// </summary>
        /// <param name="owner">                親Form</param>
        /// <param name="strMessage">           表示メッセージ</param>
        /// <param name="icon">                 アイコン種類</param>
        /// <returns></returns>
        public static DialogResult UserMessageBox( Control owner , string strMessage , EnumIconType icon)
        {
            DlgMessageBox   messageBox = new DlgMessageBox();
            messageBox.SetDispParam( strMessage , s_strDefTitle , icon , s_DefBtn );
            DialogResult result = messageBox.ShowDialog(owner);
            messageBox.Dispose();

            return  result;
        }

        /// <summary>
        /// ユーザー用メッセージボックス
        /// </summary>
        /// <param name="owner">                親Form</param>
        /// <param name="strMessage">           表示メッセージ</param>
        /// <param name="strTitle">             ダイアログタイトル</param>
        /// <returns></returns>
        public static DialogResult UserMessageBox( Control owner , string strMessage , string strTitle )
        {
            DlgMessageBox   messageBox = new DlgMessageBox();
            messageBox.SetDispParam( strMessage , strTitle , s_DefIcon , s_DefBtn );
            DialogResult result = messageBox.ShowDialog(owner);
            messageBox.Dispose();

            return  result;
        }

        /// <summary>
        /// ユーザー用メッセージボックス
        /// </summary>
        /// <param name="owner">                親Form</param>
        /// <param name="strMessage">           表示メッセージ</param>
        /// <returns></returns>
        public static DialogResult UserMessageBox( Control owner , string strMessage )
        {
            DlgMessageBox   messageBox = new DlgMessageBox();
            messageBox.SetDispParam( strMessage , s_strDefTitle , s_DefIcon , s_DefBtn );
            DialogResult result = messageBox.ShowDialog(owner);
            messageBox.Dispose();

            return  result;
        }
    }
}
