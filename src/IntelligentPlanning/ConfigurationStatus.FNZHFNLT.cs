/*
 * 组合方案轮投 (ZHFNLT): numbered groups (局) of schemes bet in turn. The scheme starts at group 1;
 * after the group is settled the next group is its YesAfter on a hit and its NoAfter on a miss.
 * A group hits when the number of its members that hit is one of its ZJ (empty: all of them).
 * The group ID in turn is the state of key "0" in the combination's BetsScheme.ZuKeyDic. With no
 * groups yet (the default scheme) the group in turn is an empty one: nothing to bet.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class FNZHFNLT : FNBase
        {
            public List<ZHFNLT> ZHFNLTValueList = new List<ZHFNLT>();

            private ZHFNLT GetGroup(object state)
            {
                int id = (state is int) ? (int)state : 1;
                return ZHFNLTValueList.Find(t => t.ID == id) ?? (ZHFNLTValueList.Count > 0 ? ZHFNLTValueList[0] : new ZHFNLT(id));
            }

            private ZHFNLT GetGroup(BetsScheme betsScheme)
            {
                return GetGroup(((betsScheme != null) && betsScheme.ZuKeyDic.ContainsKey("0")) ? betsScheme.ZuKeyDic["0"] : null);
            }

            public override string ViewPlay
            {
                get { return string.Format("{0}组方案", ZHFNLTValueList.Count); }
            }

            public override List<string> GetZHFNNameList(BetsScheme betsScheme)
            {
                return new List<string>(GetGroup(betsScheme).FNList);
            }

            public override List<int> GetZHFNZJList(BetsScheme betsScheme)
            {
                ZHFNLT group = GetGroup(betsScheme);
                return ParseZJList(group.ZJ ?? "", group.FNList.Count);
            }

            protected override object GetNextZuKeyState(object state, bool isWin)
            {
                ZHFNLT group = GetGroup(state);
                return isWin ? group.YesAfter : group.NoAfter;
            }

            public override Dictionary<string, BetsCode> CountNumber(BetsScheme betsScheme, List<OpenData> dataList, int index)
            {
                return CountMemberNumber(GetZHFNNameList(betsScheme), betsScheme, dataList, index);
            }

            public override bool CheckCount(BetsScheme betsScheme, ref string error)
            {
                if (!CheckOwnValue(betsScheme, ref error))
                {
                    return false;
                }
                foreach (ZHFNLT group in ZHFNLTValueList)
                {
                    if (!CheckMember(group.FNList, betsScheme, ref error))
                    {
                        return false;
                    }
                }
                return true;
            }

            protected override string CheckValue()
            {
                return (ZHFNLTValueList.Count == 0) ? "至少要有一组方案！" : "";
            }
        }
    }
}
