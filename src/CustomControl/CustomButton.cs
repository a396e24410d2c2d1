/*
 * A Button whose Image switches to OnImage while it is held with the left mouse button or the
 * Space key, and back on release. m_bPushed tracks the held state; the first press saves the
 * current image in m_imgBeforePush, and the release shows OffImage, or that saved image when
 * OffImage is null. The property setters apply a new image at once only when it matches the
 * current held state, and OnCreateControl shows OffImage if no image was set. The press and
 * release handlers lock on the button itself.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace CustomControl
{
    /// <summary>
    /// 通常状態と押下状態のイメージを指定できるボタンです。
    /// </summary>
    [Category("カスタムコントロール")]
    [Description("通常状態と押下状態のイメージを指定できるボタンです。")]
    public class CustomButton : Button
    {
        #region protected 変数型

        /// <summary>
        /// OnImageプロパティの値を保持する係数です。
        /// </summary>
        protected Image m_imgOn = null;
        /// <summary>
        /// OffImageプロパティの値を保持する係数です。
        /// </summary>
        protected Image m_imgOff = null;
        /// <summary>
        /// 押下フラグを保持する変数です。
        /// </summary>
        protected bool m_bPushed = false;
        /// <summary>
        /// 押下前に表示されていたイメージを保持する変数です。
        /// </summary>
        private Image m_imgBeforePush = null;

        #endregion

        #region public プロパティ

        /// <summary>
        /// マウス左クリック押下状態時に表示されるイメージを取得、設定します。
        /// 値の型： System.Drawing.Image
        /// デフォルト値：無し
        /// </summary>
        [Category("Appearance")]
        [Description("マウス左クリック押下状態時に表示されるイメージです。")]
        [DefaultValue(typeof(Image), "なし")]
        public Image OnImage
        {
            set
            {
                // Uses the same lock as the press and release handlers.
                lock (this)
                {
                    m_imgOn = value;
                    // While held, the new OnImage shows at once; otherwise it waits for the next
                    // press.
                    if (m_bPushed == true)
                    {   // フォーカスを持つ場合は直ちに反映
                        this.Image = m_imgOn;
                    }
                }
            }
            get
            {
                Image imgOn;
                lock (this)
                {
                    imgOn = m_imgOn;
                }
                return imgOn;
            }
        }

        /// <summary>
        /// 通常状態に表示されるイメージを取得、設定します。
        /// 値の型： System.Drawing.Image
        /// デフォルト値：無し
        /// </summary> 	
        [Category("Appearance")]
        [Description("通常状態に表示されるイメージです。")]
        [DefaultValue(typeof(Image), "なし")]
        public Image OffImage
        {
            set
            {
                m_imgOff = value;
                // While held, the new OffImage waits for the release to show it.
                if (m_bPushed == false)
                {
                    this.Image = m_imgOff;
                }
            }
            get
            {
                return m_imgOff;
            }
        }

        #endregion

        public CustomButton()
        {
        }

        /// <summary>
        /// コントロールの作成時に呼ばれます。
        /// </summary>
        protected override void OnCreateControl()
        {
            // Only an empty Image is filled, so an Image set directly wins over OffImage.
            if (this.Image == null
                && m_imgOff != null)
            {
                this.Image = m_imgOff;
            }

            // イベント通知
            base.OnCreateControl();
        }

        /// <summary>
        /// マウスがコントロール上でボタンを押したときに呼ばれます。
        /// </summary>
        /// <param name="mevent"></param>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            lock (this)
            {
                if (mevent.Button == MouseButtons.Left)
                {   // 左クリック時
                    // Without OnImage a press changes neither the image nor the pushed flag.
                    if (this.OnImage != null)
                    {   // OnImage指定時
                        // Saved only on the first press, so a repeat press while held doesn't
                        // overwrite the saved image with OnImage.
                        if (m_bPushed == false) m_imgBeforePush = this.Image;
                        this.Image = this.OnImage;
                        m_bPushed = true;
                    }
                }
            }
            // The base handler runs after the swap, outside the lock.
            base.OnMouseDown(mevent);
        }

        /// <summary>
        /// マウスがコントロール上でボタンを離したときに呼ばれます。
        /// </summary>
        /// <param name="mevent"></param>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            lock (this)
            {
                if (mevent.Button == MouseButtons.Left)
                {   // 左クリック時
                    // Release restores OffImage, or the image shown before the press when no
                    // OffImage is set, and clears the pushed flag.
                    if (this.OffImage != null || m_bPushed)
                    {   // OffImage指定時
                        // With OffImage set, this also runs when no press was recorded, so a
                        // release with no OnImage still shows OffImage.
                        this.Image = this.OffImage ?? m_imgBeforePush;
                        m_bPushed = false;
                    }
                }
            }
            base.OnMouseUp(mevent);
        }

        /// <summary>
        /// キーを押したときに呼ばれます。
        /// </summary>
        /// <param name="kevent"></param>
        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            lock (this)
            {
                // Space follows the same rules as the left button, including saving the image only
                // on the first press.
                if (kevent.KeyCode == Keys.Space)
                {   // スペース時
                    if (this.OnImage != null)
                    {   // OnImage指定時
                        if (m_bPushed == false) m_imgBeforePush = this.Image;
                        this.Image = this.OnImage;
                        m_bPushed = true;
                    }
                }
            }
            base.OnKeyDown(kevent);
        }

        /// <summary>
        /// キーを離したときに呼ばれます。
        /// </summary>
        /// <param name="kevent"></param>
        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            lock (this)
            {
                if (kevent.KeyCode == Keys.Space)
                {   // スペース時
                    // As with the mouse, a key release with OffImage null and no press recorded
                    // leaves the image unchanged.
                    if (this.OffImage != null || m_bPushed)
                    {   // OffImage指定時
                        this.Image = this.OffImage ?? m_imgBeforePush;
                        m_bPushed = false;
                    }
                }
            }

            base.OnKeyUp(kevent);
        }
    }
}
