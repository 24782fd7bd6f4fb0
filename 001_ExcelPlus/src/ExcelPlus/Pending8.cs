using System.Windows.Forms;

namespace ExcelPlus
{
    // Issue 8: windows whose working forms come with that issue; here only their callers' members.
    public class frm_picOtherRevenue : BaseForm { public frm_picOtherRevenue() : base(FormEnum.pic其他收入总账) { } }
    public class frm_picOtherPayout : BaseForm { public frm_picOtherPayout() : base(FormEnum.pic其他支出总账) { } }
    public class frm_picSYJY : BaseForm { public frm_picSYJY() : base(FormEnum.pic经营业绩表) { } }
    public class frm_销售报表 : BaseForm { public frm_销售报表() : base(FormEnum.pic销售报表) { } }
    public class frm_营业员报表 : BaseForm { public frm_营业员报表() : base(FormEnum.pic营业员报表) { } }
    public class frm_利润报表 : BaseForm { public frm_利润报表() : base(FormEnum.pic利润报表) { } }
}
