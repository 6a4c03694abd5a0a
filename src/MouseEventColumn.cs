/*
 * Text column that raises its own CellMouseClick when one of its cells is clicked, so a handler
 * can be tied to this column alone.
 */
using System.Windows.Forms;

internal class MouseEventColumn : DataGridViewColumn
{
    private DataGridView owner;

    public event DataGridViewCellMouseEventHandler CellMouseClick;

    public MouseEventColumn() : base(new DataGridViewTextBoxCell())
    {
    }

    protected override void OnDataGridViewChanged()
    {
        base.OnDataGridViewChanged();
        if (owner != null)
        {
            owner.CellMouseClick -= Owner_CellMouseClick;
        }
        owner = DataGridView;
        if (owner != null)
        {
            owner.CellMouseClick += Owner_CellMouseClick;
        }
    }

    private void Owner_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        if (e.ColumnIndex == Index && e.RowIndex >= 0 && CellMouseClick != null)
        {
            CellMouseClick(sender, e);
        }
    }
}
