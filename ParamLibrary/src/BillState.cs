namespace ExcelPlus
{
    /// <summary>
    /// 单据状态
    /// </summary>
    public enum BillState
    {
        /// <summary>
        /// 新建
        /// </summary>
        New = (int)0,

        /// <summary>
        /// 保存
        /// </summary>
        Saved = (int)1,

        /// <summary>
        /// 审核状态
        /// </summary>
        Audit = (int)1 << 1,

        /// <summary>
        /// 执行
        /// </summary>
        Exe = (int)1 << 2,

        /// <summary>
        /// finished
        /// </summary>
        Finished = (int)1 << 3,
    }
}
