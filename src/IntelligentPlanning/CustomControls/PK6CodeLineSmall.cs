/*
 * The latest draw of a PK6 lottery in the window header: six numbers, a "+" and the special
 * number, each ball in its wave colour (红波, 蓝波 or 绿波).
 */
using System.Collections.Generic;
using System.Drawing;

namespace IntelligentPlanning.CustomControls
{
    public class PK6CodeLineSmall : CodeLineSmall
    {
        private static readonly List<int> RedList = new List<int> { 1, 2, 7, 8, 12, 13, 18, 19, 23, 24, 29, 30, 34, 35, 40, 45, 46 };

        private static readonly List<int> BlueList = new List<int> { 3, 4, 9, 10, 14, 15, 20, 25, 26, 31, 36, 37, 41, 42, 47, 48 };

        public PK6CodeLineSmall()
        {
            this.Name = "PK6CodeLineSmall";
        }

        /// <summary>
        /// The separator before the special number has no code and no ball.
        /// </summary>
        public override void LoadOpenData(List<string> codes)
        {
            List<string> list = new List<string>(codes);
            if (list.Count == 7)
            {
                list.Insert(6, "+");
            }
            base.LoadOpenData(list);
        }

        protected override Color GetCodeColor(int code)
        {
            if (code == 0)
            {
                return Color.Empty;
            }
            return PK6CodeLineSmall.RedList.Contains(code) ? Color.Red : (PK6CodeLineSmall.BlueList.Contains(code) ? Color.RoyalBlue : Color.Green);
        }
    }
}
