using System;
using System.Windows.Forms;

namespace eSec
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            MainForm mainForm = new MainForm();
            // This blocks until MainForm closes, and then Main returns. When access is denied, init
            // has already disposed the form, and Main returns at once.
            if (!mainForm.IsDisposed)
            {
                Application.Run(mainForm);
            }
        }
    }
}
