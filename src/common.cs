using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace cry_manage
{
    /// <summary>
    /// Helpers shared by the report windows.
    /// </summary>
    public class common
    {
        /// <summary>
        /// Saves the grid's column headers and every row it shows as tab-separated text that Excel
        /// opens; UTF-16 with a byte-order mark keeps the Chinese text readable. A cancelled save
        /// dialog writes nothing.
        /// </summary>
        public static void DataGridViewToExcel(DataGridView dgv, string title)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Excel (*.xls)|*.xls";
            dlg.FileName = title + ".xls";
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            string[] cells = new string[dgv.Columns.Count];
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                cells[i] = dgv.Columns[i].HeaderText;
            }
            sb.Append(string.Join("\t", cells)).Append("\r\n");
            foreach (DataGridViewRow row in dgv.Rows)
            {
                for (int i = 0; i < dgv.Columns.Count; i++)
                {
                    object value = row.Cells[i].Value;
                    cells[i] = value == null ? "" : value.ToString();
                }
                sb.Append(string.Join("\t", cells)).Append("\r\n");
            }
            File.WriteAllText(dlg.FileName, sb.ToString(), Encoding.Unicode);
            MessageBox.Show(Properties.Resources.excel_done, Properties.Resources.login_note, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
