/*
 * Main menu shown after login. It hides the login form, restyles its buttons with shared images
 * and a bold font, and opens report windows modally. The static login.report_view gates the six
 * report buttons and the query button, while the login form's is_report_edit gates report
 * settings. Closing this form closes the hidden login form too. The loading class is a borderless
 * splash that shows one image and closes itself when Increase is called.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using System.Data.Odbc;

namespace cry_manage
{
	public class rp_main : System.Windows.Forms.Form
	{
		//主窗体
		private login pri_logon;

		private System.Windows.Forms.Button button_sales;
		private System.Windows.Forms.Button button_check;
		private System.Windows.Forms.Button button_employee;
		private System.Windows.Forms.Button button_item;
		private System.Windows.Forms.Button button_period;
		private System.Windows.Forms.Button button_report_set;
		private System.Windows.Forms.Button button_other;
		private System.Windows.Forms.Button button_query;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The login form is hidden rather than closed, so it stays available until
		/// rp_main_FormClosing closes it.
		/// </summary>
		public rp_main(login lg)
		{
			pri_logon = lg;
			lg.Hide();
			this.Icon = cry_manage.Properties.Resources.title_ico;
			InitializeComponent();
			initShow();
		}

		/// <summary>
		/// Styles every Button placed directly on the form: it sizes each one to the main_btn image
		/// and attaches the hover handlers that swap between main_btn and main_btn_in.
		/// </summary>
		private void initShow()
		{
			foreach (Control c in this.Controls)
			{
				if (c is Button)
				{
					c.Height = cry_manage.Properties.Resources.main_btn.Height;
					c.Width = cry_manage.Properties.Resources.main_btn.Width;
					c.MouseEnter += new EventHandler(myMouseEnter);
					c.MouseLeave += new EventHandler(myMouseLeave);
					c.BackgroundImage = cry_manage.Properties.Resources.main_btn;
					((System.Windows.Forms.Button)c).FlatStyle = FlatStyle.Popup;
					// global_font is a font family name read from resources; each button gets a
					// 10-point bold copy of it.
					Font oldFont = new Font(cry_manage.Properties.Resources.global_font, 10);
					((System.Windows.Forms.Button)c).Font = new Font(oldFont, oldFont.Style | FontStyle.Bold);
				}
			}
		}

		private void myMouseLeave(object sender, EventArgs e)
		{
			Button selectButton = (Button)sender;
			selectButton.BackgroundImage = cry_manage.Properties.Resources.main_btn;

		}

		private void myMouseEnter(object sender, EventArgs e)
		{
			Button selectButton = (Button)sender;
			selectButton.BackgroundImage = cry_manage.Properties.Resources.main_btn_in;

		}

		private void rp_main_FormClosing(object sender, FormClosingEventArgs e)
		{
			pri_logon.Close();
		}

		private void button_report_set_Click(object sender, EventArgs e)
		{
			// Only users without is_report_edit see the warning; with the flag set the handler
			// returns at once.
			if (pri_logon.is_report_edit)
			{
				return;
			}
			MessageBox.Show("当前ID没有权限操作。", "提示 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void button_sales_Click(object sender, EventArgs e)
		{
			// A report_view of 0 denies access. The report buttons differ only in the code passed
			// to report_detail, from 1 for sales through 6 for other.
			if (login.report_view == 0)
			{
				MessageBox.Show("当前ID没有权限操作。", "提示 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			report_detail myReport = new report_detail(1);
			// ShowDialog blocks until the report window closes, so the Dispose call that follows
			// releases it after use.
			myReport.ShowDialog();
			myReport.Dispose();
		}

		private void button_check_Click(object sender, EventArgs e)
		{
			if (login.report_view == 0)
			{
				MessageBox.Show("当前ID没有权限操作。", "提示 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			report_detail myReport = new report_detail(2);
			myReport.ShowDialog();
			myReport.Dispose();
		}

		private void button_employee_Click(object sender, EventArgs e)
		{
			if (login.report_view == 0)
			{
				MessageBox.Show("当前ID没有权限操作。", "提示 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			report_detail myReport = new report_detail(3);
			myReport.ShowDialog();
			myReport.Dispose();
		}

		private void button_item_Click(object sender, EventArgs e)
		{
			if (login.report_view == 0)
			{
				MessageBox.Show("当前ID没有权限操作。", "提示 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			report_detail myReport = new report_detail(4);
			myReport.ShowDialog();
			myReport.Dispose();
		}

		private void button_period_Click(object sender, EventArgs e)
		{
			if (login.report_view == 0)
			{
				MessageBox.Show("当前ID没有权限操作。", "提示 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			report_detail myReport = new report_detail(5);
			myReport.ShowDialog();
			myReport.Dispose();
		}

		private void button_other_Click(object sender, EventArgs e)
		{
			if (login.report_view == 0)
			{
				MessageBox.Show("当前ID没有权限操作。", "提示 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			report_detail myReport = new report_detail(6);
			myReport.ShowDialog();
			myReport.Dispose();
		}

		private void button_query_Click(object sender, EventArgs e)
		{
			// The test is less than 1, so negative report_view values are denied here as well,
			// while the report buttons deny only exactly 0.
			if (login.report_view < 1)
			{
				MessageBox.Show("当前ID没有权限操作。", "提示 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			report_query rq = new report_query();
			rq.ShowDialog();
			rq.Dispose();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.button_sales = new System.Windows.Forms.Button();
            this.button_check = new System.Windows.Forms.Button();
            this.button_employee = new System.Windows.Forms.Button();
            this.button_item = new System.Windows.Forms.Button();
            this.button_period = new System.Windows.Forms.Button();
            this.button_other = new System.Windows.Forms.Button();
            this.button_query = new System.Windows.Forms.Button();
            this.button_report_set = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_sales
            // 
            this.button_sales.Location = new System.Drawing.Point(279, 79);
            this.button_sales.Name = "button_sales";
            this.button_sales.Size = new System.Drawing.Size(75, 50);
            this.button_sales.TabIndex = 0;
            this.button_sales.Text = "销售";
            this.button_sales.UseVisualStyleBackColor = true;
            this.button_sales.Click += new System.EventHandler(this.button_sales_Click);
            // 
            // button_check
            // 
            this.button_check.Location = new System.Drawing.Point(405, 79);
            this.button_check.Name = "button_check";
            this.button_check.Size = new System.Drawing.Size(75, 50);
            this.button_check.TabIndex = 1;
            this.button_check.Text = "账单";
            this.button_check.UseVisualStyleBackColor = true;
            this.button_check.Click += new System.EventHandler(this.button_check_Click);
            // 
            // button_employee
            // 
            this.button_employee.Location = new System.Drawing.Point(539, 79);
            this.button_employee.Name = "button_employee";
            this.button_employee.Size = new System.Drawing.Size(75, 50);
            this.button_employee.TabIndex = 2;
            this.button_employee.Text = "员工";
            this.button_employee.UseVisualStyleBackColor = true;
            this.button_employee.Click += new System.EventHandler(this.button_employee_Click);
            // 
            // button_item
            // 
            this.button_item.Location = new System.Drawing.Point(279, 162);
            this.button_item.Name = "button_item";
            this.button_item.Size = new System.Drawing.Size(75, 53);
            this.button_item.TabIndex = 3;
            this.button_item.Text = "菜品";
            this.button_item.UseVisualStyleBackColor = true;
            this.button_item.Click += new System.EventHandler(this.button_item_Click);
            // 
            // button_period
            // 
            this.button_period.Location = new System.Drawing.Point(405, 162);
            this.button_period.Name = "button_period";
            this.button_period.Size = new System.Drawing.Size(75, 53);
            this.button_period.TabIndex = 4;
            this.button_period.Text = "时间段";
            this.button_period.UseVisualStyleBackColor = true;
            this.button_period.Click += new System.EventHandler(this.button_period_Click);
            // 
            // button_other
            // 
            this.button_other.Location = new System.Drawing.Point(539, 162);
            this.button_other.Name = "button_other";
            this.button_other.Size = new System.Drawing.Size(75, 53);
            this.button_other.TabIndex = 5;
            this.button_other.Text = "其他";
            this.button_other.UseVisualStyleBackColor = true;
            this.button_other.Click += new System.EventHandler(this.button_other_Click);
            // 
            // button_query
            // 
            this.button_query.Location = new System.Drawing.Point(70, 162);
            this.button_query.Name = "button_query";
            this.button_query.Size = new System.Drawing.Size(75, 43);
            this.button_query.TabIndex = 1;
            this.button_query.Text = "账单查询";
            this.button_query.UseVisualStyleBackColor = true;
            this.button_query.Click += new System.EventHandler(this.button_query_Click);
            // 
            // button_report_set
            // 
            this.button_report_set.Location = new System.Drawing.Point(70, 79);
            this.button_report_set.Name = "button_report_set";
            this.button_report_set.Size = new System.Drawing.Size(75, 43);
            this.button_report_set.TabIndex = 0;
            this.button_report_set.Text = "报表设置";
            this.button_report_set.UseVisualStyleBackColor = true;
            this.button_report_set.Click += new System.EventHandler(this.button_report_set_Click);
            // 
            // rp_main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = cry_manage.Properties.Resources.main;
            this.ClientSize = new System.Drawing.Size(713, 286);
            this.Controls.Add(this.button_other);
            this.Controls.Add(this.button_report_set);
            this.Controls.Add(this.button_period);
            this.Controls.Add(this.button_query);
            this.Controls.Add(this.button_item);
            this.Controls.Add(this.button_employee);
            this.Controls.Add(this.button_sales);
            this.Controls.Add(this.button_check);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "rp_main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "报表";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.rp_main_FormClosing);
            this.ResumeLayout(false);

		}
		#endregion
	}

	/// <summary>
	/// Splash window: borderless, hidden from the taskbar, with the loading image filling it.
	/// </summary>
	public class loading : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;

		public loading()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Closes the window on the first call whatever nValue is, and always returns false.
		/// </summary>
		public bool Increase(int nValue)
		{
			this.Close();
			return false;
		}
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
		    this.pictureBox1 = new System.Windows.Forms.PictureBox();
		    ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
		    this.SuspendLayout();
		    // 
		    // pictureBox1
		    // 
		    this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.pictureBox1.Image = cry_manage.Properties.Resources.loading;
		    this.pictureBox1.Location = new System.Drawing.Point(0, 0);
		    this.pictureBox1.Name = "pictureBox1";
		    this.pictureBox1.Size = new System.Drawing.Size(396, 267);
		    this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		    this.pictureBox1.TabIndex = 0;
		    this.pictureBox1.TabStop = false;
		    // 
		    // loading
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.ClientSize = new System.Drawing.Size(396, 267);
		    this.Controls.Add(this.pictureBox1);
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		    this.Name = "loading";
		    this.ShowInTaskbar = false;
		    this.Text = "loading";
		    ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
		    this.ResumeLayout(false);
		    this.PerformLayout();

		}
		#endregion

	}
}
