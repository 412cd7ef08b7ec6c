using System;
using System.Collections;
using System.Collections.Generic;

namespace MP3db
{
    /// <summary>
    /// A custom collection of albums, like GroupCollection, that LINQ can also query.
    /// </summary>
    public class AlbumCollection : CollectionBase, IEnumerable<Album>
    {
        /// <summary>
        /// The SortbyX values are the sorts of the album pages (the page's PickSort(n) passes n);
        /// the PivotViewer names the same sorts more shortly, and adds Bands and Genre.
        /// </summary>
        public enum SortField
        {
            SortbyAlbumName = 0, SortbyArtist = 1, SortbyDateAdded = 2, Free = 3, SortbyYear = 4,
            SortbyRating = 5, SortbyNumTracks = 6, SortbyAlbumCategory = 7, SortbySize = 8, SortbyPlays = 9,
            Bands = 10, Genre = 11,
            Name = SortbyAlbumName, Artist = SortbyArtist, Added = SortbyDateAdded, Year = SortbyYear,
            Score = SortbyRating, Size = SortbySize, Plays = SortbyPlays
        }

        /// <summary>
        /// Static, so reversing order affects every collection in the process.
        /// </summary>
        public static bool ReverseOrder;

        public void Add(Album a)
        {
            List.Add(a);
        }

        /// <summary>
        /// An album that is not in the collection is ignored.
        /// </summary>
        public void Remove(Album a)
        {
            if (List.Contains(a))
            {
                List.Remove(a);
            }
        }

        public Album this[int index]
        {
            get
            {
                return (Album)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// A new collection with the albums of this one, then those of the other not already in it.
        /// </summary>
        public AlbumCollection Merge(AlbumCollection other)
        {
            AlbumCollection merged = new AlbumCollection();
            merged.MergeInto(this);
            merged.MergeInto(other);
            return merged;
        }

        /// <summary>
        /// Adds the albums of source that this collection does not hold yet.
        /// </summary>
        public void MergeInto(AlbumCollection source)
        {
            HashSet<Album> held = new HashSet<Album>(this);
            foreach (Album a in source)
            {
                if (held.Add(a))
                {
                    List.Add(a);
                }
            }
        }

        IEnumerator<Album> IEnumerable<Album>.GetEnumerator()
        {
            foreach (Album a in InnerList)
            {
                yield return a;
            }
        }

        /// <summary>
        /// Names, years and genres sort up; dates, scores, sizes, plays and track counts sort
        /// down (largest first); ReverseOrder turns the whole order round. Free keeps the order.
        /// </summary>
        public void Sort(SortField sortField)
        {
            if (sortField == SortField.Free)
            {
                return;
            }
            int n = InnerList.Count;
            Album[] albums = new Album[n];
            object[][] keys = new object[n][];
            int[] order = new int[n];
            for (int i = 0; i < n; i++)
            {
                albums[i] = (Album)InnerList[i];
                keys[i] = SortKeys(albums[i], sortField);
                order[i] = i;
            }
            int direction = ReverseOrder ? -1 : 1;
            Array.Sort(order, (x, y) =>
            {
                for (int k = 0; k < keys[x].Length; k++)
                {
                    int c = keys[x][k] is string
                        ? string.Compare((string)keys[x][k], (string)keys[y][k], StringComparison.CurrentCultureIgnoreCase)
                        : ((IComparable)keys[x][k]).CompareTo(keys[y][k]);
                    if (c != 0) return c * direction;
                }
                return x.CompareTo(y);
            });
            for (int i = 0; i < n; i++)
            {
                InnerList[i] = albums[order[i]];
            }
        }

        /// <summary>
        /// The values one album is sorted on, first to last; descending values are negated.
        /// </summary>
        private static object[] SortKeys(Album a, SortField sortField)
        {
            switch (sortField)
            {
                case SortField.SortbyAlbumName:
                    return new object[] { a.SortName, a.ArtistSortKey };
                case SortField.SortbyArtist:
                    return new object[] { a.ArtistSortKey, a.YearAscNullAtEnd, a.SortName };
                case SortField.SortbyDateAdded:
                    return new object[] { -a.Added.Ticks, a.ArtistSortKey, a.SortName };
                case SortField.SortbyYear:
                    return new object[] { a.Year > 0 ? -a.Year : int.MaxValue, a.ArtistSortKey, a.SortName };
                case SortField.SortbyRating:
                    return new object[] { -a.Rating, a.ArtistSortKey, a.SortName };
                case SortField.SortbyNumTracks:
                    return new object[] { -a.TrackCount, a.ArtistSortKey, a.SortName };
                case SortField.SortbyAlbumCategory:
                    return new object[] { (int)a._albumCategory, a.SortName };
                case SortField.SortbySize:
                    return new object[] { -a.TotalSize, a.ArtistSortKey, a.SortName };
                case SortField.SortbyPlays:
                    return new object[] { -a.TrackPlayCount, a.ArtistSortKey, a.SortName };
                case SortField.Bands:
                    // the titled artist as the PivotViewer bands it; no titled artist comes first
                    return new object[] { a.TitledArtists.Trim() == "" ? "" : MyMusic.ArtistKey(getNameSort(a.TitledArtists)), a.YearAscNullAtEnd, a.SortName };
                default: // Genre
                    return new object[] { a.MainGenre.ToUpper(), a.ArtistSortKey, a.SortName };
            }
        }

        /// <summary>
        /// The name as it sorts: the user's entry in the ArtistSort table, else the name with a
        /// leading word of MyMusic.IgnorePrefixes moved to the end ("The Beatles" gives "Beatles,
        /// The").
        /// </summary>
        public static string getNameSort(string name)
        {
            return getNameSort(name, false);
        }

        /// <summary>
        /// With personName, a name with no ArtistSort entry is turned surname first ("Johann
        /// Sebastian Bach" gives "Bach, Johann Sebastian").
        /// </summary>
        public static string getNameSort(string name, bool personName)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "";
            }
            string trimmed = name.Trim();
            if (MyMusic.MusicDatabase != null)
            {
                foreach (MusicDB.ArtistSortRow r in MyMusic.MusicDatabase.ArtistSort.Rows)
                {
                    if (r.RowState != System.Data.DataRowState.Deleted && !r.IsNull("name") && !r.IsnamesortNull() && r.namesort != ""
                        && string.Compare(r.name.Trim(), trimmed, StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        return r.namesort;
                    }
                }
            }
            int space = trimmed.IndexOf(' ');
            if (space > 0)
            {
                string first = trimmed.Substring(0, space);
                foreach (string prefix in MyMusic.IgnorePrefixes.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (string.Compare(first, prefix, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return trimmed.Substring(space + 1).TrimStart() + ", " + first;
                    }
                }
            }
            if (personName && !trimmed.Contains(",") && trimmed.LastIndexOf(' ') > 0)
            {
                int last = trimmed.LastIndexOf(' ');
                return trimmed.Substring(last + 1) + ", " + trimmed.Substring(0, last);
            }
            return trimmed;
        }
    }
}
