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
    public partial class FrmSendBets : Form { //@FrmSendBets
        public FrmSendBets(bool p1, string p2, IntelligentPlanning.ClientManageMode p3) => throw null;
    }
}
