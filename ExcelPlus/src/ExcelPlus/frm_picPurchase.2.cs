/*
 * Controls access to, and navigation from, a purchasing panel with five buttons. When the form
 * loads, each button is enabled or disabled by asking qwern.GetOPAuthorityIndex about one
 * operation name that matches that button's caption. Each click first asks Ins.BringMdiFormToFront
 * with a qwerqi key, and only when that returns false does it create and show a new window of the
 * matching form type.
 */
using Ins = ExcelPlus.Fun;
using System;
using System.Windows.Forms;

namespace ExcelPlus
{
    public partial class frm_picPurchase : qweaar, qwetagx
    {
        public frm_picPurchase()
            : base(qwerqi.nav采购)
        {
            InitializeComponent();
        }
        private void frm_picPurchase_Load(object sender, EventArgs e)
        {
            // Runs on Load, when the buttons created by InitializeComponent already exist.
            this.SetAuthority();
        }
        
        #region 权限相关
        /// <summary>
        /// Each check sets Enabled both ways, so calling this again can also turn a button off; the
        /// out index i is written but never read.
        /// </summary>
        public void SetAuthority()
        {
            int i;

            if (qwern.GetOPAuthorityIndex("采购订货单", out i))
                this.btn_cgdhd.Enabled = true;
            else
                this.btn_cgdhd.Enabled = false;
            
            if (qwern.GetOPAuthorityIndex("采购入库单", out i))
                this.btn_cgrkd.Enabled = true;
            else
                this.btn_cgrkd.Enabled = false;
            
            if (qwern.GetOPAuthorityIndex("商品库存", out i))
                this.btn_spkc.Enabled = true;
            else
                this.btn_spkc.Enabled = false;

            if (qwern.GetOPAuthorityIndex("采购退货单", out i))
                this.btn_cgthd.Enabled = true;
            else
                this.btn_cgthd.Enabled = false;
            
            if (qwern.GetOPAuthorityIndex("采购付款单", out i))
                this.btn_cgfkd.Enabled = true;
            else
                this.btn_cgfkd.Enabled = false;
        }
        #endregion
        
        private void btn_cgdhd_Click(object sender, EventArgs e)
        {
            // A false result means no matching window was brought to the front, so a new one is
            // opened; the other handlers follow the same pattern with their own keys and forms.
            if (!Ins.BringMdiFormToFront(qwerqi.pic采购订货单))
            {
                qwerql frm = new qwerql();
                frm.Show();
            }
        }

        private void btn_cgrkd_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(qwerqi.pic采购入库单))
            {
                qwerqx frm = new qwerqx();
                frm.Show();
            }
        }

        private void btn_cgthd_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(qwerqi.pic采购退货单))
            {
                qwerqc frm = new qwerqc();
                frm.Show();
            }
        }

        private void btn_cgfkd_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(qwerqi.pic采购付款单))
            {
                qwerqz frm = new qwerqz();
                frm.Show();
            }
        }

        private void btn_spkc_Click(object sender, EventArgs e)
        {
            if (!Ins.BringMdiFormToFront(qwerqi.pic商品库存))
            {
                qwetf frm = new qwetf();
                frm.Show();
            }
        }
    }
}
