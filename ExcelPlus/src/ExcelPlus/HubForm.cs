/*
 * A navigation page whose icon buttons are added by subclasses through AddButton. Each button
 * keeps its permission name in Tag, and SetAuthority, run on Load, enables it according to
 * AuthorityManage. A click brings an open form of the target kind to front, or else shows a new
 * one from the given factory.
 */
using Ins = ExcelPlus.Fun;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ExcelPlus.UserControls;

namespace ExcelPlus
{
    /// <summary>
    /// 导航页：居中的一排图标按钮，各按其权限名称启用；点击时激活已打开的目标窗体，没有时新建一个
    /// </summary>
    public class HubForm : BaseForm, IAuthority
    {
        List<ImageButton> buttons = new List<ImageButton>();

        public HubForm(FormEnum formEnum)
            : base(formEnum)
        {
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            ClientSize = new Size(778, 393);
            Load += delegate { SetAuthority(); };
        }

        protected void AddButton(string text, string permission, Image img, FormEnum target, Func<Form> create)
        {
            ImageButton b = new ImageButton();
            b.Anchor = AnchorStyles.None;
            b.BackColor = Color.Transparent;
            b.Font = new Font("新宋体", 11F);
            b.Img = img;
            b.ImgMargin = 3;
            b.Size = new Size(134, 150);
            b.Text = text;
            b.Tag = permission;
            b.Click += delegate { if (!Ins.BringMdiFormToFront(target)) create().Show(); };
            buttons.Add(b);
            Controls.Add(b);
            for (int i = 0; i < buttons.Count; i++)
            {
                // Every addition repositions all buttons on a 140-pixel step centred on x = 322.
                // With three buttons, i = 0, 1 and 2 give x = 42, 322 and 602.
                buttons[i].Location = new Point(322 + (2 * i + 1 - buttons.Count) * 140, 106);
            }
        }

        public void SetAuthority()
        {
            int q;
            foreach (ImageButton b in buttons)
            {
                b.Enabled = AuthorityManage.GetOPAuthorityIndex((string)b.Tag, out q);
            }
        }
    }
}
