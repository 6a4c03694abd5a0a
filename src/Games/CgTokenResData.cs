using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

namespace Games
{
    public partial class CgTokenResData { //@CgTokenResData
        public CgTokenLogin login;
    }
    public partial class CgTokenLogin { //@CgTokenLogin
        public string token;
    }
}
