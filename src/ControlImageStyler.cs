/*
 * Skins buttons, labels and radio buttons with images from the application resources, treating
 * each image as a horizontal strip of four equal state frames. ApplyImageStyle is the entry point:
 * it applies flat styling per control type, then, for every control except labels, hooks mouse
 * handlers and shows the whole strip as the first background. Each mouse handler reads the
 * resource name from the control's Tag and swaps in the matching frame through LoadImageState. A
 * checked radio button keeps its Pressed frame through hover, leave and mouse-up, and its
 * CheckedChanged handler switches between the Pressed and Normal frames.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using IntelligentPlanning.Properties;
using System.Collections.Generic;

class ControlImageStyler
{
	/// <summary>
	/// The numeric values are never used as offsets; LoadImageState maps each state to a frame
	/// index from 0 to 3 in its switch.
	/// </summary>
	public enum ImageState
	{
		Normal = 1,
		Hover = 2,
		Pressed = 3,
		Disabled = 4
	}

	public static string EmptyTag()
	{
		return "";
	}
	/// <summary>
	/// A control that is neither Button nor RadioButton and still has a null Tag is skipped without
	/// image handling; later controls in the list are still styled. Buttons and radio buttons are safe
	/// from this because their stylers give them an empty Tag first.
	/// </summary>
	public static void ApplyImageStyle(List<Control> pImageControlList)
	{
		foreach (Control current in pImageControlList)
		{
			if (current is Button)
			{
				ControlImageStyler.StyleButton(current);
			}
			if (current is Label)
			{
				ControlImageStyler.StyleLabel(current);
			}
			if (current is RadioButton)
			{
				ControlImageStyler.StyleRadioButton(current);
			}
			// Labels get only a text colour; every other control gets image handling, keyed by the
			// resource name held in Tag.
			if (!(current is Label))
			{
				if (current.Tag == null)
				{
					continue;
				}
				current.MouseDown += new MouseEventHandler(ControlImageStyler.OnImageMouseDown);
				current.MouseEnter += new EventHandler(ControlImageStyler.OnImageMouseEnter);
				current.MouseLeave += new EventHandler(ControlImageStyler.OnImageMouseLeave);
				current.MouseUp += new MouseEventHandler(ControlImageStyler.OnImageMouseUp);
				string name2 = current.Tag.ToString();
				// The initial background is the whole unsliced strip; a single frame appears only
				// after the first mouse event. An empty Tag yields a null image, which clears the
				// background.
				current.BackgroundImage = ControlImageStyler.LoadImage(name2);
				current.Invalidate();
			}
		}
	}
	public static void StyleButton(Control control)
	{
		Button button = control as Button;
		button.FlatStyle = FlatStyle.Flat;
		button.FlatAppearance.CheckedBackColor = Color.Transparent;
		button.FlatAppearance.MouseDownBackColor = Color.Transparent;
		button.FlatAppearance.MouseOverBackColor = Color.Transparent;
		button.ForeColor = AppState.color_1;
		if (button.Tag == null)
		{
			button.Tag = ControlImageStyler.EmptyTag();
		}
	}
	public static void StyleLabel(Control control)
	{
		Label label = control as Label;
		label.ForeColor = AppState.color_1;
	}
	public static void StyleRadioButton(Control control)
	{
		RadioButton radioButton = control as RadioButton;
		radioButton.FlatStyle = FlatStyle.Flat;
		radioButton.FlatAppearance.CheckedBackColor = Color.Transparent;
		radioButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
		radioButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
		radioButton.ForeColor = AppState.color_1;
		// An empty Tag keeps later Tag.ToString() calls in the handlers from throwing; LoadImage
		// then returns null, so no image is drawn.
		if (radioButton.Tag == null)
		{
			radioButton.Tag = ControlImageStyler.EmptyTag();
		}
		radioButton.FlatAppearance.BorderSize = 0;
		// This subscribes again on every call, so styling the same radio button twice makes the
		// handler run twice per change.
		radioButton.CheckedChanged += new EventHandler(ControlImageStyler.OnRadioCheckedChanged);
	}
	public static void OnRadioCheckedChanged(object sender, EventArgs e)
	{
		RadioButton radioButton = sender as RadioButton;
		string name = radioButton.Tag.ToString();
		// A checked button shows the Pressed frame and an unchecked one the Normal frame, so the
		// selection stays visible without the mouse.
		ControlImageStyler.ReplaceBackground(radioButton, (radioButton.Checked ? ControlImageStyler.LoadImageState(name, ControlImageStyler.ImageState.Pressed) : ControlImageStyler.LoadImageState(name, ControlImageStyler.ImageState.Normal)));
		radioButton.ForeColor = (radioButton.Checked ? AppState.color_7 : AppState.color_1);
	}
	private static void OnImageMouseEnter(object sender, EventArgs e)
	{
		Control control = sender as Control;
		string name = control.Tag.ToString();
		Bitmap bitmap = ControlImageStyler.LoadImageState(name, ControlImageStyler.ImageState.Hover);
		// A checked radio button keeps its Pressed frame on hover, so hovering does not hide the
		// selection.
		if (control is RadioButton)
		{
			RadioButton radioButton = sender as RadioButton;
			if (radioButton.Checked)
			{
				bitmap = ControlImageStyler.LoadImageState(name, ControlImageStyler.ImageState.Pressed);
			}
		}
		ControlImageStyler.ReplaceBackground(control, bitmap);
		control.Invalidate();
	}
	private static void OnImageMouseLeave(object sender, EventArgs e)
	{
		Control control = sender as Control;
		string name = control.Tag.ToString();
		Bitmap bitmap = ControlImageStyler.LoadImageState(name, ControlImageStyler.ImageState.Normal);
		if (control is RadioButton)
		{
			RadioButton radioButton = sender as RadioButton;
			if (radioButton.Checked)
			{
				bitmap = ControlImageStyler.LoadImageState(name, ControlImageStyler.ImageState.Pressed);
			}
		}
		ControlImageStyler.ReplaceBackground(control, bitmap);
		control.Invalidate();
	}
	private static void OnImageMouseDown(object sender, MouseEventArgs e)
	{
		Control control = sender as Control;
		string name = control.Tag.ToString();
		ControlImageStyler.ReplaceBackground(control, ControlImageStyler.LoadImageState(name, ControlImageStyler.ImageState.Pressed));
		control.Invalidate();
	}
	private static void OnImageMouseUp(object sender, MouseEventArgs e)
	{
		Control control = sender as Control;
		string name = control.Tag.ToString();
		Bitmap bitmap = ControlImageStyler.LoadImageState(name, ControlImageStyler.ImageState.Normal);
		if (control is RadioButton)
		{
			RadioButton radioButton = sender as RadioButton;
			if (radioButton.Checked)
			{
				bitmap = ControlImageStyler.LoadImageState(name, ControlImageStyler.ImageState.Pressed);
			}
		}
		ControlImageStyler.ReplaceBackground(control, bitmap);
		control.Invalidate();
	}
	private static void ReplaceBackground(Control control, Image image)
	{
		Image old = control.BackgroundImage;
		control.BackgroundImage = image;
		if (old != null && old != image)
		{
			old.Dispose();
		}
	}
	public static Bitmap LoadImage(string name)
	{
		// Null and empty names return null without asking the resource manager; callers pass that
		// null straight on as a cleared background.
		if (!(name == null) && !(name == ""))
		{
			return (Bitmap)Resources.ResourceManager_0.GetObject(name);
		}
		return null;
	}
	/// <summary>
	/// Returns a new bitmap holding one quarter of the strip. For a 320-pixel-wide image, Hover
	/// gives index 1, frame width 80, and the rectangle x=80, width 80, full height. Integer
	/// division drops any remainder columns on the right edge.
	/// </summary>
	public static Bitmap LoadImageState(string name, ControlImageStyler.ImageState state)
	{
		Bitmap bitmap = ControlImageStyler.LoadImage(name);
		if (bitmap == null)
		{
			return null;
		}
		int num = 0;
		switch (state)
		{
		case ControlImageStyler.ImageState.Normal:
			num = 0;
			break;
		case ControlImageStyler.ImageState.Hover:
			num = 1;
			break;
		case ControlImageStyler.ImageState.Pressed:
			num = 2;
			break;
		case ControlImageStyler.ImageState.Disabled:
			num = 3;
			break;
		}
		int num2 = bitmap.Width / 4;
		Rectangle rect = new Rectangle(num * num2, 0, num2, bitmap.Height);
		Bitmap result = bitmap.Clone(rect, bitmap.PixelFormat);
		bitmap.Dispose();
		return result;
	}
}
