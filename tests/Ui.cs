using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using cry_manage;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: each test body runs on its own UI thread, and
    /// handlers registered with When run once a matching form (a dialog or a message box) shows,
    /// from inside the modal loop that shows it.
    /// </summary>
    static class Ui
    {
        static readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> handlers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        static readonly List<string> unexpected = new List<string>();
        static readonly ResourceManager resources = new ResourceManager("cry_manage.Properties.Resources", typeof(login).Assembly);

        public static string Res(string name)
        {
            return resources.GetString(name);
        }

        public static void Run(Action body)
        {
            Exception failure = null;
            Thread t = new Thread(() =>
            {
                // As Program.Main does; BCDateTimePicker draws with the visual-style renderer.
                Application.EnableVisualStyles();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => Dispatch();
                timer.Start();
                try { body(); }
                catch (Exception ex) { failure = ex; }
                finally
                {
                    timer.Stop();
                    handlers.Clear();
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                    // A closed dialog that the program left undisposed fails in its finalizer.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            if (!t.Join(TimeSpan.FromMinutes(3))) throw new TimeoutException("UI test hung");
            if (failure != null) throw new Exception("UI test failed", failure);
            if (unexpected.Count > 0)
            {
                string texts = string.Join(" | ", unexpected);
                unexpected.Clear();
                throw new Exception("Unexpected message: " + texts);
            }
        }

        static void Dispatch()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible) continue;
                int i = handlers.FindIndex(h => h.Key(f));
                if (i < 0 && IsMessageBox(f))
                {
                    // A message no test expected fails the test instead of hanging it.
                    unexpected.Add(Text(f));
                    f.BeginInvoke(new Action(() => f.DialogResult = DialogResult.Cancel));
                }
                if (i < 0) continue;
                Action<Form> act = handlers[i].Value;
                handlers.RemoveAt(i);
                // Run outside the tick: Mono fires no timer while its own tick is still running,
                // and a handler may open a further dialog.
                f.BeginInvoke(act, f);
                return;
            }
        }

        /// <summary>Runs act on the next form of type T that shows.</summary>
        public static void When<T>(Action<T> act) where T : Form
        {
            handlers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => act((T)f)));
        }

        /// <summary>Answers the next message box with the given button and hands its text to got.</summary>
        public static void Message(DialogResult answer, Action<string> got = null)
        {
            handlers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(IsMessageBox, f =>
            {
                got?.Invoke(Text(f));
                f.DialogResult = answer;
            }));
        }

        /// <summary>Runs action and returns the text of each message box it showed, closing each with OK.</summary>
        public static List<string> Messages(Action action, int count = 1)
        {
            List<string> texts = new List<string>();
            for (int i = 0; i < count; i++) Message(DialogResult.OK, texts.Add);
            action();
            return texts;
        }

        static string Text(Form messageBox)
        {
            return Field<string>(messageBox, "msgbox_text");
        }

        static bool IsMessageBox(Form f)
        {
            return f.GetType().Name == "MessageBoxForm";
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (f != null) return (T)f.GetValue(owner);
            }
        }

        /// <summary>Answers the next file dialog with the given file name (null cancels it).</summary>
        public static void SaveAs(string path)
        {
            handlers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == "DialogForm", f =>
            {
                object dialog = Field<object>(f, "owner");
                if (path == null) { Field<Button>(dialog, "cancelButton").PerformClick(); return; }
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            }));
        }

        /// <summary>Selects the tree node with this text, which runs its report.</summary>
        public static void Select(viewReport v, string text)
        {
            TreeView tree = Field<TreeView>(v, "treeView1");
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Concat(new[] { n })).First(n => n.Text == text);
        }

        /// <summary>Sets the report window's date range and runs the selected report again.</summary>
        public static void Query(viewReport v, DateTime from, DateTime to)
        {
            Field<DateTimePicker>(v, "dateTimePicker_from").Value = from;
            Field<DateTimePicker>(v, "dateTimePicker_to").Value = to;
            Call(v, "button_query_Click");
        }

        /// <summary>Calls a form's own handler or method by name.</summary>
        public static object Call(object owner, string name, params object[] args)
        {
            MethodInfo m = owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (args.Length == 0 && m.GetParameters().Length == 2) args = new object[] { null, EventArgs.Empty };
            try { return m.Invoke(owner, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>Logs in through the login window and runs act on the report window it opens.</summary>
        public static void LogIn(string id, string password, Action<viewReport> act)
        {
            login lg = new login();
            Field<TextBox>(lg, "text_log").Text = id;
            Field<TextBox>(lg, "textBox_pwd").Text = password;
            When<viewReport>(v => { try { act(v); } finally { v.Close(); } });
            Call(lg, "button_login_Click");
        }

        public static DataTable Grid(DataGridView dgv)
        {
            DataTable dt = new DataTable();
            foreach (DataGridViewColumn c in dgv.Columns) dt.Columns.Add(c.HeaderText);
            foreach (DataGridViewRow r in dgv.Rows) dt.Rows.Add(r.Cells.Cast<DataGridViewCell>().Select(c => c.Value == null ? "" : c.Value.ToString()).ToArray<object>());
            return dt;
        }
    }

    /// <summary>Statements the tests run on the test database to set up their own rows.</summary>
    static class Db
    {
        public static void Exec(string sql, params object[] values)
        {
            using (OdbcConnection conn = new OdbcConnection(login.sql_conn_str))
            {
                conn.Open();
                OdbcCommand cmd = new OdbcCommand(sql, conn);
                foreach (object v in values) cmd.Parameters.Add(new OdbcParameter("", v));
                cmd.ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql)
        {
            using (OdbcConnection conn = new OdbcConnection(login.sql_conn_str))
            {
                conn.Open();
                return new OdbcCommand(sql, conn).ExecuteScalar();
            }
        }
    }
}
