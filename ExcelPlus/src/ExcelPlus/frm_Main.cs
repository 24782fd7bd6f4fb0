/*
 * Main MDI window. The constructor moves the framework's MdiClient and the panels by hand, loads
 * the local settings database and may hand off to the updater. Load then shows the modal login,
 * and Shown applies the theme, opens the purchase page and subscribes to server messages.
 * Permissions come from the login dialog or a TCP message into AuthorityManage.Authorities, and
 * after that every open MDI child implementing IAuthority re-applies them. Each G_ method brings
 * an open navigation page to the front or creates one. Closing saves the input helper position,
 * removes the message filter and closes both connections.
 */
using Stt = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.SQLite;
using ExcelPlus.UserControls;
using System.IO;
using HaierLib.SocketLib;
using CMClient = ExcelPlus.Net.CMClient;
using System.Runtime.InteropServices;

namespace ExcelPlus
{
    public partial class frm_Main :FormBase,ITheme
    {
        /// <summary>
        /// Win32 values: the extended-style index, the sunken client-edge style, and SetWindowPos
        /// flags that keep position, size and Z order but make Windows redraw the frame.
        /// </summary>
        const int GWL_EXSTYLE = -20;
        const int WS_EX_CLIENTEDGE = 0x00000200; 
        const int SWP_FRAMECHANGED = 0x0020; 
        const int SWP_NOSIZE = 0x0001; 
        const int SWP_NOMOVE = 0x0002; 
        const int SWP_NOZORDER = 0x0004; 


        /// <summary>
        /// user32 entry points, called only in the constructor to change the MDI client's border.
        /// </summary>
        [DllImport("user32")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong); 
        [DllImport("user32")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);

        public frm_Main()
        {
            // InitializeComponent must run first, because setting IsMdiContainer there adds the
            // MdiClient that the loop below looks for.
            InitializeComponent();
            Ins.FMain = this;
            // label_Common is static, so each new frm_Main replaces the label that SetOnline
            // writes to.
            label_Common = new UserControls.BottomLabel();
            panel_Bottom.Controls.Add(label_Common);
            foreach (Control c in this.Controls)
            {
                // The MdiClient is undocked so it can sit to the right of the button panel and
                // below a 28-pixel top strip, with anchors keeping it sized when the form resizes.
                if (c is System.Windows.Forms.MdiClient)
                {
                    mdi = (System.Windows.Forms.MdiClient)c;
                    c.Dock = DockStyle.None;
                    c.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
                    // With the designer sizes (button panel 178 wide, bottom panel 23 high), the
                    // client starts at x = 181, with width = form width − 183 and height = form
                    // height − 53.
                    c.Location = new Point(buttonPanel1.Width + 3, 28);
                    c.Size = new Size(this.Width - buttonPanel1.Width - 5, this.Height - panel_Bottom.Height - 30);
                    this.ExStyle = GetWindowLong(this.mdi.Handle, GWL_EXSTYLE);
                    // XOR flips the client-edge bit, so the default MdiClient, which has it set,
                    // loses its sunken border.
                    ExStyle ^= WS_EX_CLIENTEDGE; 
                    try { SetWindowLong(mdi.Handle, GWL_EXSTYLE, ExStyle); } catch (EntryPointNotFoundException) { } // mono has no SetWindowLong
                    // A frame style change does not show until SetWindowPos is called with
                    // SWP_FRAMECHANGED. The other flags make it ignore the zero coordinates and
                    // sizes.
                    SetWindowPos(mdi.Handle, IntPtr.Zero, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOZORDER | SWP_FRAMECHANGED);
                }
            }
            // The left and bottom panels are also placed by hand. Height − 53 leaves 28 pixels
            // above and 25 below, which matches the bottom panel placed at Height − 25.
            panel_main.Dock = DockStyle.None;
            panel_main.Location = new Point(2, 28);
            panel_main.Height = this.Height - 53;
            panel_main.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
            buttonPanel1.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
            panel_Bottom.Dock = DockStyle.None;
            panel_Bottom.Location = new Point(2, this.Height - 25);
            panel_Bottom.Width = this.Width-4;
            panel_Bottom.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            Rectangle rect = Screen.PrimaryScreen.WorkingArea;
            // Centres on the working area's size. For example, a 1920×1040 area and a 1200×700
            // form give (360, 170).
            Location = new Point((rect.Width - Width) / 2, (rect.Height - Height) / 2);
            Control.CheckForIllegalCrossThreadCalls = false;

            // Runs in the constructor, so the settings are in place before Load and Shown fire.
            LoadSettings();

            // If an update is found and BeginUpdate returns a positive value, the updater is
            // started and the process exits with code 0 before the form is shown, so FormClosing
            // never runs.
            if (Updater.CheckUpdate())
            {
                if ((Updater.BeginUpdate() > 0))
                {
                    Process.Start(Application.StartupPath + "//AutoUpdate.exe");
                    Environment.Exit(0);
                }
            }

        }
        #region 主题颜色
        /// <summary>
        /// Called on Shown and again whenever Theme.ColorChanged fires. The base SetTheme receives
        /// four colours, then the panels are coloured here.
        /// </summary>
        public void SetTheme()
        {
            this.SetTheme(Theme.C_主色调, Theme.C_浅色调, Theme.C_浅色调, Color.Silver);
            panel_main.BackColor = buttonPanel1.BackColor = Theme.C_主色调;
            panel_Bottom.BackColor = Theme.C_深色调;
        }
        #endregion Theme
        #region 采购
        public void G_采购()
        {
            // When BringMdiFormToFront returns false, a new page is created and shown. Otherwise
            // nothing more happens. The other G_ methods follow the same pattern with their own
            // FormEnum value and page type.
            if (!Ins.BringMdiFormToFront(FormEnum.nav采购))
            {
                frm_picPurchase f = new frm_picPurchase();
                f.Show();
            }
        }
        #endregion Goto 采购
        #region 销售
        public void G_销售()
        {
            if (!Ins.BringMdiFormToFront(FormEnum.nav销售))
            {
                frm_picSale f =new frm_picSale();
                f.Show();
            }
        }
        #endregion Goto 销售
        #region 库存
        public void G_库存()
        {
            if (!Ins.BringMdiFormToFront(FormEnum.nav库存))
            {
                frm_picGoods f=new frm_picGoods();
                f.Show();
            }
        }
        #endregion Goto 库存
        #region 财务
        public void G_财务()
        {
            if (!Ins.BringMdiFormToFront(FormEnum.nav财务))
            {
                frm_picCaiwu f = new frm_picCaiwu();
                f.Show();
            }
        }
        #endregion Goto 财务
        #region 报表
        public void G_报表()
        {

            if (!Ins.BringMdiFormToFront(FormEnum.nav报表))
            {
                pic_Report f = new pic_Report();
                f.Show();
            }
        }
        #endregion Goto 报表
        #region 总账
        public void G_总账()
        {

            if (!Ins.BringMdiFormToFront(FormEnum.nav总账))
            {
                frm_picAccount f = new frm_picAccount();
                f.Show();
            }
          
        }
        #endregion Goto 总账
        #region 资料
        public void G_资料()
        {
            if (!Ins.BringMdiFormToFront(FormEnum.nav资料))
            {
                frm_picZiliao f = new frm_picZiliao();
                f.Show();
            }
         
        }
        #endregion Goto 资料
        #region 设置
        public void G_设置()
        {
            if (!Ins.BringMdiFormToFront(FormEnum.nav设置))
            {
                frm_picConfig f = new frm_picConfig();
                f.Show();
            }
        }
        #endregion Goto 设置
        #region frm_shown
        private void frmMain_Shown(object sender, EventArgs e)
        {
            // Shown fires after Load, so this runs only once the login dialog in StartSocketEngine
            // has closed.
            lbl_login.Text = "操作员：" + Ins.client_zhm;
            SetTheme();
            Theme.ColorChanged += new EventHandler(Theme_ColorChanged);
            // The purchase page is the one opened at startup.
            G_采购();
            // Subscribed last, so messages that arrive before the form is shown do not reach this
            // handler.
            CMClient.TcpClient.MessageReceived += TcpClient_MessageReceived;
        }

        /// <summary>
        /// Copies the payload slice out of arg2. For example, offset 4 and length 10 copy bytes 4
        /// to 13. Any copy or parse exception is swallowed and the previous Authorities stay in
        /// place.
        /// </summary>
        private void TcpClient_MessageReceived(Channel arg1, byte[] arg2, int arg3, int arg4)
        {
            try
            {
                byte[] array = new byte[arg4];
                Array.Copy(arg2, arg3, array, 0, array.Length);
                AuthorityManage.Authorities = AuthorityManage.TranslateToAuts(array);
            }
            catch
            {
            }
            // Queues the refresh on the UI thread and returns at once. It runs even when parsing
            // failed, and then it re-applies the old permissions.
            this.BeginInvoke((MethodInvoker)delegate
            {
                foreach (Control c in Ins.FMain.MdiChildren)
                {
                    if (c is IAuthority)
                    {
                        (c as IAuthority).SetAuthority();
                    }
                }
            });
        }
        #endregion

        private void Theme_ColorChanged(object sender, EventArgs e)
        {
            SetTheme();
        }

        #region MDI帮助事件
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If the close was already cancelled, nothing is saved or closed.
            if (e.Cancel) { return; }
            if (Frm输入小帮手 != null) { 
                Point pt = Frm输入小帮手.Location;
                // Packs X into the high 16 bits and Y into the low bits. For example, (300, 200)
                // gives 300 × 65536 + 200 = 19,661,000.
                Ins.InputHelperLocation = (pt.X << 16) + Frm输入小帮手.Location.Y;
            }
            // Written whether or not the helper was open. In that case the value is whatever
            // Ins.InputHelperLocation already held.
            Ins.WriteSettings("srxbswz", Ins.InputHelperLocation);
            Application.RemoveMessageFilter(Ins.MsgFilter);
            // Each connection is null-checked before it is closed.
            if (Stt.conn != null)
            {
                Stt.conn.Close();
            }
            if (Ins.conn != null)
            {
                Ins.conn.Close();
            }
        }
        #endregion

        #region MDI Load
        private void frmMain_Load(object sender, EventArgs e)
        {
            // The format prints month, day and hour without leading zeros.
            lbl_date.Text = "登录时间：" + DateTime.Now.ToString("yyyy-M-d H:mm:ss");
            lbl_skin.Click += new EventHandler(lbl_skin_Click);
            lbl_lock.Click += new EventHandler(lbl_lock_Click);
            lbl_input.Click += new EventHandler(lbl_input_Click);
            lbl_help.Click += new EventHandler(lbl_help_Click);
            // The login dialog opens modally inside Load, so the main form appears only after it
            // closes. Cancel exits the application.
            StartSocketEngine();
        }

        //读取恁信配置信息
        void LoadSettings()
        { 
            
                // On first run an empty SQLite file is created with a password set, then the pzb
                // table is built through Ins.conn.
                if (!File.Exists("client.ini"))
                {
                     string fileName = @"client.ini";
                     SQLiteConnection.CreateFile(fileName);
                     SQLiteConnection packageFolder = new SQLiteConnection();
                     SQLiteConnectionStringBuilder strbuild = new SQLiteConnectionStringBuilder();
                     strbuild.DataSource = fileName;

                     packageFolder.ConnectionString = strbuild.ToString();
                     packageFolder.SetPassword("YOUR_DB_PASSWORD");

                    Ins.DataBaseFile = fileName;
                    // Ins.conn must be open here, because CreateTable335 uses it and closes it at
                    // the end.
                    Ins.ConnectDB();
                    CreateTable335(Application.StartupPath + "\\client.ini");
                  
                }

                // Reached on every start. On first run this reconnects after CreateTable335 has
                // closed the connection, and then settings are read into Ins.
                Ins.DataBaseFile = "client.ini";
                Ins.ConnectDB();
                Ins.ReadSettings();                         
        }

        private void StartSocketEngine()
        {           
          
            Ins.ReadClientAccount();
            //登陆验证身份
            frm_clientLogin login = new frm_clientLogin();
            // Cancel ends the application. Any other result counts as success, and
            // login.AuthorityResult is parsed.
            if (DialogResult.Cancel == login.ShowDialog())
            { 
                    Application.Exit();
                    return;              
            }
            AuthorityManage.Authorities = AuthorityManage.TranslateToAuts(login.AuthorityResult);
            // Each open MDI child implementing IAuthority re-applies the new permissions.
            foreach (Control c in Ins.FMain.MdiChildren)
            {
                if (c is IAuthority)
                { 
                  (c as IAuthority).SetAuthority(); 
                  }
            }
        }
        #endregion MDI Load


        #region 初始化DataBase335
        /// <summary>
        /// Creates the key/value table pzb and its index in one transaction, then closes Ins.conn,
        /// so callers must reconnect. Because of "if not exists", a repeated run changes nothing.
        /// </summary>
        void CreateTable335(string s)
        {
            Ins.trans = Ins.conn.BeginTransaction();
            string sql = "create table if not exists  pzb(key PRIMARY KEY,value blob)";
            Ins.cmd.CommandText = sql;
            Ins.cmd.ExecuteNonQuery();
            sql = "create index if not exists index_pzb on pzb(key)";
            Ins.cmd.CommandText = sql;
            Ins.cmd.ExecuteNonQuery();
            Ins.trans.Commit();
            Ins.conn.Close();
        }
        #endregion

        #region 状态栏事件
        private void lbl_skin_Click(object sender, EventArgs e)
        {
            frm_Skin fs = new frm_Skin();
            fs.ShowDialog();
        }
        private void lbl_help_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("help.chm");
            }
            catch { }
        }

        private void lbl_lock_Click(object sender, EventArgs e)
        {
            frm_lock fs = new frm_lock();
            fs.ShowDialog(this);
        }
        /// <summary>
        /// Runs before the focused control sees the key, so F1, F4, F8 and F9 work from any MDI
        /// child. Returning true stops further handling. Modified keys such as Shift+F4 do not
        /// match and go to the base.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.F4:
                    lbl_lock_Click(null, null); return true;
                case Keys.F8:
                    lbl_skin_Click(null, null); return true;
                case Keys.F9:
                    lbl_input_Click(null, null); return true;
                case Keys.F1:
                    lbl_help_Click(null, null); return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        protected internal static BottomLabel label_Common;
        /// <summary>
        /// Wraps the same field that lbl_input_Click manages. The closing handler reads the
        /// helper's location through it.
        /// </summary>
        public frm_InputHelper Frm输入小帮手
        {
            get { return frmInputHellper; }
            set { frmInputHellper = value; }

        }
        private void lbl_input_Click(object sender, EventArgs e)
        {
            // A helper the user closed is disposed but still referenced, so IsDisposed decides
            // between creating a new one and activating the existing one.
            if (frmInputHellper == null || frmInputHellper.IsDisposed)
            {
                frmInputHellper = new frm_InputHelper();
                frmInputHellper.Show();
            }
            else
                frmInputHellper.Activate();
        }
        private void lbl_net_Click(object sender, EventArgs e)
        {
            FNetMonitor = new frmNetMonitor();
            FNetMonitor.Show();
        }

        /// <summary>
        /// 在状态栏显示与服务器的连接状态
        /// </summary>
        public void SetOnline(bool online)
        {
            // Writes to the static label_Common, which the constructor added to the bottom panel.
            label_Common.Text = online ? "已连接服务器" : "未连接服务器";
        }

        private void lbl_name_Click(object sender, EventArgs e)
        {
            // The site opens only when Ins.CheckNetWork returns true. Otherwise the click does
            // nothing.
            if (Ins.CheckNetWork()) System.Diagnostics.Process.Start("http://www.vendor-site.example/");
        }
        #endregion Event
        #region Dirty
        public frmNetMonitor FNetMonitor;
        private frm_InputHelper frmInputHellper;
        public frm_POS销售 frm_POS销售;
        /// <summary>
        /// Holds the MDI client's extended style between GetWindowLong and SetWindowLong in the
        /// constructor.
        /// </summary>
        int ExStyle;
        System.Windows.Forms.MdiClient mdi;
        #endregion
    }
}
