/*
 * Extends DataGridView with list-driven column building, two-level merged column headers,
 * single-row drag reordering, and helpers that add, remove and move rows while keeping the
 * selected row in view. BuildColumns and AddStateImageColumns are gated by buildReady. Once the
 * columns exist, BuildColumns attaches numeric sorting, the drag handlers and virtual-mode
 * binding. Dragging works through shared fields. MouseDown records the source row and a small drag
 * box, and MouseMove starts DoDragDrop once the pointer leaves that box. DragOver chooses the row
 * that shows the drop line, RowPostPaint draws it, and DragDrop moves the row. Merged headers live
 * in a per-column dictionary that OnCellPainting reads. Almost every method catches and discards
 * exceptions, so a failure stops the work partway with no error reported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

internal partial class DragRowGrid : DataGridView {
    private bool rowDragEnabled;
    private bool externalVirtualMode;
    private bool dropAtTop;
    /// <summary>
    /// Set true only by the container constructor and at the end of each build method; while false,
    /// BuildColumns and AddStateImageColumns return at once, which also blocks a build from
    /// starting inside another.
    /// </summary>
    private bool buildReady;
    /// <summary>
    /// Grid column indexes whose values are compared as doubles; stays null, with no SortCompare
    /// handler attached, when BuildColumns gets no pSort.
    /// </summary>
    private List<int> numericSortColumns;
    private IContainer components;

    private bool useDoubleBuffer = true;
    private int displayRowCount = 5;
    private bool headerCheckBoxVisible = true;
    private CheckState headerCheckState = CheckState.Checked;
    private bool headerCheckStateChangeEnabled = true;
    private int dragLineHeight = 3;
    private Color dragLineColor = Color.Silver;
    /// <summary>
    /// Row pressed at the start of a drag, or -1 when none; dropLineRowIndex is the row whose
    /// bottom edge shows the drop line, -1 for none.
    /// </summary>
    private int dragRowIndex = -1;
    private int dropRowIndex = -1;
    private int dropLineRowIndex = -1;
    /// <summary>
    /// Box of SystemInformation.DragSize centred on the press point; Rectangle.Empty means no drag
    /// is pending.
    /// </summary>
    private Rectangle dragBoxFromMouseDown = Rectangle.Empty;
    /// <summary>
    /// Backing store for virtual mode; BindVirtualMode adds one table column per check box or text
    /// box grid column, in grid order.
    /// </summary>
    public DataTable VirtualTable = new DataTable();
    public bool ColumnAutoWidth = true;
    private Color mergedHeaderBackColor = SystemColors.Control;
    private Color mergedHeaderForeColor = Color.Black;
    /// <summary>
    /// Keyed by grid column index; every column of a span holds the same text and range, with
    /// Position 1 for the first, 3 for the last and 2 for inner columns.
    /// </summary>
    private Dictionary<int, MergedCellInfo> mergedHeaders = new Dictionary<int, MergedCellInfo>();

    [Description("设置双缓存")]
    [Category("Custom")]
    [DefaultValue(true)]
    public bool UseDoubleBuffer {
        get { return useDoubleBuffer; }
        set {
            useDoubleBuffer = value;
            Invalidate();
        }
    }

    [DefaultValue(true)]
    [Category("Custom")]
    [Description("设置行的数量")]
    public int DisplayRowCount {
        get { return displayRowCount; }
        set {
            displayRowCount = value;
            // Sizes the control to show exactly this many 23-pixel rows: with headers visible and
            // 5 rows, 25 + 23 * 5 = 140; without headers, 3 + 115 = 118.
            Height = (ColumnHeadersVisible ? 25 : 3) + 23 * displayRowCount;
            Invalidate();
        }
    }

    [DefaultValue(true)]
    [Description("表头复选框的可见性")]
    [Category("Custom")]
    public bool HeaderCheckBoxVisible {
        get { return headerCheckBoxVisible; }
        set {
            headerCheckBoxVisible = value;
            Invalidate();
        }
    }

    [DefaultValue(true)]
    [Description("表头复选框的默认状态")]
    [Category("Custom")]
    public CheckState HeaderCheckState {
        get { return headerCheckState; }
        set {
            headerCheckState = value;
            Invalidate();
        }
    }

    [DefaultValue(true)]
    [Category("Custom")]
    [Description("表头复选框的状态改变")]
    public bool HeaderCheckStateChangeEnabled {
        get { return headerCheckStateChangeEnabled; }
        set {
            headerCheckStateChangeEnabled = value;
            Invalidate();
        }
    }

    [DefaultValue(false)]
    [Description("支持拖拉效果")]
    [Category("DragRow")]
    public bool RowDragEnabled {
        get { return rowDragEnabled; }
        set {
            rowDragEnabled = value;
            Invalidate();
        }
    }

    [DefaultValue(3)]
    [Description("拖拉线条的高度")]
    [Category("DragRow")]
    public int DragLineHeight {
        get { return dragLineHeight; }
        set {
            dragLineHeight = value;
            Invalidate();
        }
    }

    [DefaultValue(3)]
    [Category("DragRow")]
    [Description("拖拉线条的颜色")]
    public Color DragLineColor {
        get { return dragLineColor; }
        set {
            dragLineColor = value;
            Invalidate();
        }
    }

    [DefaultValue(false)]
    [Description("是否启动外置的虚拟模式")]
    [Category("Custom")]
    public bool ExternalVirtualMode {
        // When true, BindVirtualMode returns without building VirtualTable or attaching value
        // handlers, leaving virtual mode to the caller.
        get { return externalVirtualMode; }
        set { externalVirtualMode = value; }
    }

    [Category("二维表头")]
    [Description("二维表头的背景颜色")]
    [Browsable(true)]
    public Color MergedHeaderBackColor {
        // The setter does not invalidate, so a new colour appears at the next header repaint, for
        // example after InvalidateMergedHeaders.
        get { return mergedHeaderBackColor; }
        set { mergedHeaderBackColor = value; }
    }

    [Category("二维表头")]
    [Browsable(true)]
    [Description("二维表头的字体颜色")]
    public Color MergedHeaderForeColor {
        get { return mergedHeaderForeColor; }
        set { mergedHeaderForeColor = value; }
    }

    [Category("Custom")]
    [Description("自定义拖放完成后发生")]
    public event EventHandler RowDragCompleted;

    [Category("Custom")]
    [Description("自定义单元格需要绘制时发生")]
    public event DataGridViewCellPaintingEventHandler CustomCellPainting;

    [Description("自定义单元格绘制结束时发生")]
    [Category("Custom")]
    public event PaintEventHandler CustomCellPainted;

    /// <summary>
    /// buildReady stays false on this path, so the build methods return without adding columns.
    /// </summary>
    public DragRowGrid() {
        InitializeComponent();
    }

    /// <summary>
    /// Adding to the container ties disposal to it; double buffering is applied after
    /// InitializeComponent, and buildReady is opened last so the build methods can run.
    /// </summary>
    public DragRowGrid(System.ComponentModel.IContainer container) {
        container.Add(this);
        InitializeComponent();
        EnableDoubleBuffering();
        buildReady=true;
    }

    /// <summary>
    /// Raised after the base paint, so handlers draw over the finished grid.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e) {
        base.OnPaint(e);
        if (CustomCellPainted != null) CustomCellPainted(this, e);
    }

    /// <summary>
    /// Header cells listed in mergedHeaders are painted here. The background and border come first,
    /// then the upper half is filled with the merged colour, a grid-coloured line is drawn at
    /// mid-height, the column's own header text goes in the lower half, and the group text goes in
    /// the upper half. Unlisted header cells fall through to default painting.
    /// </summary>
    protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e) {
        try {
            if (e.RowIndex == -1) {
                if (mergedHeaders.ContainsKey(e.ColumnIndex)) {
                    Graphics g = e.Graphics;
                    e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
                    int left = e.CellBounds.Left;
                    int top = e.CellBounds.Top + 2;
                    int right = e.CellBounds.Right;
                    int bottom = e.CellBounds.Bottom;
                    // Position 1 insets the left edge and 3 the right edge by 2 pixels, so the
                    // coloured band stops short of the span's outer borders; inner cells fill
                    // their full width.
                    switch (mergedHeaders[e.ColumnIndex].Position) {
                    case 1:
                        left += 2;
                        break;
                    case 3:
                        right -= 2;
                        break;
                    }
                    // Example: cell top 0, bottom 40 gives top 2, a band 19 pixels high, and the
                    // divider at y = 21.
                    using (SolidBrush backBrush = new SolidBrush(mergedHeaderBackColor)) g.FillRectangle(backBrush, left, top, right - left, (bottom - top) / 2);
                    using (Pen linePen = new Pen(GridColor)) g.DrawLine(linePen, left, (top + bottom) / 2, right, (top + bottom) / 2);
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    SolidBrush textBrush = new SolidBrush(mergedHeaderForeColor);
                    g.DrawString(string.Concat(e.Value), e.CellStyle.Font, textBrush, new Rectangle(left, (top + bottom) / 2, right - left, (bottom - top) / 2), format);
                    // Each column of the span draws the same group text centred over the whole
                    // span, so the pieces line up across cells. A column scrolled out of view
                    // yields an empty rectangle whose Left - 2 or Right - 2 is negative. Left then
                    // falls back to the width of the top-left header cell, and right to the
                    // control width.
                    left = GetColumnDisplayRectangle(mergedHeaders[e.ColumnIndex].FirstColumn, true).Left - 2;
                    if (left < 0) left = GetCellDisplayRectangle(-1, -1, true).Width;
                    right = GetColumnDisplayRectangle(mergedHeaders[e.ColumnIndex].LastColumn, true).Right - 2;
                    if (right < 0) right = Width;
                    g.DrawString(mergedHeaders[e.ColumnIndex].Text, e.CellStyle.Font, textBrush, new Rectangle(left, top, right - left, (bottom - top) / 2), format);
                    textBrush.Dispose();
                    format.Dispose();
                    // Stops the default header paint from drawing over the merged header.
                    e.Handled = true;
                }
            } else {
                // Data cells paint background with selection and content themselves, then
                // CustomCellPainting may overlay; Handled suppresses the default paint.
                e.PaintBackground(e.CellBounds, true);
                e.PaintContent(e.CellBounds);
                if (CustomCellPainting != null) CustomCellPainting(this, e);
                e.Handled = true;
            }
            // Raises the CellPainting event after this class has painted the cell.
            base.OnCellPainting(e);
        } catch {
        }
    }

    /// <summary>
    /// Each pType code adds one column: 0 CheckBoxColumn with the header check box settings, 1 text
    /// box, 2 MouseEventColumn, 3 combo box, 4 image; any other code adds nothing. The lists that
    /// follow are indexed over every column in the grid, including earlier ones. pText has one
    /// entry per non-check-box column, while pWidth, pRead and pVis need one per column. Example:
    /// pType {0, 1, 1} needs 2 texts and 3 widths.
    /// </summary>
    public void BuildColumns(List<int> pType, List<string> pText, List<int> pWidth, List<bool> pRead = null, List<bool> pVis = null, List<int> pSort = null) {
        if (!buildReady) return;
        try {
            buildReady = false;
            int index;
            foreach (int type in pType) {
                switch (type) {
                case 0:
                    Columns.Add(new CheckBoxColumn(headerCheckBoxVisible, headerCheckState, headerCheckStateChangeEnabled));
                    UpdateHeaderCheckBox();
                    break;
                case 1:
                    Columns.Add(new DataGridViewTextBoxColumn());
                    break;
                case 2:
                    Columns.Add(new MouseEventColumn());
                    break;
                case 3:
                    Columns.Add(new DataGridViewComboBoxColumn());
                    break;
                case 4:
                    Columns.Add(new DataGridViewImageColumn());
                    break;
                }
            }
            index = 0;
            foreach (DataGridViewColumn column in Columns) {
                column.Name = "Column" + index.ToString();
                index++;
            }
            index = 0;
            foreach (DataGridViewColumn column in Columns) {
                // Any DataGridViewCheckBoxColumn gets an empty header and uses no pText entry,
                // which is why index only advances in the else branch.
                if (column is DataGridViewCheckBoxColumn) {
                    column.HeaderText = "";
                } else {
                    column.HeaderText = pText[index];
                    index++;
                }
            }
            index = 0;
            foreach (DataGridViewColumn column in Columns) {
                column.Width = pWidth[index];
                // Tag keeps the requested width as the base that AdjustColumnWidth shrinks for the
                // scroll bar.
                column.Tag = pWidth[index];
                index++;
            }
            if (pRead != null) {
                index = 0;
                foreach (DataGridViewColumn column in Columns) {
                    column.ReadOnly = pRead[index];
                    index++;
                }
            }
            if (pVis != null) {
                index = 0;
                foreach (DataGridViewColumn column in Columns) {
                    column.Visible = pVis[index];
                    index++;
                }
            }
            numericSortColumns = pSort;
            if (numericSortColumns != null) SortCompare += new DataGridViewSortCompareEventHandler(DragRowGrid_SortCompare);
            // Drag and virtual binding run after the columns exist, since BindVirtualMode builds
            // VirtualTable from them.
            if (rowDragEnabled) EnableRowDrag();
            if (VirtualMode) BindVirtualMode();
        } catch {
        }
        // Reopened even when an exception ended the build early.
        buildReady = true;
    }

    /// <summary>
    /// Adds columnCount ImageColumn columns, hides headers and makes every cell square and
    /// read-only: imageSize 16 gives 20-pixel rows and columns. Renaming, sizing and the read-only
    /// and visible settings cover every column in the grid.
    /// </summary>
    public void AddStateImageColumns(int columnCount, Image image1, Image image2, Image image3, int imageSize) {
        if (!buildReady) return;
        try {
            buildReady = false;
            int index;
            for (int i = 0; i < columnCount; i++) Columns.Add(new ImageColumn(image1, image2, image3, imageSize));
            index = 0;
            foreach (DataGridViewColumn column in Columns) {
                column.Name = "Column" + index.ToString();
                index++;
            }
            ColumnHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            AllowUserToResizeColumns = false;
            RowTemplate.Height = imageSize + 4;
            foreach (DataGridViewColumn column in Columns) {
                column.Width = imageSize + 4;
            }
            foreach (DataGridViewColumn column in Columns) {
                column.ReadOnly = true;
            }
            foreach (DataGridViewColumn column in Columns) {
                column.Visible = true;
            }
        } catch {
        }
        buildReady = true;
    }

    /// <summary>
    /// Example: firstColumn 2, columnCount 3 gives lastColumn 4; column 2 gets Position 1, column 4
    /// Position 3, column 3 Position 2. With columnCount 1 the second assignment overwrites the
    /// first, leaving Position 3. Existing entries are replaced and nothing is repainted.
    /// </summary>
    public void MergeHeaderCells(int firstColumn, int columnCount, string text) {
        int lastColumn = firstColumn + columnCount - 1;
        mergedHeaders[firstColumn] = new MergedCellInfo(text, 1, firstColumn, lastColumn);
        mergedHeaders[lastColumn] = new MergedCellInfo(text, 3, firstColumn, lastColumn);
        for (int i = firstColumn + 1; i < lastColumn; i++) mergedHeaders[i] = new MergedCellInfo(text, 2, firstColumn, lastColumn);
    }

    public void ClearMergedHeaders() {
        mergedHeaders.Clear();
    }

    /// <summary>
    /// Repaints only the header cells of merged columns; off-screen columns give an empty
    /// rectangle.
    /// </summary>
    public void InvalidateMergedHeaders() {
        try {
            foreach (int column in mergedHeaders.Keys) Invalidate(GetCellDisplayRectangle(column, -1, true));
        } catch {
        }
    }

    /// <summary>
    /// DoubleBuffered is non-public, so it is set through reflection; this only happens if
    /// UseDoubleBuffer is true when called, and the UseDoubleBuffer setter does not call it again.
    /// </summary>
    public void EnableDoubleBuffering() {
        try {
            if (UseDoubleBuffer) {
                Type type = GetType();
                PropertyInfo property = type.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
                property.SetValue(this, true, null);
            }
        } catch {
        }
    }

    /// <summary>
    /// Adds one pixel per column for the grid line, then drops the trailing one: widths 50 and 80
    /// give 51 + 81 - 1 = 131. Hidden columns count too, and no columns gives -1.
    /// </summary>
    public int GetTotalColumnWidth() {
        int width = 0;
        try {
            foreach (DataGridViewColumn column in Columns) width += column.Width + 1;
        } catch {
        }
        return width - 1;
    }

    /// <summary>
    /// rowIndex -1 appends. Values fill cells from the first onward, and more values than cells
    /// throws before the insert, so no row is added. After inserting, the row is selected, the
    /// width column adjusted, the view scrolled so the row shows at the bottom, and the header
    /// check box refreshed.
    /// </summary>
    public void AddRow(object[] values = null, int widthColumn = -1, bool select = true, int rowIndex = -1) {
        try {
            if (rowIndex == -1) rowIndex = Rows.Count;
            DataGridViewRow row = new DataGridViewRow();
            row.CreateCells(this);
            if (values != null) {
                for (int i = 0; i < values.Length; i++) row.Cells[i].Value = values[i];
            }
            Rows.Insert(rowIndex, row);
            // In multi-select mode this leaves the new row as the only selection.
            if (MultiSelect) ClearSelection();
            if (select) Rows[rowIndex].Selected = true;
            if (widthColumn != -1) AdjustColumnWidth(widthColumn);
            ScrollToSelectedRow(false);
            UpdateHeaderCheckBox();
        } catch {
        }
    }

    /// <summary>
    /// Selects the row that slid into the removed slot, or the new last row: removing index 4 of 5
    /// leaves Count 4, so row 3 is selected.
    /// </summary>
    public void RemoveRow(int rowIndex, int widthColumn = -1) {
        try {
            int index = Rows[rowIndex].Index;
            Rows.RemoveAt(index);
            if (Rows.Count != 0) {
                if (index != Rows.Count) Rows[index].Selected = true; else Rows[Rows.Count - 1].Selected = true;
                if (widthColumn != -1) AdjustColumnWidth(widthColumn);
                ScrollToSelectedRow(true);
            }
            UpdateHeaderCheckBox();
        } catch {
        }
    }

    /// <summary>
    /// Works on the first selected row; returns true only when the row moved and is still not at
    /// the top. No selection throws and is caught, returning false.
    /// </summary>
    public bool MoveSelectedRowUp() {
        bool canMoveFurther = false;
        try {
            int index = SelectedRows[0].Index;
            if (index > 0) {
                DataGridViewRow row = Rows[index];
                Rows.RemoveAt(index);
                index--;
                Rows.Insert(index, row);
                Rows[index].Selected = true;
                ScrollToSelectedRow(true);
                canMoveFurther = index > 0;
            }
        } catch {
        }
        return canMoveFurther;
    }

    /// <summary>
    /// Returns true only when the row moved and is still not the last one.
    /// </summary>
    public bool MoveSelectedRowDown() {
        bool canMoveFurther = false;
        try {
            int index = SelectedRows[0].Index;
            if (index != Rows.Count - 1 && index != -1) {
                DataGridViewRow row = Rows[index];
                Rows.RemoveAt(index);
                index++;
                Rows.Insert(index, row);
                Rows[index].Selected = true;
                ScrollToSelectedRow(false);
                canMoveFurther = index != Rows.Count - 1;
            }
        } catch {
        }
        return canMoveFurther;
    }

    /// <summary>
    /// Rows beyond displayRowCount bring in the vertical scroll bar, so 17 pixels are taken from
    /// the Tag width: Tag 200 with 6 rows and displayRowCount 5 gives 183.
    /// </summary>
    public void AdjustColumnWidth(int columnIndex) {
        try {
            int width = Convert.ToInt32(Columns[columnIndex].Tag);
            Columns[columnIndex].Width = Rows.Count > displayRowCount ? width - 17 : width;
        } catch {
        }
    }

    /// <summary>
    /// upward puts an out-of-view selection at the top of the window; otherwise at the bottom.
    /// Example: displayRowCount 5, first visible 0, selected 7: 7 - 0 &gt;= 5, so upward sets first
    /// to 7, downward to 7 - 5 + 1 = 3, showing rows 3 to 7.
    /// </summary>
    public void ScrollToSelectedRow(bool upward) {
        try {
            int selected = SelectedRows[0].Index;
            if (upward) {
                if (FirstDisplayedScrollingRowIndex > selected || selected - FirstDisplayedScrollingRowIndex >= displayRowCount) FirstDisplayedScrollingRowIndex = selected;
            } else if (selected - FirstDisplayedScrollingRowIndex >= displayRowCount || FirstDisplayedScrollingRowIndex > selected) {
                FirstDisplayedScrollingRowIndex = selected - displayRowCount >= 0 ? selected - displayRowCount + 1 : 0;
            }
        } catch {
        }
    }

    /// <summary>
    /// Enables the given controls only while the grid has rows.
    /// </summary>
    public void SetControlsEnabled(List<Control> pControl) {
        try {
            bool enabled = Rows.Count > 0;
            foreach (Control control in pControl) control.Enabled = enabled;
        } catch {
        }
    }

    /// <summary>
    /// Drag handling tracks one row index, so selection is forced to single full-row mode.
    /// </summary>
    public void EnableRowDrag() {
        try {
            AllowDrop = true;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MouseDown += new MouseEventHandler(DragRowGrid_MouseDown);
            MouseUp += new MouseEventHandler(DragRowGrid_MouseUp);
            MouseMove += new MouseEventHandler(DragRowGrid_MouseMove);
            DragDrop += new DragEventHandler(DragRowGrid_DragDrop);
            DragOver += new DragEventHandler(DragRowGrid_DragOver);
            RowPostPaint += new DataGridViewRowPostPaintEventHandler(DragRowGrid_RowPostPaint);
        } catch {
        }
    }

    /// <summary>
    /// Only the first CheckBoxColumn is updated; HasRows receives whether any rows exist, then
    /// method_2 is called, and the return ends the loop.
    /// </summary>
    public void UpdateHeaderCheckBox() {
        foreach (DataGridViewColumn column in Columns) {
            if (column is CheckBoxColumn) {
                ((CheckBoxColumn)column).GetHeaderCell().HasRows = Rows.Count > 0;
                ((CheckBoxColumn)column).UpdateHeaderCheck(null, null);
                return;
            }
        }
    }

    private void DragRowGrid_SortCompare(object sender, DataGridViewSortCompareEventArgs e) {
        try {
            if (numericSortColumns.Contains(e.Column.Index)) {
                double difference = Convert.ToDouble(e.CellValue1) - Convert.ToDouble(e.CellValue2);
                e.SortResult = difference > 0d ? 1 : difference < 0d ? -1 : 0;
            } else {
                e.SortResult = string.Compare(Convert.ToString(e.CellValue1), Convert.ToString(e.CellValue2));
            }
            e.Handled = true;
        } catch {
        }
    }

    /// <summary>
    /// Only presses on a data cell arm a drag. Example: DragSize 4x4 at (100, 50) gives the box
    /// (98, 48, 4, 4).
    /// </summary>
    private void DragRowGrid_MouseDown(object sender, MouseEventArgs e) {
        try {
            HitTestInfo hit = HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.Cell) {
                dragRowIndex = hit.RowIndex;
                if (dragRowIndex > -1) {
                    Size dragSize = SystemInformation.DragSize;
                    dragBoxFromMouseDown = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);
                } else {
                    dragBoxFromMouseDown = Rectangle.Empty;
                }
            }
        } catch {
        }
    }

    /// <summary>
    /// Clearing the box on release stops a later move from starting a drag.
    /// </summary>
    private void DragRowGrid_MouseUp(object sender, MouseEventArgs e) {
        dragBoxFromMouseDown = Rectangle.Empty;
    }

    private void DragRowGrid_MouseMove(object sender, MouseEventArgs e) {
        try {
            // A drag starts only with the left button held, a box armed, the pointer outside it
            // and a source row. DoDragDrop returns when the drop ends, and the drop line is then
            // cleared.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && dragBoxFromMouseDown != Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y) && dragRowIndex >= 0) {
                DataGridViewRow row = Rows[dragRowIndex];
                DoDragDrop(row, DragDropEffects.All);
                SetDropLineRow(-1);
            }
        } catch {
        }
    }

    /// <summary>
    /// Screen coordinates are converted to client ones. A column header hit, or y of exactly 1,
    /// means a drop above row 0. Any other non-cell position refuses the drop and clears the line.
    /// </summary>
    private void DragRowGrid_DragOver(object sender, DragEventArgs e) {
        try {
            ClearTopDropLine();
            Point clientPoint = PointToClient(new Point(e.X, e.Y));
            HitTestInfo hit = HitTest(clientPoint.X, clientPoint.Y);
            dropAtTop = hit.Type == DataGridViewHitTestType.ColumnHeader || clientPoint.Y == 1;
            if (hit.Type != DataGridViewHitTestType.Cell && !dropAtTop) {
                e.Effect = DragDropEffects.None;
                SetDropLineRow(-1);
            } else {
                e.Effect = DragDropEffects.Move;
                SetDropLineRow(hit.RowIndex);
            }
        } catch {
        }
    }

    /// <summary>
    /// The row is inserted just below the row under the pointer. Dropping on the source row or the
    /// one above it would leave the order unchanged, so nothing happens. A header drop has RowIndex
    /// -1 and inserts at 0. Example: dragging row 1 onto row 4 removes row 1, so the drop index
    /// becomes 3 and the row is inserted at 4, directly below the former row 4.
    /// </summary>
    private void DragRowGrid_DragDrop(object sender, DragEventArgs e) {
        try {
            ClearTopDropLine();
            Point clientPoint = PointToClient(new Point(e.X, e.Y));
            HitTestInfo hit = HitTest(clientPoint.X, clientPoint.Y);
            if (hit.RowIndex != dragRowIndex && hit.RowIndex != dragRowIndex - 1) {
                dropRowIndex = hit.RowIndex;
                DataGridViewRow row = Rows[dragRowIndex];
                Rows.RemoveAt(dragRowIndex);
                // Removing an earlier row shifts the later indexes down by one.
                if (dragRowIndex < dropRowIndex) dropRowIndex--;
                Rows.Insert(dropRowIndex + 1, row);
                Rows[dropRowIndex + 1].Selected = true;
                dragRowIndex = -1;
                ScrollToSelectedRow(false);
                // The DragEventArgs is passed on as the event's EventArgs.
                if (RowDragCompleted != null) RowDragCompleted(this, e);
            }
        } catch {
        }
    }

    /// <summary>
    /// Draws the drop line at the top of row 0 for a top drop, otherwise at the bottom of
    /// dropLineRowIndex: a 23-pixel row gives offset 20, so the default 3-pixel line fills the last
    /// pixels.
    /// </summary>
    private void DragRowGrid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) {
        try {
            Brush brush = new SolidBrush(dragLineColor);
            if (e.RowIndex == 0 && dropAtTop) {
                e.Graphics.FillRectangle(brush, e.RowBounds.X, e.RowBounds.Y, e.RowBounds.Width, dragLineHeight);
            } else if (e.RowIndex == dropLineRowIndex) {
                int offset = Rows[e.RowIndex].Height - 3;
                e.Graphics.FillRectangle(brush, e.RowBounds.X, e.RowBounds.Y + offset, e.RowBounds.Width, dragLineHeight);
            }
            brush.Dispose();
        } catch {
        }
    }

    /// <summary>
    /// Invalidates the old row to erase its line and the new row to draw one; does nothing when the
    /// row is unchanged.
    /// </summary>
    private void SetDropLineRow(int rowIndex) {
        try {
            if (dropLineRowIndex != rowIndex) {
                int previous = dropLineRowIndex;
                dropLineRowIndex = rowIndex;
                if (previous > -1) InvalidateRow(previous);
                if (rowIndex > -1) InvalidateRow(rowIndex);
            }
        } catch {
        }
    }

    /// <summary>
    /// Repaints row 0 only when a top line may be showing.
    /// </summary>
    private void ClearTopDropLine() {
        try {
            if (dropAtTop) {
                dropAtTop = false;
                InvalidateRow(0);
            }
        } catch {
        }
    }

    /// <summary>
    /// Table columns are added only for check box and text box grid columns, but the value handlers
    /// index the table by grid column index. The two line up only when every grid column is one of
    /// those kinds. The caller must also keep the grid's row count within VirtualTable's rows.
    /// </summary>
    public void BindVirtualMode() {
        try {
            if (ExternalVirtualMode) return;
            foreach (DataGridViewColumn column in Columns) {
                if (column is DataGridViewCheckBoxColumn) VirtualTable.Columns.Add("", typeof(bool));
                else if (column is DataGridViewTextBoxColumn) VirtualTable.Columns.Add(VirtualTable.Columns.Contains(column.HeaderText) ? "" : column.HeaderText, typeof(string));
            }
            CellValueNeeded += new DataGridViewCellValueEventHandler(DragRowGrid_CellValueNeeded);
            CellValuePushed += new DataGridViewCellValueEventHandler(DragRowGrid_CellValuePushed);
        } catch {
        }
    }

    /// <summary>
    /// A row or column missing from VirtualTable throws, and the error is discarded, so the cell
    /// shows no value.
    /// </summary>
    private void DragRowGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
        try {
            e.Value = VirtualTable.Rows[e.RowIndex][e.ColumnIndex];
        } catch {
        }
    }

    /// <summary>
    /// Unlike the read handler this has no catch, so a bad index or value type reaches the grid's
    /// edit commit.
    /// </summary>
    private void DragRowGrid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e) {
        VirtualTable.Rows[e.RowIndex][e.ColumnIndex] = e.Value;
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Fixes the base look: users cannot add, delete or resize rows, row headers are hidden, and
    /// selection is single full-row. Rows are 23 pixels high, matching the DisplayRowCount height
    /// formula.
    /// </summary>
    private void InitializeComponent() {
        DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
        ((ISupportInitialize)this).BeginInit();
        SuspendLayout();
        AllowUserToAddRows = false;
        AllowUserToDeleteRows = false;
        AllowUserToResizeRows = false;
        BackgroundColor = SystemColors.Window;
        BorderStyle = BorderStyle.Fixed3D;
        ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        headerStyle.BackColor = SystemColors.Control;
        headerStyle.Font = new Font("Tahoma", 9f);
        headerStyle.ForeColor = SystemColors.WindowText;
        headerStyle.SelectionBackColor = SystemColors.Highlight;
        headerStyle.SelectionForeColor = SystemColors.HighlightText;
        headerStyle.WrapMode = DataGridViewTriState.True;
        ColumnHeadersDefaultCellStyle = headerStyle;
        ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        GridColor = Color.Silver;
        MultiSelect = false;
        RowHeadersVisible = false;
        rowsStyle.SelectionBackColor = Color.FromArgb(222, 232, 252);
        rowsStyle.SelectionForeColor = Color.Black;
        RowsDefaultCellStyle = rowsStyle;
        RowTemplate.Height = 23;
        SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        ((ISupportInitialize)this).EndInit();
        ResumeLayout(false);
    }

    /// <summary>
    /// Merge entry for one header column; Position 1, 2 or 3 marks the first, inner or last column
    /// of the span from FirstColumn to LastColumn.
    /// </summary>
    private struct MergedCellInfo {
        public string Text;
        public int Position;
        public int FirstColumn;
        public int LastColumn;

        public MergedCellInfo(string text, int position, int firstColumn, int lastColumn) {
            Text = text;
            Position = position;
            FirstColumn = firstColumn;
            LastColumn = lastColumn;
        }
    }
}
