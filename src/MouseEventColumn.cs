using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

internal partial class MouseEventColumn : DataGridViewColumn { //@MouseEventColumn
    public event System.Windows.Forms.DataGridViewCellMouseEventHandler CellMouseClick;
}
