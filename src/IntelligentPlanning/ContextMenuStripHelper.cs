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
    public static partial class ContextMenuStripHelper { //@ContextMenuStripHelper
        public static System.Windows.Forms.ContextMenuStrip GetContextMenuStrip(System.Windows.Forms.RichTextBox p1) => throw null;
    }
}
