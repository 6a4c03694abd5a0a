/*
 * 外接计划 (WJJH): the codes come from a plan another program keeps, in a text file or at an http
 * address (WJPath). Each line is "期号 号码" or just "号码"; the numbers are those the editors take
 * ("1357", "01 03 05" or "1,3,5"), and "|" parts them per bet position. The first line whose 期号 is
 * after the latest draw is bet; without 期号 the last line is. No such line, or a plan that cannot
 * be read, bets nothing: the code list stays empty, and the window keeps it so (FilterCodeLists).
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class FNWJJH : FNBase
        {
            public string WJPath = "";

            private string ReadPlan()
            {
                if (WJPath.StartsWith("http://") || WJPath.StartsWith("https://"))
                {
                    using (WebClient client = new WebClient())
                    {
                        client.Encoding = Encoding.UTF8;
                        return client.DownloadString(WJPath);
                    }
                }
                return File.ReadAllText(WJPath, Encoding.UTF8);
            }

            public override Dictionary<string, BetsCode> CountNumber(BetsScheme betsScheme, List<OpenData> dataList, int index)
            {
                string value = null;
                try
                {
                    string expect = (index < dataList.Count) ? dataList[index].Expect : "";
                    foreach (string line in ReadPlan().Split('\n'))
                    {
                        string[] items = line.Trim().Split(new char[] { ' ', '\t' }, 2);
                        if (items[0] == "")
                        {
                            continue;
                        }
                        if (items.Length == 1)
                        {
                            value = items[0];
                        }
                        else if (string.CompareOrdinal(items[0], expect) > 0)
                        {
                            value = items[1];
                            break;
                        }
                    }
                }
                catch (IOException)
                {
                    value = null;
                }
                catch (WebException)
                {
                    value = null;
                }
                List<List<string>> numberList = new List<List<string>>();
                foreach (string part in (value ?? "").Split('|'))
                {
                    numberList.Add(SplitNumbers(part));
                }
                return GetCodeDic(numberList);
            }

            protected override string CheckValue()
            {
                return (WJPath.Trim() == "") ? "请输入外接计划的文件或网址！" : "";
            }
        }
    }
}
