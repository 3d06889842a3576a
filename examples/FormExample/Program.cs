using System;
using System.Drawing;
using System.Windows.Forms;
using CyleLio;
using VALRETECResourceLib.Properties;

namespace FormExample
{
    /// <summary>
    /// CyleLio 的示例：一个 VALRETECForm，上面的 VALRETECButton 点击后弹出 VALRETECContextMenuStrip。
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            VALRETECForm form = new VALRETECForm { TitleName = "CyleLio 示例", TitleIcon = Resources.valretec_miner_64 };
            VALRETECButton button = new VALRETECButton
            {
                TitleText = "菜单",
                BackColorDefault = Color.SteelBlue,
                BackColorMove = Color.DodgerBlue,
                BackColorDown = Color.Navy,
                Location = new Point(200, 200)
            };

            VALRETECContextMenuStrip menu = new VALRETECContextMenuStrip();
            menu.Items.Add(new ToolStripMenuItem("已选中") { Checked = true });
            ToolStripMenuItem more = new ToolStripMenuItem("更多");
            more.DropDownItems.Add("子菜单项");
            menu.Items.Add(more);
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("关闭", null, (sender, e) => form.Close());

            button.Click += (sender, e) => menu.Show(button, new Point(0, button.Height));
            form.Controls.Add(button);
            Application.Run(form);
        }
    }
}
