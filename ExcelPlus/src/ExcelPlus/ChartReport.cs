/*
 * Shows a bar or pie chart of totals over a recent number of days. A subclass supplies SQL that
 * returns one label and one value per row. The query button runs it with @fsrq set to the start of
 * the period in ticks, copies the rows into a two-column DataTable and binds it to the chart.
 * Switching the chart style reruns the query.
 */
using Stt = DrameLio.Stt;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ExcelPlus.Properties;

namespace ExcelPlus
{
    /// <summary>
    /// 销售类图表报表(同采购报表)：最近N天已执行单据按项合计，柱形图或扇形图。sql 取 项、值 两列，@fsrq 为起始时间
    /// </summary>
    public class ChartReport : BaseForm
    {
        readonly string sql;
        FanG.Chartlet chartlet1 = new FanG.Chartlet();
        ComboBox cmb_zj = new ComboBox();
        RadioButton rb_zx = new RadioButton();
        RadioButton rb_sx = new RadioButton();

        protected ChartReport(FormEnum formEnum, string title, string xUnit, string yUnit, string sql)
            : base(formEnum)
        {
            this.sql = sql;
            chartlet1.Dock = DockStyle.Fill;
            chartlet1.ChartTitle.Text = title;
            chartlet1.XLabels.UnitText = xUnit;
            chartlet1.XLabels.RotateAngle = 30F;
            chartlet1.YLabels.UnitText = yUnit;
            Panel right = new Panel();
            right.Dock = DockStyle.Right;
            right.Width = 162;
            BillForm.AddButton(right, "关闭(Q)   ", Resources.关闭, 2, delegate { Close(); });
            // The query button sits lower in the column, below the day and chart-type controls at
            // y 230–305.
            BillForm.AddButton(right, "查询(Q)   ", Resources._48, 321, btn_query_Click);
            Label label7 = new Label();
            label7.AutoSize = true;
            label7.Text = "最近";
            label7.Location = new Point(5, 233);
            Label label6 = new Label();
            label6.AutoSize = true;
            label6.Text = "天";
            label6.Location = new Point(131, 233);
            cmb_zj.Items.AddRange(new object[] { "15", "30", "60", "180", "365" });
            cmb_zj.Bounds = new Rectangle(40, 230, 85, 20);
            // The initial text "1" is not a list entry, so queries cover one day until the user
            // picks a period.
            cmb_zj.Text = "1";
            rb_zx.Text = "柱形图";
            rb_zx.Bounds = new Rectangle(40, 267, 80, 16);
            rb_zx.Checked = true;
            rb_zx.CheckedChanged += rb_zx_CheckedChanged;
            rb_sx.Text = "扇形图";
            rb_sx.Bounds = new Rectangle(40, 289, 80, 16);
            right.Controls.AddRange(new Control[] { label7, label6, cmb_zj, rb_zx, rb_sx });
            Controls.Add(chartlet1);
            Controls.Add(right);
        }

        private void btn_query_Click(object sender, EventArgs e)
        {
            int days;
            // Unparsable text leaves days at 0, so the period starts now.
            int.TryParse(cmb_zj.Text, out days);
            DataTable dt = new DataTable();
            dt.Columns.Add("项", typeof(string));
            dt.Columns.Add("值", typeof(float));
            Stt.cmd.CommandText = sql;
            // The start is compared as ticks, e.g. 30 days gives the ticks of now minus 30 days.
            Stt.cmd.Parameters.AddWithValue("@fsrq", DateTime.Now.AddDays(-days).Ticks);
            Stt.reader = Stt.cmd.ExecuteReader();
            while (Stt.reader.Read())
            {
                dt.Rows.Add(Convert.ToString(Stt.reader.GetValue(0)), (float)Fun.ToDouble(Stt.reader.GetValue(1)));
            }
            Stt.reader.Close();
            chartlet1.BindChartData(dt);
            chartlet1.Refresh();
        }

        /// <summary>
        /// Only rb_zx is wired. Both radio buttons share one panel, so checking either one changes
        /// rb_zx and fires this handler.
        /// </summary>
        private void rb_zx_CheckedChanged(object sender, EventArgs e)
        {
            chartlet1.AppearanceStyle = rb_zx.Checked ? FanG.Chartlet.AppearanceStyles.Bar_2D_Aurora_GlassCrystal_Glow_NoBorder
                : FanG.Chartlet.AppearanceStyles.Pie_3D_Aurora_FlatCrystal_NoGlow_NoBorder;
            // Reruns the query so the data is rebound in the new style.
            btn_query_Click(null, null);
        }
    }
}
