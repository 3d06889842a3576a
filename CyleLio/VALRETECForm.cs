/*
 * A borderless form with its own title bar: a top panel holds an icon, a title label and three
 * custom buttons docked right for minimize, maximize and close. Win32 calls from user32 add a drop
 * shadow through the window class style, animate the window when it is shown, hidden, minimized or
 * closed, and start a system move loop so the form can be dragged. Public properties pass straight
 * through to the title bar's child controls, and the three visibility flags are also kept in
 * fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CyleLio
{
    public partial class VALRETECForm : Form
    {
        SkinForm sky;
        /// <summary>
        /// 标题栏可见性
        /// </summary>
        private bool _TitleBarVisible = true;
        /// <summary>
        /// 最大化按钮可见性
        /// </summary>

        private bool _MaximizeBoxVisible = true;
        /// <summary>
        /// 最小化按钮可见性
        /// </summary>
        private bool _MinimizeBoxVisible = true;
        /// <summary>
        /// 关闭按钮可见性
        /// </summary>
        private bool _CloseBoxVisible = true;
        public VALRETECForm()
        {
            // Double buffering with all painting done in WM_PAINT reduces flicker when the form is
            // drawn.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Reading Handle creates the window before InitializeComponent. OR-ing the shadow bit
            // into the existing class style keeps the other style bits, and the change applies to
            // the window class, not to this window alone.
            SetClassLong(this.Handle, GCL_STYLE, GetClassLong(this.Handle, GCL_STYLE) | CS_DropSHADOW);
            InitializeComponent();
        }

        //最小化按钮
        private void bt_Min_Click(object sender, EventArgs e)
        {
            // Collapses the window toward its center over 200 ms before it is minimized.
            AnimateWindow(this.Handle, 200, AW_HIDE | AW_CENTER);
            this.WindowState = FormWindowState.Minimized;
        }
        //最大化按钮
        private void bt_Max_Click(object sender, EventArgs e)
        {
            // Toggles between Maximized and Normal; any other state, such as Minimized, goes to
            // Maximized.
            if (this.WindowState == FormWindowState.Maximized)
                this.WindowState = FormWindowState.Normal;
            else
                this.WindowState = FormWindowState.Maximized;
        }

        private void VALRETECForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Without AW_HIDE, AW_CENTER makes the window expand outward from its center as it
                // appears.
                AnimateWindow(this.Handle, 200, AW_CENTER);
            }
            else
            {
                AnimateWindow(this.Handle, 200, AW_HIDE | AW_CENTER);
            }
        }

        private void VALRETECForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs the same 200 ms collapse as minimizing after the form has closed.
            AnimateWindow(this.Handle, 200, AW_HIDE | AW_CENTER);
        }

        //拖动
        private void VALRETECForm_MouseDown(object sender, MouseEventArgs e)
        {
            // Wired to both the form and the title bar panel; dragging is allowed only in the
            // Normal state.
            if (this.WindowState == FormWindowState.Normal)
            {
                ReleaseCapture();
                // Mouse capture is released first so the system can take the drag; SC_MOVE +
                // HTCAPTION is 0xF010 + 0x0002 = 0xF012, which starts a move as if the caption bar
                // were dragged.
                SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
            }
        }


        /// <summary>
        /// 关闭按钮
        /// </summary>
        private void bt_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        [Browsable(true), Description("标题栏是否显示")]
        public bool TitleBarVisible
        {
            get { return _TitleBarVisible; }
            // Hiding the panel hides the icon, title and all three buttons together.
            set { _TitleBarVisible = value; Title_BG.Visible = _TitleBarVisible; }
        }
        [Browsable(true), Description("标题名称")]
        public string TitleName
        {
            get { return Title_Name.Text; }
            set { Title_Name.Text = value; }
        }
        /// <summary>
        /// 标题图标
        /// </summary>
        [Browsable(true), Description("标题图标")]
        public Image TitleIcon
        {
            get { return Title_Icon.BackgroundImage; }
            set { Title_Icon.BackgroundImage = value; }
        }
        /// <summary>
        /// 标题栏背景色
        /// </summary>
        [Browsable(true), Description("标题栏背景色")]
        public Color TitleBackgroundColor
        {
            get { return Title_BG.BackColor; }
            set { Title_BG.BackColor = value; }
        }
        /// <summary>
        /// 标题栏背景图片
        /// </summary>
        [Browsable(true), Description("标题栏背景图")]
        public Image TitleBackgroundImage
        {
            get { return Title_BG.BackgroundImage; }
            set { Title_BG.BackgroundImage = value; }
        }
        /// <summary>
        /// 标题栏背景图片布局方式
        /// </summary>
        [Browsable(true), Description("标题栏背景图布局")]
        public ImageLayout TitleBackgroundImageLayout
        {
            get { return Title_BG.BackgroundImageLayout; }
            set { Title_BG.BackgroundImageLayout = value; }
        }
        /// <summary>
        /// 最大化按钮可见性
        /// </summary>
        [Browsable(true), Description("最大化按钮是否显示")]
        public bool MaximizeBoxVisible
        {
            get { return _MaximizeBoxVisible; }
            // The field and the button's Visible are set together, so the getter returns the last
            // value assigned.
            set { _MaximizeBoxVisible = value; bt_Max.Visible = _MaximizeBoxVisible; }
        }
        /// <summary>
        /// 最小化按钮可见性
        /// </summary>
        [Browsable(true), Description("最小化按钮是否显示")]
        public bool MinimizeBoxVisible
        {
            get { return _MinimizeBoxVisible; }
            set { _MinimizeBoxVisible = value; bt_Min.Visible = _MinimizeBoxVisible; }
        }
        /// <summary>
        /// 关闭按钮可见性
        /// </summary>
        [Browsable(true), Description("关闭按钮是否显示")]
        public bool CloseBoxVisible
        {
            get { return _CloseBoxVisible; }
            set { _CloseBoxVisible = value; bt_Close.Visible = _CloseBoxVisible; }
        }


        /// <summary>
        /// Hooked to Load by the designer; its body is empty, so loading does nothing beyond the
        /// base form.
        /// </summary>
        private void VALRETECForm_Load(object sender, EventArgs e)
        {

        }

        private void VALRETECForm_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
