using System.Windows.Forms;

namespace ExcelPlus
{
    // Issue 6 (b): windows whose working forms come with that issue; here only their callers' members.
    public class frm_picGoods : BaseForm { public frm_picGoods() : base(FormEnum.nav库存) { } }
    public class frm_智能采购 : BaseForm { public frm_智能采购() : base(FormEnum.pic智能采购) { } }
}
