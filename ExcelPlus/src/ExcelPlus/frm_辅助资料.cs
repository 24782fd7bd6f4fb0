/*
 * Maintains three lookup tables on one MasterForm, one grid per tab page. Grid returns the
 * selected page's grid on every read, so shared buttons act on that page. OnLoad loads every page
 * before the base load runs. Switching tabs reruns SetAuthority.
 */
using System;
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// 辅助资料：每页一张表，0 品牌 ppzlb，1 计量单位 jldwzlb，2 会员类型 hylxb；按钮作用于当前页
    /// </summary>
    public class frm_辅助资料 : MasterForm
    {
        public TabStrip TabControl;

        public frm_辅助资料()
            : this(new TabStrip(), false)
        {
        }

        /// <summary>
        /// 新增从模式：调用者先选好页
        /// </summary>
        public frm_辅助资料(int mode)
            : this(new TabStrip(), true)
        {
        }

        frm_辅助资料(TabStrip tabs, bool dialog)
            : base(FormEnum.pic辅助资料, "辅助资料", AddPage(tabs, "品牌", new MasterGrid("ppzlb", "mc:品牌")), tabs, dialog)
        {
            TabControl = tabs;
            AddPage(tabs, "计量单位", new MasterGrid("jldwzlb", "mc:计量单位"));
            AddPage(tabs, "会员类型", new MasterGrid("hylxb", "mc:会员类型", "jfbl:每积1分金额:n", "zk:折扣:n"));
            tabs.Dock = DockStyle.Fill;
            tabs.SelectedIndexChanged += (s, e) => SetAuthority();
        }

        static MasterGrid AddPage(TabStrip tabs, string text, MasterGrid sheet)
        {
            TabPage page = new TabPage(text);
            page.Controls.Add(sheet);
            tabs.TabPages.Add(page);
            return sheet;
        }

        internal override MasterGrid Grid
        {
            get { return (MasterGrid)TabControl.SelectedTab.Controls[0]; }
        }

        protected override void OnLoad(EventArgs e)
        {
            foreach (TabPage page in TabControl.TabPages)
            {
                LoadDataTable((MasterGrid)page.Controls[0]);
            }
            base.OnLoad(e);
        }
    }

    /// <summary>
    /// 页签：Items为各页，SelectedItem为当前页
    /// </summary>
    public class TabStrip : TabControl
    {
        public TabPageCollection Items { get { return TabPages; } }
        public TabPage SelectedItem { get { return SelectedTab; } set { SelectedTab = value; } }
    }
}
