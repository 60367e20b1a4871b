/*
 * Builds a report-parameter dialog from one row of a "report_detail" table: that row's flags
 * decide which date, restaurant-range and number-range controls are shown, and its
 * number_range_type picks the query that fills the number lists. Lists are loaded over ODBC, and
 * each combo item is added in row order so a SelectedIndex can be used as a row index into the
 * matching DataSet table. The preview button validates the choices, writes the ranges into the
 * shared pri_param field, sets isOk to 1 and closes the form. getParam then rebuilds the dates and
 * ranges from the same controls and returns that same pri_param instance.
 */
using System;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data;
using cry_manage.Properties;
using System.Drawing;

namespace cry_manage
{
    public partial class parameter : Form
    {
        /// <summary>
        /// Private copy of the caller's report list; only the "report_detail" table and the row at
        /// se_index are read.
        /// </summary>
        private DataSet ds_report = new DataSet();	//根据索引，返回当前选择行的信息
        private int se_index = 0;
        /// <summary>
        /// Holds number_range_type of the chosen report; -1 until parameter_init parses it. Values
        /// 0 to 5 select a query or group mode and index param_type for the label text.
        /// </summary>
        private int pri_param_type = -1;
        private string[] param_type = new string[] 
        {"员工ID", "时间段ID", "菜品ID", "钱箱(POS)ID", "二级菜单ID", "一级菜单ID"};

        /// <summary>
        /// ds_rvc and ds_param keep the fetched rows after the combos are filled, because the
        /// handlers map SelectedIndex back to these rows to read the ids.
        /// </summary>
        private DataSet ds_rvc = new DataSet();
        private DataSet ds_param = new DataSet();

        /// <summary>
        /// Result object shared by button_ok_Click and getParam; both write into it, and getParam
        /// returns this same instance.
        /// </summary>
        private pri_param pp = new pri_param();

        /// <summary>
        /// ds_report and se_index must be set before parameter_init, which reads them immediately.
        /// </summary>
        public parameter(DataSet ds, int index)
        {
            InitializeComponent();
            // DataSet.Copy copies schema and rows, so later edits to the caller's DataSet do not
            // change what this form reads.
            ds_report = ds.Copy();
            se_index = index;
            parameter_init();
            this.Icon = Resources.title_ico;
            initShow();
        }

        private void initShow()
        {
            this.BackColor = Color.FromArgb(70, 70, 70);

            Color cc = Color.FromArgb(255, 255, 153);

            dateTimePicker_from.BackColor = cc;
            dateTimePicker_to.BackColor = cc;

            comboBox_rvc_from.BackColor = cc;
            comboBox_rvc_to.BackColor = cc;

            comboBox_number_from.BackColor = cc;
            comboBox_number_to.BackColor = cc;

            comboBox_one.BackColor = cc;
            comboBox_two.BackColor = cc;

            // Sizing the button to the background image keeps the image unscaled; viewEnter and
            // viewLeave swap it on hover.
            button_ok.Height = Resources.preview_bkg.Height;
            button_ok.Width = Resources.preview_bkg.Width;

            button_ok.MouseEnter += new EventHandler(viewEnter);
            button_ok.MouseLeave += new EventHandler(viewLeave);

            button_ok.BackgroundImage = Resources.preview_bkg;
            button_ok.FlatStyle = FlatStyle.Popup;
        }

        /// <summary>
        /// Casts sender to Button, so this handler must only be attached to buttons.
        /// </summary>
        private void viewLeave(object sender, EventArgs e)
        {
            Button bb = (Button)sender;
            bb.BackgroundImage = Resources.preview_bkg;
        }

        private void viewEnter(object sender, EventArgs e)
        {
            Button bb = (Button)sender;
            bb.BackgroundImage = Resources.preview_in;
        }

        /// <summary>
        /// Reads the report row, hides the sections whose flags are false and fills the visible
        /// lists; it throws if the row lacks any of the parsed columns or holds values that
        /// int.Parse or bool.Parse reject.
        /// </summary>
        private void parameter_init()
        {
            // The range lists are emptied first so every item index matches the row index in
            // ds_rvc.
            this.comboBox_rvc_from.Items.Clear();
            this.comboBox_rvc_to.Items.Clear();

            label_report_name.Text = ds_report.Tables["report_detail"].Rows[se_index]["report_name"].ToString();
            pri_param_type = int.Parse(ds_report.Tables["report_detail"].Rows[se_index]["number_range_type"].ToString());

            if (!bool.Parse(ds_report.Tables["report_detail"].Rows[se_index]["is_date_range"].ToString()))
            {
                // 不检索日期，则隐藏日期选择框
                label_date_from.Visible = false;
                label_date_to.Visible = false;
                dateTimePicker_from.Visible = false;
                dateTimePicker_to.Visible = false;
                checkBox1.Visible = false;
            }

            if (!bool.Parse(ds_report.Tables["report_detail"].Rows[se_index]["is_rvc_range"].ToString()))
            {
                // 不检索餐厅，则隐藏餐厅选择框
                label_rvc_from.Visible = false;
                label_rvc_to.Visible = false;
                comboBox_rvc_from.Visible = false;
                comboBox_rvc_to.Visible = false;
            }
            else
            {
                // 检索餐厅，则初始化餐厅选择框	
                ds_rvc.Tables.Add("rvc");
                // On a failed query the warning is shown and the empty "rvc" table is kept, so the
                // loop below adds no items.
                try
                {
                    OdbcConnection dbConn = pri_db.getConn();
                    string str = "select * from rvc_center";

                    OdbcDataAdapter dbCmd = new OdbcDataAdapter(str, dbConn);
                    dbCmd.Fill(ds_rvc, "rvc");
                    dbConn.Close();
                }
                catch (Exception err)
                {
                    err.GetBaseException();
                    MessageBox.Show(err.ToString(), "提示 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                int i = ds_rvc.Tables["rvc"].Rows.Count;
                for (int xx = 0; xx < i; xx++)
                {
                    // Item text is "id  name" with two spaces; the id is read back from the
                    // DataSet row, never parsed from this text.
                    comboBox_rvc_from.Items.Add(ds_rvc.Tables["rvc"].Rows[xx]["rvc_center_id"].ToString() + "  " +
                        ds_rvc.Tables["rvc"].Rows[xx]["rvc_center_name"].ToString());

                    comboBox_rvc_to.Items.Add(ds_rvc.Tables["rvc"].Rows[xx]["rvc_center_id"].ToString() + "  " +
                         ds_rvc.Tables["rvc"].Rows[xx]["rvc_center_name"].ToString());
                }

                // Defaults to the widest range: first row in the from-list, last row in the
                // to-list, e.g. 5 rows gives indexes 0 and 4.
                if (i > 0)
                {
                    comboBox_rvc_from.SelectedIndex = 0;
                    comboBox_rvc_to.SelectedIndex = i - 1;
                }
            }


            if (!bool.Parse(ds_report.Tables["report_detail"].Rows[se_index]["is_number_range"].ToString()))
            {
                // 不检索参数，则隐藏参数选择框
                label_number_from.Visible = false;
                label_number_to.Visible = false;
                comboBox_number_from.Visible = false;
                comboBox_number_to.Visible = false;
            }
            else
            {
                // 检索参数，则初始化参数选择框	
                ds_param.Tables.Add("param");
                // Type -1 gets a plain "Number" caption; types 0 to 5 take their caption from
                // param_type.
                if (pri_param_type == -1)
                    label_number_from.Text = "Number";
                else
                    label_number_from.Text = param_type[pri_param_type];

                string str = "";
                if (pri_param_type == 0)	//0代表员工
                {
                    str = "select employee_id,employee_last_name from employee order by employee_id";
                }
                else if (pri_param_type == 1)	//1代表时间段
                {
                    str = "select period_id,period_name from periods order by period_id";
                }
                else if (pri_param_type == 2)	//2代表菜名ID
                {
                    str = "select item_id,item_name1,item_name2 from menu_item order by item_id";
                }
                else if (pri_param_type == 3)	//3代表钱箱
                {
                    str = "select workstations_id,pos_name from user_workstations order by workstations_id";
                }
                else if (pri_param_type == 4)	//4代表二级菜单
                {
                    // Type 4 swaps the number-range combos for the two group combos: comboBox_one
                    // lists main groups and comboBox_two lists the second-level groups of the
                    // chosen main group.
                    comboBox_one.Visible = true;
                    comboBox_two.Visible = true;
                    comboBox_two.Text = "全部";

                    label_item1.Visible = true;
                    label_item2.Visible = true;

                    label_number_from.Visible = false;
                    label_number_to.Visible = false;

                    comboBox_number_from.Visible = false;
                    comboBox_number_to.Visible = false;

                    DataTable table = pri_db.getTableFromSql("SELECT DISTINCT(main_group_id),main_group_name from item_main_group");
                    comboBox_one.DataSource = table;
                    comboBox_one.DisplayMember = "main_group_name";
                    comboBox_one.ValueMember = "main_group_id";
                    if (table != null && table.Rows.Count > 0)
                    {
                        comboBox_one.SelectedIndex = 0;
                        // The explicit call fills comboBox_two for the first main group so a
                        // second group is selected before the user changes anything.
                        comboBox_one_SelectedIndexChanged(null, null);
                    }

                    // Returning here skips the generic ODBC fill below; the number lists stay
                    // empty and button_ok_Click reads the group combos instead.
                    return;
                }
                else if (pri_param_type == 5)	//5代表一级菜单
                {
                    // Type 5 uses only the main-group combo; comboBox_one_SelectedIndexChanged
                    // returns early for this type, so comboBox_two is never filled.
                    comboBox_one.Visible = true;
                    comboBox_two.Text = "全部";

                    label_item1.Visible = true;

                    label_number_from.Visible = false;
                    label_number_to.Visible = false;

                    comboBox_number_from.Visible = false;
                    comboBox_number_to.Visible = false;

                    DataTable table1 = pri_db.getTableFromSql("SELECT DISTINCT(main_group_id),main_group_name from item_main_group");
                    comboBox_one.DataSource = table1;
                    comboBox_one.DisplayMember = "main_group_name";
                    comboBox_one.ValueMember = "main_group_id";
                    if (table1 != null && table1.Rows.Count > 0)
                    {
                        comboBox_one.SelectedIndex = 0;
                    }

                    return;
                }
                else
                {
                    // Any other type gets two fixed rows, ids 1 and 9999999, so the default
                    // selection spans 1 to 9999999.
                    str = "select 1 as id,1 as number union (select 9999999,9999999)";
                }

                try
                {
                    OdbcConnection dbConn = pri_db.getConn();
                    OdbcDataAdapter dbCmd = new OdbcDataAdapter(str, dbConn);
                    dbCmd.Fill(ds_param, "param");
                    dbConn.Close();
                }
                catch (Exception err)
                {
                    err.GetBaseException();
                    MessageBox.Show(err.ToString(), "提示 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                int i = ds_param.Tables["param"].Rows.Count;
                for (int xx = 0; xx < i; xx++)
                {
                    comboBox_number_from.Items.Add(ds_param.Tables["param"].Rows[xx][0].ToString() + "  " +
                        ds_param.Tables["param"].Rows[xx][1].ToString());

                    comboBox_number_to.Items.Add(ds_param.Tables["param"].Rows[xx][0].ToString() + "  " +
                         ds_param.Tables["param"].Rows[xx][1].ToString());
                }

                if (i > 0)
                {
                    comboBox_number_from.SelectedIndex = 0;
                    comboBox_number_to.SelectedIndex = i - 1;
                }
            }
        }

        /// <summary>
        /// Marks the dialog as not confirmed before closing, so isOk stays 0 on this path.
        /// </summary>
        private void button_close_Click(object sender, EventArgs e)
        {
            pp.isOk = 0;
            this.Close();
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // Only the date parts are compared, so times of day never make a same-day range fail;
            // the check runs even when the date controls are hidden.
            if (dateTimePicker_from.Value.Date > dateTimePicker_to.Value.Date)
            {
                MessageBox.Show("起始日期大于结束日期！", "提示 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                if (bool.Parse(ds_report.Tables["report_detail"].Rows[se_index]["is_rvc_range"].ToString()))
                {
                    // SelectedIndex doubles as the row index in ds_rvc; with no selection it is
                    // -1, the row lookup throws and the catch below shows the message.
                    pp.rvc_from = int.Parse(ds_rvc.Tables["rvc"].Rows[comboBox_rvc_from.SelectedIndex]["rvc_center_id"].ToString());
                    pp.rvc_to = int.Parse(ds_rvc.Tables["rvc"].Rows[comboBox_rvc_to.SelectedIndex]["rvc_center_id"].ToString());

                    if (pp.rvc_from > pp.rvc_to)
                    {
                        MessageBox.Show("起始餐厅段大于结束餐厅段！", "提示 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (bool.Parse(ds_report.Tables["report_detail"].Rows[se_index]["is_number_range"].ToString()))
                {
                    if (pri_param_type == 4)
                    {
                        // Group modes pass a single value as both ends, e.g. second group 12 gives
                        // number_from = number_to = 12, so the range check below always passes.
                        pp.number_from = int.Parse(comboBox_two.SelectedValue.ToString());
                        pp.number_to = int.Parse(comboBox_two.SelectedValue.ToString());
                    }
                    else if (pri_param_type == 5)
                    {
                        pp.number_from = int.Parse(comboBox_one.SelectedValue.ToString());
                        pp.number_to = int.Parse(comboBox_one.SelectedValue.ToString());
                    }
                    else
                    {
                        pp.number_from = int.Parse(ds_param.Tables["param"].Rows[comboBox_number_from.SelectedIndex][0].ToString());
                        pp.number_to = int.Parse(ds_param.Tables["param"].Rows[comboBox_number_to.SelectedIndex][0].ToString());
                    }

                    if (pp.number_from > pp.number_to)
                    {
                        MessageBox.Show("起始参数大于结束参数！", "提示 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            catch (Exception err)
            {
                // Any parse or lookup failure leaves isOk unchanged and keeps the dialog open.
                MessageBox.Show(err.Message, "提示 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // isOk is set to 1 only after every enabled check has passed.
            pp.isOk = 1;
            this.Close();
        }

        /// <summary>
        /// Reads the controls again instead of reusing what button_ok_Click stored, so it gives the
        /// user's choices only while the controls still hold them.
        /// </summary>
        public pri_param getParam()
        {
            //设置人可选择的起止时间
            pp.date_from = dateTimePicker_from.Value;
            pp.date_to = dateTimePicker_to.Value;
            // Business-day mode: both ends start at the restaurant's start_time, so a day runs
            // from start time to start time the next day.
            if (checkBox1.Checked) //处理营业时间
            {
                //取得该餐厅设置的营业开始时间
                DataTable table = pri_db.getTableFromSql("select start_time from restaurant");
                // A fixed date prefix lets Convert.ToDateTime parse the stored time of day; only
                // its hour, minute and second are used, and only the first row of the restaurant
                // table is read.
                String strTime = "2012-1-1 " + table.Rows[0][0].ToString();
                DateTime time = Convert.ToDateTime(strTime);
                pp.date_from = Convert.ToDateTime(dateTimePicker_from.Value.Date.ToString("yyyy-MM-dd"));
                pp.date_to = Convert.ToDateTime(dateTimePicker_to.Value.Date.ToString("yyyy-MM-dd"));
                //根据得到的开始时间计算获得实际查询开始时间和结束时间
                pp.date_from = pp.date_from.AddHours(time.Hour);
                pp.date_from = pp.date_from.AddMinutes(time.Minute);
                pp.date_from = pp.date_from.AddSeconds(time.Second);
                pp.date_to = pp.date_to.AddHours(time.Hour);
                pp.date_to = pp.date_to.AddMinutes(time.Minute);
                pp.date_to = pp.date_to.AddSeconds(time.Second);
            }
            else //处理日期
            {
                // Calendar mode: from-date at 00:00:00 to to-date at 23:59:59, so both chosen days
                // are included whole.
                DateTime timeToReal = dateTimePicker_to.Value;
                DateTime timeTo = Convert.ToDateTime(timeToReal.Date.ToString("yyyy-MM-dd"));
                timeTo = timeTo.AddHours(23);
                timeTo = timeTo.AddMinutes(59);
                timeTo = timeTo.AddSeconds(59);

                pp.date_from = dateTimePicker_from.Value.Date;
                pp.date_to = timeTo;
            }
            try
            {

                if (bool.Parse(ds_report.Tables["report_detail"].Rows[se_index]["is_rvc_range"].ToString()))
                {
                    pp.rvc_from = int.Parse(ds_rvc.Tables["rvc"].Rows[comboBox_rvc_from.SelectedIndex]["rvc_center_id"].ToString());
                    pp.rvc_to = int.Parse(ds_rvc.Tables["rvc"].Rows[comboBox_rvc_to.SelectedIndex]["rvc_center_id"].ToString());
                }

                // Types 4 and 5 keep the group ids that button_ok_Click took from comboBox_one and
                // comboBox_two; their number lists are empty.
                if (bool.Parse(ds_report.Tables["report_detail"].Rows[se_index]["is_number_range"].ToString()) && pri_param_type != 4 && pri_param_type != 5)
                {
                    pp.number_from = int.Parse(ds_param.Tables["param"].Rows[comboBox_number_from.SelectedIndex][0].ToString());
                    pp.number_to = int.Parse(ds_param.Tables["param"].Rows[comboBox_number_to.SelectedIndex][0].ToString());
                }

                // When the report takes no date range, date_from becomes a fixed early date while
                // date_to keeps the value computed above.
                if (!bool.Parse(ds_report.Tables["report_detail"].Rows[se_index]["is_date_range"].ToString()))
                {
                    DateTime dt = new DateTime(2000, 1, 1);
                    pp.date_from = dt;
                }
            }
            catch (Exception err)
            {
                err.GetBaseException();
            }

            return pp;
        }

        /// <summary>
        /// Checking the box moves the start date back one day, matching business days that run past
        /// midnight; unchecking resets it to today.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                dateTimePicker_from.Value = System.DateTime.Now.AddDays(-1);
            }
            else
            {
                dateTimePicker_from.Value = System.DateTime.Now;
            }
        }

        // 联机循环
        private void comboBox_one_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Type 5 has no second-level list, so no linked lookup is needed.
            if (pri_param_type == 5)
                return;	//如果是一级菜单统计，就不需要联动

            // A main-group value of -1 first runs comboBox_two_SelectedIndexChanged, whose body is
            // empty, and then continues with the query below.
            if (comboBox_one.SelectedValue.ToString() == "-1")
                comboBox_two_SelectedIndexChanged(null, null);	//如果大类选择全部，手工调用二级菜单事件

            // Joins main groups to the second-level descriptor table to get the id and name of
            // each second group under one main group.
            string str = "SELECT second_group_id ,dmi_slu_name";
            str += " from item_main_group,descriptors_menu_item_slu";
            str += " WHERE second_group_id = dmi_slu_id and main_group_id = ?";

            DataSet p_ds = new DataSet();//存放结果
            p_ds.Tables.Add("result");
            try
            {
                //跑到数据库把数据查处来
                OdbcConnection dbConn = pri_db.getConn();
                OdbcDataAdapter dbCmd = new OdbcDataAdapter(str, dbConn);
                // ODBC binds "?" placeholders by position, so this single parameter fills the only
                // placeholder whatever its name.
                dbCmd.SelectCommand.Parameters.Add(new OdbcParameter("main_group_id", comboBox_one.SelectedValue));
                dbCmd.Fill(p_ds, "result");
                dbConn.Close();
            }
            catch (Exception err)
            {
                err.GetBaseException();
            }
            // On a failed query the result table is empty, so nothing is selected and
            // button_ok_Click later fails to read comboBox_two.SelectedValue.
            DataTable table = p_ds.Tables["result"];
            comboBox_two.DataSource = table;
            comboBox_two.DisplayMember = "dmi_slu_name";
            comboBox_two.ValueMember = "second_group_id";
            if (table.Rows.Count > 0)
                comboBox_two.SelectedIndex = 0;

            // Runs the second-level handler after each refill, as the -1 branch above does.
            comboBox_two_SelectedIndexChanged(null, null);
        }

        private void comboBox_two_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
