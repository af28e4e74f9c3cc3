using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace Web_Client
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Any exception escaping the form's message loop is caught here. A trace line with the
            // exception is written, and the process then exits with a failure code.
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
            }
            catch (Exception e)
            {
                Trace.WriteLine("\nthrow appliaction\n" + e);
                Environment.ExitCode = 1;
            }
        }
    }
}
