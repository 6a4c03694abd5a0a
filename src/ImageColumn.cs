/*
 * Holds three images, a pixel size and a caption font for the column, and makes ImageCell the cell
 * template so that each cell can read these values back through its owning column.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class ImageColumn : DataGridViewColumn
{
	private Image defaultImage;

	private Image selectedImage;

	private Image pressedImage;

	private int imageSize;

	public Font TextFont;

	[Category("外观")]
	[Description("图形按下后的外观")]
	public Image PressedImage
	{
		get
		{
			return pressedImage;
		}
		set
		{
			pressedImage = value;
		}
	}

	[Description("图形被选中的外观")]
	[Category("外观")]
	public Image SelectedImage
	{
		get
		{
			return selectedImage;
		}
		set
		{
			selectedImage = value;
		}
	}

	[Category("外观")]
	[Description("图形的默认外观")]
	public Image DefaultImage
	{
		get
		{
			return defaultImage;
		}
		set
		{
			defaultImage = value;
		}
	}

	[Description("图形的大小")]
	[Category("外观")]
	public int ImageSize
	{
		get
		{
			return imageSize;
		}
		set
		{
			imageSize = value;
		}
	}

	public ImageColumn(Image defaultImage, Image selectedImage, Image pressedImage, int size)
	{
		DefaultImage = defaultImage;
		SelectedImage = selectedImage;
		PressedImage = pressedImage;
		imageSize = size;
		TextFont = new Font("微软雅黑", 9f);
		// Grid cells for this column are cloned from this template, so each one is an ImageCell
		// whose GetImageColumn returns this column.
		CellTemplate = new ImageCell();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && TextFont != null)
		{
			TextFont.Dispose();
			TextFont = null;
		}
		base.Dispose(disposing);
	}
}
