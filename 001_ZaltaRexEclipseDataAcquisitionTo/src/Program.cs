/*
 * The entry point enables visual styles and runs MainForm on a single-threaded-apartment UI
 * thread, passing in the command-line arguments.
 */
using System;
using System.Windows.Forms;

namespace ZaltaRex.EclipseDataAcquisitionTool
{
    internal static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run((Form) new MainForm(args));
        }
    }
}
