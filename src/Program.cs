using System;
using System.Windows.Forms;

namespace cry_manage
{
    static class Program
    {
        /// <summary>
        /// With no arguments the login window opens; the POS program starts it with its user id
        /// and password, which log straight in.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length == 2)
            {
                new login(args[0], args[1]);
            }
            else
            {
                Application.Run(new login());
            }
        }
    }
}
