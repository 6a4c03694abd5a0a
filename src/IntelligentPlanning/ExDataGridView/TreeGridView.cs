using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.ExDataGridView
{
    public partial class TreeGridNodeEventBase : EventArgs { //@TreeGridNodeEventBase
    }
    public partial class CollapsedEventArgs : TreeGridNodeEventBase { //@CollapsedEventArgs
    }
    public partial class CollapsingEventArgs : System.ComponentModel.CancelEventArgs { //@CollapsingEventArgs
    }
    public partial class ExpandedEventArgs : TreeGridNodeEventBase { //@ExpandedEventArgs
    }
    public partial class ExpandingEventArgs : System.ComponentModel.CancelEventArgs { //@ExpandingEventArgs
    }
    public partial class TreeGridView : DataGridView { //@TreeGridView
    }
}
