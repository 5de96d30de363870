using System;
using System.Windows.Forms;

namespace Swift_Toolkit
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point: runs the main window.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
        }
    }
}
