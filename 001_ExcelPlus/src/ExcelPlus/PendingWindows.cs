using System.Windows.Forms;

namespace ExcelPlus
{
    // Windows whose working forms come with their area issues; here only their callers' members.
    public class frm_picSale : BaseForm { public frm_picSale() : base(FormEnum.nav销售) { } }
    public class frm_picGoods : BaseForm { public frm_picGoods() : base(FormEnum.nav库存) { } }
    public class frm_picCaiwu : BaseForm { public frm_picCaiwu() : base(FormEnum.nav财务) { } }
    public class frm_clientLogin : Form { public byte[] AuthorityResult; }
    public class frm_Skin : Form { }
    public class frm_lock : Form { }
    public class frmNetMonitor : Form { }
    public class frm_输入IP帐号 : Form { public string Account, Pwd; }
    public class frm_销售出库单 : BaseForm { public frm_销售出库单() : base(FormEnum.pic销售出库单) { } public void LoadDataTable(int id) { } }
    public class frm_单据检索 : Form { public frm_单据检索(string table) { } public int SelectedId; }
    public class qwetg : Form { public qwetg(frm_POS销售 owner) { } }
    public class frm_会员浏览 : Form { public int HYID; }
    public class frm_添加会员资料 : Form { }
    public class frm_换发新卡 : Form { }
    public class frm_会员卡充值 : Form { public frm_会员卡充值(int hyid, decimal jyk) { } public bool cash; public decimal czhje; }
    public class qwerqww : Form { public qwerqww(string s) { } public decimal NewQuantity; }
    public class qwerqwq : Form { public qwerqwq(string s) { } public decimal NewPrice; }
    public class qwerqwe : Form { public qwerqwe(decimal zje, decimal yhe) { } public decimal Yhe; }
    public class qwetl : Form { public qwetl(int lshytz, int hyid, bool hysfsx, decimal hyjyk, decimal overdraftAvail, decimal due) { } public int posPrint; public decimal d_recv_cash, d_bank, d_car_use, d_car_in, d_cash, d_zl; }
    public class frm_picPurchaseQuote : BaseForm { public frm_picPurchaseQuote() : base(FormEnum.pic采购订货单) { } }
    public class frm_picPurchaseInStock : BaseForm { public frm_picPurchaseInStock() : base(FormEnum.pic采购入库单) { } public void LoadDataTable(int id) { } }
    public class frm_picPurchaseReturn : BaseForm { public frm_picPurchaseReturn() : base(FormEnum.pic采购退货单) { } }
    public class frm_picPurchasePayment : BaseForm { public frm_picPurchasePayment() : base(FormEnum.pic采购付款单) { } }
    public class qweth : BaseForm { public qweth() : base(FormEnum.pic商品资料) { } public void LoadDataTable() { } public void SelectLastRow() { } }
    public class qwerqm : BaseForm { public qwerqm() : base(FormEnum.pic供应商资料) { } public qwerqm(int mode) : this() { } }
    public class qwerqb : BaseForm { public qwerqb() : base(FormEnum.pic仓库资料) { } }
    public class qwetagi : BaseForm { public qwetagi() : base(FormEnum.pic员工资料) { } }
    public class qwetago : BaseForm { public qwetago() : base(FormEnum.pic支出项目) { } }
    public class qwetk : BaseForm { public qwetk() : base(FormEnum.pic收入项目) { } }
    public class ghnchg : BaseForm { public ghnchg() : base(FormEnum.pic辅助资料) { } public ghnchg(int mode) : this() { } public TabStrip TabControl = new TabStrip(); }
    public class TabStrip : TabControl { public TabPageCollection Items { get { return TabPages; } } public TabPage SelectedItem { get { return SelectedTab; } set { SelectedTab = value; } } }
    public class qwerqwu : BaseForm { public qwerqwu() : base(FormEnum.pic会员资料) { } }
    public class frm_picOtherRevenue : BaseForm { public frm_picOtherRevenue() : base(FormEnum.pic其他收入总账) { } }
    public class frm_picOtherPayout : BaseForm { public frm_picOtherPayout() : base(FormEnum.pic其他支出总账) { } }
    public class frm_picSYJY : BaseForm { public frm_picSYJY() : base(FormEnum.pic经营业绩表) { } }
    public class frm_销售报表 : BaseForm { public frm_销售报表() : base(FormEnum.pic销售报表) { } }
    public class frm_营业员报表 : BaseForm { public frm_营业员报表() : base(FormEnum.pic营业员报表) { } }
    public class frm_利润报表 : BaseForm { public frm_利润报表() : base(FormEnum.pic利润报表) { } }
    public class qwerqwp : BaseForm { public qwerqwp() : base(FormEnum.pic借款借入) { } public void LoadDataTable(int id) { } }
    public class frm_期初 : Form { }
    public class frm_官方设置 : Form { }
    public class frm_硬件设置 : Form { }
    public class frm_帮助 : Form { }
    public partial class frm_POS销售 { public void POS销售命令(Net.AddPOSCommand cmd) { } }
    public class frm_fieldLayout : Form
    {
        public frm_fieldLayout(string key, string[] headNames, FlexCell.Grid grid, int[] headArray, IRelayoutField owner) { }
        public static void LayoutField(string key, FlexCell.Grid grid, string[] headNames, out int[] headArray) { headArray = new int[0]; }
    }
    public class frm_智能采购 : BaseForm { public frm_智能采购() : base(FormEnum.pic智能采购) { } }
}
