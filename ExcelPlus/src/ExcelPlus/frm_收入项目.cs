/*
 * Income-item maintenance: a MasterForm over table srxmb with the single field spec "mc:收入项目".
 */
namespace ExcelPlus
{
    /// <summary>
    /// 收入项目
    /// </summary>
    public class frm_收入项目 : MasterForm
    {
        public frm_收入项目()
            : base(FormEnum.pic收入项目, "收入项目", new MasterGrid("srxmb", "mc:收入项目"), null)
        {
        }
    }
}
