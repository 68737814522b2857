using System;
using System.Windows.Forms;
using System.Diagnostics;
namespace WPPStarter
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                var con = new Configure();
                con.Parse(args);
                if (!con.HelpOnly)
                {
                    WPPStarter starter = new WPPStarter(con);
                    starter.OpenWebBrowser();
                }
            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex.StackTrace);
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }             
        }
    }
}
