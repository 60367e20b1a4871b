namespace cry_manage
{
    partial class viewReport
    {
        private System.ComponentModel.IContainer components = null;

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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.button_excel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_query = new System.Windows.Forms.Button();
            this.comboBox_value_to = new System.Windows.Forms.ComboBox();
            this.comboBox_value_from = new System.Windows.Forms.ComboBox();
            this.label_number = new System.Windows.Forms.Label();
            this.comboBox_rvc_to = new System.Windows.Forms.ComboBox();
            this.comboBox_rvc_from = new System.Windows.Forms.ComboBox();
            this.label_rvc = new System.Windows.Forms.Label();
            this.dateTimePicker_to = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_from = new System.Windows.Forms.DateTimePicker();
            this.label_date = new System.Windows.Forms.Label();
            this.button_lastmonth = new System.Windows.Forms.Button();
            this.button_curmonth = new System.Windows.Forms.Button();
            this.button_yesterday = new System.Windows.Forms.Button();
            this.button_today = new System.Windows.Forms.Button();
            this.button_check = new System.Windows.Forms.Button();
            this.button_set = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1016, 487);
            this.splitContainer1.SplitterDistance = 241;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.Panel1.BackgroundImage = global::cry_manage.Properties.Resources.lt;
            this.splitContainer3.Panel1.Controls.Add(this.pictureBox1);
            this.splitContainer3.Panel2.Controls.Add(this.treeView1);
            this.splitContainer3.Size = new System.Drawing.Size(241, 487);
            this.splitContainer3.SplitterDistance = 155;
            this.splitContainer3.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::cry_manage.Properties.Resources.LOGO;
            this.pictureBox1.Location = new System.Drawing.Point(15, 15);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(230, 100);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(241, 328);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.BackgroundImage = global::cry_manage.Properties.Resources.rt;
            this.splitContainer2.Panel1.Controls.Add(this.button_excel);
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            this.splitContainer2.Panel1.Controls.Add(this.button_lastmonth);
            this.splitContainer2.Panel1.Controls.Add(this.button_curmonth);
            this.splitContainer2.Panel1.Controls.Add(this.button_yesterday);
            this.splitContainer2.Panel1.Controls.Add(this.button_today);
            this.splitContainer2.Panel1.Controls.Add(this.button_check);
            this.splitContainer2.Panel1.Controls.Add(this.button_set);
            this.splitContainer2.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer2.Size = new System.Drawing.Size(771, 487);
            this.splitContainer2.SplitterDistance = 136;
            this.splitContainer2.TabIndex = 0;
            // 
            // button_excel
            // 
            this.button_excel.BackColor = System.Drawing.Color.Transparent;
            this.button_excel.BackgroundImage = global::cry_manage.Properties.Resources.export_excel;
            this.button_excel.FlatAppearance.BorderSize = 0;
            this.button_excel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_excel.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.button_excel.Location = new System.Drawing.Point(532, 92);
            this.button_excel.Name = "button_excel";
            this.button_excel.Size = new System.Drawing.Size(123, 44);
            this.button_excel.TabIndex = 13;
            this.button_excel.Text = "      导出EXCEL";
            this.button_excel.UseVisualStyleBackColor = false;
            this.button_excel.MouseLeave += new System.EventHandler(this.button_excel_MouseLeave);
            this.button_excel.Click += new System.EventHandler(this.button_excel_Click);
            this.button_excel.MouseEnter += new System.EventHandler(this.button_excel_MouseEnter);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::cry_manage.Properties.Resources.query_main;
            this.panel1.Controls.Add(this.button_query);
            this.panel1.Controls.Add(this.comboBox_value_to);
            this.panel1.Controls.Add(this.comboBox_value_from);
            this.panel1.Controls.Add(this.label_number);
            this.panel1.Controls.Add(this.comboBox_rvc_to);
            this.panel1.Controls.Add(this.comboBox_rvc_from);
            this.panel1.Controls.Add(this.label_rvc);
            this.panel1.Controls.Add(this.dateTimePicker_to);
            this.panel1.Controls.Add(this.dateTimePicker_from);
            this.panel1.Controls.Add(this.label_date);
            this.panel1.Location = new System.Drawing.Point(4, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(513, 123);
            this.panel1.TabIndex = 12;
            // 
            // button_query
            // 
            this.button_query.BackColor = System.Drawing.Color.Transparent;
            this.button_query.BackgroundImage = global::cry_manage.Properties.Resources.query_btn;
            this.button_query.FlatAppearance.BorderSize = 0;
            this.button_query.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_query.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_query.Location = new System.Drawing.Point(385, 16);
            this.button_query.Name = "button_query";
            this.button_query.Size = new System.Drawing.Size(99, 88);
            this.button_query.TabIndex = 6;
            this.button_query.UseVisualStyleBackColor = false;
            this.button_query.MouseLeave += new System.EventHandler(this.button_query_MouseLeave);
            this.button_query.Click += new System.EventHandler(this.button_query_Click);
            this.button_query.MouseEnter += new System.EventHandler(this.button_query_MouseEnter);
            // 
            // comboBox_value_to
            // 
            this.comboBox_value_to.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_value_to.FormattingEnabled = true;
            this.comboBox_value_to.Location = new System.Drawing.Point(239, 72);
            this.comboBox_value_to.Name = "comboBox_value_to";
            this.comboBox_value_to.Size = new System.Drawing.Size(125, 25);
            this.comboBox_value_to.TabIndex = 5;
            // 
            // comboBox_value_from
            // 
            this.comboBox_value_from.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_value_from.FormattingEnabled = true;
            this.comboBox_value_from.Location = new System.Drawing.Point(100, 72);
            this.comboBox_value_from.Name = "comboBox_value_from";
            this.comboBox_value_from.Size = new System.Drawing.Size(125, 25);
            this.comboBox_value_from.TabIndex = 4;
            this.comboBox_value_from.SelectedIndexChanged += new System.EventHandler(this.comboBox_value_from_SelectedIndexChanged);
            // 
            // label_number
            // 
            this.label_number.AutoSize = true;
            this.label_number.BackColor = System.Drawing.Color.Transparent;
            this.label_number.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_number.ForeColor = System.Drawing.Color.White;
            this.label_number.Location = new System.Drawing.Point(17, 77);
            this.label_number.Name = "label_number";
            this.label_number.Size = new System.Drawing.Size(50, 20);
            this.label_number.TabIndex = 6;
            this.label_number.Text = "label3";
            // 
            // comboBox_rvc_to
            // 
            this.comboBox_rvc_to.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_rvc_to.FormattingEnabled = true;
            this.comboBox_rvc_to.Location = new System.Drawing.Point(239, 40);
            this.comboBox_rvc_to.Name = "comboBox_rvc_to";
            this.comboBox_rvc_to.Size = new System.Drawing.Size(125, 25);
            this.comboBox_rvc_to.TabIndex = 3;
            // 
            // comboBox_rvc_from
            // 
            this.comboBox_rvc_from.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_rvc_from.FormattingEnabled = true;
            this.comboBox_rvc_from.Location = new System.Drawing.Point(100, 40);
            this.comboBox_rvc_from.Name = "comboBox_rvc_from";
            this.comboBox_rvc_from.Size = new System.Drawing.Size(124, 25);
            this.comboBox_rvc_from.TabIndex = 2;
            // 
            // label_rvc
            // 
            this.label_rvc.AutoSize = true;
            this.label_rvc.BackColor = System.Drawing.Color.Transparent;
            this.label_rvc.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_rvc.ForeColor = System.Drawing.Color.White;
            this.label_rvc.Location = new System.Drawing.Point(17, 45);
            this.label_rvc.Name = "label_rvc";
            this.label_rvc.Size = new System.Drawing.Size(51, 20);
            this.label_rvc.TabIndex = 3;
            this.label_rvc.Text = "餐厅段";
            // 
            // dateTimePicker_to
            // 
            this.dateTimePicker_to.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateTimePicker_to.Location = new System.Drawing.Point(239, 12);
            this.dateTimePicker_to.Name = "dateTimePicker_to";
            this.dateTimePicker_to.Size = new System.Drawing.Size(125, 23);
            this.dateTimePicker_to.TabIndex = 1;
            // 
            // dateTimePicker_from
            // 
            this.dateTimePicker_from.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateTimePicker_from.Location = new System.Drawing.Point(100, 12);
            this.dateTimePicker_from.Name = "dateTimePicker_from";
            this.dateTimePicker_from.Size = new System.Drawing.Size(125, 23);
            this.dateTimePicker_from.TabIndex = 0;
            // 
            // label_date
            // 
            this.label_date.AutoSize = true;
            this.label_date.BackColor = System.Drawing.Color.Transparent;
            this.label_date.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_date.ForeColor = System.Drawing.Color.White;
            this.label_date.Location = new System.Drawing.Point(17, 16);
            this.label_date.Name = "label_date";
            this.label_date.Size = new System.Drawing.Size(51, 20);
            this.label_date.TabIndex = 0;
            this.label_date.Text = "时间从";
            // 
            // button_lastmonth
            // 
            this.button_lastmonth.BackColor = System.Drawing.Color.Transparent;
            this.button_lastmonth.BackgroundImage = global::cry_manage.Properties.Resources.btn;
            this.button_lastmonth.FlatAppearance.BorderSize = 0;
            this.button_lastmonth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_lastmonth.Location = new System.Drawing.Point(673, 95);
            this.button_lastmonth.Name = "button_lastmonth";
            this.button_lastmonth.Size = new System.Drawing.Size(86, 28);
            this.button_lastmonth.TabIndex = 11;
            this.button_lastmonth.Text = "上月";
            this.button_lastmonth.UseVisualStyleBackColor = false;
            this.button_lastmonth.MouseLeave += new System.EventHandler(this.button_btn_MouseLeave);
            this.button_lastmonth.Click += new System.EventHandler(this.button_lastmonth_Click);
            this.button_lastmonth.MouseEnter += new System.EventHandler(this.button_btn_MouseEnter);
            // 
            // button_curmonth
            // 
            this.button_curmonth.BackColor = System.Drawing.Color.Transparent;
            this.button_curmonth.BackgroundImage = global::cry_manage.Properties.Resources.btn;
            this.button_curmonth.FlatAppearance.BorderSize = 0;
            this.button_curmonth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_curmonth.Location = new System.Drawing.Point(673, 66);
            this.button_curmonth.Name = "button_curmonth";
            this.button_curmonth.Size = new System.Drawing.Size(86, 28);
            this.button_curmonth.TabIndex = 10;
            this.button_curmonth.Text = "本月";
            this.button_curmonth.UseVisualStyleBackColor = false;
            this.button_curmonth.MouseLeave += new System.EventHandler(this.button_btn_MouseLeave);
            this.button_curmonth.Click += new System.EventHandler(this.button_curmonth_Click);
            this.button_curmonth.MouseEnter += new System.EventHandler(this.button_btn_MouseEnter);
            // 
            // button_yesterday
            // 
            this.button_yesterday.BackColor = System.Drawing.Color.Transparent;
            this.button_yesterday.BackgroundImage = global::cry_manage.Properties.Resources.btn;
            this.button_yesterday.FlatAppearance.BorderSize = 0;
            this.button_yesterday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_yesterday.Location = new System.Drawing.Point(673, 37);
            this.button_yesterday.Name = "button_yesterday";
            this.button_yesterday.Size = new System.Drawing.Size(86, 28);
            this.button_yesterday.TabIndex = 9;
            this.button_yesterday.Text = "昨日";
            this.button_yesterday.UseVisualStyleBackColor = false;
            this.button_yesterday.MouseLeave += new System.EventHandler(this.button_btn_MouseLeave);
            this.button_yesterday.Click += new System.EventHandler(this.button_yesterday_Click);
            this.button_yesterday.MouseEnter += new System.EventHandler(this.button_btn_MouseEnter);
            // 
            // button_today
            // 
            this.button_today.BackColor = System.Drawing.Color.Transparent;
            this.button_today.BackgroundImage = global::cry_manage.Properties.Resources.btn;
            this.button_today.FlatAppearance.BorderSize = 0;
            this.button_today.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_today.Location = new System.Drawing.Point(673, 8);
            this.button_today.Name = "button_today";
            this.button_today.Size = new System.Drawing.Size(86, 28);
            this.button_today.TabIndex = 8;
            this.button_today.Text = "当日";
            this.button_today.UseVisualStyleBackColor = false;
            this.button_today.MouseLeave += new System.EventHandler(this.button_btn_MouseLeave);
            this.button_today.Click += new System.EventHandler(this.button_today_Click);
            this.button_today.MouseEnter += new System.EventHandler(this.button_btn_MouseEnter);
            // 
            // button_check
            // 
            this.button_check.BackColor = System.Drawing.Color.Transparent;
            this.button_check.BackgroundImage = global::cry_manage.Properties.Resources.checks;
            this.button_check.FlatAppearance.BorderSize = 0;
            this.button_check.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_check.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_check.Location = new System.Drawing.Point(532, 49);
            this.button_check.Name = "button_check";
            this.button_check.Size = new System.Drawing.Size(123, 44);
            this.button_check.TabIndex = 7;
            this.button_check.Text = "   账单查询";
            this.button_check.UseVisualStyleBackColor = false;
            this.button_check.MouseLeave += new System.EventHandler(this.button_check_MouseLeave);
            this.button_check.Click += new System.EventHandler(this.button_check_Click);
            this.button_check.MouseEnter += new System.EventHandler(this.button_check_MouseEnter);
            // 
            // button_set
            // 
            this.button_set.BackColor = System.Drawing.Color.Transparent;
            this.button_set.BackgroundImage = global::cry_manage.Properties.Resources.rset;
            this.button_set.FlatAppearance.BorderSize = 0;
            this.button_set.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_set.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_set.Location = new System.Drawing.Point(532, 6);
            this.button_set.Name = "button_set";
            this.button_set.Size = new System.Drawing.Size(123, 44);
            this.button_set.TabIndex = 1;
            this.button_set.Text = "   报表设置";
            this.button_set.UseVisualStyleBackColor = false;
            this.button_set.Visible = false;
            this.button_set.MouseLeave += new System.EventHandler(this.button_set_MouseLeave);
            this.button_set.Click += new System.EventHandler(this.button_set_Click);
            this.button_set.MouseEnter += new System.EventHandler(this.button_set_MouseEnter);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(771, 347);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.crystalReportViewer1);
            this.tabPage1.Location = new System.Drawing.Point(4, 29);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(763, 314);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "普通";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer1.DisplayGroupTree = false;
            this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crystalReportViewer1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.crystalReportViewer1.Location = new System.Drawing.Point(3, 3);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.SelectionFormula = "";
            this.crystalReportViewer1.ShowGroupTreeButton = false;
            this.crystalReportViewer1.ShowRefreshButton = false;
            this.crystalReportViewer1.Size = new System.Drawing.Size(757, 308);
            this.crystalReportViewer1.TabIndex = 0;
            this.crystalReportViewer1.ViewTimeSelectionFormula = "";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.webBrowser1);
            this.tabPage2.Location = new System.Drawing.Point(4, 29);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(763, 314);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "图表";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(3, 3);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(757, 308);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // viewReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 487);
            this.Controls.Add(this.splitContainer1);
            this.KeyPreview = true;
            this.Name = "viewReport";
            this.Text = "viewReport";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.viewReport_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.viewReport_KeyDown);
            this.Load += new System.EventHandler(this.viewReport_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.DateTimePicker dateTimePicker_to;
        private System.Windows.Forms.DateTimePicker dateTimePicker_from;
        private System.Windows.Forms.Label label_date;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label_number;
        private System.Windows.Forms.ComboBox comboBox_rvc_to;
        private System.Windows.Forms.ComboBox comboBox_rvc_from;
        private System.Windows.Forms.Label label_rvc;
        private System.Windows.Forms.ComboBox comboBox_value_to;
        private System.Windows.Forms.ComboBox comboBox_value_from;
        private System.Windows.Forms.Button button_query;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Button button_set;
        private System.Windows.Forms.Button button_yesterday;
        private System.Windows.Forms.Button button_today;
        private System.Windows.Forms.Button button_check;
        private System.Windows.Forms.Button button_lastmonth;
        private System.Windows.Forms.Button button_curmonth;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button_excel;
    }
}
