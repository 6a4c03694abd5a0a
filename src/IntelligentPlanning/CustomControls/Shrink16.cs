/*
 * 定位排除: one row of digits 0 to 9 for each of the hundreds, tens and units positions. A ticked
 * digit drops every code that holds it in that row's position (ShrinkSX.CheckDWExclude).
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class Shrink16 : ShrinkBase
    {
        public Shrink16()
        {
            List<string> texts = new List<string>();
            for (int i = 0; i < 30; i++)
            {
                texts.Add((i % 10).ToString());
            }
            this.InitializePanel("Shrink16", "定位排除", new Size(516, 105), 10, 40, 46, texts.ToArray());
            string[] names = new string[] { "百位", "十位", "个位" };
            for (int i = 0; i < 3; i++)
            {
                Label lbl = new Label();
                lbl.AutoSize = true;
                lbl.Location = new Point(6, 23 + i * 24);
                lbl.Name = "Lbl_Position" + (i + 1);
                lbl.Text = names[i];
                this.Grp_Main.Controls.Add(lbl);
            }
        }

        public List<int> GetSelectRange1()
        {
            return this.GetSelectNumbers(0, 10);
        }

        public List<int> GetSelectRange2()
        {
            return this.GetSelectNumbers(10, 10);
        }

        public List<int> GetSelectRange3()
        {
            return this.GetSelectNumbers(20, 10);
        }
    }
}
