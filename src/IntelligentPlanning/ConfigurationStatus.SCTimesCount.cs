/*
 * The multipliers a scheme bets with, built by BuildTimesScheme: the unit, the list of
 * multiples under key "0" (the scheme's own list, or the steps of a 高级倍投 plan in FN mode) and
 * whether a hit or a miss moves on a step (FBList). GetBetsTimesList is TimesList itself, the value a
 * plan keeps as TimesDic.
 */
using System.Collections.Generic;
using System.Linq;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class SCTimesCount
        {
            public List<TimesScheme> TimesSchemeList = new List<TimesScheme>();
            public Dictionary<string, List<double>> TimesList = new Dictionary<string, List<double>>();
            public Dictionary<string, FBType> FBList = new Dictionary<string, FBType>();
            public int Cycle;
            public SCUnitType Unit;
            public int UnitIndex;
            public SCTimesType BTType;
            public string FNName = "";

            public List<double> GetFNTimesList
            {
                get { return this.TimesSchemeList.Select(t => (double)t.Times).ToList(); }
            }

            public Dictionary<string, List<double>> GetBetsTimesList
            {
                get { return this.TimesList; }
            }

            /// <summary>
            /// The step after a settled draw. In FN mode the step's own jump decides: YesAfter on a
            /// hit, NoAfter on a miss, or with 盈利跳转/亏损跳转 the first listed round while the run
            /// of the progression is in profit and the last one while it is at a loss. Otherwise
            /// FBList decides: 不中翻倍 (BZFB) moves on after a miss and starts again after a hit,
            /// 中翻倍 (ZFB) the other way round; past the last step it starts again.
            /// </summary>
            internal int NextStep(int step, bool isWin, double runGain)
            {
                if (this.BTType == SCTimesType.FN && this.TimesSchemeList.Count > 0)
                {
                    TimesScheme scheme = this.TimesSchemeList[step % this.TimesSchemeList.Count];
                    List<int> jumpList = isWin ? (scheme.IsYLTZ ? scheme.GetYLAfterList : null) : (scheme.IsKSTZ ? scheme.GetKSAfterList : null);
                    int id = isWin ? scheme.YesAfter : scheme.NoAfter;
                    if (jumpList != null && jumpList.Count > 0)
                    {
                        id = (runGain >= 0.0) ? jumpList[0] : jumpList[jumpList.Count - 1];
                    }
                    int index = this.TimesSchemeList.FindIndex(t => t.ID == id);
                    return (index < 0) ? 0 : index;
                }
                int count = this.TimesList.ContainsKey("0") ? this.TimesList["0"].Count : 0;
                FBType fbType = this.FBList.ContainsKey("0") ? this.FBList["0"] : FBType.BZFB;
                bool next = (fbType == FBType.BZFB) ? !isWin : isWin;
                return (next && step + 1 < count) ? step + 1 : 0;
            }

            /// <summary>
            /// True when the step is the last of the list, where a miss means the scheme fell
            /// through its whole progression (不倒).
            /// </summary>
            internal bool IsLastStep(int step)
            {
                int count = (this.BTType == SCTimesType.FN) ? this.TimesSchemeList.Count : (this.TimesList.ContainsKey("0") ? this.TimesList["0"].Count : 0);
                return count > 0 && step >= count - 1;
            }
        }
    }
}
