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
    public class ShareJobTests : IClassFixture<ShareJobTests.SlowStandIn>, IDisposable
    {
        /// <summary>
        /// A stand-in drawing every 10 seconds: a drawn issue takes no bets, and the downline
        /// follows the upline's plan on the issue it was shared for.
        /// </summary>
        public class SlowStandIn : StandIn
        {
            public SlowStandIn() : base(10)
            {
            }
        }

        private readonly StandIn standIn;
        private readonly AppDomain domain;
        private readonly TestWindow w;

        public ShareJobTests(SlowStandIn standIn)
        {
            this.standIn = standIn;
            w = TestWindow.Open(standIn, out domain);
        }

        public void Dispose()
        {
            TestWindow.Close(w, domain);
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
        /// Logs in on gdyl (重庆时时彩) as test/123456 and stops the draw engine, so the issue on sale
        /// stays while the upline shares and the downline follows it until the test hands on draws.
        /// </summary>
        private void Login()
        {
            standIn.AtPeriodStart();
            w.Login();
            w.Ui((b, a) => { AppState.BackgroundThreads.StopAll(); return ""; });
            w.Draws(standIn.Url);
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
            w.MakeScheme("测试", "1,2,4");
            w.Bets(true);
            Hint("成功共享【1】条投注计划");
            w.Bets(true);
            // The downline bets the upline's plan for real, on the same issue, as it was shared.
            Role("下级", false);
            Follow(ShareBets.GetEncodeShareCode("上级"));
            w.Bets(false);
            Hint("成功跟随【1】条投注计划");
            Assert.Equal("True|测试|False|定位胆定位胆", w.Ui((b, a) =>
            {
                List<SCPlan> plans = TestWindow.Get<Dictionary<string, AutoBets>>(b.Window, "AutoBetsByName")["自动投注"].PlanList;
                SCPlan shared = plans[0], followed = plans.Last();
                return (followed.CurrentExpect == shared.CurrentExpect && followed.NumberList.SequenceEqual(shared.NumberList)) + "|" + followed.FNName + "|" + followed.IsMNBets + "|" + followed.Play;
            }));
            // The next draw settles the followed plan.
            standIn.AtPeriodStart();
            w.Draws(standIn.Url);
            w.WaitFor((b, a) => TestWindow.Get<Dictionary<string, AutoBets>>(b.Window, "AutoBetsByName")["自动投注"].PlanList.Last().State == "已开奖" ? "ok" : "");
        }

        [Fact]
        public void SharerInTheRankingIsFollowedByItsKey()
        {
            Login();
            Role("排行", true);
            w.Ui((b, a) =>
            {
                AppState.AccountData.Configuration.CanJoinFNPH = true;
                FrmSendBets form = new FrmSendBets(true, TestWindow.Get<string>(b.Window, "ConfigPath"), ClientManageMode.Default);
                TestWindow.Get<CheckBox>(form, "Ckb_JoinFNPH").Checked = true;
                TestWindow.Call(form, "Ckb_Ok_Click", null, EventArgs.Empty);
                return "";
            });
            w.MakeScheme("测试", "1");
            w.Bets(true);
            Hint("成功共享【1】条投注计划");
            w.Bets(true);
            // The ranking lists the sharer under its FNPH key, which the follow settings take.
            Role("下级", false);
            w.Ui((b, a) =>
            {
                FrmFollowBets form = new FrmFollowBets(TestWindow.Get<string>(b.Window, "ConfigPath"), string.Join("|", AppState.AccountData.AppName, AppState.AccountData.PTID, AppState.PrizeService.UserID, AppState.ConfigurationState.Lottery.ID));
                TestWindow.Call(form, "Ckb_Ok_Click", null, EventArgs.Empty);
                return "";
            });
            w.Bets(false);
            Hint("成功跟随【方案排行】【1】条投注计划");
        }

        [Fact]
        public void ShareCodeTheServiceDoesNotKnowIsReported()
        {
            Login();
            Role("下级", false);
            Follow(ShareBets.GetEncodeShareCode("无此人"));
            w.Bets(false);
            Hint("没有找到跟单的上级");
        }

        [Fact]
        public void SchemesUploadedAreDownloadedByTheAllowedDownline()
        {
            // The upline is logged in to its platform, whose account is then its ID: it shares
            // under its share ID still.
            Role("上级", true);
            w.Login();
            w.MakeScheme("测试", "1,2,4");
            w.Ui((b, a) =>
            {
                b.Answers.Enqueue("倍投A");
                b.Answers.Enqueue("3,1,2");
                TestWindow.Do(b, "Ckb_AddBTFN_Click");
                TestWindow.Do(b, "Ckb_AddTimes_Click");
                return TestWindow.Do(b, "Ckb_SaveTimes_Click");
            });
            // The upline lets "test" follow (超级加密's list of downlines, by platform account) and
            // uploads its schemes.
            w.Ui((b, a) =>
            {
                FrmCJEncrypt form = new FrmCJEncrypt(TestWindow.Get<string>(b.Window, "ConfigPath"));
                TestWindow.Get<TextBox>(form, "Txt_AddCJEncryptUser").Text = "test";
                TestWindow.Call(form, "Ckb_AddCJEncryptUser_Click", null, EventArgs.Empty);
                return TestWindow.Do(b, "SyncSharedSchemes");
            });
            Role("别人", false);
            w.Ui((b, a) =>
            {
                FrmFollowFN form = new FrmFollowFN(TestWindow.Get<string>(b.Window, "ConfigPath"));
                TestWindow.Get<TextBox>(form, "Txt_ShareCode").Text = a;
                TestWindow.Call(form, "Ckb_Ok_Click", null, EventArgs.Empty);
                return TestWindow.Do(b, "SyncSharedSchemes");
            }, ShareBets.GetEncodeShareCode("上级"));
            // The upline logs out; the downline is known by the account its platform login gives.
            w.Ui((b, a) => TestWindow.Do(b, "Ckb_Login_Click"));
            Role("下级", false);
            w.Login();
            string downloaded = w.Ui((b, a) =>
            {
                TestWindow.Do(b, "SyncSharedSchemes");
                return AppState.AccountData.SchemeDic.Count + "|" + string.Join(",", AppState.AccountData.SchemeDic["测试"].FNBaseInfo.PlanList) + "|" + AppState.AccountData.SchemeDic["测试"].Selected + "|" + AppState.BTFNDic["倍投A"].TimesSchemeList[0].Times;
            });
            Assert.Equal("15|1,2,4|False|3", downloaded);
            string messages = w.Ui((b, a) => string.Join("\n", b.Messages));
            Assert.Contains("成功上传", messages);
            Assert.Contains("您不在上级允许的清单中", messages);
            Assert.Contains("成功下载", messages);
        }
    }
}
