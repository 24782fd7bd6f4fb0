namespace ExcelPlus
{
    /// <summary>
    /// 收入项目
    /// </summary>
    public class qwetk : MasterForm
    {
        public qwetk()
            : base(FormEnum.pic收入项目, "收入项目", new MasterGrid("srxmb", "mc:收入项目"), null)
        {
        }
    }
}
