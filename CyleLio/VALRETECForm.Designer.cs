using System;

namespace CyleLio
{
    partial class VALRETECForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VALRETECForm));
            this.Title_BG = new System.Windows.Forms.Panel();
            this.bt_Min = new CyleLio.VALRETECButton();
            this.bt_Max = new CyleLio.VALRETECButton();
            this.bt_Close = new CyleLio.VALRETECButton();
            this.Title_Icon = new System.Windows.Forms.PictureBox();
            this.Title_Name = new System.Windows.Forms.Label();
            this.Title_BG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Title_Icon)).BeginInit();
            this.SuspendLayout();
            // 
            // Title_BG
            // 
            this.Title_BG.BackColor = System.Drawing.Color.White;
            this.Title_BG.Controls.Add(this.bt_Min);
            this.Title_BG.Controls.Add(this.bt_Max);
            this.Title_BG.Controls.Add(this.bt_Close);
            this.Title_BG.Controls.Add(this.Title_Icon);
            this.Title_BG.Controls.Add(this.Title_Name);
            this.Title_BG.Dock = System.Windows.Forms.DockStyle.Top;
            this.Title_BG.Location = new System.Drawing.Point(0, 0);
            this.Title_BG.Margin = new System.Windows.Forms.Padding(0);
            this.Title_BG.Name = "Title_BG";
            this.Title_BG.Size = new System.Drawing.Size(640, 30);
            this.Title_BG.TabIndex = 0;
            this.Title_BG.MouseDown += new System.Windows.Forms.MouseEventHandler(this.VALRETECForm_MouseDown);
            // 
            // bt_Min
            // 
            this.bt_Min.BackColor = System.Drawing.Color.Transparent;
            this.bt_Min.BackColorDefault = System.Drawing.Color.Transparent;
            this.bt_Min.BackColorDown = System.Drawing.Color.Transparent;
            this.bt_Min.BackColorMove = System.Drawing.Color.Transparent;
            this.bt_Min.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bt_Min.BackgroundImage")));
            this.bt_Min.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bt_Min.BackImageDefault = ((System.Drawing.Image)(resources.GetObject("bt_Min.BackImageDefault")));
            this.bt_Min.BackImageDown = ((System.Drawing.Image)(resources.GetObject("bt_Min.BackImageDown")));
            this.bt_Min.BackImageMove = ((System.Drawing.Image)(resources.GetObject("bt_Min.BackImageMove")));
            this.bt_Min.Dock = System.Windows.Forms.DockStyle.Right;
            this.bt_Min.FontM = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bt_Min.Location = new System.Drawing.Point(550, 0);
            this.bt_Min.Name = "bt_Min";
            this.bt_Min.Size = new System.Drawing.Size(30, 30);
            this.bt_Min.TabIndex = 6;
            this.bt_Min.TextColor = System.Drawing.Color.Transparent;
            this.bt_Min.TitleText = "";
            this.bt_Min.Click += new System.EventHandler(this.bt_Min_Click);
            // 
            // bt_Max
            // 
            this.bt_Max.BackColor = System.Drawing.Color.Transparent;
            this.bt_Max.BackColorDefault = System.Drawing.Color.Transparent;
            this.bt_Max.BackColorDown = System.Drawing.Color.Transparent;
            this.bt_Max.BackColorMove = System.Drawing.Color.Transparent;
            this.bt_Max.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.bt_Max.BackImageDefault = null;
            this.bt_Max.BackImageDown = null;
            this.bt_Max.BackImageMove = null;
            this.bt_Max.Dock = System.Windows.Forms.DockStyle.Right;
            this.bt_Max.FontM = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bt_Max.Location = new System.Drawing.Point(580, 0);
            this.bt_Max.Name = "bt_Max";
            this.bt_Max.Size = new System.Drawing.Size(30, 30);
            this.bt_Max.TabIndex = 5;
            this.bt_Max.TextColor = System.Drawing.Color.Black;
            this.bt_Max.TitleText = "";
            this.bt_Max.Click += new System.EventHandler(this.bt_Max_Click);
            // 
            // bt_Close
            // 
            this.bt_Close.BackColor = System.Drawing.Color.Transparent;
            this.bt_Close.BackColorDefault = System.Drawing.Color.Transparent;
            this.bt_Close.BackColorDown = System.Drawing.Color.Transparent;
            this.bt_Close.BackColorMove = System.Drawing.Color.Transparent;
            this.bt_Close.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bt_Close.BackgroundImage")));
            this.bt_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bt_Close.BackImageDefault = ((System.Drawing.Image)(resources.GetObject("bt_Close.BackImageDefault")));
            this.bt_Close.BackImageDown = ((System.Drawing.Image)(resources.GetObject("bt_Close.BackImageDown")));
            this.bt_Close.BackImageMove = ((System.Drawing.Image)(resources.GetObject("bt_Close.BackImageMove")));
            this.bt_Close.Dock = System.Windows.Forms.DockStyle.Right;
            this.bt_Close.FontM = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bt_Close.Location = new System.Drawing.Point(610, 0);
            this.bt_Close.Name = "bt_Close";
            this.bt_Close.Size = new System.Drawing.Size(30, 30);
            this.bt_Close.TabIndex = 4;
            this.bt_Close.TextColor = System.Drawing.Color.Black;
            this.bt_Close.TitleText = "";
            this.bt_Close.Click += new System.EventHandler(this.bt_Close_Click);
            // 
            // Title_Icon
            // 
            this.Title_Icon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Title_Icon.BackgroundImage")));
            this.Title_Icon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Title_Icon.Location = new System.Drawing.Point(10, 7);
            this.Title_Icon.Name = "Title_Icon";
            this.Title_Icon.Size = new System.Drawing.Size(16, 16);
            this.Title_Icon.TabIndex = 2;
            this.Title_Icon.TabStop = false;
            // 
            // Title_Name
            // 
            this.Title_Name.AutoSize = true;
            this.Title_Name.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Title_Name.Location = new System.Drawing.Point(29, 7);
            this.Title_Name.Name = "Title_Name";
            this.Title_Name.Size = new System.Drawing.Size(77, 17);
            this.Title_Name.TabIndex = 3;
            this.Title_Name.Text = "VALRETEC MINER";
            // 
            // VALRETECForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(640, 720);
            this.ControlBox = false;
            this.Controls.Add(this.Title_BG);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "VALRETECForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VALRETECForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.VALRETECForm_FormClosed);
            this.Load += new System.EventHandler(this.VALRETECForm_Load);
            this.VisibleChanged += new System.EventHandler(this.VALRETECForm_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.VALRETECForm_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.VALRETECForm_MouseDown);
            this.Title_BG.ResumeLayout(false);
            this.Title_BG.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Title_Icon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel Title_BG;
        private System.Windows.Forms.PictureBox Title_Icon;
        private System.Windows.Forms.Label Title_Name;
        private VALRETECButton bt_Min;
        private VALRETECButton bt_Max;
        private VALRETECButton bt_Close;
        // 使用滑动类型
        public const Int32 AW_SLIDE = 0x00040000;
        // 激活窗口
        public const Int32 AW_ACTIVATE = 0x00020000;
        // 使用淡入淡出效果
        public const Int32 AW_BLEND = 0x00080000;
        // 隐藏窗口
        public const Int32 AW_HIDE = 0x00010000;
        // 若使用了AW_HIDE标志，则使窗口向中心折叠
        public const Int32 AW_CENTER = 0x00000010;
        // 从左向右打开
        public const Int32 AW_HOR_POSITIVE = 0x00000001;
        // 从上向下打开
        public const Int32 AW_VER_POSITIVE = 0x00000004;
        // 从右向左打开
        public const Int32 AW_HOR_NEGATIVE = 0x00000002;
        // 从下向上打开
        public const Int32 AW_VER_NEGATIVE = 0x00000008;
        // 动画效果
        [System.Runtime.InteropServices.DllImport("user32")]
        public static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);
        //释放鼠标
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        //发送窗口消息
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;
        // 声明Win32 API
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetClassLong", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);
        public const int CS_DropSHADOW = 0x00020000;
        public const int GCL_STYLE = (-26);
    }
}
