/*
 * Drives each dialog of the settings hub against the shared server fixture, reaching private
 * controls and fields by reflection and raising their Click handlers directly. Modal polls with a
 * WinForms timer, so a test can act on a dialog while the call that showed it is still blocked; a
 * Modal nested inside another drives a dialog opened from within a dialog. Tests seed partners and
 * records through Stt.cmd, then check the outcome through ledger grids, a fresh ReadSettings or
 * SQL counts. Tests in the "server" collection share one fixture and so one database, which is why
 * each test adds its own partners instead of relying on fixed ids.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Stt = DrameLio.Stt;

namespace ExcelPlus.Tests
{
    /// <summary>
    /// The 设置 hub as the navigation opens it: each tile clicked, its dialog driven while it is shown modally.
    /// </summary>
    [Collection("server")]
    public class SettingsTests
    {
        /// <summary>
        /// One instance per collection, injected by xUnit, so data written by one test is still
        /// there for the next.
        /// </summary>
        readonly ServerFixture fixture;

        public SettingsTests(ServerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Walks up from the runtime type because GetField does not return private fields declared
        /// on a base class; the first match wins, and MissingFieldException is thrown if no class
        /// in the chain has the field.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        static void Click(object owner, string button)
        {
            // Calling the protected OnClick raises Click even though the hub's main window is
            // never shown.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Control>(owner, button), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Runs open(), which shows a dialog of type T modally, and act on that dialog once it is up. Returns whether act
        /// closed it (a dialog left open is closed here so that the test goes on).
        /// </summary>
        static bool Modal<T>(Action open, Action<T> act) where T : Form
        {
            // Stays true when act set a DialogResult, since the dialog then closes by itself after
            // the tick returns; it also stays true if no dialog ever appeared.
            bool closed = true;
            // A Forms timer ticks on the UI thread through the message loop that ShowDialog runs,
            // so Tick fires while open() is still blocked.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The Modal and Visible checks skip forms that are not yet shown; returning
                // without stopping keeps polling every 50 ms.
                T f = Application.OpenForms.OfType<T>().LastOrDefault(x => x.Modal && x.Visible);
                if (f == null) return;
                // Stopped before act, so a nested Modal run inside act cannot re-enter this
                // handler through its own dialog's loop.
                timer.Stop();
                act(f);
                // DialogResult None means act left the dialog open; closing it lets open() return
                // and reports false.
                if (f.DialogResult == DialogResult.None)
                {
                    closed = false;
                    f.Close();
                }
            };
            timer.Start();
            open();
            // Also stops the timer in the case where open() returned without showing a dialog.
            timer.Dispose();
            return closed;
        }

        static T Open<T>(Action go) where T : Form
        {
            go();
            // Single fails the test unless exactly one child of type T is open after go.
            return Fun.FMain.MdiChildren.OfType<T>().Single();
        }

        frm_picConfig Hub()
        {
            return Open<frm_picConfig>(fixture.Main.G_设置);
        }

        [Fact]
        public void RightsAndNetworkTilesPointToTheServer()
        {
            frm_picConfig hub = Hub();
            var texts = new List<string>();
            foreach (string tile in new[] { "btn_qxsz", "btn_rjsz" })
            {
                // Form matches any dialog, so whatever message box the tile shows is read through
                // its msgbox_text field and closed with OK.
                Modal<Form>(() => Click(hub, tile), f =>
                {
                    texts.Add(Field<string>(f, "msgbox_text"));
                    f.DialogResult = DialogResult.OK;
                });
            }
            Assert.Equal(new[] { "请在服务端设置权限。", "请在服务端设置。" }, texts);
        }

        [Fact]
        public void RemoteShutdownIsSentOnlyAfterConfirmationAndTheServerOnlyRecordsIt()
        {
            string log = Path.Combine(fixture.Dir, "shutdown-requests.log");
            frm_picConfig hub = Hub();
            // Cancel on the confirmation must write nothing to the log; OK must then produce
            // exactly one line.
            Modal<Form>(() => Click(hub, "btn_ycgj"), f => f.DialogResult = DialogResult.Cancel);
            Assert.False(File.Exists(log));
            Modal<Form>(() => Click(hub, "btn_ycgj"), f => f.DialogResult = DialogResult.OK);
            Assert.Contains("shutdown requested", Assert.Single(File.ReadAllLines(log)));
        }

        static int AddPartner(string name, int type)
        {
            Stt.cmd.CommandText = "insert into dwhzb(dwmc, dwlxid) values(@mc, @lx)";
            Stt.cmd.Parameters.AddWithValue("@mc", name);
            Stt.cmd.Parameters.AddWithValue("@lx", type);
            Stt.cmd.ExecuteNonQuery();
            // The new row id serves as the partner's dwid in the grids and in the tables below.
            return Stt.Last_Insert_RowID();
        }

        /// <summary>
        /// 期初设置 → one of its two buttons → the opening dialog: the amount typed into the partner's row, then 确定.
        /// </summary>
        bool EnterOpening(string button, int dwid, int idCol, int amountCol, string amount)
        {
            // Stays false if the opening dialog never appears.
            bool closed = false;
            Modal<frm_期初>(() => Click(Hub(), "btn_new"), qc =>
            {
                // The inner result reports whether pressing the accept button closed the entry
                // dialog; the outer result is ignored.
                closed = Modal<Form>(() => Click(qc, button), f =>
                {
                    FlexCell.Grid grid = Field<FlexCell.Grid>(f, "grid1");
                    // Row 0 is the header; exactly one row must hold the partner's id in idCol.
                    int row = Enumerable.Range(1, grid.Rows - 1).Single(r => grid.Cell(r, idCol).Text == dwid.ToString());
                    grid.Cell(row, amountCol).Text = amount;
                    ((Button)f.AcceptButton).PerformClick();
                });
                // Closing the opening dialog lets the outer Modal and btn_new's call return.
                qc.Close();
            });
            return closed;
        }

        static string LedgerBalance<T>(string tile, int dwid) where T : Form
        {
            T ledger = Open<T>(() => Click(Open<frm_picAccount>(Fun.FMain.G_总账), tile));
            // the main window is not shown in the tests, so its MDI children get no Load of their own
            typeof(Form).GetMethod("OnLoad", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ledger, new object[] { EventArgs.Empty });
            FlexCell.Grid grid = Field<FlexCell.Grid>(ledger, "grid1");
            // Column 1 holds the partner id and column 5 the balance; null when the partner has no
            // row.
            string balance = Enumerable.Range(1, grid.Rows - 1).Where(r => grid.Cell(r, 1).Text == dwid.ToString()).Select(r => grid.Cell(r, 5).Text).SingleOrDefault();
            ledger.Close();
            return balance;
        }

        [Fact]
        public void OpeningPayablesAndLoansAreSavedAndShownByTheLedgers()
        {
            // The two dialogs lay out their grids differently: payables keep the id in column 3
            // and the amount in column 7, loans in columns 2 and 5.
            int supplier = AddPartner("期初供应商", 1), debtor = AddPartner("期初借款人", 2);
            Assert.True(EnterOpening("btn_qcyfk", supplier, 3, 7, "1000"));
            Assert.True(EnterOpening("btn_qcjck", debtor, 2, 5, "800"));

            Assert.Equal("1000", LedgerBalance<frm_应付款总账>("btn_yfkzz", supplier));
            // money lent: 本期借出金额 and 期末应收回金额 of the 借出 ledger, not a repayment
            Assert.Equal("800", LedgerBalance<frm_借出款总账>("btn_ysjckzz", debtor));
        }

        [Fact]
        public void ANewOpeningAmountLeavesAnotherPartnersZeroRecordAlone()
        {
            int first = AddPartner("零期初供应商", 1), second = AddPartner("新期初供应商", 1);
            // Seeds, for the first partner only, a zero-amount header with one detail line and a
            // zero loan record, each with fsrq 0.
            Stt.cmd.CommandText = "insert into cgrkdhzb(fsrq, djzt, dwid, ywje, wcje) values(0, 4, @dw, 0, 0)";
            Stt.cmd.Parameters.AddWithValue("@dw", first);
            Stt.cmd.ExecuteNonQuery();
            int hid = Stt.Last_Insert_RowID();
            Stt.cmd.CommandText = "insert into cgrkdmxb(hid, je, bz) values(@h, 0, 0)";
            Stt.cmd.Parameters.AddWithValue("@h", hid);
            Stt.cmd.ExecuteNonQuery();
            Stt.cmd.CommandText = "insert into jkjcb(fsrq, djzt, dwid, je) values(0, 4, @dw, 0)";
            Stt.cmd.Parameters.AddWithValue("@dw", first);
            Stt.cmd.ExecuteNonQuery();

            EnterOpening("btn_qcyfk", second, 3, 7, "300");
            EnterOpening("btn_qcjck", second, 2, 5, "200");

            // For each table and each partner exactly one fsrq 0 row must remain: the seeded one
            // for the first, the newly entered one for the second.
            foreach (string sql in new[] { "select count(*) from cgrkdhzb where fsrq = 0 and dwid = @dw", "select count(*) from jkjcb where fsrq = 0 and dwid = @dw" })
            {
                foreach (int dwid in new[] { first, second })
                {
                    Stt.cmd.CommandText = sql;
                    Stt.cmd.Parameters.AddWithValue("@dw", dwid);
                    Assert.Equal(1, Fun.ToInt32(Stt.cmd.ExecuteScalar()));
                }
            }
        }

        [Fact]
        public void CompanySettingsAreSavedAndReadBack()
        {
            string[] values = { "示例商贸有限公司", "李四", "中山路1号", "010-1234567", "010-7654321", "shop@example.com", "100000" };
            Modal<frm_官方设置>(() => Click(Hub(), "btn_gssz"), f =>
            {
                // Values are matched to text boxes by their order in Controls, so reordering the
                // form's boxes changes which field gets which value.
                TextBox[] boxes = f.Controls.OfType<TextBox>().ToArray();
                for (int i = 0; i < values.Length; i++) boxes[i].Text = values[i];
                ((Button)f.AcceptButton).PerformClick();
            });
            Assert.Equal(values[0], Fun.MyCompany.Name);

            // Clearing the in-memory company before ReadSettings proves the values came back from
            // storage.
            Fun.MyCompany = new Company();
            Fun.ReadSettings();
            Company c = Fun.MyCompany;
            Assert.Equal(values, new[] { c.Name, c.President, c.Address, c.Telephone, c.Fax, c.Email, c.Postcode });
        }

        [Fact]
        public void HardwareSettingsApplyAtOnceAndAreReadBack()
        {
            Modal<frm_硬件设置>(() => Click(Hub(), "btn_yjsz"), f =>
            {
                Field<ComboBox>(f, "cm_dkl").SelectedIndex = 0;
                Field<ComboBox>(f, "cm_dkh").SelectedIndex = 4;
                Field<TextBox>(f, "txt_dyjmc").Text = "小票机";
                Field<TextBox>(f, "txt_dpmc").Text = "一号店";
                Field<TextBox>(f, "txt_dpdz").Text = "中山路2号";
                Field<TextBox>(f, "txt_xpjw").Text = "谢谢惠顾";
                ((Button)f.AcceptButton).PerformClick();
            });
            // Checked before any reread, so the printer port must apply as soon as the dialog is
            // confirmed.
            Assert.Equal("COM2", POSDevice.Printer);
            string ticket = new Device.Ticket().ToString();
            Assert.Contains(" 一号店", ticket);
            Assert.Contains("分店地址：中山路2号", ticket);
            Assert.Contains("谢谢惠顾", ticket);

            // Reset so stale in-memory values cannot satisfy the assertion after ReadSettings.
            Fun.PosPrinterPortIndex = 0;
            Fun.PosPrinterName = Fun.ShopName = null;
            Fun.ReadSettings();
            Assert.Equal(new object[] { 0, 4, "小票机", "一号店", "中山路2号", "谢谢惠顾" },
                new object[] { Fun.PosPrinterPortType, Fun.PosPrinterPortIndex, Fun.PosPrinterName, Fun.ShopName, Fun.ShopAddress, Fun.PosPrinterFooter });
        }

        [Fact]
        public void VersionInfoListsTheUpdatersFiles()
        {
            // Writes the version table straight into settings and rereads it, so the dialog shows
            // exactly these two entries.
            Fun.WriteSettings("wjbb", Fun.TranslateToByte(new Dictionary<string, float> { { "ExcelPlus.exe", 3.5f }, { "ParamLibrary.dll", 1.2f } }));
            Fun.ReadSettings();
            var rows = new List<string>();
            Modal<DrameLio.frm软件版本信息>(() => Click(Hub(), "btn_sjksz"), f =>
            {
                FlexCell.Grid grid = Field<FlexCell.Grid>(f, "grid1");
                // Row 0 is the header; column 1 holds the file name and column 2 its version.
                for (int r = 1; r < grid.Rows; r++) rows.Add(grid.Cell(r, 1).Text + " " + grid.Cell(r, 2).Text);
                f.Close();
            });
            Assert.Equal(new[] { "ExcelPlus.exe 3.5", "ParamLibrary.dll 1.2" }, rows);
        }

        [Fact]
        public void AboutShowsTheAssemblysNameAndVersion()
        {
            string text = null;
            Modal<frm_帮助>(() => Click(Hub(), "btn_about"), f =>
            {
                // Single fails unless the dialog holds exactly one Label.
                text = f.Controls.OfType<Label>().Single().Text;
                f.Close();
            });
            AssemblyName name = typeof(frm_帮助).Assembly.GetName();
            // The expected text is built from the assembly's own version, so the test keeps
            // passing when that version changes.
            Assert.Equal("ExcelPlus\r\n版本 " + name.Version, text);
        }
    }
}
