  /*
   * Builds the HTML pages of the music browser: expanded groups of album tiles, a statistics page,
   * an artist page, a now-playing track page and an album page. Most page methods load a template
   * from resources and replace bracketed or braced placeholders with generated markup. They then
   * wrap the result with embedTheme, write it into htmlFolder under a fixed file name and return
   * that path. ExpandGroup instead returns the themed fragment that addAlbumHTML appends into the
   * shared body builder. The generated markup calls back into the host through window.external,
   * and GetAlbumDetail hands album detail loading to a BackgroundWorker.
   */
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data;
  using System.Diagnostics;
  using System.Drawing;
  using System.IO;
  using System.Linq;
  using System.Text;
  using System.Text.RegularExpressions;
  using CustomFunctions;
  using CustomControlLibrary;

  namespace MP3db
  {
    public partial class HTMLGenerator
    {
      /// <summary>
      /// Returns true when tags are switched off, when there is no tag array, or when no bit is
      /// set. The bits are copied into two 32-bit ints, so the array must hold at most 64 bits; for
      /// example, only bit 5 set gives ba[0] = 32 and a result of false.
      /// </summary>
      public  static Boolean TagsAreAllOff(BitArray tags)
      {
        if (!MyMusic.UseTags)
          return true;
        if (tags == null)
          return true;

        int[] ba = new int[2];
        tags.CopyTo(ba, 0);
        return ba[0] == 0 && ba[1] == 0;
      }

      /// <summary>
      /// TagNo is 1-based: tag 1 reads bit index 0. A TagNo of zero, or one past the array's
      /// length, makes the BitArray indexer throw.
      /// </summary>
      public Boolean AlbumHasTag(Album  a, short TagNo)
      {
        BitArray tags = a.GetTags();
        return tags[TagNo - 1];
      }

      #region Date Browse html code
      /// <summary>
      /// Rebuilds body from one group's albums and returns it wrapped in the theme. grpId is an
      /// index into groupKeys, and the key found there must resolve to a group in the collection
      /// that grpBy selects. Albums pass through AlbumFiltered using the tag and rating stored from
      /// the last filtering pass, not values passed in here.
      /// </summary>
      public String ExpandGroup(GroupCollection.GroupField grpBy, 
                                int grpId,
                                string filter)
      {
        // A fresh builder is needed because addAlbumHTML appends to body; reusing the old one
        // would repeat the previous group's albums.
        body = new StringBuilder();

        // Get the group given its original id
        object keyObject = groupKeys[grpId];
        Group g;
        // Any field not named below, including year, falls through to the year groups.
        if (grpBy == GroupCollection.GroupField.GroupbyArtist)
          g = MyMusic._artistGroups.FindGroup(keyObject);
        else if (grpBy == GroupCollection.GroupField.GroupbyGenre)
          g = MyMusic._genreGroups.FindGroup(keyObject);
        else if (grpBy == GroupCollection.GroupField.GroupbyMonthAdded)
          g = MyMusic._monthGroups.FindGroup(keyObject);
        else if (grpBy == GroupCollection.GroupField.GroupByComposer)
          g = MyMusic._composerGroups.FindGroup(keyObject);
        else if (grpBy == GroupCollection.GroupField.GroupByConductor)
          g = MyMusic._conductorGroups.FindGroup(keyObject);
        else if (grpBy == GroupCollection.GroupField.GroupByBand)
          g = MyMusic._bandGroups.FindGroup(keyObject);
        else if (grpBy == GroupCollection.GroupField.GroupBySoloist)
          g = MyMusic._soloistGroups.FindGroup(keyObject);
        else
          g = MyMusic._yearGroups.FindGroup(keyObject);

        // Sorts the group's own list in place, so later readers of g.Albums also see it in
        // AlbumSortBy order.
        g.Albums.Sort(AlbumSortBy);
        
        foreach (Album a in g.Albums)
        {
          if (AlbumFiltered(a, filter, tagsLastFiltered, ratingLastFiltered))
            addAlbumHTML(a, g);
        }

        // OtherAlbums are sorted separately and appended after the main albums, so the two lists
        // never interleave.
        if (!FullOnly)  // Add the Other albums list, too
        {
          g.OtherAlbums.Sort(AlbumSortBy);
          
          foreach (Album a in g.OtherAlbums)
          {
            if (AlbumFiltered(a, filter, tagsLastFiltered, ratingLastFiltered))
              addAlbumHTML(a, g);
          }
        }
        return embedTheme(body.ToString());
      }
      #endregion

      #region build body HTML fom Album object and all its tracks

      /// <summary>
      /// Without a context group, the queue button calls PlayAlbum rather than PlayAlbumContextual.
      /// </summary>
      private void addAlbumHTML(Album a)
      {
        addAlbumHTML(a, null);
      }
      /// <summary>
      /// Appends one album tile to body: a span holding the cover, a queue button, the title block
      /// and optional rating stars. Albums with no tracks, or whose first track's data row is
      /// detached or deleted, add nothing.
      /// </summary>
      private void addAlbumHTML(Album a, Group contextGroup)
      {
        // The length test must come first, because the || short-circuits and guards the [0] index
        // on an empty track array. Only the first track's row state is checked.
        if (a.Tracks().Length == 0           || 
            a.Tracks()[0].TrackRow.RowState == DataRowState.Detached || 
            a.Tracks()[0].TrackRow.RowState == DataRowState.Deleted)
          return;

        // Element ids for the tile and title come from albumNo. The cover image uses the album's
        // own Id as its element id.
        String AlbumID = "_Album" + albumNo;
        String imgID   = a.Id;
        String titleID = "_Title" + albumNo;
        string hiliteClass = "";
        // A HiliteTag of -1 turns highlighting off. Otherwise every album gets one of two classes,
        // so tagged and untagged tiles can be styled apart; for example, HiliteTag 3 tests bit 2.
        if (HiliteTag > -1)
        {
          if (AlbumHasTag(a, HiliteTag))
            hiliteClass = " hiliteAlbum";
          else
            hiliteClass = " nohiliteAlbum";
        }
        body.AppendFormat("<span onmouseover='queueOver1(this);' onmouseout=\"queueOut1(this);\" name=\"{0}\" id=\"{0}\" class=\"album{2}\" >", 
                               AlbumID, a.Id, hiliteClass);
        // htmlFolder is stripped from the thumbnail path so the src is relative to the page
        // written there. Single quotes are removed from the Id wherever it lands inside a
        // single-quoted script string.
        body.AppendFormat("<img class='albumCover' " + 
                          "id=\"{0}\" " +
                          "src=\"{1}\" " +
                          "onmouseover='hoverAlbum(this); " + 
                          "window.external.setAlbum(\"{2}\");' " +
                          "onmouseout='unhoverAlbum(this); " + 
                          "window.external.unsetAlbum();' " +
                          "onmousemove='hoverMove();' " +
                          "onclick=\"window.external.GoAlbum('{2}');\" >", 
                               imgID,  a.ThumbFile.Replace(htmlFolder, ""), a.Id.Replace("'",""));

        // With a group, the host receives "type:key" as well, so it can queue the album in the
        // context of that group.
        if (contextGroup != null)
        {
          CustomFunctions.LogDebug.WriteLine(">>> Adding contextual album " + contextGroup._groupType + ":"   + contextGroup.Key);
          body.AppendFormat(  "<img class='btq imgNoFocus' alt='Queue (+Ctrl to play now)' src=\"../themes/Light/images/add_20.png\" " + 
                              "onmouseover=\"imgOver(this);\" " + "onmouseout=\"imgOut(this);\" " + 
                              "onclick=\"window.external.PlayAlbumContextual('{0}',1,'{1}');\"/>",
                              a.Id.Replace("'",""), contextGroup._groupType + ":" + contextGroup.Key);
        }
        else
        {
          body.AppendFormat(  "<img class='btq imgNoFocus' alt='Queue Album (+Ctrl to play now)' src=\"../themes/Light/images/add_20.png\" " + 
                              "onmouseover=\"imgOver(this);\" " + "onmouseout=\"imgOut(this);\" " + 
                              "onclick=\"window.external.PlayAlbum('{0}',1);\"/>",
                              a.Id.Replace("'",""));                          
        }                                                    
        body.AppendFormat("<div class=\"title\" id=\"{0}\">", titleID);

        if (a.TitledArtists != "")
        {
          if (GroupBy != GroupCollection.GroupField.GroupbyArtist ||    // Add artist line unless we're grouping by Artist sole title
              MyMusic.AllItems(a.TitledArtists).Length > 1)             // or it is 2+ artists
            body.Append(MakeArtist("artistName", a.TitledArtists));
        }
        body.Append("<div class=\"albumName\">");
        // An empty album name shows noalbumText. Other names are HTML-encoded before insertion.
        body.Append(a.Name == "" ? noalbumText : System.Net.WebUtility.HtmlEncode(a.Name));
        // A year of zero or less counts as unknown and is left out.
        if (a.Year > 0)
          body.AppendFormat("<span class='year'>({0})</span>",                     a.Year);
        body.Append("</div>");
        body.Append("</div>");
      
        // Stars appear only when ratings are in use and MaxRating is positive.
        if (MyMusic.UseRatings && a.MaxRating > 0)
        {
          /// begin overall rating stars line
          int ratedPercent = (a.TracksRated(true) * 100) / a.TrackCount;
          string imgType = "png";
          string albRatingFilter = "";
          string stringPercentage;
          // Floored at 10, so a barely rated album stays faintly visible; for example, 1 of 20
          // gives 5, which is shown at opacity 10.
          if (ratedPercent <= 10)
            stringPercentage = "10";
          else
            stringPercentage = ratedPercent.ToString();
          // Fully rated albums get no filter and draw at full opacity.
          if (ratedPercent < 100)
            albRatingFilter = string.Format("style=\"width:100%;filter:alpha(opacity={0});\" ", stringPercentage);
          body.AppendFormat("<div class=\"stars\" {0}>", albRatingFilter);

          // Average rating per rated track, rounded, on a scale where 2 points make one star.
          // Math.Round rounds halves to even, so ratings of 7 and 8 give 7.5, which rounds to 8.
          int total   = (int)Math.Round((double)a.TotalRating(true)/(double)a.TracksRated(true));
          int maxrated = a.MaxRating;
          int actrated = 0;
          // Each full star uses 2 points, and actrated tracks the points already drawn.
          for (int i = 0; i < total / 2; i++)
          {
            body.AppendFormat("<img src=\"../themes/Light/images/fullstar.{0}\">", imgType);
            actrated +=  2;
          }
          // An odd total adds a half star. It also advances actrated by a whole star, so the
          // empty-star loop starts after it.
          if (total % 2 == 1)
          {
            body.AppendFormat("<img src=\"../themes/Light/images/halfstar.{0}\">", imgType);
            actrated += 2; 
          }
          // Empty stars fill up to maxrated/2 slots. For example, total 7 with maxrated 10 draws 3
          // full stars, 1 half star and 1 empty star.
          for (int i = actrated / 2; i < maxrated / 2; i++)
            body.AppendFormat("<img src=\"../themes/Light/images/emptystar.{0}\">", imgType);
        
          // An odd maxrated adds a trailing empty half star. For example, total 7 with maxrated 9
          // leaves actrated at 8, which is below 9, so the empty half star is added.
          if ((maxrated % 2 == 1) && actrated < maxrated)
          {
            body.AppendFormat("<img src=\"../themes/Light/images/emptyhalfstar.{0}\">", imgType);
          }
          body.Append("</div>");
        }
        body.Append("</span>");   // end of album div
      }
      #endregion

      /// <summary>
      /// Counts tracks per rating, albums per category and rating coverage, and artist groups with
      /// and without albums. It fills the stats template, writes album.html and returns its path. A
      /// {n} placeholder receives a formatted count, and the matching [n] receives a bar width from
      /// evalWidth.
      /// </summary>
      public String StatsHTML()
      {
        string html = Properties.Resources.stats_html;
        int      rated = 0;
        // rateCount has one slot for each rating from 0 to 10.
        int[]    rateCount = new int[11];
        foreach (Track t in MyMusic._tracks.Values)
        {
          if (t.Rating > 0)
            rated++;
          rateCount[t.Rating]++;
        }

        int albumCount = 0;
        int nonQualifyingAlbumCount = 0,  
            nonAlbumCount = 0,              
            ratedAlbumCount = 0,            
            unratedAlbumCount = 0,          
            albumCountRatedSome = 0,        
            albumCountRatedAll = 0,         
            compilationCount = 0;          
        foreach (Album a in MyMusic._albums.Values)
        {
          // Full albums and compilations both count as albums. Compilations are also tallied
          // separately.
          if (a._albumCategory == Album.AlbumCategory.FullAlbum ||
              a._albumCategory == Album.AlbumCategory.Compilation)
          {
            albumCount++;
            // An album is unrated when its total rating is zero, rated-all when every track is
            // rated, and rated-some otherwise.
            if (a.TotalRating(true) == 0)  // unrated
            {
              unratedAlbumCount++;
            }
            else if (a.TracksRated(true) == a.TrackCount)
            {
              albumCountRatedAll++;
            }
            else
            {
              albumCountRatedSome++;
            }
            if (a._albumCategory == Album.AlbumCategory.Compilation)
              compilationCount++;
          }
          else if (a._albumCategory == Album.AlbumCategory.NonQualifyingAlbum)
            nonQualifyingAlbumCount++;
          else if (a._albumCategory == Album.AlbumCategory.NonAlbum)
            nonAlbumCount++;
        }
        // Only a group's main Albums list counts here; a group whose only albums are in
        // OtherAlbums is counted as having none.
        int      artistCountWithAlbums = 0;
        foreach (Group g in MyMusic._artistGroups)
        {
          if (g.Albums.Count > 0)
            artistCountWithAlbums++;
        }


        // Each count is right-aligned in 11 characters with group separators; 1234567 becomes "
        // 1,234,567". Because the closing brace is part of the match, "{1}" never matches inside
        // "{15}".
        html = html.Replace("{0}", string.Format("{0,11:###,###,##0}", MyMusic._tracks.Count));
        html = html.Replace("{1}", string.Format("{0,11:###,###,##0}", rated));
        html = html.Replace("[1]", evalWidth(rated, MyMusic._tracks.Count));
        // Ratings 0 to 10 fill placeholders {15} to {25} and [15] to [25].
        for (int i = 0; i <= 10; i++)
        {
          html = html.Replace("{" + (i+15).ToString() + "}", string.Format("{0,11:###,###,##0}", rateCount[i]));
          html = html.Replace("[" + (i+15).ToString() + "]", evalWidth(rateCount[i], MyMusic._tracks.Count));
        }

        html = html.Replace("{3}", string.Format("{0,11:###,###,##0}", albumCount));
        // Album bars share one denominator: all albums, compilations, non-qualifying albums and
        // non-albums together.
        html = html.Replace("[3]", evalWidth(albumCount, albumCount + nonAlbumCount + nonQualifyingAlbumCount));
        html = html.Replace("{4}", string.Format("{0,11:###,###,##0}", unratedAlbumCount));
        html = html.Replace("[4]", evalWidth(unratedAlbumCount, albumCount + nonAlbumCount + nonQualifyingAlbumCount));

        html = html.Replace("{6}", string.Format("{0,11:###,###,##0}", albumCountRatedSome));
        html = html.Replace("[6]", evalWidth(albumCountRatedSome, albumCount + nonAlbumCount + nonQualifyingAlbumCount));

        html = html.Replace("{8}", string.Format("{0,11:###,###,##0}", albumCountRatedAll));
        html = html.Replace("[8]", evalWidth(albumCountRatedAll, albumCount + nonAlbumCount + nonQualifyingAlbumCount));

        html = html.Replace("{10}", string.Format("{0,11:###,###,##0}", compilationCount));
        html = html.Replace("[10]", evalWidth(compilationCount, albumCount + nonAlbumCount + nonQualifyingAlbumCount));

        html = html.Replace("{12}", string.Format("{0,11:###,###,##0}", nonQualifyingAlbumCount));
        html = html.Replace("[12]", evalWidth(nonQualifyingAlbumCount, albumCount + nonAlbumCount + nonQualifyingAlbumCount));
        html = html.Replace("{13}", string.Format("{0,11:###,###,##0}", nonAlbumCount));
        html = html.Replace("[13]", evalWidth(nonAlbumCount, albumCount + nonAlbumCount + nonQualifyingAlbumCount));
        html = html.Replace("{14}", string.Format("{0,11:###,###,##0}", (albumCount + nonAlbumCount + nonQualifyingAlbumCount)));
        html = html.Replace("{26}", string.Format("{0,11:###,##0}", artistCountWithAlbums));
        html = html.Replace("[26]", evalWidth(artistCountWithAlbums, MyMusic._artistGroups.Count));
        html = html.Replace("{27}", string.Format("{0,11:###,##0}", MyMusic._artistGroups.Count - artistCountWithAlbums));
        html = html.Replace("[27]", evalWidth(MyMusic._artistGroups.Count - artistCountWithAlbums, MyMusic._artistGroups.Count));
        html = html.Replace("{28}", string.Format("{0,11:###,##0}", MyMusic._artistGroups.Count));
        // The page is written to album.html, the same file that the artist and album pages
        // overwrite.
        CopyUtility.CopyStringToFolder(htmlFolder, embedTheme(html), "album.html", true);
        return Path.Combine(htmlFolder, "album.html");
      }
      /// <summary>
      /// Turns a share into a CSS width. A zero count or total gives "0px". Any share that would
      /// come to less than one pixel on a 300-pixel scale is raised to "1px" so it stays visible.
      /// For example, 1 of 1000 gives 0.3px, so "1px" is returned; 1 of 3 gives "33.333%".
      /// </summary>
      private String evalWidth(int count, int all)
      {
        if (count == 0 || all == 0)
          return "0px";
        double p = ((double)count * 100.0) / (double)all;
        double actualpixvalue = 300 * (p / 100);
        if (actualpixvalue < 1)
          return "1px";
       
        return p.ToString("##0.###") + "%";
      }

      /// <summary>
      /// Builds the artist page. With apSort 0 it shows up to 14 cached covers plus a flat,
      /// title-sorted list of every track the artist took part in. With 1 or 2, albums are grouped
      /// by the artist's role and each album lists its tracks, ordered by name or by year within
      /// each role. ReverseArtistSort flips the ordering used within each role.
      /// </summary>
      public String ArtistHTML(String artist, int apSort)
      {
        string html = HTMLEncodeSpecialChars(Properties.Resources.artist_html);
        // The list is reset on every call and filled only when apSort is 0. Its keys order the
        // flat track list.
        artistTracks = new SortedList();
        // The second OnLoad argument tells the page script whether animation effects are on.
        if (MyMusic.AnimationEffects)
          html = html.Replace("OnLoad()", "OnLoad(\"\",1)");
        else
          html = html.Replace("OnLoad()", "OnLoad(\"\",0)");
        if (PageEnterEffects)
          html = html.Replace("<!--PAGE-ENTER-->", "<meta http-equiv=\"Page-Enter\" content=\"blendtrans(duration=0.5)\">");

        // The name shown is the group's title when the artist has a group, and the string passed
        // in otherwise.
        string saveArtist = artist;
        Group ag = MyMusic._artistGroups.FindGroup(MyMusic.ArtistKey(artist));
        if (ag != null)
        {
          saveArtist = ag.GroupTitle;
        }

        html = html.Replace("[ARTIST]", EscapeQuotes(saveArtist)).
                    Replace("[artistSort]", apSort.ToString()).
                    Replace("[ordReverse]", ReverseArtistSort ? "1" : "0");

        StringBuilder sb = new StringBuilder();
        int AlbumNo = 0;

        if (apSort == 0)
          sb.AppendLine("<div id='coversHeader'>");
        AlbumCollection ac = new AlbumCollection();
        string artistKey = MyMusic.ArtistKey(artist);
        // The various-artists group takes its albums directly; unless FullOnly is set, OtherAlbums
        // are merged in. Outside Standard mode, only albums whose classical flag fits the mode are
        // kept.
        if (artistKey == "~VA~")  // special meaning for va group
        {
          AlbumCollection aclist = MyMusic._artistGroups.FindGroup(artistKey).Albums;
          if (!FullOnly)
            aclist = aclist.Merge(MyMusic._artistGroups.FindGroup(artistKey).OtherAlbums);
          if (MyMusic.Mode == MyMusic.eMusicMode.Standard)
            ac = aclist;
          else
          {
            foreach (Album a in aclist)
            {
              if ((MyMusic.Mode == MyMusic.eMusicMode.Classical && a.IsClassical) || (MyMusic.Mode == MyMusic.eMusicMode.NonClassical && !a.IsClassical))
                ac.Add(a);
            }
          }
        }
        else if (MyMusic._artistAlbumKeys.ContainsKey(artistKey))
        {
            // But may not have albums here as sole artist - bring from track libary
            ArrayList artistAlbumKeysList = (ArrayList)MyMusic._artistAlbumKeys[artistKey];
            // Keys with no entry in _albums are skipped.
            foreach (object o in artistAlbumKeysList)
            {
              string albumKey = o.ToString();
              if (MyMusic._albums.ContainsKey(albumKey))
              {
                Album a = (Album)MyMusic._albums[albumKey];
                if (MyMusic.Mode == MyMusic.eMusicMode.Standard ||                                              // covers all
                    (MyMusic.Mode == MyMusic.eMusicMode.Classical && a.IsClassical) ||                           // covers only needed, not mixed
                    (MyMusic.Mode == MyMusic.eMusicMode.NonClassical && !a.IsClassical))
                  ac.Add(a);
              }
            }
        }

        // With apSort 0 no ordering is applied, so albums keep collection order.
        var query = from album in ac select album;
        // Reversed order sorts names descending and years ascending with unknown years last. The
        // normal order sorts names ascending and years descending.
        if (ReverseArtistSort)
        {
          if (apSort == 1)
            query = query.OrderBy(a => a.CategoryFor(artist)).ThenByDescending(a => a.SortName);
          else if (apSort == 2)
            query = query.OrderBy(a => a.CategoryFor(artist)).ThenBy(a => a.YearAscNullAtEnd);
        }
        else
        {
          if (apSort == 1)
            query = query.OrderBy(a => a.CategoryFor(artist)).ThenBy(a => a.SortName);
          else if (apSort == 2)
            query = query.OrderBy(a => a.CategoryFor(artist)).ThenByDescending(a => a.Year);
        }

        // A divider is written each time the role category changes. Because tracking starts at
        // None, albums at the head of the list in the None category get no divider.
        Album.AlbumCategoryFor currentCategory = Album.AlbumCategoryFor.None;
        foreach (Album al in query)
        {
          AlbumNo++;
          if (apSort > 0)
          {
            if (currentCategory != al.CategoryFor(artist))
            {
              currentCategory = al.CategoryFor(artist);
              string cat = "";
              if (currentCategory == Album.AlbumCategoryFor.TitledArtist)
                cat = "As Titled Artist";
              else if (currentCategory == Album.AlbumCategoryFor.SupportingArtist)
                cat = "As Supporting Artist";
              else if (currentCategory == Album.AlbumCategoryFor.TrackArtist)
                cat = "As Contributor";
              else if (currentCategory == Album.AlbumCategoryFor.TrackContributor)
                cat = "As Supporting Contributor";
              else if (currentCategory == Album.AlbumCategoryFor.None)
                cat = "Other";
              sb.AppendFormat("<div class='categoryDivider'>{0}</div>", cat);
            }
            // The album's category is added as a class on the cover image, and its tracks come
            // from MakeTracks numbered by AlbumNo.
            sb.AppendFormat("<div class='album' id='{0}'>", al.Id.Replace("'",""));                
            sb.AppendFormat("<img class='cover {2}' src=\"{0}\" id='{1}' onmouseover='hoverAlbum(this);window.external.setAlbum3(\"{1}\");' onmouseout='unhoverAlbum();window.external.unsetAlbum();'  onmousemove='hoverMove();' onclick=\"window.external.GoAlbum('{1}');\">",
                                al.ThumbFile, 
                                al.Id.Replace("'",""),
                                al._albumCategory,
                                al.CoverFile);
            sb.AppendFormat("<div id='tracks{0}'>", AlbumNo);
            sb.AppendLine(MakeTracks(al, artist, AlbumNo));
            sb.AppendLine("</div>");
            sb.AppendLine("</div>");
          }
          else
          {
            // AlbumNo counts every album, so only albums among the first 14 can show a cover, and
            // those without a cached cover leave their slot empty.
            if (AlbumNo <= 14 && AlbumDataManager.CoverCached(al) > 0)
              sb.AppendFormat("<img src=\"{0}\" id='{1}' onmouseover='hoverAlbum(this);window.external.setAlbum3(\"{1}\");' onmouseout='unhoverAlbum();window.external.unsetAlbum();'  onmousemove='hoverMove();' onclick=\"window.external.GoAlbum('{1}');\">\n",
                                al.ThumbFile, 
                                al.Id.Replace("'",""));
            foreach (Track t in al.Tracks())
            {
              // A track qualifies when the artist matches any of six roles: primary, album artist,
              // secondary, conductor, band or soloist.
              if (MyMusic.ArtistMatch(t.PrimaryAttribute, artist, true) ||                      // Title artist
                  (!string.IsNullOrEmpty(t.AlbumArtist)    && MyMusic.ArtistMatch(t.AlbumArtist, artist, true))    ||  // Track artist
                  (!string.IsNullOrEmpty(t.SecondaryAttribute)  && MyMusic.ArtistMatch(t.SecondaryAttribute, artist, true))  ||  // Supporting artist
                  (!string.IsNullOrEmpty(t.Conductor)      && MyMusic.ArtistMatch(t.Conductor,           artist, true))            ||                          // Conductor
                  (!string.IsNullOrEmpty(t.Band)           && MyMusic.ArtistMatch(t.Band,                artist, true))            ||  // Band/orchestra
                    !string.IsNullOrEmpty(t.Soloist)       && MyMusic.ArtistMatch(t.Soloist,             artist, true))                // Solo artist(s)
              {
                // The sort key is the group header plus the title. A duplicate key gets "#"
                // appended until it is unique, so "Intro", "Intro#" and "Intro##" all list.
                string key = t.Name.Trim();
                if (!string.IsNullOrEmpty(t.GroupHeader))
                  key = t.GroupHeader.Trim() + " " + t.Name.Trim();
                while (artistTracks.ContainsKey(key))
                  key += "#";
                artistTracks.Add(key, t);
              }
            }
          }
        }
        // Closes the covers header, then writes the collected tracks in key order with a total
        // count.
        if (apSort == 0)
        {
          sb.AppendLine("</div>");
          sb.AppendLine("<div class='byTrackHeading'>All Tracks</div>");
          int count = 0;
          sb.AppendLine("<div id='tracks_1'>");
          foreach (var t in artistTracks.Values)
          {
            sb.AppendLine(MakeTrack2((Track)t, false));
            count++;
          }
          sb.AppendLine("</div>");
          sb.AppendLine("<div class='byTrackFooter'>Total of " + count.ToString() + " Tracks</div>");
        }
        html = html.Replace("[MAIN]", sb.ToString());
        CopyUtility.CopyStringToFolder(htmlFolder, embedTheme(html), "album.html", true);
        return Path.Combine(htmlFolder, "album.html");
      }


      #region build body HTML fom Track object

      /// <summary>
      /// Builds the now-playing page for one track, writes it to np.html and returns that path.
      /// </summary>
      public String TrackHTML(Track t)
      {
        CustomFunctions.LogDebug.WriteLine("TrackHTML {0}|{1}", t.AlbumKey, t.TrackDatabaseID);

        #region build main HTML string...

        string html = HTMLEncodeSpecialChars(Properties.Resources.track_html);
        // OnLoad receives the album key, the track's database id and the animation flag.
        if (MyMusic.AnimationEffects)                           
          html = html.Replace("OnLoad()",            "OnLoad(\"" + t.AlbumKey + "\"," + t.TrackDatabaseID + ",1)");
        else
          html = html.Replace("OnLoad()",            "OnLoad(\"" + t.AlbumKey + "\"," + t.TrackDatabaseID + ",0)");

        if (PageEnterEffects)
          html = html.Replace("<!--PAGE-ENTER-->", "<meta http-equiv=\"Page-Enter\" content=\"blendtrans(duration=1.0)\">");

        // ARTIST - use track artist if album artist empty
        string artist = t.PrimaryAttribute;
        if (string.IsNullOrEmpty(artist) && !string.IsNullOrEmpty(t.AlbumArtist))
          artist = t.AlbumArtist;
        
        html = html.Replace("[ARTIST]",            MakeArtist("artistInner", artist));

        // TRACK NAME
        html = html.Replace("[TRACK]",             System.Net.WebUtility.HtmlEncode((string.IsNullOrEmpty(t.GroupHeader)   ? "" : t.GroupHeader + ": ") + t.Name));

        // YEAR
        html = html.Replace("[YEAR]",      t.Year == 0 ? "" : "(" + t.Year + ")");
      
        // RATING
        if (MyMusic.UseRatings)
          html = html.Replace("[RATING]", "<span id='npstars" + t.TrackDatabaseID + "'>" +  MakeStars2(t) + "</span>");
        else
          html = html.Replace("[RATING]", "");
        // ALBUM
        if (t.Album != "")
        {
          // The album line links to the album. A "by" clause naming the titled artists is added
          // only when they do not match the track's artist.
          string albumName = string.Format("<div id='albumHeader'>from the album<div id='albumTitle'>{0}</div>",    MakeAlbumLink(t.Album, t.AlbumKey));
          // TITLED ARTITSTS
          try { 
            // If the album key is missing, the lookup fails and the empty catch swallows the
            // exception, so the page is still built without the "by" clause.
            string titledArtists = ((Album)MyMusic._albums[t.AlbumKey]).TitledArtists;
            if (!string.IsNullOrEmpty(titledArtists) && !MyMusic.ArtistMatch(titledArtists, artist, false))
            {
              albumName += "by &nbsp;" + MakeArtist("albumAttribute", titledArtists);
            }
          } catch {}
          albumName += "</div>";
          html = html.Replace("[ALBUM]", albumName);
        }
        else
          html = html.Replace("[ALBUM]","");

        // COMPOSER         
        StringBuilder attribs = new StringBuilder();
        // The first printed name in each role gets the intro label and class 'intro'; later names
        // get ", " and 'separator'. In the first pass, loopCount++ == 0 picks the intro and leaves
        // loopCount at 1, so the class test also gives "intro"; the second pass gives ", " and
        // "separator".
        int loopCount = 0;
        string[] artists = MyMusic.AllItems(t.SecondaryAttribute);
        // Classical tracks label this field as artists, others as composers, singular or plural by
        // count.
        string intro     = artists.Length > 1 ?                            
                                (t.IsClassical ? "Artists:" : "Composers:") : (t.IsClassical ? "Artist:" : "Composer:");
        foreach (string s in artists)
        {
          attribs.AppendFormat("<span class='filler {2}'>{0}</span>{1}", 
                               loopCount++ == 0 ? intro : ", ", MakeArtist("albumAttribute", s),
                               loopCount      == 1 ? "intro" : "separator");
        }
        // The counter is reset so the next role starts with its own intro.
        loopCount = 0;

        // ENSEMBLE
        artists = MyMusic.AllItems(t.Band);
        string intro2 = t.IsClassical ? "Ensemble:" : "Band:";
        foreach (string s in artists)
        {
          // Names equal to the primary artist are skipped without moving the counter, so the intro
          // goes to the first name actually printed.
          if (MyMusic.ArtistMatch(t.PrimaryAttribute, s, true))
            continue;
          attribs.AppendFormat("<span class='filler {2}'>{0}</span>{1}", 
                               loopCount++ == 0 ? intro2 : ", ", MakeArtist("albumAttribute", s),
                               loopCount == 1 ? "intro" : "separator");
        }
        loopCount = 0;

        // CONDUCTOR(s)
        artists = MyMusic.AllItems(t.Conductor);
        foreach (string s in artists)
        {
          if (MyMusic.ArtistMatch(t.PrimaryAttribute, s, true))
            continue;
          attribs.AppendFormat("<span class='filler {2}'>{0}</span>{1}", 
                               loopCount++ == 0 ? "Conductor:" : ", ", MakeArtist("albumAttribute", s),
                               loopCount == 1 ? "intro" : "separator");
        }
        loopCount = 0;

        // SOLOIST(s) - multiples
        artists = MyMusic.AllItems(t.Soloist);
        // The singular or plural label counts all soloists, including any skipped below.
        intro     = artists.Length > 1 ? "Performers:" : "Performer:";
        foreach (string s in artists)
        {
          if (MyMusic.ArtistMatch(t.PrimaryAttribute, s, true))
            continue;
          attribs.AppendFormat("<span class='filler {2}'>{0}</span>{1}", 
                               loopCount++ == 0 ? intro : ", ", MakeArtist("albumAttribute", s),
                               loopCount == 1 ? "intro" : "separator");
        }
        html = html.Replace("[ATTRIBS]",    attribs.ToString());
        // Tag markup is switched on for each tag the track carries.
        html = html.Replace("[TAGS]",       setTagsOn(tagsHTML, t.GetTags()));

        // images
        string[] pics = t.Images;
        // The link text shows the image count, with a plural "s" only for more than one.
        if (pics.Length > 0)
          html = html.Replace("[PICS]",       string.Format("<br><a href=\"#\" title='{0} Image{1} stored for this track - click to see.' onclick=\"window.external.ShowImages();\" >{0} image{1}</a>",
                                                                        pics.Length, pics.Length > 1 ? "s" : ""));
        else
          html = html.Replace("[PICS]",       "");

        // Only non-classical tracks get the lyrics block, which starts with a "Searching..." line.
        if (!t.IsClassical)
          html = html.Replace("[LYRICS]",       "<div id='lyrics'><span class='subheading'>Song Lyrics</span><span class='loading'>Searching...</span></div>");
        else
          html = html.Replace("[LYRICS]",       "");

        CopyUtility.CopyStringToFolder(htmlFolder, embedTheme(html), "np.html", true);
        return Path.Combine(htmlFolder, "np.html");
        #endregion
      }
      #endregion

      #region build body HTML fom album object
      /// <summary>
      /// Builds the album page for a key in _albums, writes it to album.html and returns that path.
      /// If the key is not found, the placeholders other than OnLoad and the page-enter meta are
      /// left as they stand in the template.
      /// </summary>
      public String AlbumHTML(string albumID)
      {
        CustomFunctions.LogDebug.WriteLine("AlbumHTML {0}", albumID);
        string html = HTMLEncodeSpecialChars(Properties.Resources.album_html);
        if (MyMusic.AnimationEffects)                           
          html = html.Replace("OnLoad()",            "OnLoad(\"" + albumID + "\",1)");
        else
          html = html.Replace("OnLoad()",            "OnLoad(\"" + albumID + "\",0)");
        if (PageEnterEffects)
          html = html.Replace("<!--PAGE-ENTER-->", "<meta http-equiv=\"Page-Enter\" content=\"blendtrans(duration=1.0)\">");

        Album a = (Album)MyMusic._albums[albumID]; // retrieve album from key
        if (a != null)
        {
          // Without titled artists, the whole artist div is removed. This relies on the template
          // containing that exact markup.
          if (!string.IsNullOrEmpty(a.TitledArtists))
            html = html.Replace("[ARTIST]",            MakeArtist("artistInner", a.TitledArtists));
          else
            html = html.Replace("<div id='artist'>[ARTIST]</div>", "");
          string albumname = MakeAlbumTitle(a);
          html = html.Replace("[ALBUM]",            albumname);
          html = html.Replace("[YEAR]",       a.Year == 0 ? "" : "(" + a.Year + ")");
          html = html.Replace("[ATTRIBS]",    MakeAttribs(a));
          html = html.Replace("[INFO]",       MakeInfo(a));
          html = html.Replace("[TAGS]",       setTagsOn(tagsHTML, a.GetTags()));
          StringBuilder sb = new StringBuilder();

          // PDFs
          foreach (String pdf in a.Pdfs)
          {
            // Backslashes are doubled so the path survives inside the single-quoted script string.
            // The link text is the file name with ".pdf" shown as " (PDF)".
            var fi = new FileInfo(pdf);
            sb.AppendFormat("<br><a href=\"#\" class='externalLink' onClick=\"return window.external.ClickLinkExternal('{0}')\">{1}</a>",
                            pdf.Replace("\\", "\\\\"), fi.Name.Replace(".pdf", " (PDF)"));
          }

          // Images plus info files
          string[] pics = a.Images;
          string[] info = a.InfoFiles;

          // The link label reflects the mix of content: 3 images and 2 info files give "3
          // images+info", and info files alone give "info". PDF links follow the link; with no
          // images or info, [PICS] receives only the PDF links.
          if (pics.Length + info.Length > 0)
          {
            StringBuilder picElement = new StringBuilder();
            html = html.Replace("[PICS]",       
                                 string.Format("{3}<br><a href=\"#\" title='{1} stored for this album - click to see.' onclick=\"window.external.ShowImages();\" >{1}</a>{2}",
                                    pics.Length,
                                    (pics.Length > 1 && info.Length > 0) ? pics.Length.ToString() + " images+info" :
                                        (pics.Length == 1 && info.Length > 0) ? "1 image+info" :
                                        (pics.Length > 1 && info.Length == 0) ? pics.Length.ToString() + " images" :
                                        (pics.Length == 1 && info.Length == 0) ? "1 image"  : "info", sb.ToString(), picElement.ToString()));
          }
          else
            html = html.Replace("[PICS]", sb.ToString());
        }

        CopyUtility.CopyStringToFolder(htmlFolder, embedTheme(html), "album.html", true);
        return Path.Combine(htmlFolder, "album.html");
      }

      /// <summary>
      /// Writes the themed document under the given name in htmlFolder and opens it in a maximised
      /// Internet Explorer window.
      /// </summary>
      public void OpenHTML(string doc, string name)
      {
        CustomControlLibrary.CopyUtility.CopyStringToFolder(htmlFolder, embedTheme(doc), name, true);
        string fileName = Path.Combine(htmlFolder, name);
             ProcessStartInfo wi = new ProcessStartInfo("iexplore.exe", fileName);
             wi.WindowStyle = ProcessWindowStyle.Maximized;
        Process.Start(wi);
      }
      #endregion

      /// <summary>
      /// For each set bit i, the markup for tag i+1 is switched from tagOff to tagOn by an exact
      /// text match; bit 0 matches "id='tag1' class='tagOff'". The quote after the number keeps
      /// tag1 from matching tag10. An empty string is returned when tags are off.
      /// </summary>
      private string   setTagsOn(string tagHtml, BitArray ba)
      {
        if (!MyMusic.UseTags)
          return "";
        string html = tagHtml;
        for (int i = 0; i < ba.Length; i++)
          if (ba[i])
            html = html.Replace("id='tag" + (i + 1) + "' class='tagOff'", "id='tag" + (i + 1) + "' class='tagOn'");
        return html;
      }

      /// <summary>
      /// Starts a new worker to load album detail, passing albumID, trackId and category as an
      /// object array. A running worker is only asked to cancel, not waited for, so its completion
      /// handler still runs when it stops.
      /// </summary>
      public void GetAlbumDetail(string albumID, int trackId, int category)
      {
        CustomFunctions.LogDebug.WriteLine("*** GET ALBUM DETAIL {0}|{1}|{2}", albumID, trackId, category);
        if (albumWorker != null && albumWorker.IsBusy)
        {
          CustomFunctions.LogDebug.WriteLine("*** WORKER ALREADY RUNNING SO CANCEL");
          albumWorker.CancelAsync();
        }
        albumWorker = new BackgroundWorker();
        albumWorker.WorkerSupportsCancellation = true;
        albumWorker.WorkerReportsProgress      = true;

        // On a freshly created worker the removal does nothing; the pair leaves exactly one
        // subscription to each handler.
        albumWorker.DoWork                 -= new DoWorkEventHandler(albumWorker_DoWork);
        albumWorker.DoWork                 += new DoWorkEventHandler(albumWorker_DoWork);

        albumWorker.ProgressChanged        -= new ProgressChangedEventHandler(albumWorker_ProgressChanged);
        albumWorker.ProgressChanged        += new ProgressChangedEventHandler(albumWorker_ProgressChanged);
        albumWorker.RunWorkerCompleted     -= new RunWorkerCompletedEventHandler(albumWorker_RunWorkerCompleted);
        albumWorker.RunWorkerCompleted     += new RunWorkerCompletedEventHandler(albumWorker_RunWorkerCompleted);
        CustomFunctions.LogDebug.WriteLine(". RUN WORKER " + albumID);
        albumWorker.RunWorkerAsync(new object[] { albumID, trackId, category });
        // albumLoading is set after the worker starts and records the album most recently
        // requested.
        albumLoading = albumID;
      }
    }
  }
