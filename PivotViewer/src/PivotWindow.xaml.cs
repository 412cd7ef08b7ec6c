/*
 * Shows a music library's albums as a pannable, zoomable wall of covers, or grouped into up to ten
 * labelled bands when the grouped ("graph") mode is on, with filter panels, a search box and an
 * album detail panel beside it. The constructor starts popDelay, and each tick runs one step of
 * InitCollection: stage 1 picks the albums, stage 2 creates the visuals in batches, and stage 3
 * builds the filter groups and does the first layout. doRefresh is the central step: it reads the
 * filter controls, rebuilds and sorts the visible list, computes grid or band positions and a
 * fitting scale, then hands off to DoAnimate. animateTimer_Tick plays that animation, and the
 * album zooms from DoAnimateZoom, through the shared static pan and zoom fields offsetX, offsetY,
 * scale and baseScale, which DoTransform turns into the surface's render transform. Filter edits
 * restart filter_Timer, so a burst of changes leads to a single doRefresh once the timer fires.
 */
using CustomFunctions;
using MP3db;
using Track = MP3db.Track;
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;


namespace PivotViewer
{
  public partial class PivotWindow : Window, IDisposable
  {
    /// <summary>
    /// Set in stage 1 to the number of albums accepted into albumCollection. It is static, so every
    /// window instance shares the one value.
    /// </summary>
    public static int AlbumCount = 0;

    /// <summary>
    /// Drawing-surface coordinates of the canvas's top-left corner. TheCanvasPoint,
    /// DrawingSurfacePoint, DoTransform and the animation all read or write these, and being static
    /// they are shared by every instance.
    /// </summary>
    public static double offsetX = 0;
    public static double offsetY = 0;
    /// <summary>
    /// Centre passed to the ScaleTransform in DoTransform. Only doChange_Click changes them, so
    /// otherwise scaling happens about the surface origin.
    /// </summary>
    public static double zoomX = 0;
    public static double zoomY = 0;
    /// <summary>
    /// Values given to RenderTransformOrigin in DoTransform; like zoomX and zoomY, only
    /// doChange_Click sets them.
    /// </summary>
    public static double oX = 0;
    public static double oY = 0;

    /// <summary>
    /// scale is the current zoom factor. baseScale is the scale at which the whole layout fits,
    /// recorded by fixBaseScale, and zoom never lets scale drop below it.
    /// </summary>
    public static double scale = 1;
    public static double baseScale = 1;

    /// <summary>
    /// Number of BandVisual columns created in stage 1; in grouped mode every visible album is
    /// placed in one of them (indices 0 to 9).
    /// </summary>
    const int maxBands = 10;

    /// <summary>
    /// Mode chosen by the caller; it decides which albums stage 1 accepts and whether
    /// BuildFilterGroups adds classical period and country presets.
    /// </summary>
    char MusicMode = MyMusic.eMusicMode.Standard;
    Player Player;

    /// <summary>
    /// States of the animateTimer_Tick state machine. DoAnimate runs PreScale, then Hide, then
    /// MoveRescale, skipping the stages it does not need; ZoomIn and ZoomOut are single stages
    /// started by DoAnimateZoom.
    /// </summary>
    public enum AnimateStage { None = 0, PreScale = 1, Hide = 2, MoveRescale = 3, ZoomIn = 4, ZoomOut = 5 }

    /// <summary>
    /// Album cell size and gap in drawing-surface units, so one grid step is asize + pad = 100
    /// units.
    /// </summary>
    int asize = 92;
    int pad = 8;

    /// <summary>
    /// columns and rows hold the grid of the latest layout. maxColumns and maxRows copy the first
    /// layout's grid in stage 3 and size the off-screen area that OffPoint scatters hidden albums
    /// into.
    /// </summary>
    int maxColumns = 30;
    int maxRows = 20;
    int columns = 30;
    int rows = 20;

    /// <summary>
    /// Canvas pixels kept clear on the left (canvasMarginX) and on the other edges (canvasMargin);
    /// layout, offset clamping and zoom-out targets all subtract or add these.
    /// </summary>
    double canvasMarginX = 250;
    double canvasMargin = 8;

    /// <summary>
    /// Number of bands used by the last layout (thisBand + 1); the end of MoveRescale makes these
    /// bands opaque again.
    /// </summary>
    int visibleBounds = 0;
    /// <summary>
    /// allBands has exactly maxBands entries. allVisuals maps Album.Id to its AlbumVisual and is
    /// filled in stage 2; doRefresh and the animation look visuals up through it.
    /// </summary>
    BandVisual[] allBands = new BandVisual[maxBands];
    Hashtable allVisuals = new Hashtable();

    // Filters are applied to this subset of albums
    AlbumCollection albumSubset;

    // Class/Classical/Non-Classical/Video etc
    string musoFiltered = "";

    /// <summary>
    /// albumCollection holds every album accepted in stage 1 and is never filtered. viewCollection
    /// is rebuilt by doRefresh as the filtered, sorted subset that gets laid out.
    /// </summary>
    AlbumCollection albumCollection = new AlbumCollection();
    AlbumCollection viewCollection = new AlbumCollection();

    int Steps = 50;     // Number of steps in animation
    int Sleep = 10;     // Time between steps in ms

    DispatcherTimer popDelay = new DispatcherTimer();     // Time between initial build steps in ms
    /// <summary>
    /// Build stage run by popDelay_Tick: 1 selects albums, 2 creates visuals, 3 builds filters and
    /// renders, 4 means done. popAlbum counts visuals made so far and popAlbums is the total to
    /// make.
    /// </summary>
    int popStage = 1;
    int popAlbum = 0;
    int popAlbums = 999;

    // Number that will be given to the next visual
    int imgNo = 0;

    // Drag to scroll
    Point scrollFrom = new Point(-1, -1);
    /// <summary>
    /// True from mouse-down until mouse-up or mouse-leave; drawingSurface_MouseMove pans only while
    /// it is set.
    /// </summary>
    bool isScrolling = false;

    // Stopwatch for checking if mouse up is a click or result of scroll
    Stopwatch clickWatch = new Stopwatch();

    // Detail & zoom
    AlbumVisual selectedAlbum;
    /// <summary>
    /// Album whose details fill the detail panel. DoTransform sets it when the view is at or above
    /// zoomedScale with an album under the canvas centre, and clears it when the scale drops below
    /// zoomedScale.
    /// </summary>
    AlbumVisual detailAlbum;
    /// <summary>
    /// doRefresh recalculates this on every refresh as 70% of canvas height divided by asize, so
    /// this starting value holds only until the first refresh.
    /// </summary>
    double zoomedScale = 5; // Album height will be 1/5 of canvas height

    // Filters
    FilterCheckboxGroup filterArtists = new FilterCheckboxGroup();
    FilterCheckboxGroup filterGenres = new FilterCheckboxGroup();
    FilterCheckboxGroup filterYears = new FilterCheckboxGroup();
    FilterCheckboxGroup filterLabels = new FilterCheckboxGroup();
    /// <summary>
    /// The 27 letter buttons ('#' then A to Z) are created in BuildFilterGroups. Ticked items in
    /// these five groups, plus the rating sliders and the search box, decide which albums doRefresh
    /// keeps.
    /// </summary>
    FilterButtonGroup filterAlbumNames = new FilterButtonGroup();

    /// <summary>
    /// State that addFilterSummary keeps between calls: lastGroup is the previous call's group
    /// label, and thirdMsg is the third value shown so it can be removed when a fourth value
    /// arrives.
    /// </summary>
    string lastGroup = "";
    string thirdMsg = "";

    /// <summary>
    /// Used only by OffPoint to scatter departing albums along an edge.
    /// </summary>
    Random rand = new Random();

    /// <summary>
    /// One timer drives both DoAnimate and DoAnimateZoom. Because they share the frame and stage
    /// fields below, starting one animation replaces any animation already running.
    /// </summary>
    DispatcherTimer animateTimer = new DispatcherTimer();

    /// <summary>
    /// animateFrame counts frames within the current stage, and animateFrames is that stage's
    /// length. totFrames keeps the full count passed to DoAnimate, so later stages can reset their
    /// length from it.
    /// </summary>
    int animateFrame = 0;
    int animateFrames = 30;
    int totFrames = 30;
    int animateSleep = 10;
    /// <summary>
    /// Whether a Hide stage follows PreScale; read when PreScale ends.
    /// </summary>
    bool animateHide = false;

    /// <summary>
    /// Scale at DoAnimate's start, the base scale that PreScale eases toward and MoveRescale starts
    /// from, and the final target scale.
    /// </summary>
    double animatePreScale = 0;
    double animateBaseScale = 0;
    double animateToScale = 0;

    /// <summary>
    /// Canvas-pixel points: during a zoom, zoomAlbum's centre is eased from fromPoint to zoomPoint
    /// while the scale moves toward zoomScale.
    /// </summary>
    Point fromPoint;
    Point zoomPoint;
    AlbumVisual zoomAlbum;
    double zoomScale = 1;

    AnimateStage animateStage = AnimateStage.None;
    /// <summary>
    /// Debounce timer for filter changes: each change restarts it, and its tick runs a single
    /// doRefresh. nullSearchString is the placeholder that is treated as an empty search.
    /// </summary>
    DispatcherTimer filter_Timer;
    string nullSearchString = "Search...";

    /// <summary>
    /// Band under the mouse in grouped mode; at most one band is highlighted at a time.
    /// </summary>
    BandVisual hilitedBand;

    /// <summary>
    /// These map filter keys to their checkboxes, using the same keys as the matching filter
    /// groups: ArtistKey for artists, upper case for genres and labels, and the year as text.
    /// DrillDown and the detail-panel links tick boxes through them.
    /// </summary>
    Hashtable artistBoxes = new Hashtable();
    Hashtable genreBoxes = new Hashtable();
    Hashtable yearBoxes = new Hashtable();
    Hashtable labelBoxes = new Hashtable();

    /// <summary>
    /// Search suggestions: the key is the display text (with a " (category)" suffix for anything
    /// other than an artist) and the value is the raw label. Being sorted, it lists keys in order.
    /// </summary>
    SortedList filterPresets = new SortedList();

    /// <summary>
    /// Number of values added so far to the current group in the filter summary.
    /// </summary>
    int groupCount = 0;
    /// <summary>
    /// Search text when the box got focus; lost focus starts a refresh only if the text has changed
    /// since then.
    /// </summary>
    string beforeFilter = "";
    /// <summary>
    /// Last control passed to fadeOut; its Completed handler hides this control.
    /// </summary>
    UIElement fadedControl;

    /// <summary>
    /// True while albums are grouped into bands; group_MouseUp and nogroup_MouseUp toggle it and
    /// then run a full refresh.
    /// </summary>
    bool graph = false;

    public PivotWindow(char mode, Player player, AlbumCollection.SortField initSortBy, AlbumCollection _albumSubset)
    {
      // Sets up the labels and sort choice, then starts the staged build; nothing is laid out
      // until popDelay's ticks have run stages 1 to 3.
      InitializeComponent();

      LogDebug.WriteLine("==========================================================");
      LogDebug.WriteLine("PIVOTVIEWER");

      albumSubset = _albumSubset;

      // musoFiltered becomes the first, unlabelled part of the filter summary. A non-null subset
      // adds "filtered by Muso", so Classical mode with a subset gives "Classical, filtered by
      // Muso".
      if (mode == MyMusic.eMusicMode.Classical) musoFiltered = "Classical";
      else if (mode == MyMusic.eMusicMode.NonClassical) musoFiltered = "Non-Classical";
      if (_albumSubset != null)
      {
        if (musoFiltered != "") musoFiltered += ", filtered by Muso";
        else musoFiltered = "Filtered by Muso";
      }

      // Maps the caller's sort field to the combo text that doRefresh and the band code compare
      // against. Bands also shows "Artist", because doRefresh sorts "Artist" with SortField.Bands;
      // a field not listed leaves the combo text unchanged.
      switch (initSortBy)
      {
        case AlbumCollection.SortField.Artist:
          sortBy.Text = "Artist";
          break;

        case AlbumCollection.SortField.Score:
          sortBy.Text = "Album Score";
          break;

        case AlbumCollection.SortField.Added:
          sortBy.Text = "Freshness";
          break;

        case AlbumCollection.SortField.Year:
          sortBy.Text = "Year";
          break;

        case AlbumCollection.SortField.Name:
          sortBy.Text = "Album Name";
          break;

        case AlbumCollection.SortField.Size:
          sortBy.Text = "Size";
          break;

        case AlbumCollection.SortField.Plays:
          sortBy.Text = "Plays";
          break;

        case AlbumCollection.SortField.Bands:
          sortBy.Text = "Artist";
          break;

        case AlbumCollection.SortField.Genre:
          sortBy.Text = "Genre";
          break;
      }

      // The search box starts on the placeholder, and the filter panel stays hidden until stage 3
      // has built the filter groups.
      filter.Text = nullSearchString;
      filterBorder.Visibility = Visibility.Hidden;
      filterSummary.Text = "";
      albumCount.Content = "";
      MusicMode = mode;
      Player = player;

      /*************************************************************/

      popDelay.Interval = new TimeSpan(0, 0, 0, 0, 100);
      // The first tick comes after 100 ms; popDelay_Tick then cuts the interval to 10 ms so the
      // remaining batches follow quickly.
      popDelay.Tick += new EventHandler(popDelay_Tick);
      popDelay.Start();

      /*************************************************************/

      animateTimer.Tick += new EventHandler(animateTimer_Tick);

      LogDebug.WriteLine("Create Filter Timer");
      // Created but not started; changedFilter and the rating sliders start it. filter_Timer_Tick
      // restores 400 ms after link clicks shorten it.
      filter_Timer = new DispatcherTimer();
      filter_Timer.Interval = TimeSpan.FromMilliseconds(400);
      filter_Timer.Tick += new EventHandler(filter_Timer_Tick);

      /*************************************************************/

      WindowStyle = WindowStyle.ThreeDBorderWindow;
      // The close icon starts hidden.
      closeIcon.Visibility = Visibility.Hidden;

    }

    // Meat of initialisation loop
    private void popDelay_Tick(object sender, EventArgs e)
    {
      // The interval is 100 ms only on the very first tick, so this switch to 10 ms happens once.
      if (popDelay.Interval.Milliseconds == 100) popDelay.Interval = new TimeSpan(0, 0, 0, 0, 10);
      // Stage 3 stops the timer, so this guard only matters if a tick is already queued when that
      // happens.
      if (popStage < 4) InitCollection();
    }

    /// <summary>
    /// Runs one build stage per call, and popStage decides which. Stage 2 can take many calls, each
    /// handling up to 100 albums, so the UI thread is released between batches while the progress
    /// text updates.
    /// </summary>
    public void InitCollection()
    {
      LogDebug.ShowMemoryUsage();
      LogDebug.WriteLine("START INIT");
      // Logging is suspended for the whole build and resumed at the end of stage 3.
      LogDebug.SuspendLogging = true;
      if (popStage == 1)
      {
        LogDebug.WriteLine("*** STAGE 1");
        LogDebug.WriteLine("Init Collection");

        initStatus("Building collection, please wait ...");

        /************************************************************************/
        if (albumSubset == null)
        {
          // With no subset from the caller, every album in the library is a candidate.
          albumSubset = MyMusic._allAlbums;
        }

        foreach (Album a in albumSubset)
        {
          // Only full albums and compilations are shown. Mode C keeps classical, N keeps
          // non-classical, and M keeps all.
          if (a._albumCategory == Album.AlbumCategory.FullAlbum || a._albumCategory == Album.AlbumCategory.Compilation)
          {
            if (MusicMode == MyMusic.eMusicMode.Standard || (MusicMode == MyMusic.eMusicMode.Classical && a.IsClassical) || (MusicMode == MyMusic.eMusicMode.NonClassical && (!a.IsClassical)))
            {
              albumCollection.Add(a);
            }
          }
        }
        // The static count reflects only full albums and compilations that pass the mode test.
        AlbumCount = albumCollection.Count;

        /************************************************************************/

        for (int b = 0; b < maxBands; b++)
        {
          // Bands are created once, added to the surface and hidden; each doRefresh empties and
          // refills them.
          allBands[b] = new BandVisual(b);
          drawingSurface.AddVisual(allBands[b]);
          allBands[b].DoHide();
        }

        // popAlbums fixes the total for stage 2. If it is 0, the next tick goes straight to stage
        // 3.
        popAlbums = albumCollection.Count;
        popAlbum = 0;
        popStage = 2;
      }
      else if (popStage == 2)
      {
        LogDebug.WriteLine("*** STAGE 2 from #{0}", popAlbum + 1);
        if (popAlbums == 0) { popStage = 3; return; }
        // At most 100 visuals per tick. popAlbum is 1-based, so the album read is popAlbum - 1.
        // With 250 albums, the ticks cover 1-100, 101-200 and 201-250, and the following tick runs
        // stage 3.
        for (int i = 0; i < 100; i++)
        {
          popAlbum++;
          Album a = albumCollection[popAlbum - 1];
          LogDebug.WriteLine("Got album");

          // Integer percentage: album 150 of 250 gives 150*100/250 = 60%.
          initStatus(string.Format("Building collection: {0}% ({1} of {2} albums), please wait ...", popAlbum * 100 / popAlbums, popAlbum, popAlbums));

          // imgNo hands each visual a running number, which becomes its indexNo; the mouse-up
          // handler compares indexNo to tell whether the selected album was clicked again.
          AlbumVisual av = new AlbumVisual(a, drawingSurface, imgNo++, asize);
          LogDebug.WriteLine("Done init visual");
          // Keyed by Album.Id; Hashtable.Add throws if two albums share an Id.
          allVisuals.Add(a.Id, av);
          drawingSurface.AddVisual(av);
          LogDebug.WriteLine("Added visual");

          av.DoPaint();
          LogDebug.WriteLine("Painted");

          // Returns as soon as the last album is made, so the batch loop never reads past the end
          // of albumCollection.
          if (popAlbum == popAlbums)
          {
            popStage = 3;
            return;
          }
        }
      }
      else if (popStage == 3)
      {
        // Stopping the timer first makes stage 3 run only once.
        popDelay.Stop();

        initStatus("Building filters: please wait ...");
        LogDebug.WriteLine("*** STAGE 3");
        BuildFilterGroups();
        buildingLabel.Visibility = Visibility.Hidden;
        filterBorder.Visibility = Visibility.Visible;
        sortPanel.Visibility = Visibility.Visible;

        initStatus("Final Rendering ...");
        LogDebug.WriteLine("%%% DO_REFRESH on InitCollection");
        // firstRefresh places every album directly, fits the scale and fades the surface in
        // instead of animating moves.
        doRefresh(true, true, false);



        // The first layout's grid becomes the size of the area that OffPoint uses from now on.
        maxColumns = columns;
        maxRows = rows;

        popStage = 4;
        /********************************************/

        theCanvas.SizeChanged += new SizeChangedEventHandler(theCanvas_SizeChanged);
        LogDebug.SuspendLogging = false;
        LogDebug.WriteLine("END INIT");
        LogDebug.ShowMemoryUsage();
      }
    }

    private void initStatus(string msg)
    {
      // Progress text for the build; the label is hidden at stage 3.
      buildingLabel.Content = msg;
      buildingLabel.Refresh();
    }

    /*****************************************************************************************/
    /* Start of detail classes                                                               */
    /*****************************************************************************************/

    private void drawingSurface_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // The press is stored in two spaces: scrollFrom in drawing-surface units for panning, and
      // screenPos in canvas pixels for deciding whether the release was a click.
      Point pos = e.GetPosition(drawingSurface);
      screenPos = e.GetPosition(theCanvas);
      scrollFrom = pos;
      LogDebug.WriteLine("SCROLL FROM {0}", scrollFrom);

      // The stopwatch times the press so that mouse-up can tell a click from a drag.
      isScrolling = true;
      clickWatch.Reset();
      clickWatch.Start();
    }

    /// <summary>
    /// Canvas-pixel position of the last left press; only its X is compared on release.
    /// </summary>
    Point screenPos;

    /// <summary>
    /// A release counts as a click only if the press lasted under 250 ms and the mouse moved under
    /// 20 canvas pixels horizontally (vertical movement is not checked). Any other release just
    /// ends the drag.
    /// </summary>
    private void drawingSurface_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      clickWatch.Stop();

      // click is less than 250 ms
      if (clickWatch.ElapsedMilliseconds < 250)
      {
        if (Math.Abs(e.GetPosition(theCanvas).X - screenPos.X) < 20)
        {

          // Hit-tests the surface under the release point; the result may be an album, a band or
          // nothing.
          DrawingVisual dv = drawingSurface.GetVisual(e.GetPosition(drawingSurface));

          if (dv != null && dv is AlbumVisual)
              {
              AlbumVisual av = (AlbumVisual)dv;

              // Clicking the album that is already selected zooms back out and clears the
              // selection; clicking any other album selects it and zooms in.
              if (av != null)
              {
                // Clicked selected album - zoom out
                if (selectedAlbum != null && selectedAlbum.indexNo == av.indexNo)
                {
                  ZoomOutFromAlbum(selectedAlbum);
                  selectedAlbum = null;
                }
                else
                {
                  selectedAlbum = av;

                  // Clicked album - zoom in
                  ZoomIntoAlbum(selectedAlbum);
                }
              }
            }
            else if (dv != null && dv is BandVisual)
            {
              // A band click drills down only when the band is highlighted, which happens only on
              // hover in grouped mode.
              BandVisual bv = (BandVisual)dv;
              if (bv.Hilited) DrillDown(bv);
            }
        }
      }
      // Any left release ends drag-panning.
      isScrolling = false;
      LogDebug.WriteLine("END");
    }

    /*****************************************************************************************/

    private void DrillDown(BandVisual band)
    {
      // Turns the clicked band's BandFrom..BandTo range into filter selections for the current
      // sort: every box inside the range is ticked and every other box unticked, and each change
      // restarts the debounce so one refresh follows. A parse failure, such as int.Parse on the
      // empty value of an unclassified band, lands in the catch and is only logged.
      try
      {
        if (sortBy.Text == "Artist")
        {
          artistExpander.IsExpanded = true;

          string from = band.BandFrom;
          string to = band.BandTo;

          foreach (DictionaryEntry box in artistBoxes)
          {
            string artist = box.Key.ToString();
            // Ticks each artist key that IsBetween places within the band's first and last artist
            // keys.
            if (artist.IsBetween(from, to)) ((CheckBox)box.Value).IsChecked = true;
            else ((CheckBox)box.Value).IsChecked = false;
          }
        }
        else if (sortBy.Text == "Genre")
        {
          genreExpander.IsExpanded = true;

          string from = band.BandFrom;
          string to = band.BandTo;

          foreach (DictionaryEntry box in genreBoxes)
          {
            string genre = box.Key.ToString();
            // Genre keys are stored upper case, so the band bounds are upper-cased before the
            // comparison.
            if (genre.IsBetween(from.ToUpper(), to.ToUpper())) ((CheckBox)box.Value).IsChecked = true;
            else ((CheckBox)box.Value).IsChecked = false;
          }
        }
        else if (sortBy.Text == "Year")
        {
          yearsExpander.IsExpanded = true;

          // Year bands carry plain year text; each box key is parsed and compared inclusively.
          int from = int.Parse(band.BandFrom);
          int to = int.Parse(band.BandTo);

          foreach (DictionaryEntry box in yearBoxes)
          {
            int year = int.Parse(box.Key.ToString());
            if (year >= from && year <= to) ((CheckBox)box.Value).IsChecked = true;
            else ((CheckBox)box.Value).IsChecked = false;
          }
        }
        else if (sortBy.Text == "Album Score")
        {
          ratingExpander.IsExpanded = true;

          double from = double.Parse(band.BandFrom);
          double to = double.Parse(band.BandTo);

          // Score bands set both sliders; ratingSlider_ValueChanged then rebuilds the selection
          // and restarts the debounce.
          ratingSlider.Value = from;
          hiRatingSlider.Value = to;
        }
        else if (sortBy.Text == "Album Name")
        {
          albumNameExpander.IsExpanded = true;

          // Album-name bands hold a single first letter, which char.Parse needs; each letter
          // button is ticked when its label's first character falls in the range.
          char from = char.Parse(band.BandFrom);
          char to = char.Parse(band.BandTo);

          foreach (FilterButton box in filterAlbumNames)
          {
            if (box.Label[0].IsBetween(from, to)) box.IsChecked = true;
            else box.IsChecked = false;
          }
        }

        // A band that covers a single value cannot be split any further, so in grouped mode the
        // pending debounce is cancelled, the sort moves to the next option if one exists, and
        // nogroup_MouseUp refreshes straight away in ungrouped mode with the new filters.
        if (band.BandFrom == band.BandTo && graph)
        {
          filter_Timer.Stop();
          if (sortBy.SelectedIndex < sortBy.Items.Count - 1)
            sortBy.SelectedIndex++;

          nogroup_MouseUp(null, null);
        }
      }
      catch (Exception ex) { LogDebug.WriteLine(ex.Message + "\n" + ex.StackTrace); }
    }

    /*****************************************************************************************/

    public Point TheCanvasPoint(Point drawingSurfacePoint)
    {
      // Converts drawing-surface units to canvas pixels by subtracting the offset and then
      // scaling. With offset (-250,-8) and scale 0.5, the point (100,100) becomes ((100+250)*0.5,
      // (100+8)*0.5) = (175,54).
      return new Point((drawingSurfacePoint.X - offsetX) * scale, (drawingSurfacePoint.Y - offsetY) * scale);
    }

    /*****************************************************************************************/

    public Point DrawingSurfacePoint(Point theCanvasPoint)
    {
      // Inverse of TheCanvasPoint: with the same offset and scale, (175,54) maps back to
      // (175/0.5-250, 54/0.5-8) = (100,100).
      return new Point((theCanvasPoint.X / scale) + offsetX, (theCanvasPoint.Y / scale) + offsetY);
    }

    /*****************************************************************************************/

    private void ZoomIntoAlbum(AlbumVisual a)
    {
      // Starts the zoom that carries the album's centre (DisplayPoint plus asize/2, converted to
      // canvas pixels) to the canvas centre while scaling up to zoomedScale.
      zoomAlbum = a;

      // Top left of album in window coord
      fromPoint = TheCanvasPoint(new Point(a.DisplayPoint.X + (asize / 2), a.DisplayPoint.Y + (asize / 2)));

      // Centre of canvas in window coord
      zoomPoint = new Point(theCanvas.ActualWidth / 2, theCanvas.ActualHeight / 2);

      // zoomScale is the target that DoAnimateZoom copies into animateToScale.
      zoomScale = zoomedScale;

      // When the view is already at the zoomed scale only a pan is needed, so half the frames at
      // half the interval are used: 25 frames at 5 ms with the defaults.
      if (scale == zoomScale) DoAnimateZoom(AnimateStage.ZoomIn, Steps / 2, Sleep / 2);
      else DoAnimateZoom(AnimateStage.ZoomIn, Steps, Sleep);

      // The slider is set only when it differs. slider1_ValueChanged ignores changes made while
      // the mouse is not over the slider, so this does not start a second zoom.
      if (scaleSlider.Value != zoomScale)
        scaleSlider.Value = zoomScale;
    }

    /*****************************************************************************************/

    private void ZoomOutFromAlbum(AlbumVisual a)
    {
      // Reverse of ZoomIntoAlbum: the album's centre is eased from where it is now to where it
      // sits in the fitted layout, and the scale falls to baseScale.
      zoomAlbum = a;

      // Top left of album in window coord
      fromPoint = TheCanvasPoint(new Point(a.DisplayPoint.X + (asize / 2), a.DisplayPoint.Y + (asize / 2)));

      // Where we want the album centre on zoom out in screen coord
      zoomPoint = new Point((a.DisplayPoint.X + (asize / 2)) * baseScale + canvasMarginX, (a.DisplayPoint.Y + (asize / 2)) * baseScale + canvasMargin);

      // With offsetX = -canvasMarginX/baseScale at base scale, TheCanvasPoint puts the album
      // centre at (X + asize/2)*baseScale + canvasMarginX, which is exactly the zoomPoint computed
      // above, so the animation ends on the resting layout.
      zoomScale = baseScale;

      DoAnimateZoom(AnimateStage.ZoomOut, Steps, Sleep);

      if (scaleSlider.Value != zoomScale)
        scaleSlider.Value = zoomScale;
    }

    /*****************************************************************************************/

    public void DoAnimateZoom(PivotWindow.AnimateStage stage, int frames, int sleep)
    {
      // Prepares a zoom animation that starts from the current scale and ends at zoomScale;
      // zoomAlbum, fromPoint and zoomPoint must already be set by the caller.
      LogDebug.WriteLine("DoAnimateZoom");
      // Bumps a counter label, whose content must always parse as an integer.
      animateCount.Content = int.Parse(animateCount.Content.ToString()) + 1;
      
      animateSleep = sleep;

      animateStage = stage;
      animateFrame = 0;
      animateFrames = frames;
      animateBaseScale = scale;
      animateToScale = zoomScale;
      LogDebug.WriteLine(". from scale={0}, zoomScale={1}", animateBaseScale, animateToScale);

      // With a positive sleep the timer plays the frames; the timer is stopped before its interval
      // changes, so any previous animation is abandoned. With zero sleep every frame runs at once
      // on this call.
      if (sleep > 0)
      {
        if (animateTimer.IsEnabled) animateTimer.Stop();
        animateTimer.Interval = new TimeSpan(0, 0, 0, 0, sleep);
        animateTimer.Start();
      }
      else for (int i = 1; i <= frames; i++) animateTimer_Tick(null, null);
    }

    /*****************************************************************************************/

    private void drawingSurface_MouseMove(object sender, MouseEventArgs e)
    {
      // Remembers the previous highlight, clears it, then works out the band now under the mouse;
      // the code at the end switches highlights only when the band changes.
      BandVisual lastHilitedBand = hilitedBand;
      hilitedBand = null;
      // scrollFrom is never updated. Each move shifts the offset by the distance from the grabbed
      // surface point to the point now under the cursor, which brings the grabbed point back under
      // the cursor. Moves of one unit or less are ignored as jitter.
      if (isScrolling)
      {
        Point newP = e.GetPosition(drawingSurface);

        if (Math.Abs(newP.X - scrollFrom.X) > 1 || Math.Abs(newP.Y - scrollFrom.Y) > 1)
        {
          offsetX += scrollFrom.X - newP.X;
          offsetY += scrollFrom.Y - newP.Y;
          DoTransform(true, true);
          showScale();
        }
      }
      else if (graph)
      {
        // Only these sorts produce bands that can be drilled into; hovering an album highlights
        // the band it was placed in.
        if (sortBy.Text == "Artist" || sortBy.Text == "Album Score" || sortBy.Text == "Year" || sortBy.Text == "Album Name" || sortBy.Text == "Artist" || sortBy.Text == "Genre")
        {
          DrawingVisual dv = drawingSurface.GetVisual(e.GetPosition(drawingSurface));
          if (dv is BandVisual) hilitedBand = (BandVisual)dv;
          else if (dv is AlbumVisual) hilitedBand = allBands[((AlbumVisual)dv).Band];
        }
      }

      // Highlights the new band only when it differs from the previous one, so repeated moves over
      // one band do not repaint it.
      if (hilitedBand != null)
        if (lastHilitedBand == null || lastHilitedBand != hilitedBand) hilitedBand.Hilite(true);

      // Removes the old highlight when the mouse has left it or moved onto another band.
      if (lastHilitedBand != null)
      {
        if (hilitedBand == null || lastHilitedBand != hilitedBand)
        {
          lastHilitedBand.Hilite(false);
          lastHilitedBand = null;
        }
      }
    }

    /*****************************************************************************************/

    private void DoTransform(bool restrictLimits, bool NotifyVisuals)
    {
      // Clamping keeps the fitted layout in view. It is skipped only while an album is selected at
      // exactly zoomedScale and that album has X or Y equal to 0, so albums on the top or left
      // edge can still be centred.
      if (restrictLimits)
      {
        if (selectedAlbum == null ||
          scale != zoomedScale ||
          (selectedAlbum.DisplayPoint.X != 0 &&
          selectedAlbum.DisplayPoint.Y != 0))
        {
          // Extents of the base layout in surface units. With a canvas 1250 wide and baseScale
          // 0.5, maxXOffset = (1250-250)/0.5 = 2000; at scale 1 the visible width is 1250 units,
          // so offsetX is capped at 750.
          double maxXOffset = (theCanvas.ActualWidth - canvasMarginX) / baseScale;
          double maxYOffset = (theCanvas.ActualHeight - canvasMargin) / baseScale;

          if (((offsetX + (theCanvas.ActualWidth / scale)) > maxXOffset))
          {
            offsetX = maxXOffset - (theCanvas.ActualWidth / scale);
            LogDebug.WriteLine("RESTRICT RIGHT");
          }
          else if (offsetX < -canvasMarginX / scale)
          {
            offsetX = -canvasMarginX / scale;
            LogDebug.WriteLine("RESTRICT LEFT");
          }

          if ((offsetY + (theCanvas.ActualHeight / scale)) > maxYOffset)
          {
            offsetY = maxYOffset - (theCanvas.ActualHeight / scale);
            LogDebug.WriteLine("RESTRICT BOTTOM");
          }
          else if (offsetY < -canvasMargin / scale)
          {
            offsetY = -canvasMargin / scale;
            LogDebug.WriteLine("RESTRICT TOP");
          }
          showScale();
        }
      }

      // Translation is applied before scaling, so a surface point maps to (p - offset)*scale when
      // the scale centre is at 0, which is the same formula TheCanvasPoint uses.
      TransformGroup group1 = new TransformGroup();
      group1.Children.Add(new TranslateTransform(-offsetX, -offsetY));
      group1.Children.Add(new ScaleTransform(scale, scale, zoomX, zoomY));

      drawingSurface.RenderTransform = group1;
      drawingSurface.RenderTransformOrigin = new Point(oX, oY);
      LogDebug.WriteLine("Rendered scale={0:N2} offset=[{1:N0},{2:N0}] notify={3}", scale, offsetX, offsetY, NotifyVisuals);

      // Tells the surface about the new view. The filter panel fades to 25% once the content has
      // scrolled under it (offsetX > 0) and comes back while the left margin is showing.
      if (NotifyVisuals)
      {
        drawingSurface.NotifyLayoutChange(scale, offsetX, offsetY);
        fadeOutFilter(false);
        fadeInFilter(false);
      }

      // Fills the detail panel only at or above zoomedScale, and only when no animation is running
      // or it is on its final frame. The album under the canvas centre is hit-tested, and the
      // panel is refilled only when that album changes.
      if (scale >= zoomedScale && (!animateTimer.IsEnabled || animateFrame == animateFrames))
      {
        DrawingVisual dv = drawingSurface.GetVisual(DrawingSurfacePoint(new Point(theCanvas.ActualWidth / 2, theCanvas.ActualHeight / 2)));
        if (dv != null && dv is AlbumVisual)
        {
          AlbumVisual av = (AlbumVisual)dv;
          if (detailAlbum != av)
          {
            detailAlbum = av;
            fillDetail();
            fadeIn(detailBorder, 300);
          }
        }
      }
      else if (detailAlbum != null && scale < zoomedScale)
      {
        fadeOut(detailBorder, 300);
        detailAlbum = null;
      }
    }

    
    /*****************************************************************************************/
    /********************************* Start of Detail Panel **************************************/

    private void fillDetail()
    {
      // Rebuilds the detail panel for detailAlbum: the title and artists, the summary text, one
      // section per kind of data, and the track list.
      title.Text = detailAlbum.Album.Name;
      titledArtists.Text = detailAlbum.Album.TitledArtists.OutputTitledArtists();

      // The artists line is collapsed when the album has no titled artists.
      if (String.IsNullOrEmpty(detailAlbum.Album.TitledArtists))
        titledArtists.Visibility = Visibility.Collapsed;
      else
        titledArtists.Visibility = Visibility.Visible;

      string summary = "";
      string info = "";
      string smallImageUrl = "";
      string largeImageUrl = "";

      // Of the four outputs only summary is used here, and an empty summary collapses the info
      // block.
      AlbumDataManager.GetLastFMAlbumData(detailAlbum.Album.TitledArtists, detailAlbum.Album.Name, detailAlbum.Album.Id, out summary, out info, out smallImageUrl, out largeImageUrl, 999);

      if (String.IsNullOrEmpty(summary))
        albumInfo.Visibility = Visibility.Collapsed;
      else
      {
        albumInfo.Visibility = Visibility.Visible;
        // HTML tags are stripped from the summary before display.
        albumInfo.Text = HtmlRemoval.StripTagsRegexCompiled(summary);
      }

      // The sections are rebuilt from scratch for each album.
      detailInner.Children.Clear();


      // Each section's heading gains an "s" when it holds more than one entry, and each link's tag
      // tells link_MouseLeftButtonUp which filter to feed.
      string[] tArtists = MyMusic.AllItems(detailAlbum.Album.TitledArtists);

      if (tArtists.Length > 0)
      {
        StackPanel stk = addDetailPanel("Titled Artist" + (tArtists.Length > 1 ? "s" : ""));
        foreach (string a in tArtists)
        {
          addDetailLink(stk, a.ToTitleCase(), "TITLEDARTIST");
        }
      }

      string[] sArtists = MyMusic.AllItems(detailAlbum.Album.OtherContributors);

      if (sArtists.Length > 0)
      {
        StackPanel stk = addDetailPanel("Supporting Artist" + (sArtists.Length > 1 ? "s" : ""));
        foreach (string a in sArtists)
        {
          addDetailLink(stk, a.ToTitleCase(), "ARTIST");
        }
      }


      // Contributing artists are every artist not already listed as titled or supporting, compared
      // ignoring case.
      ArrayList others = new ArrayList();

      string[] allArtists = detailAlbum.Album.AllArtists(false);

      foreach (string a in allArtists)
        if (!tArtists.Contains(a, StringComparer.CurrentCultureIgnoreCase) && !sArtists.Contains(a, StringComparer.CurrentCultureIgnoreCase))
          others.Add(a);

      if (others.Count > 0)
      {
        StackPanel stk = addDetailPanel("Contributing Artist" + (others.Count > 1 ? "s" : ""));
        foreach (string a in others)
        {
          addDetailLink(stk, GenericFunctions.InitCap(a), "ARTIST");
        }
      }

      if (detailAlbum.Album.GenresArray.Length > 0)
      {
        StackPanel stk = addDetailPanel("Genre" + (detailAlbum.Album.GenresArray.Length > 1 ? "s" : ""));
        foreach (string a in detailAlbum.Album.GenresArray)
        {
          addDetailLink(stk, a, "GENRE");
        }
      }

      // Score, year and label sections appear only when there is a value: score and year above 0,
      // label not empty.
      if (detailAlbum.Album.Rating > 0)
      {
        StackPanel stk = addDetailPanel("Album Score");
        addDetailLink(stk, HTMLGenerator.formatScore(detailAlbum.Album.Rating), "RATING");
      }

      if (detailAlbum.Album.Year > 0)
      {
        StackPanel stk = addDetailPanel("Year");
        addDetailLink(stk, detailAlbum.Album.Year.ToString(), "YEAR");
      }

      if (detailAlbum.Album.Label != "")
      {
        StackPanel stk = addDetailPanel("Label");
        addDetailLink(stk, detailAlbum.Album.Label, "LABEL");
      }

      StackPanel tracksPanel = addDetailPanel("Tracks");

      string lastHeader = "";

      // A header row is inserted whenever GroupHeader changes. Because lastHeader starts empty,
      // leading tracks with an empty header get no header row.
      foreach (Track t in detailAlbum.Album.Tracks())
      {
        if (t.GroupHeader != lastHeader) addDetailTrackHeader(tracksPanel, t.GroupHeader);
        lastHeader = t.GroupHeader;
        addDetailTrack(tracksPanel, t);
      }

      titledArtists.Refresh();
      title.Refresh();
      albumInfo.Refresh();
      // The track scroller gets the border's height minus the title, the visible artists and info
      // blocks, the button panel and 6 more pixels.
      detailScroller.Height = detailBorder.ActualHeight - title.ActualHeight - (titledArtists.Visibility == Visibility.Visible ? titledArtists.ActualHeight : 0) - (albumInfo.Visibility == Visibility.Visible ? albumInfo.ActualHeight : 0) - btnPanel.ActualHeight - 6;
    }

    /*****************************************************************************************/

    private StackPanel addDetailPanel(string title)
    {
      // Each call adds one headed section to the detail panel and returns it for links to be added
      // to.
      Label hlabel = new Label();
      hlabel.Content = title;
      hlabel.Margin = new Thickness(4, 4, 2, 2);
      hlabel.Padding = new Thickness(0);

      StackPanel spnl = new StackPanel();
      // Sections alternate shading by how many already exist: the first (0 present) is grey, the
      // second white, and so on.
      if (detailInner.Children.Count % 2 == 0)
        spnl.Background = new SolidColorBrush(Color.FromRgb(244, 244, 244));
      else
        spnl.Background = Brushes.White;
      spnl.Children.Add(hlabel);
      detailInner.Children.Add(spnl);

      return spnl;
    }

    /*****************************************************************************************/

    private void addDetailLink(StackPanel aPanel, string a, object tag)
    {
      // The tag ("ARTIST", "GENRE" and so on) decides what link_MouseLeftButtonUp does with the
      // link's text.
      TextBlock t = new TextBlock();
      t.Text = a;
      t.Foreground = new SolidColorBrush(Color.FromRgb(122, 192, 226));
      t.Margin = new Thickness(0);
      t.TextWrapping = TextWrapping.Wrap;
      t.Padding = new Thickness(5, 0, 2, 1);
      t.Tag = tag;
      t.MouseLeftButtonUp += new MouseButtonEventHandler(link_MouseLeftButtonUp);
      t.MouseEnter += new MouseEventHandler(hilite);
      t.MouseLeave += new MouseEventHandler(dehilite);
      t.ToolTip = "Click to filter";
      aPanel.Children.Add(t);
    }

    /*****************************************************************************************/

    private void dehilite(object sender, MouseEventArgs e)
    {
      // Shared by detail links and track rows for hover feedback.
      TextBlock t = (TextBlock)sender;
      t.Background = Brushes.Transparent;
    }

    private void hilite(object sender, MouseEventArgs e)
    {
      TextBlock t = (TextBlock)sender;
      t.Background = new SolidColorBrush(Color.FromRgb(203, 225, 236));
    }

    /*****************************************************************************************/

    private void link_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      // Each branch first clears every filter, then applies just this link's value. The checkbox
      // branches shorten the debounce to 33 ms so the refresh follows almost at once;
      // filter_Timer_Tick sets it back to 400. Errors are logged and the click is ignored.
      try
      {
        TextBlock a = (TextBlock)sender;

        // The key is built the same way BuildFilterGroups builds artist keys, so a titled artist
        // finds its own checkbox.
        if (a.Tag.ToString() == "TITLEDARTIST" && artistBoxes.ContainsKey(MyMusic.ArtistKey(AlbumCollection.getNameSort(a.Text))))
        {
          allClear_MouseUp(null, null);
          filter_Timer.Interval = TimeSpan.FromMilliseconds(33);

          CheckBox cb = (CheckBox)artistBoxes[MyMusic.ArtistKey(AlbumCollection.getNameSort(a.Text))];
          cb.IsChecked = true;
        }

        else if (a.Tag.ToString() == "ARTIST")
        {
          allClear_MouseUp(null, null);
          // Supporting and contributing artists have no checkbox, so the name goes into the search
          // box and the refresh runs at once.
          filter.Text = a.Text;
          LogDebug.WriteLine("%%% DO_REFRESH on select artist to feed filter {0}", filter.Text);
          doRefresh();
        }
        else if (a.Tag.ToString() == "GENRE" && genreBoxes.ContainsKey(a.Text.ToUpper()))
        {
          allClear_MouseUp(null, null);
          filter_Timer.Interval = TimeSpan.FromMilliseconds(33);

          CheckBox cb = (CheckBox)genreBoxes[a.Text.ToUpper()];
          cb.IsChecked = true;
        }
        else if (a.Tag.ToString() == "YEAR" && yearBoxes.ContainsKey(a.Text.ToUpper()))
        {
          allClear_MouseUp(null, null);
          filter_Timer.Interval = TimeSpan.FromMilliseconds(33);

          CheckBox cb = (CheckBox)yearBoxes[a.Text.ToUpper()];
          cb.IsChecked = true;
        }

        else if (a.Tag.ToString() == "LABEL" && labelBoxes.ContainsKey(a.Text.ToUpper()))
        {
          allClear_MouseUp(null, null);
          filter_Timer.Interval = TimeSpan.FromMilliseconds(33);

          CheckBox cb = (CheckBox)labelBoxes[a.Text.ToUpper()];
          cb.IsChecked = true;
        }

        else if (a.Tag.ToString() == "RATING")
        {
          allClear_MouseUp(null, null);
          filter_Timer.Interval = TimeSpan.FromMilliseconds(33);

          // The score text is parsed from its first three characters, or from its only character:
          // a text starting "7.5" sets the range 7.5 to 7.6, so that single score is selected.
          if (a.Text.Length == 1)
            ratingSlider.Value = double.Parse(a.Text);
          else
            ratingSlider.Value = double.Parse(a.Text.Substring(0, 3));
          hiRatingSlider.Value = ratingSlider.Value + 0.1;
        }
      }
      catch (Exception ex) { LogDebug.WriteLine("link_mouser error {0}", ex.Message); }
    }

    /*****************************************************************************************/

    private void addDetailTrackHeader(StackPanel tracksPanel, string hdr)
    {
      // Adds a group heading bar to the track list. Only a non-empty heading gets hover feedback
      // and a click that plays or queues the whole group.
      Border b = new Border();
      tracksPanel.Children.Add(b);

      b.BorderBrush = Brushes.Gray;
      b.BorderThickness = new Thickness(0.5);
      b.CornerRadius = new CornerRadius(2);
      b.Background = Brushes.AliceBlue;

      if (hdr != "")
      {
        b.MouseEnter += new MouseEventHandler(hiliteHdr);
        b.MouseLeave += new MouseEventHandler(dehiliteHdr);
      }

      TextBlock t = new TextBlock();
      t.Text = hdr;
      t.Foreground = Brushes.Black;
      t.Margin = new Thickness(0);
      t.TextWrapping = TextWrapping.Wrap;
      t.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
      t.Padding = new Thickness(5, 0, 2, 1);
      if (hdr != "")
      {
        t.ToolTip = "Click to queue/play group";
        t.MouseLeftButtonUp += new MouseButtonEventHandler(hdr_MouseLeftButtonUp);
      }

      b.Child = t;
    }

    /*****************************************************************************************/

    private void hdr_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      TextBlock t = (TextBlock)sender;

      // The flags are worked out from the whole Modifiers value: the first is true unless exactly
      // Control is held, while the other two need exactly Alt or exactly Shift, so combinations
      // such as Ctrl+Shift match none of the exact tests.
      if (Player != null) Player.PlayTrackGroup(detailAlbum.Album.Id, t.Text, Keyboard.Modifiers != ModifierKeys.Control, Keyboard.Modifiers == ModifierKeys.Alt, Keyboard.Modifiers == ModifierKeys.Shift);
    }

    /*****************************************************************************************/

    private void dehiliteHdr(object sender, MouseEventArgs e)
    {
      Border t = (Border)sender;
      t.Background = Brushes.AliceBlue;
    }

    private void hiliteHdr(object sender, MouseEventArgs e)
    {
      Border t = (Border)sender;
      t.Background = new SolidColorBrush(Color.FromRgb(203, 225, 236));
    }

    /*****************************************************************************************/

    private void addDetailTrack(StackPanel tracksPanel, Track t)
    {
      // Adds one clickable track row, which holds its Track in Tag, with an optional star image
      // after the name.
      Border b = new Border();
      tracksPanel.Children.Add(b);

      b.BorderBrush = Brushes.LightSteelBlue;
      b.BorderThickness = new Thickness(0, 0.25, 0, 0);

      TextBlock a = new TextBlock();
      string name = t.Name;

      // A name that begins with its group header is shown without it. For header "Symphony No. 5"
      // and name "Symphony No. 5: Allegro", the replace leaves ": Allegro" and the trim gives
      // "Allegro".
      if (!string.IsNullOrEmpty(t.GroupHeader) && name.StartsWith(t.GroupHeader))
        name = name.Replace(t.GroupHeader, "").TrimStart(' ', '.', ',', '"', '\'', '!', '£', '$', '%', '^', '&', '*', '(', ')', '[', '{', ':', ';', '<', '>', '#', '@');
      a.Text = name;

      a.Foreground = new SolidColorBrush(Color.FromRgb(122, 192, 226));
      a.Margin = new Thickness(0);
      a.TextWrapping = TextWrapping.Wrap;
      a.Tag = t;
      a.Padding = new Thickness(5, 0, 2, 1);
      a.MouseLeftButtonUp += new MouseButtonEventHandler(track_MouseLeftButtonUp);
      a.MouseEnter += new MouseEventHandler(hilite);
      a.MouseLeave += new MouseEventHandler(dehilite);
      a.ToolTip = "Click to queue/play";

      // A positive rating picks the star image by number, for example rating 3 loads star3.png.
      if (t.Rating > 0)
      {
        a.Inlines.Add("  ");

        Image i = new Image();
        i.Source = new BitmapImage(new Uri("pack://application:,,,/PivotViewer;component/stars/star" + t.Rating.ToString() + ".png", UriKind.RelativeOrAbsolute));
        i.Height = 8;
        i.Opacity = 0.7;

        a.Inlines.Add(i);
      }

      b.Child = a;
    }

    /*****************************************************************************************/

    private void track_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      // The Track stored in Tag by addDetailTrack is handed to the player; the two flags are true
      // unless exactly Control or exactly Shift is held.
      TextBlock t = (TextBlock)sender;

      Track track = t.Tag as Track;
      if (Player != null) Player.PlayTrack(track, Keyboard.Modifiers != ModifierKeys.Control, Keyboard.Modifiers != ModifierKeys.Shift);
    }

    /*****************************************************************************************/
    /********************************* End of Detail Panel ***************************************/

    private void showScale()
    {
    }

    /*****************************************************************************************/

    private void BuildFilterGroups()
    {
      // Runs once in stage 3: it creates the letter buttons, makes one checkbox per distinct
      // artist, genre, year and label, records each album under its box, and collects the search
      // suggestions.
      LogDebug.WriteLine("BuildFilterGroups");
      int cn = 0;
      // The characters '@' to 'Z' make 27 buttons, with '@' shown as "#". They fill a 7-column
      // grid, so 'Z' (cn = 26) lands in column 5, row 3.
      for (char a = '@'; a <= 'Z'; a++)
      {
        string filterChar = a == '@' ? "#" : a.ToString();

        FilterButton fb = new FilterButton(filterChar);
        fb.CheckedChanged += new CheckedChangedHandler(cb_CheckedChanged);
        filterAlbumNames.Add(fb);
        letterGrid.Children.Add(fb);
        Grid.SetColumn(fb, cn % 7);
        Grid.SetRow(fb, cn / 7);
        cn++;
      }

      // Progress is shown as a percentage. With no albums the loop never runs, so dividing by a
      // total of 0 never happens.
      int progress = 0;
      int total = albumCollection.Count();

      artistBoxes = new Hashtable();
      genreBoxes = new Hashtable();
      yearBoxes = new Hashtable();
      labelBoxes = new Hashtable();
      filterPresets = new SortedList();

      foreach (Album a in albumCollection)
      {
        progress++;
        initStatus(string.Format("Building filters: {0}%, please wait ...", progress * 100 / total));

        // Each album is recorded under the button for its name's first letter.
        string firstLetter = a.Name.FirstLetter();

        filterAlbumNames.GetFilterButton(firstLetter).AddAlbum(a);

        // Every artist on the album becomes a suggestion, but only the titled artist gets a
        // checkbox.
        foreach (string ar in a.AllArtists(false)) addFilterPreset(ar, "artist");

        string fullArtist = a.TitledArtists;
        // The box id is the trimmed ArtistKey of the sort form of the titled artists, the same key
        // used in artistBoxes and in link lookups.
        string artist = MyMusic.ArtistKey(AlbumCollection.getNameSort(fullArtist)).Trim();

        if (!filterArtists.ContainsID(artist))
        {
          // Titled artists found in a composer group get their label from the getNameSort overload
          // that takes true.
          string labelArtist = (MyMusic._composerGroups.FindGroup(fullArtist) == null ? AlbumCollection.getNameSort(fullArtist) : AlbumCollection.getNameSort(fullArtist, true));

          FilterCheckbox filterCheckbox = new FilterCheckbox(artist, fullArtist.OutputTitledArtists(), labelArtist);
          filterCheckbox.Checked += new RoutedEventHandler(changedFilter);
          filterCheckbox.Unchecked += new RoutedEventHandler(changedFilter);
          filterCheckbox.Margin = new Thickness(4, 2, 0, 0);
          filterCheckbox.VerticalAlignment = VerticalAlignment.Top;
          filterCheckbox.FontSize = 11;
          filterCheckbox.ClickMode = ClickMode.Press;
          filterArtists.Add(filterCheckbox);

          artistBoxes.Add(artist, filterCheckbox);
        }

        (filterArtists.GetFilterCheckbox(artist)).AddAlbum(a);

        string genre = a.MainGenre;
        string genreKey = genre.ToUpper();

        if (!filterGenres.ContainsID(genreKey))
        {
          // The key is upper case so genres differing only in case share a box; an empty genre is
          // shown as "(no genre)".
          FilterCheckbox filterCheckbox = new FilterCheckbox(genreKey, (genre == "" ? "(no genre)" : genre), genre);
          filterCheckbox.Checked += new RoutedEventHandler(changedFilter);
          filterCheckbox.Unchecked += new RoutedEventHandler(changedFilter);
          filterCheckbox.Margin = new Thickness(4, 2, 0, 0);
          filterCheckbox.VerticalAlignment = VerticalAlignment.Top;
          filterCheckbox.FontSize = 11;
          filterCheckbox.ClickMode = ClickMode.Press;
          filterGenres.Add(filterCheckbox);

          genreBoxes.Add(genreKey, filterCheckbox);
        }

        (filterGenres.GetFilterCheckbox(genreKey)).AddAlbum(a);

        addFilterPreset(genre, "genre");


        // Albums with year 0 get no year box and no year or decade suggestion.
        if (a.Year != 0)
        {
          string yearKey = a.Year.ToString();

          if (!filterYears.ContainsID(yearKey))
          {
            FilterCheckbox filterCheckbox = new FilterCheckbox(yearKey, yearKey, yearKey);
            filterCheckbox.Checked += new RoutedEventHandler(changedFilter);
            filterCheckbox.Unchecked += new RoutedEventHandler(changedFilter);
            filterCheckbox.Margin = new Thickness(4, 2, 0, 0);
            filterCheckbox.VerticalAlignment = VerticalAlignment.Top;
            filterCheckbox.FontSize = 11;
            filterCheckbox.ClickMode = ClickMode.Press;
            filterYears.Add(filterCheckbox);

            yearBoxes.Add(yearKey, filterCheckbox);
          }

          (filterYears.GetFilterCheckbox(yearKey)).AddAlbum(a);

          addFilterPreset(a.Year.ToString(), "year");
          // Decade by integer division: 1987/10*10 = 1980, giving the suggestion "1980's
          // (decade)".
          addFilterPreset((a.Year / 10 * 10).ToString() + "'s", "decade");
        }
        // Labels are keyed upper case, and albums with an empty label are skipped.
        if (a.Label != "")
        {
          string labelKey = a.Label.ToUpper();

          if (!filterLabels.ContainsID(labelKey))
          {
            FilterCheckbox filterCheckbox = new FilterCheckbox(labelKey, a.Label, labelKey);
            filterCheckbox.Checked += new RoutedEventHandler(changedFilter);
            filterCheckbox.Unchecked += new RoutedEventHandler(changedFilter);
            filterCheckbox.Margin = new Thickness(4, 2, 0, 0);
            filterCheckbox.VerticalAlignment = VerticalAlignment.Top;
            filterCheckbox.FontSize = 11;
            filterCheckbox.ClickMode = ClickMode.Press;
            filterLabels.Add(filterCheckbox);

            labelBoxes.Add(labelKey, filterCheckbox);
          }

          (filterLabels.GetFilterCheckbox(labelKey)).AddAlbum(a);
        }
      }

      // Classical mode adds every period name and every composer country code from the reference
      // data as suggestions, whether or not any album uses them.
      if (MusicMode == MyMusic.eMusicMode.Classical)
      {
        foreach (ReferenceDB.ClassicalPeriodRow pr in MyMusic.ReferenceDatabase.ClassicalPeriod.Rows)
        {
          addFilterPreset(pr.Name, "period");
        }

        foreach (ReferenceDB.ComposerRow pr in MyMusic.ReferenceDatabase.Composer.Rows)
        {
          addFilterPreset(pr.CountryCode, "country");
        }
      }

      LogDebug.WriteLine("BuildFilterGroups end");
    }

    //******************************************************************************************

    private void cb_CheckedChanged(object sender, EventArgs e)
    {
      // Lets the letter buttons' CheckedChanged event feed the same debounce as the checkboxes.
      changedFilter(sender, null);
    }

    //******************************************************************************************

    private void addFilterPreset(string label, string cat)
    {
      // Artists are keyed by their trimmed name; other categories get " (category)" appended, so
      // "Jazz (genre)" and a label named "Jazz" stay separate entries. Keys already present are
      // skipped, and the stored value keeps the untrimmed label.
      if (cat == "artist")
      {
        if (!filterPresets.ContainsKey(label.Trim()))
          filterPresets.Add(label.Trim(), label);
      }
      else
      {
        if (!filterPresets.ContainsKey(label.Trim() + " (" + cat + ")"))
          filterPresets.Add(label.Trim() + " (" + cat + ")", label);
      }
    }

    /*****************************************************************************************/

    private void RestrictFilterGroups()
    {
      // Group 0 rebuilds every filter panel.
      RestrictFilterGroups(0);
    }

    /*****************************************************************************************/

    private void RestrictFilterGroups(int groupNumber)
    {
      // Group numbers 1 to 5 are album names, artists, genres, years and labels, matching each
      // group's position in the array that doRefresh passes to SetVisibilityMatrix. Each panel is
      // emptied, re-evaluated, sorted by the mode its sort label ends with, and refilled with only
      // the boxes whose VisibleAlbumCount is above 0, labelled like "Rock (12)".
      if (groupNumber == 0 || groupNumber == 2)
      {
        LogDebug.WriteLine("Restrict Artists");
        artistPanel.Children.Clear();
        filterArtists.EvaluateVisibility(2);
        if (sortArtists.Content.ToString().EndsWith("Quantity"))
          filterArtists.Sort(FilterCheckboxGroup.SortField.SortbyCount);
        else
          filterArtists.Sort(FilterCheckboxGroup.SortField.SortbyName);

        foreach (FilterCheckbox aBox in filterArtists)
        {
          if (aBox.VisibleAlbumCount > 0)
          {
            aBox.Content = string.Format("{0} ({1})", aBox.Label, aBox.VisibleAlbumCount);
            artistPanel.Children.Add(aBox);
          }
        }
        LogDebug.WriteLine(". restricted artists");
      }

      if (groupNumber == 0 || groupNumber == 3)
      {
        LogDebug.WriteLine("Restrict Genres");
        genrePanel.Children.Clear();
        filterGenres.EvaluateVisibility(3);
        if (sortGenres.Content.ToString().EndsWith("Quantity"))
          filterGenres.Sort(FilterCheckboxGroup.SortField.SortbyCount);
        else
          filterGenres.Sort(FilterCheckboxGroup.SortField.SortbyName);

        foreach (FilterCheckbox aBox in filterGenres)
        {
          if (aBox.VisibleAlbumCount > 0)
          {
            aBox.Content = string.Format("{0} ({1})", aBox.Label, aBox.VisibleAlbumCount);
            genrePanel.Children.Add(aBox);
          }
        }
        LogDebug.WriteLine(". restricted genres");
      }

      if (groupNumber == 0 || groupNumber == 4)
      {
        LogDebug.WriteLine("Restrict Years");
        yearsPanel.Children.Clear();
        filterYears.EvaluateVisibility(4);
        if (sortYears.Content.ToString().EndsWith("Quantity"))
          filterYears.Sort(FilterCheckboxGroup.SortField.SortbyCount);
        else
          filterYears.Sort(FilterCheckboxGroup.SortField.SortbyName);

        foreach (FilterCheckbox aBox in filterYears)
        {
          if (aBox.VisibleAlbumCount > 0)
          {
            aBox.Content = string.Format("{0} ({1})", aBox.Label, aBox.VisibleAlbumCount);
            yearsPanel.Children.Add(aBox);
          }
        }
        LogDebug.WriteLine(". restricted years");
      }

      if (groupNumber == 0 || groupNumber == 5)
      {
        LogDebug.WriteLine("Restrict Labels");
        labelsPanel.Children.Clear();
        filterLabels.EvaluateVisibility(5);
        if (sortLabels.Content.ToString().EndsWith("Quantity"))
          filterLabels.Sort(FilterCheckboxGroup.SortField.SortbyCount);
        else
          filterLabels.Sort(FilterCheckboxGroup.SortField.SortbyName);

        foreach (FilterCheckbox aBox in filterLabels)
        {
          if (aBox.VisibleAlbumCount > 0)
          {
            aBox.Content = string.Format("{0} ({1})", aBox.Label, aBox.VisibleAlbumCount);
            labelsPanel.Children.Add(aBox);
          }
        }
        LogDebug.WriteLine(". restricted labels");
      }

      if (groupNumber == 0 || groupNumber == 1)
      {
        LogDebug.WriteLine("Restrict Album Name Letters");
        // Letter buttons are disabled rather than removed when no visible album starts with that
        // letter.
        filterAlbumNames.EvaluateVisibility(1);
        foreach (FilterButton fb in filterAlbumNames)
          fb.IsEnabled = (fb.VisibleAlbumCount > 0);
        LogDebug.WriteLine(". restricted album name letters");
      }
    }

    /*****************************************************************************************/
    /*****************************************************************************************/

    private void doRefresh()
    {
      // The common refresh: not the first, panels re-counted, and the full list rebuilt.
      doRefresh(false, true, false);
    }
    
    /*****************************************************************************************/

    private void doRefresh(bool firstRefresh, bool refreshFilters, bool onlyReorder)
    {
      // Until stage 2 has made visuals there is nothing to lay out.
      if (allVisuals.Count == 0) return;

      LogDebug.WriteLine("doRefresh");

      // Bumps a counter label, whose content must always parse as an integer.
      refreshCount.Content = int.Parse(refreshCount.Content.ToString()) + 1;

      // The first refresh hides the surface, and the end of this method fades it in over 1000 ms.
      if (firstRefresh) drawingSurface.Opacity = 0;

      // A running animation is stopped; the new layout animates from wherever the visuals are now.
      if (animateFrame > 0)
      {
        animateTimer.Stop();
        LogDebug.WriteLine("HALT current animation");
      }

      // The clear buttons' visibility is worked out first, and the rest of this method reads it as
      // "this filter group is active". Rating counts as active unless the range is exactly 0 to
      // 10.
      ratingClear.Visibility = ratingSlider.SelectionStart == 0 && ratingSlider.SelectionEnd == 10 ? Visibility.Hidden : Visibility.Visible;
      artistClear.Visibility = filterArtists.TickedBoxes.Count > 0 ? Visibility.Visible : Visibility.Hidden;
      genreClear.Visibility = filterGenres.TickedBoxes.Count > 0 ? Visibility.Visible : Visibility.Hidden;
      yearsClear.Visibility = filterYears.TickedBoxes.Count > 0 ? Visibility.Visible : Visibility.Hidden;
      labelsClear.Visibility = filterLabels.TickedBoxes.Count > 0 ? Visibility.Visible : Visibility.Hidden;
      albumNameClear.Visibility = filterAlbumNames.TickedButtons.Count > 0 ? Visibility.Visible : Visibility.Hidden;

      checkAllClear();

      // Reset the sort field for the banded items (only used for bands)
      BandVisual.SortBy = sortBy.Text;

      // Clear each band
      for (int b = 0; b < maxBands; b++)
      {
        allBands[b].DoHide();
        allBands[b].ClearAlbums();
      }

      #region build lists

      // onlyReorder keeps the previous filtered list and summary; sortBy_DropDownClosed asks for
      // it outside grouped mode.
      if (!onlyReorder)
      {

        /*******************************************/

        addFilterSummary("", "");

        if (musoFiltered != "") addFilterSummary("", musoFiltered);

        if (filter.Text != "" && filter.Text != nullSearchString) //text box itself
          addFilterSummary("Filter", "\"" + filter.Text + "\"");

        foreach (FilterCheckbox aBox in filterArtists.SortedTickedBoxes)
          addFilterSummary("Artist", aBox.Label);

        foreach (FilterButton aBox in filterAlbumNames.SortedTickedButtons)
          addFilterSummary("Album Name", aBox.Label);

        // A showing clear button is how doRefresh knows that
        // filter group is active.
        if (ratingClear.Visibility == Visibility.Visible)
          addFilterSummary("Album Score", ratingRange.Content.ToString());

        foreach (FilterCheckbox aBox in filterGenres.SortedTickedBoxes)
          addFilterSummary("Genre", aBox.Label);

        foreach (FilterCheckbox aBox in filterYears.SortedTickedBoxes)
          addFilterSummary("Year", aBox.Label);

        foreach (FilterCheckbox aBox in filterLabels.SortedTickedBoxes)
          addFilterSummary("Label", aBox.Label);

        /*******************************************/

        LogDebug.WriteLine("Build list of visible albums");

        viewCollection.Clear();

        // Each flag starts true when its group is inactive. An active group turns it true if any
        // ticked item in that group contains the album, so ticked items within one group widen the
        // match. All seven flags go to the album, and VisibleForAll decides whether it joins
        // viewCollection.
        foreach (Album a in albumCollection)
        {
          // Show album if no filters are applied
          bool m_searchBox = filter.Text == "" || filter.Text == nullSearchString;
          bool m_ratings = ratingClear.Visibility != Visibility.Visible;
          bool m_artists = artistClear.Visibility != Visibility.Visible;
          bool m_genres = genreClear.Visibility != Visibility.Visible;
          bool m_years = yearsClear.Visibility != Visibility.Visible;
          bool m_labels = labelsClear.Visibility != Visibility.Visible;
          bool m_albumnames = albumNameClear.Visibility != Visibility.Visible;


          // Then apply ratings filter
          if (ratingClear.Visibility == Visibility.Visible)
          {
            // Rounding to tenths lets 7.46 count as 7.5 against slider selections that are also
            // rounded to tenths.
            double albumRating = Math.Round(a.Rating, 1);

            if (albumRating >= ratingSlider.SelectionStart && albumRating <= ratingSlider.SelectionEnd)
              m_ratings = true;
          }

          if (albumNameClear.Visibility == Visibility.Visible)
          {
            foreach (FilterButton fb in filterAlbumNames.TickedButtons)
              if (fb.ContainsAlbumID(a.Id))
                m_albumnames = true;
          }

          if (artistClear.Visibility == Visibility.Visible)
          {
            foreach (FilterCheckbox cb in filterArtists.TickedBoxes)
              if (cb.ContainsAlbumID(a.Id))
                m_artists = true;
          }

          if (genreClear.Visibility == Visibility.Visible)
          {
            foreach (FilterCheckbox cb in filterGenres.TickedBoxes)
              if (cb.ContainsAlbumID(a.Id))
                m_genres = true;
          }

          if (yearsClear.Visibility == Visibility.Visible)
          {
            foreach (FilterCheckbox cb in filterYears.TickedBoxes)
              if (cb.ContainsAlbumID(a.Id))
                m_years = true;
          }

          if (labelsClear.Visibility == Visibility.Visible)
          {
            foreach (FilterCheckbox cb in filterLabels.TickedBoxes)
              if (cb.ContainsAlbumID(a.Id))
                m_labels = true;
          }

          // Real search text replaces the default flag with the result of
          // HTMLGenerator.AlbumFiltered.
          if (filter.Text != "" && filter.Text != nullSearchString) m_searchBox = HTMLGenerator.AlbumFiltered(a, filter.Text);

          a.SetVisibilityMatrix(new bool[] { m_ratings, m_albumnames, m_artists, m_genres, m_years, m_labels, m_searchBox });

          if (a.VisibleForAll()) viewCollection.Add(a);
        }

        // The count is shown with thousands separators, such as "1,234 albums".
        albumCount.Content = viewCollection.Count.ToString("#,##0") + " albums";

        LogDebug.WriteLine("Built list of {0} visible albums", viewCollection.Count);
      }
      #endregion

      /***/

      if (graph)
      {
        // In grouped mode, sorts by score, freshness, plays, size and year set the static
        // ReverseOrder flag before the sort below. Sort texts not listed below leave
        // viewCollection in its current order, and "Artist" sorts with SortField.Bands.
        if (sortBy.Text == "Album Score" || sortBy.Text == "Freshness" || sortBy.Text == "Plays" || sortBy.Text == "Size" || sortBy.Text == "Year")
          AlbumCollection.ReverseOrder = true;
        else
          AlbumCollection.ReverseOrder = false;
      }
      else
        AlbumCollection.ReverseOrder = false;

      /***/

      if (sortBy.Text == "Album Score") viewCollection.Sort(AlbumCollection.SortField.Score);
      else if (sortBy.Text == "Artist") viewCollection.Sort(AlbumCollection.SortField.Bands);
      else if (sortBy.Text == "Year") viewCollection.Sort(AlbumCollection.SortField.Year);
      else if (sortBy.Text == "Freshness") viewCollection.Sort(AlbumCollection.SortField.Added);
      else if (sortBy.Text == "Plays") viewCollection.Sort(AlbumCollection.SortField.Plays);
      else if (sortBy.Text == "Size") viewCollection.Sort(AlbumCollection.SortField.Size);
      else if (sortBy.Text == "Album Name") viewCollection.Sort(AlbumCollection.SortField.Name);
      else if (sortBy.Text == "Genre") viewCollection.Sort(AlbumCollection.SortField.Genre);

      LogDebug.WriteLine("Sorted");

      // # that will be rendered next
      imgNo = 0;

      // default is to keep the current scale
      double newScale = scale;

      // Every band stays transparent until MoveRescale ends, when the bands in use are made
      // opaque.
      for (int b = 0; b < maxBands; b++) allBands[b].Opacity = 0;

      // Number of overall columns or bands
      int bandsCount = maxBands;

      // Index of the band being filled, max 9 for 10 bands (zero indexed) but could be less, e.g. 6
      int thisBand = 0;

      // Index of the previous band, -1 before the first one
      int lastBand = -1;

      // Set up graph mode panels - ugly mess of a thing
      if (graph)
      {
        // Last album placed, used to close each band's BandTo value when the next band starts.
        Album lastAlbum = null;

        // narrowBands holds one AlbumCollection per distinct band value (a narrow band), and
        // narrowBandValues holds the matching values. A new value opens a new narrow band, but
        // every album is added to the latest one, so grouping is right only where equal values
        // are adjacent in viewCollection.
        ArrayList narrowBands = new ArrayList();
        ArrayList narrowBandValues = new ArrayList();

        foreach (Album a in viewCollection)
        {
          string currentCheckClause = "";

          // The grouping value comes from albumAttributeBandValue, where an empty string means
          // unclassified.
          currentCheckClause = albumAttributeBandValue(a);

          if (!narrowBandValues.Contains(currentCheckClause))
          {
            narrowBands.Add(new AlbumCollection());
            narrowBandValues.Add(currentCheckClause);
          }

          ((AlbumCollection)narrowBands[narrowBands.Count - 1]).Add(a);
        }

        // Number of artists (clauses) to the albums
        int narrowBandCount = 0;

        // An empty value marks unclassified albums. If the first or last narrow band is
        // unclassified, one wide band is kept for it and the rest share the other 9. With no
        // visible albums there are no narrow bands.
        bool firstBandUnclassified = narrowBands.Count > 0 && narrowBandValues[0].ToString() == "";
        bool lastBandUnclassified = narrowBands.Count > 0 && narrowBandValues[narrowBands.Count - 1].ToString() == "";

        // Number of (usable) wide bands we have to play with
        int wideBandCount = maxBands - ((!firstBandUnclassified && !lastBandUnclassified) ? 0 : 1);

        // Number of clauses to a wide band
        int multipleBandCount = narrowBands.Count > wideBandCount ? wideBandCount : narrowBands.Count;

        // If lots of narrow bands to go into limited number of wide ones, use the ceiling to get the largest
        int bandSplit = (int)Math.Ceiling((double)narrowBands.Count / (double)multipleBandCount);

        // Example with 25 narrow bands and none unclassified: wideBandCount 10, multipleBandCount
        // 10, bandSplit = ceil(25/10) = 3, so narrow bands 0-2 go to band 0 and 24 goes to band 8.
        // With 12 narrow bands and the first one unclassified, wideBandCount is 9 and bandSplit =
        // ceil(12/9) = 2, so narrow band 1 goes to band 1 and narrow band 11 goes to band 6.
        LogDebug.WriteLine("DIVIDE {0} NARROW BANDS (in {2}'s) INTO UP TO {1} WIDE BANDS", narrowBands.Count, multipleBandCount, bandSplit);

        /****************************************************************************************/

        foreach (AlbumCollection narrowBand in narrowBands)
        {
          // A trailing unclassified narrow band goes one past the last band used; results are then
          // clamped to 0-9.
          if (narrowBandValues[narrowBandCount].ToString() == "") // unclassified ('') goes first if it is first, otherwise after the previous band
            thisBand = firstBandUnclassified ? 0 : lastBand + 1;
          else
            // Add 1 to skip past the unclassified band if our first band is unclassified
            thisBand = (narrowBandCount / bandSplit) + (firstBandUnclassified ? 1 : 0);

          // Can't be more than 10 bands (0 to 9)
          if (thisBand >= maxBands) thisBand = 9;
          else if (thisBand < 0) thisBand = 0;

          // Add all the Albums in the next narrow band into their respective BandVisual (by thisBand)
          foreach (Album b in narrowBand)
          {
            ((AlbumVisual)allVisuals[b.Id]).Band = thisBand;

            // Get upper and lower bands on item change
            allBands[thisBand].AddAlbum(b);
            // When an album opens a higher band, that band's From values come from it, and the
            // previous band's To values come from the album placed just before it.
            if (thisBand > lastBand && thisBand < bandsCount)
            {
              allBands[thisBand].BandFrom = albumAttributeBandValue(b);
              allBands[thisBand].BandFromPretty = albumAttributePrettyBandValue(b);
            }
            if (thisBand > lastBand && lastBand > -1)
            {
              allBands[lastBand].BandTo = albumAttributeBandValue(lastAlbum);
              allBands[lastBand].BandToPretty = albumAttributePrettyBandValue(lastAlbum);
            }

            lastBand = thisBand;
            lastAlbum = b;
          }

          narrowBandCount++;
        }

        // Closes the To values of the final band from the last album placed; with no albums,
        // lastBand stays -1 and nothing is set.
        if (lastBand > -1)
        {
          allBands[thisBand].BandTo = albumAttributeBandValue(lastAlbum);
          allBands[thisBand].BandToPretty = albumAttributePrettyBandValue(lastAlbum);
        }
      
        // Only bands 0 to thisBand are counted for sizing, so unused bands do not take screen
        // width.
        bandsCount = thisBand + 1;

        int bandMax = 0;

        // The fullest band sets the grid that every band uses.
        for (int b = 0; b < bandsCount; b++)
          if (allBands[b].AlbumCount() > bandMax) bandMax = allBands[b].GetAlbums().Count;

        int bandCount = bandMax;
        // Width-to-height ratio of one band's share of the canvas, after the margins.
        double theCanvasRatio = (theCanvas.ActualWidth - canvasMarginX) / bandsCount / (theCanvas.ActualHeight - canvasMargin);
        LogDebug.WriteLine("Screen Ratio = {0} from banded size accounting for left margin {1}", theCanvasRatio, canvasMarginX);

        // Chooses roughly square cells: columns ≈ sqrt(count × ratio). For 40 albums with a ratio
        // of 0.25, approxColumns is 3.16 and remRows 12.65; 4 × 12 = 48 ≥ 40, so the grid is 4
        // columns by 12 rows. The later branches try floor × ceil, then ceil × ceil.
        double approxColumns = Math.Sqrt(bandCount * theCanvasRatio);
        double remRows = (double)bandCount / approxColumns;
        if (Math.Ceiling(approxColumns) * Math.Floor(remRows) >= bandCount)
        {
          columns = (int)Math.Ceiling(approxColumns);
          rows = (int)Math.Floor(remRows);
        }
        else if (Math.Floor(approxColumns) * Math.Ceiling(remRows) >= bandCount)
        {
          columns = (int)Math.Floor(approxColumns);
          rows = (int)Math.Ceiling(remRows);
        }
        else
        {
          columns = (int)Math.Ceiling(approxColumns);
          rows = (int)Math.Ceiling(remRows);
        }

        LogDebug.WriteLine("Try {0} columns {1} rows, will fit {2} need {3}", columns, rows, columns * rows, bandCount);

        // Each band is given columns + 2 cells of width, because albums start one cell in from the
        // band's left edge. The scale is the smaller of the width fit and the height fit.
        double width = (theCanvas.ActualWidth - canvasMarginX - canvasMargin) / bandsCount / (columns + 2);
        newScale = width / (asize + pad);

        double height = (theCanvas.ActualHeight - canvasMargin - canvasMargin) / rows;
        if (height / (asize + pad) < newScale) newScale = (height / (asize + pad));

        LogDebug.WriteLine("Scale will be {0}", newScale);
      }
      else if (!onlyReorder)
      {
        // Example: 200 albums on a 1250 × 608 canvas give a ratio of 1000/600 = 1.667,
        // approxColumns 18.26 and remRows 10.95. 19 × 10 = 190 and 18 × 11 = 198 are both short,
        // so 19 × 11 is used. The width fit is 992/19/100 = 0.522 and the height fit is 592/11/100
        // = 0.538, so the scale is 0.522.
        int totalCount = viewCollection.Count();

        double theCanvasRatio = (theCanvas.ActualWidth - canvasMarginX) / (theCanvas.ActualHeight - canvasMargin);
        LogDebug.WriteLine("Screen Ratio = {0} from adjusted canvas size {1}x{2} accounting for left margin {3}", theCanvasRatio, theCanvas.ActualWidth - canvasMarginX, theCanvas.ActualHeight - canvasMargin, canvasMarginX);

        double approxColumns = Math.Sqrt(totalCount * theCanvasRatio);
        double remRows = (double)totalCount / approxColumns;
        if (Math.Ceiling(approxColumns) * Math.Floor(remRows) >= totalCount)
        {
          columns = (int)Math.Ceiling(approxColumns);
          rows = (int)Math.Floor(remRows);
        }
        else if (Math.Floor(approxColumns) * Math.Ceiling(remRows) >= totalCount)
        {
          columns = (int)Math.Floor(approxColumns);
          rows = (int)Math.Ceiling(remRows);
        }
        else
        {
          columns = (int)Math.Ceiling(approxColumns);
          rows = (int)Math.Ceiling(remRows);
        }
        LogDebug.WriteLine("Try {0} columns {1} rows, will fit {2} need {3}", columns, rows, columns * rows, viewCollection.Count());

        double width = (theCanvas.ActualWidth - canvasMarginX - canvasMargin) / columns;
        newScale = width / (asize + pad);

        double height = (theCanvas.ActualHeight - canvasMargin - canvasMargin) / rows;
        if (height / (asize + pad) < newScale) newScale = (height / (asize + pad));

        LogDebug.WriteLine("Scale will be {0}", newScale);

      }
      else
        newScale = baseScale;

      // On a canvas 608 high this gives 608 × 0.7 / 92 ≈ 4.63, at which one album fills 70% of the
      // canvas height.
      zoomedScale = (theCanvas.ActualHeight * 0.70) / asize;

      // The first refresh jumps straight to the fitted scale, records it as the base scale, puts
      // the margins at the top-left, and applies the transform without notifying visuals.
      if (firstRefresh)
      {
        LogDebug.WriteLine("FIRST refresh scale {0}", newScale);
        SetScale(newScale, true);

        fixBaseScale();

        offsetX = -canvasMarginX / scale;
        offsetY = -canvasMargin / scale;

        DoTransform(false, false);
      }
      else
      {
        if (!onlyReorder)
        {
          // Every visible album is first marked to be hidden; the placement loop below clears the
          // mark for albums still shown, and the rest are later sent off screen.
          foreach (Album a in albumCollection)
          {
            AlbumVisual av = (AlbumVisual)allVisuals[a.Id];
            if (av.Visible) av.ToBeHidden = true;
          }
        }
      }

      /**/

      LogDebug.WriteLine("Iterate Albums in View");

      int movingCount = 0;
      int mr = 0;
      int mc = 0;
      double bandPointX = 0;
      double bandPointY = 0;

      // Band pitch in surface units, matching the width allowed per band in the scale calculation.
      double bandWidth = (columns + 2) * (asize + pad);
      lastBand = -1;

      foreach (Album a in viewCollection)
      {
        if (allVisuals.ContainsKey(a.Id))
        {
          AlbumVisual av = (AlbumVisual)allVisuals[a.Id];

          if (graph)
          {
            thisBand = av.Band;

            if (thisBand != lastBand)
            {
              LogDebug.WriteLine("***************************************** (new band)");

              BandVisual bv = allBands[thisBand];
              bandPointX = thisBand * bandWidth + pad;
              // determine max height of band
              int bandRows = ((allBands[thisBand].AlbumCount() - 1) / columns) + 1;
              bandPointY = (theCanvas.ActualHeight - 75) / newScale - ((bandRows) * (asize + pad));

              // The band's backdrop spans its pitch and the canvas height, converted to surface
              // units at the new scale.
              bv.DoPaint
              (
                new Point(bandPointX, pad),
                new Size((columns + 2) * (asize + pad) - pad, (theCanvas.ActualHeight - (pad * 2)) / newScale),
                false, newScale
              );
              mc = 0; mr = 0;
            }

            // (mc+1) leaves a one-cell gap at the left edge of each band.
            av.SetMoveTo(bandPointX + ((mc + 1) * (asize + pad)), bandPointY + (mr * (asize + pad)));
            movingCount++;
            av.ToBeHidden = false;

            mc++;
            // The first row holds the remainder (count % columns) so that the rows below are full:
            // 7 albums in 3 columns fill rows of 1, 3 and 3. When the count divides exactly, the
            // first row is full like the others.
            if (mc >= columns || (mc > 0 && mc == (allBands[thisBand].AlbumCount() % columns) && mr == 0))
            {
              mc = 0;
              mr++;
            }
            lastBand = thisBand;
          }
          else
          {
            // On the first refresh albums are placed directly; on later refreshes they animate to
            // their new cell.
            if (firstRefresh)
            {
              av.DisplayPoint = new Point((double)(mc * (asize + pad)), (double)(mr * (asize + pad)));
              av.Visible = true;
            }
            else
            {
              av.SetMoveTo(mc * (asize + pad), mr * (asize + pad));
              movingCount++;
            }
            av.ToBeHidden = false;

            mc++;
            if (mc >= columns)
            {
              mc = 0;
              mr++;
            }
          }
        }
      }

      // Outside grouped mode thisBand stays 0 here, so visibleBounds is 1.
      visibleBounds = thisBand + 1;

      /**/

      bool moveBands = false;

      if (!onlyReorder)
      {
        // Panel counts are refreshed after every album's visibility matrix has been updated above.
        if (refreshFilters) RestrictFilterGroups();

        if (firstRefresh == false)
        {
          LogDebug.WriteLine("Set OffPoints");
          foreach (Album a in albumCollection)
          {
            // update Off point
            AlbumVisual av = (AlbumVisual)allVisuals[a.Id];

            // Albums still marked are sent to a point off screen, and moveBands makes DoAnimate
            // include the Hide stage.
            if (av.Visible && av.ToBeHidden)
            {
              moveBands = true;
              Point offPoint = OffPoint(av);
              av.SetMoveTo(offPoint.X, offPoint.Y);
            }
          }
        }
      }

      /**/

      LogDebug.WriteLine("Initiate Animation");
      // animation panel
      if (firstRefresh == true)
        fadeIn(drawingSurface, 1000);
      else
      {
        // More than 1000 moving albums use half the frames to keep the animation short.
        if (movingCount > 1000)
          DoAnimate(moveBands, Steps / 2, Sleep, newScale);
        else
          DoAnimate(moveBands, Steps, Sleep, newScale);
      }
      LogDebug.WriteLine("Done doRefresh, PORT SIZE = [{0},{1}]", theCanvas.ActualWidth, theCanvas.ActualHeight);

    }

    /*****************************************************************************************/

    int BandNo(Album a)
    {
      int i = 0;
      
      return i;
    }

    /*****************************************************************************************/

    string albumAttributePrettyBandValue(Album a)
    {
      // Display text for band headings: artists, freshness ("MMMM yyyy"), genres and scores are
      // formatted; other sorts reuse the grouping value.
      if (sortBy.Text == "Artist") return a.TitledArtists.OutputTitledArtists();
      else if (sortBy.Text == "Freshness") return a.Added.ToString("MMMM yyyy");
      else if (sortBy.Text == "Genre") return a.MainGenre.ToTitleCase();
      else if (sortBy.Text == "Album Score") return HTMLGenerator.formatScore(a.Rating);

      else return albumAttributeBandValue(a);
    }

    /*****************************************************************************************/

    string albumAttributeBandValue(Album a)
    {
      // Grouping value for one album under the current sort, where "" marks unclassified. Size
      // uses whole megabytes: 157,286,400 bytes / 1,048,576 = "150 Mb". Freshness groups by month
      // ("MM/yyyy"), and album names by first letter.
      if (sortBy.Text == "Album Score")
      {
        if (a.Rating == 0) return "";
        else return Math.Round(a.Rating, 1).ToString();
      }
      else if (sortBy.Text == "Artist")
      {
        if (a.TitledArtists.Trim() == "") return "";
        else
          return MyMusic.ArtistKey(AlbumCollection.getNameSort(a.TitledArtists));
      }
      else if (sortBy.Text == "Year")
      {
        if (a.Year == 0) return "";
        else return a.Year.ToString();
      }
      else if (sortBy.Text == "Freshness")
      {
        return a.Added.ToString("MM/yyyy");
      }
      else if (sortBy.Text == "Plays")
      {
        if (a.TrackPlayCount == 0) return "";
        else return a.TrackPlayCount.ToString();
      }
      else if (sortBy.Text == "Size")
      {
        if (a.TotalSize == 0) return "";
        else
          return ((int)(a.TotalSize / 1048576)).ToString() + " Mb";
      }
      else if (sortBy.Text == "Genre")
      {
        return a.MainGenre.ToUpper();
      }
      else if (sortBy.Text == "Album Name")
      {
        return a.Name.FirstLetter();
      }
      else return "";
    }

    /*****************************************************************************************/

    private void addFilterSummary(string groupLabel, string msg)
    {
      // Builds the one-line summary. For artists A, B, C, D and E it gives "Artist: A", then ",
      // B", then ", C" (remembered), then removes ", C" and adds ", and 2 more", then replaces
      // that with ", and 3 more". A new group label is added after " | ", and an empty label
      // resets the text to msg.
      LogDebug.WriteLine("addFilterText {0} {1}", groupLabel, msg);

      if (groupLabel == "")
      {
        groupCount = 0;
        filterSummary.Text = groupLabel + msg;
      }
      else
      {
        if (lastGroup == groupLabel)
          groupCount++;
        else
        {
          groupCount = 1;
          if (filterSummary.Text.Length > 0) filterSummary.Text += " | ";
          filterSummary.Text += groupLabel + ": " + msg;
        }

        if (groupCount == 2)
          filterSummary.Text += ", " + msg;
        else if (groupCount == 3)
        {
          thirdMsg = msg;
          filterSummary.Text += ", " + msg; ;
        }
        else if (groupCount == 4)
          filterSummary.Text = filterSummary.Text.Replace(", " + thirdMsg, "") + ", and 2 more";
        else if (groupCount > 4)
          filterSummary.Text = filterSummary.Text.Replace(string.Format(", and {0} more", groupCount - 3), "") + string.Format(", and {0} more", groupCount - 2);
      }

      lastGroup = groupLabel;
    }

    /*****************************************************************************************/

    private Point centrePoint()
    {
      // Centre of the fitted layout area in surface units; OffPoint measures each album's
      // direction from here.
      return new Point(((theCanvas.ActualWidth - canvasMarginX) / baseScale) / 2, ((theCanvas.ActualHeight - canvasMargin) / baseScale) / 2);
    }

    /*****************************************************************************************/

    private Point centreView()
    {
      // Centre of the current view in surface units, used as the zoom point for slider and
      // pre-scale zooms.
      return new Point(offsetX + (theCanvas.ActualWidth / scale) / 2, offsetY + (theCanvas.ActualHeight / scale) / 2);
    }


    /*****************************************************************************************/

    private Point OffPoint(AlbumVisual a)
    {
      // Sends a departing album off the nearest side: up or down when its vertical distance from
      // the centre is larger, otherwise left or right, 300 units past the first layout's grid, at
      // a random position along that edge. With maxColumns 30, X is rand.Next(6000) - 1500, that
      // is -1500 to 4499.
      Point cp = centrePoint();
      Vector v = new Vector(a.DisplayPoint.X - cp.X, a.DisplayPoint.Y - cp.Y);

      Point prop;

      if (Math.Abs(v.Y) > Math.Abs(v.X))
      {
        if (v.Y < 0)
          prop = new Point((double)(rand.Next(maxColumns * (asize + pad) * 2) - ((maxColumns * (asize + pad)) / 2)), (double)(-300));
        else
          prop = new Point((double)(rand.Next(maxColumns * (asize + pad) * 2) - ((maxColumns * (asize + pad)) / 2)), (double)(maxRows * (asize + pad) + 300));
      }
      else
      {
        if (v.X < 0)
          prop = new Point((double)(-300), (double)(rand.Next(maxRows * (asize + pad) * 2) - ((maxRows * (asize + pad)) / 2)));
        else
          prop = new Point((double)(maxColumns * (asize + pad) + 300), (double)(rand.Next(maxRows * (asize + pad) * 2) - ((maxRows * (asize + pad)) / 2)));
      }
      return prop;
    }

    /*****************************************************************************************/

    private void drawingSurface_MouseLeave(object sender, MouseEventArgs e)
    {
      // Ends any drag when the mouse leaves, so coming back with the button released does not keep
      // panning.
      isScrolling = false;
      LogDebug.WriteLine("LEAVE");
    }

    /*****************************************************************************************/

    private void drawingSurface_MouseWheel(object sender, MouseWheelEventArgs e)
    {
      // Each wheel notch zooms 10% in or out about the point under the mouse; zoom stops the scale
      // at baseScale.
      Point pos = e.GetPosition(drawingSurface);
      LogDebug.WriteLine("WHEEL delta {0} at [{1:N0},{2:N0}]", e.Delta, pos.X, pos.Y);
      if (e.Delta > 0)
      {
        zoom(pos, scale * 1.1, true, true, true);
      }
      else
      {
        zoom(pos, scale * .9, true, true, true);
      }
      showScale();
    }

    /*****************************************************************************************/

    private void slider1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
    {
      // Only changes made while the mouse is over the slider zoom the view, about the view centre.
      // While fixBaseScale has Minimum at 0, changes are ignored too.
      if (scaleSlider.IsMouseOver)
      {
        LogDebug.WriteLine("manual slider change");
        if (scaleSlider.Minimum != 0 && scaleSlider.Value != scale && theCanvas != null)
        {
          zoom(centreView(), scaleSlider.Value, false, true, true);
          showScale();
        }
      }
    }

    /*****************************************************************************************/

    private void zoom(Point zoomPoint, double newScale, bool updateSlider, bool restrictLimits, bool notifyVisuals)
    {
      // Keeps zoomPoint fixed on screen while the scale changes. Going from scale 1 to 2 with
      // offset 0 and point 100: eff = 0.5, so the new offset is 50, and (100-50) × 2 = 100 puts
      // the point back at the same canvas pixel.
      double ogScale = scale;
      double ogOffsetX = offsetX;
      double ogOffsetY = offsetY;

      if (newScale <= baseScale) newScale = baseScale;

      SetScale(newScale, updateSlider);

      double eff = (scale - ogScale) / scale;

      offsetX += ((zoomPoint.X - ogOffsetX) * eff);
      offsetY += ((zoomPoint.Y - ogOffsetY) * eff);

      DoTransform(restrictLimits, notifyVisuals);
    }

    private void MultiplyScale(double multiply)
    {
      LogDebug.WriteLine("MultiplyScale {0}", multiply);
      SetScale(scale * multiply, true);
    }

    /// <summary>
    /// scale never goes below 0.02; the slider is updated only when asked and only if its value
    /// differs.
    /// </summary>
    private void SetScale(double _scale, bool updateSlider)
    {
      LogDebug.WriteLine("SetScale {0} base {1}", _scale, baseScale);
      scale = _scale;
      if (scale <= 0.02) scale = 0.02;

      if (updateSlider)
      {
        if (scaleSlider.Value != scale)
          scaleSlider.Value = scale;
      }
    }

    /*****************************************************************************************/

    private void sortBy_DropDownClosed(object sender, EventArgs e)
    {
      // In grouped mode a new sort needs new bands, so the full layout runs; otherwise only the
      // order changes. Filter panels are not re-counted either way.
      LogDebug.WriteLine("%%% DO_REFRESH on sortBy_DropDownClosed");
      doRefresh(false, false, !graph);
    }

    /// <summary>
    /// Plays a layout change in up to three stages: PreScale if the view is zoomed away from
    /// baseScale, then Hide if albums are leaving, then MoveRescale to the new scale. PreScale and
    /// Hide each get half the frames at half the interval; with Steps 50 and Sleep 10 that is 25
    /// frames at 5 ms each, then 50 frames at 10 ms.
    /// </summary>
    public void DoAnimate(bool hideStage, int frames, int sleep, double toScale)
    {
      // Bumps a counter label, whose content must always parse as an integer.
      animateCount.Content = int.Parse(animateCount.Content.ToString()) + 1;

      // A tiny tolerance treats scales that differ only by rounding as equal.
      bool preScale = Math.Abs(scale - baseScale) > 0.00000001;
      LogDebug.WriteLine("DoAnimate preScale={0}, hide={1} toScale={2}", preScale, hideStage, toScale);
      animateStage = preScale ? AnimateStage.PreScale : (hideStage ? AnimateStage.Hide : AnimateStage.MoveRescale);
      animatePreScale = scale;
      animateBaseScale = baseScale;
      animateToScale = toScale;
      LogDebug.WriteLine(". baseScale={0}, toScale={1}", animateBaseScale, animateToScale);

      // While an album is shown in detail, PreScale returns that album to its fitted position the
      // way ZoomOutFromAlbum would; otherwise PreScale zooms about the view centre.
      if (preScale && detailAlbum != null)
      {
        // Staged hide will ensure we are scaled right, but will use zoomScale & zoomPoint calculated here
        // reverse of zoomIn/out
        zoomAlbum = detailAlbum;

        // Top left of album in window coord
        fromPoint = TheCanvasPoint(new Point(zoomAlbum.DisplayPoint.X + (asize / 2), zoomAlbum.DisplayPoint.Y + (asize / 2)));

        // Where we want the album centre on zoom out in screen coord
        zoomPoint = new Point((zoomAlbum.DisplayPoint.X + (asize / 2)) * baseScale + canvasMarginX, (zoomAlbum.DisplayPoint.Y + (asize / 2)) * baseScale + canvasMargin);

        zoomScale = baseScale;
      }
      else
        zoomAlbum = null;

      animateSleep = sleep;
      animateHide = hideStage;
      animateFrame = 0;
      totFrames = frames;
      animateFrames = (hideStage || preScale ? frames / 2 : frames);
      LogDebug.WriteLine("Set");

      // The timer is stopped before its interval changes, which abandons any animation in
      // progress. With zero sleep every stage's frames run at once on this call.
      if (sleep > 0)
      {
        if (animateTimer.IsEnabled) animateTimer.Stop();
        LogDebug.WriteLine("Checked");
        animateTimer.Interval = new TimeSpan(0, 0, 0, 0, (hideStage || preScale ? sleep / 2 : sleep));
        LogDebug.WriteLine("Set Interval {0}", animateTimer.Interval.Milliseconds);
        animateTimer.Start();
        LogDebug.WriteLine("Initiated", animateTimer.Interval.Milliseconds);
      }
      else for (int i = 1; i <= frames + (preScale ? frames / 2 : 0) + (hideStage ? frames / 2 : 0); i++) animateTimer_Tick(null, null);
    }

    /*****************************************************************************************/

    private void animateTimer_Tick(object sender, EventArgs e)
    {
      // Ticks past the stage's last frame do nothing; this absorbs extra timer ticks and the
      // over-count of the synchronous loop.
      animateFrame++;
      if (animateFrame > animateFrames)
      {
        return;
      }

      // if there is a change in scale, animate that first and set up 
      if (animateStage == AnimateStage.PreScale && animatePreScale != animateBaseScale)
      {
        // Without an album to follow, pre-scaling is a plain eased zoom about the view centre,
        // clamped to limits.
        if (zoomAlbum == null)
          zoom(centreView(), Easing.easeInOutCirc(animateFrame, animatePreScale, animateBaseScale - animatePreScale, animateFrames), false, true, false);
        else
        {
          // The scale and the album's canvas position are eased together, and the offset is solved
          // so that the album centre lands on the eased point: offset = centre - point/scale, the
          // inverse of TheCanvasPoint.
          double curScale = Easing.easeInOutCirc(animateFrame, animatePreScale, animateBaseScale - animatePreScale, animateFrames);
          SetScale(curScale, false);
          Point curZoomPoint = new Point(
            Easing.easeInOutCirc(animateFrame, fromPoint.X, zoomPoint.X - fromPoint.X, animateFrames),
            Easing.easeInOutCirc(animateFrame, fromPoint.Y, zoomPoint.Y - fromPoint.Y, animateFrames));

          // We need to go back to where the album point will be on the zoom out
          offsetX = zoomAlbum.DisplayPoint.X + (asize / 2) - (curZoomPoint.X / scale);
          offsetY = zoomAlbum.DisplayPoint.Y + (asize / 2) - (curZoomPoint.Y / scale);

          DoTransform(false, false);
        }

      }
      else if (animateStage == AnimateStage.MoveRescale && animateBaseScale != animateToScale)
      {
        // The scale is eased toward the new fit while the offsets stay pinned to the margins on
        // every frame.
        double curScale = Easing.easeInOutCirc(animateFrame, animateBaseScale, animateToScale - animateBaseScale, animateFrames);
        SetScale(curScale, false);

        // just to make sure we get there!
        offsetX = -canvasMarginX / scale;
        offsetY = -canvasMargin / scale;

        DoTransform(false, false);
      }

      // Only visuals marked to move or hide are stepped; their own DoAnimate gets the stage, the
      // frame and the scales.
      if (animateStage == AnimateStage.Hide || animateStage == AnimateStage.MoveRescale)
        foreach (Album a in albumCollection)
        {
          AlbumVisual av = (AlbumVisual)allVisuals[a.Id];
          if (av.ToBeMoved || av.ToBeHidden)
            av.DoAnimate(animateStage, animateFrame, animateFrames, animateBaseScale, animateToScale, scale);
        }
      else if (animateStage == AnimateStage.ZoomIn || animateStage == AnimateStage.ZoomOut)
      {
        // Zoom frames ease the scale only when it changes, then re-solve the offset so zoomAlbum's
        // centre follows the eased canvas point.
        if (animateBaseScale != animateToScale)
        {
          double curScale = Easing.easeInOutCirc(animateFrame, animateBaseScale, animateToScale - animateBaseScale, animateFrames);
          SetScale(curScale, false);
        }
        Point curZoomPoint = new Point(
          Easing.easeInOutCirc(animateFrame, fromPoint.X, zoomPoint.X - fromPoint.X, animateFrames),
          Easing.easeInOutCirc(animateFrame, fromPoint.Y, zoomPoint.Y - fromPoint.Y, animateFrames));

        offsetX = zoomAlbum.DisplayPoint.X + (asize / 2) - (curZoomPoint.X / scale);
        offsetY = zoomAlbum.DisplayPoint.Y + (asize / 2) - (curZoomPoint.Y / scale);
        LogDebug.WriteLine(". . scale={0} frame posn of centre of album = {1} in canvas cords", scale, curZoomPoint);
        DoTransform(false, false);
      }

      // Only the synchronous path calls Refresh, since no timer tick returns control between its
      // frames.
      if (animateSleep == 0) this.Refresh();
      // At a stage's last frame, PreScale hands over to Hide (half length, half interval kept) or
      // to MoveRescale (full length, interval restored), and Hide hands over to MoveRescale.
      if (animateFrame == animateFrames)
      {
        LogDebug.WriteLine("Stage END");

        if (animateStage == AnimateStage.PreScale)
        {
          animateStage = animateHide ? AnimateStage.Hide : AnimateStage.MoveRescale;
          animateFrames = animateHide ? totFrames / 2 : totFrames;
          animateFrame = 0;
          if (!animateHide) animateTimer.Interval = new TimeSpan(0, 0, 0, 0, animateSleep);
        }
        else if (animateStage == AnimateStage.Hide)
        {
          animateStage = AnimateStage.MoveRescale;
          animateFrame = 0;
          animateFrames = totFrames;
          animateTimer.Interval = new TimeSpan(0, 0, 0, 0, animateSleep);
        }
        else if (animateStage == AnimateStage.MoveRescale)
        {
          // The end of MoveRescale stops the timer, records the reached scale as the new base,
          // notifies the surface and shows the bands used in grouped mode.
          animateTimer.Stop();
          LogDebug.WriteLine("Animate Stop");
          animateStage = AnimateStage.None;
          animateFrame = 0;
          animateFrames = totFrames;

          fixBaseScale();

          showScale();

          drawingSurface.NotifyLayoutChange(scale, offsetX, offsetY);

          if (graph)
            for (int b = 0; b < visibleBounds; b++)
              allBands[b].Opacity = 1;
        }
        else if (animateStage == AnimateStage.ZoomIn || animateStage == AnimateStage.ZoomOut)
        {
          animateTimer.Stop();
          LogDebug.WriteLine("Animate Stop");
          animateStage = AnimateStage.None;
          animateFrame = 0;

          showScale();

          drawingSurface.NotifyLayoutChange(scale, offsetX, offsetY);
        }

        // After any stage ends, the filter panel fades back in if the left margin is showing
        // again.
        fadeInFilter(false);
      }

      LogDebug.WriteLine("End Frame, scale={0} offset=[{1},{2}]", scale, offsetX, offsetY);
    }

    /*****************************************************************************************/

    private void theCanvas_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      // Any canvas resize re-lays everything out to fit the new size.
      LogDebug.WriteLine("%%% DO_REFRESH on theCanvas_SizeChanged");
      doRefresh();
    }

    /*****************************************************************************************/

    private void fixBaseScale()
    {
      // Minimum is dropped to 0 first: while it is 0, slider1_ValueChanged ignores the value
      // changes raised as Minimum and Value move to the new base scale.
      scaleSlider.Minimum = 0;
      baseScale = scale;

      LogDebug.WriteLine("Fix baseScale={0}", scale);
      scaleSlider.Minimum = baseScale;
      scaleSlider.Value = baseScale;
    }

    /*****************************************************************************************/

    private void doChange_Click(object sender, RoutedEventArgs e)
    {
      // Reads the transform fields from text boxes after stripping their prefixes (double.Parse
      // throws on any other text), then applies them without clamping.
      scale = double.Parse(theScale.Text.Replace("scale=", ""));
      offsetX = double.Parse(theOffsetX.Text.Replace("offsetX=", ""));
      offsetY = double.Parse(theOffsetY.Text.Replace("offsetY=", ""));
      zoomX = double.Parse(theScaleX.Text.Replace("scaleX=", ""));
      zoomY = double.Parse(theScaleY.Text.Replace("scaleY=", ""));
      oX = double.Parse(theOriginX.Text.Replace("originX=", ""));
      oY = double.Parse(theOriginY.Text.Replace("originY=", ""));
      DoTransform(false, true);
    }

    private void changedFilter(object sender, RoutedEventArgs e)
    {
      // Stopping and starting again pushes the refresh back by the full interval, so a run of
      // changes ends in one doRefresh.
      LogDebug.WriteLine("changedFilter");
      filter_Timer.Stop();
      filter_Timer.Start();
      LogDebug.WriteLine("Reset Filter Delay Timer, {0}ms", filter_Timer.Interval.Milliseconds);
    }

    private void filter_Timer_Tick(object sender, EventArgs e)
    {
      LogDebug.WriteLine("Tick & Stop Filter Timer");
      // One-shot: the timer stops itself and goes back to 400 ms after a link click has shortened
      // it.
      filter_Timer.Stop();
      filter_Timer.Interval = TimeSpan.FromMilliseconds(400);
      LogDebug.WriteLine("%%% DO_REFRESH on filter timer {0}", filter.Text);
      doRefresh();
    }

    private void section_Expanded(object sender, RoutedEventArgs e)
    {
      // Accordion behaviour: opening one expander collapses every other expander inside the
      // StackPanels of filterPanel.
      Expander sectionExpanded = (Expander)sender;
      foreach (UIElement panel in filterPanel.Children)
        if (panel is StackPanel)
          foreach (UIElement child in (panel as StackPanel).Children)
            if (child is Expander)
              if (child != sectionExpanded) ((Expander)child).IsExpanded = false;
    }

    private void ratingClear_MouseUp(object sender, MouseButtonEventArgs e)
    {
      // Restores the full 0-10 range; the slider handler restarts the debounce.
      ratingSlider.Value = 0;
      hiRatingSlider.Value = 10;
      checkAllClear();
    }

    private void artistClear_MouseUp(object sender, MouseButtonEventArgs e)
    {
      // Works from a copy, so the loop does not walk TickedBoxes while boxes are being unticked.
      // Each untick restarts the debounce, so one refresh follows.
      FilterCheckbox[] boxes = new FilterCheckbox[filterArtists.TickedBoxes.Count];
      filterArtists.TickedBoxes.CopyTo(boxes);
      foreach (FilterCheckbox cb in boxes)
        cb.IsChecked = false;
      checkAllClear();
    }

    private void genreClear_MouseUp(object sender, MouseButtonEventArgs e)
    {
      FilterCheckbox[] boxes = new FilterCheckbox[filterGenres.TickedBoxes.Count];
      filterGenres.TickedBoxes.CopyTo(boxes);
      foreach (FilterCheckbox cb in boxes)
        cb.IsChecked = false;
      checkAllClear();
    }

    private void yearsClear_MouseUp(object sender, MouseButtonEventArgs e)
    {
      FilterCheckbox[] boxes = new FilterCheckbox[filterYears.TickedBoxes.Count];
      filterYears.TickedBoxes.CopyTo(boxes);
      foreach (FilterCheckbox cb in boxes)
        cb.IsChecked = false;
      checkAllClear();
    }
    private void labelsClear_MouseUp(object sender, MouseButtonEventArgs e)
    {
      FilterCheckbox[] boxes = new FilterCheckbox[filterLabels.TickedBoxes.Count];
      filterLabels.TickedBoxes.CopyTo(boxes);
      foreach (FilterCheckbox cb in boxes)
        cb.IsChecked = false;
      checkAllClear();
    }

    private void ratingsClear_MouseUp(object sender, MouseButtonEventArgs e)
    {
      FilterCheckbox[] boxes = new FilterCheckbox[filterLabels.TickedBoxes.Count];
      filterLabels.TickedBoxes.CopyTo(boxes);
      foreach (FilterCheckbox cb in boxes)
        cb.IsChecked = false;
      checkAllClear();
    }

    private void albumNameClear_MouseUp(object sender, MouseButtonEventArgs e)
    {
      FilterButton[] buttons = new FilterButton[filterAlbumNames.TickedButtons.Count];
      filterAlbumNames.TickedButtons.CopyTo(buttons);
      foreach (FilterButton fb in buttons)
        fb.IsChecked = false;
      checkAllClear();
    }

    /// <summary>
    /// Resets every group and the search box. Passing a null sender makes filterClear_MouseUp
    /// always clear the text.
    /// </summary>
    private void allClear_MouseUp(object sender, MouseButtonEventArgs e)
    {
      LogDebug.WriteLine("allClear");
      ratingClear_MouseUp(null, null);
      artistClear_MouseUp(null, null);
      genreClear_MouseUp(null, null);
      yearsClear_MouseUp(null, null);
      labelsClear_MouseUp(null, null);
      filterClear_MouseUp(null, null);
      albumNameClear_MouseUp(null, null);
    }

    private void checkAllClear()
    {
      // Any showing clear button, or a real search text, shows Clear all.
      if (ratingClear.Visibility == Visibility.Visible || artistClear.Visibility == Visibility.Visible ||
        yearsClear.Visibility == Visibility.Visible || labelsClear.Visibility == Visibility.Visible || genreClear.Visibility == Visibility.Visible ||
        albumNameClear.Visibility == Visibility.Visible || (filter.Text != "" && filter.Text != nullSearchString))
        allClear.Visibility = Visibility.Visible;
      else
        allClear.Visibility = Visibility.Hidden;
      // The "Clear all" label follows the button's visibility.
      labelAllClear.Visibility = allClear.Visibility;
    }

    private void ratingSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
    {
      // Shared by both rating sliders, and skipped while ratingRange is null. The filter timer is
      // restarted so the refresh waits for the drag to settle.
      if (ratingRange != null)
      {
        filter_Timer.Stop();
        filter_Timer.Start();
        LogDebug.WriteLine("Reset Filter Timer");

        // A slider dragged past the other is pushed back to the other's value: moving the low
        // slider to 8 while the high one is at 7 sets the low one to 7.0.
        if (ratingSlider.Value > hiRatingSlider.Value)
        {
          if (sender == ratingSlider) ratingSlider.Value = Math.Round(hiRatingSlider.Value, 1);
          else hiRatingSlider.Value = Math.Round(ratingSlider.Value, 1);
        }

        // Both sliders show the same selection rounded to tenths; doRefresh reads ratingSlider's
        // selection as the range.
        ratingSlider.SelectionStart = Math.Round(ratingSlider.Value, 1);
        ratingSlider.SelectionEnd = Math.Round(hiRatingSlider.Value, 1);

        hiRatingSlider.SelectionStart = Math.Round(ratingSlider.Value, 1);
        hiRatingSlider.SelectionEnd = Math.Round(hiRatingSlider.Value, 1);

        // Label text: 0 to 10 is "All", equal ends show one score, two inner ends show "a to b",
        // and a single moved end shows "At least" or "Up to".
        if (ratingSlider.SelectionStart == 0 && ratingSlider.SelectionEnd == 10) ratingRange.Content = "All";
        else if (ratingSlider.SelectionStart == ratingSlider.SelectionEnd) ratingRange.Content = HTMLGenerator.formatScore(ratingSlider.SelectionEnd);
        else if (ratingSlider.SelectionStart > 0 && ratingSlider.SelectionEnd < 10) ratingRange.Content = HTMLGenerator.formatScore(ratingSlider.SelectionStart) + " to " + HTMLGenerator.formatScore(ratingSlider.SelectionEnd);
        else if (ratingSlider.SelectionStart > 0) ratingRange.Content = "At least " + HTMLGenerator.formatScore(ratingSlider.SelectionStart);
        else if (ratingSlider.SelectionEnd < 10) ratingRange.Content = "Up to " + HTMLGenerator.formatScore(ratingSlider.SelectionEnd);
      }
    }



    private void image1_MouseEnter(object sender, MouseEventArgs e)
    {
      // Fades the close icon to full opacity in 300 ms; leaving fades it to 25% in 250 ms.
      DoubleAnimation opacityAnimation = new DoubleAnimation();
      opacityAnimation.From = closeIcon.Opacity;
      opacityAnimation.To = 1;
      opacityAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(300));
      closeIcon.BeginAnimation(Image.OpacityProperty, opacityAnimation);
    }

    private void image1_MouseLeave(object sender, MouseEventArgs e)
    {
      DoubleAnimation opacityAnimation = new DoubleAnimation();
      opacityAnimation.From = closeIcon.Opacity;
      opacityAnimation.To = 0.25;
      opacityAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(250));
      closeIcon.BeginAnimation(UIElement.OpacityProperty, opacityAnimation);
    }

    private void closeIcon_MouseUp(object sender, MouseButtonEventArgs e)
    {
      // Closing the window reaches Window_Closed, which disposes it.
      Close();
    }

    private void filterBorder_MouseEnter(object sender, MouseEventArgs e)
    {
     fadeInFilter(true);
    }

    void fadeInFilter(bool force)
    {
      // Parsed as force || (not opaque && offsetX < 0): the panel returns to full opacity once the
      // left margin is visible again.
      if (force || filterBorder.Opacity < 1 && offsetX < 0)
      {
        DoubleAnimation opacityAnimation = new DoubleAnimation();
        opacityAnimation.From = filterBorder.Opacity;
        opacityAnimation.To = 1;
        opacityAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(100));
        filterBorder.BeginAnimation(UIElement.OpacityProperty, opacityAnimation);
      }
    }

    private void filterBorder_MouseLeave(object sender, MouseEventArgs e)
    {
      fadeOutFilter(false);
    }

    void fadeOutFilter(bool force)
    {
      // Fades the panel to 25% only when the content has scrolled under it (offsetX > 0) and it is
      // fully opaque.
      if (force || (offsetX > 0 && filterBorder.Opacity == 1))
      {
        DoubleAnimation opacityAnimation = new DoubleAnimation();
        opacityAnimation.From = filterBorder.Opacity;
        opacityAnimation.To = 0.25;
        opacityAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(100));
        filterBorder.BeginAnimation(UIElement.OpacityProperty, opacityAnimation);
      }
    }

    void fadeIn(UIElement c, int ms)
    {
      // A hidden control is first made visible at opacity 0, so it animates in from transparent.
      if (c.Visibility == Visibility.Hidden)
      {
        c.Opacity = 0.0;
        c.Visibility = Visibility.Visible;
      }

      if (c.Opacity < 1)
      {
        DoubleAnimation opacityAnimation = new DoubleAnimation();
        opacityAnimation.From = c.Opacity;
        opacityAnimation.To = 1;
        opacityAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(ms));
        c.BeginAnimation(UIElement.OpacityProperty, opacityAnimation);
      }
    }

    void fadeOut(UIElement c, int ms)
    {
      // Only the most recently faded control is remembered for the Completed handler.
      if (c.Opacity > 0)
      {
        DoubleAnimation opacityAnimation = new DoubleAnimation();
        fadedControl = c;
        opacityAnimation.From = c.Opacity;
        opacityAnimation.To = 0;
        opacityAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(ms));
        opacityAnimation.Completed += new EventHandler(opAnimation_Completed);
        c.BeginAnimation(UIElement.OpacityProperty, opacityAnimation);
      }
    }

    void opAnimation_Completed(object sender, EventArgs e)
    {
      // The control is hidden only if it is still at 0, so a fade-in started in the meantime keeps
      // it visible.
      if (fadedControl.Opacity == 0) fadedControl.Visibility = Visibility.Hidden;
    }

    private void queueBtn_Click(object sender, RoutedEventArgs e)
    {
      // Queues the album, while playBtn_Click plays it; the last two flags are true unless exactly
      // Alt or exactly Shift is held.
      if (Player != null) Player.PlayAlbum(detailAlbum.Album.Id, true, Keyboard.Modifiers != ModifierKeys.Alt, Keyboard.Modifiers != ModifierKeys.Shift);
    }

    private void playBtn_Click(object sender, RoutedEventArgs e)
    {
      if (Player != null) Player.PlayAlbum(detailAlbum.Album.Id, false, Keyboard.Modifiers != ModifierKeys.Alt, Keyboard.Modifiers != ModifierKeys.Shift);
    }

    //sortArtists sortGenres sortYears sortLabels

    private void hiliteSort(object sender, MouseEventArgs e)
    {
      Label l = (Label)sender;
      l.Background = Brushes.LightBlue;
    }

    private void dehiliteSort(object sender, MouseEventArgs e)
    {
      Label l = (Label)sender;
      l.Background = Brushes.LightCyan;
    }

    /// <summary>
    /// Toggles the sort label (Quantity and Chronological for years, Quantity and A-Z otherwise)
    /// and rebuilds just that panel. RestrictFilterGroups only checks whether the label ends with
    /// "Quantity".
    /// </summary>
    private void clickSort(object sender, MouseButtonEventArgs e)
    {
      Label l = (Label)sender;

      if (l.Name == "sortYears")
      {
        if (l.Content.ToString().EndsWith("Quantity")) l.Content = "Sort: Chronological";
        else if (l.Content.ToString().EndsWith("Chronological")) l.Content = "Sort: Quantity";
      }
      else
      {
        if (l.Content.ToString().EndsWith("Quantity")) l.Content = "Sort: A-Z";
        else if (l.Content.ToString().EndsWith("A-Z")) l.Content = "Sort: Quantity";
      }

      if (l.Name == "sortArtists") RestrictFilterGroups(2);
      else if (l.Name == "sortGenres") RestrictFilterGroups(3);
      else if (l.Name == "sortYears") RestrictFilterGroups(4);
      else if (l.Name == "sortLabels") RestrictFilterGroups(5);
    }

    private void nogroup_MouseEnter(object sender, MouseEventArgs e)
    {
      // The hover images change only for the mode that is not active.
      if (graph) nogroup.Source = new BitmapImage(new Uri("pack://application:,,,/PivotViewer;component/nogroup_1.png"));
    }

    private void nogroup_MouseLeave(object sender, MouseEventArgs e)
    {
      if (graph) nogroup.Source = new BitmapImage(new Uri("pack://application:,,,/PivotViewer;component/nogroup_0.png"));
    }

    private void group_MouseEnter(object sender, MouseEventArgs e)
    {
      if (!graph) group.Source = new BitmapImage(new Uri("pack://application:,,,/PivotViewer;component/group_1.png"));
    }
    private void group_MouseLeave(object sender, MouseEventArgs e)
    {
      if (!graph) group.Source = new BitmapImage(new Uri("pack://application:,,,/PivotViewer;component/group_0.png"));
    }

    private void nogroup_MouseUp(object sender, MouseButtonEventArgs e)
    {
      // Switches to the plain grid and re-lays out without re-counting the filter panels.
      graph = false;
      nogroup.Source = new BitmapImage(new Uri("pack://application:,,,/PivotViewer;component/nogroup_2.png"));
      group.Source = new BitmapImage(new Uri("pack://application:,,,/PivotViewer;component/group_0.png"));
      LogDebug.WriteLine("%%% DO_REFRESH on nogroup_MouseUp");
      doRefresh(false, false, false);
    }

    private void group_MouseUp(object sender, MouseButtonEventArgs e)
    {
      // Switches to banded mode, which reverses some sorts and groups albums into bands during the
      // refresh.
      graph = true;
      nogroup.Source = new BitmapImage(new Uri("pack://application:,,,/PivotViewer;component/nogroup_0.png"));
      group.Source = new BitmapImage(new Uri("pack://application:,,,/PivotViewer;component/group_2.png"));
      LogDebug.WriteLine("%%% DO_REFRESH on group_MouseUp");
      doRefresh(false, false, false);
    }

    /*****************************************************************************************/

    private void filter_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      LogDebug.WriteLine("%%% LOSTFOCUS " + filter.Text);
      // An empty box gets the grey italic placeholder and the search icon back; any text shows the
      // cancel icon, which filterClear_MouseUp relies on.
      if (filter.Text == "")
      {
        filter.Text = nullSearchString;
        filter.FontStyle = FontStyles.Italic;
        filter.Foreground = Brushes.LightGray;

        filterClear.Source = new BitmapImage(new Uri("pack://application:,,,/PivotViewer;component/Search.png"));
      }
      else
      {
        filterClear.Source = new BitmapImage(new Uri("pack://application:,,,/PivotViewer;component/cancel.png"));
      }

      // Refreshes only if the text changed while the box had focus.
      if (filter.Text != beforeFilter) changedFilter(sender, null);

      filterPresetList.Visibility = Visibility.Collapsed;
    }

    /*****************************************************************************************/

    private void filter_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      // store current filter for comparison on lost focus if changed
      beforeFilter = filter.Text;
      // Removes the placeholder so the user types into an empty box.
      if (filter.Text == nullSearchString)
      {
        filter.FontStyle = FontStyles.Normal;
        filter.Text = "";
        filter.Foreground = Brushes.Black;
      }
      filterClear.Source = new BitmapImage(new Uri("pack://application:,,,/PivotViewer;component/Search.png"));
    }

    /*****************************************************************************************/

    private void filter_TextChanged(object sender, TextChangedEventArgs e)
    {
      try
      {
        // weird bug inits componenent 4 times sometimes
        if (filterPresetList == null) return;

        // Suggestions appear only while the box has keyboard focus, so setting the text from code
        // does not pop up the list. Matches come in two passes: first keys that start with the
        // text or have a word starting with it ("Rock (genre)", "Hard Rock (genre)"), then keys
        // containing it anywhere ("Punkrock"). Exceptions are swallowed.
        if (filter.Text == nullSearchString || filter.Text == "")
        {
          // remove results
          filterPresetList.Visibility = Visibility.Collapsed;
        }
        else
        {
          filter.FontStyle = FontStyles.Normal;
          filter.Foreground = Brushes.Black;

          if (filter.IsKeyboardFocused)
          {
            ArrayList results = new ArrayList();

            foreach (string fp in filterPresets.Keys)
            {
              if (fp.ToLower().StartsWith(filter.Text.ToLower()) || fp.ToLower().Contains(" " + filter.Text.ToLower())) results.Add(fp);
            }

            foreach (string fp in filterPresets.Keys)
            {
              if (!results.Contains(fp) && fp.ToLower().Contains(filter.Text.ToLower())) results.Add(fp);
            }

            filterPresetList.Items.Clear();

            ListBoxItem i;

            if (results.Count > 0)
            {
              foreach (string r in results)
              {
                i = new ListBoxItem();
                i.MouseEnter += new MouseEventHandler(i_MouseEnter);
                i.MouseLeave += new MouseEventHandler(i_MouseLeave);
                i.PreviewMouseDown += new MouseButtonEventHandler(i_PreviewMouseDown);
                i.Width = 200;
                i.Background = Brushes.LemonChiffon;
                i.Content = r;
                filterPresetList.Items.Add(i);
              }
              ShowPresets();
            }
            else
            {
              filterPresetList.Visibility = Visibility.Collapsed;
            }
          }
        }
      }
      catch
      {
        // bug with treeView appearing later than reckoned ???
      }
    }

    /********************************************/

    void i_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      // Puts the suggestion in the box, records it as beforeFilter so losing focus does not count
      // it as a second change, restarts the debounce, then moves focus away and hides the list.
      filter.Text = ((ListBoxItem)sender).Content.ToString();

      beforeFilter = filter.Text;

      changedFilter(sender, null);

      artistExpander.Focus();

      filterPresetList.Visibility = Visibility.Collapsed;
    }

    public void Dispose()
    {
      Dispose(true);
    }

    #region IDisposable inferface
    private bool disposed;

    protected virtual void Dispose(bool disposing)
    {
      // On an explicit dispose the surface is disposed and the window drops its visuals, bands and
      // album lists. The finalizer only sets the flag.
      if (!this.disposed)
      {
        if (disposing)
        {

          drawingSurface.Dispose();

          this.allVisuals = new Hashtable();
          this.allBands = new BandVisual[0];
          this.albumCollection = new AlbumCollection();
          this.viewCollection = new AlbumCollection();
        }
      }
      this.disposed = true;
    }

    #endregion

    ~PivotWindow()
    {
      Dispose(false);
    }

    void i_MouseLeave(object sender, MouseEventArgs e)
    {
      ListBoxItem i = (ListBoxItem)sender;
      i.Background = Brushes.LemonChiffon;
    }

    void i_MouseEnter(object sender, MouseEventArgs e)
    {
      ListBoxItem i = (ListBoxItem)sender;
      i.Background = Brushes.LightSteelBlue;
    }

    private void filterClear_MouseUp(object sender, MouseButtonEventArgs e)
    {
      // A null sender (from allClear) always resets the search. A real click resets it only while
      // the icon is the cancel image, because the search icon means there is nothing to clear.
      // Either way the focus moves off the box and the debounce restarts.
      if (sender == null || !filterClear.Source.ToString().EndsWith("Search.png"))
      {
        filter.Text = nullSearchString;
        filter.FontStyle = FontStyles.Italic;
        filter.Foreground = Brushes.LightGray;
        checkAllClear();
        filterClear.Source = new BitmapImage(new Uri("pack://application:,,,/PivotViewer;component/Search.png"));
      }
      artistExpander.Focus();
      changedFilter(sender, null);
    }

    private void ShowPresets()
    {
      filterPresetList.Visibility = Visibility.Visible;
    }

    /*****************************************************************************************/

    private void Window_Closing(object sender, CancelEventArgs e)
    {
    }

    /*****************************************************************************************/

    private void Window_Closed(object sender, EventArgs e)
    {
      // Disposes the window when it closes, logging memory use before and after.
      LogDebug.ShowMemoryUsage();
      LogDebug.WriteLine("Closed PivotViewer");
      LogDebug.WriteLine("==========================================================");
      this.Dispose();
      LogDebug.ShowMemoryUsage();
    }
  }
}
