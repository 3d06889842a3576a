using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyleLio;
using Xunit;

namespace Tests
{
    public class ControlTests
    {
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Raises a mouse event on the button's label, the way a real pointer reaches it.
        /// </summary>
        static void Raise(Label label, string on, EventArgs e)
        {
            typeof(Control).GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(label, new object[] { e });
        }

        [Fact]
        public void ButtonLooksFollowTheMouseAndItsLabelClickRaisesClick()
        {
            Image normal = new Bitmap(4, 4), hover = new Bitmap(4, 4), pressed = new Bitmap(4, 4);
            VALRETECButton button = new VALRETECButton
            {
                BackImageDefault = normal, BackImageMove = hover, BackImageDown = pressed,
                BackColorDefault = Color.Blue, BackColorMove = Color.Green, BackColorDown = Color.Red,
                TextColor = Color.White
            };
            Label label = Field<Label>(button, "lb_Text");
            MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            int clicks = 0;
            button.Click += (sender, e) => clicks++;

            Raise(label, "OnMouseMove", left);
            Assert.Same(hover, button.BackgroundImage);
            Assert.Equal(Color.Green, label.BackColor);
            Raise(label, "OnMouseDown", left);
            Assert.Same(pressed, button.BackgroundImage);
            Raise(label, "OnMouseLeave", EventArgs.Empty);
            Assert.Equal(Color.Red, label.BackColor);
            Raise(label, "OnMouseUp", left);
            Assert.Same(normal, button.BackgroundImage);
            Assert.Equal(Color.Blue, label.BackColor);

            Raise(label, "OnClick", EventArgs.Empty);
            Assert.Equal(1, clicks);

            button.Enabled = false;
            Assert.Equal(Color.Gray, label.ForeColor);
            Raise(label, "OnMouseDown", left);
            Assert.Same(normal, button.BackgroundImage);
            button.Enabled = true;
            Assert.Equal(Color.White, label.ForeColor);
        }

        [Fact]
        public void ContextMenuPaintsARoundedFadedDropDown()
        {
            VALRETECContextMenuStrip menu = new VALRETECContextMenuStrip();
            menu.Items.AddRange(new ToolStripItem[] { new ToolStripMenuItem("one"), new ToolStripSeparator(), new ToolStripMenuItem("two") });
            using (Bitmap bitmap = new Bitmap(menu.Width, menu.Height))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                menu.Renderer.DrawToolStripBackground(new ToolStripRenderEventArgs(g, menu));
                Assert.False(menu.Region.IsVisible(0, 0));
                Assert.True(menu.Region.IsVisible(menu.Width / 2, menu.Height / 2));
                Color top = bitmap.GetPixel(menu.Width / 2, 1), bottom = bitmap.GetPixel(menu.Width / 2, menu.Height - 2);
                Assert.True(bottom.A < top.A, "the fade reaches the bottom");
            }
        }

        [Fact]
        public void FormTitleBarShowsItsPropertiesAndCloses()
        {
            VALRETECForm form = new VALRETECForm { TitleName = "Test", TitleIcon = VALRETECResourceLib.Properties.Resources.valretec_miner_64 };
            Assert.NotEqual(0, VALRETECForm.GetClassLong(form.Handle, VALRETECForm.GCL_STYLE) & VALRETECForm.CS_DropSHADOW);
            form.Show();
            Application.DoEvents();
            Assert.Equal("Test", Field<Label>(form, "Title_Name").Text);

            form.MaximizeBoxVisible = false;
            Assert.False(Field<VALRETECButton>(form, "bt_Max").Visible);

            Raise(Field<Label>(Field<VALRETECButton>(form, "bt_Close"), "lb_Text"), "OnClick", EventArgs.Empty);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ResourceImagesLoad()
        {
            PropertyInfo[] images = typeof(VALRETECResourceLib.Properties.Resources).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(Bitmap)).ToArray();
            Assert.Equal(21, images.Length);
            Assert.All(images, p => Assert.NotNull(p.GetValue(null)));
        }
    }
}
