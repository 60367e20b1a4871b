/*
 * Checks that choosing the second language on the login window writes LANG_REPORT=1 to config.ini,
 * that a new login window opens with that choice, and that the report window then shows English
 * texts. The finally block sets the choice back to index 0 on a fresh login window, so the reset
 * runs even when an assertion above fails. The last login confirms the reset through the settings
 * dialog's first category.
 */
using System.IO;
using System.Windows.Forms;
using cry_manage;
using Xunit;

namespace Tests
{
    public class LanguageTests
    {
        [Fact]
        public void ChoosingEnglishIsWrittenToConfigAndSwitchesTheTexts()
        {
            // These are filled on the UI thread and asserted only after Ui.Run has returned.
            string first = null, again = null, window = null, category = null, back = null;
            Ui.Run(() =>
            {
                login lg = new login();
                try
                {
                    Ui.Field<ComboBox>(lg, "comboBox_language").SelectedIndex = 1;
                    Assert.Contains("LANG_REPORT=1", File.ReadAllText("config.ini"));
                    first = lg.Text + "|" + Ui.Field<Label>(lg, "label1").Text;
                    login next = new login();
                    again = next.Text + "|" + Ui.Field<ComboBox>(next, "comboBox_language").SelectedIndex;
                    Ui.LogIn("999", "", v =>
                    {
                        window = v.Text;
                        category = Ui.Field<TreeView>(v, "treeView1").Nodes[1].Text;
                    });
                }
                finally
                {
                    // A new login window is used here because lg may already be in an unknown
                    // state after a failed step.
                    Ui.Field<ComboBox>(new login(), "comboBox_language").SelectedIndex = 0;
                }
                Ui.LogIn("999", "", v =>
                {
                    // The handler must be registered before the click that opens report_set, since
                    // Dispatch only matches handlers already in its list.
                    Ui.When<report_set>(rs => { back = Ui.Field<ComboBox>(rs, "comboBox_report_class").Items[0].ToString(); rs.Close(); });
                    Ui.Call(v, "button_set_Click");
                });
            });
            Assert.Equal("Log in|Default account: 999, password: empty", first);
            Assert.Equal("Log in|1", again);
            Assert.Equal("Reports", window);
            Assert.Equal("Sales", category);
            Assert.Equal("销售", back);
            Assert.Contains("LANG_REPORT=0", File.ReadAllText("config.ini"));
        }
    }
}
