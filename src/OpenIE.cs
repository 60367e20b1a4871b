using System;
using System.Runtime.InteropServices;
using mshtml;

namespace cry_manage
{
    class OpenIE
    {
        public static void Open(string sUrl)
        {
            try
            {
                // SW_SHOWNOACTIVATE shows the opened window without taking focus; the "open" verb
                // lets the default handler for the address choose the program.
                // A result of 32 or less is an error code.
                IntPtr result = ShellExecute(IntPtr.Zero, "open", sUrl, "", "", ShowCommands.SW_SHOWNOACTIVATE);
                if (result.ToInt64() <= 32)
                {
                    throw new System.ComponentModel.Win32Exception(result.ToInt32());
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception when creating Internet  Explorer object {0}", e);
            }
        }
        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        static extern IntPtr ShellExecute(
                IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, ShowCommands nShowCmd);
        /// <summary>
        /// Win32 nShowCmd codes; aliases such as SW_NORMAL share a value with another member.
        /// </summary>
        public enum ShowCommands : int
        {
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_NORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_MAXIMIZE = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            SW_RESTORE = 9,
            SW_SHOWDEFAULT = 10,
            SW_FORCEMINIMIZE = 11,
            SW_MAX = 11,
        }
    }
}
