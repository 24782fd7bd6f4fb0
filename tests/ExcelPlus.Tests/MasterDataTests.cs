/*
 * Drives the master-data windows opened from the 资料 hub entirely through reflection. Open invokes
 * one of the hub's private click handlers and returns the single MDI child of the requested type.
 * Click raises a control's protected OnClick, and Get reads private fields anywhere up the type
 * hierarchy. Modal answers a modal dialog from a timer that runs inside that dialog's own message
 * loop. Every database check goes through the shared Stt.cmd command, via Scalar, Row and Exec,
 * and each of these replaces the command text before it runs.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExcelPlus.UserControls;
using Xunit;
using Stt = DrameLio.Stt;

namespace ExcelPlus.Tests
{
    /// <summary>
    /// The 资料 hub's windows, opened from the hub's buttons as frm_Main opens the hub, driven through their buttons.
    /// </summary>
    [Collection("server")]
    public class MasterDataTests
    {
        /// <summary>
        /// Comes from the "server" collection, so every test in this class works against the same
        /// main window and the same database.
        /// </summary>
        readonly ServerFixture fixture;

        public MasterDataTests(ServerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Walks from the runtime type up through each base class, because GetField does not return
        /// private fields that a base type declares. Throws MissingFieldException when no class in
        /// the chain declares the name, so a renamed designer field fails the test at once.
        /// </summary>
        static object Get(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        static void Click(object button)
        {
            // Invokes the protected Control.OnClick by reflection. This raises the control's Click
            // event directly, and the control does not need to be visible or focusable.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
        }

        static void Click(object form, string button)
        {
            // Looks the button up by its field name on the form, then raises its Click.
            Click(Get(form, button));
        }

        /// <summary>
        /// Clicks a hub button and returns the window it opened (the one already open when clicked twice).
        /// </summary>
        T Open<T>(string handler) where T : MasterForm
        {
            // G_资料 runs before every lookup, and Single then needs exactly one hub among the MDI
            // children, so a repeated call has to reuse the hub that is already open.
            fixture.Main.G_资料();
            frm_picZiliao hub = fixture.Main.MdiChildren.OfType<frm_picZiliao>().Single();
            // The hub handlers are private event methods taking (sender, EventArgs), and the
            // sender passed is null.
            typeof(frm_picZiliao).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(hub, new object[] { null, EventArgs.Empty });
            return fixture.Main.MdiChildren.OfType<T>().Single();
        }

        /// <summary>
        /// Runs open (which shows a modal T), then, inside T's modal loop, inside(T); T is closed afterwards.
        /// </summary>
        static void Modal<T>(Action open, Action<T> inside) where T : Form
        {
            // A WinForms Timer ticks on the UI thread's message loop. While open() is blocked in
            // ShowDialog, the dialog's modal loop processes those ticks, so the callback runs
            // while the dialog is up.
            Timer timer = new Timer { Interval = 50 };
            Exception error = null;
            timer.Tick += (s, e) =>
            {
                // Takes the most recently opened form of type T that is both visible and modal.
                // With Form as T, this is whatever box the click put up. Until such a form shows,
                // the tick returns and waits another 50 ms.
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && f.Modal);
                if (form == null) return;
                // Stops before inside runs, so that a nested Modal call inside, which opens
                // another dialog, is not picked up by this outer timer again.
                timer.Stop();
                // A throw inside a Tick handler would escape through the dialog's message loop, so
                // the exception is kept here and rethrown after open() returns.
                try { inside(form); } catch (Exception ex) { error = ex; }
                // Closing ends ShowDialog so that open() can return, even when inside set no
                // DialogResult.
                form.Close();
            };
            timer.Start();
            open();
            // If open() never showed a T, inside was never called, and this test step passes
            // without touching a dialog.
            timer.Dispose();
            if (error != null) throw new Exception("inside the dialog", error);
        }

        /// <summary>
        /// Deletes the grid's row through 删除, answering its question with OK; the row is gone from the table.
        /// </summary>
        static void Delete(MasterForm form, int row)
        {
            // Reads the id before the delete, because afterwards the row index no longer points at
            // that record.
            MasterGrid g = form.Grid;
            int id = g.Id(row);
            // Selecting the row's column 0 is what marks it as the row btn_delete works on.
            g.Range(row, 0, row, 0).SelectCells();
            Modal<Form>(() => Click(form, "btn_delete"), box => box.DialogResult = DialogResult.OK);
            // The count is compared with 0L because the assertion expects ExecuteScalar to return
            // count(*) as a long.
            Assert.Equal(0L, Scalar("select count(*) from " + g.Table + " where id = @id", id));
        }

        static object Scalar(string sql, object id = null)
        {
            Stt.cmd.CommandText = sql;
            if (id != null) Stt.cmd.Parameters.AddWithValue("@id", id);
            return Stt.cmd.ExecuteScalar();
        }

        /// <summary>
        /// Keeps the reader in Stt.reader and closes it before returning, so the shared command can
        /// run the next query. Read must find a row, and the first `columns` values come back in
        /// select order.
        /// </summary>
        static object[] Row(string sql, int id, int columns)
        {
            Stt.cmd.CommandText = sql;
            Stt.cmd.Parameters.AddWithValue("@id", id);
            Stt.reader = Stt.cmd.ExecuteReader();
            Assert.True(Stt.reader.Read());
            object[] row = Enumerable.Range(0, columns).Select(i => Stt.reader.GetValue(i)).ToArray();
            Stt.reader.Close();
            return row;
        }

        static void Exec(string sql, object id = null)
        {
            Stt.cmd.CommandText = sql;
            if (id != null) Stt.cmd.Parameters.AddWithValue("@id", id);
            Stt.cmd.ExecuteNonQuery();
        }

        static int RowOf(MasterGrid g, int id)
        {
            // Row 0 is the header, so data rows run from 1 to Rows-1; for example, Rows = 4 gives
            // rows 1, 2 and 3. Single fails if the id is on no row or on more than one row.
            return Enumerable.Range(1, g.Rows - 1).Single(r => g.Id(r) == id);
        }

        /// <summary>
        /// 新增 then 保存 writes a row; 修改 then 保存 changes it; 删除 removes it.
        /// </summary>
        static void AddChangeDelete(MasterForm form, string table, string field, string first, string second)
        {
            MasterGrid g = form.Grid;
            Click(form, "btn_add");
            // The new row is appended last. Grid column 2 holds g.Fields[0], as the goods test's
            // IndexOf(g.Fields, name) + 2 shows, and here it is the field being checked.
            g.Cell(g.Rows - 1, 2).Text = first;
            Click(form, "btn_save");
            // Takes max(id) as the new row's id, which holds as long as ids increase and nothing
            // else inserts in between.
            int id = Convert.ToInt32(Scalar("select max(id) from " + table));
            Assert.Equal(first, g.Text(RowOf(g, id), field));
            // After a save the grid is locked, so btn_edit has to come before the next change.
            Assert.True(g.Locked);

            Click(form, "btn_edit");
            g.Cell(RowOf(g, id), 2).Text = second;
            Click(form, "btn_save");
            Assert.Equal(second, Scalar("select " + field + " from " + table + " where id = @id", id));

            Delete(form, RowOf(g, id));
            // Besides the table check inside Delete, the id must also be gone from every grid row.
            Assert.DoesNotContain(Enumerable.Range(1, g.Rows - 1), r => g.Id(r) == id);
        }

        /// <summary>
        /// Each case gives a hub handler, the table its window edits, and the column shown in grid
        /// column 2.
        /// </summary>
        [Theory]
        [InlineData("btn_depot_Click", "ckzlb", "ckmc")]
        [InlineData("btn_employee_Click", "ygzlb", "xm")]
        [InlineData("btn_zcxm_Click", "zcxmb", "mc")]
        [InlineData("btn_srxm_Click", "srxmb", "mc")]
        public void PlainWindowsAddChangeAndDeleteTheirTablesRows(string handler, string table, string field)
        {
            MasterForm form = Open<MasterForm>(handler);
            // A second click on the same handler must return the window that is already open.
            Assert.Same(form, Open<MasterForm>(handler));
            AddChangeDelete(form, table, field, "甲", "乙");
            form.Close();
        }

        [Fact]
        public void DeletingAsksFirstAndKeepsLaterEditsOnTheirRows()
        {
            frm_仓库资料 form = Open<frm_仓库资料>("btn_depot_Click");
            MasterGrid g = form.Grid;
            // Two rows are added in one 新增 session and saved together, so the first of them sits
            // directly above kept, hence RowOf(kept) - 1.
            Click(form, "btn_add");
            g.Cell(g.Rows - 1, 2).Text = "待删";
            Click(form, "btn_add");
            g.Cell(g.Rows - 1, 2).Text = "留下";
            Click(form, "btn_save");
            int kept = Convert.ToInt32(Scalar("select max(id) from ckzlb"));
            int row = RowOf(g, kept) - 1;

            // Cancelling the confirmation must leave the row in ckzlb.
            Modal<Form>(() => { g.Range(row, 0, row, 0).SelectCells(); Click(form, "btn_delete"); }, box => box.DialogResult = DialogResult.Cancel);
            Assert.Equal(1L, Scalar("select count(*) from ckzlb where id = @id", g.Id(row)));

            // Column 3 of kept is edited, then the row above it is deleted, and only after that is
            // the form saved. The asserts require the pending edit to land on kept's record even
            // though the delete moved kept up one row index.
            Click(form, "btn_edit");
            g.Cell(RowOf(g, kept), 3).Text = "张三";
            Delete(form, row);
            Click(form, "btn_save");
            Assert.Equal("张三", Scalar("select fzr from ckzlb where id = @id", kept));
            Assert.Equal("留下", Scalar("select ckmc from ckzlb where id = @id", kept));
            form.Close();
        }

        [Fact]
        public void SuppliersAreDwhzbRowsOfTheSupplierTypeWithTheirInitials()
        {
            // A dwhzb row with dwlxid 2 must not appear in this window's grid.
            Exec("insert into dwhzb(dwmc, dwlxid) values('某客户', 2)");
            frm_供应商资料 form = Open<frm_供应商资料>("btn_custom_Click");
            MasterGrid g = form.Grid;
            Assert.DoesNotContain(Enumerable.Range(1, g.Rows - 1), r => g.Text(r, "dwmc") == "某客户");

            Click(form, "btn_add");
            g.Cell(g.Rows - 1, 2).Text = "华联超市";
            Click(form, "btn_save");
            int id = Convert.ToInt32(Scalar("select max(id) from dwhzb"));
            // The saved row must point at the dwlxb row named 供应商, and its pybm must hold the
            // Pinyin initials of the name.
            Assert.Equal("供应商", Scalar("select mc from dwlxb where id = (select dwlxid from dwhzb where id = @id)", id));
            Assert.Equal(Pinyin.GetInitials("华联超市"), Scalar("select pybm from dwhzb where id = @id", id));

            Click(form, "btn_edit");
            g.Cell(RowOf(g, id), 2).Text = "联华超市";
            Click(form, "btn_save");
            // Renaming a row recomputes pybm in the grid as well as in the table.
            Assert.Equal(Pinyin.GetInitials("联华超市"), g.Text(RowOf(g, id), "pybm"));
            Delete(form, RowOf(g, id));
            form.Close();
        }

        [Fact]
        public void MembersKeepTypeBirthdayAndStateAndLeaveTheWalkInRowOut()
        {
            frm_会员资料 form = Open<frm_会员资料>("btn_hyzl_Click");
            MasterGrid g = form.Grid;
            // The hyzlb row with id 1 is not listed in this window.
            Assert.DoesNotContain(Enumerable.Range(1, g.Rows - 1), r => g.Id(r) == 1);

            Click(form, "btn_add");
            int row = g.Rows - 1;
            // A new row starts with the member type shown as 普通会员.
            Assert.Equal("普通会员", g.Text(row, "hylxid"));
            g.Cell(row, 2).Text = "880001";
            g.Cell(row, 3).Text = "王五";
            g.Cell(row, 10).Text = new DateTime(1990, 5, 1).ToShortDateString();
            Click(form, "btn_save");
            int id = Convert.ToInt32(Scalar("select max(id) from hyzlb"));
            // hykh is stored as the integer 880001, hylxid as 1, sfsx as 1 and jf as 0. sr holds
            // the whole-day OLE Automation number, so 1990-05-01 is stored as 32994.
            Assert.Equal(new object[] { 880001L, 1L, 1L, (long)new DateTime(1990, 5, 1).ToOADate(), 0L },
                Row("select hykh, hylxid, sfsx, sr, jf from hyzlb where id = @id", id, 5));

            Click(form, "btn_edit");
            // Column 9 is set to "0" and the birthday in column 10 is cleared. The table then
            // stores 0 in both sfsx and sr, while the grid shows an empty birthday.
            g.Cell(RowOf(g, id), 9).Text = "0";
            g.Cell(RowOf(g, id), 10).Text = "";
            Click(form, "btn_save");
            Assert.Equal(0L, Scalar("select sfsx from hyzlb where id = @id", id));
            Assert.Equal(0L, Scalar("select sr from hyzlb where id = @id", id));
            Assert.Equal("", g.Text(RowOf(g, id), "sr"));
            Delete(form, RowOf(g, id));
            form.Close();
        }

        [Fact]
        public void ABirthdayThatIsNoDateIsRefusedAndNothingIsWritten()
        {
            frm_会员资料 form = Open<frm_会员资料>("btn_hyzl_Click");
            MasterGrid g = form.Grid;
            object count = Scalar("select count(*) from hyzlb");
            Click(form, "btn_add");
            g.Cell(g.Rows - 1, 3).Text = "赵六";
            Click(form, "btn_add");
            // Only the second row gets the bad date, yet the unchanged count shows that the valid
            // first row is not written either.
            g.Cell(g.Rows - 1, 10).Text = "2001-13-45";
            string message = null;
            // The box's private msgbox_text field is read while the box is shown.
            Modal<Form>(() => Click(form, "btn_save"), box => message = (string)Get(box, "msgbox_text"));
            Assert.Contains("生日", message);
            Assert.Equal(count, Scalar("select count(*) from hyzlb"));
            form.Close();
        }

        [Fact]
        public void ALookupColumnOffersTheNamesOfTheTableItPointsTo()
        {
            Exec("insert into hylxb(mc) values('未用类型')");
            frm_会员资料 form = Open<frm_会员资料>("btn_hyzl_Click");
            MasterGrid g = form.Grid;
            Click(form, "btn_add");
            g.Cell(g.Rows - 1, 4).SetFocus();
            // F4 is delivered through the grid's protected OnKeyDown with column 4 of the new row
            // focused, and this fills the grid's private dropList.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(g, new object[] { new KeyEventArgs(Keys.F4) });
            ListBox list = (ListBox)Get(g, "dropList");
            // The list must hold one entry per hylxb row, including the type that no member uses.
            // The count is cast to long to match count(*).
            Assert.Equal(Scalar("select count(*) from hylxb"), (long)list.Items.Count);
            Assert.Contains("未用类型", list.Items.Cast<string>());
            form.Close();
        }

        [Fact]
        public void AuxiliaryDataEditsBrandsUnitsAndMemberTypesOnTheirTabs()
        {
            frm_辅助资料 form = Open<frm_辅助资料>("btn_fzzl_Click");
            // Tab index 1 edits jldwzlb, tab 0 edits ppzlb and tab 2 edits hylxb, and form.Grid
            // follows the selected tab.
            form.TabControl.SelectedItem = form.TabControl.Items[1];
            AddChangeDelete(form, "jldwzlb", "mc", "箱", "盒");
            form.TabControl.SelectedItem = form.TabControl.Items[0];
            AddChangeDelete(form, "ppzlb", "mc", "可口可乐", "百事");

            form.TabControl.SelectedItem = form.TabControl.Items[2];
            MasterGrid g = form.Grid;
            Click(form, "btn_add");
            g.Cell(g.Rows - 1, 2).Text = "钻石卡";
            g.Cell(g.Rows - 1, 3).Text = "10";
            Click(form, "btn_save");
            Assert.Equal(10L, Scalar("select jfbl from hylxb where mc = '钻石卡'"));
            // Only mc and jfbl are typed, so zk is saved as 1.0.
            Assert.Equal(1.0, Scalar("select zk from hylxb where mc = '钻石卡'"));
            form.Close();
        }

        [Fact]
        public void GoodsDialogSavesGoodsRowsAndItsButtonsAddBrandsAndSuppliers()
        {
            // The unit 瓶 is inserted so that cmb_dw can select it.
            Exec("insert into jldwzlb(mc) values('瓶')");
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // A 2×2 image is encoded as PNG bytes and later put straight into the dialog's
            // picBuffer as the goods picture.
            new System.Drawing.Bitmap(2, 2).Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            byte[] png = ms.ToArray();
            frm_商品资料 form = Open<frm_商品资料>("btn_goods_Click");
            CategoryTreeView tree = (CategoryTreeView)Get(form, "tree");
            int before = Convert.ToInt32(Scalar("select count(*) from spzlb"));
            Modal<frm_添加商品资料>(() => Click(form, "btn_add"), dialog =>
            {
                // The brand and supplier windows open modally from the dialog, on the brand tab
                // and with a new row last. After each one saves, the new name is offered in the
                // dialog's combos.
                Modal<frm_辅助资料>(() => Click(dialog, "btn_pp"), aux =>
                {
                    Assert.Same(aux.TabControl.Items[0], aux.TabControl.SelectedItem);
                    aux.Grid.Cell(aux.Grid.Rows - 1, 2).Text = "农夫 山泉";
                    Click(aux, "btn_save");
                });
                Modal<frm_供应商资料>(() => Click(dialog, "btn_gys"), gys =>
                {
                    gys.Grid.Cell(gys.Grid.Rows - 1, 2).Text = "水厂";
                    Click(gys, "btn_save");
                });
                Assert.Same(tree, ((Control)Get(dialog, "panel1")).Controls[0]);
                ((ComboBox)Get(dialog, "cmb_spmc")).Text = "矿泉水";
                ((TextBox)Get(dialog, "txt_ggxh")).Text = "550ml";
                ((ComboBox)Get(dialog, "cmb_pp")).SelectedItem = "农夫 山泉";
                ((ComboBox)Get(dialog, "cmb_dw")).SelectedItem = "瓶";
                ComboBox gys2 = (ComboBox)Get(dialog, "cmb_gys");
                // Supplier entries end with a comma and then the name, so the entry for 水厂 is
                // picked by that suffix.
                gys2.SelectedItem = gys2.Items.Cast<string>().Single(s => s.EndsWith(",水厂"));
                ((TextBox)Get(dialog, "txt_spfl")).Text = "7,饮料";
                ((TextBox)Get(dialog, "txt_jj")).Text = "1.2";
                ((TextBox)Get(dialog, "txt_sj")).Text = "2";
                ((TextBox)Get(dialog, "txt_bzsl")).Text = "24";
                ((CheckBox)Get(dialog, "ck_cydz")).Checked = true;
                // picBuffer is set through reflection because the test picks no picture through
                // the UI.
                typeof(frm_添加商品资料).GetField("picBuffer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, png);
                // btn_save keeps the name and clears txt_bzsl, while btn_saveClear saves once more
                // and clears the name and brand, so two spzlb rows are written.
                Click(dialog, "btn_save");
                Assert.Equal("矿泉水", ((ComboBox)Get(dialog, "cmb_spmc")).Text);
                Assert.Equal("", ((TextBox)Get(dialog, "txt_bzsl")).Text);
                Click(dialog, "btn_saveClear");
                Assert.Equal("", ((ComboBox)Get(dialog, "cmb_spmc")).Text);
                Assert.Null(((ComboBox)Get(dialog, "cmb_pp")).SelectedItem);
            });
            Assert.Same(Get(form, "treePanel"), tree.Parent);
            Assert.Equal(before + 2, Convert.ToInt32(Scalar("select count(*) from spzlb")));

            int id = Convert.ToInt32(Scalar("select max(id) from spzlb"));
            // The first of the two saved rows is id - 1, read with all 28 of its columns.
            object[] row = Row("select * from spzlb where id = @id", id - 1, 28);
            int gysid = Convert.ToInt32(Scalar("select id from dwhzb where dwmc = '水厂'"));
            // pybm holds the initials of brand, name, unit and spec joined in that order: "农夫 山泉"
            // + "矿泉水" + "瓶" + "550ml". Column 3 keeps the number before the comma in "7,饮料".
            Assert.Equal(new object[] { 7L, "矿泉水", Pinyin.GetInitials("农夫 山泉矿泉水瓶550ml"), "550ml", "瓶", "农夫 山泉" }, new[] { row[3], row[5], row[6], row[7], row[8], row[9] });
            Assert.Equal(24.0, row[2]);
            Assert.Equal(new object[] { (long)gysid, 1.2, 2.0 }, row.Skip(12).Take(3).ToArray());
            Assert.Equal(1L, row[23]);
            // After saving, the grid selects the last row saved.
            Assert.Equal(id, form.Grid.Id(form.Grid.Selection.FirstRow));
            Assert.Equal(png, row[10]);
            MyPictureBox picture = (MyPictureBox)Get(form, "pictureBox");
            Assert.NotNull(picture.Image);
            // btn_clear removes the shown picture and sets sptp to NULL on the selected last row.
            Click(form, "btn_clear");
            Assert.Null(picture.Image);
            Assert.Equal(DBNull.Value, Scalar("select sptp from spzlb where id = @id", id));
            Assert.Equal(0.0, Scalar("select chsl from spzlb where id = @id", id));

            MasterGrid g = form.Grid;
            Click(form, "btn_edit");
            // A column is found as its position in g.Fields plus 2, since grid column 2 holds
            // Fields[0].
            g.Cell(RowOf(g, id), Array.IndexOf(g.Fields, "spmc") + 2).Text = "纯净水";
            g.Cell(RowOf(g, id), Array.IndexOf(g.Fields, "sj") + 2).Text = "2.5";
            Click(form, "btn_save");
            Assert.Equal(2.5, Scalar("select sj from spzlb where id = @id", id));
            // Renaming the goods recomputes pybm from the same brand, name, unit and spec parts.
            Assert.Equal(Pinyin.GetInitials("农夫 山泉纯净水瓶550ml"), Scalar("select pybm from spzlb where id = @id", id));
            Delete(form, RowOf(g, id));
            form.Close();
        }

        [Fact]
        public void CategoriesAreStoredInNvAsTheStockWindowReadsThemAndFilterTheGoods()
        {
            frm_商品资料 form = Open<frm_商品资料>("btn_goods_Click");
            CategoryTreeView tree = (CategoryTreeView)Get(form, "tree");
            FlowLayoutPanel buttons = (FlowLayoutPanel)Get(form, "treeButtons");
            Action<string> press = text => Click(buttons.Controls.Cast<Control>().Single(b => b.Text == text));
            // Renaming is done by calling the private AfterLabelEdit handler with the selected
            // node, because no label editor is open.
            MethodInfo rename = typeof(frm_商品资料).GetMethod("tree_AfterLabelEdit", BindingFlags.Instance | BindingFlags.NonPublic);
            Action<string> label = text => rename.Invoke(form, new object[] { tree, new NodeLabelEditEventArgs(tree.SelectedNode, text) });
            // tree.Tag holds the last category id used, so the next node added gets Tag + 1.
            int first = Convert.ToInt32(tree.Tag) + 1;
            // The sequence creates 饮料 as first, 茶 as its child first + 1, and 零食 as first + 2,
            // then deletes 零食.
            press("添加");
            label("饮料");
            press("子类");
            label("茶");
            press("添加");
            label("零食");
            press("删除");
            // A goods row is put in category first + 1, 茶, so that filtering has something to
            // show.
            Exec("insert into spzlb(spfl, spmc) values(@id, '绿茶')", first + 1);

            frm_商品库存 stock = new frm_商品库存();
            stock.LoadTreeView();
            TreeView read = (TreeView)Get(stock, "treeView1");
            TreeNode drinks = read.Nodes.Cast<TreeNode>().Last();
            // The stock window reads a counter of first + 2, so the id of the deleted 零食 stays
            // used.
            Assert.Equal(first + 2, read.Tag);
            Assert.Equal(new object[] { "饮料", first, "茶", first + 1 }, new object[] { drinks.Text, drinks.Tag, drinks.Nodes[0].Text, drinks.Nodes[0].Tag });
            // The category tree is held as a single nv row named spfls.
            Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from nv where name = 'spfls'")));
            stock.Dispose();

            // Selecting 饮料 lists the goods of its subcategory too, with spfl shown as the category
            // name.
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Last();
            MasterGrid g = form.Grid;
            Assert.Equal(new[] { "茶" }, Enumerable.Range(1, g.Rows - 1).Select(r => g.Text(r, "spfl")).ToArray());
            press("全部");
            Assert.Equal(Convert.ToInt32(Scalar("select count(*) from spzlb")), g.Rows - 1);
            form.Close();
        }
    }
}
