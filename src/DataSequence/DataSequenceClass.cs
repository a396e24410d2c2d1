/*
 * Holds the data for a step sequence and the table of allowed values and command strings used with
 * it. One step (tagStepData) pairs two value-type structs, common timing and jump settings plus
 * per-step output settings, and tagDataSetting gathers model, mode, range and the list of steps.
 * The XmlElement and XmlAttribute names fix the XML tags these types read and write. tagDataTable
 * builds jagged tagDataRange arrays indexed first by EnumRange and then by a data ID, plus a
 * command array indexed by EnumSeqPrmCmd. ChangeModelDataType writes into rows the constructor
 * allocates, so it must only be called on a constructed table.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Serialization;

using DataCommon;

namespace DataSequence
{
	/// <summary>
	/// 共通ステップ設定データ
	/// </summary>
	public struct tagCmnData
	{
		/// <summary>
		/// ステップ時間
		/// </summary>
		[XmlElement("Time")]
		public  int	time;
		/// <summary>
		/// 終了位相
		/// </summary>
		[XmlElement("PhaseStop")]
		public  int	end_phase;
		/// <summary>
		/// 終了位相有効無効
		/// </summary>
		[XmlElement("PhaseStopEnable")]
		public  bool	end_phase_enable;
		/// <summary>
		/// ステップモード
		/// </summary>
		[XmlElement("Mode")]
		public  EnumSeqStepMode	step_mode;
		/// <summary>
		/// ジャンプステップ
		/// </summary>
		[XmlElement("JumpStep")]
		public  int	jump_step;
		/// <summary>
		/// ジャンプステップ有効無効
		/// </summary>
		[XmlElement("JumpStepEnable")]
		public  bool	jump_step_enable;
		/// <summary>
		/// 繰り返し数
		/// </summary>
		[XmlElement("JumpNum")]
		public  int	jump_num;
		/// <summary>
		/// 分岐用ジャンプ番号0
		/// </summary>
		[XmlElement("JumpBranch0")]
		public  int	branch0_jump;
		/// <summary>
		/// 分岐用ジャンプ番号0有効無効
		/// </summary>
		[XmlElement("JumpBranch0Enable")]
		public  bool	branch0_jump_enable;
		/// <summary>
		/// 分岐用ジャンプ番号1
		/// </summary>
		[XmlElement("JumpBranch1")]
		public  int	branch1_jump;
		/// <summary>
		/// 分岐用ジャンプ番号1有効無効
		/// </summary>
		[XmlElement("JumpBranch1Enable")]
		public  bool	branch1_jump_enable;

		/// <summary>
		/// 内容クリア
		/// </summary>
		public void Clear()
		{
			// Sets every field to a fixed starting value rather than relying on
			// default(tagCmnData), which would leave time at 0; tagStepData's parameterless
			// constructor calls this so each new step begins here.
			time = 100;				//時間
			end_phase=0;			//終了位相
			end_phase_enable=false;	//終了位相を無効
			step_mode=EnumSeqStepMode.Continue;	//ステップモード
			jump_step=0;			//ジャンプステップ
			jump_step_enable=false;	//ジャンプステップを無効
			jump_num=0;				//ジャンプ繰り返し数
			branch0_jump=0;			//分岐ジャンプ
			branch0_jump_enable=false;//分岐ジャンプ０を無効
			branch1_jump=0;			//分岐ジャンプ
			branch1_jump_enable=false;//分岐ジャンプ１を無効
		}
	}
	/// <summary>
	/// エリア設定データ
	/// </summary>
	public struct tagAreaData
	{
		/// <summary>
		/// 周波数
		/// 104=1.04ｋ
		/// </summary>
		[XmlElement("Freq")]
		public  int	freq;
		/// <summary>
		/// 周波数コントロール
		/// </summary>
		[XmlElement("FreqMode")]
		public  EnumSeqCtrlMode	freq_mode;
		/// <summary>
		/// 出力レベル
		/// 1800=18.00
		/// </summary>
		[XmlElement("VoltVrms")]
		public  int	volt_vrms;
		/// <summary>
		/// 出力レベル
		/// 5000=50.00
		/// </summary>
		[XmlElement("VoltVpp")]
		public  int	volt_vpp;
		/// <summary>
		/// 出力レベルコントロール
		/// </summary>
		[XmlElement("VoltMode")]
		public  EnumSeqCtrlMode	volt_mode;
		/// <summary>
		/// オフセット
		/// 1234=12.34
		/// </summary>
		[XmlElement("Offset")]
		public  int	offset;
		/// <summary>
		/// オフセットコントロール
		/// </summary>
		[XmlElement("OffsetMode")]
		public  EnumSeqCtrlMode	offset_mode;
		/// <summary>
		/// 波形
		/// </summary>
		[XmlElement("WaveFunc")]
		public  EnumWaveType	wave;
		/// <summary>
		/// 波形コントロール
		/// </summary>
		[XmlElement("WaveMode")]
		public  EnumSeqCtrlMode	wave_mode;

		/// <summary>
		/// スタート位相
		/// </summary>
		[XmlElement("PhaseStart")]
		public  int	start_phase;
		/// <summary>
		/// スタート位相コントロール
		/// </summary>
		[XmlElement("PhaseStartMode")]
		public  EnumSeqCtrlMode	start_phase_mode;
		/// <summary>
		/// 同期信号
		/// </summary>
		[XmlElement("Sync")]
		public  EnumSepSyncOutpMode	sync;
		/// <summary>
		/// 同期信号コントロール
		/// </summary>
		[XmlElement("SyncMode")]
		public  EnumSeqCtrlMode	sync_mode;

		/// <summary>
		/// 内容クリア
		/// </summary>
		public void Clear()
		{
			// Resets all thirteen area fields; freq starts at 500, the same as the third value
			// given for freq in both area_rng rows, while every level and offset starts at 0 and
			// every control mode at Const.
			freq				=	500;	//周波数
			freq_mode			=	EnumSeqCtrlMode.Const;	//周波数コントロール
			volt_vrms			=	0;		//V/Vout
			volt_vpp			=	0;		//V/Pout
			volt_mode			=	EnumSeqCtrlMode.Const;	//電圧コントロール
			offset				=	0;		//オフセット
			offset_mode			=	EnumSeqCtrlMode.Const;	//オフセットコントロール
			wave				=	EnumWaveType.Sin;	//波形
			wave_mode			=	EnumSeqCtrlMode.Const;	//波形
			start_phase			=	0;					//スタート位相
			start_phase_mode	=	EnumSeqCtrlMode.Const;	//スタート位相
			sync				=	EnumSepSyncOutpMode.Sync0;	//同期信号
			sync_mode			=	EnumSeqCtrlMode.Const;	//同期信号コントロール
		}
	}
	/// <summary>
	/// ステップデータ
	/// </summary>
	public class tagStepData
	{
		/// <summary>
		/// ステップ番号
		/// 0スタート
		/// </summary>
		[XmlAttribute("No")]
		public  int     no;
		/// <summary>
		/// 共通パラメータ
		/// </summary>
		[XmlElement("Common")]
		public  tagCmnData cmn;
		/// <summary>
		/// パラメータ
		/// </summary>
		[XmlElement("Area")]
		public  tagAreaData area;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public tagStepData()
		{
			// cmn and area are struct fields, so Clear runs on the stored value itself; if they
			// became properties, these calls would change only a temporary copy and the step would
			// stay zeroed. XmlSerializer also builds steps through this constructor, so elements
			// missing from the XML keep the Clear values.
			cmn.Clear();
			area.Clear();
		}

		/// <summary>
		/// 複写コンストラクタ
		/// </summary>
		/// <param name="src">複写対象</param>
		public tagStepData(tagStepData src)
		{
			// tagCmnData and tagAreaData hold only ints, bools and enums, so plain assignment
			// copies them by value and edits to the new step never reach src; a null src throws on
			// the first read.
			this.no = src.no;
			this.cmn = src.cmn;
			this.area = src.area;
		}
	}
	/// <summary>
	/// データセッティング
	/// </summary>
	public class tagDataSetting
	{
		/// <summary>
		/// 機種
		/// </summary>
		[XmlElement("Model")]
		public  string model = EnumModel.APS_1102A.ToString();
		/// <summary>
		/// モード
		/// </summary>
		[XmlElement("Mode")]
		public  EnumMode mode;
		/// <summary>
		/// レンジ
		/// </summary>
		[XmlElement("Range")]
		public  EnumRange rng;
		/// <summary>
		/// リストデータ
		/// </summary>
		[XmlElement("StepData")]
		public List<tagStepData> datalist = new List<tagStepData>();

		/// <summary>
		/// データの有効性チェック
		/// </summary>
		/// <returns>true/false=有効/無効</returns>
		public bool CheckValidate()
		{
			// Passes whenever datalist is non-null, so an empty list counts as valid; step
			// contents and numbering are not checked here.
			do{
				if(this.datalist == null)				break;

				return true;
			}while(false);
			return false;
		}
	}

	/// <summary>
	/// 共通データデータテーブル
	/// </summary>
	public class tagDataTable
	{
		/// <summary>
		/// 共通設定値テーブル配列
		/// cmn_rng[EnumRange][EnumCmnDataID]
		/// </summary>
		public DataCommon.tagDataRange[][]	cmn_rng	;
		/// <summary>
		/// エリア設定値テーブル配列
		/// area_rng[EnumRange][EnumAreaDataID]
		/// </summary>
		public DataCommon.tagDataRange[][]	area_rng	;
		/// <summary>
		/// 送信コマンド
		/// </summary>
		public string[] 					command ;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public	tagDataTable()
		{
			// The outer array is sized and indexed by EnumRange.
			cmn_rng		= new DataCommon.tagDataRange[Enum.GetValues(typeof(DataCommon.EnumRange)).Length][];
			// Each row is sized by the EnumCmnDataID count and indexed by casting the ID, which
			// assumes both enums run from zero without gaps; an ID given no entry keeps the
			// element's default value.
			cmn_rng[ (int)DataCommon.EnumRange.V100]	= new DataCommon.tagDataRange[Enum.GetValues(typeof(EnumCmnDataID)).Length];
			// The four tagDataRange arguments are passed exactly as written; time has the widest
			// span here, 1 to 9999999.
			cmn_rng[ (int)DataCommon.EnumRange.V100][(int)EnumCmnDataID.time]
				= new DataCommon.tagDataRange(1,9999999	,1000,4);
			cmn_rng[ (int)DataCommon.EnumRange.V100][(int)EnumCmnDataID.end_phase]
				= new DataCommon.tagDataRange(0 ,3599    ,0   ,1);
			cmn_rng[ (int)DataCommon.EnumRange.V100][(int)EnumCmnDataID.end_phase_enable]
				= new DataCommon.tagDataRange(0 ,1	     ,0   ,0);
			cmn_rng[ (int)DataCommon.EnumRange.V100][(int)EnumCmnDataID.terminate]
				= new DataCommon.tagDataRange(0 ,2	     ,1   ,0);
			cmn_rng[ (int)DataCommon.EnumRange.V100][(int)EnumCmnDataID.jump_step]
				= new DataCommon.tagDataRange(0 ,255	 ,0   ,0);
			cmn_rng[ (int)DataCommon.EnumRange.V100][(int)EnumCmnDataID.jump_step_enable]
				= new DataCommon.tagDataRange(0 ,1	     ,0   ,0);
			cmn_rng[ (int)DataCommon.EnumRange.V100][(int)EnumCmnDataID.jump_num]
				= new DataCommon.tagDataRange(0 ,999	 ,1   ,0);
			cmn_rng[ (int)DataCommon.EnumRange.V100][(int)EnumCmnDataID.branch0_jump]
				= new DataCommon.tagDataRange(0 ,255  	 ,0   ,0);
			cmn_rng[ (int)DataCommon.EnumRange.V100][(int)EnumCmnDataID.branch0_jump_enable]
				= new DataCommon.tagDataRange(0 ,1 		 ,0   ,0);
			cmn_rng[ (int)DataCommon.EnumRange.V100][(int)EnumCmnDataID.branch1_jump]
				= new DataCommon.tagDataRange(0 ,255	 ,0   ,0);
			cmn_rng[ (int)DataCommon.EnumRange.V100][(int)EnumCmnDataID.branch1_jump_enable]
				= new DataCommon.tagDataRange(0 ,1 		 ,0   ,0);

			// The V200 common row repeats the V100 values entry for entry, so common limits do not
			// depend on range.
			cmn_rng[ (int)DataCommon.EnumRange.V200]	= new DataCommon.tagDataRange[Enum.GetValues(typeof(EnumCmnDataID)).Length];
			cmn_rng[ (int)DataCommon.EnumRange.V200][(int)EnumCmnDataID.time]
				= new DataCommon.tagDataRange(1,9999999	,1000,4);
			cmn_rng[ (int)DataCommon.EnumRange.V200][(int)EnumCmnDataID.end_phase]
				= new DataCommon.tagDataRange(0 ,3599    ,0   ,1);
			cmn_rng[ (int)DataCommon.EnumRange.V200][(int)EnumCmnDataID.end_phase_enable]
				= new DataCommon.tagDataRange(0 ,1	     ,0   ,0);
			cmn_rng[ (int)DataCommon.EnumRange.V200][(int)EnumCmnDataID.terminate]
				= new DataCommon.tagDataRange(0 ,2	     ,1   ,0);
			cmn_rng[ (int)DataCommon.EnumRange.V200][(int)EnumCmnDataID.jump_step]
				= new DataCommon.tagDataRange(0 ,255	 ,0   ,0);
			cmn_rng[ (int)DataCommon.EnumRange.V200][(int)EnumCmnDataID.jump_step_enable]
				= new DataCommon.tagDataRange(0 ,1	     ,0   ,0);
			cmn_rng[ (int)DataCommon.EnumRange.V200][(int)EnumCmnDataID.jump_num]
				= new DataCommon.tagDataRange(0 ,999	 ,1   ,0);
			cmn_rng[ (int)DataCommon.EnumRange.V200][(int)EnumCmnDataID.branch0_jump]
				= new DataCommon.tagDataRange(0 ,255  	 ,0   ,0);
			cmn_rng[ (int)DataCommon.EnumRange.V200][(int)EnumCmnDataID.branch0_jump_enable]
				= new DataCommon.tagDataRange(0 ,1 		 ,0   ,0);
			cmn_rng[ (int)DataCommon.EnumRange.V200][(int)EnumCmnDataID.branch1_jump]
				= new DataCommon.tagDataRange(0 ,255	 ,0   ,0);
			cmn_rng[ (int)DataCommon.EnumRange.V200][(int)EnumCmnDataID.branch1_jump_enable]
				= new DataCommon.tagDataRange(0 ,1 		 ,0   ,0);

			// The area table follows the same indexing rule as cmn_rng: the outer array is sized
			// by EnumRange and indexed by it, with one slot per EnumAreaDataID in
			// each row.
			area_rng	= new DataCommon.tagDataRange[Enum.GetValues(typeof(DataCommon.EnumRange)).Length][];
			// Only V100 and V200 rows are built; if EnumRange had any other member, its row would
			// stay null and CheckValidate would return false.
			area_rng[ (int)DataCommon.EnumRange.V100 ]	= new DataCommon.tagDataRange[Enum.GetValues( typeof(EnumAreaDataID)).Length];
			area_rng[ (int)DataCommon.EnumRange.V100 ][(int)EnumAreaDataID.freq]
				= new DataCommon.tagDataRange(10    ,5500 ,500 ,1);
			area_rng[ (int)DataCommon.EnumRange.V100 ][(int)EnumAreaDataID.freq_mode]
				= new DataCommon.tagDataRange(0,2,0  ,0);
			// The level and offset limits are the range-dependent entries: V100 allows vrms up to
			// 1550, vpp up to 4400 and offset −2200..2200, half of each V200 value set below.
			area_rng[ (int)DataCommon.EnumRange.V100 ][(int)EnumAreaDataID.volt_vrms]
				= new DataCommon.tagDataRange(0,1550 ,0 ,1);
			area_rng[ (int)DataCommon.EnumRange.V100 ][(int)EnumAreaDataID.volt_vpp] 
				= new DataCommon.tagDataRange(0,4400 ,0 ,1);
			area_rng[ (int)DataCommon.EnumRange.V100 ][(int)EnumAreaDataID.volt_mode]
				= new DataCommon.tagDataRange(0,2	 ,0   ,0);
			area_rng[ (int)DataCommon.EnumRange.V100 ][(int)EnumAreaDataID.offset]
				= new DataCommon.tagDataRange(-2200  ,2200 ,0 ,1);
			area_rng[ (int)DataCommon.EnumRange.V100 ][(int)EnumAreaDataID.offset_mode]	
				= new DataCommon.tagDataRange(0,2	 ,0   ,0);
			area_rng[ (int)DataCommon.EnumRange.V100 ][(int)EnumAreaDataID.wave]
				= new DataCommon.tagDataRange(0,18	 ,0  ,0);
			area_rng[ (int)DataCommon.EnumRange.V100 ][(int)EnumAreaDataID.wave_mode]
				= new DataCommon.tagDataRange(0,2	 ,0   ,0);
			area_rng[ (int)DataCommon.EnumRange.V100 ][(int)EnumAreaDataID.start_phase]
				= new DataCommon.tagDataRange(0,3599	 ,0   ,1);
			area_rng[ (int)DataCommon.EnumRange.V100 ][(int)EnumAreaDataID.start_phase_mode]
				= new DataCommon.tagDataRange(0,2	 ,0   ,0);
			area_rng[ (int)DataCommon.EnumRange.V100 ][(int)EnumAreaDataID.sync]
				= new DataCommon.tagDataRange(0,3	 ,0   ,0);
			area_rng[ (int)DataCommon.EnumRange.V100 ][(int)EnumAreaDataID.sync_mode]
				= new DataCommon.tagDataRange(0,2	 ,0   ,0);

			// Apart from volt_vrms, volt_vpp and offset, this row matches V100, including freq
			// 10..5500 and phase 0..3599.
			area_rng[ (int)DataCommon.EnumRange.V200 ]	= new DataCommon.tagDataRange[Enum.GetValues( typeof(EnumAreaDataID)).Length];
			area_rng[ (int)DataCommon.EnumRange.V200 ][(int)EnumAreaDataID.freq]
				= new DataCommon.tagDataRange(10    ,5500	,500 ,1);
			area_rng[ (int)DataCommon.EnumRange.V200 ][(int)EnumAreaDataID.freq_mode]
				= new DataCommon.tagDataRange(0,2	 ,0   ,0);
			// Twice the V100 figures: 1550×2=3100, 4400×2=8800 and 2200×2=4400 for offset.
			// ChangeModelDataType later rewrites exactly these six range-dependent entries.
			area_rng[ (int)DataCommon.EnumRange.V200 ][(int)EnumAreaDataID.volt_vrms]
				= new DataCommon.tagDataRange(0,3100 ,0   ,1);
			area_rng[ (int)DataCommon.EnumRange.V200 ][(int)EnumAreaDataID.volt_vpp] 
				= new DataCommon.tagDataRange(0,8800 ,0   ,1);
			area_rng[ (int)DataCommon.EnumRange.V200 ][(int)EnumAreaDataID.volt_mode]
				= new DataCommon.tagDataRange(0,2	 ,0   ,0);
			area_rng[ (int)DataCommon.EnumRange.V200 ][(int)EnumAreaDataID.offset]
				= new DataCommon.tagDataRange(-4400  ,4400,0 ,1);
			area_rng[ (int)DataCommon.EnumRange.V200 ][(int)EnumAreaDataID.offset_mode]	
				= new DataCommon.tagDataRange(0,2	 ,0   ,0);
			area_rng[ (int)DataCommon.EnumRange.V200 ][(int)EnumAreaDataID.wave]
				= new DataCommon.tagDataRange(0,18	 ,0   ,0);
			area_rng[ (int)DataCommon.EnumRange.V200 ][(int)EnumAreaDataID.wave_mode]
				= new DataCommon.tagDataRange(0,2	 ,0   ,0);
			area_rng[ (int)DataCommon.EnumRange.V200 ][(int)EnumAreaDataID.start_phase]
				= new DataCommon.tagDataRange(0,3599 ,0   ,1);
			area_rng[ (int)DataCommon.EnumRange.V200 ][(int)EnumAreaDataID.start_phase_mode]
				= new DataCommon.tagDataRange(0,2	 ,0   ,0);
			area_rng[ (int)DataCommon.EnumRange.V200 ][(int)EnumAreaDataID.sync]
				= new DataCommon.tagDataRange(0,3	 ,0   ,0);
			area_rng[ (int)DataCommon.EnumRange.V200 ][(int)EnumAreaDataID.sync_mode]
				= new DataCommon.tagDataRange(0,2	 ,0   ,0);

			// Unassigned members of EnumSeqPrmCmd would stay null, and CheckValidate only checks
			// the array's length, not its entries.
			command	= new string[Enum.GetValues(typeof(EnumSeqPrmCmd)).Length];
			// The strings follow SCPI form, with upper-case letters marking each keyword's short
			// form.
			command[(int)EnumSeqPrmCmd.Mode]				= ":MODE";
			command[(int)EnumSeqPrmCmd.Range]				= ":VOLTage:RANGe";
			// Ends in "?", so in SCPI this is a query that expects a reply, as does RunStep below.
			command[(int)EnumSeqPrmCmd.TimeUnit]				= ":SYSTem:TUNit?";
			command[(int)EnumSeqPrmCmd.Function]			= ":FUNCtion SIN";
			command[(int)EnumSeqPrmCmd.MeasMode]  = ":DISPlay:MEASure:MODE RMS";
			// The CommonParam and StepParam strings end in a space because parameters are appended
			// straight after them.
			command[(int)EnumSeqPrmCmd.CommonParam]			= ":SOURce:SEQuence:TPARameter ";
			// Trailing space kept for the same reason as CommonParam: step parameters are appended
			// straight after it.
			command[(int)EnumSeqPrmCmd.StepParam]			= ":SOURce:SEQuence:EPARameter ";
			command[(int)EnumSeqPrmCmd.SeqStep]			= ":SEQuence:STEP";
			command[(int)EnumSeqPrmCmd.RunStart]				= ":PROGram:SELected:EXECute START";
			command[(int)EnumSeqPrmCmd.RunStop]				= ":PROGram:SELected:EXECute STOP";
			command[(int)EnumSeqPrmCmd.RunHold]				= ":PROGram:SELected:EXECute HOLD";
			// RunBranch1 and RunBranch2 send BRANCH0 and BRANCH1, so the enum names count from one
			// while the device parameters count from zero, matching branch0_jump and branch1_jump.
			command[(int)EnumSeqPrmCmd.RunBranch1]				= ":PROGram:SELected:EXECute BRANCH0";
			command[(int)EnumSeqPrmCmd.RunBranch2]				= ":PROGram:SELected:EXECute BRANCH1";
			command[(int)EnumSeqPrmCmd.RunStep]			= ":SEQuence:CSTep?";
		}

		/// <summary>
		/// 共通データテーブルの有効性チェック
		/// </summary>
		/// <returns>true/false=有効/無効</returns>
		public bool CheckValidate()
		{
			// Checks shape only: each outer array must have one row per EnumRange member and each
			// row one slot per data ID, and command one slot per EnumSeqPrmCmd member. Limit
			// values are not inspected.
			do{
				// break and return false end the same way, at the final return false below.
				if(this.cmn_rng == null || this.cmn_rng.Length != Enum.GetValues(typeof(DataCommon.EnumRange)).Length)		break;
				for(int i = 0; i < this.cmn_rng.Length; i++){
					// With two range rows and every row sized by the ID count, as the constructor
					// builds it, this loop passes; a null or wrong-length row fails the whole
					// check.
					if(this.cmn_rng[i] == null || this.cmn_rng[i].Length != Enum.GetValues(typeof(EnumCmnDataID)).Length)		return false;
				}
				if(this.area_rng == null || this.area_rng.Length != Enum.GetValues(typeof(DataCommon.EnumRange)).Length)	break;
				for(int i = 0; i < this.area_rng.Length; i++){
					if(this.area_rng[i] == null || this.area_rng[i].Length != Enum.GetValues(typeof(EnumAreaDataID)).Length)	return false;
				}
				if(this.command == null || this.command.Length != Enum.GetValues(typeof(EnumSeqPrmCmd)).Length)				break;
				return true;
			}while(false);
			return false;
		}

		/// <summary>
		/// 機種に応じた共通設定値テーブルに切り替え
		/// <param name="mt">機種選択</param>
		/// </summary>
		public void ChangeModelDataType(EnumModel mt)
		{
			// Rewrites only the vrms, vpp and offset entries of both ranges and leaves every other
			// limit as the constructor set it. It indexes area_rng directly, so a table whose rows
			// are null or too short would throw here; CheckValidate can rule that out first.
			switch(mt)
			{
			// These six values are the same as the constructor's, so selecting APS_1102A after
			// another model restores the original limits.
			case EnumModel.APS_1102A:
				this.area_rng[ (int)DataCommon.EnumRange.V100][(int)EnumAreaDataID.volt_vrms]
					= new DataCommon.tagDataRange(0 ,1550 ,0   ,1);
				this.area_rng[ (int)DataCommon.EnumRange.V100][(int)EnumAreaDataID.volt_vpp] 
					= new DataCommon.tagDataRange(0 ,4400 ,0   ,1);
				this.area_rng[ (int)DataCommon.EnumRange.V100][(int)EnumAreaDataID.offset]
					= new DataCommon.tagDataRange(-2200 ,2200 ,0   ,1);
				this.area_rng[ (int)DataCommon.EnumRange.V200][(int)EnumAreaDataID.volt_vrms]
					= new DataCommon.tagDataRange(0 ,3100 ,0   ,1);
				this.area_rng[ (int)DataCommon.EnumRange.V200][(int)EnumAreaDataID.volt_vpp] 
					= new DataCommon.tagDataRange(0 ,8800 ,0   ,1);
				this.area_rng[ (int)DataCommon.EnumRange.V200][(int)EnumAreaDataID.offset]
					= new DataCommon.tagDataRange(-4400 ,4400 ,0   ,1);
				break;
			// Any model other than APS_1102A gets these lower limits, for example V100 vrms 1400
			// instead of 1550 and V200 vpp 8000 instead of 8800.
			default:
				this.area_rng[ (int)DataCommon.EnumRange.V100][(int)EnumAreaDataID.volt_vrms]
					= new DataCommon.tagDataRange(0 ,1400 ,0   ,1);
				this.area_rng[ (int)DataCommon.EnumRange.V100][(int)EnumAreaDataID.volt_vpp] 
					= new DataCommon.tagDataRange(0 ,4000 ,0   ,1);
				this.area_rng[ (int)DataCommon.EnumRange.V100][(int)EnumAreaDataID.offset]
					= new DataCommon.tagDataRange(-2000,2000 ,0   ,1);
				this.area_rng[ (int)DataCommon.EnumRange.V200][(int)EnumAreaDataID.volt_vrms]
					= new DataCommon.tagDataRange(0 ,2800 ,0   ,1);
				this.area_rng[ (int)DataCommon.EnumRange.V200][(int)EnumAreaDataID.volt_vpp] 
					= new DataCommon.tagDataRange(0 ,8000 ,0   ,1);
				this.area_rng[ (int)DataCommon.EnumRange.V200][(int)EnumAreaDataID.offset]
					= new DataCommon.tagDataRange(-4000 ,4000 ,0   ,1);
				break;
			}

		}
	}
}
