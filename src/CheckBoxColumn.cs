/*
 * Check-box column with a check box in its header (CheckBoxHeaderCell) and CheckBoxCell cells.
 * Ticking the header ticks or clears every row (ApplyHeaderCheck); a cell that changes makes the
 * header show all, none or, for a three-state header, some rows ticked (UpdateHeaderCheck).
 */
using System.Windows.Forms;

internal class CheckBoxColumn : DataGridViewCheckBoxColumn
{
    public CheckBoxColumn(bool showCheckBox, CheckState initialState, bool isThreeState)
    {
        HeaderCell = new CheckBoxHeaderCell(showCheckBox, initialState, isThreeState);
        CellTemplate = new CheckBoxCell();
    }

    public CheckBoxHeaderCell GetHeaderCell()
    {
        return (CheckBoxHeaderCell)HeaderCell;
    }

    /// <summary>
    /// The header was clicked: every row takes the header's new state.
    /// </summary>
    public void ApplyHeaderCheck(CheckBoxHeaderCell headerCell, DataGridViewCellMouseEventArgs e)
    {
        if (DataGridView == null)
        {
            return;
        }
        bool check = headerCell.checkState == CheckState.Checked;
        foreach (DataGridViewRow row in DataGridView.Rows)
        {
            row.Cells[Index].Value = check;
        }
        DataGridView.InvalidateColumn(Index);
    }

    /// <summary>
    /// A cell changed (or rows were added or removed): the header is Checked when every row is
    /// ticked, Unchecked when none is or the grid has no rows, and otherwise Indeterminate for a
    /// three-state header and Unchecked for a two-state one.
    /// </summary>
    public void UpdateHeaderCheck(CheckBoxCell cell, DataGridViewCellMouseEventArgs e)
    {
        CheckBoxHeaderCell headerCell = GetHeaderCell();
        if (DataGridView == null)
        {
            return;
        }
        int count = 0;
        foreach (DataGridViewRow row in DataGridView.Rows)
        {
            if (System.Convert.ToBoolean(row.Cells[Index].Value))
            {
                count++;
            }
        }
        if (!headerCell.HasRows || count == 0)
        {
            headerCell.checkState = CheckState.Unchecked;
        }
        else if (count == DataGridView.Rows.Count)
        {
            headerCell.checkState = CheckState.Checked;
        }
        else
        {
            headerCell.checkState = headerCell.isThreeState ? CheckState.Indeterminate : CheckState.Unchecked;
        }
        DataGridView.InvalidateCell(headerCell);
    }
}
