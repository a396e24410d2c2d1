/*
 * Keeps one sub-waveform in its own memory buffer, fills that buffer from a shape description or a
 * math expression, and draws it with native grid and wave routines on a white control. MakeWave is
 * the hub. Shape cases pass the TypeWaveData parameters straight to native generators. The
 * expression case rewrites the user's text (unit scaling, the rnd() argument, x substitution) and
 * evaluates it into the buffer. The mouse handlers share m_DragData across down, move and up, so a
 * drag nudges one pair of parameters and rebuilds the wave on each move. SetReference must supply
 * the ArbSetting first; without it the expression path and CalcWave return early.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Declare;
using Memory;
using DataArbMain;
using ArbMain;
using Utility;

namespace SubWaveControl
{
	/// <summary>
	/// Summary description for SubWaveCtrl.
	/// </summary>
	public class UCtrlSubWave : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Drag state carried from MouseDownProcess through MouseMoveProcess to MouseUpProcess. X
		/// and Y hold the last pointer position, IncX and IncY turn pixel movement into parameter
		/// change, and bDrag decides whether moves edit anything.
		/// </summary>
		private class DragData								// タブレット入力で使用している情報を集めた構造体
		{
			public double			X;						// タブレット入力中のX方向移動量
			public double			Y;						// タブレット入力中のY方向移動量
			public double			IncX;					// タブレット入力中のX方向移動量に対する係数
			public double			IncY;					// タブレット入力中のY方向移動量に対する係数
			public bool				bDrag;					// タブレット入力中のフラグ（入力中:TRUE）
			public DrugMode			DragMode;				// タブレット入力中の動作モード
			public DragData() {
				X = Y = IncX = IncY = 0;
				bDrag = false;
				DragMode = DrugMode.MODE_NONE;			// タブレット入力中の動作モード
			}
		};

		/// <summary>
		/// Buffer built with 65536 as its constructor argument. Its handle, exposed as MemHndl, is
		/// what the native generate, evaluate, calc and draw calls use as this control's own wave.
		/// </summary>
		private Memory.MemoryManager	m_MemManager = new MemoryManager(65536);			// サブ波形用メモリマネージャクラス
		private DataArbMain.ArbSetting	m_ArbSetting = null;								// 任意波の設定クラス
		private DragData				m_DragData = new DragData();						// タブレット入力中の情報
		/// <summary>
		/// Optional callback run after each drag step with the edited wave data and the current
		/// drag mode. When it is null, drags still update and redraw the wave.
		/// </summary>
		public	SetTextDelegateInfo		m_SetTextDelegate = null;
		private System.ComponentModel.IContainer components = null;

		#region プロパティ定義
		//-----------------------------------------------------------------------
		// プロパティ定義
		//-----------------------------------------------------------------------
		// 共有メモリハンドルプロパティ
		public int MemHndl
		{
			get
			{
				return m_MemManager.GetMemHndl();
			}
		}
		#endregion

		public UCtrlSubWave()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlSubWave));
			this.SuspendLayout();
			// 
			// UCtrlSubWave
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "UCtrlSubWave";
			this.Load += new System.EventHandler(this.SubWaveCtrl_Load);
			this.ResumeLayout(false);
		}
		#endregion

		// コントロール クリエート処理（サブ波形描画用コントロール）
		private void SubWaveCtrl_Load(object sender, System.EventArgs e)
		{
			// UserPaint together with AllPaintingInWmPaint and OptimizedDoubleBuffer paints in one
			// buffered pass with no separate background erase. This matters because Refresh is
			// called on every drag move.
			this.SetStyle(ControlStyles.UserPaint, true);
			// サブ波形描画用コントロールｌクラスのためのスタイル　
			// .NETにOnPaint処理を任せるために次のようにしました
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}

		#region 波形表示/作成
		// Graphics オブジェクトに波形を描画
		public void DrawWave_Create(TypeWaveData WaveData, Graphics Grph)
		{
			// Handles start at zero so the finally block can tell which ones were actually
			// obtained and release only those.
			IntPtr	hdc = IntPtr.Zero;
			IntPtr	hPen1 = IntPtr.Zero;
			IntPtr	hPen2 = IntPtr.Zero;

			try
			{
				// The HDC from GetHdc must be given back with ReleaseHdc before the Graphics is
				// used again. The finally block does this even when a native call throws.
				hdc = Grph.GetHdc();
				hPen1 = DllFunc.CreatePen(0, 1, 0xFFFFFF);
				hPen2 = DllFunc.CreatePen(0, 1, 0xFF0000);
				// hpen keeps what the first SelectObject returned and is selected again at the
				// end, so the created pens are no longer selected when finally deletes them.
				IntPtr	hpen = DllFunc.SelectObject(hdc, hPen1);
				DllFunc.W_DrawGrid(hdc, ClientSize.Width, ClientSize.Height);
				DllFunc.SelectObject(hdc, hPen2);
				// The horizontal window starts at WaveData.StartX and spans Param[ParamSize].
				// 65534 is the same span the expression case gets from 32767 - (-32767).
				DllFunc.W_DrawWave2(hdc, MemHndl, WaveData.StartX, 0, WaveData.Param[WaveParam.ParamSize], 65534, ClientSize.Width, ClientSize.Height);
				DllFunc.SelectObject(hdc, hpen);
			}
			catch
			{
				// Any failure just skips drawing; finally still frees the pens and the HDC.
				return;
			}
			finally
			{
				if(hPen1 != IntPtr.Zero)	DllFunc.DeleteObject(hPen1);
				if(hPen2 != IntPtr.Zero)	DllFunc.DeleteObject(hPen2);
				if(hdc != IntPtr.Zero)		Grph.ReleaseHdc(hdc);
			}
		}

		// Graphics オブジェクトに波形を描画
		public void DrawWave_Calc(Graphics Grph, int nMemHndl, double dMarkPosA, double dMarkWidth)
		{
			// Same sequence as DrawWave_Create, but the buffer handle and the horizontal window
			// come from the caller instead of this control's buffer and WaveData.
			IntPtr	hdc = IntPtr.Zero;
			IntPtr	hPen1 = IntPtr.Zero;
			IntPtr	hPen2 = IntPtr.Zero;

			try
			{
				hdc = Grph.GetHdc();
				hPen1 = DllFunc.CreatePen(0, 1, 0xFFFFFF);
				hPen2 = DllFunc.CreatePen(0, 1, 0xFF0000);
				IntPtr	hpen = DllFunc.SelectObject(hdc, hPen1);
				DllFunc.W_DrawGrid(hdc, ClientSize.Width, ClientSize.Height);
				DllFunc.SelectObject(hdc, hPen2);
				DllFunc.W_DrawWave2(hdc, nMemHndl, dMarkPosA, 0, dMarkWidth, 65534, ClientSize.Width, ClientSize.Height);
				DllFunc.SelectObject(hdc, hpen);
			}
			catch
			{
				return;
			}
			finally
			{
				if(hPen1 != IntPtr.Zero)	DllFunc.DeleteObject(hPen1);
				if(hPen2 != IntPtr.Zero)	DllFunc.DeleteObject(hPen2);
				if(hdc != IntPtr.Zero)		Grph.ReleaseHdc(hdc);
			}
		}

		// 波形を作成する
		public int MakeWave(TypeWaveData WaveData, bool bExpr)
		{
			// nRet stays 0 when the wave type matches no case, so an unknown type returns 0 after
			// a Refresh. Paths that return -1 skip the Refresh.
			int		nRet = 0;
			try
			{
				switch(WaveData.WaveType)
				{
					case CreateMode.Mode_Sin:
						// Every shape case passes the span as a length, EndX - StartX; for
						// example, StartX 100 and EndX 1100 give 1000.
						nRet =  DllFunc.W_MakeSin(			m_MemManager.GetMemHndl(), 
															WaveData.StartX, 
															WaveData.EndX - WaveData.StartX, 
															WaveData.Param[WaveParam.ParamOffset],
															WaveData.Param[WaveParam.ParamAmplitude],
															WaveData.Param[WaveParam.ParamPeriod],
															WaveData.Param[WaveParam.ParamPhase]);
						break;
					case CreateMode.Mode_Triangle:
						nRet =  DllFunc.W_MakeTriangle(		m_MemManager.GetMemHndl(), 
															WaveData.StartX, 
															WaveData.EndX - WaveData.StartX, 
															WaveData.Param[WaveParam.ParamOffset],
															WaveData.Param[WaveParam.ParamAmplitude],
															WaveData.Param[WaveParam.ParamPeriod],
															WaveData.Param[WaveParam.ParamPhase],
															WaveData.Param[WaveParam.ParamSymmetry]);
						break;
					case CreateMode.Mode_Square:
						nRet =  DllFunc.W_MakeSquare(		m_MemManager.GetMemHndl(), 
															WaveData.StartX, 
															WaveData.EndX - WaveData.StartX, 
															WaveData.Param[WaveParam.ParamOffset],
															WaveData.Param[WaveParam.ParamAmplitude],
															WaveData.Param[WaveParam.ParamPeriod],
															WaveData.Param[WaveParam.ParamPhase],
															WaveData.Param[WaveParam.ParamDuty],
															WaveData.Param[WaveParam.ParamTrtf]);
						break;
					case CreateMode.Mode_Noise:
						nRet =  DllFunc.W_MakeNoise(		m_MemManager.GetMemHndl(), 
															WaveData.StartX, 
															WaveData.EndX - WaveData.StartX, 
															WaveData.Param[WaveParam.ParamOffset],
															WaveData.Param[WaveParam.ParamAmplitude]);
						break;
					case CreateMode.Mode_DC:
						nRet =  DllFunc.W_MakeDC(		m_MemManager.GetMemHndl(), 
															WaveData.StartX, 
															WaveData.EndX - WaveData.StartX, 
															WaveData.Param[WaveParam.ParamOffset]);
						break;

					// The expression path needs m_ArbSetting, because the unit conversions below
					// read its ranges and units.
					case CreateMode.Mode_Expression:
						string	strResult		= "";
						string	strExpres		= "";

						//-----------------------------------------------------
						// 演算情報が無いなら波形消去して処理を抜けます
						//-----------------------------------------------------
						if(m_ArbSetting == null) return -1;

						//-----------------------------------------------------
						// ユーザ単位で演算式を入力しいてない場合は
						// 更新処理を行うだけにする
						//-----------------------------------------------------
						if(bExpr)
						{
							// With bExpr true, an empty expression clears the range and redraws
							// instead of evaluating. With bExpr false this check is skipped.
							if(		WaveData.MathExp == "" )
							{
								ClearMemory(WaveData.StartX, WaveData.EndX - WaveData.StartX); Refresh();
								return -1;
							}
						}

						//-----------------------------------------------------
						// 始点終点ともに 空文字列以外は代入処理を設ける
						//-----------------------------------------------------
						if(WaveData.ConstExp != "" )
						{
							// SetAddress rewrites StartX and EndX through ref; EvalArray1 below
							// reads the rewritten values. A false result has already shown its own
							// message.
							if(	SetAddress(ref WaveData) == false) return -1;
						}

						//------------------------------------------------------------------------------------------------------------
						// ユーザ単位系と dac値 単位系で演算式の扱いが異なるので それに合わせて演算式を変換
						//------------------------------------------------------------------------------------------------------------
						if(		m_ArbSetting.UnitTypeY == EnumArbUnitTypeY.Data)
						{
							// In Data units the expression already yields raw values, so it is
							// used unchanged.
							strExpres		= WaveData.MathExp;
						}
						else
						{
							// In user units the result is shifted by the midpoint of the user
							// values for raw 32767 and -32767, then scaled by 65534 over their
							// difference. For example, if those map to 5 and -5, the value 2.5
							// becomes (2.5 - 0) * 65534 / 10 = 16383.5.
							strExpres		= "((" + WaveData.MathExp +
												")-((" + m_ArbSetting.DataToUnit(32767, 0, false) + "+" + m_ArbSetting.DataToUnit(-32767, 0, false) +
												")/2))*(65534/(" + m_ArbSetting.DataToUnit(32767, 0, false) + "-" + m_ArbSetting.DataToUnit(-32767, 0, false) + "))";
						}

						//--------------------
						// 追加数学演算()
						//--------------------
						strExpres		= AddOptionalParam(strExpres);		// 追加数学演算

						// Lowering must come before Insert_x, which matches only a lower-case 'x'
						// and treats only 0-9 and a-z as word neighbours.
						strExpres		= strExpres.ToLower();

						//----------------------------
						// 単位系によって xを演算する
						//----------------------------
						strExpres		= Insert_x(strExpres);

						//-------------------------------------------------------------------------
						// ******* ここが重要　Arbの得た データポイント数にあわせてカレントポイントを入れ替える
						//-------------------------------------------------------------------------
						strResult		= "[" + WaveData.ConstExp + "]" + strExpres;
						// The bracketed ConstExp is put in front, and the whole string is lowered
						// again because ConstExp was not lowered yet.
						strResult		= strResult.ToLower();

						//-------------------------------------------------------------------------
						// 演算開始
						//-------------------------------------------------------------------------
						int nDataCount = 0;
						// A non-zero code is shown as the ErrorCode message with the same value,
						// and -1 is returned without a Refresh.
						nRet = DllFunc.EvalArray1(WaveData.StartX, WaveData.EndX - WaveData.StartX, 
								m_MemManager.GetMemHndl(), ref nDataCount, strResult);

						if(nRet != 0)
						{
							UserMessage.UserMessageBox(this, 
															ErrorMsgManager.GetErrorMsg((ErrorCode)nRet),
															EnumIconType.ICON_ERROR, 
															EnumBtnType.BTN_OKONLY);

							return -1;
						}

						break;
				}
			}
			catch
			{
				// An exception from any branch returns -1 without redrawing.
				return -1;
			}
			Refresh();
			return nRet;
		}

		public void CalcWave(int nSrcMemHndl, int nDstMemHndl, double dStartX, double dWaveWidth, CalcControl.Operation Ope)
		{
			// Nothing is computed until SetReference has supplied settings.
			if(m_ArbSetting == null) return;

			try
			{
				// The result goes into this control's buffer (MemHndl), built from the source and
				// destination buffers by the chosen operation. The user values for raw -32767 and
				// 32767, formatted with 8 as the second DataToUnit argument, are parsed back to
				// double. A parse failure or a native exception is swallowed.
				DllFunc.W_CalcWave(	nSrcMemHndl,
										nDstMemHndl,
										MemHndl,
										dStartX, 
										dWaveWidth,
										double.Parse(m_ArbSetting.DataToUnit(-32767, 8, false)),
										double.Parse(m_ArbSetting.DataToUnit(32767, 8, false)),
										(int)Ope);
			}
			catch{}
		}

		#endregion

		#region 補助関数
		//----------------------------------
		// 追加数値演算式
		//----------------------------------
		//--------------------------------
		//	rnd()				 -->  rnd(x)
		//--------------------------------
		private string AddOptionalParam(string strExpr)
		{
			// Only the first "rnd" is examined, and since MakeWave calls this before lowering,
			// "RND" is not matched. For example, "rnd()" becomes "rnd(x)" and "rnd(5)" becomes
			// "rnd(x,5)".
			int		n = -1;			// 検索開始位置

			//rnd()処理-----------------------
			n = strExpr.IndexOf("rnd");
			// Substring(n, 1) throws when "rnd" ends the string or is followed only by spaces;
			// MakeWave's catch then returns -1.
			if(n > -1)
			{
				//文字列"rnd"の位置の文字数分進める

				n = n + 3;

				//空白の読み飛ばし

				for(;strExpr.Substring(n, 1) == " "; n++){}

				//"("が見つかった場合

				if(strExpr.Substring(n, 1) == "(")
				{
					n++;

					//空白の読み飛ばし

					for(;strExpr.Substring(n, 1) == " "; n++){}

					//")"があれば デフォルトのrnd() に変換

					if(strExpr.Substring(n, 1) == ")")
					{

						strExpr = strExpr.Substring(0, n) +
									"x" +
									strExpr.Substring(n, strExpr.Length - n);
					}
					else		
						//")"以外なら
					{
						strExpr = strExpr.Substring(0, n) +
									"x," +
									strExpr.Substring(n, strExpr.Length - n);
					}
				} // rnd's '(' end

			} // rnd end

			//-------- return 値 -------------
			return strExpr;
		}

		//----------------------------------------------------
		// 最適なデータポイント数とユーザ単位系のデータポイント
		// 数が異なる場合 xを変換する
		//----------------------------------------------------
		private string Insert_x(string strExpr)
		{
			// Empty input returns at once. Otherwise the trimmed text is copied character by
			// character, and each standalone x is replaced with its conversion to the X unit.
			if(strExpr == "")
			{
				return "";
			}
		
			int		i;						// 現在の処理位置

			string	strCnvExpr = "";
			string	strNext;									// xの周囲の文字判別用
			bool	bCnv_y = false;
			bool	bCnv_z = false;

			char	c, d;

			//------------------------------------------------------------------------
			strExpr = strExpr.Trim();						// 空白を取る。空白で 演算エラーが多い
			//------------------------------------------------------------------------

			//------------------------------------------------------------
			// データポイント単位でユーザ系単位で変化させる場合
			//------------------------------------------------------------
			int nLen = strExpr.Length;

			for(i = 0; i < nLen; i++)
			{
				//----------------------------------------------------------
				// xを演算文字列(厳密にはdouble型)に置きかえるかチェック
				//----------------------------------------------------------
				c = strExpr.ToCharArray(i, 1)[0];
				if(c != 'x')
				{
					strCnvExpr += c;
				}
				else		//xが見つかった場合
				{
					//-----------------
					//　当該文字列前
					//-----------------
					
					if(i > 0)
					{
						d = strExpr.ToCharArray(i-1, 1)[0];
						// A neighbour counts as part of a word only if it is 0-9 or a-z. The
						// string edge, '(', '*' or a space leave x standalone, and both sides must
						// pass. For example, "2*x" converts, but the x in "exp" or "x2" stays.
						if((d < '0' || d > '9') && (d < 'a' || d > 'z'))
						{
							bCnv_z = true;
						}
					}
					else
					{
						bCnv_z = true;
					}
					//-----------------
					//　当該文字列後
					//-----------------
					if(i < (nLen - 1))
					{
						d = strExpr.ToCharArray(i+1, 1)[0];
						if((d < '0' || d > '9') && (d < 'a' || d > 'z'))
						{
							bCnv_y = true;
						}
					}
					else
					{
						bCnv_y = true;
					}

					// 数式中のxをデータポイントとして出力(上記判定結果 前後)
					if(bCnv_y)
					{
						if(bCnv_z)
						{
							//-----------------------------------
							// 単位系 によって演算式を変更
							//-----------------------------------
							switch(m_ArbSetting.UnitTypeX)
							{
								// -------- 時間単位です
								case EnumArbUnitTypeX.Time:
									// Time units: x is multiplied by (1/Freq)/4096, with the value
									// of 1/Freq written into the text when the expression is
									// built.
									strCnvExpr += "(" + c + "*(" + 1 / m_ArbSetting.Freq + "/" + 4096 + "))";
									break;

								// -------- ユーザ単位です
								case EnumArbUnitTypeX.User:
									// User units: x is multiplied by the user width of 4096
									// addresses divided by 4096, then UserMinX is added. For
									// example, with AddrToUnit giving 10 and 0 and UserMinX 0, x =
									// 2048 gives 2048 * (10 / 4096) + 0 = 5.
									strCnvExpr += 
										"(" + c + "*((" + m_ArbSetting.AddrToUnit(4096, 0, false) + "-" +
										m_ArbSetting.AddrToUnit(0, 0, false) + ")/" + 4096 + ")+(" +
										m_ArbSetting.UserMinX + "))";
									break;
								//------- その他（正式には対応できませんが 一応）
								default:
									// Any other X unit type leaves x as written.
									strCnvExpr += strExpr.Substring(i, 1);
									break;
							}
						}
						else		//コンバート条件満足せず
						{
							strCnvExpr += strExpr.Substring(i, 1);
						}
					}
					else		//コンバート条件満足せず
					{
						strCnvExpr += strExpr.Substring(i, 1);
					}
					// Both flags are reset for each x so one occurrence's result never carries to
					// the next.
					bCnv_y = false;
					bCnv_z = false;
				}
			}
			return strCnvExpr;	// 変換後文字列
		}

		//------------------------------------------
		// 始点終点設定用配列に 開始位置を加算
		//------------------------------------------
		private bool SetAddress(ref TypeWaveData WaveData)
		{
			// A null ConstExp means nothing to rewrite and counts as success; MakeWave already
			// skips an empty one.
			if(WaveData.ConstExp == null) return true;

			int		nRet = 0;

			//---------------------------------------------
			// DACでは 始点なら-1 終点なら 0 が動作上の都合により入ります
			// でも画面上は 見えてはいけない
			//---------------------------------------------
			int		nCalc = (int)WaveData.StartX;

			string	strCalc;
			string	strHeader;

			int		nDataCount = 0;

			//---------------------------------------------
			// 終えた位置の値を加算
			//---------------------------------------------
			strHeader = "[" + WaveData.ConstExp.Trim() + "]";
			// Each end is evaluated as the bracketed header followed by the number's ToString
			// text. EvalOne writes the integer result into nCalc, which was preset to the
			// truncated value.
			strCalc = strHeader.Trim() + WaveData.StartX.ToString().Trim();

			try
			{
				nRet = DllFunc.EvalOne(strCalc, ref nCalc, ref nDataCount);

				if(nRet != 0)
				{
					UserMessage.UserMessageBox(	this, 
						ErrorMsgManager.GetErrorMsg(ErrorCode.WrongConst),
						EnumIconType.ICON_ERROR, 
						EnumBtnType.BTN_OKONLY);
					// Either failure shows the WrongConst message and returns false, which makes
					// MakeWave return -1. StartX may already be rewritten when the EndX step
					// fails.
					return false;
				}

				//---------------------------------------------
				// 始まりの値をセット
				//---------------------------------------------
				WaveData.StartX = nCalc;

				// nCalc is reused for the end value; EndX is assigned only after both evaluations
				// succeed.
				nCalc = (int)WaveData.EndX;
				strCalc = strHeader.Trim() + WaveData.EndX.ToString().Trim();

				nRet = DllFunc.EvalOne(strCalc, ref nCalc, ref nDataCount);

				if(nRet != 0)
				{
					UserMessage.UserMessageBox(	this, 
						ErrorMsgManager.GetErrorMsg(ErrorCode.WrongConst),
						EnumIconType.ICON_ERROR, 
						EnumBtnType.BTN_OKONLY);
					return false;
				}
			}
			catch
			{
				return false;
			}

			//---------------------------------------------
			// 終わりの値をセット
			//---------------------------------------------
			WaveData.EndX = nCalc;

			return true;
		}
		#endregion

		#region タブレットドラッグ操作
		//----------------------------------------------
		//タブレット入力の処理（保留）前にクリック処理を...
		//----------------------------------------------
		public void MouseDownProcess(TypeWaveData WaveData, System.Windows.Forms.MouseEventArgs e)
		{
			double	rad;
			double	dHalfWidth;

			//---------------------------
			// 式演算モードはC マウス操作の反応なし
			//---------------------------
			if(WaveData.WaveType == CreateMode.Mode_Expression)
			{
				// Expression waves have no draggable parameters, so the mouse does nothing here
				// and in MouseMoveProcess.
				return;
			}

			//---------------------------
			// マルチキー同時押しも 反応なし
			//---------------------------
			if(e.Button != MouseButtons.Left || ModifierKeys != Keys.None)
			{
				// Only a plain left button starts a drag; with any modifier held, the previous
				// drag state is left untouched.
				return;
			}

			//---------------------------
			// 編集したい場所を識別
			//---------------------------
			rad = this.ClientSize.Height / (double)4;
			dHalfWidth = this.ClientSize.Width / (double)2;

			if(e.Y < (ClientSize.Height-rad) && e.Y > rad)	// 中間
			{
				// The middle zone uses IncX = 360 / width / 4, so a full-width drag moves phase or
				// symmetry/duty by 90. For example, width 400 gives 0.225 per pixel.
				m_DragData.IncX = (double)360 / (double)ClientSize.Width / 4;

				//---------------------------
				// 右側
				//---------------------------
				if(e.X > dHalfWidth)
				{
					if(WaveData.WaveType == CreateMode.Mode_Triangle ||	
						WaveData.WaveType == CreateMode.Mode_Square)	// Sym/Dut
					{
						m_DragData.DragMode = DrugMode.SYM_DUTY;
					}
					else	// Off/Phase
					{
						m_DragData.DragMode = DrugMode.OFF_PHASE;
					}
				}
				//---------------------------
				// 左側
				//---------------------------
				else	// Off/Phase
				{
					m_DragData.DragMode = DrugMode.OFF_PHASE;
				}
			}
			else											// 上下端
			{
				m_DragData.DragMode = DrugMode.PERIOD_AMP;
				// At the edges, period changes by a fixed 0.02 per pixel whatever the width.
				m_DragData.IncX = 0.02;
			}
			m_DragData.X = e.X;
			m_DragData.Y = e.Y;
			// IncY = 65534 / height / 4, so a full-height drag changes amplitude or offset by
			// 16383.5. For example, height 200 gives 81.9175 per pixel.
			m_DragData.IncY = (double)65534 / (double)ClientSize.Height / 4;
			m_DragData.bDrag = true;	// ドラッグ開始
		}

		//----------------------------------------------
		//タブレット入力の処理（保留）中の処理を...
		//----------------------------------------------
		public void MouseMoveProcess(ref TypeWaveData WaveData, System.Windows.Forms.MouseEventArgs e)
		{
			double	rad;
			double	dHalfWidth;

			//---------------------------
			// 式演算モードはC マウス操作の反応なし
			//---------------------------
			if(WaveData.WaveType == CreateMode.Mode_Expression)
			{
				return;
			}

			//---------------------------
			// 上下端 中間 右 左 で カーソルを変更
			//---------------------------
			rad = this.ClientSize.Height / (double)4;
			dHalfWidth = this.ClientSize.Width / (double)2;

			if(e.Y < (ClientSize.Height-rad) && e.Y > rad)	// 中間
			{
				//---------------------------
				// 右側
				//---------------------------
				if(e.X > dHalfWidth)
				{
					if(WaveData.WaveType == CreateMode.Mode_Triangle ||	
						WaveData.WaveType == CreateMode.Mode_Square)	// Sym/Dut
					{
						Cursor = Cursors.SizeWE;
					}
					else
					{
						Cursor = Cursors.SizeAll;
					}
				}
				//---------------------------
				// 左側
				//---------------------------
				else
				{
					Cursor = Cursors.SizeAll;
				}
			}
			else											// 上下端
			{
				Cursor = Cursors.SizeNWSE;
			}

			// Without a drag started by MouseDownProcess, only the cursor changes.
			if(m_DragData.bDrag == false)
			{
				return;
			}
			
			//-----------------------
			// 逐次移動量 調整
			//-----------------------
			if(m_DragData.DragMode == DrugMode.PERIOD_AMP)
			{
				// Each step applies the movement since the last event, and the stored position is
				// then updated. Dragging right lowers period; dragging up raises amplitude, since
				// screen Y grows downward.
				WaveData.Param[WaveParam.ParamPeriod] -= m_DragData.IncX * (e.X - m_DragData.X);
				WaveData.Param[WaveParam.ParamAmplitude] += m_DragData.IncY * (m_DragData.Y - e.Y);
			}
			else if(m_DragData.DragMode == DrugMode.OFF_PHASE)
			{
				// Dragging left raises phase; dragging up raises offset.
				WaveData.Param[WaveParam.ParamPhase] += m_DragData.IncX * (m_DragData.X - e.X);
				WaveData.Param[WaveParam.ParamOffset] += m_DragData.IncY * (m_DragData.Y - e.Y);
			}
			else if(m_DragData.DragMode == DrugMode.SYM_DUTY)
			{
				if(WaveData.WaveType == CreateMode.Mode_Triangle)
				{
					// Dragging right raises symmetry. For square waves, duty and Trtf both move by
					// the same amount. No value is clamped here.
					WaveData.Param[WaveParam.ParamSymmetry] -= m_DragData.IncX * (m_DragData.X - e.X);
				}
				else
				{
					WaveData.Param[WaveParam.ParamDuty] -= m_DragData.IncX * (m_DragData.X - e.X);
					WaveData.Param[WaveParam.ParamTrtf] -= m_DragData.IncX * (m_DragData.X - e.X);
				}
			}
			m_DragData.X = e.X;
			m_DragData.Y = e.Y;

			// The wave is rebuilt after each step with bExpr false, and its result code is
			// ignored.
			MakeWave(WaveData, false);

			if(m_SetTextDelegate != null)
			{
				m_SetTextDelegate.Invoke(WaveData, m_DragData.DragMode);
			}
			Refresh();
		}

		//----------------------------------------------
		//タブレット入力の処理後の処理を...終了処理
		//----------------------------------------------
		public void MouseUpProcess()
		{
			// Only the flag is cleared; DragMode and the increments stay until the next
			// MouseDownProcess overwrites them.
			m_DragData.bDrag = false;
		}
		#endregion

		#region 外部インターフェイス...

		//----------------------------------------------
		//設定パネルとの受け渡し
		//----------------------------------------------
		public void ClearMemory(double dStartX, double dLength)
		{
			//メモリの波形を 指定された領域クリアする
			m_MemManager.ClearMemory(dStartX, dLength);
		}
		public void AcceptWaveData(int SrcMemHndl, double dStartX, double dDstStartX, double dLength)
		{
			// Source and destination offsets are separate, so a span can land at a different
			// position in this buffer.
			m_MemManager.CopyMemory(SrcMemHndl, dStartX, dDstStartX, dLength);
			Refresh();
		}
		//----------------------------------------------
		//クリップボードのデータを 波形合成画面に貼り付け
		//----------------------------------------------
		public void GetClipBoard(int nWindowHndl, ref int nClipLength)
		{
			// The caller's window handle is passed with the fixed values 0, 4096 and 4096; the
			// resulting length comes back through nClipLength.
			m_MemManager.GetClipBoard(nWindowHndl, 0, 4096, 4096, ref nClipLength);
		}
		public void SetReference(DataArbMain.ArbSetting ArbSet)
		{
			// The object is kept, not copied field by field, so expression evaluation, Insert_x
			// and CalcWave read its values as they are at call time.
			m_ArbSetting = ArbSet;
		}

		#endregion
	}
}
