/*
 * Runs WPPStarter end to end against programs in a stubs folder. Open puts that folder first on
 * PATH, names a fresh temp file in WPPSTARTER_OPENED, calls OpenWebBrowser, then waits for the
 * file to fill and returns its trimmed text. The tests compare that text with the URL expected for
 * a given Apache folder and -s setting.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;
namespace WPPStarter
{
    public class WPPStarterTests
    {
        /// <summary>
        /// Climbs five levels up from the test output directory to reach the stubs folder.
        /// </summary>
        private static readonly string _stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs"));

        private static string Open(params string[] args)
        {
            var opened = Path.GetTempFileName();
            // Prepending lets stub programs win over same-named ones later on PATH; each call
            // prepends again.
            Environment.SetEnvironmentVariable("PATH", _stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("WPPSTARTER_OPENED", opened);
            var con = new Configure();
            con.Parse(args);
            new WPPStarter(con).OpenWebBrowser();
            // Polls up to 100 times at 100 ms, about ten seconds, because the stub may write after
            // OpenWebBrowser returns; if the file is still empty, Open returns "".
            for (int i = 0; i < 100 && new FileInfo(opened).Length == 0; i++)
            {
                Thread.Sleep(100);
            }
            return File.ReadAllText(opened).Trim();
        }

        [Fact]
        public void OpensEdgeAtThePortApacheListensOn()
        {
            var apache = Path.Combine(_stubs, "apache");
            Assert.Equal("https://localhost:8443", Open("-a", apache));
            Assert.Equal("http://localhost:8080", Open("-s", "false", "-a", apache));
        }

        [Fact]
        public void CommentedOutListenGivesTheDefaultPort()
        {
            // A new unique folder holds nothing but the httpd.conf written below.
            var apache = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(apache, "conf"));
            File.WriteAllText(Path.Combine(apache, "conf", "httpd.conf"), "#Listen 8080\n");
            Assert.Equal("http://localhost:80", Open("-s", "false", "-a", apache));
        }

        [Fact]
        public void MissingConfigThrows()
        {
            var con = new Configure();
            con.Parse(new[] { "-a", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) });
            // The constructor throws when conf/httpd.conf is missing, so no browser is opened.
            Assert.ThrowsAny<IOException>(() => new WPPStarter(con));
        }
    }
}
