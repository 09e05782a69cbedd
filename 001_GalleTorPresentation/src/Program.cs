using GalleTor.Shared.Configurations;
using System;
using System.Windows.Forms;

namespace GalleTor.Presentation
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles must be enabled before any control is created, or controls render with
            // the classic look.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until App closes.
            Application.Run(new App());
        }
    }
}
