/*
 * 跨度排除: the spans 0 to 9 (largest digit minus smallest) whose codes are dropped.
 */
using System.Collections.Generic;
using System.Drawing;

namespace IntelligentPlanning.CustomControls
{
    public class Shrink7 : ShrinkBase
    {
        public Shrink7()
        {
            this.InitializePanel("Shrink7", "跨度排除", new Size(275, 76), 5, 43, 6, new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" });
        }

        public List<int> GetSelectRange()
        {
            return this.GetSelectNumbers(0, 10);
        }
    }
}
