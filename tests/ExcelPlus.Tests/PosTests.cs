/*
 * Exercises the sales hub, the POS window with its dialogs, the quick-input helper and a pushed
 * POS command, and checks the results in the database, in the POS window's public fields and in a
 * receipt file. The goods and member ids are static, so the constructor inserts the three goods
 * and the member card only in the first test instance, and it rewrites the 收银 settings and printer
 * name before every test. Message boxes answered through Ok are counted in answered, so a test can
 * assert how many were shown. Numbers from the database are compared as decimals through Num.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExcelPlus.Net;
using ExcelPlus.UserControls;
using Xunit;
using Stt = DrameLio.Stt;

namespace ExcelPlus.Tests
{
    /// <summary>
    /// 销售 hub, the POS window and its dialogs, the quick-input helper and a pushed POS command. The main window is not
    /// shown in the tests, so its MDI children do not show either: a window opened from its hub gets its Load run here.
    /// Modal dialogs and message boxes are answered from a timer of the test thread once they show.
    /// </summary>
    [Collection("server")]
    public class PosTests
    {
        /// <summary>
        /// Used both for the method lookups in Call and for the field lookups in Get.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Row ids of the seeded goods and member; cola stays 0 until the seeding has run.
        /// </summary>
        static int cola, chips, brush, member;
        /// <summary>
        /// The card number stored in hykh, which is different from the member's row id.
        /// </summary>
        static long card = 8800001;
        /// <summary>
        /// With the printer name set to "pos-test", the tests expect each printed receipt to end up
        /// in this file under the base directory.
        /// </summary>
        static string receipt = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pos-test.prn");
        /// <summary>
        /// Each xUnit test gets a new instance, so the count starts at 0 in every test.
        /// </summary>
        int answered;

        public PosTests()
        {
            if (cola == 0)
            {
                cola = Goods(6970000000017, "可乐", 3.5m, 50);
                chips = Goods(69700001, "薯片", 6, 0);
                brush = Goods(6970000000024, "牙刷", 0, 0);
                Exec("insert into hylxb(mc,jfbl,zk) values('金卡',10,0.9)");
                // Last_Insert_RowID, bound as @p1, is the id of the 金卡 row just inserted into
                // hylxb, so the member gets that type with jfbl 10 and zk 0.9.
                Exec("insert into hyzlb(hykh,hymc,hylxid,jf,jyk,zdtzje) values(@p0,'张三',@p1,300,100,20)", card, Stt.Last_Insert_RowID());
                member = Stt.Last_Insert_RowID();
            }
            // Operator 1, warehouse 1, cash account 1 and card account 2; the last setting,
            // syyxlshytz, is reset to 0.
            Settings(1, 1, 1, 2);
            Fun.PosPrinterName = "pos-test";
        }

        static int Goods(long sptm, string spmc, decimal sj, int sxjf)
        {
            // pybm is "CS" plus the name's initials plus "G", which is why the helper tests look
            // goods up with keys such as csspg and csklg.
            Exec("insert into spzlb(sptm,spmc,pybm,dw,pp,jj,sj,sxjf) values(@p0,@p1,@p2,'个','测试',1,@p3,@p4)", sptm, spmc, "CS" + Pinyin.GetInitials(spmc) + "G", sj, sxjf);
            int id = Stt.Last_Insert_RowID();
            Stt.SPRK(1, id, 100, 100);
            return id;
        }

        static void Settings(int jbr, int ck, int xj, int sk)
        {
            Fun.WriteSettings("syjbrid", jbr);
            Fun.WriteSettings("syfhckid", ck);
            Fun.WriteSettings("syxjzhid", xj);
            Fun.WriteSettings("syskzhid", sk);
            Fun.WriteSettings("syyxlshytz", 0);
        }

        static void Exec(string sql, params object[] p)
        {
            Stt.cmd.CommandText = sql;
            // Values are bound as @p0, @p1 and so on, in argument order.
            for (int i = 0; i < p.Length; i++) Stt.cmd.Parameters.AddWithValue("@p" + i, p[i]);
            Stt.cmd.ExecuteNonQuery();
        }

        static decimal Num(string sql, params object[] p)
        {
            Stt.cmd.CommandText = sql;
            for (int i = 0; i < p.Length; i++) Stt.cmd.Parameters.AddWithValue("@p" + i, p[i]);
            return Fun.ToDecimal(Stt.cmd.ExecuteScalar());
        }

        static object Call(object o, string name, params object[] args)
        {
            // Looks the method up by name alone, so the name has to be unique on the type, private
            // members included.
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        static Control Tile(Form hub, string text)
        {
            // Hub tiles are found by their Text, and there must be exactly one match.
            return hub.Controls.Cast<Control>().Single(c => c.Text == text);
        }

        static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                // DeclaredOnly, used while walking up the chain, makes the nearest declaration win
                // when a base class has a field of the same name.
                FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Runs act on the next shown form whose type is named name (a dialog or MessageBoxForm).</summary>
        static void When(string name, Action<Form> act)
        {
            // Must be armed before the call that shows the form. The timer disposes itself at the
            // first match, so act runs only once.
            Timer t = new Timer { Interval = 20 };
            t.Tick += delegate
            {
                // Matches by simple type name, so a MessageBoxForm is found whatever namespace it
                // comes from.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == name && x.Visible);
                if (f == null) return;
                t.Dispose();
                act(f);
            };
            t.Start();
        }

        static void When<T>(Action<T> act) where T : Form
        {
            When(typeof(T).Name, f => act((T)f));
        }

        void Ok()
        {
            When("MessageBoxForm", f => { answered++; f.DialogResult = DialogResult.OK; });
        }

        /// <summary>Types texts into the dialog's editable boxes in order, then clicks 确定.</summary>
        static void Fill(Form f, params string[] texts)
        {
            // Boxes are taken in f.Controls order, skipping read-only and disabled ones. Giving
            // fewer texts leaves the later boxes as they are, and giving more texts than boxes
            // throws.
            TextBox[] boxes = f.Controls.OfType<TextBox>().Where(b => !b.ReadOnly && b.Enabled).ToArray();
            for (int i = 0; i < texts.Length; i++) boxes[i].Text = texts[i];
            ((Button)f.AcceptButton).PerformClick();
        }

        static frm_POS销售 Open()
        {
            // G_销售 opens the hub, and clicking its 收银 tile puts the POS window into
            // Fun.FMain.frm_POS销售.
            Fun.FMain.G_销售();
            frm_picSale hub = Fun.FMain.MdiChildren.OfType<frm_picSale>().Single();
            Call(Tile(hub, "收银"), "OnClick", EventArgs.Empty);
            frm_POS销售 pos = Fun.FMain.frm_POS销售;
            // OnLoad is called by hand because an MDI child of a hidden main window is never
            // shown.
            Call(pos, "OnLoad", EventArgs.Empty);
            return pos;
        }

        static void Scan(frm_POS销售 pos, string box, string text)
        {
            TextBox t = Get<TextBox>(pos, box);
            t.Text = text;
            // Sends an Enter character to the box's own KeyPress handler, named after the box,
            // just as a scanner finishing a code would.
            Call(pos, box + "_KeyPress", t, new KeyPressEventArgs('\r'));
        }

        static string Cell(frm_POS销售 pos, int row, int field)
        {
            // The grid column is the field's position in headArray plus one; a field at index 3 is
            // read from column 4.
            return Get<MyGrid>(pos, "grid1").Cell(row, Array.IndexOf(pos.headArray, field) + 1).Text;
        }

        static void Click(frm_POS销售 pos, string button)
        {
            // Toolbar handlers are named "toolStripButton" + the button's text + "_Click".
            Call(pos, "toolStripButton" + button + "_Click", null, null);
        }

        static int LastSale()
        {
            // The id of the newest xsckdhzb row, which is taken to be the sale just booked.
            return (int)Num("select max(id) from xsckdhzb");
        }

        [Fact]
        public void HubOpensOnePosWindowThatMainRefersTo()
        {
            frm_POS销售 pos = Open();
            frm_picSale hub = Fun.FMain.MdiChildren.OfType<frm_picSale>().Single();
            // Loading the hub is what enables its tiles.
            Call(hub, "OnLoad", EventArgs.Empty);
            Assert.True(Tile(hub, "销售出库单").Enabled && Tile(hub, "收银").Enabled);
            Call(Tile(hub, "收银"), "OnClick", EventArgs.Empty);
            Assert.Same(pos, Fun.FMain.MdiChildren.OfType<frm_POS销售>().Single());
            Call(pos, "OnFormClosed", new FormClosedEventArgs(CloseReason.UserClosing));   // a window never shown closes without it
            pos.Close();
            // Closing the window clears the main window's reference to it.
            Assert.Null(Fun.FMain.frm_POS销售);
        }

        [Fact]
        public void EntryStaysOffUntil收银设置IsComplete()
        {
            // Warehouse 0 leaves the settings incomplete, so opening the window shows one message
            // box and keeps barcode entry disabled.
            Settings(1, 0, 1, 2);
            Ok();
            frm_POS销售 pos = Open();
            Assert.Equal(1, answered);
            Assert.False(Get<TextBox>(pos, "txt_sptm").Enabled);
            When<DrameLio.frm_收银设置>(f =>
            {
                // The dialog's boxes take their ids directly, and ck_tz being checked becomes
                // pos.lshytz = 1.
                foreach (string box in new[] { "txt_jbr", "txt_shck", "txt_xjzh" }) Get<MyTextBox>(f, box).Id = 1;
                Get<MyTextBox>(f, "txt_fkzh").Id = 2;
                Get<CheckBox>(f, "ck_tz").Checked = true;
                ((Button)f.AcceptButton).PerformClick();
            });
            Click(pos, "收银设置");
            Assert.True(Get<TextBox>(pos, "txt_sptm").Enabled);
            Assert.Equal(1, Fun.ReadInt32("syfhckid"));
            Assert.Equal(1, pos.lshytz);
            pos.Close();
        }

        [Fact]
        public void CheckoutBooksStockReceiptsBalancesAndMemberPoints()
        {
            File.Delete(receipt);
            decimal cash = Num("select zhye from yhzhb where id=1"), stock = Num("select sl from spkcb where spid=@p0", cola);
            // The member's jf, jyk and xfje are read before the sale so the asserts can compare
            // changes.
            decimal[] card0 = new[] { "jf", "jyk", "xfje" }.Select(c => Num("select " + c + " from hyzlb where id=@p0", member)).ToArray();
            frm_POS销售 pos = Open();
            Scan(pos, "txt_sptm", "6970000000017");     // EAN-13
            Scan(pos, "txt_sptm", "69700001");          // EAN-8
            Scan(pos, "txt_sptm", "69700001");
            When<frm_查找商品>(f => { Fill(f, "薯"); });       // empty entry opens the goods search
            Scan(pos, "txt_sptm", "");
            // Two scans of 69700001 plus one found through the search give 薯片 a quantity of 3 on
            // row 2.
            Assert.Equal("3.00", Cell(pos, 2, 4));
            Scan(pos, "txt_hytm", card.ToString());    // a card number, not a row id
            Assert.Equal(member, pos.hyid);
            Call(pos, "btn_clearHY_Click", null, null);
            When<frm_会员浏览>(f => { Fill(f, "8800001"); });
            Call(pos, "btn_hytm_Click", null, null);
            Assert.Equal(member, pos.hyid);

            // Row 1 is 可乐, the first goods scanned.
            MyGrid grid = Get<MyGrid>(pos, "grid1");
            grid.Range(1, 0, 1, 0).SelectCells();
            When<frm_修改数量>(f => Fill(f, "2"));
            Click(pos, "修改数量");                     // 可乐 ×2: 100 points for the gift
            Click(pos, "设为赠品");
            grid.Range(2, 0, 2, 0).SelectCells();
            When<frm_修改单价>(f => Fill(f, "5"));
            Click(pos, "修改单价");                     // 薯片 3 × 5 = 15
            When<frm_整单优惠>(f => Fill(f, "1"));
            Click(pos, "整单优惠");                     // (15 - 1) × 0.9 = 12.60 due, 1 point
            Assert.Equal(12.6m, pos.d_zje - pos.d_yhe - pos.hyyh);

            When<frm_收款>(f => Fill(f, "10", "0", "5"));  // cash 10, card 5: change 2.40
            Click(pos, "开始结算");
            int id = LastSale();
            // yhe holds 2.4, the change from 10 cash and 5 card paid against 12.60, while ywje and
            // wcje are both 12.60.
            Assert.Equal(new[] { 1, member, 1, 2.4m, 12.6m, 12.6m },
                new[] { "jbrid", "hyid", "ckid", "yhe", "ywje", "wcje" }.Select(c => Num("select " + c + " from xsckdhzb where id=@p0", id)));
            Assert.Equal(2, Num("select count(*) from xsckdmxb where hid=@p0", id));
            Assert.Equal(stock - 2, Num("select sl from spkcb where spid=@p0", cola));
            // The cash account grows by the 10 received less the 2.40 given back.
            Assert.Equal(cash + 7.6m, Num("select zhye from yhzhb where id=1"));
            Assert.Equal(7.6m, Num("select sum(h.je) from xsskdmxb m join xsskdhzb h on h.id=m.hid where m.xsckid=@p0 and h.zhid=1", id));
            Assert.Equal(5, Num("select h.syjyk from xsskdmxb m join xsskdhzb h on h.id=m.hid where m.xsckid=@p0 and h.hyid=@p1 and h.syjyk>0", id, member));
            // Points gain 1 for the sale and lose 100 for the gift, the card balance drops by the
            // 5 paid from it, and xfje grows by 12.60.
            Assert.Equal(new[] { card0[0] + 1 - 100, card0[1] - 5, card0[2] + 12.6m }, new[] { "jf", "jyk", "xfje" }.Select(c => Num("select " + c + " from hyzlb where id=@p0", member)));
            // The bill number is "CK" and the id padded to six digits, so id 42 gives CK000042,
            // and the receipt prints NO.000042.
            string number = "CK" + id.ToString().PadLeft(6, '0');
            Assert.Equal(number, Get<Control>(pos, "lbl_djbh").Text);
            string text = File.ReadAllText(receipt);
            Assert.Contains("收银流水号:NO." + number.Substring(2), text);
            Assert.Contains("会员卡号：8800001", text);
            Assert.Contains("卡 消 费：5.00", text);
            Assert.Contains("可用积分：" + (card0[0] + 1 - 100), text);

            File.Delete(receipt);
            Scan(pos, "txt_sptm", "69700001");
            When<frm_收款>(f => Fill(f, "6"));
            Click(pos, "开始结算");
            Assert.Equal(id + 1, LastSale());
            text = File.ReadAllText(receipt);
            Assert.Contains("NO." + (id + 1).ToString().PadLeft(6, '0'), text);
            Assert.DoesNotContain("会员卡号", text);
            // A sale following a member sale is booked on hyid 1, so the member does not carry
            // over after checkout.
            Assert.Equal(1, Num("select hyid from xsckdhzb where id=@p0", id + 1));
            File.Delete(receipt);
            pos.Close();
        }

        [Fact]
        public void ReprintRepeatsThisWindowsLastReceiptAndNothingBeforeOne()
        {
            frm_POS销售 pos = Open();
            // The first window is closed through OnFormClosed, so Open builds a new window.
            Call(pos, "OnFormClosed", new FormClosedEventArgs(CloseReason.UserClosing));
            pos.Close();
            pos = Open();                               // a new window has printed nothing yet
            File.Delete(receipt);
            Click(pos, "重打小票");
            // Reprinting before this window has sold anything writes no receipt.
            Assert.False(File.Exists(receipt));
            Scan(pos, "txt_sptm", "69700001");
            When<frm_收款>(f => Fill(f, "6"));
            Click(pos, "开始结算");
            File.Delete(receipt);
            Click(pos, "重打小票");
            Assert.Contains("NO." + LastSale().ToString().PadLeft(6, '0'), File.ReadAllText(receipt));
            File.Delete(receipt);
            pos.Close();
        }

        [Fact]
        public void PaymentAndNumberDialogsRefuseWhatCannotBePaid()
        {
            frm_收款 pay = new frm_收款(0, 1, false, 0, 0, 10);
            // Each Ok inside the handler arms the next message-box answer before the Fill that
            // triggers it.
            When<frm_收款>(f => { Ok(); Fill(f, "8"); Ok(); Fill(f, "x"); Fill(f, "12"); });
            Assert.Equal(DialogResult.OK, pay.ShowDialog());
            Assert.Equal(2, answered);                       // a walk-in short by 2, then not a number
            Assert.Equal(new[] { 12, 10, 2m }, new[] { pay.d_cash, pay.d_recv_cash, pay.d_zl });

            pay = new frm_收款(0, 5, true, 20, 30, 100);
            // The dialog stays open through the two refused entries, and only the third Fill
            // closes it with OK.
            When<frm_收款>(f => { Ok(); Fill(f, "0", "0", "25"); Ok(); Fill(f, "40", "0", "20"); Fill(f, "50", "0", "20"); });
            Assert.Equal(DialogResult.OK, pay.ShowDialog());
            Assert.Equal(4, answered);                       // over the card balance, then past the overdraft of 30
            Assert.Equal(new[] { 50, 0, 20m }, new[] { pay.d_recv_cash, pay.d_zl, pay.d_car_use });

            // With 1 as the first argument, paying 0 on a walk-in is accepted.
            pay = new frm_收款(1, 1, false, 0, 0, 10);
            When<frm_收款>(f => Fill(f, "0"));
            Assert.Equal(DialogResult.OK, pay.ShowDialog()); // 允许临时会员透支
        }

        [Fact]
        public void MemberCardsAreAddedRechargedFrozenAndMoved()
        {
            frm_POS销售 pos = Open();
            // The three editable boxes take the card number, the name and the phone number.
            When<frm_添加会员资料>(f => Fill(f, "7700001", "李四", "139"));
            Click(pos, "添加会员");
            Scan(pos, "txt_hytm", "7700001");
            int id = pos.hyid;
            Assert.Equal(1, Num("select count(*) from hyzlb where id=@p0 and hymc='李四' and sfsx=1", id));
            decimal bank = Num("select zhye from yhzhb where id=2");
            // The second payment account in the combo puts the 50 into account 2 and onto the
            // card's jyk.
            When<frm_会员卡充值>(f => { ((ComboBox)f.Controls.OfType<ComboBox>().Single()).SelectedIndex = 1; Fill(f, "50"); });
            Click(pos, "会员充值");
            Assert.Equal(bank + 50, Num("select zhye from yhzhb where id=2"));
            Assert.Equal(50, Num("select jyk from hyzlb where id=@p0", id));

            // Freezing and unfreezing each ask one question, answered with OK.
            Ok();
            Click(pos, "冻结");
            Assert.False(pos.IsAvailCard);
            Assert.Equal(0, Num("select sfsx from hyzlb where id=@p0", id));
            Ok();
            Click(pos, "卡解冻");
            Assert.True(pos.IsAvailCard);

            When<frm_换发新卡>(f => Fill(f, "7700001", "7700002"));
            Click(pos, "换发新卡");
            Assert.Equal(7700002, Num("select hykh from hyzlb where id=@p0", id));
            // The new number is already someone else's, so the dialog shows a message and is then
            // closed without changing the number.
            When<frm_换发新卡>(f => { Ok(); Fill(f, "7700002", card.ToString()); f.Close(); });
            Click(pos, "换发新卡");                         // the new number belongs to another member
            Assert.Equal(7700002, Num("select hykh from hyzlb where id=@p0", id));
            pos.Close();
        }

        [Fact]
        public void QuickInputHandsGoodsOverAtTheFrontWindowsPrice()
        {
            frm_POS销售 pos = Open();
            frm_picPurchaseInStock bill = new frm_picPurchaseInStock();
            // Fun.TopForm decides which price the helper lists: 进价 for the purchase window and 售价
            // for the POS window, re-read when the helper is activated.
            Fun.TopForm = bill;
            frm_InputHelper helper = new frm_InputHelper();
            helper.Show();
            FlexCell.Grid list = Get<FlexCell.Grid>(helper, "grid2");
            Assert.Equal("进价", list.Cell(0, 3).Text);
            Fun.TopForm = pos;
            Call(helper, "OnActivated", EventArgs.Empty);
            Assert.Equal("售价", list.Cell(0, 3).Text);
            Get<TextBox>(helper, "txt_key").Text = "csspg";
            Assert.Equal("6", list.Cell(1, 3).Text);
            Message msg = Message.Create(IntPtr.Zero, 0x100, (IntPtr)Keys.Add, IntPtr.Zero);
            // Two presses of Add set the quantity to 2, and btn_okEvent hands the line to the POS
            // window.
            for (int i = 0; i < 2; i++) Call(helper, "ProcessCmdKey", msg, Keys.Add);
            Call(helper, "btn_okEvent", null, EventArgs.Empty);
            // Row 1 gets the goods id, the price 6 and the quantity 2, so d_zje is 12.
            Assert.Equal(new[] { chips.ToString(), "6", "2" }, new[] { 2, 3, 4 }.Select(c => Cell(pos, 1, c)));
            Assert.Equal(12, pos.d_zje);

            msg = Message.Create(IntPtr.Zero, 0x100, (IntPtr)Keys.Delete, IntPtr.Zero);
            // The POS window deletes the only line, which brings d_zje back to 0.
            Call(helper, "ProcessCmdKey", msg, Keys.Delete);  // handed on to the POS window: 删除行
            Assert.Equal(0, pos.d_zje);
            helper.Close();
            bill.Close();
            pos.Close();
        }

        [Fact]
        public void QuickInputOnAMemberSaleCountsPointsPerUnitAndRefreshesTheTotals()
        {
            frm_POS销售 pos = Open();
            Scan(pos, "txt_hytm", card.ToString());
            Fun.TopForm = pos;
            // F9 reaches the main window through ProcessCmdKey and opens the helper kept in
            // Frm输入小帮手.
            Call(Fun.FMain, "ProcessCmdKey", Message.Create(IntPtr.Zero, 0x100, (IntPtr)Keys.F9, IntPtr.Zero), Keys.F9);
            frm_InputHelper helper = Fun.FMain.Frm输入小帮手;
            Get<TextBox>(helper, "txt_key").Text = "csklg";
            Message msg = Message.Create(IntPtr.Zero, 0x100, (IntPtr)Keys.Add, IntPtr.Zero);
            for (int i = 0; i < 2; i++) Call(helper, "ProcessCmdKey", msg, Keys.Add);
            Call(helper, "btn_okEvent", null, EventArgs.Empty);
            Assert.Equal("100", Cell(pos, 1, 13));            // new goods ×2: twice 可乐's 50 points
            Call(helper, "btn_okEvent", null, EventArgs.Empty);  // the same goods again: the line holds 4
            // 4 × 3.5 × 0.9 = 12.60, the 金卡 discount applied to the four 可乐.
            Assert.Equal(new[] { "4", "12.60" }, new[] { "lbl_sl", "lbl_ysk" }.Select(l => Get<Control>(pos, l).Text));
            helper.Close();
            pos.Close();
        }

        [Fact]
        public void APushedPosCommandIsBookedLikeACheckout()
        {
            frm_POS销售 pos = Open();
            decimal stock = Num("select sl from spkcb where spid=@p0", chips), bank = Num("select zhye from yhzhb where id=2");
            decimal jf = Num("select jf from hyzlb where id=@p0", member), xfje = Num("select xfje from hyzlb where id=@p0", member);
            AddPOSCommand c = new AddPOSCommand
            {
                jbrid = 1, hyid = member, hyjf = 3, ckid = 1, xjzhid = 1, yhzhid = 2, ywje = 30, yhje = 0, xjskje = 0, yhskje = 30, bz = "推送",
                ValidLength = 8, Values = new object[,] { { 0, 0, chips, 6.0, 5.0, 30.0, 0.0, "" } },
                ColumnTpye = new[] { Net.DataType.Int32, Net.DataType.Int32, Net.DataType.Int32, Net.DataType.Double, Net.DataType.Double, Net.DataType.Double, Net.DataType.Double, Net.DataType.String },
            };
            Packet p = new Packet();
            p.Commands.Add(c);
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            // LoadPacket is given 32 zero bytes ahead of the packet body.
            w.Write(new byte[32]);
            p.WriteToStream(w);
            DBCommandRunner.LoadPacket(m.ToArray());

            int id = LastSale();
            // The bz "推送" is stored with "POS销售" added to it.
            Assert.Equal("推送POS销售", Convert.ToString(Stt.GetStringFieldById("xsckdhzb", "bz", id)));
            Assert.Equal(30, Num("select je from xsckdmxb where hid=@p0 and spid=@p1", id, chips));
            Assert.Equal(stock - 5, Num("select sl from spkcb where spid=@p0", chips));
            // yhskje 30 goes to yhzhid 2, and no cash is booked.
            Assert.Equal(bank + 30, Num("select zhye from yhzhb where id=2"));
            Assert.Equal(30, Num("select wcje from xsckdhzb where id=@p0", id));
            Assert.Equal(new[] { jf + 3, xfje + 30 }, new[] { "jf", "xfje" }.Select(f => Num("select " + f + " from hyzlb where id=@p0", member)));
            // The pushed sale leaves the open POS window on hyid 1.
            Assert.Equal(1, pos.hyid);
            pos.Close();
        }

        [Fact]
        public void ClerkClearAllAndZeroPricedGiftsFollowTheSale()
        {
            frm_POS销售 pos = Open();
            Exec("insert into ygzlb(xm,zw) values('营业员乙','')");
            int clerk = Stt.Last_Insert_RowID();
            // Chooses the new employee as the operator through the selection handler, the same way
            // a pick from the list would.
            Call(pos, "txtJbrInput_SelectItem", null, new SelectEventArgs(new[] { clerk }));
            Scan(pos, "txt_hytm", card.ToString());
            // The 0-priced, no-point 牙刷 uses no card points.
            Scan(pos, "txt_sptm", "6970000000024");     // price 0 and no points: ReSum passes over it
            Assert.Equal(0, pos.card_mark_use);
            Scan(pos, "txt_sptm", "69700001");
            When<frm_整单优惠>(f => Fill(f, "2"));
            Click(pos, "整单优惠");
            // 全部清除 asks first; after OK the discount, the total and the member are reset.
            Ok();
            Click(pos, "全部清除");
            Assert.Equal(new[] { 0, 0, 1m }, new[] { pos.d_yhe, pos.d_zje, pos.hyid });

            Scan(pos, "txt_sptm", "69700001");
            When<frm_收款>(f => Fill(f, "6"));
            Click(pos, "开始结算");
            Assert.Equal(clerk, Num("select jbrid from xsckdhzb where id=@p0", LastSale()));
            Assert.Equal(6, Num("select ywje from xsckdhzb where id=@p0", LastSale()));
            // The chosen operator is written back to the syjbrid setting as well as onto the sale.
            Assert.Equal(clerk, Fun.ReadInt32("syjbrid"));
            pos.Close();
        }
    }
}
