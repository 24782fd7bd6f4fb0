using Ins = ExcelPlus.Fun;
using System;
using System.Drawing;
using System.Windows.Forms;
using ExcelPlus.Properties;
using ExcelPlus.UserControls;

namespace ExcelPlus
{
    /// <summary>
    /// 库存页(FormEnum.nav库存)：每个按钮打开一个库存窗体，按钮文字即其权限名
    /// </summary>
    public class frm_picGoods : BaseForm, IAuthority
    {
        public frm_picGoods()
            : base(FormEnum.nav库存)
        {
            ClientSize = new Size(778, 393);
            Text = "frm_picGoods";
            AddButton("商品库存", Resources.price1, 80, delegate
            {
                if (!Ins.BringMdiFormToFront(FormEnum.pic商品库存)) new frm_商品库存().Show();
            });
            AddButton("库存盘点单", Resources.visa2, 322, delegate
            {
                if (!Ins.BringMdiFormToFront(FormEnum.pic库存盘点单)) new frm_库存盘点单().Show();
            });
            AddButton("智能采购", Resources.cal128_采购, 564, delegate
            {
                if (!Ins.BringMdiFormToFront(FormEnum.pic智能采购)) new frm_智能采购().Show();
            });
            Load += delegate { SetAuthority(); };
        }

        void AddButton(string text, Image img, int x, EventHandler click)
        {
            ImageButton b = new ImageButton();
            b.Anchor = AnchorStyles.None;
            b.BackColor = Color.Transparent;
            b.Font = new Font("新宋体", 11F);
            b.Img = img;
            b.ImgMargin = 3;
            b.Location = new Point(x, 106);
            b.Size = new Size(134, 150);
            b.Text = text;
            b.Click += click;
            Controls.Add(b);
        }

        public void SetAuthority()
        {
            int q;
            foreach (Control b in Controls)
            {
                b.Enabled = AuthorityManage.GetOPAuthorityIndex(b.Text, out q);
            }
        }
    }
}
