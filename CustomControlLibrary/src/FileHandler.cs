using System;
using System.IO;
using CustomFunctions;

namespace CustomControlLibrary
{
    public class FileHandler
    {
        /// <summary>
        /// Sends an existing file to the Recycle Bin without a prompt, so the delete can be undone.
        /// Failure is only logged. A missing file is skipped silently.
        /// </summary>
        public static void DeleteFile(string fname)
        {
            // use recycle bin not system delete file so can undo re error handling
            if (File.Exists(fname))
            {
                var fileOp = new InteropSHFileOperation();
                fileOp.wFunc = InteropSHFileOperation.FO_Func.FO_DELETE;
                fileOp.fFlags.FOF_ALLOWUNDO = true;
                fileOp.fFlags.FOF_NOCONFIRMATION = true;

                fileOp.pFrom = fname;

                if (fileOp.Execute())
                {
                    LogDebug.WriteLine(fname + " recycled");
                }
                else
                {
                    LogDebug.WriteLine("Unable to delete " + fname);
                }
            }
        }

        /// <summary>
        /// Creates the target folder if it is missing, then moves the file. Errors from the move
        /// are thrown to the caller.
        /// </summary>
        public static void MoveRenameFile(string fromName, string toName)
        {
            // move file from to
            FileInfo fileInfo = new FileInfo(fromName);

            // The target's folder; a target name with no folder gives "", and DirectoryInfo then throws.
            string dir = Path.GetDirectoryName(toName);
            DirectoryInfo directoryInfo = new DirectoryInfo(dir);

            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }

            fileInfo.MoveTo(toName);
            LogDebug.WriteLine("# . Moved");
        }
    }
}
