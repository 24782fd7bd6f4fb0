/*
 * Checks the main window's start-up, settings, update check, sign-in, navigation tiles, status-bar
 * keys, pushed rights and net monitor against the shared ServerFixture. The fixture supplies the
 * main form, a working directory and a server account. Private handlers are invoked by reflection,
 * keys go through the main form's ProcessCmdKey, and modal dialogs are driven by a timer armed
 * before the handler that shows them. Several tests change global state on Fun, AuthorityManage or
 * the current directory and restore it in finally blocks, since every test here shares the one
 * fixture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExcelPlus.Net;
using ExcelPlus.UserControls;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace ExcelPlus.Tests
{
    /// <summary>
    /// Tests in one xUnit collection do not run in parallel with each other, which the shared Fun
    /// and Main state needs.
    /// </summary>
    [Collection("server")]
    public class MainWindowTests
    {
        readonly ServerFixture fixture;
        frm_Main Main { get { return fixture.Main; } }

        public MainWindowTests(ServerFixture fixture)
        {
            this.fixture = fixture;
        }

        static object Call(object o, string method, params object[] args)
        {
            // The lookup covers the runtime type plus inherited public and protected members, but
            // not private members declared on a base class.
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        void Key(Keys key)
        {
            // ProcessCmdKey returns true only when the key was handled, so the assert fails if the
            // main window ignores the shortcut.
            Assert.True((bool)Call(Main, "ProcessCmdKey", new Message(), key));
        }

        /// <summary>
        /// Drives the modal dialog of type T once it is open (the caller then opens it the way the program does).
        /// </summary>
        static void WhenShown<T>(Action<T> drive) where T : Form
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                timer.Dispose();
                drive(f);
            };
            timer.Start();
        }

        static void Click(Form f, string button)
        {
            // Runs the handler named after the button with a null sender, as a click would.
            Call(f, button + "_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void StartSetsTheMainWindowFilterAndSavedOrDefaultTheme()
        {
            Assert.Same(Main, Fun.FMain);
            Assert.NotNull(Fun.MsgFilter);
            Assert.True(File.Exists(Path.Combine(fixture.Dir, "client.ini")));
            int saved = Fun.ReadInt32("ztys");
            // A saved ztys of 0 means no saved theme, in which case the main colour is RoyalBlue;
            // otherwise it is the saved ARGB value.
            Assert.Equal(saved == 0 ? Color.RoyalBlue.ToArgb() : saved, Theme.C_主色调.ToArgb());
        }

        [Fact]
        public void AFirstStartCreatesClientIniAndSettingsSurviveARestart()
        {
            string dir = Path.Combine(fixture.Dir, "first");
            Directory.CreateDirectory(dir);
            // In an empty folder LoadSettings finds no client.ini and creates one, with srxbswz
            // starting at 0.
            Directory.SetCurrentDirectory(dir);
            try
            {
                Call(Main, "LoadSettings");
                Assert.True(File.Exists("client.ini"));
                Assert.Equal(0, Fun.ReadInt32("srxbswz"));
                Fun.WriteSettings("srxbswz", 1234);
                Fun.WriteSettings("dpmc", "一号店");
                Fun.WriteSettings("wjbb", Fun.TranslateToByte(new Dictionary<string, float> { { "a.zip", 1.5f } }));
                // Closing the connection before the second LoadSettings makes it read srxbswz,
                // dpmc and wjbb back, as after a restart, into InputHelperLocation, ShopName and
                // settingsFiles.
                Fun.conn.Close();
                Call(Main, "LoadSettings");
                Assert.Equal(1234, Fun.InputHelperLocation);
                Assert.Equal("一号店", Fun.ShopName);
                Assert.Equal(1.5f, Fun.settingsFiles["a.zip"]);
            }
            finally
            {
                // The original directory and settings are restored even when an assertion fails.
                Fun.conn.Close();
                Directory.SetCurrentDirectory(fixture.Dir);
                Call(Main, "LoadSettings");
            }
        }

        [Fact]
        public void TheUpdateCheckFindsNothingWithoutAServerAndInstallsNewerFilesFromAFolder()
        {
            Fun.WriteSettings("sjwz", "");
            // An empty sjwz leaves no place to look for updates, so the check finds nothing.
            Assert.False(Updater.CheckUpdate());

            string server = Path.Combine(fixture.Dir, "update") + "/";
            string temp = Path.Combine(Application.StartupPath, "temp");
            Directory.CreateDirectory(server);
            // Entries are name/version pairs separated by \r. pack.zip is newer than its recorded
            // 1.0, note.txt is not recorded, same.txt matches its recorded version, and ..\out.txt
            // points outside the folder.
            File.WriteAllText(server + "AutoUpdate.txt", "pack.zip/2.0\rnote.txt/1.0\rsame.txt/1.0\r..\\out.txt/1.0");
            File.WriteAllText(server + "note.txt", "说明");
            File.WriteAllText(server + "../out.txt", "outside");
            using (var zip = new ZipOutputStream(File.Create(server + "pack.zip")))
            {
                zip.PutNextEntry(new ZipEntry("sub/a.txt"));
                zip.Write(new byte[] { 65, 66 }, 0, 2);
                // This entry's path climbs out of the extraction folder.
                zip.PutNextEntry(new ZipEntry("../zipped.txt"));
            }
            Dictionary<string, float> before = Fun.settingsFiles;
            Fun.settingsFiles = new Dictionary<string, float> { { "pack.zip", 1.0f }, { "same.txt", 1.0f } };
            Fun.WriteSettings("sjwz", server);
            try
            {
                Assert.True(Updater.CheckUpdate());
                // same.txt is left out because its version matches the recorded one.
                Assert.Equal(new[] { "..\\out.txt", "note.txt", "pack.zip" }, Updater.needFiles.Keys.OrderBy(k => k));
                // Two files land in temp: the zip's contents and note.txt. Neither the ..\out.txt
                // entry nor the ../zipped.txt zip entry is written beside the program.
                Assert.Equal(2, Updater.BeginUpdate());
                Assert.False(File.Exists(Path.Combine(Application.StartupPath, "out.txt")));
                Assert.False(File.Exists(Path.Combine(Application.StartupPath, "zipped.txt")));
                Assert.Equal("AB", File.ReadAllText(Path.Combine(temp, "sub", "a.txt")));
                Assert.Equal("说明", File.ReadAllText(Path.Combine(temp, "note.txt")));
                Assert.False(File.Exists(Path.Combine(temp, "pack.zip")));
                // The zip is extracted rather than kept, and its new version 2.0 is recorded.
                Assert.Equal(2.0f, Fun.settingsFiles["pack.zip"]);
                Assert.True(Updater.CheckUpdate());
                // Only ..\out.txt is still wanted, because the other files are now recorded at
                // their listed versions.
                Assert.Equal(new[] { "..\\out.txt" }, Updater.needFiles.Keys);
            }
            finally
            {
                Fun.WriteSettings("sjwz", "");
                Fun.settingsFiles = before;
                Fun.WriteSettings("wjbb", Fun.TranslateToByte(before));
                if (Directory.Exists(temp)) Directory.Delete(temp, true);
            }
        }

        [Fact]
        public void SignInRefusesAWrongPasswordKeepsTheAccountAndShowsTheOperator()
        {
            string refused = null;
            bool stayed = false;
            // The timer acts inside the modal login that frmMain_Load shows: first a wrong
            // password, then the right one.
            WhenShown<frm_clientLogin>(login =>
            {
                login.fields[0].Text = ServerFixture.Company;
                login.fields[1].Text = ServerFixture.User;
                login.fields[2].Text = "wrong";
                Click(login, "btn_ok");
                refused = login.lbl_msg.Text;
                stayed = login.Visible;
                login.fields[2].Text = ServerFixture.Password;
                Click(login, "btn_ok");
            });
            Call(Main, "frmMain_Load", null, EventArgs.Empty);
            Assert.Equal("登录失败：公司帐号、帐号或密码错误", refused);
            Assert.True(stayed);
            Assert.StartsWith("登录时间：", Field<Label>(Main, "lbl_date").Text);
            int index;
            // A successful login loads the rights, so the 远程关机 right is found.
            Assert.True(AuthorityManage.GetOPAuthorityIndex("远程关机", out index));
            Assert.Equal(ServerFixture.User, Fun.ReadString("grzh"));

            Call(Main, "frmMain_Shown", null, EventArgs.Empty);
            Assert.Equal("操作员：" + ServerFixture.User, Main.lbl_login.Text);
            Fun.ReadClientAccount();
            using (var again = new frm_clientLogin())
            {
                // A new login dialog is filled from the saved account with company and user, but
                // the password field is left empty.
                Assert.Equal(new[] { ServerFixture.Company, ServerFixture.User, "" }, again.fields.Take(3).Select(f => f.Text));
                Assert.Equal(DialogResult.Cancel, ((Button)again.CancelButton).DialogResult);
            }
        }

        [Fact]
        public void TheLoginDialogAppliesForAnAccountAndChangesItsPassword()
        {
            using (var login = new frm_clientLogin())
            {
                login.fields[0].Text = "shop2";
                login.fields[1].Text = "clerk";
                login.fields[2].Text = "111";
                Click(login, "btn_apply");
                Assert.Equal("帐号已申请，请登录", login.lbl_msg.Text);
                // A second application for the same account fails.
                Click(login, "btn_apply");
                Assert.StartsWith("申请失败", login.lbl_msg.Text);

                // fields[3] holds the new password; after a change it moves into fields[2], and a
                // second change with nothing new asks for a new password.
                login.fields[3].Text = "222";
                Click(login, "btn_change");
                Assert.Equal("密码已修改", login.lbl_msg.Text);
                Assert.Equal("222", login.fields[2].Text);
                Click(login, "btn_change");
                Assert.Equal("请输入新密码", login.lbl_msg.Text);
                // The old password 111 is no longer accepted.
                login.fields[2].Text = "111";
                login.fields[3].Text = "333";
                Click(login, "btn_change");
                Assert.Equal("登录失败：公司帐号、帐号或密码错误", login.lbl_msg.Text);
            }
            int gsid, grid;
            byte[] authority = null;
            Assert.Equal(1, CMClient.TcpClient.Login("shop2", "clerk", "222", out gsid, out grid, ref authority));
            // Both accounts still log in, so the changes to shop2 did not affect the fixture's
            // account.
            Assert.Equal(1, CMClient.TcpClient.Login(ServerFixture.Company, ServerFixture.User, ServerFixture.Password, out gsid, out grid, ref authority));
        }

        [Fact]
        public void EachNavigationTileOpensItsHubOnlyOnce()
        {
            FormEnum[] hubs = { FormEnum.nav采购, FormEnum.nav销售, FormEnum.nav库存, FormEnum.nav财务, FormEnum.nav报表, FormEnum.nav总账, FormEnum.nav资料, FormEnum.nav设置 };
            ButtonPanel panel = Field<ButtonPanel>(Main, "buttonPanel1");
            for (int i = 0; i < hubs.Length; i++)
            {
                // Clicking the same tile twice must still leave exactly one hub window of that
                // kind.
                panel.DrawButton((NavButton)panel.Controls[i]);
                panel.DrawButton((NavButton)panel.Controls[i]);
                Assert.Single(Main.MdiChildren.OfType<BaseForm>(), f => f.EnumForm == hubs[i]);
            }
        }

        [Fact]
        public void SkinLockInputHelperHelpAndOnlineStateFromTheStatusBar()
        {
            // F8 opens the skin dialog, and choosing the teal button both applies the colour and
            // saves it as ztys.
            WhenShown<frm_Skin>(skin => skin.Controls.OfType<Button>().First(b => b.BackColor == Color.Teal).PerformClick());
            Key(Keys.F8);
            Assert.Equal(Color.Teal.ToArgb(), Theme.C_主色调.ToArgb());
            Assert.Equal(Color.Teal.ToArgb(), Fun.ReadInt32("ztys"));

            // Sets the password the lock dialog is expected to check against.
            frm_clientLogin.Password = ServerFixture.Password;
            string wrong = null;
            bool closed = true;
            // A wrong password shows 密码错误, Close leaves the lock form visible, and the right
            // password then unlocks it.
            WhenShown<frm_lock>(lockForm =>
            {
                lockForm.fields[0].Text = "wrong";
                Click(lockForm, "btn_ok");
                wrong = lockForm.lbl_msg.Text;
                lockForm.Close();
                closed = !lockForm.Visible;
                lockForm.fields[0].Text = ServerFixture.Password;
                Click(lockForm, "btn_ok");
            });
            Key(Keys.F4);
            Assert.Equal("密码错误", wrong);
            Assert.False(closed);

            Key(Keys.F9);
            frm_InputHelper helper = Main.Frm输入小帮手;
            // A second F9 reuses the open helper instead of creating a new one.
            Key(Keys.F9);
            Assert.Same(helper, Main.Frm输入小帮手);
            Assert.True(helper.Visible);
            helper.Close();
            Key(Keys.F1);   // mono hands no document to a viewer: the help file ships beside the program
            // The file begins with ITSF, the signature of a compiled help file.
            Assert.StartsWith("ITSF", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help.chm")));

            Main.SetOnline(true);
            Assert.Equal("已连接服务器", frm_Main.label_Common.Text);
            Main.SetOnline(false);
            Assert.Equal("未连接服务器", frm_Main.label_Common.Text);
        }

        [Fact]
        public void RightsPushedByTheServerReachOpenWindows()
        {
            Main.G_采购();
            frm_picPurchase hub = Main.MdiChildren.OfType<frm_picPurchase>().Single();
            Authority[] all = AuthorityManage.Authorities;
            byte[] push = new byte[] { 0, 0, 1, 0, 0, 0, 3, 0, 0, 0 }; // (code 1, Read|Write), after 2 bytes of other data
            try
            {
                // Offset 2 and length 8 skip the two leading bytes. DoEvents then lets any work
                // the handler queued on the UI thread run before the checks.
                Call(Main, "TcpClient_MessageReceived", null, push, 2, 8);
                Application.DoEvents();
                // Only code 1 is granted now, so btn_cgdhd is enabled and btn_cgrkd is disabled.
                Assert.True(Field<Control>(hub, "btn_cgdhd").Enabled);
                Assert.False(Field<Control>(hub, "btn_cgrkd").Enabled);
            }
            finally
            {
                // Restoring the saved rights and reapplying them enables btn_cgrkd again, which
                // the assert after the finally checks.
                AuthorityManage.Authorities = all;
                hub.SetAuthority();
            }
            Assert.True(Field<Control>(hub, "btn_cgrkd").Enabled);
        }

        [Fact]
        public void TheNetMonitorListsReportedMessagesWhileOpen()
        {
            Fun.Message("正在登录");
            Call(Main, "lbl_net_Click", null, EventArgs.Empty);
            frmNetMonitor monitor = Main.FNetMonitor;
            Fun.Message("登录成功");
            // The message reported before the monitor opened is listed too, just before the newer
            // one.
            string[] shown = monitor.list.Items.Cast<string>().ToArray();
            Assert.EndsWith("正在登录", shown[shown.Length - 2]);
            Assert.EndsWith("登录成功", shown[shown.Length - 1]);
            monitor.Close();
            Fun.Message("已关闭");
            // Once the monitor is closed, later messages are no longer added to its list.
            Assert.Equal(shown.Length, monitor.list.Items.Count);
        }
    }
}
