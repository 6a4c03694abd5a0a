/*
 * 定码轮换 (DMLH): the user keeps a list of fixed code groups and the scheme bets one group at a
 * time, moving to the next group after a miss (or, with IsZJChange, after a hit) and back to the
 * first after the last. The group in turn is the key's state in BetsScheme.ZuKeyDic.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class FNDMLH : FNBase
        {
            // 定码: one group of numbers an entry ("13579", or "01 03 05")
            public List<string> DMList = new List<string>();
            // true: 中后换码, false: 挂后换码
            public bool IsZJChange;

            protected override int GetDataCount()
            {
                return 0;
            }

            public override Dictionary<string, BetsCode> CountNumber(BetsScheme betsScheme, List<OpenData> dataList, int index)
            {
                int turn = betsScheme.ZuKeyDic.ContainsKey("0") ? (int)betsScheme.ZuKeyDic["0"] : 0;
                return GetCodeDic(new List<List<string>>() { SplitNumbers(DMList[turn % DMList.Count]) });
            }

            protected override object GetNextZuKeyState(object state, bool isWin)
            {
                int turn = (state is int) ? (int)state : 0;
                return (isWin == IsZJChange) ? ((turn + 1) % DMList.Count) : turn;
            }

            protected override string CheckValue()
            {
                return (DMList.Count == 0) ? "至少要输入一组定码！" : "";
            }
        }
    }
}
