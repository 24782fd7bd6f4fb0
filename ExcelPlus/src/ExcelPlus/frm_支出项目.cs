/*
 * Expense-item maintenance: a MasterForm over table zcxmb with the single field spec "mc:支出项目".
 */
namespace ExcelPlus
{
    /// <summary>
    /// 支出项目
    /// </summary>
    public class frm_支出项目 : MasterForm
    {
        public frm_支出项目()
            : base(FormEnum.pic支出项目, "支出项目", new MasterGrid("zcxmb", "mc:支出项目"), null)
        {
        }
    }
}
