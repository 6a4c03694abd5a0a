/*
 * One play of a lottery group, read from the lottery data: its type (e.g. 前三), name (e.g. 直选复式),
 * the number of codes a bet takes and the 1-based draw positions it reads (IndexList; an any-position
 * 任 play has one -1 for each position the player chooses). Play is type and name together, the
 * form the calculator and the platforms test, and PlayChar is the separator between its numbers.
 * The RX methods turn a 任 bet into the position sets it covers.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class PlayBase
        {
            public string PlayType;
            public string PlayName;
            public int CodeCount;
            public List<int> IndexList = new List<int>();

            public string Play => PlayType + PlayName;

            public string PlayChar => BetCalculator.GetNumberSeparator(Play);

            /// <summary>
            /// The picks of a 任 复式 bet (one entry per position, "*" or empty where none) that
            /// have numbers.
            /// </summary>
            public List<string> GetRXFSCodeList(List<string> codeList)
            {
                return codeList.FindAll(t => t != "*" && t != "");
            }

            /// <summary>
            /// The picks of every choice of IndexList.Count positions that have picks.
            /// </summary>
            public List<List<string>> ConvertRXFSCodeList(List<string> codeList)
            {
                List<List<string>> result = new List<List<string>>();
                foreach (List<int> positions in ConvertRXFSWZList(codeList))
                {
                    List<string> codes = new List<string>();
                    foreach (int position in positions)
                    {
                        codes.Add(codeList[position - 1]);
                    }
                    result.Add(codes);
                }
                return result;
            }

            /// <summary>
            /// Every choice of IndexList.Count positions (1-based) among those with picks.
            /// </summary>
            public List<List<int>> ConvertRXFSWZList(List<string> codeList)
            {
                List<int> positions = new List<int>();
                for (int i = 0; i < codeList.Count; i++)
                {
                    if (codeList[i] != "*" && codeList[i] != "")
                    {
                        positions.Add(i + 1);
                    }
                }
                return Choose(positions, IndexList.Count);
            }

            /// <summary>
            /// Every choice of IndexList.Count positions among those the player chose (0-based, as
            /// SCPlan.RXWZ holds them), given 1-based.
            /// </summary>
            public List<List<int>> ConvertRXDSWZList(List<int> rxwz)
            {
                List<int> positions = new List<int>();
                foreach (int position in rxwz)
                {
                    positions.Add(position + 1);
                }
                positions.Sort();
                return Choose(positions, IndexList.Count);
            }

            private static List<List<int>> Choose(List<int> items, int count)
            {
                List<List<int>> result = new List<List<int>>();
                Choose(items, count, 0, new List<int>(), result);
                return result;
            }

            private static void Choose(List<int> items, int count, int start, List<int> current, List<List<int>> result)
            {
                if (current.Count == count)
                {
                    result.Add(new List<int>(current));
                    return;
                }
                for (int i = start; i < items.Count; i++)
                {
                    current.Add(items[i]);
                    Choose(items, count, i + 1, current, result);
                    current.RemoveAt(current.Count - 1);
                }
            }
        }
    }
}
