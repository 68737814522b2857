/*
 * Entry point that parses the arguments and then either shows the usage text or opens the local
 * site in a browser. Every exception, including bad options and an unreadable Apache config, ends
 * in an error dialog and exit code 1.
 */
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
                    // The constructor already reads the Apache config file, so a missing file
                    // fails here and goes to the catch below.
                    WPPStarter starter = new WPPStarter(con);
                    starter.OpenWebBrowser();
                }
                else
                {
                    // A fresh instance, so the usage text shows the built-in defaults rather than
                    // values parsed from this command line.
                    var defaults = new Configure();
                    MessageBox.Show(string.Format("Usage: WPPStarter [options]\n-h, --help: show this usage\n-s, --secure true|false: https rather than http (default: {0})\n-e, --edge true|false: Microsoft Edge rather than the default browser (default: {1})\n-a, --apache PATH: the Apache folder (default: {2})",
                        defaults.DoesOpenSecure, defaults.DoesOpenEdge, defaults.ApachePath), "WPPStarter", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch(Exception ex)
            {
                // The stack trace goes only to trace listeners; the user sees just the message.
                Trace.WriteLine(ex.StackTrace);
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Non-zero exit code so callers can detect the failure.
                Environment.Exit(1);
            }             
        }
    }
}
