/*
 * Report launcher form that enables one button per report kind from the user's operation rights,
 * and opens or refocuses the matching report window when a button is clicked. On Load,
 * SetAuthority looks up each report's named right through AuthorityManage. Each click first calls
 * Ins.BringMdiFormToFront with that report's FormEnum, and only creates and shows a new form when
 * that returns false, so an open report is reused instead of duplicated.
 */
using Ins = ExcelPlus.Fun;
using System;
using System.Windows.Forms;

namespace ExcelPlus
{
    public partial class pic_Report : BaseForm, IAuthority
    {
        public pic_Report()
            : base(FormEnum.nav报表)
        {
            InitializeComponent();
        }

        private void frm_picPurchase_Load(object sender, EventArgs e)
        {
            // Rights are applied on Load, after InitializeComponent has created the buttons that
            // SetAuthority enables or disables.
            SetAuthority();
        }

        /// <summary>
        /// 设置权限
        /// </summary>
        public void SetAuthority()
        {
            // The out index is never read here, and the same variable is reused for all four
            // checks; only the bool result decides each button's Enabled state.
            int authorityIndexSJ = 0;
            if (AuthorityManage.GetOPAuthorityIndex("采购报表", out authorityIndexSJ))
            {
                btn_cgbb.Enabled = true;
            }
            else
            {
                btn_cgbb.Enabled = false;
            }

            if (AuthorityManage.GetOPAuthorityIndex("销售报表", out authorityIndexSJ))
            {
                btn_xsbb.Enabled = true;
            }
            else
            {
                btn_xsbb.Enabled = false;
            }

            if (AuthorityManage.GetOPAuthorityIndex("营业员报表", out authorityIndexSJ))
            {
                btn_yyybb.Enabled = true;
            }
            else
            {
                btn_yyybb.Enabled = false;
            }

            if (AuthorityManage.GetOPAuthorityIndex("利润报表", out authorityIndexSJ))
            {
                btn_cxpbb.Enabled = true;
            }
            else
            {
                btn_cxpbb.Enabled = false;
            }
        }

        private void btn_cgbb_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic采购报表))
            {
                frm_采购报表 frm = new frm_采购报表();
                frm.Show();
            }
        }

        private void btn_xsbb_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic销售报表))
            {
                frm_销售报表 frm = new frm_销售报表();
                frm.Show();
            }
        }

        private void btn_yyybb_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic营业员报表))
            {
                frm_营业员报表 frm = new frm_营业员报表();
                frm.Show();
            }
        }

        private void btn_cxpbb_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(FormEnum.pic利润报表))
            {
                frm_利润报表 frm = new frm_利润报表();
                frm.Show();
            }
        }
    }
}
