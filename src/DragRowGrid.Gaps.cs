/*
 * The other names the window uses for DragRowGrid members: InitColumns builds the columns, and
 * RefreshRows brings the header check box in line with the rows. Every caller passes the read-only
 * flags before the visible ones, whatever its locals are named: the values show it (辅助功能's tick
 * column editable and shown, 高级倍投's empty 取集 column hidden).
 */
using System.Collections.Generic;

internal partial class DragRowGrid
{
    public void InitColumns(List<int> types, List<string> headers, List<int> widths, List<bool> read, List<bool> visible, List<int> sort) => BuildColumns(types, headers, widths, read, visible, sort);
    public void RefreshRows() => UpdateHeaderCheckBox();
}
