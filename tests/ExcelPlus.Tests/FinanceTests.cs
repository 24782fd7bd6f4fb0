/*
 * Integration tests that drive the finance, general-ledger and report windows through reflection
 * and check the results in the database. They call protected and private members such as OnClick,
 * OnLoad and named button handlers, and read private fields. Exec seeds rows through the shared
 * Stt.cmd, and Num reads single values back. Open and Hub find the newest MDI child of Fun.FMain
 * and run its OnLoad by hand. The constructor adds one partner and one bank account, kept in
 * static fields, and every test posts its bills against them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExcelPlus.UserControls;
using Xunit;
using Stt = DrameLio.Stt;

namespace ExcelPlus.Tests
{
    /// <summary>
    /// 财务, 总账 and 报表 hubs, the loan bills, ledgers and charts, the SMS window. The main window is not shown, so a
    /// window opened from its hub gets its Load run here; message boxes are answered from a timer of the test thread.
    /// </summary>
    [Collection("server")]
    public class FinanceTests
    {
        /// <summary>
        /// The flags cover public and non-public instance members. Call and Get add DeclaredOnly to
        /// them, so each level of the inheritance chain is searched on its own.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Both tick counts are taken once, when the class is first used. Seeded bills store their
        /// date (fsrq) in ticks, and Now + 1 gives a second bill dated one tick after the first.
        /// </summary>
        static readonly long Now = DateTime.Now.Ticks, DaysAgo40 = DateTime.Now.AddDays(-40).Ticks;

        static int Exec(string sql, params object[] p)
        {
            Stt.cmd.CommandText = sql;
            for (int i = 0; i < p.Length; i++) Stt.cmd.Parameters.AddWithValue("@p" + i, p[i]);
            Stt.cmd.ExecuteNonQuery();
            return Stt.Last_Insert_RowID();
        }

        static decimal Num(string sql, params object[] p)
        {
            Stt.cmd.CommandText = sql;
            for (int i = 0; i < p.Length; i++) Stt.cmd.Parameters.AddWithValue("@p" + i, p[i]);
            return Fun.ToDecimal(Stt.cmd.ExecuteScalar());
        }

        /// <summary>
        /// Walks from the runtime type towards object and invokes the first method of that name
        /// found, so the most derived declaration is called. If no level declares the name, t ends
        /// as null and the next GetMethod call throws NullReferenceException.
        /// </summary>
        static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, Any | BindingFlags.DeclaredOnly);
                if (m != null) return m.Invoke(o, args);
            }
        }

        /// <summary>
        /// Uses the same walk as Call, but for fields. If no level declares the field it throws
        /// MissingFieldException, and the cast throws if the field holds another type.
        /// </summary>
        static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Runs act with every message box answered OK; returns how many showed.</summary>
        static int Answer(Action act)
        {
            int n = 0;
            // This is the WinForms timer, so Tick only runs while the test thread pumps messages,
            // such as inside the modal loop of a message box that act opens.
            Timer t = new Timer { Interval = 20 };
            t.Tick += delegate
            {
                // ToList takes a snapshot first, because setting DialogResult closes the modal box
                // and changes Application.OpenForms while it is being iterated.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm" && x.Visible).ToList())
                {
                    n++;
                    f.DialogResult = DialogResult.OK;
                }
            };
            t.Start();
            // The timer is disposed even when act throws, so it does not go on answering boxes
            // during later code.
            try { act(); } finally { t.Dispose(); }
            return n;
        }

        /// <summary>
        /// Single throws unless exactly one direct child of the hub has that caption.
        /// </summary>
        static Control Tile(Form hub, string text)
        {
            return hub.Controls.Cast<Control>().Single(c => c.Text == text);
        }

        /// <summary>Clicks a hub button (its handler, or its caption on a HubForm) and returns the window it opened, loaded.</summary>
        static T Open<T>(Form hub, string handler) where T : Form
        {
            // On a HubForm, handler is a tile caption and the tile's OnClick is called. On other
            // hubs it names a handler method, which is invoked with a null sender.
            if (hub is HubForm) Call(Tile(hub, handler), "OnClick", EventArgs.Empty);
            else Call(hub, handler, null, EventArgs.Empty);
            // Last takes the most recently added child of type T as the window just opened. When T
            // is Form, this is the newest MDI child of any type.
            T f = Fun.FMain.MdiChildren.OfType<T>().Last();
            Call(f, "OnLoad", EventArgs.Empty);
            return f;
        }

        static T Hub<T>(Action go) where T : Form
        {
            go();
            // Single throws if this hub type is already open more than once after go runs.
            T hub = Fun.FMain.MdiChildren.OfType<T>().Single();
            Call(hub, "OnLoad", EventArgs.Empty);
            return hub;
        }

        /// <summary>Types into a bill's lookup box and picks the popup row showing text.</summary>
        static void Pick(Form bill, string box, string text)
        {
            MyTextBox t = Get<MyTextBox>(bill, box);
            // Typing only the first character makes the lookup fill its popup grid.
            t.Text = text.Substring(0, 1);
            FlexCell.Grid grid = Get<FlexCell.Grid>(t.ObjectControl, "grid");
            // Row 0 and column 1 are skipped. The first row with any cell from column 2 on that
            // exactly equals text is taken, and First throws when none matches.
            int row = Enumerable.Range(1, grid.Rows - 1).First(r => Enumerable.Range(2, grid.Cols - 2).Any(c => grid.Cell(r, c).Text == text));
            // Focusing column 2 of the found row selects it before the popup's click is performed.
            grid.Cell(row, 2).SetFocus();
            ((MyGridInput)t.ObjectControl).PerformClick();
            Assert.Equal(text, t.Text);
        }

        static void Fill(Form bill, string type, string account, string je)
        {
            Pick(bill, "txt_ywlx", type);
            // A null account leaves the txt_zrzh lookup empty; one test relies on this to check
            // that executing without an account is refused.
            if (account != null) Pick(bill, "txt_zrzh", account);
            Pick(bill, "txt_jbr", "管理员");
            Pick(bill, "txt_dfdw", "财务测试单位");
            Get<MyTextBox>(bill, "txt_je").Text = je;
        }

        static void Click(Form f, string button)
        {
            // OnClick raises the button's Click event without the form being shown on screen.
            Call(Get<Button>(f, button), "OnClick", EventArgs.Empty);
        }

        static void Pump(int ms)
        {
            // Runs Application.DoEvents every 20 ms until ms have passed, so timers and posted
            // messages of the test thread get handled.
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; System.Threading.Thread.Sleep(20)) Application.DoEvents();
        }

        static int Bill(Form bill)
        {
            // The private selectedHzbID is the id of the bill row the window is currently showing.
            return Get<int>(bill, "selectedHzbID");
        }

        /// <summary>
        /// The fields are static because xUnit builds a new FinanceTests for every test. The
        /// partner == 0 check makes the constructor insert the two rows only once per run.
        /// </summary>
        static int partner, account;

        public FinanceTests()
        {
            if (partner == 0)
            {
                partner = Exec("insert into dwhzb(dwmc,pybm,dwlxid) values('财务测试单位','CWCSDW',1)");
                account = Exec("insert into yhzhb(zhmc,zh,zhye) values('测试工行','95588',1000)");
            }
        }

        [Fact]
        public void LoanBillsExecutedMoveTheAccountBothWays()
        {
            frm_picCaiwu hub = Hub<frm_picCaiwu>(Fun.FMain.G_财务);
            Assert.True(Tile(hub, "借款借出").Enabled && Tile(hub, "借款借入").Enabled);
            // The balance is read before the bills, so the later asserts check only the change
            // these bills make.
            decimal balance = Num("select zhye from yhzhb where id=@p0", account);

            frm_借款借出 lent = Open<frm_借款借出>(hub, "借款借出");
            Fill(lent, "借出", "测试工行", "400");
            // Executing the lending bill shows exactly one message box. The 400 is then stored as
            // -400 in state 4, and the balance drops by 400.
            Assert.Equal(1, Answer(() => Click(lent, "btn_exe")));
            Assert.Equal(-400m, Num("select je from jkjcb where id=@p0 and djzt=4", Bill(lent)));
            Assert.Equal(balance - 400, Num("select zhye from yhzhb where id=@p0", account));
            Authority[] rights = AuthorityManage.Authorities;
            // With an empty rights list, SetAuthority must disable both menu items. The saved
            // rights are put back before the assert, so a failing assert does not leave them
            // empty.
            AuthorityManage.Authorities = new Authority[0];
            lent.SetAuthority();
            AuthorityManage.Authorities = rights;
            Assert.False(Get<ToolStripMenuItem>(lent, "查看单据VToolStripMenuItem").Enabled || Get<ToolStripMenuItem>(lent, "反向审核KToolStripMenuItem").Enabled);
            lent.Close();

            frm_借款借入 borrowed = Open<frm_借款借入>(hub, "借款借入");
            Fill(borrowed, "借入", "测试工行", "250");
            Answer(() => Click(borrowed, "btn_exe"));
            Assert.Equal(250m, Num("select je from jkjrb where id=@p0 and djzt=4", Bill(borrowed)));
            // The balance moves by -400 and then +250, which gives balance - 150.
            Assert.Equal(balance - 150, Num("select zhye from yhzhb where id=@p0", account));
            Assert.Equal("4-执行", Get<Label>(borrowed, "lbl_djzt").Text);
            Assert.False(Get<Button>(borrowed, "btn_exe").Enabled);
            borrowed.Close();
        }

        [Fact]
        public void BorrowBillAuditsReversesBrowsesAndDeletes()
        {
            frm_picCaiwu hub = Hub<frm_picCaiwu>(Fun.FMain.G_财务);
            frm_借款借入 first = Open<frm_借款借入>(hub, "借款借入");
            Fill(first, "归还借款", "测试工行", "1,234.50");
            Click(first, "btn_save");
            // The 归还借款 type saves a negative amount: "1,234.50" becomes -1234.5, in state 1 after
            // saving.
            Assert.Equal(-1234.5m, Num("select je from jkjrb where id=@p0 and djzt=1", Bill(first)));
            Answer(() => Click(first, "btn_audit"));
            // Auditing moves the bill to state 2 and locks saving. Reverse audit brings the label
            // back to the draft state.
            Assert.Equal(2m, Num("select djzt from jkjrb where id=@p0", Bill(first)));
            Assert.False(Get<Button>(first, "btn_save").Enabled);
            Answer(() => Call(Get<ToolStripMenuItem>(first, "反向审核K"), "OnClick", EventArgs.Empty));
            Assert.Equal("1-草稿", Get<Label>(first, "lbl_djzt").Text);
            int id = Bill(first);
            first.Close();

            // a new window starts a new bill; 前单 goes back to the saved one, 后单 forward again
            frm_借款借入 bill = Open<frm_借款借入>(hub, "借款借入");
            int blank = Bill(bill);
            // A new window starts a new bill row, whose id is higher than that of the bill saved
            // above.
            Assert.True(blank > id);
            Click(bill, "btn_forward");
            Assert.Equal(id, Bill(bill));
            Assert.Equal("归还借款", Get<MyTextBox>(bill, "txt_ywlx").Text);
            Assert.Equal("1,234.50", Get<MyTextBox>(bill, "txt_je").Text);
            Assert.Equal("财务测试单位", Get<MyTextBox>(bill, "txt_dfdw").Text);
            Click(bill, "btn_next");
            Assert.Equal(blank, Bill(bill));
            Answer(() => Call(Get<ToolStripMenuItem>(bill, "删除单据D"), "OnClick", EventArgs.Empty));
            // Deleting removes the blank bill's row and closes or detaches its window.
            Assert.Equal(0m, Num("select count(*) from jkjrb where id=@p0", blank));
            Assert.True(bill.IsDisposed || !Fun.FMain.MdiChildren.Contains(bill));
        }

        [Fact]
        public void LoanNeedsAnAccountToExecuteAndAMissingBillKeepsTheLookups()
        {
            frm_picCaiwu hub = Hub<frm_picCaiwu>(Fun.FMain.G_财务);
            foreach (Form bill in new Form[] { Open<frm_借款借出>(hub, "借款借出"), Open<frm_借款借入>(hub, "借款借入") })
            {
                string table = bill is frm_借款借出 ? "jkjcb" : "jkjrb";
                // No account is filled in, so executing must show one message box and leave the
                // bill below state 2 (audited).
                Fill(bill, bill is frm_借款借出 ? "收回借款" : "借入", null, "80");
                Assert.Equal(1, Answer(() => Click(bill, "btn_exe")));
                Assert.True(Num("select djzt from " + table + " where id=@p0", Bill(bill)) < 2);

                // 987654 is taken to be an id with no bill. The lookups must still refill
                // afterwards: the grid is cut to its header row, and typing "管" has to add rows
                // again.
                Call(bill, "LoadDataTable", 987654);
                MyTextBox jbr = Get<MyTextBox>(bill, "txt_jbr");
                FlexCell.Grid list = Get<FlexCell.Grid>(jbr.ObjectControl, "grid");
                list.Rows = 1;
                jbr.Text = "管";
                Assert.True(list.Rows > 1);
                bill.Close();
            }
        }

        static int Row(FlexCell.Grid grid, string id)
        {
            // Single throws unless exactly one row has id as its text in column 1.
            return Enumerable.Range(1, grid.Rows - 1).Single(r => grid.Cell(r, 1).Text == id);
        }

        static decimal[] Cells(FlexCell.Grid grid, int row, params int[] cols)
        {
            // Reads the given columns of one row and converts each with Fun.ToDecimal, so an empty
            // cell goes through the same conversion as Num uses.
            return cols.Select(c => Fun.ToDecimal(grid.Cell(row, c).Text)).ToArray();
        }

        /// <summary>Opens a ledger, checks its totals row, selects the row of id and returns the detail grid.</summary>
        static FlexCell.Grid Ledger(Form hub, string handler, string id, decimal[] figures, out Form ledger)
        {
            ledger = Open<Form>(hub, handler);
            MyGrid grid1 = Get<MyGrid>(ledger, "grid1"), grid2 = Get<MyGrid>(ledger, "grid2");
            // figures are compared with columns 3, 4 and so on of that row. For example, three
            // figures are checked against columns 3 to 5.
            int row = Row(grid1, id);
            Assert.Equal(figures, Cells(grid1, row, Enumerable.Range(3, figures.Length).ToArray()));
            // The total field is zje on an OtherLedger and qmyfk on the other ledgers. It must
            // equal the sum of the last column over rows 1 to Rows - 2, which leaves the last row
            // out.
            string total = ledger is OtherLedger ? "zje" : "qmyfk";
            Assert.Equal(grid1.Sum(grid1.Cols - 1, 1, grid1.Rows - 2), Get<decimal>(ledger, total));
            // The last row is focused first, so the next SetFocus always moves the focus to a
            // different row.
            grid1.Cell(grid1.Rows - 1, 1).SetFocus();
            grid1.Cell(row, 1).SetFocus();
            return grid2;
        }

        static void DoubleClick(Form ledger, FlexCell.Grid grid2, int row)
        {
            System.Drawing.Rectangle b = grid2.Cell(row, 2).Bounds;
            // The private mouse point is set 2 pixels inside cell (row, 2), so the double-click
            // handler locates that row. The handler is then called with null event args.
            typeof(FlexCell.Grid).GetField("mouse", Any).SetValue(grid2, new System.Drawing.Point(b.X + 2, b.Y + 2));
            Call(ledger, "grid2_MouseDoubleClick", grid2, null);
        }

        [Fact]
        public void LedgersListTotalsDetailAndOpenTheBill()
        {
            frm_picAccount hub = Hub<frm_picAccount>(Fun.FMain.G_总账);
            frm_资产负债表 balanceSheet = Open<frm_资产负债表>(hub, "btn_zcfzb_Click");
            frm_picSYJY results = Open<frm_picSYJY>(hub, "btn_jyyjb_Click");
            // Reads column 2 of grid1 for rows 1 to Rows - 2. The snapshots taken here, before any
            // seeding, let the later asserts compare differences.
            Func<Form, decimal[]> figures = f => Enumerable.Range(1, Get<FlexCell.Grid>(f, "grid1").Rows - 2).Select(r => Fun.ToDecimal(Get<FlexCell.Grid>(f, "grid1").Cell(r, 2).Text)).ToArray();
            decimal[] sheet = figures(balanceSheet), statement = figures(results);
            int partner = Exec("insert into dwhzb(dwmc,pybm,dwlxid) values('总账测试单位','ZZCSDW',1)");
            int member = Exec("insert into hyzlb(hymc,hylxid) values('总账测试会员',1)");
            int income = Exec("insert into srxmb(mc) values('总账测试收入')"), expense = Exec("insert into zcxmb(mc) values('总账测试支出')");
            // The lending rows work out as follows. The -500 and +200 rows are in state 4, and the
            // -999 row in state 2 must not count. The ledger then shows 500 lent, 200 returned and
            // 300 outstanding.
            int lent = Exec("insert into jkjcb values(null,@p0,4,1,@p1,@p2,-500,'')", Now, partner, account);
            Exec("insert into jkjcb values(null,@p0,4,1,@p1,@p2,200,'')", Now + 1, partner, account);
            Exec("insert into jkjcb values(null,@p0,2,1,@p1,@p2,-999,'')", Now, partner, account);
            int borrowed = Exec("insert into jkjrb values(null,@p0,4,1,@p1,@p2,300,'')", Now, partner, account);
            Exec("insert into jkjrb values(null,@p0,4,1,@p1,@p2,-100,'')", Now + 1, partner, account);
            // A member sale of 130 with 30 paid should give a receivable of 100. A purchase of 280
            // with 50 paid should give a payable of 230.
            Exec("insert into xsckdhzb values(null,@p0,4,1,@p1,1,0,130,30,'')", Now, member);
            Exec("insert into cgrkdhzb values(null,@p0,4,1,@p1,1,0,280,50,'')", Now, partner);
            int goods = Exec("insert into spzlb(spmc,jj) values('总账测试品',4)");
            int sale = Exec("insert into xsckdhzb values(null,@p0,4,1,1,1,5,45,45,'')", Now);
            Exec("insert into xsckdmxb values(null,@p0,@p1,5,10,50,0,'')", sale, goods);
            Exec("insert into qtsrb values(null,@p0,4,1,@p1,@p2,@p3,800,'')", Now, partner, account, income);
            Exec("insert into qtsrb values(null,@p0,4,1,@p1,@p2,@p3,12.5,'')", Now + 1, partner, account, income);
            Exec("insert into qtsrb values(null,@p0,1,1,@p1,@p2,@p3,999,'')", Now, partner, account, income);
            Exec("insert into qtzcb values(null,@p0,4,1,@p1,@p2,@p3,120,'')", Now, partner, account, expense);

            Form ledger;
            Ledger(hub, "btn_yskzz_Click", member.ToString(), new[] { 130m, 30m, 100m }, out ledger);
            Ledger(hub, "btn_yfkzz_Click", partner.ToString(), new[] { 280m, 50m, 230m }, out ledger);
            FlexCell.Grid detail = Ledger(hub, "btn_ysjckzz_Click", partner.ToString(), new[] { 500m, 200m, 300m }, out ledger);
            // The detail rows carry a running balance: row 1 is 500 lent, leaving 500; row 2 is
            // 200 returned, leaving 300.
            Assert.Equal(new[] { 500m, 0m, 500m, 0m, 200m, 300m }, Cells(detail, 1, 3, 4, 5).Concat(Cells(detail, 2, 3, 4, 5)));
            DoubleClick(ledger, detail, 1);
            Assert.Equal(lent, Bill(Fun.FMain.MdiChildren.OfType<frm_借款借出>().Single()));
            detail = Ledger(hub, "btn_yhjrkzz_Click", partner.ToString(), new[] { 300m, 100m, 200m }, out ledger);
            DoubleClick(ledger, detail, 1);
            Assert.Equal(borrowed, Bill(Fun.FMain.MdiChildren.OfType<frm_借款借入>().Single()));
            // Other income has two bills in state 4, worth 800 and 12.5. The 999 bill in state 1
            // is left out, so the figures are a count of 2 and a total of 812.5.
            detail = Ledger(hub, "btn_qtsrzz_Click", income.ToString(), new[] { 2m, 812.5m }, out ledger);
            Assert.Equal(new[] { 800m, 800m, 12.5m, 812.5m }, Cells(detail, 1, 4, 5).Concat(Cells(detail, 2, 4, 5)));
            Assert.Equal("总账测试单位", detail.Cell(1, 3).Text);
            detail = Ledger(hub, "qtzczz_Click", expense.ToString(), new[] { 1m, 120m }, out ledger);
            // Two rows means the header plus the single expense bill of 120.
            Assert.Equal(2, detail.Rows);

            // the statements count only what this test added since they were first opened
            Call(balanceSheet, "LoadDataTable");
            Call(results, "LoadDataTable");
            // The receivable of 100, the payable of 230 and the loan balances of 300 and 200
            // appear as differences from the first snapshot.
            Assert.Equal(new[] { 0m, 0m, 100m, 230m, 300m, 200m }, figures(balanceSheet).Zip(sheet, (a, b) => a - b));
            // Sales rise by 175, which is 130 + 45. The 40 equals the goods' jj of 4 times the 10
            // in its detail row. Income rises by 812.5 and expense by 120.
            Assert.Equal(new[] { 175m, 40m, 812.5m, 120m }, figures(results).Zip(statement, (a, b) => a - b));
            // jlr must equal the first figure minus the second, plus the third, minus the fourth.
            Assert.Equal(figures(results)[0] - figures(results)[1] + figures(results)[2] - figures(results)[3], Get<decimal>(results, "jlr"));
            // Every child except the hub is closed, so later tests can find their windows with
            // Single and Last.
            foreach (Form f in Fun.FMain.MdiChildren.Where(f => !(f is frm_picAccount))) f.Close();
        }

        [Fact]
        public void PayableLedgerReadsItsOwnRight()
        {
            Authority[] rights = AuthorityManage.Authorities;
            Form ledger = null;
            try
            {
                // Only right 502 is granted, with Read and Copy. The receivable button must be
                // disabled, while the payable ledger opens with copying allowed and reverse audit
                // off.
                AuthorityManage.Authorities = new[] { new Authority(502, AuthorityEnum.Read | AuthorityEnum.Copy) };
                frm_picAccount hub = Hub<frm_picAccount>(Fun.FMain.G_总账);
                Assert.False(Get<Control>(hub, "btn_yskzz").Enabled);
                ledger = Open<frm_应付款总账>(hub, "btn_yfkzz_Click");
                Assert.True(Get<MyGrid>(ledger, "grid1").CanCopy);
                Assert.Equal("frm_应付款总账", ledger.Text);
                Assert.False(Get<ToolStripMenuItem>(ledger, "反向审核KToolStripMenuItem").Enabled);
            }
            finally
            {
                if (ledger != null) ledger.Close();
                AuthorityManage.Authorities = rights;
                // After the rights are restored, SetAuthority is run again on every open window
                // that takes rights, so none keeps the narrowed state.
                foreach (Form f in Fun.FMain.MdiChildren.OfType<IAuthority>()) ((IAuthority)f).SetAuthority();
            }
        }

        static List<KeyValuePair<string, double>> Chart(Form report, string days)
        {
            // The period combo's text sets how many days back the query looks.
            Get<ComboBox>(report, "cmb_zj").Text = days;
            Call(report, "btn_query_Click", null, EventArgs.Empty);
            // Reads the chart control's private items list, the key and value pairs it was last
            // given.
            return Get<List<KeyValuePair<string, double>>>(Get<FanG.Chartlet>(report, "chartlet1"), "items");
        }

        [Fact]
        public void ReportsChartTheChosenPeriod()
        {
            int member = Exec("insert into hyzlb(hymc,hylxid) values('报表测试会员',1)");
            int clerk = Exec("insert into ygzlb(xm,zw) values('报表测试员','营业员')");
            int goods = Exec("insert into spzlb(spmc,jj) values('报表测试品',2)");
            // The recent sale of 30 falls inside both periods. The sale of 50 from 40 days ago
            // falls only in the 60-day one, which gives 30 and then 80.
            int recent = Exec("insert into xsckdhzb values(null,@p0,4,@p1,@p2,1,0,30,0,'')", Now, clerk, member);
            Exec("insert into xsckdmxb values(null,@p0,@p1,3,10,30,0,'')", recent, goods);
            int old = Exec("insert into xsckdhzb values(null,@p0,4,@p1,@p2,1,0,50,0,'')", DaysAgo40, clerk, member);
            Exec("insert into xsckdmxb values(null,@p0,@p1,5,10,50,0,'')", old, goods);
            int supplier = Exec("insert into dwhzb(dwmc,dwlxid) values('报表测试供应商',1)");
            // For each date, the inner Exec inserts the purchase header first, and its id becomes
            // @p0 of the detail insert.
            foreach (long fsrq in new[] { Now, DateTime.Now.AddDays(-2).Ticks })
                Exec("insert into cgrkdmxb values(null,@p0,1,2,7,14,0,'')", Exec("insert into cgrkdhzb values(null,@p0,4,1,@p1,1,0,14,0,'')", fsrq, supplier));

            pic_Report hub = Hub<pic_Report>(Fun.FMain.G_报表);
            var cases = new[] { Tuple.Create("btn_xsbb_Click", "报表测试会员", 30.0, 80.0), Tuple.Create("btn_yyybb_Click", "报表测试员", 30.0, 80.0), Tuple.Create("btn_cxpbb_Click", "报表测试品", 10.0, 40.0) };
            foreach (var c in cases)
            {
                Form report = Open<ChartReport>(hub, c.Item1);
                // For the goods case, 10 and 40 match the detail amounts minus the goods' jj of 2
                // times the 10 in each row: 30 - 20, and 80 - 40.
                Assert.Equal(c.Item3, Chart(report, "30").Single(i => i.Key == c.Item2).Value);
                Assert.Equal(c.Item4, Chart(report, "60").Single(i => i.Key == c.Item2).Value);
                Get<RadioButton>(report, "rb_sx").Checked = true;
                Assert.Equal(FanG.Chartlet.AppearanceStyles.Pie_3D_Aurora_FlatCrystal_NoGlow_NoBorder, Get<FanG.Chartlet>(report, "chartlet1").AppearanceStyle);
                report.Close();
            }

            // 采购报表 is found again by its hub, and its first period "1" leaves out the purchase of two days ago
            frm_采购报表 purchases = Open<frm_采购报表>(hub, "btn_cgbb_Click");
            // Clicking the hub button again must not open a second purchase report.
            Call(hub, "btn_cgbb_Click", null, EventArgs.Empty);
            Assert.Single(Fun.FMain.MdiChildren.OfType<frm_采购报表>());
            Call(purchases, "btn_query_Click", null, EventArgs.Empty);
            // Only today's purchase of 14 is counted, not 28 from both purchases.
            Assert.Equal(14.0, Get<List<KeyValuePair<string, double>>>(Get<FanG.Chartlet>(purchases, "chartlet1"), "items").Single(i => i.Key == "报表测试供应商").Value);
            purchases.Close();
        }

        [Fact]
        public void TheSmsWindowIsRefusedWhileTheSenderIsNotRegistered()
        {
            frm_短信群发 sms = new frm_短信群发();
            sms.Show();
            Get<TextBox>(sms, "txt_code").Text = "13900000001";
            Get<TextBox>(sms, "txt_msg").Text = "周末会员日";
            Click(sms, "btn_send");
            // Messages are pumped for up to 50 rounds of 100 ms, until the window clears the
            // number box.
            for (int i = 0; i < 50 && Get<TextBox>(sms, "txt_code").Text != ""; i++) Pump(100);
            Assert.Equal("", Get<TextBox>(sms, "txt_code").Text);
            // No registration key is set, so no line with the number may reach sms-outbox.txt.
            Assert.False(File.Exists("sms-outbox.txt") && File.ReadAllText("sms-outbox.txt").Contains("13900000001"));
            sms.Close();
        }
    }
}
