/*
 * Paints an etched horizontal rule across the control, starting after the caption when there is
 * one; setting Caption repaints it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace REClientManager.Controls
{
    /// <summary>
    /// A separator line with an optional caption at its left.
    /// </summary>
    public class NamedLineUserControl : UserControl
    {
        private string caption = string.Empty;

        public string Caption
        {
            get { return this.caption; }
            set
            {
                // Null becomes empty, so OnPaint can read Length without a check.
                this.caption = value ?? string.Empty;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int left = 0;
            if (this.caption.Length > 0)
            {
                TextRenderer.DrawText(e.Graphics, this.caption, this.Font, Point.Empty, this.ForeColor);
                // The 4-pixel gap keeps the rule off the text: a caption 60 pixels wide starts the
                // rule at x = 64.
                left = TextRenderer.MeasureText(this.caption, this.Font).Width + 4;
            }

            int y = this.Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, left, y, this.Width, y);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, left, y + 1, this.Width, y + 1);
        }
    }
}
