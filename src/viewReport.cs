/*
 * Runs reports against a point-of-sale database and shows them in one form. The constructor hides
 * the login form and reads the sale-time flag. It then calls initShow to lay out the controls and
 * initData to fill the report tree and the filter lookups. Picking a tree node calls setShow,
 * which shows only the filters that report uses, and then button_query_Click: type 0 loads a
 * Crystal Reports template with parameters, and any other type fills gDgv through displayGview and
 * leaves the chart data in gDtSource. Opening the chart tab loads charts\12.html, and its
 * DocumentCompleted handler injects a jqPlot script built from gDtSource.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Data.Odbc;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Xml;
using System.Net;
using System.Runtime.InteropServices;
using mshtml;

namespace cry_manage
{
    public partial class viewReport : Form
    {
        DataTable dtReports=new DataTable();
        /// <summary>
        /// The login form this one was opened from. The constructor hides it, FormClosing closes
        /// it, and button_set_Click reads its is_report_edit flag.
        /// </summary>
        login pri_login;
        /// <summary>
        /// Lookup tables that initData fills once and setShow binds to the value combos by
        /// numberRangeType: 0 uses dtEmployee, 1 dtPeriod, 2 dtMenuItem, 3 dtPos, and 4 and 5 use
        /// dtOne. Each binding takes a Copy, because two combos bound to one table share a currency
        /// manager and would move together.
        /// </summary>
        DataTable dtEmployee=new DataTable();
        DataTable dtPeriod=new DataTable();
        DataTable dtMenuItem=new DataTable();
        DataTable dtPos=new DataTable();
        DataTable dtOne=new DataTable();
        /// <summary>
        /// Restaurant-centre rows from rvc_center. initData binds a separate Copy to each rvc combo
        /// for the same reason as the lookups above.
        /// </summary>
        DataTable dtRvc=new DataTable();
        /// <summary>
        /// A grid built in code rather than in the designer. initShow docks it in tabPage1 next to
        /// the Crystal viewer, and setShow decides which of the two shows by report type.
        /// </summary>
        DataGridView gDgv = new DataGridView();
        /// <summary>
        /// The data the chart tab draws from. Each grid report method replaces it. mryyhz and
        /// myyyhz set it to their raw query rows rather than to the grid, so their totals row is
        /// never charted.
        /// </summary>
        DataTable gDtSource = new DataTable();
        /// <summary>
        /// The dialog that ShowProcessBar shows while a query runs. It is closed at the end of
        /// button_query_Click or on that method's error paths.
        /// </summary>
        loading myProcessBar;

        private IncreaseHandle myIncrease;
        /// <summary>
        /// The screen point the loading dialogs are placed from. ShowProcessBar sets it from the
        /// tab control, and webBrowser1_DocumentCompleted sets it from the browser before
        /// showLoading reads it.
        /// </summary>
        public Point pSceLoc;
        /// <summary>
        /// Set by showLoading while a chart is drawn, and closed at the end of
        /// webBrowser1_DocumentCompleted.
        /// </summary>
        loading chartLoading;
        
        /// <summary>
        /// The report document currently bound to the viewer. displayCreport disposes it and
        /// creates a new one for each run.
        /// </summary>
        ReportDocument rd = new ReportDocument();
        /// <summary>
        /// Read only for its Width and Height, which ShowProcessBar uses to size the dialog it
        /// shows.
        /// </summary>
        loading lDlg = new loading();

        /// <summary>
        /// True when a business day runs from the restaurant start_time to the same time the next
        /// day, instead of from midnight. The constructor sets it from GetSaleTime before initShow
        /// runs, and every date window below branches on it.
        /// </summary>
        static bool gIsSaleTime = true;
        //读配置文件接口部分
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public delegate string AddHandler(reportInfo ri);

        /// <summary>
        /// Lets NavigateUrl call itself through Invoke when it is reached from a thread other than
        /// the one that owns webBrowser1.
        /// </summary>
        public delegate void DelUserHandler(string url);

        private delegate bool IncreaseHandle(int nValue);

        /// <summary>
        /// The order of calls matters here. gIsSaleTime must be read before initShow, because
        /// initShow picks the default picker dates from it. initShow and initData both need the
        /// controls that InitializeComponent creates.
        /// </summary>
        public viewReport(login lg)
        {
            pri_login = lg;
            lg.Hide();

            Icon = global::cry_manage.Properties.Resources.title_ico;
            InitializeComponent();

            gIsSaleTime = GetSaleTime();
            initShow();
            // initData queries report_class, then one report table per class, then six lookup
            // tables, so opening the form costs one database round trip per class plus the fixed
            // ones.
            initData();
            // This flag is static: it turns off cross-thread call checks for every control in the
            // process.
            CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// Reads the USE_SALE_TIME row of the macros table. A value of 0, after trimming, turns
        /// sale-time mode off. Any other value, and any exception while reading, leaves it on.
        /// </summary>
        bool GetSaleTime()
        {
            try
            {
                StringBuilder sb = new StringBuilder(255);
                GetPrivateProfileString("POS", "ISRVCTIME", "", sb, 255, ".//config.ini");
                string pSql = "select macros_value from macros where macros_name='USE_SALE_TIME'";
                string pTemp = pri_db.getValueFromSql(pSql, "macros_value", 0);
                // For example, a stored value of ' 0 ' trims to '0' and returns false, while '1'
                // or '2' return true.
                if(pTemp.Trim()=="0")
                {
                    return false;
                }
                return true;
            }
            catch(Exception ex)
            {
                // GetBaseException is called only for its result, which is dropped. The error is
                // therefore swallowed and the method falls through to true.
                ex.GetBaseException();
            }
            return true;
        }

        /// <summary>
        /// Does the one-time setup of the form: picker formats, the logo, default dates, the
        /// code-built grid, control sizes, positions and texts from resources. Last, it hides the
        /// filter controls until setShow shows the ones a report needs.
        /// </summary>
        void initShow()
        {
            this.Icon = global::cry_manage.Properties.Resources.title_ico;
            dateTimePicker_from.Format = DateTimePickerFormat.Custom;
            dateTimePicker_from.CustomFormat = "yyyy-MM-dd";

            dateTimePicker_to.Format = DateTimePickerFormat.Custom;
            dateTimePicker_to.CustomFormat = "yyyy-MM-dd";
            // If the logo file cannot be loaded, the error is ignored and the designer's image
            // stays.
            try
            {
                pictureBox1.Image = Image.FromFile(@"Picture\background\logo_rpt.png");
            }
            catch (Exception)
            {
            }

            // In sale-time mode the current business day may have started yesterday. With
            // start_time 06:00:00, at 03:10 the hour 3 is below 6, so from is yesterday and to is
            // today; at 10:00 from is today and to is tomorrow. The report methods then add
            // start_time to both dates, which gives a window from one start_time to the next.
            if (gIsSaleTime)
            {
                DataTable dt4 = pri_db.nullTableFromSql("select start_time from restaurant");
                // start_time is joined to a fixed date only so Convert.ToDateTime can parse it as
                // a time of day, and only its hour is read here. The restaurant table must have at
                // least one row, or Rows[0] throws.
                string sDBStartTime = "2012-1-1 " + dt4.Rows[0][0].ToString();
                DateTime dtDBStart = Convert.ToDateTime(sDBStartTime);
                DateTime dtNow = DateTime.Now;
                // Only hours are compared. With a start_time of 06:30:00 and a current time of
                // 06:10, the new day is chosen, because 6 is not below 6.
                if (dtNow.Hour<dtDBStart.Hour)
                {
                    dateTimePicker_from.Value = System.DateTime.Now.AddDays(-1);
                    dateTimePicker_to.Value = System.DateTime.Now;
                }
                else
                {
                    dateTimePicker_from.Value = System.DateTime.Now;
                    dateTimePicker_to.Value = System.DateTime.Now.AddDays(1);
                }
            }
            else
            {
                // Without sale-time both pickers show today, and the report methods stretch the
                // end of the window to 23:59:59.
                dateTimePicker_from.Value = System.DateTime.Now;
                dateTimePicker_to.Value = System.DateTime.Now;
            }
            // viewReport_Load sets this splitter again, to 252, once the form loads.
            splitContainer1.SplitterDistance = 228;
            // The grid is added to the same tab page as the viewer, and both fill it. Only the
            // Visible flags that setShow sets decide which one shows.
            tabPage1.Controls.Add(gDgv);
            gDgv.Visible = false;
            gDgv.Dock = DockStyle.Fill;
            gDgv.AllowUserToAddRows = false;
            gDgv.AllowUserToDeleteRows = false;
            gDgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gDgv.ReadOnly = true;
            gDgv.RowsDefaultCellStyle.BackColor = Color.FromArgb(200, 220, 150);
            gDgv.AlternatingRowsDefaultCellStyle.BackColor = Color.Ivory;
            gDgv.AutoResizeColumns();
            gDgv.AutoResizeRows();

            webBrowser1.Dock = DockStyle.Fill;
            treeView1.BackColor = Color.FromArgb(37, 37, 37);
            treeView1.ForeColor = Color.White;

            button_set.Focus();

            treeView1.Focus();

            // Each image button is sized to its background image, so its clickable area matches
            // the picture.
            button_check.Width = global::cry_manage.Properties.Resources.checks.Width;
            button_check.Height = global::cry_manage.Properties.Resources.checks.Height;
            button_query.Width = global::cry_manage.Properties.Resources.query_btn.Width;
            button_query.Height = global::cry_manage.Properties.Resources.query_btn.Height;
            button_set.Width = global::cry_manage.Properties.Resources.rset.Width;
            button_set.Height = global::cry_manage.Properties.Resources.rset.Height;
            button_curmonth.Width = global::cry_manage.Properties.Resources.btn.Width;
            button_curmonth.Height = global::cry_manage.Properties.Resources.btn.Height;
            button_lastmonth.Width = global::cry_manage.Properties.Resources.btn.Width;
            button_lastmonth.Height = global::cry_manage.Properties.Resources.btn.Height;
            button_today.Width = global::cry_manage.Properties.Resources.btn.Width;
            button_today.Height = global::cry_manage.Properties.Resources.btn.Height;
            button_yesterday.Width = global::cry_manage.Properties.Resources.btn.Width;
            button_yesterday.Height = global::cry_manage.Properties.Resources.btn.Height;
            panel1.Width = global::cry_manage.Properties.Resources.query_main.Width;
            panel1.Height = global::cry_manage.Properties.Resources.query_main.Height;

            button_set.Left = 532;
            button_set.Top = 6;
            button_check.Left = 532;
            button_check.Top = 49;
            button_excel.Left = 532;
            button_excel.Top = 92;
            button_curmonth.Left = 673;
            button_curmonth.Top = 66;
            button_lastmonth.Left = 673;
            button_lastmonth.Top = 95;
            button_today.Left = 673;
            button_today.Top = 8;
            button_yesterday.Left = 673;
            button_yesterday.Top = 37;

            button_query.Left = 385;
            button_query.Top = 16;

            dateTimePicker_from.Width = 125;
            dateTimePicker_from.Height = 25;
            dateTimePicker_to.Width = 125;
            dateTimePicker_to.Height = 125;
            comboBox_rvc_from.Width = 125;
            comboBox_rvc_from.Height = 25;
            comboBox_rvc_to.Width = 125;
            comboBox_rvc_to.Height = 25;
            comboBox_value_from.Width = 125;
            comboBox_value_from.Height = 25;
            comboBox_value_to.Width = 125;
            comboBox_value_to.Height = 25;

            dateTimePicker_from.Left = 100;
            dateTimePicker_from.Top = 12;
            dateTimePicker_to.Left = 240;
            dateTimePicker_to.Top = 12;

            comboBox_rvc_from.Left = 100;
            comboBox_rvc_from.Top = 40;
            comboBox_rvc_to.Left = 240;
            comboBox_rvc_to.Top = 40;
            comboBox_value_from.Left = 100;
            comboBox_value_from.Top = 72;
            comboBox_value_to.Left = 240;
            comboBox_value_to.Top = 72;

            label_date.Left = 15;
            label_date.Top = 12;
            label_rvc.Left = 15;
            label_rvc.Top = 40;
            label_number.Left = 15;
            label_number.Top = 72;

            // The texts come from the resources and replace the designer's literals, so the labels
            // follow whatever strings the resource set holds.
            Text = global::cry_manage.Properties.Resources.view_title;
            label_date.Text = global::cry_manage.Properties.Resources.v_label_date;
            label_rvc.Text = global::cry_manage.Properties.Resources.v_label_rvc;
            tabPage1.Text = global::cry_manage.Properties.Resources.v_tab_1;
            tabPage2.Text = global::cry_manage.Properties.Resources.v_tab_2;
            button_set.Text = global::cry_manage.Properties.Resources.v_btn_set;
            button_check.Text = global::cry_manage.Properties.Resources.v_btn_checkquery;
            button_excel.Text = global::cry_manage.Properties.Resources.v_btn_exportexcel;
            button_today.Text = global::cry_manage.Properties.Resources.v_btn_today;
            button_yesterday.Text = global::cry_manage.Properties.Resources.v_btn_yestoday;
            button_curmonth.Text = global::cry_manage.Properties.Resources.v_btn_curmonth;
            button_lastmonth.Text = global::cry_manage.Properties.Resources.v_btn_lastmonth;

            button_query.BackColor = Color.FromArgb(161, 178, 22);
            button_set.BackColor = Color.FromArgb(39, 21, 21);
            button_check.BackColor = Color.FromArgb(39, 21, 21);
            button_excel.BackColor = Color.FromArgb(39, 21, 21);

            button_today.BackColor = Color.FromArgb(39, 21, 21);
            button_yesterday.BackColor = Color.FromArgb(39, 21, 21);
            button_curmonth.BackColor = Color.FromArgb(39, 21, 21);
            button_lastmonth.BackColor = Color.FromArgb(39, 21, 21);

            // All range filters and the Excel button start hidden. setShow shows the ones the
            // picked report uses.
            label_rvc.Visible = false;
            comboBox_rvc_from.Visible = false;
            comboBox_rvc_to.Visible = false;
            label_number.Visible = false;
            comboBox_value_from.Visible = false;
            comboBox_value_to.Visible = false;

            button_excel.Visible = false;
        }

        /// <summary>
        /// Picks the report-class table. When login.gLang is above 0, report_class_&lt;gLang&gt; is
        /// used if a select on it succeeds; if that select throws, report_class is used. Example:
        /// gLang 2 tries report_class_2.
        /// </summary>
        DataTable GetReportClass()
        {
            // The base table name is set first, so every fallback only has to restore it.
            string pSql;
            pSql = "report_class";
            try
            {
                // login.gLang is a static on the login class. A value of 0 or less keeps the base
                // table.
                if (login.gLang >0)
                {
                    pSql = "report_class_" + login.gLang.ToString();
                    string sql_sele = "select * from " + pSql;
                    DataSet ds = new DataSet();
                    ds.Tables.Add("result");
                    // This select is only a probe that checks the language table can be read. Its
                    // rows are dropped, and the real query runs again at the end against whichever
                    // name is left.
                    try
                    {
                        OdbcConnection con = pri_db.getConn();
                        OdbcDataAdapter oda = new OdbcDataAdapter(sql_sele, con);
                        oda.Fill(ds, "result");
                        con.Close();
                    }
                    catch (Exception ex)
                    {
                        // The probe failed, so the base report_class table is used instead.
                        ex.GetBaseException();
                        pSql = "report_class";
                    }
                }
            }
            catch(Exception ex)
            {
                ex.GetBaseException();
                pSql = "report_class";
            }

            // The table name is always one of the two names built above, never user input.
            string sql = "select * from "+pSql;
            return pri_db.nullTableFromSql(sql);
        }

        /// <summary>
        /// Same fallback as GetReportClass, between report_&lt;gLang&gt; and report. classid goes
        /// into the SQL unquoted, so it must be a numeric id.
        /// </summary>
        DataTable GetReportDetail(string classid)
        {
            string pSql;
            pSql = "report";
            try
            {
                if (login.gLang >0)
                {
                    pSql = "report_" + login.gLang.ToString();
                    string sql_sele = "select * from " + pSql;
                    DataSet ds = new DataSet();
                    ds.Tables.Add("result");
                    // As in GetReportClass, the select on the whole language table is only a
                    // probe. If it fails, pSql goes back to report.
                    try
                    {
                        OdbcConnection con = pri_db.getConn();
                        OdbcDataAdapter oda = new OdbcDataAdapter(sql_sele, con);
                        oda.Fill(ds, "result");
                        con.Close();
                    }
                    catch (Exception ex)
                    {
                        ex.GetBaseException();
                        pSql = "report";
                    }
                }
            }
            catch(Exception ex)
            {
                ex.GetBaseException();
            }
            // initData passes column 0 of each report_class row here. For example, classid 3 with
            // gLang 2 gives select * from report_2 where report_class_id=3 when report_2 is
            // readable.
            string sql = "select * from "+pSql+" where report_class_id="+classid;
            return pri_db.nullTableFromSql(sql);
        }

        /// <summary>
        /// Builds the report tree and loads the filter lookups. The first root holds six built-in
        /// reports, each with a reportInfo whose type picks a method in displayGview. Then each
        /// report_class row becomes another root, with one child per row of its report table.
        /// </summary>
        void initData()
        {
            //报表类型：0为Crystal报表，1为当日营业款，2为账号消费分析,8为每日营业额，9为每月营业额，5为报表总分类，6为报表分类汇总,10为电子点评评论
            //树型节点
            TreeNode tree=new TreeNode();
            // Root nodes, this one and every class node below, sit at Level 0 and carry no
            // reportInfo. The tree, query and combo handlers all return at Level 0 before they
            // read Tag.
            tree.Text=global::cry_manage.Properties.Resources.v_node;
            tree.Name="0";
            this.treeView1.Nodes.Add(tree);

            TreeNode tree_child=new TreeNode();
            reportInfo d;

            //添加子节点
            tree_child = new TreeNode();
            tree_child.Name = "0";
            tree_child.Text = global::cry_manage.Properties.Resources.v_node_ztxsfx;
            d = new reportInfo();
            // Built-in nodes set only isDateRange and type, so their other reportInfo fields keep
            // whatever defaults reportInfo gives them.
            d.isDateRange = true;
            // Type 2 makes displayGview call ztxsfx, and the chart tab draws the result with
            // displayTables.
            d.type = 2;
            tree_child.Tag = d;
            tree.Nodes.Add(tree_child);


            //每日营业收入汇总
            tree_child = new TreeNode();
            tree_child.Name = "0";
            tree_child.Text = global::cry_manage.Properties.Resources.v_node_mryysrhz;
            d = new reportInfo();
            d.isDateRange = true;
            // Type 8 runs mryyhz. Its chart is displayDaySum(4) over the per-day rows.
            d.type = 8;
            tree_child.Tag = d;
            tree.Nodes.Add(tree_child);

            //每月营业收入汇总
            tree_child = new TreeNode();
            tree_child.Name = "0";
            tree_child.Text = global::cry_manage.Properties.Resources.v_node_myyysrhz;
            d = new reportInfo();
            d.isDateRange = true;
            // Type 9 runs myyyhz, which builds the same grid as type 8 but per month.
            d.type = 9;
            tree_child.Tag = d;
            tree.Nodes.Add(tree_child);

            //主菜大类分析
            tree_child = new TreeNode();
            tree_child.Name = "0";
            tree_child.Text = global::cry_manage.Properties.Resources.v_node_bbzfl;
            d = new reportInfo();
            d.isDateRange = true;
            // Types 5 and 6 run majorSum and familySum. Each returns a single summary row, which
            // the chart tab draws as a pie.
            d.type = 5;
            tree_child.Tag = d;
            tree.Nodes.Add(tree_child);

            //主菜小类分析
            tree_child = new TreeNode();
            tree_child.Name = "0";
            tree_child.Text = global::cry_manage.Properties.Resources.v_node_bbzhfl;
            d = new reportInfo();
            d.isDateRange = true;
            d.type = 6;
            tree_child.Tag = d;
            tree.Nodes.Add(tree_child);

            //添加电子点评评论
            tree_child = new TreeNode();
            tree_child.Name = "0";
            tree_child.Text = global::cry_manage.Properties.Resources.v_node_dzdppl;
            d = new reportInfo();
            // Type 10 has no date range, so setShow hides the pickers; dzdppl reads comments from
            // a web service and ignores the dates. setShow also removes the chart tab for this
            // type.
            d.isDateRange = false;
            d.type = 10;
            tree_child.Tag = d;
            tree.Nodes.Add(tree_child);

            //分类
            DataTable dt_class = GetReportClass();
            // Columns are read by position. Column 0 is the class id, which is also used as the
            // node Name and as the key for GetReportDetail. Column 1 is the text shown.
            for (int i = 0; i < dt_class.Rows.Count; i++)
            {
                TreeNode tree_child_f=new TreeNode();
                tree_child_f.Text = dt_class.Rows[i][1].ToString();
                tree_child_f.Name = dt_class.Rows[i][0].ToString();
                this.treeView1.Nodes.Add(tree_child_f);

                DataTable dt_sub = GetReportDetail(dt_class.Rows[i][0].ToString());

                for (int j = 0; j < dt_sub.Rows.Count; j++)
                {
                    TreeNode tree_child_s=new TreeNode();
                    // Child nodes take Name and Text from columns 0 and 1 by position, and fill
                    // the reportInfo fields from named columns.
                    tree_child_s.Text = dt_sub.Rows[j][1].ToString();
                    tree_child_s.Name = dt_sub.Rows[j][0].ToString();
                    reportInfo ri = new reportInfo();
                    // convert2int turns an unreadable id into -1 instead of throwing.
                    ri.reportId = convert2int(dt_sub.Rows[j]["report_id"].ToString());
                    ri.reportName = dt_sub.Rows[j]["report_name"].ToString();
                    ri.reportClassId = convert2int(dt_sub.Rows[j]["report_class_id"].ToString());
                    // convert2bool accepts only the exact text True, which is what a boolean cell
                    // gives from ToString. A cell holding the number 1 gives 1 and reads as false.
                    ri.isDateRange = convert2bool(dt_sub.Rows[j]["is_date_range"].ToString());
                    ri.isNumberRange = convert2bool(dt_sub.Rows[j]["is_number_range"].ToString());
                    ri.isRvcRange = convert2bool(dt_sub.Rows[j]["is_rvc_range"].ToString());
                    ri.numberRangeType = convert2int(dt_sub.Rows[j]["number_range_type"].ToString());
                    // displayCreport combines template_filename with the startup folder. These
                    // nodes never set type, so button_query_Click sends them to displayCreport
                    // only when reportInfo's default type is 0.
                    ri.fileName = dt_sub.Rows[j]["template_filename"].ToString();

                    tree_child_s.Tag = ri;

                    tree_child_f.Nodes.Add(tree_child_s);
                }

            }

            //下拉框数据
            string sql_emp = "select employee_id,employee_last_name from employee order by employee_id";
            // The lookups are read once per form. Rows added to the database later show up only in
            // a new viewReport.
            dtEmployee = pri_db.nullTableFromSql(sql_emp);

            sql_emp = "select period_id,period_name from periods order by period_id";
            dtPeriod = pri_db.nullTableFromSql(sql_emp);

            sql_emp = "select item_id,item_name1,item_name2 from menu_item order by item_id";
            dtMenuItem = pri_db.nullTableFromSql(sql_emp);

            sql_emp = "select workstations_id,pos_name from user_workstations order by workstations_id";
            dtPos = pri_db.nullTableFromSql(sql_emp);

            // DISTINCT keeps one row per main group id for the type 4 and 5 combos.
            sql_emp = "SELECT DISTINCT(main_group_id),main_group_name from item_main_group";
            dtOne = pri_db.nullTableFromSql(sql_emp);

            sql_emp = "select * from rvc_center";
            dtRvc = pri_db.nullTableFromSql(sql_emp);
            // Each rvc combo binds its own Copy. With one shared table, picking a from centre
            // would also move the to combo.
            comboBox_rvc_from.DataSource = dtRvc.Copy();
            comboBox_rvc_from.DisplayMember = "rvc_center_name";
            comboBox_rvc_from.ValueMember = "rvc_center_id";
            comboBox_rvc_to.DataSource = dtRvc.Copy();
            comboBox_rvc_to.DisplayMember = "rvc_center_name";
            comboBox_rvc_to.ValueMember = "rvc_center_id";
            // The defaults span every centre, with from on the first row and to on the last. With
            // three centres, from gets index 0 and to gets index 2.
            if (dtRvc.Rows.Count > 0)
            {
                comboBox_rvc_from.SelectedIndex = 0;
                comboBox_rvc_to.SelectedIndex = (dtRvc.Rows.Count - 1);
            }
        }

        /// <summary>
        /// Shapes the filter area for one report. Type 0 shows the Crystal viewer and removes the
        /// chart tab; any other type shows the grid, the chart tab and the Excel button. The
        /// reportInfo flags then show or hide the date, rvc and number filters, and for number
        /// ranges the value combos are bound to the lookup that numberRangeType picks.
        /// </summary>
        void setShow(reportInfo ri)
        {
            if (ri.type != 0)
            {
                crystalReportViewer1.Visible = false;
                gDgv.Visible = true;
                // Setting Parent to the tab control puts the chart page back among the tabs, and
                // setting it to null takes the page out. The chart tab therefore exists only for
                // reports that can draw a chart.
                tabPage2.Parent = tabControl1;
                button_excel.Visible = true;
            }
            else
            {
                crystalReportViewer1.Visible = true;
                gDgv.Visible = false;
                tabPage2.Parent = null;
                button_excel.Visible = false;
            }

            // Type 10 shows a grid but has no chart, so the page is removed again after the branch
            // above added it.
            if (ri.type == 10)
            {
                tabPage2.Parent = null;
            }

            if (ri.isDateRange)
            {
                label_date.Visible = true;
                dateTimePicker_from.Visible = true;
                dateTimePicker_to.Visible = true;
            }
            else
            {
                label_date.Visible = false;
                dateTimePicker_from.Visible = false;
                dateTimePicker_to.Visible = false;
            }

            if (ri.isRvcRange)
            {
                label_rvc.Visible = true;
                comboBox_rvc_from.Visible = true;
                comboBox_rvc_to.Visible = true;
            }
            else
            {
                label_rvc.Visible = false;
                comboBox_rvc_from.Visible = false;
                comboBox_rvc_to.Visible = false;
            }

            if (ri.isNumberRange)
            {
                label_number.Visible = true;
                comboBox_value_from.Visible = true;
                comboBox_value_to.Visible = true;

                // numberRangeType picks the lookup: 0 employees, 1 periods, 2 menu items, 3
                // workstations, 4 and 5 main groups. Any other value leaves the combos bound to
                // whatever the previous report used.
                switch (ri.numberRangeType)
                {
                    case 0:
                        comboBox_value_from.DataSource = dtEmployee.Copy();
                        comboBox_value_from.DisplayMember = "employee_last_name";
                        comboBox_value_from.ValueMember = "employee_id";
                        comboBox_value_to.DataSource = dtEmployee.Copy();
                        comboBox_value_to.DisplayMember = "employee_last_name";
                        comboBox_value_to.ValueMember = "employee_id";
                        label_number.Text = global::cry_manage.Properties.Resources.v_label_emp;                      
                        break;
                    case 1:
                        comboBox_value_from.DataSource = dtPeriod.Copy();
                        comboBox_value_from.DisplayMember = "period_name";
                        comboBox_value_from.ValueMember = "period_id";
                        comboBox_value_to.DataSource = dtPeriod.Copy();
                        comboBox_value_to.DisplayMember = "period_name";
                        comboBox_value_to.ValueMember = "period_id";
                        label_number.Text = global::cry_manage.Properties.Resources.v_label_period;
                        break;
                    case 2:
                        comboBox_value_from.DataSource = dtMenuItem.Copy();
                        comboBox_value_from.DisplayMember = "item_name1";
                        comboBox_value_from.ValueMember = "item_id";
                        comboBox_value_to.DataSource = dtMenuItem.Copy();
                        comboBox_value_to.DisplayMember = "item_name1";
                        comboBox_value_to.ValueMember = "item_id";
                        label_number.Text = global::cry_manage.Properties.Resources.v_label_item;
                        break;
                    case 3:
                        comboBox_value_from.DataSource = dtPos.Copy();
                        comboBox_value_from.DisplayMember = "pos_name";
                        comboBox_value_from.ValueMember = "workstations_id";
                        comboBox_value_to.DataSource = dtPos.Copy();
                        comboBox_value_to.DisplayMember = "pos_name";
                        comboBox_value_to.ValueMember = "workstations_id";
                        label_number.Text = global::cry_manage.Properties.Resources.v_label_pos;
                        break;
                    // Type 4 binds only the from combo. comboBox_value_from_SelectedIndexChanged,
                    // called just below, fills the to combo with that group's subgroups.
                    case 4://大类
                        comboBox_value_from.DataSource = dtOne.Copy();
                        comboBox_value_from.DisplayMember = "main_group_name";
                        comboBox_value_from.ValueMember = "main_group_id";
                        label_number.Text = global::cry_manage.Properties.Resources.v_label_main;
                        break;
                    case 5:
                        comboBox_value_from.DataSource = dtOne.Copy();
                        comboBox_value_from.DisplayMember = "main_group_name";
                        comboBox_value_from.ValueMember = "main_group_id";
                        // Type 5 uses a single main group, so the to combo is hidden.
                        // displayCreport then copies the from value into e_number.
                        comboBox_value_to.Visible = false;
                        label_number.Text = global::cry_manage.Properties.Resources.v_label_main;
                        break;
                    default:
                        break;
                }
                // The handler is called directly so the type 4 subgroup list is rebuilt even when
                // setting index 0 raised no change event. For the other types the handler returns
                // at once.
                if (comboBox_value_from.Items.Count > 0)
                {
                    comboBox_value_from.SelectedIndex = 0;
                    comboBox_value_from_SelectedIndexChanged(null,null);
                }
                if (comboBox_value_to.Items.Count > 0)
                {
                    // For type 4 the to combo lists the subgroups of one group, so its first entry
                    // is picked. For the other types the last entry is picked so the range covers
                    // the whole list; with employees 101 to 109, the range is 101 to 109.
                    if (ri.numberRangeType == 4)
                    {
                        comboBox_value_to.SelectedIndex = 0;
                    }
                    else
                    {
                        comboBox_value_to.SelectedIndex = comboBox_value_to.Items.Count - 1;
                    }
                    return;
                }
            }
            else
            {
                label_number.Visible = false;
                comboBox_value_from.Visible = false;
                comboBox_value_to.Visible = false;
            }
        }

        /// <summary>
        /// Converts any value to int and returns -1 on failure. The string 12 gives 12. The string
        /// 12.5, abc and DBNull give -1. A null reference gives 0, as Convert.ToInt32 does for
        /// null.
        /// </summary>
        public static int convert2int(object obj)
        {
            int n = -1;
            try
            {
                n = Convert.ToInt32(obj);
            }
            catch(Exception ex)
            {
                ex.GetBaseException();
            }
            return n;
        }

        /// <summary>
        /// The match is case-sensitive, so only True is true. true, 1 and Yes all give false.
        /// </summary>
        public static bool convert2bool(string str)
        {
            bool b = false;
            if (str == "True")
            {
                b = true;
            }
            return b;
        }

        /// <summary>
        /// Refills the to combo with the subgroups of the main group picked in the from combo, but
        /// only when the selected report has numberRangeType 4. setShow also calls it, with null
        /// arguments.
        /// </summary>
        private void comboBox_value_from_SelectedIndexChanged(object sender, EventArgs e)
        {
            TreeNode treeNode = treeView1.SelectedNode;
            reportInfo ri;
            // Root nodes carry no reportInfo, so there is nothing to filter.
            if (treeNode.Level == 0)
            {
                return;
            }

            ri = (reportInfo)treeNode.Tag;

            if(ri.numberRangeType!=4)
            {
                return;
            }
            string pSql = "SELECT second_group_id ,dmi_slu_name";
            pSql += " from item_main_group,descriptors_menu_item_slu";
            // ODBC binds ? placeholders by position, so the parameter's name is not matched. The
            // single parameter added below fills the placeholder.
            pSql += " WHERE second_group_id = dmi_slu_id and main_group_id = ?";

            DataSet ds = new DataSet();
            ds.Tables.Add("result");

            try
            {
                OdbcConnection con = pri_db.getConn();
                OdbcDataAdapter oda = new OdbcDataAdapter(pSql, con);
                // SelectedValue is the main_group_id of the picked row, because setShow set
                // ValueMember before this handler runs.
                oda.SelectCommand.Parameters.Add(new OdbcParameter("main_group_id", comboBox_value_from.SelectedValue));
                oda.Fill(ds, "result");
                con.Close();
            }
            catch (Exception ex)
            {
                // If the fill fails, the result table stays empty, the binding below finds no
                // rows, and the to combo is left with nothing to select.
                ex.GetBaseException();
            }

            DataTable dt = ds.Tables["result"];

            try
            {
                comboBox_value_to.DataSource = dt.Copy();
                comboBox_value_to.DisplayMember = "dmi_slu_name";
                comboBox_value_to.ValueMember = "second_group_id";
            }
            catch(Exception ex)
            {
                ex.GetBaseException();
            }

            // The first subgroup is selected, so displayCreport has a value whenever any subgroup
            // exists.
            if (dt.Rows.Count > 0)
            {
                comboBox_value_to.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Runs a report as soon as it is picked. The filters are reshaped, the first tab is shown,
        /// and the query runs with the current filter values.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode treeNode = treeView1.SelectedNode;
            reportInfo ri;
            if (treeNode.Level == 0)
            {
                return;
            }

            ri = (reportInfo)treeNode.Tag;

            setShow(ri);

            // Index 0 makes tabControl1_SelectedIndexChanged return at once. Picking a report
            // therefore does not reload the chart page before the data exists.
            tabControl1.SelectedIndex = 0;
            button_query_Click(null, null);
        }

        /// <summary>
        /// Throws away the viewer after a failed load and docks a new one with the designer's
        /// settings, except that the font name comes from the global_font resource. Disposing a
        /// control removes it from its parent, so only the new viewer stays in tabPage1.
        /// </summary>
        void RefreshReport()
        {
            crystalReportViewer1.Dispose();
            crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            crystalReportViewer1.ActiveViewIndex = -1;
            crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            crystalReportViewer1.DisplayGroupTree = false;
            crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            crystalReportViewer1.Font = new System.Drawing.Font(global::cry_manage.Properties.Resources.global_font, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            crystalReportViewer1.Location = new System.Drawing.Point(3, 3);
            crystalReportViewer1.Name = "crystalReportViewer1";
            crystalReportViewer1.SelectionFormula = "";
            crystalReportViewer1.ShowGroupTreeButton = false;
            crystalReportViewer1.ShowRefreshButton = false;
            crystalReportViewer1.Size = new System.Drawing.Size(757, 308);
            crystalReportViewer1.TabIndex = 0;
            crystalReportViewer1.ViewTimeSelectionFormula = "";
            tabPage1.Controls.Add(crystalReportViewer1);
        }

        /// <summary>
        /// Loads the template named by ri.fileName from the startup folder and computes the date
        /// window. It then reads the rvc and number filters and passes everything to the template
        /// as parameters before binding it to the viewer. Any failure shows the message and
        /// rebuilds the viewer.
        /// </summary>
        public void displayCreport(reportInfo ri)
        {
            // The viewer is unbound before the old document is disposed, so it never holds a
            // disposed report source.
            crystalReportViewer1.ReportSource = null;
            rd.Dispose();
            rd = null;
            rd = new ReportDocument();
            string pRepPath = Application.StartupPath;
            // Path.Combine returns ri.fileName unchanged when it is already an absolute path.
            // Otherwise the file is looked up under the startup folder.
            string pTmp = Path.Combine(pRepPath, ri.fileName);
            try
            {
                rd.Load(pTmp);
                DateTime date_from = new DateTime();
                DateTime date_to = new DateTime();
                // In the sale-time window both picker dates get the restaurant start_time. With
                // start_time 06:00:00 and pickers on days D and D+1, s_time is D 06:00:00 and
                // e_time is D+1 06:00:00.
                if (gIsSaleTime)
                {
                    DataTable dt1 = pri_db.nullTableFromSql("select start_time from restaurant");
                    string sDBStartTime = "2012-1-1 " + dt1.Rows[0][0].ToString();
                    DateTime dtDBStart = Convert.ToDateTime(sDBStartTime);
                    // Formatting the date and parsing it back drops any time of day, leaving
                    // midnight of the picked date.
                    date_from = Convert.ToDateTime((dateTimePicker_from.Value.Date).ToString("yyyy-MM-dd"));
                    date_to = Convert.ToDateTime((dateTimePicker_to.Value.Date).ToString("yyyy-MM-dd"));
                    date_from = date_from.AddHours(dtDBStart.Hour);
                    date_from = date_from.AddMinutes(dtDBStart.Minute);
                    date_from = date_from.AddSeconds(dtDBStart.Second);
                    date_to = date_to.AddHours(dtDBStart.Hour);
                    date_to = date_to.AddMinutes(dtDBStart.Minute);
                    date_to = date_to.AddSeconds(dtDBStart.Second);
                }
                else
                {
                    // The calendar window runs from midnight of the from date to 23:59:59 of the
                    // to date. With both pickers on day D, the window is D 00:00:00 to D 23:59:59.
                    DateTime dtend = Convert.ToDateTime((dateTimePicker_to.Value.Date).ToString("yyyy-MM-dd"));
                    dtend = dtend.AddHours(23);
                    dtend = dtend.AddMinutes(59);
                    dtend = dtend.AddSeconds(59);
                    date_from = dateTimePicker_from.Value.Date;
                    date_to = dtend;
                }

                // These defaults stand for a filter that is hidden or has no selection: rvc -1 to
                // 9999999 and number 1 to 99999999. They are passed to the template unchanged.
                int rvc_id_from = -1;
                int rvc_id_to = 9999999;
                int value_from = 1;
                int value_to = 99999999;
                // Only visible combos count. A filter left over from a previous report and then
                // hidden by setShow is ignored.
                if (comboBox_rvc_from.Visible && comboBox_rvc_from.SelectedValue != null)
                {
                    rvc_id_from = convert2int(comboBox_rvc_from.SelectedValue);
                }
                if (comboBox_rvc_to.Visible && comboBox_rvc_to.SelectedValue != null)
                {
                    rvc_id_to = convert2int(comboBox_rvc_to.SelectedValue);
                }
                if (comboBox_value_from.Visible && comboBox_value_from.SelectedValue != null)
                {
                    value_from = convert2int(comboBox_value_from.SelectedValue);
                }
                if (comboBox_value_to.Visible && comboBox_value_to.SelectedValue != null)
                {
                    value_to = convert2int(comboBox_value_to.SelectedValue);
                }
                // Types 4 and 5 pick one item. Type 4 sends the chosen subgroup as both bounds,
                // and type 5 sends the chosen main group. For example, main group 3 with subgroup
                // 12 under type 4 gives 12 for both s_number and e_number.
                if (ri.numberRangeType == 4)
                {
                    value_from = value_to;
                }
                else if (ri.numberRangeType == 5)
                {
                    value_to = value_from;
                }
                // Each name must be a parameter in the template. A name the template lacks makes
                // SetParameterValue throw, and the catch shows the message.
                rd.SetParameterValue("s_time", date_from);
                rd.SetParameterValue("e_time", date_to);
                rd.SetParameterValue("s_rvcid", rvc_id_from);
                rd.SetParameterValue("e_rvcid", rvc_id_to);
                rd.SetParameterValue("s_number", value_from);
                rd.SetParameterValue("e_number", value_to);
                rd.SetParameterValue("printer", login.user_name);
                crystalReportViewer1.ReportSource = rd;
            }
            catch (Exception ex)
            {
                ex.GetBaseException();
                MessageBox.Show(ex.Message,global::cry_manage.Properties.Resources.login_note,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                // After the warning, RefreshReport swaps in a new viewer with no report bound.
                RefreshReport();
            }
        }


        /// <summary>
        /// Runs the grid report for one type and returns 1, or an error code when the picked span
        /// is too long: -1 for types 1 and 3 over 31 days, and -4 for type 4 over 366 days. The
        /// span is the whole-day difference between the picker dates, so the 1st to the 31st of a
        /// month counts as 30 days and passes.
        /// </summary>
        int displayGview(int type)
        {
            int nDay = 0;
            TimeSpan t_value;
            t_value = dateTimePicker_to.Value.Date.Subtract(dateTimePicker_from.Value.Date);
            nDay = t_value.Days;
            // The grid is unbound and its columns removed first. mryyhz and myyyhz add columns by
            // hand, while the other methods bind a table whose columns the grid generates.
            gDgv.DataSource = null;
            gDgv.Columns.Clear();
            switch (type)
            {
                case 1:
                    // A from date after the to date gives a negative span, which passes these
                    // checks.
                    if(nDay>31)
                        return -1;
                    yyrsk();
                    break;
                case 2:
                    ztxsfx();
                    break;
                case 3:
                    if (nDay > 31)
                        return -1;
                    yyrsshz();
                    break;
                case 4:
                    if (nDay > 366)
                        return -4;
                    yyyxshz();
                    break;
                case 5://大类
                    majorSum();
                    break;
                case 6://小类
                    familySum();
                    break;
                case 8:
                    mryyhz();
                    break;
                case 9:
                    myyyhz();
                    break;
                case 10:
                    dzdppl();
                    break;
                // Unknown types leave the grid empty and still return 1.
                default:
                    break;
            }
            return 1;
        }

        /// <summary>
        /// Closes any dialog left from a previous query, then shows a new one sized like lDlg,
        /// placed a quarter of the grid's size in from the tab control's top-left.
        /// </summary>
        void ShowProcessBar( )
        {
            if (myProcessBar != null)
            {
                myProcessBar.Close();
                myProcessBar.Dispose();
            }
            // TopMost keeps the dialog above the form while the query runs on this thread.
            myProcessBar = new loading();
            myProcessBar.StartPosition = FormStartPosition.Manual;
            myProcessBar.TopMost = true;
            pSceLoc = tabControl1.PointToScreen(tabControl1.Location);
            // The dialog takes lDlg's size; lDlg itself is never shown.
            myProcessBar.SetDesktopBounds(pSceLoc.X+gDgv.Width/4, pSceLoc.Y+gDgv.Height/4,lDlg.Width,lDlg.Height);
            myProcessBar.Show();
        }

        /// <summary>
        /// Runs the selected report. The loading dialog shows while the report is built, and is
        /// closed at the end.
        /// </summary>
        private void button_query_Click(object sender, EventArgs e)
        {
            TreeNode treeNode = treeView1.SelectedNode;
            // The date buttons call this method directly, which can happen before any node has
            // been picked.
            if (treeNode == null)
                return;
            reportInfo ri;
            if (treeNode.Level == 0)
            {
                return;
            }

            // The loading dialog stays up while the report is built and is closed at the end. It is
            // shown from this thread: one shown from a worker thread could be closed before it had
            // opened, and Mono's forms hang or crash across threads.
            ShowProcessBar();
            // Disabling the button stops a second click from starting another query before this
            // one ends. Every exit path below turns it back on.
            button_query.Enabled = false;
            ri = (reportInfo)treeNode.Tag;
            // Type 0 reports are Crystal templates. displayCreport shows its own warning on
            // failure, so no error code comes back here.
            if(ri.type==0)
            {
                displayCreport(ri);
                button_query.Enabled = true;
            }
            else
            {
                int _flag = displayGview(ri.type);
                // -1 means the span is over 31 days for type 1 or 3. The dialog is closed before
                // the warning so it does not cover the message.
                if(_flag==-1)
                {
                    myProcessBar.Close();
                    myProcessBar.Dispose();
                    MessageBox.Show(global::cry_manage.Properties.Resources.v_error_1, global::cry_manage.Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    button_query.Enabled = true;
                    return;
                }
                // -4 means the span is over 366 days for type 4.
                if (_flag == -4)
                {
                    myProcessBar.Close();
                    myProcessBar.Dispose();
                    MessageBox.Show(global::cry_manage.Properties.Resources.v_error_2, global::cry_manage.Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    button_query.Enabled = true;
                    return;
                }
            }
            // When the chart tab is showing, the chart page is loaded again so DocumentCompleted
            // draws from the new gDtSource.
            if (tabControl1.SelectedIndex == 1)
            {
                tabControl1_SelectedIndexChanged(null, null);
            }

            if (myProcessBar != null)
            {
                myProcessBar.Close();
                myProcessBar.Dispose();
            }
            button_query.Enabled = true;
        }

        //电子点评评论
        void dzdppl()
        {
            // Fills the grid with comments from a review web service for the shop id stored in the
            // DZDP_ID macro. An absent or blank id, or a failed ping, gives a single row holding a
            // message. Otherwise up to 100 comments are fetched as XML, saved next to the program,
            // and read as one row per resource element. All four columns hold strings and take
            // their headers from resources.
            DataTable dt = new DataTable();
            dt.Columns.Add(global::cry_manage.Properties.Resources.dzdppl_1, typeof(string));
            dt.Columns.Add(global::cry_manage.Properties.Resources.dzdppl_2, typeof(string));
            dt.Columns.Add(global::cry_manage.Properties.Resources.dzdppl_3, typeof(string));
            dt.Columns.Add(global::cry_manage.Properties.Resources.dzdppl_4, typeof(string));

            string pSql = "select macros_value from macros where macros_name='DZDP_ID'";
            DataTable dtCp = pri_db.nullTableFromSql(pSql);
            DataRow dr;
            // With no DZDP_ID row, one message row goes in column 0, set to fill the width and
            // wrap so the whole text shows.
            if (dtCp.Rows.Count == 0)
            {
                dr = dt.NewRow();
                dr[0] = global::cry_manage.Properties.Resources.dzdppl_no_id;
                dt.Rows.Add(dr);
                gDgv.DataSource = dt.Copy();
                gDtSource = dt.Copy();
                gDgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                gDgv.AutoSizeRowsMode=DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
                gDgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                return;
            }

            // A value made only of spaces is treated the same as having no id.
            if (dtCp.Rows[0][0].ToString().Trim().Length == 0)
            {
                dr = dt.NewRow();
                dr[0] = global::cry_manage.Properties.Resources.dzdppl_no_id;
                dt.Rows.Add(dr);
                gDgv.DataSource = dt.Copy();
                gDtSource = dt.Copy();
                gDgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                gDgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
                gDgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                return;
            }

            // Reachability is checked with a ping first. Ping.Send throws when the host name
            // cannot be resolved, and the catch leaves isConnect false.
            bool isConnect=false;
            try
            {
                System.Net.NetworkInformation.Ping p1=new System.Net.NetworkInformation.Ping();
                System.Net.NetworkInformation.PingReply pResult = p1.Send("www.review-service.example");
                if(pResult.Status==System.Net.NetworkInformation.IPStatus.Success)
                {
                    isConnect=true;
                }
            }
            catch (Exception ex)
            {
                ex.GetBaseException();
            }

            if (!isConnect)
            {
                DataRow dr1 = dt.NewRow();
                dr1[0] = global::cry_manage.Properties.Resources.dzdppl_no_connect;
                dt.Rows.Add(dr1);
                gDgv.DataSource = dt.Copy();
                gDtSource = dt.Copy();
                gDgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                gDgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
                gDgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                return;
            }

            try
            {
                // The stored id becomes a path segment, and count=100 asks for at most 100
                // comments.
                string url = "http://www.review-service.example:82/api/get_comments/" + dtCp.Rows[0][0].ToString() + "/?count=100";
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
                // GetResponse throws WebException for error status codes, and the catch below
                // reports it.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                // The body is written to pl_temp.xml in the startup folder, replacing any earlier
                // copy, and parsed from that file.
                string filename = Application.StartupPath+ "\\pl_temp.xml";
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    Stream stream = response.GetResponseStream();
                    // The body is read as UTF-8 and written back with StreamWriter's default UTF-8
                    // encoding.
                    StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                    string pLineStr = reader.ReadToEnd();
                    FileStream fs = new FileStream(filename, FileMode.Create);
                    StreamWriter sw = new StreamWriter(fs);
                    sw.Write(pLineStr);
                    sw.Flush();
                    sw.Close();
                    fs.Close();
                }
                // Closing the response frees its connection for the next request.
                response.Close();

                XmlDocument doc = new XmlDocument();
                // With no resolver, the loader does not fetch external DTDs or entities named in
                // the file.
                doc.XmlResolver = null;
                doc.Load(filename);
                XmlNode root = doc.SelectSingleNode("/response");
                XmlNodeList nl1 = root.ChildNodes;

                // Each /response/resource element is one comment. Its child elements are matched
                // by name, and names not listed are passed over.
                XmlNodeList nl2 = doc.SelectNodes("/response/resource");
                foreach (XmlNode n in nl2)
                {
                    XmlNodeList nNL = n.ChildNodes;
                    string username = "";
                    string shijian = "";
                    string fuwu = "";
                    string kouwei = "";
                    string huanjing = "";
                    string pinglun = "";
                    foreach (XmlNode _n in nNL)
                    {
                        // The cast assumes every child is an element. A text or comment node
                        // throws InvalidCastException, which the catch below shows, keeping the
                        // rows added so far.
                        XmlElement ele = (XmlElement)_n;
                        if (ele.Name == "username")
                        {
                            username = ele.InnerText;
                        }
                        if (ele.Name == "shijian")
                        {
                            shijian = ele.InnerText;
                        }
                        if (ele.Name == "renjun")
                        {
                        }
                        if (ele.Name == "kouwei")
                        {
                            kouwei =ele.InnerText;
                        }
                        if (ele.Name == "huanjing")
                        {
                            huanjing = ele.InnerText;
                        }
                        if (ele.Name == "fuwu")
                        {
                            fuwu = ele.InnerText;
                        }
                        if (ele.Name == "pinglun")
                        {
                            pinglun = ele.InnerText;
                        }
                    }
                    dr = dt.NewRow();
                    dr[0] = username;
                    // The three scores are joined as text with no separator, so kouwei 4, huanjing
                    // 3 and fuwu 5 show as 435.
                    dr[1] = kouwei+huanjing+fuwu;
                    dr[2]=pinglun;
                    dr[3] = shijian;
                    dt.Rows.Add(dr);   
                }
                
            }
            catch (Exception ex)
            {
                // The warning is shown, and the grid is still bound below with the rows read so
                // far.
                ex.GetBaseException();
                MessageBox.Show(ex.Message, global::cry_manage.Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Columns 1 and 2 fill the width, and rows grow to fit the wrapped text, so long
            // comments show in full.
            gDgv.DataSource = dt.Copy();
            gDtSource = dt.Copy();
            gDgv.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            gDgv.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            gDgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            gDgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }


        public void displayChart(string param,string heng,string zong)
        {
            IHTMLWindow2 window = (IHTMLWindow2)webBrowser1.Document.Window.DomWindow;
            string inputjs = "$(document).ready(function(){ \r\n";
            inputjs += "var line2 = " + param + "\r\n";
            inputjs += "plot2 = $.jqplot('chart2', [line2], {\r\n";
            inputjs += "axes: {\r\n";
            inputjs += "xaxis: {\r\n";
            inputjs += "renderer: $.jqplot.DateAxisRenderer,\r\n";
            inputjs += "label: '" + heng + "',\r\n";
            inputjs += "labelRenderer: $.jqplot.CanvasAxisLabelRenderer,\r\n";
            inputjs += "tickRenderer: $.jqplot.CanvasAxisTickRenderer,\r\n";
            inputjs += "tickOptions: {\r\n";
            inputjs += "angle: 15\r\n";
            inputjs += "}\r\n";
            inputjs += "},\r\n";
            inputjs += "yaxis: {\r\n";
            inputjs += "label: '" + zong + "',\r\n";
            inputjs += "labelRenderer: $.jqplot.CanvasAxisLabelRenderer\r\n";
            inputjs += "}\r\n";
            inputjs += "}\r\n";
            inputjs += "});\r\n";
            //resize
            inputjs += "doResize();});\r\n";
            inputjs += "var resizeTimer = null;\r\n";
            inputjs += "window.onresize = function(){\r\n";
            inputjs += "   resizeTimer = resizeTimer ? null : setTimeout(doResize,0);}\r\n";
            inputjs += "function doResize(){\r\n";
            inputjs += "   $(\"#wrap\").height($(window).height()*0.95);\r\n";
            inputjs += "\t\t$(\"#wrap\").width($(window).width()*0.95);\r\n";
            inputjs += "\t\tplot2.replot( { resetAxes: true } );}\r\n";
            window.execScript(inputjs, "Javascript");
        }

        /// <summary>
        /// Draws one pie from row 0 of gDtSource, one slice per column, labelled with the column
        /// name. majorSum and familySum return a single row, with the ungrouped amount as the last
        /// column. Nothing is drawn when there are no rows.
        /// </summary>
        public void displayPie()
        {
            // The window comes from the page's DOM through the mshtml interface. execScript at the
            // end runs the built text inside that page.
            IHTMLWindow2 window = (IHTMLWindow2)webBrowser1.Document.Window.DomWindow;
            if (gDtSource.Rows.Count <= 0)
            {
                return;
            }

            string inputjs = "$(document).ready(function(){ \r\n";
            inputjs += "var data = [\r\n";
            // Each column becomes one slice. For example, columns Food and Drink holding 120.5 and
            // 30 give data = [['Food',120.5],['Drink',30]].
            for (int i = 0; i < gDtSource.Columns.Count; ++i)
            {
                inputjs += "['" + gDtSource.Columns[i].ColumnName + "',";
                // The value goes into the script as its ToString text.
                inputjs += gDtSource.Rows[0][i].ToString() + "]";
                if (i != (gDtSource.Columns.Count - 1))
                {
                    inputjs += ",";
                }
            }
            inputjs += "];\r\n";
            inputjs += "plot1 = jQuery.jqplot ('chart1', [data], \r\n";
            inputjs += "{\r\n";
            inputjs += "seriesDefaults: {\r\n";
            inputjs += "renderer: jQuery.jqplot.PieRenderer,\r\n";
            inputjs += "rendererOptions: {\r\n";
            inputjs += "showDataLabels: true\r\n";
            inputjs += "}\r\n";
            inputjs += "},\r\n";
            inputjs += "legend: { show:true, location: 'e' }\r\n";
            inputjs += "}\r\n";
            inputjs += ");\r\n";
            //resize
            inputjs += "doResize();});\r\n";
            inputjs += "var resizeTimer = null;\r\n";
            inputjs += "window.onresize = function(){\r\n";
            inputjs += "   resizeTimer = resizeTimer ? null : setTimeout(doResize,0);}\r\n";
            inputjs += "function doResize(){\r\n";
            inputjs += "   $(\"#wrap\").height($(window).height()*0.95);\r\n";
            inputjs += "\t\t$(\"#wrap\").width($(window).width()*0.95);\r\n";
            inputjs += "\t\tplot1.replot( { resetAxes: true } );}\r\n";
            window.execScript(inputjs, "Javascript");
        }

        /// <summary>
        /// Draws a bar chart of gDtSource. Column 0 must hold DateTime values because it is cast;
        /// column 1 is the amount, and an empty amount becomes 0. Labels use ToShortDateString, so
        /// they follow the current culture.
        /// </summary>
        public void displayYyrsk(string heng, string zong)
        {
            IHTMLWindow2 window = (IHTMLWindow2)webBrowser1.Document.Window.DomWindow;

            string inputjs = "$(document).ready(function () {\r\n";

            string strinput_1 = "var s1 = [";
            string pamout = "";
            
            // Returning before execScript leaves the page blank when there are no rows.
            if (gDtSource.Rows.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < gDtSource.Rows.Count; ++i)
            {
                // ToString never returns null here. A DBNull amount gives an empty string, which
                // becomes 0. A day with amount 350.5 adds its short date with 350.5, and a day
                // with no amount adds its short date with 0.
                if(gDtSource.Rows[i][1].ToString()==null||gDtSource.Rows[i][1].ToString().Length<=0)
                {
                    pamout = "0";
                }
                else
                {
                    pamout = gDtSource.Rows[i][1].ToString();
                }
                strinput_1 += "['" + ((DateTime)gDtSource.Rows[i][0]).ToShortDateString() + "'," + pamout + "]";
                if (i != (gDtSource.Rows.Count - 1))
                {
                    strinput_1 += ",";
                }
            }
            strinput_1 += "]\r\n";

            inputjs += strinput_1;

            // Series options are matched to series by position. Only s1 is passed, so only the
            // first entry applies, and s1 is drawn as bars on y2axis.
            inputjs += "plot1 = $.jqplot(\"chart1\", [s1], {\r\n";
            inputjs += "animate: true,";
            inputjs += "animateReplot: true,\r\n";
            inputjs += "cursor: {\r\n";
            inputjs += "show: true,\r\n";
            inputjs += "zoom: true,\r\n";
            inputjs += "looseZoom: true,\r\n";
            inputjs += "showTooltip: false},\r\n";
            inputjs += "series:[{\r\n";
            inputjs += "pointLabels: {\r\n";
            inputjs += "show: true},\r\n";
            inputjs += "renderer: $.jqplot.BarRenderer,\r\n";
            inputjs += "showHighlight: false,\r\n";
            inputjs += "yaxis: 'y2axis',\r\n"; 
            inputjs += "rendererOptions: {\r\n";
            inputjs += "animation: {\r\n";
            inputjs += "speed: 2500},\r\n";
            inputjs += "barWidth: 15,\r\n";
            inputjs += "barPadding: -15,\r\n";
            inputjs += "barMargin: 0,\r\n";
            inputjs += "highlightMouseOver: false}\r\n";
            inputjs += "},{rendererOptions: {\r\n";
            inputjs += "animation: {\r\n";
            inputjs += "speed: 2000}}},{}],\r\n";
            inputjs += "axesDefaults: {\r\n";
            inputjs += "},\r\n";
            inputjs += "axes: {\r\n";
            inputjs += "xaxis: {\r\n";
            inputjs += "renderer: $.jqplot.CategoryAxisRenderer,\r\n";
            // The axis label is a resource string placed inside double quotes in the script.
            inputjs += "label: \""+global::cry_manage.Properties.Resources.v_pic_1+"\",tickRenderer: $.jqplot.CanvasAxisTickRenderer,\r\n";
            inputjs += "tickOptions:{\r\n";
            inputjs += "showLabel:true,\r\n";
            inputjs += "showGridline: true,\r\n";
            inputjs += "fontFamily: 'Georgia, Serif', \r\n";
            inputjs += "color:'black',   \r\n";
            inputjs += "fontSize: '14px',\r\n";
            inputjs += "angle: -30 \t\r\n";
            inputjs += "}\r\n";
            inputjs += "\r\n";
            inputjs += "},\r\n";
            inputjs += "yaxis: {\r\n";
            inputjs += "tickOptions: {\r\n";
            inputjs += "formatString: \"%'d\"\r\n";
            inputjs += "},rendererOptions: {\r\n";
            inputjs += "forceTickAt0: true }},\r\n";
            inputjs += "y2axis: {\r\n";
            inputjs += "tickOptions: {\r\n";
            inputjs += "formatString: \"%'d\"\r\n";
            inputjs += "},rendererOptions: {\r\n";
            inputjs += "alignTicks: true,\r\n";
            inputjs += "forceTickAt0: true}}},\r\n";
            inputjs += "highlighter: {\r\n";
            inputjs += "show: true, \r\n";
            inputjs += "showLabel: true, \r\n";
            inputjs += "tooltipAxes: 'y',\r\n";
            inputjs += " sizeAdjust: 7.5 , tooltipLocation : 'ne'\r\n";
            inputjs += "}\r\n";
            inputjs += "});\r\n";
            //resize
            inputjs += "doResize();});\r\n";
            inputjs += "var resizeTimer = null;\r\n";
            inputjs += "window.onresize = function(){\r\n";
            inputjs += "   resizeTimer = resizeTimer ? null : setTimeout(doResize,0);}\r\n";
            inputjs += "function doResize(){\r\n";
            // This doResize adds 20 pixels to the height, which the other charts do not.
            inputjs += "   $(\"#wrap\").height($(window).height()*0.95+20);\r\n";
            inputjs += "\t\t$(\"#wrap\").width($(window).width()*0.95);\r\n";
            inputjs += "\t\tplot1.replot( { resetAxes: true } );}\r\n";
            window.execScript(inputjs, "Javascript");
        }

        /// <summary>
        /// Draws the per-table analysis that ztxsfx returns, reading its columns by position.
        /// Column 1, the table name, labels the x axis; column 2, the amount, feeds s3; column 4,
        /// the customer count, feeds s1; and column 5, the table count, feeds s2. Empty cells
        /// become 0, and nothing is drawn when there are no rows.
        /// </summary>
        public void displayTables()
        {
            IHTMLWindow2 window = (IHTMLWindow2)webBrowser1.Document.Window.DomWindow;

            string inputjs = "$(document).ready(function () {\r\n";

            string strinput_1 = "var s1 = [";
            string strinput_2 = "var s2 = [";
            string strinput_3 = "var s3 = [";
            string pamout1 = "";
            string pamout2 = "";
            string pamout3 = "";
            if (gDtSource.Rows.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < gDtSource.Rows.Count; ++i)
            {
                if (gDtSource.Rows[i][4].ToString() == null || gDtSource.Rows[i][4].ToString().Length <= 0)
                {
                    pamout1 = "0";
                }
                else
                {
                    pamout1 = gDtSource.Rows[i][4].ToString();
                }
                strinput_1 += "['" + gDtSource.Rows[i][1].ToString() + "'," + pamout1 + "]";

                if (gDtSource.Rows[i][5].ToString() == null || gDtSource.Rows[i][5].ToString().Length <= 0)
                {
                    pamout2 = "0";
                }
                else
                {
                    pamout2 = gDtSource.Rows[i][5].ToString();
                }
                strinput_2 += "['" + gDtSource.Rows[i][1].ToString() + "'," + pamout2 + "]";

                if (gDtSource.Rows[i][2].ToString() == null || gDtSource.Rows[i][2].ToString().Length <= 0)
                {
                    pamout3 = "0";
                }
                else
                {
                    pamout3 = gDtSource.Rows[i][2].ToString();
                }
                strinput_3 += "['" + gDtSource.Rows[i][1].ToString() + "'," + pamout3 + "]";

                if (i != (gDtSource.Rows.Count - 1))
                {
                    strinput_1 += ",";
                    strinput_2 += ",";
                    strinput_3 += ",";
                }
            }
            strinput_1 += "];\r\n";
            strinput_2 += "];\r\n";
            strinput_3 += "]\r\n";

            inputjs += strinput_1;
            inputjs += strinput_2;
            inputjs += strinput_3;

            // s3, the amounts, is passed first, so it takes the first options entry and is drawn
            // as bars on y2axis. s2 and s1 take the later entries and use jqPlot's default
            // renderer.
            inputjs += "plot1 = $.jqplot(\"chart1\", [s3,s2, s1], {\r\n";
            inputjs += "animate: true,";
            inputjs += "animateReplot: true,\r\n";
            inputjs += "cursor: {\r\n";
            inputjs += "show: true,\r\n";
            inputjs += "zoom: true,\r\n";
            inputjs += "looseZoom: true,\r\n";
            inputjs += "showTooltip: false},\r\n";
            inputjs += "series:[{\r\n";
            inputjs += "pointLabels: {\r\n";
            inputjs += "show: true},\r\n";
            inputjs += "renderer: $.jqplot.BarRenderer,\r\n";
            inputjs += "showHighlight: false,\r\n";
            inputjs += "yaxis: 'y2axis',\r\n"; 
            inputjs += "rendererOptions: {\r\n";
            inputjs += "animation: {\r\n";
            inputjs += "speed: 2500},\r\n";
            inputjs += "barWidth: 15,\r\n";
            inputjs += "barPadding: -15,\r\n";
            inputjs += "barMargin: 0,\r\n";
            inputjs += "highlightMouseOver: false}\r\n";
            inputjs += "},{rendererOptions: {\r\n";
            inputjs += "animation: {\r\n";
            inputjs += "speed: 2000}}},{}],\r\n";
            inputjs += "axesDefaults: {\r\n";
            inputjs += "pad: 0},\r\n";
            inputjs += "axes: {\r\n";
            inputjs += "xaxis: {\r\n";
            inputjs += "renderer: $.jqplot.CategoryAxisRenderer,\r\n";
            inputjs += "label: \"" + global::cry_manage.Properties.Resources.v_pic_2 + "\",tickRenderer: $.jqplot.CanvasAxisTickRenderer,\r\n";
            inputjs += "tickOptions:{\r\n";
            inputjs += "showLabel:true,\r\n";
            inputjs += "showGridline: true,\r\n";
            inputjs += "fontFamily: 'Georgia, Serif', \r\n";
            inputjs += "color:'black',   \r\n";
            inputjs += "fontSize: '14px',\r\n";
            inputjs += "angle: -30 \t\r\n";
            inputjs += "}\r\n";
            inputjs += "\r\n";
            inputjs += "},\r\n";
            inputjs += "yaxis: {\r\n";
            inputjs += "tickOptions: {\r\n";
            inputjs += "formatString: \"%'d\"\r\n";
            inputjs += "},rendererOptions: {\r\n";
            inputjs += "forceTickAt0: true }},\r\n";
            inputjs += "y2axis: {\r\n";
            inputjs += "tickOptions: {\r\n";
            inputjs += "formatString: \"%'d\"\r\n";
            inputjs += "},rendererOptions: {\r\n";
            inputjs += "alignTicks: true,\r\n";
            inputjs += "forceTickAt0: true}}},\r\n";
            inputjs += "highlighter: {\r\n";
            inputjs += "show: true, \r\n";
            inputjs += "showLabel: true, \r\n";
            inputjs += "tooltipAxes: 'y',\r\n";
            inputjs += " sizeAdjust: 7.5 , tooltipLocation : 'ne'\r\n";
            inputjs += "}\r\n";
            inputjs += "});\r\n";
            //resize
            inputjs += "doResize();});\r\n";
            inputjs += "var resizeTimer = null;\r\n";
            inputjs += "window.onresize = function(){\r\n";
            inputjs += "   resizeTimer = resizeTimer ? null : setTimeout(doResize,0);}\r\n";
            inputjs += "function doResize(){\r\n";
            inputjs += "   $(\"#wrap\").height($(window).height()*0.95);\r\n";
            inputjs += "\t\t$(\"#wrap\").width($(window).width()*0.95);\r\n";
            inputjs += "\t\tplot1.replot( { resetAxes: true } );}\r\n";

            window.execScript(inputjs, "Javascript");
        }

        /// <summary>
        /// Draws two series over the rows of gDtSource: column 1 as bars on y2axis (s1) and column
        /// 2 as a second series (s3), both labelled by column 0. Type 3 casts column 0 to DateTime
        /// and prints its short date, so it needs the DATE column from yyrsshz. Any other type
        /// prints column 0 as text, which fits the day and month strings from mryyhz and myyyhz.
        /// Only type 3 changes the x-axis label.
        /// </summary>
        public void displayDaySum(int type)
        {
            IHTMLWindow2 window = (IHTMLWindow2)webBrowser1.Document.Window.DomWindow;
            string inputjs = "$(document).ready(function () {\r\n";
            string strinput_1 = "var s1 = [";
            string strinput_2 = "var s2 = [";
            string strinput_3 = "var s3 = [";
            string pamout1 = "";
            string pamout3 = "";

            if (gDtSource.Rows.Count <= 0)
            {
                return;
            }
            // For rows from mryyhz, column 1 is SUM(actual_amount) and column 2 is
            // SUM(customer_num), so the bars show takings and the second series shows customers.
            for (int i = 0; i < gDtSource.Rows.Count; ++i)
            {
                if (gDtSource.Rows[i][1].ToString() == null || gDtSource.Rows[i][1].ToString().Length <= 0)
                {
                    pamout1 = "0";
                }
                else
                {
                    pamout1 = gDtSource.Rows[i][1].ToString();
                }
                if (type == 3)
                {
                    strinput_1 += "['" + ((DateTime)gDtSource.Rows[i][0]).ToShortDateString() + "'," + pamout1 + "]";
                }
                else
                {
                    strinput_1 += "['" + gDtSource.Rows[i][0].ToString() + "'," + pamout1 + "]";
                }

                if (gDtSource.Rows[i][2].ToString() == null || gDtSource.Rows[i][2].ToString().Length <= 0)
                {
                    pamout3 = "0";
                }
                else
                {
                    pamout3 = gDtSource.Rows[i][2].ToString();
                }
                if (type == 3)
                {
                    strinput_3 += "['" + ((DateTime)gDtSource.Rows[i][0]).ToShortDateString() + "'," + pamout3 + "]";
                }
                else
                {
                    strinput_3 += "['" + gDtSource.Rows[i][0].ToString() + "'," + pamout3 + "]";
                }
                if (i != (gDtSource.Rows.Count - 1))
                {
                    strinput_1 += ",";
                    strinput_2 += ",";
                    strinput_3 += ",";
                }
            }
            strinput_1 += "];\r\n";
            strinput_2 += "];\r\n";
            strinput_3 += "]\r\n";

            inputjs += strinput_1;
            inputjs += strinput_3;

            inputjs += "plot1 = $.jqplot(\"chart1\", [s1, s3], {\r\n";
            inputjs += "animate: true,";
            inputjs += "animateReplot: true,\r\n";
            inputjs += "cursor: {\r\n";
            inputjs += "show: true,\r\n";
            inputjs += "zoom: true,\r\n";
            inputjs += "looseZoom: true,\r\n";
            inputjs += "showTooltip: false},\r\n";
            inputjs += "series:[{\r\n";
            inputjs += "pointLabels: {\r\n";
            inputjs += "show: true},\r\n";
            inputjs += "renderer: $.jqplot.BarRenderer,\r\n";
            inputjs += "showHighlight: false,\r\n";
            inputjs += "yaxis: 'y2axis',\r\n"; 
            inputjs += "rendererOptions: {\r\n";
            inputjs += "animation: {\r\n";
            inputjs += "speed: 2500},\r\n";
            inputjs += "barWidth: 15,\r\n";
            inputjs += "barPadding: -15,\r\n";
            inputjs += "barMargin: 0,\r\n";
            inputjs += "highlightMouseOver: false}\r\n";
            inputjs += "},{rendererOptions: {\r\n";
            inputjs += "animation: {\r\n";
            inputjs += "speed: 2000}}}],\r\n";
            inputjs += "axesDefaults: {\r\n";
            inputjs += "pad: 0},\r\n";
            inputjs += "axes: {\r\n";
            inputjs += "xaxis: {\r\n";
            inputjs += "renderer: $.jqplot.CategoryAxisRenderer,\r\n";
            inputjs += "label: \"";
            if (type == 3)
            {
                inputjs += global::cry_manage.Properties.Resources.v_pic_3;
            }
            else
            {
                inputjs += global::cry_manage.Properties.Resources.v_pic_4;
            }
            inputjs += "\",tickRenderer: $.jqplot.CanvasAxisTickRenderer,\r\n";
            inputjs += "tickOptions:{\r\n";
            inputjs += "showLabel:true,\r\n";
            inputjs += "showGridline: true,\r\n";
            inputjs += "fontFamily: 'Georgia, Serif', \r\n";
            inputjs += "color:'black',   \r\n";
            inputjs += "fontSize: '14px',\r\n";
            inputjs += "angle: -30 \t\r\n";
            inputjs += "}\r\n";
            inputjs += "\r\n";
            inputjs += "},\r\n";
            inputjs += "yaxis: {\r\n";
            inputjs += "tickOptions: {\r\n";
            inputjs += "formatString: \"%'d\"\r\n";
            inputjs += "},label: \"" + global::cry_manage.Properties.Resources.v_pic_5 + "\",rendererOptions: {\r\n";
            inputjs += "forceTickAt0: true }},\r\n";
            inputjs += "y2axis: {\r\n";
            inputjs += "tickOptions: {\r\n";
            inputjs += "formatString: \"%'d\"\r\n";
            inputjs += "},label: \"" + global::cry_manage.Properties.Resources.v_pic_6 + "\",rendererOptions: {\r\n";
            inputjs += "alignTicks: true,\r\n";
            inputjs += "forceTickAt0: true}}},\r\n";
            inputjs += "highlighter: {\r\n";
            inputjs += "show: true, \r\n";
            inputjs += "showLabel: true, \r\n";
            inputjs += "tooltipAxes: 'y',\r\n";
            inputjs += " sizeAdjust: 7.5 , tooltipLocation : 'ne'\r\n";
            inputjs += "}\r\n";
            inputjs += "});\r\n";
            //resize
            inputjs += "doResize();});\r\n";
            inputjs += "var resizeTimer = null;\r\n";
            inputjs += "window.onresize = function(){\r\n";
            inputjs += "   resizeTimer = resizeTimer ? null : setTimeout(doResize,0);}\r\n";
            inputjs += "function doResize(){\r\n";
            inputjs += "   $(\"#wrap\").height($(window).height()*0.95);\r\n";
            inputjs += "\t\t$(\"#wrap\").width($(window).width()*0.95);\r\n";
            inputjs += "\t\tplot1.replot( { resetAxes: true } );}\r\n";
            window.execScript(inputjs, "Javascript");
        }

        //大类统计
        public void majorSum()
        {
            // Produces one row with a column per major_group, plus a last column for sales of
            // items outside every major group. The grid shows the row and the chart draws it as a
            // pie. The date window is built as in displayCreport.
            DateTime date_from = new DateTime();
            DateTime date_to = new DateTime();
            if (gIsSaleTime)
            {
                DataTable dt = pri_db.nullTableFromSql("select start_time from restaurant");
                string sDBStartTime = "2012-1-1 " + dt.Rows[0][0].ToString();
                DateTime dtDBStart = Convert.ToDateTime(sDBStartTime);
                date_from = Convert.ToDateTime(dateTimePicker_from.Value.Date.ToString("yyyy-MM-dd"));
                date_to = Convert.ToDateTime(dateTimePicker_to.Value.Date.ToString("yyyy-MM-dd"));
                date_from = date_from.AddHours(dtDBStart.Hour);
                date_from = date_from.AddMinutes(dtDBStart.Minute);
                date_from = date_from.AddSeconds(dtDBStart.Second);
                date_to = date_to.AddHours(dtDBStart.Hour);
                date_to = date_to.AddMinutes(dtDBStart.Minute);
                date_to = date_to.AddSeconds(dtDBStart.Second);
            }
            else
            {
                DateTime dtend = Convert.ToDateTime(dateTimePicker_to.Value.Date.ToString("yyyy-MM-dd"));
                dtend = dtend.AddHours(23);
                dtend = dtend.AddMinutes(59);
                dtend = dtend.AddSeconds(59);
                date_from = dateTimePicker_from.Value.Date;
                date_to = dtend;
            }
            // The time part uses dashes, such as 06-00-00. MySQL accepts any punctuation as a
            // datetime delimiter, so it compares as 06:00:00.
            string tem_from = date_from.ToString("yyyy-MM-dd HH-mm-ss");
            string tem_to = date_to.ToString("yyyy-MM-dd HH-mm-ss");

            //动态列
            DataTable dt1 = pri_db.nullTableFromSql("select major_group_id,major_group_name from major_group");
            string pSql="";
            // Group names become column aliases, with single quotes doubled. With groups A and B
            // the select list starts round(g0,2) as 'A',round(g1,2) as 'B', and app comes last.
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                pSql=pSql+ "round(g" + i + ",2) as '" + dt1.Rows[i][1].ToString().Replace("'","''") + "',";
            }

            string sql = "SELECT " + pSql + "app as '" + global::cry_manage.Properties.Resources.v_dt_none.Replace("'", "''");
            // tt sums the items whose menu item belongs to no major group, leaving out returned
            // items and item ids of 0 or below.
            sql += "' from (SELECT ROUND(SUM(actual_price),2)app FROM history_order_detail";
            sql += " WHERE menu_item_id not IN(SELECT item_id from menu_item where major_group IN (SELECT major_group_id from major_group))";
            sql += " and order_head_id in ( select distinct order_head_id from history_order_head where";
            sql += " (order_end_time)>= ('" + tem_from + "') and (order_end_time) <=('" + tem_to + "'))";
            sql += " and is_return_item=0 and menu_item_id >0)tt";
            // Each group adds a one-row derived table t<i> joined on 1=1, so the result stays a
            // single row with g<i> beside app. A group with no sales gives NULL in its column.
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                sql += " left join (SELECT SUM(actual_price)g" + i;
                sql += " FROM history_order_detail";
                sql += " WHERE menu_item_id IN(SELECT item_id from menu_item where major_group= " + dt1.Rows[i][0].ToString();
                sql += " and order_head_id in ( select distinct order_head_id from history_order_head where";
                sql += " (order_end_time)>= ('" + tem_from + "') and (order_end_time) <=('" + tem_to + "'))";
                sql += " ) and is_return_item=0";
                sql += " )t" + i + " on 1=1";
            }

            // dt1 is reused to hold the result, since the group list is no longer needed.
            dt1 = pri_db.nullTableFromSql(sql);
            gDgv.DataSource = dt1.Copy();
            gDtSource = dt1.Copy();
        }

        //账号分析
        public void ztxsfx()
        {
            // Builds a per-table analysis: every row of `tables`, with takings, check count,
            // customer count, table turns and two averages for orders closed in the window. Tables
            // with no orders stay in the result with NULLs. displayTables reads these columns by
            // position, so their order must not change.
            DateTime date_from = new DateTime();
            DateTime date_to = new DateTime();
            if (gIsSaleTime)
            {
                DataTable dt1 = pri_db.nullTableFromSql("select start_time from restaurant");
                string sDBStartTime = "2012-1-1 " + dt1.Rows[0][0].ToString();
                DateTime dtDBStart = Convert.ToDateTime(sDBStartTime);
                date_from = Convert.ToDateTime(dateTimePicker_from.Value.Date.ToString("yyyy-MM-dd"));
                date_to = Convert.ToDateTime(dateTimePicker_to.Value.Date.ToString("yyyy-MM-dd"));
                date_from = date_from.AddHours(dtDBStart.Hour);
                date_from = date_from.AddMinutes(dtDBStart.Minute);
                date_from = date_from.AddSeconds(dtDBStart.Second);
                date_to = date_to.AddHours(dtDBStart.Hour);
                date_to = date_to.AddMinutes(dtDBStart.Minute);
                date_to = date_to.AddSeconds(dtDBStart.Second);
            }
            else
            {
                DateTime dtend = Convert.ToDateTime(dateTimePicker_to.Value.Date.ToString("yyyy-MM-dd"));
                dtend = dtend.AddHours(23);
                dtend = dtend.AddMinutes(59);
                dtend = dtend.AddSeconds(59);
                date_from = dateTimePicker_from.Value.Date;
                date_to = dtend;
            }
            
            string tem_from = date_from.ToString("yyyy-MM-dd HH-mm-ss");
            string tem_to = date_to.ToString("yyyy-MM-dd HH-mm-ss");

            string pSql="SELECT table_id as '"+global::cry_manage.Properties.Resources.v_dt_id.Replace("'","''");

            pSql += "',table_name as '" + global::cry_manage.Properties.Resources.v_dt_tablename.Replace("'", "''");

            pSql += "',round(amount,2) AS '" + global::cry_manage.Properties.Resources.v_dt_consumeamount.Replace("'", "''");
            pSql +="',checkNum AS '"+global::cry_manage.Properties.Resources.v_dt_checknum.Replace("'","''");
            pSql +="',cusNum AS '"+global::cry_manage.Properties.Resources.v_dt_cusnum.Replace("'", "''");
            pSql += "',";
            pSql += " tableNum AS '" + global::cry_manage.Properties.Resources.v_dt_tabletimes.Replace("'", "''");
            // The IF returns NULL when there is no count to divide by; otherwise the amount is
            // divided and rounded. For example, 600 over 3 table turns gives 200.00.
            pSql += "',ROUND(IF(t2.tableNum IS NULL,NULL,t2.amount/t2.tableNum),2)as '" + global::cry_manage.Properties.Resources.v_dt_tableavg.Replace("'", "''") + "' ,";
            pSql += "ROUND(IF(t2.cusNum IS NULL,NULL,t2.amount/t2.cusNum),2)as '" + global::cry_manage.Properties.Resources.v_dt_cusavg.Replace("'", "''");
            pSql += "' from (SELECT tables.table_id,table_name,t1.amount,checkNum,cusNum,";
            pSql += " tableNum FROM `tables`";
            // COUNT(DISTINCT order_head_id,check_id) counts each order-and-check pair once.
            // COUNT(DISTINCT order_head_id) counts orders, which are reported as table turns.
            pSql += " LEFT JOIN (select SUM(actual_amount)as amount,COUNT(DISTINCT order_head_id,check_id)as checkNum ,";
            pSql += " COUNT(DISTINCT order_head_id)as tableNum ,";
            pSql += " table_id from history_order_head WHERE ";
            pSql += " order_end_time >= ('" + tem_from + "') AND order_end_time <= ('" + tem_to + "')";
            pSql += " GROUP BY table_id)t1";
            pSql += " on `tables`.table_id = t1.table_id";
            pSql += " LEFT JOIN(SELECT table_id,SUM(customer_num)as cusNum FROM";
            // The inner GROUP BY order_head_id keeps one row per order, so customer_num is added
            // once per order even if the head table holds several rows for it.
            pSql += " (SELECT  order_head_id,table_id,customer_num FROM history_order_head ";
            pSql += " where order_end_time >= ('" + tem_from + "') AND order_end_time <= ('" + tem_to + "')";
            pSql += " GROUP BY order_head_id)tmpT1 GROUP BY table_id)cus ON `tables`.table_id = cus.table_id";
            pSql += ")t2";
            DataTable dt = pri_db.nullTableFromSql(pSql);
            gDgv.DataSource = dt.Copy();
            gDtSource = dt.Copy();
        }

        // 营业日收入汇总
        public void yyrsshz()
        {
            // Builds a per-day summary by calendar date, with both ends included and sale-time
            // ignored. Its columns are date, customers, takings, service, discount, then one
            // column per major group from the order detail. displayGview limits it to 31 days, and
            // displayDaySum(3) casts its first column to DateTime.
            string date_from = dateTimePicker_from.Value.Date.ToString("yyyy-MM-dd");
            string date_to = dateTimePicker_to.Value.Date.ToString("yyyy-MM-dd");

            DataTable ff = pri_db.nullTableFromSql("select major_group_id,major_group_name from major_group order by major_group_id");
            string pamOut = "";

            // Column aliases come from the group names in id order, and g<i> is filled by the i-th
            // join below.
            for (int i = 0; i < ff.Rows.Count; ++i)
            {
                pamOut += ",round(g"+i+",2) as '" + ff.Rows[i][1].ToString().Replace("'", "''") + "' ";
            }

            string pSql = "SELECT dd as '"+global::cry_manage.Properties.Resources.v_dt_date.Replace("'","''");
            pSql += "',R3 AS '"+global::cry_manage.Properties.Resources.v_dt_cusnum.Replace("'","''");
            pSql += "',ROUND(R0,2) AS '"+global::cry_manage.Properties.Resources.v_dt_amount.Replace("'","''");
            pSql += "',ROUND(R1,2) AS '"+global::cry_manage.Properties.Resources.v_dt_service.Replace("'","''");

            pSql += "', ROUND(R2,2) AS '"+global::cry_manage.Properties.Resources.v_dt_discount.Replace("'","''");
            pSql +="' "+pamOut;
            pSql += " from (select DATE(order_end_time)as dd,SUM(actual_amount)as R0,";
            pSql += " SUM(service_amount)AS R1,SUM(discount_amount)AS R2,R3";
            pSql += " from history_order_head ";
            // tmpT sums customer_num per day over one row per order, so an order with several head
            // rows counts once. It is joined to tt by date.
            pSql += " left join(select DATE(order_end_time)as ddTmp,SUM(customer_num) as R3";
            pSql += " from (select distinct order_head_id,order_end_time,customer_num from history_order_head";
            pSql += " where DATE(order_end_time) >= DATE('" + date_from + "') and DATE(order_end_time) <=DATE('" + date_to + "')";
            pSql += " GROUP BY order_head_id)tmp1  GROUP BY ddTmp)tmpT on DATE(order_end_time) = tmpT.ddTmp";
            pSql += " where DATE(order_end_time) >= DATE('" + date_from + "') and DATE(order_end_time) <=DATE('" + date_to + "')";
            pSql += " GROUP BY DATE(order_end_time))tt";

            // Each group joins a per-day sum of detail lines in that group, leaving out returns
            // and item ids of 0 or below, matched on tt.dd. Days with no sales in the group show
            // NULL.
            for (int i = 0; i < ff.Rows.Count; i++)
            {
                pSql += " left join (SELECT DATE(order_end_time)as d" + i;
                pSql += " ,SUM(actual_price)as g" + i;
                pSql += " from( SELECT (history_order_detail.actual_price),order_head_id,check_id FROM history_order_detail";
                pSql += " LEFT JOIN menu_item ON history_order_detail.menu_item_id=menu_item.item_id";
                pSql+=" where";
                pSql+=" menu_item.major_group = "+ff.Rows[i][0].ToString();
                pSql+=" and menu_item.item_id = history_order_detail.menu_item_id";
                pSql+=" AND history_order_detail.menu_item_id > 0 and is_return_item = 0 ";
                pSql+=" and history_order_detail.order_head_id in(select order_head_id from history_order_head where";
                pSql+=" DATE(order_end_time) >= DATE('" + date_from + "') and DATE(order_end_time) <=DATE('" +  date_to + "')))ttt1";
                pSql += " LEFT JOIN history_order_head ON ttt1.order_head_id = history_order_head.order_head_id";
                pSql += " AND ttt1.check_id = history_order_head.check_id";
                pSql += " GROUP BY DATE(order_end_time))t" + i + " on t" + i + ".d" + i + "=tt.dd";
            }

            DataTable dt = pri_db.nullTableFromSql(pSql);
            gDgv.DataSource = dt.Copy();
            gDtSource = dt.Copy();
        }

        // 营业月收入汇总
        public void yyyxshz()
        {
            // Monthly form of yyrsshz: days are grouped by DATE_FORMAT '%Y-%m', so the first
            // column is a year-month string. The range still filters whole days, so a range that
            // starts mid-month counts only the days picked. displayGview limits it to 366 days.
            string date_from = dateTimePicker_from.Value.Date.ToString("yyyy-MM-dd");
            string date_to = dateTimePicker_to.Value.Date.ToString("yyyy-MM-dd");

            DataTable ff = pri_db.nullTableFromSql("select major_group_id,major_group_name from major_group order by major_group_id");
            string pamOut = "";

            for (int i = 0; i < ff.Rows.Count; ++i)
            {
                pamOut += ",round(g" + i + ",2) as '" + ff.Rows[i][1].ToString().Replace("'", "''") + "' ";
            }

            string pSql = "SELECT dd as '" + global::cry_manage.Properties.Resources.v_dt_date.Replace("'", "''");
            pSql += "',R3 AS '" + global::cry_manage.Properties.Resources.v_dt_cusnum.Replace("'", "''");
            pSql += "',ROUND(R0,2) AS '" + global::cry_manage.Properties.Resources.v_dt_amount.Replace("'", "''");
            pSql += "',ROUND(R1,2) AS '" + global::cry_manage.Properties.Resources.v_dt_service.Replace("'", "''");

            pSql += "', ROUND(R2,2) AS '" + global::cry_manage.Properties.Resources.v_dt_discount.Replace("'", "''");
            pSql += "' " + pamOut;
            pSql += " from (select DATE_FORMAT(order_end_time,'%Y-%m')as dd,SUM(actual_amount)as R0,";
            pSql += " SUM(service_amount)AS R1,SUM(discount_amount)AS R2,R3";
            pSql += " from history_order_head ";
            pSql += " left join(select DATE_FORMAT(order_end_time,'%Y-%m')as ddTmp,SUM(customer_num) as R3";
            pSql += " from (select distinct order_head_id,order_end_time,customer_num from history_order_head";
            pSql += " where DATE(order_end_time) >= DATE('" + date_from + "') and DATE(order_end_time) <=DATE('" + date_to + "')";
            pSql += " GROUP BY order_head_id)tmp1  GROUP BY ddTmp)tmpT on DATE_FORMAT(order_end_time,'%Y-%m') = tmpT.ddTmp";
            pSql += " where DATE(order_end_time) >= DATE('" + date_from + "') and DATE(order_end_time) <=DATE('" + date_to + "')";
            pSql += " GROUP BY dd)tt";

            for (int i = 0; i < ff.Rows.Count; i++)
            {
                pSql += " left join (SELECT DATE_FORMAT(order_end_time,'%Y-%m')as d" + i;
                pSql += " ,SUM(actual_price)as g" + i;
                pSql += " from( SELECT (history_order_detail.actual_price),order_head_id,check_id FROM history_order_detail";
                pSql += " LEFT JOIN menu_item ON history_order_detail.menu_item_id=menu_item.item_id";
                pSql += " where";
                pSql += " menu_item.major_group = " + ff.Rows[i][0].ToString();
                pSql += " and menu_item.item_id = history_order_detail.menu_item_id";
                pSql += " AND history_order_detail.menu_item_id > 0 and is_return_item = 0 ";
                pSql += " and history_order_detail.order_head_id in(select order_head_id from history_order_head where";
                pSql += " DATE(order_end_time) >= DATE('" + date_from + "') and DATE(order_end_time) <=DATE('" + date_to + "')))ttt1";
                pSql += " LEFT JOIN history_order_head ON ttt1.order_head_id = history_order_head.order_head_id";
                pSql += " AND ttt1.check_id = history_order_head.check_id";
                pSql += " GROUP BY DATE_FORMAT(order_end_time,'%Y-%m'))t" + i + " on t" + i + ".d" + i + "=tt.dd";
            }

            DataTable dt = pri_db.nullTableFromSql(pSql);
            gDgv.DataSource = dt.Copy();
            gDtSource = dt.Copy();
        }

        // 营业日收入
        public void yyrsk()
        {
            // Builds per-day payment totals: one row per day that has any payment, then a total
            // column, then one column per tender media.
            string date_from = dateTimePicker_from.Value.Date.ToString("yyyy-MM-dd");
            string date_to = dateTimePicker_to.Value.Date.ToString("yyyy-MM-dd");
            //tender
            string sql = "select tender_media_id,tender_media_name from tender_media";
            DataTable ff = pri_db.nullTableFromSql(sql);
            string pamOut = "";
            string pamOut_do = "round((";
            int did;
            // Builds two lists in one pass. With two tenders, pamOut_do becomes
            // round((ifnull(total0,0)+ifnull(total1,0)),2) under the total heading, and pamOut
            // adds round(total0,2) and round(total1,2) under the tender names.
            for (did = 0; did < ff.Rows.Count; ++did)
            {
                pamOut +=",round(total"+did+",2) as '" + ff.Rows[did][1].ToString().Replace("'", "''") + "' ";
                pamOut_do += "ifnull(total" + did + ",0)";
                if (did != (ff.Rows.Count - 1))
                {
                    pamOut_do += "+";
                }
            }
            pamOut_do += "),2)as '" + global::cry_manage.Properties.Resources.v_dt_total.Replace("'","''")+"' ";

            // ta lists the distinct payment dates in the range, so days with no payments have no
            // row.
            string pSql_old = "SELECT ta.ptt as '" +global::cry_manage.Properties.Resources.v_dt_date.Replace("'","''")+
                "',"+pamOut_do+pamOut +
                        " from (select DISTINCT DATE(payment_time)ptt from payment"
                        + " where DATE(payment_time) >= DATE('" + date_from + "') and DATE(payment_time) <=DATE('" + date_to + "'))ta";
            sql = pSql_old;
            // Each tender joins its per-day sum as total<i> on ta.ptt. A day without that tender
            // gives NULL, which the total column counts as 0.
            for (int i = 0; i < ff.Rows.Count; i++)
            {
                sql +=" left join (select DATE(payment_time)pt,sum(total)total"+i+ " from payment where tender_media_id=";
                sql += ff.Rows[i][0].ToString() 
                    + " and DATE(payment_time)>= DATE('" + date_from + "') and DATE(payment_time) <=DATE('" + date_to + "')"
                    + " group by DATE(payment_time))t"+i+" on t" + i + ".pt=ta.ptt";
            }
            

            DataTable dt = pri_db.nullTableFromSql(sql);
            gDgv.DataSource = dt.Copy();
            // displayYyrsk charts this result: column 0 is the date, cast to DateTime, and column
            // 1 is the total.
            gDtSource = dt.Copy();
        }

        void 回调函数(IAsyncResult result)
        {
            AddHandler caller = (AddHandler)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate;
        }

        /// <summary>
        /// Runs the chart method for types 1 to 6, as webBrowser1_DocumentCompleted does, then runs
        /// pTmp in the page through NavigateUrl and returns it. pTmp never changes, so both get the
        /// empty string.
        /// </summary>
        public string Add(reportInfo ri)
        {
            string pTmp="";
            switch (ri.type)
            {
                case 1:
                    string pData = "[";
                    for (int i = 0; i < gDtSource.Rows.Count;++i)
                    {
                        pData += "['" + gDtSource.Rows[i][0].ToString() + "'," + gDtSource.Rows[i][1].ToString() + "]";
                        if (i != (gDtSource.Rows.Count - 1))
                        {
                            pData += ",";
                        }
                    }
                    pData += "]";
                    displayYyrsk(global::cry_manage.Properties.Resources.v_pic_7, global::cry_manage.Properties.Resources.v_pic_8);
                    break;
                case 2:
                    displayTables();
                    break;
                case 3:
                    displayDaySum(3);
                    break;
                case 4:
                    displayDaySum(4);
                    break;
                case 5:
                    displayPie();
                    break;
                case 6:
                    displayPie();
                    break;
                default:
                    break;
            }
            NavigateUrl(pTmp);
            return pTmp;
        }

        /// <summary>
        /// Runs its argument as JavaScript in the loaded page. When called from another thread it
        /// re-enters itself through Invoke, because the browser must be used on the thread that
        /// owns it.
        /// </summary>
        public void NavigateUrl(string url)
        {
            if (webBrowser1.InvokeRequired)
            {
                DelUserHandler dl = new DelUserHandler(NavigateUrl);
                this.Invoke(dl, new object[] { url });
                return;
            }
            IHTMLWindow2 window = (IHTMLWindow2)webBrowser1.Document.Window.DomWindow;
            window.execScript(url, "Javascript");
            
        }

        /// <summary>
        /// Sets chartLoading and shows it, placed a quarter of the browser's size in from pSceLoc.
        /// </summary>
        void showLoading()
        {
            chartLoading = new loading();
            chartLoading.StartPosition = FormStartPosition.Manual;
            chartLoading.SetDesktopBounds(pSceLoc.X+webBrowser1.Width/4, pSceLoc.Y+webBrowser1.Height/4, chartLoading.Width, chartLoading.Height);
            chartLoading.Show();
        }

        /// <summary>
        /// Draws the chart only after charts\12.html has loaded, because the injected script calls
        /// the page's jQuery and jqPlot. Meanwhile the form is disabled and a loading dialog shows.
        /// Types 8 and 9 both use displayDaySum(4) over the day or month rows; type 10 and
        /// unknown types draw nothing.
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            //页面打开完成后，把那些datatable读完
            TreeNode treeNode = treeView1.SelectedNode;
            if(treeNode==null)
                return;
            reportInfo ri;
            if (treeNode.Level == 0)
            {
                return;
            }

            ri = (reportInfo)treeNode.Tag;
            // Crystal reports have no chart, so only the query button is turned back on.
            if (ri.type == 0)
            {
                button_query.Enabled = true;
                return;
            }

            try
            {
                // The form is disabled while the script runs and enabled again after the dialog
                // closes.
                this.Enabled = false;
                pSceLoc = webBrowser1.PointToScreen(webBrowser1.Location);
                // pSceLoc is set first because showLoading positions its dialog from it. The dialog
                // is shown from this thread, as in button_query_Click, so it exists when it is closed.
                showLoading();


                switch (ri.type)
                {
                    case 1:
                        displayYyrsk(global::cry_manage.Properties.Resources.v_pic_7, global::cry_manage.Properties.Resources.v_pic_8);
                        break;
                    case 2:
                        displayTables();
                        break;
                    case 3:
                        displayDaySum(3);
                        break;
                    case 4:
                        displayDaySum(4);
                        break;
                    case 5:
                        displayPie();
                        break;
                    case 6:
                        displayPie();
                        break;
                    case 8:
                        displayDaySum(4);
                        break;
                    case 9:
                        displayDaySum(4);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Script errors are shown in full, and the cleanup below still runs.
                ex.GetBaseException();
                MessageBox.Show(ex.ToString());
            }
            this.Activate();
            // The thread sleeps for half a second, so the loading dialog stays up at least that
            // long even when the chart draws quickly.
            System.Threading.Thread.Sleep(500);
            chartLoading.Close();
            chartLoading.Dispose();
            button_query.Enabled = true;
            this.Enabled = true;
            // Activate, Show and BringToFront return focus to this form after the dialog closes.
            this.Activate();
            this.Show();
            this.BringToFront();
        }

        private void viewReport_Load(object sender, EventArgs e)
        {
            // These are the final splitter positions, set on Load. The fixed flags stop the user
            // from moving the top-right and left splitters.
            splitContainer1.SplitterDistance = 252;
            splitContainer2.SplitterDistance = 132;
            splitContainer3.SplitterDistance = 132;
            splitContainer3.IsSplitterFixed = true;
            splitContainer2.IsSplitterFixed = true;
        }

        /// <summary>
        /// Hovering swaps each image button's background to its _in picture, and MouseLeave puts
        /// the normal picture back.
        /// </summary>
        private void button_query_MouseEnter(object sender, EventArgs e)
        {
            button_query.BackgroundImage = global::cry_manage.Properties.Resources.query_btn_in;
        }

        private void button_query_MouseLeave(object sender, EventArgs e)
        {
            button_query.BackgroundImage = global::cry_manage.Properties.Resources.query_btn;
        }

        private void button_set_MouseEnter(object sender, EventArgs e)
        {
            button_set.BackgroundImage = global::cry_manage.Properties.Resources.rset_in_;
        }

        private void button_set_MouseLeave(object sender, EventArgs e)
        {
            button_set.BackgroundImage = global::cry_manage.Properties.Resources.rset;
        }

        //图表在标签切换开始装载真正插入的页
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex==0)
            {
                return;
            }
            // Every visit to the chart tab reloads the page, and its DocumentCompleted redraws
            // from the current gDtSource.
            string path = Application.StartupPath + "\\charts\\12.html";
            try
            {
                // Navigating to the local file loads the chart page, and DocumentCompleted fires
                // once the page is ready.
                this.webBrowser1.Navigate(path);
            }
            catch (Exception ex)
            {
                // A failed navigation turns the query button back on and stops any half-started
                // load before the warning is shown.
                button_query.Enabled = true;
                this.webBrowser1.Stop();
                ex.GetBaseException();
                MessageBox.Show(ex.ToString(),global::cry_manage.Properties.Resources.login_note,MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
        }

        private void button_set_Click(object sender, EventArgs e)
        {
            // Only users with is_report_edit open report_set. button_set starts hidden in the
            // designer, so Ctrl+D from viewReport_KeyDown also reaches this.
            if (pri_login.is_report_edit)
            {
                report_set rs = new report_set();
                // ShowDialog does not dispose the form, so it is disposed here once the dialog
                // closes.
                rs.ShowDialog();
                rs.Dispose();
                treeView1.Focus();
            }
            else
            {
                MessageBox.Show(global::cry_manage.Properties.Resources.str_note_noaccess, global::cry_manage.Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Sets the pickers to the current business day, using the same rule as initShow, and runs
        /// the selected report.
        /// </summary>
        private void button_today_Click(object sender, EventArgs e)
        {
            if (gIsSaleTime)
            {
                DataTable dt4 = pri_db.nullTableFromSql("select start_time from restaurant");
                string sDBStartTime = "2012-1-1 " + dt4.Rows[0][0].ToString();
                DateTime dtDBStart = Convert.ToDateTime(sDBStartTime);
                DateTime dtNow = System.DateTime.Now;
                if (dtNow.Hour < dtDBStart.Hour)
                {
                    dateTimePicker_from.Value = System.DateTime.Now.AddDays(-1);
                    dateTimePicker_to.Value = System.DateTime.Now;
                }
                else
                {
                    dateTimePicker_from.Value = System.DateTime.Now;
                    dateTimePicker_to.Value = System.DateTime.Now.AddDays(1);
                }
            }
            else
            {
                dateTimePicker_from.Value = System.DateTime.Now;
                dateTimePicker_to.Value = System.DateTime.Now;
            }
            button_query_Click(null, null);
        }

        /// <summary>
        /// Picks the business day before the one button_today would pick. With start_time 06:00:00,
        /// at 03:00 from is two days back and to is yesterday; at 10:00 from is yesterday and to is
        /// today. Without sale-time both pickers show yesterday, and the reports extend the end to
        /// 23:59:59.
        /// </summary>
        private void button_yesterday_Click(object sender, EventArgs e)
        {
            if (gIsSaleTime)
            {
                DataTable dt4 = pri_db.nullTableFromSql("select start_time from restaurant");
                string sDBStartTime = "2012-1-1 " + dt4.Rows[0][0].ToString();
                DateTime dtDBStart = Convert.ToDateTime(sDBStartTime);
                DateTime dtNow = System.DateTime.Now;
                if (dtNow.Hour < dtDBStart.Hour)
                {
                    dateTimePicker_from.Value = System.DateTime.Now.AddDays(-2);
                    dateTimePicker_to.Value = System.DateTime.Now.AddDays(-1);
                }
                else
                {
                    dateTimePicker_from.Value = System.DateTime.Now.AddDays(-1);
                    dateTimePicker_to.Value = System.DateTime.Now;
                }
            }
            else
            {
                dateTimePicker_from.Value = System.DateTime.Now.AddDays(-1);
                dateTimePicker_to.Value = System.DateTime.Now.AddDays(-1);
            }
            button_query_Click(null, null);
        }

        private void button_curmonth_Click(object sender, EventArgs e)
        {
            // Subtracting Day-1 days lands on the 1st; on the 15th that is Now minus 14 days. In
            // sale-time mode the end is the 1st of next month, where the window ends at its
            // start_time; otherwise it is the last day of this month. The month is added after
            // going back to the 1st, so a 31st does not land in the wrong month.
            dateTimePicker_from.Value = System.DateTime.Now.AddDays(-1 * (System.DateTime.Now.Day - 1));

            if (gIsSaleTime)
            {
                dateTimePicker_to.Value = System.DateTime.Now.AddDays(-1 * (System.DateTime.Now.Day - 1)).AddMonths(1);
            }
            else
            {
                dateTimePicker_to.Value = System.DateTime.Now.AddDays(-1 * (System.DateTime.Now.Day - 1)).AddMonths(1).AddDays(-1);
            }
            button_query_Click(null, null);
        }

        private void button_lastmonth_Click(object sender, EventArgs e)
        {
            // From is the 1st of last month (on the 15th: 14 days back, then one month back). The
            // end is the 1st of this month in sale-time mode, or the last day of last month (Now
            // minus Day days) otherwise.
            dateTimePicker_from.Value = System.DateTime.Now.AddDays(-1 * (System.DateTime.Now.Day - 1)).AddMonths(-1);
            if (gIsSaleTime)
            {
                dateTimePicker_to.Value = System.DateTime.Now.AddDays(-1 * (System.DateTime.Now.Day - 1));
            }
            else
            {
                dateTimePicker_to.Value = System.DateTime.Now.AddDays(-1 * System.DateTime.Now.Day);
            }
            button_query_Click(null, null);
        }

        private void button_check_Click(object sender, EventArgs e)
        {
            // A login.report_view value below 1 denies access. Otherwise report_query opens as a
            // modal dialog and is disposed after it closes.
            if (login.report_view < 1)
            {
                MessageBox.Show(global::cry_manage.Properties.Resources.str_note_noaccess, global::cry_manage.Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            report_query rq = new report_query();
            rq.ShowDialog();
            rq.Dispose();
        }

        private void viewReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing this form also closes the hidden login form, so no invisible form is left
            // open.
            pri_login.Close();
        }

        private void button_check_MouseEnter(object sender, EventArgs e)
        {
            button_check.BackgroundImage = global::cry_manage.Properties.Resources.checks_in;
        }

        private void button_check_MouseLeave(object sender, EventArgs e)
        {
            button_check.BackgroundImage = global::cry_manage.Properties.Resources.checks;
        }

        /// <summary>
        /// The four date buttons share this handler, so it changes whichever button raised the
        /// event.
        /// </summary>
        private void button_btn_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).BackgroundImage = global::cry_manage.Properties.Resources.btn_in;
        }

        private void button_btn_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).BackgroundImage = global::cry_manage.Properties.Resources.btn;
        }

        /// <summary>
        /// Exports the grid, named with the picked node's text, through common.DataGridViewToExcel.
        /// The button shows only for grid reports, and any error is shown in full.
        /// </summary>
        private void button_excel_Click(object sender, EventArgs e)
        {
            try
            {
                common.DataGridViewToExcel(gDgv, treeView1.SelectedNode.Text);
            }
            catch (Exception ex)
            {
                ex.GetBaseException();
                MessageBox.Show(ex.ToString(), global::cry_manage.Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void button_excel_MouseEnter(object sender, EventArgs e)
        {
            button_excel.BackgroundImage = global::cry_manage.Properties.Resources.export_excel_in;
        }

        private void button_excel_MouseLeave(object sender, EventArgs e)
        {
            button_excel.BackgroundImage = global::cry_manage.Properties.Resources.export_excel;
        }

        private void viewReport_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so Ctrl+D reaches the form even when a child
            // control has focus.
            if (e.Control && e.KeyCode == Keys.D)
            {
                button_set_Click(null, null);
            }
        }

        //每日营业额
        private void mryyhz()
        {
            // Builds the daily takings grid by hand from the day-end history. It has seven fixed
            // columns, then one per major_group, one per tender_media, and finally a total row.
            // gDtSource becomes the raw seven-column day rows, which the chart reads.
            DateTime date_from = new DateTime();
            // The window is computed with times, but only its dates are used below, to compare
            // against the `day` column.
            DateTime date_to = new DateTime();
            if (gIsSaleTime)
            {
                DataTable dt = pri_db.nullTableFromSql("select start_time from restaurant");
                string sDBStartTime = "2012-1-1 " + dt.Rows[0][0].ToString();
                DateTime dtDBStart = Convert.ToDateTime(sDBStartTime);
                date_from = Convert.ToDateTime(dateTimePicker_from.Value.Date.ToString("yyyy-MM-dd"));
                date_to = Convert.ToDateTime(dateTimePicker_to.Value.Date.ToString("yyyy-MM-dd"));
                date_from = date_from.AddHours(dtDBStart.Hour);
                date_from = date_from.AddMinutes(dtDBStart.Minute);
                date_from = date_from.AddSeconds(dtDBStart.Second);
                date_to = date_to.AddHours(dtDBStart.Hour);
                date_to = date_to.AddMinutes(dtDBStart.Minute);
                date_to = date_to.AddSeconds(dtDBStart.Second);
            }
            else
            {
                DateTime dtend = Convert.ToDateTime(dateTimePicker_to.Value.Date.ToString("yyyy-MM-dd"));
                dtend = dtend.AddHours(23);
                dtend = dtend.AddMinutes(59);
                dtend = dtend.AddSeconds(59);
                date_from = dateTimePicker_from.Value.Date;
                date_to = dtend;
            }

            string tem_from = date_from.ToString("yyyy-MM-dd");
            string tem_to = date_to.ToString("yyyy-MM-dd");

            string strDateCondition = "";
            // In sale-time mode the end date is excluded. The today button in that mode picks D
            // and D+1, so only `day` D is kept. In calendar mode both ends are included, and D to
            // D keeps D.
            if (gIsSaleTime)
            {
                strDateCondition = " and `day`>='" + tem_from + "' and `day`<'" + tem_to + "' ";
            }
            else
            {
                strDateCondition = " and `day`>='" + tem_from + "' and `day`<='" + tem_to + "' ";
            }

            //添加静态列
            gDgv.Columns.Add("day", global::cry_manage.Properties.Resources.vr_rhz_date);
            gDgv.Columns.Add("actual_amount", global::cry_manage.Properties.Resources.vr_rhz_dayamount);
            gDgv.Columns.Add("customer_num", global::cry_manage.Properties.Resources.vr_rhz_daycusnum);
            gDgv.Columns.Add("table_num", global::cry_manage.Properties.Resources.vr_rhz_daytablenum);
            gDgv.Columns.Add("discount", global::cry_manage.Properties.Resources.vr_rhz_discount);
            gDgv.Columns.Add("service", global::cry_manage.Properties.Resources.vr_rhz_service);
            gDgv.Columns.Add("tax", global::cry_manage.Properties.Resources.vr_rhz_tax);

            //添加大类列
            DataTable dtCol = pri_db.nullTableFromSql("select major_group_id,major_group_name from major_group");
            for (int i = 0; i < dtCol.Rows.Count; i++)
            {
                gDgv.Columns.Add("major"+i, dtCol.Rows[i][1].ToString());
            }

            //添加支付列
            DataTable dtPay = pri_db.nullTableFromSql("select tender_media_id,tender_media_name from tender_media");
            for (int i = 0; i < dtPay.Rows.Count; i++)
            {
                gDgv.Columns.Add("tender_media"+i, dtPay.Rows[i][1].ToString());
            }


            // One row per `day`, formatted as text so it can be placed back into the per-cell
            // queries.
            string pSql = "select DATE_FORMAT(`day`,'%Y-%m-%d')";
            pSql += ",SUM(actual_amount)";
            pSql += ",SUM(customer_num)";
            pSql += ",SUM(table_num)";
            pSql += ",SUM(discount_amount)";
            pSql += ",SUM(service_amount)";
            pSql += ",SUM(tax_amount)";
            pSql += " FROM `history_day_end` where 1=1 ";  
            pSql += strDateCondition;
            pSql += " GROUP BY `day`";

            DataTable dtPrimary = pri_db.nullTableFromSql(pSql);

            for (int j = 0; j < dtPrimary.Rows.Count; j++)
            {
                int g_num = 0;
                DataGridViewRow dgvr=new DataGridViewRow();
                dgvr.CreateCells(gDgv);
                dgvr.Cells[g_num].Value = dtPrimary.Rows[j][0].ToString();
                g_num++;
                // decimal.Parse throws on an empty string, which is what a NULL sum turns into.
                // Only the tax cell goes through ToDecimal, which gives 0 instead.
                dgvr.Cells[g_num].Value = decimal.Parse(dtPrimary.Rows[j][1].ToString());
                g_num++;
                dgvr.Cells[g_num].Value = decimal.Parse(dtPrimary.Rows[j][2].ToString());
                g_num++;
                dgvr.Cells[g_num].Value = decimal.Parse(dtPrimary.Rows[j][3].ToString());
                g_num++;
                dgvr.Cells[g_num].Value =decimal.Parse(dtPrimary.Rows[j][4].ToString());
                g_num++;
                dgvr.Cells[g_num].Value =decimal.Parse(dtPrimary.Rows[j][5].ToString());
                g_num++;
                dgvr.Cells[g_num].Value = ToDecimal(dtPrimary.Rows[j][6].ToString());
                g_num++;

                //大类网格
                for (int k = 0; k < dtCol.Rows.Count; k++)
                {
                    string pSql_mau = "select IFNULL(SUM(amount),0)";
                    pSql_mau += " FROM `history_major_group`";
                    pSql_mau += " where `day`='" + dtPrimary.Rows[j][0].ToString() + "' and major_group_id=" + dtCol.Rows[k][0].ToString()+ strDateCondition;
                    pSql_mau += " GROUP BY `day`";
                    DataTable dtMau = pri_db.nullTableFromSql(pSql_mau);
                    if (dtMau.Rows.Count > 0)
                    {
                        dgvr.Cells[g_num].Value = decimal.Parse(dtMau.Rows[0][0].ToString());
                        g_num++;
                    }
                    else
                    {
                        dgvr.Cells[g_num].Value = decimal.Parse("0");
                        g_num++;
                    }
                }

                //财务网格
                for (int k = 0; k < dtPay.Rows.Count; k++)
                {
                    string pSql_hpa = "select IFNULL(SUM(amount),0)";
                    pSql_hpa += " FROM `history_payment`";
                    pSql_hpa += " where `day`='" + dtPrimary.Rows[j][0].ToString() + "' and payment_id=" + dtPay.Rows[k][0].ToString()+ strDateCondition;
                    pSql_hpa += " GROUP BY `day`";
                    DataTable dt_hpa = pri_db.nullTableFromSql(pSql_hpa);
                    if (dt_hpa.Rows.Count > 0)
                    {
                        dgvr.Cells[g_num].Value = decimal.Parse(dt_hpa.Rows[0][0].ToString());
                        g_num++;
                    }
                    else
                    {
                        dgvr.Cells[g_num].Value = decimal.Parse("0");
                        g_num++;
                    }
                }

                gDgv.Rows.Add(dgvr);
            }

            // Totals row: every column from 1 onward is summed over the rows already in the grid.
            // The sum runs before this row is added, so the row does not count itself. For
            // example, two days with 100.5 and 200 give 300.5.
            DataGridViewRow dgvrt = new DataGridViewRow();
            dgvrt.CreateCells(gDgv);
            dgvrt.Cells[0].Value = global::cry_manage.Properties.Resources.v_rhz_total;

            for (int i = 1; i < gDgv.Columns.Count; i++)
            {
                decimal total = 0;
                for (int j = 0; j < gDgv.Rows.Count; j++)
                {
                    total += ToDecimal(gDgv.Rows[j].Cells[i].Value.ToString());
                }
                dgvrt.Cells[i].Value = total;
            }

            gDgv.Rows.Add(dgvrt);

            // The chart reads the seven raw columns in dtPrimary, not the grid, so the group and
            // tender columns and the totals row are not charted.
            gDtSource = dtPrimary.Copy();


            return;
        }

        /// <summary>
        /// Parses with decimal.Parse and returns 0 for anything it cannot parse. For example, 12.5
        /// gives 12.5, while abc or the empty text of a DBNull cell gives 0.
        /// </summary>
        private decimal ToDecimal(string restr)
        {
            decimal re=new decimal(0);
            try
            {
                re = decimal.Parse(restr);
            }
            catch (Exception ex)
            {
                ex.GetBaseException();
            }
            return re;
        }


        //每月营业额
        private void myyyhz()
        {
            // Works like mryyhz, with the same window, columns and totals row, but the rows are
            // grouped by year-month strings from DATE_FORMAT(`day`,'%Y-%m').
            DateTime date_from = new DateTime();
            DateTime date_to = new DateTime();
            if (gIsSaleTime)
            {
                DataTable dt = pri_db.nullTableFromSql("select start_time from restaurant");
                string sDBStartTime = "2012-1-1 " + dt.Rows[0][0].ToString();
                DateTime dtDBStart = Convert.ToDateTime(sDBStartTime);
                date_from = Convert.ToDateTime(dateTimePicker_from.Value.Date.ToString("yyyy-MM-dd"));
                date_to = Convert.ToDateTime(dateTimePicker_to.Value.Date.ToString("yyyy-MM-dd"));
                date_from = date_from.AddHours(dtDBStart.Hour);
                date_from = date_from.AddMinutes(dtDBStart.Minute);
                date_from = date_from.AddSeconds(dtDBStart.Second);
                date_to = date_to.AddHours(dtDBStart.Hour);
                date_to = date_to.AddMinutes(dtDBStart.Minute);
                date_to = date_to.AddSeconds(dtDBStart.Second);
            }
            else
            {
                DateTime dtend = Convert.ToDateTime(dateTimePicker_to.Value.Date.ToString("yyyy-MM-dd"));
                dtend = dtend.AddHours(23);
                dtend = dtend.AddMinutes(59);
                dtend = dtend.AddSeconds(59);
                date_from = dateTimePicker_from.Value.Date;
                date_to = dtend;
            }

            string tem_from = date_from.ToString("yyyy-MM-dd");
            string tem_to = date_to.ToString("yyyy-MM-dd");

            string strDateCondition = "";
            if (gIsSaleTime)
            {
                strDateCondition = " and `day`>='" +tem_from+ "' and `day`<'" +tem_to+ "' ";
            }
            else
            {
                strDateCondition = " and `day`>='" + tem_from + "' and `day`<='" + tem_to + "' ";
            }

            //添加静态列
            gDgv.Columns.Add("day", global::cry_manage.Properties.Resources.vr_rhz_date);
            gDgv.Columns.Add("actual_amount", global::cry_manage.Properties.Resources.vr_rhz_dayamount);
            gDgv.Columns.Add("customer_num", global::cry_manage.Properties.Resources.vr_rhz_daycusnum);
            gDgv.Columns.Add("table_num", global::cry_manage.Properties.Resources.vr_rhz_daytablenum);
            gDgv.Columns.Add("discount", global::cry_manage.Properties.Resources.vr_rhz_discount);
            gDgv.Columns.Add("service", global::cry_manage.Properties.Resources.vr_rhz_service);
            gDgv.Columns.Add("tax", global::cry_manage.Properties.Resources.vr_rhz_tax);

            //添加大类列
            DataTable dtCol = pri_db.nullTableFromSql("select major_group_id,major_group_name from major_group");
            for (int i = 0; i < dtCol.Rows.Count; i++)
            {
                gDgv.Columns.Add("major" + i, dtCol.Rows[i][1].ToString());
            }

            //添加支付列
            DataTable dtPay = pri_db.nullTableFromSql("select tender_media_id,tender_media_name from tender_media");
            for (int i = 0; i < dtPay.Rows.Count; i++)
            {
                gDgv.Columns.Add("tender_media" + i, dtPay.Rows[i][1].ToString());
            }


            string pSql = "select DATE_FORMAT(`day`,'%Y-%m')dm";
            pSql += ",SUM(actual_amount)";
            pSql += ",SUM(customer_num)";
            pSql += ",SUM(table_num)";
            pSql += ",SUM(discount_amount)";
            pSql += ",SUM(service_amount)";
            pSql += ",SUM(tax_amount)";
            pSql += " FROM `history_day_end` where 1=1 ";  
            pSql += strDateCondition;
            pSql += " GROUP BY dm";

            DataTable dtPrimary = pri_db.nullTableFromSql(pSql);

            for (int j = 0; j < dtPrimary.Rows.Count; j++)
            {
                int g_num = 0;
                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr.CreateCells(gDgv);
                dgvr.Cells[g_num].Value = dtPrimary.Rows[j][0].ToString();
                g_num++;
                dgvr.Cells[g_num].Value = decimal.Parse(dtPrimary.Rows[j][1].ToString());
                g_num++;
                dgvr.Cells[g_num].Value = decimal.Parse(dtPrimary.Rows[j][2].ToString());
                g_num++;
                dgvr.Cells[g_num].Value = decimal.Parse(dtPrimary.Rows[j][3].ToString());
                g_num++;
                dgvr.Cells[g_num].Value = decimal.Parse(dtPrimary.Rows[j][4].ToString());
                g_num++;
                dgvr.Cells[g_num].Value = decimal.Parse(dtPrimary.Rows[j][5].ToString());
                g_num++;
                dgvr.Cells[g_num].Value = ToDecimal(dtPrimary.Rows[j][6].ToString());
                g_num++;

                //大类网格
                for (int k = 0; k < dtCol.Rows.Count; k++)
                {
                    string pSql_mau = "select IFNULL(SUM(amount),0)";
                    pSql_mau += " FROM `history_major_group`";
                    // Cells match the month string and also keep strDateCondition, so a range that
                    // starts mid-month sums only the days inside it.
                    pSql_mau += " where DATE_FORMAT(`day`,'%Y-%m')='" + dtPrimary.Rows[j][0].ToString() + "' and major_group_id=" + dtCol.Rows[k][0].ToString() + strDateCondition;
                    pSql_mau += " GROUP BY DATE_FORMAT(`day`,'%Y-%m')";
                    DataTable dtMau = pri_db.nullTableFromSql(pSql_mau);
                    if (dtMau.Rows.Count > 0)
                    {
                        dgvr.Cells[g_num].Value = decimal.Parse(dtMau.Rows[0][0].ToString());
                        g_num++;
                    }
                    else
                    {
                        dgvr.Cells[g_num].Value = decimal.Parse("0");
                        g_num++;
                    }
                }


                //财务网格
                for (int k = 0; k < dtPay.Rows.Count; k++)
                {
                    string pSql_hpa = "select IFNULL(SUM(amount),0)";
                    pSql_hpa += " FROM `history_payment`";
                    pSql_hpa += " where DATE_FORMAT(`day`,'%Y-%m')='" + dtPrimary.Rows[j][0].ToString() + "' and payment_id=" + dtPay.Rows[k][0].ToString() + strDateCondition;
                    pSql_hpa += " GROUP BY DATE_FORMAT(`day`,'%Y-%m')";
                    DataTable dt_hpa = pri_db.nullTableFromSql(pSql_hpa);
                    if (dt_hpa.Rows.Count > 0)
                    {
                        dgvr.Cells[g_num].Value = decimal.Parse(dt_hpa.Rows[0][0].ToString());
                        g_num++;
                    }
                    else
                    {
                        dgvr.Cells[g_num].Value = decimal.Parse("0");
                        g_num++;
                    }
                }
          

                gDgv.Rows.Add(dgvr);
            }

            DataGridViewRow dgvrt = new DataGridViewRow();
            dgvrt.CreateCells(gDgv);
            dgvrt.Cells[0].Value = global::cry_manage.Properties.Resources.v_rhz_total;

            for (int i = 1; i < gDgv.Columns.Count; i++)
            {
                decimal total = 0;
                for (int j = 0; j < gDgv.Rows.Count; j++)
                {
                    total += ToDecimal(gDgv.Rows[j].Cells[i].Value.ToString());
                }
                dgvrt.Cells[i].Value = total;
            }

            gDgv.Rows.Add(dgvrt);


            // As in mryyhz, gDtSource takes the raw per-month rows, and displayDaySum(4) prints
            // their month strings as labels.
            gDtSource = dtPrimary.Copy();

            return;
        }

        //小类分析
        public void familySum()
        {
            // The family_group counterpart of majorSum: one row with a column per family group and
            // a last column for items in no family group, drawn as a pie.
            DateTime date_from = new DateTime();
            DateTime date_to = new DateTime();
            if (gIsSaleTime)
            {
                DataTable dt = pri_db.nullTableFromSql("select start_time from restaurant");
                string sDBStartTime = "2012-1-1 " + dt.Rows[0][0].ToString();
                DateTime dtDBStart = Convert.ToDateTime(sDBStartTime);
                date_from = Convert.ToDateTime(dateTimePicker_from.Value.Date.ToString("yyyy-MM-dd"));
                date_to = Convert.ToDateTime(dateTimePicker_to.Value.Date.ToString("yyyy-MM-dd"));
                date_from = date_from.AddHours(dtDBStart.Hour);
                date_from = date_from.AddMinutes(dtDBStart.Minute);
                date_from = date_from.AddSeconds(dtDBStart.Second);
                date_to = date_to.AddHours(dtDBStart.Hour);
                date_to = date_to.AddMinutes(dtDBStart.Minute);
                date_to = date_to.AddSeconds(dtDBStart.Second);
            }
            else
            {
                DateTime dtend = Convert.ToDateTime(dateTimePicker_to.Value.Date.ToString("yyyy-MM-dd"));
                dtend = dtend.AddHours(23);
                dtend = dtend.AddMinutes(59);
                dtend = dtend.AddSeconds(59);
                date_from = dateTimePicker_from.Value.Date;
                date_to = dtend;
            }
            string tem_from = date_from.ToString("yyyy-MM-dd HH-mm-ss");
            string tem_to = date_to.ToString("yyyy-MM-dd HH-mm-ss");

            //动态列
            DataTable dt1 = pri_db.nullTableFromSql("select family_group_id,family_group_name from family_group");
            string pSql = "";
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                pSql = pSql + "round(g" + i + ",2) as '" + dt1.Rows[i][1].ToString().Replace("'", "''") + "',";
            }

            string sql = "SELECT " + pSql + "app as '" + global::cry_manage.Properties.Resources.v_dt_none.Replace("'","''");
            sql += "' from (SELECT ROUND(SUM(actual_price),2)app FROM history_order_detail";
            sql += " WHERE menu_item_id not IN(SELECT item_id from menu_item where family_group IN (SELECT family_group_id from family_group))";
            sql += " and order_head_id in ( select distinct order_head_id from history_order_head where";
            sql += " (order_end_time)>= ('" + tem_from + "') and (order_end_time) <=('" + tem_to + "'))";
            sql += " and is_return_item=0 and menu_item_id >0)tt";
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                sql += " left join (SELECT SUM(actual_price)g" + i;
                sql += " FROM history_order_detail";
                sql += " WHERE menu_item_id IN(SELECT item_id from menu_item where family_group= " + dt1.Rows[i][0].ToString();
                sql += " and order_head_id in ( select distinct order_head_id from history_order_head where";
                sql += " (order_end_time)>= ('" + tem_from + "') and (order_end_time) <=('" + tem_to + "'))";
                sql += " ) and is_return_item=0";
                // Each family join returns one row, so joining on 1=1 keeps the result to a single
                // row.
                sql += " )t" + i + " on 1=1";
            }

            dt1 = pri_db.nullTableFromSql(sql);
            gDgv.DataSource = dt1.Copy();
            gDtSource = dt1.Copy();
        }
    }
}
