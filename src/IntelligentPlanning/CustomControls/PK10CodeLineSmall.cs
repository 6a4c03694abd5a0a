/*
 * The latest draw of a PK10 lottery in the window header: its ten numbers as small round balls in
 * the colour of each number (1 yellow … 10 green). CodeLineSmall, the common body it shares with
 * PK6CodeLineSmall, keeps the numbers LoadOpenData hands over and paints one ball each, 22 pixels
 * apart, a ball whose colour function gives Color.Empty being drawn as a plain "+" separator.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public abstract class CodeLineSmall : UserControl
    {
        protected List<string> codeList = new List<string>();

        protected CodeLineSmall()
        {
            this.DoubleBuffered = true;
            this.Font = new Font("微软雅黑", 8f, FontStyle.Bold);
            this.Size = new Size(230, 24);
        }

        public virtual void LoadOpenData(List<string> codes)
        {
            this.codeList = new List<string>(codes);
            this.Invalidate();
        }

        protected abstract Color GetCodeColor(int code);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            for (int i = 0; i < this.codeList.Count; i++)
            {
                RectangleF rect = new RectangleF(2 + i * 22, 2, 20, 20);
                int code = AppHelper.IsNumeric(this.codeList[i]) ? Convert.ToInt32(this.codeList[i]) : 0;
                Color color = this.GetCodeColor(code);
                if (color.IsEmpty)
                {
                    e.Graphics.DrawString(this.codeList[i], this.Font, Brushes.Black, rect, format);
                    continue;
                }
                using (Brush brush = new SolidBrush(color))
                {
                    e.Graphics.FillEllipse(brush, rect);
                }
                e.Graphics.DrawString(this.codeList[i], this.Font, Brushes.White, rect, format);
            }
        }
    }

    public class PK10CodeLineSmall : CodeLineSmall
    {
        private static readonly Color[] CodeColors = new Color[]
        {
            Color.Gold, Color.DodgerBlue, Color.DimGray, Color.DarkOrange, Color.DarkTurquoise,
            Color.MediumBlue, Color.Gray, Color.Red, Color.Maroon, Color.Green
        };

        public PK10CodeLineSmall()
        {
            this.Name = "PK10CodeLineSmall";
        }

        protected override Color GetCodeColor(int code)
        {
            return (code >= 1 && code <= 10) ? PK10CodeLineSmall.CodeColors[code - 1] : Color.Gray;
        }
    }
}
