using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using AppHelper = BetCalculator;

namespace IntelligentPlanning.Tests
{
    public class CalculatorTests
    {
        [Fact]
        public void DesEncryptThenDecryptGivesTheText()
        {
            string secret = BetCalculator.EncryptDes("方案 12345", "abcdefgh");
            Assert.NotEqual("方案 12345", secret);
            Assert.Equal("方案 12345", BetCalculator.DecryptDes(secret, "abcdefgh"));
            Assert.Equal("方案 12345", BetCalculator.Decrypt(BetCalculator.Encrypt("方案 12345", "abcdefgh"), "abcdefgh"));
        }

        [Theory]
        [InlineData("20240101-001", "重庆时时彩", "CQSSC", "240101001")]
        [InlineData("20240101-1234", "腾讯分分彩", "TXFFC", "240101-1234")]
        [InlineData("20240101-005", "广东11选5", "GD11X5", "24010105")]
        [InlineData("1001", "V6哈希分分彩", "V6HASHFFC", "1001")]
        public void IssueNumbersConvertBothWays(string full, string name, string id, string shortForm)
        {
            Assert.Equal(shortForm, BetCalculator.FormatLotteryCode(full, name, id));
            Assert.Equal(full, BetCalculator.FormatTicketCode(shortForm, id));
        }

        [Fact]
        public void ControlStatesSurviveTheRegistry()
        {
            string key = "software\\GARVERIA\\CXGGJ\\DlgConfig\\CalculatorTests";
            Registry.CurrentUser.DeleteSubKeyTree(key, false);
            NumericUpDown times = new NumericUpDown { Name = "Nm_Times", Maximum = 100, Value = 7 };
            CheckBox sound = new CheckBox { Name = "Ckb_Sound", Checked = true };
            TextBox money = new TextBox { Name = "Txt_Money", Text = "100;200" };
            ComboBox lines = new ComboBox { Name = "Cbb_Lines", DropDownStyle = ComboBoxStyle.DropDownList };
            lines.Items.AddRange(new object[] { "A", "B", "C" });
            lines.SelectedIndex = 2;
            List<Control> controls = new List<Control> { times, sound, money, lines };
            BetCalculator.SaveControlStates(controls, key);
            // A shorter list saved later replaces the longer one, as the selection does.
            lines.Items.RemoveAt(2);
            lines.SelectedIndex = 1;
            AppHelper.SaveRegistryValues(controls, key);
            AppHelper.SaveExtraRegistryValues(controls, key);

            times.Value = 1;
            sound.Checked = false;
            money.Text = "";
            lines.Items.Clear();
            BetCalculator.RestoreControlStates(controls, key);
            AppHelper.LoadExtraRegistryValues(controls, key);

            Assert.Equal(7, times.Value);
            Assert.True(sound.Checked);
            Assert.Equal("100;200", money.Text);
            Assert.Equal(new object[] { "A", "B" }, lines.Items.Cast<object>());
            Assert.Equal("B", lines.Text);
            Registry.CurrentUser.DeleteSubKeyTree(key, false);
        }

        [Fact]
        public void GridBuildsItsColumnsAndMovesTheSelectedRow()
        {
            DragRowGrid grid = new DragRowGrid(new System.ComponentModel.Container());
            grid.BuildColumns(new List<int> { 1, 3, 1 }, new List<string> { "期号", "状态", "号码" }, new List<int> { 60, 80, 100 },
                new List<bool> { true, false, true }, new List<bool> { true, false, true }, null);
            Assert.Equal(new[] { "Column0", "Column1", "Column2" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            Assert.IsType<DataGridViewComboBoxColumn>(grid.Columns[1]);
            Assert.Equal("号码", grid.Columns[2].HeaderText);
            Assert.Equal(100, grid.Columns[2].Width);
            Assert.True(grid.Columns[0].ReadOnly);
            Assert.False(grid.Columns[1].Visible);

            foreach (string issue in new[] { "001", "002", "003" })
            {
                grid.AddRow(new object[] { issue, null, "12345" });
            }
            Assert.Equal(2, grid.SelectedRows[0].Index);
            Assert.True(grid.MoveSelectedRowUp());
            Assert.False(grid.MoveSelectedRowUp());
            Assert.Equal(new[] { "003", "001", "002" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
            Assert.True(grid.MoveSelectedRowDown());
            Assert.Equal("003", grid.Rows[1].Cells[0].Value);
        }
    }
}
