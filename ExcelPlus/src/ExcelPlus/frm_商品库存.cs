/*
 * Shows stock rows from spkcb joined with product data from spzlb, either for every warehouse or
 * for the one picked in cmb_ck. It highlights rows whose quantity is below the lower limit, fills
 * each row's sales for the last 30 days, and shows the product picture of the current row. It can
 * also hide rows whose category is not under the selected category-tree node. Load fixes the call
 * order: the warehouse list is filled, the layout produces headArray, SetNewColumn turns it into
 * the c_ column indexes, then permissions are applied, the tree is loaded and the first search
 * runs. Each query reuses the shared command, connection and reader exposed by Statement, and
 * every reader is closed before the command is run again.
 */
using Statement = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using FlexCell;

namespace ExcelPlus
{
    public partial class frm_商品库存 : BaseForm, IRelayoutField, IInputHelper
    {
        /// <summary>
        /// Set by SetAuthority. SetAuditStatus reads it, so that method relies on SetAuthority
        /// having found an entry.
        /// </summary>
        Authority authority;
        /// <summary>
        /// 每次查询改变过颜色的单元格
        /// </summary>
        List<Position> colorCells;

        /// <summary>
        /// Field names in the same order as the columns of the SELECT in btn_search_Click. Both
        /// have 19 entries, so a field's index here is also its reader ordinal.
        /// </summary>
        string[] headNames;
        /// <summary>
        /// Filled by LayoutField. headArray[j] is the field shown in grid column j+1, and
        /// btn_search_Click reads that field's reader ordinal for the column. For example,
        /// {1,0,...} puts spid in column 1 and id in column 2.
        /// </summary>
        int[] headArray;
        object[] headValues;

        //文本框等输入控件组状态
        const int zFieldCount = 10;
        const int zForeignKeys = 3;

        /// <summary>
        /// Each c_ field holds the 1-based grid column of one field, found in SetNewColumn as
        /// Array.IndexOf(headArray, field)+1. A field missing from headArray gives -1+1 = 0, which
        /// matches no data column.
        /// </summary>
        int c_id;
        int c_spid;
        int c_spfl;
        int c_ckid;
        int c_sl;
        int c_je;
        int c_kcxx;
        int c_kcsx;
        int c_dj;
        int c_ysjj;
        int c_yssj;
        int c_kczj;
        int c_zjxl;
        /// <summary>
        /// Picture column. It receives "√" instead of the image bytes, which go into picStreams.
        /// </summary>
        int c_sptp;
        /// <summary>
        /// WHERE text appended after the join in btn_search_Click. It is empty or null for all
        /// warehouses, and appending null to a StringBuilder adds nothing.
        /// </summary>
        string clause;

        /// <summary>
        /// Counts how many of e.Id are already present in the product-id column. The grid grows by
        /// e.Id.Count, then shrinks by that count, and TopRow moves down by the number of new ids.
        /// Example: ids {7, 9} with 9 already on row 4 gives sameItem 1, a net gain of one row, and
        /// row 4 selected.
        /// </summary>
        public void InputHelper(CallBackArgs e)
        {
            grid1.AutoRedraw = false;

            // The lookups below run between a transaction begun and committed on the shared
            // connection.
            Statement.trans = Statement.conn.BeginTransaction( );
            bool flag = false;
            int lastRow = grid1.Rows - 1;
            int sameItem = 0;
            int row = 0;
            if (lastRow == 0) lastRow = 1;
            grid1.Rows += e.Id.Count;
            for (int i = 0; i < e.Id.Count; i++)
            {
                // A result above 0 is taken as the row that already holds this product id.
                row = grid1.Position(c_spid, e.Id[i].ToString());
                if (row > 0)
                {
                    sameItem++;
                    if ((i + 1) == e.Id.Count)
                    {
                        // Set only when the last id matched, so row still points at that match
                        // when it is selected below.
                        flag = true;                        
                        break;
                    }
                }
            }
            Statement.trans.Commit();
            lastRow--;
            // Removes one added row for each duplicate, and scrolls by the number of ids that were
            // new.
            grid1.Rows -= sameItem;
            grid1.TopRow += (e.Id.Count - sameItem);
            if (flag)
            {
                grid1.Range(row, 0, row, 0).SelectCells();
            }

            grid1.AutoRedraw = true;
            grid1.Refresh();
        }

        /// <summary>
        /// Passes FormEnum.pic商品库存 to BaseForm. All data setup waits for the Load event, so the
        /// grid columns are not mapped until then.
        /// </summary>
        public frm_商品库存()
            : base(FormEnum.pic商品库存)
        {
            InitializeComponent( );
            Load += new EventHandler(frm_商品库存_Load);

            // The order matters. Index 13 is je/sl, index 16 is sj*sl, and index 17 is a null SQL
            // column that SearchSales fills with recent sales.
            headNames =
                new string[] { "编号", "商品编号", "仓库编号", "库存量", "库存成本", 
                    "商品分类", "商品名称","拼音编码","商品条码","规格型号",
                    "单位", "库存下限", "库存上限",
                    "单价", "进价", "售价" ,"预售总价" ,"最近30天销量","商品图片"};
            headValues = new object[headNames.Length];
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint , true);
            DoubleBuffered = true;
            colorCells = new List<Position>();
        }

        #region Load and Set

        /// <summary>
        /// Order matters here. LayoutField must give headArray before SetNewColumn maps it, and the
        /// mapping must exist before the first search. AfterSelect is hooked last, so category
        /// filtering only ever runs on a filled grid.
        /// </summary>
        private void frm_商品库存_Load(object sender, EventArgs e)
        {
            #region cmb_ck


            // Item 0 stands for all warehouses. cmb_ck_SelectedIndexChanged treats index 0 as no
            // filter.
            cmb_ck.Items.Add("所有仓库");
            Statement.cmd.CommandText = "select id,ckmc from ckzlb";
            Statement.reader = Statement.cmd.ExecuteReader();
            while (Statement.reader.Read())
            {
                // Items are stored as "id,name", and the id before the first comma is parsed back
                // later. For example, "3,主仓" yields warehouse 3.
                cmb_ck.Items.Add(Convert.ToString (Statement.reader.GetValue(0))  + "," + Convert.ToString(Statement.reader.GetValue(1)));
            }
            Statement.reader.Close();
            #endregion


            frm_fieldLayout.LayoutField("spkcb", grid1, headNames, out headArray);
            SetNewColumn();
            AddControlEvent( );
            SetAuthority( );
            LoadTreeView();
            btn_search_Click(null, null);
            treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
        }
        #endregion


        #region 权限
        /// <summary>
        /// 禁用所有权限
        /// </summary>
        /// <param name="control"></param>
        public void DisableControl(Control control)
        {
            // Walks the control tree depth-first. A control that implements IDisable is disabled
            // and its children are not visited, while any other control with children is searched
            // further.
            foreach (Control cont in control.Controls)
            {
                if (cont is IDisable)
                {
                    cont.Enabled = false;
                }
                else if (cont.Controls.Count > 0)
                {
                    DisableControl(cont);
                }
            }
        }
        /// <summary>
        /// 设置权限
        /// </summary>
        public void SetAuthority( )
        {
            // Everything under the form is disabled first. The permission methods below then
            // re-enable only what the entry allows.
            foreach (Control item in Controls)
            {
                DisableControl(item);
            }
            grid1.CanCopy = false;
            grid1.Locked = true;
            导出EToolStripMenuItem.Enabled = false;
            打印PToolStripMenuItem.Enabled = false;
            btn_close.Enabled = true;
            btn_return.Enabled = true;
            btn_menu1.Enabled = true;
            
            // The permissions come from the 商品库存 entry; with no entry, only the three buttons
            // above stay usable.
            authority = AuthorityManage.GetOPAuthority("商品库存");
            if (authority != null)
            {
                if (authority.CanRead)
                {
                    AuthorityRead( );
                }
                if (authority.CanWrite)
                {
                    AuthorityWrite(true);
                }
                if (authority.CanCopy)
                {
                    AuthorityCopy( );
                }
                if (authority.CanAudit)
                {
                    AuthorityAudit( );
                }
                if (authority.CanReAudit)
                {
                    AuthorityReAudit( );
                }
                if (authority.CanLayout)
                {
                    AuthorityLayout( );
                }
                
            }
        }
        /// <summary>
        /// 阅读权
        /// </summary>
        private void AuthorityRead( )
        {
            // Read permission enables the button that opens the smart-purchase form.
            btn_zncg.Enabled = true;
        }
        /// <summary>
        /// 写权限
        /// </summary>
        private void AuthorityWrite(bool flag)
        {
        }
        /// <summary>
        /// 复制权
        /// </summary>
        private void AuthorityCopy( )
        {
            // Copy permission also unlocks export and print, which the baseline above turned off.
            grid1.CanCopy = true;
            导出EToolStripMenuItem.Enabled = true;
            打印PToolStripMenuItem.Enabled = true;
        }
        /// <summary>
        /// 审核权
        /// </summary>
        private void AuthorityAudit( )
        {
            
        }
        /// <summary>
        /// 反审核权限
        /// </summary>
        private void AuthorityReAudit( )
        {
           
        }
        /// <summary>
        /// 布局权
        /// </summary>
        private void AuthorityLayout( )
        {
            // Layout permission enables the menu item that opens the field-layout dialog.
            布局LToolStripMenuItem.Enabled = true;
        }
        /// <summary>
        /// 修改权限状态
        /// </summary>
        /// <param name="flag">打开或关闭</param>
        public void SetAuditStatus(bool flag)  //true:可以写   false 只可以读
        {
            // CanWrite & (CanWrite ^ flag) is true only when CanWrite is true and flag is false.
            // With CanWrite true, flag true passes false and flag false passes true. With CanWrite
            // false, it always passes false.
            AuthorityWrite(authority.CanWrite & (authority.CanWrite ^ flag));
        }

        /// <summary>
        /// 获取单据编号
        /// </summary>
        /// <returns></returns>
        public string GetDjNum(string n)
        {
            // Pads n with leading zeros to Const.djNumLenght and prefixes "CR-". With a length of
            // 6, "12" becomes "CR-000012". PadLeft does not cut a longer string.
            n = n.PadLeft(Const.djNumLenght, '0');
            return stringDjNum + n;
        }
        #endregion

        #region 设置列属性
        /// <summary>
        /// 设置列属性
        /// </summary>
        public void SetNewColumn()
        {
            // This pass runs with the column indexes from before this call. On the first call they
            // are all 0, so it matches nothing. On a relayout it touches the columns those fields
            // held before.
            for (int i = 1; i < grid1.Cols; i++)
            {
                if (i == c_sl || i == c_je||i==c_kcxx||i==c_kcsx||i==c_dj||i==c_kcsx||i==c_ysjj || i == c_yssj || i == c_kczj)
                {
                    grid1.Column(i).Alignment = AlignmentEnum.CenterCenter;
                    grid1.Column(i).Mask = MaskEnum.Numeric;
                }
            }

            

            // Converts each field index into its current grid column. Fields 6 to 10 (name,
            // pinyin, barcode, spec, unit) get no index.
            c_id = Array.IndexOf <int>(headArray, 0) + 1;
            c_spid = Array.IndexOf<int>(headArray, 1) + 1;
            c_ckid = Array.IndexOf<int>(headArray, 2) + 1;
            c_sl = Array.IndexOf<int>(headArray, 3) + 1;
            c_je = Array.IndexOf<int>(headArray, 4) + 1;
            c_spfl = Array.IndexOf<int>(headArray, 5) + 1;
            c_kcxx = Array.IndexOf<int>(headArray, 11) + 1;
            c_kcsx = Array.IndexOf<int>(headArray, 12) + 1;
            c_dj = Array.IndexOf<int>(headArray, 13) + 1;
            c_ysjj = Array.IndexOf<int>(headArray, 14) + 1;
            c_yssj = Array.IndexOf<int>(headArray, 15) + 1;
            c_kczj = Array.IndexOf<int>(headArray, 16) + 1;
            c_zjxl = Array.IndexOf<int>(headArray, 17) + 1;
            c_sptp = Array.IndexOf<int>(headArray, 18) + 1;

            //不得不重复存储控件的属性，Runtime下的布局可能带来列顺寻的改变
            for (int i = 1; i < grid1.Cols; i++)
            {
                // With the indexes recomputed, the numeric columns get right alignment, mask 6 and
                // two decimals.
                if (i == c_sl || i == c_je || i == c_kcxx || i == c_kcsx || i == c_dj || i == c_kcsx || i == c_ysjj || i == c_yssj || i == c_kczj)
                {
                    grid1.Column(i).Alignment = AlignmentEnum.RightCenter;
                    grid1.Column(i).Mask = (MaskEnum)6;
                    grid1.Column(i).DecimalLength = 2;
                }
            }


        }
        #endregion

        #region 布局
        /// <summary>
        /// 计算合计金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_yhje_TextChangedEvent(object sender, EventArgs e)
        {
            ReSum();
        }
        /// <summary>
        /// 计算总金额数量
        /// </summary>
        public void ReSum()
        {
        }

        /// <summary>
        /// Re-reads the saved layout, remaps the column indexes and reloads the data. AutoRedraw is
        /// switched off here and switched back on at the end of btn_search_Click.
        /// </summary>
        public void RelayoutField()
        {
            grid1.AutoRedraw = false;
            frm_fieldLayout.LayoutField("spkcb", grid1, headNames, out headArray);
            SetNewColumn();
            btn_search_Click(null, null);
        }

        #endregion

        #region 事件处理
        public void AddControlEvent( )
        {

            FormClosing += new FormClosingEventHandler(frm_采购入库单_FormClosing);
            btn_close.Click += new EventHandler(btn_close_Click);
            btn_return.Click += new EventHandler(btn_return_Click);
            btn_menu1.MouseDown += new MouseEventHandler(btn_menu1_MouseDown);
            导出EToolStripMenuItem.Click += new EventHandler(导出EToolStripMenuItem_Click);
            布局LToolStripMenuItem.Click += new EventHandler(布局LToolStripMenuItem_Click);
            打印预览VToolStripMenuItem.Click += new EventHandler(打印预览VToolStripMenuItem_Click);
            输出图片OToolStripMenuItem.Click += new EventHandler(输出图片OToolStripMenuItem_Click);
            计算CToolStripMenuItem.Click += new EventHandler(计算CToolStripMenuItem_Click);
            帮助HToolStripMenuItem.Click += new EventHandler(帮助HToolStripMenuItem_Click);

            cmb_ck.SelectedIndexChanged += new EventHandler(cmb_ck_SelectedIndexChanged);
            // Row changes in the grid drive the picture box via ShowPicture.
            grid1.LeaveCell += new Grid.LeaveCellEventHandler(grid1_LeaveCell);

            // 鼠标双击
            splitContainer1.MouseDoubleClick += new MouseEventHandler(splitContainer1_MouseDoubleClick);
            splitContainer2.MouseDoubleClick += new MouseEventHandler(splitContainer2_MouseDoubleClick);
            splitContainer3.MouseDoubleClick += new MouseEventHandler(splitContainer3_MouseDoubleClick);
        }

        /// <summary>
        /// Prefix used by GetDjNum.
        /// </summary>
        private readonly string stringDjNum = "CR-";


        #region 查看图片
        /// <summary>
        /// 保留每行加载的图片
        /// </summary>
        Dictionary<int, byte[]> picStreams = new Dictionary<int, byte[ ]>();
        /// <summary>
        /// Reacts only when the focus moves to a different data row. Row 0 is the header row.
        /// </summary>
        private void grid1_LeaveCell(object Sender, Grid.LeaveCellEventArgs e)
        {
            if (e.NewRow != e.Row && e.NewRow > 0)
            {
                ShowPicture(e.NewRow);
            }
        }
        /// <summary>
        /// 显示商品图片
        /// </summary>
        /// <param name="row"></param>
        private void ShowPicture(int row)
        {
            // Pictures are keyed by the grid row number assigned in btn_search_Click. Rows hidden
            // by the category filter keep their numbers, so the keys stay valid.
            if (picStreams.ContainsKey(row))
            {
                MemoryStream stream = new MemoryStream(picStreams[row]);
                try
                {
                    // The stream is left open because an image loaded with Image.FromStream needs
                    // its stream for as long as it is used. Bytes that fail to decode are ignored,
                    // and the previous image stays shown.
                    pictureBox1.Image = Image.FromStream(stream);
                }
                catch
                {
                }
            }
            else
            {
                pictureBox1.Image = null;
            }


        }
        #endregion

        

        #region 界面关闭
        private void frm_采购入库单_FormClosing(object sender, FormClosingEventArgs e)
        {
           
        }

        #endregion

        #region 排序组
        /// <summary>
        /// 递归获取排序组对应的节点
        /// </summary>
        /// <param name="node"></param>
        private void FetchNode(TreeNode node)
        {
            // Adds the node before its children, so nodeList ends up in depth-first pre-order.
            nodeList.Add(node);
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                FetchNode(node.Nodes[i]);
            }
        }
        /// <summary>
        /// 用于查找符合条件的节点
        /// </summary>
        List<TreeNode> nodeList = new List<TreeNode>();
        /// <summary>
        /// Categories, taken from node Tags, that have at least one product in spzlb.
        /// </summary>
        List<int> resultList = new List<int>();
        /// <summary>
        /// 选中排序组要执行的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Both lists are rebuilt on every selection. nodeList gets all descendants plus the
            // selected node itself.
            nodeList.Clear();
            resultList.Clear();

            foreach (TreeNode node in treeView1.SelectedNode.Nodes)
            {
                // 将当前节点下的子节点放到节点集合里
                FetchNode(node);
            }
            // 将当前节点加入到节点列表
            nodeList.Add(treeView1.SelectedNode);

            // 当前节点下所有子节点对应的商品分类
            int sort;
            // 数据总记录
            int countSort;
            // 查询排序组下的商品个数 保证选到的排序组有商品
            int c_count = 0;

            // 找到对应的排序组下的商品
            foreach (TreeNode node in nodeList)
            {
                // 当前节点下的商品分类
                sort = Convert.ToInt32(node.Tag);

                // A node's Tag is its category id. A null Tag converts to 0.
                Statement.cmd.CommandText = "select count(*) from spzlb where spfl = @sort";
                Statement.cmd.Parameters.AddWithValue("@sort", sort);
                countSort = Convert.ToInt32(Statement.cmd.ExecuteScalar());
                Statement.reader.Close();
                // 能查到结果
                if (countSort > 0)
                {
                    resultList.Add(sort);
                    c_count += countSort;
                }
            }

            grid1.AutoRedraw = false;
            int cellSort = 0;

            // Shows only rows whose category is in resultList. Example: a node tagged 5 with a
            // child tagged 8, where only 8 has products, gives resultList {8}, so rows of category
            // 5 are hidden too. A category cell that does not parse counts as 0. If c_spfl is 0,
            // no row's visibility changes.
            for (int i = 1; i < grid1.Rows; i++)
            {
                Int32.TryParse(grid1.Cell(i, c_spfl).Text , out cellSort);
                if (c_spfl > 0)
                {
                    if (resultList.Contains(cellSort))
                    {
                        grid1.Row(i).Visible = true;
                    }
                    else
                    {
                        grid1.Row(i).Visible = false;
                    }
                }
            }
            
            grid1.AutoRedraw = true;
            grid1.Refresh();
        }
        #endregion

        #region 所有双击事件
        private void splitContainer1_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }
        /// <summary>
        /// Acts only when the double-click lands on the splitter bar. Setting the distance to
        /// Width-162 leaves the button panel 162 wide, enough for the 156-wide buttons. At the
        /// designer width of 1155 this gives 993.
        /// </summary>
        private void splitContainer2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (splitContainer2.SplitterDistance <= e.X && e.X <= splitContainer2.SplitterDistance + splitContainer2.SplitterWidth)
            {
                // 因为在它的右边，只可能变大。

                splitContainer2.SplitterDistance = splitContainer2.Width - 162;
            }
        }

        private void splitContainer3_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        #endregion

        #region 文本框事件
        private void AddTxtEvent()
        {
            

        }

        private void RemoveTxtEvent()
        {
           
        }
        #endregion

        #region 工具栏1和工具条2事件
        private void btn_menu1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Opens the menu just under the button, overlapping its bottom pixel row.
                menu1.Show(btn_menu1, new Point(0, btn_menu1.Height - 1));
            }
        }

        private void btn_menu2_MouseDown(object sender, MouseEventArgs e)
        {
        }
        private void btn_return_Click(object sender, EventArgs e)
        {
            // The form stays open. It is only sent behind the others, and Ins.TopForm is cleared.
            SendToBack();
            Ins.TopForm = null;
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();

        }
        #endregion

        #region 查询相关

        private void cmb_ck_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any other index parses the warehouse id in front of the comma. Item "3,主仓" gives
            // clause " where spkcb.ckid = 3".
            if (cmb_ck.SelectedIndex == 0)   //因为此cmb   第一个值 为 所有仓库
            {
                clause = "";
            }
            else
            {
                char [ ] aa =new char [] { ',' } ;
                int ckid = Ins.ToInt32((cmb_ck.SelectedItem as string).Split(aa)[0]);                
                clause = " where spkcb.ckid = " + ckid ;
            }
            // Every change of warehouse reloads the whole grid.
            btn_search_Click(null, null);
        }

        /// <summary>
        /// Rebuilds the grid from scratch. Pictures and highlights from the previous query are
        /// dropped, and the grid is cut back to its header row. Each reader row becomes grid row
        /// reCount, and its cells come from the ordinals in headArray.
        /// </summary>
        private void btn_search_Click(object sender, EventArgs e)
        {
            picStreams.Clear();
            pictureBox1.Image = null;

            #region Select

            Statement.ClearStringBuider( );
            Statement.StringBuilder.Append("Select spkcb.id,spkcb.spid,spkcb.ckid,spkcb.sl,spkcb.je, spzlb.spfl, spzlb.spmc,spzlb.pybm,spzlb.sptm,spzlb.ggxh,spzlb.dw,spzlb.kcxx,spzlb.kcsx,  spkcb.je/spkcb.sl,   spzlb.jj,spzlb.sj, spzlb.sj*spkcb.sl ,null,spzlb.sptp");
            Statement.StringBuilder.Append(" from spkcb left join spzlb on spzlb.id = spkcb.spid");
            Statement.StringBuilder.Append(clause);
            Statement.cmd.CommandText = Statement.StringBuilder.ToString( );
            Statement.reader = Statement.cmd.ExecuteReader();

            int reCount = 1;
            grid1.AutoRedraw = false;
            // The old highlighted positions are reset while the old rows still exist, before the
            // grid shrinks.
            if (colorCells.Count > 0)
            {
                ClearColorCell();
            }

            grid1.Rows = 1;
            while (Statement.reader.Read())
            {
                // reCount is the grid row being filled. It starts at 1, just below the header row.
                grid1.Rows++;
                for (int j = 0; j < headNames.Length; j++)
                {
                    if ((j + 1) == c_sptp)
                    {
                        // Only non-empty image bytes are kept, and only those rows get a "√". A
                        // row without a picture leaves the cell blank.
                        byte[] Pic = Statement.reader.GetValue(headArray[j]) as byte[];
                        if (Pic != null && Pic.Length > 0 && !picStreams.ContainsKey(reCount))
                        {
                            picStreams.Add(reCount, Pic);
                            grid1.Cell(reCount, j + 1).Text = "√";
                        }
                        
                    }
                    else
                    {
                        grid1.Cell(reCount, j + 1).Text =
                            Convert.ToString(Statement.reader.GetValue(headArray[j]));

                    }
                }

                // The limits are read back from the cell text as integers. Text with a decimal
                // point does not parse and counts as 0.
                int sl = 0, kcxx = 0, kcsx = 0;
                Int32.TryParse(grid1.Cell(reCount , c_sl).Text , out sl);
                Int32.TryParse(grid1.Cell(reCount, c_kcxx).Text, out kcxx);
                Int32.TryParse(grid1.Cell(reCount, c_kcsx).Text, out kcsx);

                // Only a quantity strictly below the lower limit is highlighted. With quantity 3
                // and limit 5 both cells turn red, while 5 and 5 does not. The positions are kept
                // for ClearColorCell.
                if (sl < kcxx)
                {
                    grid1.Cell(reCount, c_sl).BackColor = Color.Red;
                    grid1.Cell(reCount, c_sl).ForeColor = Color.Yellow;
                    grid1.Cell(reCount, c_kcxx).BackColor = Color.Red;
                    grid1.Cell(reCount, c_kcxx).ForeColor = Color.Yellow;
                    colorCells.Add(new Position(reCount, c_sl));
                    colorCells.Add(new Position(reCount, c_kcxx));
                }
                reCount++;
                
            }
            // The reader must be closed here, because SearchSales reuses the same command next.
            Statement.reader.Close( );

            #endregion


            // Runs after the grid is filled, since it reads each row's product id from the grid.
            SearchSales( );


            grid1.AutoRedraw = true;
            grid1.Refresh();
        }

        /// <summary>
        /// 清空Grid已经改变颜色的单元格
        /// </summary>
        private void ClearColorCell()
        {
            // Restores white and black on every recorded cell, then empties the list so the next
            // search starts fresh.
            foreach (Position item in colorCells)
            {
                grid1.Cell(item.Row, item.Col).BackColor = Color.White;
                grid1.Cell(item.Row, item.Col).ForeColor = Color.Black;
            }
            colorCells.Clear();
        }

        /// <summary>
        /// 查询销量
        /// </summary>
        public void SearchSales( )
        {
            // The cutoff is computed once, so every row uses the same 30-day window.
            int zjid;
            // fsrq holds DateTime ticks.
            long zh = DateTime.Now.AddDays(-30).Ticks;
            Statement.trans = Statement.conn.BeginTransaction();
            for (int i = 1; i < grid1.Rows ;i++ )
            {
                // Convert.ToInt32 throws on an empty product-id cell.
                zjid = Convert.ToInt32 (grid1.Cell(i, c_spid).Text);

                // A detail line counts as recent when its header is dated after zh.
                Statement.cmd.CommandText = "select sum(sl) from xsckdmxb where spid = @spid and hid in (select id from xsckdhzb where fsrq > @hzbid)";
                Statement.cmd.Parameters.AddWithValue("@spid", zjid);
                Statement.cmd.Parameters.AddWithValue("@hzbid", zh);
                // A product with no recent sales makes SUM return NULL, which Convert.ToString
                // turns into an empty cell rather than 0.
                grid1.Cell(i, c_zjxl).Text = Convert.ToString(Statement.cmd.ExecuteScalar());
            }
            Statement.trans.Commit( );
        }


        #endregion

        #region 工具菜单事件
        private void 导入IToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void 导出EToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The save dialog suggests a file named after the sheet and allows only .xls.
            string sheetName = "商品库存";
            string fileName = sheetName + "(商品库存) ";
            SaveFileDialog sf = new SaveFileDialog();
            sf.FileName = fileName;
            sf.Filter = "XLS(*.xls)|*.xls";
            if (sf.ShowDialog() == DialogResult.OK)
            {
                grid1.ExportToExcel(sf.FileName, sheetName, true, true);
            }
        }

        /// <summary>
        /// 布局
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 布局LToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog gets the current field order and the form itself, which implements
            // IRelayoutField.
            frm_fieldLayout frm = new frm_fieldLayout("spkcb", headNames, grid1, headArray, this);
            frm.ShowDialog(this);
        }

        

        #endregion

        #region 打印事件
        private void 打印预览VToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 输出图片OToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {

        }
        #endregion

        private void 计算CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // If the calculator cannot be started, the error is ignored.
                System.Diagnostics.Process.Start( @"C://Windows//System32//calc.exe" );
            }
            catch
            {
            }
        }

        #endregion




        private void 帮助HToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The help file name is relative. If it cannot be opened, the error is ignored.
                System.Diagnostics.Process.Start("help.chm");
            }
            catch
            {
            }
        }


        private void btn_zncg_Click(object sender, EventArgs e)
        {
            // A new 智能采购 form is created only when BringMdiFormToFront returns false.
            if (!Ins.BringMdiFormToFront(FormEnum.pic智能采购))
            {
                frm_智能采购 frm = new frm_智能采购( );
                frm.Show( );
            }
        }

        #region 加载排序组数据
        /// <summary>
        /// 排序组数据中允许出现的类型
        /// </summary>
        internal sealed class TreeNodeBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the type name together with its assembly. Only primitives, enums, string,
            /// decimal, object[], ArrayList, TreeNode and its subclasses, Font, Color and
            /// OwnerDrawPropertyBag are accepted. Any other name, or one that does not resolve,
            /// throws a SerializationException, which LoadTreeView catches.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type != null && (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                    || type == typeof(object[]) || type == typeof(ArrayList) || typeof(TreeNode).IsAssignableFrom(type)
                    || type == typeof(Font) || type == typeof(Color) || type == typeof(OwnerDrawPropertyBag)))
                {
                    return type;
                }
                throw new SerializationException("Unexpected type: " + typeName);
            }
        }

        /// <summary>
        /// 加载排序组数据
        /// </summary>
        public void LoadTreeView()
        {
            // 程序已经加载过或者首次加载
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder limits which types the formatter may create while reading the stored
            // tree.
            formatter.Binder = new TreeNodeBinder();
            ArrayList objList;
            Object obj = null;

            // Without an 'spfls' row the tree is left as it is and nothing is read.
            Statement.cmd.CommandText = "select count(*) from nv where name = 'spfls'";
            if (Convert.ToInt32(Statement.cmd.ExecuteScalar()) > 0)
            {
                Statement.cmd.CommandText = "select value from nv where name = 'spfls'";
                Statement.reader = Statement.cmd.ExecuteReader();
                Statement.reader.Read();
                // The blob starts with an Int32, which goes into treeView1.Tag, followed by a
                // serialized ArrayList of root nodes.
                byte[] stream = Statement.reader.GetValue(0) as byte[];
                Statement.reader.Close();

                MemoryStream ms = new MemoryStream(stream);
                BinaryReader myReader = new BinaryReader(ms);
                // Reading the Int32 moves the stream past it, so Deserialize starts at the node
                // data.
                treeView1.Tag = myReader.ReadInt32();
                treeView1.BeginUpdate();
                treeView1.Nodes.Clear();
                try
                {
                    obj = formatter.Deserialize(ms);
                }
                catch (SerializationException er)
                {
                    // A rejected or damaged blob is only reported in a message box, and the tree stays empty.
                    MessageBox.Show(er.ToString(), "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Question );
                }
                // A result that is missing or not an ArrayList is replaced by an empty list,
                // leaving the cleared tree empty.
                objList = obj as ArrayList ?? new ArrayList();

                // The foreach casts every item to TreeNode, so an item of another allowed type
                // throws InvalidCastException here.
                foreach (TreeNode node in objList)
                {
                    treeView1.Nodes.Add(node);
                }

                treeView1.ExpandTree();
                treeView1.EndUpdate();
            }
        }
        #endregion
    }
}
