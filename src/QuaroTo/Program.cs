using System;
using System.Windows.Forms;
using GalroNex.Custom_Classes;

namespace QuaroTo
{
    static class Program
    {
        /// <summary>
        /// Runs the main window that the environment holds.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(OBBENIAEnvironment.Instance.GetFormManager());
        }
    }
}
