using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
    public partial class FrmBatchEdit : Form { //@FrmBatchEdit
        public FrmBatchEdit(ConfigurationStatus.Scheme p1) => throw null;
    }
}
