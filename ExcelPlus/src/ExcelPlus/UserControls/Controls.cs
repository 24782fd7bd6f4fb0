/*
 * Small controls used across the forms. ButtonPanel stacks the navigation buttons and maps a
 * clicked button back to a main-form action by its text. MyTextBox passes Down and Escape to a
 * popup tied to it. CategoryTreeView stores the whole category tree as one binary value in the nv
 * table, with CategoryNode restoring children on deserialization. The rest are thin subclasses for
 * painting or images.
 */
using Stt = DrameLio.Stt;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace ExcelPlus.UserControls
{
    /// <summary>
    /// 状态栏文字
    /// </summary>
    public class BottomLabel : Label
    {
        public BottomLabel()
        {
            AutoSize = false;
            BackColor = Color.Transparent;
            ForeColor = Color.White;
            Cursor = Cursors.Hand;
        }
    }

    /// <summary>
    /// 左侧导航栏：八个导航按钮，点击时打开对应的导航窗体
    /// </summary>
    public class ButtonPanel : Panel
    {
        static readonly string[] names = { "采购", "销售", "库存", "财务", "报表", "总账", "资料", "设置" };

        public ButtonPanel()
        {
            for (int i = 0; i < names.Length; i++)
            {
                NavButton b = new NavButton();
                b.Text = names[i];
                // Buttons are 54 pixels high on a 56-pixel pitch, so the eighth starts at y 392
                // and each pair is 2 pixels apart.
                b.Bounds = new Rectangle(0, i * 56, 175, 54);
                Controls.Add(b);
            }
        }

        public void DrawButton(NavButton button)
        {
            // Every other button with a non-zero ButtonState is reset and repainted; only
            // NavButtons are added to Controls, so the foreach cast holds.
            foreach (NavButton b in Controls)
            {
                if (b != button && b.ButtonState != 0)
                {
                    b.ButtonState = 0;
                    b.Invalidate();
                }
            }
            frm_Main f = Fun.FMain;
            // The actions must stay in the same order as names. A Text missing from names gives
            // index -1, and the call throws IndexOutOfRangeException.
            Action[] go = { f.G_采购, f.G_销售, f.G_库存, f.G_财务, f.G_报表, f.G_总账, f.G_资料, f.G_设置 };
            go[Array.IndexOf(names, button.Text)]();
        }
    }

    /// <summary>
    /// 查找按钮(小箭头)
    /// </summary>
    public class MyButtonFlat : Button
    {
        public MyButtonFlat()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
        }

        public Image Img
        {
            get { return Image; }
            set { Image = value; }
        }
    }

    /// <summary>
    /// 带编号和查找列表的文本框
    /// </summary>
    public class MyTextBox : TextBox
    {
        public delegate void TextChangedEventHandler(object sender, EventArgs e);
        public event TextChangedEventHandler TextChangedEvent;

        public int Id { get; set; }
        public Control ObjectControl { get; set; }
        public bool CancelValidateText { get; set; }
        public long DateTime { get; set; }

        // The bill windows' designers give it a transparent background.
        public MyTextBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (TextChangedEvent != null)
            {
                TextChangedEvent(this, e);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // While the linked popup is showing, Down moves focus into it and Escape hides it; the
            // base handler still runs afterwards for every key.
            if (ObjectControl != null && ObjectControl.Visible)
            {
                if (e.KeyCode == Keys.Down)
                {
                    ObjectControl.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    ObjectControl.Visible = false;
                    e.Handled = true;
                }
            }
            base.OnKeyDown(e);
        }
    }

    /// <summary>
    /// 商品分类树，节点Tag为分类编号
    /// </summary>
    public class CategoryTreeView : TreeView
    {
        public CategoryTreeView()
        {
            HideSelection = false;
        }

        public void ExpandTree()
        {
            ExpandAll();
        }

        /// <summary>
        /// mono的TreeView不引发MouseDoubleClick，第二次按下时补上
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Clicks == 2)
            {
                OnMouseDoubleClick(e);
            }
        }

        /// <summary>
        /// 从nv表的spfls行载入，读法同frm_商品库存.LoadTreeView：Int32(最大分类编号，存于Tag)，其后是根节点的ArrayList
        /// </summary>
        public void LoadTree()
        {
            Nodes.Clear();
            Stt.cmd.CommandText = "select value from nv where name = 'spfls'";
            byte[] value = Stt.cmd.ExecuteScalar() as byte[];
            // With no stored row, the tree stays empty after Clear and Tag keeps its old value.
            if (value == null)
            {
                return;
            }
            MemoryStream ms = new MemoryStream(value);
            // Reading the Int32 moves the stream past four bytes, so the formatter starts at the
            // ArrayList.
            Tag = new BinaryReader(ms).ReadInt32();
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new frm_商品库存.TreeNodeBinder();
            foreach (TreeNode node in (ArrayList)formatter.Deserialize(ms))
            {
                Nodes.Add(node);
            }
            ExpandTree();
        }

        public void SaveTree()
        {
            MemoryStream ms = new MemoryStream();
            // Written in the same layout LoadTree reads; a null Tag is written as 0.
            new BinaryWriter(ms).Write(Convert.ToInt32(Tag));
            new BinaryFormatter().Serialize(ms, new ArrayList(Nodes));
            // The old row is deleted before the insert, so nv keeps a single spfls row; both
            // statements run on the shared command.
            Stt.cmd.CommandText = "delete from nv where name = 'spfls'";
            Stt.cmd.ExecuteNonQuery();
            Stt.cmd.CommandText = "insert into nv(name, value) values('spfls', @value)";
            Stt.cmd.Parameters.AddWithValue("@value", ms.ToArray());
            Stt.cmd.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// 商品分类节点，Tag为分类编号。mono的TreeNode反序列化时丢掉子节点，这里从序列化数据中补回
    /// </summary>
    [Serializable]
    public class CategoryNode : TreeNode
    {
        public CategoryNode(string text, int id)
            : base(text)
        {
            Tag = id;
        }

        protected CategoryNode(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Children are taken from the serialization entries only when the base constructor
            // restored none, so nodes that already have children are not duplicated.
            if (Nodes.Count == 0)
            {
                foreach (SerializationEntry e in info)
                {
                    if (e.Value is TreeNode)
                    {
                        Nodes.Add((TreeNode)e.Value);
                    }
                }
            }
        }
    }
}

namespace ExcelPlus
{
    public class MyButton : Button, IDisable
    {
    }

    public class MyLabel : Label
    {
    }

    /// <summary>
    /// 竖分隔线
    /// </summary>
    public class VLable : Label
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            // Only the centre line is drawn; base.OnPaint is not called, so the label's text is
            // not painted.
            e.Graphics.DrawLine(Pens.White, Width / 2, 0, Width / 2, Height);
        }
    }

    public class TabCombox : ComboBox
    {
    }

    public class MyPictureBox : PictureBox
    {
        /// <summary>
        /// 显示数据库中的图片数据，null时清空
        /// </summary>
        public void SetImage(byte[] buffer)
        {
            // The MemoryStream stays open, as Image.FromStream needs while the image is in use; an
            // empty array clears the image just as null does.
            Image = buffer == null || buffer.Length == 0 ? null : Image.FromStream(new MemoryStream(buffer));
        }
    }
}
