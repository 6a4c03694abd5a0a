/*
 * Paints each row of a fixed-height, list-only drop-down by hand. The selected row gets a gradient
 * fill with a border, and every other row gets a white fill. SetImageList stores an icon and a
 * list of entry texts. While drawing, any row whose text matches one of those entries shows the
 * icon in a square at the left, and its text moves right. SetSearchMode later turns the list into
 * an editable box that suggests its own items.
 */
using IntelligentPlanning;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
	public class ImageComboBox : ComboBox
	{
		private IContainer components;

		public Image LeftImage;

		private List<string> imageItems = new List<string>();

		private List<string> tipItems = new List<string>();

		public ImageComboBox()
		{
			// OwnerDrawFixed makes every row raise DrawItem at ItemHeight, so
			// ImageComboBox_DrawItem paints all rows, and DropDownList blocks typed text until
			// SetSearchMode changes it.
			this.DrawMode = DrawMode.OwnerDrawFixed;
			this.DropDownStyle = ComboBoxStyle.DropDownList;
			this.DrawItem += new DrawItemEventHandler(this.ImageComboBox_DrawItem);
		}

		/// <summary>
		/// This replaces the DropDownList style set by the constructor, so calling it after
		/// construction lets the user type and get suggestions drawn from the existing items.
		/// </summary>
		public void SetSearchMode()
		{
			this.DropDownStyle = ComboBoxStyle.DropDown;
			this.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			this.AutoCompleteSource = AutoCompleteSource.ListItems;
		}

		/// <summary>
		/// A row gets LeftImage only when its ToString text exactly equals an entry of
		/// pAddImageList, and a null pLeftImage turns icons off for every row.
		/// </summary>
		public void SetImageList(Image pLeftImage, List<string> pAddImageList, List<string> pTipList)
		{
			this.LeftImage = pLeftImage;
			this.imageItems = BetCalculator.CopyStringList(pAddImageList);
			this.tipItems = BetCalculator.CopyStringList(pTipList);
		}

		private void ImageComboBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Both guards skip painting when the list is empty or DrawItem reports index -1, which
			// has no item to read.
			if (base.Items.Count != 0)
			{
				if (e.Index != -1)
				{
					int itemHeight = base.ItemHeight;
					int rowHeight = base.ItemHeight;
					DrawItemState state = e.State;
					if ((state & DrawItemState.Selected) != 0)
					{
						LinearGradientBrush linearGradientBrush = new LinearGradientBrush(e.Bounds, Color.FromArgb(255, 251, 237), Color.FromArgb(255, 236, 181), LinearGradientMode.Vertical);
						// The rectangle is one pixel shorter than the row because DrawRectangle
						// covers height plus one, so the bottom border stays inside the row.
						Rectangle rectangle = new Rectangle(0, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1);
						e.Graphics.FillRectangle(linearGradientBrush, rectangle);
						Pen pen = new Pen(Color.FromArgb(229, 195, 101));
						e.Graphics.DrawRectangle(pen, rectangle);
						pen.Dispose();
						linearGradientBrush.Dispose();
					}
					else
					{
						SolidBrush solidBrush = new SolidBrush(Color.White);
						e.Graphics.FillRectangle(solidBrush, e.Bounds);
						solidBrush.Dispose();
					}
					object item = base.Items[e.Index];
					string text = item.ToString();
					int textLeft = 0;
					int textWidth = e.Bounds.Width;
					if (this.LeftImage != null && this.imageItems.Contains(text))
					{
						// The icon fills a square ItemHeight on each side; for example, with
						// ItemHeight 16 and a row 120 wide, the text starts at x 16 and is 104
						// wide.
						Rectangle rectangle = new Rectangle(0, e.Bounds.Y, itemHeight, rowHeight);
						e.Graphics.DrawImage(this.LeftImage, rectangle);
						textLeft = rectangle.Right;
						textWidth -= itemHeight;
					}
					Rectangle rectangle2 = new Rectangle(textLeft, e.Bounds.Y, textWidth, rowHeight);
					StringFormat stringFormat = new StringFormat();
					// This centres the text vertically within the row height.
					stringFormat.LineAlignment = StringAlignment.Center;
					string str = "";
					if (str != "")
					{
						text += str;
					}
					using (Font font = new Font("微软雅黑", 9f))
					{
						e.Graphics.DrawString(text, font, Brushes.Black, rectangle2, stringFormat);
					}
					stringFormat.Dispose();
				}
			}
		}
		protected override void Dispose(bool disposing)
		{
			// Only the container is disposed, and only on an explicit dispose when it exists.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
		}

	}
}
