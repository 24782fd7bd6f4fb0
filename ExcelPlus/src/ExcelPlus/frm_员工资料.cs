/*
 * Employee master data: a MasterGrid over ygzlb with the columns xm and zw.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 员工资料
    /// </summary>
    public class frm_员工资料 : MasterForm
    {
        public frm_员工资料()
            : base(FormEnum.pic员工资料, "员工资料", new MasterGrid("ygzlb", "xm:姓名", "zw:职务"), null)
        {
        }
    }
}
