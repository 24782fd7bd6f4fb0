/*
 * A generic data-maintenance form. MasterGrid turns "field:title:kind" column specs into grid
 * columns, and MasterForm builds its SELECT, UPDATE and INSERT text from the same specs, so one
 * form can serve any table. Loading refills and locks the grid and clears the Changed set.
 * CellChange records edited rows, and Save validates dates in all changed rows before writing any,
 * then reloads. Lookup kinds "table.column" are read as names through a subquery and written back
 * as the matching id. Delete acts on the database at once and renumbers Changed to follow the
 * shifted rows; pictures are also stored immediately.
 */
using Stt = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ExcelPlus.UserControls;
using FlexCell;

namespace ExcelPlus
{
    /// <summary>
    /// 资料表格：第1列为编号，其后每列一个字段，说明为 "字段:标题:类型"。
    /// 类型：空 文字；n 数字；c 复选(1/0)；d 日期(存OLE日期整数)；r 只显示不保存；a 只显示，由窗体算出后保存；
    /// "表.列" 显示该表的名称，按名称存回其编号。标题为空的列隐藏。
    /// </summary>
    class MasterGrid : MyGrid
    {
        /// <summary>
        /// Fields and Kinds run parallel to the specs: entry i belongs to grid column i + 2.
        /// </summary>
        public readonly string Table;
        public readonly string[] Fields, Kinds;
        /// <summary>列表条件，如 "id > 1"</summary>
        public string Where;
        /// <summary>图片字段(二进制)，有则窗体显示当前行的图片</summary>
        public string Picture;
        /// <summary>改动过的行，保存时逐行写入</summary>
        public SortedSet<int> Changed = new SortedSet<int>();

        public MasterGrid(string table, params string[] columns)
        {
            Table = table;
            Fields = new string[columns.Length];
            Kinds = new string[columns.Length];
            Dock = DockStyle.Fill;
            DefaultFont = new Font("宋体", 9F);
            SelectionMode = SelectionModeEnum.ByRow;
            // Column 0 is the header, column 1 the id, then one column per spec, so n specs give n
            // + 2 columns.
            Cols = columns.Length + 2;
            Cell(0, 1).Text = "编号";
            Column(1).Locked = true;
            for (int i = 0; i < columns.Length; i++)
            {
                // "field:Title" gets kind "" and "field:Title:n" gets "n". A spec without any
                // colon has no s[1] and throws.
                string[] s = columns[i].Split(':');
                Fields[i] = s[0];
                Kinds[i] = s.Length > 2 ? s[2] : "";
                Column c = Column(i + 2);
                Cell(0, i + 2).Text = s[1];
                c.Width = 100;
                // A hidden column is still read and still saved like any other.
                c.Visible = s[1] != "";
                // "r" and "a" columns can't be edited in the grid.
                c.Locked = Kinds[i] == "r" || Kinds[i] == "a";
                if (Kinds[i] == "n")
                {
                    c.Alignment = AlignmentEnum.RightCenter;
                    c.Mask = MaskEnum.Numeric;
                }
                else if (Kinds[i] == "c")
                {
                    c.CellType = CellTypeEnum.CheckBox;
                }
                else if (Kinds[i].Contains("."))
                {
                    c.CellType = CellTypeEnum.ComboBox;
                }
            }
            // Every edited row, including newly added ones, enters Changed; Save writes only these
            // rows.
            CellChange += (sender, e) => Changed.Add(e.Row);
            // 名称列的下拉列出所指表的全部名称
            ComboDropDown += (sender, e) =>
            {
                // Splitting the kind "table.column" puts the table in s[0] and the name column in
                // s[1]; names are listed in id order.
                string[] s = Kinds[e.Col - 2].Split('.');
                Stt.cmd.CommandText = "select " + s[1] + " from " + s[0] + " order by id";
                Stt.reader = Stt.cmd.ExecuteReader();
                while (Stt.reader.Read())
                {
                    e.Items.Add(Convert.ToString(Stt.reader.GetValue(0)));
                }
                Stt.reader.Close();
            };
        }

        public string Text(int row, string field)
        {
            // A field not in Fields gives IndexOf -1, which lands on column 1, the id column.
            return Cell(row, Array.IndexOf(Fields, field) + 2).Text;
        }

        public int Id(int row)
        {
            // Save, Delete and the picture code treat 0 as a row not yet in the table.
            return Ins.ToInt32(Cell(row, 1).Text);
        }
    }

    /// <summary>
    /// 资料窗体：表格列出一张表的行，右侧 新增/修改/删除/保存/关闭，写权限由权限名决定。
    /// 新增、修改先在表格中编辑，保存时写入改动过的行；删除立即生效。
    /// </summary>
    public class MasterForm : BaseForm, IAuthority
    {
        /// <summary>
        /// Buttons act on Grid, which subclasses may override to point at another MasterGrid.
        /// </summary>
        MasterGrid grid;
        Panel panel;
        protected MyButton btn_add;
        MyButton btn_edit, btn_delete, btn_save, btn_close, btn_open, btn_clear;
        MyPictureBox pictureBox;
        string authorityName;
        /// <summary>
        /// Next free y position in the side panel: each button advances it by 52 and the picture
        /// box by 158.
        /// </summary>
        int top;

        /// <summary>
        /// dialog：新增从模式，作对话框打开，打开后即新增一行
        /// </summary>
        internal MasterForm(FormEnum formEnum, string authorityName, MasterGrid grid, Control body, bool dialog = false)
            : base(formEnum, !dialog)
        {
            this.authorityName = authorityName;
            this.grid = grid;
            Text = authorityName;
            ClientSize = new Size(900, 560);
            panel = new Panel();
            panel.Dock = DockStyle.Right;
            panel.Width = 160;
            btn_add = AddButton("新增", Properties.Resources.添加行, (s, e) => Add());
            // Edit only unlocks the grid; nothing reaches the database until Save.
            btn_edit = AddButton("修改", Properties.Resources.常规, (s, e) => { Grid.Locked = false; Grid.Focus(); });
            btn_delete = AddButton("删除", Properties.Resources.删除行, (s, e) => Delete());
            btn_save = AddButton("保存", Properties.Resources.保存, (s, e) => Save());
            btn_close = AddButton("关闭", Properties.Resources.关闭, (s, e) => Close());
            if (grid.Picture != null)
            {
                pictureBox = new MyPictureBox();
                pictureBox.Bounds = new Rectangle(2, top, 156, 156);
                pictureBox.BorderStyle = BorderStyle.FixedSingle;
                pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                panel.Controls.Add(pictureBox);
                top += 158;
                btn_open = AddButton("打开图片", Properties.Resources.导入, (s, e) => OpenPicture());
                btn_clear = AddButton("清除图片", Properties.Resources.editdelete, (s, e) => SetPicture(null));
                // The picture follows the selection only when it moves to a different data row.
                grid.LeaveCell += (s, e) => { if (e.NewRow != e.Row && e.NewRow > 0) ShowPicture(e.NewRow); };
            }
            // When body is given it becomes the main content instead of the grid.
            Controls.Add(body ?? grid);
            Controls.Add(panel);
            // Data is loaded before permissions are applied; in dialog mode, Shown then adds the
            // new row after this load.
            Load += (s, e) => { LoadDataTable(); SetAuthority(); };
            if (dialog)
            {
                FormBorderStyle = FormBorderStyle.FixedDialog;
                StartPosition = FormStartPosition.CenterParent;
                Shown += (s, e) => Add();
            }
        }

        MyButton AddButton(string text, Image image, EventHandler click)
        {
            MyButton b = new MyButton();
            b.Bounds = new Rectangle(2, top, 156, 50);
            b.Font = new Font("宋体", 12F);
            b.Image = image;
            b.ImageAlign = ContentAlignment.MiddleLeft;
            b.Text = text;
            b.Click += click;
            panel.Controls.Add(b);
            top += 52;
            return b;
        }

        /// <summary>
        /// 按钮作用的表格
        /// </summary>
        internal virtual MasterGrid Grid
        {
            get { return grid; }
        }

        public virtual void SetAuthority()
        {
            Authority authority = AuthorityManage.GetOPAuthority(authorityName);
            bool write = authority != null && authority.CanWrite;
            foreach (Control c in panel.Controls)
            {
                // Without write rights every panel control except Close is disabled, picture
                // buttons included; a null Authority counts as no rights.
                c.Enabled = write || c == btn_close;
            }
            Grid.CanCopy = authority != null && authority.CanCopy;
        }

        #region 读写
        /// <summary>
        /// 字段在查询中的取值：名称列取所指表的名称
        /// </summary>
        static string ReadSql(MasterGrid g, int i)
        {
            string[] s = g.Kinds[i].Split('.');
            // Example: kind "t.name" on field tid of table m reads "(select name from t where id =
            // m.tid)".
            return s.Length < 2 ? g.Fields[i] : "(select " + s[1] + " from " + s[0] + " where id = " + g.Table + "." + g.Fields[i] + ")";
        }

        static string WriteSql(MasterGrid g, int i)
        {
            string[] s = g.Kinds[i].Split('.');
            // Writes back the id whose name equals the cell text; if no row matches, the scalar
            // subquery yields NULL.
            return s.Length < 2 ? "@p" + i : "(select id from " + s[0] + " where " + s[1] + " = @p" + i + ")";
        }

        /// <summary>
        /// 数据库中的值在表格中的文字
        /// </summary>
        internal virtual string CellText(MasterGrid g, int i, object value)
        {
            if (g.Kinds[i] == "d")
            {
                // Dates are stored as whole OLE day numbers; 0 shows as an empty cell.
                return Ins.ToInt32(value) == 0 ? "" : DateTime.FromOADate(Ins.ToInt32(value)).ToShortDateString();
            }
            return Convert.ToString(value);
        }

        /// <summary>
        /// 表格中的文字存入数据库的值；空文字为null(新增时不写，由表的默认值填)，日期为0
        /// </summary>
        internal virtual object CellValue(MasterGrid g, int row, int i)
        {
            string text = g.Cell(row, i + 2).Text;
            switch (g.Kinds[i])
            {
                case "n":
                    // Empty numeric text gives null; anything else goes through Ins.ToDecimal.
                    return text == "" ? null : (object)Ins.ToDecimal(text);
                case "d":
                    // An empty date gives 0 rather than null, so it is written even for new rows;
                    // time of day is dropped by the int cast.
                    return text == "" ? 0 : (int)DateTime.Parse(text).ToOADate();
            }
            // Other kinds, checkbox columns included, are stored as the cell text, with empty text
            // as null.
            return text == "" ? null : text;
        }

        public void LoadDataTable()
        {
            LoadDataTable(Grid);
        }

        internal void LoadDataTable(MasterGrid g)
        {
            // id comes first and then one expression per field, so reader column i + 1 belongs to
            // field i.
            StringBuilder sql = new StringBuilder("select id");
            for (int i = 0; i < g.Fields.Length; i++)
            {
                sql.Append(",").Append(ReadSql(g, i));
            }
            sql.Append(" from ").Append(g.Table);
            if (g.Where != null)
            {
                sql.Append(" where ").Append(g.Where);
            }
            Stt.cmd.CommandText = sql.Append(" order by id").ToString();
            Stt.reader = Stt.cmd.ExecuteReader();
            g.AutoRedraw = false;
            g.Rows = 1;
            while (Stt.reader.Read())
            {
                // The postfix increment returns the old row count, which is the index of the row
                // just added.
                int row = g.Rows++;
                g.Cell(row, 1).Text = Convert.ToString(Stt.reader.GetValue(0));
                for (int i = 0; i < g.Fields.Length; i++)
                {
                    g.Cell(row, i + 2).Text = CellText(g, i, Stt.reader.GetValue(i + 1));
                }
            }
            Stt.reader.Close();
            g.AutoRedraw = true;
            g.Refresh();
            // After a load the grid stays read-only until Add or Edit. Clearing Changed keeps
            // freshly loaded rows from being written again.
            g.Locked = true;
            g.Changed.Clear();
            if (g == Grid && pictureBox != null)
            {
                // Shows the first row's picture, or clears the box when the table is empty.
                ShowPicture(g.Rows > 1 ? 1 : 0);
            }
        }

        public void SelectLastRow()
        {
            if (Grid.Rows > 1)
            {
                Grid.Range(Grid.Rows - 1, 0, Grid.Rows - 1, 0).SelectCells();
                Grid.Cell(Grid.Rows - 1, 1).EnsureVisible();
            }
        }

        protected virtual void Add()
        {
            Grid.Locked = false;
            // The new row has an empty id, so Save will insert it.
            Grid.Rows++;
            // 名称列先填所指表的第一个名称(如会员类型"普通会员")
            for (int i = 0; i < Grid.Fields.Length; i++)
            {
                string[] s = Grid.Kinds[i].Split('.');
                if (s.Length == 2)
                {
                    // Each lookup column of the new row starts with the name of the lowest id in
                    // its table.
                    Stt.cmd.CommandText = "select " + s[1] + " from " + s[0] + " order by id limit 1";
                    Grid.Cell(Grid.Rows - 1, i + 2).Text = Convert.ToString(Stt.cmd.ExecuteScalar());
                }
            }
            Grid.Cell(Grid.Rows - 1, 2).SetFocus();
            Grid.Focus();
        }

        /// <summary>
        /// 写入改动过的行：无编号的行插入，其余更新
        /// </summary>
        protected void Save()
        {
            // First pass: one bad date in any changed row stops the whole save before anything is
            // written. Rows at or past Rows are skipped in both passes.
            foreach (int row in Grid.Changed.Where(r => r < Grid.Rows))
            {
                for (int i = 0; i < Grid.Fields.Length; i++)
                {
                    string text = Grid.Cell(row, i + 2).Text;
                    if (Grid.Kinds[i] == "d" && text != "" && !DateTime.TryParse(text, out DateTime _))
                    {
                        MessageBox.Show(Grid.Cell(0, i + 2).Text + "“" + text + "”不是日期，请重新输入！", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
            }
            foreach (int row in Grid.Changed.Where(r => r < Grid.Rows))
            {
                int id = Grid.Id(row);
                List<string> fields = new List<string>(), values = new List<string>();
                for (int i = 0; i < Grid.Fields.Length; i++)
                {
                    // "r" columns are never written. For a new row, null values are left out so
                    // the table defaults apply; for an existing row, a null value is written and
                    // clears that column.
                    object value = Grid.Kinds[i] == "r" ? null : CellValue(Grid, row, i);
                    if (value == null && (id == 0 || Grid.Kinds[i] == "r"))
                    {
                        continue;
                    }
                    fields.Add(Grid.Fields[i]);
                    values.Add(WriteSql(Grid, i));
                    // Parameter names match WriteSql's placeholders by field index, so skipped
                    // fields leave gaps such as @p0 and @p2.
                    Stt.cmd.Parameters.AddWithValue("@p" + i, value);
                }
                // A new row whose fields are all empty inserts nothing.
                if (fields.Count == 0)
                {
                    continue;
                }
                if (id > 0)
                {
                    // Example: fields a and b give "update T set a = @p0,b = @p1 where id = @id".
                    Stt.cmd.CommandText = "update " + Grid.Table + " set " + string.Join(",", fields.Select((f, k) => f + " = " + values[k])) + " where id = @id";
                    Stt.cmd.Parameters.AddWithValue("@id", id);
                }
                else
                {
                    Stt.cmd.CommandText = "insert into " + Grid.Table + "(" + string.Join(",", fields) + ") values(" + string.Join(",", values) + ")";
                }
                Stt.cmd.ExecuteNonQuery();
            }
            // Reloading shows ids of inserted rows, relocks the grid and clears Changed.
            LoadDataTable();
        }

        protected void Delete()
        {
            // Only the first selected row is deleted. A row not yet saved (id 0) is removed from
            // the grid only.
            int row = Grid.Selection.FirstRow;
            if (row < 1 || MessageBox.Show("删除后不可恢复，确定要删除选择的行吗？", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }
            if (Grid.Id(row) > 0)
            {
                Stt.cmd.CommandText = "delete from " + Grid.Table + " where id = @id";
                Stt.cmd.Parameters.AddWithValue("@id", Grid.Id(row));
                Stt.cmd.ExecuteNonQuery();
            }
            Grid.Row(row).Delete();
            // Later Changed entries shift up by one: deleting row 3 drops 3 and turns 5 into 4, so
            // Save still writes the right rows.
            Grid.Changed = new SortedSet<int>(Grid.Changed.Where(r => r != row).Select(r => r > row ? r - 1 : r));
        }
        #endregion

        #region 图片
        void ShowPicture(int row)
        {
            byte[] buffer = null;
            // The header row and unsaved rows have no stored picture, so the box is cleared.
            if (row > 0 && Grid.Id(row) > 0)
            {
                Stt.cmd.CommandText = "select " + Grid.Picture + " from " + Grid.Table + " where id = @id";
                Stt.cmd.Parameters.AddWithValue("@id", Grid.Id(row));
                buffer = Stt.cmd.ExecuteScalar() as byte[];
            }
            pictureBox.SetImage(buffer);
        }

        void OpenPicture()
        {
            OpenFileDialog openFile = new OpenFileDialog();
            if (openFile.ShowDialog(this) == DialogResult.OK)
            {
                SetPicture(File.ReadAllBytes(openFile.FileName));
            }
        }

        /// <summary>
        /// 当前行的图片立即存入
        /// </summary>
        void SetPicture(byte[] buffer)
        {
            int row = Grid.Selection.FirstRow;
            // A picture can only be set on a saved row. It is written at once, apart from Save,
            // and a null buffer clears the stored picture.
            if (row < 1 || Grid.Id(row) == 0)
            {
                return;
            }
            Stt.cmd.CommandText = "update " + Grid.Table + " set " + Grid.Picture + " = @p where id = @id";
            Stt.cmd.Parameters.AddWithValue("@p", buffer);
            Stt.cmd.Parameters.AddWithValue("@id", Grid.Id(row));
            Stt.cmd.ExecuteNonQuery();
            pictureBox.SetImage(buffer);
        }
        #endregion
    }
}
