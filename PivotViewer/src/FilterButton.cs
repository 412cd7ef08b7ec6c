/*
 * A clickable filter toggle built as a StackPanel that holds a rounded, bordered label. Releasing
 * the left mouse button on the caption flips IsChecked; its setter raises CheckedChanged and then
 * recolours the border and text. IsEnabledChanged also recolours, so the look follows both states.
 * The button records the albums it matches, and EvaluateVisibility counts those still visible
 * under every other filter group, exposing the result as VisibleAlbumCount.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections;
using MP3db;



namespace PivotViewer
{
    public class FilterButton : StackPanel
    {
        AlbumCollection _Albums = new AlbumCollection();
        /// <summary>
        /// Ids are kept alongside the albums so ContainsAlbumID can test membership with a linear
        /// ArrayList search; adding the same album twice stores it, and counts it, twice.
        /// </summary>
        ArrayList _AlbumIDs = new ArrayList();

        public event CheckedChangedHandler CheckedChanged;

        bool isChecked = false;

        int qualCount = 0;

        Border border = new Border();
        private Label caption = new Label();

    	/// <summary>
    	/// FilterButtonGroup also uses this as the unique key of the button.
    	/// </summary>
    	public String Label = "";

    	public FilterButton(String label)
        {
            Label = label;
            Background = Brushes.Transparent;

    		Focusable = false;
            Margin = new Thickness(3);

            IsEnabledChanged += new DependencyPropertyChangedEventHandler(FilterButton_IsEnabledChanged);

            border.Margin = new Thickness(0, 2, 0, 2);
            border.BorderBrush = Brushes.Black;
            border.BorderThickness = new Thickness(1);
            border.CornerRadius = new CornerRadius(4);
            border.Background = Brushes.White;

            caption.HorizontalAlignment = HorizontalAlignment.Center;
            caption.FontSize = 10;
    		caption.VerticalAlignment = VerticalAlignment.Center;
            caption.Content = label;
            caption.Background = Brushes.Transparent;
            caption.MouseLeftButtonUp += new MouseButtonEventHandler(caption_MouseLeftButtonUp);

            
            border.Child = caption;
            Children.Add(border);

        }

        void FilterButton_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            doColour();
        }

        void caption_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.IsChecked = !this.IsChecked;
        }

        private void FilterButton_Click(object sender, RoutedEventArgs e)
        {
             this.IsChecked = !this.IsChecked;
        }

        public void AddAlbum(Album a)
        {
            _Albums.Add(a);
            _AlbumIDs.Add(a.Id);
        }

        public bool ContainsAlbumID(string aid)
        {
            return _AlbumIDs.Contains(aid);
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                // The event is raised on every assignment, even when the value is unchanged, and
                // before the colours update; FilterButtonGroup relies on it to keep its ticked
                // list current.
                isChecked = value;
                if (CheckedChanged != null) CheckedChanged(this, new EventArgs());
                doColour();
            }
        }

        private void doColour()
        {
            // Disabled takes precedence over checked, so a checked but disabled button still shows
            // grey.
            if (!this.IsEnabled)
            {
                border.Background = Brushes.WhiteSmoke;
                border.BorderBrush = Brushes.LightGray;
                caption.Foreground = Brushes.LightGray;
            }
            else
                if (isChecked)
                {
                    border.Background = Brushes.LemonChiffon;
                    border.BorderBrush = Brushes.Black;
                    caption.Foreground = Brushes.Black;
                }
                else
                {
                    border.Background = Brushes.White;
    				border.BorderBrush = Brushes.Black;
                    caption.Foreground = Brushes.Black;
                }

        }

        public int VisibleAlbumCount
        {
            get { return qualCount; }
        }

        /// <summary>
        /// Counts albums whose VisibleForAllExcept(excludeMatrixNumber) is true; with three albums
        /// of which two pass, VisibleAlbumCount becomes 2. The count stays 0 until this is called
        /// and is not refreshed otherwise.
        /// </summary>
        public void EvaluateVisibility(int excludeMatrixNumber)
        {
            int count = 0;
            foreach (Album a in this._Albums)
            {
                if (a.VisibleForAllExcept(excludeMatrixNumber)) count++;
            }
            qualCount = count;
        }

     }
}
