/*
 * Lets the user browse report categories and their reports over ODBC, and add, edit or delete
 * reports. report_init reads every category row into ds_report_class and fills the combo box in
 * row order. Choosing a category runs comboBox_report_class_SelectedIndexChanged, which loads that
 * category's reports into ds_report and the list box, again in row order. Because of this, a combo
 * box or list box index is also a row index into the matching table, and the modify and delete
 * buttons rely on that. Adding and editing open a report_modify dialog that is given this form, so
 * it can read the public index fields and the mode flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;

namespace cry_manage
{
    public class report_set : System.Windows.Forms.Form
    {
        /// <summary>
        /// Kept equal to the combo box selection by the change handler. report_init reuses it to
        /// restore the selection after a reload.
        /// </summary>
        public int re_class_index = 0;//报表类别下标
        /// <summary>
        /// Taken from the list box just before modify or delete. It is a row index into the report
        /// table of ds_report.
        /// </summary>
        public int re_index = 0;//报表下标
        public int modify_type = 0;//报表修改类型 0代表新建 1代表修改
        /// <summary>
        /// Each DataSet holds one table, created by name in the constructor. Clear empties its rows
        /// but keeps the table and its columns, so later Fill calls refill it by name.
        /// </summary>
        public DataSet ds_report_class = new DataSet();//报表集合
        public DataSet ds_report = new DataSet();//报表集合

        public report_set()
        {
            this.Icon = cry_manage.Properties.Resources.title_ico;
            // The tables are created here so that the row-count lookups still find an empty table
            // when the first query fails.
            ds_report_class.Tables.Add("report_class");
            ds_report.Tables.Add("report");
            InitializeComponent();

            // Filling the categories and then setting SelectedIndex raises SelectedIndexChanged,
            // which loads the reports. With no category, report_init leaves the index at -1 and
            // both lists empty.
            report_init();
            comboBox_report_class.SelectedIndex = re_class_index;
            //界面优化
            initShow();
        }

        //界面模式优化
        private void initShow()
        {
            // Each button is sized to its background image and switches to a highlighted image
            // while the pointer is over it. The Enter and Leave handlers below swap between the
            // two images.
            this.BackColor = Color.FromArgb(70,70,70);
            listBox_report.BackColor = Color.FromArgb(255, 255, 153);
            comboBox_report_class.BackColor = Color.FromArgb(255, 255, 153);

            //新建按钮
            button_add.Height = Properties.Resources.new_bkg.Height;
            button_add.Width = Properties.Resources.new_bkg.Width;
            button_add.MouseEnter += new EventHandler(addEnter);
            button_add.MouseLeave += new EventHandler(addLeave);
            button_add.BackgroundImage = Properties.Resources.new_bkg;
            button_add.FlatStyle = FlatStyle.Popup;
            //修改按钮
            button_modify.Height = Properties.Resources.modify_bkg.Height;
            button_modify.Width = Properties.Resources.modify_bkg.Width;
            button_modify.MouseEnter += new EventHandler(modifyEnter);
            button_modify.MouseLeave += new EventHandler(modifyLeave);
            button_modify.BackgroundImage = Properties.Resources.modify_bkg;
            button_modify.FlatStyle = FlatStyle.Popup;
            //删除按钮
            button_delete.Height = Properties.Resources.delete.Height;
            button_delete.Width = Properties.Resources.delete.Width;
            button_delete.MouseEnter += new EventHandler(deleteEnter);
            button_delete.MouseLeave += new EventHandler(deleteLeave);
            button_delete.BackgroundImage = Properties.Resources.delete;
            button_delete.FlatStyle = FlatStyle.Popup;
            //其他文字
            label1.Text = Properties.Resources.rs_label_1;
            this.Text = Properties.Resources.rs_title;
            button_add.Text = Properties.Resources.rs_btn_add;
            button_modify.Text = Properties.Resources.rs_btn_modify;
            button_delete.Text = Properties.Resources.rs_btn_del;
        }

        /// <summary>
        /// Every hover handler casts sender to Button, so they must only be attached to buttons.
        /// </summary>
        private void addLeave(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            btn.BackgroundImage = Properties.Resources.new_bkg;
        }

        private void addEnter(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            btn.BackgroundImage = Properties.Resources.new_in_bkg;
        }

        private void modifyLeave(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            btn.BackgroundImage = Properties.Resources.modify_bkg;
        }

        private void modifyEnter(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            btn.BackgroundImage = Properties.Resources.modify_bkg_in;
        }

        private void deleteLeave(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            btn.BackgroundImage = Properties.Resources.delete;
        }

        private void deleteEnter(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            btn.BackgroundImage = Properties.Resources.delete_in;
        }

        //刷新报表
        public void report_refresh()
        {
            // report_init refills the categories and restores re_class_index. The direct handler
            // call then reloads the report list for that category, whether or not that assignment
            // raised SelectedIndexChanged.
            report_init();
            comboBox_report_class_SelectedIndexChanged(null, null);
            comboBox_report_class.SelectedIndex = re_class_index;
        }

        //初始化报表目录
        private void report_init()
        {
            ds_report_class.Clear();
            comboBox_report_class.Items.Clear();
            try
            {
                //连接数据库
                OdbcConnection conn_login = pri_db.getConn();
                // Every column is read. The combo box shows report_class_name, and the change
                // handler later needs report_class_id from the same row.
                string login_sql = "select *  from " + login.reportClassStr;
                OdbcDataAdapter apt = new OdbcDataAdapter(login_sql, conn_login);
                apt.Fill(ds_report_class, "report_class");
                conn_login.Close();
            }
            catch (Exception ee)
            {
                // A failed query is shown. The table then stays empty and the combo box gets no
                // items.
                ee.GetBaseException();
                MessageBox.Show(ee.ToString(), Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // For three category rows, the combo box gets items 0 to 2 in row order, so item 1 is
            // Rows[1].
            int rowCount = ds_report_class.Tables["report_class"].Rows.Count;
            if (rowCount > 0)
            {
                for (int i = 0; i < rowCount; ++i)
                {
                    comboBox_report_class.Items.Add(ds_report_class.Tables["report_class"].Rows[i]["report_class_name"]);
                }
            }
            // re_class_index must be a valid item index here. It is 0 on the first load, and -1
            // (no selection) when there is no category.
            if (rowCount == 0)
                re_class_index = -1;
            comboBox_report_class.SelectedIndex = re_class_index;
        }

        //报表目录下拉框变化
        private void comboBox_report_class_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new selection is stored first, because the dialogs and report_refresh read
            // re_class_index.
            re_class_index = comboBox_report_class.SelectedIndex;
            ds_report.Clear();
            listBox_report.Items.Clear();
            // With no category selected there is no report to list.
            if (re_class_index < 0)
                return;
            try
            {
                OdbcConnection conn_login = pri_db.getConn();
                // The category id goes in through the ODBC positional marker "?". ODBC matches
                // parameters by position, not by name.
                string login_sql = "select *  from " + login.reportstr + " where report_class_id = ?";
                OdbcDataAdapter apt = new OdbcDataAdapter(login_sql, conn_login);
                // re_class_index is a valid row here because the combo box was filled in the same
                // row order and the negative case has returned.
                apt.SelectCommand.Parameters.Add(new OdbcParameter("@report_class_id", ds_report_class.Tables["report_class"].Rows[re_class_index]["report_class_id"].ToString()));
                apt.Fill(ds_report, "report");
                conn_login.Close();
            }
            catch (Exception ee)
            {
                ee.GetBaseException();
                MessageBox.Show(ee.ToString(), Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // After a failed query the table has no rows, so the list box stays empty.
            int rowCount = ds_report.Tables["report"].Rows.Count;
            if (rowCount > 0)
            {
                for (int i = 0; i < rowCount; ++i)
                {
                    listBox_report.Items.Add(ds_report.Tables["report"].Rows[i]["report_name"]);
                }
            }
        }

        //新建
        private void button_add_Click(object sender, EventArgs e)
        {
            // The mode is set before the dialog is built, since the dialog receives this form.
            // ShowDialog blocks until the dialog closes, and the dialog is disposed afterwards.
            modify_type = 0;
            report_modify report_modifyfrm = new report_modify(this);
            report_modifyfrm.ShowDialog();
            report_modifyfrm.Dispose();
        }
        //修改
        private void button_modify_Click(object sender, EventArgs e)
        {
            // The index is read from the list box on every click, so the dialog sees the current
            // selection. A value of -1 means nothing is selected and only a warning is shown.
            re_index = listBox_report.SelectedIndex;
            if (re_index >= 0)
            {
                modify_type = 1;
                report_modify report_modifyfrm = new report_modify(this);
                report_modifyfrm.ShowDialog();
                report_modifyfrm.Dispose();
            }
            else
            {
                MessageBox.Show(Properties.Resources.rs_error_1, Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        //删除
        private void button_delete_Click(object sender, EventArgs e)
        {
            re_index = listBox_report.SelectedIndex;
            if (re_index >= 0)
            {
                DialogResult result = MessageBox.Show(Properties.Resources.rs_error_2, Properties.Resources.login_note, MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        DataSet ds = new DataSet();
                        OdbcConnection conn = pri_db.getConn();
                        // The delete runs through the adapter's SelectCommand: Fill executes the
                        // statement, and ds is only the target for any rows it returns.
                        string result_sql = "delete from " + login.reportstr + " where report_id = ?";
                        OdbcDataAdapter apt = new OdbcDataAdapter(result_sql, conn);
                        // List box item re_index is Rows[re_index], because the list was filled in
                        // the same row order.
                        apt.SelectCommand.Parameters.Add(new OdbcParameter("@report_id", ds_report.Tables["report"].Rows[re_index]["report_id"]));
                        apt.Fill(ds);
                        conn.Close();
                        // report_refresh rebuilds both lists, so the deleted report leaves the
                        // list and the indexes stay in line with the rows. If any step throws, the
                        // success message is skipped and the error is shown instead.
                        report_refresh();
                        MessageBox.Show(Properties.Resources.rs_error_3, Properties.Resources.login_note, MessageBoxButtons.OK);
                    }
                    catch (Exception eee)
                    {
                        eee.GetBaseException();
                        MessageBox.Show(eee.ToString(), Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.rs_error_4, Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //双击列表修改
        private void listBox_report_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click takes the modify path, including its warning when nothing is
            // selected.
            button_modify_Click(null, null);
        }

        #region 自动生成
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
            // components holds the designer-created components that need disposing. The child
            // controls are disposed by base.Dispose through the Controls collection.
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
            this.listBox_report = new System.Windows.Forms.ListBox();
            this.comboBox_report_class = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_add = new System.Windows.Forms.Button();
            this.button_modify = new System.Windows.Forms.Button();
            this.button_delete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox_report
            // 
            this.listBox_report.FormattingEnabled = true;
            this.listBox_report.ItemHeight = 17;
            this.listBox_report.Location = new System.Drawing.Point(45, 95);
            this.listBox_report.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.listBox_report.Name = "listBox_report";
            this.listBox_report.Size = new System.Drawing.Size(517, 225);
            this.listBox_report.TabIndex = 0;
            this.listBox_report.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox_report_MouseDoubleClick);
            // 
            // comboBox_report_class
            // 
            this.comboBox_report_class.FormattingEnabled = true;
            this.comboBox_report_class.Location = new System.Drawing.Point(189, 45);
            this.comboBox_report_class.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox_report_class.Name = "comboBox_report_class";
            this.comboBox_report_class.Size = new System.Drawing.Size(140, 25);
            this.comboBox_report_class.TabIndex = 1;
            this.comboBox_report_class.SelectedIndexChanged += new System.EventHandler(this.comboBox_report_class_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(83, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "报表类别：";
            // 
            // button_add
            // 
            this.button_add.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_add.Location = new System.Drawing.Point(95, 345);
            this.button_add.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(87, 41);
            this.button_add.TabIndex = 3;
            this.button_add.Text = "     新   增";
            this.button_add.UseVisualStyleBackColor = true;
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // button_modify
            // 
            this.button_modify.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_modify.Location = new System.Drawing.Point(253, 345);
            this.button_modify.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_modify.Name = "button_modify";
            this.button_modify.Size = new System.Drawing.Size(87, 41);
            this.button_modify.TabIndex = 4;
            this.button_modify.Text = "     修   改";
            this.button_modify.UseVisualStyleBackColor = true;
            this.button_modify.Click += new System.EventHandler(this.button_modify_Click);
            // 
            // button_delete
            // 
            this.button_delete.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_delete.Location = new System.Drawing.Point(411, 345);
            this.button_delete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_delete.Name = "button_delete";
            this.button_delete.Size = new System.Drawing.Size(87, 41);
            this.button_delete.TabIndex = 5;
            this.button_delete.Text = "     删   除";
            this.button_delete.UseVisualStyleBackColor = true;
            this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
            // 
            // report_set
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(606, 407);
            this.Controls.Add(this.button_delete);
            this.Controls.Add(this.button_modify);
            this.Controls.Add(this.button_add);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox_report_class);
            this.Controls.Add(this.listBox_report);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "report_set";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "报表设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// These controls are created and wired to their handlers in InitializeComponent. initShow
        /// later restyles them and sets their texts.
        /// </summary>
        private System.Windows.Forms.ListBox listBox_report;
        private System.Windows.Forms.ComboBox comboBox_report_class;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_add;
        private System.Windows.Forms.Button button_modify;
        private System.Windows.Forms.Button button_delete;

        #endregion
    }
} 
