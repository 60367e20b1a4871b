/*
 * Shows one bill in a fixed window. The constructor stores the bill's two keys, builds and styles
 * the controls, then fills two label boxes and two read-only grids. The values come partly from
 * the search-grid row passed in and partly from three selects. All three selects go through query,
 * so each is filtered by the same stored order_head_id and check_id. add_label places each label
 * by its index, so the indexes used here decide where every value appears.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;
using cry_manage.Properties;

namespace cry_manage
{
    /// <summary>
    /// The detail of one bill (order_head_id and check_id): its head, its items and its payments.
    /// The row is the bill's row of the bill search grid, whose columns are named by the rq_dt_
    /// resources.
    /// </summary>
    public class check_detail : Form
    {
        private int pri_head_id;
        private int pri_check_id;

        public check_detail(int head_id, int check_id, DataRow row)
        {
            // Both keys must be stored before the first query call below, because query reads them
            // to bind its markers.
            pri_head_id = head_id;
            pri_check_id = check_id;
            this.Icon = Resources.title_ico;
            // InitializeComponent creates the group boxes and grids that initShow styles and
            // add_label fills, so it has to run first.
            InitializeComponent();
            initShow();

            // The head columns the search grid does not hold.
            DataTable head = query("select check_name,customer_name,close_employee_name,last_order_time,business_date,"
                + "menu_item_amount,service_amount,should_amount+discount_amount,discount_amount,return_amount,payment_amount"
                + " from history_order_head where order_head_id = ? and check_id = ?");
            // If no head row matches, eleven nulls keep every index below valid, and a label built
            // from null shows only its caption. The indexes follow the select's column order, so
            // adding or moving a column shifts every h[n] after it.
            object[] h = head.Rows.Count > 0 ? head.Rows[0].ItemArray : new object[11];

            // Index n lands at column n % 3 and row n / 3 of add_label's grid, so the thirteen
            // labels here fill rows 0 to 4.
            add_label(groupBox_check, 0, Resources.cd_label_checknum, row[Resources.rq_dt_check]);
            add_label(groupBox_check, 1, Resources.cd_label_chkname, h[0]);
            add_label(groupBox_check, 2, Resources.cd_label_table, row[Resources.rq_dt_table]);
            add_label(groupBox_check, 3, Resources.cd_label_split, row[Resources.rq_dt_split]);
            add_label(groupBox_check, 4, Resources.cd_label_cusnum, row[Resources.rq_dt_cusnum]);
            add_label(groupBox_check, 5, Resources.cd_label_cusname, h[1]);
            add_label(groupBox_check, 6, Resources.cd_label_openemp, row[Resources.rq_dt_emp]);
            add_label(groupBox_check, 7, Resources.cd_label_cashier, h[2]);
            add_label(groupBox_check, 8, Resources.cd_label_intime, row[Resources.rq_dt_opentime]);
            add_label(groupBox_check, 9, Resources.cd_label_outtime, row[Resources.rq_dt_endtime]);
            add_label(groupBox_check, 10, Resources.cd_label_lasttime, h[3]);
            add_label(groupBox_check, 11, Resources.cd_label_printtimes, row[Resources.rq_dt_printtimes]);
            // business_date prints as a date alone only when the driver returns a DateTime; any
            // other type, or null, is shown as it came.
            add_label(groupBox_check, 12, Resources.cd_label_date, h[4] is DateTime ? ((DateTime)h[4]).ToString("yyyy-MM-dd") : h[4]);

            add_label(groupBox_amount, 0, Resources.cd_label_menuitem, h[5]);
            add_label(groupBox_amount, 1, Resources.cd_label_service, h[6]);
            // h[7] is the select's sum of should_amount and discount_amount, worked out by the
            // database.
            add_label(groupBox_amount, 2, Resources.cd_label_bdiscount, h[7]);
            add_label(groupBox_amount, 3, Resources.cd_label_discount, h[8]);
            // Unlike its neighbours, this value comes from the search grid's row and not from the
            // head select.
            add_label(groupBox_amount, 4, Resources.cd_label_adiscount, row[Resources.rq_dt_shouldamount]);
            add_label(groupBox_amount, 5, Resources.cd_label_return, h[9]);
            add_label(groupBox_amount, 6, Resources.cd_label_payment, h[10]);
            add_label(groupBox_amount, 7, Resources.cd_label_actualget, row[Resources.rq_dt_actualamount]);

            // Each column is aliased to a resource text, which becomes the grid's header, so cells
            // can be read by the same resource names. alias keeps a quote inside a caption from
            // ending the SQL literal.
            dataGridView_item.DataSource = query("select menu_item_id as '" + alias(Resources.cd_dt_itemid)
                + "',menu_item_name as '" + alias(Resources.cd_dt_itemname)
                + "',quantity as '" + alias(Resources.cd_dt_itemnum)
                + "',unit as '" + alias(Resources.cd_dt_itemunit)
                + "',price as '" + alias(Resources.cd_dt_price)
                + "',pos_name as '" + alias(Resources.cd_dt_orderpos)
                + "',order_time as '" + alias(Resources.cd_dt_ordertime)
                + "',order_employee_name as '" + alias(Resources.cd_dt_itemorder)
                + "',is_return_item as '" + alias(Resources.cd_dt_itemreturn)
                + "',return_reason as '" + alias(Resources.cd_dt_reason)
                + "',return_time as '" + alias(Resources.cd_dt_returntime)
                + "',authorize_employee_name as '" + alias(Resources.cd_dt_authemp)
                + "' from history_order_detail where order_head_id = ? and check_id = ? order by order_detail_id");

            // The left join keeps a payment whose tender_media_id matches no tender_media row;
            // that payment's type cell is then empty.
            dataGridView_payment.DataSource = query("select payment_time as '" + alias(Resources.cd_pdt_time)
                + "',tender_media_name as '" + alias(Resources.cd_pdt_paytype)
                + "',total as '" + alias(Resources.cd_pdt_amount)
                + "',employee_name as '" + alias(Resources.cd_pdt_empname)
                + "',remark as '" + alias(Resources.cd_pdt_remark)
                + "' from payment left join tender_media on payment.tender_media_id = tender_media.tender_media_id"
                + " where order_head_id = ? and check_id = ? order by payment_time");
        }

        /// <summary>
        /// Doubles every single quote, which is how SQL writes one inside a quoted alias: a caption
        /// a'b becomes 'a''b' in the statement.
        /// </summary>
        private static string alias(string name)
        {
            return name.Replace("'", "''");
        }

        /// <summary>
        /// Runs a select whose two markers take this bill's order_head_id and check_id.
        /// </summary>
        private DataTable query(string sql)
        {
            // The table exists before the fill, so a failed fill still returns an empty table and
            // not null.
            DataSet ds = new DataSet();
            ds.Tables.Add("result");
            try
            {
                OdbcConnection conn = pri_db.getConn();
                OdbcDataAdapter apt = new OdbcDataAdapter(sql, conn);
                // ODBC binds "?" markers by position and not by these names, so every statement
                // passed in must put the order_head_id marker before the check_id marker.
                apt.SelectCommand.Parameters.Add(new OdbcParameter("@order_head_id", pri_head_id));
                apt.SelectCommand.Parameters.Add(new OdbcParameter("@check_id", pri_check_id));
                apt.Fill(ds, "result");
                conn.Close();
            }
            catch (Exception e)
            {
                e.GetBaseException();
                // On failure the full exception text is shown, and the method still returns
                // whatever was filled, possibly nothing; the constructor then shows empty grids or
                // blank head values.
                MessageBox.Show(e.ToString(), Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return ds.Tables["result"];
        }

        /// <summary>
        /// Places "text value" in a three-column grid of the group box, wide enough for a date and time.
        /// </summary>
        private void add_label(GroupBox gb, int index, string text, object value)
        {
            Label lb = new Label();
            lb.AutoSize = true;
            lb.ForeColor = Color.White;
            // Columns are 245 pixels apart starting at x 15, and rows are 24 apart starting at y
            // 25. For example, index 7 gives column 1, row 2, at (260, 73). Index 12 gives (15,
            // 121), which still fits inside the 150-pixel check box.
            lb.Location = new Point(15 + (index % 3) * 245, 25 + (index / 3) * 24);
            // Caption and value are joined with nothing between them; a null value leaves the
            // caption alone.
            lb.Text = text + value;
            gb.Controls.Add(lb);
        }

        private void initShow()
        {
            this.BackColor = Color.FromArgb(70, 70, 70);
            this.Text = Resources.cd_title;
            groupBox_check.Text = Resources.cd_gb_1;
            groupBox_amount.Text = Resources.cd_gb_2;
            groupBox_item.Text = Resources.cd_gb_3;
            groupBox_payment.Text = Resources.cd_gb_4;
            foreach (DataGridView dgv in new DataGridView[] { dataGridView_item, dataGridView_payment })
            {
                // The font size resource is parsed with Convert.ToSingle, so it must hold a number
                // in a form that call accepts.
                dgv.DefaultCellStyle.Font = new Font(Resources.global_font, Convert.ToSingle(Resources.global_font_size));
                dgv.EnableHeadersVisualStyles = false;
                dgv.BackgroundColor = Color.FromArgb(188, 188, 188);
                dgv.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 153);
                dgv.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(242, 109, 125);
                dgv.RowHeadersDefaultCellStyle.BackColor = Color.FromArgb(153, 102, 0);
            }
        }

        #region 自动生成
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.groupBox_check = new System.Windows.Forms.GroupBox();
            this.groupBox_amount = new System.Windows.Forms.GroupBox();
            this.groupBox_item = new System.Windows.Forms.GroupBox();
            this.dataGridView_item = new System.Windows.Forms.DataGridView();
            this.groupBox_payment = new System.Windows.Forms.GroupBox();
            this.dataGridView_payment = new System.Windows.Forms.DataGridView();
            this.groupBox_item.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_item)).BeginInit();
            this.groupBox_payment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_payment)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_check
            // 
            this.groupBox_check.ForeColor = System.Drawing.Color.White;
            this.groupBox_check.Location = new System.Drawing.Point(12, 12);
            this.groupBox_check.Name = "groupBox_check";
            this.groupBox_check.Size = new System.Drawing.Size(760, 150);
            this.groupBox_check.TabIndex = 0;
            this.groupBox_check.TabStop = false;
            this.groupBox_check.Text = "账单信息";
            // 
            // groupBox_amount
            // 
            this.groupBox_amount.ForeColor = System.Drawing.Color.White;
            this.groupBox_amount.Location = new System.Drawing.Point(12, 168);
            this.groupBox_amount.Name = "groupBox_amount";
            this.groupBox_amount.Size = new System.Drawing.Size(760, 102);
            this.groupBox_amount.TabIndex = 1;
            this.groupBox_amount.TabStop = false;
            this.groupBox_amount.Text = "金额信息";
            // 
            // groupBox_item
            // 
            this.groupBox_item.Controls.Add(this.dataGridView_item);
            this.groupBox_item.ForeColor = System.Drawing.Color.White;
            this.groupBox_item.Location = new System.Drawing.Point(12, 276);
            this.groupBox_item.Name = "groupBox_item";
            this.groupBox_item.Size = new System.Drawing.Size(760, 220);
            this.groupBox_item.TabIndex = 2;
            this.groupBox_item.TabStop = false;
            this.groupBox_item.Text = "菜品明细";
            // 
            // dataGridView_item
            // 
            this.dataGridView_item.AllowUserToAddRows = false;
            this.dataGridView_item.AllowUserToDeleteRows = false;
            this.dataGridView_item.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_item.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_item.Name = "dataGridView_item";
            this.dataGridView_item.ReadOnly = true;
            this.dataGridView_item.RowTemplate.Height = 23;
            this.dataGridView_item.TabIndex = 0;
            // 
            // groupBox_payment
            // 
            this.groupBox_payment.Controls.Add(this.dataGridView_payment);
            this.groupBox_payment.ForeColor = System.Drawing.Color.White;
            this.groupBox_payment.Location = new System.Drawing.Point(12, 502);
            this.groupBox_payment.Name = "groupBox_payment";
            this.groupBox_payment.Size = new System.Drawing.Size(760, 130);
            this.groupBox_payment.TabIndex = 3;
            this.groupBox_payment.TabStop = false;
            this.groupBox_payment.Text = "付款明细";
            // 
            // dataGridView_payment
            // 
            this.dataGridView_payment.AllowUserToAddRows = false;
            this.dataGridView_payment.AllowUserToDeleteRows = false;
            this.dataGridView_payment.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_payment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_payment.Name = "dataGridView_payment";
            this.dataGridView_payment.ReadOnly = true;
            this.dataGridView_payment.RowTemplate.Height = 23;
            this.dataGridView_payment.TabIndex = 0;
            // 
            // check_detail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(784, 644);
            this.Controls.Add(this.groupBox_payment);
            this.Controls.Add(this.groupBox_item);
            this.Controls.Add(this.groupBox_amount);
            this.Controls.Add(this.groupBox_check);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "check_detail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "账单明细";
            this.groupBox_item.ResumeLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_item)).EndInit();
            this.groupBox_payment.ResumeLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_payment)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox groupBox_check;
        private System.Windows.Forms.GroupBox groupBox_amount;
        private System.Windows.Forms.GroupBox groupBox_item;
        /// <summary>
        /// The constructor fills this with one row per history_order_detail row of the bill, in
        /// order_detail_id order. It is docked to fill groupBox_item, so it takes that box's inner
        /// width.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView_item;
        private System.Windows.Forms.GroupBox groupBox_payment;
        /// <summary>
        /// Holds one row per payment of the bill, in payment_time order.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView_payment;

        #endregion
    }
}
