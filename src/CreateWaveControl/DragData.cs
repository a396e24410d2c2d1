using System.Windows.Forms;

namespace CreateWaveControl
{
    /// <summary>
    ///  DragData クラス
    /// </summary>
    public class DragData
    {
        /// <summary>
        /// ドラッグしている場所のXマウス座標!
        /// </summary>
        public double X;

        /// <summary>
        /// ドラッグしている場所のYマウス座標!
        /// </summary>
        public double Y;

        /// <summary>
        /// ドラッグ移動量
        /// </summary>
        public double IncX;

        /// <summary>
        /// ドラッグ移動量
        /// </summary>
        public double IncY;

        /// <summary>
        /// ドラッグフラグ(イベント内でマウスの移動ごとにTrueになる)
        /// </summary>
        public bool bDrag;

        /// <summary>
        /// ドラッグ種別 
        /// </summary>
        public SubWaveControl.DrugMode DragMode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DragData()
        {
            // Starts with no drag in progress; bDrag turns true only once the mouse moves during a
            // drag.
            this.X = 0;
            this.Y = 0;
            this.IncX = 0;
            this.IncY = 0;
            this.bDrag = false;
            // MODE_NONE means no parameter is being dragged, so a fresh instance changes no wave
            // values.
            this.DragMode = SubWaveControl.DrugMode.MODE_NONE;
        }
    }
}
