/*
 * The range of stored draws a simulation (模拟验证) replays. CurrentIndex is the index in
 * AppState.OpenDataList of the draw being simulated, -1 before the first step; CountNextExpect moves
 * to the next newer draw, whose issue then stands in CurrentExpect.
 */

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class MNYZ
        {
            public int CurrentIndex = -1;
            public int Count;
            public string CurrentExpect;
            public string EndExpect;

            public MNYZ(string beginExpect, string endExpect, int count)
            {
                this.CurrentExpect = beginExpect;
                this.EndExpect = endExpect;
                this.Count = count;
                this.CurrentIndex = AppState.ExpectIndexMap.ContainsKey(beginExpect) ? AppState.ExpectIndexMap[beginExpect] : -1;
            }

            /// <summary>
            /// The draws are stored newest first, so the next draw is one index lower. The step stops
            /// at the newest draw.
            /// </summary>
            public void CountNextExpect()
            {
                if (this.CurrentIndex > 0)
                {
                    this.CurrentIndex--;
                    this.CurrentExpect = AppState.OpenDataList[this.CurrentIndex].Expect;
                }
            }
        }
    }
}
