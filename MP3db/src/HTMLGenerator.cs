/*
 * Prepares the folders, stylesheets, scripts, images and thumbnails that the catalog's web pages
 * are built from. The constructor makes sure the output, user-tag and theme folders exist, and
 * copies the bundled themes when the saved version differs or no theme folders are present.
 * SetAppearance writes the CSS files with the chosen fonts, sizes and letter case, and calls
 * SetTheme when the theme changes. SetTheme loads the blank-CD images into static fields and
 * redraws the star images. The static thumbnail methods read those images, the fonts, thumbSize
 * and theme, so until SetTheme has loaded largeBlankCD they fall into their catch and return an
 * empty string. musoPath and scPath convert paths between two prefix schemes using up to four
 * registered prefix pairs.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CustomFunctions;
using System.Text;
using System.Linq;
using System.ComponentModel;
using CustomControlLibrary;

namespace MP3db
{
	public partial class HTMLGenerator
	{
		const string noalbumText = "(Non-Album Tracks)";
		public int AlbumsInSet = 100;
		public event DivContentHandler DivContentFetched;
		public event ArtistDivContentHandler ArtistDivContentFetched;
		public event CatalogPercentCompletedHandler CatalogPercentCompleted;
		const int maxTagsPerTrackLine = 8;
		bool PageEnterEffects = true;
		Random rng = new Random(DateTime.Now.Millisecond);
		Random rng2 = new Random(DateTime.Now.Millisecond);
		public bool CatalogGenerationCancel;
		GroupCollection.GroupField GroupBy;
		AlbumCollection.SortField GroupSortBy;
		AlbumCollection.SortField AlbumSortBy;
		bool FullOnly;
		short HiliteTag = -1;
		/// <summary>
		/// Static, so every instance and the static thumbnail methods see the last theme set by
		/// SetTheme; it is also part of the cached blank-CD thumbnail file name.
		/// </summary>
		static string theme;
		/// <summary>
		/// Tag-filter HTML fragment built in SetAppearance from the in-use tags; rebuilt on each
		/// call.
		/// </summary>
		string tagsHTML;
		private System.Collections.Hashtable groupKeys;
		/// <summary>
		/// Loaded from the current theme's images folder by SetTheme; the thumbnail generators draw
		/// largeBlankCD into every thumbnail.
		/// </summary>
		public static Image largeBlankCD, smallBlankCD;
		/// <summary>
		/// Pixel edge length of square thumbnails; it is part of their cached file names, so a size
		/// change produces new files instead of reusing old ones.
		/// </summary>
		public static int thumbSize = 48;
		/// <summary>
		/// Each sc prefix pairs with the muso prefix of the same number; musoPath and scPath swap
		/// one for the other at the start of a path.
		/// </summary>
		public static string _scPrefix, _scPrefix2, _scPrefix3, _scPrefix4;
		public static string _musoPrefix, _musoPrefix2, _musoPrefix3, _musoPrefix4;
		/// <summary>
		/// Set by SetAppearance and applyAppearance; GenerateTextThumbnail reads the album and
		/// artist fonts and falls back to Tahoma when they are empty.
		/// </summary>
		static string _albumFont, _artistFont, _webFont, _headingFont;

		string title, subtitle;
		public SortedList indexKeys;
		StringBuilder body;
		ArrayList _queuedRandomTracks, _filteredTracks, _groupTracks, _queuedGroupTracks;
		string lastArtists;
		ArrayList _queuedRandomArtistTracks, _artistTracks;
		string lastSimilarArtists;
		ArrayList _queuedRandomSimilarArtistTracks, _similarArtistTracks;
		int lastRating;
		public int numClouds;
		int albumNo, artistTrackNo;
		public SortedList artistTracks;
		BackgroundWorker albumWorker;
		string albumLoading;
		BackgroundWorker artistWorker;
		string artistLoading;
		int TagCount;
		bool otherArtwork;
		bool _html;

		static Func<Album, Album> getoriginal = (album) => album.Original;
		static Func<Album, string> getname = (album) => album.Name;
		static Func<Album, int> getyear = (album) => album.Year;
		static Func<Album, string> getdir = (album) => album.Dir;
		static Func<Album, int> getno = (album) => album.No;
		static Func<Album, Album> getself = (album) => album;
		static Func<Album, Album.AlbumCategory> getcat = (album) => album.AlbumCat;
		static Func<Album, string> getartist = (album) => album.ArtistName;

		/// <summary>
		/// The folder paths end in a separator (htmlFolder gets "usertags" appended directly), and
		/// that trailing backslash is trimmed before the existence checks.
		/// </summary>
		public HTMLGenerator(string currentTheme)
		{
			CustomFunctions.LogDebug.WriteLine("HTMLGenerator " + currentTheme);
			if (!Directory.Exists(musoFolder.TrimEnd('\\')))
			{
				CustomFunctions.LogDebug.WriteLine(". create folder " + musoFolder);
				Directory.CreateDirectory(musoFolder.TrimEnd('\\'));
			}
			if (!Directory.Exists(htmlFolder.TrimEnd('\\')))
			{
				CustomFunctions.LogDebug.WriteLine(". create folder " + htmlFolder);
				Directory.CreateDirectory(htmlFolder.TrimEnd('\\'));
			}
			if (MyMusic.UseTags && !Directory.Exists(htmlFolder + "usertags"))
			{
				CustomFunctions.LogDebug.WriteLine(". create subfolder usertags");
				Directory.CreateDirectory(htmlFolder + "usertags");
			}
			// check for and create common path folders for html soft links
			if (!Directory.Exists(themesFolder))
			{
				CustomFunctions.LogDebug.WriteLine(". create folder " + themesFolder);
				Directory.CreateDirectory(themesFolder);
			}
			DirectoryInfo dinThemes = new DirectoryInfo(themesFolder);
			// install themes if version has changed
			if (MP3db.Properties.Settings.Default.lastVersion != MyMusic.Version || dinThemes.GetDirectories().Length == 0)
			{
				CustomFunctions.LogDebug.WriteLine(". copy latest standard theme folders to application area ");
				string from = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "themes");
				CustomFunctions.LogDebug.WriteLine(". source " + from);
				CustomFunctions.LogDebug.WriteLine(". destination " + themesFolder);
				if (Directory.Exists(from))
				{
					DirectoryInfo dinSource = new DirectoryInfo(from);
					CopyUtility.CopyAllFiles(dinSource, dinThemes, true);
				}
			}
			// Evaluated again after the copy: if the version already matches and the copy has just
			// filled an empty folder, this is false and settings are left alone. Otherwise the
			// current version is saved, so the next start skips the copy.
			if (MP3db.Properties.Settings.Default.lastVersion != MyMusic.Version || dinThemes.GetDirectories().Length == 0)
			{
				MP3db.Properties.Settings.Default.lastVersion = MyMusic.Version;
				MP3db.Properties.Settings.Default.Save();
				SetEffects();
			}

			CustomFunctions.LogDebug.WriteLine("HTMLGenerator end");
		}
		public void RegisterThumbSize(int sz)
		{
			thumbSize = sz;
		}
		public void RegisterPathPrefixes(
			string scPrefix,
			string musoPrefix,
			string scPrefix2,
			string musoPrefix2,
			string scPrefix3,
			string musoPrefix3,
			string scPrefix4,
			string musoPrefix4)
		{
			_scPrefix = scPrefix;
			_musoPrefix = musoPrefix;
			_scPrefix2 = scPrefix2;
			_musoPrefix2 = musoPrefix2;
			_scPrefix3 = scPrefix3;
			_musoPrefix3 = musoPrefix3;
			_scPrefix4 = scPrefix4;
			_musoPrefix4 = musoPrefix4;
		}

		public static string musoPath(string fullPath)
		{
			return _musoPath(fullPath);
		}

		/// <summary>
		/// Turns forward slashes into backslashes, then swaps the first sc prefix that starts the
		/// path (case-insensitive) for its muso prefix. Example: with pair 1 "X:/Music" and
		/// "M:\Audio", "x:/Music/a.mp3" becomes "x:\Music\a.mp3", matches "x:\music", and returns
		/// "M:\Audio\a.mp3". Substring can use the raw prefix length because the slash replacement
		/// does not change it.
		/// </summary>
		static string _musoPath(string fullPath)
		{
			string newPath = fullPath.Replace("/", "\\");
			// Returns the normalised path unchanged only when every one of the four pairs has an
			// empty or null member.
			if (string.IsNullOrEmpty(_scPrefix) || string.IsNullOrEmpty(_musoPrefix))
				if (string.IsNullOrEmpty(_scPrefix2) || string.IsNullOrEmpty(_musoPrefix2))
					if (string.IsNullOrEmpty(_scPrefix3) || string.IsNullOrEmpty(_musoPrefix3))
						if (string.IsNullOrEmpty(_scPrefix4) || string.IsNullOrEmpty(_musoPrefix4))
							return newPath;
			if (_musoPrefix.Length > 0 && _scPrefix.Length > 0 && newPath.ToLower().StartsWith(_scPrefix.ToLower().Replace("/", "\\")))
				return _musoPrefix + newPath.Substring(_scPrefix.Length);
			if (_musoPrefix2.Length > 0 && _scPrefix2.Length > 0 && newPath.ToLower().StartsWith(_scPrefix2.ToLower().Replace("/", "\\")))
				return _musoPrefix2 + newPath.Substring(_scPrefix2.Length);
			if (_musoPrefix3.Length > 0 && _scPrefix3.Length > 0 && newPath.ToLower().StartsWith(_scPrefix3.ToLower().Replace("/", "\\")))
				return _musoPrefix3 + newPath.Substring(_scPrefix3.Length);
			if (_musoPrefix4.Length > 0 && _scPrefix4.Length > 0 && newPath.ToLower().StartsWith(_scPrefix4.ToLower().Replace("/", "\\")))
				return _musoPrefix4 + newPath.Substring(_scPrefix4.Length);
			return newPath;
		}
		/// <summary>
		/// Mirror of _musoPath: it normalises to forward slashes and replaces a leading muso prefix
		/// (case-insensitive) with the matching sc prefix. The pairs are tried in order 1 to 4, and
		/// the first match wins.
		/// </summary>
		public static string scPath(string fullPath)
		{
			string newPath = fullPath.Replace("\\", "/");
			if (string.IsNullOrEmpty(_scPrefix) || string.IsNullOrEmpty(_musoPrefix))
				if (string.IsNullOrEmpty(_scPrefix2) || string.IsNullOrEmpty(_musoPrefix2))
					if (string.IsNullOrEmpty(_scPrefix3) || string.IsNullOrEmpty(_musoPrefix3))
						if (string.IsNullOrEmpty(_scPrefix4) || string.IsNullOrEmpty(_musoPrefix4))
							return newPath;
			if (_musoPrefix.Length > 0 && _scPrefix.Length > 0 && newPath.ToLower().StartsWith(_musoPrefix.ToLower().Replace("\\", "/")))
				return _scPrefix + newPath.Substring(_musoPrefix.Length);
			if (_musoPrefix2.Length > 0 && _scPrefix2.Length > 0 && newPath.ToLower().StartsWith(_musoPrefix2.ToLower().Replace("\\", "/")))
				return _scPrefix2 + newPath.Substring(_musoPrefix2.Length);
			if (_musoPrefix3.Length > 0 && _scPrefix3.Length > 0 && newPath.ToLower().StartsWith(_musoPrefix3.ToLower().Replace("\\", "/")))
				return _scPrefix3 + newPath.Substring(_musoPrefix3.Length);
			if (_musoPrefix4.Length > 0 && _scPrefix4.Length > 0 && newPath.ToLower().StartsWith(_musoPrefix4.ToLower().Replace("\\", "/")))
				return _scPrefix4 + newPath.Substring(_musoPrefix4.Length);
			return newPath;
		}

		/// <summary>
		/// Builds one blank-CD thumbnail per theme and size and caches it as a PNG. For example,
		/// theme "Light" at size 48 gives "blankCDLight48.png" in the thumbnail folder. An existing
		/// file is returned without redrawing. Any exception, including a blank-CD image that has
		/// not been loaded yet, gives an empty string.
		/// </summary>
		public static string GenericThumbnail()
		{
			try
			{
				int size = thumbSize;
				string path = String.Format("{0}blankCD{2}{1}.png", AlbumDataManager.thumbnailFolder, size, theme);
				CustomFunctions.LogDebug.WriteLine("GenerateThumbnail " + path);
				if (File.Exists(path))
				{
					return path;
				}
				Image image = new Bitmap(size, size, PixelFormat.Format32bppRgb);
				Rectangle rect = new Rectangle(0, 0, size, size);
				Graphics g = Graphics.FromImage(image);
				Image blankImage = largeBlankCD;
				g.DrawImage(blankImage, rect, 0, 0, blankImage.Width, blankImage.Height, GraphicsUnit.Pixel);
				image = AlbumDataManager.GenerateMusoThumbnail(image);
				image.Save(path, ImageFormat.Png);
				return path;
			}
			catch (Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// Draws a text thumbnail for an album that has no artwork. An artist-derived background is
		/// overlaid with the semi-transparent blank CD, and the artist and album names are fitted
		/// on top. The file name comes from the album and the size, and an existing file is reused.
		/// Failures return an empty string.
		/// </summary>
		public static string GenerateTextThumbnail(Album a)
		{
			try
			{
				int size = thumbSize;
				string path = a.NewThumbnailFileName(thumbSize);
				CustomFunctions.LogDebug.WriteLine("GenerateTextThumbnail {0}", path);
				if (File.Exists(path))
				{
					CustomFunctions.LogDebug.WriteLine(". already exists");
					return path;
				}
				CustomFunctions.LogDebug.WriteLine(". generate new");
				Image image = new Bitmap(size, size, PixelFormat.Format32bppRgb);
				Rectangle rect = new Rectangle(0, 0, size, size);
				Graphics g = Graphics.FromImage(image);
				Color artist_col, title_col, other_col;
				DrawBackGround(g, rect, a.TitledArtists, out artist_col, out title_col, out other_col);
				ImageAttributes imageattributes = Imaging.TransparentImageAttributes(60);
				Image blankImage = largeBlankCD;
				g.DrawImage(blankImage, rect, 0, 0, blankImage.Width, blankImage.Height, GraphicsUnit.Pixel, imageattributes);
				// Text falls back to Tahoma when no font has been configured.
				string albumFontName = _albumFont, artistFontName = _artistFont;
				if (string.IsNullOrEmpty(albumFontName))
					albumFontName = "Tahoma";
				if (string.IsNullOrEmpty(artistFontName))
					artistFontName = "Tahoma";
				using (Font artistF = new Font(artistFontName, 16), albumF = new Font(albumFontName, 16))
				using (SolidBrush artistB = new System.Drawing.SolidBrush(artist_col), titleB = new System.Drawing.SolidBrush(title_col))
					Imaging.Fit2TextMultiLineIntelligent(a.TitledArtists, artistF, artistB, a.Name, albumF, titleB, g, rect);
				g.Dispose();
				// The original bitmap is kept so that both it and the image returned by
				// GenerateMusoThumbnail can be disposed after saving.
				Image source = image;
				image = AlbumDataManager.GenerateMusoThumbnail(image);
				image.Save(path, ImageFormat.Png);
				image.Dispose();
				source.Dispose();
				return path;
			}
			catch (Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// Picks colours from the sum of the artist name's character codes, so the same artist
		/// always gets the same look. An empty name gives dim grey text on solid white. An even sum
		/// gives light text on a solid dark or black background. An odd sum gives dark text on a
		/// gradient between two light colours. The palettes are indexed modulo their lengths.
		/// </summary>
		private static void DrawBackGround(Graphics g, Rectangle rect, string p_artist, out Color artist_col, out Color title_col, out Color other_col)
		{
			Color col1, col2;
			int index = 0;
			if (p_artist == "")
			{
				artist_col = Color.DimGray;
				title_col = Color.DimGray;
				col1 = Color.White;
				col2 = Color.White;
				other_col = Color.Black;
			}
			else
			{
				artist_col = Color.White;
				title_col = Color.DarkRed;
				col1 = Color.Black;
				col2 = Color.White;
				other_col = Color.Black;
				// Example: "AB" sums to 65 + 66 = 131, which is odd, so the dark-text branch is
				// used, and 131 % 4 = 3 later selects an angled gradient at 131 % 90 = 41 degrees.
				foreach (char s in p_artist) { index += s; }
				if (index % 2 == 0)
				{
					artist_col = LightColours[index % LightColours.GetLength(0)];
					title_col = LightColours[(index * 3) % LightColours.GetLength(0)];
					// With an even sum, a remainder mod 5 of 2 to 4 picks a dark palette colour; 0
					// or 1 keeps black.
					if (index % 5 > 1)
						col1 = DarkColours[index % DarkColours.GetLength(0)];
					else
						col1 = Color.Black;
					col2 = col1;
					other_col = Color.White;
				}
				else
				{
					artist_col = DarkColours[index % DarkColours.GetLength(0)];
					title_col = DarkColours[(index * 3) % DarkColours.GetLength(0)];
					col1 = LightColours[index % LightColours.GetLength(0)];
					col2 = LightColours[(index * 3) % LightColours.GetLength(0)];
					other_col = Color.Black;
				}
			}
			Brush brush = null, brush1 = null;
			// Equal colours, as on the empty-name and even-sum paths, get a plain solid fill.
			if (col1 != col2)
			{
				if (index % 4 == 0)
					brush = new LinearGradientBrush(rect, col1, col2, LinearGradientMode.Horizontal);
				else if (index % 4 == 1)
				{
					// Two mirrored gradients, each a little over half the width, so the colour
					// meets in the middle. At width 48 the left brush spans 0 to 26 and the right
					// spans 22 to 48, and the filled halves are 0 to 26 and 24 to 48.
					brush = new LinearGradientBrush(new Rectangle(rect.X, rect.Y, rect.Width / 2 + 2, rect.Height), col1, col2, LinearGradientMode.Horizontal);
					brush1 = new LinearGradientBrush(new Rectangle(rect.X + rect.Width / 2 - 2, rect.Y, rect.Width / 2 + 2, rect.Height), col2, col1, LinearGradientMode.Horizontal);
				}
				else if (index % 4 == 2)
					brush = new LinearGradientBrush(rect, col1, col2, 90);
				else
					brush = new LinearGradientBrush(rect, col1, col2, (float)(index % 90));
			}
			else
				brush = new SolidBrush(col1);
			if (brush1 == null)
				g.FillRectangle(brush, rect);
			else
			{
				g.FillRectangle(brush, new Rectangle(rect.X, rect.Y, rect.Width / 2 + 2, rect.Height));
				g.FillRectangle(brush1, new Rectangle(rect.X + rect.Width / 2, rect.Y, rect.Width / 2, rect.Height));
			}
			if (brush != null) brush.Dispose();
			if (brush1 != null) brush1.Dispose();
		}

		/// <summary>
		/// Call after construction, with the theme and font settings. It writes every stylesheet
		/// and page template into htmlFolder with overwrite, except the zoom cursor and the PNG
		/// icons, which are written only when absent. Sizes are percentages where 100 means
		/// unchanged, and case is "lower", "UPPER" or anything else for no change.
		/// </summary>
		public void SetAppearance(
			string newTheme,
			string webFont, decimal webSize,
			string headingFont, decimal headingSize, string headingCase,
			string artistFont, decimal artistSize, string artistCase,
			string albumFont, decimal albumSize, string albumCase)
		{

			CustomFunctions.LogDebug.WriteLine("SetAppearance " + newTheme);
			_artistFont = artistFont;
			_albumFont = albumFont;
			_webFont = webFont;
			_headingFont = headingFont;
			// SetTheme runs first so that the theme field and the blank-CD images match newTheme
			// before any later thumbnail work.
			if (newTheme != theme)
				SetTheme(newTheme);
			string css = MP3db.Properties.Resources.albums_css;
			applyAppearance(ref css, webFont, webSize, headingFont, headingSize, headingCase, artistFont, artistSize, artistCase, albumFont, albumSize, albumCase);
			CopyUtility.CopyStringToFolder(htmlFolder, css, "albums.css", true);

			css = MP3db.Properties.Resources.album_css;
			applyAppearance(ref css, webFont, webSize, headingFont, headingSize, headingCase, artistFont, artistSize, artistCase, albumFont, albumSize, albumCase);
			CopyUtility.CopyStringToFolder(htmlFolder, css, "album.css", true);

			css = MP3db.Properties.Resources.artist_css;
			applyAppearance(ref css, webFont, webSize, headingFont, headingSize, headingCase, artistFont, artistSize, artistCase, albumFont, albumSize, albumCase);
			CopyUtility.CopyStringToFolder(htmlFolder, css, "artist.css", true);

			css = MP3db.Properties.Resources.track_css;
			applyAppearance(ref css, webFont, webSize, headingFont, headingSize, headingCase, artistFont, artistSize, artistCase, albumFont, albumSize, albumCase);
			CopyUtility.CopyStringToFolder(htmlFolder, css, "track.css", true);

			CopyUtility.CopyFileToFolder(htmlFolder, MP3db.Properties.Resources.zoom_cur, "zoom.cur", false);

			css = MP3db.Properties.Resources.base_css;
			// A background image named bg_<theme>.png placed in htmlFolder is linked from base.css
			// and turns page-enter effects off. Without it the placeholder stays a CSS comment and
			// the effects stay on.
			if (File.Exists(htmlFolder + "bg_" + newTheme + ".png"))
			{
				css = css.Replace("/*BACKIMAGE*/", String.Format("background-image: url('bg_{0}.png');", newTheme));
				if (File.Exists(htmlFolder + "bg_" + newTheme + ".txt"))
				{
					TextReader tr = new StreamReader(htmlFolder + "bg_" + newTheme + ".txt");
					string result = tr.ReadLine();
					try
					{
						// The first line of the companion .txt is an opacity percentage. For
						// example, "40" writes alpha(opacity=40) and opacity:0.4 with an
						// invariant-culture decimal point. A non-numeric line is ignored and
						// leaves the placeholder in place.
						int op = int.Parse(result);
						css = css.Replace("/*OPACITY*/", String.Format("filter:alpha(opacity={0}); opacity:{1};", op, (op / 100.0).ToString(System.Globalization.CultureInfo.InvariantCulture)));
					}
					catch { }
					tr.Close();
				}
				PageEnterEffects = false;
			}
			else
				PageEnterEffects = true;
			CopyUtility.CopyStringToFolder(htmlFolder, css, "base.css", true);

			// do the tags section
			StringBuilder tagTempHTML = new StringBuilder();
			tagTempHTML.AppendFormat("<span class='subtitle'>Tags:</span>");
			int currentCategory = 0;
			bool opentag = false;
			CustomFunctions.LogDebug.WriteLine("Tags in html:");
			// The three category names come from the first row of the tag-category table, columns
			// 0 to 2.
			string cat0 = MyMusic.TagDatabase.TagCategory.Rows[0][0].ToString();
			string cat1 = MyMusic.TagDatabase.TagCategory.Rows[0][1].ToString();
			string cat2 = MyMusic.TagDatabase.TagCategory.Rows[0][2].ToString();
			foreach (TagDB.TagsRow tr in MyMusic.TagDatabase.Tags.Rows)
			{
				if (tr.TagInUse)
				{
					// Tags are grouped by number in blocks of 16: tags 1 to 16 fall in category 1,
					// 17 to 32 in category 2, and everything above in the third name. For example,
					// TagNo 17 gives (16 / 16) + 1 = 2.
					int tcat = (tr.TagNo - 1) / 16 + 1;
					// A new category block opens whenever the category changes, so rows that are
					// not ordered by TagNo would produce repeated blocks. The previous block is
					// closed first only if it holds a tag.
					if (tcat != currentCategory)
					{
						if (opentag)
							tagTempHTML.AppendFormat("</span></div>");
						if (tcat == 1)
							tagTempHTML.AppendFormat("<div class='tagCategory'><span class='catTitle'>{0}</span><span class='catTags'>", cat0);
						else if (tcat == 2)
							tagTempHTML.AppendFormat("<div class='tagCategory'><span class='catTitle'>{0}</span><span class='catTags'>", cat1);
						else
							tagTempHTML.AppendFormat("<div class='tagCategory'><span class='catTitle'>{0}</span><span class='catTags'>", cat2);
						opentag = false;
					}
					currentCategory = tcat;
					// Each tag image starts in the off state, and its name becomes the
					// single-quoted title attribute, so apostrophes are written as &#39;.
					tagTempHTML.AppendFormat("<img id='tag{0}' class='tagOff' src='tag{0}.gif' onClick='toggleTag(this,1)' onMouseOver='hiliteTag(this)' onMouseOut='dehiliteTag(this)' title='{1}' />",
						tr.TagNo, tr.TagName.Replace("'", "&#39;"));
					opentag = true;
				}
			}
			if (opentag)
				tagTempHTML.AppendFormat("</span></div>");
			tagsHTML = tagTempHTML.ToString();

			// welcome
			css = MP3db.Properties.Resources.welcome_css;
			applyAppearance(ref css, webFont, webSize, headingFont, headingSize, headingCase, artistFont, artistSize, artistCase, albumFont, albumSize, albumCase);
			CopyUtility.CopyStringToFolder(htmlFolder, css, "welcome.css", true);
			// The HTML templates refer to the Light theme's folder, and embedTheme repoints them
			// at the current theme.
			css = embedTheme(MP3db.Properties.Resources.wait_html);
			CopyUtility.CopyStringToFolder(htmlFolder, css, "wait.html", true);
			css = embedTheme(MP3db.Properties.Resources.welcome_html);
			CopyUtility.CopyStringToFolder(htmlFolder, css, "welcome.html", true);
			CopyUtility.CopyImageToFolder(htmlFolder, MP3db.Properties.Resources.muso, "muso.png", false);
			CopyUtility.CopyImageToFolder(htmlFolder, MP3db.Properties.Resources.external, "external.png", false);
			CopyUtility.CopyImageToFolder(htmlFolder, MP3db.Properties.Resources.c1, "c1.png", false);
			CopyUtility.CopyImageToFolder(htmlFolder, MP3db.Properties.Resources.c2, "c2.png", false);
			CopyUtility.CopyImageToFolder(htmlFolder, MP3db.Properties.Resources.c3, "c3.png", false);
		}

		/// <summary>
		/// Writes the scripts, loads the current theme's blank-CD images, and redraws the eleven
		/// rating images star0 to star10 when the theme changed or star0.png is missing. The
		/// scripts are rewritten on every call because some embed the theme path.
		/// </summary>
		private void SetTheme(string newTheme)
		{
			CustomFunctions.LogDebug.WriteLine("SetTheme " + newTheme);
			bool themeHasChanged = (newTheme != theme);
			theme = newTheme;

			CopyUtility.CopyStringToFolder(htmlFolder, embedTheme(MP3db.Properties.Resources.album_js), "album.js", true);
			CopyUtility.CopyStringToFolder(htmlFolder, embedTheme(MP3db.Properties.Resources.track_js), "track.js", true);
			CopyUtility.CopyStringToFolder(htmlFolder, MP3db.Properties.Resources.cookies_js, "cookies.js", true);
			CopyUtility.CopyStringToFolder(htmlFolder, MP3db.Properties.Resources.zoom_js, "zoom.js", true);
			CopyUtility.CopyStringToFolder(htmlFolder, MP3db.Properties.Resources.jquery_1_7_2_min, "jquery.js", true, Encoding.Default);
			CustomFunctions.LogDebug.WriteLine(". read CD images");
			// These static images are replaced on every call; the thumbnail generators draw from
			// largeBlankCD.
			largeBlankCD = Imaging.FromFile(Path.Combine(themesFolder, String.Format("{0}/images/blankcd_large.gif", theme)));
			smallBlankCD = Imaging.FromFile(Path.Combine(themesFolder, String.Format("{0}/images/blankcd_small.gif", theme)));
			// only write images when theme changes
			if (themeHasChanged || !File.Exists(Path.Combine(htmlFolder, "star0.png")))
			{
				CustomFunctions.LogDebug.WriteLine(". create htmlfolder star images from theme " + themesFolder);
				using (Image full = Imaging.FromFile(Path.Combine(themesFolder, String.Format("{0}/images/fullstar.png", theme))))
				{
					using (Image half = Imaging.FromFile(Path.Combine(themesFolder, String.Format("{0}/images/halfstar.png", theme))))
					{
						using (Image empty = Imaging.FromFile(Path.Combine(themesFolder, String.Format("{0}/images/emptystar.png", theme))))
						{
							using (Image image = new Bitmap(80, 16))
							{
								using (Graphics g = Graphics.FromImage(image))
								{
									CustomFunctions.LogDebug.WriteLine(". start");
									// Rating i runs from 0 to 10 in half stars, drawn as five
									// 16-pixel stars on an 80x16 image. Star j is full when i > 2j
									// + 1, half when i equals it, and otherwise empty. For
									// example, i = 5 gives two full stars, a half star at j = 2
									// and two empty stars.
									for (int i = 0; i <= 10; i++)
									{
										g.Clear(Color.Transparent);
										for (int j = 0; j < 5; j++)
										{
											int intVal = (j * 2) + 1;
											if (i > intVal)
												Imaging.DrawImage(g, full, j * 16, 0);
											else if (i == intVal)
												Imaging.DrawImage(g, half, j * 16, 0);
											else
												Imaging.DrawImage(g, empty, j * 16, 0);
										}
										try
										{
											// A failed save is logged and the loop moves on, so
											// one locked file does not stop the remaining images.
											image.Save(Path.Combine(htmlFolder, "star" + i.ToString() + ".png"), ImageFormat.Png);
										}
										catch (Exception ex)
										{
											LogDebug.WriteLine("Error in saving {0}: {1}", Path.Combine(htmlFolder, "star" + i.ToString() + ".png"), ex.Message);
										}
									}
									CustomFunctions.LogDebug.WriteLine(". finish");
								}
							}
						}
					}
				}
				CustomFunctions.LogDebug.WriteLine("SetTheme done");
			}
		}
		/// <summary>
		/// Resource text refers to "themes/Light/", which is left as is for Light and rewritten to
		/// the current theme's folder otherwise.
		/// </summary>
		public string embedTheme(string orig)
		{
			if (HTMLGenerator.theme != "Light")
				return orig.Replace("themes/Light/", "themes/" + HTMLGenerator.theme + "/");
			return orig;
		}
		/// <summary>
		/// Replaces placeholder comments in the CSS text. Fonts are skipped when empty, except the
		/// web font, which defaults to "Georgia,Serif". Sizes are skipped at 100, and case needs
		/// exactly "lower" or "UPPER". Skipped placeholders stay as CSS comments and have no
		/// effect. It also updates the static font fields, which the text thumbnails read.
		/// </summary>
		private void applyAppearance(
			ref string acss,
			string webFont, decimal webSize,
			string headingFont, decimal headingSize, string headingCase,
			string artistFont, decimal artistSize, string artistCase,
			string albumFont, decimal albumSize, string albumCase)
		{
			_artistFont = artistFont;
			_albumFont = albumFont;
			_webFont = webFont;
			_headingFont = headingFont;
			if (artistFont != "")
				acss = acss.Replace("/*ARTISTFONT*/", "font-family:" + artistFont + ";");
			if (artistSize != 100)
				applySizeChange(ref acss, "ARTISTSIZE", artistSize);
			if (artistCase == "lower")
				acss = acss.Replace("/*ARTISTCASE*/", "text-transform:lowercase;");
			else if (artistCase == "UPPER")
				acss = acss.Replace("/*ARTISTCASE*/", "text-transform:uppercase;");

			if (albumFont != "")
				acss = acss.Replace("/*ALBUMFONT*/", "font-family:" + albumFont + ";");
			if (albumSize != 100)
				applySizeChange(ref acss, "ALBUMSIZE", albumSize);
			if (albumCase == "lower")
				acss = acss.Replace("/*ALBUMCASE*/", "text-transform:lowercase;");
			else if (albumCase == "UPPER")
				acss = acss.Replace("/*ALBUMCASE*/", "text-transform:uppercase;");

			if (headingFont != "")
				acss = acss.Replace("/*HEADINGFONT*/", "font-family:" + headingFont + ";");
			if (headingSize != 100)
				applySizeChange(ref acss, "HEADINGSIZE", headingSize);
			if (headingCase == "lower")
				acss = acss.Replace("/*HEADINGCASE*/", "text-transform:lowercase;");
			else if (headingCase == "UPPER")
				acss = acss.Replace("/*HEADINGCASE*/", "text-transform:uppercase;");

			if (webFont != "")
				acss = acss.Replace("/*WEBFONT*/", "font-family:" + webFont + ";");
			else
				acss = acss.Replace("/*WEBFONT*/", "font-family:Georgia,Serif;");
			if (webSize != 100)
				applySizeChange(ref acss, "WEBSIZE", webSize);
		}
		private void applySizeChange(ref string acss, string placeHolder, decimal offset)
		{
			try
			{
				int index = acss.IndexOf("/*" + placeHolder);
				while (index != -1)
				{
					string value = acss.Substring(index + placeHolder.Length + 3, 3);
					if (value.EndsWith("]"))
						value = value.TrimEnd(']');
					int intValue = (int)((decimal.Parse(value) * offset) / 100);
					acss = acss.Replace("/*" + placeHolder + "[" + value + "]*/", "font-size: " + intValue + "%;");
					// Searches from the start again, because each replaced placeholder is gone. A
					// base that fails to parse, such as a one-digit value, ends the loop through
					// the catch and leaves the remaining placeholders as they are.
					index = acss.IndexOf("/*" + placeHolder);
				}
			}
			catch { }
		}

		public void SetEffects()
		{
		}

		/// <summary>
		/// Maps the grouping mode to the heading shown for it and stores the result in the title
		/// field. Any mode not listed gives an empty string.
		/// </summary>
		public string GetTitle(GroupCollection.GroupField groupBy)
		{
			title = "";
			if (groupBy == GroupCollection.GroupField.Hierarchical)
				title = "Hierarchy";
			else if (groupBy == GroupCollection.GroupField.None)
				title = "Albums";
			else if (groupBy == GroupCollection.GroupField.GroupbyArtist)
				title = "Artists";
			else if (groupBy == GroupCollection.GroupField.GroupbyGenre)
				title = "Genres";
			else if (groupBy == GroupCollection.GroupField.GroupbyMonthAdded)
				title = "Months Added";
			else if (groupBy == GroupCollection.GroupField.GroupByComposer)
				title = "Composers";
			else if (groupBy == GroupCollection.GroupField.GroupByConductor)
				title = "Conductors";
			else if (groupBy == GroupCollection.GroupField.GroupByBand)
				title = "Bands/Ensembles";
			else if (groupBy == GroupCollection.GroupField.GroupBySoloist)
				title = "Performers";
			else if (groupBy == GroupCollection.GroupField.GroupbyYear)
				title = "Years";
			return title;
		}
	}
}
