/*
 * Drives the purchase, payment and sales bill windows through reflection the way a user would,
 * then reads the database through the shared Stt command to check stock, amounts and states. Each
 * test instance seeds its own supplier, member, account and goods, and their names carry a random
 * tag, so a lookup by name finds only this test's rows. Windows come from the purchase hub through
 * OpenFromHub. Header lookups are filled by Pick, and goods come from typed cells or CallBackArgs.
 * Buttons are pressed with Click, whose Answer timer closes any modal dialog the press raises. All
 * tests share one signed-in main window and the static rights list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExcelPlus.UserControls;
using FlexCell;
using Xunit;
using Stt = DrameLio.Stt;

namespace ExcelPlus.Tests
{
    /// <summary>
    /// The purchase bills opened by frm_picPurchase, the payment bill and 销售出库单: saved, audited and executed through
    /// their buttons, their stock and payables/receivables read back, the ledgers' double-click opening them.
    /// </summary>
    [Collection("server")]
    public class BillsTests
    {
        readonly frm_Main main;
        /// <summary>
        /// Six hex characters of a fresh GUID. xUnit builds a new instance for every test, so each
        /// test's seeded names differ, e.g. 供应商 followed by the tag.
        /// </summary>
        readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
        readonly int supplier, member, account, goods;

        public BillsTests(ServerFixture fixture)
        {
            main = fixture.Main;
            if (!main.Visible)
            {
                // MDI children show only in a shown main window; its sign-in dialog answers with the signed-in rights
                Answer(main.Show, DialogResult.OK, Common.GetByteArray(AuthorityManage.Authorities.SelectMany(a => new[] { a.Name, (int)a.Value }).ToArray()));
            }
            // The ids are kept for the queries below and for finding the partner's row in a
            // ledger. The account starts at 100, and the goods' jj of 2.5 is the price the
            // in-stock grid fills in.
            supplier = Insert("insert into dwhzb(dwmc,pybm,dwlxid) values(@0,'GYS',1)", "供应商" + tag);
            member = Insert("insert into hyzlb(hykh,hymc,hylxid) values(9,@0,1)", "会员" + tag);
            account = Insert("insert into yhzhb(zhmc,zh,zhye) values(@0,'',100)", "账户" + tag);
            goods = Insert("insert into spzlb(spmc,pybm,dw,jj,sj) values(@0,'SP','个',2.5,4)", "商品" + tag);
        }

        [Fact]
        public void InStockExecutedAddsStockAndAPayableThatTheLedgerOpens()
        {
            var bill = OpenFromHub<frm_picPurchaseInStock>("btn_cgrkd");
            FillHeader(bill, "供应商" + tag);
            // the goods typed into the 商品名称 cell and picked from the lookup, then the quantity
            var grid = (FlexCell.Grid)Get(bill, "grid1");
            // Column 4 is the goods-name cell. ShowGoods raises its lookup for row 1, column 4,
            // and clicking the lookup takes its first match.
            grid.Cell(1, 4).Text = "商品" + tag;
            Call(bill, "ShowGoods", 1, 4);
            ((MyGridInput)Get(bill, "gridInput")).PerformClick();
            grid.Cell(1, 8).Text = "10";
            // The amount cell is quantity times the goods' jj: 10 × 2.5 = 25.00.
            Assert.Equal("25.00", grid.Cell(1, 9).Text);
            Click(bill, "btn_save");
            Assert.Equal(BillState.Saved, Get(bill, "state"));
            // Audit raises a message box, answered OK here; execute is clicked with the default
            // Cancel answer.
            Click(bill, "btn_audit", DialogResult.OK);
            Click(bill, "btn_exe");
            int id = (int)Get(bill, "selectedHzbID");

            Assert.Equal(10m, Stock());
            // State 4 matches the 4-执行 label checked below. ywje is the 25.00 from the grid, and
            // nothing is settled yet, so wcje is 0.
            Assert.Equal(new object[] { 4L, 25.0, 0.0 }, Row("select djzt,ywje,wcje from cgrkdhzb where id = @0", id));
            Assert.Equal("4-执行", ((Label)Get(bill, "lbl_djzt")).Text);

            // an older draft, which the ledger's totals leave out, stays out of its detail too
            Insert("insert into cgrkdhzb(fsrq,djzt,dwid,ywje,wcje) values(1,1,@0,40,0)", supplier);
            // The payables ledger must list this executed bill as RK plus its padded id for 25,
            // and not the 40 draft.
            OpenFromLedger(new frm_应付款总账(), bill, supplier, "RK", "25");
            bill.Close();
        }

        [Fact]
        public void PaymentPaysFromTheAccountAndSettlesTheOldestPayablesFirst()
        {
            // Three payables for the supplier: an executed 25 with fsrq 1, an executed 12 with
            // fsrq 0, and a draft 40.
            int bill = Insert("insert into cgrkdhzb(fsrq,djzt,dwid,ywje,wcje) values(1,4,@0,25,0)", supplier);
            int opening = Insert("insert into cgrkdhzb(fsrq,djzt,dwid,ywje,wcje) values(0,4,@0,12,0)", supplier);
            int draft = Insert("insert into cgrkdhzb(fsrq,djzt,dwid,ywje,wcje) values(1,1,@0,40,0)", supplier);
            var pay = OpenFromHub<frm_picPurchasePayment>("btn_cgfkd");
            FillHeader(pay, "供应商" + tag);
            Pick(pay, "账户", "账户" + tag);
            ((TextBox)Get(pay, "txt_je")).Text = "30";
            Click(pay, "btn_exe", DialogResult.OK);
            int id = (int)Get(pay, "selectedHzbID");

            // Paying 30 leaves the account at 100 − 30 = 70. The fsrq 0 payable is settled in full
            // (12), the rest, 30 − 12 = 18, goes to the fsrq 1 bill, and the draft gets nothing.
            Assert.Equal(70.0, Q("select zhye from yhzhb where id = @0", account));
            Assert.Equal(12.0, Q("select wcje from cgrkdhzb where id = @0", opening));
            Assert.Equal(18.0, Q("select wcje from cgrkdhzb where id = @0", bill));
            Assert.Equal(0.0, Q("select wcje from cgrkdhzb where id = @0", draft));
            Assert.Equal(new object[] { 4L, 30.0, (long)supplier, (long)account }, Row("select djzt,je,dwid,zhid from cgfkdhzb where id = @0", id));
            // One detail line per settled payable, 12 and 18, summing to the paid 30.
            Assert.Equal(new object[] { 2L, 30.0 }, Row("select count(*),sum(je) from cgfkdmxb where hid = @0", id));
            pay.Close();
        }

        [Fact]
        public void OrderOnlyRecordsAndReturnTakesGoodsOut()
        {
            // Brings the goods' stock, read from ckid 1, to 20 before the order, as the check
            // after it shows.
            Stt.SPRK(1, goods, 20, 50);
            var order = OpenFromHub<frm_picPurchaseQuote>("btn_cgdhd");
            FillHeader(order, "供应商" + tag);
            // the quick-input helper hands goods over twice: the second adds to the first row
            order.InputHelper(Helper(2.5m, 4));
            order.InputHelper(Helper(2.5m, 2));
            Click(order, "btn_exe", DialogResult.OK);
            int id = (int)Get(order, "selectedHzbID");
            // The two hand-overs merge into one line of 4 + 2 = 6 at 2.5, so the header holds 6 ×
            // 2.5 = 15.
            Assert.Equal(new object[] { 4L, 15.0 }, Row("select djzt,ywje from cgdhdhzb where id = @0", id));
            Assert.Equal(new object[] { 1L, 6.0, 2.5 }, Row("select count(*),sum(sl),sum(dj) from cgdhdmxb where hid = @0", id));
            // Executing an order leaves stock at 20; the return of 5 below takes it to 15.
            Assert.Equal(20m, Stock());

            var ret = OpenFromHub<frm_picPurchaseReturn>("btn_cgthd");
            FillHeader(ret, "供应商" + tag);
            ret.InputHelper(Helper(2.5m, 5));
            Click(ret, "btn_exe", DialogResult.OK);
            Assert.Equal(15m, Stock());
            order.Close();
            ret.Close();
        }

        [Fact]
        public void SalesOutTakesGoodsOutIntoAReceivableThatTheLedgerOpens()
        {
            var sale = new frm_销售出库单();
            sale.Show();
            FillHeader(sale, "会员" + tag);
            sale.InputHelper(Helper(4m, 3));
            Click(sale, "btn_exe", DialogResult.OK);
            int id = (int)Get(sale, "selectedHzbID");
            // The new goods had no stock, so selling 3 leaves −3, and ywje is 3 × 4 = 12.
            Assert.Equal(-3m, Stock());
            Assert.Equal(new object[] { 4L, (long)member, 12.0, 0.0 }, Row("select djzt,hyid,ywje,wcje from xsckdhzb where id = @0", id));
            // executed: the helper's goods no longer reach it
            sale.InputHelper(Helper(4m, 1));
            Assert.Equal(1, ((MyGrid)Get(sale, "grid1")).Count(1).Count);

            Insert("insert into xsckdhzb(fsrq,djzt,hyid,ywje,wcje) values(1,1,@0,40,0)", member);
            // In the receivables ledger the sale shows as CK plus its padded id for 12, not as the
            // 40 draft inserted above.
            OpenFromLedger(new frm_应收款总账(), sale, member, "CK", "12");
            sale.Close();
        }

        [Fact]
        public void AuditRefusesAnIncompleteBillAndButtonsFollowTheRights()
        {
            var bill = OpenFromHub<frm_picPurchaseReturn>("btn_cgthd");
            Click(bill, "btn_new");
            int id = (int)Get(bill, "selectedHzbID");
            // a new bill nobody saved is reused, not piled up
            Click(bill, "btn_new");
            Assert.Equal(id, Get(bill, "selectedHzbID"));
            // With no partner picked, audit raises a message box that is answered OK. Once the
            // header is filled the bill still has no goods lines, so a second audit also leaves
            // state 0 with the audit button enabled.
            Click(bill, "btn_audit", DialogResult.OK);
            FillHeader(bill, "供应商" + tag);
            Click(bill, "btn_audit", DialogResult.OK);
            Assert.Equal(0L, Q("select djzt from cgthdhzb where id = @0", id));
            Assert.True(((Button)Get(bill, "btn_audit")).Enabled);

            Authority[] all = AuthorityManage.Authorities;
            // Only right 3, with Read, is applied by SetAuthority. The full list is put back at
            // once because AuthorityManage.Authorities is static and shared with the other tests;
            // the buttons keep the state set here.
            AuthorityManage.Authorities = new[] { new Authority(3, AuthorityEnum.Read) };
            bill.SetAuthority();
            AuthorityManage.Authorities = all;
            Assert.True(((Button)Get(bill, "btn_next")).Enabled);
            Assert.False(((Button)Get(bill, "btn_save")).Enabled || ((Button)Get(bill, "btn_audit")).Enabled || ((Button)Get(bill, "btn_exe")).Enabled);
            Assert.True(((MyGrid)Get(bill, "grid1")).Locked);
            bill.Close();
        }

        /// <summary>
        /// Shows the purchase hub, runs the hub button's private click handler, and returns the
        /// bill window it opened. Single requires exactly one window of that type among the MDI
        /// children.
        /// </summary>
        T OpenFromHub<T>(string button) where T : BillForm
        {
            main.G_采购();
            Call(main.MdiChildren.OfType<frm_picPurchase>().Single(), button + "_Click", null, EventArgs.Empty);
            return main.MdiChildren.OfType<T>().Single();
        }

        /// <summary>
        /// With another bill in the window, picks the partner's row in the ledger (its detail list fills), checks the first
        /// detail line, double-clicks it and finds the bill back in the window.
        /// </summary>
        static void OpenFromLedger(Form ledger, BillForm bill, int partner, string caps, string amount)
        {
            // A new bill comes first so the window shows a different id; the final check then
            // proves the double-click brought the ledger's bill back.
            int id = (int)Get(bill, "selectedHzbID");
            Click(bill, "btn_new");
            Assert.NotEqual(id, Get(bill, "selectedHzbID"));
            ledger.Show();
            var grid1 = (FlexCell.Grid)Get(ledger, "grid1");
            var grid2 = (FlexCell.Grid)Get(ledger, "grid2");
            // Row 0 is the header, so rows 1 to Rows − 1 are searched for the partner's id in
            // column 1.
            int row = Enumerable.Range(1, grid1.Rows - 1).First(r => grid1.Cell(r, 1).Text == partner.ToString());
            Call(ledger, "grid1_LeaveCell", grid1, new Grid.LeaveCellEventArgs(0, row));
            // The number is caps plus the id padded to six digits, e.g. id 42 with RK gives
            // RK000042.
            Assert.Equal(caps + id.ToString().PadLeft(6, '0'), grid2.Cell(1, 2).Text);
            Assert.Equal(amount, grid2.Cell(1, 3).Text);
            var cell = grid2.Cell(1, 2).Bounds;
            // A message is sent to the protected window procedure through reflection, with the
            // point two pixels inside the detail cell packed as y in the high word and x in the
            // low word. This puts the grid's pointer on that cell before the double-click handler
            // runs with null arguments.
            var move = Message.Create(grid2.Handle, 0x200, IntPtr.Zero, (IntPtr)((cell.Y + 2 << 16) + cell.X + 2));
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid2, new object[] { move });
            Call(ledger, "grid2_MouseDoubleClick", grid2, null);
            Assert.Equal(id, Get(bill, "selectedHzbID"));
            ledger.Close();
        }

        static void FillHeader(BillForm bill, string partner)
        {
            // Sales bills take a 会员 and the rest a 供应商; the payment bill has no warehouse field.
            Pick(bill, bill is frm_销售出库单 ? "会员" : "供应商", partner);
            Pick(bill, "经办人", "管理员");
            if (!(bill is frm_picPurchasePayment)) Pick(bill, "仓库", "主仓库");
        }

        /// <summary>
        /// Types into the header field and presses Enter in its lookup list, which picks the first match.
        /// </summary>
        static void Pick(BillForm bill, string name, string text)
        {
            // Each lookup text box carries a string array in Tag whose fourth entry is the field's
            // caption, and the caption must match exactly one box.
            MyTextBox t = ((List<MyTextBox>)Get(bill, "lookups")).Single(l => ((string[])l.Tag)[3] == name);
            t.Text = text;
            ((MyGridInput)t.ObjectControl).PerformClick();
            // The box must then show the typed text, so the first match has to be that exact
            // record.
            Assert.Equal(text, t.Text);
        }

        CallBackArgs Helper(decimal price, decimal quantity)
        {
            // One line of this test's goods at the given price and quantity, in the form the
            // quick-input helper hands to a bill.
            var args = new CallBackArgs();
            args.Id.Add(goods);
            args.Price.Add(price);
            args.Quantity.Add(quantity);
            return args;
        }

        /// <summary>
        /// Clicks a button; a message box it raises is answered with the given result (Cancel when none is expected).
        /// </summary>
        static void Click(Form form, string button, DialogResult answer = DialogResult.Cancel)
        {
            Answer(((Button)Get(form, button)).PerformClick, answer, null);
        }

        static void Answer(Action act, DialogResult answer, byte[] rights)
        {
            // A Windows Forms timer ticks on the UI thread while act's modal loop pumps messages.
            // Every 50 ms it closes each modal form by setting its DialogResult, and it gives the
            // sign-in dialog the rights bytes first.
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (f is frm_clientLogin) ((frm_clientLogin)f).AuthorityResult = rights;
                    f.DialogResult = answer;
                }
            };
            timer.Start();
            act();
            // Stopped only after act returns, so every dialog that act opens in turn gets the same
            // answer.
            timer.Dispose();
        }

        decimal Stock()
        {
            // Stock of this test's goods in ckid 1, the row that every bill here moves.
            return Fun.ToDecimal(Q("select sl from spkcb where spid = @0 and ckid = 1", goods));
        }

        static object Get(object o, string name)
        {
            // GetField does not return a base class's private fields. The search therefore climbs
            // from the runtime type through BaseType until a type declares the name, as with
            // fields held by BillForm.
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null) return f.GetValue(o);
            }
        }

        static void Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (m != null) { m.Invoke(o, args); return; }
            }
        }

        static int Insert(string sql, object value)
        {
            Q(sql, value);
            return Stt.Last_Insert_RowID();
        }

        static object Q(string sql, object value)
        {
            Stt.cmd.CommandText = sql;
            // Every query here binds its one value as @0 on the shared Stt.cmd.
            Stt.cmd.Parameters.AddWithValue("@0", value);
            return Stt.cmd.ExecuteScalar();
        }

        static object[] Row(string sql, object value)
        {
            Stt.cmd.CommandText = sql;
            Stt.cmd.Parameters.AddWithValue("@0", value);
            Stt.reader = Stt.cmd.ExecuteReader();
            Stt.reader.Read();
            // The column count is the number of commas in the whole SQL plus one, e.g. select
            // djzt,ywje,wcje gives 3, so only the select list may contain commas.
            object[] row = Enumerable.Range(0, sql.Split(',').Length).Select(i => Stt.reader.GetValue(i)).ToArray();
            Stt.reader.Close();
            return row;
        }
    }
}
