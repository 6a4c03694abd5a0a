/*
 * 大小形态排除: the eight big/small patterns of a three-digit code (5-9 大, 0-4 小), as
 * BetCalculator.GetBigSmallSequence writes them.
 */
using System.Collections.Generic;
using System.Drawing;

namespace IntelligentPlanning.CustomControls
{
    public class Shrink12 : ShrinkBase
    {
        public Shrink12()
        {
            this.InitializePanel("Shrink12", "大小形态排除", new Size(275, 105), 4, 68, 6, new string[] { "大大大", "大大小", "大小大", "小大大", "小小小", "小小大", "小大小", "大小小" });
        }

        public List<string> GetSelectRange()
        {
            return this.GetSelectTexts(0, 8);
        }
    }
}
