using System.Windows.Forms;

namespace ExcelPlus
{
    // Issue 3: windows whose working forms come with that issue; here only their callers' members.
    public class frm_clientLogin : Form { public byte[] AuthorityResult; }
    public class frm_Skin : Form { }
    public class frm_lock : Form { }
    public class frmNetMonitor : Form { }
    public class frm_输入IP帐号 : Form { public string Account, Pwd; }
}
