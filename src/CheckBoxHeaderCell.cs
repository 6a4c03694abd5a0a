/*
 * Column header cell that can draw a centred check box in place of header text and cycle its state
 * on click. Paint records where the glyph sits, relative to the cell, and mouse events test that
 * rectangle for hover and hits. A click that toggles the state repaints the cell and reports to
 * the owning CheckBoxColumn.
 */
using System;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Windows.Forms;

internal partial class CheckBoxHeaderCell : DataGridViewColumnHeaderCell
{
	public bool showCheckBox;

	public CheckState checkState;

	private bool isHot;

	/// <summary>
	/// Relative to the cell's top-left corner, matching the cell-relative e.Location of
	/// DataGridView cell mouse events. It stays empty until the first paint with showCheckBox set,
	/// so no click hits before then.
	/// </summary>
	private Rectangle checkBoxBounds;

	public bool isThreeState;

	public CheckBoxHeaderCell(bool showCheckBox, CheckState initialState, bool isThreeState)
	{
		this.showCheckBox = showCheckBox;
		checkState = initialState;
		this.isThreeState = isThreeState;
		isHot = false;
	}

	/// <summary>
	/// Returns null if the owning column is not a CheckBoxColumn, and OnMouseClick would then throw
	/// on the notification call.
	/// </summary>
	public CheckBoxColumn GetOwningColumn()
	{
		return OwningColumn as CheckBoxColumn;
	}

	/// <summary>
	/// Any state other than Unchecked and Checked, in effect Indeterminate, falls through to the
	/// Mixed glyphs.
	/// </summary>
	public CheckBoxState GetCheckBoxState()
	{
		switch (checkState)
		{
		case CheckState.Unchecked:
			if (isHot)
			{
				return CheckBoxState.UncheckedHot;
			}
			return CheckBoxState.UncheckedNormal;
		case CheckState.Checked:
			if (!isHot)
			{
				return CheckBoxState.CheckedNormal;
			}
			return CheckBoxState.CheckedHot;
		}
		if (!isHot)
		{
			return CheckBoxState.MixedNormal;
		}
		return CheckBoxState.MixedHot;
	}

	protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
	{
		// Passes empty value and formatted value so the base paints background and borders but no
		// header text.
		base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, "", "", errorText, cellStyle, advancedBorderStyle, paintParts);
		if (showCheckBox)
		{
			checkBoxBounds = this.GetCenteredBounds(cellBounds, CheckBoxRenderer.GetGlyphSize(graphics, this.GetCheckBoxState()));
			CheckBoxRenderer.DrawCheckBox(graphics, new Point(cellBounds.X + checkBoxBounds.X, cellBounds.Y + checkBoxBounds.Y), this.GetCheckBoxState());
		}
	}

	/// <summary>
	/// Centres the glyph inside the cell size. For a 100x24 cell and a 13x13 glyph: X = 50 - 6 =
	/// 44, Y = 12 - 6 = 6.
	/// </summary>
	private Rectangle GetCenteredBounds(Rectangle bounds, Size glyphSize)
	{
		return new Rectangle
		{
			Size = glyphSize,
			X = bounds.Width / 2 - glyphSize.Width / 2,
			Y = bounds.Height / 2 - glyphSize.Height / 2
		};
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
			// Unchecked goes to Checked and Checked to Unchecked. Indeterminate also goes to
			// Unchecked, so a click never produces the mixed state.
			switch (checkState)
			{
			case CheckState.Unchecked:
				checkState = CheckState.Checked;
				break;
			case CheckState.Checked:
				checkState = CheckState.Unchecked;
				break;
			default:
				checkState = CheckState.Unchecked;
				break;
			}
			this.DataGridView.InvalidateCell(this);
			GetOwningColumn().ApplyHeaderCheck(this, e);
			return;
		}
		// Clicks outside the glyph keep the default header behaviour.
		base.OnMouseClick(e);
	}

	private bool IsInCheckBox(Point point)
	{
		return checkBoxBounds.Contains(point);
	}
}
