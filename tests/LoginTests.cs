/*
 * Checks that account 999 with a wrong password gets only the login_error message and no report
 * window, while an empty password opens the window and its seven-node report tree.
 */
using System.Windows.Forms;
using cry_manage;
using Xunit;

namespace Tests
{
    public class LoginTests
    {
        [Fact]
        public void RightPasswordOpensTheReportWindowAndAWrongOneDoesNot()
        {
            Ui.Run(() =>
            {
                TreeNodeCollection nodes = null;
                Assert.Equal(new[] { Ui.Res("login_error") }, Ui.Messages(() =>
                    Ui.LogIn("999", "wrong", v => nodes = Ui.Field<TreeView>(v, "treeView1").Nodes)));
                Assert.Null(nodes);

                // A count of 0 registers no answer, so any message box here would be recorded as
                // unexpected and fail Ui.Run.
                Assert.Empty(Ui.Messages(() => Ui.LogIn("999", "", v => nodes = Ui.Field<TreeView>(v, "treeView1").Nodes), 0));
                Assert.Equal(7, nodes.Count);
                Assert.Equal(Ui.Res("v_node"), nodes[0].Text);
                Assert.Equal("销售", nodes[1].Text);
            });
        }
    }
}
