/*
 * The picture banner: shows the account's pictures one after another, switching every five
 * seconds, and opens a picture's link when it is clicked. The links are the values of the link
 * dictionary in the order the pictures were loaded from its keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class PictureSwitch : UserControl
    {
        private IContainer components;

        private PictureBox Pic_Main;

        private Timer Tmr_Switch;

        /// <summary>
        /// imageList and linkList are matched only by index, so the link for picture i is
        /// linkList[i].
        /// </summary>
        private List<Image> imageList = new List<Image>();

        private List<string> linkList = new List<string>();

        /// <summary>
        /// The picture now shown and the one a click opens; the timer wraps it within imageList.
        /// </summary>
        private int imageIndex;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.Pic_Main = new PictureBox();
            this.Tmr_Switch = new Timer(this.components);
            this.SuspendLayout();
            this.Pic_Main.Cursor = Cursors.Hand;
            this.Pic_Main.Dock = DockStyle.Fill;
            this.Pic_Main.Name = "Pic_Main";
            this.Pic_Main.SizeMode = PictureBoxSizeMode.Zoom;
            this.Pic_Main.Click += new EventHandler(this.Pic_Main_Click);
            this.Tmr_Switch.Interval = 5000;
            this.Tmr_Switch.Tick += new EventHandler(this.Tmr_Switch_Tick);
            this.Controls.Add(this.Pic_Main);
            this.Name = "PictureSwitch";
            this.Size = new Size(768, 55);
            this.ResumeLayout(false);
        }

        public PictureSwitch()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Both inputs are copied into new lists, and the links come from the dictionary's Values
        /// in its enumeration order. The timer runs only with two or more pictures, so Tick never
        /// takes a modulo by zero.
        /// </summary>
        public void LoadImageList(List<Image> images, Dictionary<string, string> links)
        {
            this.imageList = new List<Image>(images);
            this.linkList = new List<string>(links.Values);
            this.imageIndex = 0;
            this.Pic_Main.Image = (this.imageList.Count > 0) ? this.imageList[0] : null;
            this.Tmr_Switch.Enabled = this.imageList.Count > 1;
        }

        /// <summary>
        /// Advances with wrap-around: with three pictures the index runs 0, 1, 2, 0.
        /// </summary>
        private void Tmr_Switch_Tick(object sender, EventArgs e)
        {
            this.imageIndex = (this.imageIndex + 1) % this.imageList.Count;
            this.Pic_Main.Image = this.imageList[this.imageIndex];
        }

        /// <summary>
        /// Nothing opens when there are fewer links than this index needs or when the link is an
        /// empty string.
        /// </summary>
        private void Pic_Main_Click(object sender, EventArgs e)
        {
            if (this.imageIndex < this.linkList.Count && this.linkList[this.imageIndex] != "")
            {
                AppHelper.OpenTarget(this.linkList[this.imageIndex]);
            }
        }
    }
}
