using System.Windows.Forms;

namespace ExcelPlus
{
    // Issue 3: windows whose working forms come with that issue; here only their callers' members.
    public class frm_picSale : BaseForm { public frm_picSale() : base(FormEnum.nav销售) { } }
    public class frm_picGoods : BaseForm { public frm_picGoods() : base(FormEnum.nav库存) { } }
    public class frm_picCaiwu : BaseForm { public frm_picCaiwu() : base(FormEnum.nav财务) { } }
    public class frm_clientLogin : Form { public byte[] AuthorityResult; }
    public class frm_Skin : Form { }
    public class frm_lock : Form { }
    public class frmNetMonitor : Form { }
    public class frm_输入IP帐号 : Form { public string Account, Pwd; }
}
