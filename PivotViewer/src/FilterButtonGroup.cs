/*
 * Holds FilterButtons keyed by their Label and keeps a list of the ticked ones. Add subscribes to
 * each new button's CheckedChanged, so ticking adds the button to the list in tick order and
 * unticking removes it. EvaluateVisibility passes an excluded group number to every button; after
 * that, VisibleButtonCount counts the buttons with at least one visible album.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Collections;
using System.Windows;

namespace PivotViewer
{
    public class FilterButtonGroup : CollectionBase,
    IEnumerable<FilterButton>
    {
        Hashtable ids = new Hashtable();

        List<FilterButton> _tickedButtons = new List<FilterButton>();

        public void Add(FilterButton fc)
        {
            // A second button with a label already in use is ignored: it is neither listed nor
            // subscribed, so its ticks are never tracked.
            if (!ids.Contains(fc.Label))
            {
                base.List.Add(fc);
                ids.Add(fc.Label, fc);
                fc.CheckedChanged += new CheckedChangedHandler(fc_CheckedChanged);

            }
        }

        void fc_CheckedChanged(object sender, EventArgs e)
        {
            if (((FilterButton)sender).IsChecked == true)
            {
                // This check stops repeated true assignments, which still raise the event, from
                // adding duplicates; Remove does nothing when the button is absent.
                if (!_tickedButtons.Contains((FilterButton)sender))
                {
                    _tickedButtons.Add((FilterButton)sender);
                }
            }
            else
            {
                _tickedButtons.Remove((FilterButton)sender);
            }
        }

        public bool ContainsID(String id)
        {
            return ids.ContainsKey(id);
        }

        public int ButtonCount()
        {
            return base.List.Count;
        }

        public FilterButton GetFilterButton(String id)
        {
            if (ids.ContainsKey(id))
            {
                return (FilterButton)ids[id];
            }
            return null;
        }

        public IEnumerator<FilterButton> GetEnumerator()
        {
            foreach (FilterButton a in List)
            {
                yield return a;
            }
        }


        public FilterButton this[int index]
        {
            get
            {
                return (FilterButton)base.List[index];
            }

            // The setter writes only the list slot; the label table and the CheckedChanged
            // subscription are left as they were.
            set
            {
                base.List[index] = value;
            }
        }

        public void EvaluateVisibility(int excludeGroup)
        {
            foreach (FilterButton fc in base.List)
            {
                fc.EvaluateVisibility(excludeGroup);
            }
        }

        public int VisibleButtonCount
        {
            get
            {
                // Reflects the counts from the last EvaluateVisibility call.
                int c = 0;
                foreach (FilterButton fc in base.List)
                {
                    if (fc.VisibleAlbumCount > 0)
                    {
                        c++;
                    }
                }
                return c;
            }
        }

        public List<FilterButton> TickedButtons
        {
            get
            {
                return _tickedButtons;
            }
        }

        public List<FilterButton> SortedTickedButtons
        {
            get
            {
                // Sorts the shared ticked list in place, comparing labels with culture-sensitive
                // string comparison. TickedButtons shows the sorted order afterwards too, and
                // later ticks are appended at the end again.
                Comparison<FilterButton> c = new Comparison<FilterButton>(bComparer);
                _tickedButtons.Sort(c);
                return _tickedButtons;
            }
        }

        private int bComparer(FilterButton b1, FilterButton b2)
        {
            return (b1.Label.CompareTo(b2.Label));
        }
    }
}
