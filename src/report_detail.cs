/*
 * Lists the reports of one category and shows the chosen one. The constructor fills ds_report and
 * adds each row's report_name to the list in row order. The OK button, or a double-click on the
 * list, passes ds_report and the list index to the parameter dialog. After a valid OK, the handler
 * loads that row's template into a fresh ReportDocument, sets its seven parameters and hands it to
 * the viewer.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace cry_manage
{
    /// <summary>
    /// Lists the reports of one category (report_class_id) and shows the chosen one in the viewer,
    /// with the ranges picked in the parameter dialog.
    /// </summary>
    public class report_detail : Form
    {
        private DataSet ds_report = new DataSet();
        /// <summary>
        /// Replaced after each valid OK in the parameter dialog; the previous document is disposed
        /// first.
        /// </summary>
        private ReportDocument rd = new ReportDocument();

        public report_detail(int report_class_id)
        {
            this.Icon = Properties.Resources.title_ico;
            // parameter reads the chosen row from a table of this name.
            ds_report.Tables.Add("report_detail");
            InitializeComponent();
            // A failed query is swallowed and leaves the table empty, so the list shows nothing
            // and OK has nothing to run.
            try
            {
                OdbcConnection conn = pri_db.getConn();
                // The table name is taken from login.reportstr and concatenated into the
                // statement; only the class id is bound as a marker.
                string sql = "select * from " + login.reportstr + " where report_class_id = ?";
                OdbcDataAdapter apt = new OdbcDataAdapter(sql, conn);
                apt.SelectCommand.Parameters.Add(new OdbcParameter("@report_class_id", report_class_id));
                apt.Fill(ds_report, "report_detail");
                conn.Close();
            }
            catch (Exception ee)
            {
                ee.GetBaseException();
            }
            // List index equals row index in ds_report, which parameter is given.
            foreach (DataRow row in ds_report.Tables["report_detail"].Rows)
            {
                listBox_report.Items.Add(row["report_name"]);
            }
            initShow();
        }

        private void initShow()
        {
            this.BackColor = Color.FromArgb(70, 70, 70);
            listBox_report.BackColor = Color.FromArgb(255, 255, 153);

            // The button takes the size of its background image. The two handlers below swap in
            // the hover image while the pointer is over it.
            button_ok.Height = Properties.Resources.sure_bkg.Height;
            button_ok.Width = Properties.Resources.sure_bkg.Width;
            button_ok.MouseEnter += new EventHandler(okEnter);
            button_ok.MouseLeave += new EventHandler(okLeave);
            button_ok.BackgroundImage = Properties.Resources.sure_bkg;
            button_ok.FlatStyle = FlatStyle.Popup;
            button_ok.Text = Properties.Resources.rm_btn_ok;
        }

        private void okLeave(object sender, EventArgs e)
        {
            ((Button)sender).BackgroundImage = Properties.Resources.sure_bkg;
        }

        private void okEnter(object sender, EventArgs e)
        {
            ((Button)sender).BackgroundImage = Properties.Resources.sure_in;
        }

        /// <summary>
        /// Asks for the report's ranges, then loads its template and shows it with them, as
        /// viewReport.displayCreport does.
        /// </summary>
        private void button_ok_Click(object sender, EventArgs e)
        {
            int index = listBox_report.SelectedIndex;
            // With no selection the index is -1 and nothing happens.
            if (index < 0)
            {
                return;
            }
            parameter param = new parameter(ds_report, index);
            // getParam is read after the modal dialog closes but before Dispose. A dialog closed
            // without a valid OK gives isOk 0, and the viewer keeps its current report.
            param.ShowDialog();
            pri_param pp = param.getParam();
            param.Dispose();
            if (pp.isOk != 1)
            {
                return;
            }

            // The viewer releases the old document before it is disposed, so it never holds a
            // disposed one.
            crystalReportViewer1.ReportSource = null;
            rd.Dispose();
            rd = new ReportDocument();
            try
            {
                // template_filename is taken relative to the program's folder. If the file is
                // missing, Load fails, the message is shown and the viewer stays empty.
                rd.Load(System.IO.Path.Combine(Application.StartupPath, ds_report.Tables["report_detail"].Rows[index]["template_filename"].ToString()));
                rd.SetParameterValue("s_time", pp.date_from);
                rd.SetParameterValue("e_time", pp.date_to);
                rd.SetParameterValue("s_rvcid", pp.rvc_from);
                rd.SetParameterValue("e_rvcid", pp.rvc_to);
                rd.SetParameterValue("s_number", pp.number_from);
                rd.SetParameterValue("e_number", pp.number_to);
                // The logged-in user's name is passed to the template's printer parameter.
                rd.SetParameterValue("printer", login.user_name);
                crystalReportViewer1.ReportSource = rd;
            }
            catch (Exception ex)
            {
                ex.GetBaseException();
                MessageBox.Show(ex.Message, Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void listBox_report_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The click handler reads neither argument, so the nulls do no harm; with no item
            // selected it still returns at once.
            button_ok_Click(null, null);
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
            this.listBox_report = new System.Windows.Forms.ListBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.SuspendLayout();
            // 
            // listBox_report
            // 
            this.listBox_report.FormattingEnabled = true;
            this.listBox_report.ItemHeight = 17;
            this.listBox_report.Location = new System.Drawing.Point(12, 12);
            this.listBox_report.Name = "listBox_report";
            this.listBox_report.Size = new System.Drawing.Size(220, 395);
            this.listBox_report.TabIndex = 1;
            this.listBox_report.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox_report_MouseDoubleClick);
            // 
            // button_ok
            // 
            this.button_ok.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_ok.Location = new System.Drawing.Point(78, 420);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(87, 33);
            this.button_ok.TabIndex = 2;
            this.button_ok.Text = "     确   定";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer1.DisplayGroupTree = false;
            this.crystalReportViewer1.Location = new System.Drawing.Point(248, 12);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.SelectionFormula = "";
            this.crystalReportViewer1.ShowGroupTreeButton = false;
            this.crystalReportViewer1.ShowRefreshButton = false;
            this.crystalReportViewer1.Size = new System.Drawing.Size(520, 456);
            this.crystalReportViewer1.TabIndex = 3;
            this.crystalReportViewer1.ViewTimeSelectionFormula = "";
            // 
            // report_detail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(780, 480);
            this.Controls.Add(this.crystalReportViewer1);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.listBox_report);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "report_detail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "报表";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.ListBox listBox_report;
        private System.Windows.Forms.Button button_ok;
        /// <summary>
        /// Shows whatever ReportDocument the OK handler assigns, and is cleared before each new
        /// one.
        /// </summary>
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;

        #endregion
    }
}
