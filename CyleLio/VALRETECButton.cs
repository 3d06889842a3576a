/*
 * A clickable control with a hover and a pressed look: the label docked to fill it receives every
 * mouse event, and each handler swaps the control's BackgroundImage and the label's BackColor
 * among three stored looks (default, hover, pressed). The mouseDown and mouseMove flags carry
 * state between handlers, so the pressed look outranks hover until a left release. A label click
 * is passed on as the control's own Click, and Enabled changes gray the label out or restore its
 * stored colors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CyleLio
{
    public partial class VALRETECButton : UserControl
    {
        /// <summary>
        /// Of the six look fields, only the default image and default color are applied by their
        /// setters; the hover and pressed values take effect at the next mouse event.
        /// </summary>
        private Color _backColorDefault = Color.Transparent;
        private Color _backColorMove = Color.Transparent;
        private Color _backColorDown = Color.Transparent;
        private Image _backImageDefault;
        private Image _backImageMove;
        private Image _backImageDown;
        private string _Text = "";
        private Color _TextColor = Color.White;
        /// <summary>
        /// Set by a left press and cleared by a left release on the label; while it is true, hover
        /// and leave do not change the look.
        /// </summary>
        bool mouseDown;
        /// <summary>
        /// True while the pointer is over the label; MouseUp uses it to choose between the hover
        /// look and the default look.
        /// </summary>
        bool mouseMove;

        public VALRETECButton()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 鼠标默认状态下控件的背景图片
        /// </summary>
        [Browsable(true), Description("控件的默认图片")]
        public Image BackImageDefault
        {
            set
            {
                _backImageDefault = value;
                // The new image is shown at once as the current background.
                this.BackgroundImage = _backImageDefault;
            }
            get { return _backImageDefault; }
        }
        /// <summary>
        /// 鼠标默认状态下控件的背景色
        /// </summary>
        [Browsable(true), Description("控件的默认背景色")]
        public Color BackColorDefault
        {
            get { return _backColorDefault; }
            set { _backColorDefault = value; lb_Text.BackColor = _backColorDefault; }
        }
        /// <summary>
        /// 鼠标移动状态下控件的背景图片
        /// </summary>
        [Browsable(true), Description("光标移动到控件上方显示的图片")]
        public Image BackImageMove
        {
            set
            {
                _backImageMove = value;
            }
            get { return _backImageMove; }
        }
        /// <summary>
        /// 鼠标单击状态下控件的背景图片
        /// </summary>
        [Browsable(true), Description("光标按下控件显示的图片")]
        public Image BackImageDown
        {
            set
            {
                _backImageDown = value;
            }
            get { return _backImageDown; }
        }
        /// <summary>
        /// 鼠标移动状态下控件的背景色
        /// </summary>
        [Browsable(true), Description("鼠标移动到控件上方显示的颜色")]
        public Color BackColorMove
        {
            set
            {
                _backColorMove = value;
            }
            get { return _backColorMove; }
        }
        /// <summary>
        /// 鼠标单击状态下控件的背景色
        /// </summary>
        [Browsable(true), Description("鼠标按下控件显示的背景色")]
        public Color BackColorDown
        {
            set
            {
                _backColorDown = value;
            }
            get { return _backColorDown; }
        }
        /// <summary>
        /// 显示到控件上的文字
        /// </summary>
        [Browsable(true), Description("显示的文字")]
        public string TitleText
        {
            set
            {
                _Text = value;
                lb_Text.Text = _Text;
            }
            get
            {
                return _Text;
            }
        }
        /// <summary>
        /// 显示文字的颜色
        /// </summary>
        [Browsable(true), Description("文字的颜色")]
        public Color TextColor
        {
            get { return _TextColor; }
            set { _TextColor = value; lb_Text.ForeColor = _TextColor; }
        }
        /// <summary>
        /// 文字的字体
        /// </summary>
        [Browsable(true), Description("用于显示文本的字体")]
        public Font FontM
        {
            // Has no backing field; it reads and writes the label's font directly.
            get { return lb_Text.Font; }
            set { lb_Text.Font = value; }
        }

        /// <summary>
        /// MouseMove fires for every pointer movement, so the hover look is reapplied on each move
        /// unless a press is active.
        /// </summary>
        private void lb_Text_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this.Enabled) return;
            this.mouseMove = true;
            if (!this.mouseDown)
            {
                this.BackgroundImage = _backImageMove;
                lb_Text.BackColor = _backColorMove;
            }
        }

        private void lb_Text_MouseLeave(object sender, EventArgs e)
        {
            if (!this.Enabled) return;
            this.mouseMove = false;
            // A pointer that leaves while the button is held keeps the pressed look; the later
            // MouseUp then sees mouseMove false and restores the default look.
            if (!this.mouseDown)
            {
                this.BackgroundImage = _backImageDefault;
                lb_Text.BackColor = _backColorDefault;
            }
        }

        private void lb_Text_MouseDown(object sender, MouseEventArgs e)
        {
            // Right and middle presses are ignored, so only the left button produces the pressed
            // look.
            if (e.Button != MouseButtons.Left || !this.Enabled) return;
            this.mouseDown = true;
            this.BackgroundImage = _backImageDown;
            lb_Text.BackColor = _backColorDown;
        }

        private void lb_Text_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || !this.Enabled) return;
            this.mouseDown = false;
            // Example: press, drag off, release gives the default look; press and release in place
            // gives the hover look.
            if (this.mouseMove)
            {
                this.BackgroundImage = _backImageMove;
                lb_Text.BackColor = _backColorMove;
            }
            else
            {
                this.BackgroundImage = _backImageDefault;
                lb_Text.BackColor = _backColorDefault;
            }
        }

        private void lb_Text_Click(object sender, EventArgs e)
        {
            // The label covers the whole control, so the label's click is raised as this control's
            // Click; Click handlers attached to the control, such as the form's title-bar buttons,
            // depend on this.
            this.Focus();
            this.OnClick(e);
        }

        private void lb_Text_EnabledChanged(object sender, EventArgs e)
        {
            // Disabled draws both text and background gray; re-enabling restores only the label's
            // default background color and stored text color.
            if (this.Enabled)
            {
                lb_Text.BackColor = _backColorDefault;
                lb_Text.ForeColor = _TextColor;
            }
            else
            {
                lb_Text.ForeColor = Color.Gray;
                lb_Text.BackColor = Color.Gray;
            }
        }

        /// <summary>
        /// Same coloring as the label handler, applied when the control's own Enabled changes.
        /// </summary>
        private void VALRETECButton_EnabledChanged(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                lb_Text.BackColor = _backColorDefault;
                lb_Text.ForeColor = _TextColor;
            }
            else
            {
                lb_Text.ForeColor = Color.Gray;
                lb_Text.BackColor = Color.Gray;
            }
        }
    }
}
