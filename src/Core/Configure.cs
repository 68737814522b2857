/*
 * Turns command-line options into settings for the browser launcher: whether to use https, whether
 * to open Edge, and the Apache folder. Parse walks the arguments once, and each value-taking
 * option consumes the next argument. Unrecognised arguments are skipped without error. A missing
 * or unparsable value comes back as an InvalidArgumentException that names the option. The
 * property defaults apply to anything not given, and Program reads them from a fresh instance for
 * its usage text.
 */
using System;
using WPPStarter.Properties;
namespace WPPStarter
{
    class Configure
    {
        public bool HelpOnly { get; internal set; }

        internal void Parse(string[] args)
        {
            // Declared outside the try so the catch blocks can still read the position that
            // failed.
            int i = 0;
            try
            {
                for (; i < args.Length; i++)
                {
                    if (args[i] == "--help" || args[i] == "-h")
                    {
                        HelpOnly = true;
                        // Parsing stops at the first help flag, so any arguments after it are
                        // never read or checked.
                        break;
                    }
                    else if (args[i] == "-s" || args[i] == "--secure")
                    {
                        // The value is the next argument; if there isn't one, indexing past the
                        // end throws IndexOutOfRangeException, which is caught below.
                        ++i;
                        // bool.Parse accepts only "true" or "false", in any letter case; any other
                        // text throws FormatException.
                        DoesOpenSecure = bool.Parse(args[i]);
                    }
                    else if (args[i] == "-e" || args[i] == "--edge")
                    {
                        ++i;
                        DoesOpenEdge = bool.Parse(args[i]);
                    }
                    else if (args[i] == "-a" || args[i] == "--apache")
                    {
                        ++i;
                        ApachePath = args[i];
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
                // After the failed ++i, args[i - 1] is the option itself; for example, with ["-s",
                // "yes"], i is 1 and the message names "-s".
                throw new InvalidArgumentException(string.Format("Invalid argument: '{0}'", args[i - 1]));
            }
            catch (FormatException)
            {
                throw new InvalidArgumentException(string.Format("Invalid argument: '{0}'", args[i - 1]));
            }
            catch (ArgumentNullException)
            {
                throw new InvalidArgumentException(string.Format("Invalid argument: '{0}'", args[i - 1]));
            }
        }
        public string ApachePath { get; internal set; } = @"C:\PromiseApp\webserver\apache";
        public bool DoesOpenSecure { get; internal set; } = true;
        public bool DoesOpenEdge { get; internal set; } = true;
    }
}
