/*
 * Opens the stock hub's windows as a user would, through Open and Loaded, and checks their grids,
 * rights and stored data against rows seeded straight into the database. SeedStock builds a
 * warehouse, goods, sales and a category tree for the stock list and smart-purchase tests, while
 * NewSheet, Pick and Goods set up count sheets. The main window is never shown, so each window's
 * OnLoad is raised by hand. Dispose removes the stock windows after every test, so the next Open
 * finds a single window of each type. Rights are granted per test through the static
 * AuthorityManage list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ExcelPlus.UserControls;
using FlexCell;
using Xunit;
using Stt = DrameLio.Stt;

namespace ExcelPlus.Tests
{
    /// <summary>
    /// The 库存 hub, 商品库存, 智能采购 and 库存盘点单, opened and clicked as a user does.
    /// </summary>
    [Collection("server")]
    public class StockTests : IDisposable
    {
        readonly ServerFixture fixture;

        public StockTests(ServerFixture fixture)
        {
            this.fixture = fixture;
            // Every right is granted before each test, and single tests narrow it with Grant.
            Grant(k => true);
        }

        public void Dispose()
        {
            // xUnit disposes the class after each test. The windows are disposed here so that
            // Open's Single finds only the next test's window.
            foreach (Form f in fixture.Main.MdiChildren.Where(f => f is frm_picGoods || f is frm_商品库存 || f is frm_智能采购 || f is frm_库存盘点单))
            {
                f.Dispose();
            }
        }

        /// <summary>
        /// Every right on the codes chosen, sorted as the server sends them.
        /// </summary>
        static void Grant(Func<int, bool> codes)
        {
            // Codes come from DicValueName's keys, filtered and put in ascending order, each with
            // the same AuthorityEnum value. For example, k => k != 203 grants everything but 203.
            AuthorityManage.Authorities = AuthorityManage.DicValueName.Keys.Where(codes).OrderBy(k => k)
                .Select(k => new Authority(k, (AuthorityEnum)0x43f)).ToArray();
        }

        static object Sql(bool scalar, string sql, params object[] values)
        {
            Stt.cmd.CommandText = sql;
            // Values bind in order as @p0, @p1 and so on.
            for (int i = 0; i < values.Length; i++)
            {
                Stt.cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            if (scalar)
            {
                return Stt.cmd.ExecuteScalar();
            }
            // Non-scalar calls return the last inserted id, which is what Insert needs; callers
            // that run a delete or update ignore the value.
            Stt.cmd.ExecuteNonQuery();
            return Stt.Last_Insert_RowID();
        }

        static int Insert(string sql, params object[] values)
        {
            return (int)Sql(false, sql, values);
        }

        static decimal Scalar(string sql, params object[] values)
        {
            return Fun.ToDecimal(Sql(true, sql, values));
        }

        static decimal Stock(int ck, int sp)
        {
            return Scalar("select sl from spkcb where ckid = @p0 and spid = @p1", ck, sp);
        }

        static T Field<T>(object o, string name)
        {
            // Looks only on the runtime type, so the named field must be declared by the window
            // class itself.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Call(object o, string name, params object[] args)
        {
            // Searches public and non-public instance methods, so it reaches handlers and
            // protected methods such as OnClick and OnLoad.
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        static void Click(Form f, string button)
        {
            Call(Field<Control>(f, button), "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Runs act and answers each message box it shows with result.
        /// </summary>
        static void Answer(DialogResult result, Action act)
        {
            using (Timer t = new Timer { Interval = 50 })
            {
                t.Tick += delegate
                {
                    // Only forms whose type name is MessageBoxForm are answered, so other windows
                    // opened by act stay open.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        f.DialogResult = result;
                    }
                };
                t.Start();
                act();
            }
        }

        /// <summary>
        /// Opens the 库存 hub as the main window's nav tile does and clicks one of its buttons. The main window is never
        /// shown, so the windows get no Load of their own: it is raised here.
        /// </summary>
        T Open<T>(string caption) where T : Form
        {
            // G_库存 brings up the hub, and SetAuthority applies the current grants to its buttons
            // before the one whose Text is caption is clicked.
            fixture.Main.G_库存();
            frm_picGoods hub = fixture.Main.MdiChildren.OfType<frm_picGoods>().Single();
            hub.SetAuthority();
            Call(hub.Controls.Cast<Control>().Single(c => c.Text == caption), "OnClick", EventArgs.Empty);
            return Loaded(fixture.Main.MdiChildren.OfType<T>().Single());
        }

        static T Loaded<T>(T f) where T : Form
        {
            Call(f, "OnLoad", EventArgs.Empty);
            return f;
        }

        [Fact]
        public void HubButtonsFollowTheirRightsAndOpenEachWindowOnce()
        {
            Grant(k => k != 203);
            fixture.Main.G_库存();
            fixture.Main.G_库存();
            frm_picGoods hub = fixture.Main.MdiChildren.OfType<frm_picGoods>().Single();
            hub.SetAuthority();
            // Calling G_库存 twice still leaves one hub. With every right but 203, only the middle
            // control is disabled.
            Assert.Equal(new[] { true, false, true }, hub.Controls.Cast<Control>().Select(c => c.Enabled));

            // Two clicks on 智能采购 must still leave one such window, or Single throws.
            Open<frm_智能采购>("智能采购");
            Open<frm_智能采购>("智能采购");
            Open<frm_商品库存>("商品库存");
        }

        /// <summary>
        /// A new warehouse holding goods A (4, limits 10..50, picture, sold 100 two months ago and 7 last week) and B
        /// (20, lower limit 1), in categories 9101 and 9102, which the stored category tree lists.
        /// </summary>
        static int[] SeedStock()
        {
            int ck = Insert("insert into ckzlb(ckmc) values('库存测试仓')");
            MemoryStream png = new MemoryStream();
            // A 4 × 4 PNG stored in sptp gives goods A the picture that ShowPicture loads.
            new Bitmap(4, 4).Save(png, System.Drawing.Imaging.ImageFormat.Png);
            int a = Insert("insert into spzlb(spfl, spmc, kcxx, kcsx, sj, sptp) values(9101, '甲', 10, 50, 3, @p0)", png.ToArray());
            int b = Insert("insert into spzlb(spfl, spmc, kcxx, kcsx, sj) values(9102, '乙', 1, 30, 6)");
            Insert("insert into spkcb(spid, ckid, sl, je) values(@p0, @p1, 4, 8)", a, ck);
            Insert("insert into spkcb(spid, ckid, sl, je) values(@p0, @p1, 20, 80)", b, ck);
            foreach (int days in new[] { 60, 5 })
            {
                // fsrq holds DateTime ticks, so the two executed sales fall 60 and 5 days before
                // now.
                int h = Insert("insert into xsckdhzb(fsrq, djzt) values(@p0, 4)", DateTime.Now.AddDays(-days).Ticks);
                Insert("insert into xsckdmxb(hid, spid, sl) values(@p0, @p1, @p2)", h, a, days == 60 ? 100 : 7);
            }
            // Mono keeps no child nodes through BinaryFormatter, so the categories are top-level nodes.
            ArrayList nodes = new ArrayList { new TreeNode("甲类") { Tag = 9101 }, new TreeNode("乙类") { Tag = 9102 } };
            MemoryStream tree = new MemoryStream();
            // The stored value is an int 0 followed by the serialized ArrayList, and deleting
            // first leaves a single 'spfls' row.
            new BinaryWriter(tree).Write(0);
            new BinaryFormatter().Serialize(tree, nodes);
            Sql(false, "delete from nv where name = 'spfls'");
            Insert("insert into nv(name, value) values('spfls', @p0)", tree.ToArray());
            return new[] { ck, a, b };
        }

        [Fact]
        public void StockListFiltersByWarehouseAndCategoryAndMarksLowStock()
        {
            int[] s = SeedStock();
            Grant(k => k != 2);
            frm_商品库存 list = Open<frm_商品库存>("商品库存");
            Grid grid = Field<Grid>(list, "grid1");
            ComboBox ck = Field<ComboBox>(list, "cmb_ck");
            // Items are strings of an id and a name joined by a comma. Choosing one fills the grid
            // with that warehouse's goods: a header row plus A and B gives 3 rows.
            ck.SelectedItem = s[0] + ",库存测试仓";
            Assert.Equal(3, grid.Rows);
            // The order of A and B is not fixed, so a is A's row and 3 − a is B's.
            int a = grid.Cell(1, Field<int>(list, "c_spid")).Text == s[1].ToString() ? 1 : 2;
            Assert.Equal("4", grid.Cell(a, Field<int>(list, "c_sl")).Text);
            // A's 4 is under its lower limit of 10 and is marked red; B's 20 is above its limit of
            // 1.
            Assert.Equal(Color.Red, grid.Cell(a, Field<int>(list, "c_sl")).BackColor);
            Assert.NotEqual(Color.Red, grid.Cell(3 - a, Field<int>(list, "c_sl")).BackColor);
            // Only the sale of 7 five days ago counts in c_zjxl; the 100 sold 60 days ago does
            // not. B sold nothing, so its cell is empty.
            Assert.Equal("7", grid.Cell(a, Field<int>(list, "c_zjxl")).Text);
            Assert.Equal("", grid.Cell(3 - a, Field<int>(list, "c_zjxl")).Text);
            Call(list, "ShowPicture", a);
            Assert.NotNull(Field<PictureBox>(list, "pictureBox1").Image);

            TreeView tree = Field<TreeView>(list, "treeView1");
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => (int)n.Tag == 9101);
            // The handler is raised by hand after the node is set, and category 9101 hides B's
            // row.
            Call(list, "treeView1_AfterSelect", tree, null);
            Assert.True(grid.Row(a).Visible);
            Assert.False(grid.Row(3 - a).Visible);
            Assert.True(Field<Control>(list, "btn_zncg").Enabled);

            // a stored tree that can't be read is reported, and the list opens without categories
            list.Close();
            // With a value that cannot be read as the stored tree, the window raises a message
            // box, answered OK, and opens with an empty tree.
            Sql(false, "update nv set value = @p0 where name = 'spfls'", new byte[] { 0, 0, 0, 0, 1, 2, 3 });
            Answer(DialogResult.OK, () => list = Open<frm_商品库存>("商品库存"));
            Assert.Empty(Field<TreeView>(list, "treeView1").Nodes);
            list.Close();
        }

        [Fact]
        public void SmartPurchaseListsGoodsBelowTheLowerLimitWithTheQuantityUpToTheUpperLimit()
        {
            int[] s = SeedStock();
            // Goods with no stock row at all, a lower limit of 5 and an upper limit of 12.
            int never = Insert("insert into spzlb(spmc, kcxx, kcsx) values('丙', 5, 12)");
            frm_商品库存 list = Open<frm_商品库存>("商品库存");
            Click(list, "btn_zncg");
            Grid grid = Field<Grid>(Loaded(fixture.Main.MdiChildren.OfType<frm_智能采购>().Single()), "grid1");
            // Maps a goods id to the texts of grid columns 1 onward in its row, so row[0] is the
            // id column and row[k] is grid column k + 1.
            Func<int, string[]> rowOf = id => Enumerable.Range(1, grid.Rows - 1).Select(r => Enumerable.Range(1, grid.Cols - 1)
                .Select(c => grid.Cell(r, c).Text)).Single(r => r.First() == id.ToString()).ToArray();
            string[] row = rowOf(s[1]);
            // The suggested quantity is the upper limit minus stock: 50 − 4 = 46 for A.
            Assert.Equal(new[] { "甲", "库存测试仓", "4", "10", "50", "46" }, new[] { row[1], row[4], row[5], row[6], row[7], row[8] });
            row = rowOf(never);    // never bought: no stock row
            // With no stock row the warehouse is empty and stock is 0, giving 12 − 0 = 12.
            Assert.Equal(new[] { "丙", "", "0", "5", "12", "12" }, new[] { row[1], row[4], row[5], row[6], row[7], row[8] });
            // B's 20 is not below its lower limit of 1, so B is not listed.
            Assert.DoesNotContain(Enumerable.Range(1, grid.Rows - 1), r => grid.Cell(r, 1).Text == s[2].ToString());
        }

        /// <summary>
        /// A new count sheet on a new warehouse, with the clerk and warehouse picked through their lookups, opened by a
        /// user with the rights of 库存盘点单 and not those of 采购入库单.
        /// </summary>
        frm_库存盘点单 NewSheet(out int ck, bool goodsFirst = false)
        {
            ck = Insert("insert into ckzlb(ckmc) values('盘点仓')");
            Grant(k => k != 2);
            frm_库存盘点单 sheet = Open<frm_库存盘点单>("库存盘点单");
            Assert.True(Field<Control>(sheet, "btn_audit").Enabled);
            // Clerk id 1 and the new warehouse are chosen through the lookups' select handlers.
            // goodsFirst leaves the warehouse unset so goods can be picked before it.
            Call(sheet, "txtJbrInput_SelectItem", null, new SelectEventArgs(new[] { 1 }));
            if (!goodsFirst)
            {
                Call(sheet, "txtPdckInput_SelectItem", null, new SelectEventArgs(new[] { ck }));
            }
            return sheet;
        }

        /// <summary>
        /// Picks goods through the grid's lookup, filling rows from this one down.
        /// </summary>
        static void Pick(frm_库存盘点单 sheet, int row, params int[] goods)
        {
            // gridInput_SelectItem fills from the focused row down, so the cell is focused first.
            Field<Grid>(sheet, "grid1").Cell(row, 1).SetFocus();
            Call(sheet, "gridInput_SelectItem", null, new SelectEventArgs(goods));
        }

        static int Goods(int ck, decimal stock)
        {
            // Each call adds new goods with jj 2. A stock row is written only for a positive
            // quantity, valued at 2 per unit, so 0 leaves the goods with no stock in ck.
            int sp = Insert("insert into spzlb(spfl, spmc, jj) values(0, '盘点品', 2)");
            if (stock > 0)
            {
                Insert("insert into spkcb(spid, ckid, sl, je) values(@p0, @p1, @p2, @p3)", sp, ck, stock, stock * 2);
            }
            return sp;
        }

        static int SheetId(Form sheet)
        {
            return Field<int>(sheet, "selectedHzbID");
        }

        [Fact]
        public void CountSheetSavedAuditedReversedAndExecutedMovesStockToTheCount()
        {
            int ck;
            frm_库存盘点单 sheet = NewSheet(out ck);
            int sp1 = Goods(ck, 10), sp2 = Goods(ck, 0), sp3 = Goods(ck, 20);
            Grid grid = Field<Grid>(sheet, "grid1");
            Assert.Equal("盘点仓", Field<MyTextBox>(sheet, "txt_pdck").Text);
            Pick(sheet, 1, sp1, sp2);
            // sp3 arrives through the quick-input helper with quantity 5 and lands in row 3.
            sheet.InputHelper(new CallBackArgs { Id = { sp3 }, Price = { 0 }, Quantity = { 5 } });
            // Book quantities come from stock in the picked warehouse. sp2 has no stock row, so
            // its cell is empty rather than 0.
            Assert.Equal(new[] { "10", "", "20" }, new[] { 1, 2, 3 }.Select(r => grid.Cell(r, Field<int>(sheet, "c_zmsl")).Text));
            grid.Cell(1, Field<int>(sheet, "c_pdsl")).Text = "7";
            grid.Cell(2, Field<int>(sheet, "c_pdsl")).Text = "3";
            // The difference is count minus book: 7 − 10 = −3.00.
            Assert.Equal("-3.00", grid.Cell(1, Field<int>(sheet, "c_wcsl")).Text);
            // The total counted is 7 + 3 + 5 = 15.
            Assert.Equal("数量 15.00", Field<Label>(sheet, "lbl_num").Text);
            Click(sheet, "btn_save");
            Assert.Equal(15, Scalar("select sum(pdsl) from kcpddmxb where hid = @p0", SheetId(sheet)));

            // Audit, reverse audit and execute each raise message boxes, answered OK. Reverse
            // audit returns the state to 0 and makes the sheet editable again.
            Answer(DialogResult.OK, () => Click(sheet, "btn_audit"));
            Assert.Equal("2-审核", Field<Control>(sheet, "lbl_djzt").Text);
            Answer(DialogResult.OK, () => Field<ToolStripMenuItem>(sheet, "反向审核KToolStripMenuItem").PerformClick());
            Assert.Equal(0, Scalar("select djzt from kcpddhzb where id = @p0", SheetId(sheet)));
            Assert.True(Field<Control>(sheet, "btn_save").Enabled);

            Answer(DialogResult.OK, () => Click(sheet, "btn_exe"));
            // Execution sets stock to the counts: 10 → 7, nothing → 3 with a new stock row, and 20
            // → 5.
            Assert.Equal(new[] { 7m, 3m, 5m }, new[] { sp1, sp2, sp3 }.Select(sp => Stock(ck, sp)));
            Assert.Equal(4, Scalar("select djzt from kcpddhzb where id = @p0", SheetId(sheet)));

            int id = SheetId(sheet);
            sheet.Dispose();
            // A fresh window starts with execute enabled. Stepping forward reaches the executed
            // sheet, whose execute button is off.
            sheet = Open<frm_库存盘点单>("库存盘点单");
            Assert.True(Field<Control>(sheet, "btn_exe").Enabled);
            Click(sheet, "btn_forward");
            Assert.Equal(id, SheetId(sheet));
            Assert.Equal("4-执行", Field<Control>(sheet, "lbl_djzt").Text);
            Assert.False(Field<Control>(sheet, "btn_exe").Enabled);
        }

        [Fact]
        public void ExecuteLeavesUncountedGoodsAndReadsAMissingBookQuantityFromStock()
        {
            int ck;
            frm_库存盘点单 sheet = NewSheet(out ck, true);
            int sp1 = Goods(ck, 10), sp2 = Goods(ck, 8);
            Grid grid = Field<Grid>(sheet, "grid1");
            Pick(sheet, 1, sp1);
            // sp1 was picked before any warehouse, so its book quantity stays empty; sp2 is picked
            // after the warehouse is set.
            Call(sheet, "txtPdckInput_SelectItem", null, new SelectEventArgs(new[] { ck }));
            Pick(sheet, 2, sp2);
            grid.Cell(1, Field<int>(sheet, "c_pdsl")).Text = "6";
            Assert.Equal("", grid.Cell(1, Field<int>(sheet, "c_zmsl")).Text);

            // Execution sets sp1 to its count of 6 even though no book quantity was shown. sp2 was
            // never counted, so its 8 stays, and the warehouse still has only its two stock rows.
            Answer(DialogResult.OK, () => Click(sheet, "btn_exe"));
            Assert.Equal(6, Stock(ck, sp1));
            Assert.Equal(8, Stock(ck, sp2));
            Assert.Equal(2, Scalar("select count(*) from spkcb where ckid = @p0", ck));
        }

        [Fact]
        public void DeletedRowsAndBillsTakeTheirDetailRowsAlong()
        {
            int ck;
            frm_库存盘点单 sheet = NewSheet(out ck);
            int[] sp = { Goods(ck, 1), Goods(ck, 2), Goods(ck, 3) };
            Grid grid = Field<Grid>(sheet, "grid1");
            Pick(sheet, 1, sp);
            // Selecting the whole of row 1 makes the delete-row menu remove sp[0]. The saved
            // detail then holds only sp[1] and sp[2], which the sum of their ids checks.
            grid.Range(1, 0, 1, grid.Cols - 1).SelectCells();
            Answer(DialogResult.OK, () => Field<ToolStripMenuItem>(sheet, "删除行RToolStripMenuItem").PerformClick());
            Click(sheet, "btn_save");
            int id = SheetId(sheet);
            Assert.Equal(sp[1] + sp[2], Scalar("select sum(spid) from kcpddmxb where hid = @p0", id));

            // After the reload, row 1 holds sp[1], and its count of 9 must be saved over that
            // detail row.
            sheet.LoadDataTable(int.MaxValue);
            grid.Cell(1, Field<int>(sheet, "c_pdsl")).Text = "9";
            Click(sheet, "btn_save");
            Assert.Equal(9, Scalar("select pdsl from kcpddmxb where hid = @p0 and spid = @p1", id, sp[1]));

            // Deleting the bill must remove its head row and every detail row whose hid is its id.
            Answer(DialogResult.OK, () => Field<ToolStripMenuItem>(sheet, "删除单据DToolStripMenuItem").PerformClick());
            Assert.Equal(0, Scalar("select count(*) from kcpddhzb where id = @p0", id));
            Assert.Equal(0, Scalar("select count(*) from kcpddmxb where hid = @p0", id));
        }
    }
}
