namespace ExcelPlus
{
    /// <summary>
    /// 修改单价
    /// </summary>
    public class qwerqwq : NumberDialog
    {
        public qwerqwq(string dj)
            : base("修改单价", "单价：", dj)
        {
        }

        public decimal NewPrice { get { return Value; } }
    }
}
