/*
 * CheckBoxHeaderCell.HasRows: whether the grid has rows, set by DragRowGrid.UpdateHeaderCheckBox.
 */
internal partial class CheckBoxHeaderCell
{
    public bool HasRows;
}
