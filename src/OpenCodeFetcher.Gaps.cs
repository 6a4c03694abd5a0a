using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

internal partial class OpenCodeFetcher { //@OpenCodeFetcher
    public void Begin() => throw null;
    public PTBase ptbase_0;
}
