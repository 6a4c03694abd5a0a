/*
 * 012路排除: the 27 remainder patterns 000 to 222 of a three-digit code (each digit mod 3), as
 * BetCalculator.GetRoad012Sequence writes them.
 */
using System.Collections.Generic;
using System.Drawing;

namespace IntelligentPlanning.CustomControls
{
    public class Shrink15 : ShrinkBase
    {
        public Shrink15()
        {
            List<string> texts = new List<string>();
            for (int i = 0; i < 27; i++)
            {
                texts.Add(string.Concat(i / 9, i / 3 % 3, i % 3));
            }
            this.InitializePanel("Shrink15", "012路排除", new Size(239, 177), 5, 46, 6, texts.ToArray());
        }

        public List<string> GetSelectRange()
        {
            return this.GetSelectTexts(0, 27);
        }
    }
}
