namespace ExcelPlus
{
    /// <summary>
    /// 支出项目
    /// </summary>
    public class qwetago : MasterForm
    {
        public qwetago()
            : base(FormEnum.pic支出项目, "支出项目", new MasterGrid("zcxmb", "mc:支出项目"), null)
        {
        }
    }
}
