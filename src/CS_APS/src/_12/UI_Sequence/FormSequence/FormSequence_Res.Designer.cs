using System;
using System.Windows.Forms;

namespace CS_APS.src._12.UI_Sequence.FormSequence
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class FormSequence_Res
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FormSequence_Res()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res", typeof(FormSequence_Res).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; file is not correct format!...
        /// </summary>
        internal static string FileLoadErr_Format
        {
            get
            {
                return ResourceManager.GetString("FileLoadErr_Format", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loaded &quot;APS-{2} APSModel waveform&quot; file is not correct specification.
        ///
        ///Please load file created from &quot;APS-{1}{0}&quot; APSModel.
        ///(Currnet APSModel : {1}{0}.)
        ///
        ///Please check for this.....
        /// </summary>
        internal static string FileLoadErr_Model
        {
            get
            {
                return ResourceManager.GetString("FileLoadErr_Model", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to There is no &apos;{0}&apos; file.....
        /// </summary>
        internal static string FileLoadErr_NotExist
        {
            get
            {
                return ResourceManager.GetString("FileLoadErr_NotExist", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to APS Step Data File|*.SData|All Files|*.*.
        /// </summary>
        internal static string FILEOPEN_FILTER_DATA
        {
            get
            {
                return ResourceManager.GetString("FILEOPEN_FILTER_DATA", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to APS Step Data File|*.SData|All Files|*.*.
        /// </summary>
        internal static string FILESAVE_FILTER_DATA
        {
            get
            {
                return ResourceManager.GetString("FILESAVE_FILTER_DATA", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Memory:Area:{0}.
        /// </summary>
        internal static string Grid_Area_Header01
        {
            get
            {
                return ResourceManager.GetString("Grid_Area_Header01", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Frequency[Hz].
        /// </summary>
        internal static string Grid_Area_Header02
        {
            get
            {
                return ResourceManager.GetString("Grid_Area_Header02", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AC Vrms[V].
        /// </summary>
        internal static string Grid_Area_Header03
        {
            get
            {
                return ResourceManager.GetString("Grid_Area_Header03", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Vpp[V].
        /// </summary>
        internal static string Grid_Area_Header04
        {
            get
            {
                return ResourceManager.GetString("Grid_Area_Header04", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DC offset[V].
        /// </summary>
        internal static string Grid_Area_Header05
        {
            get
            {
                return ResourceManager.GetString("Grid_Area_Header05", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        internal static string Grid_Area_Header06
        {
            get
            {
                return ResourceManager.GetString("Grid_Area_Header06", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Frequncy[Hz].
        /// </summary>
        internal static string Grid_Area_Header07
        {
            get
            {
                return ResourceManager.GetString("Grid_Area_Header07", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Vpp[V].
        /// </summary>
        internal static string Grid_Area_Header08
        {
            get
            {
                return ResourceManager.GetString("Grid_Area_Header08", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DC offset[V].
        /// </summary>
        internal static string Grid_Area_Header09
        {
            get
            {
                return ResourceManager.GetString("Grid_Area_Header09", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AC Vrms[V].
        /// </summary>
        internal static string Grid_Area_Header10
        {
            get
            {
                return ResourceManager.GetString("Grid_Area_Header10", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Numberic[#].
        /// </summary>
        internal static string Grid_Cmn_Header01
        {
            get
            {
                return ResourceManager.GetString("Grid_Cmn_Header01", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AC Current[A].
        /// </summary>
        internal static string Grid_Cmn_Header02
        {
            get
            {
                return ResourceManager.GetString("Grid_Cmn_Header02", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {Max}[A].
        /// </summary>
        internal static string Grid_Cmn_Header03
        {
            get
            {
                return ResourceManager.GetString("Grid_Cmn_Header03", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {Min}[A].
        /// </summary>
        internal static string Grid_Cmn_Header04
        {
            get
            {
                return ResourceManager.GetString("Grid_Cmn_Header04", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Frequency[Hz].
        /// </summary>
        internal static string Grid_Cmn_Header05
        {
            get
            {
                return ResourceManager.GetString("Grid_Cmn_Header05", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {Max}[V].
        /// </summary>
        internal static string Grid_Cmn_Header06
        {
            get
            {
                return ResourceManager.GetString("Grid_Cmn_Header06", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {Min}[V].
        /// </summary>
        internal static string Grid_Cmn_Header07
        {
            get
            {
                return ResourceManager.GetString("Grid_Cmn_Header07", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {Max}[Hz].
        /// </summary>
        internal static string Grid_Cmn_Header08
        {
            get
            {
                return ResourceManager.GetString("Grid_Cmn_Header08", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {Min}[Hz].
        /// </summary>
        internal static string Grid_Cmn_Header09
        {
            get
            {
                return ResourceManager.GetString("Grid_Cmn_Header09", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Phase[Deg.].
        /// </summary>
        internal static string Grid_Cmn_Header10
        {
            get
            {
                return ResourceManager.GetString("Grid_Cmn_Header10", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SEQUENCE COMMON.
        /// </summary>
        internal static string Grid_Cmn_HeaderMerge
        {
            get
            {
                return ResourceManager.GetString("Grid_Cmn_HeaderMerge", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to After change or clear data maybe lost unsaved data....
        ///
        ///Are you sure clear data?.
        /// </summary>
        internal static string Msg_ChangeSeqData
        {
            get
            {
                return ResourceManager.GetString("Msg_ChangeSeqData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to It needs to close ARB Edit Screen before save data!.
        /// </summary>
        internal static string Msg_CloseArbEdit
        {
            get
            {
                return ResourceManager.GetString("Msg_CloseArbEdit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to If a certain value is set to a Jumpto setting before the end of branch DelSub (&apos;drag&apos;), the setting will be cleared...
        ///
        ///Would you like to continue?.
        /// </summary>
        internal static string Msg_DeleteBranch1Setting
        {
            get
            {
                return ResourceManager.GetString("Msg_DeleteBranch1Setting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to If a certain value is set to a Jumpto setting before the end of branch DelSub (&apos;drag&apos;), the setting will be cleared...
        ///
        ///Would you like to continue?.
        /// </summary>
        internal static string Msg_DeleteBranch2Setting
        {
            get
            {
                return ResourceManager.GetString("Msg_DeleteBranch2Setting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to If a certain value is set to a Jumpto setting before the end of branch DelSub (&apos;drag&apos;), the setting will be cleared...
        ///
        ///Would you like to continue?.
        /// </summary>
        internal static string Msg_DeleteJumptoSetting
        {
            get
            {
                return ResourceManager.GetString("Msg_DeleteJumptoSetting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The area of the source can not be diff reset.
        ///Please check the area seeing range..
        /// </summary>
        internal static string Msg_DiffCopySrcArea
        {
            get
            {
                return ResourceManager.GetString("Msg_DiffCopySrcArea", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sequence data file is incorrect.
        ///Please select other file..
        /// </summary>
        internal static string Msg_LoadFileError
        {
            get
            {
                return ResourceManager.GetString("Msg_LoadFileError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No step data to operate...
        ///
        ///Please check step data..
        /// </summary>
        internal static string Msg_NoStepData
        {
            get
            {
                return ResourceManager.GetString("Msg_NoStepData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to To switch the output to OFF and execute the sequence, press [OK] button..
        /// </summary>
        internal static string Msg_OutpOff
        {
            get
            {
                return ResourceManager.GetString("Msg_OutpOff", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to In the case of the loop (Jump to) setting, the ending step is the more than start step.
        ///
        ///Please check for [Jump to] setting...
        /// </summary>
        internal static string Msg_OverJumptoSetting
        {
            get
            {
                return ResourceManager.GetString("Msg_OverJumptoSetting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error occurred and file save was failed!.
        /// </summary>
        internal static string Msg_SaveFileError
        {
            get
            {
                return ResourceManager.GetString("Msg_SaveFileError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Only defined step will be cearred and sequence condition will retain after clear setting...
        ///
        ///Are you sure clear data?.
        /// </summary>
        internal static string Msg_SettingClear
        {
            get
            {
                return ResourceManager.GetString("Msg_SettingClear", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to All data of step data and condition will be initialized. 
        ///
        ///Are you sure clear data?.
        /// </summary>
        internal static string Msg_SettingInit
        {
            get
            {
                return ResourceManager.GetString("Msg_SettingInit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Can not change mode because it&apos;s editing step data....
        ///
        ///If you would like to change the mode, must stop editing step data..
        /// </summary>
        internal static string Msg_StopSequenceAndEditMode
        {
            get
            {
                return ResourceManager.GetString("Msg_StopSequenceAndEditMode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The step end condition must be in the last.
        ///
        ///Please check for change..
        /// </summary>
        internal static string Msg_TerminalStepEnd
        {
            get
            {
                return ResourceManager.GetString("Msg_TerminalStepEnd", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Change Sequence Data.
        /// </summary>
        internal static string MsgTitle_ChangeSeqData
        {
            get
            {
                return ResourceManager.GetString("MsgTitle_ChangeSeqData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close ARB Edit.
        /// </summary>
        internal static string MsgTitle_CloseArbEdit
        {
            get
            {
                return ResourceManager.GetString("MsgTitle_CloseArbEdit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete branch function Setting.
        /// </summary>
        internal static string MsgTitle_DeleteBranch1Setting
        {
            get
            {
                return ResourceManager.GetString("MsgTitle_DeleteBranch1Setting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete branch function Setting.
        /// </summary>
        internal static string MsgTitle_DeleteBranch2Setting
        {
            get
            {
                return ResourceManager.GetString("MsgTitle_DeleteBranch2Setting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete Jumpto Setting.
        /// </summary>
        internal static string MsgTitle_DeleteJumptoSetting
        {
            get
            {
                return ResourceManager.GetString("MsgTitle_DeleteJumptoSetting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Diff Reset Area Failed.
        /// </summary>
        internal static string MsgTitle_DiffCopySrcArea
        {
            get
            {
                return ResourceManager.GetString("MsgTitle_DiffCopySrcArea", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Load File Error.
        /// </summary>
        internal static string MsgTitle_LoadFileError
        {
            get
            {
                return ResourceManager.GetString("MsgTitle_LoadFileError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Step Data.
        /// </summary>
        internal static string MsgTitle_NoStepData
        {
            get
            {
                return ResourceManager.GetString("MsgTitle_NoStepData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OUTPut Off.
        /// </summary>
        internal static string MsgTitle_OutpOff
        {
            get
            {
                return ResourceManager.GetString("MsgTitle_OutpOff", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to JumpTo Setting Error.
        /// </summary>
        internal static string MsgTitle_OverJumptoSetting
        {
            get
            {
                return ResourceManager.GetString("MsgTitle_OverJumptoSetting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string MsgTitle_SaveFileError
        {
            get
            {
                return ResourceManager.GetString("MsgTitle_SaveFileError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Clear Setting.
        /// </summary>
        internal static string MsgTitle_SettingClear
        {
            get
            {
                return ResourceManager.GetString("MsgTitle_SettingClear", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Initialize Data.
        /// </summary>
        internal static string MsgTitle_SettingInit
        {
            get
            {
                return ResourceManager.GetString("MsgTitle_SettingInit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Stop Sequence.
        /// </summary>
        internal static string MsgTitle_StopSequenceAndEditMode
        {
            get
            {
                return ResourceManager.GetString("MsgTitle_StopSequenceAndEditMode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Step End Under Setting Error.
        /// </summary>
        internal static string MsgTitle_TerminalStepEnd
        {
            get
            {
                return ResourceManager.GetString("MsgTitle_TerminalStepEnd", resourceCulture);
            }
        }
    }
}
