/*
 * One step of a rotating combination scheme (组合轮投): the scheme it bets, where it goes after a
 * hit (YesAfter) or a miss (NoAfter), the schemes it lists and the shown hit text.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class ZHFNLT
        {
            public int ID;
            public int YesAfter;
            public int NoAfter;
            public string FNName = "";
            public List<string> FNList = new List<string>();
            public string ZJ = "";

            public ZHFNLT(int id)
            {
                this.ID = id;
                this.YesAfter = 1;
                this.NoAfter = 1;
            }

            public ZHFNLT(ZHFNLT other)
            {
                this.ID = other.ID;
                this.YesAfter = other.YesAfter;
                this.NoAfter = other.NoAfter;
                this.FNName = other.FNName;
                this.FNList = new List<string>(other.FNList);
                this.ZJ = other.ZJ;
            }
        }
    }
}
