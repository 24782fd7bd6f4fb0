using System.Windows.Forms;

namespace ExcelPlus
{
    // Issue 9: windows whose working forms come with that issue; here only their callers' members.
    public class frm_期初 : Form { }
    public class frm_官方设置 : Form { }
    public class frm_硬件设置 : Form { }
    public class frm_帮助 : Form { }
}
