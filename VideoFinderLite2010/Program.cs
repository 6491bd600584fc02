/*
 * Runs MainForm as a Windows Forms application on a single-threaded apartment thread with visual
 * styles on.
 */
using System;
using System.Windows.Forms;

namespace VideoFinderLite2010
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
