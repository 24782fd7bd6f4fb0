// Stands in for the third-party FlexCell grid control: the Grid itself (drawing, scrolling, selection, editing, events, export).
// Row 0 is the fixed header row and column 0 the fixed row-number column.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace FlexCell
{
    public class Grid : UserControl
    {
        public delegate void CellChangeEventHandler(object Sender, CellChangeEventArgs e);
        public delegate void CellChangingEventHandler(object Sender, CellChangingEventArgs e);
        public delegate void ComboDropDownEventHandler(object Sender, ComboDropDownEventArgs e);
        public delegate void LeaveCellEventHandler(object Sender, LeaveCellEventArgs e);
        public delegate void OwnerDrawCellEventHandler(object Sender, OwnerDrawCellEventArgs e);
        public delegate void RowColChangeEventHandler(object Sender, RowColChangeEventArgs e);
        public delegate void KeyPressEventHandler(object Sender, KeyPressEventArgs e);
        public delegate void DoubleClickEventHandler(object Sender, EventArgs e);

        public class CellChangeEventArgs : EventArgs
        {
            public CellChangeEventArgs(int row, int col) { Row = row; Col = col; }
            public int Row { get; }
            public int Col { get; }
        }
        public class CellChangingEventArgs : EventArgs
        {
            public CellChangingEventArgs(int row, int col) { Row = row; Col = col; }
            public int Row { get; }
            public int Col { get; }
        }
        public class ComboDropDownEventArgs : EventArgs
        {
            public ComboDropDownEventArgs(int row, int col) { Row = row; Col = col; }
            public int Row { get; }
            public int Col { get; }
            public bool Cancel { get; set; }
            public List<string> Items { get; } = new List<string>();   // what the drop-down offers, filled by the handler
        }
        public class LeaveCellEventArgs : EventArgs
        {
            public LeaveCellEventArgs(int row, int newRow) { Row = row; NewRow = newRow; }
            public int Row { get; }
            public int NewRow { get; }
        }
        public class OwnerDrawCellEventArgs : EventArgs
        {
            public OwnerDrawCellEventArgs(int row, int col, Rectangle bounds, Graphics graphics) { Row = row; Col = col; Bounds = bounds; Graphics = graphics; }
            public int Row { get; }
            public int Col { get; }
            public Rectangle Bounds { get; }
            public Graphics Graphics { get; }
            public bool Handled { get; set; }
        }
        public class RowColChangeEventArgs : EventArgs
        {
            public RowColChangeEventArgs(int row) { Row = row; }
            public int Row { get; }
        }

        public event CellChangeEventHandler CellChange;       // after a cell's text changed (edit or code)
        public event CellChangingEventHandler CellChanging;   // while the in-cell editor's text changes
        public event ComboDropDownEventHandler ComboDropDown;
        public event LeaveCellEventHandler LeaveCell;
        public event OwnerDrawCellEventHandler OwnerDrawCell;
        public event RowColChangeEventHandler RowColChange;
        public new event KeyPressEventHandler KeyPress;
        public new event DoubleClickEventHandler DoubleClick;

        class EditBox : TextBox
        {
            protected override bool IsInputKey(Keys k)
            {
                switch (k & Keys.KeyCode)
                {
                    case Keys.Enter: case Keys.Tab: case Keys.Escape: case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: return true;
                }
                return base.IsInputKey(k);
            }
        }

        class VBar : VScrollBar { public VBar() { SetStyle(ControlStyles.Selectable, false); } }
        class HBar : HScrollBar { public HBar() { SetStyle(ControlStyles.Selectable, false); } }

        internal readonly List<Row> rows = new List<Row>();
        internal readonly List<Column> cols = new List<Column>();
        readonly VBar vbar = new VBar();
        readonly HBar hbar = new HBar();
        readonly EditBox editor = new EditBox();
        readonly ListBox dropList = new ListBox();
        readonly Dictionary<string, Font> fonts = new Dictionary<string, Font>();
        static readonly Graphics measure = Graphics.FromImage(new Bitmap(1, 1));
        List<int> vRows = new List<int>(), hCols = new List<int>();
        int topRow = 1, leftCol = 1, actR, actC, endR, endC, editR, editC;
        int dataW, dataH, frozenTop, frozenH, pageRows, lastCol, frozenBottomRows;
        int dragMode, dragWhole, dragIndex, dragStart, dragSize, sortCol = -1; // dragMode: 1 select, 2 column width, 3 row height
        bool autoRedraw = true, editing, quiet, settingBars, sortDesc, locked, sizeCursor;
        bool boldFixedCell = true, displayFocusRect = true, displayRowArrow, displayRowNumber, extendLastCol;
        string editOld;
        Point mouse = new Point(-1, -1); // where the last mouse message put the pointer
        Font defaultFont = Control.DefaultFont;
        Image checkedImage, uncheckedImage;
        Color backColor1 = Color.White, backColor2 = Color.White, backColorBkg = SystemColors.AppWorkspace, backColorFixed = SystemColors.Control,
            backColorFixedSel = Color.FromArgb(200, 210, 230), backColorSel = Color.FromArgb(210, 225, 250), gridColor = Color.Silver,
            selectionBorderColor = Color.Black;
        DrawModeEnum drawMode;
        FixedRowColStyleEnum fixedRowColStyle = FixedRowColStyleEnum.Light3D;
        SelectionModeEnum selectionMode;
        BorderStyleEnum borderStyle = BorderStyleEnum.FixedSingle;

        public Grid()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            foreach (Control c in new Control[] { vbar, hbar, editor, dropList }) { c.TabStop = false; c.Visible = false; }
            Controls.Add(vbar);
            Controls.Add(hbar);
            editor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            vbar.ValueChanged += (s, e) => { if (!settingBars && vbar.Value < vRows.Count) TopRow = vRows[vbar.Value]; };
            hbar.ValueChanged += (s, e) => { if (!settingBars && hbar.Value < hCols.Count) LeftCol = hCols[hbar.Value]; };
            editor.TextChanged += (s, e) => { if (editing && !quiet) CellChanging?.Invoke(this, new CellChangingEventArgs(editR, editC)); };
            editor.KeyDown += (s, e) => OnKeyDown(e);
            editor.KeyPress += (s, e) =>
            {
                KeyPress?.Invoke(this, e);
                if (!MaskAllows(editC, e.KeyChar)) e.Handled = true;
            };
            editor.LostFocus += (s, e) => EndEdit(true);
            dropList.MouseClick += (s, e) => PickDrop();
            dropList.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) PickDrop(); else if (e.KeyCode == Keys.Escape) { Show(dropList, false); Focus(); } };
            dropList.LostFocus += (s, e) => Show(dropList, false);
            rows.Add(new Row(this, 0));
            Cols = 5;
            Rows = 10;
        }

        #region properties
        public Cell ActiveCell => new Cell(this, actR, actC);
        public Range Selection { get { Sel(out int r1, out int c1, out int r2, out int c2); return new Range(this, r1, c1, r2, c2); } }
        public bool AllowUserSort { get; set; }
        public bool EnableVisualStyles { get; set; }
        public bool MultiSelect { get; set; } = true;
        public bool ShowResizeTip { get; set; }
        public ResizeEnum AllowUserResizing { get; set; } = ResizeEnum.Both;
        public bool AutoRedraw { get => autoRedraw; set { autoRedraw = value; Changed(); } }
        public bool Locked { get => locked; set { locked = value; if (value) EndEdit(true); Repaint(); } }
        public bool BoldFixedCell { get => boldFixedCell; set => Set(ref boldFixedCell, value); }
        public bool DisplayFocusRect { get => displayFocusRect; set => Set(ref displayFocusRect, value); }
        public bool DisplayRowArrow { get => displayRowArrow; set => Set(ref displayRowArrow, value); }
        public bool DisplayRowNumber { get => displayRowNumber; set => Set(ref displayRowNumber, value); }
        public bool ExtendLastCol { get => extendLastCol; set => Set(ref extendLastCol, value); }
        public Color BackColor1 { get => backColor1; set => Set(ref backColor1, value); }
        public Color BackColor2 { get => backColor2; set => Set(ref backColor2, value); }
        public Color BackColorBkg { get => backColorBkg; set => Set(ref backColorBkg, value); }
        public Color BackColorFixed { get => backColorFixed; set => Set(ref backColorFixed, value); }
        public Color BackColorFixedSel { get => backColorFixedSel; set => Set(ref backColorFixedSel, value); }
        public Color BackColorSel { get => backColorSel; set => Set(ref backColorSel, value); }
        public Color GridColor { get => gridColor; set => Set(ref gridColor, value); }
        public Color SelectionBorderColor { get => selectionBorderColor; set => Set(ref selectionBorderColor, value); }
        public Image CheckedImage { get => checkedImage; set => Set(ref checkedImage, value); }
        public Image UncheckedImage { get => uncheckedImage; set => Set(ref uncheckedImage, value); }
        public DrawModeEnum DrawMode { get => drawMode; set => Set(ref drawMode, value); }
        public FixedRowColStyleEnum FixedRowColStyle { get => fixedRowColStyle; set => Set(ref fixedRowColStyle, value); }
        public SelectionModeEnum SelectionMode { get => selectionMode; set => Set(ref selectionMode, value); }
        public new BorderStyleEnum BorderStyle { get => borderStyle; set => Set(ref borderStyle, value); }
        public int FrozenBottomRows { get => frozenBottomRows; set => Set(ref frozenBottomRows, Math.Max(0, value)); }
        public new Font DefaultFont { get => defaultFont; set { defaultFont = value ?? Control.DefaultFont; fonts.Clear(); Changed(); } }
        public int TopRow { get => topRow; set { topRow = Math.Max(1, Math.Min(value, Rows - 1)); Changed(true); } }
        public int LeftCol { get => leftCol; set { leftCol = Math.Max(1, Math.Min(value, Cols - 1)); Changed(true); } }
        public int MouseRow { get { HitTest(mouse, out int r, out int c); return r; } }
        public int MouseCol { get { HitTest(mouse, out int r, out int c); return c; } }
        // The in-cell editor's selection; outside editing the whole text of the active cell counts as selected.
        public int SelectionStart => editing ? editor.SelectionStart : 0;
        public int SelectionLength => editing ? editor.SelectionLength : GetText(actR, actC).Length;

        public int Rows
        {
            get => rows.Count;
            set
            {
                value = Math.Max(1, value);
                if (editing && editR >= value) EndEdit(false);
                if (rows.Count > value) rows.RemoveRange(value, rows.Count - value);
                while (rows.Count < value) rows.Add(new Row(this, cols.Count));
                ClampSel();
                Changed();
            }
        }

        public int Cols
        {
            get => cols.Count;
            set
            {
                value = Math.Max(1, value);
                if (editing && editC >= value) EndEdit(false);
                if (cols.Count > value)
                {
                    cols.RemoveRange(value, cols.Count - value);
                    foreach (Row row in rows) row.cells.RemoveRange(value, row.cells.Count - value);
                }
                while (cols.Count < value)
                {
                    cols.Add(new Column(this, cols.Count == 0 ? 30 : 80));
                    foreach (Row row in rows) row.cells.Add(new CellData());
                }
                ClampSel();
                Changed();
            }
        }
        #endregion

        #region objects
        public Cell Cell(int row, int col)
        {
            Check(row, col);
            return new Cell(this, row, col);
        }
        public Column Column(int col) => cols[col];
        public Row Row(int row) => rows[row];
        public Range Range(int firstRow, int firstCol, int lastRow, int lastCol)
        {
            Check(firstRow, firstCol);
            Check(lastRow, lastCol);
            return new Range(this, firstRow, firstCol, lastRow, lastCol);
        }
        void Check(int r, int c)
        {
            if (r < 0 || r >= Rows || c < 0 || c >= Cols) throw new ArgumentOutOfRangeException(nameof(r), "Cell (" + r + ", " + c + ") is outside the grid.");
        }

        public override void Refresh()
        {
            Changed();
            base.Refresh();
        }

        void Set<T>(ref T field, T value)
        {
            field = value;
            Changed();
        }

        // Recomputes layout and repaints; while AutoRedraw is false only a scroll position change recomputes (to clamp it).
        internal void Changed(bool scrolled = false)
        {
            if (InvokeRequired) { BeginInvoke(new Action(() => Changed(scrolled))); return; } // the panning subclass scrolls from a pool thread
            if (autoRedraw || scrolled) Relayout(autoRedraw);
            if (autoRedraw) Invalidate();
        }

        internal void Repaint()
        {
            if (autoRedraw) Invalidate();
        }
        #endregion

        #region layout
        int DefRowH => defaultFont.Height + 6;
        int RowH(int r) => !rows[r].Visible ? 0 : rows[r].height >= 0 ? rows[r].height : DefRowH;
        int ColW(int c) => cols[c].Visible ? cols[c].Width : 0;
        int LastScrollRow => Rows - 1 - frozenBottomRows;
        int ColWD(int c) => c == lastCol && extendLastCol ? Math.Max(ColW(c), dataW - ColX(c)) : ColW(c);
        internal Rectangle CellRect(int r, int c) => new Rectangle(ColX(c), RowY(r), ColWD(c), RowH(r));

        int RowY(int r)
        {
            if (r == 0) return 0;
            int y;
            if (r > LastScrollRow)
            {
                y = frozenTop;
                for (int k = Math.Max(LastScrollRow + 1, 1); k < r; k++) y += RowH(k);
                return y;
            }
            y = RowH(0);
            if (r >= topRow) for (int k = topRow; k < r; k++) y += RowH(k);
            else for (int k = r; k < topRow; k++) y -= RowH(k);
            return y;
        }

        int ColX(int c)
        {
            if (c == 0) return 0;
            int x = ColW(0);
            if (c >= leftCol) for (int k = leftCol; k < c; k++) x += ColW(k);
            else for (int k = c; k < leftCol; k++) x -= ColW(k);
            return x;
        }

        void ClampSel()
        {
            actR = Clamp(actR, Rows); endR = Clamp(endR, Rows);
            actC = Clamp(actC, Cols); endC = Clamp(endC, Cols);
            topRow = Math.Min(topRow, Math.Max(1, Rows - 1));
            leftCol = Math.Min(leftCol, Math.Max(1, Cols - 1));
        }
        static int Clamp(int i, int n) => n > 1 ? Math.Min(Math.Max(i, 1), n - 1) : 0;

        // Moves start to the first listed index at or after it, but no further than the index from which the list's tail just fills area
        // (returned, as a position in list).
        static int ScrollIndex(List<int> list, Func<int, int> size, int area, ref int start)
        {
            int k = list.Count, sum = 0;
            while (k > 0 && sum + size(list[k - 1]) <= area) sum += size(list[--k]);
            int max = Math.Max(0, Math.Min(k, list.Count - 1)), s = start, idx = list.FindIndex(i => i >= s);
            idx = Math.Min(idx < 0 ? list.Count - 1 : idx, max);
            if (list.Count > 0) start = list[Math.Max(0, idx)];
            return max;
        }

        void Relayout(bool apply)
        {
            int totalH = 0, totalW = 0, h0 = RowH(0), w0 = ColW(0);
            frozenH = 0;
            for (int r = 0; r < Rows; r++) { totalH += RowH(r); if (r > 0 && r > LastScrollRow) frozenH += RowH(r); }
            lastCol = 0;
            for (int c = 0; c < Cols; c++) { totalW += ColW(c); if (ColW(c) > 0) lastCol = c; }
            int sb = SystemInformation.VerticalScrollBarWidth, hb = SystemInformation.HorizontalScrollBarHeight;
            bool needV = totalH > ClientSize.Height, needH = totalW > ClientSize.Width - (needV ? sb : 0);
            if (needH && !needV) needV = totalH > ClientSize.Height - hb;
            dataW = ClientSize.Width - (needV ? sb : 0);
            dataH = ClientSize.Height - (needH ? hb : 0);
            vRows = Enumerable.Range(1, Math.Max(0, LastScrollRow)).Where(r => RowH(r) > 0).ToList();
            hCols = Enumerable.Range(1, Cols - 1).Where(c => ColW(c) > 0).ToList();
            int maxV = ScrollIndex(vRows, RowH, dataH - h0 - frozenH, ref topRow);
            int maxH = ScrollIndex(hCols, ColW, dataW - w0, ref leftCol);
            frozenTop = h0;
            pageRows = 0;
            foreach (int r in vRows.Where(r => r >= topRow)) { if (frozenTop + RowH(r) <= dataH - frozenH) pageRows++; frozenTop += RowH(r); }
            frozenTop = Math.Min(frozenTop, dataH - frozenH);
            if (!apply) return;
            settingBars = true;
            vbar.Visible = needV;
            hbar.Visible = needH;
            vbar.Bounds = new Rectangle(dataW, 0, sb, dataH);
            hbar.Bounds = new Rectangle(0, dataH, dataW, hb);
            SetBar(vbar, maxV, Math.Max(1, pageRows), vRows.IndexOf(topRow));
            SetBar(hbar, maxH, Math.Max(1, hCols.Count(c => c >= leftCol && ColX(c) + ColW(c) <= dataW)), hCols.IndexOf(leftCol));
            settingBars = false;
            PlaceEditor();
        }

        static void SetBar(ScrollBar bar, int max, int page, int value)
        {
            bar.Minimum = 0;
            bar.Maximum = max + page - 1;
            bar.LargeChange = page;
            bar.Value = Math.Max(0, Math.Min(value, max));
        }

        List<int> VisRows()
        {
            var list = new List<int> { 0 };
            for (int r = topRow, y = RowH(0); r <= LastScrollRow && y < frozenTop; r++) { if (RowH(r) > 0) list.Add(r); y += RowH(r); }
            for (int r = Math.Max(LastScrollRow + 1, 1); r < Rows; r++) if (RowH(r) > 0) list.Add(r);
            return list;
        }

        List<int> VisCols()
        {
            var list = new List<int>();
            if (ColW(0) > 0) list.Add(0);
            for (int c = leftCol, x = ColW(0); c < Cols && x < dataW; c++) { if (ColW(c) > 0) list.Add(c); x += ColW(c); }
            return list;
        }

        // Row and column under a point (-1 when none); later rows are tested first because frozen rows are drawn over scrolled ones.
        bool HitTest(Point p, out int row, out int col)
        {
            row = col = -1;
            if (p.X < 0 || p.Y < 0 || p.X >= dataW || p.Y >= dataH) return false;
            List<int> vr = VisRows(), vc = VisCols();
            for (int i = vr.Count - 1; i >= 0 && row < 0; i--) if (p.Y >= RowY(vr[i]) && p.Y < RowY(vr[i]) + RowH(vr[i])) row = vr[i];
            for (int i = vc.Count - 1; i >= 0 && col < 0; i--) if (p.X >= ColX(vc[i]) && p.X < ColX(vc[i]) + ColWD(vc[i])) col = vc[i];
            return row >= 0 && col >= 0;
        }

        // A column's right edge in the header row or a row's bottom edge in the row-number column, when resizing allows it.
        int Border(Point p, out bool isCol)
        {
            isCol = true;
            if (((int)AllowUserResizing & 1) != 0 && p.Y < RowH(0))
                foreach (int c in VisCols()) if (Math.Abs(p.X - ColX(c) - ColWD(c)) <= 2) return c;
            isCol = false;
            if (((int)AllowUserResizing & 2) != 0 && p.X < ColW(0))
                foreach (int r in VisRows()) if (Math.Abs(p.Y - RowY(r) - RowH(r)) <= 2) return r;
            return -1;
        }

        internal void EnsureVisible(int r, int c)
        {
            Relayout(false);
            if (r > LastScrollRow) topRow = Rows; // a frozen bottom row: show the end of the scrolled rows
            else if (r >= 1 && RowH(r) > 0)
            {
                if (r < topRow) topRow = r;
                for (int bottom = RowY(r) + RowH(r); bottom > dataH - frozenH && topRow < r; topRow++) bottom -= RowH(topRow);
            }
            if (c >= 1 && ColW(c) > 0)
            {
                if (c < leftCol) leftCol = c;
                for (int right = ColX(c) + ColW(c); right > dataW && leftCol < c; leftCol++) right -= ColW(leftCol);
            }
            Changed(true);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Changed();
        }
        #endregion

        #region painting
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!autoRedraw) return;
            Graphics g = e.Graphics;
            using (var b = new SolidBrush(backColorBkg)) g.FillRectangle(b, ClientRectangle);
            g.SetClip(new Rectangle(0, 0, dataW, dataH));
            List<int> vr = VisRows(), vc = VisCols();
            foreach (int r in vr.Where(r => r > 0)) foreach (int c in vc.Where(c => c > 0)) DrawCell(g, r, c);
            Sel(out int r1, out int c1, out int r2, out int c2);
            if (r1 > 0 && c1 > 0)
            {
                Rectangle a = CellRect(r1, c1), z = CellRect(r2, c2);
                using (var p = new Pen(selectionBorderColor, 2)) g.DrawRectangle(p, a.X + 1, a.Y + 1, z.Right - a.X - 2, z.Bottom - a.Y - 2);
            }
            if (displayFocusRect && actR > 0 && actC > 0) ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(CellRect(actR, actC), -2, -2));
            foreach (int c in vc) DrawCell(g, 0, c);
            foreach (int r in vr) if (vc.Contains(0)) DrawCell(g, r, 0);
            if (ShowResizeTip && dragMode >= 2)
            {
                string tip = (dragMode == 2 ? ColW(dragIndex) : RowH(dragIndex)).ToString();
                Point at = mouse;
                SizeF s = g.MeasureString(tip, Font);
                g.FillRectangle(SystemBrushes.Info, at.X + 12, at.Y + 12, s.Width + 4, s.Height + 2);
                g.DrawString(tip, Font, SystemBrushes.InfoText, at.X + 14, at.Y + 13);
            }
            g.ResetClip();
            if (borderStyle != 0)
                using (var p = new Pen(borderStyle == BorderStyleEnum.FixedSingle ? SystemColors.ControlDarkDark : gridColor)) g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
        }

        void DrawCell(Graphics g, int r, int c)
        {
            Rectangle b = CellRect(r, c);
            if (!b.IntersectsWith(Rectangle.Ceiling(g.ClipBounds))) return;
            CellData d = rows[r].cells[c];
            bool fix = r == 0 || c == 0, sel = InSel(r, c) && !(selectionMode == SelectionModeEnum.Free && r == actR && c == actC);
            bool fixSel = fix && (r == 0 ? InSel(actR, c) : InSel(r, actC));
            Color back = fix ? (fixSel ? backColorFixedSel : backColorFixed) : sel ? backColorSel : !d.Back.IsEmpty ? d.Back : r % 2 == 1 ? backColor1 : backColor2;
            using (var br = new SolidBrush(back)) g.FillRectangle(br, b);
            if (fix && fixedRowColStyle != FixedRowColStyleEnum.Flat)
            {
                g.DrawLine(Pens.White, b.X, b.Y, b.Right - 2, b.Y);
                g.DrawLine(Pens.White, b.X, b.Y, b.X, b.Bottom - 2);
            }
            var state = g.Save();
            g.IntersectClip(b);
            var ev = new OwnerDrawCellEventArgs(r, c, b, g);
            if (drawMode == DrawModeEnum.OwnerDraw) OwnerDrawCell?.Invoke(this, ev);
            if (!ev.Handled) DrawContent(g, r, c, b, d, fix && (boldFixedCell || (fixedRowColStyle == FixedRowColStyleEnum.AutoBold && fixSel)));
            g.Restore(state);
            using (var p = new Pen(fix ? SystemColors.ControlDark : gridColor))
            {
                g.DrawLine(p, b.Right - 1, b.Y, b.Right - 1, b.Bottom - 1);
                g.DrawLine(p, b.X, b.Bottom - 1, b.Right - 1, b.Bottom - 1);
            }
        }

        void DrawContent(Graphics g, int r, int c, Rectangle b, CellData d, bool bold)
        {
            bool rowNumber = c == 0 && r > 0;
            if (rowNumber && displayRowArrow && r == actR)
            {
                int m = b.Y + b.Height / 2;
                g.FillPolygon(Brushes.Black, new[] { new Point(b.X + 3, m - 4), new Point(b.X + 3, m + 4), new Point(b.X + 7, m) });
            }
            if (r > 0 && c > 0 && cols[c].CellType == CellTypeEnum.CheckBox)
            {
                bool on = IsChecked(d.Text);
                Image img = on ? checkedImage : uncheckedImage;
                if (img != null) g.DrawImage(img, b.X + (b.Width - img.Width) / 2, b.Y + (b.Height - img.Height) / 2, img.Width, img.Height);
                else ControlPaint.DrawCheckBox(g, new Rectangle(b.X + (b.Width - 13) / 2, b.Y + (b.Height - 13) / 2, 13, 13), (on ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
                return;
            }
            string text = rowNumber && displayRowNumber ? r.ToString() : Format(r, c, GetText(r, c));
            Font f = CellFont(r, c, bold);
            using (var sf = new StringFormat { Alignment = Align(r, c, text), LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            using (var br = new SolidBrush(d.Fore.IsEmpty ? ForeColor : d.Fore))
            {
                if (b.Height < 2 * f.Height) sf.FormatFlags = StringFormatFlags.NoWrap;
                g.DrawString(text, f, br, Rectangle.Inflate(b, -2, 0), sf);
            }
            if (r > 0 && c > 0 && r == actR && c == actC && cols[c].CellType == CellTypeEnum.ComboBox && CanEdit(r, c))
                ControlPaint.DrawComboButton(g, new Rectangle(b.Right - 17, b.Y + 1, 16, b.Height - 3), ButtonState.Normal);
        }

        StringAlignment Align(int r, int c, string text)
        {
            if (r == 0 || c == 0 || cols[c].Alignment == AlignmentEnum.CenterCenter) return StringAlignment.Center;
            if (cols[c].Alignment == AlignmentEnum.RightCenter) return StringAlignment.Far;
            return decimal.TryParse(text, out _) ? StringAlignment.Far : StringAlignment.Near; // general: numbers right, text left
        }

        // Numeric masks show DecimalLength decimals (Currency also group separators); the cell text itself is kept as set.
        string Format(int r, int c, string text)
        {
            Column col = cols[c];
            if (r == 0 || c == 0 || col.Mask == 0 || col.Mask == MaskEnum.Digital || (col.DecimalLength <= 0 && col.Mask != MaskEnum.Currency)
                || !decimal.TryParse(text, out decimal v)) return text;
            return v.ToString((col.Mask == MaskEnum.Currency ? "N" : "F") + Math.Max(0, col.DecimalLength));
        }

        Font CellFont(int r, int c, bool bold)
        {
            string name = rows[r].cells[c].FontName ?? defaultFont.Name, key = name + bold;
            if (!fonts.TryGetValue(key, out Font f))
                fonts[key] = f = new Font(name, defaultFont.Size, bold ? FontStyle.Bold : defaultFont.Style);
            return f;
        }

        static bool IsChecked(string text) => text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
        #endregion

        #region selection and navigation
        void Sel(out int r1, out int c1, out int r2, out int c2)
        {
            r1 = Math.Min(actR, endR); r2 = Math.Max(actR, endR);
            bool byRow = selectionMode != SelectionModeEnum.Free && Cols > 1;
            c1 = byRow ? 1 : Math.Min(actC, endC); c2 = byRow ? Cols - 1 : Math.Max(actC, endC);
        }

        bool InSel(int r, int c)
        {
            Sel(out int r1, out int c1, out int r2, out int c2);
            return r >= r1 && r <= r2 && c >= c1 && c <= c2;
        }

        void SetActive(int r, int c, int er, int ec)
        {
            bool moved = r != actR || c != actC;
            if (moved)
            {
                EndEdit(true);
                LeaveCell?.Invoke(this, new LeaveCellEventArgs(actR, r));
            }
            actR = r; actC = c; endR = er; endC = ec;
            Repaint();
            if (moved) RowColChange?.Invoke(this, new RowColChangeEventArgs(r));
        }

        // Column 0 in a range stands for whole rows.
        internal void Select(int r1, int c1, int r2, int c2)
        {
            if (c1 == 0 && c2 == 0) { c1 = Step(0, 1, false); c2 = Cols - 1; }
            SetActive(r1, c1, r2, c2);
        }

        internal void SetFocus(int r, int c)
        {
            if (r != actR || c != actC) SetActive(r, c, r, c);
            EnsureVisible(r, c);
            if (editing) editor.Focus(); else Focus();
        }

        // Moves d visible rows (or columns) from i, staying within 1..n-1.
        int Step(int i, int d, bool row)
        {
            int n = row ? Rows : Cols;
            for (int k = 0, s = Math.Sign(d); k < Math.Abs(d); k++)
            {
                int j = i + s;
                while (j >= 1 && j < n && (row ? RowH(j) : ColW(j)) == 0) j += s;
                if (j < 1 || j >= n) break;
                i = j;
            }
            return i;
        }

        void MoveBy(int dr, int dc, bool extend)
        {
            int r = Step(extend ? endR : actR, dr, true), c = Step(extend ? endC : actC, dc, false);
            if (extend && MultiSelect) { endR = r; endC = c; Repaint(); }
            else SetActive(r, c, r, c);
            EnsureVisible(r, c);
        }

        // Enter and Tab: the next cell in the row, then the first cell of the next row.
        void Next(int d)
        {
            int c = Step(actC, d, false), r = actR;
            if (c == actC)
            {
                r = Step(actR, d, true);
                c = r == actR ? actC : Step(d > 0 ? 0 : Cols, d, false);
            }
            SetActive(r, c, r, c);
            EnsureVisible(r, c);
        }

        internal void Sort(int c, bool desc)
        {
            EndEdit(true);
            int n = LastScrollRow;
            if (n < 2) return;
            var cmp = Comparer<string>.Create((a, b) =>
                decimal.TryParse(a, out decimal x) && decimal.TryParse(b, out decimal y) ? x.CompareTo(y) : string.Compare(a, b, StringComparison.CurrentCulture));
            List<Row> part = rows.GetRange(1, n);
            List<Row> sorted = (desc ? part.OrderByDescending(w => w.cells[c].Text ?? "", cmp) : part.OrderBy(w => w.cells[c].Text ?? "", cmp)).ToList();
            for (int i = 0; i < n; i++) rows[i + 1] = sorted[i];
            Changed();
        }
        #endregion

        #region rows, columns, text
        internal string GetText(int r, int c) => editing && r == editR && c == editC ? editor.Text : rows[r].cells[c].Text ?? "";

        internal void SetText(int r, int c, string value)
        {
            CellData d = rows[r].cells[c];
            if (editing && r == editR && c == editC)
            {
                int s = editor.SelectionStart;
                quiet = true;
                editor.Text = value ?? "";
                editor.SelectionStart = Math.Min(s, editor.TextLength);
                quiet = false;
                editOld = editor.Text;
            }
            string old = d.Text ?? "";
            d.Text = value;
            if (old == (value ?? "")) return;
            Repaint();
            CellChange?.Invoke(this, new CellChangeEventArgs(r, c));
        }

        internal void DeleteRows(int r1, int r2, bool always)
        {
            if ((locked && !always) || r1 < 1 || r1 >= Rows) return;
            r2 = Math.Min(r2, Rows - 1);
            if (editing && editR >= r1) EndEdit(editR > r2);
            rows.RemoveRange(r1, r2 - r1 + 1);
            ClampSel();
            Changed();
        }

        internal void InsertRows(int r, int n)
        {
            if (locked || r < 1 || r > Rows) return;
            EndEdit(true);
            rows.InsertRange(r, Enumerable.Range(0, n).Select(i => new Row(this, Cols)));
            Changed();
        }

        internal void AutoFitCol(int c)
        {
            float w = 0;
            for (int r = 0; r < Rows; r++)
            {
                string t = c == 0 && r > 0 && displayRowNumber ? r.ToString() : Format(r, c, GetText(r, c));
                if (t.Length > 0) w = Math.Max(w, measure.MeasureString(t, CellFont(r, c, (r == 0 || c == 0) && boldFixedCell)).Width);
            }
            cols[c].Width = Math.Max((int)Math.Ceiling(w) + 8, cols[c].CellType == CellTypeEnum.CheckBox ? 20 : 12);
        }

        internal void AutoFitRow(int r)
        {
            float h = 0;
            for (int c = 0; c < Cols; c++)
            {
                string t = GetText(r, c);
                if (ColW(c) > 4 && t.Length > 0) h = Math.Max(h, measure.MeasureString(t, CellFont(r, c, (r == 0 || c == 0) && boldFixedCell), ColW(c) - 4).Height);
            }
            rows[r].height = (int)Math.Ceiling(h) + 6 > DefRowH ? (int)Math.Ceiling(h) + 6 : -1;
            Changed();
        }

        // Writes a SpreadsheetML 2003 workbook (Excel opens it under an .xls name): the title, then the visible rows and columns.
        public void ExportToExcel(string fileName, string title, bool exportFixedRow, bool exportFixedCol)
        {
            EndEdit(true);
            const string ns = "urn:schemas-microsoft-com:office:spreadsheet";
            List<int> cs = Enumerable.Range(exportFixedCol ? 0 : 1, Cols - (exportFixedCol ? 0 : 1)).Where(c => ColW(c) > 0).ToList();
            string sheet = new string((title ?? "").Where(ch => "[]:*?/\\".IndexOf(ch) < 0).Take(31).ToArray());
            using (XmlWriter w = XmlWriter.Create(fileName))
            {
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("", "Workbook", ns);
                w.WriteAttributeString("xmlns", "ss", null, ns);
                w.WriteStartElement("", "Worksheet", ns);
                w.WriteAttributeString("ss", "Name", ns, sheet.Length > 0 ? sheet : "Sheet1");
                w.WriteStartElement("", "Table", ns);
                w.WriteStartElement("", "Row", ns);
                w.WriteStartElement("", "Cell", ns);
                if (cs.Count > 1) w.WriteAttributeString("ss", "MergeAcross", ns, (cs.Count - 1).ToString());
                WriteData(w, ns, title, false);
                w.WriteEndElement();
                w.WriteEndElement();
                for (int r = exportFixedRow ? 0 : 1; r < Rows; r++)
                {
                    if (RowH(r) == 0) continue;
                    w.WriteStartElement("", "Row", ns);
                    foreach (int c in cs)
                    {
                        w.WriteStartElement("", "Cell", ns);
                        WriteData(w, ns, c == 0 && r > 0 && displayRowNumber ? r.ToString() : GetText(r, c), r > 0);
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndDocument();
            }
        }

        static void WriteData(XmlWriter w, string ns, string text, bool number)
        {
            bool isNumber = number && decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal v);
            w.WriteStartElement("", "Data", ns);
            w.WriteAttributeString("ss", "Type", ns, isNumber ? "Number" : "String");
            w.WriteString(isNumber ? decimal.Parse(text, NumberStyles.Number).ToString(CultureInfo.InvariantCulture) : text ?? "");
            w.WriteEndElement();
        }
        #endregion

        #region editing
        bool CanEdit(int r, int c) => !locked && r > 0 && c > 0 && r < Rows && c < Cols && !cols[c].Locked;

        bool MaskAllows(int c, char ch)
        {
            MaskEnum m = cols[c].Mask;
            return m == 0 || ch < ' ' || char.IsDigit(ch) || (m != MaskEnum.Digital && (ch == '.' || ch == '-'));
        }

        void StartEdit(string initial)
        {
            if (!CanEdit(actR, actC) || cols[actC].CellType == CellTypeEnum.CheckBox) return;
            EnsureVisible(actR, actC);
            editR = actR; editC = actC; editOld = GetText(editR, editC);
            quiet = true;
            editor.Font = CellFont(editR, editC, false);
            editor.Text = initial ?? editOld;
            quiet = false;
            editing = true;
            PlaceEditor();
            Show(editor, true);
            editor.Focus();
            editor.SelectionStart = editor.TextLength;
            if (initial != null) CellChanging?.Invoke(this, new CellChangingEventArgs(editR, editC));
        }

        void PlaceEditor()
        {
            if (!editing) return;
            Rectangle b = CellRect(editR, editC);
            if (cols[editC].CellType == CellTypeEnum.ComboBox) b.Width -= 17;
            int h = Math.Min(b.Height - 2, editor.PreferredHeight);
            editor.Bounds = new Rectangle(b.X + 2, b.Y + (b.Height - h) / 2, Math.Max(4, b.Width - 5), h);
        }

        void EndEdit(bool commit)
        {
            if (!editing) return;
            editing = false;
            string text = editor.Text;
            bool had = editor.Focused;
            Show(editor, false);
            if (had) Focus();
            if (commit && text != editOld) SetText(editR, editC, text);
            else Repaint();
        }

        // The editor and the drop-down list are children only while shown: as a container the grid would otherwise hand
        // its focus on to the last active child.
        void Show(Control c, bool on)
        {
            if (on) { Controls.Add(c); c.Visible = true; c.BringToFront(); }
            else if (Controls.Contains(c)) { c.Visible = false; Controls.Remove(c); }
        }

        void Toggle(int r, int c) => SetText(r, c, IsChecked(GetText(r, c)) ? "0" : "1");

        void DropDown()
        {
            if (!CanEdit(actR, actC) || cols[actC].CellType != CellTypeEnum.ComboBox) return;
            var e = new ComboDropDownEventArgs(actR, actC);
            ComboDropDown?.Invoke(this, e);
            if (e.Cancel) return;
            EndEdit(true);
            dropList.Items.Clear();
            dropList.Items.AddRange(e.Items.ToArray());
            Rectangle b = CellRect(actR, actC);
            dropList.Font = CellFont(actR, actC, false);
            dropList.IntegralHeight = false;
            int h = Math.Min(8, Math.Max(1, dropList.Items.Count)) * dropList.ItemHeight + 4;
            dropList.Bounds = new Rectangle(b.X, b.Bottom + h > dataH ? b.Y - h : b.Bottom, Math.Max(b.Width, 80), h);
            Show(dropList, true);
            dropList.Focus();
        }

        void PickDrop()
        {
            Show(dropList, false);
            Focus();
            if (dropList.SelectedItem != null) SetText(actR, actC, dropList.SelectedItem.ToString());
        }
        #endregion

        #region input
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Enter: case Keys.Tab: case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            Keys k = e.KeyCode;
            if (editing)
            {
                if (k == Keys.Escape) { EndEdit(false); e.Handled = e.SuppressKeyPress = true; return; }
                bool atStart = editor.SelectionStart == 0 && editor.SelectionLength == 0, atEnd = editor.SelectionStart >= editor.TextLength;
                if (!(k == Keys.Enter || k == Keys.Tab || k == Keys.Up || k == Keys.Down || k == Keys.PageUp || k == Keys.PageDown
                    || (k == Keys.Left && atStart) || (k == Keys.Right && atEnd))) return;
                EndEdit(true);
            }
            switch (k)
            {
                case Keys.Up: MoveBy(-1, 0, e.Shift); break;
                case Keys.Down: MoveBy(1, 0, e.Shift); break;
                case Keys.Left: MoveBy(0, -1, e.Shift); break;
                case Keys.Right: MoveBy(0, 1, e.Shift); break;
                case Keys.PageUp: MoveBy(-Math.Max(1, pageRows), 0, e.Shift); break;
                case Keys.PageDown: MoveBy(Math.Max(1, pageRows), 0, e.Shift); break;
                case Keys.Home: MoveBy(e.Control ? -Rows : 0, -Cols, e.Shift); break;
                case Keys.End: MoveBy(e.Control ? Rows : 0, Cols, e.Shift); break;
                case Keys.Enter: case Keys.Tab: Next(e.Shift ? -1 : 1); break;
                case Keys.F2: StartEdit(null); break;
                case Keys.F4: DropDown(); break;
                default: return;
            }
            e.Handled = e.SuppressKeyPress = true;
        }

        // The shortcut keys of the grid's context menu (cut, copy, paste ...), the Ctrl ones also while the editor has the focus
        // (Delete there deletes in the editor): mono's ToolStripManager knows a menu item's shortcut only when it was set before
        // the item joined its menu.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (ContextMenuStrip != null && !(editing && (keyData & Keys.Modifiers) == 0))
                foreach (ToolStripItem item in ContextMenuStrip.Items)
                    if (item is ToolStripMenuItem m && m.Enabled && m.ShortcutKeys == keyData) { m.PerformClick(); return true; }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            KeyPress?.Invoke(this, e);
            if (e.Handled || editing || e.KeyChar < ' ' || !CanEdit(actR, actC)) return;
            if (cols[actC].CellType == CellTypeEnum.CheckBox) { if (e.KeyChar == ' ') Toggle(actR, actC); }
            else if (MaskAllows(actC, e.KeyChar)) StartEdit(e.KeyChar.ToString());
            e.Handled = true;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg >= 0x200 && m.Msg <= 0x209) mouse = new Point((short)m.LParam.ToInt32(), (short)(m.LParam.ToInt32() >> 16)); // mouse move, button down/up/double-click
            base.WndProc(ref m);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouse = new Point(-1, -1);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Show(dropList, false);
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                dragIndex = Border(e.Location, out bool isCol);
                if (dragIndex >= 0)
                {
                    dragMode = isCol ? 2 : 3;
                    dragStart = isCol ? e.X : e.Y;
                    dragSize = isCol ? ColW(dragIndex) : RowH(dragIndex);
                    return;
                }
            }
            bool hit = HitTest(e.Location, out int r, out int c);
            if (!(editing && hit && r == editR && c == editC)) Focus();
            if (!hit || e.Clicks > 1 || (e.Button == MouseButtons.Right && InSel(r, c))) return;
            if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right) return;
            bool shift = (ModifierKeys & Keys.Shift) != 0 && MultiSelect && e.Button == MouseButtons.Left;
            dragWhole = r == 0 && c > 0 ? 2 : c == 0 && r > 0 ? 1 : 0;
            if (r == 0 && c > 0 && AllowUserSort && e.Button == MouseButtons.Left)
            {
                sortDesc = sortCol == c && !sortDesc;
                sortCol = c;
                Sort(c, sortDesc);
                return;
            }
            if (shift) { endR = dragWhole == 2 ? Rows - 1 : Math.Max(r, 1); endC = dragWhole == 1 ? Cols - 1 : Math.Max(c, 1); Repaint(); }
            else if (r == 0 && c == 0) SetActive(Clamp(1, Rows), Step(0, 1, false), Rows - 1, Cols - 1);
            else if (dragWhole == 2) SetActive(Clamp(1, Rows), c, Rows - 1, c);
            else if (dragWhole == 1) SetActive(r, Step(0, 1, false), r, Cols - 1);
            else
            {
                SetActive(r, c, r, c);
                if (e.Button == MouseButtons.Left && CanEdit(r, c))
                {
                    if (cols[c].CellType == CellTypeEnum.CheckBox) Toggle(r, c);
                    else if (cols[c].CellType == CellTypeEnum.ComboBox && e.X >= CellRect(r, c).Right - 17) DropDown();
                }
            }
            if (e.Button == MouseButtons.Left) dragMode = 1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragMode >= 2)
            {
                int size = Math.Max(2, dragSize + (dragMode == 2 ? e.X : e.Y) - dragStart);
                if (dragMode == 2) cols[dragIndex].Width = size;
                else { rows[dragIndex].height = size; Changed(); }
                return;
            }
            if (dragMode == 1)
            {
                if (MultiSelect && HitTest(e.Location, out int r, out int c))
                {
                    int er = dragWhole == 2 ? Rows - 1 : Math.Max(r, 1), ec = dragWhole == 1 ? Cols - 1 : Math.Max(c, 1);
                    if (er != endR || ec != endC) { endR = er; endC = ec; Repaint(); }
                }
                return;
            }
            bool isCol = false;
            int b = e.Button == MouseButtons.None ? Border(e.Location, out isCol) : -1;
            bool border = b >= 0;
            if (border) Cursor = isCol ? Cursors.VSplit : Cursors.HSplit;
            else if (sizeCursor) Cursor = Cursors.Default;
            sizeCursor = border;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragMode >= 2) Repaint();
            dragMode = 0;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            TopRow = Step(topRow, -e.Delta / 40, true);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            DoubleClick?.Invoke(this, e);
            if (HitTest(mouse, out int r, out int c) && r == actR && c == actC && !editing) StartEdit(null);
        }
        #endregion
    }
}
