/*
 * A text box in which Enter moves focus to the parent's next tab-stop control, wrapping around,
 * instead of reaching the box itself.
 */
using System.Windows.Forms;

namespace ExcelPlus
{
    class TabTextBox : TextBox
    {
      
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //当按下回车键时
            if (keyData == Keys.Return)
            {
                //转换到下一个控件
                return this.Parent.SelectNextControl(this, true, true, true, true);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
