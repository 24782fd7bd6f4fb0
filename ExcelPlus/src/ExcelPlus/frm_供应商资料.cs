/*
 * Supplier master grid over dwhzb, limited to rows whose dwlxid is the dwlxb id named 供应商. The
 * public constructors differ only in the dialog flag passed on, false or true. CellValue supplies
 * computed values for two columns.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 供应商资料：dwhzb中单位类型为"供应商"的行，拼音编码由单位名称算出
    /// </summary>
    public class frm_供应商资料 : MasterForm
    {
        public frm_供应商资料()
            : this(false)
        {
        }

        /// <summary>
        /// 新增从模式
        /// </summary>
        public frm_供应商资料(int mode)
            : this(true)
        {
        }

        frm_供应商资料(bool dialog)
            : base(FormEnum.pic供应商资料, "供应商资料", new MasterGrid("dwhzb", "dwmc:单位名称", "pybm:拼音编码:a", "dwlxid::dwlxb.mc")
                { Where = "dwlxid = (select id from dwlxb where mc = '供应商')" }, null, dialog)
        {
        }

        /// <summary>
        /// pybm is the Pinyin initials of the row's dwmc. dwlxid gives the text 供应商, and other
        /// fields go to the base.
        /// </summary>
        internal override object CellValue(MasterGrid g, int row, int i)
        {
            switch (g.Fields[i])
            {
                case "pybm":
                    return Pinyin.GetInitials(g.Text(row, "dwmc"));
                case "dwlxid":
                    return "供应商";
            }
            return base.CellValue(g, row, i);
        }
    }
}
