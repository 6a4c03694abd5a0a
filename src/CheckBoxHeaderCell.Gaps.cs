/*
 * CheckBoxHeaderCell.bool_0: whether the grid has rows, set by DragRowGrid.UpdateHeaderCheckBox.
 */
internal partial class CheckBoxHeaderCell
{
    public bool bool_0;
}
