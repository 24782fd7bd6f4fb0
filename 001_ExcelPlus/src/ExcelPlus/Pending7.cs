using System.Windows.Forms;

namespace ExcelPlus
{
    // Issue 7: windows whose working forms come with that issue; here only their callers' members.
    public class frm_picSale : BaseForm { public frm_picSale() : base(FormEnum.nav销售) { } }
    public class qwetg : Form { public qwetg(frm_POS销售 owner) { } }
    public class frm_会员浏览 : Form { public int HYID; }
    public class frm_添加会员资料 : Form { }
    public class frm_换发新卡 : Form { }
    public class frm_会员卡充值 : Form { public frm_会员卡充值(int hyid, decimal jyk) { } public bool cash; public decimal czhje; }
    public class qwerqww : Form { public qwerqww(string s) { } public decimal NewQuantity; }
    public class qwerqwq : Form { public qwerqwq(string s) { } public decimal NewPrice; }
    public class qwerqwe : Form { public qwerqwe(decimal zje, decimal yhe) { } public decimal Yhe; }
    public class qwetl : Form { public qwetl(int lshytz, int hyid, bool hysfsx, decimal hyjyk, decimal overdraftAvail, decimal due) { } public int posPrint; public decimal d_recv_cash, d_bank, d_car_use, d_car_in, d_cash, d_zl; }
    public partial class frm_POS销售 { public void POS销售命令(Net.AddPOSCommand cmd) { } }
}
