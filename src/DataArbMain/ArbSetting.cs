/*
 * Holds the unit settings for a waveform of WAVE_WIDTH addresses by signed sample values from
 * WAVE_MIN to WAVE_MAX, and converts between those raw coordinates and text in words, seconds,
 * volts or a user-defined scale. Two tagUnitData copies are kept: setters, ResetBufData,
 * MainDataToBuf and CheckWdbData edit m_Buffer, while every conversion reads m_Setting. Edits
 * therefore take effect only when BufToMainData copies the buffer across and raises
 * m_UnitChangeEvent. Text enters through EngVal, which applies a one-letter power-of-1000 prefix
 * to the number parsed by Val. It leaves through LocalFmt or EngNum2, which cut the result to a
 * column width and add such a prefix.
 */
using System;
using System.Resources;
using System.Windows.Forms;

namespace DataArbMain
{

	//***********NORLATO Ver1.5 軸データ構造体
	public struct tagUserUnit
	{
		/// <summary>
		/// Lower and upper ends of a user-defined axis scale; the ArbSetting setters keep min below
		/// max, but writes through the indexer below do not check that order.
		/// </summary>
		public double dMinVal;
		public double dMaxVal;
		public String strName;
		
		/// <summary>
		/// Gives text access to the three fields by EnumUserUnitID; an id outside the three cases
		/// reads as "err" and is ignored on write.
		/// </summary>
		public String this[EnumUserUnitID id]
		{
			get
			{
				switch(id)
				{
				case EnumUserUnitID.Min:
					// "R" keeps full precision and writes zero as "0", so a get-then-set round trip
					// gives back the same value.
					return String.Format("{0:R}", dMinVal);
				case EnumUserUnitID.Max:
					return String.Format("{0:R}", dMaxVal);
				case EnumUserUnitID.Name:
					return (strName);
				default :
					return ("err");
				}
			}
			set
			{
				switch (id)
				{
				case EnumUserUnitID.Min:
					dMinVal = Convert.ToDouble(value);
					break;

				case EnumUserUnitID.Max:
					dMaxVal = Convert.ToDouble(value);
					break;

				case EnumUserUnitID.Name:
					strName = value;
					break;

				default :
					break;
				}
			}
		}
	};

	//***********NORLATO Ver1.5 動作設定クラス
	public class ArbSetting
	{
		//パラメータ
		public const int WAVE_WIDTH			= 4096;
		/// <summary>
		/// Equals WAVE_MAX - WAVE_MIN, the full span of sample values; the Y conversions scale by
		/// it so that the ends of the unit range map to WAVE_MIN and WAVE_MAX.
		/// </summary>
		public const int WAVE_HEIGHT		= 65534;
		public const int WAVE_MAX			= 32767;
		public const int WAVE_MIN			= -32767;
		public const double FREQ_MIN		= 1;
		public const double FREQ_MAX		= 550;
		/// <summary>
		/// Reciprocal of FREQ_MAX: 1 / 550.
		/// </summary>
		public const double CYCLE_MIN		= 0.0018181818181818182;	//550MHz
		public const double CYCLE_MAX		= 1.0000;		//1Hz
		public const double AMPL_MIN		= 0;
		public const double AMPL_MAX		= 400;
		public const string DEFAULT_FILENAME = "Untitled";
		public const int WDB_SYSTEMPART_SIZE = 326;
		public const int MemoryNoMax = 16;

		//***********NORLATO Ver1.5 軸単位変更イベント用デリゲート
		public delegate void UnitChangeEventHandler();
		/// <summary>
		/// Raised only by BufToMainData, after m_Setting has taken the buffered values, so handlers
		/// see the committed units.
		/// </summary>
		public event UnitChangeEventHandler m_UnitChangeEvent;

		//***********NORLATO Ver1.5 軸単位変更イベント発生
		private void OnUnitChange()
		{
			if (m_UnitChangeEvent != null) {
				m_UnitChangeEvent();
			}
		}

		//***********NORLATO Ver1.5 軸データ・リソースアクセサ
		public double UserMinX
		{
			get { return(m_Buffer.userx.dMinVal); }
		}
		/// <summary>
		/// Changes only the buffer and refuses a value equal to or above the buffered maximum; to
		/// move the range 0..1 to 5..6, call SetUserMaxX(6) first, because SetUserMinX(5) would
		/// fail against the old maximum 1.
		/// </summary>
		public Boolean SetUserMinX(double dMinX)
		{
			if (dMinX < m_Buffer.userx.dMaxVal) {
				m_Buffer.userx.dMinVal = dMinX;
				return true;
			} else {
				return false;
			}
		}

		public double UserMaxX
		{
			get { return(m_Buffer.userx.dMaxVal); }
		}
		public Boolean SetUserMaxX(double dMaxX)
		{
			if (dMaxX > m_Buffer.userx.dMinVal) {
				m_Buffer.userx.dMaxVal = dMaxX;
				return true;
			} else {
				return false;
			}
		}
		public string UserNameX
		{
			get
			{
				return m_Buffer.userx.strName;
			}
			set
			{
				m_Buffer.userx.strName = value;
			}
		}


		public double UserMinY
		{
			get { return (m_Buffer.usery.dMinVal); }
		}
		public Boolean SetUserMinY(double dMinY)
		{
			if (dMinY < m_Buffer.usery.dMaxVal)
			{
				m_Buffer.usery.dMinVal = dMinY;
				return true;
			}
			else
			{
				return false;
			}
		}

		public double UserMaxY
		{
			get { return (m_Buffer.usery.dMaxVal); }
		}
		public Boolean SetUserMaxY(double dMaxY)
		{
			if (dMaxY > m_Buffer.usery.dMinVal)
			{
				m_Buffer.usery.dMaxVal = dMaxY;
				return true;
			}
			else
			{
				return false;
			}
		}

		public string UserNameY
		{
			get
			{
				return m_Buffer.usery.strName;
			}
			set
			{
				m_Buffer.usery.strName = value;
			}
		}

		//***********NORLATO Ver1.5 現在の単位文字列取得アクセサ
		public string CurrentUnitX
		{
			get
			{
				// Reads the buffered unit type, so the label changes as soon as UnitTypeX is set,
				// before BufToMainData commits it; any other value shares the user label, e.g.
				// name "mm" gives "[mm]".
				switch (m_Buffer.utx)
				{
				case EnumArbUnitTypeX.Addr:
					return "[Word]";

				case EnumArbUnitTypeX.Time:
					return "[sec]";

				case EnumArbUnitTypeX.User:
				default:
					return string.Format("[{0}]", m_Buffer.userx.strName);
				}
			}
		}
		public string CurrentUnitY
		{
			get
			{
				switch (m_Buffer.uty)
				{
				case EnumArbUnitTypeY.Data:
					return "[Data]";

				case EnumArbUnitTypeY.Volt:
					return "[Volt]";

				case EnumArbUnitTypeY.User:
				default:
					return string.Format("[{0}]", m_Buffer.usery.strName);
				}
			}
		}

		//***********NORLATO Ver1.5 単位変換用データアクセサ
		public EnumArbUnitTypeX UnitTypeX
		{
			get { return(m_Buffer.utx); }
			// Stores into the buffer only; conversions keep using the previous unit until
			// BufToMainData runs.
			set { m_Buffer.utx = value; }
		}

		public double Freq
		{
			get { return(m_Buffer.Freq); }
		}
		/// <summary>
		/// The range is inclusive, so 1 and 550 are both accepted; a rejected value leaves the
		/// buffer unchanged.
		/// </summary>
		public Boolean SetFreq(double dFreq)
		{
			if (dFreq <= FREQ_MAX && dFreq >= FREQ_MIN)
			{
				m_Buffer.Freq = dFreq;
				return true;
			}
			else
			{
				return false;
			}
		}

		
		public string GetUserUnitX(EnumUserUnitID id)
		{
			return m_Buffer.userx[id];
		}
		/// <summary>
		/// Writes through the tagUserUnit indexer, so unlike SetUserMinX it does not require min
		/// below max, and non-numeric text throws.
		/// </summary>
		public void SetUserUnitX(EnumUserUnitID id, string set)
		{
			m_Buffer.userx[id] = set;
		}

		public EnumArbUnitTypeY UnitTypeY
		{
			get { return(m_Buffer.uty); }
			set { m_Buffer.uty = value; }
		}
		public double Volt
		{
			get { return(m_Buffer.Volt); }
		}
		/// <summary>
		/// Zero is accepted because AMPL_MIN is 0; the Volt conversions below handle the resulting
		/// zero divisor.
		/// </summary>
		public Boolean SetVolt(double dVolt)
		{
			if (dVolt <= AMPL_MAX && dVolt >= AMPL_MIN)
			{
				m_Buffer.Volt = dVolt;
				return true;
			}
			else
			{
				return false;
			}
		}
		
		
		public string GetUserUnitY(EnumUserUnitID id)
		{
			return m_Buffer.usery[id];
		}
		public void SetUserUnitY(EnumUserUnitID id, string set)
		{
			m_Buffer.usery[id] = set;
		}

		//***********NORLATO Ver1.5 動作設定コンテナ
		private tagUnitData	m_Setting =	new tagUnitData();
		/// <summary>
		/// m_Buffer is the working copy that setters edit; m_Setting is the copy every unit
		/// conversion reads. They differ until BufToMainData or MainDataToBuf copies one onto the
		/// other.
		/// </summary>
		private tagUnitData	m_Buffer =	new tagUnitData();

		//***********NORLATO Ver1.5 動作設定コンストラクタ
		public ArbSetting()
		{
			// Both copies start equal; no handler can be attached yet, so the event raised here
			// reaches no one.
			ResetBufData();
			BufToMainData();
		}

		//***********NORLATO Ver1.5 軸単位変換用データ初期化
		public void ResetBufData()
		{
			// Defaults: frequency 50, amplitude 5, address and raw-data units, unnamed user axes
			// spanning 0 to 1 across and -1 to 1 up.
			m_Buffer.Freq = 50;
			m_Buffer.Volt = 5;

			m_Buffer.utx = EnumArbUnitTypeX.Addr;
			m_Buffer.uty = EnumArbUnitTypeY.Data;

			m_Buffer.userx.strName = "";
			m_Buffer.usery.strName = "";

			m_Buffer.userx.dMinVal = 0;
			m_Buffer.userx.dMaxVal = 1;

			m_Buffer.usery.dMinVal = -1;
			m_Buffer.usery.dMaxVal = 1;
		}
		
		//***********NORLATO Ver1.5 コンストラクタ初期化
		public void BufToMainData()
		{
			// Copies every field, including both user axes, and then notifies listeners; call it
			// once m_Buffer holds the wanted values.
			m_Setting.Freq	= m_Buffer.Freq;
			m_Setting.Volt	= m_Buffer.Volt;

			m_Setting.utx = m_Buffer.utx;
			m_Setting.uty = m_Buffer.uty;

			m_Setting.userx.strName = m_Buffer.userx.strName;
			m_Setting.usery.strName = m_Buffer.usery.strName;

			m_Setting.userx.dMinVal = m_Buffer.userx.dMinVal;
			m_Setting.userx.dMaxVal = m_Buffer.userx.dMaxVal;
			
			m_Setting.usery.dMinVal = m_Buffer.usery.dMinVal;
			m_Setting.usery.dMaxVal = m_Buffer.usery.dMaxVal;

			OnUnitChange();
		}
		
		//***********NORLATO Ver1.5 7デバッグ用データファセット
		public void MainDataToBuf()
		{
			// Reverses BufToMainData without raising the event, which discards any buffered edits
			// not yet committed.
			m_Buffer.Freq = m_Setting.Freq;
			m_Buffer.Volt = m_Setting.Volt;

			m_Buffer.utx = m_Setting.utx;
			m_Buffer.uty = m_Setting.uty;

			m_Buffer.userx.strName = m_Setting.userx.strName;
			m_Buffer.usery.strName = m_Setting.usery.strName;

			m_Buffer.userx.dMinVal = m_Setting.userx.dMinVal;
			m_Buffer.userx.dMaxVal = m_Setting.userx.dMaxVal;

			m_Buffer.usery.dMinVal = m_Setting.usery.dMinVal;
			m_Buffer.usery.dMaxVal = m_Setting.usery.dMaxVal;
		}
		
		//***********NORLATO Ver1.5 WDB読込みデータチェック
		public Boolean CheckWdbData(WdbSystemSetting WdbBuf)
		{
			// Checks fields in order and stops at the first failure; SetFreq and SetVolt store as
			// they check, so a file rejected by a later test still leaves its frequency, and
			// possibly its amplitude, in m_Buffer.
			if (WdbBuf.m_nWdbMemoryWidth != WAVE_WIDTH)
			{
				return false;
			}

			if (SetFreq(WdbBuf.m_dWdbFreq) == false)
			{
				return false;
			}

			if (SetVolt(WdbBuf.m_dWdbAmplitude) == false)
			{
				return false;
			}

			// Equal start and end pass here, unlike in SetUserMinX and SetUserMaxX, which require
			// strict order.
			if (WdbBuf.m_dWdbUserEndX < WdbBuf.m_dWdbUserStartX)
			{
				return false;
			}

			if (WdbBuf.m_dWdbUserMaxY < WdbBuf.m_dWdbUserMinY)
			{
				return false;
			}

			m_Buffer.userx.dMinVal = WdbBuf.m_dWdbUserStartX;
			m_Buffer.userx.dMaxVal = WdbBuf.m_dWdbUserEndX;
			
			m_Buffer.usery.dMinVal = WdbBuf.m_dWdbUserMinY;
			m_Buffer.usery.dMaxVal = WdbBuf.m_dWdbUserMaxY;

			m_Buffer.userx.strName = WdbBuf.m_strWdbUserNameX;
			m_Buffer.usery.strName = WdbBuf.m_strWdbUserNameY;

			// The stored short values are cast straight to the unit enums; like the other fields
			// they land in m_Buffer only, so the caller must run BufToMainData before conversions
			// use them.
			UnitTypeX = (EnumArbUnitTypeX)WdbBuf.m_shWdbUserUnitX;
			UnitTypeY = (EnumArbUnitTypeY)WdbBuf.m_shWdbUserUnitY;

			return true;
		}
#region ***********TELDEREL Ver1.5 単位変換ユーティリティ群
		//***********NORLATO Ver1.5 単位アドレス値変換
		public double UnitToAddr(string strUnitData)
        {
			// Empty or null text gives -1 instead of an address.
			if ((strUnitData == "") || (strUnitData == null)) {
				return -1;
			}
			double	dAddr = 0;
			double	dA;
			double	dB;

			dB = 1;
			// EngVal applies any trailing prefix letter, so "2k" arrives here as 2000.
			dA = EngVal(strUnitData);

			switch (m_Setting.utx)
			{
				case EnumArbUnitTypeX.Addr:
					dAddr = dA;
                    break;

				case EnumArbUnitTypeX.Time:
					// Seconds times Freq times WAVE_WIDTH: 0.01 at Freq 50 gives 0.01 × 50 × 4096
					// = 2048.
					dAddr = dA * (m_Setting.Freq * WAVE_WIDTH);
					break;

				case EnumArbUnitTypeX.User:
					// Distance from the user minimum over the user span per address: range 10 to
					// 20 and "15" give (15 - 10) / (10 / 4096) = 2048.
					dB = Math.Abs(m_Setting.userx.dMinVal - m_Setting.userx.dMaxVal) / WAVE_WIDTH;
					dAddr = (dA - m_Setting.userx.dMinVal) / dB;
					break;

				default:
					break;
			}
			return(dAddr);
		}
		//***********NORLATO Ver1.5 単位データ値変換
		public double UnitToData(string strUnitData)
		{
			if ((strUnitData == "") || (strUnitData == null)) {
				return -1;
			}
			double dData = 0;
			double dA;
			double dB;

			dB = 1;
			dA = EngVal(strUnitData);
			switch (m_Setting.uty)
			{
				case EnumArbUnitTypeY.Data:
					dData = dA;
					break;

				case EnumArbUnitTypeY.Volt:
					// At Volt 5 the divisor is 5 / 65534, so an input of 2.5 gives 32767.
					dB = m_Setting.Volt / WAVE_HEIGHT;
					if (dB != 0) {
						dData = dA / dB;
					} else {
						// With Volt 0 every input maps to WAVE_HEIGHT, so there is no division by
						// zero.
						dData = WAVE_HEIGHT;
					}
					break;

				case EnumArbUnitTypeY.User:
					// The user minimum maps to WAVE_MIN and the maximum to WAVE_MAX; with range -1
					// to 1, "0" gives 32767 × 1 - 32767 = 0.
					dB = WAVE_HEIGHT / (m_Setting.usery.dMaxVal - m_Setting.usery.dMinVal);
					dData = dB * (dA - m_Setting.usery.dMinVal);
					dData = dData - WAVE_MAX;
					break;

				default:
					break;
			}
			return(dData);
		}
		//***********NORLATO Ver1.5 単位データ値変換(振幅or原点指定)
		public double UnitToData(string strUnitData, Boolean bAmpl)
		{
			if ((strUnitData == "") || (strUnitData == null)) {
				return -1;
			}
			double dData = 0;
			double dA;
			double dB;

			dB = 1;
			dA = EngVal(strUnitData);
			switch (m_Setting.uty)
			{
				case EnumArbUnitTypeY.Data:
					dData = dA;
					break;

				case EnumArbUnitTypeY.Volt:
					dB = m_Setting.Volt / WAVE_HEIGHT;
					if (dB != 0)
					{
						dData = dA / dB;
					}
					else
					{
						dData = WAVE_HEIGHT;
					}
					break;

				case EnumArbUnitTypeY.User:
					dB = WAVE_HEIGHT / (m_Setting.usery.dMaxVal - m_Setting.usery.dMinVal);
					dData = dB * dA;

					// bAmpl true converts a size, not a position: the scale is applied without the
					// offsets, so range -1 to 1 and "0.5" give 32767 × 0.5 = 16383.5. With bAmpl
					// false the result equals the one-argument overload's.
					if (bAmpl == false) {
						dData = dData - dB * m_Setting.usery.dMinVal - WAVE_MAX;
					}
					break;

				default:
					break;
			}
			return (dData);
		}

		//***********NORLATO Ver1.5 アドレス値単位変換
		public string AddrToUnit(double dAddr, int nLen, Boolean bEngNum)
        {
			// With nLen 0 and engineering format, "0.0" is returned without converting; with
			// bEngNum false, nLen 0 reaches LocalFmt, which then returns the untruncated text.
			if (nLen == 0) {
				if (bEngNum == true) {
					return ("0.0");
				}
			}
			double	dData = 0;
			double	dB;

			dB = 1;
			switch (m_Setting.utx)
			{
				case EnumArbUnitTypeX.Addr:
					// Addresses are printed as plain numbers, whatever bEngNum says.
					return (LocalFmt(dAddr, nLen));

				case EnumArbUnitTypeX.Time:
					// Inverse of UnitToAddr: address 2048 at Freq 50 gives 2048 / 50 / 4096 =
					// 0.01.
					dData = dAddr / m_Setting.Freq / WAVE_WIDTH;
					break;

				case EnumArbUnitTypeX.User:
					dB = (m_Setting.userx.dMaxVal - m_Setting.userx.dMinVal) / WAVE_WIDTH;
					// Address 0 maps to the user minimum and WAVE_WIDTH to the maximum; range 10
					// to 20 and address 2048 give 15.
					dData = dAddr * dB + m_Setting.userx.dMinVal;
					break;

				default:
					break;
			}

			if (bEngNum == false)
			{
				return (LocalFmt(dData, nLen));
			}
			else
			{
				// EngNum2 is given one column fewer than nLen and takes one more off itself.
				return (EngNum2(dData, nLen - 1));
			}
		}

		//***********NORLATO Ver1.5 データ値単位変換
		public string DataToUnit(double dData, int nLen, Boolean bEngNum)
		{
			if (nLen == 0) {
				if (bEngNum == true) {
					return ("");
				}
			}
			double	dTmpData = 0;
			double	dB;

			dB = 1;
			switch (m_Setting.uty)
			{
				case EnumArbUnitTypeY.Data:
					// Raw sample values are printed as plain numbers, whatever bEngNum says.
					return (LocalFmt(dData, nLen));

				case EnumArbUnitTypeY.Volt:
					// Inverse of the Volt case in UnitToData: 32767 × 5 / 65534 = 2.5.
					dTmpData = dData * m_Setting.Volt / WAVE_HEIGHT;
					break;

				case EnumArbUnitTypeY.User:
					dB = (m_Setting.usery.dMaxVal - m_Setting.usery.dMinVal) / WAVE_HEIGHT;
					// Adds the midpoint, not the minimum, because sample 0 sits at the centre of
					// the range: range -1 to 1 and sample -32767 give -32767 × 2 / 65534 + 0 = -1.
					dTmpData = dData * dB + (m_Setting.usery.dMaxVal + m_Setting.usery.dMinVal) / 2;
					break;
	
				default:
					break;
			}

			if (bEngNum == false)
			{
				return (LocalFmt(dTmpData, nLen));
			}
			else
			{
				return (EngNum2(dTmpData, nLen - 1));
			}
		}
		//***********NORLATO Ver1.5 アドレス値単位変換(振幅or原点指定)
		public string DataToUnit(double dData, int nLen, Boolean bEngNum, Boolean bAmpl)
		{
			if (nLen == 0) {
				if (bEngNum == true) {
					return ("");
				}
			}
			double	dTmpData = 0;
			double	dB;

			dB = 1;
			switch (m_Setting.uty)
			{
				case EnumArbUnitTypeY.Data:
					return (LocalFmt(dData, nLen));

				case EnumArbUnitTypeY.Volt:
					dTmpData = dData * m_Setting.Volt / WAVE_HEIGHT;
					break;

				case EnumArbUnitTypeY.User:
					dB = (m_Setting.usery.dMaxVal - m_Setting.usery.dMinVal) / WAVE_HEIGHT;
					dTmpData = dData * dB;

					// With bAmpl true the midpoint is left out, so a size in samples becomes a
					// size in user units.
					if (bAmpl == false)
					{
						dTmpData = dTmpData + (m_Setting.usery.dMaxVal + m_Setting.usery.dMinVal) / 2;
					}
					break;
	
				default:
					break;
			}

			if (bEngNum == false) {
				return (LocalFmt(dTmpData, nLen));
			} else {
				return (EngNum2(dTmpData, nLen - 1));
			}
		}

		//***********NORLATO Ver1.5 軸単位幅変換
		public string WidthToUnit(double dMarkPosA, double dMarkPosB, int nLen, Boolean bEngNum)
        {
			if (nLen == 0) {
				if (bEngNum == true) {
					return ("");
				}
			}
			double dData = 0;

			switch (m_Setting.utx)
			{
				case EnumArbUnitTypeX.Addr:
				case EnumArbUnitTypeX.Time:
					// Address and time scales have no offset, so the width converts like a single
					// position.
					return (AddrToUnit(dMarkPosB - dMarkPosA, nLen, bEngNum));

				case EnumArbUnitTypeX.User:
					// The user scale adds dMinVal, so converting the difference directly would add
					// that offset; converting both ends at full precision and subtracting cancels
					// it. Range 10 to 20 with marks 0 and 2048 gives 15 - 10 = 5.
					dData = double.Parse(AddrToUnit(dMarkPosB, 0, false));
					dData = dData - double.Parse(AddrToUnit(dMarkPosA, 0, false));
					if (bEngNum == false) {
						return (string.Format("{0}", dData));
					} else {
						return (EngNum2(dData, nLen - 1));
					}

				default:
					break;
			}
			// Reached only for unit values outside the enum cases.
			return ("");
		}
		//***********表示用の既定桁（位置11桁、データ・幅8桁、工学表記）
		public string AddrToUnit(double dAddr) { return AddrToUnit(dAddr, 11, true); }
		public string DataToUnit(double dData) { return DataToUnit(dData, 8, true); }
		public string WidthToUnit(double dMarkPosA, double dMarkPosB) { return WidthToUnit(dMarkPosA, dMarkPosB, 8, true); }
		//***********NORLATO Ver1.5 単位軸文字幅変換
		public double UnitToWidth(string strWidth)
		{
			// Inverse of WidthToUnit: address and time widths convert like positions.
			switch (m_Setting.utx)
			{
				case EnumArbUnitTypeX.Addr:
				case EnumArbUnitTypeX.Time:
					return (UnitToAddr(strWidth));
				

				case EnumArbUnitTypeX.User:
					// This divides by the span max - min of the user X axis.
					double dB = WAVE_WIDTH / (m_Setting.userx.dMaxVal - m_Setting.userx.dMinVal);
					// Multiplies by addresses per user unit without the minimum, e.g. range 10 to
					// 20 and "5" give 5 × 4096 / 10 = 2048.
					return(EngVal(strWidth) * dB);

				default:
					break;
			}
			// Unit values outside the enum cases get the full waveform width.
			return(WAVE_WIDTH);
		}

#endregion


#region ***********TELDEREL Ver1.2 文字列数値形成ユーティリティ群
		/****************************************************************************/
		/*							文字列数値形成ユーティリティ群群				*/
		/****************************************************************************/
		//***********NORLATO Ver1.5 指定桁数フォーマット
		public String LocalFmt(double dSrc, Int32 nLen)
		{
			// Infinite values give an empty string; nLen below 1 returns the whole formatted text.
			if (Double.IsInfinity(dSrc)) {
				return (String.Empty);
			}

			// The custom pattern never switches to exponent notation. Keeping the first nLen
			// characters truncates instead of rounding, the sign and point count toward nLen, and
			// text shorter than nLen makes Substring throw ArgumentOutOfRangeException.
			String strBuff = dSrc.ToString("0.##################0");
			if (nLen < 1) {
				return (strBuff);
			} else {
				return (strBuff.Substring(0, nLen));
			}
		}

		//***********NORLATO Ver1.5 四捨五入関数
		public Int64  RInt(double dSrc)
		{
			// Rounds halves away from zero: 2.5 gives 3, -2.5 gives -3, 2.4 gives 2.
			return (Int64)(dSrc + Math.Sign(dSrc) * 0.5);
		}
	
		//***********NORLATO Ver1.5 小数点以上切り上げ関数
		public Int32 Ceil(double dSrc)
		{
			// A whole value is returned as it is, e.g. 2.0 gives 2, while 2.3 gives 3.
			if (dSrc == ((Int32)dSrc)) {
				return ((Int32)dSrc);
			} else {
				return ((Int32)(dSrc+1));
			}
		}

		//***********NORLATO Ver1.5 単位付文字列数値化
		public double EngVal(String strData)
		{
			if (strData=="" || strData==null) return 0;

			int	nPrefix;
			// Looks up the last character in the prefix list, where each step is a factor of 1000
			// and the space at index 6 is 10^0. "k" (7) multiplies by 1e3, "m" (5) by 1e-3 and "u"
			// (4) by 1e-6. A final digit is not in the list and leaves the value as parsed. Val
			// stops at the letter, so "10k" gives 10 × 1000 = 10000.
			nPrefix = "afpnum kMGT".IndexOf(strData.Substring(strData.Length - 1));
			if (nPrefix > 0)
			{
                return Val(strData) * Math.Pow(10.0f, (nPrefix - 6) * 3);
			}
			else
			{
				return Val(strData);
			}
		}

		//***********NORLATO Ver1.5 単位付文字列化
		public String EngNum(double dData, string fmt)
		{
			int nMag = 0;
			String strNum;
			
			// Zero skips scaling and is printed as "0." padded to fmt's length minus the index of
			// its first '.'.
			if (dData == 0) {
				Int32 iPos = 0;
				iPos = fmt.IndexOf('.');
				if (iPos > 0) {
					strNum = "0.";
					strNum = strNum.PadRight(fmt.Length - iPos, '0');
					strNum = strNum + " ";
				} else {
					strNum = "0 ";
				}
			} else {
				//ゼロでないならば単位チェック
				int	nSign;
				nSign = Math.Sign(dData);
				dData = Math.Abs(dData);

				// Values above 1e-18 and below 1e12 get a prefix with nMag = floor(floor(log10 x)
				// / 3). Thus 12345 has floor 4, nMag 1, mantissa 12.345 and letter "k"; 0.0047 has
				// floor -3, nMag -1 and "m". Values from 1 to below 1000 get the space, which the
				// final Trim removes.
				if (dData > 1e-18 && dData < 1e12) {
					//単位にする
					double dFloor = Math.Floor(Math.Log10(dData));
					nMag = (Int32)Math.Floor(dFloor / 3);

					//指数調整
					dData = nSign * dData * Math.Pow(10, nMag * (-3));

					strNum = String.Format(fmt, dData);
					// 仮数部末尾に小数点が残る場合はキャンセルする
					if (strNum.Substring(strNum.Length - 1, 1) == ".") {
						strNum = strNum.Substring(0, strNum.Length - 2);
					}

					// 指数文字列格納
					strNum = strNum + ("afpnum kMGT".Substring(nMag + 6, 1));
				} else {
					// 標準的な指数表示とする
					strNum = String.Format("{0:E}", dData);
				}
			}
			return (strNum.Trim());
		}
		
		//***********NORLATO Ver1.5 単位付文字列化2
		public String EngNum2(double dData, Int32 nColms)
		{
			int nMag = 0;
			String strWork;
			String strNum;

			// After the decrement, zero prints as "0." padded to nColms + 2 characters, e.g.
			// nColms 8 on entry gives "0.0000000".
			nColms--;
			if (dData == 0) {
				if (nColms > 0) {
					strNum = "0.";
					strNum = strNum.PadRight(nColms + 2, '0');
					strNum = strNum + " ";
				} else {
					strNum = "0 ";
				}
			} else {
				int nSign;
				nSign = Math.Sign(dData);
				dData = Math.Abs(dData);

				// Same prefix rule as EngNum; the mantissa is cut to nColms + 2 characters by
				// LocalFmt before the letter is added.
				if (dData > 1e-18 && dData < 1e12) {
					double dFloor = Math.Floor(Math.Log10(dData));
					nMag = (Int32)Math.Floor(dFloor / 3);

					//指数調整
					dData = nSign * dData * Math.Pow(10, nMag * (-3));

					//数値化
					strWork = LocalFmt(dData, nColms + 2);
					
					// 指数文字列取得
					strNum = "afpnum kMGT".Substring(nMag + 6, 1);
					
					// 仮数部末尾に小数点が残る場合はキャンセルする
					if (strWork.Substring(strWork.Length - 1, 1) == "." && strNum != " ")
					{
						strWork = strWork.Substring(0, strWork.Length - 2);
					}
					else if (strNum != " ")
					{
						// A prefix letter takes the place of the mantissa's last character, so the
						// result keeps the same width; with the space nothing is dropped and the
						// final Trim removes the space.
						strWork = strWork.Substring(0, strWork.Length - 1);
					}
					strNum = strWork + strNum;
				} else {
					// 標準的な指数表示とする
					strNum = String.Format("{0:E}", dData);
				}
			}
			return (strNum.Trim());
		}
#endregion
		/// <summary>
		/// 文字列よりstrdtofのVal関数を使って数値を得る
		/// </summary>
        private double Val(String strData)
        {
            // Parses a decimal number by hand and stops at the first unexpected character, so
            // trailing text such as a prefix letter is ignored; null, empty or all-whitespace text
            // gives 0.
            if (strData == null)
            {
                return 0.0F;
            }
            int i = 0;
            int j = strData.Length;

            // 先頭から数値まで読み飛ばし
            for (i = 0; i < j; i++)
            {
                // Skips leading spaces, ideographic spaces, tabs, CR and LF; continue advances the
                // loop and the outer break stops at the first other character.
                switch (strData[i])
                {
                    case ' ': continue;
                    case '\u3000': continue;
                    case '\t': continue;
                    case '\n': continue;
                    case '\r': continue;
                    default: break;
                }
                break;
            }

            if (i >= j)
            {
                return 0.0F;
            }

            bool bNega = false;
            // Takes at most one leading sign; the sign is applied at the very end.
            switch (strData[i])
            {
                case '-':
                    bNega = true;
                    i++;
                    break;
                case '+':
                    i++;
                    break;
                default: break;
            }

            int ValDig = 0;
            int IntPart = 0;
            double WorkData = 0.0F;
            bool bPeriod = false;
            bool bExp = false;
            bool bEnd = false;
            // 数字文字列の処理
            for (; i < j && !bEnd; )
            {
                char ch = strData[i];
                switch (ch)
                {
                    // Whitespace inside the number is skipped too, so "1 000" reads as 1000.
                    case ' ':
                    case '\u3000':
                    case '\t':
                    case '\n':
                    case '\r':
                        i++;
                        break;
                    // Zeros before the point and before any other digit are dropped, while zeros
                    // after the point count as digits. For "0.05", WorkData collects 5 with two
                    // digits after the point, and the final division gives 0.05.
                    case '0':
                        i++;
                        // 先頭の0はダミーになるから処理しない
                        if (ValDig != 0 || bPeriod == true)
                        {
                            ValDig++;
                            WorkData = WorkData * 10.0F + Double.Parse(ch.ToString());
                        }
                        break;
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        i++;
                        ValDig++;
                        WorkData = WorkData * 10.0F + Double.Parse(ch.ToString());
                        break;
                    case '.': // 小数点位置の取得
                        i++;
                        // A second point ends the number, so "1.2.3" reads as 1.2.
                        if (bPeriod == true) bEnd = true;
                        else
                        {
                            bPeriod = true;
                            IntPart = ValDig;
                        }
                        break;
                    case 'e':
                    case 'E':
                    case 'd':
                    case 'D':  // 指数
                        // e, E, d and D all start an exponent.
                        bExp = true;
                        i++;
                        bEnd = true;
                        break;
                    default:
                        bEnd = true;
                        break;
                }
            }
            // decdig counts the digits collected after the point; without a point it stays 0.
            int decdig = 0;
            if (bPeriod)
            {
                decdig = ValDig - IntPart;
            }
            if (bExp)
            {
                bool bExpSign = false;
                bool bExpNega = false;
                bool bExpEnd = false;
                double ExpPart = 0.0F;
                // The exponent takes at most one sign; a second sign or any other non-digit ends
                // it.
                while (i < j && !bExpEnd)
                {
                    char c = strData[i];
                    switch (c)
                    {
                        case ' ':
                        case '\u3000':
                        case '\t':
                        case '\n':
                        case '\r':
                            i++;
                            break;
                        case '+':
                            if (bExpSign)
                            {
                                bExpEnd = true;    // "+-"はエラー
                            }
                            else
                            {
                                bExpSign = true;
                                i++;       // "+"は無視する
                            }
                            break;
                        case '-':
                            if (bExpSign)
                            {
                                bExpEnd = true;    // "--"はエラー
                            }
                            else
                            {
                                bExpSign = true;
                                bExpNega = true;
                                i++;
                            }
                            break;
                        default:
                            if (c >= '0' && c <= '9')
                            {
                                ExpPart = ExpPart * 10.0F + Double.Parse(c.ToString());
                                i++;
                            }
                            else
                            {
                                bExpEnd = true;
                            }
                            break;
                    }
                }
                // The exponent and the decimal places combine into one power of ten. "1.25e2" has
                // WorkData 125, decdig 2 and exponent 2, giving 125 × 10^0 = 125. "1.5e-3" has 15
                // and decdig 1, giving 15 × 10^-4 = 0.0015.
                if (bExpNega)
                {
                    ExpPart += decdig;
                    WorkData = WorkData * Math.Pow(10.0F, -ExpPart);
                }
                else
                {
                    ExpPart -= decdig;
                    WorkData = WorkData * Math.Pow(10.0F, ExpPart);
                }
            }
            else
            {
                // Without an exponent the collected integer is divided once by 10^decdig, e.g.
                // "12.50" gives 1250 / 100 = 12.5.
                if (bPeriod && decdig != 0)       // オーバーフロー回避(100000000000000000.000000=>100000000000000000)
                {
                    WorkData = WorkData / Math.Pow(10.0F, decdig);
                }
            }
            // 仮数部がInfinityにならないかチェック
            if (Double.IsInfinity(WorkData))
            {
                // If the digit accumulator reaches infinity, 0 is returned instead.
                return 0.0F;
            }

            // 仮数部の符号を付加
            if (bNega)
            {
                return -WorkData;
            }
            else
            {
                return WorkData;
            }
        }
    }
}
