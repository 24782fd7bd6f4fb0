/*
 * Shows the login dialog with four fields: company account, account, password and new password.
 * The login button sends the first three fields to CMClient.TcpClient.Login. Only when the result
 * is 1 does it save both account names to Fun and the settings, and keep the password in the
 * static Password, which frm_lock checks when unlocking. The apply and change buttons reuse the
 * same fields, and LoginError turns non-1 results into messages for lbl_msg.
 */
using System;
using System.Windows.Forms;
using CMClient = ExcelPlus.Net.CMClient;

namespace ExcelPlus
{
    /// <summary>
    /// 登录：公司帐号、帐号、密码经服务端验证；也可申请帐号、修改密码
    /// </summary>
    public class frm_clientLogin : FieldDialog
    {
        /// <summary>
        /// Passed by ref to Login on the login button, so whatever it holds goes in and the
        /// server's authority data comes back in it.
        /// </summary>
        public byte[] AuthorityResult;
        /// <summary>
        /// 登录所用的密码，解除锁屏时核对
        /// </summary>
        internal static string Password;
        protected internal Button btn_apply = new Button(), btn_change = new Button();

        public frm_clientLogin() : base("登录 - Excel进销存 V3.5旗舰版", "公司帐号", "帐号", "密码", "新密码")
        {
            btn_ok.Text = "登录";
            btn_ok.Click += btn_ok_Click;
            btn_apply.Text = "申请帐号";
            btn_apply.Bounds = new System.Drawing.Rectangle(12, btn_ok.Top, 75, 23);
            btn_apply.Click += btn_apply_Click;
            btn_change.Text = "修改密码";
            btn_change.Bounds = new System.Drawing.Rectangle(93, btn_ok.Top, 75, 23);
            btn_change.Click += btn_change_Click;
            Controls.Add(btn_apply);
            Controls.Add(btn_change);
            StartPosition = FormStartPosition.CenterScreen;
            fields[0].Text = Fun.client_gszh;
            fields[1].Text = Fun.client_zhm;
            // Starts the cursor on the password field when an account name is remembered,
            // otherwise on the company account field.
            ActiveControl = fields[fields[1].Text == "" ? 0 : 2];
        }

        /// <summary>
        /// Gives known Login codes fixed texts. Any other code is shown as a number; for example,
        /// -2 gives "登录失败：-2".
        /// </summary>
        static string LoginError(int hr)
        {
            switch (hr)
            {
                case -1: return "登录失败：公司帐号、帐号或密码错误";
                case -4: return "登录失败：服务端没有应答";
                case -5: return "登录失败：连接不到服务端";
            }
            return "登录失败：" + hr;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            int gsid, grid;
            int hr = CMClient.TcpClient.Login(fields[0].Text, fields[1].Text, fields[2].Text, out gsid, out grid, ref AuthorityResult);
            if (hr != 1)
            {
                lbl_msg.Text = LoginError(hr);
                return;
            }
            // Only reached on result 1, so a failed attempt never overwrites the remembered
            // accounts or Password.
            Fun.client_gszh = fields[0].Text;
            Fun.client_zhm = fields[1].Text;
            Password = fields[2].Text;
            Fun.WriteSettings("gszh", Fun.client_gszh);
            Fun.WriteSettings("grzh", Fun.client_zhm);
            DialogResult = DialogResult.OK;
        }

        private void btn_apply_Click(object sender, EventArgs e)
        {
            int gsid, grid;
            lbl_msg.Text = CMClient.TcpClient.ApplyClientAccount(out gsid, fields[0].Text, out grid, fields[1].Text, fields[2].Text, "")
                ? "帐号已申请，请登录" : "申请失败：帐号已存在或连接不到服务端";
        }

        private void btn_change_Click(object sender, EventArgs e)
        {
            if (fields[3].Text == "")
            {
                lbl_msg.Text = "请输入新密码";
                return;
            }
            int gsid, grid;
            byte[] authority = null;
            // Logs in first to check the old password and to get the grid id that
            // ChangeLoginPassword needs. The local authority array keeps AuthorityResult
            // untouched.
            int hr = CMClient.TcpClient.Login(fields[0].Text, fields[1].Text, fields[2].Text, out gsid, out grid, ref authority);
            if (hr != 1)
            {
                lbl_msg.Text = LoginError(hr);
            }
            else if (CMClient.TcpClient.ChangeLoginPassword(grid, fields[2].Text, fields[3].Text) == 1)
            {
                // Moves the new password into the password field, so the next login uses it.
                fields[2].Text = fields[3].Text;
                fields[3].Text = "";
                lbl_msg.Text = "密码已修改";
            }
            else
            {
                lbl_msg.Text = "修改密码失败";
            }
        }
    }
}
