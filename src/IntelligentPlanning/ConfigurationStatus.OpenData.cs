/*
 * One draw: its issue (Expect), time and drawn code, whole and split into its numbers.
 */
using System;
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class OpenData
        {
            public string Expect;
            public DateTime Time;
            public List<string> CodeList;
            public string Code;
        }
    }
}
