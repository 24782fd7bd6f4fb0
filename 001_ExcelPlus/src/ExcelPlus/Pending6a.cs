using System.Windows.Forms;

namespace ExcelPlus
{
    // Issue 6 (a): windows whose working forms come with that issue; here only their callers' members.
    public class frm_销售出库单 : BaseForm { public frm_销售出库单() : base(FormEnum.pic销售出库单) { } public void LoadDataTable(int id) { } }
    public class frm_picPurchaseQuote : BaseForm { public frm_picPurchaseQuote() : base(FormEnum.pic采购订货单) { } }
    public class frm_picPurchaseInStock : BaseForm { public frm_picPurchaseInStock() : base(FormEnum.pic采购入库单) { } public void LoadDataTable(int id) { } }
    public class frm_picPurchaseReturn : BaseForm { public frm_picPurchaseReturn() : base(FormEnum.pic采购退货单) { } }
    public class frm_picPurchasePayment : BaseForm { public frm_picPurchasePayment() : base(FormEnum.pic采购付款单) { } }
}
