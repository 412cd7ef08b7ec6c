using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace CustomFunctions
{
    public static class StringExtensions
    {
        public static bool ContainsIgnoreCase(this string s, string value)
        {
            if (s == null || value == null) return false;
            return s.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>Drops a trailing "(...)" or "[...]", such as "(Remastered)", from a title.</summary>
        public static string StripTrailingBrackets(this string s)
        {
            if (s == null) return s;
            return Regex.Replace(s, @"\s*(\([^()]*\)|\[[^\[\]]*\])\s*$", "");
        }

        /// <summary>An artist list held with ';' separators, written as "A, B & C".</summary>
        public static string OutputTitledArtists(this string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            string[] parts = s.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length; i++) parts[i] = parts[i].Trim().ToTitleCase();
            if (parts.Length == 1) return parts[0];
            return string.Join(", ", parts, 0, parts.Length - 1) + " & " + parts[parts.Length - 1];
        }

        public static string ToTitleCase(this string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(s.ToLower());
        }

        /// <summary>True when s sorts between from and to, both included, comparing as far as each bound goes.</summary>
        public static bool IsBetween(this string s, string from, string to)
        {
            if (s == null) return false;
            string upper = s.ToUpper();
            return string.CompareOrdinal(upper.Length > from.Length ? upper.Substring(0, from.Length) : upper, from.ToUpper()) >= 0
                && string.CompareOrdinal(upper.Length > to.Length ? upper.Substring(0, to.Length) : upper, to.ToUpper()) <= 0;
        }

        public static bool IsBetween(this char c, char from, char to)
        {
            char u = char.ToUpper(c);
            return u >= char.ToUpper(from) && u <= char.ToUpper(to);
        }

        /// <summary>"A".."Z" for a name starting with a letter (a leading "The " ignored), else "#".</summary>
        public static string FirstLetter(this string s)
        {
            if (string.IsNullOrEmpty(s)) return "#";
            string t = s.Trim();
            if (t.StartsWith("the ", StringComparison.OrdinalIgnoreCase) && t.Length > 4) t = t.Substring(4).TrimStart();
            if (t.Length == 0) return "#";
            char c = char.ToUpperInvariant(t[0]);
            return c >= 'A' && c <= 'Z' ? c.ToString() : "#";
        }
    }

    public static class HtmlRemoval
    {
        private static readonly Regex htmlRegex = new Regex("<.*?>", RegexOptions.Compiled | RegexOptions.Singleline);

        public static string StripTagsRegexCompiled(string source)
        {
            if (source == null) return "";
            return htmlRegex.Replace(source, string.Empty);
        }
    }

    /// <summary>Robert Penner's easing equations: t time, b start value, c change, d duration.</summary>
    public static class Easing
    {
        public static double easeNone(double t, double b, double c, double d)
        {
            return c * t / d + b;
        }

        public static double easeInOutCubic(double t, double b, double c, double d)
        {
            if ((t /= d / 2) < 1) return c / 2 * t * t * t + b;
            return c / 2 * ((t -= 2) * t * t + 2) + b;
        }

        public static double easeInOutCirc(double t, double b, double c, double d)
        {
            if ((t /= d / 2) < 1) return -c / 2 * (Math.Sqrt(1 - t * t) - 1) + b;
            return c / 2 * (Math.Sqrt(1 - (t -= 2) * t) + 1) + b;
        }
    }

    public static class myFormatting
    {
        /// <summary>Decodes every %XX escape (UTF-8) and '+' stays as it is.</summary>
        public static string urlDecode(string s)
        {
            if (s == null) return "";
            return Uri.UnescapeDataString(s);
        }

        /// <summary>Encodes a value as one SqueezeCenter CLI term: percent-encoding, spaces as %20.</summary>
        public static string SQEncode(string s)
        {
            if (s == null) return "";
            return Uri.EscapeDataString(s);
        }
    }
}
