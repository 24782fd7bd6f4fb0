namespace ExcelPlus
{
    /// <summary>
    /// 仓库资料
    /// </summary>
    public class qwerqb : MasterForm
    {
        public qwerqb()
            : base(FormEnum.pic仓库资料, "仓库资料", new MasterGrid("ckzlb", "ckmc:仓库名称", "fzr:负责人"), null)
        {
        }
    }
}
