/*
 * 胆码: the digits 0 to 9, of which a code must hold at least one (ShrinkSX.CheckDM).
 */
using System.Collections.Generic;
using System.Drawing;

namespace IntelligentPlanning.CustomControls
{
    public class Shrink1 : ShrinkBase
    {
        public Shrink1()
        {
            this.InitializePanel("Shrink1", "胆码", new Size(239, 105), 5, 43, 6, new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" });
        }

        public List<int> GetSelectRange()
        {
            return this.GetSelectNumbers(0, 10);
        }
    }
}
