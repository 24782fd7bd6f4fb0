/*
 * Renders rows of a FlexCell grid as paged reports, either as PNG images saved one page at a time
 * or through a print preview dialog. Both paths use the same layout: a centred title, a block of
 * header cells, a ruled table of column names and data rows, then footer name/value pairs and a
 * page label. The fields pageNum and rowNum carry the paging position from page to page, so
 * BeginExportImage or the BeginPrint handler must reset them before the first page. The page
 * layout code exists twice, in ExportImage and pdoc_PrintPage, so a change to one must be repeated
 * in the other.
 */
using Ins = ExcelPlus.Fun;
namespace ExcelPlus
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    internal class GridPrinter
    {
        private string[] headNames;
        /// <summary>
        /// Header cells drawn above the table, indexed [row, column]; the first dimension sets
        /// headerRowCount, and hWidths gives the width of each column in the second.
        /// </summary>
        private string[,] headers;
        /// <summary>
        /// Optional name/value pairs drawn after the table on one line; null skips them.
        /// </summary>
        private NameValue[] footers;
        private Font boldFont = new Font("宋体", 9f, FontStyle.Bold);
        /// <summary>
        /// Pixel heights of the fonts, measured once in the constructor and truncated to int; they
        /// feed the fixed vertical layout.
        /// </summary>
        private int boldFontHeight;
        /// <summary>
        /// Drawing area of the current page: the bitmap less 50-pixel margins in ExportImage, or
        /// the printer margin bounds in pdoc_PrintPage.
        /// </summary>
        private Rectangle bound;
        /// <summary>
        /// Maps each table column to a grid column; entry 0 is never read because the first table
        /// column shows the row number.
        /// </summary>
        private int[] colNums;
        /// <summary>
        /// Scratch target for double.TryParse while drawing cells; it carries nothing from one cell
        /// to the next.
        /// </summary>
        private double d;
        /// <summary>
        /// Text placed in parentheses in the suggested PNG file name; set by BeginExportImage.
        /// </summary>
        private string danjuhao;
        /// <summary>
        /// Height reserved on each page for the title, header block and margins before data rows
        /// are counted; see the constructor.
        /// </summary>
        private int fixedHeight;
        private Font font = new Font("宋体", 9f, FontStyle.Regular);
        private int fontHeight;
        private FlexCell.Grid grid;
        private int headerHeight;
        private int headerRowCount;
        private int headerRowHeight = 19;
        private short[] hWidths;
        /// <summary>
        /// Table lines are drawn this many pixels above the text rows, so text sits inside the
        /// ruled cells.
        /// </summary>
        private int offset = 1;
        /// <summary>
        /// 1-based number of the page being drawn; incremented at the start of each page and used
        /// in the page label and the file name.
        /// </summary>
        private int pageNum;
        private PrintDocument pdoc;
        /// <summary>
        /// Height of each table row in pixels (0x12 = 18).
        /// </summary>
        private int rowHeight = 0x12;
        /// <summary>
        /// Next grid row to draw; it starts at 1, so grid row 0 is never drawn, and moves to
        /// lastRow + 1 after each page.
        /// </summary>
        private int rowNum;
        private PrintPreviewDialog printPreviewDialog1;
        /// <summary>
        /// One StringFormat serves every string; each drawing step sets Alignment and LineAlignment
        /// first, so the order of those assignments matters.
        /// </summary>
        private StringFormat sf;
        private string title;
        private Font titleFont = new Font("宋体", 12f, FontStyle.Bold);
        private int titleFontHeight;
        private int titleMarginBottom = 15;
        /// <summary>
        /// Table column widths; must have at least headNames.Length entries, and the vertical rules
        /// are drawn at their running sums.
        /// </summary>
        private short[] widths;
        /// <summary>
        /// Horizontal alignment of each data column; entry 0 is unused because the row-number
        /// column is always centred.
        /// </summary>
        private StringAlignment[] alignments;
        /// <summary>
        /// Stores the array references and precomputes font heights and header sizes; headers must
        /// not be null, since its length is read here.
        /// </summary>
        public GridPrinter(string title, string[,] headers, short[] hWidths, NameValue[] footers, string[] headNames, int[] colNums, short[] widths, StringAlignment[] alignments, FlexCell.Grid grid)
        {
            this.title = title;
            this.headers = headers;
            this.headerRowCount = headers.GetLength(0);
            this.footers = footers;
            this.headNames = headNames;
            this.hWidths = hWidths;
            this.colNums = colNums;
            this.widths = widths;
            this.alignments = alignments;
            this.grid = grid;
            this.fontHeight = (int) this.font.GetHeight();
            this.boldFontHeight = (int) this.boldFont.GetHeight();
            this.titleFontHeight = (int) this.titleFont.GetHeight();
            // With 2 header rows this is 19 * 2 = 38 pixels.
            this.headerHeight = this.headerRowHeight * this.headerRowCount;
            this.sf = new StringFormat();
            // Title font height times the header row count, plus titleMarginBottom and one bold
            // line; e.g. heights 16 and 12 with 2 header rows give 16 * 2 + 15 + 12 = 59.
            this.fixedHeight = (this.titleFontHeight * this.headerRowCount) + this.titleMarginBottom + this.boldFontHeight;
        }

        /// <summary>
        /// Starts an image export at page 1 and grid row 1; later pages follow through ExportImage
        /// calling itself.
        /// </summary>
        public void BeginExportImage(string danjuhao)
        {
            this.pageNum = 0;
            this.rowNum = 1;
            this.danjuhao = danjuhao;
            this.ExportImage();
        }

        /// <summary>
        /// Draws one page on a new bitmap, asks for a PNG file name and saves it, then calls itself
        /// for the next page if grid rows remain. Cancelling the save dialog ends the export at
        /// that page without saving it.
        /// </summary>
        public void ExportImage()
        {
            int x = 50;
            int right = 50;
            int top = 50;
            int bottom = 50;
            // 0x2d7 x 0x42d is 727 x 1069 pixels; with 50-pixel margins, bound becomes 627 x 969.
            Image image = new Bitmap(0x2d7, 0x42d);
            Graphics g = Graphics.FromImage(image);
            this.bound = new Rectangle(x, top, (image.Width - x) - right, (image.Height - top) - bottom);
            this.pageNum++;
            RectangleF bounds;
            int left = this.bound.Left;
            int y = this.bound.Top;
            Brush brush = Brushes.Black;
            Pen pen = new Pen(Color.Black, 1f);
            Pen pen2 = new Pen(Color.Black, 2f);
            // Rows that fit below the fixed area, less one for the column-name row; e.g. (969 -
            // 59) / 18 - 1 = 49.
            int rowsCountPerPage = ((this.bound.Height - this.fixedHeight) / this.rowHeight) - 1;
            // Data rows are grid rows 1 to Rows - 2, hence Rows - 2; with 120 rows and 49 per page
            // this is ceil(118 / 49) = 3. A grid of 2 rows or fewer gives 0, which the next check
            // raises to 1.
            int pageCount = (int) Math.Ceiling((double) (((double) (this.grid.Rows - 2)) / ((double) rowsCountPerPage)));
            if (pageCount == 0)
            {
                pageCount = 1;
            }
            int firstRow = this.rowNum;
            // If rows remain beyond this page, it takes rowsCountPerPage rows ending at rowNum +
            // rowsCountPerPage - 1; otherwise it runs to Rows - 2. E.g. rowNum 1, 49 per page, 120
            // rows: 51 < 120, so lastRow = 49; with 30 rows it is 28.
            int lastRow = ((this.rowNum + rowsCountPerPage) + 1) < this.grid.Rows ? (this.rowNum + rowsCountPerPage - 1) : (this.grid.Rows - 2);
            // Forces at least one row per page; with Rows = 2, lastRow is 0 and becomes 1.
            if (lastRow < firstRow)
            {
                lastRow = firstRow;
            }
            int rowCount = (lastRow - firstRow) + 1;
            this.sf.Alignment = StringAlignment.Center;
            this.sf.LineAlignment = StringAlignment.Near;
            // The title is centred across the full width in a box one title line tall plus 2
            // pixels.
            g.DrawString(this.title, this.titleFont, brush, new RectangleF((float) this.bound.Left, (float) this.bound.Top, (float) this.bound.Width, (float) (this.titleFontHeight + 2)), this.sf);
            y += this.titleFontHeight + this.titleMarginBottom;
            this.sf.Alignment = StringAlignment.Near;
            this.sf.LineAlignment = StringAlignment.Far;
            // Header cells are bottom-aligned in boxes of headerRowHeight; even columns use the
            // bold font and odd columns the regular one.
            for (int i = 0; i < this.headers.GetLength(0); i++)
            {
                left = this.bound.Left;
                for (int m = 0; m < this.headers.GetLength(1); m++)
                {
                    bounds = new RectangleF((float) left, (float) y, (float) this.hWidths[m], (float) this.headerRowHeight);
                    if ((m % 2) == 0)
                    {
                        g.DrawString(this.headers[i, m], this.boldFont, brush, bounds, this.sf);
                    }
                    else
                    {
                        g.DrawString(this.headers[i, m], this.font, brush, bounds, this.sf);
                    }
                    left += this.hWidths[m];
                }
                y += this.headerRowHeight;
            }
            left = this.bound.Left;
            // y is recomputed from fixed sizes rather than taken from the header loop, so the
            // table top depends only on headerHeight.
            y = this.bound.Top + this.titleFontHeight + this.titleMarginBottom + this.headerHeight;
            y -= this.offset;
            // The table spans the column-name row plus rowCount data rows; e.g. 49 rows give 18 *
            // 50 = 900 pixels.
            int tableBottom = y + (this.rowHeight * (rowCount + 1));
            // The outer frame uses the 2-pixel pen and the full bound width, whatever the sum of
            // widths is.
            g.DrawRectangle(pen2, new Rectangle(left, y, this.bound.Width, tableBottom - y));
            // Draws rowCount inner horizontal rules: one below the column-name row and one between
            // each pair of data rows.
            for (int j = 1; j < (rowCount + 1); j++)
            {
                y += this.rowHeight;
                g.DrawLine(pen, left, y, this.bound.Right, y);
            }
            left = this.bound.Left;
            y = (this.bound.Top + this.titleFontHeight) + this.titleMarginBottom + this.headerHeight;
            y -= this.offset;
            // Vertical rules go at the running sums of widths, skipping the last column, whose
            // right edge is the frame.
            for (int k = 0; k < (this.widths.Length - 1); k++)
            {
                left += this.widths[k];
                g.DrawLine(pen, left, y, left, tableBottom);
            }
            this.sf.LineAlignment = StringAlignment.Far;
            left = this.bound.Left;
            // Text rows start without the offset, so text sits offset pixels below the rules.
            y = (this.bound.Top + this.titleFontHeight) + this.titleMarginBottom + this.headerHeight;
            for (int n = 0; n < this.headNames.Length; n++)
            {
                bounds = new RectangleF((float) left, (float) y, (float) this.widths[n], (float) this.rowHeight);
                g.DrawString(this.headNames[n], this.boldFont, brush, bounds, this.sf);
                left += this.widths[n];
            }
            left = this.bound.Left;
            y += this.rowHeight;
            // Column 0 shows the grid row index itself; the other columns read the grid cell at
            // colNums[col].
            for (int row = firstRow; row <= lastRow; row++)
            {
                left = this.bound.Left;
                // Alignment is reset to centred on every row because the data cells below
                // overwrite it.
                this.sf.Alignment = StringAlignment.Center;
                bounds = new RectangleF((float) left, (float) y, (float) this.widths[0], (float) this.rowHeight);
                g.DrawString(row.ToString(), this.font, brush, bounds, this.sf);
                left += this.widths[0];
                for (int col = 1; col < this.headNames.Length; col++)
                {
                    string text = this.grid.Cell(row, this.colNums[col]).Text;
                    // Text that parses as a double is replaced by what Ins.GetSeperateString
                    // returns for that number; other text is drawn as it is.
                    if (double.TryParse(text, out this.d))
                    {
                        text = Ins.GetSeperateString(this.d);
                    }
                    // Empty cells draw nothing, but left still advances, so the following columns
                    // stay aligned.
                    if (!string.IsNullOrEmpty(text))
                    {
                        bounds = new RectangleF((float) left, (float) y, (float) this.widths[col], (float) this.rowHeight);
                        this.sf.Alignment = this.alignments[col];
                        g.DrawString(text, this.font, brush, bounds, this.sf);
                    }
                    left += this.widths[col];
                }
                y += this.rowHeight;
            }
            // Saves the paging position for the next page.
            this.rowNum = lastRow + 1;
            y += 10;
            left = this.bound.Left;
            if (this.footers != null)
            {
                this.sf.Alignment = StringAlignment.Near;
                // Each footer draws its Name in bold, then its Value in the regular font, left to
                // right, each box as wide as its measured text plus 3.
                for (int footerIndex = 0; footerIndex < this.footers.Length; footerIndex++)
                {
                    SizeF textSize = g.MeasureString(this.footers[footerIndex].Name, this.boldFont);
                    bounds = new RectangleF((float) left, (float) y, textSize.Width + 3f, (float) this.headerRowHeight);
                    g.DrawString(this.footers[footerIndex].Name, this.boldFont, brush, bounds, this.sf);
                    left = (int) bounds.Right;
                    textSize = g.MeasureString(this.footers[footerIndex].Value, this.font);
                    bounds = new RectangleF((float) left, (float) y, textSize.Width + 3f, (float) this.headerRowHeight);
                    g.DrawString(this.footers[footerIndex].Value, this.font, brush, bounds, this.sf);
                    left = (int) bounds.Right;
                }
            }
            string s = "第" + this.pageNum + "页 共" + pageCount + "页";
            SizeF size = g.MeasureString(s, this.font);
            // The label's box ends at bound.Right, which puts it at the right edge of the footer
            // line.
            bounds = new RectangleF(this.bound.Right - size.Width, (float) y, size.Width, (float) this.headerRowHeight);
            g.DrawString(s, this.font, brush, bounds, this.sf);
            pen.Dispose();
            pen2.Dispose();
            // Suggested file name: the title, danjuhao in parentheses, then page number and page
            // count.
            s = this.title + "(" + this.danjuhao + ") " + this.pageNum + "-" + pageCount;
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = s;
            dialog.Filter = "PNG(*.png)|*.png";
            if (DialogResult.OK == dialog.ShowDialog())
            {
                // More rows remain while rowNum + 1 < Rows, because row Rows - 1 is never drawn;
                // e.g. after lastRow 49 of 120 rows, 51 < 120 starts another page.
                if ((this.rowNum + 1) < this.grid.Rows)
                {
                    image.Save(dialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
                    // Each further page runs a new ExportImage call with its own save dialog.
                    this.ExportImage();
                }
                else
                {
                    image.Save(dialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
                }
            }
        }

        /// <summary>
        /// Builds a new preview dialog and PrintDocument on each call, wires the page handlers and
        /// requests high printer resolution, then shows the dialog modally.
        /// </summary>
        public void PrintPreview(Form owner)
        {
            this.printPreviewDialog1 = new PrintPreviewDialog();
            this.pdoc = new PrintDocument();
            this.pdoc.PrintPage += new PrintPageEventHandler(this.pdoc_PrintPage);
            this.pdoc.BeginPrint += new PrintEventHandler(this.pdoc_BeginPrint);
            this.printPreviewDialog1.Document = this.pdoc;
            this.printPreviewDialog1.UseAntiAlias = true;
            this.printPreviewDialog1.ShowIcon = false;
            PageSettings settings = new PageSettings();
            PrinterResolution resolution = new PrinterResolution();
            resolution.Kind = PrinterResolutionKind.High;
            settings.PrinterResolution = resolution;
            this.pdoc.DefaultPageSettings = settings;
            this.printPreviewDialog1.ShowInTaskbar = true;
            try
            {
                // Any exception thrown while the preview is shown is caught and dropped, so the
                // method returns normally.
                this.printPreviewDialog1.ShowDialog();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs before each rendering of the document, so re-rendering the preview or printing from
        /// it starts again at page 1 and grid row 1.
        /// </summary>
        private void pdoc_BeginPrint(object sender, PrintEventArgs e)
        {
            this.pageNum = 0;
            this.rowNum = 1;
        }

        /// <summary>
        /// Draws one page with the same layout as ExportImage, but on the supplied Graphics and
        /// inside the printer's margin bounds.
        /// </summary>
        private void pdoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            this.pageNum++;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            // Margin bounds depend on the page settings, so rowsCountPerPage and pageCount are
            // recomputed for each page.
            this.bound = e.MarginBounds;
            RectangleF bounds;
            int left = this.bound.Left;
            int y = this.bound.Top;
            Brush brush = Brushes.Black;
            Pen pen = new Pen(Color.Black, 1f);
            Pen pen2 = new Pen(Color.Black, 2f);
            int rowsCountPerPage = ((this.bound.Height - this.fixedHeight) / this.rowHeight) - 1;
            int pageCount = (int) Math.Ceiling((double) (((double) (this.grid.Rows - 2)) / ((double) rowsCountPerPage)));
            if (pageCount == 0)
            {
                pageCount = 1;
            }
            int firstRow = this.rowNum;
            int lastRow = ((this.rowNum + rowsCountPerPage) + 1) < this.grid.Rows ? (this.rowNum + rowsCountPerPage - 1) : (this.grid.Rows - 2);
            if (lastRow < firstRow)
            {
                lastRow = firstRow;
            }
            int rowCount = (lastRow - firstRow) + 1;
            this.sf.Alignment = StringAlignment.Center;
            this.sf.LineAlignment = StringAlignment.Near;
            e.Graphics.DrawString(this.title, this.titleFont, brush, new RectangleF((float) this.bound.Left, (float) this.bound.Top, (float) this.bound.Width, (float) (this.titleFontHeight + 2)), this.sf);
            y += this.titleFontHeight + this.titleMarginBottom;
            this.sf.Alignment = StringAlignment.Near;
            this.sf.LineAlignment = StringAlignment.Far;
            for (int i = 0; i < this.headers.GetLength(0); i++)
            {
                left = this.bound.Left;
                for (int m = 0; m < this.headers.GetLength(1); m++)
                {
                    bounds = new RectangleF((float) left, (float) y, (float) this.hWidths[m], (float) this.headerRowHeight);
                    if ((m % 2) == 0)
                    {
                        e.Graphics.DrawString(this.headers[i, m], this.boldFont, brush, bounds, this.sf);
                    }
                    else
                    {
                        e.Graphics.DrawString(this.headers[i, m], this.font, brush, bounds, this.sf);
                    }
                    left += this.hWidths[m];
                }
                y += this.headerRowHeight;
            }
            left = this.bound.Left;
            y = this.bound.Top + this.titleFontHeight + this.titleMarginBottom + this.headerHeight;
            y -= this.offset;
            int tableBottom = y + (this.rowHeight * (rowCount + 1));
            e.Graphics.DrawRectangle(pen2, new Rectangle(left, y, this.bound.Width, tableBottom - y));
            for (int j = 1; j < (rowCount + 1); j++)
            {
                y += this.rowHeight;
                e.Graphics.DrawLine(pen, left, y, this.bound.Right, y);
            }
            left = this.bound.Left;
            y = (this.bound.Top + this.titleFontHeight) + this.titleMarginBottom + this.headerHeight;
            y -= this.offset;
            for (int k = 0; k < (this.widths.Length - 1); k++)
            {
                left += this.widths[k];
                e.Graphics.DrawLine(pen, left, y, left, tableBottom);
            }
            this.sf.LineAlignment = StringAlignment.Far;
            left = this.bound.Left;
            y = (this.bound.Top + this.titleFontHeight) + this.titleMarginBottom + this.headerHeight;
            for (int n = 0; n < this.headNames.Length; n++)
            {
                bounds = new RectangleF((float) left, (float) y, (float) this.widths[n], (float) this.rowHeight);
                e.Graphics.DrawString(this.headNames[n], this.boldFont, brush, bounds, this.sf);
                left += this.widths[n];
            }
            left = this.bound.Left;
            y += this.rowHeight;
            for (int row = firstRow; row <= lastRow; row++)
            {
                left = this.bound.Left;
                this.sf.Alignment = StringAlignment.Center;
                bounds = new RectangleF((float) left, (float) y, (float) this.widths[0], (float) this.rowHeight);
                e.Graphics.DrawString(row.ToString(), this.font, brush, bounds, this.sf);
                left += this.widths[0];
                for (int col = 1; col < this.headNames.Length; col++)
                {
                    string text = this.grid.Cell(row, this.colNums[col]).Text;
                    if (double.TryParse(text, out this.d))
                    {
                        text = Ins.GetSeperateString(this.d);
                    }
                    if (!string.IsNullOrEmpty(text))
                    {
                        bounds = new RectangleF((float) left, (float) y, (float) this.widths[col], (float) this.rowHeight);
                        this.sf.Alignment = this.alignments[col];
                        e.Graphics.DrawString(text, this.font, brush, bounds, this.sf);
                    }
                    left += this.widths[col];
                }
                y += this.rowHeight;
            }
            this.rowNum = lastRow + 1;
            y += 10;
            left = this.bound.Left;
            if (this.footers != null)
            {
                this.sf.Alignment = StringAlignment.Near;
                for (int footerIndex = 0; footerIndex < this.footers.Length; footerIndex++)
                {
                    SizeF textSize = e.Graphics.MeasureString(this.footers[footerIndex].Name, this.boldFont);
                    bounds = new RectangleF((float) left, (float) y, textSize.Width + 3f, (float) this.headerRowHeight);
                    e.Graphics.DrawString(this.footers[footerIndex].Name, this.boldFont, brush, bounds, this.sf);
                    left = (int) bounds.Right;
                    textSize = e.Graphics.MeasureString(this.footers[footerIndex].Value, this.font);
                    bounds = new RectangleF((float) left, (float) y, textSize.Width + 3f, (float) this.headerRowHeight);
                    e.Graphics.DrawString(this.footers[footerIndex].Value, this.font, brush, bounds, this.sf);
                    left = (int) bounds.Right;
                }
            }
            string s = "第" + this.pageNum + "页 共" + pageCount + "页";
            SizeF size = e.Graphics.MeasureString(s, this.font);
            bounds = new RectangleF(this.bound.Right - size.Width, (float) y, size.Width, (float) this.headerRowHeight);
            e.Graphics.DrawString(s, this.font, brush, bounds, this.sf);
            pen.Dispose();
            pen2.Dispose();
            // Uses the same test as ExportImage to request another page; PrintDocument then raises
            // PrintPage again with rowNum already advanced.
            if ((this.rowNum + 1) < this.grid.Rows)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }
    }
}
