using BraneRo;
using System;
using System.Windows.Forms;

namespace LDS_Console
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before the first window is created, or SetCompatibleTextRenderingDefault
            // throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Lidar_Console());
        }
    }
}
