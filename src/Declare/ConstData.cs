/*
 * Declares the wave creation modes, the wave parameter kinds and DllFunc, a static class of
 * P/Invoke entry points. The extern methods are grouped by native library: wave generation and
 * drawing, spline interpolation, wave file and clipboard access, and expression evaluation.
 * Windows shell, GDI and kernel calls follow. Many wave, spline, file and eval calls identify wave
 * memory by an int named MemHndl. The nested enums supply typed Win32 values for CreateFile. No
 * DllImport here sets CharSet, so string parameters are marshalled as ANSI.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Declare
{
    /// <summary> 波形作成モード </summary>
    public enum CreateMode
    {
        /// <summary>
        /// Mode_Sin through Mode_Expression take the values 0 to 5.
        /// </summary>
        Mode_Sin,
        Mode_Triangle,
        Mode_Square,
        Mode_Noise,
        Mode_DC,
        Mode_Expression
    }

    /// <summary>パラメータ種別列挙定義</summary>
    public enum WaveParam
    {
        ParamOffset,
        ParamSize,
        ParamAmplitude,
        ParamPeriod,
        ParamPhase,
        ParamSymmetry,
        ParamDuty,
        ParamTrtf,
        /// <summary>
        /// ParamMax is 8, the number of parameter kinds declared before it.
        /// </summary>
        ParamMax
    }

    /// <summary>
    /// DLL関数定義クラス
    /// </summary>
    public static class DllFunc
    {
        /// <summary>
        /// File sharing bits; they are combined with OR for the Share argument of CreateFile.
        /// </summary>
        public enum ShareMode : UInt32
        {
            FILE_SHARE_READ = 0x00000001,
            FILE_SHARE_WRITE = 0x00000002,
            FILE_SHARE_DELETE = 0x00000004
        }

        /// <summary>
        /// UInt32 is needed because GENERIC_READ, 0x80000000 (2147483648), is larger than
        /// int.MaxValue (2147483647).
        /// </summary>
        public enum DesiredAccess : UInt32
        {
            GENERIC_READ = 0x80000000,
            GENERIC_WRITE = 0x40000000,
            GENERIC_EXECUTE = 0x20000000
        }

        /// <summary>
        /// Unlike the bit enums, these are mutually exclusive choices numbered 1 to 5, so they must
        /// not be combined.
        /// </summary>
        public enum CreationDisposition : UInt32
        {
            CREATE_NEW = 1,
            CREATE_ALWAYS = 2,
            OPEN_EXISTING = 3,
            OPEN_ALWAYS = 4,
            TRUNCATE_EXISTING = 5
        }

        /// <summary>
        /// Each value is a single bit, listed out of numeric order; several can be combined with
        /// OR.
        /// </summary>
        public enum FlagsAndAttributes : UInt32
        {
            FILE_ATTRIBUTE_ARCHIVE = 0x00000020,
            FILE_ATTRIBUTE_ENCRYPTED = 0x00004000,
            FILE_ATTRIBUTE_HIDDEN = 0x00000002,
            FILE_ATTRIBUTE_NORMAL = 0x00000080,
            FILE_ATTRIBUTE_NOT_CONTENT_INDEXED = 0x00002000,
            FILE_ATTRIBUTE_OFFLINE = 0x00001000,
            FILE_ATTRIBUTE_READONLY = 0x00000001,
            FILE_ATTRIBUTE_SYSTEM = 0x00000004,
            FILE_ATTRIBUTE_TEMPORARY = 0x00000100
        }

        //
        //  WAVELB32
        //
        [DllImport("Wavelb32.dll")]
        public static extern int W_MakeSin(int b, double s, double size, double o, double a, double c, double p);
        /// <summary>
        /// Takes the same first seven parameters as W_MakeSin and adds d and t; W_MakeTriangle adds
        /// ss instead.
        /// </summary>
        [DllImport("Wavelb32.dll")]
        public static extern int W_MakeSquare(int b, double s, double size, double o, double a, double c, double p, double d, double t);
        [DllImport("Wavelb32.dll")]
        public static extern int W_MakeTriangle(int b, double s, double size, double o, double a, double c, double p, double ss);
        /// <summary>
        /// W_MakeNoise takes only the first five of those parameters, and W_MakeDC takes the first
        /// four.
        /// </summary>
        [DllImport("Wavelb32.dll")]
        public static extern int W_MakeNoise(int b, double s, double size, double o, double a);
        [DllImport("Wavelb32.dll")]
        public static extern int W_MakeDC(int b, double s, double size, double o);
        /// <summary>
        /// Takes three separate memory handles, for source, destination and result, together with
        /// an X range, Y limits and an int exp.
        /// </summary>
        [DllImport("Wavelb32.dll")]
        public static extern int W_CalcWave(int SrcMemHndl, int DestMemHndl, int RsltMemHndl, double SrcStartX, double BufWidth, double MinY, double MaxY, int exp);
        /// <summary>
        /// It returns void, so the caller receives no status code.
        /// </summary>
        [DllImport("Wavelb32.dll")]
        public static extern void W_InitRand(int number);
        /// <summary>
        /// Returns an int, the same type that every MemHndl parameter in this class takes.
        /// </summary>
        [DllImport("Wavelb32.dll")]
        public static extern int W_AllocMemory(int size);
        [DllImport("Wavelb32.dll")]
        public static extern int W_FreeMemory(int MemHndl);
        /// <summary>
        /// Positions and lengths here are doubles, unlike SaveWaveData and LoadWaveData, which take
        /// int StartX and size.
        /// </summary>
        [DllImport("Wavelb32.dll")]
        public static extern int W_CopyMemory(int SrcMemHndl, int DestMemHndl, double SrcStartX, double DestStartX, double length);
        [DllImport("Wavelb32.dll")]
        public static extern int W_ClearMemory(int MemHndl, double StartX, double length);
        [DllImport("Wavelb32.dll")]
        public static extern int W_DeleteWave(int MemHndl, double StartX, double length, int WaveWidth);
        [DllImport("Wavelb32.dll")]
        public static extern int W_GetWaveData(int MemHndl, double AddrX, double WaveWidth);
        /// <summary>
        /// hDC is a raw device context. If it comes from Graphics.GetHdc, that Graphics cannot be
        /// used until ReleaseHdc is called.
        /// </summary>
        [DllImport("Wavelb32.dll")]
        public static extern int W_DrawWave(IntPtr hDC, int MemHndl, double StartX, double BufWidth, int WindowWidth, int WindowHeight);
        /// <summary>
        /// Adds StartY and BufHeight to the W_DrawWave parameters; W_DrawGrid2 adds the same two to
        /// W_DrawGrid.
        /// </summary>
        [DllImport("Wavelb32.dll")]
        public static extern int W_DrawWave2(IntPtr hDC, int MemHndl, double StartX, double StartY, double BufWidth, double BufHeight, int WindowWidth, int WindowHeight);
        [DllImport("Wavelb32.dll")]
        public static extern int W_DrawGrid(IntPtr hDC, int WindowWidth, int WindowHeight);
        [DllImport("Wavelb32.dll")]
        public static extern int W_DrawGrid2(IntPtr hDC, double StartY, double BufHeight, int WindowWidth, int WindowHeight);
        [DllImport("Wavelb32.dll")]
        public static extern int W_DrawDigital(IntPtr hDC, int MemHndl, double StartX, double BufWidth, int BufHeight, int WindowWidth, int WindowHeight);
        /// <summary>
        /// Fourteen parameters, most of them int or double, so arguments in the wrong order still
        /// compile; keep them in the declared order.
        /// </summary>
        [DllImport("Wavelb32.dll")]
        public static extern int W_DrawDigitalPattern(IntPtr hDC, int MemHndl, double StartX, double BufWidth, int OnBit, int SelBit, double SelStartX, double SelEndX, int WindowWidth, int WindowHeight, int foreColor, int noColor, int SelColor, int SelnColor);
        [DllImport("Wavelb32.dll")]
        public static extern int W_CopyBitDigitalib(int MemHndl, double StartX, double length, int SrcBit, int DestBit);
        [DllImport("Wavelb32.dll")]
        public static extern int reverse_bit(int org);
        [DllImport("Wavelb32.dll")]
        public static extern int W_CompWaveX(int MemHndl, double StartX, double length, int WaveSize, double e_StartX, double e_length);
        /// <summary>
        /// Gives the target Y range as max and min, whereas W_CompYAmpOff takes amplitude and
        /// offset.
        /// </summary>
        [DllImport("Wavelb32.dll")]
        public static extern int W_CompYMaxMin(int MemHndl, double StartX, double length, double max, double min);
        [DllImport("Wavelb32.dll")]
        public static extern int W_GetMaxMin(int MemHndl, double StartX, double length, int witch);
        [DllImport("Wavelb32.dll")]
        public static extern int W_CompYAmpOff(int MemHndl, double StartX, double length, double amplitude, double offset);

        //
        //  SPLINE32
        //
        [DllImport("spline32.dll")]
        public static extern int Spline_Hokan_Line(int MemHndl, double A_Start, double A_End, ref double H_PointX, ref double H_PointY, int H_Count, int WaveWidth, int WaveHeight);
        /// <summary>
        /// The same as Spline_Hokan_Line with an extra leading int mode. The ref double arguments
        /// are marshalled as addresses of doubles, not copied values.
        /// </summary>
        [DllImport("spline32.dll")]
        public static extern int Spline_Hokan_Spline(int mode, int MemHndl, double A_Start, double A_End, ref double H_PointX, ref double H_PointY, int H_Count, int WaveWidth, int WaveHeight);
        /// <summary>
        /// Sorts through the two ref double addresses, between the int indexes first and last.
        /// </summary>
        [DllImport("spline32.dll")]
        public static extern void Q_Sort(ref double H_PointX, ref double H_PointY, int first, int last);

        //
        //  FILE32
        //
        [DllImport("file32.dll")]
        public static extern void SaveWaveList(TypeWaveData[] WaveData, string filename);
        /// <summary>
        /// cnst and expr are StringBuilder buffers; the caller must give them enough Capacity
        /// before the call, because the marshaller passes a buffer of that size. fh is an IntPtr,
        /// the type that CreateFile returns and CloseHandle takes.
        /// </summary>
        [DllImport("file32.dll")]
        public static extern int ReadOneWaveList(IntPtr fh, ref int page, ref int type, ref double StartX, ref double EndX, ref double param, System.Text.StringBuilder cnst, System.Text.StringBuilder expr);
        /// <summary>
        /// Every bound comes back through a ref double, and the status comes back through the int
        /// return value.
        /// </summary>
        [DllImport("file32.dll")]
        public static extern int ReadWaveListHeader(IntPtr fh, ref double StartX, ref double EndX, ref double MinY, ref double MaxY);
        [DllImport("file32.dll")]
        public static extern int CheckFileName(string filename);
        /// <summary>
        /// SystemUtil is the address of the 326-byte header buffer, so it is passed as a pointer.
        /// </summary>
        [DllImport("file32.dll")]
        public static extern int Save0105File(string filename, IntPtr SystemUtil, int MemHndl);
        /// <summary>
        /// It takes the same IntPtr header buffer form as Save0105File.
        /// </summary>
        [DllImport("file32.dll")]
        public static extern int Read0105File(string filename, IntPtr SystemUtil, int MemHndl);
        [DllImport("file32.dll")]
        public static extern int SaveWaveData(string filename, int MemHndl, int StartX, int size);
        /// <summary>
        /// StartX and size are int here, not double as in the W_ memory calls.
        /// </summary>
        [DllImport("file32.dll")]
        public static extern int LoadWaveData(string filename, int MemHndl, int StartX, int size);
        [DllImport("file32.dll")]
        public static extern int SaveSystemFile(string filename, int SystemUtil);
        [DllImport("file32.dll")]
        public static extern int ReadSystemFile(string filename, int SystemUtil);
        [DllImport("file32.dll")]
        public static extern int SetClipBoard(int WindowHndl, int MemHndl, int StartX, int size);
        /// <summary>
        /// ClipLength is returned through a ref int, separately from the int result.
        /// </summary>
        [DllImport("file32.dll")]
        public static extern int GetClipBoard(int WindowHndl, int MemHndl, int StartX, int length, int WaveSize, ref int ClipLength);

        //
        //  SHFOLDER
        //
        [DllImport("shfolder.dll")]
        public static extern int SHGetFolderPath(int hWndOwner, int nFolder, int hToken, int dwFlags, System.Text.StringBuilder pszPath);

        //
        // EVAL32
        //
        [DllImport("eval32.dll")]
        public static extern int EvalOne(string CnstExpr, ref int v, ref int l);
        /// <summary>
        /// EvalArray takes stt and n as int, while EvalArray1 at the next entry takes them as
        /// double; otherwise their parameters match.
        /// </summary>
        [DllImport("eval32.dll")]
        public static extern int EvalArray(int stt, int n, int MemHndl, ref int l, string expr);
        [DllImport("eval32.dll")]
        public static extern int EvalArray1(double stt, double n, int MemHndl, ref int l, string expr);
        /// <summary>
        /// Takes no arguments and returns only an int.
        /// </summary>
        [DllImport("eval32.dll")]
        public static extern int ClearConstant();
        /// <summary>
        /// Its parameter order differs from EvalArray: expr comes first and ref int l comes last.
        /// </summary>
        [DllImport("eval32.dll")]
        public static extern int DigitalPattern(string expr, int stt, int MemHndl, int n, ref int l);
        [DllImport("eval32.dll")]
        public static extern void EvalInitRandom(int num);

        //
        //  GDI32
        //
        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr Obj);
        /// <summary>
        /// A pen made by CreatePen stays allocated until DeleteObject frees it. GDI requires that
        /// it first be swapped out of any DC, by passing the object that SelectObject returned back
        /// to SelectObject.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreatePen(int PenStyle, int nWidth, int nColor);
        /// <summary>
        /// Returns nonzero on success and zero if the object could not be deleted.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern int DeleteObject(IntPtr Obj);

        /// <summary>
        /// EntryPoint CreateFileA binds the ANSI version, which matches the default ANSI
        /// marshalling of lpFileName. On failure it returns INVALID_HANDLE_VALUE (-1), not zero.
        /// nSecurytyAttributes is an int, so 0 passes a null pointer.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateFileA")]
        public static extern IntPtr CreateFile(string lpFileName, DesiredAccess Access, ShareMode Share, int nSecurytyAttributes, CreationDisposition Create, FlagsAndAttributes Attributes, IntPtr hTemplateFile);

        /// <summary>
        /// Returns nonzero on success; each handle opened by CreateFile needs one call.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int CloseHandle(IntPtr hObject);
    }
}
