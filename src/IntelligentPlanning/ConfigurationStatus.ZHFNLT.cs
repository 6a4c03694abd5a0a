/*
 * ZHFNLT is one group (局) of a 组合方案轮投 scheme: the member schemes bet together, how many of
 * them must hit (ZJ, as FNZHFNCH.ZHFNCHZJ), and the group that follows a hit or a miss.
 */
using System;
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class ZHFNLT
        {
            public int ID;
            public int YesAfter;
            public int NoAfter;
            public List<string> FNList = new List<string>();
            public string ZJ = "";

            /// <summary>
            /// The members as the group grid shows them, "," between names.
            /// </summary>
            public string FNName
            {
                get { return string.Join(",", FNList); }
                set { FNList = new List<string>(value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)); }
            }

            public ZHFNLT(int id)
            {
                ID = id;
                YesAfter = id;
                NoAfter = id;
            }

            public ZHFNLT(ZHFNLT other)
            {
                ID = other.ID;
                YesAfter = other.YesAfter;
                NoAfter = other.NoAfter;
                FNList = new List<string>(other.FNList);
                ZJ = other.ZJ;
            }
        }
    }
}
