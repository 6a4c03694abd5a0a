/*
 * The settings of one streak (两面追单) calculation: the scheme, the day it counts back from,
 * the highlight options, and whether it fills the tab's grid (RefreshControl) or its own ViewList.
 */
using System;
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class LSData
        {
            public List<LSDataView> ViewList = new List<LSDataView>();
            public bool RefreshControl = true;
            public bool IsBJ;
            public Scheme SchemeInfo;
            public int LSBJTypeIndex;
            public bool BJExpectSelect;
            public int BJExpectValue;
            public string LotteryName;
            public string LotteryID;
            public DateTime Date = DateTime.Now;
        }
    }
}
