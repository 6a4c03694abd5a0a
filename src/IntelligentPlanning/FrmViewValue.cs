/*
 * Shows the numbers of one plan (the plan list's number column) in a read-only box, titled with
 * the plan's play.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public class FrmViewValue : ExForm
    {
        private TextBox Txt_Value;

        public FrmViewValue(string value, string playInfo)
        {
            this.SuspendLayout();
            this.ClientSize = new Size(420, 300);
            this.Txt_Value = new TextBox();
            this.Txt_Value.Dock = DockStyle.Fill;
            this.Txt_Value.Multiline = true;
            this.Txt_Value.Name = "Txt_Value";
            this.Txt_Value.ReadOnly = true;
            this.Txt_Value.ScrollBars = ScrollBars.Vertical;
            this.Txt_Value.Text = value;
            this.Controls.Add(this.Txt_Value);
            this.Text = playInfo;
            this.AddBottom(delegate { this.DialogResult = DialogResult.OK; }, DialogResult.None);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
