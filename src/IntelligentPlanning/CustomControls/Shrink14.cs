/*
 * 质合形态排除: the eight prime/composite patterns of a three-digit code, as
 * BetCalculator.GetPrimeCompositeSequence writes them.
 */
using System.Collections.Generic;
using System.Drawing;

namespace IntelligentPlanning.CustomControls
{
    public class Shrink14 : ShrinkBase
    {
        public Shrink14()
        {
            this.InitializePanel("Shrink14", "质合形态排除", new Size(275, 105), 4, 68, 6, new string[] { "质质质", "质质合", "质合质", "合质质", "合合合", "合合质", "合质合", "质合合" });
        }

        public List<string> GetSelectRange()
        {
            return this.GetSelectTexts(0, 8);
        }
    }
}
