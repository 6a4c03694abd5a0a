/*
 * Delegates for the tree grid's collapse, expand and node events; each one takes the sender and
 * the event-args type for that event.
 */
using System.Windows.Forms;

namespace IntelligentPlanning.ExDataGridView
{
    public delegate void CollapsedEventHandler(object sender, CollapsedEventArgs e);
    public delegate void CollapsingEventHandler(object sender, CollapsingEventArgs e);
    public delegate void ExpandedEventHandler(object sender, ExpandedEventArgs e);

    public delegate void ExpandingEventHandler(object sender, ExpandingEventArgs e);

    public delegate void TreeGridNodeEventHandler(object sender, TreeGridNodeEventBase e);
}
