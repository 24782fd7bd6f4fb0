// Stands in for the third-party FlexCell grid control: its enums and the Cell, Column, Row and Range objects.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace FlexCell
{
    // Value 0 of each enum is the control's default where no member is named for it.
    public enum AlignmentEnum { CenterCenter = 1, GeneralRight = 2, RightCenter = 3 }
    public enum MaskEnum { Digital = 1, Numeric = 2, Number = 3, RealNumber = 4, DecNumber = 5, Currency = 6 }
    public enum CellTypeEnum { TextBox, ComboBox, CheckBox }
    public enum SelectedObjectEnum { SelectedRows = 1 }
    public enum ResizeEnum { Rows = 2, Both = 3 }
    public enum DrawModeEnum { Optimized, GDIPlus, OwnerDraw }
    public enum FixedRowColStyleEnum { Flat, Light3D, XP, XPStyle, AutoBold, FocusAreaColor }
    public enum BorderStyleEnum { FixedSingle = 1 }
    public enum SelectionModeEnum { Free, ByRow, RowOnly }
    public enum SortEnum { Descending = 1 }

    class CellData
    {
        public string Text, Tag, FontName;
        public Color Back, Fore;
    }

    public class Cell
    {
        readonly Grid g;
        internal Cell(Grid g, int row, int col) { this.g = g; Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
        CellData D => g.rows[Row].cells[Col];
        public string Text { get => g.GetText(Row, Col); set => g.SetText(Row, Col, value); }
        public string Tag { get => D.Tag; set => D.Tag = value; }
        public Color BackColor { get => D.Back; set { D.Back = value; g.Repaint(); } }
        public Color ForeColor { get => D.Fore; set { D.Fore = value; g.Repaint(); } }
        public Rectangle Bounds => g.CellRect(Row, Col);
        public void EnsureVisible() => g.EnsureVisible(Row, Col);
        public void SetFocus() => g.SetFocus(Row, Col);
    }

    public class Column
    {
        readonly Grid g;
        int width;
        bool visible = true;
        internal Column(Grid g, int width) { this.g = g; this.width = width; }
        public int Width { get => width; set { width = Math.Max(0, value); g.Changed(); } }
        public bool Visible { get => visible; set { visible = value; g.Changed(); } }
        public bool Locked { get; set; }
        public AlignmentEnum Alignment { get; set; }
        public MaskEnum Mask { get; set; }
        public int DecimalLength { get; set; }
        public CellTypeEnum CellType { get; set; }
        public void AutoFit() => g.AutoFitCol(g.cols.IndexOf(this));
        public void Sort(SortEnum order) => g.Sort(g.cols.IndexOf(this), order == SortEnum.Descending);
    }

    public class Row
    {
        readonly Grid g;
        internal readonly List<CellData> cells = new List<CellData>();
        internal int height = -1; // -1: the default height for DefaultFont
        bool visible = true;
        internal Row(Grid g, int cols) { this.g = g; for (int c = 0; c < cols; c++) cells.Add(new CellData()); }
        public bool Visible { get => visible; set { visible = value; g.Changed(); } }
        public void AutoFit() => g.AutoFitRow(g.rows.IndexOf(this));
        public void Delete() { int r = g.rows.IndexOf(this); g.DeleteRows(r, r, true); }
    }

    public class Range
    {
        readonly Grid g;
        public Range(int firstRow, int firstCol, int lastRow, int lastCol) : this(null, firstRow, firstCol, lastRow, lastCol) { }
        internal Range(Grid g, int r1, int c1, int r2, int c2)
        {
            this.g = g;
            FirstRow = Math.Min(r1, r2); LastRow = Math.Max(r1, r2);
            FirstCol = Math.Min(c1, c2); LastCol = Math.Max(c1, c2);
        }
        public int FirstRow { get; }
        public int FirstCol { get; }
        public int LastRow { get; }
        public int LastCol { get; }
        public int Rows => LastRow - FirstRow + 1;
        public int Cols => LastCol - FirstCol + 1;
        Grid G => g ?? throw new InvalidOperationException("The range belongs to no grid.");
        public SelectedObjectEnum SelectedObject =>
            FirstRow > 0 && FirstCol <= 1 && LastCol == G.Cols - 1 ? SelectedObjectEnum.SelectedRows : 0;
        public void SelectCells() => G.Select(FirstRow, FirstCol, LastRow, LastCol);
        public void DeleteByRow() => G.DeleteRows(FirstRow, LastRow, false);
        public void InsertRows() => G.InsertRows(FirstRow, Rows);
        public Color ForeColor { get => G.rows[FirstRow].cells[FirstCol].Fore; set => Each(d => d.Fore = value); }
        public string FontName { get => G.rows[FirstRow].cells[FirstCol].FontName; set => Each(d => d.FontName = value); }

        void Each(Action<CellData> set)
        {
            for (int r = FirstRow; r <= LastRow; r++)
                for (int c = FirstCol; c <= LastCol; c++)
                    set(G.rows[r].cells[c]);
            G.Repaint();
        }
    }
}
