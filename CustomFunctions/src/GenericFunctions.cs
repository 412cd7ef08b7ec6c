using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace CustomFunctions
{
    public static class GenericFunctions
    {
        /// <summary>
        /// Directory.Exists on another thread: a network folder that does not answer within
        /// ms milliseconds counts as absent.
        /// </summary>
        public static bool DirectoryExistsTimeout(string path, int ms)
        {
            bool exists = false;
            Thread t = new Thread(() => exists = Directory.Exists(path)) { IsBackground = true };
            t.Start();
            return t.Join(ms) && exists;
        }

        /// <summary>
        /// A key that sorts text naturally: each run of digits is padded to 10 places, so "track 2"
        /// comes before "track 10". The original text follows, so distinct inputs give distinct keys.
        /// </summary>
        public static string AlphaNumericSortKey(string s)
        {
            if (s == null) return "";
            string padded = Regex.Replace(s.ToLowerInvariant(), @"\d+", m => m.Value.TrimStart('0').PadLeft(10, '0'));
            return padded + "\u0001" + s;
        }

        public static string WindowsUsername()
        {
            return Environment.UserName;
        }

        /// <summary>Capitalises the first letter of each word and lowers the rest.</summary>
        public static string InitCap(string s)
        {
            if (string.IsNullOrEmpty(s)) return s;
            StringBuilder sb = new StringBuilder(s.Length);
            bool start = true;
            foreach (char c in s)
            {
                sb.Append(start ? char.ToUpper(c) : char.ToLower(c));
                start = char.IsWhiteSpace(c) || c == '(' || c == '-' || c == '/';
            }
            return sb.ToString();
        }
    }
}
