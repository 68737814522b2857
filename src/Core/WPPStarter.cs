/*
 * Builds a localhost URL from the port in Apache's configuration and opens it, either in Edge or
 * by passing it to Process.Start. The constructor does all the file reading, taking the port from
 * GetPort and the scheme from the secure flag. It stores the finished URL and the browser choice,
 * which OpenWebBrowser later uses to pick the launch method. A secure setup reads
 * conf/extra/httpd-ssl.conf and a plain one reads conf/httpd.conf, both under the Apache folder.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using WPPStarter.Properties;
namespace WPPStarter
{
    /*
     * Read the port apache listens on from its configuration, then open a browser with the local URL
     */
    class WPPStarter
    {
        public WPPStarter(Configure conf)
        {
            var port = GetPort(conf);
            var protocol = conf.DoesOpenSecure ? "https" : "http";
            _url = string.Format("{0}://localhost:{1}", protocol, port);
            _edge = conf.DoesOpenEdge;
        }

        internal void OpenEdgeWithUrl(string url)
        {
            Process process = new Process() { StartInfo = { UseShellExecute = false, CreateNoWindow = true } };
            Trace.WriteLine("WPPStarter: Opening Edge " + url);
            process.StartInfo.FileName = "cmd";
            // cmd's start command hands the microsoft-edge: URI to Windows, which opens the page
            // in Edge.
            process.StartInfo.Arguments = "/c start microsoft-edge:" + url;
            process.Start();
        }
        internal void OpenUrl(string url)
        {
            Trace.WriteLine("WPPStarter: Opening default browser " + url);
            Process.Start(url);

        }
        internal void OpenWebBrowser()
        {
            if (_edge)
            {
                OpenEdgeWithUrl(_url);
            }
            else
            {
                OpenUrl(_url);
            }
        }
        private int GetPort(Configure conf)
        {
            string confName;
            if (conf.DoesOpenSecure)
            {
                confName = System.IO.Path.Combine("conf", "extra", "httpd-ssl.conf");
            }
            else
            {
                confName = System.IO.Path.Combine("conf", "httpd.conf");
            }

            var conf_path = System.IO.Path.Combine(conf.ApachePath, confName);
            // Used when no matching Listen line is found.
            int port = conf.DoesOpenSecure ? 443 : 80;

            using (var file = System.IO.File.OpenRead(conf_path))
            using (var sr = new System.IO.StreamReader(file))
            {
                for (string line = sr.ReadLine(); line != null; line = sr.ReadLine())
                {
                    if(!string.IsNullOrWhiteSpace(line))
                    {
                        Regex regex = new System.Text.RegularExpressions.Regex(@"^Listen\s+(\d+)");
                        var m = regex.Match(line);
                        if(m.Success)
                        {
                            // The digits can exceed the int range, in which case int.Parse throws
                            // OverflowException.
                            port = int.Parse(m.Groups[1].Value);
                            // The first matching line wins, even if later lines declare other
                            // ports.
                            break;
                        }
                    }
                    
                }
            }

            return port;
        }
        private string _url;
        private bool _edge;
    }
}
