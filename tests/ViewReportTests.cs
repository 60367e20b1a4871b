/*
 * These tests log in through the Ui helpers and, inside the login callback, select report nodes by
 * resource key, query date ranges and read the `gDgv` grid back as text. Results are captured into
 * locals and asserted after `Ui.Run` returns. `CalendarMode` switches the `USE_SALE_TIME` macro
 * off around a body and restores it afterwards. The date-button checks invoke click handlers by
 * name and compare the two date pickers against ranges computed from the clock.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using cry_manage;
using Xunit;

namespace Tests
{
    /// <summary>The report window's jobs on the fixture, through the forms as login opens them.</summary>
    public class ViewReportTests
    {
        static string Flat(DataTable t)
        {
            // Produces a header line of column names, then one comma-joined line per row, joined
            // by newlines. Null or DBNull cells print as empty text, which is why the `A2` row in
            // the expected output reads `2,A2,,,,,,`.
            return string.Join("\n", new[] { string.Join(",", t.Columns.Cast<DataColumn>().Select(c => c.ColumnName)) }
                .Concat(t.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray))));
        }

        static string Grid(viewReport v)
        {
            return Flat(Ui.Grid(Ui.Field<DataGridView>(v, "gDgv")));
        }

        [Fact]
        public void LoginRefusesTrainingUsersAndClassesWithoutReportView()
        {
            Ui.Run(() =>
            {
                bool opened = false;
                // Each refused login must show exactly one no-access message. The callback flag
                // stays false only if the report window never opened.
                Assert.Equal(new[] { Ui.Res("str_note_noaccess") }, Ui.Messages(() => Ui.LogIn("103", "3", v => opened = true)));
                Assert.Equal(new[] { Ui.Res("str_note_noaccess") }, Ui.Messages(() => Ui.LogIn("102", "2", v => opened = true)));
                Assert.False(opened);
            });
        }

        [Fact]
        public void BuiltInGridReportsInSaleTimeMode()
        {
            string tables = null, months = null, major = null, family = null;
            // Each `Select` then `Query` pair must finish before `Grid` reads the grid, because
            // every query replaces the previous grid contents.
            Ui.Run(() => Ui.LogIn("999", "", v =>
            {
                Ui.Select(v, Ui.Res("v_node_ztxsfx"));
                Ui.Query(v, new DateTime(2026, 3, 1), new DateTime(2026, 3, 2));
                tables = Grid(v);
                Ui.Select(v, Ui.Res("v_node_myyysrhz"));
                Ui.Query(v, new DateTime(2026, 3, 1), new DateTime(2026, 3, 3));
                months = Grid(v);
                Ui.Select(v, Ui.Res("v_node_bbzfl"));
                Ui.Query(v, new DateTime(2026, 3, 1), new DateTime(2026, 3, 3));
                major = Grid(v);
                Ui.Select(v, Ui.Res("v_node_bbzhfl"));
                Ui.Query(v, new DateTime(2026, 3, 2), new DateTime(2026, 3, 3));
                family = Grid(v);
            }));
            Assert.Equal("ID,桌名,消费金额,单数,人数,开台次数,桌均消费,人均消费\n1,A1,60.00,1,2,1,60.00,30.00\n2,A2,,,,,,\n3,V1,94.00,2,4,1,94.00,23.50", tables);
            Assert.Equal("日期,营业额,人数,桌数,折扣,服务费,税,热菜,酒水,现金,银行卡\n2026-03,216.00,9,3,4.00,6.00,0.00,146.00,60.00,78.00,138.00\n合计,216.00,9,3,4.00,6.00,0.00,146.00,60.00,78.00,138.00", months);
            Assert.Equal("热菜,酒水,未分类\n146.00,60.00,8.00", major);
            Assert.Equal("川菜,啤酒,未分类\n32.00,30.00,", family);
        }

        /// <summary>Runs body with the macro USE_SALE_TIME set to 0, so dates are calendar days.</summary>
        static void CalendarMode(Action body)
        {
            // The `finally` block sets the value back to '1' even if the body throws, because the
            // sale-time tests run without changing the macro.
            Db.Exec("UPDATE macros SET macros_value = '0' WHERE macros_name = 'USE_SALE_TIME'");
            try { body(); }
            finally { Db.Exec("UPDATE macros SET macros_value = '1' WHERE macros_name = 'USE_SALE_TIME'"); }
        }

        [Fact]
        public void BuiltInGridReportInCalendarMode()
        {
            string major = null, days = null;
            CalendarMode(() => Ui.Run(() => Ui.LogIn("999", "", v =>
            {
                Ui.Select(v, Ui.Res("v_node_bbzfl"));
                Ui.Query(v, new DateTime(2026, 3, 1), new DateTime(2026, 3, 1));
                major = Grid(v);
                Ui.Select(v, Ui.Res("v_node_mryysrhz"));
                Ui.Query(v, new DateTime(2026, 3, 1), new DateTime(2026, 3, 1));
                days = Grid(v);
            })));
            Assert.Equal("热菜,酒水,未分类\n114.00,30.00,8.00", major);
            // Three lines means the header, one row for 2026-03-01 and the total row.
            Assert.Equal(3, days.Split('\n').Length);
            Assert.StartsWith("日期,营业额,人数,桌数,折扣,服务费,税,热菜,酒水,现金,银行卡\n2026-03-01,154.00,6,2,4.00,6.00,0,114.00,30.00,78.00,76.00\n合计,154.00,", days);
        }

        static DateTime[] DateButton(viewReport v, string button)
        {
            DataGridView grid = Ui.Field<DataGridView>(v, "gDgv");
            // Clearing the data source first means the `NotNull` check proves that the button
            // itself re-ran the query.
            grid.DataSource = null;
            Ui.Call(v, button);
            Assert.NotNull(grid.DataSource);
            return new[] { Ui.Field<DateTimePicker>(v, "dateTimePicker_from").Value.Date, Ui.Field<DateTimePicker>(v, "dateTimePicker_to").Value.Date };
        }

        static void CheckDateButtons(bool saleTime)
        {
            // `first` is the first day of the current month, for example 15 − 14 days on
            // 2026-03-15 gives 03-01.
            DateTime today = DateTime.Now.Date, first = today.AddDays(1 - today.Day);
            // The running business day began yesterday when it is still before start_time (06:00).
            DateTime day = saleTime && DateTime.Now.Hour < 6 ? today.AddDays(-1) : today;
            Ui.Run(() => Ui.LogIn("999", "", v =>
            {
                Ui.Select(v, Ui.Res("v_node_ztxsfx"));
                // Example: at 03:00 on 2026-03-15, sale-time mode expects [03-14, 03-15], an end
                // that is exclusive by one day. Calendar mode expects [03-15, 03-15].
                Assert.Equal(new[] { day, saleTime ? day.AddDays(1) : day }, DateButton(v, "button_today_Click"));
                Assert.Equal(new[] { day.AddDays(-1), saleTime ? day : day.AddDays(-1) }, DateButton(v, "button_yesterday_Click"));
                // In sale-time mode the month ends at the next month's first day. In calendar mode
                // it ends on the last day, for example 04-01 versus 03-31.
                Assert.Equal(new[] { first, saleTime ? first.AddMonths(1) : first.AddMonths(1).AddDays(-1) }, DateButton(v, "button_curmonth_Click"));
                Assert.Equal(new[] { first.AddMonths(-1), saleTime ? first : first.AddDays(-1) }, DateButton(v, "button_lastmonth_Click"));
            }));
        }

        [Fact]
        public void DateButtonsInSaleTimeMode()
        {
            CheckDateButtons(true);
        }

        [Fact]
        public void DateButtonsInCalendarMode()
        {
            CalendarMode(() => CheckDateButtons(false));
        }
    }
}
