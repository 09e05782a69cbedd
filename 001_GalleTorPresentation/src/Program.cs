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
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until App closes.
            System.Windows.Forms.Application.Run(new App());
        }
    }
}
