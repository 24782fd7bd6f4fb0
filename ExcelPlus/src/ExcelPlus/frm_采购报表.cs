/*
 * Shows a purchase report chart. The day box sets a date cutoff, and the query button sums amounts
 * per supplier after that cutoff through the shared Stt command and reader, then binds the result
 * to the chart. The chart-type radio buttons switch between bar and pie styles and rerun the
 * query. The cutoff must exist before any query, so the constructor computes it once explicitly.
 */
using Stt = DrameLio.Stt;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;

namespace ExcelPlus
{
    public class frm_采购报表 : BaseForm
    {
        private IContainer components = null;
        private FanG.Chartlet chartlet1;
        private MySplitContainer mySplitContainer1;
        private Label label6;
        private Label label7;
        private ComboBox cmb_zj;
        private MyButton btn_query;
        private RadioButton rb_sx;
        private RadioButton rb_zx;
        private MyButton btn_close;
        private MyButton btn_return;

        /// <summary>
        /// Set from the day box's text, the initial "1" included.
        /// </summary>
        long longDate;

        public frm_采购报表()
            : base(FormEnum.pic采购报表)
        {
            InitializeComponent();
            // The designer sets the text to "1" before it attaches the TextChanged handler, so
            // without this call longDate would stay 0 until the user edits the box.
            cmb_zj_TextChanged(null, null);

            chartlet1.ChartTitle.Text = "采购报表";
            chartlet1.XLabels.UnitText = "供应商";
            chartlet1.YLabels.UnitText = "业务金额";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mySplitContainer1 = new MySplitContainer();
            this.chartlet1 = new FanG.Chartlet();
            this.btn_close = new MyButton();
            this.btn_return = new MyButton();
            this.rb_sx = new RadioButton();
            this.rb_zx = new RadioButton();
            this.btn_query = new MyButton();
            this.label6 = new Label();
            this.label7 = new Label();
            this.cmb_zj = new ComboBox();
            this.mySplitContainer1.Panel1.SuspendLayout();
            this.mySplitContainer1.Panel2.SuspendLayout();
            this.mySplitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mySplitContainer1
            // 
            this.mySplitContainer1.Dock = DockStyle.Fill;
            this.mySplitContainer1.FixedPanel = FixedPanel.Panel2;
            this.mySplitContainer1.Location = new Point(0, 0);
            this.mySplitContainer1.Name = "mySplitContainer1";
            this.mySplitContainer1.Panel1.Controls.Add(this.chartlet1);
            this.mySplitContainer1.Panel2.Controls.Add(this.btn_close);
            this.mySplitContainer1.Panel2.Controls.Add(this.btn_return);
            this.mySplitContainer1.Panel2.Controls.Add(this.rb_sx);
            this.mySplitContainer1.Panel2.Controls.Add(this.rb_zx);
            this.mySplitContainer1.Panel2.Controls.Add(this.btn_query);
            this.mySplitContainer1.Panel2.Controls.Add(this.label6);
            this.mySplitContainer1.Panel2.Controls.Add(this.label7);
            this.mySplitContainer1.Panel2.Controls.Add(this.cmb_zj);
            this.mySplitContainer1.Size = new Size(1155, 679);
            this.mySplitContainer1.SplitterDistance = 993;
            this.mySplitContainer1.TabIndex = 1;
            // 
            // chartlet1
            // 
            this.chartlet1.Alpha3D = 255;
            this.chartlet1.AppearanceStyle = FanG.Chartlet.AppearanceStyles.Bar_2D_Aurora_GlassCrystal_Glow_NoBorder;
            this.chartlet1.AutoBarWidth = true;
            this.chartlet1.Background.Highlight = Color.FromArgb(80, 238, 237, 238);
            this.chartlet1.Background.Lowlight = Color.FromArgb(220, 220, 220);
            this.chartlet1.Background.Paper = Color.FromArgb(255, 255, 255);
            this.chartlet1.BaseLineX = -0.830213;
            this.chartlet1.ChartTitle.BackColor = Color.White;
            this.chartlet1.ChartTitle.Font = new Font("Arial", 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.chartlet1.ChartTitle.ForeColor = Color.DarkBlue;
            this.chartlet1.ChartTitle.OffsetY = 0;
            this.chartlet1.ChartTitle.Show = true;
            this.chartlet1.ChartTitle.Text = "FanG Chartlet";
            this.chartlet1.ChartType = FanG.Chartlet.ChartTypes.Bar;
            this.chartlet1.ClientClick = "";
            this.chartlet1.ClientMouseMove = "";
            this.chartlet1.ClientMouseOut = "";
            this.chartlet1.ClientMouseOver = "";
            this.chartlet1.ClientUseMap = "";
            this.chartlet1.Colorful = true;
            this.chartlet1.ColorGuider.BackColor = Color.White;
            this.chartlet1.ColorGuider.Font = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.chartlet1.ColorGuider.ForeColor = Color.Black;
            this.chartlet1.ColorGuider.Show = true;
            this.chartlet1.CopyrightText = "Provided by Chartlet.cn";
            this.chartlet1.Crystal.Contraction = 1;
            this.chartlet1.Crystal.CoverFull = false;
            this.chartlet1.Crystal.Direction = FanG.Chartlet.Direction.LeftRight;
            this.chartlet1.Crystal.Enable = true;
            this.chartlet1.Depth3D = 10;
            this.chartlet1.Dimension = FanG.Chartlet.ChartDimensions.Chart2D;
            this.chartlet1.Dock = DockStyle.Fill;
            this.chartlet1.Fill.Color1 = Color.Empty;
            this.chartlet1.Fill.Color2 = Color.Empty;
            this.chartlet1.Fill.Color3 = Color.Empty;
            this.chartlet1.Fill.ColorStyle = FanG.Chartlet.ColorStyles.Aurora;
            this.chartlet1.Fill.ShiftStep = 0;
            this.chartlet1.Fill.TextureEnable = false;
            this.chartlet1.Fill.TextureStyle = System.Drawing.Drawing2D.HatchStyle.DarkUpwardDiagonal;
            this.chartlet1.GroupSize = 0;
            this.chartlet1.ImageBorder = 0;
            this.chartlet1.ImageFolder = "Chartlet";
            this.chartlet1.ImageStyle = "";
            this.chartlet1.InflateBottom = 0;
            this.chartlet1.InflateLeft = 0;
            this.chartlet1.InflateRight = 0;
            this.chartlet1.InflateTop = 0;
            this.chartlet1.LineConnectionRadius = 10;
            this.chartlet1.LineConnectionType = FanG.Chartlet.LineConnectionTypes.Round;
            this.chartlet1.Location = new Point(0, 0);
            this.chartlet1.MaxValueY = 0D;
            this.chartlet1.MinValueY = 0D;
            this.chartlet1.Name = "chartlet1";
            this.chartlet1.OutputFormat = System.Drawing.Imaging.ImageFormat.Png;
            this.chartlet1.RootPath = "C:\\\\";
            this.chartlet1.RoundRadius = 3;
            this.chartlet1.RoundRectangle = false;
            this.chartlet1.Shadow.Alpha = 255;
            this.chartlet1.Shadow.Angle = 60F;
            this.chartlet1.Shadow.Color = Color.Black;
            this.chartlet1.Shadow.Distance = 0;
            this.chartlet1.Shadow.Enable = true;
            this.chartlet1.Shadow.Hollow = false;
            this.chartlet1.Shadow.Radius = 3;
            this.chartlet1.ShowCopyright = false;
            this.chartlet1.ShowErrorInfo = true;
            this.chartlet1.Size = new Size(993, 679);
            this.chartlet1.SpecLine.Color = Color.Black;
            this.chartlet1.SpecLine.EnableTexture = false;
            this.chartlet1.SpecLine.HighLimit = 0;
            this.chartlet1.SpecLine.LowLimit = 0;
            this.chartlet1.SpecLine.Show = false;
            this.chartlet1.SpecLine.TextureStyle = System.Drawing.Drawing2D.HatchStyle.Cross;
            this.chartlet1.SpecLine.Width = 1;
            this.chartlet1.Stroke.Color1 = Color.Empty;
            this.chartlet1.Stroke.Color2 = Color.Empty;
            this.chartlet1.Stroke.Color3 = Color.Empty;
            this.chartlet1.Stroke.ColorStyle = FanG.Chartlet.ColorStyles.None;
            this.chartlet1.Stroke.ShiftStep = 0;
            this.chartlet1.Stroke.TextureEnable = false;
            this.chartlet1.Stroke.TextureStyle = System.Drawing.Drawing2D.HatchStyle.DarkUpwardDiagonal;
            this.chartlet1.Stroke.Width = 0;
            this.chartlet1.TabIndex = 0;
            this.chartlet1.Tips.BackColor = Color.White;
            this.chartlet1.Tips.Font = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.chartlet1.Tips.ForeColor = Color.Black;
            this.chartlet1.Tips.Show = true;
            this.chartlet1.Trend.End = new DateTime(2013, 12, 6, 23, 50, 46, 0);
            this.chartlet1.Trend.EndString = "2013-12-06 23:50:46";
            this.chartlet1.Trend.Start = new DateTime(2013, 12, 6, 23, 50, 46, 0);
            this.chartlet1.Trend.StartString = "2013-12-06 23:50:46";
            this.chartlet1.Trend.TimeSpan = FanG.Chartlet.TimeSpanTypes.Hour;
            this.chartlet1.Trend.ValueFormat = "hh:mm";
            this.chartlet1.XLabels.BackColor = Color.White;
            this.chartlet1.XLabels.Font = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.chartlet1.XLabels.ForeColor = Color.Black;
            this.chartlet1.XLabels.LabelCount = 5;
            this.chartlet1.XLabels.RotateAngle = 30F;
            this.chartlet1.XLabels.SampleSize = 1;
            this.chartlet1.XLabels.Show = true;
            this.chartlet1.XLabels.UnitFont = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.chartlet1.XLabels.UnitText = "XLabelsUnit";
            this.chartlet1.XLabels.ValueFormat = "0.0";
            this.chartlet1.YLabels.BackColor = Color.White;
            this.chartlet1.YLabels.Font = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.chartlet1.YLabels.ForeColor = Color.Black;
            this.chartlet1.YLabels.LabelCount = 5;
            this.chartlet1.YLabels.Show = true;
            this.chartlet1.YLabels.UnitFont = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.chartlet1.YLabels.UnitText = "YLabelsUnit";
            this.chartlet1.YLabels.ValueFormat = "0.0";
            // 
            // btn_close
            // 
            this.btn_close.BackgroundImageLayout = ImageLayout.None;
            this.btn_close.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_close.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_close.Image = Properties.Resources.关闭;
            this.btn_close.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_close.Location = new Point(1, 2);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new Size(156, 56);
            this.btn_close.TabIndex = 42;
            this.btn_close.Text = "关闭(Q)   ";
            this.btn_close.TextAlign = ContentAlignment.MiddleRight;
            this.btn_close.UseMnemonic = false;
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new EventHandler(this.btn_close_Click);
            // 
            // btn_return
            // 
            this.btn_return.BackgroundImageLayout = ImageLayout.None;
            this.btn_return.DialogResult = DialogResult.Cancel;
            this.btn_return.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_return.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_return.Image = Properties.Resources.返回;
            this.btn_return.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_return.Location = new Point(1, 59);
            this.btn_return.Name = "btn_return";
            this.btn_return.Size = new Size(156, 56);
            this.btn_return.TabIndex = 41;
            this.btn_return.Text = "返回(R)   ";
            this.btn_return.TextAlign = ContentAlignment.MiddleRight;
            this.btn_return.UseVisualStyleBackColor = true;
            this.btn_return.Visible = false;
            this.btn_return.Click += new EventHandler(this.btn_return_Click);
            // 
            // rb_sx
            // 
            this.rb_sx.AutoSize = true;
            this.rb_sx.Location = new Point(40, 289);
            this.rb_sx.Name = "rb_sx";
            this.rb_sx.Size = new Size(59, 16);
            this.rb_sx.TabIndex = 40;
            this.rb_sx.TabStop = true;
            this.rb_sx.Text = "扇形图";
            this.rb_sx.UseVisualStyleBackColor = true;
            // 
            // rb_zx
            // 
            this.rb_zx.AutoSize = true;
            this.rb_zx.Checked = true;
            this.rb_zx.Location = new Point(40, 267);
            this.rb_zx.Name = "rb_zx";
            this.rb_zx.Size = new Size(59, 16);
            this.rb_zx.TabIndex = 39;
            this.rb_zx.TabStop = true;
            this.rb_zx.Text = "柱形图";
            this.rb_zx.UseVisualStyleBackColor = true;
            this.rb_zx.CheckedChanged += new EventHandler(this.rb_zx_CheckedChanged);
            // 
            // btn_query
            // 
            this.btn_query.BackgroundImageLayout = ImageLayout.None;
            this.btn_query.FlatAppearance.BorderColor = SystemColors.Control;
            this.btn_query.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_query.Image = Properties.Resources._48;
            this.btn_query.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_query.Location = new Point(1, 321);
            this.btn_query.Name = "btn_query";
            this.btn_query.Size = new Size(156, 56);
            this.btn_query.TabIndex = 38;
            this.btn_query.Text = "查询(Q)   ";
            this.btn_query.TextAlign = ContentAlignment.MiddleRight;
            this.btn_query.UseVisualStyleBackColor = true;
            this.btn_query.Click += new EventHandler(this.btn_query_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(131, 233);
            this.label6.Name = "label6";
            this.label6.Size = new Size(17, 12);
            this.label6.TabIndex = 37;
            this.label6.Text = "天";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(5, 233);
            this.label7.Name = "label7";
            this.label7.Size = new Size(29, 12);
            this.label7.TabIndex = 36;
            this.label7.Text = "最近";
            // 
            // cmb_zj
            // 
            this.cmb_zj.FormattingEnabled = true;
            this.cmb_zj.Items.AddRange(new object[] {
            "15",
            "30",
            "60",
            "180",
            "365"});
            this.cmb_zj.Location = new Point(40, 230);
            this.cmb_zj.Name = "cmb_zj";
            this.cmb_zj.Size = new Size(85, 20);
            this.cmb_zj.TabIndex = 35;
            this.cmb_zj.Text = "1";
            this.cmb_zj.TextChanged += new EventHandler(this.cmb_zj_TextChanged);
            // 
            // frm_采购报表
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1155, 679);
            this.Controls.Add(this.mySplitContainer1);
            this.Name = "frm_采购报表";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "采购报表";
            this.mySplitContainer1.Panel1.ResumeLayout(false);
            this.mySplitContainer1.Panel2.ResumeLayout(false);
            this.mySplitContainer1.Panel2.PerformLayout();
            this.mySplitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void cmb_zj_TextChanged(object sender, EventArgs e)
        {
            int days;
            // The cutoff is kept as ticks to match the fsrq comparison in the query; "30" gives
            // the tick count of now minus 30 days. Text that does not parse leaves the previous
            // cutoff in place.
            if (int.TryParse(cmb_zj.Text, out days))
            {
                longDate = DateTime.Now.AddDays(-days).Ticks;
            }
        }
        private void btn_query_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("项", typeof(string));
            dt.Columns.Add("值", typeof(float));

            // Sums je per supplier for documents with djzt 4 after the cutoff, largest total
            // first. The first column becomes the chart label and the second the value.
            Stt.cmd.CommandText = " select dwmc,sum(je) as zje from cgrkdmxb left join cgrkdhzb on cgrkdhzb.id = cgrkdmxb.hid left join dwhzb on dwhzb.id = cgrkdhzb.dwid where fsrq>@fsrq and djzt = 4  group by cgrkdhzb.dwid order by zje desc";
            Stt.cmd.Parameters.AddWithValue("@fsrq", longDate);

            Stt.reader = Stt.cmd.ExecuteReader();
            while (Stt.reader.Read())
            {
                System.Data.DataRow dtr = dt.NewRow();
                dtr[0] = Convert.ToString(Stt.reader.GetValue(0));
                dtr[1] = Convert.ToString(Stt.reader.GetValue(1));
                dt.Rows.Add(dtr);

            }
            Stt.reader.Close();
            // With no rows the chart is not rebound, so it keeps showing the previous result.
            if (dt.Rows.Count == 0)
            {
                return;
            }

            chartlet1.BindChartData(dt);

            chartlet1.Refresh();

       
        }
        private void rb_zx_CheckedChanged(object sender, EventArgs e)
        {
            // This handler fires on both check and uncheck, so picking the pie button also lands
            // here; rerunning the query redraws the chart in the new style.
            if (rb_zx.Checked)
            {
                chartlet1.AppearanceStyle = FanG.Chartlet.AppearanceStyles.Bar_2D_Aurora_GlassCrystal_Glow_NoBorder;
            }
            else
            {
                chartlet1.AppearanceStyle = FanG.Chartlet.AppearanceStyles.Pie_3D_Aurora_FlatCrystal_NoGlow_NoBorder;

            }
            btn_query_Click(null, null);
        }
        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void btn_return_Click(object sender, EventArgs e)
        {
            // Only moves this form behind its sibling controls; the button starts hidden.
            this.SendToBack();
        }
    }
}
