/*
 * The content of an extra-app tab (one per MoreAppData in the account configuration): the app's
 * name as the title of the page.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class MoreAppLine : UserControl
    {
        private Label Lbl_Name;

        public MoreAppLine()
        {
            this.Lbl_Name = new Label();
            this.SuspendLayout();
            this.Lbl_Name.Dock = DockStyle.Fill;
            this.Lbl_Name.Font = new Font("微软雅黑", 12f, FontStyle.Bold);
            this.Lbl_Name.Name = "Lbl_Name";
            this.Lbl_Name.TextAlign = ContentAlignment.MiddleLeft;
            this.Controls.Add(this.Lbl_Name);
            this.Font = new Font("微软雅黑", 9f);
            this.Name = "MoreAppLine";
            this.Size = new Size(1000, 40);
            this.ResumeLayout(false);
        }

        public void LoadData(ConfigurationStatus.MoreAppData data)
        {
            this.Lbl_Name.Text = data.ViewName;
        }
    }
}
