/*
 * Drives the report window through three areas: template reports of report_class 2, the report
 * settings dialog with its add, modify and delete, and the bill search dialog with its filters and
 * bill deletion. Each test inserts the rows it needs with Db and deletes or restores them in a
 * finally block, so the shared test database stays as the other tests expect. Dialogs and message
 * boxes are answered by Ui.When and Ui.Message handlers. These handlers are registered before the
 * call that opens them and are matched in the order they were added. Limited users are checked to
 * get str_note_noaccess before user 999 does the work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using cry_manage;
using CrystalDecisions.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>Template reports, report settings and bill search, from the report window.</summary>
    public class ReportWindowTests
    {
        /// <summary>
        /// Returns each item as the combo displays it, through GetItemText.
        /// </summary>
        static string[] Items(ComboBox combo)
        {
            return combo.Items.Cast<object>().Select(combo.GetItemText).ToArray();
        }

        [Fact]
        public void TemplateReportsShowTheirFiltersAndHandTheirParametersToTheViewer()
        {
            // The template is written to the startup folder; the checks below look only at the
            // parameters handed to the viewer, not at the file's content.
            string template = Path.Combine(Application.StartupPath, "tpl_test.rpt");
            File.WriteAllText(template, "template");
            // This creates six reports, T0 to T5, with every filter on; number_range_type follows
            // i from 0 to 5, so each kind of number filter gets one report.
            for (int i = 0; i < 6; i++)
            {
                // The last one names its template by its full path, as the file dialog of report_modify does.
                Db.Exec("INSERT INTO report (report_name, report_class_id, is_date_range, is_rvc_range, is_number_range, number_range_type, template_filename) VALUES (?, 2, 1, 1, 1, ?, ?)", "T" + i, i, i == 5 ? template : "tpl_test.rpt");
            }
            // NOFILE names a template file that is never created, which leads to the single
            // message checked below.
            Db.Exec("INSERT INTO report (report_name, report_class_id, template_filename) VALUES ('NOFILE', 2, 'missing_test.rpt')");
            string[] labels = new string[6];
            string[][] lists = new string[7][];
            string employees = null, subGroup = null, fullPath = null, noFile = null;
            string[] messages = null;
            bool[] shown = null;
            // The finally deletes every class-2 report, so these inserts do not remain for other
            // tests when an assertion fails.
            try
            {
                Ui.Run(() => Ui.LogIn("999", "", v =>
                {
                    for (int i = 0; i < 6; i++)
                    {
                        // Selecting the node runs that report, which sets label_number and fills
                        // comboBox_value_from for its number_range_type.
                        Ui.Select(v, "T" + i);
                        labels[i] = Ui.Field<Label>(v, "label_number").Text;
                        lists[i] = Items(Ui.Field<ComboBox>(v, "comboBox_value_from"));
                        if (i == 0)
                        {
                            shown = new[] { "label_date", "label_rvc", "label_number" }.Select(n => Ui.Field<Label>(v, n).Visible).ToArray();
                            // Query reruns T0 over 2026-03-01 to 03-02; the viewer text then lists
                            // the parameters handed over, with both times at 6:00.
                            Ui.Query(v, new DateTime(2026, 3, 1), new DateTime(2026, 3, 2));
                            employees = Ui.Field<CrystalReportViewer>(v, "crystalReportViewer1").Text;
                        }
                        if (i == 4)
                        {
                            // For type 4 the to-combo holds different items from the from-combo:
                            // 炒菜 against the two groups.
                            lists[6] = Items(Ui.Field<ComboBox>(v, "comboBox_value_to"));
                            subGroup = Ui.Field<CrystalReportViewer>(v, "crystalReportViewer1").Text;
                        }
                        if (i == 5) fullPath = Ui.Field<CrystalReportViewer>(v, "crystalReportViewer1").Text;
                    }
                    // The viewer is read again after the failing selection, because the window
                    // puts a new viewer control on tabPage1.
                    CrystalReportViewer before = Ui.Field<CrystalReportViewer>(v, "crystalReportViewer1");
                    messages = Ui.Messages(() => Ui.Select(v, "NOFILE")).ToArray();
                    CrystalReportViewer after = Ui.Field<CrystalReportViewer>(v, "crystalReportViewer1");
                    Assert.NotSame(before, after);
                    Assert.Same(Ui.Field<TabPage>(v, "tabPage1"), after.Parent);
                    noFile = after.Text;
                    // After the missing template, the date filter label is hidden again.
                    Assert.False(Ui.Field<Label>(v, "label_date").Visible);
                }));
            }
            finally
            {
                Db.Exec("DELETE FROM report WHERE report_class_id = 2");
            }
            Assert.Equal(new[] { true, true, true }, shown);
            // The labels follow number_range_type 0 to 5, and types 4 and 5 share v_label_main.
            Assert.Equal(new[] { "v_label_emp", "v_label_period", "v_label_item", "v_label_pos", "v_label_main", "v_label_main" }.Select(Ui.Res), labels);
            Assert.Equal(new[] { "张三", "李四", "王五", "赵六", "管理员" }, lists[0]);
            Assert.Equal(new[] { "午市", "晚市" }, lists[1]);
            Assert.Equal(new[] { "宫保鸡丁", "鱼香肉丝", "青岛啤酒", "米饭" }, lists[2]);
            Assert.Equal(new[] { "POS1", "POS2" }, lists[3]);
            Assert.Equal(new[] { "热菜", "酒水" }, lists[4]);
            Assert.Equal(new[] { "热菜", "酒水" }, lists[5]);
            Assert.Equal(new[] { "炒菜" }, lists[6]);
            // For T0 this is the template name, then times 2026-03-01 06:00 to 2026-03-02 06:00,
            // rvc ids 1 to 2, numbers 101 to 999 and printer 管理员, one per line.
            Assert.Equal("tpl_test.rpt\r\ns_time = 2026/3/1 6:00:00\r\ne_time = 2026/3/2 6:00:00\r\ns_rvcid = 1\r\ne_rvcid = 2\r\n"
                + "s_number = 101\r\ne_number = 999\r\nprinter = 管理员\r\n", employees);
            Assert.Contains("s_number = 11\r\ne_number = 11\r\n", subGroup);
            Assert.StartsWith("tpl_test.rpt\r\ns_time = 2026/3/1 6:00:00\r\n", fullPath);
            Assert.Single(messages);
            Assert.Contains("missing_test.rpt", messages[0]);
            Assert.Equal("", noFile);
        }

        /// <summary>
        /// Reads the report rows whose names start with RS, which are the names the settings test
        /// gives its report.
        /// </summary>
        static DataTable Reports()
        {
            DataTable t = new DataTable();
            using (var conn = new System.Data.Odbc.OdbcConnection(login.sql_conn_str))
            {
                new System.Data.Odbc.OdbcDataAdapter("SELECT report_name, report_class_id, is_date_range, is_rvc_range, template_filename FROM report WHERE report_name LIKE 'RS%'", conn).Fill(t);
            }
            return t;
        }

        [Fact]
        public void ReportSettingsAddModifyAndDeleteAReport()
        {
            Ui.Run(() =>
            {
                // User 101 logs in but gets only str_note_noaccess from the settings button.
                Assert.Equal(new[] { Ui.Res("str_note_noaccess") }, Ui.Messages(() => Ui.LogIn("101", "1", v => Ui.Call(v, "button_set_Click"))));

                Ui.LogIn("999", "", v =>
                {
                    Ui.When<report_set>(rs =>
                    {
                        ListBox list = Ui.Field<ListBox>(rs, "listBox_report");
                        // The first OK is refused with rm_error_1 because the name is empty, and
                        // the second with rm_error_2 because only the name is set. With a file
                        // name and the date filter, the third OK saves and shows rs_error_3.
                        Ui.When<report_modify>(rm =>
                        {
                            Assert.Equal(new[] { Ui.Res("rm_error_1") }, Ui.Messages(() => Ui.Call(rm, "button_ok_Click")));
                            Ui.Field<TextBox>(rm, "textBox_report_name").Text = "RS1";
                            Assert.Equal(new[] { Ui.Res("rm_error_2") }, Ui.Messages(() => Ui.Call(rm, "button_ok_Click")));
                            Ui.Field<TextBox>(rm, "textBox_filename").Text = "rs.rpt";
                            Ui.Field<CheckBox>(rm, "checkBox_date").Checked = true;
                            Assert.Equal(new[] { Ui.Res("rs_error_3") }, Ui.Messages(() => Ui.Call(rm, "button_ok_Click")));
                        });
                        Ui.Call(rs, "button_add_Click");
                        // RS1,1,True,False means class id 1, date range on and rvc range off.
                        Assert.Equal("RS1,1,True,False,rs.rpt", string.Join(",", Reports().Rows[0].ItemArray));
                        Assert.Contains("RS1", list.Items.Cast<object>().Select(o => o.ToString()));

                        list.SelectedIndex = list.Items.IndexOf("RS1");
                        Ui.When<report_modify>(rm =>
                        {
                            Assert.True(Ui.Field<CheckBox>(rm, "checkBox_date").Checked);
                            Ui.Field<TextBox>(rm, "textBox_report_name").Text = "RS2";
                            Ui.Field<CheckBox>(rm, "checkBox_rvc").Checked = true;
                            // Class index 2 is stored as report_class_id 3, as the row read after
                            // the modify shows.
                            Ui.Field<ComboBox>(rm, "comboBox_report_class").SelectedIndex = 2;
                            Assert.Equal(new[] { Ui.Res("rs_error_3") }, Ui.Messages(() => Ui.Call(rm, "button_ok_Click")));
                        });
                        Ui.Call(rs, "button_modify_Click");
                        Assert.Equal("RS2,3,True,True,rs.rpt", string.Join(",", Reports().Rows[0].ItemArray));

                        // Picks class index 2, the class RS2 was moved to, before RS2 is looked up
                        // in the list.
                        Ui.Field<ComboBox>(rs, "comboBox_report_class").SelectedIndex = 2;
                        list.SelectedIndex = list.Items.IndexOf("RS2");
                        // Handlers match in the order added, so Yes answers the delete
                        // confirmation and the OK from Messages answers the rs_error_3 note that
                        // follows.
                        Ui.Message(DialogResult.Yes);
                        Assert.Equal(new[] { Ui.Res("rs_error_3") }, Ui.Messages(() => Ui.Call(rs, "button_delete_Click")));
                        Assert.Empty(Reports().Rows);
                        Assert.DoesNotContain("RS2", list.Items.Cast<object>().Select(o => o.ToString()));
                        rs.Close();
                    });
                    // Ctrl+D is sent straight to the window's key handler, with the window as
                    // sender.
                    Ui.Call(v, "viewReport_KeyDown", v, new KeyEventArgs(Keys.Control | Keys.D));
                });
            });
            // Without any report category the settings open with empty lists.
            string lists = null;
            // report_class is copied aside and emptied, then restored in finally, to check that
            // the settings open with both lists empty.
            Db.Exec("CREATE TABLE report_class_saved AS SELECT * FROM report_class");
            Db.Exec("DELETE FROM report_class");
            try
            {
                Ui.Run(() => Ui.LogIn("999", "", v =>
                {
                    Ui.When<report_set>(rs =>
                    {
                        // Records combo and list counts as combo/list, expected to be 0/0.
                        lists = Ui.Field<ComboBox>(rs, "comboBox_report_class").Items.Count + "/" + Ui.Field<ListBox>(rs, "listBox_report").Items.Count;
                        rs.Close();
                    });
                    Ui.Call(v, "button_set_Click");
                }));
            }
            finally
            {
                Db.Exec("INSERT INTO report_class SELECT * FROM report_class_saved");
                Db.Exec("DROP TABLE report_class_saved");
            }
            Assert.Equal("0/0", lists);
        }

        static DataTable Bills(report_query rq)
        {
            return Ui.Grid(Ui.Field<DataGridView>(rq, "dataGridView1"));
        }

        [Fact]
        public void BillSearchFiltersTheDaysBills()
        {
            string[] all = null, period = null, check = null, waiter = null, rvc = null;
            Ui.Run(() =>
            {
                // User 104 gets only str_note_noaccess from the bill search button.
                Assert.Equal(new[] { Ui.Res("str_note_noaccess") }, Ui.Messages(() => Ui.LogIn("104", "4", v => Ui.Call(v, "button_check_Click"))));
                Ui.LogIn("999", "", v =>
                {
                    Ui.When<report_query>(rq =>
                    {
                        // Each bill is keyed by its first and fourth columns; the fourth is the
                        // column the delete test matches against the check id.
                        Func<string[]> keys = () => Bills(rq).Rows.Cast<DataRow>().Select(r => r[0] + "/" + r[3]).ToArray();
                        Ui.Field<DateTimePicker>(rq, "dateTimePicker1").Value = new DateTime(2026, 3, 1);
                        all = keys();
                        // Sets the named combo to index and every other filter combo to 0 before
                        // querying, so only one filter differs from 0 at a time.
                        Action<string, int> filter = (combo, index) =>
                        {
                            foreach (string c in new[] { "comboBox_period", "comboBox_check", "comboBox_waiter", "comboBox_rvc" })
                                Ui.Field<ComboBox>(rq, c).SelectedIndex = c == combo ? index : 0;
                            Ui.Call(rq, "button_query_Click");
                        };
                        filter("comboBox_period", 1);
                        period = keys();
                        // IndexOf is given the number 1002 itself, not a string, and the expected
                        // result shows that it finds the item.
                        filter("comboBox_check", Ui.Field<ComboBox>(rq, "comboBox_check").Items.IndexOf(1002));
                        check = keys();
                        filter("comboBox_waiter", Ui.Field<ComboBox>(rq, "comboBox_waiter").Items.IndexOf("张三"));
                        waiter = keys();
                        filter("comboBox_rvc", 2);
                        rvc = keys();
                        rq.Close();
                    });
                    Ui.Call(v, "button_check_Click");
                });
            });
            // On 2026-03-01 bill 1 has one check and bill 2 is split into two checks.
            Assert.Equal(new[] { "1/1", "2/1", "2/2" }, all);
            Assert.Equal(new[] { "1/1" }, period);
            Assert.Equal(new[] { "2/1", "2/2" }, check);
            Assert.Equal(new[] { "1/1" }, waiter);
            Assert.Equal(new[] { "2/1", "2/2" }, rvc);
        }

        [Fact]
        public void DeletingABillRemovesItsHeadDetailAndPayments()
        {
            // Order 9 is split in two checks; the second is deleted.
            Db.Exec("INSERT INTO history_order_head (order_head_id, check_id, check_number, table_id, rvc_center_id, open_employee_id, order_start_time, order_end_time) VALUES (9, 1, 1009, 1, 1, 101, '2026-04-01 12:00:00', '2026-04-01 13:00:00'), (9, 2, 1009, 1, 1, 101, '2026-04-01 12:00:00', '2026-04-01 13:00:00')");
            Db.Exec("INSERT INTO history_order_detail (order_head_id, check_id, menu_item_id, actual_price) VALUES (9, 1, 101, 38), (9, 2, 201, 10)");
            Db.Exec("INSERT INTO payment (order_head_id, check_id, rvc_center_id, tender_media_id, total, payment_time) VALUES (9, 1, 1, 1, 38, '2026-04-01 13:00:00'), (9, 2, 1, 1, 10, '2026-04-01 13:00:00')");
            // left(check) counts order 9's rows for that check in head, detail and payment, for
            // example 1,1,1 before any delete.
            Func<int, string> left = check => string.Join(",", new[] { "history_order_head", "history_order_detail", "payment" }.Select(t => Db.Scalar("SELECT COUNT(*) FROM " + t + " WHERE order_head_id = 9 AND check_id = " + check)));
            // Logs in, shows the bills of 2026-04-01, selects the row whose fourth column is 2 and
            // calls delete. An empty expected list means the confirmation is answered Yes and no
            // further message is allowed.
            Action<string, string, string[]> delete = (id, pwd, expected) => Ui.LogIn(id, pwd, v =>
            {
                Ui.When<report_query>(rq =>
                {
                    Ui.Field<DateTimePicker>(rq, "dateTimePicker1").Value = new DateTime(2026, 4, 1);
                    Ui.Field<DataGridView>(rq, "dataGridView1").Rows.Cast<DataGridViewRow>().First(r => r.Cells[3].Value.ToString() == "2").Selected = true;
                    if (expected.Length == 0) Ui.Message(DialogResult.Yes);
                    Assert.Equal(expected, Ui.Messages(() => Ui.Call(rq, "button_del_Click"), expected.Length));
                    rq.Close();
                });
                Ui.Call(v, "button_check_Click");
            });
            // User 101 is refused, so all three rows of check 2 remain.
            Ui.Run(() => delete("101", "1", new[] { Ui.Res("str_note_noaccess") }));
            Assert.Equal("1,1,1", left(2));
            Ui.Run(() => delete("999", "", new string[0]));
            // Check 2 loses its head, detail and payment rows, while check 1 of the same order
            // keeps its own.
            Assert.Equal("0,0,0", left(2));
            Assert.Equal("1,1,1", left(1));
            // A day without bills shows the one-column note, which is no bill to delete.
            List<string> said = null;
            Ui.Run(() => Ui.LogIn("999", "", v =>
            {
                Ui.When<report_query>(rq =>
                {
                    // 2026-05-01 has no bills, so row 0 is the note row, and delete answers with
                    // only rq_delete.
                    Ui.Field<DateTimePicker>(rq, "dateTimePicker1").Value = new DateTime(2026, 5, 1);
                    Ui.Field<DataGridView>(rq, "dataGridView1").Rows[0].Selected = true;
                    // The dialog is closed in finally even when the call throws, so
                    // button_check_Click can return and LogIn can close the report window.
                    try { said = Ui.Messages(() => Ui.Call(rq, "button_del_Click")); }
                    finally { rq.Close(); }
                });
                Ui.Call(v, "button_check_Click");
            }));
            Assert.Equal(new[] { Ui.Res("rq_delete") }, said);
        }
    }
}
