/*
 * Number dialog for a unit price, pre-filled with dj. NewPrice exposes NumberDialog.Value.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 修改单价
    /// </summary>
    public class frm_修改单价 : NumberDialog
    {
        public frm_修改单价(string dj)
            : base("修改单价", "单价：", dj)
        {
        }

        public decimal NewPrice { get { return Value; } }
    }
}
