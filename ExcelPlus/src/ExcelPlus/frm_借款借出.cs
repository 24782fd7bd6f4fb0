/*
 * Edits one loan record at a time in the jkjcb table: a header with date, state, handler,
 * counterparty, account, signed amount and a note. On load it reuses the newest record if its
 * state is null or 0, or inserts a new one. It then fills the UI through LoadDataTable and HzbToUI
 * and wires the lookup popups and buttons. It also applies the permissions from AuthorityManage.
 * Save writes the fields back. Audit and Exe move the record through BillState, and Exe also adds
 * the signed amount to the chosen account's zhye balance. All database work goes through the
 * shared command, reader and transaction on Stt, so each step reassigns CommandText before
 * running.
 */
using Stt = DrameLio.Stt;
using SQLiteDataReader = DrameLio.SQLiteDataReader;
using Ins = ExcelPlus.Fun;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using ExcelPlus.Properties;
using ExcelPlus.UserControls;

namespace ExcelPlus
{
	public class frm_借款借出 : BaseForm, IAuthority, ISelectBill
	{
		/// <summary>
		/// Looks up the ywlxb ids for the two types this form handles by their mc text. These ids
		/// drive the amount sign in SaveHzb, Exe and HzbToUI. If a row is missing, ExecuteScalar
		/// returns null, Convert.ToInt32(null) gives 0, and the matching id stays 0.
		/// </summary>
		public frm_借款借出() : base(FormEnum.pic借款借出)
		{
			this.InitializeComponent();
			base.Load += this.frm_借款借出_Load;
			// Eleven slots, one per column selected in LoadDataTable: id, fsrq, djzt, jbrid, dwid,
			// zhid, je, bz, then the joined xm, dwmc and zhmc names.
			this.hzbValues = new object[11];
			base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			base.SetStyle(ControlStyles.UserPaint, true);
			base.DoubleBuffered = true;
			Stt.cmd.CommandText = "select id from ywlxb where mc = '借出'";
			this.jclxid = Convert.ToInt32(Stt.cmd.ExecuteScalar());
			Stt.cmd.CommandText = "select id from ywlxb where mc = '收回借款'";
			this.shjclxid = Convert.ToInt32(Stt.cmd.ExecuteScalar());
		}

		/// <summary>
		/// Order matters. Check_hzb picks and loads a record before the popups exist, and
		/// SetAuthority runs last so its Enabled values override anything set while loading.
		/// </summary>
		private void frm_借款借出_Load(object sender, EventArgs e)
		{
			this.Check_hzb();
			this.IntelliSense();
			this.AddControlEvent();
			this.SetAuthority();
		}

		/// <summary>
		/// Walks the control tree depth first. It disables each control that implements IDisable
		/// and recurses only into children that don't, so an IDisable container's own children are
		/// left untouched.
		/// </summary>
		public void DisableControl(Control control)
		{
			foreach (Control control2 in control.Controls)
			{
				if (control2 is IDisable)
				{
					control2.Enabled = false;
				}
				else if (control2.Controls.Count > 0)
				{
					this.DisableControl(control2);
				}
			}
		}

		/// <summary>
		/// First disables every IDisable control and the permission-gated menu items. It then
		/// re-enables the four navigation buttons, so they work even with no permissions. Each
		/// granted flag then turns its own group back on. If GetOPAuthority returns null, the
		/// method returns with everything else still disabled.
		/// </summary>
		public void SetAuthority()
		{
			foreach (Control control in this.Controls)
			{
				this.DisableControl(control);
			}
			this.导出EToolStripMenuItem.Enabled = false;
			this.打印PToolStripMenuItem.Enabled = false;
			this.查看单据VToolStripMenuItem.Enabled = false;
			this.布局LToolStripMenuItem.Enabled = false;
			this.反向审核KToolStripMenuItem.Enabled = false;
			this.btn_close.Enabled = true;
			this.btn_return.Enabled = true;
			this.btn_menu1.Enabled = true;
			this.btn_menu2.Enabled = true;
			this.authority = AuthorityManage.GetOPAuthority("借款借出");
			if (this.authority == null)
			{
				return;
			}
			if (this.authority.CanRead)
			{
				this.AuthorityRead();
			}
			if (this.authority.CanWrite)
			{
				this.AuthorityWrite(true);
			}
			if (this.authority.CanCopy)
			{
				this.AuthorityCopy();
			}
			if (this.authority.CanAudit)
			{
				this.AuthorityAudit(true);
			}
			if (this.authority.CanReAudit)
			{
				this.AuthorityReAudit(true);
			}
			if (this.authority.CanExe)
			{
				this.AuthorityExe(true);
			}
			if (this.authority.CanLayout)
			{
				this.AuthorityLayout();
			}
		}

		private void AuthorityRead()
		{
			this.btn_forward.Enabled = true;
			this.btn_next.Enabled = true;
			this.查看单据VToolStripMenuItem.Enabled = true;
		}

		/// <summary>
		/// Turns the whole edit surface on or off together: save, delete, the four lookup buttons
		/// and every text box.
		/// </summary>
		private void AuthorityWrite(bool flag)
		{
			this.btn_save.Enabled = flag;
			this.添加行AToolStripMenuItem.Enabled = flag;
			this.删除行RToolStripMenuItem.Enabled = flag;
			this.删除单据DToolStripMenuItem.Enabled = flag;
			this.btn_zrzh.Enabled = flag;
			this.btn_jbr.Enabled = flag;
			this.btn_ywlx.Enabled = flag;
			this.btn_dfdw.Enabled = flag;
			this.txt_zrzh.Enabled = flag;
			this.txt_jbr.Enabled = flag;
			this.txt_ywlx.Enabled = flag;
			this.txt_zy.Enabled = flag;
			this.txt_je.Enabled = flag;
			this.txt_dfdw.Enabled = flag;
		}

		private void AuthorityCopy()
		{
			this.导出EToolStripMenuItem.Enabled = true;
			this.打印PToolStripMenuItem.Enabled = true;
		}

		private void AuthorityAudit(bool flag)
		{
			this.btn_audit.Enabled = flag;
		}

		private void AuthorityReAudit(bool flag)
		{
			this.反向审核KToolStripMenuItem.Enabled = flag;
		}

		private void AuthorityExe(bool flag)
		{
			this.btn_exe.Enabled = flag;
		}

		private void AuthorityLayout()
		{
			this.布局LToolStripMenuItem.Enabled = true;
		}

		/// <summary>
		/// CanWrite &amp;&amp; (CanWrite ^ flag) reduces to CanWrite &amp;&amp; !flag. With
		/// CanWrite true, flag false enables editing and flag true disables it. With CanWrite
		/// false, the result is false either way. The audit line works the same way with CanAudit.
		/// </summary>
		public void SetAuditStatus(bool flag)
		{
			this.AuthorityWrite(this.authority.CanWrite && (this.authority.CanWrite ^ flag));
			this.AuthorityAudit(this.authority.CanAudit && (this.authority.CanAudit ^ flag));
		}

		/// <summary>
		/// Same pattern as SetAuditStatus, for reverse audit and execute: a permission is shown
		/// only when it is granted and flag is false.
		/// </summary>
		private void SetExeStatus(bool flag)
		{
			this.AuthorityReAudit(this.authority.CanReAudit && (this.authority.CanReAudit ^ flag));
			this.AuthorityExe(this.authority.CanExe && (this.authority.CanExe ^ flag));
		}

		/// <summary>
		/// Builds the displayed bill number by left-padding the id with zeros to Const.djNumLenght
		/// and prefixing stringDjNum. For example, with a length of 6, id "42" becomes "JC000042".
		/// A longer id is not cut.
		/// </summary>
		public string GetDjNum(string n)
		{
			n = n.PadLeft(Const.djNumLenght, '0');
			return this.stringDjNum + n;
		}

		public void AddControlEvent()
		{
			base.FormClosing += this.frm_采购入库单_FormClosing;
			this.btn_close.Click += this.btn_close_Click;
			this.btn_return.Click += this.btn_return_Click;
			this.btn_menu1.MouseDown += this.btn_menu1_MouseDown;
			this.导出EToolStripMenuItem.Click += this.导出EToolStripMenuItem_Click;
			this.布局LToolStripMenuItem.Click += this.布局LToolStripMenuItem_Click;
			this.打印预览VToolStripMenuItem.Click += this.打印预览VToolStripMenuItem_Click;
			this.输出图片OToolStripMenuItem.Click += this.输出图片OToolStripMenuItem_Click;
			this.计算CToolStripMenuItem.Click += this.计算CToolStripMenuItem_Click;
			this.帮助HToolStripMenuItem.Click += this.帮助HToolStripMenuItem_Click;
			this.btn_forward.Click += this.btn_forward_Click;
			this.btn_next.Click += this.btn_next_Click;
			this.btn_save.Click += this.btn_save_Click;
			this.btn_audit.Click += this.btn_audit_Click;
			this.btn_exe.Click += this.btn_exe_Click;
			this.btn_menu2.MouseDown += this.btn_menu2_MouseDown;
			this.添加行AToolStripMenuItem.Click += this.添加行AToolStripMenuItem_Click;
			this.删除行RToolStripMenuItem.Click += this.删除行RToolStripMenuItem_Click;
			this.反向审核KToolStripMenuItem.Click += this.反向审核KToolStripMenuItem_Click;
			this.查看单据VToolStripMenuItem.Click += this.查看单据VToolStripMenuItem_Click;
			this.删除单据DToolStripMenuItem.Click += this.删除单据DToolStripMenuItem_Click;
			this.btn_zrzh.MouseClick += this.btn_zrzh_MouseClick;
			this.btn_jbr.MouseClick += this.btn_jbr_MouseClick;
			this.btn_ywlx.MouseClick += this.btn_ywlx_MouseClick;
			this.btn_dfdw.MouseClick += this.btn_dfdw_MouseClick;
			// Records the designer's splitter position as Panel1's minimum, so a double-click on
			// the splitter can restore it.
			this.splitContainer1.Panel1MinSize = this.splitContainer1.SplitterDistance;
			this.splitContainer1.MouseDoubleClick += this.splitContainer1_MouseDoubleClick;
			this.splitContainer2.MouseDoubleClick += this.splitContainer2_MouseDoubleClick;
		}

		private void frm_采购入库单_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		/// <summary>
		/// Acts only when the click's Y falls inside the splitter bar, from SplitterDistance to
		/// SplitterDistance + SplitterWidth. It then snaps the splitter back to the minimum stored
		/// in AddControlEvent.
		/// </summary>
		private void splitContainer1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (this.splitContainer1.SplitterDistance <= e.Y && e.Y <= this.splitContainer1.SplitterDistance + this.splitContainer1.SplitterWidth)
			{
				this.splitContainer1.SplitterDistance = this.splitContainer1.Panel1MinSize;
			}
		}

		/// <summary>
		/// Horizontal counterpart on X. It resets the splitter so the right-hand button panel gets
		/// the last 162 pixels of the container width.
		/// </summary>
		private void splitContainer2_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (this.splitContainer2.SplitterDistance <= e.X && e.X <= this.splitContainer2.SplitterDistance + this.splitContainer2.SplitterWidth)
			{
				this.splitContainer2.SplitterDistance = this.splitContainer2.Width - 162;
			}
		}

		/// <summary>
		/// These handlers open the lookup popups as the user types. LoadDataTable detaches them
		/// while filling the fields from code, and reattaches them afterwards.
		/// </summary>
		private void AddTxtEvent()
		{
			this.txt_jbr.TextChangedEvent += this.txt_jbr_TextChangedEvent;
			this.txt_zrzh.TextChangedEvent += this.txt_zrzh_TextChangedEvent;
			this.txt_ywlx.TextChangedEvent += this.txt_ywlx_TextChangedEvent;
			this.txt_dfdw.TextChangedEvent += this.txt_dfdw_TextChangedEvent;
		}

		private void RemoveTxtEvent()
		{
			this.txt_jbr.TextChangedEvent -= this.txt_jbr_TextChangedEvent;
			this.txt_zrzh.TextChangedEvent -= this.txt_zrzh_TextChangedEvent;
			this.txt_ywlx.TextChangedEvent -= this.txt_ywlx_TextChangedEvent;
			this.txt_dfdw.TextChangedEvent -= this.txt_dfdw_TextChangedEvent;
		}

		/// <summary>
		/// Creates four MyGridInput popups, one per lookup field. Each gets header captions, column
		/// widths, the table columns to show and the source table. Each is added to the form,
		/// raised to the front, and linked to its text box through ObjectControl, and its
		/// SelectItem handler copies the chosen row back.
		/// </summary>
		public void IntelliSense()
		{
			this.txtJbrInput = new MyGridInput();
			this.txtJbrInput.ResetField(this.txt_jbr, new string[]
			{
				"编号",
				"员工姓名",
				"职务"
			}, new short[]
			{
				30,
				80,
				100
			}, new string[]
			{
				"id",
				"xm",
				"zw"
			}, "ygzlb");
			this.Controls.Add(this.txtJbrInput);
			this.txtJbrInput.SelectItem += this.txtJbrInput_SelectItem;
			this.txtJbrInput.HiddenCheckBox();
			this.txtJbrInput.BringToFront();
			this.txt_jbr.ObjectControl = this.txtJbrInput;
			this.txtYwlxInput = new MyGridInput();
			this.txtYwlxInput.ResetField(this.txt_ywlx, new string[]
			{
				"编号",
				"业务类型"
			}, new short[]
			{
				30,
				180
			}, new string[]
			{
				"id",
				"mc"
			}, "ywlxb");
			this.Controls.Add(this.txtYwlxInput);
			this.txtYwlxInput.SelectItem += this.txtYwlxInput_SelectItem;
			this.txtYwlxInput.HiddenCheckBox();
			this.txtYwlxInput.BringToFront();
			this.txt_ywlx.ObjectControl = this.txtYwlxInput;
			this.txtDfdwInput = new MyGridInput();
			this.txtDfdwInput.ResetField(this.txt_dfdw, new string[]
			{
				"编号",
				"单位名称",
				"拼音编码"
			}, new short[]
			{
				30,
				180,
				60
			}, new string[]
			{
				"id",
				"dwmc",
				"pybm"
			}, "dwhzb");
			this.Controls.Add(this.txtDfdwInput);
			this.txtDfdwInput.SelectItem += this.txtdfdwInput_SelectItem;
			this.txtDfdwInput.HiddenCheckBox();
			this.txtDfdwInput.BringToFront();
			this.txt_dfdw.ObjectControl = this.txtDfdwInput;
			this.txtZrzhInput = new MyGridInput();
			this.txtZrzhInput.ResetField(this.txt_zrzh, new string[]
			{
				"编号",
				"账户名称",
				"账号"
			}, new short[]
			{
				30,
				60,
				120
			}, new string[]
			{
				"id",
				"zhmc",
				"zh"
			}, "yhzhb");
			this.Controls.Add(this.txtZrzhInput);
			this.txtZrzhInput.SelectItem += this.txtZrzhInput_SelectItem;
			this.txtZrzhInput.HiddenCheckBox();
			this.txtZrzhInput.BringToFront();
			this.txt_zrzh.ObjectControl = this.txtZrzhInput;
		}

		/// <summary>
		/// Uses the first selected id to fetch the type name. The text box's change handler is
		/// detached while Text is set, so the assignment doesn't reopen the popup. The Id and the
		/// account label and colour are only updated when a row is found.
		/// </summary>
		private void txtYwlxInput_SelectItem(object sender, SelectEventArgs e)
		{
			Stt.cmd.CommandText = "select mc from ywlxb where id = @sn";
			Stt.cmd.Parameters.AddWithValue("@sn", e.SelectedIds[0]);
			Stt.reader = Stt.cmd.ExecuteReader();
			this.txt_ywlx.TextChangedEvent -= this.txt_ywlx_TextChangedEvent;
			if (Stt.reader.Read())
			{
				this.txt_ywlx.Text = Convert.ToString(Stt.reader.GetValue(0));
				this.txt_ywlx.Id = e.SelectedIds[0];
				this.SetType(this.txt_ywlx.Id);
			}
			Stt.reader.Close();
			this.txt_ywlx.TextChangedEvent += this.txt_ywlx_TextChangedEvent;
		}

		/// <summary>
		/// Decides from txt_ywlx.Id, which every caller passes as id. The jclxid type relabels the
		/// account field and shows the amount in red. Any other type, including 0, gets the other
		/// label and green.
		/// </summary>
		private void SetType(int id)
		{
			if (this.txt_ywlx.Id == this.jclxid)
			{
				this.lbl_zhmc.Text = "转出账户";
				this.txt_je.ForeColor = Color.Red;
				return;
			}
			this.lbl_zhmc.Text = "转入账户";
			this.txt_je.ForeColor = Color.Green;
		}

		/// <summary>
		/// Same pattern as the type lookup. It reads dwmc for the first selected id and sets both
		/// Text and Id, with the change handler detached.
		/// </summary>
		private void txtdfdwInput_SelectItem(object sender, SelectEventArgs e)
		{
			Stt.cmd.CommandText = "select dwmc from dwhzb where id = @sn";
			Stt.cmd.Parameters.AddWithValue("@sn", e.SelectedIds[0]);
			Stt.reader = Stt.cmd.ExecuteReader();
			this.txt_dfdw.TextChangedEvent -= this.txt_dfdw_TextChangedEvent;
			if (Stt.reader.Read())
			{
				this.txt_dfdw.Text = Convert.ToString(Stt.reader.GetValue(0));
				this.txt_dfdw.Id = e.SelectedIds[0];
			}
			Stt.reader.Close();
			this.txt_dfdw.TextChangedEvent += this.txt_dfdw_TextChangedEvent;
		}

		/// <summary>
		/// Reads the account's zhmc for the first selected id. The Id set here is what Exe checks
		/// and what SaveHzb stores as zhid.
		/// </summary>
		private void txtZrzhInput_SelectItem(object sender, SelectEventArgs e)
		{
			Stt.cmd.CommandText = "select zhmc from yhzhb where id = @sn";
			Stt.cmd.Parameters.AddWithValue("@sn", e.SelectedIds[0]);
			Stt.reader = Stt.cmd.ExecuteReader();
			this.txt_zrzh.TextChangedEvent -= this.txt_zrzh_TextChangedEvent;
			if (Stt.reader.Read())
			{
				this.txt_zrzh.Text = Convert.ToString(Stt.reader.GetValue(0));
				this.txt_zrzh.Id = e.SelectedIds[0];
			}
			Stt.reader.Close();
			this.txt_zrzh.TextChangedEvent += this.txt_zrzh_TextChangedEvent;
		}

		/// <summary>
		/// Reads the employee's xm for the first selected id and stores it with its Id, with the
		/// change handler detached.
		/// </summary>
		private void txtJbrInput_SelectItem(object sender, SelectEventArgs e)
		{
			Stt.cmd.CommandText = "select xm from ygzlb where id = @sn";
			Stt.cmd.Parameters.AddWithValue("@sn", e.SelectedIds[0]);
			Stt.reader = Stt.cmd.ExecuteReader();
			this.txt_jbr.TextChangedEvent -= this.txt_jbr_TextChangedEvent;
			if (Stt.reader.Read())
			{
				this.txt_jbr.Text = Convert.ToString(Stt.reader.GetValue(0));
				this.txt_jbr.Id = e.SelectedIds[0];
			}
			Stt.reader.Close();
			this.txt_jbr.TextChangedEvent += this.txt_jbr_TextChangedEvent;
		}

		/// <summary>
		/// Typing in any lookup box reopens its popup exactly as clicking the arrow button would,
		/// so the handlers are called with null arguments.
		/// </summary>
		private void txt_ywlx_TextChangedEvent(object sender, EventArgs e)
		{
			this.btn_ywlx_MouseClick(null, null);
		}

		private void txt_zrzh_TextChangedEvent(object sender, EventArgs e)
		{
			this.btn_zrzh_MouseClick(null, null);
		}

		private void txt_jbr_TextChangedEvent(object sender, EventArgs e)
		{
			this.btn_jbr_MouseClick(null, null);
		}

		private void txt_dfdw_TextChangedEvent(object sender, EventArgs e)
		{
			this.btn_dfdw_MouseClick(null, null);
		}

		/// <summary>
		/// Unlike the other lookups, the type popup ignores the typed text. It is limited by a
		/// filter string to the two ids found in the constructor, giving a clause like "id =3 or id
		/// = 7".
		/// </summary>
		private void btn_ywlx_MouseClick(object sender, MouseEventArgs e)
		{
			this.txt_ywlx.Focus();
			Point point = new Point(this.txt_ywlx.Location.X, this.txt_ywlx.Bounds.Bottom - 11);
			Stt.ClearStringBuider();
			Stt.StringBuilder.Append("id =");
			Stt.StringBuilder.Append(this.jclxid);
			Stt.StringBuilder.Append(" or id = ");
			Stt.StringBuilder.Append(this.shjclxid);
			this.txtYwlxInput.LoadWord(Stt.StringBuilder.ToString(), point);
		}

		/// <summary>
		/// Passes the column to match and the current text to the popup. The popup is placed at the
		/// box's left edge, 11 pixels above its bottom.
		/// </summary>
		private void btn_zrzh_MouseClick(object sender, MouseEventArgs e)
		{
			this.txt_zrzh.Focus();
			string word = this.txt_zrzh.Text;
			Point point = new Point(this.txt_zrzh.Location.X, this.txt_zrzh.Bounds.Bottom - 11);
			this.txtZrzhInput.LoadWord("zhmc", word, point);
		}

		private void btn_jbr_MouseClick(object sender, MouseEventArgs e)
		{
			this.txt_jbr.Focus();
			string word = this.txt_jbr.Text;
			Point point = new Point(this.txt_jbr.Location.X, this.txt_jbr.Bounds.Bottom - 11);
			this.txtJbrInput.LoadWord("xm", word, point);
		}

		private void btn_dfdw_MouseClick(object sender, MouseEventArgs e)
		{
			this.txt_dfdw.Focus();
			string word = this.txt_dfdw.Text;
			Point point = new Point(this.txt_dfdw.Location.X, this.txt_dfdw.Bounds.Bottom - 11);
			this.txtDfdwInput.LoadWord("dwmc", word, point);
		}

		private void btn_return_Click(object sender, EventArgs e)
		{
			base.SendToBack();
		}

		private void btn_close_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void btn_menu1_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.menu1.Show(this.btn_menu1, new Point(0, this.btn_menu1.Height - 1));
			}
		}

		private void btn_menu2_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.menu2.Show(this.btn_menu2, new Point(0, this.btn_menu2.Height - 1));
			}
		}

		/// <summary>
		/// Steps down from the current id one value at a time and loads the first id that still has
		/// a row. Deleted ids are skipped. If nothing exists down to id 1, it shows a message and
		/// the current record stays.
		/// </summary>
		private void btn_forward_Click(object sender, EventArgs e)
		{
			bool flag = false;
			for (int i = this.selectedHzbID - 1; i > 0; i--)
			{
				Stt.cmd.CommandText = "select * from jkjcb where id = @i";
				Stt.cmd.Parameters.AddWithValue("@i", i);
				Stt.reader = Stt.cmd.ExecuteReader();
				if (Stt.reader.HasRows)
				{
					flag = true;
					Stt.reader.Close();
					this.LoadDataTable(i);
					break;
				}
				Stt.reader.Close();
			}
			if (!flag)
			{
				MessageBox.Show("没有要显示的单据。", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Question);
			}
		}

		/// <summary>
		/// Scans upward from the current id to max(rowid). It returns without a message when the
		/// table is empty, and shows one if no later row exists.
		/// </summary>
		private void btn_next_Click(object sender, EventArgs e)
		{
			Stt.cmd.CommandText = "select max(rowid) from jkjcb";
			object obj = Stt.cmd.ExecuteScalar();
			int num;
			if (obj != null && obj != DBNull.Value)
			{
				num = Convert.ToInt32(obj);
			}
			else
			{
				return;
			}
			bool flag = false;
			for (int i = this.selectedHzbID + 1; i <= num; i++)
			{
				Stt.cmd.CommandText = "select * from jkjcb where id = @i";
				Stt.cmd.Parameters.AddWithValue("@i", i);
				Stt.reader = Stt.cmd.ExecuteReader();
				if (Stt.reader.HasRows)
				{
					flag = true;
					Stt.reader.Close();
					this.LoadDataTable(i);
					break;
				}
				Stt.reader.Close();
			}
			if (!flag)
			{
				MessageBox.Show("没有要显示的单据。", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Question);
			}
		}

		private void btn_save_Click(object sender, EventArgs e)
		{
			this.Save();
		}

		private void btn_audit_Click(object sender, EventArgs e)
		{
			this.Audit();
		}

		private void btn_exe_Click(object sender, EventArgs e)
		{
			this.Exe();
		}

		private bool Save()
		{
			return this.SaveHzb();
		}

		public bool SaveHzb()
		{
			this.hzbValues[0] = this.selectedHzbID;
			this.hzbValues[1] = this.lbl_fsrq.DateTime;
			this.hzbValues[2] = Common.GetDjState(this.lbl_djzt.Text);
			this.hzbValues[3] = this.txt_jbr.Id;
			this.hzbValues[4] = this.txt_dfdw.Id;
			this.hzbValues[5] = this.txt_zrzh.Id;
			// A jclxid-type amount is stored negative: entering 500 saves -500. If the text
			// doesn't convert, the exception is swallowed and slot 6 keeps its earlier value,
			// usually what HzbToUI loaded.
			try
			{
				if (this.txt_ywlx.Id == this.jclxid)
				{
					this.hzbValues[6] = -Ins.ToDecimal(this.txt_je.Text.Trim());
				}
				else
				{
					this.hzbValues[6] = Ins.ToDecimal(this.txt_je.Text.Trim());
				}
			}
			catch
			{
			}
			this.hzbValues[7] = this.txt_zy.Text;
			Stt.StringBuilder.Remove(0, Stt.StringBuilder.Length);
			Stt.StringBuilder.Append("update jkjcb set ");
			Stt.StringBuilder.Append("fsrq = @hzb1, djzt = @hzb2,jbrid = @hzb3, dwid = @hzb4,zhid = @hzb5, je =@hzb6,bz = @hzb7");
			Stt.StringBuilder.Append(" where id = @hzb0");
			Stt.cmd.CommandText = Stt.StringBuilder.ToString();
			for (int i = 0; i < 8; i++)
			{
				Stt.cmd.Parameters.AddWithValue("@hzb" + i, this.hzbValues[i]);
			}
			Stt.cmd.ExecuteNonQuery();
			this.SetUIState(BillState.Saved);
			return true;
		}

		/// <summary>
		/// The first test passes when state has none of Saved's bits. In that case it saves first
		/// and stops if the save returns false. It then asks for confirmation, and Cancel leaves
		/// the state unchanged.
		/// </summary>
		private bool Audit()
		{
			if ((BillState.Saved & this.state) == BillState.New && !this.Save())
			{
				return false;
			}
			if (MessageBox.Show("审核后将不可更改，您确定要审核该单据吗？", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
			{
				return false;
			}
			this.UpdateDocumentState(BillState.Audit);
			return true;
		}

		/// <summary>
		/// An account must be chosen first. If the state has none of Audit's bits, it audits first,
		/// which may in turn save first and ask for confirmation.
		/// </summary>
		private bool Exe()
		{
			if (this.txt_zrzh.Id == 0)
			{
				MessageBox.Show("请选择账户！", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			if ((BillState.Audit & this.state) == BillState.New && !this.Audit())
			{
				return false;
			}
			decimal d;
			// An unparsable amount leaves d at 0. The sign then follows the type. For example,
			// with balance 1000 and 300 of the jclxid type, d becomes -300 and the new zhye is
			// 700. The other type adds 300, giving 1300.
			decimal.TryParse(this.txt_je.Text.Trim(), out d);
			if (this.txt_ywlx.Id == this.jclxid)
			{
				d = -d;
			}
			// The balance read, the balance write and the state change to Exe all run in one
			// transaction. Commit is called only after the state update.
			Stt.trans = Stt.conn.BeginTransaction();
			Stt.cmd.CommandText = "select zhye from yhzhb where id = @s1 limit 1";
			Stt.cmd.Parameters.AddWithValue("@s1", this.txt_zrzh.Id);
			decimal d2 = Ins.ToDecimal(Stt.cmd.ExecuteScalar());
			d2 += d;
			Stt.cmd.CommandText = "update yhzhb set zhye = @je where id = @s2";
			Stt.cmd.Parameters.AddWithValue("@s2", this.txt_zrzh.Id);
			Stt.cmd.Parameters.AddWithValue("@je", d2);
			Stt.cmd.ExecuteNonQuery();
			this.UpdateDocumentState(BillState.Exe);
			Stt.trans.Commit();
			return true;
		}

		/// <summary>
		/// Returns early if the reader has no row. Otherwise it copies all eleven columns and
		/// closes the reader before touching the UI. Each field is filled in its own try, so one
		/// bad value does not stop the others. A failed lookup field is cleared to null text and Id
		/// 0.
		/// </summary>
		public void HzbToUI(SQLiteDataReader dr)
		{
			if (dr.Read())
			{
				for (int i = 0; i < this.hzbValues.Length; i++)
				{
					this.hzbValues[i] = dr.GetValue(i);
				}
			}
			else
			{
				return;
			}
			dr.Close();
			try
			{
				this.selectedHzbID = Convert.ToInt32(this.hzbValues[0]);
			}
			catch
			{
			}
			try
			{
				this.lbl_fsrq.DateTime = Convert.ToInt64(this.hzbValues[1]);
				this.lbl_fsrq.Text = this.lbl_fsrq.StringDateTime;
			}
			catch
			{
			}
			try
			{
				this.lbl_djbh.Text = this.GetDjNum(Convert.ToString(this.hzbValues[0]));
			}
			catch
			{
			}
			try
			{
				this.txt_jbr.Text = Convert.ToString(this.hzbValues[8]);
				this.txt_jbr.Id = Convert.ToInt32(this.hzbValues[3]);
			}
			catch
			{
				this.txt_jbr.Text = null;
				this.txt_jbr.Id = 0;
			}
			try
			{
				this.txt_dfdw.Text = Convert.ToString(this.hzbValues[9]);
				this.txt_dfdw.Id = Convert.ToInt32(this.hzbValues[4]);
			}
			catch
			{
				this.txt_dfdw.Text = null;
				this.txt_dfdw.Id = 0;
			}
			try
			{
				this.txt_zrzh.Text = Convert.ToString(this.hzbValues[10]);
				this.txt_zrzh.Id = Convert.ToInt32(this.hzbValues[5]);
			}
			catch
			{
				this.txt_zrzh.Text = null;
				this.txt_zrzh.Id = 0;
			}
			// Rebuilds the type from the sign of the stored amount. For example, -500 shows
			// "500.00" and selects the jclxid type, while 500 selects shjclxid. With 0 or null,
			// the amount and type fields keep whatever they held before.
			decimal d = 0m;
			try
			{
				d = Convert.ToDecimal(this.hzbValues[6]);
			}
			catch
			{
				this.txt_ywlx.Text = null;
				this.txt_ywlx.Id = 0;
				this.txt_je.Text = null;
			}
			if (d != 0m)
			{
				this.txt_je.Text = string.Format("{0:N2}", Math.Abs(d));
				if (d < 0m)
				{
					this.txt_ywlx.Text = "借出";
					this.txt_ywlx.Id = this.jclxid;
				}
				else
				{
					this.txt_ywlx.Text = "收回借款";
					this.txt_ywlx.Id = this.shjclxid;
				}
				this.SetType(this.txt_ywlx.Id);
			}
			try
			{
				this.txt_zy.Text = Convert.ToString(this.hzbValues[7]);
			}
			catch
			{
				this.txt_zy.Text = null;
			}
			// A state that can't be converted leaves both state and the buttons as they were.
			try
			{
				this.state = (BillState)Convert.ToInt32(this.hzbValues[2]);
				this.SetUIState(this.state);
			}
			catch
			{
			}
		}

		/// <summary>
		/// The joins bring in the handler, account and counterparty names as columns 8 to 10 for
		/// HzbToUI. Because they are left joins, a missing related row gives a null name instead of
		/// dropping the record. The id is an int, so appending it to the SQL text inserts only
		/// digits.
		/// </summary>
		public void LoadDataTable(int id)
		{
			this.RemoveTxtEvent();
			Stt.trans = Stt.conn.BeginTransaction();
			Stt.ClearStringBuider();
			Stt.StringBuilder.Append("select jkjcb.id,fsrq,djzt,jbrid,dwid,zhid,je,jkjcb.bz,");
			Stt.StringBuilder.Append("ygzlb.xm,dwhzb.dwmc,yhzhb.zhmc from jkjcb left join ygzlb on jkjcb.jbrid = ygzlb.id");
			Stt.StringBuilder.Append(" left join yhzhb on yhzhb.id = jkjcb.zhid left join dwhzb on dwhzb.id = jkjcb.dwid where jkjcb.id=");
			Stt.StringBuilder.Append(id);
			Stt.cmd.CommandText = Stt.StringBuilder.ToString();
			Stt.reader = Stt.cmd.ExecuteReader();
			if (Stt.reader.HasRows)
			{
				this.HzbToUI(Stt.reader);
			}
			Stt.reader.Close();
			Stt.trans.Commit();
			this.AddTxtEvent();
		}

		/// <summary>
		/// Persists the new state as its integer value for the current record, then refreshes the
		/// label and buttons.
		/// </summary>
		private void UpdateDocumentState(BillState state)
		{
			Stt.cmd.CommandText = "update jkjcb set djzt = @state where id = @sn";
			Stt.cmd.Parameters.AddWithValue("@state", (int)state);
			Stt.cmd.Parameters.AddWithValue("@sn", this.selectedHzbID);
			Stt.cmd.ExecuteNonQuery();
			this.SetUIState(state);
		}

		/// <summary>
		/// Saved or lower allows editing, audit, execute and reverse audit, each within its
		/// permission. Audit locks editing and audit but leaves execute and reverse audit on. Exe
		/// disables all four. Any other value only updates the label and the stored state.
		/// </summary>
		private void SetUIState(BillState state)
		{
			this.state = state;
			this.lbl_djzt.Text = Common.GetDjState(state);
			if (state <= BillState.Saved)
			{
				this.SetAuditStatus(false);
				this.SetExeStatus(false);
				return;
			}
			if (state == BillState.Audit)
			{
				this.SetAuditStatus(true);
				this.SetExeStatus(false);
				return;
			}
			if (state != BillState.Exe)
			{
				return;
			}
			this.SetAuditStatus(true);
			this.SetExeStatus(true);
		}

		/// <summary>
		/// On an empty table, max(rowid) is DBNull, so num stays 0 and a new record is made.
		/// Otherwise the newest record is reused when its djzt is null or 0, and a new one is
		/// created when it has any other state.
		/// </summary>
		private void Check_hzb()
		{
			Stt.cmd.CommandText = "select max(rowid)from jkjcb";
			object obj = Stt.cmd.ExecuteScalar();
			int num = 0;
			if (obj != null && obj != DBNull.Value)
			{
				num = Convert.ToInt32(obj);
			}
			if (obj == null || num == 0)
			{
				this.CreateNewTable();
				return;
			}
			Stt.cmd.CommandText = "select djzt from jkjcb where id = @n";
			Stt.cmd.Parameters.AddWithValue("@n", num);
			obj = Stt.cmd.ExecuteScalar();
			this.selectedHzbID = num;
			if (obj != null && obj != DBNull.Value)
			{
				num = Convert.ToInt32(obj);
			}
			if (obj == null || obj == DBNull.Value || num == 0)
			{
				this.LoadDataTable(this.selectedHzbID);
			}
			else
			{
				this.CreateNewTable();
			}
			Stt.reader.Close();
		}

		/// <summary>
		/// Inserts a record holding only the current time in ticks and state 0. It then takes
		/// max(rowid) as the new id and loads it, which fills the UI and the bill number.
		/// </summary>
		private void CreateNewTable()
		{
			Stt.cmd.CommandText = "insert into jkjcb (fsrq,djzt)values(@v1,@v2)";
			Stt.cmd.Parameters.AddWithValue("@v1", DateTime.Now.Ticks);
			Stt.cmd.Parameters.AddWithValue("@v2", 0);
			Stt.cmd.ExecuteNonQuery();
			Stt.cmd.CommandText = "select max(rowid)from jkjcb";
			this.selectedHzbID = Convert.ToInt32(Stt.cmd.ExecuteScalar());
			this.LoadDataTable(this.selectedHzbID);
		}

		private void 导入IToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void 导出EToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void 布局LToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void 打印预览VToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void 输出图片OToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
		{
		}

		/// <summary>
		/// Both launchers swallow any exception from Process.Start, so a missing program shows
		/// nothing.
		/// </summary>
		private void 计算CToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				Process.Start("C://Windows//System32//calc.exe");
			}
			catch
			{
			}
		}

		private void 帮助HToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				Process.Start("help.chm");
			}
			catch
			{
			}
		}

		private void 添加行AToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void 删除行RToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Allowed only when the state label text ends with "审核", and only after confirmation. It
		/// then returns the record to Saved, which re-enables editing through SetUIState.
		/// </summary>
		private void 反向审核KToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!this.lbl_djzt.Text.EndsWith("审核"))
			{
				MessageBox.Show("只有当单据为审核状态时才能反审！", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Question);
				return;
			}
			if (MessageBox.Show("反审后单据将恢复为草稿状态，您确定要反审该单据吗？", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
			{
				return;
			}
			this.UpdateDocumentState(BillState.Saved);
		}

		/// <summary>
		/// Shows the search dialog for jkjcb and loads the chosen id only when the dialog closes
		/// with OK.
		/// </summary>
		private void 查看单据VToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frm_单据检索 dialog = new frm_单据检索("jkjcb");
			if (DialogResult.OK == ((Form)dialog).ShowDialog())
			{
				this.LoadDataTable(dialog.SelectedId);
			}
		}

		/// <summary>
		/// After confirmation, deletes the current record by id and closes the form without loading
		/// another record.
		/// </summary>
		private void 删除单据DToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("删除后不可恢复，确定要删除当前单据吗？", "Excel进销存 V3.5旗舰版", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
			{
				return;
			}
			Stt.reader.Close();
			Stt.cmd.CommandText = "delete from jkjcb where id = @hzbid";
			Stt.cmd.Parameters.AddWithValue("@hzbid", this.selectedHzbID);
			Stt.cmd.ExecuteNonQuery();
			base.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.lbl_fsrq = new MyDateTimePicker();
			this.lbl_djbh = new MyDateTimePicker();
			this.splitContainer1 = new MySplitContainer();
			this.btn_dfdw = new MyButtonFlat();
			this.txt_dfdw = new MyTextBox();
			this.btn_jbr = new MyButtonFlat();
			this.txt_zy = new MyTextBox();
			this.txt_je = new MyTextBox();
			this.txt_jbr = new MyTextBox();
			this.btn_ywlx = new MyButtonFlat();
			this.txt_ywlx = new MyTextBox();
			this.label3 = new Label();
			this.label12 = new Label();
			this.lbl_je = new Label();
			this.lbl_djzt = new MyDateTimePicker();
			this.btn_zrzh = new MyButtonFlat();
			this.label8 = new Label();
			this.txt_zrzh = new MyTextBox();
			this.label7 = new Label();
			this.label6 = new Label();
			this.label5 = new Label();
			this.label4 = new Label();
			this.lbl_zhmc = new Label();
			this.label1 = new Label();
			this.label9 = new Label();
			this.label10 = new Label();
			this.splitContainer2 = new MySplitContainer();
			this.btn_exe = new MyButton();
			this.btn_menu2 = new MyButton();
			this.btn_menu1 = new MyButton();
			this.btn_next = new MyButton();
			this.btn_forward = new MyButton();
			this.btn_save = new MyButton();
			this.btn_audit = new MyButton();
			this.btn_close = new MyButton();
			this.btn_return = new MyButton();
			this.导出EToolStripMenuItem = new ToolStripMenuItem();
			this.帮助HToolStripMenuItem = new ToolStripMenuItem();
			this.导入IToolStripMenuItem = new ToolStripMenuItem();
			this.menu1 = new ContextMenuStrip(this.components);
			this.布局LToolStripMenuItem = new ToolStripMenuItem();
			this.打印PToolStripMenuItem = new ToolStripMenuItem();
			this.打印预览VToolStripMenuItem = new ToolStripMenuItem();
			this.输出图片OToolStripMenuItem = new ToolStripMenuItem();
			this.计算CToolStripMenuItem = new ToolStripMenuItem();
			this.删除单据DToolStripMenuItem = new ToolStripMenuItem();
			this.查看单据VToolStripMenuItem = new ToolStripMenuItem();
			this.反向审核KToolStripMenuItem = new ToolStripMenuItem();
			this.menu2 = new ContextMenuStrip(this.components);
			this.添加行AToolStripMenuItem = new ToolStripMenuItem();
			this.删除行RToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem1 = new ToolStripSeparator();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.menu1.SuspendLayout();
			this.menu2.SuspendLayout();
			base.SuspendLayout();
			this.lbl_fsrq.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lbl_fsrq.DateTime = 0L;
			this.lbl_fsrq.Font = new Font("微软雅黑", 10.5f, FontStyle.Italic, GraphicsUnit.Point, 134);
			this.lbl_fsrq.Location = new Point(769, 45);
			this.lbl_fsrq.Name = "lbl_fsrq";
			this.lbl_fsrq.Size = new Size(131, 20);
			this.lbl_fsrq.TabIndex = 59;
			this.lbl_fsrq.Text = "2012-06-12";
			this.lbl_djbh.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lbl_djbh.DateTime = 0L;
			this.lbl_djbh.Font = new Font("微软雅黑", 10.5f, FontStyle.Italic, GraphicsUnit.Point, 134);
			this.lbl_djbh.Location = new Point(769, 12);
			this.lbl_djbh.Name = "lbl_djbh";
			this.lbl_djbh.Size = new Size(131, 20);
			this.lbl_djbh.TabIndex = 58;
			this.lbl_djbh.Text = "No123456789";
			this.splitContainer1.Dock = DockStyle.Fill;
			this.splitContainer1.FixedPanel = FixedPanel.Panel1;
			this.splitContainer1.Location = new Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = Orientation.Horizontal;
			this.splitContainer1.Panel1.Controls.Add(this.btn_dfdw);
			this.splitContainer1.Panel1.Controls.Add(this.txt_dfdw);
			this.splitContainer1.Panel1.Controls.Add(this.btn_jbr);
			this.splitContainer1.Panel1.Controls.Add(this.txt_zy);
			this.splitContainer1.Panel1.Controls.Add(this.txt_je);
			this.splitContainer1.Panel1.Controls.Add(this.txt_jbr);
			this.splitContainer1.Panel1.Controls.Add(this.btn_ywlx);
			this.splitContainer1.Panel1.Controls.Add(this.txt_ywlx);
			this.splitContainer1.Panel1.Controls.Add(this.label3);
			this.splitContainer1.Panel1.Controls.Add(this.label12);
			this.splitContainer1.Panel1.Controls.Add(this.lbl_je);
			this.splitContainer1.Panel1.Controls.Add(this.lbl_fsrq);
			this.splitContainer1.Panel1.Controls.Add(this.lbl_djbh);
			this.splitContainer1.Panel1.Controls.Add(this.lbl_djzt);
			this.splitContainer1.Panel1.Controls.Add(this.btn_zrzh);
			this.splitContainer1.Panel1.Controls.Add(this.label8);
			this.splitContainer1.Panel1.Controls.Add(this.txt_zrzh);
			this.splitContainer1.Panel1.Controls.Add(this.label7);
			this.splitContainer1.Panel1.Controls.Add(this.label6);
			this.splitContainer1.Panel1.Controls.Add(this.label5);
			this.splitContainer1.Panel1.Controls.Add(this.label4);
			this.splitContainer1.Panel1.Controls.Add(this.lbl_zhmc);
			this.splitContainer1.Panel1.Controls.Add(this.label1);
			this.splitContainer1.Panel1.Controls.Add(this.label9);
			this.splitContainer1.Panel1.Controls.Add(this.label10);
			this.splitContainer1.Panel1.RightToLeft = RightToLeft.No;
			this.splitContainer1.Panel2.RightToLeft = RightToLeft.No;
			this.splitContainer1.Size = new Size(900, 629);
			this.splitContainer1.SplitterDistance = 569;
			this.splitContainer1.TabIndex = 0;
			this.btn_dfdw.Img = Resources.小箭头;
			this.btn_dfdw.Location = new Point(353, 128);
			this.btn_dfdw.Name = "btn_dfdw";
			this.btn_dfdw.Size = new Size(16, 16);
			this.btn_dfdw.TabIndex = 64;
			this.btn_dfdw.Text = "myButtonFlat1";
			this.txt_dfdw.BackColor = Color.Transparent;
			this.txt_dfdw.CancelValidateText = false;
			this.txt_dfdw.DateTime = 0L;
			this.txt_dfdw.Font = new Font("宋体", 9f);
			this.txt_dfdw.Id = 0;
			this.txt_dfdw.Location = new Point(72, 130);
			this.txt_dfdw.MinimumSize = new Size(22, 26);
			this.txt_dfdw.Name = "txt_dfdw";
			this.txt_dfdw.ObjectControl = null;
			this.txt_dfdw.ReadOnly = false;
			this.txt_dfdw.Size = new Size(291, 26);
			this.txt_dfdw.TabIndex = 4;
			this.btn_jbr.Img = Resources.小箭头;
			this.btn_jbr.Location = new Point(163, 101);
			this.btn_jbr.Name = "btn_jbr";
			this.btn_jbr.Size = new Size(16, 16);
			this.btn_jbr.TabIndex = 20;
			this.btn_jbr.Text = "myButtonFlat2";
			this.txt_zy.BackColor = Color.Transparent;
			this.txt_zy.CancelValidateText = true;
			this.txt_zy.DateTime = 0L;
			this.txt_zy.Font = new Font("宋体", 9f);
			this.txt_zy.Id = 0;
			this.txt_zy.Location = new Point(72, 159);
			this.txt_zy.MinimumSize = new Size(22, 26);
			this.txt_zy.Name = "txt_zy";
			this.txt_zy.ObjectControl = null;
			this.txt_zy.ReadOnly = false;
			this.txt_zy.Size = new Size(815, 26);
			this.txt_zy.TabIndex = 5;
			this.txt_je.BackColor = Color.Transparent;
			this.txt_je.CancelValidateText = true;
			this.txt_je.DateTime = 0L;
			this.txt_je.Font = new Font("宋体", 9f);
			this.txt_je.Id = 0;
			this.txt_je.Location = new Point(262, 103);
			this.txt_je.MinimumSize = new Size(22, 26);
			this.txt_je.Name = "txt_je";
			this.txt_je.ObjectControl = null;
			this.txt_je.ReadOnly = false;
			this.txt_je.Size = new Size(100, 26);
			this.txt_je.TabIndex = 3;
			this.txt_jbr.BackColor = Color.Transparent;
			this.txt_jbr.CancelValidateText = false;
			this.txt_jbr.DateTime = 0L;
			this.txt_jbr.Font = new Font("宋体", 9f);
			this.txt_jbr.Id = 0;
			this.txt_jbr.Location = new Point(72, 103);
			this.txt_jbr.MinimumSize = new Size(22, 26);
			this.txt_jbr.Name = "txt_jbr";
			this.txt_jbr.ObjectControl = null;
			this.txt_jbr.ReadOnly = false;
			this.txt_jbr.Size = new Size(100, 26);
			this.txt_jbr.TabIndex = 2;
			this.btn_ywlx.Img = Resources.小箭头;
			this.btn_ywlx.Location = new Point(162, 76);
			this.btn_ywlx.Name = "btn_ywlx";
			this.btn_ywlx.Size = new Size(16, 16);
			this.btn_ywlx.TabIndex = 67;
			this.btn_ywlx.Text = "myButtonFlat1";
			this.txt_ywlx.BackColor = Color.Transparent;
			this.txt_ywlx.CancelValidateText = false;
			this.txt_ywlx.DateTime = 0L;
			this.txt_ywlx.Font = new Font("宋体", 9f);
			this.txt_ywlx.Id = 0;
			this.txt_ywlx.Location = new Point(71, 78);
			this.txt_ywlx.MinimumSize = new Size(22, 26);
			this.txt_ywlx.Name = "txt_ywlx";
			this.txt_ywlx.ObjectControl = null;
			this.txt_ywlx.ReadOnly = false;
			this.txt_ywlx.Size = new Size(100, 26);
			this.txt_ywlx.TabIndex = 0;
			this.label3.AutoSize = true;
			this.label3.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label3.Location = new Point(12, 78);
			this.label3.Name = "label3";
			this.label3.Size = new Size(65, 12);
			this.label3.TabIndex = 66;
			this.label3.Text = "业务类型：";
			this.label12.AutoSize = true;
			this.label12.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label12.Location = new Point(12, 130);
			this.label12.Name = "label12";
			this.label12.Size = new Size(65, 12);
			this.label12.TabIndex = 63;
			this.label12.Text = "对方单位：";
			this.lbl_je.AutoSize = true;
			this.lbl_je.Location = new Point(203, 103);
			this.lbl_je.Name = "lbl_je";
			this.lbl_je.Size = new Size(65, 12);
			this.lbl_je.TabIndex = 60;
			this.lbl_je.Text = "发生金额：";
			this.lbl_djzt.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lbl_djzt.DateTime = 0L;
			this.lbl_djzt.Font = new Font("微软雅黑", 10.5f, FontStyle.Italic);
			this.lbl_djzt.Location = new Point(769, 78);
			this.lbl_djzt.Name = "lbl_djzt";
			this.lbl_djzt.Size = new Size(131, 20);
			this.lbl_djzt.TabIndex = 57;
			this.lbl_djzt.Text = "1-草稿";
			this.btn_zrzh.Img = Resources.小箭头;
			this.btn_zrzh.Location = new Point(353, 76);
			this.btn_zrzh.Name = "btn_zrzh";
			this.btn_zrzh.Size = new Size(16, 16);
			this.btn_zrzh.TabIndex = 19;
			this.btn_zrzh.Text = "myButtonFlat1";
			this.label8.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.label8.AutoSize = true;
			this.label8.Font = new Font("微软雅黑", 10.5f, FontStyle.Italic);
			this.label8.Location = new Point(688, 78);
			this.label8.Name = "label8";
			this.label8.Size = new Size(79, 20);
			this.label8.TabIndex = 12;
			this.label8.Text = "单据状态：";
			this.txt_zrzh.BackColor = Color.Transparent;
			this.txt_zrzh.CancelValidateText = false;
			this.txt_zrzh.DateTime = 0L;
			this.txt_zrzh.Font = new Font("宋体", 9f);
			this.txt_zrzh.Id = 0;
			this.txt_zrzh.Location = new Point(262, 78);
			this.txt_zrzh.MinimumSize = new Size(22, 26);
			this.txt_zrzh.Name = "txt_zrzh";
			this.txt_zrzh.ObjectControl = null;
			this.txt_zrzh.ReadOnly = false;
			this.txt_zrzh.Size = new Size(100, 26);
			this.txt_zrzh.TabIndex = 1;
			this.label7.Anchor = AnchorStyles.Top;
			this.label7.AutoSize = true;
			this.label7.Font = new Font("宋体", 15f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.label7.Location = new Point(376, 9);
			this.label7.Name = "label7";
			this.label7.Size = new Size(135, 20);
			this.label7.TabIndex = 6;
			this.label7.Text = "借款（借出）";
			this.label6.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.label6.AutoSize = true;
			this.label6.Font = new Font("微软雅黑", 10.5f, FontStyle.Italic, GraphicsUnit.Point, 134);
			this.label6.Location = new Point(688, 45);
			this.label6.Name = "label6";
			this.label6.Size = new Size(79, 20);
			this.label6.TabIndex = 5;
			this.label6.Text = "发生日期：";
			this.label5.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.label5.AutoSize = true;
			this.label5.Font = new Font("微软雅黑", 10.5f, FontStyle.Italic, GraphicsUnit.Point, 134);
			this.label5.Location = new Point(688, 12);
			this.label5.Name = "label5";
			this.label5.Size = new Size(79, 20);
			this.label5.TabIndex = 4;
			this.label5.Text = "单据编号：";
			this.label4.AutoSize = true;
			this.label4.Location = new Point(12, 159);
			this.label4.Name = "label4";
			this.label4.Size = new Size(65, 12);
			this.label4.TabIndex = 3;
			this.label4.Text = "摘    要：";
			this.lbl_zhmc.AutoSize = true;
			this.lbl_zhmc.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.lbl_zhmc.Location = new Point(203, 78);
			this.lbl_zhmc.Name = "lbl_zhmc";
			this.lbl_zhmc.Size = new Size(65, 12);
			this.lbl_zhmc.TabIndex = 1;
			this.lbl_zhmc.Text = "转入账户：";
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 103);
			this.label1.Name = "label1";
			this.label1.Size = new Size(65, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "经办人员：";
			this.label9.Anchor = AnchorStyles.Top;
			this.label9.AutoSize = true;
			this.label9.ForeColor = Color.Red;
			this.label9.Location = new Point(367, 20);
			this.label9.Name = "label9";
			this.label9.Size = new Size(143, 12);
			this.label9.TabIndex = 14;
			this.label9.Text = "_______________________";
			this.label10.Anchor = AnchorStyles.Top;
			this.label10.AutoSize = true;
			this.label10.ForeColor = Color.Red;
			this.label10.Location = new Point(362, 22);
			this.label10.Name = "label10";
			this.label10.Size = new Size(155, 12);
			this.label10.TabIndex = 15;
			this.label10.Text = "_________________________";
			this.splitContainer2.Dock = DockStyle.Fill;
			this.splitContainer2.FixedPanel = FixedPanel.Panel2;
			this.splitContainer2.Location = new Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
			this.splitContainer2.Panel1.RightToLeft = RightToLeft.No;
			this.splitContainer2.Panel2.Controls.Add(this.btn_exe);
			this.splitContainer2.Panel2.Controls.Add(this.btn_menu2);
			this.splitContainer2.Panel2.Controls.Add(this.btn_menu1);
			this.splitContainer2.Panel2.Controls.Add(this.btn_next);
			this.splitContainer2.Panel2.Controls.Add(this.btn_forward);
			this.splitContainer2.Panel2.Controls.Add(this.btn_save);
			this.splitContainer2.Panel2.Controls.Add(this.btn_audit);
			this.splitContainer2.Panel2.Controls.Add(this.btn_close);
			this.splitContainer2.Panel2.Controls.Add(this.btn_return);
			this.splitContainer2.Panel2.RightToLeft = RightToLeft.No;
			this.splitContainer2.Size = new Size(1062, 629);
			this.splitContainer2.SplitterDistance = 900;
			this.splitContainer2.TabIndex = 3;
			this.btn_exe.BackgroundImageLayout = ImageLayout.None;
			this.btn_exe.FlatAppearance.BorderColor = SystemColors.Control;
			this.btn_exe.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btn_exe.Image = Resources.执行;
			this.btn_exe.ImageAlign = ContentAlignment.MiddleLeft;
			this.btn_exe.Location = new Point(1, 436);
			this.btn_exe.Name = "btn_exe";
			this.btn_exe.Size = new Size(156, 56);
			this.btn_exe.TabIndex = 29;
			this.btn_exe.Text = "执行(Z)   ";
			this.btn_exe.TextAlign = ContentAlignment.MiddleRight;
			this.btn_exe.UseVisualStyleBackColor = true;
			this.btn_menu2.BackgroundImageLayout = ImageLayout.None;
			this.btn_menu2.FlatAppearance.BorderColor = SystemColors.Control;
			this.btn_menu2.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btn_menu2.Image = Resources.更多;
			this.btn_menu2.ImageAlign = ContentAlignment.MiddleLeft;
			this.btn_menu2.Location = new Point(1, 493);
			this.btn_menu2.Name = "btn_menu2";
			this.btn_menu2.Size = new Size(156, 56);
			this.btn_menu2.TabIndex = 27;
			this.btn_menu2.Text = "更多(M)   ";
			this.btn_menu2.TextAlign = ContentAlignment.MiddleRight;
			this.btn_menu2.UseVisualStyleBackColor = true;
			this.btn_menu1.BackgroundImageLayout = ImageLayout.None;
			this.btn_menu1.FlatAppearance.BorderColor = SystemColors.Control;
			this.btn_menu1.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btn_menu1.Image = Resources.常规;
			this.btn_menu1.ImageAlign = ContentAlignment.MiddleLeft;
			this.btn_menu1.Location = new Point(1, 116);
			this.btn_menu1.Name = "btn_menu1";
			this.btn_menu1.Size = new Size(156, 56);
			this.btn_menu1.TabIndex = 26;
			this.btn_menu1.Text = "常规(U)   ";
			this.btn_menu1.TextAlign = ContentAlignment.MiddleRight;
			this.btn_menu1.UseVisualStyleBackColor = true;
			this.btn_next.BackgroundImageLayout = ImageLayout.None;
			this.btn_next.FlatAppearance.BorderColor = SystemColors.Control;
			this.btn_next.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btn_next.Image = Resources.后单;
			this.btn_next.ImageAlign = ContentAlignment.MiddleLeft;
			this.btn_next.Location = new Point(1, 265);
			this.btn_next.Name = "btn_next";
			this.btn_next.Size = new Size(156, 56);
			this.btn_next.TabIndex = 24;
			this.btn_next.Text = "后单(B)   ";
			this.btn_next.TextAlign = ContentAlignment.MiddleRight;
			this.btn_next.UseVisualStyleBackColor = true;
			this.btn_forward.BackgroundImageLayout = ImageLayout.None;
			this.btn_forward.FlatAppearance.BorderColor = SystemColors.Control;
			this.btn_forward.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btn_forward.Image = Resources.前单;
			this.btn_forward.ImageAlign = ContentAlignment.MiddleLeft;
			this.btn_forward.Location = new Point(1, 208);
			this.btn_forward.Name = "btn_forward";
			this.btn_forward.Size = new Size(156, 56);
			this.btn_forward.TabIndex = 23;
			this.btn_forward.Text = "前单(F)   ";
			this.btn_forward.TextAlign = ContentAlignment.MiddleRight;
			this.btn_forward.UseVisualStyleBackColor = true;
			this.btn_save.BackgroundImageLayout = ImageLayout.None;
			this.btn_save.FlatAppearance.BorderColor = SystemColors.Control;
			this.btn_save.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btn_save.Image = Resources.保存;
			this.btn_save.ImageAlign = ContentAlignment.MiddleLeft;
			this.btn_save.Location = new Point(1, 322);
			this.btn_save.Name = "btn_save";
			this.btn_save.Size = new Size(156, 56);
			this.btn_save.TabIndex = 22;
			this.btn_save.Text = "保存(S)   ";
			this.btn_save.TextAlign = ContentAlignment.MiddleRight;
			this.btn_save.UseVisualStyleBackColor = true;
			this.btn_audit.BackgroundImageLayout = ImageLayout.None;
			this.btn_audit.FlatAppearance.BorderColor = SystemColors.Control;
			this.btn_audit.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btn_audit.Image = Resources.审核;
			this.btn_audit.ImageAlign = ContentAlignment.MiddleLeft;
			this.btn_audit.Location = new Point(1, 379);
			this.btn_audit.Name = "btn_audit";
			this.btn_audit.Size = new Size(156, 56);
			this.btn_audit.TabIndex = 19;
			this.btn_audit.Text = "审核(A)   ";
			this.btn_audit.TextAlign = ContentAlignment.MiddleRight;
			this.btn_audit.UseVisualStyleBackColor = true;
			this.btn_close.BackgroundImageLayout = ImageLayout.None;
			this.btn_close.FlatAppearance.BorderColor = SystemColors.Control;
			this.btn_close.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btn_close.Image = Resources.关闭;
			this.btn_close.ImageAlign = ContentAlignment.MiddleLeft;
			this.btn_close.Location = new Point(1, 2);
			this.btn_close.Name = "btn_close";
			this.btn_close.Size = new Size(156, 56);
			this.btn_close.TabIndex = 18;
			this.btn_close.Text = "关闭(Q)   ";
			this.btn_close.TextAlign = ContentAlignment.MiddleRight;
			this.btn_close.UseMnemonic = false;
			this.btn_close.UseVisualStyleBackColor = true;
			this.btn_return.BackgroundImageLayout = ImageLayout.None;
			this.btn_return.DialogResult = DialogResult.Cancel;
			this.btn_return.FlatAppearance.BorderColor = SystemColors.Control;
			this.btn_return.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btn_return.Image = Resources.返回;
			this.btn_return.ImageAlign = ContentAlignment.MiddleLeft;
			this.btn_return.Location = new Point(1, 59);
			this.btn_return.Name = "btn_return";
			this.btn_return.Size = new Size(156, 56);
			this.btn_return.TabIndex = 11;
			this.btn_return.Text = "返回(R)   ";
			this.btn_return.TextAlign = ContentAlignment.MiddleRight;
			this.btn_return.UseVisualStyleBackColor = true;
			this.导出EToolStripMenuItem.Image = Resources.导出;
			this.导出EToolStripMenuItem.Name = "导出EToolStripMenuItem";
			this.导出EToolStripMenuItem.Size = new Size(158, 46);
			this.导出EToolStripMenuItem.Text = "导出(&E)";
			this.帮助HToolStripMenuItem.Image = Resources.帮助;
			this.帮助HToolStripMenuItem.Name = "帮助HToolStripMenuItem";
			this.帮助HToolStripMenuItem.Size = new Size(158, 46);
			this.帮助HToolStripMenuItem.Text = "帮助(&H)";
			this.导入IToolStripMenuItem.Image = Resources.导入;
			this.导入IToolStripMenuItem.Name = "导入IToolStripMenuItem";
			this.导入IToolStripMenuItem.Size = new Size(158, 46);
			this.导入IToolStripMenuItem.Text = "导入(&I)";
			this.导入IToolStripMenuItem.Visible = false;
			this.menu1.Font = new Font("微软雅黑", 12f);
			this.menu1.ImageScalingSize = new Size(40, 40);
			this.menu1.Items.AddRange(new ToolStripItem[]
			{
				this.导入IToolStripMenuItem,
				this.导出EToolStripMenuItem,
				this.布局LToolStripMenuItem,
				this.打印PToolStripMenuItem,
				this.计算CToolStripMenuItem,
				this.帮助HToolStripMenuItem
			});
			this.menu1.Name = "contextMenuStrip2";
			this.menu1.Size = new Size(159, 280);
			this.布局LToolStripMenuItem.Image = Resources.布局;
			this.布局LToolStripMenuItem.Name = "布局LToolStripMenuItem";
			this.布局LToolStripMenuItem.Size = new Size(158, 46);
			this.布局LToolStripMenuItem.Text = "布局(&L)";
			this.打印PToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.打印预览VToolStripMenuItem,
				this.输出图片OToolStripMenuItem
			});
			this.打印PToolStripMenuItem.Image = Resources.打印;
			this.打印PToolStripMenuItem.Name = "打印PToolStripMenuItem";
			this.打印PToolStripMenuItem.Size = new Size(158, 46);
			this.打印PToolStripMenuItem.Text = "打印(&P)";
			this.打印预览VToolStripMenuItem.Name = "打印预览VToolStripMenuItem";
			this.打印预览VToolStripMenuItem.Size = new Size(167, 26);
			this.打印预览VToolStripMenuItem.Text = "打印预览(&V)";
			this.输出图片OToolStripMenuItem.Name = "输出图片OToolStripMenuItem";
			this.输出图片OToolStripMenuItem.Size = new Size(167, 26);
			this.输出图片OToolStripMenuItem.Text = "输出图片(&O)";
			this.计算CToolStripMenuItem.Image = Resources.计算;
			this.计算CToolStripMenuItem.Name = "计算CToolStripMenuItem";
			this.计算CToolStripMenuItem.Size = new Size(158, 46);
			this.计算CToolStripMenuItem.Text = "计算(&C)";
			this.删除单据DToolStripMenuItem.Enabled = false;
			this.删除单据DToolStripMenuItem.Image = Resources.删除单据;
			this.删除单据DToolStripMenuItem.Name = "删除单据DToolStripMenuItem";
			this.删除单据DToolStripMenuItem.Size = new Size(190, 46);
			this.删除单据DToolStripMenuItem.Text = "删除单据(&D)";
			this.查看单据VToolStripMenuItem.Image = Resources.查看单据;
			this.查看单据VToolStripMenuItem.Name = "查看单据VToolStripMenuItem";
			this.查看单据VToolStripMenuItem.Size = new Size(190, 46);
			this.查看单据VToolStripMenuItem.Text = "查看单据(&V)";
			this.反向审核KToolStripMenuItem.Image = Resources.反向审核;
			this.反向审核KToolStripMenuItem.Name = "反向审核KToolStripMenuItem";
			this.反向审核KToolStripMenuItem.Size = new Size(190, 46);
			this.反向审核KToolStripMenuItem.Text = "反向审核(&K)";
			this.menu2.Font = new Font("微软雅黑", 12f);
			this.menu2.ImageScalingSize = new Size(40, 40);
			this.menu2.Items.AddRange(new ToolStripItem[]
			{
				this.添加行AToolStripMenuItem,
				this.删除行RToolStripMenuItem,
				this.toolStripMenuItem1,
				this.反向审核KToolStripMenuItem,
				this.查看单据VToolStripMenuItem,
				this.删除单据DToolStripMenuItem
			});
			this.menu2.Name = "contextMenuStrip1";
			this.menu2.Size = new Size(191, 262);
			this.添加行AToolStripMenuItem.Enabled = false;
			this.添加行AToolStripMenuItem.Image = Resources.添加行;
			this.添加行AToolStripMenuItem.Name = "添加行AToolStripMenuItem";
			this.添加行AToolStripMenuItem.Size = new Size(190, 46);
			this.添加行AToolStripMenuItem.Text = "添加行(&A)";
			this.添加行AToolStripMenuItem.Visible = false;
			this.删除行RToolStripMenuItem.Enabled = false;
			this.删除行RToolStripMenuItem.Image = Resources.删除行;
			this.删除行RToolStripMenuItem.Name = "删除行RToolStripMenuItem";
			this.删除行RToolStripMenuItem.Size = new Size(190, 46);
			this.删除行RToolStripMenuItem.Text = "删除行(&R)";
			this.删除行RToolStripMenuItem.Visible = false;
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new Size(187, 6);
			this.toolStripMenuItem1.Visible = false;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(1062, 629);
			base.Controls.Add(this.splitContainer2);
			base.Name = "frm_借款借出";
			this.Text = "frm_借贷";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.menu1.ResumeLayout(false);
			this.menu2.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Prefix that GetDjNum puts in front of the zero-padded id.
		/// </summary>
		private readonly string stringDjNum = "JC";

		/// <summary>
		/// ywlxb id of the type stored with a negative amount. It is read once in the constructor.
		/// </summary>
		private int jclxid;

		/// <summary>
		/// ywlxb id of the type stored with a positive amount.
		/// </summary>
		private int shjclxid;

		/// <summary>
		/// Last state applied by SetUIState. Audit and Exe test its bits to decide whether the
		/// earlier step still has to run.
		/// </summary>
		private BillState state;

		/// <summary>
		/// Permissions from AuthorityManage. SetAuditStatus and SetExeStatus read it, and both run
		/// whenever SetUIState is called.
		/// </summary>
		private Authority authority;

		/// <summary>
		/// Shared buffer between HzbToUI and SaveHzb. A slot not overwritten on save keeps the
		/// value loaded from the database.
		/// </summary>
		private object[] hzbValues;

		/// <summary>
		/// Id of the jkjcb row shown, used by save, state updates, delete and navigation.
		/// </summary>
		private int selectedHzbID;

		private MyGridInput txtJbrInput;

		private MyGridInput txtYwlxInput;

		private MyGridInput txtDfdwInput;

		private MyGridInput txtZrzhInput;

		private IContainer components;

		private MyDateTimePicker lbl_fsrq;

		private MyDateTimePicker lbl_djbh;

		private MySplitContainer splitContainer1;

		private MyDateTimePicker lbl_djzt;

		private MyButtonFlat btn_jbr;

		private MyButtonFlat btn_zrzh;

		private Label label8;

		private MyTextBox txt_zy;

		private MyTextBox txt_jbr;

		private MyTextBox txt_zrzh;

		private Label label7;

		private Label label6;

		private Label label5;

		private Label label4;

		private Label lbl_zhmc;

		private Label label1;

		private Label label9;

		private Label label10;

		private MySplitContainer splitContainer2;

		private MyButton btn_menu2;

		private MyButton btn_menu1;

		private MyButton btn_next;

		private MyButton btn_forward;

		private MyButton btn_save;

		private MyButton btn_audit;

		private MyButton btn_close;

		private MyButton btn_return;

		private ToolStripMenuItem 导出EToolStripMenuItem;

		private ToolStripMenuItem 帮助HToolStripMenuItem;

		private ToolStripMenuItem 导入IToolStripMenuItem;

		private ContextMenuStrip menu1;

		private ToolStripMenuItem 布局LToolStripMenuItem;

		private ToolStripMenuItem 打印PToolStripMenuItem;

		private ToolStripMenuItem 打印预览VToolStripMenuItem;

		private ToolStripMenuItem 输出图片OToolStripMenuItem;

		private ToolStripMenuItem 计算CToolStripMenuItem;

		private ToolStripMenuItem 删除单据DToolStripMenuItem;

		private ToolStripMenuItem 查看单据VToolStripMenuItem;

		private ToolStripMenuItem 反向审核KToolStripMenuItem;

		private ContextMenuStrip menu2;

		private ToolStripMenuItem 添加行AToolStripMenuItem;

		private ToolStripMenuItem 删除行RToolStripMenuItem;

		private ToolStripSeparator toolStripMenuItem1;

		private MyTextBox txt_je;

		private Label lbl_je;

		private MyButtonFlat btn_dfdw;

		private MyTextBox txt_dfdw;

		private Label label12;

		private MyButtonFlat btn_ywlx;

		private MyTextBox txt_ywlx;

		private Label label3;

		private MyButton btn_exe;
	}
}
