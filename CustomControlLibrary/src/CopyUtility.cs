/*
 * Copies files and in-memory content into folders. CopyAllFiles copies one directory's files into
 * a target directory, creating the target when needed. When recursive is set, it walks every
 * subdirectory into a folder of the same name under the target. The CopyFileToFolder,
 * CopyStringToFolder and CopyImageToFolder methods each build a destination path from a folder and
 * a file name. They write bytes, text or an image there only when no file exists at that path or
 * when overwrite is true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace CustomControlLibrary
{
    public static class CopyUtility
    {
        /// <summary>
        /// String overload: rejects null paths, wraps both in DirectoryInfo and hands off to the
        /// DirectoryInfo overload, which does all the work.
        /// </summary>
        public static void CopyAllFiles(string sourceDirectory, string targetDirectory, bool recursive)
        {
            if (sourceDirectory == null) throw new ArgumentNullException("sourceDirectory");
            if (targetDirectory == null) throw new ArgumentNullException("targetDirectory");

            CopyAllFiles(new DirectoryInfo(sourceDirectory), new DirectoryInfo(targetDirectory), recursive);
        }

        /// <summary>
        /// Copies the files of one directory level, then recurses into subdirectories when asked.
        /// Each recursive call creates its own target subfolder.
        /// </summary>
        public static void CopyAllFiles(DirectoryInfo source, DirectoryInfo target, bool recursive)
        {
            CustomFunctions.LogDebug.WriteLine("CopyAllFiles {0}->{1}", source.FullName, target.FullName);

            if (source == null) throw new ArgumentNullException("source");
            if (target == null) throw new ArgumentNullException("target");
            if (!source.Exists) throw new DirectoryNotFoundException("Source directory not found: " + source.FullName);
            // A missing target is created here, and each recursive level does the same, so nested
            // target folders appear as the walk reaches them.
            if (!target.Exists) target.Create();

            foreach (FileInfo file in source.GetFiles())
            {
                try
                {
                    // Logs only and does not change what is copied: a .css file whose full path
                    // contains catalog_themes gets an extra log line.
                    if (file.FullName.Contains("catalog_themes") && file.Name.EndsWith(".css"))
                        CustomFunctions.LogDebug.WriteLine("Copying css file " + file.FullName);

                    // Exact, case-sensitive match on the name, so only a file named exactly
                    // Thumbs.db is skipped; thumbs.db is still copied.
                    if (file.Name != "Thumbs.db")
                    {
                        CustomFunctions.LogDebug.WriteLine(". {0}->{1}", file.FullName, target.FullName);
                        // Passing true as the second argument overwrites an existing file of the
                        // same name in the target.
                        file.CopyTo(Path.Combine(target.FullName, file.Name), true);
                    }
                    else
                    {
                        CustomFunctions.LogDebug.WriteLine("skip thumbs");
                    }
                }
                catch (Exception ex)
                {
                    // The catch sits inside the loop, so a file that fails to copy is logged and
                    // the remaining files still get copied.
                    CustomFunctions.LogDebug.WriteLine(". . ERROR: {0}", ex.Message);
                }
            }

            if (recursive)
            {
                // Each subdirectory maps to target/<same name>, e.g. src/img/a.png lands in
                // dst/img/a.png.
                foreach (DirectoryInfo sourceSubDir in source.GetDirectories())
                    CopyAllFiles(sourceSubDir, new DirectoryInfo(Path.Combine(target.FullName, sourceSubDir.Name)), recursive);
            }
        }

        /// <summary>
        /// Writes raw bytes to folderName/destFile. It does nothing when the file exists and
        /// overwrite is false. FileMode.Create truncates an existing file before writing.
        /// </summary>
        public static void CopyFileToFolder(string folderName, byte[] data, string destFile, bool overwrite)
        {
            string destPath = Path.Combine(folderName, destFile);
            if (!File.Exists(destPath) || overwrite)
            {
                FileStream fs = new FileStream(destPath, FileMode.Create);
                fs.Write(data, 0, data.Length);
                fs.Close();
            }
        }

        public static void CopyStringToFolder(string htmlFolder, string src, string destFile, bool overwrite)
        {
            // Defaults to Encoding.UTF8, which makes StreamWriter write a UTF-8 byte order mark at
            // the start of the file.
            CopyStringToFolder(htmlFolder, src, destFile, overwrite, Encoding.UTF8);
        }

        public static void CopyStringToFolder(string htmlFolder, string src, string destFile, bool overwrite, Encoding enc)
        {
            string destPath = Path.Combine(htmlFolder, destFile);
            // An existing file is left untouched unless overwrite is true. On a write, the false
            // append flag below replaces the file's whole content.
            if (!File.Exists(destPath) || overwrite)
            {
                // Any exception while writing is caught and discarded, so the caller gets no
                // signal that the file was not written.
                try
                {
                    StreamWriter sw = new StreamWriter(destPath, false, enc);
                    sw.Write(src);
                    sw.Close();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Saves an image in the format picked from destFile's extension, checked
        /// case-insensitively. For example, "Logo.PNG" is saved as Png. Any other extension, or a
        /// null image, writes nothing. Errors are logged rather than thrown.
        /// </summary>
        public static void CopyImageToFolder(string htmlFolder, System.Drawing.Image i, string destFile, bool overwrite)
        {
            string destPath = Path.Combine(htmlFolder, destFile);
            try
            {
                if (!File.Exists(destPath) || overwrite)
                {
                    if (i != null)
                    {
                        if (destFile.ToLower().EndsWith(".jpg"))
                        { i.Save(destPath, System.Drawing.Imaging.ImageFormat.Jpeg); }
                        else if (destFile.ToLower().EndsWith(".gif"))
                        { i.Save(destPath, System.Drawing.Imaging.ImageFormat.Gif); }
                        else if (destFile.ToLower().EndsWith(".png"))
                        { i.Save(destPath, System.Drawing.Imaging.ImageFormat.Png); }
                        else if (destFile.ToLower().EndsWith(".ico"))
                        { i.Save(destPath, System.Drawing.Imaging.ImageFormat.Icon); }
                    }
                }
            }
            catch (Exception ex)
            {
                CustomFunctions.LogDebug.WriteLine("Error in CopyImageToHtmlFolder {0}: {1}", destPath, ex.Message);
            }
        }
    }
}
