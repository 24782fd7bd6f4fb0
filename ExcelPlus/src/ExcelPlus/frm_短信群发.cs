/*
 * Loads member records into a grid and sends one text message to each phone number the user moves
 * into a list, with the sending done on a background thread. On load, one query fills the member
 * rows, then two queries per member fill the owed-amount and earliest-unpaid-date columns, and the
 * sending thread is started. That thread blocks on a ManualResetEvent until Send or resume signals
 * it. It then walks the numbers in txt_code, sleeping between messages and checking threadPause
 * before each number. The worker reads and rewrites the text boxes directly, and closing the form
 * aborts it.
 */
using Stt = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
using FlexCell;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace ExcelPlus
{
    public class frm_短信群发 : FormBase
    {
        /// <summary>
        /// Column captions, in the same order as the columns of the member select, so reader column
        /// i lands in grid column i + 1.
        /// </summary>
        private string[] headNames;
        private Thread threadSend;
        private bool threadPause;
        /// <summary>
        /// Starts unsignalled. Each Set releases the worker for exactly one pass over the numbers.
        /// </summary>
        private ManualResetEvent mreset;
        private IContainer components;
        private UserControls.MyGrid grid1;
        private TextBox txt_msg;
        private Label label3;
        private Button btn_send;
        private Button btn_stop;
        private Panel panel1;
        private RadioButton radioButton1;
        private Label label4;
        private Label label5;
        private TextBox textBox2;
        private Label label6;
        private TextBox textBox3;
        private RadioButton radioButton2;
        private Label label7;
        private TextBox textBox4;
        private RadioButton radioButton3;
        private TextBox txt_code;
        private Label label1;
        private Label label2;
        private Button btn_add;
        private Label lbl_error;
        private Label label10;
        private TextBox txt_speed;
        private Label label12;
        private Label label8;
        private Label lbl_msg_avail;

        public frm_短信群发()
        {
            this.InitializeComponent();
            // With this check off, SendMessage can read txt_msg and txt_speed and rewrite txt_code
            // from threadSend without an exception.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        private void frm_短信群发_Load(object sender, EventArgs e)
        {
            this.headNames = new string[17]
            {
        "选择",
        "会员编号",
        "会员卡号",
        "会员名称",
        "会员类型",
        "生日",
        "手机号码",
        "欠款金额",
        "欠款日期",
        "卡中余额",
        "消费金额",
        "积分",
        "最后一次消费日期",
        "最大透支金额",
        "信用记录",
        "是否生效",
        "备注"
            };
            // Captions go in columns 1 to 17. Column 0 has no caption because the grid shows row
            // numbers there.
            this.grid1.Cols = this.headNames.Length + 1;
            for (int index = 0; index < this.headNames.Length; ++index)
                this.grid1.Cell(0, index + 1).Text = this.headNames[index];
            // The leading null feeds the 选择 checkbox column. The two nulls after sjhm hold the
            // owed amount and the unpaid date, which the per-row queries fill below.
            Stt.cmd.CommandText = "select null, hyzlb.id,hykh,hymc,hylxb.mc,sr,sjhm,null,null,jyk,xfje,jf,zjxfrq,hyzlb.zdtzje,xyjl,sfsx,hyzlb.bz from hyzlb left join hylxb on hyzlb.hylxid = hylxb.id";
            Stt.reader = Stt.cmd.ExecuteReader();
            this.grid1.AutoRedraw = false;
            // Only the header row is kept. num1 is the grid row being filled, starting at 1.
            this.grid1.Rows = 1;
            int num1 = 1;
            while (Stt.reader.Read())
            {
                ++this.grid1.Rows;
                for (int index = 0; index < this.headNames.Length; ++index)
                {
                    // Column 5 (生日) is stored as a whole-number OLE Automation date and is shown
                    // as a short date. A NULL here is shown as an empty cell.
                    if (index == 5 && !(Stt.reader.GetValue(index) is DBNull))
                        this.grid1.Cell(num1, index + 1).Text = DateTime.FromOADate(Convert.ToInt32(Stt.reader.GetValue(index))).ToShortDateString();
                    else
                        this.grid1.Cell(num1, index + 1).Text = Convert.ToString(Stt.reader.GetValue(index));
                }
                ++num1;
            }
            Stt.reader.Close();
            if (this.grid1.Rows > 1)
                this.grid1.Range(1, 0, 1, 0).SelectCells();
            // Column 1 is the selection box that btn_add tests for "1", and column 16 is 是否生效.
            this.grid1.Column(1).CellType = CellTypeEnum.CheckBox;
            this.grid1.Column(16).CellType = CellTypeEnum.CheckBox;
            // For each member id in column 2, this sums ywje-wcje into column 8. When no rows
            // match, the sum is NULL and Convert.ToString gives an empty cell.
            for (int index = 1; index < this.grid1.Rows; ++index)
            {
                Stt.cmd.CommandText = "select sum(ywje-wcje) from xsckdhzb where hyid = @hyid ";
                Stt.cmd.Parameters.AddWithValue("@hyid", Ins.ToInt32(this.grid1.Cell(index, 2).Text));
                Stt.reader = Stt.cmd.ExecuteReader();
                if (Stt.reader.Read())
                    this.grid1.Cell(index, 8).Text = Convert.ToString(Stt.reader.GetValue(0));
                Stt.reader.Close();
            }
            for (int index = 1; index < this.grid1.Rows; ++index)
            {
                // Ascending order makes the first row read the oldest unpaid fsrq. That value is
                // stored as ticks, so it goes through new DateTime(long).
                Stt.cmd.CommandText = "select fsrq from xsckdhzb where hyid = @hyid and (wcje<ywje) order by fsrq asc ";
                Stt.cmd.Parameters.AddWithValue("@hyid", Ins.ToInt32(this.grid1.Cell(index, 2).Text));
                Stt.reader = Stt.cmd.ExecuteReader();
                if (Stt.reader.Read())
                    this.grid1.Cell(index, 9).Text = new DateTime(Convert.ToInt64(Stt.reader.GetValue(0))).ToString();
                Stt.reader.Close();
            }
            this.grid1.AutoRedraw = true;
            this.grid1.Refresh();
            this.mreset = new ManualResetEvent(false);
            // The thread starts here but does nothing until mreset is set.
            this.threadSend = new Thread(new ThreadStart(this.SendMessage));
            this.threadSend.Start();
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            // The form is centred on the primary screen's working area, replacing the CenterParent
            // start position.
            this.Location = new Point((workingArea.Width - this.Width) / 2, (workingArea.Height - this.Height) / 2);
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            // Rows are walked bottom-up so that deleting one never shifts a row still to be
            // visited. For example, with rows 2 and 3 checked, row 3 is deleted first and row 2
            // keeps its index.
            for (int index = this.grid1.Rows - 1; index > 0; --index)
            {
                if (this.grid1.Cell(index, 1).Text.Equals("1"))
                {
                    // Column 7 holds the phone number. The first number goes in without a leading
                    // comma.
                    if (this.txt_code.Text.Length == 0)
                        this.txt_code.Text = this.txt_code.Text + this.grid1.Cell(index, 7).Text;
                    else
                        this.txt_code.Text = this.txt_code.Text + "," + this.grid1.Cell(index, 7).Text;
                    this.grid1.Row(index).Delete();
                }
            }
        }

        private void btn_send_Click(object sender, EventArgs e)
        {
            // The length check comes first, so ShortMessage.CheckMessage runs only on text that
            // passes it.
            if (this.txt_msg.Text.Length > 69)
            {
                this.lbl_error.Text = "短信最大长度不能超过70个字符！";
                this.lbl_error.ForeColor = Color.Red;
            }
            else
            {
                // A non-empty result is looked up in the message and selected so the user can
                // replace it, and sending does not start.
                string str = ShortMessage.CheckMessage(this.txt_msg.Text);
                if (!string.IsNullOrEmpty(str))
                {
                    int num = this.txt_msg.Text.IndexOf(str);
                    this.txt_msg.SelectionStart = num;
                    this.txt_msg.SelectionLength = str.Length;
                    this.lbl_error.Text = "请用同义词替换下面的关键词";
                    this.lbl_error.ForeColor = Color.Red;
                    this.txt_msg.Focus();
                }
                else
                {
                    this.lbl_error.Text = string.Empty;
                    this.threadPause = false;
                    // This releases the worker for one pass. Only the stop button stays enabled
                    // while the pass runs.
                    this.mreset.Set();
                    this.btn_send.Enabled = false;
                    this.btn_stop.Enabled = true;
                }
            }
        }

        public void SendMessage()
        {
            while (true)
            {
                // Each pass waits for a send or resume first, then resets the event, so a Set that
                // came before the wait is kept.
                this.mreset.WaitOne();
                this.mreset.Reset();
                int result;
                // When TryParse fails, result stays 0 and there is no delay. With "3", the worker
                // sleeps 3000 ms after each number.
                int.TryParse(this.txt_speed.Text.Trim(), out result);
                // Both ASCII and full-width commas split the list, as do semicolons and spaces.
                // Consecutive separators give empty entries, which skip the removal step.
                foreach (string str in this.txt_code.Text.Split(',', '，', '；', ';', ' '))
                {
                    // The flag is read before each number, so a stop takes effect after the
                    // current send and sleep. The break returns to WaitOne, and because the event
                    // was already reset, the worker blocks there.
                    if (!this.threadPause)
                    {
                        ShortMessage.SendMessage(str, this.txt_msg.Text, out string _);
                        if (!string.IsNullOrEmpty(str))
                            this.txt_code.Text = this.txt_code.Text.Replace(str, string.Empty);
                        Thread.Sleep(1000 * result);
                    }
                    else
                        break;
                }
            }
        }

        private void btn_stop_Click(object sender, EventArgs e)
        {
            this.btn_send.Enabled = true;
            this.btn_stop.Enabled = false;
            // Only the flag changes here. The event was already reset at the start of the pass.
            this.threadPause = true;
        }

        private void btn_resume_Click(object sender, EventArgs e)
        {
            // This has the same effect as Send but skips the length and keyword checks.
            this.threadPause = false;
            this.mreset.Set();
        }

        private void frm_短信群发_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.threadPause = true;
            // The worker is a foreground thread in an endless loop, so without this Abort it would
            // outlive the form.
            this.threadSend.Abort();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires up Load, FormClosing and the Click events of send, stop
        /// and add. The radio buttons and the text boxes in panel1 get no handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frm_短信群发));
            this.txt_msg = new TextBox();
            this.label3 = new Label();
            this.btn_send = new Button();
            this.btn_stop = new Button();
            this.panel1 = new Panel();
            this.label7 = new Label();
            this.textBox4 = new TextBox();
            this.radioButton3 = new RadioButton();
            this.label6 = new Label();
            this.textBox3 = new TextBox();
            this.radioButton2 = new RadioButton();
            this.label4 = new Label();
            this.label5 = new Label();
            this.textBox2 = new TextBox();
            this.radioButton1 = new RadioButton();
            this.txt_code = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.btn_add = new Button();
            this.lbl_error = new Label();
            this.label10 = new Label();
            this.txt_speed = new TextBox();
            this.label12 = new Label();
            this.label8 = new Label();
            this.lbl_msg_avail = new Label();
            this.grid1 = new UserControls.MyGrid();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.txt_msg.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txt_msg.Location = new Point(662, 92);
            this.txt_msg.Multiline = true;
            this.txt_msg.Name = "txt_msg";
            this.txt_msg.Size = new Size(218, 90);
            this.txt_msg.TabIndex = 11;
            this.txt_msg.Text = "亲爱的会员朋友您好：还有三天就到您的生日了，我店特别为您准备了精美的生日礼物，快来领取吧！";
            this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(662, 77);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 12);
            this.label3.TabIndex = 12;
            this.label3.Text = "短信内容";
            this.btn_send.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_send.Location = new Point(708, 447);
            this.btn_send.Name = "btn_send";
            this.btn_send.Size = new Size(62, 23);
            this.btn_send.TabIndex = 13;
            this.btn_send.Text = "开始发送";
            this.btn_send.UseVisualStyleBackColor = true;
            this.btn_send.Click += new EventHandler(this.btn_send_Click);
            this.btn_stop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_stop.Location = new Point(799, 447);
            this.btn_stop.Name = "btn_stop";
            this.btn_stop.Size = new Size(61, 23);
            this.btn_stop.TabIndex = 14;
            this.btn_stop.Text = "暂停发送";
            this.btn_stop.UseVisualStyleBackColor = true;
            this.btn_stop.Click += new EventHandler(this.btn_stop_Click);
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Controls.Add((Control)this.label7);
            this.panel1.Controls.Add((Control)this.textBox4);
            this.panel1.Controls.Add((Control)this.radioButton3);
            this.panel1.Controls.Add((Control)this.label6);
            this.panel1.Controls.Add((Control)this.textBox3);
            this.panel1.Controls.Add((Control)this.radioButton2);
            this.panel1.Controls.Add((Control)this.label4);
            this.panel1.Controls.Add((Control)this.label5);
            this.panel1.Controls.Add((Control)this.textBox2);
            this.panel1.Controls.Add((Control)this.radioButton1);
            this.panel1.Location = new Point(697, 232);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(163, 94);
            this.panel1.TabIndex = 15;
            this.label7.AutoSize = true;
            this.label7.BackColor = Color.Transparent;
            this.label7.Location = new Point(156, 47);
            this.label7.Name = "label7";
            this.label7.Size = new Size(53, 12);
            this.label7.TabIndex = 23;
            this.label7.Text = "分的会员";
            this.textBox4.Location = new Point(110, 44);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Size(40, 21);
            this.textBox4.TabIndex = 22;
            this.textBox4.Text = "100";
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new Point(9, 45);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new Size(95, 16);
            this.radioButton3.TabIndex = 21;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "积分已经达到";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Location = new Point(156, 70);
            this.label6.Name = "label6";
            this.label6.Size = new Size(53, 12);
            this.label6.TabIndex = 20;
            this.label6.Text = "天的会员";
            this.textBox3.Location = new Point(110, 67);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Size(40, 21);
            this.textBox3.TabIndex = 19;
            this.textBox3.Text = "30";
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(9, 68);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(95, 16);
            this.radioButton2.TabIndex = 18;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "欠款时间超过";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new Point(9, 7);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 12);
            this.label4.TabIndex = 16;
            this.label4.Text = "目标会员";
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Location = new Point(156, 24);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 12);
            this.label5.TabIndex = 17;
            this.label5.Text = "天的会员";
            this.textBox2.Location = new Point(110, 21);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(40, 21);
            this.textBox2.TabIndex = 1;
            this.textBox2.Text = "3";
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(9, 22);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(95, 16);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "距离生日还有";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.txt_code.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txt_code.Location = new Point(664, 200);
            this.txt_code.Multiline = true;
            this.txt_code.Name = "txt_code";
            this.txt_code.Size = new Size(218, 184);
            this.txt_code.TabIndex = 19;
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(662, 185);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 20;
            this.label1.Text = "手机号码";
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label2.BackColor = Color.Transparent;
            this.label2.ForeColor = Color.Firebrick;
            this.label2.Location = new Point(633, 508);
            this.label2.Name = "label2";
            this.label2.Size = new Size(249, 89);
            this.label2.TabIndex = 21;
            this.label2.Text = "温馨提醒您，群发手机短信时，某些关键词会被运营商拦截，此时您可以用同义词代替。本软件会先检测您的短信内容，检测通过后才能发送。您可以先试着发送一条到自己的手机上，看能不能收到。上午10点以前发送效果较好，下午忙时可能会有延迟，不需要重新发送。只有注册用户才能发送短信。";
            this.btn_add.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_add.Font = new Font("宋体", 15.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.btn_add.Location = new Point(626, 232);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new Size(36, 89);
            this.btn_add.TabIndex = 22;
            this.btn_add.Text = "》";
            this.btn_add.UseVisualStyleBackColor = true;
            this.btn_add.Click += new EventHandler(this.btn_add_Click);
            this.lbl_error.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lbl_error.AutoSize = true;
            this.lbl_error.BackColor = Color.Transparent;
            this.lbl_error.Location = new Point(720, 77);
            this.lbl_error.Name = "lbl_error";
            this.lbl_error.Size = new Size(101, 12);
            this.lbl_error.TabIndex = 23;
            this.lbl_error.Text = "短信内容检测结果";
            this.label10.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label10.AutoSize = true;
            this.label10.BackColor = Color.Transparent;
            this.label10.Location = new Point(660, 403);
            this.label10.Name = "label10";
            this.label10.Size = new Size(113, 12);
            this.label10.TabIndex = 25;
            this.label10.Text = "发送速度  每条间隔";
            this.txt_speed.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txt_speed.Location = new Point(779, 400);
            this.txt_speed.Name = "txt_speed";
            this.txt_speed.Size = new Size(45, 21);
            this.txt_speed.TabIndex = 26;
            this.txt_speed.Text = "3";
            this.label12.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label12.AutoSize = true;
            this.label12.BackColor = Color.Transparent;
            this.label12.Location = new Point(825, 403);
            this.label12.Name = "label12";
            this.label12.Size = new Size(17, 12);
            this.label12.TabIndex = 28;
            this.label12.Text = "秒";
            this.label8.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.Transparent;
            this.label8.Location = new Point(662, 45);
            this.label8.Name = "label8";
            this.label8.Size = new Size(53, 12);
            this.label8.TabIndex = 29;
            this.label8.Text = "短信余额";
            this.label8.Visible = false;
            this.lbl_msg_avail.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lbl_msg_avail.AutoSize = true;
            this.lbl_msg_avail.BackColor = Color.Transparent;
            this.lbl_msg_avail.Font = new Font("楷体", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.lbl_msg_avail.ForeColor = Color.Firebrick;
            this.lbl_msg_avail.Location = new Point(729, 42);
            this.lbl_msg_avail.Name = "lbl_msg_avail";
            this.lbl_msg_avail.Size = new Size(48, 16);
            this.lbl_msg_avail.TabIndex = 30;
            this.lbl_msg_avail.Text = "21.00";
            this.lbl_msg_avail.Visible = false;
            this.grid1.AllowUserResizing = ResizeEnum.Rows;
            this.grid1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grid1.BoldFixedCell = false;
            this.grid1.BorderStyle = BorderStyleEnum.FixedSingle;
            this.grid1.CanCopy = false;
            this.grid1.CheckedImage = (Bitmap)componentResourceManager.GetObject("grid1.CheckedImage");
            this.grid1.DefaultFont = new Font("宋体", 9f);
            this.grid1.DisplayFocusRect = false;
            this.grid1.DisplayRowArrow = true;
            this.grid1.DisplayRowNumber = true;
            this.grid1.DrawMode = DrawModeEnum.OwnerDraw;
            this.grid1.ExtendLastCol = true;
            this.grid1.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.grid1.GridColor = Color.FromArgb(192, 192, 192);
            this.grid1.Location = new Point(12, 41);
            this.grid1.MultiSelect = false;
            this.grid1.Name = "grid1";
            this.grid1.SelectedRows = (List<int>)componentResourceManager.GetObject("grid1.SelectedRows");
            this.grid1.SelectionMode = SelectionModeEnum.RowOnly;
            this.grid1.ShowResizeTip = true;
            this.grid1.Size = new Size(613, 557);
            this.grid1.TabIndex = 8;
            this.grid1.TabStop = false;
            this.grid1.UncheckedImage = (Bitmap)componentResourceManager.GetObject("grid1.UncheckedImage");
            this.AcceptButton = (IButtonControl)this.btn_send;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(893, 606);
            this.Controls.Add((Control)this.lbl_msg_avail);
            this.Controls.Add((Control)this.label8);
            this.Controls.Add((Control)this.label12);
            this.Controls.Add((Control)this.txt_speed);
            this.Controls.Add((Control)this.label10);
            this.Controls.Add((Control)this.lbl_error);
            this.Controls.Add((Control)this.btn_add);
            this.Controls.Add((Control)this.label2);
            this.Controls.Add((Control)this.label1);
            this.Controls.Add((Control)this.txt_code);
            this.Controls.Add((Control)this.panel1);
            this.Controls.Add((Control)this.btn_stop);
            this.Controls.Add((Control)this.btn_send);
            this.Controls.Add((Control)this.label3);
            this.Controls.Add((Control)this.txt_msg);
            this.Controls.Add((Control)this.grid1);
            this.Location = new Point(0, 0);
            this.Name = nameof(frm_短信群发);
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "短信群发";
            this.Load += new EventHandler(this.frm_短信群发_Load);
            this.FormClosing += new FormClosingEventHandler(this.frm_短信群发_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
