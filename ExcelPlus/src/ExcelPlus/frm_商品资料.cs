/*
 * Product master grid with a category tree on the left. Selecting a node sets Grid.Where to that
 * category's codes and its descendants' codes, then reloads. The tree buttons add, add a child,
 * rename, delete or show all, and each change is saved by SaveTree. CellText shows the spfl code
 * as the node's name, and CellValue computes pybm. Add lends the tree to frm_添加商品资料 and takes it
 * back afterwards.
 */
using Ins = ExcelPlus.Fun;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ExcelPlus.UserControls;

namespace ExcelPlus
{
    /// <summary>
    /// 商品资料：左侧商品分类树(选中分类只列该类及其子类的商品，可添加、改名、删除分类)，
    /// 右侧spzlb表格；新增在添加商品资料对话框(frm_添加商品资料)中进行
    /// </summary>
    public class frm_商品资料 : MasterForm
    {
        CategoryTreeView tree;
        Panel treePanel;
        FlowLayoutPanel treeButtons;

        public frm_商品资料()
            : base(FormEnum.pic商品资料, "商品资料", new MasterGrid("spzlb", "spfl:商品分类:r", "sptm:商品条码:n", "spmc:商品名称",
                "pybm:拼音编码:a", "ggxh:规格型号", "dw:单位", "pp:品牌", "gysid:供应商:dwhzb.dwmc", "jj:进价:n", "sj:售价:n",
                "kcxx:库存下限:n", "kcsx:库存上限:n", "chid:拆后商品:n", "chsl:包装数量:n", "cydz:参与打折:c", "cyjf:参与积分:c",
                "sxjf:所需积分:n", "tjsp:特价商品:c", "bz:备注") { Picture = "sptp" }, null)
        {
            tree = new CategoryTreeView();
            tree.Dock = DockStyle.Fill;
            tree.LoadTree();
            tree.AfterSelect += (s, e) => Filter();
            tree.AfterLabelEdit += tree_AfterLabelEdit;
            treeButtons = new FlowLayoutPanel();
            treeButtons.Dock = DockStyle.Top;
            treeButtons.Height = 30;
            AddTreeButton("添加", (s, e) => AddCategory(tree.Nodes));
            // Adds under the selected node, or at the top level when nothing is selected.
            AddTreeButton("子类", (s, e) => AddCategory(tree.SelectedNode == null ? tree.Nodes : tree.SelectedNode.Nodes));
            AddTreeButton("改名", (s, e) => Rename(tree.SelectedNode));
            // Removes the whole subtree. Products still holding those codes then show a blank
            // category.
            AddTreeButton("删除", (s, e) => { if (tree.SelectedNode != null) { tree.SelectedNode.Remove(); tree.SaveTree(); } });
            AddTreeButton("全部", (s, e) => { tree.SelectedNode = null; Filter(); });
            treePanel = new Panel();
            treePanel.Dock = DockStyle.Left;
            treePanel.Width = 210;
            treePanel.Controls.Add(tree);
            treePanel.Controls.Add(treeButtons);
            Controls.Add(treePanel);
        }

        void AddTreeButton(string text, System.EventHandler click)
        {
            MyButton b = new MyButton();
            b.Size = new Size(38, 24);
            b.Margin = new Padding(1);
            b.Text = text;
            b.Click += click;
            treeButtons.Controls.Add(b);
        }

        public override void SetAuthority()
        {
            base.SetAuthority();
            foreach (Control c in treeButtons.Controls)
            {
                // The tree buttons follow the add permission, but 全部 always stays enabled.
                c.Enabled = btn_add.Enabled || c.Text == "全部";
            }
        }

        #region 商品分类
        /// <summary>
        /// 新分类的编号为树中记下的最大编号加1
        /// </summary>
        void AddCategory(TreeNodeCollection nodes)
        {
            // tree.Tag holds the highest code handed out. Tag 7 gives the new node code 8.
            tree.Tag = Ins.ToInt32(tree.Tag) + 1;
            CategoryNode node = new CategoryNode("新分类", (int)tree.Tag);
            nodes.Add(node);
            tree.SaveTree();
            // Selects the new node and starts the rename at once.
            tree.SelectedNode = node;
            Rename(node);
        }

        /// <summary>
        /// 只在改名时允许编辑节点文字(否则单击已选中的节点就进入编辑，双击选分类失效)
        /// </summary>
        void Rename(TreeNode node)
        {
            if (node != null)
            {
                tree.LabelEdit = true;
                node.BeginEdit();
            }
        }

        void tree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Edit mode goes off again. e.Label is null when the edit is cancelled, and then
            // nothing is saved.
            tree.LabelEdit = false;
            if (e.Label != null)
            {
                e.Node.Text = e.Label;
                tree.SaveTree();
                // Reloads the grid so the spfl column shows the new name.
                LoadDataTable();
            }
        }

        static IEnumerable<TreeNode> Descendants(TreeNode node)
        {
            // The node itself, then all its descendants, depth-first.
            return new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(Descendants));
        }

        /// <summary>
        /// 只列选中分类及其子类的商品
        /// </summary>
        void Filter()
        {
            // For example, a selected node with code 2 and children 5 and 8 gives "spfl in
            // (2,5,8)".
            Grid.Where = tree.SelectedNode == null ? null : "spfl in (" + string.Join(",", Descendants(tree.SelectedNode).Select(n => Ins.ToInt32(n.Tag))) + ")";
            LoadDataTable();
        }

        internal override string CellText(MasterGrid g, int i, object value)
        {
            if (g.Fields[i] == "spfl")
            {
                // Searches the whole tree for the node whose Tag code equals the cell value.
                TreeNode node = tree.Nodes.Cast<TreeNode>().SelectMany(Descendants).FirstOrDefault(n => Ins.ToInt32(n.Tag) == Ins.ToInt32(value));
                return node == null ? "" : node.Text;
            }
            return base.CellText(g, i, value);
        }
        #endregion

        /// <summary>
        /// 拼音编码 = 品牌+品名+单位+规格型号，同添加商品资料
        /// </summary>
        internal override object CellValue(MasterGrid g, int row, int i)
        {
            if (g.Fields[i] == "pybm")
            {
                // For example, brand, name, unit and spec are joined before the initials are
                // taken.
                return Pinyin.GetInitials(g.Text(row, "pp") + g.Text(row, "spmc") + g.Text(row, "dw") + g.Text(row, "ggxh"));
            }
            return base.CellValue(g, row, i);
        }

        /// <summary>
        /// 对话框借用本窗体的分类树，关闭后放回
        /// </summary>
        protected override void Add()
        {
            frm_添加商品资料 form = new frm_添加商品资料(tree, this);
            form.ShowDialog(this);
            // Returns the tree to treePanel. BringToFront puts it ahead of the button bar again,
            // so it fills the space below the docked buttons.
            tree.Parent = treePanel;
            tree.BringToFront();
            form.Dispose();
        }
    }
}
