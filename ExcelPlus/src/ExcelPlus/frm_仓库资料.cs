/*
 * Warehouse master data: a MasterGrid over ckzlb with the columns ckmc and fzr.
 */
namespace ExcelPlus
{
    /// <summary>
    /// 仓库资料
    /// </summary>
    public class frm_仓库资料 : MasterForm
    {
        public frm_仓库资料()
            : base(FormEnum.pic仓库资料, "仓库资料", new MasterGrid("ckzlb", "ckmc:仓库名称", "fzr:负责人"), null)
        {
        }
    }
}
