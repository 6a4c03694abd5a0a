/*
 * 组合方案出号 (ZHFNCH): bets several schemes, named in ZHFNCHValueList, together as one. Each
 * member runs as its own scheme; the combination counts as a hit when the number of members that
 * hit is one of ZHFNCHZJ ("2", "1-3", "1,3"; empty means every member).
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class FNZHFNCH : FNBase
        {
            public string ZHFNCHZJ = "";
            public List<ConfigurationItem> ZHFNCHValueList = new List<ConfigurationItem>();

            public override string ViewPlay
            {
                get { return string.Join(",", GetZHFNNameList(null)); }
            }

            public override List<string> GetZHFNNameList(BetsScheme betsScheme)
            {
                return ZHFNCHValueList.ConvertAll(t => t.FNName);
            }

            public override List<int> GetZHFNZJList(BetsScheme betsScheme)
            {
                return ParseZJList(ZHFNCHZJ, ZHFNCHValueList.Count);
            }

            public override Dictionary<string, BetsCode> CountNumber(BetsScheme betsScheme, List<OpenData> dataList, int index)
            {
                return CountMemberNumber(GetZHFNNameList(betsScheme), betsScheme, dataList, index);
            }

            public override bool CheckCount(BetsScheme betsScheme, ref string error)
            {
                return CheckOwnValue(betsScheme, ref error) && CheckMember(GetZHFNNameList(betsScheme), betsScheme, ref error);
            }

            protected override string CheckValue()
            {
                return (ZHFNCHValueList.Count == 0) ? "至少要有一个方案！" : "";
            }
        }
    }
}
