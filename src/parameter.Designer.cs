namespace cry_manage
{
    partial class parameter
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
            this.dateTimePicker_from = new cry_manage.BCDateTimePicker();
            this.label_date_from = new System.Windows.Forms.Label();
            this.label_date_to = new System.Windows.Forms.Label();
            this.dateTimePicker_to = new cry_manage.BCDateTimePicker();
            this.label_rvc_from = new System.Windows.Forms.Label();
            this.comboBox_rvc_from = new System.Windows.Forms.ComboBox();
            this.comboBox_rvc_to = new System.Windows.Forms.ComboBox();
            this.label_rvc_to = new System.Windows.Forms.Label();
            this.label_number_from = new System.Windows.Forms.Label();
            this.comboBox_number_from = new System.Windows.Forms.ComboBox();
            this.comboBox_number_to = new System.Windows.Forms.ComboBox();
            this.label_number_to = new System.Windows.Forms.Label();
            this.label_report_name = new System.Windows.Forms.Label();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_close = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.comboBox_one = new System.Windows.Forms.ComboBox();
            this.comboBox_two = new System.Windows.Forms.ComboBox();
            this.label_item1 = new System.Windows.Forms.Label();
            this.label_item2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // dateTimePicker_from
            // 
            this.dateTimePicker_from.BackDisabledColor = System.Drawing.SystemColors.Control;
            this.dateTimePicker_from.Location = new System.Drawing.Point(111, 75);
            this.dateTimePicker_from.Name = "dateTimePicker_from";
            this.dateTimePicker_from.Size = new System.Drawing.Size(121, 21);
            this.dateTimePicker_from.TabIndex = 0;
            // 
            // label_date_from
            // 
            this.label_date_from.AutoSize = true;
            this.label_date_from.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_date_from.ForeColor = System.Drawing.Color.White;
            this.label_date_from.Location = new System.Drawing.Point(36, 80);
            this.label_date_from.Name = "label_date_from";
            this.label_date_from.Size = new System.Drawing.Size(44, 17);
            this.label_date_from.TabIndex = 1;
            this.label_date_from.Text = "日期从";
            // 
            // label_date_to
            // 
            this.label_date_to.AutoSize = true;
            this.label_date_to.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_date_to.ForeColor = System.Drawing.Color.White;
            this.label_date_to.Location = new System.Drawing.Point(271, 80);
            this.label_date_to.Name = "label_date_to";
            this.label_date_to.Size = new System.Drawing.Size(20, 17);
            this.label_date_to.TabIndex = 2;
            this.label_date_to.Text = "到";
            // 
            // dateTimePicker_to
            // 
            this.dateTimePicker_to.BackDisabledColor = System.Drawing.SystemColors.Control;
            this.dateTimePicker_to.Location = new System.Drawing.Point(317, 75);
            this.dateTimePicker_to.Name = "dateTimePicker_to";
            this.dateTimePicker_to.Size = new System.Drawing.Size(120, 21);
            this.dateTimePicker_to.TabIndex = 3;
            // 
            // label_rvc_from
            // 
            this.label_rvc_from.AutoSize = true;
            this.label_rvc_from.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_rvc_from.ForeColor = System.Drawing.Color.White;
            this.label_rvc_from.Location = new System.Drawing.Point(36, 139);
            this.label_rvc_from.Name = "label_rvc_from";
            this.label_rvc_from.Size = new System.Drawing.Size(56, 17);
            this.label_rvc_from.TabIndex = 4;
            this.label_rvc_from.Text = "餐厅段从";
            // 
            // comboBox_rvc_from
            // 
            this.comboBox_rvc_from.FormattingEnabled = true;
            this.comboBox_rvc_from.Location = new System.Drawing.Point(111, 136);
            this.comboBox_rvc_from.Name = "comboBox_rvc_from";
            this.comboBox_rvc_from.Size = new System.Drawing.Size(121, 20);
            this.comboBox_rvc_from.TabIndex = 5;
            // 
            // comboBox_rvc_to
            // 
            this.comboBox_rvc_to.FormattingEnabled = true;
            this.comboBox_rvc_to.Location = new System.Drawing.Point(316, 134);
            this.comboBox_rvc_to.Name = "comboBox_rvc_to";
            this.comboBox_rvc_to.Size = new System.Drawing.Size(121, 20);
            this.comboBox_rvc_to.TabIndex = 6;
            // 
            // label_rvc_to
            // 
            this.label_rvc_to.AutoSize = true;
            this.label_rvc_to.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_rvc_to.ForeColor = System.Drawing.Color.White;
            this.label_rvc_to.Location = new System.Drawing.Point(271, 139);
            this.label_rvc_to.Name = "label_rvc_to";
            this.label_rvc_to.Size = new System.Drawing.Size(20, 17);
            this.label_rvc_to.TabIndex = 7;
            this.label_rvc_to.Text = "到";
            // 
            // label_number_from
            // 
            this.label_number_from.AutoSize = true;
            this.label_number_from.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_number_from.ForeColor = System.Drawing.Color.White;
            this.label_number_from.Location = new System.Drawing.Point(36, 210);
            this.label_number_from.Name = "label_number_from";
            this.label_number_from.Size = new System.Drawing.Size(43, 17);
            this.label_number_from.TabIndex = 8;
            this.label_number_from.Text = "label5";
            // 
            // comboBox_number_from
            // 
            this.comboBox_number_from.FormattingEnabled = true;
            this.comboBox_number_from.Location = new System.Drawing.Point(111, 208);
            this.comboBox_number_from.Name = "comboBox_number_from";
            this.comboBox_number_from.Size = new System.Drawing.Size(121, 20);
            this.comboBox_number_from.TabIndex = 9;
            // 
            // comboBox_number_to
            // 
            this.comboBox_number_to.FormattingEnabled = true;
            this.comboBox_number_to.Location = new System.Drawing.Point(318, 208);
            this.comboBox_number_to.Name = "comboBox_number_to";
            this.comboBox_number_to.Size = new System.Drawing.Size(121, 20);
            this.comboBox_number_to.TabIndex = 10;
            // 
            // label_number_to
            // 
            this.label_number_to.AutoSize = true;
            this.label_number_to.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_number_to.ForeColor = System.Drawing.Color.White;
            this.label_number_to.Location = new System.Drawing.Point(272, 210);
            this.label_number_to.Name = "label_number_to";
            this.label_number_to.Size = new System.Drawing.Size(20, 17);
            this.label_number_to.TabIndex = 11;
            this.label_number_to.Text = "到";
            // 
            // label_report_name
            // 
            this.label_report_name.AutoSize = true;
            this.label_report_name.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_report_name.ForeColor = System.Drawing.Color.White;
            this.label_report_name.Location = new System.Drawing.Point(36, 30);
            this.label_report_name.Name = "label_report_name";
            this.label_report_name.Size = new System.Drawing.Size(50, 20);
            this.label_report_name.TabIndex = 12;
            this.label_report_name.Text = "label1";
            // 
            // button_ok
            // 
            this.button_ok.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_ok.Location = new System.Drawing.Point(318, 258);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(119, 23);
            this.button_ok.TabIndex = 13;
            this.button_ok.Text = "     预   览";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_close
            // 
            this.button_close.Location = new System.Drawing.Point(111, 246);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(75, 23);
            this.button_close.TabIndex = 14;
            this.button_close.Text = "关闭";
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Visible = false;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.ForeColor = System.Drawing.Color.White;
            this.checkBox1.Location = new System.Drawing.Point(124, 106);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(108, 16);
            this.checkBox1.TabIndex = 15;
            this.checkBox1.Text = "按营业时间统计";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // comboBox_one
            // 
            this.comboBox_one.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_one.FormattingEnabled = true;
            this.comboBox_one.Location = new System.Drawing.Point(111, 171);
            this.comboBox_one.Name = "comboBox_one";
            this.comboBox_one.Size = new System.Drawing.Size(121, 20);
            this.comboBox_one.TabIndex = 16;
            this.comboBox_one.Visible = false;
            this.comboBox_one.SelectedIndexChanged += new System.EventHandler(this.comboBox_one_SelectedIndexChanged);
            // 
            // comboBox_two
            // 
            this.comboBox_two.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_two.FormattingEnabled = true;
            this.comboBox_two.Location = new System.Drawing.Point(317, 171);
            this.comboBox_two.Name = "comboBox_two";
            this.comboBox_two.Size = new System.Drawing.Size(121, 20);
            this.comboBox_two.TabIndex = 17;
            this.comboBox_two.Visible = false;
            this.comboBox_two.SelectedIndexChanged += new System.EventHandler(this.comboBox_two_SelectedIndexChanged);
            // 
            // label_item1
            // 
            this.label_item1.AutoSize = true;
            this.label_item1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_item1.ForeColor = System.Drawing.Color.White;
            this.label_item1.Location = new System.Drawing.Point(37, 173);
            this.label_item1.Name = "label_item1";
            this.label_item1.Size = new System.Drawing.Size(56, 17);
            this.label_item1.TabIndex = 18;
            this.label_item1.Text = "菜品大类";
            this.label_item1.Visible = false;
            // 
            // label_item2
            // 
            this.label_item2.AutoSize = true;
            this.label_item2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_item2.ForeColor = System.Drawing.Color.White;
            this.label_item2.Location = new System.Drawing.Point(255, 173);
            this.label_item2.Name = "label_item2";
            this.label_item2.Size = new System.Drawing.Size(56, 17);
            this.label_item2.TabIndex = 19;
            this.label_item2.Text = "菜品小类";
            this.label_item2.Visible = false;
            // 
            // parameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(505, 313);
            this.Controls.Add(this.label_item2);
            this.Controls.Add(this.label_item1);
            this.Controls.Add(this.comboBox_two);
            this.Controls.Add(this.comboBox_one);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.button_close);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.label_report_name);
            this.Controls.Add(this.label_number_to);
            this.Controls.Add(this.comboBox_number_to);
            this.Controls.Add(this.comboBox_number_from);
            this.Controls.Add(this.label_number_from);
            this.Controls.Add(this.label_rvc_to);
            this.Controls.Add(this.comboBox_rvc_to);
            this.Controls.Add(this.comboBox_rvc_from);
            this.Controls.Add(this.label_rvc_from);
            this.Controls.Add(this.dateTimePicker_to);
            this.Controls.Add(this.label_date_to);
            this.Controls.Add(this.label_date_from);
            this.Controls.Add(this.dateTimePicker_from);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "parameter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "参数设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BCDateTimePicker dateTimePicker_from;
        private System.Windows.Forms.Label label_date_from;
        private System.Windows.Forms.Label label_date_to;
        private BCDateTimePicker dateTimePicker_to;
        private System.Windows.Forms.Label label_rvc_from;
        private System.Windows.Forms.ComboBox comboBox_rvc_from;
        private System.Windows.Forms.ComboBox comboBox_rvc_to;
        private System.Windows.Forms.Label label_rvc_to;
        private System.Windows.Forms.Label label_number_from;
        private System.Windows.Forms.ComboBox comboBox_number_from;
        private System.Windows.Forms.ComboBox comboBox_number_to;
        private System.Windows.Forms.Label label_number_to;
        private System.Windows.Forms.Label label_report_name;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_close;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ComboBox comboBox_one;
        private System.Windows.Forms.ComboBox comboBox_two;
        private System.Windows.Forms.Label label_item1;
        private System.Windows.Forms.Label label_item2;
    }
}
