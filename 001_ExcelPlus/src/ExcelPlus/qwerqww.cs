namespace ExcelPlus
{
    /// <summary>
    /// 修改数量
    /// </summary>
    public class qwerqww : NumberDialog
    {
        public qwerqww(string sl)
            : base("修改数量", "数量：", sl)
        {
        }

        public decimal NewQuantity { get { return Value; } }
    }
}
