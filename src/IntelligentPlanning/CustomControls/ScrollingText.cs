/*
 * The notice marquee: ScrollText moves across the control one step every 30 ms, right to left, left
 * to right or bouncing between the edges (ScrollDirection), drawn at the top, middle or bottom
 * (VerticleTextPosition) in the control's ForeColor. A new text starts again from its edge; an
 * empty text stops the timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class ScrollingText : UserControl
    {
        private IContainer components;

        private Timer Tmr_Scroll;

        private string scrollText = "";

        private float textLeft;

        private int step = -1;

        public ScrollDirection ScrollDirection = ScrollDirection.RightToLeft;

        public VerticleTextPosition VerticleTextPosition = VerticleTextPosition.Center;

        public string ScrollText
        {
            get
            {
                return this.scrollText;
            }
            set
            {
                // The window sets the notice again after every draw; the same text keeps its place.
                if ((value ?? "") == this.scrollText)
                {
                    return;
                }
                this.scrollText = value ?? "";
                this.textLeft = (this.ScrollDirection == ScrollDirection.LeftToRight) ? 0f : this.Width;
                this.step = (this.ScrollDirection == ScrollDirection.LeftToRight) ? 1 : -1;
                this.Tmr_Scroll.Enabled = this.scrollText != "";
                this.Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public ScrollingText()
        {
            this.components = new Container();
            this.Tmr_Scroll = new Timer(this.components);
            this.Tmr_Scroll.Interval = 30;
            this.Tmr_Scroll.Tick += new EventHandler(this.Tmr_Scroll_Tick);
            this.DoubleBuffered = true;
            this.Font = new Font("微软雅黑", 9f);
            this.Name = "ScrollingText";
            this.Size = new Size(400, 25);
        }

        /// <summary>
        /// A text leaving one edge comes back at the other; a bouncing text turns at the edges.
        /// </summary>
        private void Tmr_Scroll_Tick(object sender, EventArgs e)
        {
            float width;
            using (Graphics graphics = this.CreateGraphics())
            {
                width = graphics.MeasureString(this.scrollText, this.Font).Width;
            }
            this.textLeft += this.step;
            if (this.ScrollDirection == ScrollDirection.Bouncing)
            {
                if (this.textLeft <= 0f || this.textLeft + width >= this.Width)
                {
                    this.step = -this.step;
                }
            }
            else if (this.textLeft < -width)
            {
                this.textLeft = this.Width;
            }
            else if (this.textLeft > this.Width)
            {
                this.textLeft = -width;
            }
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float height = e.Graphics.MeasureString(this.scrollText, this.Font).Height;
            float top = (this.VerticleTextPosition == VerticleTextPosition.Top) ? 0f : ((this.VerticleTextPosition == VerticleTextPosition.Center) ? ((this.Height - height) / 2f) : (this.Height - height));
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                e.Graphics.DrawString(this.scrollText, this.Font, brush, this.textLeft, top);
            }
        }
    }
}
