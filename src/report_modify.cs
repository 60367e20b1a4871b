/*
 * Edits one report definition for a parent report_set. The constructor fills the form from that
 * object's data sets, and the confirm button writes an insert or an update through ODBC.
 * modify_type picks the mode: 0 adds a new report, 1 edits the row at re_index. re_class_index
 * picks the starting class. Controls are read only after InitializeComponent, initShow and
 * rp_modify_init have run in that order, and closing the form in any way asks the parent to
 * refresh its report list.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data.Odbc;

using System.Data;

namespace cry_manage
{
	public class report_modify : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.CheckBox checkBox_date;
		private System.Windows.Forms.CheckBox checkBox_number;
		private System.Windows.Forms.CheckBox checkBox_rvc;
		private System.Windows.Forms.ComboBox comboBox_number;
		private System.Windows.Forms.ComboBox comboBox_report_class;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_filename;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button button_open;
		private System.Windows.Forms.Button button_ok;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox_report_name;
		private System.Windows.Forms.Button button_close;
		/// <summary>
		/// Parent settings object shared with the caller. It supplies the report_class and report
		/// tables, modify_type, re_index and re_class_index, and the report_refresh call made on
		/// close.
		/// </summary>
		private report_set pri_report_set;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBox_date = new System.Windows.Forms.CheckBox();
            this.checkBox_number = new System.Windows.Forms.CheckBox();
            this.checkBox_rvc = new System.Windows.Forms.CheckBox();
            this.comboBox_number = new System.Windows.Forms.ComboBox();
            this.comboBox_report_class = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_filename = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.button_open = new System.Windows.Forms.Button();
            this.button_ok = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_report_name = new System.Windows.Forms.TextBox();
            this.button_close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(50, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "报表类别：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(50, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "参数设置：";
            // 
            // checkBox_date
            // 
            this.checkBox_date.AutoSize = true;
            this.checkBox_date.ForeColor = System.Drawing.Color.White;
            this.checkBox_date.Location = new System.Drawing.Point(89, 142);
            this.checkBox_date.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBox_date.Name = "checkBox_date";
            this.checkBox_date.Size = new System.Drawing.Size(75, 21);
            this.checkBox_date.TabIndex = 1;
            this.checkBox_date.Text = "日期范围";
            this.checkBox_date.UseVisualStyleBackColor = true;
            // 
            // checkBox_number
            // 
            this.checkBox_number.AutoSize = true;
            this.checkBox_number.ForeColor = System.Drawing.Color.White;
            this.checkBox_number.Location = new System.Drawing.Point(89, 204);
            this.checkBox_number.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBox_number.Name = "checkBox_number";
            this.checkBox_number.Size = new System.Drawing.Size(75, 21);
            this.checkBox_number.TabIndex = 1;
            this.checkBox_number.Text = "数值范围";
            this.checkBox_number.UseVisualStyleBackColor = true;
            this.checkBox_number.CheckedChanged += new System.EventHandler(this.checkBox_number_CheckedChanged);
            // 
            // checkBox_rvc
            // 
            this.checkBox_rvc.AutoSize = true;
            this.checkBox_rvc.ForeColor = System.Drawing.Color.White;
            this.checkBox_rvc.Location = new System.Drawing.Point(89, 173);
            this.checkBox_rvc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBox_rvc.Name = "checkBox_rvc";
            this.checkBox_rvc.Size = new System.Drawing.Size(87, 21);
            this.checkBox_rvc.TabIndex = 1;
            this.checkBox_rvc.Text = "餐厅段范围";
            this.checkBox_rvc.UseVisualStyleBackColor = true;
            // 
            // comboBox_number
            // 
            this.comboBox_number.Enabled = false;
            this.comboBox_number.FormattingEnabled = true;
            this.comboBox_number.Items.AddRange(new object[] {
            "员工ID",
            "时间段ID",
            "菜品ID",
            "钱箱（POS）ID",
            "二级菜单ID",
            "一级菜单ID"});
            this.comboBox_number.Location = new System.Drawing.Point(254, 199);
            this.comboBox_number.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox_number.Name = "comboBox_number";
            this.comboBox_number.Size = new System.Drawing.Size(140, 25);
            this.comboBox_number.TabIndex = 2;
            // 
            // comboBox_report_class
            // 
            this.comboBox_report_class.FormattingEnabled = true;
            this.comboBox_report_class.Location = new System.Drawing.Point(254, 24);
            this.comboBox_report_class.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox_report_class.Name = "comboBox_report_class";
            this.comboBox_report_class.Size = new System.Drawing.Size(140, 25);
            this.comboBox_report_class.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(54, 259);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "使用报表模板名称：";
            // 
            // textBox_filename
            // 
            this.textBox_filename.Location = new System.Drawing.Point(89, 305);
            this.textBox_filename.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBox_filename.Name = "textBox_filename";
            this.textBox_filename.Size = new System.Drawing.Size(277, 23);
            this.textBox_filename.TabIndex = 5;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // button_open
            // 
            this.button_open.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_open.Location = new System.Drawing.Point(407, 300);
            this.button_open.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_open.Name = "button_open";
            this.button_open.Size = new System.Drawing.Size(87, 33);
            this.button_open.TabIndex = 6;
            this.button_open.Text = "     打   开";
            this.button_open.UseVisualStyleBackColor = true;
            this.button_open.Click += new System.EventHandler(this.button_open_Click);
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(307, 369);
            this.button_ok.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(87, 33);
            this.button_ok.TabIndex = 7;
            this.button_ok.Text = "     确   定";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(51, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 17);
            this.label4.TabIndex = 8;
            this.label4.Text = "报表名称：";
            // 
            // textBox_report_name
            // 
            this.textBox_report_name.Location = new System.Drawing.Point(254, 65);
            this.textBox_report_name.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBox_report_name.Name = "textBox_report_name";
            this.textBox_report_name.Size = new System.Drawing.Size(213, 23);
            this.textBox_report_name.TabIndex = 9;
            // 
            // button_close
            // 
            this.button_close.Location = new System.Drawing.Point(89, 359);
            this.button_close.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(87, 33);
            this.button_close.TabIndex = 10;
            this.button_close.Text = "关闭";
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Visible = false;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // report_modify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 425);
            this.Controls.Add(this.button_close);
            this.Controls.Add(this.textBox_report_name);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_open);
            this.Controls.Add(this.textBox_filename);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBox_report_class);
            this.Controls.Add(this.comboBox_number);
            this.Controls.Add(this.checkBox_rvc);
            this.Controls.Add(this.checkBox_number);
            this.Controls.Add(this.checkBox_date);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "report_modify";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "报表设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.report_modify_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Takes the parent report_set, which must already hold a loaded report_class table; in
		/// edit mode it also needs a report table in which row re_index exists.
		/// </summary>
		public report_modify(report_set rs)
		{
			this.Icon = cry_manage.Properties.Resources.title_ico;
			pri_report_set = rs;

			// The controls must exist before initShow restyles them and before rp_modify_init
			// loads data into them.
			InitializeComponent();
			initShow();
			rp_modify_init();			
		}

		private void initShow()
		{
			this.BackColor = Color.FromArgb(70,70,70);
			Color yellowbkg = Color.FromArgb(255,255,153);
			comboBox_report_class.BackColor = yellowbkg;
			textBox_report_name.BackColor = yellowbkg;
			comboBox_number.BackColor = yellowbkg;
			textBox_filename.BackColor = yellowbkg;

			button_open.Height = cry_manage.Properties.Resources.open_bkg.Height;
			button_open.Width = cry_manage.Properties.Resources.open_bkg.Width;
			button_open.MouseEnter += new EventHandler(openEnter);
			button_open.MouseLeave += new EventHandler(openLeave);
			button_open.BackgroundImage = cry_manage.Properties.Resources.open_bkg;
			button_open.FlatStyle = System.Windows.Forms.FlatStyle.Popup;

			button_ok.Height = cry_manage.Properties.Resources.sure_bkg.Height;
			button_ok.Width = cry_manage.Properties.Resources.sure_bkg.Width;
			button_ok.MouseEnter += new EventHandler(sureEnter);
			button_ok.MouseLeave += new EventHandler(sureLeave);
			button_ok.BackgroundImage = cry_manage.Properties.Resources.sure_bkg;
			button_ok.FlatStyle = System.Windows.Forms.FlatStyle.Popup;

			this.Text = cry_manage.Properties.Resources.rs_title;
			label1.Text = cry_manage.Properties.Resources.rm_label_1;
			label2.Text = cry_manage.Properties.Resources.rm_label_2;
			label3.Text = cry_manage.Properties.Resources.rm_label_3;
			label4.Text = cry_manage.Properties.Resources.rm_label_4;
			button_open.Text = cry_manage.Properties.Resources.rm_btn_open;
			button_close.Text = cry_manage.Properties.Resources.rm_btn_close;
			button_ok.Text = cry_manage.Properties.Resources.rm_btn_ok;
			checkBox_date.Text = cry_manage.Properties.Resources.rm_cb_1;
			checkBox_rvc.Text = cry_manage.Properties.Resources.rm_cb_2;
			checkBox_number.Text = cry_manage.Properties.Resources.rm_cb_3;

			// The designer's six number-range entries are replaced by six resource strings in the
			// same order, so a stored number_range_type index keeps pointing at the same kind of
			// range.
			comboBox_number.Items.Clear();
			comboBox_number.Items.Add(cry_manage.Properties.Resources.rm_type_0);
			comboBox_number.Items.Add(cry_manage.Properties.Resources.rm_type_1);
			comboBox_number.Items.Add(cry_manage.Properties.Resources.rm_type_2);
			comboBox_number.Items.Add(cry_manage.Properties.Resources.rm_type_3);
			comboBox_number.Items.Add(cry_manage.Properties.Resources.rm_type_4);
			comboBox_number.Items.Add(cry_manage.Properties.Resources.rm_type_5);
		}

		/// <summary>
		/// Hover handlers swap the background image on enter and leave; initShow attaches them to
		/// button_open and button_ok.
		/// </summary>
		private void openLeave(object sender, EventArgs e) 
		{
			Button selectButton = (Button)sender;
			selectButton.BackgroundImage = 
				cry_manage.Properties.Resources.open_bkg;
		}

		private void openEnter(object sender, EventArgs e) 
		{
			Button selectButton = (Button)sender;
			selectButton.BackgroundImage = 
				cry_manage.Properties.Resources.open_in;
		}
		
		private void sureLeave(object sender, EventArgs e) 
		{
			Button selectButton = (Button)sender;
			selectButton.BackgroundImage = 
				cry_manage.Properties.Resources.sure_bkg;

		}

		private void sureEnter(object sender, EventArgs e) 
		{
			Button selectButton = (Button)sender;
			selectButton.BackgroundImage = 
				cry_manage.Properties.Resources.sure_in;
			
		}

		/// <summary>
		/// Adds class names in table order, so combo index i matches row i of report_class;
		/// button_ok_Click relies on this to look up report_class_id from SelectedIndex.
		/// </summary>
		private void rp_modify_init()
		{
			int rowCount = pri_report_set.ds_report_class.Tables["report_class"].Rows.Count;
			if(rowCount > 0)
			{
				for(int i = 0; i < rowCount;i++)
				{
					comboBox_report_class.Items.Add(pri_report_set.ds_report_class.Tables["report_class"].Rows[i]["report_class_name"]);
				}
			}
			// re_class_index must be -1 or a valid index into the list just filled, otherwise
			// setting it throws here.
			comboBox_report_class.SelectedIndex = pri_report_set.re_class_index;


			// Only edit mode preloads values; in insert mode the text fields stay blank and every
			// box stays unchecked.
			if(pri_report_set.modify_type == 1)
			{
				try
				{
					textBox_report_name.Text = pri_report_set.ds_report.Tables["report"].Rows[pri_report_set.re_index]["report_name"].ToString();
					// Each value is read as text and parsed, so a column holding "True" or "False"
					// becomes a checked state; a value that does not parse throws, and the catch
					// skips every later field.
					checkBox_date.Checked = Boolean.Parse(pri_report_set.ds_report.Tables["report"].Rows[pri_report_set.re_index]["is_date_range"].ToString());
					checkBox_rvc.Checked = Boolean.Parse(pri_report_set.ds_report.Tables["report"].Rows[pri_report_set.re_index]["is_rvc_range"].ToString());
					// Setting Checked here raises CheckedChanged, which enables comboBox_number
					// when the stored flag is true.
					checkBox_number.Checked = Boolean.Parse(pri_report_set.ds_report.Tables["report"].Rows[pri_report_set.re_index]["is_number_range"].ToString());
					// The stored number is used directly as a list index: -1 leaves nothing
					// selected, and a value outside 0 to 5 throws and skips the file name.
					comboBox_number.SelectedIndex = Int32.Parse(pri_report_set.ds_report.Tables["report"].Rows[pri_report_set.re_index]["number_range_type"].ToString());
					textBox_filename.Text = 
						pri_report_set.ds_report.Tables["report"].Rows[pri_report_set.re_index]["template_filename"].ToString();
				}
				catch(Exception error)
				{
					error.GetBaseException();
				}
			}

		}

		/// <summary>
		/// Keeps the range-type list usable only while the number-range box is checked; its
		/// SelectedIndex is kept while it is disabled.
		/// </summary>
		private void checkBox_number_CheckedChanged(object sender, EventArgs e)
		{
			if(checkBox_number.Checked)
			{
				comboBox_number.Enabled = true;
			}
			else
			{
				comboBox_number.Enabled = false;
			}

		}

		private void button_open_Click(object sender, EventArgs e)
		{
			openFileDialog1.Filter = cry_manage.Properties.Resources.rm_open;
			// FilterIndex is 1-based, so this preselects the second filter pair in the resource
			// string.
			openFileDialog1.FilterIndex = 2;
			openFileDialog1.RestoreDirectory = true;
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{   
				textBox_filename.Text = openFileDialog1.FileName;  

			}
		
		}

		/// <summary>
		/// Writes the form's values back. Both text fields must be non-blank after trimming,
		/// otherwise a warning is shown and nothing is sent.
		/// </summary>
		private void button_ok_Click(object sender, EventArgs e)
		{
			if(textBox_report_name.Text.Trim() == "")
			{
				MessageBox.Show(cry_manage.Properties.Resources.rm_error_1 
					,cry_manage.Properties.Resources.login_note ,
					MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}

			if(textBox_filename.Text.Trim() == "")
			{
				MessageBox.Show(cry_manage.Properties.Resources.rm_error_2
					,cry_manage.Properties.Resources.login_note ,
					MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			try
			{
				DataSet myds = new DataSet();
				OdbcConnection myconn = pri_db.getConn();
				string sqlstr;
				// The name and the template file go in as ODBC parameters, while the other values
				// are written into the SQL text. A bool concatenates as True or False, so with
				// class id 3, date and number checked, the other box unchecked and type 2, the
				// insert ends in values(?,3,True,False,True,2,?).
				if(pri_report_set.modify_type == 0)
				{
					sqlstr = "insert into " + login.reportstr + "(report_name,report_class_id,is_date_range,is_rvc_range,is_number_range,number_range_type,template_filename)";
					sqlstr = sqlstr + "values(?,";
					sqlstr = sqlstr + pri_report_set.ds_report_class.Tables["report_class"].Rows[comboBox_report_class.SelectedIndex]["report_class_id"];
					sqlstr = sqlstr + "," + checkBox_date.Checked;
					sqlstr = sqlstr + "," + checkBox_rvc.Checked;
					sqlstr = sqlstr + "," + checkBox_number.Checked;
					sqlstr = sqlstr + "," + comboBox_number.SelectedIndex;
					sqlstr = sqlstr + ",?)";
				}
				else
				{
					sqlstr = "update " + login.reportstr + " set report_name = " ;
					sqlstr = sqlstr + "?,";
					sqlstr = sqlstr + "report_class_id = " + pri_report_set.ds_report_class.Tables["report_class"].Rows[comboBox_report_class.SelectedIndex]["report_class_id"];
					sqlstr = sqlstr + ",is_date_range = " + checkBox_date.Checked;
					sqlstr = sqlstr + ",is_date_range = " + checkBox_date.Checked;
					sqlstr = sqlstr + ",is_rvc_range = " + checkBox_rvc.Checked;
					sqlstr = sqlstr + ",is_number_range = " + checkBox_number.Checked;
					sqlstr = sqlstr + ",number_range_type = " + comboBox_number.SelectedIndex;
					sqlstr = sqlstr + ",template_filename = ?";
					sqlstr = sqlstr + " where report_id = " +  pri_report_set.ds_report.Tables["report"].Rows[pri_report_set.re_index]["report_id"].ToString();

				}

				// ODBC parameters bind by position to the ? marks, so report_name must be added
				// before template_filename in both the insert and the update.
				OdbcDataAdapter myda = new OdbcDataAdapter(sqlstr , myconn);
				myda.SelectCommand.Parameters.Add(new OdbcParameter("report_name", textBox_report_name.Text));
				myda.SelectCommand.Parameters.Add(new OdbcParameter("template_filename", textBox_filename.Text));
				// Fill is what sends the statement to the database here.
				myda.Fill(myds);

				myconn.Close();
				MessageBox.Show(cry_manage.Properties.Resources.rs_error_3 
					,cry_manage.Properties.Resources.login_note ,
					MessageBoxButtons.OK);
				// Closing raises report_modify_FormClosing, which refreshes the parent list.
				this.Close();
			}
			catch(Exception error)
			{
				error.GetBaseException();
				// Any failure, including having no class selected (a row index of -1), shows the
				// full exception text and leaves the form open for another try.
				MessageBox.Show(error.ToString() 
					,cry_manage.Properties.Resources.login_note ,
					MessageBoxButtons.OK,MessageBoxIcon.Warning);	
			}
		}

		/// <summary>
		/// Runs on every close, whether after a save or through the window's close box, so the
		/// parent reloads even when nothing was saved.
		/// </summary>
		private void report_modify_FormClosing(object sender, FormClosingEventArgs e)
		{
			pri_report_set.report_refresh();
		}

		private void button_close_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
