using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.Tests
{
    /// <summary>
    /// Sharing and following through the window and the stand-in's account service: an upline
    /// (共享) and a downline (跟单) are the same window under another account, whose share ID and
    /// role the licence login would give and the test sets.
    /// </summary>
    public class ShareJobTests : IClassFixture<StandIn>, IDisposable
    {
        private readonly StandIn standIn;
        private readonly AppDomain domain;
        private readonly TestWindow w;

        public ShareJobTests(StandIn standIn)
        {
            this.standIn = standIn;
            w = TestWindow.Open(standIn, out domain);
        }

        public void Dispose()
        {
            TestWindow.Close(w, domain);
        }

        private static string Do(TestWindow b, string method)
        {
            TestWindow.Call(b.Window, method, null, EventArgs.Empty);
            return "";
        }

        /// <summary>
        /// The account "id", an upline or a downline, with the window's share options for it.
        /// </summary>
        private void Role(string id, bool upline)
        {
            w.Ui((b, a) =>
            {
                AppState.AccountData.ID = AppState.AccountData.SendUserID = a.Split('|')[0];
                AppState.AccountData.Configuration.IsSendUserID = a.EndsWith("True");
                TestWindow.Call(b.Window, "UpdateBetsShareOptions");
                TestWindow.Call(b.Window, "UpdateShareButtons");
                TestWindow.Get<RadioButton>(b.Window, "Rdb_ShareBets").Checked = true;
                return "";
            }, id + "|" + upline);
        }

        /// <summary>
        /// Logs in on gdyl (重庆时时彩) as test/123456, stops the draw engine and hands the window the
        /// stand-in's draws as the engine does, so the issue on sale stays while the upline shares
        /// and the downline follows it.
        /// </summary>
        private void Login()
        {
            w.Ui((b, a) =>
            {
                ComboBox lottery = TestWindow.Get<ComboBox>(b.Window, "Cbb_Lottery");
                lottery.SelectedItem = lottery.Items.Cast<object>().First(x => AppState.ConfigurationState.LotteryDic.Values.Any(l => l.Name == x.ToString() && l.Type == LotteryType.CQSSC));
                AppState.AccountData.Configuration.LotteryPlatformMapping[LotteryType.CQSSC.ToString()] = "1";
                ComboBox pt = TestWindow.Get<ComboBox>(b.Window, "Cbb_LoginPT");
                pt.SelectedItem = pt.Items.Cast<object>().First(x => x.ToString().ToLower().Contains("gdyl"));
                TestWindow.Get<TextBox>(b.Window, "Txt_ID").Text = "test";
                TestWindow.Get<TextBox>(b.Window, "Txt_PW").Text = "123456";
                return Do(b, "Ckb_Login_Click");
            });
            w.WaitFor((b, a) => AppState.PrizeService.PTLoginStatus ? "ok" : "");
            Newtonsoft.Json.Linq.JObject info = Newtonsoft.Json.Linq.JObject.Parse(new System.Net.WebClient().UploadString(standIn.Url + "/Bet/GameInfo", "lotteryGameId=1"));
            w.Ui((b, a) =>
            {
                AppState.BackgroundThreads.StopAll();
                List<string> codes = a.Split('\n').ToList();
                b.Window.Invoke(AppState.RefreshListCallback, codes, LotteryType.CQSSC, codes.Count);
                return "";
            }, string.Join("\n", info["OldIssues"].Select(d => d["GameSerialNumber"] + "\t" + d["GameWinningNumber"].ToString().Replace(",", ""))));
        }

        /// <summary>
        /// A 固定取码 scheme on 定位胆 with the multipliers given, ticked for betting.
        /// </summary>
        private void MakeScheme(string name, string plan)
        {
            w.Ui((b, a) =>
            {
                TestWindow.Get<ComboBox>(b.Window, "Cbb_FNCHType").Text = "固定取码";
                b.Answers.Enqueue(a.Split('|')[0]);
                Do(b, "Ckb_AddScheme_Click");
                Do(b, "Ckb_EditScheme_Click");
                Control editor = TestWindow.Get<Control>(b.Window, "FN_GDQM");
                ComboBox playType = TestWindow.Get<ComboBox>(editor, "Cbb_PlayType");
                playType.SelectedItem = playType.Items.Cast<object>().First(x => x.ToString() == "定位胆");
                TestWindow.Get<ComboBox>(editor, "Cbb_PlayName").SelectedIndex = 0;
                TestWindow.Get<TextBox>(editor, "Txt_BTPlan").Text = a.Split('|')[1];
                TestWindow.Get<RadioButton>(editor, "Rdb_BTPlan").Checked = true;
                Do(b, "Ckb_SaveScheme_Click");
                TestWindow.Call(b.Window, "Egv_SchemeList_CellValuePushed", null, new DataGridViewCellValueEventArgs(0, AppState.TJFNList.IndexOf(a.Split('|')[0])) { Value = true });
                return "";
            }, name + "|" + plan);
        }

        /// <summary>
        /// Starts (or stops) the automatic betting, virtual or real.
        /// </summary>
        private void Bets(bool virtualBets)
        {
            w.Ui((b, a) =>
            {
                TestWindow.Get<CheckBox>(b.Window, "Ckb_MNBets").Checked = a == "True";
                return Do(b, "Btn_Bets_Click");
            }, virtualBets.ToString());
        }

        /// <summary>
        /// Sets the share code to follow in the follow-bets dialog, as its 确定 keeps it.
        /// </summary>
        private void Follow(string code)
        {
            w.Ui((b, a) =>
            {
                FrmFollowBets form = new FrmFollowBets(TestWindow.Get<string>(b.Window, "ConfigPath"), "");
                TestWindow.Get<RadioButton>(form, "Rdb_Follow").Checked = true;
                TestWindow.Get<TextBox>(form, "Txt_ShareCode").Text = a;
                TestWindow.Call(form, "Ckb_Ok_Click", null, EventArgs.Empty);
                return form.DialogResult.ToString();
            }, code);
        }

        private string Hint(string part)
        {
            return w.WaitFor((b, a) => TestWindow.Get<Label>(b.Window, "Lbl_ShareBetsHint").Text.Contains(a) ? TestWindow.Get<Label>(b.Window, "Lbl_ShareBetsHint").Text : "", part);
        }

        [Fact]
        public void SharedBetsAreFollowedWithTheShareCode()
        {
            Login();
            Role("上级", true);
            MakeScheme("测试", "1,2,4");
            Bets(true);
            Hint("成功共享【1】条投注计划");
            Bets(true);
            // The downline bets the upline's plan for real, on the same issue, as it was shared.
            Role("下级", false);
            Follow(ShareBets.GetEncodeShareCode("上级"));
            Bets(false);
            Hint("成功跟随【1】条投注计划");
            Assert.Equal("True|测试|False|定位胆定位胆", w.Ui((b, a) =>
            {
                List<SCPlan> plans = TestWindow.Get<Dictionary<string, AutoBets>>(b.Window, "AutoBetsByName")["自动投注"].PlanList;
                SCPlan shared = plans[0], followed = plans.Last();
                return (followed.CurrentExpect == shared.CurrentExpect && followed.NumberList.SequenceEqual(shared.NumberList)) + "|" + followed.FNName + "|" + followed.IsMNBets + "|" + followed.Play;
            }));
        }

        [Fact]
        public void ShareCodeTheServiceDoesNotKnowIsReported()
        {
            Login();
            Role("下级", false);
            Follow(ShareBets.GetEncodeShareCode("无此人"));
            Bets(false);
            Hint("没有找到跟单的上级");
        }

        [Fact]
        public void SchemesUploadedAreDownloadedByTheAllowedDownline()
        {
            Role("上级", true);
            MakeScheme("测试", "1,2,4");
            // The upline lets "下级" follow (超级加密's list of downlines) and uploads its schemes.
            w.Ui((b, a) =>
            {
                FrmCJEncrypt form = new FrmCJEncrypt(TestWindow.Get<string>(b.Window, "ConfigPath"));
                TestWindow.Get<TextBox>(form, "Txt_AddCJEncryptUser").Text = "下级";
                TestWindow.Call(form, "Ckb_AddCJEncryptUser_Click", null, EventArgs.Empty);
                return Do(b, "SyncSharedSchemes");
            });
            Role("别人", false);
            w.Ui((b, a) =>
            {
                FrmFollowFN form = new FrmFollowFN(TestWindow.Get<string>(b.Window, "ConfigPath"));
                TestWindow.Get<TextBox>(form, "Txt_ShareCode").Text = a;
                TestWindow.Call(form, "Ckb_Ok_Click", null, EventArgs.Empty);
                return Do(b, "SyncSharedSchemes");
            }, ShareBets.GetEncodeShareCode("上级"));
            Role("下级", false);
            string downloaded = w.Ui((b, a) =>
            {
                Do(b, "SyncSharedSchemes");
                return AppState.AccountData.SchemeDic.Count + "|" + string.Join(",", AppState.AccountData.SchemeDic["测试"].FNBaseInfo.PlanList) + "|" + AppState.AccountData.SchemeDic["测试"].Selected;
            });
            Assert.Equal("15|1,2,4|False", downloaded);
            string messages = w.Ui((b, a) => string.Join("\n", b.Messages));
            Assert.Contains("成功上传", messages);
            Assert.Contains("您不在上级允许的清单中", messages);
            Assert.Contains("成功下载", messages);
        }
    }
}
