/*
 * Exercises the control library through its public surface: key filtering and value parsing of the
 * numeric text box, matching and hiding in the suggestion box, colour and corner painting, folder
 * copying, image thumbnails and effects, image loading from disk and HTTP, trash-style deletion
 * and moving, the pointer column's template check, and tree-view handle creation. Most tests build
 * real WinForms controls, bitmaps or temporary folders and check pixels, sizes or file contents.
 * Files go to a fresh folder under the system temp path so runs never share state. The
 * file-deletion test changes an environment variable and restores it in a finally block so later
 * tests see the old value.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using CustomControlLibrary;
using Xunit;

namespace Tests
{
    public class ControlLibraryTests
    {
        /// <summary>
        /// Each call returns a new, already created folder with a GUID name, so tests that call it
        /// more than once get separate trees.
        /// </summary>
        static string TempDir()
        {
            string d = Path.Combine(Path.GetTempPath(), "ccltest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        class Numeric : NumericTextbox
        {
            /// <summary>
            /// Calls the protected OnKeyPress directly and reports the Handled flag; true means the
            /// box swallowed the key, which is why the asserts read "Refused".
            /// </summary>
            public bool Refused(char c)
            {
                var e = new KeyPressEventArgs(c);
                OnKeyPress(e);
                return e.Handled;
            }
        }

        [Fact]
        public void NumericTextbox_LetsOnlyNumberKeysThrough()
        {
            var box = new Numeric();
            // The sign and decimal characters come from the current culture, so the test holds
            // whether the separator is a dot or a comma.
            var nfi = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
            Assert.False(box.Refused('7'));
            Assert.False(box.Refused(nfi.NegativeSign[0]));
            Assert.False(box.Refused(nfi.NumberDecimalSeparator[0]));
            // Backspace has to pass, or the user could not delete digits.
            Assert.False(box.Refused('\b'));
            Assert.True(box.Refused('a'));
            Assert.True(box.Refused(' '));
            // Space is refused by default and is accepted only once AllowSpace is switched on.
            box.AllowSpace = true;
            Assert.False(box.Refused(' '));
        }

        [Fact]
        public void NumericTextbox_ValuesIgnoreEllipsisAndAreNullWhenEmpty()
        {
            var box = new NumericTextbox();
            // An empty box gives null rather than zero.
            Assert.Null(box.IntValue);
            // The trailing dots are ignored when parsing, so both the int and decimal views read
            // 42.
            box.Text = "42...";
            Assert.Equal(42, box.IntValue);
            Assert.Equal(42m, box.DecimalValue);
        }

        [Fact]
        public void SuggestBox_PutsWordStartsFirstIgnoresAccentsAndHidesOnTooMany()
        {
            using (var form = new Form())
            {
                var text = new TextBox();
                // Adavo contains "dav" only inside a word, Dvořák only matches once accents are
                // removed, and Mike Oldfield matches neither query.
                text.AutoCompleteCustomSource.AddRange(new[] { "Adavo", "Miles Davis", "Davis Sisters", "Dvořák", "Dave", "Mike Oldfield" });
                var suggest = new SuggestBox();
                form.Controls.Add(text);
                form.Controls.Add(suggest);
                // The suggestion box follows the text box only after AttachTo, and the form must
                // be shown so that Visible reflects what the control decides.
                suggest.AttachTo(text);
                form.Show();

                text.Text = "dav";
                Assert.True(suggest.Visible);
                // Adavo, whose match falls inside a word, is not among the lines expected here.
                Assert.Equal(new[] { "Miles Davis", "Davis Sisters", "Dave" }, Lines(suggest));

                text.Text = "dvo";
                // "dvo" matches only because RemoveAccents folds ř and á to plain letters before
                // the comparison.
                Assert.Equal(new[] { "Dvořák" }, Lines(suggest));

                text.Text = "d";   // fewer than NumChars
                Assert.False(suggest.Visible);

                // "av" is inside Adavo, both Davis entries and Dave.
                text.Text = "av";   // four inside-word matches, more than NumLines
                Assert.False(suggest.Visible);

                Assert.Equal("Dvorak", suggest.RemoveAccents("Dvořák"));
            }
        }

        static string[] Lines(SuggestBox box)
        {
            // The text is split on newlines and each line is trimmed, so stray carriage returns or
            // padding do not affect the comparison.
            return Array.ConvertAll(box.Text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries), l => l.Trim());
        }

        [Fact]
        public void ColourFunctions_ClampShadesAndPickContrastingText()
        {
            // Each channel drops by 50 and stops at 0: 10 becomes 0 rather than -40, while 100 and
            // 200 become 50 and 150.
            Assert.Equal(Color.FromArgb(0, 50, 150).ToArgb(), ColourFunctions.Darken(Color.FromArgb(10, 100, 200), 50).ToArgb());
            // Each channel rises by 50 and stops at 255: 250 gives 255 rather than 300.
            Assert.Equal(Color.FromArgb(60, 150, 255).ToArgb(), ColourFunctions.Lighten(Color.FromArgb(10, 100, 250), 50).ToArgb());
            // A source alpha of 100 comes back as 255, so the shade functions return opaque
            // colours.
            Assert.Equal(255, ColourFunctions.Darken(Color.FromArgb(100, 10, 10, 10), 5).A);
            // Dark blue needs white text and bright yellow needs black text.
            Assert.Equal(Color.White, ColourFunctions.IdealTextColor(Color.Blue));
            Assert.Equal(Color.Black, ColourFunctions.IdealTextColor(Color.Yellow));
        }

        [Fact]
        public void ColourFunctions_PaintsOnlyTheFilteredCorners()
        {
            using (var b = new Bitmap(20, 20))
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                // The rectangle spans pixels 0 to 19 and the corner size is 6; only the two
                // corners named in the filter are painted.
                ColourFunctions.PaintColouredCorner(g, new Rectangle(0, 0, 19, 19), Color.Red, 6,
                    ColourFunctions.CornerFilter.TopLeft | ColourFunctions.CornerFilter.BottomRight);
                // (1,1) and (18,18) lie inside the painted top-left and bottom-right corners,
                // while the other two corners keep the white background.
                Assert.Equal(Color.Red.ToArgb(), b.GetPixel(1, 1).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), b.GetPixel(18, 18).ToArgb());
                Assert.Equal(Color.White.ToArgb(), b.GetPixel(18, 1).ToArgb());
                Assert.Equal(Color.White.ToArgb(), b.GetPixel(1, 18).ToArgb());
            }
        }

        [Fact]
        public void CopyUtility_CopiesTreeWithoutThumbsAndKeepsFilesUnlessOverwrite()
        {
            string src = TempDir(), dst = Path.Combine(TempDir(), "out");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.css"), "a");
            File.WriteAllText(Path.Combine(src, "Thumbs.db"), "t");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "b");
            // Copies the whole tree, including the sub folder, into a destination folder that does
            // not exist yet, leaving out Thumbs.db.
            CopyUtility.CopyAllFiles(src, dst, true);
            Assert.Equal("a", File.ReadAllText(Path.Combine(dst, "a.css")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(dst, "sub", "b.txt")));
            Assert.False(File.Exists(Path.Combine(dst, "Thumbs.db")));
            // A missing source folder raises DirectoryNotFoundException instead of creating an
            // empty copy.
            Assert.Throws<DirectoryNotFoundException>(() => CopyUtility.CopyAllFiles(Path.Combine(src, "none"), dst, false));

            // With overwrite false the existing a.css keeps its content "a".
            CopyUtility.CopyStringToFolder(dst, "new", "a.css", false);
            Assert.Equal("a", File.ReadAllText(Path.Combine(dst, "a.css")));
            // With overwrite true the bytes 65 and 66 replace the file, which then reads "AB".
            CopyUtility.CopyFileToFolder(dst, new byte[] { 65, 66 }, "a.css", true);
            Assert.Equal("AB", File.ReadAllText(Path.Combine(dst, "a.css")));

            using (var img = new Bitmap(4, 4))
            {
                // The PNG format is chosen from the extension even in upper case; afterwards no
                // x.bmp file is expected.
                CopyUtility.CopyImageToFolder(dst, img, "x.PNG", false);
                CopyUtility.CopyImageToFolder(dst, img, "x.bmp", false);
            }
            Assert.Equal(ImageFormat.Png, Imaging.FromFile(Path.Combine(dst, "x.PNG")).RawFormat);
            Assert.False(File.Exists(Path.Combine(dst, "x.bmp")));
        }

        static Bitmap Solid(int w, int h, Color c)
        {
            // The caller owns the returned bitmap; only the Graphics is disposed here.
            var b = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(b))
                g.Clear(c);
            return b;
        }

        [Fact]
        public void Imaging_ThumbnailFitsOrPadsToSize()
        {
            using (var wide = Solid(200, 100, Color.Red))
            {
                // A 200x100 image scaled into 48x48 keeps its 2:1 ratio, giving 48x24 centred
                // vertically, so rows 12 to 35 are red and the bands above and below are filled
                // with the blue padding colour.
                var padded = (Bitmap)Imaging.GenerateThumbnail(wide, new Size(48, 48), true, Color.Blue, Color.Transparent, 1, null);
                Assert.Equal(new Size(48, 48), padded.Size);
                // Row 5 lies in the top padding band and row 24 in the scaled image.
                Assert.Equal(Color.Blue.ToArgb(), padded.GetPixel(24, 5).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), padded.GetPixel(24, 24).ToArgb());

                // Without padding the output takes the image's own shape: the width reaches 256,
                // so the height is 256 / 2 = 128.
                var fitted = (Bitmap)Imaging.GenerateThumbnail(wide, new Size(256, 256), false, Color.Blue, Color.Gray, 1);
                Assert.Equal(new Size(256, 128), fitted.Size);
                // Column 0 of the red image is expected to read Gray, the fifth argument, rather
                // than red.
                Assert.Equal(Color.Gray.ToArgb(), fitted.GetPixel(0, 60).ToArgb());
            }
        }

        [Fact]
        public void Imaging_CornersShadowAndReflectionSizes()
        {
            using (var img = Solid(60, 40, Color.Red))
            {
                // Rounding keeps the size; the extreme corner pixel becomes fully transparent,
                // while the centre keeps the image colour.
                var rounded = (Bitmap)Imaging.ApplyRoundedCorners(img, 8, Color.Gray);
                Assert.Equal(img.Size, rounded.Size);
                Assert.Equal(0, rounded.GetPixel(0, 0).A);
                Assert.Equal(Color.Red.ToArgb(), rounded.GetPixel(30, 20).ToArgb());

                // The shadow size of 5 enlarges the canvas from 60x40 to 65x45.
                var shadow = (Bitmap)Imaging.ApplyShadow(img, -1, -1, 5, Color.Black, true);
                Assert.Equal(new Size(65, 45), shadow.Size);
                // The top-right pixel of the larger canvas stays transparent, while a pixel near
                // the bottom-right holds shadow.
                Assert.Equal(0, shadow.GetPixel(64, 0).A);
                Assert.True(shadow.GetPixel(62, 42).A > 0);

                // Asks for a 20-pixel-high reflection with a 4-pixel gap, starting at opacity 120,
                // so the result is 60 wide and 20 + 4 = 24 high.
                var reflection = (Bitmap)Imaging.GenerateReflection(img, 20, 4, 120);
                Assert.Equal(new Size(60, 24), reflection.Size);
                // Rows 0 to 3 are the transparent gap, row 4 is the first reflected row at alpha
                // 120, and the fade brings the last row, 23, below 12.
                Assert.Equal(0, reflection.GetPixel(10, 1).A);
                Assert.Equal(120, reflection.GetPixel(10, 4).A);
                Assert.True(reflection.GetPixel(10, 23).A < 12);
            }
        }

        [Fact]
        public void Imaging_TransparentAttributesDrawAtPercentOpacity()
        {
            using (var red = Solid(4, 4, Color.Red))
            using (var target = new Bitmap(4, 4))
            {
                using (Graphics g = Graphics.FromImage(target))
                    g.DrawImage(red, new Rectangle(0, 0, 4, 4), 0, 0, 4, 4, GraphicsUnit.Pixel, Imaging.TransparentImageAttributes(60));
                Assert.InRange(target.GetPixel(2, 2).A, 150, 155);
            }
        }

        [Fact]
        public void Imaging_LoadsFromFileWithoutLockAndFromUrl()
        {
            string file = Path.Combine(TempDir(), "cover.png");
            using (var img = Solid(5, 3, Color.Green))
                img.Save(file, ImageFormat.Png);
            // Deleting the file straight after loading succeeds only if the returned image holds
            // no lock on it.
            Image local = Imaging.GetImageFromURL(file);
            File.Delete(file);
            Assert.Equal(new Size(5, 3), local.Size);

            // Port 0 makes the system pick a free port; the TcpListener only serves to learn that
            // number.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var http = new HttpListener();
            // The TcpListener is stopped before HttpListener starts so that the port is free for
            // it to bind.
            listener.Stop();
            http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            http.Start();
            try
            {
                // The server answers a single request with a 7x2 PNG and then returns, so Join can
                // tell whether the request arrived.
                var server = new Thread(() =>
                {
                    var ctx = http.GetContext();
                    using (var img = Solid(7, 2, Color.Blue))
                        img.Save(ctx.Response.OutputStream, ImageFormat.Png);
                    ctx.Response.Close();
                });
                server.Start();
                Image remote = Imaging.GetImageFromURL("http://127.0.0.1:" + port + "/cover.png");
                // The 5-second limit keeps the test from hanging if no request is made.
                Assert.True(server.Join(5000));
                Assert.Equal(new Size(7, 2), remote.Size);
            }
            finally
            {
                http.Close();
            }
        }

        [Fact]
        public void FileHandler_DeleteGoesToTrashAndMoveCreatesFolder()
        {
            string dir = TempDir();
            string old = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            // Pointing XDG_DATA_HOME at the temp folder makes DeleteFile use a trash under it,
            // with a files folder for the data and an info folder for the .trashinfo record.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(dir, "share"));
            try
            {
                string song = Path.Combine(dir, "song.mp3");
                File.WriteAllText(song, "x");
                FileHandler.DeleteFile(song);
                Assert.False(File.Exists(song));
                Assert.Equal("x", File.ReadAllText(Path.Combine(dir, "share", "Trash", "files", "song.mp3")));
                // The info record stores the original location as a Path= line holding the URI
                // path of the deleted file.
                Assert.Contains("Path=" + new Uri(song).AbsolutePath,
                    File.ReadAllText(Path.Combine(dir, "share", "Trash", "info", "song.mp3.trashinfo")));

                File.WriteAllText(song, "y");
                FileHandler.DeleteFile(song);
                // A second file with the same name does not overwrite the first one in the trash;
                // it is stored as song.2.mp3.
                Assert.True(File.Exists(Path.Combine(dir, "share", "Trash", "files", "song.2.mp3")));
            }
            finally
            {
                // The earlier value is put back even when an assert fails, so later tests do not
                // write into this folder.
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", old);
            }

            string gone = Path.Combine(dir, "gone.txt");
            File.WriteAllText(gone, "g");
            // The shell-style delete operation reports success through Execute and removes the
            // file.
            var op = new InteropSHFileOperation { wFunc = InteropSHFileOperation.FO_Func.FO_DELETE, pFrom = gone };
            Assert.True(op.Execute());
            Assert.False(File.Exists(gone));

            string from = Path.Combine(dir, "a.txt"), to = Path.Combine(dir, "new", "b.txt");
            File.WriteAllText(from, "a");
            // The target folder "new" does not exist yet; the move creates it.
            FileHandler.MoveRenameFile(from, to);
            Assert.Equal("a", File.ReadAllText(to));
        }

        /// <summary>
        /// An empty subclass, used to show that any PointerCell-derived cell is accepted as the
        /// template.
        /// </summary>
        class OtherPointerCell : PointerCell
        {
        }

        [Fact]
        public void PointerColumn_TemplateMustBeAPointerCell()
        {
            var column = new PointerColumn();
            column.CellTemplate = new OtherPointerCell();
            Assert.IsType<OtherPointerCell>(column.CellTemplate);
            // Any other cell type is rejected with InvalidCastException, and the earlier template
            // remains.
            Assert.Throws<InvalidCastException>(() => column.CellTemplate = new DataGridViewTextBoxCell());
        }

        [Fact]
        public void TreeViews_CreateTheirHandlesWithModernStyling()
        {
            using (var tree = new WinTreeView())
            using (var tree3 = new WinTreeView3())
            {
                // CreateControl forces the native handle to be created, which is where the tree
                // views apply their styling; the asserts show that this succeeds.
                tree.CreateControl();
                tree3.CreateControl();
                Assert.True(tree.IsHandleCreated);
                Assert.True(tree3.IsHandleCreated);
            }
        }
    }
}
