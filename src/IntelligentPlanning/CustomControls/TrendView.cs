using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.CustomControls
{
    public partial class TrendView : UserControl { //@TrendView
        public void SaveControlInfoByReg() => throw null;
        public void Tgv_TrendList_CellMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e) => throw null;
    }
}
