using System;
using System.Windows.Forms;

namespace IQFinder
{
    /// <summary>
    /// Main must stay on a single-threaded apartment because Windows Forms needs it.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new IQFinderFrm());
        }
    }
}
