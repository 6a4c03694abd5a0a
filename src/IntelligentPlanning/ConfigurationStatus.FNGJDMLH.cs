/*
 * 高级定码轮换 (GJDMLH): numbered code groups (局), each saying which group comes after a hit and
 * which after a miss, as the combination rotation 组合方案轮投 does with schemes. The scheme starts
 * at group 1; the group ID in turn is the key's state in BetsScheme.ZuKeyDic.
 * GJDMLH is one group of that list.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class GJDMLH
        {
            public int ID;
            public string Code = "";
            public int YesAfter;
            public int NoAfter;

            public GJDMLH(int id)
            {
                ID = id;
                YesAfter = id;
                NoAfter = id;
            }

            public GJDMLH(GJDMLH other)
            {
                ID = other.ID;
                Code = other.Code;
                YesAfter = other.YesAfter;
                NoAfter = other.NoAfter;
            }
        }

        public partial class FNGJDMLH : FNBase
        {
            public List<GJDMLH> GJDMLHValueList = new List<GJDMLH>();

            protected override int GetDataCount()
            {
                return 0;
            }

            private GJDMLH GetGroup(object state)
            {
                int id = (state is int) ? (int)state : 1;
                return GJDMLHValueList.Find(t => t.ID == id) ?? GJDMLHValueList[0];
            }

            public override Dictionary<string, BetsCode> CountNumber(BetsScheme betsScheme, List<OpenData> dataList, int index)
            {
                GJDMLH group = GetGroup(betsScheme.ZuKeyDic.ContainsKey("0") ? betsScheme.ZuKeyDic["0"] : null);
                return GetCodeDic(new List<List<string>>() { SplitNumbers(group.Code) });
            }

            protected override object GetNextZuKeyState(object state, bool isWin)
            {
                GJDMLH group = GetGroup(state);
                return isWin ? group.YesAfter : group.NoAfter;
            }

            protected override string CheckValue()
            {
                if (GJDMLHValueList.Count == 0)
                {
                    return "至少要有一组定码！";
                }
                foreach (GJDMLH group in GJDMLHValueList)
                {
                    if (!GJDMLHValueList.Exists(t => t.ID == group.YesAfter) || !GJDMLHValueList.Exists(t => t.ID == group.NoAfter))
                    {
                        return string.Format("定码列表中第【{0}】局设置不正确！", group.ID);
                    }
                }
                return "";
            }
        }
    }
}
