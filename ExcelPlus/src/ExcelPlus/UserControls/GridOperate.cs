/*
 * Plain data holders with no behaviour. Position names a grid cell by row and column, while Cell
 * and Operate record old and new cell text and ranges for one editing step.
 */
using System.Collections.Generic;
using System.Drawing;
using FlexCell;

namespace ExcelPlus
{
    /// <summary>
    /// 单元格位置
    /// </summary>
    public class Position
    {
        public int Row, Col;

        public Position(int row, int col)
        {
            Row = row;
            Col = col;
        }
    }
}

namespace ExcelPlus.UserControls
{
    /// <summary>
    /// 编辑前后的一个单元格，point为(行,列)
    /// </summary>
    class Cell
    {
        public Point point;
        public string strOld, strNew;
    }

    /// <summary>
    /// 一步可撤销、重做的编辑操作
    /// </summary>
    class Operate
    {
        public OpName Name;
        public List<Cell> Cells;
        public Range NewRange, OldRange, range1, range2;
        public string[,] arrOld, arrNew, arrOld2;
    }
}
