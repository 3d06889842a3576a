/*
 * Builds a context menu strip that paints itself through a custom professional renderer and a
 * mostly white color table. The renderer draws its own arrows and check marks as black polylines.
 * It clips drop-downs to a rounded region and fills them with a vertical gradient, skips the
 * border, draws separators as a thin gray line, and centers item text. The color table supplies
 * the colors the base renderer still uses, such as the selection highlight and the image margin.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace CyleLio {
    public class VALRETECContextMenuStrip : ContextMenuStrip {
        public VALRETECContextMenuStrip() {
            // The parameterless renderer is used here, so the custom color table applies and the
            // gradient's end color stays white.
            Renderer = new MyRenderer();
        }

        public class MyColorTable : ProfessionalColorTable {
            public override Color MenuItemBorder => Color.WhiteSmoke;
            public override Color MenuItemSelected => Color.DarkGray;
            public override Color ToolStripDropDownBackground => Color.White;
            public override Color ImageMarginGradientBegin => Color.White;
            public override Color ImageMarginGradientMiddle => Color.White;
            public override Color ImageMarginGradientEnd => Color.White;
        }

        public class MyRenderer : ToolStripProfessionalRenderer {
            private Color _color = Color.White;

            public MyRenderer() : base(new MyColorTable()) {
            }

            /// <summary>
            /// This overload passes no color table to the base, so the base renderer's default
            /// table is used and _color only tints the background gradient.
            /// </summary>
            public MyRenderer(Color color) {
                _color = color;
            }

            protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e) {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                var r = new Rectangle(e.ArrowRectangle.Location, e.ArrowRectangle.Size);
                // This shrinks the area by 2 px on each side horizontally and 6 px vertically, so
                // a 12x20 arrow area becomes 8x8 and the three points form a right-pointing
                // chevron.
                r.Inflate(-2, -6);
                e.Graphics.DrawLines(Pens.Black, new[]
                {
                    new Point(r.Left, r.Top), new Point(r.Right, r.Top + r.Height/2),
                    new Point(r.Left, r.Top + r.Height)
                });
            }

            protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e) {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                var r = new Rectangle(e.ImageRectangle.Location, e.ImageRectangle.Size);
                // A 16x16 image area becomes 8x4; the check starts at the left middle, dips to the
                // bottom a third of the way across, then rises to the top right.
                r.Inflate(-4, -6);
                e.Graphics.DrawLines(Pens.Black, new[]
                {   //a check-sign
                    new Point(r.Left, r.Bottom - r.Height/2), new Point(r.Left + r.Width/3, r.Bottom),
                    new Point(r.Right, r.Top)
                });
            }

            /// <summary>
            /// Traces the outline clockwise from the top edge, shortening each edge by r at both
            /// ends and adding a quarter arc of diameter 2r at the next corner. The arcs start at
            /// 270, 0, 90 and 180 degrees, and r should be at most half the smaller side.
            /// </summary>
            private static GraphicsPath GetRoundRectangle(RectangleF rectangle, int r) {
                var d = 2 * r;
                var GP = new GraphicsPath();

                GP.AddLine(new PointF(rectangle.X + r, rectangle.Y), new PointF(rectangle.Right - r, rectangle.Y));
                GP.AddArc(new RectangleF(rectangle.Right - d, rectangle.Y, d, d), 270, 90);

                GP.AddLine(new PointF(rectangle.Right, rectangle.Y + r), new PointF(rectangle.Right, rectangle.Bottom - r));
                GP.AddArc(new RectangleF(rectangle.Right - d, rectangle.Bottom - d, d, d), 0, 90);

                GP.AddLine(new PointF(rectangle.Right - r, rectangle.Bottom), new PointF(rectangle.X + r, rectangle.Bottom));
                GP.AddArc(new RectangleF(rectangle.X, rectangle.Bottom - d, d, d), 90, 90);

                GP.AddLine(new PointF(rectangle.X, rectangle.Bottom - r), new PointF(rectangle.X, rectangle.Y + r));
                GP.AddArc(new RectangleF(rectangle.X, rectangle.Y, d, d), 180, 90);

                return GP;
            }

            /// <summary>
            /// Left empty so no border is drawn; the rounded region forms the visible edge instead.
            /// </summary>
            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e) {
            }

            protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e) {
                var r = e.ToolStrip;
                var g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // This replaces the AntiAlias setting just above, so HighQuality is the mode in
                // effect.
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.CompositingQuality = CompositingQuality.HighQuality;

                var b = e.AffectedBounds;
                // The gradient runs top to bottom over the strip's height, from opaque white to
                // _color at alpha 150.
                var linGrBrush = new LinearGradientBrush(
                    new Point(0, 0),
                    new Point(0, r.Height),
                    Color.FromArgb(255, Color.White),
                    Color.FromArgb(150, _color));

                // A MenuStrip gets no background here; drop-downs get the rounded region and
                // gradient, and any other strip falls back to base rendering.
                if (!(r is MenuStrip)) {
                    if (r is ToolStripDropDown) {
                        var dRadius = 5;
                        var rect = new Rectangle(Point.Empty, r.Size);
                        var GP = GetRoundRectangle(rect, dRadius);
                        // Setting Region clips the window to the rounded path, so the corners
                        // outside it are not shown.
                        r.Region = new Region(GP);

                        g.FillPath(linGrBrush, GP);
                        GP.Dispose();
                    } else {
                        base.OnRenderToolStripBackground(e);
                    }
                }
                linGrBrush.Dispose();
            }

            protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e) {
                var g = e.Graphics;
                var linGrBrush = new LinearGradientBrush(
                    new Point(0, 0),
                    new Point(e.Item.Width, 0),
                    Color.FromArgb(230, 230, 230),
                    Color.FromArgb(230, 230, 230));

                // Both gradient stops are the same gray, so this draws a solid 1 px line across
                // the full width at the item's vertical middle.
                g.FillRectangle(linGrBrush, new Rectangle(0, e.Item.Height / 2, e.Item.Width, 1));
                linGrBrush.Dispose();
            }

            protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e) {
                var g = e.Graphics;
                var sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                var rect = e.TextRectangle;
                // With centered alignment, widening the rectangle by 18 px moves the text center 9
                // px right of the default position.
                rect.Width += 18;
                var brush = new SolidBrush(e.TextColor);
                g.DrawString(e.Text, e.TextFont, brush, rect, sf);
                brush.Dispose();
                sf.Dispose();
            }
        }
    }
}
