/*
 * Lock-screen dialog with a single password field, which unlocks only when the text equals
 * frm_clientLogin.Password. A wrong entry clears the field and refocuses it. Every close is
 * refused until unlocked, except one caused by Application.Exit.
 */
using System;
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// 锁屏：再次输入登录时的密码才解除
    /// </summary>
    public class frm_lock : FieldDialog
    {
        bool unlocked;

        public frm_lock() : base("已锁屏 - 操作员：" + Fun.client_zhm, "密码")
        {
            ControlBox = false;
            btn_ok.Text = "解锁";
            btn_ok.Click += btn_ok_Click;
            btn_cancel.Visible = false;
            // No cancel button, so Escape cannot close the lock.
            CancelButton = null;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (fields[0].Text != frm_clientLogin.Password)
            {
                lbl_msg.Text = "密码错误";
                fields[0].Text = "";
                fields[0].Focus();
                return;
            }
            unlocked = true;
            DialogResult = DialogResult.OK;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            e.Cancel = !unlocked && e.CloseReason != CloseReason.ApplicationExitCall;
            base.OnFormClosing(e);
        }
    }
}
