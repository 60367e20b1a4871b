/*
 * Runs each of the eleven reports on the second tab of report_query over 2026-03-01 to 03-02 and
 * compares the grid text with fixed expected values. Report sets the dialog's filters, calls the
 * query handler and returns the grid as rows of strings, header row first. Flat joins those rows
 * with commas and newlines, so a whole table compares as one string.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using cry_manage;
using Xunit;

namespace Tests
{
    /// <summary>The eleven reports of the bill search dialog's second tab, over the fixture's 2026-03-01 and 02.</summary>
    public class ReportTabTests
    {
        /// <summary>
        /// index picks the report in comboBox_report_class; rvc and param are indexes into
        /// comboBox_rp_rvc and comboBox_rp_param, where a param of -1 leaves that combo as it is;
        /// perDay ticks checkBox_date.
        /// </summary>
        static string[][] Report(int index, int rvc = 0, int param = -1, bool perDay = false)
        {
            DataTable shown = null;
            Ui.Run(() =>
            {
                report_query rq = new report_query();
                rq.Show();
                Ui.Field<TabControl>(rq, "tabControl1").SelectedIndex = 1;
                Ui.Field<ComboBox>(rq, "comboBox_report_class").SelectedIndex = index;
                Ui.Field<DateTimePicker>(rq, "dateTimePicker_from").Value = new DateTime(2026, 3, 1);
                Ui.Field<DateTimePicker>(rq, "dateTimePicker_to").Value = new DateTime(2026, 3, 2);
                Ui.Field<ComboBox>(rq, "comboBox_rp_rvc").SelectedIndex = rvc;
                if (param >= 0) Ui.Field<ComboBox>(rq, "comboBox_rp_param").SelectedIndex = param;
                Ui.Field<CheckBox>(rq, "checkBox_date").Checked = perDay;
                // Ui.Call invokes the handler by reflection with a null sender and empty event
                // args.
                Ui.Call(rq, "button_rp_query_Click");
                shown = Ui.Grid(Ui.Field<DataGridView>(rq, "dataGridView2"));
                rq.Close();
            });
            // The header row holds the column names, and each later row holds every cell as text;
            // Ui.Grid has already turned null cells into empty strings.
            return new[] { shown.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray() }
                .Concat(shown.Rows.Cast<DataRow>().Select(r => r.ItemArray.Select(v => v.ToString()).ToArray())).ToArray();
        }

        static string Flat(string[][] rows)
        {
            return string.Join("\n", rows.Select(r => string.Join(",", r)));
        }

        [Fact]
        public void PayStyle()
        {
            // 36.11% is 78 of 216 and 63.89% is 138 of 216; the total row has an empty ID and an
            // empty percentage.
            Assert.Equal("ID,名称,金额,百分比\n1,现金,78,36.11%\n2,银行卡,138,63.89%\n,所有总计,216,", Flat(Report(0)));
            Assert.Equal("ID,名称,金额,百分比\n1,现金,18,19.15%\n2,银行卡,76,80.85%\n,所有总计,94,", Flat(Report(0, rvc: 2)));
            // Cashier 101 (张三) took only the 62 by card.
            Assert.Equal("ID,名称,金额,百分比\n1,现金,0,0.00%\n2,银行卡,62,100.00%\n,所有总计,62,", Flat(Report(0, param: 1)));
        }

        [Fact]
        public void PayStylePerDayColumns()
        {
            // With perDay, one column per day follows: 154.00 on the first day is 78 in cash plus
            // 76 by card.
            Assert.Equal("ID,名称,金额,百分比,2026/3/1,2026/3/2\n1,现金,78,36.11%,78.00,0.00\n2,银行卡,138,63.89%,76.00,62.00\n,所有总计,216,,154.00,62.00",
                Flat(Report(0, perDay: true)));
        }

        [Fact]
        public void GroupAnalysis()
        {
            // 40.00 is 4 of 10 units and 70.87 is 146 of 206 in amount.
            Assert.Equal("ID,名称,数量,数量百分比,金额,金额百分比\n1,热菜,4.00,40.00,146.00,70.87\n2,酒水,6.00,60.00,60.00,29.13\n,所有总计,10.00,,206.00,", Flat(Report(1)));
            // Skip(1).Take(1) keeps only the first data row.
            Assert.Equal("1,川菜,2.00,28.57,70.00,58.33", Flat(Report(1, rvc: 1, param: 1).Skip(1).Take(1).ToArray()));
        }

        [Fact]
        public void ItemSales()
        {
            string[][] rows = Report(2);
            // 21.43% is 3 of 14 units and 53.27% is 114 of 214.
            Assert.Equal("101,宫保鸡丁,份,38.00,3,21.43%,114,53.27%", string.Join(",", rows[1]));
            Assert.Equal(",所有总计,,,14,,214,", string.Join(",", rows.Last()));
        }

        [Fact]
        public void SalesAnalysis()
        {
            Assert.Equal("214.00,6.00,4.00,32.00,216.00,216.00", string.Join(",", Report(3)[1]));
            Assert.Equal("94.00,0.00,0.00,0.00,94.00,94.00", string.Join(",", Report(3, rvc: 2)[1]));
        }

        [Fact]
        public void ReturnItemList()
        {
            string[][] rows = Report(4);
            Assert.Equal(2, rows.Length);
            Assert.Equal(new[] { "1", "大厅", "1", "A1", "1", "1", "101", "张三", "102", "鱼香肉丝", "1.00", "32.00", "上菜太慢", "102", "李四" }, rows[1].Take(15));
            // With param 2 the grid holds only the no-data note, in its first cell.
            Assert.Equal("没有相关数据！", Report(4, param: 2)[1][0]);
        }

        [Fact]
        public void SalesPeriodsAndEmployeeSales()
        {
            // 24.40 is 122.00 over 5 and 61.00 is 122.00 over 2.
            Assert.Equal("1,午市,122.00,5,24.40,2,61.00,2,61.00\n2,晚市,94.00,4,23.50,2,47.00,1,94.00", Flat(Report(5).Skip(1).ToArray()));
            Assert.Equal("101,张三,122.00,5,24.40,2,61.00,2,61.00\n102,李四,94.00,4,23.50,2,47.00,1,94.00", Flat(Report(6).Skip(1).ToArray()));
        }

        [Fact]
        public void EmployeeItemSales()
        {
            Assert.Equal("101,宫保鸡丁,38.00,份,1.00,38.00\n102,鱼香肉丝,32.00,份,1.00,32.00\n201,青岛啤酒,10.00,瓶,5.00,50.00\n,所有总计,,,7.00,120.00",
                Flat(Report(7, param: 1).Skip(1).ToArray()));
        }

        [Fact]
        public void CashBoxList()
        {
            // 62.96% is 136 of 216 and 37.04% is 80 of 216.
            Assert.Equal("1,POS1,136,62.96%\n2,POS2,80,37.04%\n,所有总计,216,", Flat(Report(8).Skip(1).ToArray()));
        }

        [Fact]
        public void PaymentsOfOneTender()
        {
            string[][] rows = Report(9, param: 0);
            // Column 4 holds each payment's amount; 60 plus 18 gives the 78 cash total that
            // PayStyle shows.
            Assert.Equal(new[] { "60", "18", "78" }, rows.Skip(1).Select(r => r[4]));
            Assert.Equal("2", rows[2][3]);
        }

        [Fact]
        public void TimeClock()
        {
            // Length - 1 drops the header row, which leaves three clock rows.
            Assert.Equal(3, Report(10).Length - 1);
            Assert.Equal(new[] { "101", "101" }, Report(10, param: 1).Skip(1).Select(r => r[0]));
        }
    }
}
