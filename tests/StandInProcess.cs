/*
 * Starts a Python stub server script from the repository's stubs folder and reads the port it
 * chose from its first output line. Subclasses pass the script and its arguments, and the
 * constructor blocks until that line arrives.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>
    /// A stand-in server from stubs/, run with python3 on 127.0.0.1; its first line of output is
    /// "listening on &lt;port&gt;". It is stopped on Dispose.
    /// </summary>
    public abstract class StandInProcess : IDisposable
    {
        readonly Process process;
        public readonly int Port;

        protected StandInProcess(string name, string script, string arguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo("python3")
            {
                Arguments = "\"" + Path.Combine(RepoRoot(), "stubs", script) + "\" " + arguments,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            process = Process.Start(psi);
            var line = process.StandardOutput.ReadLineAsync();
            // Waits up to ten seconds. A null result means standard output closed before any line
            // was written, so the process is stopped before the exception is thrown.
            if (!line.Wait(10000) || line.Result == null)
            {
                Dispose();
                throw new Exception("the " + name + " stand-in did not start");
            }
            // For the line "listening on 50123", this skips the 13-character prefix and parses
            // 50123.
            Port = int.Parse(line.Result.Substring("listening on ".Length));
        }

        public static string RepoRoot()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs up from the test binaries' folder until it finds one that holds stubs, and
            // returns null if none does.
            while (d != null && !Directory.Exists(Path.Combine(d, "stubs")))
                d = Path.GetDirectoryName(d.TrimEnd(Path.DirectorySeparatorChar));
            return d;
        }

        public virtual void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit(5000);
        }
    }
}
