namespace cry_manage
{
    partial class report_query
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.button_del = new System.Windows.Forms.Button();
            this.comboBox_check = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBox_waiter = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.button_query = new System.Windows.Forms.Button();
            this.comboBox_rvc = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_period = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBox_date = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label_param = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.button_rp_query = new System.Windows.Forms.Button();
            this.comboBox_rp_param = new System.Windows.Forms.ComboBox();
            this.comboBox_rp_rvc = new System.Windows.Forms.ComboBox();
            this.dateTimePicker_to = new BCDateTimePicker();
            this.dateTimePicker_from = new BCDateTimePicker();
            this.comboBox_report_class = new System.Windows.Forms.ComboBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl1.Location = new System.Drawing.Point(12, 23);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(748, 446);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.button_del);
            this.tabPage1.Controls.Add(this.comboBox_check);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.comboBox_waiter);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.button_query);
            this.tabPage1.Controls.Add(this.comboBox_rvc);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.comboBox_period);
            this.tabPage1.Controls.Add(this.dataGridView1);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.dateTimePicker1);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabPage1.Location = new System.Drawing.Point(4, 29);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(740, 413);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "账单查询";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // button_del
            // 
            this.button_del.BackgroundImage = global::cry_manage.Properties.Resources.delete;
            this.button_del.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_del.Location = new System.Drawing.Point(475, 49);
            this.button_del.Name = "button_del";
            this.button_del.Size = new System.Drawing.Size(125, 30);
            this.button_del.TabIndex = 16;
            this.button_del.Text = "  删  除";
            this.button_del.UseVisualStyleBackColor = true;
            this.button_del.Click += new System.EventHandler(this.button_del_Click);
            // 
            // comboBox_check
            // 
            this.comboBox_check.FormattingEnabled = true;
            this.comboBox_check.Location = new System.Drawing.Point(278, 53);
            this.comboBox_check.Name = "comboBox_check";
            this.comboBox_check.Size = new System.Drawing.Size(121, 25);
            this.comboBox_check.TabIndex = 15;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(221, 56);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 17);
            this.label7.TabIndex = 14;
            this.label7.Text = "单号";
            // 
            // comboBox_waiter
            // 
            this.comboBox_waiter.FormattingEnabled = true;
            this.comboBox_waiter.Location = new System.Drawing.Point(91, 53);
            this.comboBox_waiter.Name = "comboBox_waiter";
            this.comboBox_waiter.Size = new System.Drawing.Size(118, 25);
            this.comboBox_waiter.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(25, 57);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 17);
            this.label6.TabIndex = 12;
            this.label6.Text = "服务员";
            // 
            // button_query
            // 
            this.button_query.Location = new System.Drawing.Point(627, 18);
            this.button_query.Name = "button_query";
            this.button_query.Size = new System.Drawing.Size(61, 23);
            this.button_query.TabIndex = 9;
            this.button_query.Text = "     查   询";
            this.button_query.UseVisualStyleBackColor = true;
            this.button_query.Click += new System.EventHandler(this.button_query_Click);
            // 
            // comboBox_rvc
            // 
            this.comboBox_rvc.FormattingEnabled = true;
            this.comboBox_rvc.Location = new System.Drawing.Point(475, 16);
            this.comboBox_rvc.Name = "comboBox_rvc";
            this.comboBox_rvc.Size = new System.Drawing.Size(125, 25);
            this.comboBox_rvc.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(404, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 17);
            this.label3.TabIndex = 5;
            this.label3.Text = "营业区域";
            // 
            // comboBox_period
            // 
            this.comboBox_period.FormattingEnabled = true;
            this.comboBox_period.Location = new System.Drawing.Point(278, 16);
            this.comboBox_period.Name = "comboBox_period";
            this.comboBox_period.Size = new System.Drawing.Size(121, 25);
            this.comboBox_period.TabIndex = 4;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(16, 91);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(697, 319);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(222, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "时间段";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(91, 16);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(118, 23);
            this.dateTimePicker1.TabIndex = 1;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "日期";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.checkBox_date);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.label_param);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.dataGridView2);
            this.tabPage2.Controls.Add(this.button_rp_query);
            this.tabPage2.Controls.Add(this.comboBox_rp_param);
            this.tabPage2.Controls.Add(this.comboBox_rp_rvc);
            this.tabPage2.Controls.Add(this.dateTimePicker_to);
            this.tabPage2.Controls.Add(this.dateTimePicker_from);
            this.tabPage2.Controls.Add(this.comboBox_report_class);
            this.tabPage2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabPage2.Location = new System.Drawing.Point(4, 29);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(740, 413);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "报表查询";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(25, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 17);
            this.label5.TabIndex = 12;
            this.label5.Text = "报表";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(222, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 17);
            this.label4.TabIndex = 11;
            this.label4.Text = "日期";
            // 
            // checkBox_date
            // 
            this.checkBox_date.AutoSize = true;
            this.checkBox_date.Location = new System.Drawing.Point(596, 18);
            this.checkBox_date.Name = "checkBox_date";
            this.checkBox_date.Size = new System.Drawing.Size(135, 21);
            this.checkBox_date.TabIndex = 10;
            this.checkBox_date.Text = "按日期显示每天数据";
            this.checkBox_date.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(419, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(20, 17);
            this.label9.TabIndex = 9;
            this.label9.Text = "到";
            // 
            // label_param
            // 
            this.label_param.AutoSize = true;
            this.label_param.Location = new System.Drawing.Point(222, 56);
            this.label_param.Name = "label_param";
            this.label_param.Size = new System.Drawing.Size(32, 17);
            this.label_param.TabIndex = 8;
            this.label_param.Text = "参数";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(24, 61);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(44, 17);
            this.label8.TabIndex = 7;
            this.label8.Text = "餐厅段";
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dataGridView2.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Location = new System.Drawing.Point(26, 99);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RowTemplate.Height = 23;
            this.dataGridView2.Size = new System.Drawing.Size(676, 300);
            this.dataGridView2.TabIndex = 6;
            // 
            // button_rp_query
            // 
            this.button_rp_query.Location = new System.Drawing.Point(461, 55);
            this.button_rp_query.Name = "button_rp_query";
            this.button_rp_query.Size = new System.Drawing.Size(75, 23);
            this.button_rp_query.TabIndex = 5;
            this.button_rp_query.Text = "     查   询";
            this.button_rp_query.UseVisualStyleBackColor = true;
            this.button_rp_query.Click += new System.EventHandler(this.button_rp_query_Click);
            // 
            // comboBox_rp_param
            // 
            this.comboBox_rp_param.FormattingEnabled = true;
            this.comboBox_rp_param.Location = new System.Drawing.Point(278, 53);
            this.comboBox_rp_param.Name = "comboBox_rp_param";
            this.comboBox_rp_param.Size = new System.Drawing.Size(121, 20);
            this.comboBox_rp_param.TabIndex = 4;
            // 
            // comboBox_rp_rvc
            // 
            this.comboBox_rp_rvc.FormattingEnabled = true;
            this.comboBox_rp_rvc.Location = new System.Drawing.Point(71, 56);
            this.comboBox_rp_rvc.Name = "comboBox_rp_rvc";
            this.comboBox_rp_rvc.Size = new System.Drawing.Size(121, 20);
            this.comboBox_rp_rvc.TabIndex = 3;
            // 
            // dateTimePicker_to
            // 
            this.dateTimePicker_to.BackDisabledColor = System.Drawing.SystemColors.Control;
            this.dateTimePicker_to.Location = new System.Drawing.Point(461, 13);
            this.dateTimePicker_to.Name = "dateTimePicker_to";
            this.dateTimePicker_to.Size = new System.Drawing.Size(123, 23);
            this.dateTimePicker_to.TabIndex = 2;
            // 
            // dateTimePicker_from
            // 
            this.dateTimePicker_from.BackDisabledColor = System.Drawing.SystemColors.Control;
            this.dateTimePicker_from.Location = new System.Drawing.Point(278, 15);
            this.dateTimePicker_from.Name = "dateTimePicker_from";
            this.dateTimePicker_from.Size = new System.Drawing.Size(121, 23);
            this.dateTimePicker_from.TabIndex = 1;
            // 
            // comboBox_report_class
            // 
            this.comboBox_report_class.FormattingEnabled = true;
            this.comboBox_report_class.Items.AddRange(new object[] {
            "付款方式",
            "菜品种类",
            "菜品销售明细",
            "区域汇总",
            "退菜明细",
            "时间段销售",
            "员工销售统计",
            "员工菜品销售明细",
            "POS收银统计",
            "付款明细",
            "员工考勤"});
            this.comboBox_report_class.Location = new System.Drawing.Point(71, 15);
            this.comboBox_report_class.Name = "comboBox_report_class";
            this.comboBox_report_class.Size = new System.Drawing.Size(121, 20);
            this.comboBox_report_class.TabIndex = 0;
            this.comboBox_report_class.SelectedIndexChanged += new System.EventHandler(this.comboBox_report_class_SelectedIndexChanged);
            // 
            // report_query
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 489);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "report_query";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "报表查询";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox_period;
        private System.Windows.Forms.ComboBox comboBox_rvc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button_query;
        private System.Windows.Forms.ComboBox comboBox_waiter;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBox_check;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBox_report_class;
        private System.Windows.Forms.ComboBox comboBox_rp_param;
        private System.Windows.Forms.ComboBox comboBox_rp_rvc;
        private BCDateTimePicker dateTimePicker_to;
        private BCDateTimePicker dateTimePicker_from;
        private System.Windows.Forms.Button button_rp_query;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Label label_param;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox checkBox_date;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button button_del;
    }
}
