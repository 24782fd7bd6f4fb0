/*
 * Extends a FlexCell grid with a right-click menu for cut, copy, paste, clear, undo and redo, and
 * keeps a history of those edits. Cut, Paste and Clear each fill a fresh Operate record with the
 * affected range and the old and new cell texts. They push it on the Undo stack, raise opCount and
 * empty the Redo stack through FeedBackForOperate. UnDo and ReDo move one record between the two
 * stacks and replay it by its OpName, writing cells through FillData and restoring the selection
 * through SelectCells. Paste turns clipboard text into a string grid with ReadTxt. The fields
 * operate, cell, stringBuilder and string0 are scratch state that these methods reuse and
 * overwrite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using FlexCell;
using System.Media;

namespace ExcelPlus.UserControls
{
    internal class RichEditGrid : Grid
    {
        #region Control
        /// <summary>
        /// Owns contextMenuStrip1, so disposing this container in Dispose also frees the menu.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 剪切ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 复制ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 粘贴ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 清除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 撤销ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 重做ToolStripMenuItem;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose; the base grid is disposed in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu in display order: cut, copy, paste, a separator, clear, a
        /// separator, undo and redo. The Opening handler wired here decides whether undo and redo
        /// are enabled each time the menu appears.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.剪切ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.粘贴ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.清除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.撤销ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.重做ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.AccessibleDescription = "可口可乐";
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.剪切ToolStripMenuItem,
            this.复制ToolStripMenuItem,
            this.粘贴ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.清除ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.撤销ToolStripMenuItem,
            this.重做ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 170);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // 剪切ToolStripMenuItem
            // 
            this.剪切ToolStripMenuItem.Name = "剪切ToolStripMenuItem";
            this.剪切ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.剪切ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.剪切ToolStripMenuItem.Text = "剪切";
            this.剪切ToolStripMenuItem.Click += new System.EventHandler(this.剪切ToolStripMenuItem_Click);
            // 
            // 复制ToolStripMenuItem
            // 
            this.复制ToolStripMenuItem.Name = "复制ToolStripMenuItem";
            this.复制ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.复制ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.复制ToolStripMenuItem.Text = "复制";
            this.复制ToolStripMenuItem.Click += new System.EventHandler(this.复制ToolStripMenuItem_Click);
            // 
            // 粘贴ToolStripMenuItem
            // 
            this.粘贴ToolStripMenuItem.Name = "粘贴ToolStripMenuItem";
            this.粘贴ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.粘贴ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.粘贴ToolStripMenuItem.Text = "粘贴";
            this.粘贴ToolStripMenuItem.Click += new System.EventHandler(this.粘贴ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // 清除ToolStripMenuItem
            // 
            this.清除ToolStripMenuItem.Name = "清除ToolStripMenuItem";
            this.清除ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.清除ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.清除ToolStripMenuItem.Text = "清除";
            this.清除ToolStripMenuItem.Click += new System.EventHandler(this.清除ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(149, 6);
            // 
            // 撤销ToolStripMenuItem
            // 
            this.撤销ToolStripMenuItem.Name = "撤销ToolStripMenuItem";
            this.撤销ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.撤销ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.撤销ToolStripMenuItem.Text = "撤销";
            this.撤销ToolStripMenuItem.Click += new System.EventHandler(this.撤销ToolStripMenuItem_Click);
            // 
            // 重做ToolStripMenuItem
            // 
            this.重做ToolStripMenuItem.Name = "重做ToolStripMenuItem";
            this.重做ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.重做ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.重做ToolStripMenuItem.Text = "重做";
            this.重做ToolStripMenuItem.Click += new System.EventHandler(this.重做ToolStripMenuItem_Click);
            // 
            // RichEditGrid
            // 
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Name = "RichEditGrid";
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #region Field
        #endregion

        /// <summary>
        /// Record being built by the current edit. Cut, Paste and Clear replace it with a new
        /// object before filling it, because the previous object is the one already held on the
        /// Undo stack.
        /// </summary>
        protected internal Operate operate = new Operate();
        /// <summary>
        /// Newest step on top. UnDo pops from it and ReDo pushes back, so one Operate object moves
        /// between the two stacks rather than being copied.
        /// </summary>
        Stack<Operate> Undo = new Stack<Operate>();
        /// <summary>
        /// Emptied by FeedBackForOperate after every newly recorded edit, so redo is only possible
        /// straight after one or more undos.
        /// </summary>
        protected internal Stack<Operate> Redo = new Stack<Operate>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public RichEditGrid()
        {
            // Must run before the image lines below, which assign to menu items that only exist
            // after this call.
            InitializeComponent();
            System.ComponentModel.ComponentResourceManager generatedResources = new System.ComponentModel.ComponentResourceManager(typeof(RichEditGrid));

            // Only the cut, copy, paste and clear items get an image; undo and redo keep none.
            剪切ToolStripMenuItem.Image = ((System.Drawing.Image)(generatedResources.GetObject("剪切CToolStripButton.Image")));
            复制ToolStripMenuItem.Image = ((System.Drawing.Image)(generatedResources.GetObject("复制CToolStripButton.Image")));
            粘贴ToolStripMenuItem.Image = ((System.Drawing.Image)(generatedResources.GetObject("粘贴CToolStripButton.Image")));
            清除ToolStripMenuItem.Image = ((System.Drawing.Image)(generatedResources.GetObject("清除CToolStripButton.Image")));
        }

        /// <summary>
        /// 可撤销的步数
        /// </summary>
        protected internal int UndoCount
        {
            get { return this.Undo.Count; }
        }
        /// <summary>
        /// 可重做的步数
        /// </summary>
        public int RedoCount
        {
            get { return this.Redo.Count; }
        }
        /// <summary>
        /// 随着操作加1，当undo时减1，当OpCount=d时，保存不做
        /// </summary>
        public int OpCount
        {
            // Raised by Cut, Paste, Clear and ReDo and lowered by UnDo. Comparing it with
            // OpCountSaved shows whether the grid is back at the saved step: saved at 2, one edit
            // gives 3, and one undo gives 2 again.
            get { return this.opCount; }
            set { this.opCount = value; }
        }
        /// <summary>
        /// 保存时的操作计数
        /// </summary>
        public int OpCountSaved
        {
            get { return this.opCountSaved; }
            set { this.opCountSaved = value; }
        }
        protected internal int opCountSaved = 0;
        protected internal int opCount = 0;
        #region Property
        /// <summary>
        /// 返回一个值，指示是否是一个单元格
        /// </summary>
        public bool IsSingleCell
        {
            // An active cell at row 0 and column 0 counts as no cell, even when the selection is
            // one cell. Otherwise a selection such as 3,2 to 3,2 counts as single, and any larger
            // block does not.
            get
            {
                //有活动单元格却是空工作簿
                if (this.ActiveCell.Row == 0 && this.ActiveCell.Col == 0)
                    return false;
                //选择了一个区域却只有一个单元格
                if (this.Selection.FirstRow == this.Selection.LastRow &&
                    this.Selection.FirstCol == this.Selection.LastCol)
                    return true;

                return false;
            }
        }
        #endregion

        #region Edit
        /// <summary>
        /// 剪切
        /// </summary>
        protected internal void Cut()
        {
            //锁定
            if (this.Locked) return;

            //显示结果
            {
                // A new object is needed here; filling the old one would change the step already
                // on the Undo stack.
                this.operate = new Operate();
                this.operate.Name = OpName.Cut;
                // With one cell, only the characters selected in the cell's text are cut. For
                // example, "abcdef" with SelectionStart 2 and SelectionLength 3 puts "cde" on the
                // clipboard and leaves "abf".
                if (this.IsSingleCell)
                {
                    //保存一个单元格的值
                    int r = this.ActiveCell.Row;
                    int c = this.ActiveCell.Col;
                    // A non-null Cells list marks a single-cell record. UnDo and ReDo test it to
                    // choose between restoring one cell and calling FillData over range1.
                    this.operate.Cells = new List<Cell>(1);
                    this.cell = new Cell();
                    // The point holds the row in X and the column in Y; every replay in UnDo and
                    // ReDo reads it that way.
                    this.cell.point = new Point(this.ActiveCell.Row, this.ActiveCell.Col);
                    this.cell.strOld = this.ActiveCell.Text;
                    this.cell.strNew = this.ActiveCell.Text.Substring(0, (int)this.SelectionStart) +
                        this.ActiveCell.Text.Substring(this.SelectionStart + this.SelectionLength);
                    // Old and new ranges are both the one cell, so undo and redo each reselect
                    // just that cell.
                    this.operate.NewRange = new Range(r, c, r, c);
                    this.operate.OldRange = new Range(r, c, r, c);
                    this.operate.Cells.Add(cell);
                    //剪切板
                    try
                    {
                        // If the clipboard call throws, the method returns before changing the
                        // cell and before pushing the record, so the grid is unchanged and no undo
                        // step exists.
                        Clipboard.SetText(this.ActiveCell.Text.Substring((int)this.SelectionStart
                            , (int)this.SelectionLength));
                    }
                    catch { return; }
                    //赋值
                    this.ActiveCell.Text = this.cell.strNew;
                }
                else
                {
                    // Multi-cell path: every cell in the selection is emptied, and its old text is
                    // kept for undo.
                    Range range1 = new Range(this.Selection.FirstRow, this.Selection.FirstCol, this.Selection.LastRow, this.Selection.LastCol);
                    this.operate.OldRange = range1;
                    this.operate.NewRange = range1;
                    // range1 is where UnDo refills arrOld and where ReDo blanks the cells again
                    // with FillData(Range).
                    this.operate.range1 = range1;
                    // Sized as row count by column count. A selection of rows 2–4 and columns 1–3
                    // gives a 3×3 array whose [0,0] is cell (2,1).
                    this.operate.arrOld = new string[range1.LastRow - range1.FirstRow + 1,
                        range1.LastCol - range1.FirstCol + 1];
                    this.stringBuilder = new StringBuilder();
                    // Repainting is switched off while many cells change and switched back on
                    // after the loops, followed by one Refresh.
                    this.AutoRedraw = false;

                    for (int i = 0; i < range1.LastRow - range1.FirstRow + 1; i++)
                    {
                        // Covers every column except the last and writes a tab after each, so a
                        // line of n cells carries n−1 tabs.
                        for (int j = 0; j < range1.LastCol - range1.FirstCol; j++)
                        {
                            //添加到原数
                            string0 = this.Cell(i + range1.FirstRow, j + range1.FirstCol).Text;
                            this.Cell(i + range1.FirstRow, j + range1.FirstCol).Text = "";
                            this.operate.arrOld[i, j] = string0;
                            //剪切加tab
                            stringBuilder.Append(string0 + '\t');
                        }
                        // Runs exactly once, for the last column, and adds no tab after it.
                        for (int j = range1.LastCol - range1.FirstCol; j < range1.LastCol - range1.FirstCol + 1; j++)
                        {
                            string0 = this.Cell(i + range1.FirstRow, j + range1.FirstCol).Text;
                            this.Cell(i + range1.FirstRow, j + range1.FirstCol).Text = "";
                            this.operate.arrOld[i, j] = string0;
                            //剪切加换行
                            stringBuilder.Append(string0);
                        }
                        // Appends the whole "\r\n" after every row, including the last. A 2×2
                        // block A, B / C, D yields "A\tB\r\nC\tD\r\n".
                        stringBuilder.Append("\r\n", 0, 2);
                    }
                    //复制到剪切板
                    Clipboard.SetText(stringBuilder.ToString());
                    this.stringBuilder = null;
                }
                this.AutoRedraw = true;
                //发出刷新信息Paint
                this.Refresh();
                //记录一步
                this.Undo.Push(this.operate);
                this.opCount++;
                //反馈给操作者
                this.FeedBackForOperate();
            }
        }//Cut,ok
        /// <summary>
        /// 复制
        /// </summary>
        protected internal void Copy()
        {
            // Copy checks neither Locked nor records an undo step, because it changes no cells.
            // For one cell it copies only the selected characters, and any clipboard exception is
            // swallowed.
            if (IsSingleCell)
            {
                try
                {
                    Clipboard.SetText(this.ActiveCell.Text.Substring((int)this.SelectionStart
                    , (int)this.SelectionLength));
                }
                catch { }
            }
            else
            {
                // The rectangle holds end coordinates rather than sizes: X is FirstRow, Y is
                // FirstCol, Width is LastRow and Height is LastCol. For rows 2–4 and columns 1–3,
                // Width−X+1 gives 3 rows and Height−Y gives 2 tabbed columns before the last.
                Rectangle range1 = new Rectangle(this.Selection.FirstRow, this.Selection.FirstCol,
                    this.Selection.LastRow, this.Selection.LastCol);
                this.stringBuilder = new StringBuilder();
                for (int i = 0; i < range1.Width - range1.X + 1; i++)
                {
                    for (int j = 0; j < range1.Height - range1.Y; j++)
                    {
                        //添加到原数
                        string0 = this.Cell(i + range1.X, j + range1.Y).Text;
                        //剪切加tab
                        stringBuilder.Append(string0 + "\t");
                    }
                    // Runs once per row, for the last column, without a trailing tab.
                    for (int j = range1.Height - range1.Y; j < range1.Height - range1.Y + 1; j++)
                    {
                        string0 = this.Cell(i + range1.X, j + range1.Y).Text;
                        //剪切加换行
                        stringBuilder.Append(string0);
                    }
                    // Every row, the last included, ends with a line break, in the same layout
                    // that Cut writes.
                    stringBuilder.Append("\r\n");
                }
                //复制到剪切板
                Clipboard.SetText(stringBuilder.ToString());
                this.stringBuilder = null;
            }
        }//Copy,ok，打印第一行去除了最后面的制表符
        /// <summary>
        /// 粘贴
        /// </summary>
        protected internal void Paste()
        {
            // A locked grid ignores paste without touching the clipboard.
            if (this.Locked) return;
            
            try
            {
                // Clipboard content that is not text, or text that is empty or only whitespace,
                // returns without any change or undo step.
                if (!Clipboard.ContainsText()) return;
                string string1 = Clipboard.GetText();
                if (string1.Trim().Length == 0)
                    return;
                // A selection touching row 0 or column 0 on any edge is rejected.
                if (this.Selection.FirstRow == 0 || this.Selection.FirstCol == 0 ||
                    this.Selection.LastRow == 0 || this.Selection.LastCol == 0)
                    return;

                this.operate = new Operate();
                int i = 0, j = 0;
                // ReadTxt assigns through the ref straight into operate.arrNew. If it throws
                // partway, arrNew keeps whatever array was built so far and the paste continues
                // with it.
                try { this.ReadTxt(string1, ref operate.arrNew); }
                catch { }
                // A 1×1 result is not pasted over the cell; it is spliced into the active cell's
                // text at the caret. For example, "hello" with SelectionStart 1, SelectionLength 3
                // and clipboard "X" becomes "hXo".
                if (this.operate.arrNew.GetLength(0)==1 &&
                    this.operate.arrNew.GetLength(1)==1)
                {
                    this.operate.arrNew = new string[1, 1];
                    this.operate.arrNew[0, 0] = this.ActiveCell.Text.Substring(0, (int)this.SelectionStart)
                        + string1 + this.ActiveCell.Text.Substring(this.SelectionStart + this.SelectionLength);
                }
                //记录新数组
                Range range1 = new Range(this.Selection.FirstRow, this.Selection.FirstCol,
                    this.Selection.FirstRow + this.operate.arrNew.GetLength(0) - 1,
                    this.Selection.FirstCol + this.operate.arrNew.GetLength(1) - 1);
                //记录原数组
                this.operate.arrOld = new string[this.operate.arrNew.GetLength(0), this.operate.arrNew.GetLength(1)];
                // Grows the grid to keep a spare row past the paste. With LastRow 4 and Rows 5,
                // Rows becomes 6. Columns use a strict comparison, so with LastCol 5 a grid of 6
                // columns is left as it is.
                if (this.Rows <= range1.LastRow + 1)
                {
                    this.Rows = range1.LastRow + 2;
                }
                if (this.Cols < range1.LastCol + 1)
                {
                    this.Cols = range1.LastCol + 2;
                }
                // The old texts are read after the grid has grown, so every target cell exists,
                // and before anything is written, so arrOld holds the true prior content.
                for (i = 0; i < range1.LastRow - range1.FirstRow + 1; i++)
                {
                    for (j = 0; j < range1.LastCol - range1.FirstCol + 1; j++)
                    {
                        this.operate.arrOld[i, j] = this.Cell(i + range1.FirstRow, j + range1.FirstCol).Text;
                    }
                }
                this.AutoRedraw = false;
                for (i = 0; i < this.operate.arrNew.GetLength(0); i++)
                {
                    for (j = 0; j < this.operate.arrNew.GetLength(1); j++)
                    {
                        // arrOld still holds column 1's current text, so undoing rewrites that
                        // column unchanged.
                        if (range1.FirstCol + j != 1)
                            this.Cell(range1.FirstRow + i, range1.FirstCol + j).Text = this.operate.arrNew[i, j];
                    }
                }
                this.AutoRedraw = true;
                //发出刷新信息Paint
                this.Refresh();
                //将得到的区域显示
                this.Range(range1.FirstRow,range1.FirstCol,range1.LastRow,range1.LastCol).SelectCells();
                //记录一笔
                this.operate.Name = OpName.Paster;
                // range1, OldRange and NewRange all equal the pasted area. Undo refills it from
                // arrOld, redo from arrNew but for column 1.
                this.operate.range1 = range1;
                this.operate.OldRange = range1;
                this.operate.NewRange = range1;
                // Pushed only once every cell has been written; an exception earlier skips the
                // push.
                this.Undo.Push(this.operate);
                this.opCount++;
                //反馈给操作者
                this.FeedBackForOperate();
                this.stringOldText = this.ActiveCell.Text == null ? "" : this.ActiveCell.Text;
            }//Paste,ok
            catch {
                // Any exception in the paste is swallowed. Cells written before it stay changed,
                // and if the push was not reached there is no undo step for them.
                this.stringOldText = this.ActiveCell.Text == null ? "" : this.ActiveCell.Text;
            }
        }
        /// <summary>
        /// 清除单元格
        /// </summary>
        protected internal void Clear()
        {
            //锁定
            if (this.Locked) return;

            //显示结果
            {
                // Follows the same path as Cut but never touches the clipboard. In the single-cell
                // case, only the selected characters are removed, so with SelectionLength 0 the
                // text is left the same and a step is still recorded.
                this.operate = new Operate();
                this.operate.Name = OpName.Cut;
                if (this.IsSingleCell)
                {
                    //保存一个单元格的值
                    int r = this.ActiveCell.Row;
                    int c = this.ActiveCell.Col;
                    this.operate.Cells = new List<Cell>(1);
                    this.cell = new Cell();
                    this.cell.point = new Point(this.ActiveCell.Row, this.ActiveCell.Col);
                    this.cell.strOld = this.ActiveCell.Text;
                    this.cell.strNew = this.ActiveCell.Text.Substring(0, (int)this.SelectionStart) +
                        this.ActiveCell.Text.Substring(this.SelectionStart + this.SelectionLength);
                    this.operate.NewRange = new Range(r, c, r, c);
                    this.operate.OldRange = new Range(r, c, r, c);
                    this.operate.Cells.Add(cell);

                    this.ActiveCell.Text = this.cell.strNew;
                }
                else
                {
                    // Multi-cell clear empties the whole selection and keeps every old text in
                    // arrOld for undo.
                    Range range1 = new Range(this.Selection.FirstRow, this.Selection.FirstCol, this.Selection.LastRow, this.Selection.LastCol);
                    this.operate.OldRange = range1;
                    this.operate.NewRange = range1;
                    this.operate.range1 = range1;
                    this.operate.arrOld = new string[range1.LastRow - range1.FirstRow + 1,
                        range1.LastCol - range1.FirstCol + 1];
                    this.stringBuilder = new StringBuilder();
                    this.AutoRedraw = false;

                    // The two inner loops together cover each column of the row once: all but the
                    // last, then the last.
                    for (int i = 0; i < range1.LastRow - range1.FirstRow + 1; i++)
                    {
                        for (int j = 0; j < range1.LastCol - range1.FirstCol; j++)
                        {
                            //添加到原数
                            string0 = this.Cell(i + range1.FirstRow, j + range1.FirstCol).Text;
                            this.Cell(i + range1.FirstRow, j + range1.FirstCol).Text = "";
                            this.operate.arrOld[i, j] = string0;
                            //剪切加tab
                            stringBuilder.Append(string0 + '\t');
                        }
                        for (int j = range1.LastCol - range1.FirstCol; j < range1.LastCol - range1.FirstCol + 1; j++)
                        {
                            string0 = this.Cell(i + range1.FirstRow, j + range1.FirstCol).Text;
                            this.Cell(i + range1.FirstRow, j + range1.FirstCol).Text = "";
                            this.operate.arrOld[i, j] = string0;
                            //剪切加换行
                            stringBuilder.Append(string0);
                        }
                        stringBuilder.Append("\r\n", 0, 2);
                    }
                    this.stringBuilder = null;
                }
                this.AutoRedraw = true;
                //发出刷新信息Paint
                this.Refresh();
                //记录一步
                this.Undo.Push(this.operate);
                // Clear adds an undo step and raises opCount just as Cut does.
                this.opCount++;
                //反馈给操作者
                this.FeedBackForOperate();
            }
        }//Clear,ok
        #endregion Edit

        #region UndoRedo
        /// <summary>
        /// 撤销
        /// </summary>
        protected internal void UnDo()
        {
            // With nothing to undo, opCount stays unchanged.
            if (this.Undo.Count == 0) return;//没有可以撤销的
            // Lowered before the replay. Together with ReDo's increment, undoing and then redoing
            // leaves opCount where it started.
            this.opCount--;

            //1.记录操作
            Operate op=this.Undo.Pop();
            //2.归还操作
            this.Redo.Push(op);
            //3.反向操作
            OpName opName = op.Name;
            // The record has already moved to Redo before this switch. An OpName with no case here
            // is still moved, but it changes no cells, and an exception during the replay leaves
            // it on Redo.
            switch (opName)
            {
                case OpName.Input:
                    {
                        // Puts back the text from before the input, then selects that cell and
                        // finally the range stored as OldRange.
                        this.Cell(op.Cells[0].point.X, op.Cells[0].point.Y).Text = op.Cells[0].strOld;
                        this.Range(op.Cells[0].point.X, op.Cells[0].point.Y, op.Cells[0].point.X, op.Cells[0].point.Y).SelectCells();
                        this.SelectCells(op.OldRange);
                        break;
                    }
                case OpName.Cut:
                    {
                        // Single-cell records rebuild the cell's whole text from strOld. Block
                        // records refill from the top-left of range1 with arrOld.
                        if (op.Cells != null)
                        {//一个单元格的情况
                            this.Cell(op.Cells[0].point.X, op.Cells[0].point.Y).Text = op.Cells[0].strOld;
                        }
                        else
                        {
                            this.FillData(op.range1.FirstRow, op.range1.FirstCol,
                                op.arrOld);
                        }
                        this.SelectCells(op.OldRange);
                        break;
                    }
                case OpName.Clear:
                    {
                        if (op.Cells != null)
                        {//一个单元格的情况
                            this.Cell(op.Cells[0].point.X, op.Cells[0].point.Y).Text = op.Cells[0].strOld;
                        }
                        else
                        {//多个单元格的情况
                            this.FillData(op.range1.FirstRow, op.range1.FirstCol,
                                op.arrOld);
                        }
                        this.SelectCells(op.OldRange);
                        break;
                    }
                case OpName.Paster:
                    {
                        //范围覆盖
                        this.FillData(op.range1.FirstRow, op.range1.FirstCol,
                            op.arrOld);
                        //选定
                        this.SelectCells(op.OldRange);
                        break;
                    }
                case OpName.InsertRow:
                    {
                        // Undoing a row insert selects the inserted rows and deletes them.
                        SelectCells(op.range1.FirstRow, op.range1.FirstCol, op.range1.LastRow, op.range1.LastCol);
                        this.Selection.DeleteByRow();
                        SelectCells(op.OldRange);
                        break;
                    }
                case OpName.DeleteRow:
                    {
                        // Undoing a row delete inserts rows at the same place first, so that
                        // FillData has empty rows to refill with arrOld.
                        SelectCells(op.range1.FirstRow, op.range1.FirstCol, op.range1.LastRow, op.range1.LastCol);
                        this.Selection.InsertRows();
                        this.FillData(op.range1.FirstRow, op.range1.FirstCol, op.arrOld);
                        SelectCells(op.OldRange);
                        break;
                    }
                case OpName.Replace:
                    {
                        foreach (Cell cell in op.Cells)
                        {
                            // Grows the grid so the target cell exists, with one spare row and
                            // column beyond it. A cell at row 9 needs Rows of at least 11.
                            if (this.Rows < cell.point.X + 2)
                            {
                                this.Rows = cell.point.X + 2;
                            }
                            if (this.Cols < cell.point.Y + 2)
                            {
                                this.Cols = cell.point.Y + 2;
                            }
                            this.Cell(cell.point.X, cell.point.Y).Text = cell.strOld;
                        }
                        SelectCells(op.OldRange);
                        break;
                    }
                case OpName.ReplaceAll:
                    {
                        foreach (Cell cell in op.Cells)
                        {
                            if (this.Rows < cell.point.X + 2)
                            {
                                this.Rows = cell.point.X + 2;
                            }
                            if (this.Cols < cell.point.Y + 2)
                            {
                                this.Cols = cell.point.Y + 2;
                            }
                            this.Cell(cell.point.X, cell.point.Y).Text = cell.strOld;
                        }
                        SelectCells(op.OldRange);
                        break;
                    }
                case OpName.AutoInput:
                    {
                        // Only the cell texts are restored; the selection is left as it is.
                        foreach (Cell cell in op.Cells)
                        {
                            this.Cell(cell.point.X, cell.point.Y).Text = cell.strOld;
                        }
                        break;
                    }
                case OpName.RangeDrag:
                    {
                        // A drag changed two areas, so both are restored: range1 from arrOld and
                        // range2 from arrOld2.
                        this.FillData(op.range1.FirstRow, op.range1.FirstCol, op.arrOld);
                        this.FillData(op.range2.FirstRow, op.range2.FirstCol, op.arrOld2);
                        SelectCells(op.OldRange);
                        break;
                    }
            }
            this.stringOldText = this.ActiveCell.Text == null ? "" : this.ActiveCell.Text;
        }//UnDo,ok
        /// <summary>
        /// 重做
        /// </summary>
        protected internal void ReDo()
        {
            // With nothing to redo, opCount stays unchanged.
            if (this.Redo.Count == 0) return;//没有可以重做的
            this.opCount++;

            //1.记录操作
            Operate op = this.Redo.Pop();
            //2.归还操作
            this.Undo.Push(op);
            //3.重新操作
            OpName opName = op.Name;
            switch (opName)
            {
                case OpName.Input:
                    {
                        this.Cell(op.Cells[0].point.X, op.Cells[0].point.Y).Text = op.Cells[0].strNew;
                        this.Range(op.Cells[0].point.X, op.Cells[0].point.Y, op.Cells[0].point.X, op.Cells[0].point.Y).SelectCells();
                        this.SelectCells(op.NewRange);
                        break;
                    }
                case OpName.Cut:
                    {
                        if (op.Cells != null)
                        {//一个单元格的情况
                            this.Cell(op.Cells[0].point.X, op.Cells[0].point.Y).Text = op.Cells[0].strNew;
                        }
                        else
                        {
                            // Blanks the block by writing null to every cell in range1.
                            this.FillData(op.range1);
                        }
                        this.SelectCells(op.NewRange);
                        break;
                    }
                case OpName.Clear:
                    {
                        if (op.Cells != null)
                        {//一个单元格的情况
                            this.Cell(op.Cells[0].point.X, op.Cells[0].point.Y).Text = op.Cells[0].strNew;
                        }
                        else
                        {
                            this.FillData(op.range1);
                        }
                        this.SelectCells(op.NewRange);
                        break;
                    }
                case OpName.Paster:
                    {
                        // 范围覆盖: column 1 is left as Paste left it.
                        for (int i = 0; i < op.arrNew.GetLength(0); i++)
                            for (int j = 0; j < op.arrNew.GetLength(1); j++)
                                if (op.range1.FirstCol + j != 1)
                                    this.Cell(op.range1.FirstRow + i, op.range1.FirstCol + j).Text = op.arrNew[i, j];
                        //选定
                        this.SelectCells(op.NewRange);
                        break;
                    }
                case OpName.InsertRow:
                    {
                        SelectCells(op.range1.FirstRow, op.range1.FirstCol, op.range1.LastRow, op.range1.LastCol);
                        // Redoing a row insert selects range1 and inserts rows there again.
                        this.Selection.InsertRows();
                        this.SelectCells(op.NewRange);
                        break;
                    }
                case OpName.DeleteRow:
                    {
                        SelectCells(op.range1.FirstRow, op.range1.FirstCol, op.range1.LastRow, op.range1.LastCol);
                        // Redoing a row delete selects range1 and removes those rows again.
                        this.Selection.DeleteByRow();
                        this.SelectCells(op.NewRange);
                        break;
                    }
                case OpName.Replace:
                    {
                        foreach (Cell cell in op.Cells)
                        {
                            // Grows the grid the same way as the Replace undo, so a cell beyond
                            // the current bounds can be written.
                            if (this.Rows < cell.point.X + 2)
                            {
                                this.Rows = cell.point.X + 2;
                            }
                            if (this.Cols < cell.point.Y + 2)
                            {
                                this.Cols = cell.point.Y + 2;
                            }
                            this.Cell(cell.point.X, cell.point.Y).Text = cell.strNew;
                        }
                        SelectCells(op.NewRange);
                        break;
                    }
                case OpName.ReplaceAll:
                    {
                        foreach (Cell cell in op.Cells)
                        {
                            if (this.Rows < cell.point.X + 2)
                            {
                                this.Rows = cell.point.X + 2;
                            }
                            if (this.Cols < cell.point.Y + 2)
                            {
                                this.Cols = cell.point.Y + 2;
                            }
                            this.Cell(cell.point.X, cell.point.Y).Text = cell.strNew;
                        }
                        SelectCells(op.NewRange);
                        break;
                    }
                case OpName.AutoInput:
                    {
                        foreach (Cell cell in op.Cells)
                        {
                            this.Cell(cell.point.X, cell.point.Y).Text = cell.strNew;
                        }
                        break;
                    }
                case OpName.RangeDrag:
                    {
                        // Replays the drag as a move: range1 is blanked and the old source texts
                        // are written at range2's top-left.
                        this.FillData(op.range1);
                        this.FillData(op.range2.FirstRow, op.range2.FirstCol, op.arrOld);
                        this.SelectCells(op.NewRange);
                        break;
                    }
            }
            this.stringOldText = this.ActiveCell.Text == null ? "" : this.ActiveCell.Text;
        }//Redo,ok
        #endregion UndoRedo

        #region SelectCells
        /// <summary>
        /// 将数组填入指定位置开始的单元格
        /// </summary>
        /// <param name="firstRow">第一行行号</param>
        /// <param name="firstCol">第一行列号</param>
        /// <param name="array">要填入的数据</param>
        protected internal void FillData(int firstRow, int firstCol, string[,] array)
        {
            // Writes the array with its [0,0] at (firstRow, firstCol). A 3×2 array at (5,1) fills
            // rows 5–7 and columns 1–2. Each write has its own try, so a cell that cannot be
            // written is skipped without stopping the rest.
            int rows = array.GetLength(0);
            int cols = array.GetLength(1);
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    try
                    {
                        this.Cell(r + firstRow, c + firstCol).Text = array[r, c];
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// 清空指定区域的单元格
        /// </summary>
        /// <param name="range">要清空的范围</param>
        protected internal void FillData(Range range)
        {
            // Uses the range's own row and column counts. Unlike the array overload, a failing
            // write is not caught here and stops the loop.
            int rows = range.Rows;
            int cols = range.Cols;
            int r = range.FirstRow;
            int c = range.FirstCol;
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    this.Cell(i + r, j + c).Text = null;
                }
            }
        }
        /// <summary>
        /// 新操作后清空重做记录
        /// </summary>
        protected internal void FeedBackForOperate()
        {
            // Called after each newly recorded edit, so a fresh change drops every step that could
            // have been redone.
            this.Redo.Clear();
        }
        /// <summary>
        /// 选择指定的单元格,ok
        /// </summary>
        /// <param name="pos">要选择的单元格</param>
        protected internal void SelectCell(Position pos)
        {
            this.SelectCells(pos.Row, pos.Col, pos.Row, pos.Col);
        }
        /// <summary>
        /// 选择指定的单元格,ok
        /// </summary>
        /// <param name="row">要选择的单元格行号</param>
        /// <param name="col">要选择的单元格列号</param>
        protected internal void SelectCell(int row, int col)
        {
            this.SelectCells(row, col, row, col);
        }
        /// <summary>
        /// 选择指定的单元格,ok
        /// </summary>
        /// <param name="firstRow">第一行行号</param>
        /// <param name="firstCol">第一行列号</param>
        /// <param name="lastRow">最后一行行号</param>
        /// <param name="lastCol">最后一行列号</param>
        protected internal void SelectCells(int firstRow, int firstCol, int lastRow, int lastCol)
        {
            // A negative index returns without changing the selection, while row or column 0 is
            // passed through.
            if (firstRow < 0 || firstCol < 0 || lastRow < 0 || lastCol < 0)
                return;
            this.Range(firstRow, firstCol, lastRow, lastCol).SelectCells();
        }
        /// <summary>
        /// 选择指定区域单元格,ok
        /// </summary>
        /// <param name="range">选择的范围</param>
        protected internal void SelectCells(Range range)
        {
            // Unlike the four-index overload, no negative-index check is made.
            this.Range(range.FirstRow, range.FirstCol, range.LastRow, range.LastCol).SelectCells();
        }
        #endregion SelectCells

        private void 剪切ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cut();
        }

        private void 复制ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Copy();
        }

        private void 粘贴ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Paste();
        }

        private void 清除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Clear();
        }

        StringBuilder stringBuilder;
        string string0;
        string stringOldText;
        Cell cell;

        /// <summary>
        /// Turns tab-separated, line-broken text into a rows×cols array in two passes: first it
        /// counts the size, then it fills the cells. The number of columns comes from the first
        /// non-empty line: its tab count plus one. Rows end only at '\r'; '\n' is skipped, so CRLF
        /// and CR line breaks both work. "A\tB\r\nC\tD\r\n" gives [[A,B],[C,D]].
        /// </summary>
        protected internal void ReadTxt(string input, ref string[,] array)
        {
            // Adds a final '\r' if needed so the last row is closed and counted. An empty input
            // would fail on this index, which Paste's Trim check keeps out.
            if (input[input.Length - 1] != '\r' && input[input.Length - 1] != '\n')
                input += '\r';

            string data;
            char ch;

            int rows = 0;
            int cols = 0;
            int already_do_rows = 0;
            int kid = 0;

            // Skips leading line breaks, so a blank first line does not decide the column count.
            // Input made only of line breaks would run past the end here.
            while (input[already_do_rows] == '\r' || input[already_do_rows] == '\n')
                already_do_rows++;

            kid = already_do_rows;
            // Counts tabs up to the first line break. "A\tB\tC" gives 2 tabs and so 3 columns.
            while (input[kid] != '\r' && input[kid] != '\n')
            {
                if (input[kid] == '\t')
                    cols++;
                kid++;
            }
            cols++;

            kid = already_do_rows;
            // Each '\r' from the first data line onwards is one row. Blank lines in the middle
            // still count as rows whose cells stay null.
            while (kid < input.Length)
            {
                if (input[kid] == '\r')
                    rows++;
                kid++;
            }
            array = new string[rows, cols];
            kid = already_do_rows;
            rows = 0;
            cols = 0;
            data = null;
            while (kid < input.Length)
            {
                ch = input[kid];
                switch (ch)
                {
                    case '\n':
                        break;
                    case '\r':
                        {
                            // A field with no characters leaves data null, so an empty cell such
                            // as the middle one in "A\t\tB" is stored as null rather than "".
                            array[rows, cols] = data;
                            rows++;
                            cols = 0;
                            data = null;
                            break;
                        }
                    case '\t':
                        {
                            // A later line with more tabs than the first makes cols exceed the
                            // array width and throws, which the caller in Paste swallows.
                            array[rows, cols] = data;
                            cols++;
                            data = null;
                            break;
                        }
                    default:
                        {
                            // Characters gather one at a time until the next tab or '\r' stores
                            // the field.
                            data = data + ch;
                            break;
                        }
                }
                kid++;
            }
        }//ReadTxt

        private void 撤销ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UnDo();
        }

        private void 重做ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ReDo();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        /// <summary>
        /// Undo and redo are enabled only while their stacks hold a step. Cut, copy, paste and
        /// clear stay enabled even on a locked grid, where the methods themselves return early.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.Undo.Count <= 0)
            {
                this.撤销ToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.撤销ToolStripMenuItem.Enabled = true;
            }
            if (this.Redo.Count <= 0)
            {
                this.重做ToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.重做ToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Scans columns 1 to Cols−1 of the row. A cell counts as data if it is non-empty and is
        /// not a number equal to zero, so "abc" and "5" count while "0" and "0.00" do not. Parsing
        /// follows decimal.TryParse with the current culture.
        /// </summary>
        public bool HasData(int row)
        {
            for (int sheetcol = 1; sheetcol < Cols; sheetcol++)
            {
                string cellvalue = Cell(row,sheetcol).Text;
                if (!string.IsNullOrEmpty(cellvalue))
                {
                    decimal numvalue;
                    if (decimal.TryParse(cellvalue, out numvalue))
                    {
                        if (numvalue!=0)
                            return true;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }

    }
}
