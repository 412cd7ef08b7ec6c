/*
 * Deletes the file named in pFrom, or moves it to a trash folder, once the caller has set wFunc,
 * fFlags and pFrom. Execute branches on the platform: on Windows it copies those fields into the
 * native structure and calls the shell, and elsewhere it works on the full path with System.IO.
 * Any exception becomes a false result.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace CustomControlLibrary
{
    /// <summary>
    /// Shell file delete: on Windows through SHFileOperation (FOF_ALLOWUNDO sends the file to the
    /// Recycle Bin); elsewhere the file is moved to the freedesktop.org trash
    /// (~/.local/share/Trash), or deleted outright when FOF_ALLOWUNDO is off.
    /// </summary>
    public class InteropSHFileOperation
    {
        public enum FO_Func : uint
        {
            FO_DELETE = 0x0003,
        }

        public class FILEOP_FLAGS
        {
            public bool FOF_ALLOWUNDO;
            public bool FOF_NOCONFIRMATION;

            public ushort Value
            {
                // Each option that is set adds its shell bit, so both set gives 0x40 | 0x10 =
                // 0x50, and neither gives 0.
                get { return (ushort)((FOF_ALLOWUNDO ? 0x40 : 0) | (FOF_NOCONFIRMATION ? 0x10 : 0)); }
            }
        }

        /// <summary>
        /// Fields are marshalled in declaration order, so they must stay in the native structure's
        /// order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            public FO_Func wFunc;
            public string pFrom;
            public string pTo;
            public ushort fFlags;
            public bool fAnyOperationsAborted;
            public IntPtr hNameMappings;
            public string lpszProgressTitle;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

        public FO_Func wFunc;
        public FILEOP_FLAGS fFlags = new FILEOP_FLAGS();
        public string pFrom;

        /// <summary>
        /// True when the file is gone from its folder.
        /// </summary>
        public bool Execute()
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    SHFILEOPSTRUCT op = new SHFILEOPSTRUCT();
                    // Only the Windows branch reads wFunc; the other branch always deletes or
                    // trashes.
                    op.wFunc = wFunc;
                    // the list of names ends with a double null
                    op.pFrom = pFrom + "\0\0";
                    op.fFlags = fFlags.Value;
                    // The struct is passed by ref so the shell can set fAnyOperationsAborted,
                    // which turns a zero return into false when the operation is aborted.
                    return SHFileOperation(ref op) == 0 && !op.fAnyOperationsAborted;
                }

                string path = Path.GetFullPath(pFrom);
                if (!fFlags.FOF_ALLOWUNDO)
                {
                    File.Delete(path);
                    return true;
                }

                string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
                if (string.IsNullOrEmpty(dataHome))
                    dataHome = Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".local/share");
                string files = Path.Combine(dataHome, "Trash/files");
                string info = Path.Combine(dataHome, "Trash/info");
                Directory.CreateDirectory(files);
                Directory.CreateDirectory(info);

                // a name already in the trash gets a number added
                string name = Path.GetFileName(path);
                // The counter keeps both the file name and its .trashinfo name free. For
                // "song.mp3" the tries are "song.2.mp3", then "song.3.mp3", and so on.
                for (int n = 2; File.Exists(Path.Combine(files, name)) || File.Exists(Path.Combine(info, name + ".trashinfo")); n++)
                    name = Path.GetFileNameWithoutExtension(path) + "." + n + Path.GetExtension(path);

                // The info file stores the original path as a URI path and the local time with no
                // time zone.
                File.WriteAllText(Path.Combine(info, name + ".trashinfo"), "[Trash Info]\nPath=" + new Uri(path).AbsolutePath
                    + "\nDeletionDate=" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "\n");
                File.Move(path, Path.Combine(files, name));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
