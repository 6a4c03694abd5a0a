using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

internal partial class DragRowGrid { //@DragRowGrid
    public void RefreshRows() => throw null;
    public void InitColumns(List<int> types, List<string> headers, List<int> widths, List<bool> p4, List<bool> p5, List<int> p6) => throw null;
    public void method_15() => throw null;
    public void method_0(List<int> types, List<string> headers, List<int> widths, List<bool> p4, List<bool> p5, List<int> p6) => throw null;
}
