/*
 * xUnit tests that open the report windows from a logged-in session, run their handlers and read
 * their controls. They check four things: the tab-separated export of the daily summary, that an
 * unconfirmed export writes nothing, that the bill detail window shows only its own bill's items
 * and payments, and that a report chosen in report_detail reaches the viewer with the ranges from
 * the parameter dialog. The last test adds its own report rows and template file, and removes the
 * rows again in a finally block.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using cry_manage;
using CrystalDecisions.Windows.Forms;
using Xunit;

namespace Tests
{
    public class ExportAndDetailWindowTests
    {
        [Fact]
        public void ExportWritesTheGridHeadersAndRowsToTheChosenFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "export_test.xls");
            // Deleting the file first means one left by an earlier run cannot make the assertions
            // pass.
            File.Delete(file);
            Ui.Run(() => Ui.LogIn("999", "", v =>
            {
                Ui.Select(v, Ui.Res("v_node_mryysrhz"));
                Ui.Query(v, new DateTime(2026, 3, 1), new DateTime(2026, 3, 3));
                Ui.SaveAs(file);
                Assert.Equal(new[] { Ui.Res("excel_done") }, Ui.Messages(() => Ui.Call(v, "button_excel_Click")));
            }));
            // The file is read as UTF-16, the encoding DataGridViewToExcel writes.
            string[] lines = File.ReadAllLines(file, Encoding.Unicode);
            // The four lines are the header, one line per day in the range, and a total line. Here
            // the days are 2026-03-01 and 2026-03-02, whose 154.00 and 62.00 add up to the total's
            // 216.00.
            Assert.Equal(4, lines.Length);
            Assert.StartsWith(Ui.Res("vr_rhz_date") + "\t" + Ui.Res("vr_rhz_dayamount") + "\t", lines[0]);
            Assert.EndsWith("\t热菜\t酒水\t现金\t银行卡", lines[0]);
            Assert.Equal("2026-03-01\t154.00\t6\t2\t4.00\t6.00\t0\t114.00\t30.00\t78.00\t76.00", lines[1]);
            Assert.StartsWith("2026-03-02\t62.00\t", lines[2]);
            Assert.Equal(Ui.Res("v_rhz_total") + "\t216.00\t9\t3\t4.00\t6.00\t0.00\t146.00\t60.00\t78.00\t138.00", lines[3]);
        }

        [Fact]
        public void CancellingTheSaveDialogWritesNothing()
        {
            Ui.Run(() => Ui.LogIn("999", "", v =>
            {
                Ui.Select(v, Ui.Res("v_node_mryysrhz"));
                Ui.SaveAs(null);
                // No message at all may appear: when the dialog is not confirmed,
                // DataGridViewToExcel returns before writing and before showing excel_done.
                Assert.Empty(Ui.Messages(() => Ui.Call(v, "button_excel_Click"), 0));
            }));
        }

        [Fact]
        public void BillDetailShowsItsOwnItemsAndPayments()
        {
            DataTable items = null, payments = null;
            string labels = null;
            int[] widths = null;
            Ui.Run(() => Ui.LogIn("999", "", v =>
            {
                Ui.When<report_query>(rq =>
                {
                    Ui.Field<DateTimePicker>(rq, "dateTimePicker1").Value = new DateTime(2026, 3, 1);
                    DataGridView grid = Ui.Field<DataGridView>(rq, "dataGridView1");
                    // The row is chosen by both its first and fourth cells, so the detail window
                    // checked below must belong to exactly that row's bill.
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == "2" && r.Cells[3].Value.ToString() == "2");
                    grid.CurrentCell = row.Cells[0];
                    Ui.When<check_detail>(cd =>
                    {
                        items = Ui.Grid(Ui.Field<DataGridView>(cd, "dataGridView_item"));
                        payments = Ui.Grid(Ui.Field<DataGridView>(cd, "dataGridView_payment"));
                        // The item grid is docked to fill its group box, so its width must equal
                        // the box's inner display width.
                        widths = new[] { "dataGridView_item", "groupBox_item" }.Select(n => Ui.Field<Control>(cd, n)).Select(c => c is GroupBox ? c.DisplayRectangle.Width : c.Width).ToArray();
                        // Label texts are joined with "|" so a check can end a value at the
                        // separator: "1002|" matches 1002 but not a longer number that starts with
                        // it.
                        labels = string.Join("|", cd.Controls.Cast<Control>().SelectMany(g => g.Controls.Cast<Control>()).OfType<Label>().Select(l => l.Text));
                        cd.Close();
                    });
                    Ui.Call(rq, "dataGridView1_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, row.Index));
                    rq.Close();
                });
                Ui.Call(v, "button_check_Click");
            }));
            // Items arrive in order_detail_id order, and their cells are read by the resource
            // names used as column aliases.
            Assert.Equal(new[] { "米饭", "青岛啤酒" }, items.Rows.Cast<DataRow>().Select(r => r[Ui.Res("cd_dt_itemname")].ToString()));
            Assert.Equal("4.00", items.Rows[0][Ui.Res("cd_dt_itemnum")]);
            Assert.Single(payments.Rows);
            Assert.Equal("现金", payments.Rows[0][Ui.Res("cd_pdt_paytype")]);
            Assert.Equal("18.00", payments.Rows[0][Ui.Res("cd_pdt_amount")]);
            Assert.Contains(Ui.Res("cd_label_checknum") + "1002|", labels);
            Assert.Contains(Ui.Res("cd_label_split") + "2|", labels);
            // The bill's single cash payment of 18.00 matches the amount shown as actually
            // received.
            Assert.Contains(Ui.Res("cd_label_actualget") + "18.00", labels);
            Assert.Equal(widths[1], widths[0]);
        }

        [Fact]
        public void ReportDetailRunsAReportThroughTheParameterDialogIntoTheViewer()
        {
            // ReportDocument.Load only needs the file to open, so any content will do.
            File.WriteAllText(Path.Combine(Application.StartupPath, "sales_test.rpt"), "template");
            // The two rows differ in their range flags: the first has date, rvc and number ranges,
            // and the second has only a number range, of type 5.
            Db.Exec("INSERT INTO report (report_name, report_class_id, is_date_range, is_rvc_range, is_number_range, number_range_type, template_filename) VALUES ('员工销售', 1, 1, 1, 1, 0, 'sales_test.rpt'), ('大类销售', 1, 0, 0, 1, 5, 'sales_test.rpt')");
            string shown = null, group = null;
            try
            {
                Ui.Run(() => Ui.LogIn("999", "", v =>
                {
                    rp_main main = new rp_main(Ui.Field<login>(v, "pri_login"));
                    Ui.When<report_detail>(rd =>
                    {
                        ListBox list = Ui.Field<ListBox>(rd, "listBox_report");
                        list.SelectedIndex = list.Items.IndexOf("员工销售");
                        Ui.When<parameter>(p =>
                        {
                            Ui.Field<ComboBox>(p, "comboBox_rvc_from").SelectedIndex = 1;
                            Ui.Field<ComboBox>(p, "comboBox_number_to").SelectedIndex = 1;
                            Ui.Call(p, "button_ok_Click");
                        });
                        Ui.Call(rd, "button_ok_Click");
                        shown = Ui.Field<CrystalReportViewer>(rd, "crystalReportViewer1").Text;
                        // A main-group report without dates: the group chosen in the first list is the range.
                        list.SelectedIndex = list.Items.IndexOf("大类销售");
                        Ui.When<parameter>(p => Ui.Call(p, "button_ok_Click"));
                        Ui.Call(rd, "button_ok_Click");
                        group = Ui.Field<CrystalReportViewer>(rd, "crystalReportViewer1").Text;
                        rd.Close();
                    });
                    Ui.Call(main, "button_sales_Click");
                }));
            }
            finally
            {
                // Deleting the rows in finally keeps them out of later tests even when an
                // assertion inside fails.
                Db.Exec("DELETE FROM report WHERE template_filename = 'sales_test.rpt'");
            }
            // The viewer's text begins with the template's file name, followed by one "name =
            // value" line per parameter.
            Assert.StartsWith("sales_test.rpt\r\n", shown);
            // Picking index 1 in comboBox_rvc_from and comboBox_number_to, and leaving the rest
            // unchanged, must lead to these four values.
            Assert.Contains("s_rvcid = 2\r\ne_rvcid = 2\r\ns_number = 101\r\ne_number = 102\r\n", shown);
            // With the dates left unchanged, the range ends one second before tomorrow, at the
            // last second of today.
            Assert.Contains("e_time = " + DateTime.Now.Date.AddDays(1).AddSeconds(-1), shown);
            // The report without a date range still receives a start date, 2000-01-01.
            Assert.Contains("s_time = " + new DateTime(2000, 1, 1) + "\r\n", group);
            Assert.Contains("s_number = 1\r\ne_number = 1\r\n", group);
        }
    }
}
