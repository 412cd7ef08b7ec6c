/*
 * Checks the shared helper library: the debug trace can write to two files at once and close them
 * in reverse order, the INI reader writes and reads back values with defaults, web fetches return
 * the body or an empty string with an error text, and the string, sort-key, easing and encoding
 * helpers give the expected results. The network test runs its own minimal HTTP server on a
 * loopback port, so no outside service is needed. Every file goes into its own temporary folder.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CustomFunctions;
using Xunit;

namespace Tests
{
    public class CustomFunctionsTests
    {
        static string TempDir()
        {
            string d = Path.Combine(Path.GetTempPath(), "cftest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        [Fact]
        public void TraceFiles_SecondTraceClosesWhileMainLogGoesOn()
        {
            string dir = TempDir();
            string main = Path.Combine(dir, "muso.log"), rekey = Path.Combine(dir, "rekey.log");
            // The second argument is false for both trace files.
            LogDebug.TraceFileOn(main, false);
            LogDebug.WriteLine("first {0}", 1);
            // Opening a second trace while the first is open makes each WriteLine go to both
            // files.
            LogDebug.TraceFileOn(rekey, false);
            LogDebug.WriteLine("both");
            // The first TraceFileOff closes only the most recently opened trace; the main log
            // keeps receiving lines until the second call.
            LogDebug.TraceFileOff();
            LogDebug.WriteLine("after");
            LogDebug.TraceFileOff();
            LogDebug.WriteLine("closed");

            string m = File.ReadAllText(main), r = File.ReadAllText(rekey);
            Assert.Contains("first 1", m);
            Assert.Contains("both", m);
            Assert.Contains("after", m);
            Assert.DoesNotContain("closed", m);
            Assert.Contains("both", r);
            Assert.DoesNotContain("after", r);
        }

        [Fact]
        public void IniReader_WritesReadsBackAndDefaults()
        {
            string ini = Path.Combine(TempDir(), "muso.ini");
            // Reading before any write returns the given default, and the file does not need to
            // exist.
            IniReader ir = new IniReader(ini);
            Assert.Equal("dflt", ir.ReadString("Settings", "sharedFolder", "dflt"));
            ir.Write("Settings", "sharedFolder", "/music/shared");
            ir.Write("Other", "x", "1");
            // A second write to the same key replaces the value instead of adding another line.
            ir.Write("Settings", "sharedFolder", "/music/new");
            // A new reader on the same path proves the values were written to disk, not merely
            // held in memory.
            IniReader again = new IniReader(ini);
            Assert.Equal("/music/new", again.ReadString("Settings", "sharedFolder", ""));
            Assert.Equal("1", again.ReadString("Other", "x", ""));
            Assert.Equal("none", again.ReadString("Settings", "missing", "none"));
        }

        [Fact]
        public void WebStuff_FetchesFromListenerAndGivesEmptyOnFailure()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Thread server = new Thread(() =>
            {
                // Serves exactly one connection: it reads the request once into a 4 KB buffer,
                // then replies with an HTTP/1.0 response whose Content-Length matches the body.
                using (TcpClient c = listener.AcceptTcpClient())
                using (NetworkStream ns = c.GetStream())
                {
                    byte[] buf = new byte[4096];
                    ns.Read(buf, 0, buf.Length);
                    byte[] body = Encoding.UTF8.GetBytes("|1.2|banned@example.com|");
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\n\r\n");
                    ns.Write(head, 0, head.Length);
                    ns.Write(body, 0, body.Length);
                }
            });
            server.Start();
            // The body comes back exactly as sent, delimiters included.
            Assert.Equal("|1.2|banned@example.com|", WebStuff.GetWebContent("http://127.0.0.1:" + port + "/vbl_muso.txt"));
            server.Join();
            listener.Stop();

            string err;
            // The listener is already stopped, so the connection to the same port fails; the call
            // returns an empty string and fills err instead of throwing.
            Assert.Equal("", WebStuff.GetWebContent("http://127.0.0.1:" + port + "/gone", out err));
            Assert.NotEqual("", err);
        }

        [Fact]
        public void SortKeyAndStringRules()
        {
            // The numeric parts compare by value, so "track 2" sorts before "track 10" even under
            // plain ordinal comparison.
            Assert.True(string.CompareOrdinal(GenericFunctions.AlphaNumericSortKey("track 2.mp3"), GenericFunctions.AlphaNumericSortKey("track 10.mp3")) < 0);
            // Leading zeros are kept, so "a01" and "a1" still get different keys.
            Assert.NotEqual(GenericFunctions.AlphaNumericSortKey("a01"), GenericFunctions.AlphaNumericSortKey("a1"));
            Assert.Equal("The Rolling Stones", GenericFunctions.InitCap("the ROLLING stones"));
            Assert.True("Miles Davis".ContainsIgnoreCase("DAVIS"));
            // Called on a null string, the extension method returns false rather than throwing.
            Assert.False(((string)null).ContainsIgnoreCase("x"));
            Assert.Equal("Abbey Road", "Abbey Road (Remastered)".StripTrailingBrackets());
            Assert.Equal("Kind of Blue", "Kind of Blue [Legacy Edition]".StripTrailingBrackets());
            Assert.Equal("B", "beatles".FirstLetter());
            // A name that starts with a digit goes under "#".
            Assert.Equal("#", "10cc".FirstLetter());
            Assert.True("Miles".IsBetween("M", "N"));
            Assert.False("Zappa".IsBetween("A", "M"));
            // The lower-case 'm' still counts as between 'A' and 'M', so the check ignores case.
            Assert.True('m'.IsBetween('A', 'M'));
            // Semicolon-separated names are capitalised and joined with commas, with an ampersand
            // before the last.
            Assert.Equal("A, B & C", "a;b;c".OutputTitledArtists());
            // Halfway through, at t = 5 of d = 10, the cubic in-out curve from 0 to 100 gives
            // exactly 50.
            Assert.Equal(50, Easing.easeInOutCubic(5, 0, 100, 10), 6);
            Assert.Equal("bold text", HtmlRemoval.StripTagsRegexCompiled("<b>bold</b> text"));
            // Colon, slash and space are all percent-encoded.
            Assert.Equal("C%3A%2Fmusic%2Fa%20b.mp3", myFormatting.SQEncode("C:/music/a b.mp3"));
            Assert.Equal("a b#$", myFormatting.urlDecode("a%20b%23%24"));
        }
    }
}
