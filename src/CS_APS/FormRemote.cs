using System;
using Utility;
using System.Windows.Forms;
using System.Collections.Generic;
using CustomControl;
using CS_APS.Properties;
using CS_APS.src._11.UI_Remote.FormRemote;
using DataCommon;
using ArbMain;
using System.IO;
using DataRemote;
using RCComm;

namespace CS_APS
{
    public class FormRemote : UserControl
    {
        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // 本フォーム内で Show した子画面をDisposeする。
            //---------------------------------------------------------------------
            for (int i = 0; i < m_ArbPopups.Count; i++)
            {
                if (m_ArbPopups[i] != null && !m_ArbPopups[i].IsDisposed)
                {
                    m_ArbPopups[i].Dispose();
                }
                m_ArbPopups[i] = null;
            }
            m_ArbPopups.Clear();

            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRemote));
            this.Grp_03 = new System.Windows.Forms.GroupBox();
            this.Cmb_Wave = new System.Windows.Forms.ComboBox();
            this.Text_Frequency = new System.Windows.Forms.TextBox();
            this.Lbl_03_24 = new System.Windows.Forms.Label();
            this.Lbl_03_23 = new System.Windows.Forms.Label();
            this.Lbl_03_01 = new System.Windows.Forms.Label();
            this.Lbl_03_22 = new System.Windows.Forms.Label();
            this.Text_StartPhase = new System.Windows.Forms.TextBox();
            this.Lbl_03_21 = new System.Windows.Forms.Label();
            this.Text_DCVoltage = new System.Windows.Forms.TextBox();
            this.Text_ACAmplitude = new System.Windows.Forms.TextBox();
            this.Lbl_03_05 = new System.Windows.Forms.Label();
            this.Cmb_OutSideSource = new System.Windows.Forms.ComboBox();
            this.Lbl_03_06 = new System.Windows.Forms.Label();
            this.Lbl_03_07 = new System.Windows.Forms.Label();
            this.Lbl_03_08 = new System.Windows.Forms.Label();
            this.Text_OutSideInputGain = new System.Windows.Forms.TextBox();
            this.Lbl_03_09 = new System.Windows.Forms.Label();
            this.Lbl_03_11 = new System.Windows.Forms.Label();
            this.Lbl_03_12 = new System.Windows.Forms.Label();
            this.Lbl_04_08 = new System.Windows.Forms.Label();
            this.Text_VoltageLimitMin = new System.Windows.Forms.TextBox();
            this.Text_VoltageLimitMax = new System.Windows.Forms.TextBox();
            this.Grp_01 = new System.Windows.Forms.GroupBox();
            this.Cmb_Mode = new System.Windows.Forms.ComboBox();
            this.Lbl_01_01 = new System.Windows.Forms.Label();

            this.Grp_02 = new System.Windows.Forms.GroupBox();
            this.Radio_Range200 = new System.Windows.Forms.RadioButton();
            this.Lbl_02_01 = new System.Windows.Forms.Label();
            this.Radio_Range100 = new System.Windows.Forms.RadioButton();
            this.Grp_04 = new System.Windows.Forms.GroupBox();
            this.Lbl_04_13 = new System.Windows.Forms.Label();
            this.Lbl_04_03 = new System.Windows.Forms.Label();
            this.Lbl_04_02 = new System.Windows.Forms.Label();
            this.Lbl_04_10 = new System.Windows.Forms.Label();
            this.Lbl_04_05 = new System.Windows.Forms.Label();
            this.Lbl_04_01 = new System.Windows.Forms.Label();
            this.Lbl_04_04 = new System.Windows.Forms.Label();
            this.Lbl_04_15 = new System.Windows.Forms.Label();
            this.Text_FrequencyLimitMin = new System.Windows.Forms.TextBox();
            this.Text_CurrLimitAvg = new System.Windows.Forms.TextBox();
            this.Lbl_04_06 = new System.Windows.Forms.Label();
            this.Text_FrequencyLimitMax = new System.Windows.Forms.TextBox();
            this.Lbl_04_11 = new System.Windows.Forms.Label();
            this.Lbl_04_12 = new System.Windows.Forms.Label();
            this.Text_CurrLimitMin = new System.Windows.Forms.TextBox();
            this.Text_CurrLimitMax = new System.Windows.Forms.TextBox();
            this.Bar_Tool = new System.Windows.Forms.ToolStrip();
            this.Tool_01 = new System.Windows.Forms.ToolStripButton();
            this.Tool_02 = new System.Windows.Forms.ToolStripButton();
            this.Tool_03 = new System.Windows.Forms.ToolStripButton();
            this.Tool_04 = new System.Windows.Forms.ToolStripButton();
            this.Tool_05 = new System.Windows.Forms.ToolStripButton();
            this.Tool_06 = new System.Windows.Forms.ToolStripButton();
            this.Bar_Menu = new System.Windows.Forms.MenuStrip();
            this.Menu_01 = new System.Windows.Forms.ToolStripMenuItem();

            this.Menu_01_01 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_01_02 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_01_03 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_01_04 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_02 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_02_01 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_02_02 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_02_03 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_03 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_03_01 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_04 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_04_01 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_04_02 = new System.Windows.Forms.ToolStripMenuItem();
            this.Btn_Store = new CustomControl.CustomButton();
            this.Btn_Clear = new CustomControl.CustomButton();
            this.Btn_Update = new CustomControl.CustomButton();
            this.Btn_Refresh = new CustomControl.CustomButton();
            this.Btn_Recall = new CustomControl.CustomButton();
            this.Grp_03.SuspendLayout();
            this.Grp_01.SuspendLayout();
            this.Grp_02.SuspendLayout();
            this.Grp_04.SuspendLayout();
            this.Bar_Tool.SuspendLayout();
            this.Bar_Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // Grp_03
            // 
            this.Grp_03.Controls.Add(this.Cmb_Wave);
            this.Grp_03.Controls.Add(this.Text_Frequency);
            this.Grp_03.Controls.Add(this.Lbl_03_24);
            this.Grp_03.Controls.Add(this.Lbl_03_23);
            this.Grp_03.Controls.Add(this.Lbl_03_01);
            this.Grp_03.Controls.Add(this.Lbl_03_22);
            this.Grp_03.Controls.Add(this.Text_StartPhase);
            this.Grp_03.Controls.Add(this.Lbl_03_21);
            this.Grp_03.Controls.Add(this.Text_DCVoltage);
            this.Grp_03.Controls.Add(this.Text_ACAmplitude);
            this.Grp_03.Controls.Add(this.Lbl_03_05);
            this.Grp_03.Controls.Add(this.Cmb_OutSideSource);
            this.Grp_03.Controls.Add(this.Lbl_03_06);
            this.Grp_03.Controls.Add(this.Lbl_03_07);
            this.Grp_03.Controls.Add(this.Lbl_03_08);
            this.Grp_03.Controls.Add(this.Text_OutSideInputGain);
            this.Grp_03.Controls.Add(this.Lbl_03_09);
            this.Grp_03.Controls.Add(this.Lbl_03_11);
            this.Grp_03.Controls.Add(this.Lbl_03_12);
            resources.ApplyResources(this.Grp_03, "Grp_03");
            this.Grp_03.Name = "Grp_03";
            this.Grp_03.TabStop = false;
            // 
            // Cmb_Wave
            // 
            this.Cmb_Wave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.Cmb_Wave, "Cmb_Wave");
            this.Cmb_Wave.FormattingEnabled = true;
            this.Cmb_Wave.Name = "Cmb_Wave";
            this.Cmb_Wave.SelectedIndexChanged += new System.EventHandler(this.Cmb_Wave_SelectedIndexChanged);
            // 
            // Text_Frequency
            // 
            resources.ApplyResources(this.Text_Frequency, "Text_Frequency");
            this.Text_Frequency.Name = "Text_Frequency";
            this.Text_Frequency.Leave += new System.EventHandler(this.Text_SettingCmn_Leave);
            this.Text_Frequency.Enter += new System.EventHandler(this.Text_Box_Enter);
            // 
            // Lbl_03_24
            // 
            resources.ApplyResources(this.Lbl_03_24, "Lbl_03_24");
            this.Lbl_03_24.Name = "Lbl_03_24";
            // 
            // Lbl_03_23
            // 
            resources.ApplyResources(this.Lbl_03_23, "Lbl_03_23");
            this.Lbl_03_23.Name = "Lbl_03_23";
            // 
            // Lbl_03_01
            // 
            resources.ApplyResources(this.Lbl_03_01, "Lbl_03_01");
            this.Lbl_03_01.ForeColor = System.Drawing.Color.Navy;
            this.Lbl_03_01.Name = "Lbl_03_01";
            // 
            // Lbl_03_22
            // 
            resources.ApplyResources(this.Lbl_03_22, "Lbl_03_22");
            this.Lbl_03_22.Name = "Lbl_03_22";
            // 
            // Text_StartPhase
            // 
            resources.ApplyResources(this.Text_StartPhase, "Text_StartPhase");
            this.Text_StartPhase.Name = "Text_StartPhase";
            this.Text_StartPhase.Leave += new System.EventHandler(this.Text_SettingCmn_Leave);
            this.Text_StartPhase.Enter += new System.EventHandler(this.Text_Box_Enter);
            // 
            // Lbl_03_21
            // 
            resources.ApplyResources(this.Lbl_03_21, "Lbl_03_21");
            this.Lbl_03_21.Name = "Lbl_03_21";
            // 
            // Text_DCVoltage
            // 
            resources.ApplyResources(this.Text_DCVoltage, "Text_DCVoltage");
            this.Text_DCVoltage.Name = "Text_DCVoltage";
            this.Text_DCVoltage.Leave += new System.EventHandler(this.Text_SettingArea_Leave);
            this.Text_DCVoltage.Enter += new System.EventHandler(this.Text_Box_Enter);
            // 
            // Text_ACAmplitude
            // 
            resources.ApplyResources(this.Text_ACAmplitude, "Text_ACAmplitude");
            this.Text_ACAmplitude.Name = "Text_ACAmplitude";
            this.Text_ACAmplitude.Leave += new System.EventHandler(this.Text_SettingArea_Leave);
            this.Text_ACAmplitude.Enter += new System.EventHandler(this.Text_Box_Enter);
            // 
            // Lbl_03_05
            // 
            resources.ApplyResources(this.Lbl_03_05, "Lbl_03_05");
            this.Lbl_03_05.Name = "Lbl_03_05";
            // 
            // Cmb_OutSideSource
            // 
            this.Cmb_OutSideSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.Cmb_OutSideSource, "Cmb_OutSideSource");
            this.Cmb_OutSideSource.FormattingEnabled = true;
            this.Cmb_OutSideSource.Name = "Cmb_OutSideSource";
            this.Cmb_OutSideSource.SelectionChangeCommitted += new System.EventHandler(this.Cmb_OutSideSource_SelectedIndexChanged);
            // 
            // Lbl_03_06
            // 
            resources.ApplyResources(this.Lbl_03_06, "Lbl_03_06");
            this.Lbl_03_06.Name = "Lbl_03_06";
            // 
            // Lbl_03_07
            // 
            resources.ApplyResources(this.Lbl_03_07, "Lbl_03_07");
            this.Lbl_03_07.Name = "Lbl_03_07";
            // 
            // Lbl_03_08
            // 
            resources.ApplyResources(this.Lbl_03_08, "Lbl_03_08");
            this.Lbl_03_08.Name = "Lbl_03_08";
            // 
            // Text_OutSideInputGain
            // 
            resources.ApplyResources(this.Text_OutSideInputGain, "Text_OutSideInputGain");
            this.Text_OutSideInputGain.Name = "Text_OutSideInputGain";
            this.Text_OutSideInputGain.Leave += new System.EventHandler(this.Text_SettingCmn_Leave);
            this.Text_OutSideInputGain.Enter += new System.EventHandler(this.Text_Box_Enter);
            // 
            // Lbl_03_09
            // 
            resources.ApplyResources(this.Lbl_03_09, "Lbl_03_09");
            this.Lbl_03_09.Name = "Lbl_03_09";
            // 
            // Lbl_03_11
            // 
            resources.ApplyResources(this.Lbl_03_11, "Lbl_03_11");
            this.Lbl_03_11.Name = "Lbl_03_11";
            // 
            // Lbl_03_12
            // 
            resources.ApplyResources(this.Lbl_03_12, "Lbl_03_12");
            this.Lbl_03_12.Name = "Lbl_03_12";
            // 
            // Lbl_04_08
            // 
            resources.ApplyResources(this.Lbl_04_08, "Lbl_04_08");
            this.Lbl_04_08.Name = "Lbl_04_08";
            // 
            // Text_VoltageLimitMin
            // 
            resources.ApplyResources(this.Text_VoltageLimitMin, "Text_VoltageLimitMin");
            this.Text_VoltageLimitMin.Name = "Text_VoltageLimitMin";
            this.Text_VoltageLimitMin.Leave += new System.EventHandler(this.Text_SettingCmn_Leave);
            this.Text_VoltageLimitMin.Enter += new System.EventHandler(this.Text_Box_Enter);
            // 
            // Text_VoltageLimitMax
            // 
            resources.ApplyResources(this.Text_VoltageLimitMax, "Text_VoltageLimitMax");
            this.Text_VoltageLimitMax.Name = "Text_VoltageLimitMax";
            this.Text_VoltageLimitMax.Leave += new System.EventHandler(this.Text_SettingCmn_Leave);
            this.Text_VoltageLimitMax.Enter += new System.EventHandler(this.Text_Box_Enter);
            // 
            // Grp_01
            // 
            this.Grp_01.Controls.Add(this.Cmb_Mode);
            this.Grp_01.Controls.Add(this.Lbl_01_01);
            this.Grp_01.Controls.Add(this.Grp_02);
            resources.ApplyResources(this.Grp_01, "Grp_01");
            this.Grp_01.Name = "Grp_01";
            this.Grp_01.TabStop = false;
            // 
            // Cmb_Mode
            // 
            this.Cmb_Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.Cmb_Mode, "Cmb_Mode");
            this.Cmb_Mode.FormattingEnabled = true;
            this.Cmb_Mode.Name = "Cmb_Mode";
            this.Cmb_Mode.SelectionChangeCommitted += new System.EventHandler(this.Cmb_Mode_SelectionChangeCommitted);
            // 
            // Lbl_01_01
            // 
            resources.ApplyResources(this.Lbl_01_01, "Lbl_01_01");
            this.Lbl_01_01.ForeColor = System.Drawing.Color.Navy;
            this.Lbl_01_01.Name = "Lbl_01_01";
            // 
            // Grp_02
            // 

            this.Grp_02.Controls.Add(this.Radio_Range200);
            this.Grp_02.Controls.Add(this.Lbl_02_01);
            this.Grp_02.Controls.Add(this.Radio_Range100);
            resources.ApplyResources(this.Grp_02, "Grp_02");
            this.Grp_02.Name = "Grp_02";
            this.Grp_02.TabStop = false;
            // 
            // Radio_Range200
            // 
            resources.ApplyResources(this.Radio_Range200, "Radio_Range200");
            this.Radio_Range200.Name = "Radio_Range200";
            this.Radio_Range200.TabStop = true;
            this.Radio_Range200.UseVisualStyleBackColor = true;
            // 
            // Lbl_02_01
            // 
            resources.ApplyResources(this.Lbl_02_01, "Lbl_02_01");
            this.Lbl_02_01.ForeColor = System.Drawing.Color.Navy;
            this.Lbl_02_01.Name = "Lbl_02_01";
            // 
            // Radio_Range100
            // 
            resources.ApplyResources(this.Radio_Range100, "Radio_Range100");
            this.Radio_Range100.Name = "Radio_Range100";
            this.Radio_Range100.TabStop = true;
            this.Radio_Range100.UseVisualStyleBackColor = true;
            this.Radio_Range100.CheckedChanged += new System.EventHandler(this.Radio_Range100_CheckedChanged);
            // 
            // Grp_04
            // 
            this.Grp_04.Controls.Add(this.Text_VoltageLimitMin);
            this.Grp_04.Controls.Add(this.Lbl_04_13);
            this.Grp_04.Controls.Add(this.Lbl_04_03);
            this.Grp_04.Controls.Add(this.Lbl_04_02);
            this.Grp_04.Controls.Add(this.Lbl_04_10);
            this.Grp_04.Controls.Add(this.Lbl_04_05);
            this.Grp_04.Controls.Add(this.Lbl_04_01);
            this.Grp_04.Controls.Add(this.Lbl_04_08);
            this.Grp_04.Controls.Add(this.Lbl_04_04);
            this.Grp_04.Controls.Add(this.Lbl_04_15);
            this.Grp_04.Controls.Add(this.Text_FrequencyLimitMin);
            this.Grp_04.Controls.Add(this.Text_CurrLimitAvg);
            this.Grp_04.Controls.Add(this.Text_VoltageLimitMax);
            this.Grp_04.Controls.Add(this.Lbl_04_06);
            this.Grp_04.Controls.Add(this.Text_FrequencyLimitMax);
            this.Grp_04.Controls.Add(this.Lbl_04_11);
            this.Grp_04.Controls.Add(this.Lbl_04_12);
            this.Grp_04.Controls.Add(this.Text_CurrLimitMin);
            this.Grp_04.Controls.Add(this.Text_CurrLimitMax);
            resources.ApplyResources(this.Grp_04, "Grp_04");
            this.Grp_04.Name = "Grp_04";
            this.Grp_04.TabStop = false;
            // 
            // Lbl_04_13
            // 
            resources.ApplyResources(this.Lbl_04_13, "Lbl_04_13");
            this.Lbl_04_13.Name = "Lbl_04_13";
            // 
            // Lbl_04_03
            // 
            this.Lbl_04_03.BackColor = System.Drawing.Color.LightSteelBlue;
            this.Lbl_04_03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Lbl_04_03.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.Lbl_04_03, "Lbl_04_03");
            this.Lbl_04_03.Name = "Lbl_04_03";
            // 
            // Lbl_04_02
            // 
            this.Lbl_04_02.BackColor = System.Drawing.Color.LightSteelBlue;
            this.Lbl_04_02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Lbl_04_02.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.Lbl_04_02, "Lbl_04_02");
            this.Lbl_04_02.Name = "Lbl_04_02";
            // 
            // Lbl_04_10
            // 
            resources.ApplyResources(this.Lbl_04_10, "Lbl_04_10");
            this.Lbl_04_10.ForeColor = System.Drawing.Color.Navy;
            this.Lbl_04_10.Name = "Lbl_04_10";
            // 
            // Lbl_04_05
            // 
            resources.ApplyResources(this.Lbl_04_05, "Lbl_04_05");
            this.Lbl_04_05.ForeColor = System.Drawing.Color.Navy;
            this.Lbl_04_05.Name = "Lbl_04_05";
            // 
            // Lbl_04_01
            // 
            resources.ApplyResources(this.Lbl_04_01, "Lbl_04_01");
            this.Lbl_04_01.ForeColor = System.Drawing.Color.Navy;
            this.Lbl_04_01.Name = "Lbl_04_01";
            // 
            // Lbl_04_04
            // 
            resources.ApplyResources(this.Lbl_04_04, "Lbl_04_04");
            this.Lbl_04_04.Name = "Lbl_04_04";
            // 
            // Lbl_04_15
            // 
            resources.ApplyResources(this.Lbl_04_15, "Lbl_04_15");
            this.Lbl_04_15.Name = "Lbl_04_15";
            // 
            // Text_FrequencyLimitMin
            // 
            resources.ApplyResources(this.Text_FrequencyLimitMin, "Text_FrequencyLimitMin");
            this.Text_FrequencyLimitMin.Name = "Text_FrequencyLimitMin";
            this.Text_FrequencyLimitMin.Leave += new System.EventHandler(this.Text_SettingCmn_Leave);
            this.Text_FrequencyLimitMin.Enter += new System.EventHandler(this.Text_Box_Enter);
            // 
            // Text_CurrLimitAvg
            // 
            resources.ApplyResources(this.Text_CurrLimitAvg, "Text_CurrLimitAvg");
            this.Text_CurrLimitAvg.Name = "Text_CurrLimitAvg";
            this.Text_CurrLimitAvg.Leave += new System.EventHandler(this.Text_SettingCmn_Leave);
            this.Text_CurrLimitAvg.Enter += new System.EventHandler(this.Text_Box_Enter);
            // 
            // Lbl_04_06
            // 
            resources.ApplyResources(this.Lbl_04_06, "Lbl_04_06");
            this.Lbl_04_06.Name = "Lbl_04_06";
            // 
            // Text_FrequencyLimitMax
            // 
            resources.ApplyResources(this.Text_FrequencyLimitMax, "Text_FrequencyLimitMax");
            this.Text_FrequencyLimitMax.Name = "Text_FrequencyLimitMax";
            this.Text_FrequencyLimitMax.Leave += new System.EventHandler(this.Text_SettingCmn_Leave);
            this.Text_FrequencyLimitMax.Enter += new System.EventHandler(this.Text_Box_Enter);
            // 
            // Lbl_04_11
            // 
            resources.ApplyResources(this.Lbl_04_11, "Lbl_04_11");
            this.Lbl_04_11.Name = "Lbl_04_11";
            // 
            // Lbl_04_12
            // 
            resources.ApplyResources(this.Lbl_04_12, "Lbl_04_12");
            this.Lbl_04_12.Name = "Lbl_04_12";
            // 
            // Text_CurrLimitMin
            // 
            resources.ApplyResources(this.Text_CurrLimitMin, "Text_CurrLimitMin");
            this.Text_CurrLimitMin.Name = "Text_CurrLimitMin";
            this.Text_CurrLimitMin.Leave += new System.EventHandler(this.Text_SettingCmn_Leave);
            this.Text_CurrLimitMin.Enter += new System.EventHandler(this.Text_Box_Enter);
            // 
            // Text_CurrLimitMax
            // 
            resources.ApplyResources(this.Text_CurrLimitMax, "Text_CurrLimitMax");
            this.Text_CurrLimitMax.Name = "Text_CurrLimitMax";
            this.Text_CurrLimitMax.Leave += new System.EventHandler(this.Text_SettingCmn_Leave);
            this.Text_CurrLimitMax.Enter += new System.EventHandler(this.Text_Box_Enter);
            // 
            // Bar_Tool
            // 
            resources.ApplyResources(this.Bar_Tool, "Bar_Tool");
            this.Bar_Tool.BackgroundImage = global::CS_APS.Properties.Resources.barMainTitle_ToolBar;
            this.Bar_Tool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Bar_Tool.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.Bar_Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tool_01,
            this.Tool_02,
            this.Tool_03,
            this.Tool_04,
            this.Tool_05,
            this.Tool_06});
            this.Bar_Tool.Name = "Bar_Tool";
            this.Bar_Tool.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // Tool_01
            // 
            resources.ApplyResources(this.Tool_01, "Tool_01");
            this.Tool_01.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_01.Image = global::CS_APS.Properties.Resources.iconOpenFile;
            this.Tool_01.Margin = new System.Windows.Forms.Padding(2);
            this.Tool_01.MergeIndex = 0;
            this.Tool_01.Name = "Tool_01";
            this.Tool_01.Click += new System.EventHandler(this.Menu_01_01_Click);
            // 
            // Tool_02
            // 
            resources.ApplyResources(this.Tool_02, "Tool_02");
            this.Tool_02.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_02.Image = global::CS_APS.Properties.Resources.iconSaveFile;
            this.Tool_02.Margin = new System.Windows.Forms.Padding(2);
            this.Tool_02.MergeIndex = 0;
            this.Tool_02.Name = "Tool_02";
            this.Tool_02.Click += new System.EventHandler(this.Menu_01_02_Click);
            // 
            // Tool_03
            // 
            resources.ApplyResources(this.Tool_03, "Tool_03");
            this.Tool_03.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_03.Image = global::CS_APS.Properties.Resources.iconStoreSetting;
            this.Tool_03.Margin = new System.Windows.Forms.Padding(2);
            this.Tool_03.MergeIndex = 0;
            this.Tool_03.Name = "Tool_03";
            this.Tool_03.Click += new System.EventHandler(this.Menu_02_01_Click);
            // 
            // Tool_04
            // 
            resources.ApplyResources(this.Tool_04, "Tool_04");
            this.Tool_04.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_04.Image = global::CS_APS.Properties.Resources.iconRecallSetting;
            this.Tool_04.Margin = new System.Windows.Forms.Padding(2);
            this.Tool_04.MergeIndex = 0;
            this.Tool_04.Name = "Tool_04";
            this.Tool_04.Click += new System.EventHandler(this.Menu_02_02_Click);
            // 
            // Tool_05
            // 
            resources.ApplyResources(this.Tool_05, "Tool_05");
            this.Tool_05.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_05.Image = global::CS_APS.Properties.Resources.iconLogging;
            this.Tool_05.Margin = new System.Windows.Forms.Padding(2);
            this.Tool_05.MergeIndex = 0;
            this.Tool_05.Name = "Tool_05";
            this.Tool_05.Click += new System.EventHandler(this.Menu_04_01_Click);
            // 
            // Tool_06
            // 
            resources.ApplyResources(this.Tool_06, "Tool_06");
            this.Tool_06.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_06.Image = global::CS_APS.Properties.Resources.iconGoWAVEDESIGNER;
            this.Tool_06.Margin = new System.Windows.Forms.Padding(2);
            this.Tool_06.MergeIndex = 0;
            this.Tool_06.Name = "Tool_06";
            this.Tool_06.Click += new System.EventHandler(this.Menu_04_02_Click);
            // 
            // Bar_Menu
            // 
            resources.ApplyResources(this.Bar_Menu, "Bar_Menu");
            this.Bar_Menu.BackColor = System.Drawing.SystemColors.Control;
            this.Bar_Menu.BackgroundImage = global::CS_APS.Properties.Resources.barMainTitle_Menu;
            this.Bar_Menu.GripMargin = new System.Windows.Forms.Padding(0);
            this.Bar_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_01,
            this.Menu_02,
            this.Menu_03,
            this.Menu_04});
            this.Bar_Menu.Name = "Bar_Menu";
            this.Bar_Menu.Stretch = false;
            this.Bar_Menu.EnabledChanged += new System.EventHandler(this.Bar_Menu_EnabledChanged);
            // 
            // Menu_01
            // 
            this.Menu_01.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_01_01,
            this.Menu_01_02,
            this.Menu_01_03,
            this.Menu_01_04});
            this.Menu_01.ForeColor = System.Drawing.Color.White;
            this.Menu_01.Name = "Menu_01";
            resources.ApplyResources(this.Menu_01, "Menu_01");
            this.Menu_01.EnabledChanged += new System.EventHandler(this.Menu_EnabledChanged);

            // 
            // Menu_01_01
            // 
            this.Menu_01_01.Name = "Menu_01_01";
            resources.ApplyResources(this.Menu_01_01, "Menu_01_01");
            this.Menu_01_01.Click += new System.EventHandler(this.Menu_01_01_Click);
            // 
            // Menu_01_02
            // 
            this.Menu_01_02.Name = "Menu_01_02";
            resources.ApplyResources(this.Menu_01_02, "Menu_01_02");
            this.Menu_01_02.Click += new System.EventHandler(this.Menu_01_02_Click);
            // 
            // Menu_01_03
            // 
            this.Menu_01_03.Name = "Menu_01_03";
            resources.ApplyResources(this.Menu_01_03, "Menu_01_03");
            this.Menu_01_03.Click += new System.EventHandler(this.Menu_01_03_Click);
            // 
            // Menu_01_04
            // 
            this.Menu_01_04.Name = "Menu_01_04";
            resources.ApplyResources(this.Menu_01_04, "Menu_01_04");
            this.Menu_01_04.Click += new System.EventHandler(this.Menu_01_04_Click);
            // 
            // Menu_02
            // 
            this.Menu_02.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_02_01,
            this.Menu_02_02,
            this.Menu_02_03});
            this.Menu_02.ForeColor = System.Drawing.Color.White;
            this.Menu_02.Name = "Menu_02";
            resources.ApplyResources(this.Menu_02, "Menu_02");
            this.Menu_02.EnabledChanged += new System.EventHandler(this.Menu_EnabledChanged);
            // 
            // Menu_02_01
            // 
            this.Menu_02_01.Name = "Menu_02_01";
            resources.ApplyResources(this.Menu_02_01, "Menu_02_01");
            this.Menu_02_01.Click += new System.EventHandler(this.Menu_02_01_Click);
            // 
            // Menu_02_02
            // 
            this.Menu_02_02.Name = "Menu_02_02";
            resources.ApplyResources(this.Menu_02_02, "Menu_02_02");
            this.Menu_02_02.Click += new System.EventHandler(this.Menu_02_02_Click);
            // 
            // Menu_02_03
            // 
            this.Menu_02_03.Name = "Menu_02_03";
            resources.ApplyResources(this.Menu_02_03, "Menu_02_03");
            this.Menu_02_03.Click += new System.EventHandler(this.Menu_02_03_Click);
            // 
            // Menu_03
            // 
            this.Menu_03.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_03_01});
            this.Menu_03.ForeColor = System.Drawing.Color.White;
            this.Menu_03.Name = "Menu_03";
            resources.ApplyResources(this.Menu_03, "Menu_03");
            this.Menu_03.EnabledChanged += new System.EventHandler(this.Menu_EnabledChanged);
            // 
            // Menu_03_01
            // 
            this.Menu_03_01.Name = "Menu_03_01";
            resources.ApplyResources(this.Menu_03_01, "Menu_03_01");
            this.Menu_03_01.Click += new System.EventHandler(this.Menu_03_01_Click);
            // 
            // Menu_04
            // 
            this.Menu_04.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_04_01,
            this.Menu_04_02});
            this.Menu_04.ForeColor = System.Drawing.Color.White;
            this.Menu_04.Name = "Menu_04";
            resources.ApplyResources(this.Menu_04, "Menu_04");
            this.Menu_04.EnabledChanged += new System.EventHandler(this.Menu_EnabledChanged);
            // 
            // Menu_04_01
            // 
            this.Menu_04_01.Name = "Menu_04_01";
            resources.ApplyResources(this.Menu_04_01, "Menu_04_01");
            this.Menu_04_01.Click += new System.EventHandler(this.Menu_04_01_Click);
            // 
            // Menu_04_02
            // 
            this.Menu_04_02.Name = "Menu_04_02";
            resources.ApplyResources(this.Menu_04_02, "Menu_04_02");
            this.Menu_04_02.Click += new System.EventHandler(this.Menu_04_02_Click);
            // 
            // Btn_Store
            // 
            resources.ApplyResources(this.Btn_Store, "Btn_Store");
            this.Btn_Store.Name = "Btn_Store";
            this.Btn_Store.OffImage = ((System.Drawing.Image)(resources.GetObject("Btn_Store.OffImage")));
            this.Btn_Store.OnImage = ((System.Drawing.Image)(resources.GetObject("Btn_Store.OnImage")));
            this.Btn_Store.UseVisualStyleBackColor = true;
            this.Btn_Store.Click += new System.EventHandler(this.Btn_Store_Click);
            // 
            // Btn_Clear
            // 
            resources.ApplyResources(this.Btn_Clear, "Btn_Clear");
            this.Btn_Clear.Name = "Btn_Clear";
            this.Btn_Clear.OffImage = ((System.Drawing.Image)(resources.GetObject("Btn_Clear.OffImage")));
            this.Btn_Clear.OnImage = ((System.Drawing.Image)(resources.GetObject("Btn_Clear.OnImage")));
            this.Btn_Clear.UseVisualStyleBackColor = true;
            this.Btn_Clear.Click += new System.EventHandler(this.Btn_Clear_Click);
            // 
            // Btn_Update
            // 
            resources.ApplyResources(this.Btn_Update, "Btn_Update");
            this.Btn_Update.Image = global::CS_APS.Properties.Resources.btnPlane_Normal;
            this.Btn_Update.Name = "Btn_Update";
            this.Btn_Update.OffImage = global::CS_APS.Properties.Resources.btnPlane_Normal;
            this.Btn_Update.OnImage = global::CS_APS.Properties.Resources.btnPlane_Normal;
            this.Btn_Update.UseVisualStyleBackColor = true;
            this.Btn_Update.Click += new System.EventHandler(this.Btn_Update_Click);
            // 
            // Btn_Refresh
            // 
            resources.ApplyResources(this.Btn_Refresh, "Btn_Refresh");
            this.Btn_Refresh.Image = global::CS_APS.Properties.Resources.btnPlane_Normal;
            this.Btn_Refresh.Name = "Btn_Refresh";
            this.Btn_Refresh.OffImage = global::CS_APS.Properties.Resources.btnPlane_Normal;
            this.Btn_Refresh.OnImage = global::CS_APS.Properties.Resources.btnPlane_Normal;
            this.Btn_Refresh.UseVisualStyleBackColor = true;
            this.Btn_Refresh.Click += new System.EventHandler(this.Btn_Refresh_Click);
            // 
            // Btn_Recall
            // 
            resources.ApplyResources(this.Btn_Recall, "Btn_Recall");
            this.Btn_Recall.Name = "Btn_Recall";
            this.Btn_Recall.OffImage = ((System.Drawing.Image)(resources.GetObject("Btn_Recall.OffImage")));
            this.Btn_Recall.OnImage = ((System.Drawing.Image)(resources.GetObject("Btn_Recall.OnImage")));
            this.Btn_Recall.UseVisualStyleBackColor = true;
            this.Btn_Recall.Click += new System.EventHandler(this.Btn_Recall_Click);
            // 
            // FormRemote
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.Btn_Store);
            this.Controls.Add(this.Btn_Clear);
            this.Controls.Add(this.Btn_Update);
            this.Controls.Add(this.Bar_Tool);
            this.Controls.Add(this.Btn_Refresh);
            this.Controls.Add(this.Bar_Menu);
            this.Controls.Add(this.Grp_03);
            this.Controls.Add(this.Btn_Recall);
            this.Controls.Add(this.Grp_01);
            this.Controls.Add(this.Grp_04);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "FormRemote";
            this.Load += new System.EventHandler(this.FormRemote_Load);
            this.Grp_03.ResumeLayout(false);
            this.Grp_03.PerformLayout();
            this.Grp_01.ResumeLayout(false);
            this.Grp_02.ResumeLayout(false);
            this.Grp_02.PerformLayout();
            this.Grp_04.ResumeLayout(false);
            this.Grp_04.PerformLayout();
            this.Bar_Tool.ResumeLayout(false);
            this.Bar_Tool.PerformLayout();
            this.Bar_Menu.ResumeLayout(false);
            this.Bar_Menu.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip Bar_Menu;
        private System.Windows.Forms.ToolStripMenuItem Menu_01;
        private System.Windows.Forms.ToolStrip Bar_Tool;
        private System.Windows.Forms.ToolStripButton Tool_01;
        private System.Windows.Forms.ToolStripButton Tool_02;
        private System.Windows.Forms.GroupBox Grp_03;
        private System.Windows.Forms.GroupBox Grp_01;
        private System.Windows.Forms.GroupBox Grp_04;
        private System.Windows.Forms.ToolStripMenuItem Menu_01_02;
        private System.Windows.Forms.ToolStripMenuItem Menu_02;
        private System.Windows.Forms.ToolStripMenuItem Menu_01_01;
        private System.Windows.Forms.ToolStripMenuItem Menu_01_03;
        private System.Windows.Forms.ToolStripMenuItem Menu_03;
        private System.Windows.Forms.ToolStripMenuItem Menu_04;
        private System.Windows.Forms.ToolStripMenuItem Menu_01_04;
        private System.Windows.Forms.ToolStripMenuItem Menu_02_01;
        private System.Windows.Forms.ToolStripMenuItem Menu_02_02;
        private System.Windows.Forms.ToolStripMenuItem Menu_02_03;
        private System.Windows.Forms.ToolStripMenuItem Menu_03_01;
        private System.Windows.Forms.ToolStripMenuItem Menu_04_01;
        private System.Windows.Forms.ComboBox Cmb_Mode;
        private System.Windows.Forms.Label Lbl_02_01;
        private System.Windows.Forms.Label Lbl_01_01;
        private System.Windows.Forms.RadioButton Radio_Range200;
        private System.Windows.Forms.RadioButton Radio_Range100;
        private System.Windows.Forms.GroupBox Grp_02;
        private System.Windows.Forms.Label Lbl_03_23;
        private System.Windows.Forms.Label Lbl_03_01;
        private System.Windows.Forms.Label Lbl_03_22;
        private CustomControl.CustomButton Btn_Recall;
        private System.Windows.Forms.TextBox Text_StartPhase;
        private System.Windows.Forms.Label Lbl_03_21;
        private System.Windows.Forms.TextBox Text_DCVoltage;
        private System.Windows.Forms.TextBox Text_ACAmplitude;
        private System.Windows.Forms.Label Lbl_03_05;
        private System.Windows.Forms.ComboBox Cmb_OutSideSource;
        private System.Windows.Forms.Label Lbl_03_06;
        private System.Windows.Forms.Label Lbl_03_07;
        private System.Windows.Forms.Label Lbl_03_08;
        private System.Windows.Forms.TextBox Text_OutSideInputGain;
        private System.Windows.Forms.Label Lbl_03_09;
        private System.Windows.Forms.Label Lbl_03_11;
        private System.Windows.Forms.Label Lbl_03_12;
        private System.Windows.Forms.TextBox Text_Frequency;
        private System.Windows.Forms.ComboBox Cmb_Wave;
        private System.Windows.Forms.Label Lbl_04_01;
        private System.Windows.Forms.Label Lbl_04_08;
        private System.Windows.Forms.TextBox Text_VoltageLimitMin;
        private System.Windows.Forms.Label Lbl_04_04;
        private System.Windows.Forms.TextBox Text_VoltageLimitMax;
        private System.Windows.Forms.Label Lbl_04_15;
        private CustomControl.CustomButton Btn_Clear;
        private System.Windows.Forms.TextBox Text_FrequencyLimitMin;
        private System.Windows.Forms.TextBox Text_CurrLimitAvg;
        private System.Windows.Forms.Label Lbl_04_06;
        private System.Windows.Forms.TextBox Text_FrequencyLimitMax;
        private System.Windows.Forms.Label Lbl_04_11;
        private System.Windows.Forms.Label Lbl_04_12;
        private System.Windows.Forms.TextBox Text_CurrLimitMin;
        private System.Windows.Forms.TextBox Text_CurrLimitMax;
        private System.Windows.Forms.ToolStripButton Tool_03;
        private System.Windows.Forms.ToolStripButton Tool_04;
        private System.Windows.Forms.ToolStripButton Tool_05;
        private System.Windows.Forms.ToolStripButton Tool_06;
        private System.Windows.Forms.Label Lbl_04_02;
        private System.Windows.Forms.Label Lbl_04_03;
        private System.Windows.Forms.ToolStripMenuItem Menu_04_02;
        private CustomControl.CustomButton Btn_Store;
        private CustomControl.CustomButton Btn_Refresh;
        private System.Windows.Forms.Label Lbl_04_13;
        private CustomControl.CustomButton Btn_Update;
        private System.Windows.Forms.Label Lbl_04_10;
        private System.Windows.Forms.Label Lbl_04_05;
        private System.Windows.Forms.Label Lbl_03_24;

        public LoggingShowHdr m_LoggingShowHdr = null;
        public delegate void LoggingShowHdr();

        protected tagCmnCtrlInfo[]  c_CmnCtrlInfo; 
        protected tagAreaCtrlInfo[] c_AreaCtrlInfo;
        protected tagAreaCtrlInfo[] c_AreaChkCtrlInfo;
        /// <summary>
        /// Pairs a text box with the common-setting ID it reads and writes.
        /// </summary>
        public struct tagCmnCtrlInfo
        {
            public TextBox ctrl;
            public DataRemote.EnumCommonDataID id;
            public tagCmnCtrlInfo(TextBox tbCtrl, DataRemote.EnumCommonDataID DataID)
            {
                ctrl = tbCtrl;
                id = DataID;
            }
        }
        /// <summary>
        /// Pairs a control with the area-setting ID it reads and writes.
        /// </summary>
        public struct tagAreaCtrlInfo
        {
            public Control ctrl;
            public DataRemote.EnumAreaDataID id;
            public tagAreaCtrlInfo(Control Ctrl, DataRemote.EnumAreaDataID DataID)
            {
                ctrl = Ctrl;
                id = DataID;
            }
        }

        // データオブジェクト
        protected DataCommon.DataCommonMgr m_pCmnData;
        protected DataRemote.DataRemoteMgr m_pRmtData;
        protected RemoteControlMgr m_pComm;
        protected bool m_bUpdating;

        // テキストボックス フォーカス時のイベント用デリゲート
        protected delegate void TextBoxEnterHdr(TextBox tb);
        /// <summary>
        /// The static target needs no instance state. It only selects the text of the box passed
        /// in.
        /// </summary>
        protected TextBoxEnterHdr m_TextBoxEnterHdr = new TextBoxEnterHdr(OnTextBoxEnterHdr);
        protected static void OnTextBoxEnterHdr(TextBox tb)
        {
            tb.SelectAll();
        }

        // 動作モードリスト
        protected List<EnumMode> m_ModeList = new List<EnumMode>();

        // 子画面
        protected List<DlgArbMain> m_ArbPopups = new List<DlgArbMain>();

        // メニュー画面（設定ファイル）情報
        protected string m_strFilePath = "";

        #region ◆ 標準メソッド

        // コントロール初期化
        public FormRemote()
        {
            InitializeComponent();

            // Maps each common-setting text box to its data ID. Text_SettingCmn_Leave,
            // UpdateSetting and ChangeControlEnable walk this table. A box wired to
            // Text_SettingCmn_Leave but missing here is never saved.
            c_CmnCtrlInfo = new tagCmnCtrlInfo[] {
                new tagCmnCtrlInfo(Text_OutSideInputGain, EnumCommonDataID.inp_gain),
                new tagCmnCtrlInfo(Text_StartPhase,       EnumCommonDataID.phase_start),
                new tagCmnCtrlInfo(Text_CurrLimitAvg,     EnumCommonDataID.curr_lim_avg),
                new tagCmnCtrlInfo(Text_CurrLimitMax,     EnumCommonDataID.curr_lim_high),
                new tagCmnCtrlInfo(Text_CurrLimitMin,     EnumCommonDataID.curr_lim_low),
                new tagCmnCtrlInfo(Text_VoltageLimitMax,  EnumCommonDataID.volt_vpp_high),
                new tagCmnCtrlInfo(Text_VoltageLimitMin,  EnumCommonDataID.volt_vpp_low),
                new tagCmnCtrlInfo(Text_Frequency,        EnumCommonDataID.freq),
                new tagCmnCtrlInfo(Text_FrequencyLimitMax,EnumCommonDataID.freq_lim_high),
                new tagCmnCtrlInfo(Text_FrequencyLimitMin,EnumCommonDataID.freq_lim_low),
             };

            // Area settings use a separate ID set and are saved through Text_SettingArea_Leave. A
            // box must be in the table that matches the Leave handler it is wired to.
            c_AreaCtrlInfo = new tagAreaCtrlInfo[] {
                new tagAreaCtrlInfo(Text_ACAmplitude, EnumAreaDataID.volt),
                new tagAreaCtrlInfo(Text_DCVoltage,  EnumAreaDataID.offset),
             };
        }

        ~FormRemote()
        {
        }

        // フォームロード
        private void FormRemote_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            // SetDataInstance must be called before the form loads. Without it, the combo boxes
            // stay empty and no settings are shown or requested.
            if (m_pCmnData != null && m_pRmtData != null)
            {
                // コンボボックス全削除
                Cmb_Wave.Items.Clear();
                // Both combo boxes are filled before ChangeSystemSetting, because UpdateSetting
                // sets their SelectedIndex from the stored values.
                Cmb_OutSideSource.Items.Clear();

                // コンボボックス項目設定
                string strDispText;
                foreach (EnumWaveType WaveType in Enum.GetValues(typeof(EnumWaveType)))
                {
                    strDispText = EnumTextMgr.GetDispText(WaveType);
                    Cmb_Wave.Items.Add(strDispText);
                }

                foreach (EnumInpSyncType syncType in Enum.GetValues(typeof(EnumInpSyncType)))
                {
                    strDispText = EnumTextMgr.GetDispText(syncType);
                    Cmb_OutSideSource.Items.Add(strDispText);
                }

                // 動作モードリスト設定、モード・設定取得・表示反映
                ChangeSystemSetting();

                // コントロール有効/無効切り替え
                UpdateEnableChange();

                // SCPIコマンド
                m_pComm.CommandRequest(EnumCmdReqType.RmtRefresh);
            }
            ResumeLayout();
        }

        private void Text_Box_Enter(object sender, EventArgs e)
        {
            object[] parm;
            parm = new object[] { sender as TextBox };
            // Posted rather than called directly. Enter runs before a mouse click has placed the
            // caret, and that click would undo a SelectAll done here.
            BeginInvoke(m_TextBoxEnterHdr, parm);
        }

        private void Cmb_Mode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (m_bUpdating)
            {
                return;
            }
            // 現在と選択値の比較
            if (m_pRmtData.Mode == m_ModeList[Cmb_Mode.SelectedIndex])
            {
                return;
            }

            // [OUTPUT] ステータスがオン
            if (m_pCmnData.OutpState == true)
            {
                // 現在値に戻す
                Cmb_Mode.SelectedItem = EnumTextMgr.GetDispText(m_pRmtData.Mode);
                UserMessage.UserMessageBox(this, FormRemote_Res.Msg_SelectAfterOutpOff, FormRemote_Res.MsgTitle_SelectAfterOutpOff, EnumIconType.ICON_INFOMATION);
                return;
            }
            else
            {
                // コンポーネント クリア
                if (UserMessage.UserMessageBox(this.Parent, FormRemote_Res.Msg_SettingReset, FormRemote_Res.MsgTitle_SettingReset, EnumIconType.ICON_QUESTION, EnumBtnType.BTN_YESNO) != DialogResult.Yes)
                {
                    // 現在値に戻す
                    Cmb_Mode.SelectedItem = EnumTextMgr.GetDispText(m_pRmtData.Mode);
                    return;
                }
                // The new mode is committed only after the user confirms. The stored settings are
                // then cleared for the new mode.
                m_pRmtData.Mode = m_ModeList[ Cmb_Mode.SelectedIndex ];
                m_pRmtData.ClearSettingData();
            }
        }

        /// <summary>
        /// Only Range100 is wired. Checking either radio button in the group unchecks the other, so
        /// this handler fires on both transitions. Setting Checked from code to restore the value
        /// re-enters here, and the re-entered call returns at the comparison below because
        /// nextRange then equals the stored Range.
        /// </summary>
        private void Radio_Range100_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bUpdating)
            {
                return;
            }
            // 選択画面指定
            EnumRange nextRange = EnumRange.V100;
            if (Radio_Range100.Checked == true)
            {
                nextRange = EnumRange.V100;
            }
            else if (Radio_Range200.Checked == true)
            {
                nextRange = EnumRange.V200;
            }
            else
            {
                // 片方しか通らないため
                Radio_Range100.Checked = true;
            }

            // 現在との比較
            if (m_pRmtData.Range == nextRange)
            {
                return;
            }

            // [OUTPUT] ステータスがオン
            if (m_pCmnData.OutpState == true)
            {
                // 現在値に戻す
                if (m_pRmtData.Range == EnumRange.V100)
                {
                    Radio_Range100.Checked = true;
                }
                else
                {
                    Radio_Range200.Checked = true;
                }
                UserMessage.UserMessageBox(this, FormRemote_Res.Msg_SelectAfterOutpOff, FormRemote_Res.MsgTitle_SelectAfterOutpOff, EnumIconType.ICON_INFOMATION);
                return;
            }
            else
            {
                // Answering No only restores the radio buttons. Range and the stored settings are
                // left unchanged.
                if (UserMessage.UserMessageBox(this.Parent, FormRemote_Res.Msg_SettingReset, FormRemote_Res.MsgTitle_SettingReset, EnumIconType.ICON_QUESTION, EnumBtnType.BTN_YESNO) != DialogResult.Yes)
                {
                    // 現在値に戻す
                    if (m_pRmtData.Range == EnumRange.V100)
                    {
                        Radio_Range100.Checked = true;
                    }
                    else
                    {
                        Radio_Range200.Checked = true;
                    }
                }
                else
                {
                    m_pRmtData.Range = nextRange;
                    m_pRmtData.ClearSettingData();
                }
            }

        }

        private void Cmb_Wave_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strValue = "";

            // 画面表示反映中
            if (m_bUpdating)
            {
                return;
            }

            ComboBox cmb = sender as ComboBox;
            // Index -1 means nothing is selected. The currently stored wave type is written back
            // unchanged rather than leaving the setting without a value.
            if (cmb.SelectedIndex < 0)
            {
                // 現在値に戻す
                m_pRmtData.GetSettingCommon(EnumCommonDataID.wave_type, out strValue);
                m_pRmtData.SetSettingCommon(EnumCommonDataID.wave_type, strValue, true);
            }
            else
            {
                // 選択値取得
                strValue = cmb.SelectedIndex.ToString();

                // Setting更新
                m_pRmtData.SetSettingCommon(EnumCommonDataID.wave_type, strValue, true);
            }
        }

        private void Cmb_OutSideSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 画面表示反映中
            if (m_bUpdating)
            {
                return;
            }

            ComboBox cmb = sender as ComboBox;
            if (cmb != Cmb_OutSideSource)
            {
                return;
            }

            if (cmb.SelectedIndex < 0)
            {
                return;
            }

            // [OUTPUT] ステータスがオン
            if (m_pCmnData.OutpState == true)
            {
                // 現在値に戻す
                if (cmb.SelectedIndex == 0)
                {
                    cmb.SelectedIndex = 1;
                }
                else
                {
                    cmb.SelectedIndex = 0;
                }

                UserMessage.UserMessageBox(this, FormRemote_Res.Msg_SettingAfterOutpOff, FormRemote_Res.MsgTitle_SettingAfterOutpOff);
                return;
            }
            else
            {
                // 選択値取得
                string strValue = sender as ComboBox != null ? (sender as ComboBox).SelectedIndex.ToString() : "";

                // Setting更新
                m_pRmtData.SetSettingCommon(EnumCommonDataID.inp_sync_type, strValue, true);
            }
        }

        private void Text_SettingCmn_Leave(object sender, EventArgs e)
        {
            TextBox txt = sender as TextBox;
            if (txt == null)
            {
                return;
            }

            for (int i = 0; i < c_CmnCtrlInfo.Length; i++)
            {
                if (sender.Equals(c_CmnCtrlInfo[i].ctrl))
                {
                    if (m_pCmnData.OutpState == true)
                    {
                        // With output on, only the start phase is rejected and reloaded from the
                        // stored value. Every other ID in c_CmnCtrlInfo still falls through and is
                        // saved.
                        if (c_CmnCtrlInfo[i].id == EnumCommonDataID.phase_start)
                        {
                            // [OUTPUT] ステータスがオンは編集不可
                            UserMessage.UserMessageBox(this, FormRemote_Res.Msg_SettingAfterOutpOff, FormRemote_Res.MsgTitle_SettingAfterOutpOff);

                            // 再取得
                            string strValue;
                            m_pRmtData.GetSettingCommon(c_CmnCtrlInfo[i].id, out strValue);
                            txt.Text = strValue;
                            break;
                        }
                    }
                    // Setting更新
                    m_pRmtData.SetSettingCommon(c_CmnCtrlInfo[i].id, txt.Text, true);
                    break;
                }
            }
        }

        private void Text_SettingArea_Leave(object sender, EventArgs e)
        {
            TextBox txt = sender as TextBox;
            if (txt == null)
            {
                return;
            }

            for (int i = 0; i < c_AreaCtrlInfo.Length; i++)
            {
                if (sender.Equals(c_AreaCtrlInfo[i].ctrl))
                {
                    // Setting更新
                    m_pRmtData.SetSettingArea(c_AreaCtrlInfo[i].id, txt.Text, true);
                    break;
                }
            }
        }

        private void Btn_Refresh_Click(object sender, EventArgs e)
        {
            m_pComm.CommandRequest(EnumCmdReqType.RmtRefresh);
        }

        // [Update] ボタン
        private void Btn_Update_Click(object sender, EventArgs e)
        {
            m_pComm.CommandRequest(EnumCmdReqType.RmtUpdate);
        }

        // [Store] ボタン
        private void Btn_Store_Click(object sender, EventArgs e)
        {
            MemoryStoreRequest();
        }

        // [Recall] ボタン
        private void Btn_Recall_Click(object sender, EventArgs e)
        {
            MemoryRecallRequest();
        }

        // [Clear] ボタン
        private void Btn_Clear_Click(object sender, EventArgs e)
        {
            MemoryClearRequest();
        }

        // 開く
        private void Menu_01_01_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                // ファイル選択
                ofd.Filter = FormRemote_Res.FILEOPEN_FILTER_DATA;
                ofd.FileName = m_strFilePath;

                if (ofd.ShowDialog(this) != DialogResult.OK)
                {
                    ofd.Dispose();
                    return;
                }
                string strErrInfo = "";
                string strWorkFilePath = ofd.FileName;
                // FilterIndex is 1-based. The first filter loads a condition file and remembers
                // its path for overwrite save. Any other filter imports and clears the path, so
                // the next overwrite save falls through to Save As. A failed load leaves
                // m_strFilePath unchanged.
                if (ofd.FilterIndex == 1)
                {
                    // 条件ファイル
                    if (!m_pRmtData.LoadFileSetting(strWorkFilePath, ref strErrInfo))
                    {
                        UserMessage.UserMessageBox(this.Parent, String.Format(FormRemote_Res.Msg_LoadFileError, strErrInfo), FormRemote_Res.MsgTitle_LoadFileError);
                        return;
                    }
                    else
                    {
                        m_strFilePath = strWorkFilePath;
                    }

                }
                else
                {
                    // インポートファイル
                    if (!m_pRmtData.ImportFileSetting(strWorkFilePath, ref strErrInfo))
                    {
                        UserMessage.UserMessageBox(this.Parent, String.Format(FormRemote_Res.Msg_LoadFileError, strErrInfo), FormRemote_Res.MsgTitle_LoadFileError);
                        return;
                    }
                    else
                    {
                        m_strFilePath = "";
                    }

                }
            }
        }

        // 上書き保存
        private void Menu_01_02_Click(object sender, EventArgs e)
        {
            // An empty path, or a file that no longer exists, falls back to Save As.
            if (m_strFilePath != "" && File.Exists(m_strFilePath))
            {
                if (!m_pRmtData.SaveFileSetting(m_strFilePath))
                {
                    UserMessage.UserMessageBox(this.Parent, FormRemote_Res.Msg_SaveFileError, FormRemote_Res.MsgTitle_SaveFileError);
                }
            }
            else
            {
                Menu_01_03_Click(sender, e);
            }
        }

        // 名前をつけて保存
        private void Menu_01_03_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                // ファイル選択
                sfd.Filter = FormRemote_Res.FILESAVE_FILTER_DATA;
                if (File.Exists(m_strFilePath))
                {
                    // Only the bare name without folder or extension is prefilled.
                    sfd.FileName = Path.GetFileNameWithoutExtension(m_strFilePath);
                }

                if (sfd.ShowDialog(this) != DialogResult.OK)
                {
                    sfd.Dispose();
                    return;
                }

                string strWorkFilePath = sfd.FileName;
                sfd.Dispose();

                // 条件ファイルを書き込む
                if (!m_pRmtData.SaveFileSetting(strWorkFilePath))
                {
                    UserMessage.UserMessageBox(this.Parent, FormRemote_Res.Msg_SaveFileError, FormRemote_Res.MsgTitle_SaveFileError);
                }
                else
                {
                    // The path is remembered only after a successful save, so a failed save keeps
                    // the earlier target.
                    m_strFilePath = strWorkFilePath;
                }
            }
        }

        // アプリケーション終了
        private void Menu_01_04_Click(object sender, EventArgs e)
        {
            if (m_pCmnData != null)
            {
                m_pCmnData.ApplicatinEnd();
            }
        }

        // [Store]
        private void Menu_02_01_Click(object sender, EventArgs e)
        {
            MemoryStoreRequest();
        }

        // [Recall]
        private void Menu_02_02_Click(object sender, EventArgs e)
        {
            MemoryRecallRequest();
        }

        // [Clear]
        private void Menu_02_03_Click(object sender, EventArgs e)
        {
            MemoryClearRequest();
        }

        // 機器警告状態のクリア
        private void Menu_03_01_Click(object sender, EventArgs e)
        {
            m_pComm.CommandRequest(EnumCmdReqType.WarnClr);
        }

        // ロギング画面表示コールバック
        private void Menu_04_01_Click(object sender, EventArgs e)
        {
            if (m_LoggingShowHdr != null)
            {
                // Posted so the menu click finishes before the logging screen is shown.
                this.BeginInvoke(m_LoggingShowHdr);
            }
        }

        // ARB パターン エディット
        private void Menu_04_02_Click(object sender, EventArgs e)
        {
            // 本フォームの中央に持ってくるための調整
            Form frm = this.m_pCmnData.MainFrame as Form;

            // 動作子画面生成
            DlgArbMain dlgEdit = new DlgArbMain(this.m_pCmnData, m_pComm);
            dlgEdit.FormClosed += new FormClosedEventHandler(DlgArbMain_FormClosed);
            dlgEdit.StartPosition = FormStartPosition.Manual;
            // Centers the dialog on the main frame. For example, frame Left 100 and Width 1000
            // with a dialog Width 600 gives Left = 100 + (1000 - 600) / 2 = 300.
            dlgEdit.Left = frm.Left + ((frm.Width - dlgEdit.Width) / 2);
            dlgEdit.Top = frm.Top + ((frm.Height - dlgEdit.Height) / 2);
            dlgEdit.Show();

            // 親子関係保持
            m_ArbPopups.Add(dlgEdit);
        }

        // メニューコントロール EnableChanged
        private void Bar_Menu_EnabledChanged(object sender, EventArgs e)
        {
            // メニューのアイテムを一括 Changeしてくれないため、配下全てに対処する。
            Menu_01.Enabled = Bar_Menu.Enabled;
            // Each Menu_0x assignment raises Menu_EnabledChanged, which passes the state on to
            // that menu's submenu items.
            Menu_02.Enabled = Bar_Menu.Enabled;
            Menu_03.Enabled = Bar_Menu.Enabled;
            Menu_04.Enabled = Bar_Menu.Enabled;
        }

        // ARB パターン エディット子画面
        private void DlgArbMain_FormClosed(object sender, EventArgs e)
        {
            for (int i = 0; i < m_ArbPopups.Count; i++)
            {
                if (sender.Equals(m_ArbPopups[i]))
                {
                    if (!m_ArbPopups[i].IsDisposed)
                    {
                        // 親子の設定解除
                        m_ArbPopups[i].Dispose();
                    }
                    m_ArbPopups[i] = null;
                    m_ArbPopups.RemoveAt(i);
                    break;
                }
            }
        }

        private void Menu_EnabledChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem mnu = sender as ToolStripMenuItem;
            if (mnu == null)
            {
                return;
            }
            // With a parent menu disabled, all of its submenu items go too. Re-enabling turns
            // every item on, including Recall and Clear. UpdateEnableChange then switches those
            // two back off if output is still on.
            ChangeMenuEnabled(mnu, mnu.Enabled);

            // 有効になった場合は再取得
            if (mnu.Enabled == true)
            {
                UpdateEnableChange();
            }
        }

        #endregion


        #region ◆ 生成メソッド

        /// <summary>
        /// データアクセスオブジェクトをセットする
        /// </summary>
        /// <param name="pCmnData">共通データアクセスオブジェクト</param>
        /// <param name="pRmtData">RMT用データアクセスオブジェクト</param>
        /// <param name="pComm">通信制御オブジェクト</param>
        public void SetDataInstance(ref DataCommon.DataCommonMgr pCmnData, ref DataRemote.DataRemoteMgr pRmtData, ref RemoteControlMgr pComm)
        {
            m_pCmnData = pCmnData;
            m_pRmtData = pRmtData;
            m_pComm = pComm;
        }

        /// <summary>
        /// システム設定が変更された
        /// </summary>
        public void ChangeSystemSetting()
        {
            // 動作モードリストを選択する
            m_pCmnData.GetModeList(EnumControlType.Remote, ref m_ModeList);

            // アイテム 削除
            Cmb_Mode.Items.Clear();

            int iIndex = -1;
            for (int i = 0; i < m_ModeList.Count; i++)
            {
                // アイテム 追加
                Cmb_Mode.Items.Add(EnumTextMgr.GetDispText(m_ModeList[i]));

                if (m_ModeList[i] == m_pRmtData.Mode)
                {
                    iIndex = i;
                }
            }

            // If the stored mode is not in the list for this control type, the first entry is
            // selected and written back as the mode. With an empty list, m_ModeList[0] throws.
            if (iIndex < 0)
            {
                Cmb_Mode.SelectedIndex = 0;
                m_pRmtData.Mode = m_ModeList[0];
            }
            else
            {
                Cmb_Mode.SelectedIndex = iIndex;
            }

            // コントロール有効/無効切り替え
            ChangeControlEnable();

            // 設定値表示
            UpdateSetting();
        }

        /// <summary>
        /// 通信切替や Output ON選択により動作状態が変更される場合
        /// </summary>
        public void UpdateEnableChange()
        {
            // [Recall]操作と[Clear]操作は無効
            Tool_04.Enabled = !m_pCmnData.OutpState;
            // Recall and Clear are blocked while output is on. Tool_04 is the Recall toolbar
            // button; Clear has no toolbar button.
            Menu_02_02.Enabled = !m_pCmnData.OutpState;
            Menu_02_03.Enabled = !m_pCmnData.OutpState;

            // ループ連続動作中は画面操作禁止
            this.Enabled = (m_pCmnData.LoggingState == true)? false : true;
        }

        /// <summary>
        /// フォームにフォーカスが当たった時
        /// </summary>
        public void SelectView()
        {
            // Enabling the menu bar cascades through Bar_Menu_EnabledChanged and
            // Menu_EnabledChanged, which also refreshes the Recall and Clear state.
            Bar_Menu.Enabled = true;
        }

        /// <summary>
        /// Called when this view loses focus. It closes any pattern edit dialogs still open, then
        /// disables the menu bar, which cascades to every submenu through Bar_Menu_EnabledChanged.
        /// </summary>
        public void DeactiveView()
        {
            // 本フォーム内で Show した子画面をDisposeする。
            //---------------------------------------------------------------------
            for (int i = 0; i < m_ArbPopups.Count; i++)
            {
                if (m_ArbPopups != null && !m_ArbPopups[i].IsDisposed)
                {
                    m_ArbPopups[i].Dispose();
                }
                m_ArbPopups[i] = null;
            }
            m_ArbPopups.Clear();

            Bar_Menu.Enabled = false;
        }
        public bool EditAbort()
        {
            // 本フォーム内で Show した子画面が開いている場合
            //---------------------------------------------------------------------
            if (m_ArbPopups != null)
            {
                for (int i = 0; i < m_ArbPopups.Count; i++)
                {
                    // Any still-open pattern edit dialog blocks leaving this screen. The user must
                    // close it, because the dialog shares the communication object with this form.
                    if (!m_ArbPopups[i].IsDisposed)
                    {
                        // メインに戻るので、パターンエディットを終了しろ
                        UserMessage.UserMessageBox(this, FormRemote_Res.Msg_CloseArbEdit, FormRemote_Res.MsgTitle_CloseArbEdit, EnumIconType.ICON_INFOMATION);
                        return false;
                    }
                }
            }

            // オンライン中
            //---------------------------------------------------------------------
            if (m_pCmnData.ComState == EnumComState.Online && m_pCmnData.OutpState == true)
            {
                // Leaving while online with output on needs the output turned off first. Answering
                // No returns false, which cancels the switch and leaves the popups and menu state
                // untouched.
                if (UserMessage.UserMessageBox(this.Parent, FormRemote_Res.Msg_OutpOff, FormRemote_Res.MsgTitle_OutpOff, EnumIconType.ICON_QUESTION, EnumBtnType.BTN_YESNO) != DialogResult.Yes)
                {
                    return false;
                }

                // 画面操作
                this.Enabled = false;
                // スレッド関係の待ち合わせ
                m_pComm.CommandRequest(EnumCmdReqType.Ready);
                // Polls every 200 ms until the output state turns off after the Ready request.
                // Application.DoEvents lets the message loop run so communication callbacks can
                // update OutpState. The form is disabled first so the pumped messages cannot start
                // new user actions meanwhile.
                while (m_pCmnData.OutpState == true)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(200);
                }
                this.Enabled = true;
            }

            // ここまでキャンセルされなければ・・・
            DeactiveView();

            return true;
        }

        /// <summary>
        /// 画面表示を更新する
        /// </summary>
        public void UpdateSetting()
        {
            // While this flag is true, the change handlers return at once. Assigning SelectedIndex
            // or Checked from code raises SelectedIndexChanged and CheckedChanged, which would
            // otherwise write the displayed values straight back into the settings.
            m_bUpdating = true;

            try
            {
                SuspendLayout();
                string strValue = "";
                EnumMode eMode = m_pRmtData.Mode;
                int i;
                for (i = 0; i < m_ModeList.Count; i++)
                {
                    if (eMode == m_ModeList[i])
                    {
                        Cmb_Mode.SelectedIndex = i;
                        break;
                    }
                }

                // 100V,200Vの状態
                if (m_pRmtData.Range == EnumRange.V100)
                {
                    Radio_Range100.Checked = true;
                }
                else
                {
                    Radio_Range200.Checked = true;
                }

                // Common 画面表示
                for (i = 0; i < c_CmnCtrlInfo.Length; i++)
                {
                    if (c_CmnCtrlInfo[i].ctrl.Enabled == true)
                    {
                        m_pRmtData.GetSettingCommon(c_CmnCtrlInfo[i].id, out strValue);
                    }
                    else
                    {
                        strValue = "";
                    }
                    c_CmnCtrlInfo[i].ctrl.Text = strValue;
                }

                // Area 画面表示
                for (i = 0; i < c_AreaCtrlInfo.Length; i++)
                {
                    if (c_AreaCtrlInfo[i].ctrl.Enabled == true)
                    {
                        m_pRmtData.GetSettingArea(c_AreaCtrlInfo[i].id, out strValue);
                    }
                    else
                    {
                        strValue = "";
                    }
                    c_AreaCtrlInfo[i].ctrl.Text = strValue;
                }

                m_pRmtData.GetSettingCommon(EnumCommonDataID.wave_type, out strValue);
                // The stored value is the combo index as text, as written by
                // Cmb_Wave_SelectedIndexChanged. For example, "2" selects the third entry. If the
                // text is not numeric or is out of range, an exception is thrown and the catch
                // below swallows it.
                Cmb_Wave.SelectedIndex = Cmb_Wave.Enabled ? Convert.ToInt32(strValue) : -1;

                m_pRmtData.GetSettingCommon(EnumCommonDataID.inp_sync_type, out strValue);
                Cmb_OutSideSource.SelectedIndex = Cmb_OutSideSource.Enabled ? Convert.ToInt32(strValue) : -1;

                // 電圧単位の表示切り替え (Vrms / Vpp)
                bool bVrms = m_pRmtData.IsPhaseVoltUnitVrms();
                Lbl_03_21.Text = bVrms ? "[Vrms]" : "[Vpp]";
                ResumeLayout();
            }
            catch (Exception)
            {
                // 不正な値が入ってきても落ちないようにする。
            }

            // This is reset after the catch, so the guard is cleared even when a bad stored value
            // throws part way through.
            m_bUpdating = false;

        }

        /// <summary>
        /// コントロールの Enable属性を切り替える
        /// </summary>
        private void ChangeControlEnable()
        {
            int i;
            for (i = 0; i < c_CmnCtrlInfo.Length; i++)
            {
                c_CmnCtrlInfo[i].ctrl.Enabled = m_pRmtData.GetDataEnableCommon(c_CmnCtrlInfo[i].id);
            }
            for (i = 0; i < c_AreaCtrlInfo.Length; i++)
            {
                c_AreaCtrlInfo[i].ctrl.Enabled = m_pRmtData.GetDataEnableArea(c_AreaCtrlInfo[i].id);
            }

            // ChangeSystemSetting calls this before UpdateSetting because UpdateSetting reads
            // Enabled. Disabled text boxes are shown blank, and disabled combo boxes get index -1,
            // so the order matters.
            bool bEnable = m_pRmtData.GetDataEnableCommon(EnumCommonDataID.wave_type);
            Cmb_Wave.Enabled = bEnable;

            bEnable = m_pRmtData.GetDataEnableCommon(EnumCommonDataID.inp_sync_type);
            Cmb_OutSideSource.Enabled = bEnable;
        }

        #endregion


        #region ◆ メソッド

        private void ChangeMenuEnabled(ToolStripMenuItem Menu, bool bEnable)
        {
            // Only ToolStripMenuItem entries are switched. Separators and other item kinds keep
            // their state.
            if (Menu.HasDropDownItems == false)
            {
                return;
            }
            foreach (ToolStripItem wItem in Menu.DropDownItems)
            {
                if (wItem is ToolStripMenuItem)
                {
                    wItem.Enabled = bEnable;
                }
            }
        }

        #endregion

        private void MemoryStoreRequest()
        {
            using (DlgMemOperation dlg = new DlgMemOperation(EnumRmtOpeCmd.Store))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                else
                {
                    // メモリ アドレス指定
                    m_pRmtData.OpeAddr = (byte)dlg.MemoryNo;

                    // SCPIコマンド
                    m_pComm.CommandRequest(EnumCmdReqType.RmtMemSav);
                }
            }

        }

        private void MemoryRecallRequest()
        {
            using (DlgMemOperation dlg = new DlgMemOperation(EnumRmtOpeCmd.Recall))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                else
                {
                    // メモリ アドレス指定
                    m_pRmtData.OpeAddr = (byte)dlg.MemoryNo;

                    // SCPIコマンド
                    m_pComm.CommandRequest(EnumCmdReqType.RmtMemRcl);
                }
            }

        }

        private void MemoryClearRequest()
        {

            // Clearing memory needs no address, only a Yes confirmation.
            if (UserMessage.UserMessageBox(this.Parent, FormRemote_Res.Msg_ResetMemory, FormRemote_Res.MsgTitle_ResetMemory, EnumIconType.ICON_QUESTION, EnumBtnType.BTN_YESNO) != DialogResult.Yes)
            {
                return;
            }
            else
            {
                // SCPIコマンド
                m_pComm.CommandRequest(EnumCmdReqType.RmtMemRst);
            }
        }

    }
}
