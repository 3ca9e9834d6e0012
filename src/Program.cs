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
            // This blocks until MainForm closes, and then Main returns.
            Application.Run(new MainForm());
        }
    }
}
