namespace ExcelPlus.UserControls
{
    public enum MouseHandStateEnum : byte
    {
        None,
        MButton_Down,
        Mouse_Move,
        MButton_Up,
    }

    public enum MouseHandTypeEnum : byte
    {
        Hand_Down,
        Hand_Up,
        Wait_Leave,
    }

    /// <summary>
    /// This is a value type, so changes made to a copy do not reach the original. A default
    /// instance is None, Hand_Down, not running, with all numbers zero.
    /// </summary>
    public struct MouseHandInfo
    {
        internal MouseHandStateEnum handState ;
        /// <summary>
        /// 表格手型类型
        /// </summary>
        internal MouseHandTypeEnum handType;
        /// <summary>
        /// 坐标
        /// </summary>
        internal System.Drawing.Point point;
        /// <summary>
        /// 移动角度
        /// </summary>
        internal float angel;
        /// <summary>
        /// 移动距离
        /// </summary>
        internal int distance ;
        /// <summary>
        /// 每像素X坐标对应的源数据网格的行索引
        /// </summary>
        internal float rate ;
        /// <summary>
        /// 自动匀速滚动
        /// </summary>
        internal bool isRun ;
    }

    public enum MButtonEnum
    {
        None,
        /// <summary>
        /// 选择整行
        /// </summary>
        SelectWholeRow,
        /// <summary>
        /// 鼠标手型
        /// </summary>
        MouseHand,
    }
}
