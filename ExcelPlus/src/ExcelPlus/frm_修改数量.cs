/*
 * Number dialog for a quantity, pre-filled with sl. NewQuantity exposes NumberDialog.Value.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 修改数量
    /// </summary>
    public class frm_修改数量 : NumberDialog
    {
        public frm_修改数量(string sl)
            : base("修改数量", "数量：", sl)
        {
        }

        public decimal NewQuantity { get { return Value; } }
    }
}
