/*
 * Data cell that draws its own centred check box with hot tracking and toggles its boolean value
 * when the glyph is clicked. Paint fills the background in the selection or normal colour, draws
 * the border and records the glyph rectangle. The mouse handlers use that rectangle to decide
 * hover and hits, then notify the owning CheckBoxColumn of each toggle.
 */
using System;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Windows.Forms;

internal  class  CheckBoxCell : DataGridViewCheckBoxCell
{
	private bool isHot;

	private Rectangle checkBoxBounds;

	/// <summary>
	/// Reads Value through Convert.ToBoolean, so a null Value reads as false. The setter stores a
	/// boxed bool.
	/// </summary>
	public bool Checked
	{
		get
		{
			return Convert.ToBoolean(this.Value);
		}
		set
		{
			this.Value = value;
		}
	}

	public CheckBoxCell()
	{
		isHot = false;
	}

	public CheckBoxColumn GetOwningColumn()
	{
		return OwningColumn as CheckBoxColumn;
	}

	public CheckBoxState GetCheckBoxState()
	{
		if (!Checked)
		{
			if (isHot)
			{
				return CheckBoxState.UncheckedHot;
			}
			return CheckBoxState.UncheckedNormal;
		}
		else
		{
			if (!isHot)
			{
				return CheckBoxState.CheckedNormal;
			}
			return CheckBoxState.CheckedHot;
		}
	}

	protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
	{
		Color color;
		// Chooses the selection colour only when this cell itself is in the grid's selected cells.
		if (DataGridView.SelectedCells.Contains(this))
		{
			color = cellStyle.SelectionBackColor;
		}
		else
		{
			color = cellStyle.BackColor;
		}
		// The cell paints itself fully instead of calling base.Paint, so no stock check box or
		// focus rectangle is drawn.
		using (SolidBrush brush = new SolidBrush(color))
		{
			graphics.FillRectangle(brush, cellBounds.X, cellBounds.Y, cellBounds.Width, cellBounds.Height);
		}
		base.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
		// Stores the glyph rectangle relative to the cell so IsInCheckBox can compare it with
		// cell-relative mouse positions; before the first paint it is empty.
		checkBoxBounds = this.GetCenteredBounds(cellBounds, CheckBoxRenderer.GetGlyphSize(graphics, this.GetCheckBoxState()));
		CheckBoxRenderer.DrawCheckBox(graphics, new Point(cellBounds.X + checkBoxBounds.X, cellBounds.Y + checkBoxBounds.Y), this.GetCheckBoxState());
	}

	protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
	{
		isHot = IsInCheckBox(e.Location);
		this.DataGridView.InvalidateCell(this);
	}

	protected override void OnMouseLeave(int rowIndex)
	{
		isHot = false;
		this.DataGridView.InvalidateCell(this);
	}

	protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
	{
		if (IsInCheckBox(e.Location))
		{
			// Toggles through the Checked property, so the new value is written to Value before
			// the column is notified.
			Checked = !Checked;
			this.DataGridView.InvalidateCell(this);
			GetOwningColumn().UpdateHeaderCheck(this, e);
			return;
		}
		base.OnMouseClick(e);
	}

	private Rectangle GetCenteredBounds(Rectangle bounds, Size glyphSize)
	{
		return new Rectangle
		{
			Size = glyphSize,
			X = bounds.Width / 2 - glyphSize.Width / 2,
			Y = bounds.Height / 2 - glyphSize.Height / 2
		};
	}

	private bool IsInCheckBox(Point point)
	{
		return checkBoxBounds.Contains(point);
	}
}
