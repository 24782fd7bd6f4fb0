using System.Windows.Forms;

namespace ExcelPlus
{
    // Issue 5: windows whose working forms come with that issue; here only their callers' members.
    public class qweth : BaseForm { public qweth() : base(FormEnum.pic商品资料) { } public void LoadDataTable() { } public void SelectLastRow() { } }
    public class qwerqm : BaseForm { public qwerqm() : base(FormEnum.pic供应商资料) { } public qwerqm(int mode) : this() { } }
    public class qwerqb : BaseForm { public qwerqb() : base(FormEnum.pic仓库资料) { } }
    public class qwetagi : BaseForm { public qwetagi() : base(FormEnum.pic员工资料) { } }
    public class qwetago : BaseForm { public qwetago() : base(FormEnum.pic支出项目) { } }
    public class qwetk : BaseForm { public qwetk() : base(FormEnum.pic收入项目) { } }
    public class ghnchg : BaseForm { public ghnchg() : base(FormEnum.pic辅助资料) { } public ghnchg(int mode) : this() { } public TabStrip TabControl = new TabStrip(); }
    public class TabStrip : TabControl { public TabPageCollection Items { get { return TabPages; } } public TabPage SelectedItem { get { return SelectedTab; } set { SelectedTab = value; } } }
    public class qwerqwu : BaseForm { public qwerqwu() : base(FormEnum.pic会员资料) { } }
}
