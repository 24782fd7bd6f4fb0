using System.Windows.Forms;

namespace ExcelPlus
{
    // Issue 4: windows whose working forms come with that issue; here only their callers' members.
    public class frm_单据检索 : Form { public frm_单据检索(string table) { } public int SelectedId; }
    public class frm_fieldLayout : Form
    {
        public frm_fieldLayout(string key, string[] headNames, FlexCell.Grid grid, int[] headArray, IRelayoutField owner) { }
        // Until issue 4 lands: the default layout, every field in its own order (the stock windows need one).
        public static void LayoutField(string key, FlexCell.Grid grid, string[] headNames, out int[] headArray)
        {
            headArray = new int[headNames.Length];
            grid.Cols = headNames.Length + 1;
            for (int i = 0; i < headNames.Length; i++)
            {
                headArray[i] = i;
                grid.Cell(0, i + 1).Text = headNames[i];
            }
        }
    }
}
