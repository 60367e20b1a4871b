/*
 * Backs a two-tab window: one tab browses closed bills, the other runs sales reports, all through
 * pri_db. On the bill tab, four lookup tables in pri_dt line up with the filter combos after a
 * leading "all" item, so item n maps to row n-1. rq_init rebuilds those lists and reruns the bill
 * query whenever the picked day changes. dt_check keeps the last bill result for the delete and
 * detail handlers. On the report tab, the report-kind change handler loads dt_rp_param. The query
 * button then calls the matching procedure or SELECT with date, area and parameter ranges and
 * reshapes the result into a display table, optionally with one column per day.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Odbc;

namespace cry_manage
{
    public partial class report_query : Form
    {
        /// <summary>
        /// Lookup tables for the bill-tab filters, indexed by the comboBox_init case: 0 service
        /// areas, 1 waiters, 2 bill numbers, 3 periods. Each combo shows an "all" item first, so
        /// combo item n corresponds to row n-1 of its table. A slot is null when its query returned
        /// nothing.
        /// </summary>
        private DataTable[] pri_dt = new DataTable[4];
        /// <summary>
        /// Result of the last bill query, replaced on every query and set to null when no table
        /// comes back. The double-click handler searches it for the clicked bill and passes the
        /// matching row to the detail dialog.
        /// </summary>
        private DataTable dt_check = new DataTable();

        /// <summary>
        /// Service areas for the report tab; comboBox_rp_rvc item n (after "全部") is row n-1, and
        /// column 0 is the id used as the area range.
        /// </summary>
        private DataTable dt_rp_rvc = new DataTable();
        /// <summary>
        /// Rows behind comboBox_rp_param for the current report kind, set by the report-kind change
        /// handler; column 0 is the id read when a parameter is chosen.
        /// </summary>
        private DataTable dt_rp_param = new DataTable();
        /// <summary>
        /// Payment types, loaded once in report_query_init and used as the parameter list of the
        /// payment-detail report, where the list has no "全部" entry.
        /// </summary>
        private DataTable dt_rp_pay_type = new DataTable();

        public report_query()
        {
            Icon = Properties.Resources.title_ico;
            // Must run first: both init methods write into these controls, and it wires the
            // report-kind change handler that report_query_init triggers.
            InitializeComponent();

            // Fills the bill-tab filters for the picker's initial day and shows the first bill
            // query.
            rq_init();
            //窗口加载时初始化
            report_query_init();

            // Runs last, so its colours and resource texts override the values set by
            // InitializeComponent.
            initShow();

        }

        /// <summary>
        /// Applies the dark theme, grid and combo colours, hover images and resource texts; it
        /// changes appearance only, not data. The image buttons are resized to their bitmap sizes,
        /// so their layout follows the resource images.
        /// </summary>
        private void initShow()
        {
            this.BackColor = Color.FromArgb(70, 70, 70);

            dataGridView1.DefaultCellStyle.Font = new Font(Properties.Resources.global_font, Convert.ToSingle(Properties.Resources.global_font_size));//修改datagridveiw字体+字号
            dataGridView1.EnableHeadersVisualStyles = false;
            dataGridView1.BackgroundColor = Color.FromArgb(188, 188, 188);
            dataGridView1.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 153);//修改datagridveiw单元格的背景色
            dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(242, 109, 125);//修改datagridveiw列标题背景色
            dataGridView1.RowHeadersDefaultCellStyle.BackColor = Color.FromArgb(153, 102, 0);//修改datagridveiw左侧1列标题背景色

            dataGridView2.DefaultCellStyle.Font = new Font(Properties.Resources.global_font, Convert.ToSingle(Properties.Resources.global_font_size));//修改datagridveiw字体+字号
            dataGridView2.EnableHeadersVisualStyles = false;
            dataGridView2.BackgroundColor = Color.FromArgb(188, 188, 188);
            dataGridView2.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 153);//修改datagridveiw单元格的背景色
            dataGridView2.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(242, 109, 125);//修改datagridveiw列标题背景色
            dataGridView2.RowHeadersDefaultCellStyle.BackColor = Color.FromArgb(153, 102, 0);//修改datagridveiw左侧1列标题背景色

            //combobox
            Color com_col = Color.FromArgb(255, 255, 153);
            comboBox_period.BackColor = com_col;
            comboBox_rvc.BackColor = com_col;
            comboBox_waiter.BackColor = com_col;
            comboBox_check.BackColor = com_col;

            comboBox_report_class.BackColor = com_col;
            comboBox_rp_rvc.BackColor = com_col;
            comboBox_rp_param.BackColor = com_col;

            dateTimePicker_from.BackColor = com_col;
            dateTimePicker_to.BackColor = com_col;




            #region
            //button__query
            button_query.BackgroundImage = Properties.Resources.query;
            // Both query buttons share this hover pair, which casts sender to Button, so one pair
            // of handlers serves either button.
            button_query.MouseLeave += new EventHandler(this.queryLeave);
            button_query.MouseEnter += new EventHandler(this.queryEnter);
            button_query.Height = Properties.Resources.query.Height;
            button_query.Width = Properties.Resources.query.Width;
            button_query.FlatStyle = FlatStyle.Popup;
            // Text is cleared because the image carries the label; button_del keeps a text, set
            // from resources further down.
            button_query.Text = "";

            //button_del
            button_del.BackgroundImage = Properties.Resources.delete;
            button_del.MouseLeave += new EventHandler(this.delLeave);
            button_del.MouseEnter += new EventHandler(this.delEnter);
            button_del.Height = Properties.Resources.delete.Height;
            button_del.Width = Properties.Resources.delete.Width;
            button_del.FlatStyle = FlatStyle.Popup;

            //button_rp_query
            button_rp_query.BackgroundImage = Properties.Resources.query;
            button_rp_query.MouseLeave += new EventHandler(this.queryLeave);
            button_rp_query.MouseEnter += new EventHandler(this.queryEnter);
            button_rp_query.Height = Properties.Resources.query.Height;
            button_rp_query.Width = Properties.Resources.query.Width;
            button_rp_query.FlatStyle = FlatStyle.Popup;
            button_rp_query.Text = "";
            #endregion


            //name
            this.Text = Properties.Resources.rq_title;
            // Only the window, the bill tab and its labels take resource texts; the report tab
            // keeps its InitializeComponent texts.
            tabPage1.Text = Properties.Resources.rq_title;
            label1.Text = Properties.Resources.rq_label_date;
            label2.Text = Properties.Resources.rq_label_period;
            label3.Text = Properties.Resources.rq_label_rvc;
            label6.Text = Properties.Resources.rq_lagel_emp;
            label7.Text = Properties.Resources.rq_lagel_check;
            button_del.Text = Properties.Resources.rq_btn_del;
        }

        #region button样式
        /// <summary>
        /// Hover handlers: Enter swaps in the highlighted image and Leave restores the normal one;
        /// sender must be a Button, since it is cast directly.
        /// </summary>
        private void queryLeave(object sender, EventArgs e)//鼠标离开指定控件
        {
            Button btn = (Button)sender;
            btn.BackgroundImage = Properties.Resources.query;
        }
        private void queryEnter(object sender, EventArgs e)//鼠标位于指定控件上
        {
            Button btn = (Button)sender;
            btn.BackgroundImage = Properties.Resources.query_in_;
        }
        private void delLeave(object sender, EventArgs e)//鼠标离开指定控件
        {
            Button btn = (Button)sender;
            btn.BackgroundImage = Properties.Resources.delete;
        }
        private void delEnter(object sender, EventArgs e)//鼠标位于指定控件上
        {
            Button btn = (Button)sender;
            btn.BackgroundImage = Properties.Resources.delete_in;
        }
        #endregion

        //窗口初始化
        private void rq_init()
        {
            DataTable dt_periods = pri_db.getTableFromSql("select * from periods");

            dataGridView1.DataSource = dt_periods;

            //调用子函数 来初始化下拉列表框
            for (int i = 0; i < 4; i++)
            {
                // Cases run in order 0..3; cases 1 and 2 read dateTimePicker1, so the waiter and
                // bill lists always reflect the day currently picked.
                pri_dt[i] = comboBox_init(i);
            }

            //默认选择“全部”
            comboBox_waiter.SelectedIndex = 0;
            // Index 0 is the "all" entry comboBox_init adds to every list, so these assignments
            // are valid even when a lookup query returned no rows.
            comboBox_check.SelectedIndex = 0;
            comboBox_rvc.SelectedIndex = 0;
            comboBox_period.SelectedIndex = 0;

            //初始化显示
            button_query_Click(null, null);
        
        }

        //下拉列表框初始化 子函数
        private DataTable comboBox_init(int se_index)
        {
            // For any index outside 0..3, sql stays empty and comBox stays a fresh ComboBox not
            // placed on the form, so the default case fills no visible control.
            string sql = "";

            ComboBox comBox = new ComboBox();
            //选择进行查询的语句

            switch (se_index)
            {
                case 0:
                    // Column 0 is the area id used as the filter value; column 1 is the name
                    // shown.
                    sql = "select rvc_center_id,rvc_center_name from rvc_center";
                    comBox = comboBox_rvc;
                    break;
                case 1:
                    // Waiters who opened a bill closed on the picked day. The window runs from
                    // that day's midnight to the next midnight, both bounds strict and formatted
                    // as yyyy-MM-dd; a day D gives order_end_time > 'D' and < 'D+1'.
                    sql = "select distinct(open_employee_id),open_employee_name";
                    sql += " from history_order_head";
                    sql += " WHERE order_end_time > '" + dateTimePicker1.Value.Date.ToString("yyyy-MM-dd") + "'";
                    sql += " and order_end_time < '" + dateTimePicker1.Value.AddDays(1).Date.ToString("yyyy-MM-dd") + "'";
                    sql += " ORDER BY open_employee_id";
                    comBox = comboBox_waiter;
                    break;
                case 2:
                    // Bills closed in the same day window; column 1 (check_number) is shown here
                    // and later matched by the bill-number filter.
                    sql = "select distinct(order_head_id),(check_number) from history_order_head";
                    sql += " WHERE order_end_time > '" + dateTimePicker1.Value.Date.ToString("yyyy-MM-dd") + "'";
                    sql += " and order_end_time < '" + dateTimePicker1.Value.AddDays(1).Date.ToString("yyyy-MM-dd") + "'";
                    sql += " ORDER BY check_number";
                    comBox = comboBox_check;
                    break;
                case 3:
                    // Period rows must carry start_time and end_time columns, which
                    // button_query_Click reads by name.
                    sql = "select * from periods";
                    comBox = comboBox_period;
                    break;
                default:
                    break;
            }

            DataTable dt_tem = pri_db.getTableFromSql(sql);

            comBox.Items.Clear();
            // The "all" entry always sits at index 0, which is why every lookup elsewhere
            // subtracts one from SelectedIndex.
            comBox.Items.Add(Properties.Resources.rq_str_all);

            if (dt_tem != null)
            {
                for (int i = 0, cot = dt_tem.Rows.Count; i < cot; i++)
                {
                    // Column 1 of each row is the display text; rows are added in query order,
                    // which keeps item n+1 aligned with row n.
                    comBox.Items.Add(dt_tem.Rows[i][1]);
                }

                return dt_tem;
            }
            // A null return leaves the combo with only the "all" entry, so no index above 0 can be
            // chosen and the null pri_dt slot is never read.
            return null;
        }

        //按下菜单查询按钮
        private void button_query_Click(object sender, EventArgs e)
        {
            //按不同项目下拉列表查询
            string sql = "select history_order_head.order_head_id as '";
            // Each column gets a localized alias from resources. Column order matters: the delete
            // handler reads cell 0 as the head id and cell 3 as the split id, and the double-click
            // handler finds the split column by its alias rq_dt_split.
            sql += Properties.Resources.rq_dt_serial + "',history_order_head.check_number AS '";
            sql += Properties.Resources.rq_dt_check + "',history_order_head.table_name as '"+Properties.Resources.rq_dt_table+"', ";
            sql += " history_order_head.check_id AS '"+Properties.Resources.rq_dt_split+"',history_order_head.customer_num AS '"+Properties.Resources.rq_dt_cusnum+"',";
            sql += " history_order_head.print_count AS '" + Properties.Resources.rq_dt_printtimes + "',history_order_head.should_amount AS '" + Properties.Resources.rq_dt_shouldamount + "',";
            sql += "actual_amount AS '" + Properties.Resources.rq_dt_actualamount + "',";

            sql += " open_employee_id AS '" + Properties.Resources.rq_dt_empid + "' ";
            sql += ",open_employee_name AS '" + Properties.Resources.rq_dt_emp + "'";
            sql += " ,order_start_time AS '" + Properties.Resources.rq_dt_opentime + "'";
            sql += ",order_end_time AS '" + Properties.Resources.rq_dt_endtime + "'";
            // "where 1=1" lets every filter below be appended the same way, with a leading " and".
            sql += " from history_order_head where 1=1";

            // datetimepicker1
            DateTime dt1 = new DateTime(), dt2 = new DateTime();
            // A chosen period maps to pri_dt[3] row SelectedIndex-1, and its start and end times
            // are appended to the picked date. For example, a start of 11:00:00 and an end of
            // 14:00:00 on day D give the range D 11:00:00 to D 14:00:00.
            if (comboBox_period.SelectedIndex > 0)
            {
                dt1 = Convert.ToDateTime( dateTimePicker1.Value.ToString("yyyy-MM-dd") + " " + pri_dt[3].Rows[comboBox_period.SelectedIndex - 1]["start_time"].ToString());
                dt2 = Convert.ToDateTime( dateTimePicker1.Value.ToString("yyyy-MM-dd") + " " + pri_dt[3].Rows[comboBox_period.SelectedIndex - 1]["end_time"].ToString());
            }
            else//如果没有选择时间段 则查当天的时间
            {
                // Without a period the whole day is used, from midnight to the next midnight, with
                // both bounds inclusive below.
                dt1 = dateTimePicker1.Value.Date;
                dt2 = dateTimePicker1.Value.AddDays(1).Date;
            }
            // Bounds are written as yyyy-MM-dd HH:mm:ss text and compared inclusively.
            sql += " and order_end_time >= '" + dt1.ToString("yyyy-MM-dd HH:mm:ss")  + "'";
            sql += " and order_end_time <= '" + dt2.ToString("yyyy-MM-dd HH:mm:ss") + "'";


            // comboBox_check
            if (comboBox_check.SelectedIndex > 0)
            {
                // The bill filter compares check_number, column 1 of the bill lookup, as an
                // unquoted number.
                sql += " and check_number = " + pri_dt[2].Rows[comboBox_check.SelectedIndex - 1][1].ToString();
            }

            // comboBox_waiter
            if (comboBox_waiter.SelectedIndex > 0)
            {
                // The waiter filter uses column 0, the employee id.
                sql += " and open_employee_id = " + pri_dt[1].Rows[comboBox_waiter.SelectedIndex - 1][0].ToString();
            }

            // combobox_rvc
            if (comboBox_rvc.SelectedIndex > 0)
            {
                // The area filter uses column 0, the service area id.
                sql += " and rvc_center_id = " + pri_dt[0].Rows[comboBox_rvc.SelectedIndex - 1][0].ToString();
            }


            // A null here means no table came back; the grid then gets a one-column note instead
            // of bill data.
            dt_check = pri_db.getTableFromSql(sql);

            if (dt_check == null)
            {
                // The single column is the marker the delete and double-click handlers test for to
                // know the grid holds no bills.
                DataTable dtNo = new DataTable();
                dtNo.Columns.Add(Properties.Resources.rq_dt_note);
                dtNo.Rows.Add(Properties.Resources.rq_dt_nodata);
                dataGridView1.DataSource = dtNo;
                return;
            }

            dataGridView1.DataSource = dt_check;

        }

        /// <summary>
        /// Deletes the selected bill split after checking the delete permission of the logged-in
        /// user's class, then refreshes the grid.
        /// </summary>
        private void button_del_Click(object sender, EventArgs e)
        {
            // The one-column note of an empty query holds no bill, as in the double-click handler.
            if (dataGridView1.SelectedRows.Count == 0 || dataGridView1.Columns.Count == 1)
            {
                MessageBox.Show(Properties.Resources.rq_delete,
                    Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);//暂无数据显示
                return;
            }


            // Reads delete_check from the class of the user whose id is in login.user_id; the id
            // is appended as a bare number.
            string sql = "select delete_check FROM employee_class,employee WHERE employee_class.employee_class_id = employee.employee_class AND employee.employee_id =";
            sql += login.user_id;
            DataTable dt_tem = pri_db.getTableFromSql(sql);

            int check = 0;
            // The boolean column is compared by its string form, so only a value that prints as
            // "True" grants deletion.
            if (dt_tem.Rows[0]["delete_check"].ToString() == "True") //图方便 没做对应的直接与数据库的boolean对应
            {
                check = 1;
            }
            else
            {
                check = 0;
            }

            if (check == 1)
            {
                // Cell 0 is the head id and cell 3 the split id, following the column order of the
                // bill query. Only the first selected row is used, even when several are selected.
                string head_id = dataGridView1.SelectedRows[0].Cells[0].Value.ToString();
                string check_id = dataGridView1.SelectedRows[0].Cells[3].Value.ToString();

                if (MessageBox.Show(Properties.Resources.str_sure_del,
                    Properties.Resources.login_note, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The head row of the split is deleted first, then its detail and payment rows.
                    sql = "delete from history_order_head where order_head_id=" + head_id + " and check_id=" + check_id;
                    // getTableFromSql also runs the delete statements; its return value is ignored
                    // here.
                    pri_db.getTableFromSql(sql);
                    sql = "delete from history_order_detail where order_head_id=" + head_id + " and check_id=" + check_id;
                    pri_db.getTableFromSql(sql);
                    sql = "delete from payment where order_head_id=" + head_id + " and check_id=" + check_id;
                    pri_db.getTableFromSql(sql);

                    // Re-running the query refreshes dt_check and the grid, so the deleted split
                    // disappears.
                    button_query_Click(null, null);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.str_note_noaccess,
                   Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);//对不起 您没有删除的权限！
            }

        }

        /// <summary>
        /// Changing the day rebuilds all four filter lists for that day, resets every filter to
        /// "all" and reruns the query.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            rq_init();
        }

        //双击报表元素
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // index starts as the clicked row and is later reused as the dt_check row index.
            int index = e.RowIndex;          

            //找到对应的订单号
            if (dataGridView1.Columns.Count == 1) //如果是0行就不查
            {
                // A one-column grid is the "no data" note, so there is no bill to open.
                return;
            }
            else if (index < 0)//如果是单击标题列也不查
            {
                // A negative row index means a header cell was double-clicked.
                return;
            }

            // The row comes from CurrentCell rather than e.RowIndex. The head id is cell 0, and
            // the split id is found by its alias column name.
            string check_head_id = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[0].Value.ToString();
            string check_check_id = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[Properties.Resources.rq_dt_split].Value.ToString();
            // int.Parse needs both values to be whole numbers; they come from the bill query's id
            // columns.
            int head_id = int.Parse(check_head_id);
            int check_id = int.Parse(check_check_id);


            //在check列表中找到对应

            for (int i = 0; i < dt_check.Rows.Count; i++)
            {
                // Matching by id strings against dt_check yields the data-table row rather than
                // the grid row, because the two can differ in order once the user sorts the grid.
                if (check_head_id == dt_check.Rows[i][0].ToString() && check_check_id == dt_check.Rows[i][Properties.Resources.rq_dt_split].ToString())
                {
                    // If no row matches, index keeps the clicked grid row number.
                    index = i;
                    break;
                }
            }

            // The dialog gets both ids and the full bill row; ShowDialog blocks until it closes,
            // and the form is then disposed.
            Form chk_detail = new check_detail(head_id, check_id, dt_check.Rows[index]);

            chk_detail.ShowDialog();
            chk_detail.Dispose();
        }

        #region 报表查询
        /// <summary>
        /// Sets up the report tab. Setting the report kind to 0 fires its change handler, which
        /// loads the first parameter list; the area list and payment types are loaded after that.
        /// </summary>
        private void report_query_init()
        {
            //初始化报表种类列表
            comboBox_report_class.SelectedIndex = 0;

            //餐厅初始化
            comboBox_rp_rvc.Items.Clear();
            // "全部" sits at index 0, so item n maps to dt_rp_rvc row n-1.
            comboBox_rp_rvc.Items.Add("全部");

            // Loaded once here; the payment-detail report reads it by combo index.
            dt_rp_pay_type = pri_db.getTableFromSql("select tender_media_id,tender_media_name from tender_media");

            // Ordered by id; each item shows "id name".
            dt_rp_rvc = pri_db.getTableFromSql("select rvc_center_id,rvc_center_name from rvc_center order by rvc_center_id");

            if (dt_rp_rvc != null)
            {
                for (int i = 0; i < dt_rp_rvc.Rows.Count; i++)
                {
                    comboBox_rp_rvc.Items.Add(dt_rp_rvc.Rows[i][0].ToString() + " " + dt_rp_rvc.Rows[i][1].ToString());
                }
            }
            // Index 0 is always valid because "全部" was added before any rows.
            comboBox_rp_rvc.SelectedIndex = 0;
        }

        //报表查询按钮按下
        private void button_rp_query_Click(object sender, EventArgs e)
        {
            // SelectedIndex follows the order of the report-kind list: 0 payment types, 1 dish
            // categories, 2 dish sales, and so on up to 10 attendance.
            int index = comboBox_report_class.SelectedIndex;
            // Clearing the source first leaves the grid empty if a case throws before the final
            // assignment.
            dataGridView2.DataSource = null;

            //用于显示数据的表
            DataTable dt = new DataTable();

            //1 检查查询按钮
            if (dateTimePicker_to.Value.Date < dateTimePicker_from.Value.Date)
            {
                // Only the date parts are compared, so a same-day range is accepted.
                MessageBox.Show("选择的终止日期小于起始日期！", "提示 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //查询的时间跨度
            TimeSpan ts = dateTimePicker_to.Value - dateTimePicker_from.Value;
            // ts uses full timestamps, so a span of 31 days or more turns off the per-day
            // breakdown. For example, day 1 to day 32 gives 31 days and clears the box.
            if (ts.TotalDays >= 31 && checkBox_date.Checked)
            {
                MessageBox.Show("所选择的天数大于31，将不显示每天数据", "提示 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                checkBox_date.Checked = false;
            }

            //上下文餐厅参数
            int rvc1 = 0, rvc2 = 99999999;//餐厅参数 为全部的时候设置为餐厅id 为1~9 9999999


            // The area is passed as an id range. "全部" keeps 0..99999999, and a chosen area sets
            // both bounds to its id, so the procedures need only one form of filter.
            if (comboBox_rp_rvc.SelectedIndex > 0)
            {
                rvc1 = int.Parse(dt_rp_rvc.Rows[comboBox_rp_rvc.SelectedIndex - 1][0].ToString());
                rvc2 = rvc1;
            }

            //上下文 条件参数
            int param = 0, param2 = 999999999;
            // The report parameter uses the same range scheme, read from dt_rp_param row
            // SelectedIndex-1.
            if (comboBox_rp_param.SelectedIndex > 0)
            {
                param = int.Parse(dt_rp_param.Rows[comboBox_rp_param.SelectedIndex - 1][0].ToString());
                param2 = param;
            }

            string sql = "";
            switch (index)
            {
                #region 0
                case 0:


                    // Payment-type totals. The range runs from the from-day midnight to the
                    // midnight after the to-day, in DateTime's default string form; for example,
                    // D1 to D3 passes D1 00:00 and D4 00:00.
                    sql = "call pay_style('" + dateTimePicker_from.Value.Date.ToString();
                    sql += "','" + dateTimePicker_to.Value.AddDays(1).Date.ToString();
                    sql += "'," + rvc1 + "," + rvc2 + "," + param + "," + param2;
                    sql += ")";

                    // getTableFromProcedure runs the call text. A null result skips this whole
                    // block, and the method ends with the no-data note.
                    DataTable resultPay = pri_db.getTableFromProcedure(sql);

                    if (resultPay != null)
                    {
                        // Typed columns let Compute sum the amount; the procedure's amount text is
                        // converted into the Double column when rows are added.
                        dt.Columns.Add("ID", Type.GetType("System.String"));
                        dt.Columns.Add("名称", Type.GetType("System.String"));
                        dt.Columns.Add("金额", Type.GetType("System.Double"));
                        dt.Columns.Add("百分比", Type.GetType("System.String"));

                        for (int i = 0; i < resultPay.Rows.Count; i++)
                        {
                            // Result columns 0-3 are id, name, amount and percentage; "%" is
                            // appended to the percentage text.
                            dt.Rows.Add(resultPay.Rows[i][0].ToString(), resultPay.Rows[i][1].ToString(), resultPay.Rows[i][2].ToString(), resultPay.Rows[i][3].ToString() + "%");
                        }

                        // Compute returns the sum as an object, which is rounded to two places for
                        // the total row; for example, 120.456 becomes 120.46.
                        decimal total = Convert.ToDecimal(dt.Compute("sum(金额)", ""));

                        decimal total_2 = decimal.Round(total, 2);

                        //汇总行
                        dt.Rows.Add(null, "所有总计", total_2);

                        // Per-day mode adds one column per day, named by the short date, and fills
                        // it from a separate call limited to that day.
                        if (checkBox_date.Checked)
                        {
                            //按天末尾添加
                            //stend_beg
                            DateTime stend_beg = dateTimePicker_from.Value;
                            // The loop compares dates only. stend_beg starts with the picker's
                            // time of day but is reset to midnight after each pass; a range from D
                            // to D+2 runs three passes and adds three columns.
                            while (stend_beg.Date <= dateTimePicker_to.Value.Date)
                            {

                                dt.Columns.Add(stend_beg.ToShortDateString());

                                //这里加载 每天的

                                sql = "call pay_style('" + stend_beg.Date.ToString();
                                sql += "','" + stend_beg.AddDays(1).Date.ToString();
                                sql += "'," + rvc1 + "," + rvc2 + "," + param + "," + param2;
                                sql += ")";

                                DataTable resultPay_day = pri_db.getTableFromProcedure(sql);

                                if (resultPay_day != null)
                                {
                                    // The daily result must have a column named total; its sum
                                    // goes into the total row.
                                    decimal total_day = Convert.ToDecimal(resultPay_day.Compute("sum(total)", ""));
                                    // Every row except the last (the total row) takes column 2 of
                                    // the same-index daily row. The daily result must therefore
                                    // list the same payment types in the same order, with at least
                                    // as many rows.
                                    for (int i = 0; i < dt.Rows.Count - 1; i++)
                                    {
                                        dt.Rows[i][stend_beg.ToShortDateString()] = resultPay_day.Rows[i][2];//付款总额赋值
                                    }
                                    // The total row is the last row and gets the day's sum as
                                    // text.
                                    dt.Rows[dt.Rows.Count - 1][stend_beg.ToShortDateString()] = total_day.ToString();//最后一行
                                }

                                // Advances to the next midnight.
                                stend_beg = stend_beg.Date.AddDays(1);
                            }
                        }
                    }

                    break;

                #endregion

                #region 1
                // Dish categories. Parameter item 1 selects family_group_analysis and item 0
                // selects major_group_analysis; the change handler fills only those two items for
                // this report.
                case 1://菜品种类
                    string proc = "";

                    if (comboBox_rp_param.SelectedIndex > 0)
                    {
                        proc = "family_group_analysis";
                    }
                    else//全部
                    {
                        proc = "major_group_analysis";
                    }
                    DataTable resultCategory = new DataTable();
                    // The adapter works on this connection, which is closed after the per-day
                    // loop.
                    OdbcConnection myConnect = pri_db.getConn();
                    OdbcCommand myCommand = new OdbcCommand();

                    //创建dataset对象
                    DataSet myDataCategory = new DataSet();
                    // The table named "result" receives the overall call; the per-day calls later
                    // fill tables named by their short date in the same DataSet.
                    myDataCategory.Tables.Add("result");
                    OdbcDataAdapter adapter = new OdbcDataAdapter();


                    try
                    {
                        adapter.SelectCommand = new OdbcCommand();
                        adapter.SelectCommand.Connection = myConnect;
                        // The dates are joined in DateTime's default string form, and the call
                        // text is sent with CommandType.StoredProcedure.
                        adapter.SelectCommand.CommandText = "call " + proc + "('" + dateTimePicker_from.Value.Date;
                        adapter.SelectCommand.CommandText += "','" + dateTimePicker_to.Value.AddDays(1).Date;
                        adapter.SelectCommand.CommandText = adapter.SelectCommand.CommandText + "'," + rvc1 + "," + rvc2 + ")";
                        adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                        adapter.Fill(myDataCategory, "result");
                        dt = myDataCategory.Tables["result"];

                    }
                    catch (Exception e2)
                    {
                        // A failure shows the exception text and leaves dt as the new empty table,
                        // so the no-data note is shown.
                        MessageBox.Show(e2.ToString(), "提示 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }

                    // The procedure result must have columns named 金额 and 数量; their sums build the
                    // total row.
                    decimal totalSales = Convert.ToDecimal(dt.Compute("sum(金额)", ""));
                    decimal totalNum = Convert.ToDecimal(dt.Compute("sum(数量)", ""));

                    // Values are placed by position: column 2 gets the quantity and column 4 the
                    // amount, so the procedure's column order must match.
                    dt.Rows.Add(null, "所有总计", totalNum, null, totalSales);



                    if (checkBox_date.Checked)
                    {
                        //按天末尾添加
                        //stend_beg
                        DateTime stend_beg = dateTimePicker_from.Value;
                        while (stend_beg.Date <= dateTimePicker_to.Value.Date)
                        {

                            // Each day gets a string column, since its cells hold
                            // "quantity/amount" text.
                            dt.Columns.Add(stend_beg.ToShortDateString());

                            //这里加载 每天的
                            adapter.SelectCommand.CommandText = "call " + proc + "('" + stend_beg.Date;
                            adapter.SelectCommand.CommandText += "','" + stend_beg.AddDays(1).Date;
                            adapter.SelectCommand.CommandText = adapter.SelectCommand.CommandText + "'," + rvc1 + "," + rvc2 + ")";
                            adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                            // Fills a table named after the day, and that name is used to read it
                            // back.
                            adapter.Fill(myDataCategory, stend_beg.ToShortDateString());

                            resultCategory = myDataCategory.Tables[stend_beg.ToShortDateString()];

                            if (resultCategory != null)
                            {
                                decimal total_day = Convert.ToDecimal(resultCategory.Compute("sum(金额)", ""));
                                decimal total_day_num = Convert.ToDecimal(resultCategory.Compute("sum(数量)", ""));
                                for (int i = 0; i < dt.Rows.Count - 1; i++)
                                {
                                    // For example, 3 portions worth 45.5 show as "3/45.5". Row i
                                    // of the day's table must be the same category as row i of the
                                    // overall table.
                                    dt.Rows[i][stend_beg.ToShortDateString()] = resultCategory.Rows[i]["数量"].ToString()+"/"+resultCategory.Rows[i]["金额"].ToString();
                                }
                                // The total row shows the day's summed quantity and amount in the
                                // same form.
                                dt.Rows[dt.Rows.Count - 1][stend_beg.ToShortDateString()] = total_day_num.ToString()+"/"+total_day.ToString();//最后一行
                            }

                            stend_beg = stend_beg.Date.AddDays(1);
                        }
                    }


                    myConnect.Close();
                    break;
                #endregion

                #region 2
                case 2:
                    // Dish sales detail; the dish range is fixed to span all dishes.
                    sql = "call item_sales('" + dateTimePicker_from.Value.Date;
                    sql += "','" + dateTimePicker_to.Value.AddDays(1).Date;
                    sql += "'," + rvc1 + "," + rvc2;
                    sql += ",0,99999999";//需要菜品的最小和最大值 没有做 0 与 999999
                    sql += ")";


                    DataTable resultItem = pri_db.getTableFromProcedure(sql);

                    if (resultItem != null)
                    {
                        // Quantity and amount are Double so Compute can sum them; the percentages
                        // stay text with "%".
                        dt.Columns.Add("菜品ID", Type.GetType("System.String"));
                        dt.Columns.Add("菜品名称", Type.GetType("System.String"));
                        dt.Columns.Add("规格", Type.GetType("System.String"));
                        dt.Columns.Add("单价", Type.GetType("System.String"));
                        dt.Columns.Add("数量", Type.GetType("System.Double"));
                        dt.Columns.Add("数量百分比", Type.GetType("System.String"));
                        dt.Columns.Add("金额", Type.GetType("System.Double"));
                        dt.Columns.Add("金额百分比", Type.GetType("System.String"));

                        for (int i = 0; i < resultItem.Rows.Count; i++)
                        {
                            // Result columns 0-7 are id, name, size, unit price, quantity,
                            // quantity share, amount and amount share.
                            dt.Rows.Add(resultItem.Rows[i][0].ToString(), resultItem.Rows[i][1].ToString(), resultItem.Rows[i][2].ToString(), resultItem.Rows[i][3].ToString(),
                                resultItem.Rows[i][4].ToString(), resultItem.Rows[i][5].ToString() + "%", resultItem.Rows[i][6].ToString(), resultItem.Rows[i][7].ToString() + "%");
                        }

                        // Sums cover the data rows only, because they are taken before the total
                        // row is added.
                        decimal total_sales = Convert.ToDecimal(dt.Compute("sum(金额)", ""));

                        decimal total_num = Convert.ToDecimal(dt.Compute("sum(数量)", ""));

                        //汇总行
                        dt.Rows.Add(null, "所有总计", null, null, total_num, null, total_sales);




                    }

                    break;
                #endregion

                #region 3 区域汇总
                case 3:

                    //调用区域统计的存储过程  参数需要包括起始时间、结束时间和营业点ID
                    sql = "call sales_analysis('" + dateTimePicker_from.Value.Date;
                    sql += "','" + dateTimePicker_to.Value.AddDays(1).Date;
                    sql += "'," + rvc1 + "," + rvc2;
                    sql += ")";

                    // Area summary. The procedure's first six columns are renamed in place, so it
                    // must return at least six; no total row is added.
                    dt = pri_db.getTableFromProcedure(sql);//直接将返回的参数给到桌子上
                    if (dt != null)
                    {
                        // Renaming by position assumes this column order: dish sales, service
                        // charge, discount, returns, receivable, actual income.
                        dt.Columns[0].ColumnName = "菜品总销售额";
                        dt.Columns[1].ColumnName = "总服务费";
                        dt.Columns[2].ColumnName = "总折扣金额";
                        dt.Columns[3].ColumnName = "退菜金额";
                        dt.Columns[4].ColumnName = "应收";
                        dt.Columns[5].ColumnName = "实际收入";
                    }
                    break;

                #endregion

                #region 4 退菜明细
                case 4:
                    //调用退菜统计的存储过程  参数需要包括起始时间、结束时间、营业点ID和员工ID
                    sql = "call return_item_list('" + dateTimePicker_from.Value.Date;
                    sql += "','" + dateTimePicker_to.Value.AddDays(1).Date;
                    sql += "'," + rvc1 + "," + rvc2;
                    // Returned dishes. A chosen employee sends its id as both bounds, while "全部"
                    // sends 0..9999999.
                    if (comboBox_rp_param.SelectedIndex > 0)
                    {
                        string para = dt_rp_param.Rows[comboBox_rp_param.SelectedIndex - 1][0].ToString();
                        sql = sql + "," + para + "," + para;
                    }
                    else
                    {
                        sql = sql + ",0,9999999";
                    }
                    sql += ")";

                    // The result is shown as returned, with 17 columns renamed by position, so it
                    // must have at least 17.
                    dt = pri_db.getTableFromProcedure(sql);//直接将返回的参数给到桌子上
                    if (dt != null)
                    {
                        dt.Columns[0].ColumnName = "餐厅ID";
                        dt.Columns[1].ColumnName = "餐厅名称";
                        dt.Columns[2].ColumnName = "桌子ID";
                        dt.Columns[3].ColumnName = "桌子名称";
                        dt.Columns[4].ColumnName = "分单";
                        dt.Columns[5].ColumnName = "流水号";
                        dt.Columns[6].ColumnName = "点菜员工ID";
                        dt.Columns[7].ColumnName = "点菜员工名字";
                        dt.Columns[8].ColumnName = "菜品ID";
                        dt.Columns[9].ColumnName = "菜品名称";
                        dt.Columns[10].ColumnName = "数量";
                        dt.Columns[11].ColumnName = "价格";
                        dt.Columns[12].ColumnName = "原因";
                        dt.Columns[13].ColumnName = "授权ID";
                        dt.Columns[14].ColumnName = "授权名字";
                        dt.Columns[15].ColumnName = "点菜时间";
                        dt.Columns[16].ColumnName = "退菜时间";
                    }

                    break;
                #endregion

                #region 5 时间段销售统计
                case 5:
                    //调用时间段销售统计的存储过程  参数需要包括起始时间、结束时间、营业点ID和员工ID

                    sql = "call sales_periods('" + dateTimePicker_from.Value.Date;
                    sql += "','" + dateTimePicker_to.Value.AddDays(1).Date;
                    sql += "'," + rvc1 + "," + rvc2;
                    // Period sales always span all employees.
                    sql += ",0,9999999";
                    sql += ")";

                    // Renamed by position; the nine columns hold id, name, amount, and per-guest,
                    // per-bill and per-table figures.
                    dt = pri_db.getTableFromProcedure(sql);//直接将返回的参数给到桌子上

                    if (dt != null)
                    {
                        dt.Columns[0].ColumnName = "ID";
                        dt.Columns[1].ColumnName = "名称";
                        dt.Columns[2].ColumnName = "金额";
                        dt.Columns[3].ColumnName = "人数";
                        dt.Columns[4].ColumnName = "消费/人";
                        dt.Columns[5].ColumnName = "单数";
                        dt.Columns[6].ColumnName = "消费/单";
                        dt.Columns[7].ColumnName = "桌数";
                        dt.Columns[8].ColumnName = "消费/桌";

                    }
                    break;

                #endregion

                #region 6 员工销售统计
                case 6:
                    // Employee sales over all employees in the area range.
                    sql = "call employee_sales('" + dateTimePicker_from.Value.Date;
                    sql += "','" + dateTimePicker_to.Value.AddDays(1).Date;
                    sql += "'," + rvc1 + "," + rvc2;
                    sql += ",0,99999999";
                    sql += ")";

                    dt = pri_db.getTableFromProcedure(sql);//直接将返回的参数给到桌子上
                    if (dt != null)
                    {
                        dt.Columns[0].ColumnName = "员工ID";
                        dt.Columns[1].ColumnName = "员工名字";
                        dt.Columns[2].ColumnName = "金额";
                        dt.Columns[3].ColumnName = "人数";
                        dt.Columns[4].ColumnName = "消费/人";
                        dt.Columns[5].ColumnName = "单数";
                        dt.Columns[6].ColumnName = "消费/单";
                        dt.Columns[7].ColumnName = "桌数";
                        dt.Columns[8].ColumnName = "消费/桌";
                    }
                    break;
                #endregion

                #region 7 员工菜品销售统计
                case 7:
                    sql = "call employee_item_sales('" + dateTimePicker_from.Value.Date;
                    sql += "','" + dateTimePicker_to.Value.AddDays(1).Date;
                    sql += "'," + rvc1 + "," + rvc2;
                    // Employee dish sales: param and param2 come from the chosen employee, or span
                    // all employees.
                    sql += "," + param + ","+param2;
                    sql += ")";

                    dt = pri_db.getTableFromProcedure(sql);//直接将返回的参数给到桌子上

                    if (dt != null)
                    {

                        dt.Columns[0].ColumnName = "ID";
                        dt.Columns[1].ColumnName = "名称";
                        dt.Columns[2].ColumnName = "单价";
                        dt.Columns[3].ColumnName = "规格";
                        dt.Columns[4].ColumnName = "数量";
                        dt.Columns[5].ColumnName = "金额";


                        // The totals need the renamed 金额 and 数量 columns, which is why renaming
                        // comes first.
                        decimal total_sales = Convert.ToDecimal(dt.Compute("sum(金额)", ""));

                        decimal total_num = Convert.ToDecimal(dt.Compute("sum(数量)", ""));

                        //汇总行
                        dt.Rows.Add(null, "所有总计", null, null, total_num, total_sales);
                    }

                    break;
                #endregion

                #region 8 POS统计
                case 8:
                    // Cash-box totals per POS, with the same four-column layout as the payment
                    // report; the total is not rounded here.
                    sql = "call cash_box_list('" + dateTimePicker_from.Value.Date;
                    sql += "','" + dateTimePicker_to.Value.AddDays(1).Date;
                    sql += "'," + rvc1 + "," + rvc2;
                    sql += ",0,99999999";
                    sql += ")";

                    DataTable resultPos = pri_db.getTableFromProcedure(sql);

                    if (resultPos != null)
                    {
                        dt.Columns.Add("ID", Type.GetType("System.String"));
                        dt.Columns.Add("POS名称", Type.GetType("System.String"));
                        dt.Columns.Add("金额", Type.GetType("System.Double"));
                        dt.Columns.Add("百分比", Type.GetType("System.String"));

                        for (int i = 0; i < resultPos.Rows.Count; i++)
                        {
                            dt.Rows.Add(resultPos.Rows[i][0].ToString(), resultPos.Rows[i][1].ToString(), resultPos.Rows[i][2].ToString(), resultPos.Rows[i][3].ToString() + "%");
                        }

                        decimal total2 = Convert.ToDecimal(dt.Compute("sum(金额)", ""));

                        //汇总行
                        dt.Rows.Add(null, "所有总计", total2);

                    }
                    break;
                #endregion

                #region 9 付款明细
                case 9:
                    // Payment detail joins payment to history_order_head on both head id and split
                    // id. It filters by area range, day range and one payment type, and the upper
                    // bound includes the midnight after the to-day.
                    sql = "select payment_time,table_id,table_name,payment.check_id,payment.total,remark ";
                    sql += "from payment,history_order_head where payment.rvc_center_id >=" + rvc1;
                    sql += " and payment.rvc_center_id <=" + rvc2;
                    sql += " and payment_time >= '" + dateTimePicker_from.Value.Date;
                    sql += "' and payment_time <= '" + dateTimePicker_to.Value.AddDays(1).Date;
                    // No -1 here: for this report the list holds only payment types, without "全部",
                    // so item n is dt_rp_pay_type row n.
                    sql += "' and tender_media_id = " + dt_rp_pay_type.Rows[comboBox_rp_param.SelectedIndex][0].ToString();
                    sql += " and payment.order_head_id = history_order_head.order_head_id and payment.check_id = history_order_head.check_id";
                    sql += " order by payment_time";

                    // This plain SELECT also goes through getTableFromProcedure, like the other
                    // reports.
                    DataTable resultPayment = pri_db.getTableFromProcedure(sql);

                    if (resultPayment != null)
                    {
                        dt.Columns.Add("时间", Type.GetType("System.String"));
                        dt.Columns.Add("桌子ID", Type.GetType("System.String"));
                        dt.Columns.Add("桌号", Type.GetType("System.String"));
                        dt.Columns.Add("单号", Type.GetType("System.String"));
                        dt.Columns.Add("金额", Type.GetType("System.Double"));
                        dt.Columns.Add("备注", Type.GetType("System.String"));

                        for (int i = 0; i < resultPayment.Rows.Count; i++)
                        {
                            dt.Rows.Add(resultPayment.Rows[i][0].ToString(), resultPayment.Rows[i][1].ToString(), resultPayment.Rows[i][2].ToString(), resultPayment.Rows[i][3].ToString(),
                                resultPayment.Rows[i][4].ToString(), resultPayment.Rows[i][5].ToString());
                        }

                        // Only the amount column is summed; the total label goes in the
                        // bill-number column of the total row.
                        decimal total2 = Convert.ToDecimal(dt.Compute("sum(金额)", ""));

                        //汇总行
                        dt.Rows.Add(null,null,null, "所有总计", total2);
                    }
                    break;
                #endregion


                #region 10 打卡记录
                case 10:
                    // Attendance: every clock record of employees in the param range, newest first
                    // per employee. The area is not used, and its list is disabled for this
                    // report.
                    sql = "select employee.employee_id,employee_last_name,clock_date from employee,history_time_clock ";
                    sql += " where history_time_clock.employee_id = employee.employee_id ";
                    sql += " and employee.employee_id >= " + param;
                    sql += " and employee.employee_id <= " + param2;

                    sql += " and clock_date >='" + dateTimePicker_from.Value.Date;
                    sql += "' and clock_date <='" + dateTimePicker_to.Value.AddDays(1).Date;
                    sql += "' order by employee.employee_id,clock_date desc";

                    DataTable result = pri_db.getTableFromProcedure(sql);//直接将返回的参数给到桌子上

                    if (result != null)
                    {
                        dt.Columns.Add("员工ID", Type.GetType("System.String"));
                        dt.Columns.Add("员工名字", Type.GetType("System.String"));
                        dt.Columns.Add("刷卡时间", Type.GetType("System.String"));

                        for (int i = 0; i < result.Rows.Count; i++)
                        {
                            // Times are copied as text, in the order returned.
                            dt.Rows.Add(result.Rows[i][0].ToString(), result.Rows[i][1].ToString(), result.Rows[i][2].ToString());
                        }
                    }
                    
                    break;
                #endregion




            }

            //显示在表格里
            if (dt == null)
            {
                // A null result and an empty one both show the same one-column note.
                DataTable dt_null = new DataTable();
                dt_null.Columns.Add("提示");
                dt_null.Rows.Add("没有相关数据！");
                dataGridView2.DataSource = dt_null;
            }
            else if (dt.Rows.Count == 0)
            {
                DataTable dt_null = new DataTable();
                dt_null.Columns.Add("提示");
                dt_null.Rows.Add("没有相关数据！");
                dataGridView2.DataSource = dt_null;
            }
            else
            {
                dataGridView2.DataSource = dt;
            }

        }

        /// <summary>
        /// 检查员工是否按时上班
        /// </summary>
        /// <param name="in_time"></param>
        /// <param name="out_time"></param>
        /// <returns></returns>
        private string clock_check(int employeeId, DateTime dtime, string in_time, string out_time)
        {
            // Builds a text summary of one employee's clock times on dtime's day; in_time and
            // out_time are time-of-day strings appended to that date.
            string info = "";

            string checktime1 = dtime.Date.ToString("yyyy-MM-dd") + " " + in_time;
            string checktime2 = dtime.Date.ToString("yyyy-MM-dd") + " " + out_time;

            // Convert.ToDateTime parses the joined text, so in_time and out_time must be valid
            // times such as "09:00:00".
            DateTime checktime_dt1 = Convert.ToDateTime(checktime1);
            DateTime checktime_dt2 = Convert.ToDateTime(checktime2);

            // The employee id is quoted, and DATE(clock_date) is compared with the day's DateTime
            // string.
            string sql = "select * from history_time_clock where employee_id = '";
            sql += employeeId + "' and DATE(clock_date) = '";
            sql += dtime.Date.ToString() + "'";

            
            DataTable dt = pri_db.getTableFromProcedure(sql);

            if (dt != null)
            {


                // Any count other than two lists every clock time, one per line, in HH-mm-ss form
                // such as "09-05-30"; zero rows gives an empty string.
                if (dt.Rows.Count != 2)
                {

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {

                        DateTime checktime = Convert.ToDateTime(dt.Rows[i][1].ToString());
                        info += checktime.ToString("HH-mm-ss") + "\r\n";
                    }
                }
                else
                {
                    // With exactly two rows, the first is taken as the clock-in and the second as
                    // the clock-out, both from column 1.
                    DateTime check1 = Convert.ToDateTime(dt.Rows[0][1].ToString());
                    DateTime check2 = Convert.ToDateTime(dt.Rows[1][1].ToString());

                    // Times are reported only when the clock-in is after in_time or the clock-out
                    // is before out_time, so an on-time day returns "". Both times are joined
                    // without a separator.
                    if (check1 > checktime_dt1 || check2 < checktime_dt2)
                    {
                        info += check1.ToString("HH-mm-ss");
                        info += check2.ToString("HH-mm-ss");
                    }

                }
            }
            else
            {
                // "无" marks a null query result.
                info = "无";
            }

            return info;
        }

        //类别选择改变
        private void comboBox_report_class_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets up the parameter list for the chosen report kind and loads dt_rp_param;
            // button_rp_query_Click reads the list with the same index scheme.
            int index = comboBox_report_class.SelectedIndex;

            string sql = "";

            // Every kind starts from a list holding "全部", with all controls visible, per-day mode
            // unchecked and the area list enabled; the cases then hide or relabel controls.
            comboBox_rp_param.Items.Clear();
            comboBox_rp_param.Items.Add("全部");

            comboBox_rp_param.Visible = true;
            label_param.Visible = true;
            checkBox_date.Visible = true;
            checkBox_date.Checked = false;

            comboBox_rp_rvc.Enabled = true;

            switch (index)
            {
                case 0:
                    // The payment report's parameter is a cashier, chosen from all employees.
                    label_param.Text = "收银员";

                    sql = "select employee_id,employee_last_name from employee order by employee_id";
                    dt_rp_param = pri_db.getTableFromSql(sql);

                    break;
                case 1:
                    label_param.Text = "类别";
                    // The category report replaces the list with two fixed levels: 0 for major
                    // groups, 1 for family groups.
                    comboBox_rp_param.Items.Clear();
                    comboBox_rp_param.Items.Add("菜品大类");
                    comboBox_rp_param.Items.Add("菜品小类");
                    comboBox_rp_param.SelectedIndex = 0;

                    // Returns early so the rows of dt_rp_param are not appended to the fixed list.
                    return;
                case 2:
                    // Reports without a parameter hide its list and label; per-day mode is offered
                    // only for the payment and category reports.
                    checkBox_date.Visible = false;
                    comboBox_rp_param.Visible = false;
                    label_param.Visible = false;
                    break;
                case 3:
                    checkBox_date.Visible = false;
                    comboBox_rp_param.Visible = false;
                    label_param.Visible = false;
                    break;
                case 4://退菜明细
                    checkBox_date.Visible = false;
                    label_param.Text = "点菜员工";
                    sql = "select employee_id,employee_last_name from employee order by employee_id";
                    dt_rp_param = pri_db.getTableFromSql(sql);
                    break;

                case 5://时间段销售统计
                    checkBox_date.Visible = false;
                    comboBox_rp_param.Visible = false;
                    label_param.Visible = false;
                    break;

                case 6:
                    checkBox_date.Visible = false;
                    comboBox_rp_param.Visible = false;
                    label_param.Visible = false;
                    break;

                case 7:
                    checkBox_date.Visible = false;
                    label_param.Text = "员工";
                    sql = "select employee_id,employee_last_name from employee order by employee_id";
                    dt_rp_param = pri_db.getTableFromSql(sql);
                    break;

                case 8:
                    checkBox_date.Visible = false;
                    comboBox_rp_param.Visible = false;
                    label_param.Visible = false;
                    break;

                case 9:
                    // Also clears "全部", so the list holds payment types only and item n matches
                    // dt_rp_pay_type row n in the query.
                    comboBox_rp_param.Items.Clear();
                    checkBox_date.Visible = false;
                    dt_rp_param = dt_rp_pay_type;
                    label_param.Text = "付款方式";

                    break;

                case 10:
                    // Attendance ignores the area, so its list is disabled.
                    comboBox_rp_rvc.Enabled = false;
                    checkBox_date.Visible = false;
                    label_param.Text = "员工ID";
                    sql = "select employee.employee_id,employee_last_name from employee order by employee.employee_id";
                    dt_rp_param = pri_db.getTableFromSql(sql);

                    break;

                default:
                    comboBox_rp_param.Visible = false;
                    label_param.Visible = false;
                    break;
            }

            //full option//all_listitems
            if (dt_rp_param != null)
            {
                for (int i = 0; i < dt_rp_param.Rows.Count; i++)
                {
                    // Items show "id name"; with "全部" at index 0, item n is row n-1, except in the
                    // payment-detail list.
                    comboBox_rp_param.Items.Add(dt_rp_param.Rows[i][0].ToString() + " " + dt_rp_param.Rows[i][1].ToString());
                }
            }
            // Index 0 is "全部", or the first payment type for the payment-detail report.
            comboBox_rp_param.SelectedIndex = 0;


        }
        #endregion
    }
}
