using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections;

namespace PivotViewer
{
    /// <summary>
    /// Filter checkboxes kept in insertion order and indexed by Id. It tracks which ones are ticked
    /// through their Checked and Unchecked events.
    /// </summary>
    public class FilterCheckboxGroup : CollectionBase,
    IEnumerable<FilterCheckbox>
    {
        public enum SortField { SortbyName, SortbyCount }

        Hashtable ids = new Hashtable();

        List<FilterCheckbox> _tickedBoxes = new List<FilterCheckbox>();

        public void Add(FilterCheckbox fc)
        {
            // A second checkbox with an existing id is ignored and never subscribed.
            if (!ids.Contains(fc.Id))
            {
                base.List.Add(fc);
                ids.Add(fc.Id, fc);
                fc.Checked += new RoutedEventHandler(fc_CheckedChanged);
                fc.Unchecked += new RoutedEventHandler(fc_CheckedChanged);
            }
        }

        void fc_CheckedChanged(object sender, RoutedEventArgs e)
        {
            FilterCheckbox fc = (FilterCheckbox)sender;
            _tickedBoxes.Remove(fc);
            if (fc.IsChecked == true)
            {
                _tickedBoxes.Add(fc);
            }
        }

        public bool ContainsID(String id)
        {
            return ids.ContainsKey(id);
        }

        public FilterCheckbox GetFilterCheckbox(String id)
        {
            if (ids.ContainsKey(id))
            {
                return (FilterCheckbox)ids[id];
            }
            return null;
        }

        public IEnumerator<FilterCheckbox> GetEnumerator()
        {
            foreach (FilterCheckbox a in List)
            {
                yield return a;
            }
        }

        public FilterCheckbox this[int index]
        {
            get
            {
                return (FilterCheckbox)base.List[index];
            }

            set
            {
                base.List[index] = value;
            }
        }

        /// <summary>
        /// Refreshes each checkbox's cached count; Sort by count reads those counts, so call this
        /// first.
        /// </summary>
        public void EvaluateVisibility(int excludeGroup)
        {
            foreach (FilterCheckbox fc in base.List)
            {
                fc.EvaluateVisibility(excludeGroup);
            }
        }

        /// <summary>
        /// Sorts the stored list in place: by SortKey, or by visible album count (largest first,
        /// then by SortKey).
        /// </summary>
        public void Sort(SortField field)
        {
            List<FilterCheckbox> boxes = this.ToList();
            if (field == SortField.SortbyCount)
                boxes = boxes.OrderByDescending(b => b.VisibleAlbumCount).ThenBy(b => b.SortKey, StringComparer.CurrentCultureIgnoreCase).ToList();
            else
                boxes = boxes.OrderBy(b => b.SortKey, StringComparer.CurrentCultureIgnoreCase).ToList();
            base.InnerList.Clear();
            base.InnerList.AddRange(boxes);
        }

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public List<FilterCheckbox> TickedBoxes
        {
            get
            {
                return _tickedBoxes;
            }
        }

        /// <summary>
        /// Sorts the ticked list in place by label, so TickedBoxes is reordered as well.
        /// </summary>
        public List<FilterCheckbox> SortedTickedBoxes
        {
            get
            {
                _tickedBoxes.Sort((b1, b2) => b1.Label.CompareTo(b2.Label));
                return _tickedBoxes;
            }
        }
    }
}
