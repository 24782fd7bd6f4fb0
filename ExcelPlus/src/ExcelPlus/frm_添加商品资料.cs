/*
 * A Windows Forms dialog for entering product records into the spzlb table. On load it fills the
 * name, brand, unit and supplier lists through the shared command, reader and StringBuilder in
 * Stt, so each query must close its reader before the next one runs. Edits to brand, name, unit or
 * model rebuild a read-only pinyin code. Saving copies every control into the 28-slot headValues
 * array, inserts it as a new row, records the new rowid and has the owning list form reload and
 * select its last row. Side buttons pick a category from a tree popup, a split-unit product from a
 * grid popup, a picture file, or add brands, units and suppliers.
 */
using Stt = DrameLio.Stt;
using Ins = ExcelPlus.Fun;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ExcelPlus.UserControls;

namespace ExcelPlus
{
    /// <summary>
    /// Modal dialog that both save buttons keep open, so several products can be entered in a row.
    /// </summary>
    public class frm_添加商品资料 : FixedDialogBlack
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox ck_zxzdsj;
        private System.Windows.Forms.CheckBox ck_zxzgjj;
        private TabCombox cmb_gys;
        private System.Windows.Forms.Button btn_saveClear;
        private System.Windows.Forms.Button btn_cancel;
        private TabTextBox txt_ggxh;
        private TabTextBox txt_jj;
        private TabTextBox txt_sj;
        private TabTextBox txt_spfl;
        private TabTextBox txt_sxjf;
        private TabTextBox txt_zgjj;
        private TabTextBox txt_zdsj;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private TabCombox cmb_pp;
        private System.Windows.Forms.Button btn_spfl;
        private TabCombox cmb_dw;
        private StylePanel stylePanel1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox pictureBox1;
        private TabCombox cmb_spmc;
        private System.Windows.Forms.Button btn_dw;
        private System.Windows.Forms.Button btn_pp;
        private System.Windows.Forms.Button btn_gys;
        private System.Windows.Forms.Button btn_open;
        private System.Windows.Forms.Button btn_clear;
        private TabTextBox txt_bzsl;
        private TabTextBox txt_sptm;
        private TabTextBox txt_pybm;
        private System.Windows.Forms.CheckBox ck_tjsp;
        private TabTextBox txt_kcsx;
        private TabTextBox txt_kcxx;
        private System.Windows.Forms.CheckBox ck_tzxs;
        private System.Windows.Forms.CheckBox ck_tzcg;
        private TabTextBox txt_bz;
        private System.Windows.Forms.Button btn_chsp;
        private TabTextBox txt_chsp;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.CheckBox ck_cydz;
        private System.Windows.Forms.CheckBox ck_cyjf;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// Raw bytes of the chosen picture, stored as headValues[10]; null when no picture is set.
        /// </summary>
        private byte[] picBuffer;
        /// <summary>
        /// Category tree lent by the caller and re-parented into panel1 while this dialog is open.
        /// </summary>
        private CategoryTreeView tv;
        /// <summary>
        /// One value per spzlb column in table order, index 0 being the id; filled by FromUI and
        /// read by Save.
        /// </summary>
        private object[] headValues;
        /// <summary>
        /// Owning list form, told to reload and select its last row after each save.
        /// </summary>
        private frm_商品资料 form;


        /// <summary>
        /// Popup holding the category tree, shown under txt_spfl by the category button.
        /// </summary>
        private AutoHidePanel panel1;
        /// <summary>
        /// Lookup grid that lists products with the same name, brand and model in another unit.
        /// </summary>
        private MyGridInput chsp_gridInput;
        /// <summary>
        /// Id of the row last written; both save handlers set it to 0 first, so Save inserts.
        /// </summary>
        int sn;//序号
        /// <summary>
        /// Column count of spzlb as bound by Save: the id plus the 27 value slots.
        /// </summary>
        int xFieldCount = 28;
        /// <summary>
        /// Separators used to cut the leading id off "id,name" strings from the tree and the
        /// supplier list.
        /// </summary>
        char[] chars = new char[] { ' ', ',' };

        /// <summary>
        /// Standard designer dispose: releases designer components, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates and positions the controls; only the picture-unit, quick-add
        /// and Load handlers are wired here, the rest in the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_添加商品资料));
            this.ck_zxzdsj = new System.Windows.Forms.CheckBox();
            this.ck_zxzgjj = new System.Windows.Forms.CheckBox();
            this.btn_saveClear = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btn_spfl = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btn_dw = new System.Windows.Forms.Button();
            this.btn_pp = new System.Windows.Forms.Button();
            this.btn_gys = new System.Windows.Forms.Button();
            this.btn_open = new System.Windows.Forms.Button();
            this.btn_clear = new System.Windows.Forms.Button();
            this.ck_tjsp = new System.Windows.Forms.CheckBox();
            this.ck_tzxs = new System.Windows.Forms.CheckBox();
            this.ck_tzcg = new System.Windows.Forms.CheckBox();
            this.btn_chsp = new System.Windows.Forms.Button();
            this.btn_save = new System.Windows.Forms.Button();
            this.ck_cydz = new System.Windows.Forms.CheckBox();
            this.ck_cyjf = new System.Windows.Forms.CheckBox();
            this.txt_chsp = new TabTextBox();
            this.txt_bz = new TabTextBox();
            this.txt_kcxx = new TabTextBox();
            this.txt_kcsx = new TabTextBox();
            this.txt_pybm = new TabTextBox();
            this.txt_sptm = new TabTextBox();
            this.txt_bzsl = new TabTextBox();
            this.cmb_spmc = new TabCombox();
            this.cmb_dw = new TabCombox();
            this.cmb_pp = new TabCombox();
            this.txt_zdsj = new TabTextBox();
            this.txt_zgjj = new TabTextBox();
            this.txt_sxjf = new TabTextBox();
            this.txt_spfl = new TabTextBox();
            this.txt_sj = new TabTextBox();
            this.txt_jj = new TabTextBox();
            this.txt_ggxh = new TabTextBox();
            this.cmb_gys = new TabCombox();
            this.stylePanel1 = new StylePanel();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ck_zxzdsj
            // 
            this.ck_zxzdsj.AutoSize = true;
            this.ck_zxzdsj.BackColor = System.Drawing.Color.Transparent;
            this.ck_zxzdsj.Location = new System.Drawing.Point(656, 279);
            this.ck_zxzdsj.Name = "ck_zxzdsj";
            this.ck_zxzdsj.Size = new System.Drawing.Size(84, 16);
            this.ck_zxzdsj.TabIndex = 16;
            this.ck_zxzdsj.Text = "执行此限制";
            this.ck_zxzdsj.UseVisualStyleBackColor = false;
            // 
            // ck_zxzgjj
            // 
            this.ck_zxzgjj.AutoSize = true;
            this.ck_zxzgjj.BackColor = System.Drawing.Color.Transparent;
            this.ck_zxzgjj.Location = new System.Drawing.Point(656, 256);
            this.ck_zxzgjj.Name = "ck_zxzgjj";
            this.ck_zxzgjj.Size = new System.Drawing.Size(84, 16);
            this.ck_zxzgjj.TabIndex = 14;
            this.ck_zxzgjj.Text = "执行此限制";
            this.ck_zxzgjj.UseVisualStyleBackColor = false;
            // 
            // btn_saveClear
            // 
            this.btn_saveClear.Location = new System.Drawing.Point(584, 492);
            this.btn_saveClear.Name = "btn_saveClear";
            this.btn_saveClear.Size = new System.Drawing.Size(75, 23);
            this.btn_saveClear.TabIndex = 27;
            this.btn_saveClear.Text = "保存后清空";
            this.btn_saveClear.UseVisualStyleBackColor = true;
            // 
            // btn_cancel
            // 
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(665, 492);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 105;
            this.btn_cancel.Text = "退出";
            this.btn_cancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(297, 95);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 132;
            this.label1.Text = "*";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(297, 118);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 12);
            this.label2.TabIndex = 133;
            this.label2.Text = "*";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(297, 210);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 135;
            this.label4.Text = "*";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(297, 233);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(11, 12);
            this.label5.TabIndex = 136;
            this.label5.Text = "*";
            // 
            // btn_spfl
            // 
            this.btn_spfl.Location = new System.Drawing.Point(658, 116);
            this.btn_spfl.Name = "btn_spfl";
            this.btn_spfl.Size = new System.Drawing.Size(45, 20);
            this.btn_spfl.TabIndex = 5;
            this.btn_spfl.Text = "选择";
            this.btn_spfl.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(120, 74);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(209, 12);
            this.label7.TabIndex = 158;
            this.label7.Text = "拼音编码 = 品牌+品名+单位+规格型号";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(297, 165);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(11, 12);
            this.label8.TabIndex = 162;
            this.label8.Text = "*";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(508, 374);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(174, 101);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 166;
            this.pictureBox1.TabStop = false;
            // 
            // btn_dw
            // 
            this.btn_dw.Location = new System.Drawing.Point(207, 164);
            this.btn_dw.Name = "btn_dw";
            this.btn_dw.Size = new System.Drawing.Size(28, 18);
            this.btn_dw.TabIndex = 168;
            this.btn_dw.Text = "…";
            this.btn_dw.UseVisualStyleBackColor = true;
            this.btn_dw.Click += new System.EventHandler(this.btn_dw_Click);
            // 
            // btn_pp
            // 
            this.btn_pp.Location = new System.Drawing.Point(207, 141);
            this.btn_pp.Name = "btn_pp";
            this.btn_pp.Size = new System.Drawing.Size(28, 18);
            this.btn_pp.TabIndex = 171;
            this.btn_pp.Text = "…";
            this.btn_pp.UseVisualStyleBackColor = true;
            this.btn_pp.Click += new System.EventHandler(this.btn_pp_Click);
            // 
            // btn_gys
            // 
            this.btn_gys.Location = new System.Drawing.Point(660, 164);
            this.btn_gys.Name = "btn_gys";
            this.btn_gys.Size = new System.Drawing.Size(28, 18);
            this.btn_gys.TabIndex = 172;
            this.btn_gys.Text = "…";
            this.btn_gys.UseVisualStyleBackColor = true;
            this.btn_gys.Click += new System.EventHandler(this.btn_gys_Click);
            // 
            // btn_open
            // 
            this.btn_open.Location = new System.Drawing.Point(688, 390);
            this.btn_open.Name = "btn_open";
            this.btn_open.Size = new System.Drawing.Size(52, 23);
            this.btn_open.TabIndex = 26;
            this.btn_open.Text = "打开";
            this.btn_open.UseVisualStyleBackColor = true;
            // 
            // btn_clear
            // 
            this.btn_clear.Location = new System.Drawing.Point(688, 436);
            this.btn_clear.Name = "btn_clear";
            this.btn_clear.Size = new System.Drawing.Size(52, 23);
            this.btn_clear.TabIndex = 174;
            this.btn_clear.Text = "清除";
            this.btn_clear.UseVisualStyleBackColor = true;
            // 
            // ck_tjsp
            // 
            this.ck_tjsp.AutoSize = true;
            this.ck_tjsp.BackColor = System.Drawing.Color.Transparent;
            this.ck_tjsp.Location = new System.Drawing.Point(508, 211);
            this.ck_tjsp.Name = "ck_tjsp";
            this.ck_tjsp.Size = new System.Drawing.Size(15, 14);
            this.ck_tjsp.TabIndex = 11;
            this.ck_tjsp.UseVisualStyleBackColor = false;
            // 
            // ck_tzxs
            // 
            this.ck_tzxs.AutoSize = true;
            this.ck_tzxs.BackColor = System.Drawing.Color.Transparent;
            this.ck_tzxs.Location = new System.Drawing.Point(102, 441);
            this.ck_tzxs.Name = "ck_tzxs";
            this.ck_tzxs.Size = new System.Drawing.Size(15, 14);
            this.ck_tzxs.TabIndex = 24;
            this.ck_tzxs.UseVisualStyleBackColor = false;
            // 
            // ck_tzcg
            // 
            this.ck_tzcg.AutoSize = true;
            this.ck_tzcg.BackColor = System.Drawing.Color.Transparent;
            this.ck_tzcg.Location = new System.Drawing.Point(102, 418);
            this.ck_tzcg.Name = "ck_tzcg";
            this.ck_tzcg.Size = new System.Drawing.Size(15, 14);
            this.ck_tzcg.TabIndex = 23;
            this.ck_tzcg.UseVisualStyleBackColor = false;
            // 
            // btn_chsp
            // 
            this.btn_chsp.Location = new System.Drawing.Point(252, 369);
            this.btn_chsp.Name = "btn_chsp";
            this.btn_chsp.Size = new System.Drawing.Size(45, 20);
            this.btn_chsp.TabIndex = 19;
            this.btn_chsp.Text = "选择";
            this.btn_chsp.UseVisualStyleBackColor = true;
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(490, 492);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(88, 23);
            this.btn_save.TabIndex = 187;
            this.btn_save.Text = "保存后不清空";
            this.btn_save.UseVisualStyleBackColor = true;
            // 
            // ck_cydz
            // 
            this.ck_cydz.AutoSize = true;
            this.ck_cydz.BackColor = System.Drawing.Color.Transparent;
            this.ck_cydz.Location = new System.Drawing.Point(102, 256);
            this.ck_cydz.Name = "ck_cydz";
            this.ck_cydz.Size = new System.Drawing.Size(15, 14);
            this.ck_cydz.TabIndex = 188;
            this.ck_cydz.UseVisualStyleBackColor = false;
            // 
            // ck_cyjf
            // 
            this.ck_cyjf.AutoSize = true;
            this.ck_cyjf.BackColor = System.Drawing.Color.Transparent;
            this.ck_cyjf.Location = new System.Drawing.Point(102, 279);
            this.ck_cyjf.Name = "ck_cyjf";
            this.ck_cyjf.Size = new System.Drawing.Size(15, 14);
            this.ck_cyjf.TabIndex = 189;
            this.ck_cyjf.UseVisualStyleBackColor = false;
            // 
            // txt_chsp
            // 
            this.txt_chsp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_chsp.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_chsp.Location = new System.Drawing.Point(100, 367);
            this.txt_chsp.Multiline = true;
            this.txt_chsp.Name = "txt_chsp";
            this.txt_chsp.ReadOnly = true;
            this.txt_chsp.Size = new System.Drawing.Size(148, 22);
            this.txt_chsp.TabIndex = 185;
            // 
            // txt_bz
            // 
            this.txt_bz.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_bz.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_bz.Location = new System.Drawing.Point(100, 459);
            this.txt_bz.Multiline = true;
            this.txt_bz.Name = "txt_bz";
            this.txt_bz.Size = new System.Drawing.Size(317, 22);
            this.txt_bz.TabIndex = 25;
            // 
            // txt_kcxx
            // 
            this.txt_kcxx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_kcxx.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_kcxx.Location = new System.Drawing.Point(100, 321);
            this.txt_kcxx.Multiline = true;
            this.txt_kcxx.Name = "txt_kcxx";
            this.txt_kcxx.Size = new System.Drawing.Size(193, 22);
            this.txt_kcxx.TabIndex = 17;
            // 
            // txt_kcsx
            // 
            this.txt_kcsx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_kcsx.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_kcsx.Location = new System.Drawing.Point(506, 321);
            this.txt_kcsx.Multiline = true;
            this.txt_kcsx.Name = "txt_kcsx";
            this.txt_kcsx.Size = new System.Drawing.Size(148, 22);
            this.txt_kcsx.TabIndex = 18;
            // 
            // txt_pybm
            // 
            this.txt_pybm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_pybm.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_pybm.Location = new System.Drawing.Point(506, 137);
            this.txt_pybm.Multiline = true;
            this.txt_pybm.Name = "txt_pybm";
            this.txt_pybm.ReadOnly = true;
            this.txt_pybm.Size = new System.Drawing.Size(148, 22);
            this.txt_pybm.TabIndex = 177;
            // 
            // txt_sptm
            // 
            this.txt_sptm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_sptm.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_sptm.Location = new System.Drawing.Point(506, 91);
            this.txt_sptm.Multiline = true;
            this.txt_sptm.Name = "txt_sptm";
            this.txt_sptm.Size = new System.Drawing.Size(148, 22);
            this.txt_sptm.TabIndex = 4;
            // 
            // txt_bzsl
            // 
            this.txt_bzsl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_bzsl.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_bzsl.Location = new System.Drawing.Point(100, 390);
            this.txt_bzsl.Multiline = true;
            this.txt_bzsl.Name = "txt_bzsl";
            this.txt_bzsl.Size = new System.Drawing.Size(194, 22);
            this.txt_bzsl.TabIndex = 22;
            // 
            // cmb_spmc
            // 
            this.cmb_spmc.AllowDrop = true;
            this.cmb_spmc.Font = new System.Drawing.Font("宋体", 10.5F);
            this.cmb_spmc.FormattingEnabled = true;
            this.cmb_spmc.Location = new System.Drawing.Point(100, 91);
            this.cmb_spmc.Name = "cmb_spmc";
            this.cmb_spmc.Size = new System.Drawing.Size(194, 22);
            this.cmb_spmc.TabIndex = 0;
            // 
            // cmb_dw
            // 
            this.cmb_dw.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_dw.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmb_dw.FormattingEnabled = true;
            this.cmb_dw.Location = new System.Drawing.Point(101, 162);
            this.cmb_dw.Name = "cmb_dw";
            this.cmb_dw.Size = new System.Drawing.Size(100, 20);
            this.cmb_dw.TabIndex = 3;
            // 
            // cmb_pp
            // 
            this.cmb_pp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_pp.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmb_pp.FormattingEnabled = true;
            this.cmb_pp.Location = new System.Drawing.Point(101, 139);
            this.cmb_pp.Name = "cmb_pp";
            this.cmb_pp.Size = new System.Drawing.Size(100, 20);
            this.cmb_pp.TabIndex = 2;
            // 
            // txt_zdsj
            // 
            this.txt_zdsj.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_zdsj.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_zdsj.Location = new System.Drawing.Point(506, 275);
            this.txt_zdsj.Multiline = true;
            this.txt_zdsj.Name = "txt_zdsj";
            this.txt_zdsj.Size = new System.Drawing.Size(148, 22);
            this.txt_zdsj.TabIndex = 15;
            // 
            // txt_zgjj
            // 
            this.txt_zgjj.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_zgjj.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_zgjj.Location = new System.Drawing.Point(506, 252);
            this.txt_zgjj.Multiline = true;
            this.txt_zgjj.Name = "txt_zgjj";
            this.txt_zgjj.Size = new System.Drawing.Size(148, 22);
            this.txt_zgjj.TabIndex = 13;
            // 
            // txt_sxjf
            // 
            this.txt_sxjf.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_sxjf.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_sxjf.Location = new System.Drawing.Point(506, 229);
            this.txt_sxjf.Multiline = true;
            this.txt_sxjf.Name = "txt_sxjf";
            this.txt_sxjf.Size = new System.Drawing.Size(148, 22);
            this.txt_sxjf.TabIndex = 12;
            // 
            // txt_spfl
            // 
            this.txt_spfl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_spfl.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_spfl.Location = new System.Drawing.Point(506, 114);
            this.txt_spfl.Multiline = true;
            this.txt_spfl.Name = "txt_spfl";
            this.txt_spfl.Size = new System.Drawing.Size(148, 22);
            this.txt_spfl.TabIndex = 156;
            // 
            // txt_sj
            // 
            this.txt_sj.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_sj.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_sj.Location = new System.Drawing.Point(100, 229);
            this.txt_sj.Multiline = true;
            this.txt_sj.Name = "txt_sj";
            this.txt_sj.Size = new System.Drawing.Size(193, 22);
            this.txt_sj.TabIndex = 9;
            // 
            // txt_jj
            // 
            this.txt_jj.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_jj.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_jj.Location = new System.Drawing.Point(100, 206);
            this.txt_jj.Multiline = true;
            this.txt_jj.Name = "txt_jj";
            this.txt_jj.Size = new System.Drawing.Size(193, 22);
            this.txt_jj.TabIndex = 8;
            // 
            // txt_ggxh
            // 
            this.txt_ggxh.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_ggxh.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_ggxh.Location = new System.Drawing.Point(100, 114);
            this.txt_ggxh.Multiline = true;
            this.txt_ggxh.Name = "txt_ggxh";
            this.txt_ggxh.Size = new System.Drawing.Size(193, 22);
            this.txt_ggxh.TabIndex = 1;
            // 
            // cmb_gys
            // 
            this.cmb_gys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_gys.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmb_gys.FormattingEnabled = true;
            this.cmb_gys.Location = new System.Drawing.Point(507, 162);
            this.cmb_gys.Name = "cmb_gys";
            this.cmb_gys.Size = new System.Drawing.Size(147, 20);
            this.cmb_gys.TabIndex = 7;
            // 
            // stylePanel1
            // 
            this.stylePanel1.BackColor = System.Drawing.Color.Transparent;
            this.stylePanel1.Location = new System.Drawing.Point(-7, 29);
            this.stylePanel1.Name = "stylePanel1";
            this.stylePanel1.Size = new System.Drawing.Size(775, 498);
            this.stylePanel1.TabIndex = 114;
            this.stylePanel1.Text = "stylePanel1";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Firebrick;
            this.label3.Location = new System.Drawing.Point(17, 487);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(452, 36);
            this.label3.TabIndex = 190;
            this.label3.Text = "录入商品资料时，如果同一商品有两个计价单位，应先录小单位(拆箱后单位)，点击“保存后不清空”，接着修改一下计价单位(改为大单位)，然后选择拆箱后商品(刚才录的小单位)和包装数量即可。";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.Firebrick;
            this.label6.Location = new System.Drawing.Point(483, 74);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(257, 12);
            this.label6.TabIndex = 191;
            this.label6.Text = "新店录资料时可以用“商品分类”临时保存数量";
            // 
            // frm_添加商品资料
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None; // mono的字体缩放会使输入框错开qweaas画出的各行
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(762, 535);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ck_cyjf);
            this.Controls.Add(this.ck_cydz);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.btn_chsp);
            this.Controls.Add(this.txt_chsp);
            this.Controls.Add(this.txt_bz);
            this.Controls.Add(this.ck_tzcg);
            this.Controls.Add(this.ck_tzxs);
            this.Controls.Add(this.txt_kcxx);
            this.Controls.Add(this.txt_kcsx);
            this.Controls.Add(this.ck_tjsp);
            this.Controls.Add(this.txt_pybm);
            this.Controls.Add(this.txt_sptm);
            this.Controls.Add(this.txt_bzsl);
            this.Controls.Add(this.btn_clear);
            this.Controls.Add(this.btn_open);
            this.Controls.Add(this.btn_gys);
            this.Controls.Add(this.btn_pp);
            this.Controls.Add(this.btn_dw);
            this.Controls.Add(this.cmb_spmc);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.cmb_dw);
            this.Controls.Add(this.btn_saveClear);
            this.Controls.Add(this.btn_spfl);
            this.Controls.Add(this.cmb_pp);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_zdsj);
            this.Controls.Add(this.txt_zgjj);
            this.Controls.Add(this.txt_sxjf);
            this.Controls.Add(this.txt_spfl);
            this.Controls.Add(this.txt_sj);
            this.Controls.Add(this.txt_jj);
            this.Controls.Add(this.txt_ggxh);
            this.Controls.Add(this.cmb_gys);
            this.Controls.Add(this.ck_zxzgjj);
            this.Controls.Add(this.ck_zxzdsj);
            this.Controls.Add(this.stylePanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_添加商品资料";
            this.ShowInTaskbar = false;
            this.Text = "添加商品资料";
            this.Load += new System.EventHandler(this.frm_添加商品资料_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public frm_添加商品资料(CategoryTreeView tv, frm_商品资料 form)
        {
            InitializeComponent();
            // User painting with double buffering reduces flicker on the custom-drawn dialog.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // The popup panel is built in code, outside the designer, and stays hidden until the
            // category button is pressed.
            panel1 = new AutoHidePanel();
            panel1.Location = new System.Drawing.Point(513, 85);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(206, 262);
            panel1.TabIndex = 21;
            this.Controls.Add(this.panel1);
            panel1.Visible = false;

            this.tv = tv;
            this.tv.Parent = panel1;
            this.tv.Dock = DockStyle.Fill;
            // The tree is fully expanded so every category can be picked without opening nodes.
            this.tv.ExpandTree();
            this.tv.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tv_MouseDoubleClick);

            // All slots start as null, so any slot FromUI does not write is saved as NULL.
            headValues = new object[xFieldCount];
            this.form = form;
        }

        /// <summary>
        /// Writes the picked node as "tag,text", e.g. "12,Drinks", which FromUI later splits to
        /// take 12 as the category id.
        /// </summary>
        private void tv_MouseDoubleClick(object sender, EventArgs e)
        {
            try
            {
                // With no selected node this throws; the empty catch then leaves the field as it
                // was and only hides the popup.
                txt_spfl.Text = Convert.ToString(tv.SelectedNode.Tag) + ',' + tv.SelectedNode.Text;
            }
            catch
            {
            }
            panel1.Visible = false;
        }
        #region 加载事件
        private void frm_添加商品资料_Load(object sender, EventArgs e)
        {
            // The panel is moved under the category field here, after layout, so it opens just
            // below that field.
            panel1.Location = new System.Drawing.Point(txt_spfl.Location.X, txt_spfl.Bounds.Bottom);

            FillData_pm();
            FillData_pp();
            FillData_dw();
            FillData_gys();
            // Most handlers are attached only after the four lists are filled.
            this.btn_spfl.Click += new System.EventHandler(this.btn_spfl_Click);
            this.btn_saveClear.Click += new System.EventHandler(this.btn_saveClear_Click);
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            this.cmb_spmc.SelectedIndexChanged += new System.EventHandler(this.cmb_spmc_SelectedIndexChanged);
            this.cmb_pp.SelectedIndexChanged += new System.EventHandler(this.cmb_pp_SelectedIndexChanged);
            this.cmb_dw.SelectedIndexChanged += new System.EventHandler(this.cmb_dw_SelectedIndexChanged);
            this.txt_ggxh.TextChanged += new EventHandler(this.txt_ggxh_TextChanged);
            btn_open.Click += new System.EventHandler(this.btn_open_Click);
            btn_clear.Click += new System.EventHandler(this.btn_clear_Click);
            this.btn_chsp.Click += new System.EventHandler(this.btn_chsp_Click);
            this.FormClosing += new FormClosingEventHandler(this.frm_添加商品资料_FormClosing);

            chsp_gridInput = new MyGridInput();
            // Grid columns are captioned id, brand, name, model and unit, with matching widths and
            // spzlb field names.
            chsp_gridInput.ResetField(txt_chsp, new string[] { "编号", "品牌", "品名", "规格型号", "单位" }, new short[] { 30, 45, 45, 60 ,30}, new string[] { "id", "pp", "spmc", "ggxh", "dw" }, "spzlb");
            this.Controls.Add(chsp_gridInput);
            chsp_gridInput.SelectItem += new MyGridInput.SelectEventHandler(chsp_gridInput_SelectItem);

            // Brought to front so the popup grid draws above the other controls it overlaps.
            chsp_gridInput.BringToFront();
        }


        private void frm_添加商品资料_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The tree belongs to the caller, so the handler is detached to keep later
            // double-clicks from reaching this closed dialog.
            tv.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(this.tv_MouseDoubleClick);
        }
        #endregion

        #region 选择拆后商品
        /// <summary>
        /// Toggles the split-product grid: a second click hides it, otherwise it opens under
        /// txt_chsp, or above it when the test below chooses that.
        /// </summary>
        private void btn_chsp_Click(object sender, EventArgs e)
        {
            if (chsp_gridInput.Visible)
            {
                chsp_gridInput.Visible = false;
                return;
            }
            // Null when no brand is chosen; StringBuilder then appends nothing, so the filter
            // becomes pp=''.
            string pp = cmb_pp.SelectedItem as string;
            System.Drawing.Point pt = new Point(txt_chsp.Bounds.X, txt_chsp.Bounds.Bottom);
            System.Drawing.Point pt2 = new Point(txt_chsp.Bounds.X, txt_chsp.Bounds.Bottom + chsp_gridInput.Height);
            System.Drawing.Point pt3 = txt_chsp.PointToScreen(pt2);
            // When either test holds, the grid is placed with its bottom edge at the top of
            // txt_chsp.
            if (pt2.Y > txt_chsp.Height || pt3.Y > Ins.WorkingArea.Bottom)
            {//如果在此基础上加出入栈窗口的高度后会
                pt = new Point(pt.X, txt_chsp.Bounds.Y - chsp_gridInput.Height);
            }
            // Builds a where clause for rows with the same brand, model and name but a different
            // unit, i.e. the other unit of this product.
            Stt.ClearStringBuider();
            Stt.StringBuilder.Append("pp='");
            Stt.StringBuilder.Append(EscapeSql(pp));
            Stt.StringBuilder.Append("' and ggxh ='");
            Stt.StringBuilder.Append(EscapeSql(txt_ggxh.Text));
            Stt.StringBuilder.Append("' and spmc ='");
            Stt.StringBuilder.Append(EscapeSql(cmb_spmc.Text));
            Stt.StringBuilder.Append("' and dw !='");
            Stt.StringBuilder.Append(EscapeSql(cmb_dw.SelectedItem as string));
            Stt.StringBuilder.Append("'");
            chsp_gridInput.LoadWord(Stt.StringBuilder.ToString(), pt);
        }

        /// <summary>
        /// Doubles single quotes so a value such as O'Neil becomes O''Neil inside the quoted SQL
        /// literal; null passes through unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only the first selected id; it becomes the chid value of the saved row.
        /// </summary>
        private void chsp_gridInput_SelectItem(object sender, SelectEventArgs e)
        {
            txt_chsp.Text = Convert.ToString(e.SelectedIds[0]);
        }
        #endregion


        /// <summary>
        /// Removes the picture, so the next save stores a null image.
        /// </summary>
        private void btn_clear_Click(object sender, EventArgs e)
        {
            picBuffer = null;
            pictureBox1.Image = null;
        }

        /// <summary>
        /// Reads the whole chosen file into picBuffer and shows it.
        /// </summary>
        private void btn_open_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Multiselect = false;
            if (DialogResult.OK == openFile.ShowDialog(this))
            {//如果有文件被选中
                //把文件读入
                BinaryReader r = new BinaryReader(File.Open(openFile.FileName, FileMode.Open));
                // The length is cast to int, so the whole file is read in a single call.
                picBuffer = r.ReadBytes((int)r.BaseStream.Length);
                // The MemoryStream stays open because an Image created from a stream needs that
                // stream for its lifetime.
                pictureBox1.Image = Image.FromStream(new MemoryStream(picBuffer));
                r.Close();
            }
        }

        #region UI改动引发的条码编改
        private void cmb_dw_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetPybm();
        }

        private void cmb_pp_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetPybm();
        }

        private void cmb_spmc_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetPybm();
        }

        private void txt_ggxh_TextChanged(object sender, EventArgs e)
        {
            GetPybm();
        }
        #endregion

        #region 保存数据并清空
        /// <summary>
        /// Saves a new row, refreshes the owning list, then empties every field for the next
        /// product.
        /// </summary>
        private void btn_saveClear_Click(object sender, System.EventArgs e)
        {
            sn = 0;
            FromUI();
            Save();
            form.LoadDataTable();
            form.SelectLastRow();
            Clear();
        }

        /// <summary>
        /// Saves a new row but keeps the fields, clearing only the split product and pack quantity,
        /// so the same product can be entered again in a larger unit.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            sn = 0;
            FromUI();
            Save();
            form.LoadDataTable();
            form.SelectLastRow();
            txt_chsp.Text = "";
            txt_bzsl.Text = "";
        }

        /// <summary>
        /// Resets every input plus the picture; sn is not reset here because both save handlers set
        /// it themselves.
        /// </summary>
        private void Clear()
        {
            cmb_spmc.Text = "";
            txt_ggxh.Text = "";
            cmb_pp.SelectedItem = null;
            cmb_dw.SelectedItem = null;
            txt_sptm.Text = "";
            txt_spfl.Text = "";
            txt_pybm.Text = "";
            cmb_gys.SelectedItem = null;
            txt_jj.Text = "";
            txt_sj.Text = "";
            ck_cydz.Checked = false;
            ck_cyjf.Checked = false;
            ck_tjsp.Checked = false;
            txt_sxjf.Text = "";
            txt_zgjj.Text = "";
            txt_zdsj.Text = "";
            txt_kcxx.Text = "";
            txt_kcsx.Text = "";
            txt_chsp.Text = "";
            txt_bzsl.Text = "";
            ck_tzcg.Checked = false;
            ck_tzxs.Checked = false;
            txt_bz.Text = "";
            picBuffer = null;
            pictureBox1.Image = null;
        }

        /// <summary>
        /// Concatenates brand, name, unit and model, e.g. "ABC" + "Cola" + "can" + "330ml", and
        /// turns the text into pinyin initials; a missing selection adds an empty string.
        /// </summary>
        private void GetPybm()
        {
            txt_pybm.Text = Pinyin.GetInitials((cmb_pp.SelectedItem as string) + cmb_spmc.Text + cmb_dw.SelectedItem +txt_ggxh.Text);
        }
        #endregion

        #region 中间方法
        /// <summary>
        /// Copies the controls into headValues slots 1 to 27; index 11 is not written here and
        /// keeps its earlier value.
        /// </summary>
        private void FromUI()
        {
            try
            {
                // An empty catch: if the conversion throws, slot 1 keeps the value from the
                // previous save.
                headValues[1] = Ins.ToInt32(txt_chsp.Text);
            }
            catch
            {
            }
            headValues[2] = Ins.ToDecimal(txt_bzsl.Text);
            try
            {
                // Takes the id in front of the first space or comma of "id,name"; a failure stores
                // NULL.
                headValues[3] = Ins.ToInt32(txt_spfl.Text.Split(chars)[0]);
            }
            catch
            {
                headValues[3] = null;
            }
            headValues[4] = Ins.ToDecimal(txt_sptm.Text);
            headValues[5] = cmb_spmc.Text;
            headValues[6] = txt_pybm.Text;
            headValues[7] = txt_ggxh.Text;
            try
            {
                headValues[8] = cmb_dw.SelectedItem as string;
            }
            catch
            {
            }
            try
            {
                headValues[9] = cmb_pp.SelectedItem as string;
            }
            catch
            {
                headValues[9] = null;
            }
            headValues[10] = picBuffer;
            try
            {
                // No supplier selected gives a null string, so Split throws and the slot becomes
                // NULL.
                headValues[12] = Ins.ToInt32((cmb_gys.SelectedItem as string).Split(chars)[0]);
            }
            catch
            {
                headValues[12] = null;
            }
            headValues[13] = Ins.ToDecimal(txt_jj.Text);
            headValues[14] = Ins.ToDecimal(txt_sj.Text);
            headValues[15] = Ins.ToDecimal(txt_kcxx.Text);
            headValues[16] = Ins.ToDecimal(txt_kcsx.Text);
            // Check boxes are stored as 1 or 0.
            headValues[17] = ck_tzxs.Checked ? 1 : 0;
            headValues[18] = ck_tzcg.Checked ? 1 : 0;
            headValues[19] = Ins.ToDecimal(txt_zgjj.Text);
            headValues[20] = ck_zxzgjj.Checked ? 1 : 0;
            headValues[21] = Ins.ToDecimal(txt_zdsj.Text);
            headValues[22] = ck_zxzdsj.Checked ? 1 : 0;
            headValues[23] = ck_cydz.Checked ? 1 : 0;
            headValues[24] = ck_cyjf.Checked ? 1 : 0;
            headValues[25] = Ins.ToInt32(txt_sxjf.Text);
            headValues[26] = ck_tjsp.Checked ? 1 : 0;
            headValues[27] = txt_bz.Text;
        }

        /// <summary>
        /// Refills brands and units only, after the quick-add dialog for either of them closes.
        /// </summary>
        public void FillData()
        {
            FillData_pp();
            FillData_dw();
        }
        /// <summary>
        /// Distinct product names already in spzlb, sorted, so existing names can be reused.
        /// </summary>
        public void FillData_pm()
        {
            cmb_spmc.Items.Clear();
            Stt.cmd.CommandText = "select spmc from spzlb group by spmc order by spmc";
            Stt.reader = Stt.cmd.ExecuteReader();
            while (Stt.reader.Read())
            {
                cmb_spmc.Items.Add(Convert.ToString(Stt.reader.GetValue(0)));
            }
            Stt.reader.Close();
        }
        public void FillData_pp()
        {
            cmb_pp.Items.Clear();
            Stt.cmd.CommandText = "select mc from ppzlb";
            Stt.reader = Stt.cmd.ExecuteReader();
            while (Stt.reader.Read())
            {
                cmb_pp.Items.Add(Convert.ToString(Stt.reader.GetValue(0)));
            }
            Stt.reader.Close();
        }

        public void FillData_dw()
        {
            cmb_dw.Items.Clear();
            Stt.cmd.CommandText = "select mc from jldwzlb";
            Stt.reader = Stt.cmd.ExecuteReader();
            while (Stt.reader.Read())
            {
                cmb_dw.Items.Add(Convert.ToString(Stt.reader.GetValue(0)));
            }
            Stt.reader.Close();
        }

        /// <summary>
        /// Items are "id,name" so FromUI can split off the supplier id.
        /// </summary>
        public void FillData_gys()
        {
            cmb_gys.Items.Clear();
            Stt.cmd.CommandText = "select id,dwmc from dwhzb";
            Stt.reader = Stt.cmd.ExecuteReader();
            while (Stt.reader.Read())
            {
                cmb_gys.Items.Add(Convert.ToString(Stt.reader.GetValue(0)) + ',' + Convert.ToString(Stt.reader.GetValue(1)));
            }
            Stt.reader.Close();
        }


        /// <summary>
        /// 保存表头，并记下所新增的编号
        /// </summary>
        private void Save()
        {
            // Slot 0 is the id; only the update statement binds it.
            headValues[0] = sn;
            if (sn > 0)
            {
                Stt.StringBuilder.Remove(0, Stt.StringBuilder.Length);
                Stt.StringBuilder.Append("update spzlb set ");
                Stt.StringBuilder.Append("chid = @headValues1, chsl = @headValues2,spfl = @headValues3, sptm = @headValues4,spmc = @headValues5,pybm = @headValues6,ggxh = @headValues7, dw = @headValues8,pp = @headValues9,sptp = @headValues10,");
                Stt.StringBuilder.Append("ewm = @headValues11, gysid = @headValues12,jj = @headValues13, sj = @headValues14,kcxx = @headValues15,kcsx = @headValues16,tzxs = @headValues17, tzcg = @headValues18,zgjj = @headValues19,zxzgjj = @headValues20,");
                Stt.StringBuilder.Append("zdsj = @headValues21, zxzdsj = @headValues22,hyj = @headValues23, zk = @headValues24,zhj = @headValues25,sftj = @headValues26,bz = @headValues27");
                Stt.StringBuilder.Append(" where id = @headValues0");
                Stt.cmd.CommandText = Stt.StringBuilder.ToString();
                // Binds every slot, 0 to 27, by name to the @headValues placeholders.
                for (int i = 0; i < xFieldCount; i++)
                {
                    Stt.cmd.Parameters.AddWithValue("@headValues" + i, headValues[i]);
                }
                Stt.cmd.CommandText = Stt.StringBuilder.ToString();
                Stt.cmd.ExecuteNonQuery();
            }
            else
            {

                // Builds "insert into spzlb values(null,@headValues1,...,@headValues27)": the loop
                // leaves a trailing comma, which Remove deletes before the closing bracket.
                Stt.StringBuilder.Remove(0, Stt.StringBuilder.Length);
                // The null id lets the database assign the row id.
                Stt.StringBuilder.Append("insert into spzlb values(null,");
                for (int i = 1; i < xFieldCount; i++)
                {
                    Stt.StringBuilder.Append("@headValues");
                    Stt.StringBuilder.Append(i);
                    Stt.StringBuilder.Append(",");
                }
                Stt.StringBuilder.Remove(Stt.StringBuilder.Length - 1, 1);
                Stt.StringBuilder.Append(")");
                Stt.cmd.CommandText = Stt.StringBuilder.ToString();
                for (int i = 1; i < xFieldCount; i++)
                {
                    Stt.cmd.Parameters.AddWithValue("@headValues" + i, headValues[i]);
                }
                Stt.cmd.ExecuteNonQuery();
                // Reads the id SQLite gave the row just inserted on this connection and stores it
                // in sn.
                Stt.cmd.CommandText = "select last_insert_rowid()";
                sn = Convert.ToInt32(Stt.cmd.ExecuteScalar());
            }
        }
        #endregion

        #region 选择品种
        /// <summary>
        /// Shows the category tree popup; a double-click on a node fills the field and hides it
        /// again.
        /// </summary>
        private void btn_spfl_Click(object sender, System.EventArgs e)
        {
            panel1.Visible = true;
            panel1.BringToFront();
        }
        #endregion
        #region 快速新增
        /// <summary>
        /// Opens the auxiliary-data dialog on its first tab (brands), then reloads the brand and
        /// unit lists.
        /// </summary>
        private void btn_pp_Click(object sender, EventArgs e)
        {
            frm_辅助资料 form = new frm_辅助资料(0);//新增从模式
            form.TabControl.SelectedItem = form.TabControl.Items[0];
            form.ShowDialog();
            FillData();
        }

        /// <summary>
        /// Same as the brand button but opens on the second tab (units).
        /// </summary>
        private void btn_dw_Click(object sender, EventArgs e)
        {
            frm_辅助资料 form = new frm_辅助资料(0);//新增从模式
            form.TabControl.SelectedItem = form.TabControl.Items[1];
            form.ShowDialog();
            FillData();
        }

        /// <summary>
        /// Opens the supplier dialog and reloads the supplier list once it closes.
        /// </summary>
        private void btn_gys_Click(object sender, EventArgs e)
        {
            frm_供应商资料 form = new frm_供应商资料(0);//新增从模式
            form.ShowDialog();
            FillData_gys();
        }
        #endregion
    }
}
