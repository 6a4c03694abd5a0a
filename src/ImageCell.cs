/*
 * Computes caption coordinates inside the owning column's image square.
 */
using System;
using System.Text;
using System.Windows.Forms;

internal class ImageCell : DataGridViewTextBoxCell
{
	public bool IsHighlighted;

	public ImageCell()
	{
		IsHighlighted = false;
	}

	public int GetTextX()
	{
		// Halves ImageSize as an integer first. For example, size 40, text "ab" and font size 9
		// give 20 − 2·9/2 = 11, plus (2 − 2), which is 11.
		return Convert.ToInt32((float)(GetImageColumn().ImageSize / 2) - (float)MeasureTextWidth(base.Value.ToString()) * GetImageColumn().TextFont.Size / 2f) + (MeasureTextWidth(base.Value.ToString()) - 2);
	}

	public int GetTextY()
	{
		return Convert.ToInt32((float)(GetImageColumn().ImageSize / 2) - GetImageColumn().TextFont.Height / 2) - 1;
	}

	public ImageColumn GetImageColumn()
	{
		return base.OwningColumn as ImageColumn;
	}

	public int MeasureTextWidth(string text)
	{
		int num = text.Length;
		for (int i = 0; i < text.Length; i++)
		{
			// Each character that encodes to two gb2312 bytes adds one more unit, so one ASCII
			// letter plus one such character measures 3.
			if (Encoding.GetEncoding("gb2312").GetBytes(text.Substring(i, 1)).Length == 2)
			{
				num++;
			}
		}
		return num;
	}
}
