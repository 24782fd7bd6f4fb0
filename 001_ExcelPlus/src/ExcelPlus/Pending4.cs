using System.Windows.Forms;

namespace ExcelPlus
{
    // Issue 4: windows whose working forms come with that issue; here only their callers' members.
    public class frm_单据检索 : Form { public frm_单据检索(string table) { } public int SelectedId; }
    public class frm_fieldLayout : Form
    {
        public frm_fieldLayout(string key, string[] headNames, FlexCell.Grid grid, int[] headArray, IRelayoutField owner) { }
        public static void LayoutField(string key, FlexCell.Grid grid, string[] headNames, out int[] headArray) { headArray = new int[0]; }
    }
}
