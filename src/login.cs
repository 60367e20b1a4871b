/*
 * Login window for a report viewer, plus a small ODBC helper class. At construction it reads
 * config.ini through the kernel32 INI functions, picks a language and sets the thread UI culture,
 * then loads localized texts and the report table names. loginFunc checks the typed employee id
 * and password against the employee table, rejects trainees and users whose class lacks
 * report_view, then hides itself and shows viewReport modally. Public static fields keep the
 * logged-in user's id, password, name, language and report names for other code. pri_db hands out
 * one shared OdbcConnection, and its helpers fill DataTables from SQL text or stored procedures.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.Data.Odbc;


namespace cry_manage
{
	/// <summary>
	/// MAIN LOGIN FORM
	/// </summary>
	/// 
	public class login : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Employee id box; loginFunc reads its Text as the employee_id query parameter.
		/// </summary>
		private System.Windows.Forms.TextBox text_log;
		/// <summary>
		/// Password box, masked with '*' by initItem; its Text is the password_id query parameter.
		/// </summary>
		private System.Windows.Forms.TextBox textBox_pwd;		
		private System.Windows.Forms.Button button_login;
		
		private System.Windows.Forms.Button button_cancel;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// The item index is the language number kept in config.ini: 0 default resources, 1 en-US,
		/// 2 zh-TW, as mapped in initItem.
		/// </summary>
		private ComboBox comboBox_language;
		private Label label_title;
		
		/// <summary>
		/// report_edit
		/// </summary>
		public bool is_report_edit = false;
		/// <summary>
		/// user_pwd
		/// </summary>
		public static string user_pwd;

		/// <summary>
		/// connection string
		/// </summary>
		public static string sql_conn_str = "DSN=agile_pos";
		/// <summary>
		/// user name
		/// </summary>
		public static string user_name = "super";
		/// <summary>
		/// user id
		/// </summary>
		public static string user_id = "101";
		/// <summary>
		/// active textbox tag
		/// work in focus
		/// </summary>
		private int pri_active_txt = 0;
		/// <summary>
		/// 权限，报表查看
		/// </summary>
		public static int report_view = 0;
		/// <summary>
		/// user_level
		/// </summary>
		public static string user_level = "0";
		/// <summary>
		/// is_training
		/// </summary>
		public static bool is_training = false;
		/// <summary>
		///  language
		/// </summary>
		public static int gLang = 0;
		/// <summary>
		/// reportstr
		/// </summary>
		public static string reportstr = "report";
		/// <summary>
		/// report_class
		/// </summary>
		public static string reportClassStr = "report_class";

		/// <summary>
		/// Negated client coordinates of the left-button press point. Adding it to the screen mouse
		/// position keeps the grabbed point under the cursor while the borderless form is dragged.
		/// </summary>
		private Point mouseOffset;
		/// <summary>
		/// Set on left-button down and cleared on left-button up; login_MouseMove moves the form
		/// only while it is true.
		/// </summary>
		private bool isMouseDown;

		/// <summary>
		/// Reads a key from an INI file into retVal, at most size characters, or returns def when
		/// the key is absent.
		/// </summary>
		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(
			string section,
			string key,
			string def,
			StringBuilder retVal,
			int size,
			string filePath);

		/// <summary>
		/// Writes a key/value under a section of an INI file; only IniWriteValue calls it.
		/// </summary>
		[DllImport("kernel32")]
		private static extern long WritePrivateProfileString(
			string section,
			string key,
			string val,
			string filePath);

		/// <summary>
		/// Clean up any resources being used.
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
		
		/// <summary>
		/// The form has no border and TransparencyKey equals SystemColors.Control, so anything
		/// painted in that color shows through. The designer gives both text boxes that color.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(login));
			this.text_log = new System.Windows.Forms.TextBox();
			this.textBox_pwd = new System.Windows.Forms.TextBox();
			this.button_login = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox_language = new System.Windows.Forms.ComboBox();
			this.label_title = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// text_log
			// 
			this.text_log.BackColor = System.Drawing.SystemColors.Control;
			this.text_log.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.text_log.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.text_log.Location = new System.Drawing.Point(338, 204);
			this.text_log.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.text_log.Name = "text_log";
			this.text_log.Size = new System.Drawing.Size(150, 22);
			this.text_log.TabIndex = 0;
			this.text_log.Click += new System.EventHandler(this.text_log_Click);
			this.text_log.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_log_KeyDown);
			// 
			// textBox_pwd
			// 
			this.textBox_pwd.BackColor = System.Drawing.SystemColors.Control;
			this.textBox_pwd.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_pwd.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_pwd.Location = new System.Drawing.Point(338, 260);
			this.textBox_pwd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.textBox_pwd.Name = "textBox_pwd";
			this.textBox_pwd.Size = new System.Drawing.Size(150, 22);
			this.textBox_pwd.TabIndex = 22;
			this.textBox_pwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_pwd_KeyDown);
			// 
			// button_login
			// 
			this.button_login.BackColor = System.Drawing.Color.Transparent;
			this.button_login.BackgroundImage = global::cry_manage.Properties.Resources.ok;
			this.button_login.FlatAppearance.BorderSize = 0;
			this.button_login.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_login.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_login.Location = new System.Drawing.Point(290, 300);
			this.button_login.Name = "button_login";
			this.button_login.Size = new System.Drawing.Size(102, 36);
			this.button_login.TabIndex = 23;
			this.button_login.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_login.UseVisualStyleBackColor = false;
			this.button_login.MouseLeave += new System.EventHandler(this.button_login_MouseLeave);
			this.button_login.Click += new System.EventHandler(this.button_login_Click);
			this.button_login.MouseEnter += new System.EventHandler(this.button_login_MouseEnter);
			// 
			// button_cancel
			// 
			this.button_cancel.BackColor = System.Drawing.Color.Transparent;
			this.button_cancel.BackgroundImage = global::cry_manage.Properties.Resources.cancel;
			this.button_cancel.FlatAppearance.BorderSize = 0;
			this.button_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_cancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_cancel.Location = new System.Drawing.Point(400, 300);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new System.Drawing.Size(102, 36);
			this.button_cancel.TabIndex = 24;
			this.button_cancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_cancel.UseVisualStyleBackColor = false;
			this.button_cancel.MouseLeave += new System.EventHandler(this.button_cancel_MouseLeave);
			this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
			this.button_cancel.MouseEnter += new System.EventHandler(this.button_cancel_MouseEnter);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(239, 360);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(317, 19);
			this.label1.TabIndex = 27;
			this.label1.Text = "默认账户：999，密码：空";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBox_language
			// 
			this.comboBox_language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_language.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBox_language.FormattingEnabled = true;
			this.comboBox_language.Location = new System.Drawing.Point(667, 12);
			this.comboBox_language.Name = "comboBox_language";
			this.comboBox_language.Size = new System.Drawing.Size(121, 25);
			this.comboBox_language.TabIndex = 28;
			this.comboBox_language.SelectedIndexChanged += new System.EventHandler(this.comboBox_language_SelectedIndexChanged);
			// 
			// label_title
			// 
			this.label_title.BackColor = System.Drawing.Color.Transparent;
			this.label_title.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_title.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.label_title.Location = new System.Drawing.Point(329, 151);
			this.label_title.Name = "label_title";
			this.label_title.Size = new System.Drawing.Size(159, 26);
			this.label_title.TabIndex = 29;
			this.label_title.Text = "报表管理";
			this.label_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// login
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = global::cry_manage.Properties.Resources.login_bck;
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.label_title);
			this.Controls.Add(this.comboBox_language);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.button_login);
			this.Controls.Add(this.textBox_pwd);
			this.Controls.Add(this.text_log);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "login";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "登录";
			this.TransparencyKey = System.Drawing.SystemColors.Control;
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.login_MouseUp);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.login_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.login_MouseMove);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// started on its own, not from another program
		/// </summary>
		public bool g_is_self_login = true;
		/// <summary>
		/// create form login
		/// </summary>
		public login()
		{						
			// Order matters: InitIni fills the combo before initItem sets its SelectedIndex, which
			// needs the items to exist.
			InitializeComponent();
			InitIni();
			initItem();						
			this.checkBox_show_input_CheckedChanged(null, null);
			this.Icon = cry_manage.Properties.Resources.title_ico;
		}
		/// <summary>
		/// login form
		/// </summary>
		/// <param name="uId">主账号</param>
		/// <param name="uPwd">主密码</param>
		public login(string uId, string uPwd)
		{
			// Set before InitIni and initItem so that GetLang and the combo handler use the LANG
			// key instead of LANG_REPORT.
			g_is_self_login = false;
			InitializeComponent();
			InitIni();
			initItem();
			this.checkBox_show_input_CheckedChanged(null, null);
			this.Icon = cry_manage.Properties.Resources.title_ico;

			text_log.Text = uId;
			textBox_pwd.Text = uPwd;

			// Logs in at once with the passed credentials. loginFunc blocks in
			// viewReport.ShowDialog, so a return of 0 means the report window was shown and has
			// already closed.
			int ret = loginFunc();
			if (ret == 0)
			{
				this.Hide();
			}
			else
			{
				// On failure the form is shown modally so the user can retry; the constructor
				// blocks here until the form closes.
				this.ShowDialog();
			}

		}

		private void InitIni()
		{
			comboBox_language.Items.Clear();
			comboBox_language.Items.Add(cry_manage.Properties.Resources.glan_str1);
			comboBox_language.Items.Add(cry_manage.Properties.Resources.glan_str2);
			comboBox_language.Items.Add(cry_manage.Properties.Resources.glan_str3);
			StringBuilder LangCnt = new StringBuilder(255);
			// A missing, empty or non-numeric COUNT makes int.Parse throw, so i stays 0 and the
			// language picker is hidden. COUNT=3 keeps it visible.
			GetPrivateProfileString("LANGUAGES", "COUNT", "", LangCnt, 255, ".//config.ini");

			int i = 0;
			try
			{
				i = int.Parse(LangCnt.ToString().Trim());
			}
			catch (Exception e) { e.GetBaseException(); }

			if (i == 0) { comboBox_language.Visible = false; }
		}

		/// <summary>
		/// init item
		/// </summary>
		private void initItem()
		{
			// The culture is set before any Resources string is read below, so those texts come
			// from the matching culture resources; the empty name gives the invariant culture and
			// the neutral resources.
			gLang = GetLang();
			if (gLang == 1)
			{
				System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
			}
			else if (gLang == 2)
			{
				System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("zh-TW");
			}
			else
			{
				System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("");
			}
			// When the index changes, for example from -1 on first load, this fires
			// comboBox_language_SelectedIndexChanged. That handler writes the value back and calls
			// initItem again, where the index is unchanged, so it does not recurse further.
			comboBox_language.SelectedIndex = gLang;
			if (gLang != 0)
			{
				// For example gLang 2 gives "report_2" and "report_class_2"; language 0 keeps the
				// base names.
				reportstr = "report_" + gLang.ToString();
				reportClassStr = "report_class_" + gLang.ToString();
			}
			else
			{
				reportstr = "report";
				reportClassStr = "report_class";
			}

			this.Text = cry_manage.Properties.Resources.login_title;
			this.textBox_pwd.PasswordChar = '*';

			this.text_log.BringToFront();
			this.textBox_pwd.BringToFront();
			// Moves the text boxes off the TransparencyKey color so they are drawn instead of
			// showing through the form.
			text_log.BackColor = System.Drawing.Color.FromArgb(254, 253, 252);
			textBox_pwd.BackColor = System.Drawing.Color.FromArgb(254, 253, 252);

			button_cancel.Text = cry_manage.Properties.Resources.g_cancel;
			button_login.Text = cry_manage.Properties.Resources.g_login;

			button_login.BackColor = System.Drawing.Color.FromArgb(33, 33, 33);
			button_cancel.BackColor = System.Drawing.Color.FromArgb(33, 33, 33);

			label_title.Text = cry_manage.Properties.Resources.lb_report;

			this.BackgroundImage = cry_manage.Properties.Resources.login_bck;

			this.label1.Text = cry_manage.Properties.Resources.str_default_user;
		}

		/// <summary>
		/// Returns 1, 2 or 0 for those exact trimmed values. Any other text is parsed, so " 3 "
		/// gives 3, and an empty or non-numeric value throws and falls through to 0.
		/// </summary>
		private int GetLang()
		{
			try
			{
				StringBuilder Lang = new StringBuilder(255);
				if (g_is_self_login)
				{
					GetPrivateProfileString("POS", "LANG_REPORT", "", Lang, 255, ".//config.ini");
				}
				else { GetPrivateProfileString("POS", "LANG", "", Lang, 255, ".//config.ini"); }
				if (Lang.ToString().Trim() == "1") { return 1; }
				else if (Lang.ToString().Trim() == "2") { return 2; }
				else if (Lang.ToString().Trim() == "0") { return 0; }

				return int.Parse(Lang.ToString().Trim());
			}
			catch (Exception e) { e.GetBaseException(); }
			return 0;
		}

		/// <summary>
		/// Takes the file name first, unlike the Win32 argument order it forwards to.
		/// </summary>
		public void IniWriteValue(string fileName, string section, string Key, string Value)
		{
			WritePrivateProfileString(section, Key, Value, fileName);
		}

		/// <summary>
		/// 选择语言
		/// </summary>		
		private void comboBox_language_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The same key that GetLang reads: LANG when another program started this one.
			IniWriteValue(".//config.ini", "POS", g_is_self_login ? "LANG_REPORT" : "LANG", comboBox_language.SelectedIndex.ToString());
			// Re-applies culture, texts and report names so the change shows without restarting.
			initItem();
		}

		/// <summary>
		/// judge if this user has access
		/// </summary>
		/// <returns></returns>
		private int loginFunc()
		{
			// Returns 0 only after a successful login whose viewReport window has closed, and -1
			// for a connection or query error, unknown credentials, a trainee, or report_view of
			// 0.
			DataSet logInDataSet = new DataSet();
			logInDataSet.Tables.Add("user");
			//Connection to SQL	

			try
			{
				OdbcConnection sqlConn = null;
				try
				{
					sqlConn = pri_db.getConn();
				}
				catch (Exception ex)
				{
					ex.GetBaseException();
					MessageBox.Show(cry_manage.Properties.Resources.login_db_error, cry_manage.Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return -1;
				}
				string str_log = text_log.Text;
				string str_pwd = textBox_pwd.Text;
				// Stored before the query, so these statics hold whatever was typed even when
				// login fails; check_is_report_edit reads user_id.
				user_id = str_log;
				user_pwd = str_pwd;
				// ODBC uses positional '?' markers, so the Parameters.Add calls below must stay in
				// this order; the parameter names are not used for matching.
				string sql_log = "select *  from employee where employee_id = ?";
				sql_log += " and password_id = ?";

				//Log In
				OdbcCommand logInCommand = new OdbcCommand(sql_log, sqlConn);
				logInCommand.Parameters.Add(new OdbcParameter("@employee_id", str_log));
				logInCommand.Parameters.Add(new OdbcParameter("@password_id", str_pwd));
				OdbcDataAdapter logInDataAdapter = new OdbcDataAdapter(logInCommand);
				logInDataAdapter.Fill(logInDataSet, "user");
				// Closes the shared connection; the next pri_db.getConn reopens it.
				sqlConn.Close();
			}
			catch (Exception ex)
			{
				ex.GetBaseException();
				MessageBox.Show(cry_manage.Properties.Resources.login_db_error, cry_manage.Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return -1;
			}
			// Any matching row counts as success, and only the first row is read.
			if (logInDataSet.Tables["user"].Rows.Count > 0)
			{
				user_name = logInDataSet.Tables["user"].Rows[0]["employee_last_name"].ToString();
				// A boolean column converts to the string "True", so this catches trainees; a null
				// value gives "" and passes.
				if (logInDataSet.Tables["user"].Rows[0]["is_in_traning"].ToString() == "True")
				{					
					is_training = true;
					MessageBox.Show(cry_manage.Properties.Resources.str_note_noaccess, cry_manage.Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return -1;
				}
				// Sets is_report_edit and the static report_view, each only when its query returns
				// a parsable row, so otherwise the earlier value stays.
				this.check_is_report_edit();
				if (report_view == 0)
				{
					MessageBox.Show(cry_manage.Properties.Resources.str_note_noaccess, cry_manage.Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return -1;
				}
				this.Hide();
				// The login form is passed to viewReport and stays hidden while it runs modally.
				viewReport fml = new viewReport(this);
				fml.ShowDialog();
				fml.Dispose();
			}
			else
			{
				MessageBox.Show(cry_manage.Properties.Resources.login_error, cry_manage.Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return -1;
			}
			return 0;
		}

		private void button12_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		///check if has authority
		/// </summary>
		private void check_is_report_edit()
		{
			// Runs two lookups through the employee_class join for user_id. A failed query shows
			// the full exception text and leaves the matching field unchanged.
			DataSet auth_DataSet = new DataSet();
			auth_DataSet.Tables.Add("auth");

			try
			{
				OdbcConnection sqlConn = pri_db.getConn();
				string sql = "select report_edit FROM employee_class,employee WHERE employee_class.employee_class_id = employee.employee_class AND employee.employee_id = ?";
				OdbcCommand authCommand = new OdbcCommand(sql, sqlConn);
				authCommand.Parameters.Add(new OdbcParameter("@employee_id", user_id));
				OdbcDataAdapter authDataAdapter = new OdbcDataAdapter(authCommand);
				authDataAdapter.Fill(auth_DataSet, "auth");
				sqlConn.Close();
			}
			catch (Exception e)
			{
				e.GetBaseException();
				MessageBox.Show(e.ToString(), cry_manage.Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			if (auth_DataSet.Tables["auth"].Rows.Count > 0)
			{
				try
				{
					// bool.Parse accepts "True"/"False" in any case; other text such as "1" throws
					// and is ignored.
					this.is_report_edit = bool.Parse(auth_DataSet.Tables["auth"].Rows[0][0].ToString());
				}
				catch (Exception e) { e.GetBaseException(); }
			}

			//report_view
			auth_DataSet.Tables.Add("auth_2");
			try
			{
				OdbcConnection sqlConn = pri_db.getConn();
				string sql = "select report_view FROM employee_class,employee WHERE employee_class.employee_class_id = employee.employee_class AND employee.employee_id = ?";
				OdbcCommand authCommand = new OdbcCommand(sql, sqlConn);
				authCommand.Parameters.Add(new OdbcParameter("@employee_id", user_id));
				OdbcDataAdapter authDataAdapter = new OdbcDataAdapter(authCommand);
				authDataAdapter.Fill(auth_DataSet, "auth_2");
				sqlConn.Close();
			}
			catch (Exception e)
			{
				e.GetBaseException();
				MessageBox.Show(e.ToString(), cry_manage.Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			if (auth_DataSet.Tables["auth_2"].Rows.Count > 0)
			{				
				try
				{
					// int.Parse needs numeric text; a value like "True" throws and report_view
					// keeps its previous value.
					report_view = int.Parse(auth_DataSet.Tables["auth_2"].Rows[0][0].ToString());
				}
				catch (Exception e) 
				{ 
					e.GetBaseException();
				}
			}
			auth_DataSet.Tables.Clear();

			
		}

		private void button13_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void text_log_Click(object sender, System.EventArgs e)
		{
			// Records the last clicked box: 0 for the id box, 1 for the password box.
			pri_active_txt = 0;
		}

		private void textBox_password_Click(object sender, System.EventArgs e)
		{
			pri_active_txt = 1;
		}
		
		private void text_log_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter in the id box moves focus to the password box; Enter there submits through
			// loginFunc.
			if (e.KeyCode == Keys.Return)
			{
				this.textBox_pwd.Focus();				
			}
		}

		private void textBox_pwd_KeyDown(object sender, KeyEventArgs e)
		{			
			if (e.KeyCode == Keys.Return)
			{
				this.loginFunc();
			}
		}

		private void textBox_password_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				button12_Click(null, null);
			}
		}

		private void checkBox_show_input_CheckedChanged(object sender, EventArgs e)
		{
		}

		//Mouse Down
		private void login_MouseDown(object sender, MouseEventArgs e)
		{
			// For a press at client point (40,10) the offset is (-40,-10).
			if (e.Button == MouseButtons.Left)
			{
				int xOffset;
				int yOffset;
				xOffset = -e.X;
				yOffset = -e.Y;
				mouseOffset = new Point(xOffset, yOffset);
				isMouseDown = true;
			}
		}
		//Mouse Move
		private void login_MouseMove(object sender, MouseEventArgs e)
		{
			if (isMouseDown)
			{
				Point mousePos = Control.MousePosition;
				mousePos.Offset(mouseOffset.X, mouseOffset.Y);
				// Continuing the example, a cursor at screen point (500,300) moves the form to
				// (460,290).
				Location = mousePos;
			}
		}
		//Mouse Up
		private void login_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				isMouseDown = false;
			}
		}

		private void pictureBox3_MouseEnter(object sender, EventArgs e)
		{
		}

		private void pictureBox3_MouseLeave(object sender, EventArgs e)
		{
		}

		private void pictureBox3_Click(object sender, EventArgs e)
		{
			OpenIE.Open("www.mitadex.example");
		}

		private void button_login_MouseEnter(object sender, EventArgs e)
		{
			// Hover images: the _in variants show while the pointer is over a button, and the
			// plain ones come back on leave.
			this.button_login.BackgroundImage = cry_manage.Properties.Resources.ok_in;
		}

		private void button_login_MouseLeave(object sender, EventArgs e)
		{
			this.button_login.BackgroundImage = cry_manage.Properties.Resources.ok;
		}

		private void button_cancel_MouseEnter(object sender, EventArgs e)
		{
			this.button_cancel.BackgroundImage = cry_manage.Properties.Resources.cancel_in;
		}

		private void button_cancel_MouseLeave(object sender, EventArgs e)
		{
			this.button_cancel.BackgroundImage = cry_manage.Properties.Resources.cancel;
		}

		private void button_login_Click(object sender, EventArgs e)
		{
			// The return value is ignored; after a failure the form stays up for another try.
			this.loginFunc();
		}

		private void button_cancel_Click(object sender, EventArgs e)
		{
			Close();
		}


	}

	/// <summary>
	/// Summary description of pri_db
	/// </summary>
	public class pri_db
	{
		/// <summary>
		/// connection string
		/// </summary>
		public static string sql_conn_str = "DSN=agile_pos";

		/// <summary>
		/// Connection to SQL	
		/// </summary>
		public static OdbcConnection gConn = new OdbcConnection(login.sql_conn_str);


		/// <summary>
		/// 获得一个链接
		/// </summary>
		/// <returns></returns>
		public static OdbcConnection getConn()
		{
			// Opens the shared connection only when it is not already open, and every caller gets
			// the same object. gConn was built from login.sql_conn_str when the class first
			// loaded, so later changes to that string do not reach it.
			if (gConn.State != ConnectionState.Open)
			{
				gConn.Open();
			}

			return gConn;
		}

		/// <summary>
		/// 获取数据库列表
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static DataTable getTableFromSql(string str)
		{
			// Runs raw SQL text and returns the filled table only when it has rows, otherwise
			// null, including after an error shown in a message box.
			DataSet ds = new DataSet();
			ds.Tables.Add("result");

			try
			{
				OdbcConnection sqlConn = pri_db.getConn();

				OdbcDataAdapter adapter = new OdbcDataAdapter(str, sqlConn);
				adapter.Fill(ds, "result");
				sqlConn.Close();
			}
			catch (Exception e)
			{
				e.GetBaseException();
				MessageBox.Show(e.ToString(), cry_manage.Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			if (ds.Tables["result"].Rows.Count > 0)
			{
				return ds.Tables["result"];
			}
			return null;
		}
		/// <summary>
		///获取数据库列表  
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static DataTable nullTableFromSql(string str)
		{
			// Like getTableFromSql, but always returns the table, which may be empty, even after
			// an error.
			DataSet ds = new DataSet();
			ds.Tables.Add("result");
			try
			{
				OdbcConnection sqlConn = pri_db.getConn();

				OdbcDataAdapter adapter = new OdbcDataAdapter(str, sqlConn);
				adapter.Fill(ds, "result");
				sqlConn.Close();
			}
			catch (Exception e)
			{
				e.GetBaseException();
				MessageBox.Show(e.ToString(), cry_manage.Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			return ds.Tables["result"];
		}
		/// <summary>
		/// 根据存储过程获取list
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static DataTable getTableFromProcedure(string str)
		{
			// str is a procedure name run with CommandType.StoredProcedure. On an error dt stays
			// the empty table created here, so the method returns null.
			DataTable dt = new DataTable();
			try
			{
				OdbcConnection sqlConn = pri_db.getConn();
				OdbcCommand cmd = new OdbcCommand();
				DataSet ds = new DataSet();
				ds.Tables.Add("result");
				OdbcDataAdapter adapter = new OdbcDataAdapter();
				adapter.SelectCommand = new OdbcCommand();
				adapter.SelectCommand.Connection = sqlConn;
				adapter.SelectCommand.CommandText = str;
				adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
				adapter.Fill(ds, "result");
				dt = ds.Tables["result"];
				sqlConn.Close();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString(), cry_manage.Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			if (dt.Rows.Count > 0)
			{
				return dt;
			}
			return null;
		}

		/// <summary>
		/// get value from sql
		/// </summary>
		public static string getValueFromSql(string sql, string field, int type)
		{
			// Returns the named field of the first row as text, or "" when there are no rows or an
			// error occurs; errors are not shown.
			string value = "";

			DataSet ds = new DataSet();
			ds.Tables.Add("result");

			try
			{
				OdbcConnection sqlConn = pri_db.getConn();
				OdbcDataAdapter adapter = new OdbcDataAdapter(sql, sqlConn);
				adapter.Fill(ds, "result");

				if (ds.Tables["result"].Rows.Count > 0)
				{
					value = ds.Tables["result"].Rows[0][field].ToString();
					switch (type)
					{
						case 1:
							break;
						case 2:
							break;
						case 3:
							// Type 3 maps a boolean "True" to "1" and anything else, including
							// "False" or "", to "0"; other types return the text unchanged.
							if (value == "True")
							{
								value = "1";
							}
							else
							{
								value = "0";
							}
							break;
						default:
							break;
					}
				}
			}
			catch (Exception e) { e.GetBaseException(); }

			return value;
		}

	}
}
