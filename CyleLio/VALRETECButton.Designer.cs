namespace CyleLio
{
    partial class VALRETECButton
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lb_Text = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lb_Text
            // 
            this.lb_Text.BackColor = System.Drawing.Color.Transparent;
            this.lb_Text.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_Text.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.lb_Text.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lb_Text.Location = new System.Drawing.Point(0, 0);
            this.lb_Text.Name = "lb_Text";
            this.lb_Text.Size = new System.Drawing.Size(242, 50);
            this.lb_Text.TabIndex = 1;
            this.lb_Text.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_Text.EnabledChanged += new System.EventHandler(this.lb_Text_EnabledChanged);
            this.lb_Text.Click += new System.EventHandler(this.lb_Text_Click);
            this.lb_Text.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_Text_MouseDown);
            this.lb_Text.MouseLeave += new System.EventHandler(this.lb_Text_MouseLeave);
            this.lb_Text.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_Text_MouseMove);
            this.lb_Text.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lb_Text_MouseUp);
            // 
            // VALRETECButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.lb_Text);
            this.Name = "VALRETECButton";
            this.Size = new System.Drawing.Size(242, 50);
            this.EnabledChanged += new System.EventHandler(this.VALRETECButton_EnabledChanged);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lb_Text;
    }
}
