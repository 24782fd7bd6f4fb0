/*
 * Drives the stock-count window 库存盘点单 and the stock list 商品库存 through reflection. Private fields
 * and handlers are found by walking each type's base chain, and keys and mouse clicks go straight
 * to the grid's protected handlers. Modal dialogs are answered by a polling timer that must be
 * armed before the call that opens them. Goods and saved sheets are inserted through the shared
 * Stt command. Each count-sheet test runs inside WithSheet, which opens the form as a top-level
 * window and closes it in a finally block, so state does not leak into the next test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ExcelPlus.UserControls;
using Xunit;
using Stt = DrameLio.Stt;

namespace ExcelPlus.Tests
{
    /// <summary>
    /// The grid, printing, field layout and bill search as 库存盘点单 and 商品库存 use them.
    /// </summary>
    [Collection("server")]
    public class GridToolsTests
    {
        /// <summary>
        /// DeclaredOnly limits each lookup to the members one type declares itself, so Field and
        /// Call climb the base types by hand; this reaches private members declared on a base
        /// class, which a lookup on the derived type would not return.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;

        /// <summary>
        /// Returns the first field of that name met going from the object's runtime type up towards
        /// object, and throws MissingFieldException when no type in the chain declares it.
        /// </summary>
        static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Searches from the runtime type upwards, so a derived type's method is found before a
        /// base one of the same name; GetMethod throws AmbiguousMatchException if a single type
        /// declares several overloads with that name.
        /// </summary>
        static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, Any);
                if (m != null) return m.Invoke(o, args);
            }
            throw new MissingMethodException(name);
        }

        /// <summary>
        /// The cast unboxes, so the type argument must match the field exactly; an int field has to
        /// be read as int.
        /// </summary>
        static T Get<T>(object o, string name) => (T)Field(o, name);

        /// <summary>
        /// Sends the keys as a key-down message through ProcessCmdKey, the path shortcut keys take,
        /// so the grid's shortcuts run without focus or a real keyboard; reading c.Handle creates
        /// the window handle if it does not exist yet.
        /// </summary>
        static void Key(Control c, Keys keys) => Call(c, "ProcessCmdKey", Message.Create(c.Handle, 0x100, IntPtr.Zero, IntPtr.Zero), keys);

        // Types into a cell: the first key starts the editor, the rest go to it.
        static void Type(FlexCell.Grid g, int row, int col, string text)
        {
            // Making the cell active first means the key press below is taken as typing into this
            // cell.
            g.Cell(row, col).SetFocus();
            Call(g, "OnKeyPress", new KeyPressEventArgs(text[0]));
            // Single throws unless exactly one TextBox is among the grid's children, so a missing
            // editor fails the test here; for "WGCS" the editor already holds W and gets GCS
            // appended.
            g.Controls.OfType<TextBox>().Single().AppendText(text.Substring(1));
        }

        // Acts on the modal dialog of type T as soon as it is shown.
        static void WhenShown<T>(Action<T> act) where T : Form
        {
            // A Forms timer ticks through the UI message loop, so it still fires while the
            // dialog's modal loop runs; the caller arms it and then makes the call that shows the
            // dialog.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Only a visible form counts, so a hidden instance of T left from earlier is not
                // picked.
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                // Disposing before act stops further ticks, so act runs once even if it takes a
                // while or opens another form.
                timer.Dispose();
                act(f);
            };
            timer.Start();
        }

        static int Insert(string sql, params object[] values)
        {
            Stt.cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++) Stt.cmd.Parameters.AddWithValue("@p" + i, values[i]);
            Stt.cmd.ExecuteNonQuery();
            return Stt.Last_Insert_RowID();
        }

        static int AddGoods(string name, string pybm, decimal stock)
        {
            // The goods get a stock row with ckid 1, the given quantity and a zero amount; the
            // returned id is what the sheet's lookup and the stock list find.
            int id = Insert("insert into spzlb(spmc, pybm, sptm, ggxh, dw) values(@p0, @p1, 0, '', '个')", name, pybm);
            Insert("insert into spkcb(spid, ckid, sl, je) values(@p0, 1, @p1, 0)", id, stock);
            return id;
        }

        // A saved stock count with the given goods, counted 1, 2, 3 ...
        static int AddSheet(params int[] goods)
        {
            // The date is stored as the current ticks, and djzt 1 is what the bill search later
            // shows as 1-草稿.
            int id = Insert("insert into kcpddhzb(fsrq, djzt, jbrid, ckid, bz) values(@p0, 1, 1, 1, '检索')", DateTime.Now.Ticks);
            // Each line gets the sheet id, a goods id and the count i + 1, so a goods id passed
            // twice becomes two separate lines.
            for (int i = 0; i < goods.Length; i++) Insert("insert into kcpddmxb values(null, @p0, @p1, @p2, 0, '')", id, goods[i], i + 1);
            return id;
        }

        // The fixture does not show the main window, so its MDI children are made top-level windows.
        static T Open<T>() where T : Form, new()
        {
            frm_Main main = Fun.FMain;
            // The global is cleared only while the constructor runs and is put back in finally, so
            // a constructor that throws does not leave Fun.FMain unset for later tests.
            Fun.FMain = null;
            T f;
            try
            {
                f = new T();
            }
            finally
            {
                Fun.FMain = main;
            }
            // Show creates the handle and raises Load before the test reads any of the form's
            // controls.
            f.Show();
            return f;
        }

        // Runs a test on a newly opened 库存盘点单 and closes it without the save prompt.
        static void WithSheet(Action<frm_库存盘点单, MyGrid> test)
        {
            frm_库存盘点单 f = Open<frm_库存盘点单>();
            try
            {
                test(f, Get<MyGrid>(f, "grid1"));
            }
            finally
            {
                // Emptying changedRows is what lets Close go through without the prompt; the
                // finally also runs when an assertion throws, so a failed test does not leave the
                // form open.
                Get<List<int>>(f, "changedRows").Clear();
                f.Close();
            }
        }

        [Fact]
        public void TypingInTheCountSheetLooksUpGoodsAddsRowsAndSums()
        {
            int id = AddGoods("网格测试品", "WGCS", 7);
            WithSheet((f, g) =>
            {
                // Choosing item 1 in txtPdckInput leaves the grid with its header row and one
                // blank row, hence 2 rows.
                Call(f, "txtPdckInput_SelectItem", null, new SelectEventArgs(new[] { 1 }));
                int cPy = Get<int>(f, "c_pybm"), cSl = Get<int>(f, "c_pdsl");
                Assert.Equal(2, g.Rows);

                // Typing into the pybm column of the blank row appends a fresh blank row, giving
                // 3, and shows the gridInput drop-down.
                Type(g, 1, cPy, "WGCS");
                Assert.Equal(3, g.Rows);
                Assert.True(Get<MyGridInput>(f, "gridInput").Visible);
                // Enter takes the looked-up goods: the name and the book quantity 7 are filled in,
                // and the cursor moves one column to the right.
                Call(g, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal("网格测试品", g.Cell(1, Get<int>(f, "c_spmc")).Text);
                Assert.Equal(7m, Fun.ToDecimal(g.Cell(1, Get<int>(f, "c_zmsl")).Text));
                Assert.Equal(cPy + 1, g.ActiveCell.Col);

                // Counting 95 against the book quantity of 7 gives c_wcsl 95 - 7 = 88.00, and the
                // labels show one kind of goods and a total of 95.00.
                Type(g, 1, cSl, "95");
                Call(g, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal("88.00", g.Cell(1, Get<int>(f, "c_wcsl")).Text);
                Assert.Equal("品种 1", Get<Label>(f, "lbl_type").Text);
                Assert.Equal("数量 95.00", Get<Label>(f, "lbl_num").Text);
                Call(g, "OnKeyDown", new KeyEventArgs(Keys.Down));
                Assert.Equal(2, g.ActiveCell.Row);

                // The quick input adds to the row that already holds the goods.
                CallBackArgs more = new CallBackArgs();
                more.Id.Add(id);
                more.Quantity.Add(5);
                f.InputHelper(more);
                Assert.Equal(3, g.Rows);
                Assert.Equal(100m, decimal.Parse(g.Cell(1, cSl).Text));
                // Position returns the row whose cell in that column holds the text, and 0 when no
                // row does, as for id -1.
                Assert.Equal(1, g.Position(Get<int>(f, "c_spid"), id.ToString()));
                Assert.Equal(0, g.Position(Get<int>(f, "c_spid"), "-1"));
            });
        }

        [Fact]
        public void TheGridKeysCopyPasteUndoRedoAndClearButCopyOnlyWhereAllowed()
        {
            WithSheet((f, g) =>
            {
                int c = Get<int>(f, "c_bz");
                // Rows = 4 gives three data rows to paste into.
                g.Rows = 4;
                g.Cell(1, c).Text = "甲";
                g.Range(1, c, 1, c).SelectCells();
                Key(g, Keys.Control | Keys.C);
                Assert.Equal("甲", Clipboard.GetText());

                g.Range(2, c, 2, c).SelectCells();
                Key(g, Keys.Control | Keys.V);
                Assert.Equal("甲", g.Cell(2, c).Text);
                // The undone cell may hold null rather than an empty string, hence ?? "".
                Key(g, Keys.Control | Keys.Z);
                Assert.Equal("", g.Cell(2, c).Text ?? "");
                Key(g, Keys.Control | Keys.Y);
                Assert.Equal("甲", g.Cell(2, c).Text);
                // Delete clears a single selected cell.
                Key(g, Keys.Delete);
                Assert.Equal("", g.Cell(2, c).Text);

                // A block of cells is neither cut nor cleared by the keys.
                g.Range(1, c, 2, c).SelectCells();
                g.Cell(2, c).Text = "乙";
                Key(g, Keys.Delete);
                Key(g, Keys.Control | Keys.X);
                // Concatenating checks both cells at once: 甲乙 means neither Delete nor Ctrl+X
                // touched the two-cell selection.
                Assert.Equal("甲乙", g.Cell(1, c).Text + g.Cell(2, c).Text);

                // A pasted row keeps column 1 (编号) empty, after an undo and a redo as well.
                g.Cell(1, 1).Text = "1";
                // Row 1 is copied across every column from 1 to the last and pasted onto row 3;
                // paste, undo and redo all run before the checks.
                g.Range(1, 1, 1, g.Cols - 1).SelectCells();
                Key(g, Keys.Control | Keys.C);
                g.Range(3, 1, 3, g.Cols - 1).SelectCells();
                foreach (Keys k in new[] { Keys.V, Keys.Z, Keys.Y }) Key(g, Keys.Control | k);
                Assert.Equal("甲", g.Cell(3, c).Text);
                Assert.Equal("", g.Cell(3, 1).Text ?? "");

                // Without the copy right a locked grid copies neither by key nor by menu, and pastes nothing.
                Clipboard.SetText("x");
                g.CanCopy = false;
                g.Locked = true;
                g.Range(1, c, 1, c).SelectCells();
                Key(g, Keys.Control | Keys.C);
                // The clipboard still holds the x set above, so Ctrl+C copied nothing.
                Assert.Equal("x", Clipboard.GetText());
                // Raising Opening directly runs the menu's enabling logic without showing the
                // menu.
                Call(g.ContextMenuStrip, "OnOpening", new System.ComponentModel.CancelEventArgs());
                Assert.False(g.ContextMenuStrip.Items["复制ToolStripMenuItem"].Enabled);
                Key(g, Keys.Control | Keys.V);
                // With x on the clipboard, row 1 still holds 甲, so the locked grid pasted nothing.
                Assert.Equal("甲", g.Cell(1, c).Text);
            });
        }

        [Fact]
        public void StockListSortsByAHeaderClickAndExportsAWorkbook()
        {
            AddGoods("排序甲", "PXJ", 30);
            AddGoods("排序乙", "PXY", 10);
            frm_商品库存 f = Open<frm_商品库存>();
            string file = Path.GetTempFileName();
            try
            {
                MyGrid g = Get<MyGrid>(f, "grid1");
                int c = Get<int>(f, "c_sl");
                // The click lands in the centre of the c_sl header cell in row 0.
                Rectangle head = g.Cell(0, c).Bounds;
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, head.X + head.Width / 2, head.Y + head.Height / 2, 0);
                // The first press on the header sorts rows 1 to Rows - 1 ascending by that column;
                // the values are read as decimals and compared with a sorted copy.
                Call(g, "OnMouseDown", click);
                List<decimal> sl = Enumerable.Range(1, g.Rows - 1).Select(r => Fun.ToDecimal(g.Cell(r, c).Text)).ToList();
                Assert.Equal(sl.OrderBy(x => x), sl);
                // After the release, a second press on the same header sorts descending.
                Call(g, "OnMouseUp", click);
                Call(g, "OnMouseDown", click);
                sl = Enumerable.Range(1, g.Rows - 1).Select(r => Fun.ToDecimal(g.Cell(r, c).Text)).ToList();
                Assert.Equal(sl.OrderByDescending(x => x), sl);

                // The workbook is written as spreadsheet XML, which the check below reads with an
                // XmlDocument in the ss namespace.
                g.ExportToExcel(file, "商品库存", true, true);
                XmlDocument x = new XmlDocument();
                x.Load(file);
                XmlNamespaceManager ns = new XmlNamespaceManager(x.NameTable);
                ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
                XmlNodeList rows = x.SelectNodes("//ss:Worksheet/ss:Table/ss:Row", ns);
                // The sheet has one row more than the grid: the title row 商品库存 first, then the
                // header and the data rows.
                Assert.Equal(g.Rows + 1, rows.Count);
                Assert.Equal("商品库存", rows[0].InnerText);
                // rows[2] is the first data row after the title and header; cell index c matches
                // the grid column because column 0 is exported too, and after the descending sort
                // it holds sl[0], the largest quantity.
                XmlNode first = rows[2].SelectNodes("ss:Cell", ns)[c].SelectSingleNode("ss:Data", ns);
                Assert.Equal("Number", first.Attributes["ss:Type"].Value);
                Assert.Equal(sl[0], decimal.Parse(first.InnerText, System.Globalization.CultureInfo.InvariantCulture));
            }
            finally
            {
                f.Close();
                // Deleting the temp file in finally keeps the test from leaving files behind when
                // an assertion fails.
                File.Delete(file);
            }
        }

        [Fact]
        public void PrintPagesHoldTheRowsTheirPageTotalCounts()
        {
            // Ninety-nine goods with stock 0 to 98 fill a sheet that needs several pages.
            int[] goods = Enumerable.Range(0, 99).Select(i => AddGoods("打印品" + i, "DY" + i, i)).ToArray();
            WithSheet((f, g) =>
            {
                // The loaded sheet has the header, 99 lines and one blank row, 101 rows in all.
                f.LoadDataTable(AddSheet(goods));
                Assert.Equal(101, g.Rows);
                // Three columns are printed: column 0 under 序号, then the name and count columns.
                PaperPrint print = new PaperPrint("库存盘点单", new string[,] { { "单据编号：", "KP", "制单日期：", "" }, { "盘点仓库：", "", "经办人员：", "" } },
                    new short[] { 80, 300, 80, 120 }, null, new[] { "序号", "商品名称", "盘点数量" },
                    new[] { 0, Get<int>(f, "c_spmc"), Get<int>(f, "c_pdsl") }, new short[] { 30, 120, 60 }, new StringAlignment[3], g);
                Rectangle margins = new Rectangle(100, 100, 627, 969);
                // The expected rows per page are the margin height minus the fixed part, divided
                // by the row height, less one row.
                int pageRows = (margins.Height - Get<int>(print, "fixedHeight")) / Get<int>(print, "rowHeight") - 1;
                int pages = (int)Math.Ceiling(99m / pageRows), printed = 0;
                // This guard makes the page count sensitive to one row more per page; for example,
                // 33 and 34 rows a page both give 3 pages for 99 rows, so such a size would fail
                // here.
                Assert.NotEqual(pages, (int)Math.Ceiling(99m / (pageRows + 1)));
                using (Bitmap page = new Bitmap(827, 1169))
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    // BeginPrint is called once, before the page loop, as a print run would.
                    Call(print, "pdoc_BeginPrint", null, new PrintEventArgs());
                    PrintPageEventArgs e;
                    do
                    {
                        // rowNum is read before each page, so its change is the number of rows
                        // that page printed.
                        int from = Get<int>(print, "rowNum");
                        e = new PrintPageEventArgs(graphics, margins, new Rectangle(0, 0, 827, 1169), null);
                        Call(print, "pdoc_PrintPage", null, e);
                        printed++;
                        // Every page but the last holds pageRows rows, and the last holds the
                        // rest, 99 - (pages - 1) * pageRows.
                        Assert.Equal(e.HasMorePages ? pageRows : 99 - (pages - 1) * pageRows, Get<int>(print, "rowNum") - from);
                    }
                    while (e.HasMorePages);
                }
                Assert.Equal(pages, printed);
            });
        }

        [Fact]
        public void TheLayoutDialogStoresShownFieldsOrderAndWidthAndRelaysTheSheet()
        {
            try
            {
                WithSheet((f, g) =>
                {
                    string[] names = Get<string[]>(f, "headNames");
                    // Before any layout is stored, header cells 1 to n hold headNames in order.
                    Assert.Equal(names, Enumerable.Range(1, names.Length).Select(c => g.Cell(0, c).Text));
                    WhenShown<frm_fieldLayout>(d =>
                    {
                        FlexCell.Grid list = Get<FlexCell.Grid>(d, "grid1");
                        // In the dialog's list, row 1 is the first field and column 2 its shown
                        // flag; row 7 is the seventh field, and column 3 is its width.
                        list.Cell(1, 2).Text = "0";                  // 编号 hidden
                        list.Cell(7, 3).Text = "150";                // 商品名称 150 wide ...
                        list.Cell(7, 1).SetFocus();
                        // Six presses of btn_up move the focused row 7 up to row 1.
                        for (int i = 0; i < 6; i++) Get<Button>(d, "btn_up").PerformClick();   // ... and first
                        Get<Button>(d, "btn_ok").PerformClick();
                });
                // The handler shows the dialog modally and returns after btn_ok, and the grid is
                // then laid out again from the new layout.
                Call(f, "布局LToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal("商品名称", g.Cell(0, 1).Text);
                Assert.Equal(1, Get<int>(f, "c_spmc"));
                Assert.False(g.Column(Get<int>(f, "c_id")).Visible);

                // Another window lays out from the stored layout.
                FlexCell.Grid other = new FlexCell.Grid();
                int[] order;
                // order lists field indexes by position, so 6 comes first and 0 to 5 follow; the
                // stored widths and visibility are applied to the other grid.
                frm_fieldLayout.LayoutField("kcpdd", other, names, out order);
                Assert.Equal(new[] { 6, 0, 1, 2, 3, 4, 5, 7, 8, 9, 10, 11 }, order);
                Assert.Equal(150, other.Column(1).Width);
                Assert.False(other.Column(2).Visible);

                // A stored layout of another field count gives way to the default.
                frm_fieldLayout.LayoutField("kcpdd", other, names.Take(5).ToArray(), out order);
                Assert.Equal(new[] { 0, 1, 2, 3, 4 }, order);
                Assert.True(other.Column(1).Visible);
                });
            }
            finally
            {
                // Removing the kcpdd layout lets later tests start from the default.
                Stt.cmd.CommandText = "delete from zdbjb where bmc = 'kcpdd'";
                Stt.cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ViewBillListsTheSheetsAndOpensTheChosenOne()
        {
            int goods = AddGoods("检索品", "JSP", 4);
            // The same goods twice makes two lines, so the opened sheet has the header, two lines
            // and a blank row, 4 rows in all.
            int id = AddSheet(goods, goods);
            WithSheet((f, g) =>
            {
                Assert.NotEqual(f.GetDjNum(id.ToString()), Get<Control>(f, "lbl_djbh").Text);
                // Closing the search without choosing a bill leaves the new sheet's number
                // unchanged.
                WhenShown<frm_单据检索>(d => d.Close());
                Call(f, "查看单据VToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.NotEqual(f.GetDjNum(id.ToString()), Get<Control>(f, "lbl_djbh").Text);

                WhenShown<frm_单据检索>(d =>
                {
                    FlexCell.Grid list = Get<FlexCell.Grid>(d, "grid1");
                    // Single throws unless exactly one listed row holds the sheet id in column 1.
                    int row = Enumerable.Range(1, list.Rows - 1).Single(r => list.Cell(r, 1).Text == id.ToString());
                    Assert.Equal("1-草稿", list.Cell(row, 3).Text);
                    Assert.Equal("管理员", list.Cell(row, 4).Text);
                    // Focusing the row selects it, so OK loads that sheet into the window.
                    list.Cell(row, 2).SetFocus();
                    Get<Button>(d, "btn_ok").PerformClick();
            });
            Call(f, "查看单据VToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(f.GetDjNum(id.ToString()), Get<Control>(f, "lbl_djbh").Text);
            Assert.Equal(4, g.Rows);
            });
        }
    }
}
