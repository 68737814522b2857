/*
 * Xunit tests for Configure.Parse: one checks that -s, -e and -a each set their property and that
 * --help sets HelpOnly, and the theory checks that a bad or missing value throws
 * InvalidArgumentException naming that option.
 */
using Xunit;
namespace WPPStarter
{
    public class ConfigureTests
    {
        [Fact]
        public void ParseSetsEachOption()
        {
            var con = new Configure();
            con.Parse(new[] { "-s", "false", "-e", "false", "-a", "/srv/apache" });
            Assert.False(con.DoesOpenSecure);
            Assert.False(con.DoesOpenEdge);
            Assert.Equal("/srv/apache", con.ApachePath);
            // HelpOnly stays false unless --help is given.
            Assert.False(con.HelpOnly);

            var help = new Configure();
            help.Parse(new[] { "--help" });
            Assert.True(help.HelpOnly);
        }

        [Theory]
        [InlineData("-e", "true", "-s", "maybe")]
        [InlineData("-e", "true", "-a")]
        public void ParseNamesTheOptionWhoseValueIsBad(params string[] args)
        {
            var ex = Assert.Throws<InvalidArgumentException>(() => new Configure().Parse(args));
            // In both rows args[2] is the failing option: -s with the value "maybe", and -a with
            // nothing after it.
            Assert.Equal(string.Format("Invalid argument: '{0}'", args[2]), ex.Message);
        }
    }
}
