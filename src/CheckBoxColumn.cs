using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

internal partial class CheckBoxColumn : DataGridViewCheckBoxColumn { //@CheckBoxColumn
    public void method_2(CheckBoxCell p1, System.Windows.Forms.DataGridViewCellMouseEventArgs p2) => throw null;
    public void method_1(CheckBoxHeaderCell p1, System.Windows.Forms.DataGridViewCellMouseEventArgs p2) => throw null;
    public CheckBoxHeaderCell method_0() => throw null;
    public CheckBoxColumn(bool p1, System.Windows.Forms.CheckState p2, bool p3) => throw null;
}
