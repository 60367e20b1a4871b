/*
 * Checks the report window's review node: with DZDP_ID set to 1001 in macros, gDgv lists two
 * reviews as name|number|text|time. Without the macro, the grid holds only the dzdppl_no_id note
 * followed by three empty cells.
 */
using System.Linq;
using cry_manage;
using Xunit;

namespace Tests
{
    public class ReviewTests
    {
        static string Reviews()
        {
            string shown = null;
            Ui.Run(() => Ui.LogIn("999", "", v =>
            {
                // Selecting the node by its resource text runs it before the grid is read.
                Ui.Select(v, Ui.Res("v_node_dzdppl"));
                shown = string.Join("\n", Ui.Grid(Ui.Field<System.Windows.Forms.DataGridView>(v, "gDgv")).Rows
                    .Cast<System.Data.DataRow>().Select(r => string.Join("|", r.ItemArray)));
            }));
            return shown;
        }

        [Fact]
        public void ReviewNodeShowsTheReviewsOfTheShopInDzdpId()
        {
            Db.Exec("INSERT INTO macros VALUES ('DZDP_ID', '1001')");
            try
            {
                Assert.Equal("小王|453|宫保鸡丁很好吃，上菜有点慢。|2026-03-01 13:05\nfoodie|545|Great beer & service <3|2026-03-02 14:20", Reviews());
            }
            finally
            {
                // The macro is removed in finally, so the no-ID case below and other tests run
                // without it.
                Db.Exec("DELETE FROM macros WHERE macros_name = 'DZDP_ID'");
            }
            Assert.Equal(Ui.Res("dzdppl_no_id") + "|||", Reviews());
        }
    }
}
