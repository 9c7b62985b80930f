using System;
using System.Windows.Forms;

namespace VirtualRobotXMLCOMServer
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
            Application.SetCompatibleTextRenderingDefault(false);
            // A standalone start opens a form built with the parameterless constructor and blocks
            // until it closes.
            Application.Run(new VirtualRobotForm());

        }


    }
}
