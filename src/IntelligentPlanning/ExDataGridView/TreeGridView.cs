/*
 * A DataGridView whose rows form a tree: AddNode puts a row under a parent node (or at the top
 * level), indented by its level, and a node with children shows "+" or "-" before its first cell.
 * Clicking that cell, Expand or Collapse shows or hides the node's descendants, raising the
 * cancellable NodeExpanding / NodeCollapsing before and NodeExpanded / NodeCollapsed after.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntelligentPlanning.ExDataGridView
{
    /// <summary>
    /// Ties a grid row to its place in the tree; Row.Tag points back to the node, which is how a
    /// clicked row finds it.
    /// </summary>
    public class TreeGridNode
    {
        public DataGridViewRow Row;

        public TreeGridNode Parent;

        public List<TreeGridNode> Nodes = new List<TreeGridNode>();

        /// <summary>
        /// New nodes start expanded, so a child added under a node shows as soon as the node itself
        /// shows.
        /// </summary>
        public bool IsExpanded = true;

        public int Level;

        /// <summary>
        /// Holds the plain text, without the +/- prefix that ShowNodeText writes into the cell.
        /// TrendView compares it with a date, so it must stay undecorated.
        /// </summary>
        public string Text;
    }

    public class TreeGridNodeEventBase : System.EventArgs
    {
        public TreeGridNode Node;

        public TreeGridNodeEventBase(TreeGridNode node)
        {
            this.Node = node;
        }
    }

    public class CollapsedEventArgs : TreeGridNodeEventBase
    {
        public CollapsedEventArgs(TreeGridNode node) : base(node)
        {
        }
    }

    public class ExpandedEventArgs : TreeGridNodeEventBase
    {
        public ExpandedEventArgs(TreeGridNode node) : base(node)
        {
        }
    }

    /// <summary>
    /// Setting Cancel in a NodeCollapsing handler stops the collapse, and NodeCollapsed is not
    /// raised; ExpandingEventArgs works the same way for expanding.
    /// </summary>
    public class CollapsingEventArgs : CancelEventArgs
    {
        public TreeGridNode Node;

        public CollapsingEventArgs(TreeGridNode node)
        {
            this.Node = node;
        }
    }

    public class ExpandingEventArgs : CancelEventArgs
    {
        public TreeGridNode Node;

        public ExpandingEventArgs(TreeGridNode node)
        {
            this.Node = node;
        }
    }

    public class TreeGridView : DataGridView
    {
        public List<TreeGridNode> Nodes = new List<TreeGridNode>();

        public event ExpandingEventHandler NodeExpanding;

        public event ExpandedEventHandler NodeExpanded;

        public event CollapsingEventHandler NodeCollapsing;

        public event CollapsedEventHandler NodeCollapsed;

        public TreeGridView()
        {
            // With no new-row placeholder, Rows.Count is the index just past the last node row,
            // where AddNode puts a new top-level row.
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.ReadOnly = true;
            this.RowHeadersVisible = false;
        }

        /// <summary>
        /// Adds the row after the parent's last descendant; values[0] is the node text.
        /// </summary>
        public TreeGridNode AddNode(TreeGridNode parent, params object[] values)
        {
            TreeGridNode node = new TreeGridNode();
            node.Parent = parent;
            node.Level = (parent == null) ? 0 : (parent.Level + 1);
            node.Text = values[0].ToString();
            // Example: a parent at row 0 with children at rows 1 and 2 gets its third child at row
            // 3, which is LastRow(parent).Index + 1. Later rows shift down, but each node keeps a
            // reference to its Row object, so the link stays valid.
            int index = (parent == null) ? this.Rows.Count : (this.LastRow(parent).Index + 1);
            this.Rows.Insert(index, values);
            node.Row = this.Rows[index];
            node.Row.Tag = node;
            // Indents the first cell 16 pixels per level: 0 for a top node, 16 for its children.
            node.Row.Cells[0].Style.Padding = new Padding(node.Level * 16, 0, 0, 0);
            node.Row.Visible = parent == null || (parent.IsExpanded && parent.Row.Visible);
            if (parent == null)
            {
                this.Nodes.Add(node);
            }
            else
            {
                parent.Nodes.Add(node);
                // Refreshes the parent's prefix, since its first child turns the cell from X into
                // - X, or + X if it is collapsed.
                this.ShowNodeText(parent);
            }
            return node;
        }

        private DataGridViewRow LastRow(TreeGridNode node)
        {
            // Follows the last child down to the deepest last descendant, whose row ends the
            // node's block.
            return (node.Nodes.Count == 0) ? node.Row : this.LastRow(node.Nodes[node.Nodes.Count - 1]);
        }

        private void ShowNodeText(TreeGridNode node)
        {
            node.Row.Cells[0].Value = ((node.Nodes.Count == 0) ? "" : (node.IsExpanded ? "- " : "+ ")) + node.Text;
        }

        /// <summary>
        /// Drops every row and top-level node without raising any expand or collapse event.
        /// </summary>
        public void ClearNodes()
        {
            this.Nodes.Clear();
            this.Rows.Clear();
        }

        public void Expand(TreeGridNode node)
        {
            ExpandingEventArgs e = new ExpandingEventArgs(node);
            this.NodeExpanding?.Invoke(this, e);
            if (!e.Cancel)
            {
                this.SetExpanded(node, true);
                this.NodeExpanded?.Invoke(this, new ExpandedEventArgs(node));
            }
        }

        public void Collapse(TreeGridNode node)
        {
            CollapsingEventArgs e = new CollapsingEventArgs(node);
            this.NodeCollapsing?.Invoke(this, e);
            if (!e.Cancel)
            {
                this.SetExpanded(node, false);
                this.NodeCollapsed?.Invoke(this, new CollapsedEventArgs(node));
            }
        }

        private void SetExpanded(TreeGridNode node, bool expanded)
        {
            node.IsExpanded = expanded;
            this.ShowNodeText(node);
            // The current cell is cleared before rows are hidden, so it is not left on a row that
            // is about to disappear.
            this.CurrentCell = null;
            this.ShowChildren(node);
        }

        /// <summary>
        /// A child shows when its parent shows and is expanded; its own children follow it.
        /// </summary>
        private void ShowChildren(TreeGridNode node)
        {
            foreach (TreeGridNode child in node.Nodes)
            {
                // A descendant keeps its own IsExpanded while an ancestor is collapsed. Expanding
                // the ancestor again restores the inner nodes as they were: a collapsed child
                // shows, but its children stay hidden.
                child.Row.Visible = node.IsExpanded && node.Row.Visible;
                this.ShowChildren(child);
            }
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // The base call runs first, so CellMouseClick handlers such as TrendView's see the
            // click before the node toggles.
            base.OnCellMouseClick(e);
            // Only the first cell of a data row counts, since a header click has RowIndex -1; a
            // leaf node is ignored below.
            TreeGridNode node = (e.RowIndex >= 0 && e.ColumnIndex == 0) ? (this.Rows[e.RowIndex].Tag as TreeGridNode) : null;
            if (node != null && node.Nodes.Count > 0)
            {
                if (node.IsExpanded)
                {
                    this.Collapse(node);
                }
                else
                {
                    this.Expand(node);
                }
            }
        }
    }
}
