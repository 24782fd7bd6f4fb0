/*
 * Lays out the rows of a FlexCell grid as paged forms and either shows them in a print preview or
 * saves them as PNG images, one page at a time. Each page has a centered title, a block of header
 * cells, a ruled table with a row-index column, and a footer line with page numbering.
 * PrintPreview wires a PrintDocument whose BeginPrint resets the page and row counters and whose
 * PrintPage draws one page per call. BeginExportImage resets the same counters, and ExportImage
 * draws and saves one page and then calls itself for the next. Both paths share rowNum, pageNum,
 * bound and one StringFormat, so each run advances the same state. Numeric cell text is passed
 * through Ins.GetSeperateString before it is drawn.
 */
using Ins = ExcelPlus.Fun;
using System;
using FlexCell;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace ExcelPlus
{
    class PaperPrint
    {
        /// <summary>
        /// 网格控件
        /// </summary>
        Grid grid;
        /// <summary>
        /// 标题
        /// </summary>
        string title;
        /// <summary>
        /// Number of lines in headers; the constructor uses it to derive headerHeight and
        /// fixedHeight.
        /// </summary>
        int headerRowCount = 0;
        /// <summary>
        /// 文本字体
        /// </summary>
        Font font = new Font("宋体", 9, FontStyle.Regular);
        /// <summary>
        /// 标题字体
        /// </summary>
        Font titleFont = new Font("宋体", 12, FontStyle.Bold);
        /// <summary>
        /// 表头字体
        /// </summary>
        Font boldFont = new Font("宋体", 9, FontStyle.Bold);
        /// <summary>
        /// 文本字体高度
        /// </summary>
        int fontHeight;
        /// <summary>
        /// 标题字体高度
        /// </summary>
        int titleFontHeight;
        /// <summary>
        /// 粗体字体高度
        /// </summary>
        int boldFontHeight;
        /// <summary>
        /// 打印的表头
        /// </summary>
        string[,] headers;
        /// <summary>
        /// 打印的表尾
        /// </summary>
        NameValue[] footers;
        /// <summary>
        /// 表头名称
        /// </summary>
        string[] headNames;
        /// <summary>
        /// 数据列宽
        /// </summary>
        Int16[] widths;
        /// <summary>
        /// 数据网格的列号
        /// </summary>
        int[] colNums;
        /// <summary>
        /// 表头列宽列表
        /// </summary>
        Int16[] hWidths;
        /// <summary>
        /// 表服的对齐方式
        /// </summary>
        StringAlignment[] alignments;
        /// <summary>
        /// Height of the column-name row and of each data row, in the units of the Graphics being
        /// drawn on: hundredths of an inch when printing, pixels in ExportImage.
        /// </summary>
        int rowHeight = 18;
        /// <summary>
        /// The ruled grid is drawn this many units above the top used for the column-name text, so
        /// that text sits just inside the top border.
        /// </summary>
        int offset = 1;
        /// <summary>
        /// Both the document and the dialog are created anew by each PrintPreview call.
        /// </summary>
        PrintDocument pdoc;
        PrintPreviewDialog printPreviewDialog1;
        /// <summary>
        /// 文本对象
        /// </summary>
        StringFormat sf;
        /// <summary>
        /// 打印区域
        /// </summary>
        Rectangle bound;
        /// <summary>
        /// Height of each header line; headerHeight is this times headerRowCount.
        /// </summary>
        int headerRowHeight = 19;
        /// <summary>
        /// 表头高度
        /// </summary>
        int headerHeight;
        /// <summary>
        /// 标题下边距
        /// </summary>
        int titleMarginBottom = 15;
        /// <summary>
        /// 打印最上方固定区域的高度
        /// </summary>
        int fixedHeight;
        /// <summary>
        /// Document number set by BeginExportImage; it is used only in the suggested PNG file name.
        /// </summary>
        string danjuhao;
        /// <summary>
        /// Receives the parsed value when a cell's text parses as a decimal.
        /// </summary>
        decimal d;
        /// <summary>
        /// 当前打印行号
        /// </summary>
        int rowNum;
        /// <summary>
        /// 当前页码
        /// </summary>
        int pageNum;
        /// <summary>
        /// Stores the layout arrays as given, without checking them. headNames, widths, colNums and
        /// alignments are indexed in parallel up to headNames.Length, and hWidths needs an entry
        /// for every column of headers; a shorter array throws IndexOutOfRangeException during
        /// drawing.
        /// </summary>
        public PaperPrint(string title, string[,] headers, Int16[] hWidths, NameValue[] footers, string[] headNames, int[] colNums, Int16[] widths, StringAlignment[] alignments, FlexCell.Grid grid)
        {
            this.title = title;
            this.headers = headers;
            // headers must not be null; its first dimension is the number of header lines and its
            // second the number of cells per line.
            this.headerRowCount = headers.GetLength(0);
            this.footers = footers;
            this.headNames = headNames;
            this.hWidths = hWidths;
            this.colNums = colNums;
            this.widths = widths;
            this.alignments = alignments;
            this.grid = grid;
            //计算文本高度
            fontHeight = (int)font.GetHeight();
            boldFontHeight = (int)boldFont.GetHeight();
            titleFontHeight = (int)titleFont.GetHeight();
            headerHeight = headerRowHeight * headerRowCount;
            sf = new StringFormat();
            // This is the space held back above the table when rows per page are counted. It is
            // titleFontHeight for each header line, plus the title margin, plus one bold line of
            // text.
            fixedHeight = titleFontHeight * headerRowCount + titleMarginBottom + boldFontHeight;
        }

        /// <summary>
        /// Shows the preview modally. The dialog renders the pages through BeginPrint and
        /// PrintPage, and printing from the dialog runs both handlers again.
        /// </summary>
        public void PrintPreview(Form owner)
        {
            printPreviewDialog1 = new PrintPreviewDialog();
            pdoc = new PrintDocument();
            pdoc.PrintPage += new PrintPageEventHandler(pdoc_PrintPage);
            pdoc.BeginPrint += new PrintEventHandler(pdoc_BeginPrint);
            printPreviewDialog1.Document = pdoc;
            printPreviewDialog1.UseAntiAlias = true;
            printPreviewDialog1.ShowIcon = false;

            // Requests the printer's high-resolution mode; every other setting comes from a new
            // PageSettings.
            PageSettings ps = new PageSettings();
            PrinterResolution pr = new PrinterResolution();
            pr.Kind = PrinterResolutionKind.High;
            ps.PrinterResolution = pr;
            pdoc.DefaultPageSettings = ps;
            printPreviewDialog1.ShowInTaskbar = true;
            try
            {
                printPreviewDialog1.ShowDialog();
            }
            catch { }
        }

        /// <summary>
        /// Runs before every rendering pass, the preview and any later print alike, so each pass
        /// restarts at page 1 and grid row 1.
        /// </summary>
        void pdoc_BeginPrint(object sender, PrintEventArgs e)
        {
            pageNum = 0;
            rowNum = 1;
        }

        /// <summary>
        /// Draws one page starting at rowNum and moves rowNum past the last row drawn. It then sets
        /// HasMorePages, so the framework keeps calling until the data rows run out.
        /// </summary>
        void pdoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            pageNum++;
            // Text is drawn without antialiasing and snapped to the pixel grid.
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            //绘制一页纸上能打印的行数       
            bound = e.MarginBounds;
            RectangleF re;
            int left = bound.Left;
            int top = bound.Top;
            Brush br = Brushes.Black;
            Pen pen = new Pen(Color.Black, 1);
            Pen thickPen = new Pen(Color.Black, 2);
            // Counts the rows that fit below the fixed area, less one for the column-name row.
            // Example: a margin height of 900 and a fixedHeight of 100 give (900-100)/18 = 44,
            // minus 1, so 43 data rows.
            int pageRows = (bound.Height - fixedHeight) / rowHeight - 1;
            // The data rows are grid rows 1 through grid.Rows-2. Example: grid.Rows 100 with
            // pageRows 43 gives ceiling(98/43) = 3 pages, and a grid of two rows gives 0, which is
            // raised to 1.
            int pageCount = (int)Math.Ceiling(((decimal)(grid.Rows - 2) / (decimal)pageRows));
            if (pageCount == 0)
                pageCount = 1;
            // Continuing the example, page 1 covers rows 1-43 and page 2 covers rows 44-86. On
            // page 3, 87+43+1 is not below 100, so the page stops at row 98.
            int startRow = rowNum;
            // Takes the pageRows rows from rowNum on when enough rows remain; otherwise stops at
            // grid.Rows-2, the last data row.
            int endRow = rowNum + pageRows + 1 < grid.Rows ? rowNum + pageRows - 1 : grid.Rows - 2;
            // When no data row remains, endRow falls below startRow; the clamp keeps rows at 1 so
            // one table row is still drawn.
            if (endRow < startRow)
                endRow = startRow;
            int rows = endRow - startRow + 1;
            //绘制标题
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Near;
            e.Graphics.DrawString(title, titleFont, br, new RectangleF((float)bound.Left,
                           (float)bound.Top, (float)bound.Width, (float)(titleFontHeight + 2)), sf);
            top += titleFontHeight + titleMarginBottom;
            //绘制表头
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Far;
            // Header cells run left to right using hWidths. Even-index cells use the bold font and
            // odd-index cells the regular font.
            for (int i = 0; i < headers.GetLength(0); i++)
            {
                left = bound.Left;
                for (int j = 0; j < headers.GetLength(1); j++)
                {
                    re = new RectangleF(left, top, hWidths[j], headerRowHeight);
                    if ((j & 1) == 0)
                        e.Graphics.DrawString(headers[i, j], boldFont, br, re, sf);
                    else
                        e.Graphics.DrawString(headers[i, j], font, br, re, sf);
                    left += hWidths[j];
                }
                top += headerRowHeight;
            }
            //绘制网格
            left = bound.Left;
            // The table starts below the title, the title margin and all header lines, then is
            // shifted up by offset.
            top = bound.Top + titleFontHeight + titleMarginBottom + headerHeight;
            top -= offset;
            // Spans rows+1 row heights: one for the column names and one for each data row.
            int botRow = top + rowHeight * (rows + 1);  //最下边的一行
            //画出四个角
            e.Graphics.DrawRectangle(thickPen, new Rectangle(left, top, bound.Width, botRow - top));
            //画水平线
            for (int i = 1; i < rows + 1; i++)
            {
                top += rowHeight;
                e.Graphics.DrawLine(pen, left, top, bound.Right, top);
            }
            //画垂直线 
            left = bound.Left;
            top = bound.Top + titleFontHeight + titleMarginBottom + headerHeight;
            top -= offset;
            // Lines are drawn only between columns; the rightmost edge comes from the border.
            for (int i = 0; i < this.widths.Length - 1; i++)
            {
                left += this.widths[i];
                e.Graphics.DrawLine(pen, left, top, left, botRow);
            }
            // Alignment is still Near from the header block, so the column names are drawn
            // left-aligned and at the bottom of their cells.
            sf.LineAlignment = StringAlignment.Far;
            //--表头的第二行
            left = bound.Left;
            top = bound.Top + titleFontHeight + titleMarginBottom + headerHeight;
            for (int i = 0; i < headNames.Length; i++)
            {
                re = new RectangleF(left, top, widths[i], rowHeight);
                e.Graphics.DrawString(headNames[i], boldFont, br, re, sf);
                left += widths[i];
            }
            left = bound.Left;
            top += rowHeight;
            //--表体
            string str;
            for (int i = startRow; i <= endRow; i++)
            {
                left = bound.Left;
                // Reset on every row, because the inner loop leaves the alignment of the last
                // column in place.
                sf.Alignment = StringAlignment.Center;
                //--序号
                re = new RectangleF(left, top, widths[0], rowHeight);
                e.Graphics.DrawString(i.ToString(), font, br, re, sf);
                left += widths[0];
                //--绘制表体
                for (int j = 1; j < headNames.Length; j++)
                {
                    str = grid.Cell(i, colNums[j]).Text;
                    // Text that parses as a decimal is replaced by the result of
                    // Ins.GetSeperateString; any other text is drawn unchanged.
                    if (decimal.TryParse(str, out d))
                        str = Ins.GetSeperateString(d);
                    // An empty cell draws nothing but still moves left forward, so later columns
                    // keep their positions.
                    if (!string.IsNullOrEmpty(str))
                    {
                        re = new RectangleF(left, top, widths[j], rowHeight);
                        sf.Alignment = alignments[j];
                        e.Graphics.DrawString(str, font, br, re, sf);
                    }
                    left += widths[j];
                }
                top += rowHeight;
            }
            // The next page starts after the last row drawn; this field carries the progress from
            // one PrintPage call to the next.
            rowNum = endRow + 1;
            //绘制表尾
            top += 10;
            left = bound.Left;
            SizeF sz;
            if (footers != null)
            {
                sf.Alignment = StringAlignment.Near;
                // Each bold name and regular value gets a box 3 units wider than its measured
                // text. The next box starts at that box's right edge, so all pairs run along one
                // line with no wrapping.
                for (int i = 0; i < footers.Length; i++)
                {
                    sz = e.Graphics.MeasureString(footers[i].Name, boldFont);
                    re = new RectangleF(left, top, sz.Width + 3, headerRowHeight);
                    e.Graphics.DrawString(footers[i].Name, boldFont, br, re, sf);
                    left = (int)re.Right;

                    sz = e.Graphics.MeasureString(footers[i].Value, font);
                    re = new RectangleF(left, top, sz.Width + 3, headerRowHeight);
                    e.Graphics.DrawString(footers[i].Value, font, br, re, sf);
                    left = (int)re.Right;
                }
            }
            //绘制页码
            str = "第" + pageNum + "页 共" + pageCount + "页";
            sz = e.Graphics.MeasureString(str, font);
            re = new RectangleF(bound.Right - sz.Width, top, sz.Width, headerRowHeight);
            e.Graphics.DrawString(str, font, br, re, sf);
            // The pens are made per page and disposed here; Brushes.Black is a shared system brush
            // and is not disposed.
            pen.Dispose();
            thickPen.Dispose();
            //打印多页，必须有这个设置          
            if (rowNum + 1 < grid.Rows)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
        }

        /// <summary>
        /// Starts an export at page 1 and grid row 1 and records the document number used in file
        /// names. ExportImage relies on these counters having been set either here or by its own
        /// previous page.
        /// </summary>
        public void BeginExportImage(string danjuhao)
        {
            pageNum = 0;
            rowNum = 1;
            this.danjuhao = danjuhao;
            ExportImage();
        }

        /// <summary>
        /// Draws one page onto a fixed-size bitmap with the same layout as PrintPage, then asks for
        /// a PNG file name. On OK it saves the page and, if data rows remain, calls itself for the
        /// next one. Every page therefore prompts on its own, and cancelling ends the export.
        /// </summary>
        public void ExportImage()
        {
            int marginLeft = 50;
            int marginRight = 50;
            int marginTop = 50;
            int marginBottom = 50;
            Int16 w = 727;
            Int16 h = 1069;

            // 727 by 1069 pixels with 50-pixel margins leaves a drawing area of 627 by 969,
            // measured in pixels rather than hundredths of an inch.
            Image img = new Bitmap(w,h);
            Graphics g = System.Drawing.Graphics.FromImage(img);
            //绘制一页纸上能打印的行数       
            bound = new Rectangle(marginLeft, marginTop, img.Width - marginLeft - marginRight, img.Height - marginTop - marginBottom);
            pageNum++;
            RectangleF re;
            int left = bound.Left;
            int top = bound.Top;
            Brush br = Brushes.Black;
            Pen pen = new Pen(Color.Black, 1);
            Pen thickPen = new Pen(Color.Black, 2);
            // Uses the same row arithmetic as PrintPage. With a fixedHeight of 100, (969-100)/18 =
            // 48, minus 1, gives 47 rows per image.
            int pageRows = (bound.Height - fixedHeight) / rowHeight - 1;
            int pageCount = (int)Math.Ceiling(((decimal)(grid.Rows - 2) / (decimal)pageRows));
            if (pageCount == 0)
                pageCount = 1;
            int startRow = rowNum;
            int endRow = rowNum + pageRows + 1 < grid.Rows ? rowNum + pageRows - 1 : grid.Rows - 2;
            if (endRow < startRow)
                endRow = startRow;
            int rows = endRow - startRow + 1;
            //绘制标题
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Near;
            g.DrawString(title, titleFont, br, new RectangleF((float)bound.Left,
                           (float)bound.Top, (float)bound.Width, (float)(titleFontHeight + 2)), sf);
            top += titleFontHeight + titleMarginBottom;
            //绘制表头
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Far;
            for (int i = 0; i < headers.GetLength(0); i++)
            {
                left = bound.Left;
                for (int j = 0; j < headers.GetLength(1); j++)
                {
                    re = new RectangleF(left, top, hWidths[j], headerRowHeight);
                    if ((j & 1) == 0)
                        g.DrawString(headers[i, j], boldFont, br, re, sf);
                    else
                        g.DrawString(headers[i, j], font, br, re, sf);
                    left += hWidths[j];
                }
                top += headerRowHeight;
            }
            //绘制网格
            left = bound.Left;
            top = bound.Top + titleFontHeight + titleMarginBottom + headerHeight;
            top -= offset;
            int botRow = top + rowHeight * (rows + 1);  //最下边的一行
            //画出四个角
            g.DrawRectangle(thickPen, new Rectangle(left, top, bound.Width, botRow - top));
            //画水平线
            for (int i = 1; i < rows + 1; i++)
            {
                top += rowHeight;
                g.DrawLine(pen, left, top, bound.Right, top);
            }
            //画垂直线 
            left = bound.Left;
            top = bound.Top + titleFontHeight + titleMarginBottom + headerHeight;
            top -= offset;
            for (int i = 0; i < this.widths.Length - 1; i++)
            {
                left += this.widths[i];
                g.DrawLine(pen, left, top, left, botRow);
            }
            sf.LineAlignment = StringAlignment.Far;
            //--表头的第二行
            left = bound.Left;
            top = bound.Top + titleFontHeight + titleMarginBottom + headerHeight;
            for (int i = 0; i < headNames.Length; i++)
            {
                re = new RectangleF(left, top, widths[i], rowHeight);
                g.DrawString(headNames[i], boldFont, br, re, sf);
                left += widths[i];
            }
            left = bound.Left;
            top += rowHeight;
            //--表体
            string str;
            for (int i = startRow; i <= endRow; i++)
            {
                left = bound.Left;
                sf.Alignment = StringAlignment.Center;
                //--序号
                re = new RectangleF(left, top, widths[0], rowHeight);
                g.DrawString(i.ToString(), font, br, re, sf);
                left += widths[0];
                //--绘制表体
                for (int j = 1; j < headNames.Length; j++)
                {
                    str = grid.Cell(i, colNums[j]).Text;
                    if (decimal.TryParse(str, out d))
                        str = Ins.GetSeperateString(d);
                    if (!string.IsNullOrEmpty(str))
                    {
                        re = new RectangleF(left, top, widths[j], rowHeight);
                        sf.Alignment = alignments[j];
                        g.DrawString(str, font, br, re, sf);
                    }
                    left += widths[j];
                }
                top += rowHeight;
            }
            rowNum = endRow + 1;
            //绘制表尾
            top += 10;
            left = bound.Left;
            SizeF sz;
            if (footers != null)
            {
                sf.Alignment = StringAlignment.Near;
                for (int i = 0; i < footers.Length; i++)
                {
                    sz = g.MeasureString(footers[i].Name, boldFont);
                    re = new RectangleF(left, top, sz.Width + 3, headerRowHeight);
                    g.DrawString(footers[i].Name, boldFont, br, re, sf);
                    left = (int)re.Right;

                    sz = g.MeasureString(footers[i].Value, font);
                    re = new RectangleF(left, top, sz.Width + 3, headerRowHeight);
                    g.DrawString(footers[i].Value, font, br, re, sf);
                    left = (int)re.Right;
                }
            }
            //绘制页码
            str = "第" + pageNum + "页 共" + pageCount + "页";
            sz = g.MeasureString(str, font);
            re = new RectangleF(bound.Right - sz.Width, top, sz.Width, headerRowHeight);
            g.DrawString(str, font, br, re, sf);
            pen.Dispose();
            thickPen.Dispose();

            // The suggested name is the title, then the document number in parentheses, then page
            // and total; page 2 of 3 ends in "2-3".
            str = title + "(" + danjuhao + ") " + pageNum + "-" + pageCount;

            SaveFileDialog sd = new SaveFileDialog();
            sd.FileName = str;

            sd.Filter = @"PNG(*.png)|*.png";
            if (DialogResult.OK == sd.ShowDialog())
            {
                // rowNum has already been advanced above, so this is the same remaining-rows test
                // PrintPage uses for HasMorePages.
                if (rowNum + 1 < grid.Rows)
                {
                    img.Save(sd.FileName, System.Drawing.Imaging.ImageFormat.Png);                   
                    ExportImage();
                }
                else
                {
                    img.Save(sd.FileName, System.Drawing.Imaging.ImageFormat.Png);                   
                }
            }
        }
    }
}
