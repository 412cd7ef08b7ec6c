/*
 * Groups albums under a shared title and key, and orders those groups for display. GroupCollection
 * keeps each Group in two places: the base list, which holds the display order, and a hash table
 * keyed by Group.Key, which HasGroup and FindGroup use for lookup. The sort methods reorder only
 * the list, using a nested comparer chosen by grouping field, sort field, album count, name or
 * key. Every comparer negates its result when the static ReverseOrder flag is set. Each Group
 * holds three album collections and derives its sorting title, newest date, weighted rating and
 * track count from them.
 */
namespace MP3db {
	using System;
	using System.Collections;
	using System.Drawing.Imaging;

	public class GroupCollection : CollectionBase {
		// This class is a custom collection that holds "group" objects
		#region Fields
		public enum GroupField {
			NoGrouping = 0, GroupbyArtist = 1, GroupbyGenre = 2 , Free = 3,
			GroupbyYear = 4 , GroupbyMonthAdded = 5,  GroupByComposer = 6,
            GroupByBand = 7 , GroupByConductor = 8 , GroupBySoloist = 9 , Hierarchical = 10,
			None = NoGrouping, Flattened = NoGrouping
		}
		private GroupField _groupField;
		/// <summary>
		/// Maps each group's Key to the group; Add and Remove keep it in step with the list.
		/// </summary>
		private Hashtable _groups;
		/// <summary>
		/// Static, so one setting flips every collection and every comparer at once; set it before
		/// calling a sort method.
		/// </summary>
		public static bool ReverseOrder;
		#endregion
		#region Constructor
		public GroupCollection(GroupField gf) {
		    _groupField = gf;
            _groups = new Hashtable();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Hashtable.Add throws on a null or duplicate key, so check HasGroup or FindGroup before
		/// adding.
		/// </summary>
		public void Add(Group g) {
			List.Add(g);
            _groups.Add(g.Key, g);
		}
		public void Remove(Group g) {
			List.Remove(g);
            _groups.Remove(g.Key);
		}
		public Group this[int index] {
			get {
				// The appropriate item is retrieved from the List object and
				// explicitly cast to the Group type, then returned to the 
				// caller.
				return (Group) List[index];
			}
			set {
				// The appropriate item is set in the List object.
				List[index] = value;
			}
		}
		public bool HasGroup(object sortKey) {
			// See if there is a group with this sortKey
			return this._groups.ContainsKey(sortKey);
		}
		/// <summary>
		/// Returns null rather than throwing when no group has this key.
		/// </summary>
		public Group FindGroup(object sortKey) {
		    if (this._groups.ContainsKey(sortKey)) {
			   return (Group) this._groups[sortKey];
			} else {
			   return null;
			}
		}
		/// <summary>
		/// Ascending by the name-sort form of the title; composer, conductor, band and soloist
		/// groupings reuse this ordering.
		/// </summary>
		private class ArtistComparer : IComparer {
			public int Compare(object x, object y) {
				Group c1 = (Group) x;
				Group c2 = (Group) y;
				return c1.SortedGroupTitle.CompareTo(c2.SortedGroupTitle) * (GroupCollection.ReverseOrder ? -1 : 1 );
			}
		}
		private class GenreComparer : IComparer {
			public int Compare(object x, object y) {
				Group c1 = (Group) x;
				Group c2 = (Group) y;
				return c1.GroupTitle.CompareTo(c2.GroupTitle) * (GroupCollection.ReverseOrder ? -1 : 1);
			}
		}
		private class MonthComparer : IComparer {
			public int Compare(object x, object y) {
				Group c1 = (Group) x;
				Group c2 = (Group) y;
				// Compares y against x, so keys come out highest first, e.g. 3 and 7 put 7 first;
				// the key type is read from x alone, so all keys in one collection must be either
				// strings or ints.
				if (c1.Key is string) return ((string) c2.Key).CompareTo((string) c1.Key) * (GroupCollection.ReverseOrder ? -1 : 1);
				else return ((int) c2.Key).CompareTo((int) c1.Key) * (GroupCollection.ReverseOrder ? -1 : 1);
			}
		}
		private class YearComparer : IComparer {
			public int Compare(object x, object y) {
				Group c1 = (Group) x;
				Group c2 = (Group) y;
				// Same descending rule as MonthComparer: years 1999 and 2004 put 2004 first unless
				// ReverseOrder is set.
				if (c1.Key is string) return ((string) c2.Key).CompareTo((string) c1.Key) * (GroupCollection.ReverseOrder ? -1 : 1);
				else return ((int) c2.Key).CompareTo((int) c1.Key) * (GroupCollection.ReverseOrder ? -1 : 1);
			}
		}
		/// <summary>
		/// Descending, so the group with the most recent Added date comes first; a group with no
		/// albums reports DateTime.MinValue and sorts last.
		/// </summary>
		private class LastAddedComparer : IComparer {
			public int Compare(object x, object y) {
				Group c1 = (Group) x;
				Group c2 = (Group) y;
				return c2.LastAdded.CompareTo(c1.LastAdded) * (GroupCollection.ReverseOrder ? -1 : 1);
			}
		}
		private class AvgeRatingComparer : IComparer {
			public int Compare(object x, object y) {
				Group c1 = (Group) x;
				Group c2 = (Group) y;
				return c2.AvgeRating.CompareTo(c1.AvgeRating) * (GroupCollection.ReverseOrder ? -1 : 1);
			}
		}
		/// <summary>
		/// Descending by track count, recounted on every comparison because NumTracks is not
		/// cached.
		/// </summary>
		private class NumTracksComparer : IComparer {
			public int Compare(object x, object y) {
				Group c1 = (Group) x;
				Group c2 = (Group) y;
				return c2.NumTracks.CompareTo(c1.NumTracks) * (GroupCollection.ReverseOrder ? -1 : 1);
			}
		}
        /// <summary>
        /// Ranks groups by how many albums they hold, optionally adding OtherAlbums and
        /// AlsoContributedTo to the count.
        /// </summary>
        private class AlbumCountComparer : IComparer {
            private bool inclOther;
            private bool inclAlso;
            public AlbumCountComparer(bool includeOtherAlbums, bool includeAlsoContributedTo) {
                inclOther = includeOtherAlbums;
                inclAlso = includeAlsoContributedTo;
            }
			public int Compare(object x, object y) {
				Group c1 = (Group) x;
				Group c2 = (Group) y;
				int a1, a2;
                int ac1;
                int oc1;
                int cc1;
                // Outside Standard mode only albums that match the mode's classical flag are
                // counted, through ModeCount; ac1, oc1 and cc1 are reused for both groups.
                if (MyMusic.Mode != MyMusic.eMusicMode.Standard) {
                    c1.ModeCount(MyMusic.Mode, out ac1, out oc1, out cc1);
                    a1 = ac1 + (inclOther ? oc1 : 0) + (inclAlso ? cc1 : 0);
                    c2.ModeCount(MyMusic.Mode, out ac1, out oc1, out cc1);
                    a2 = ac1 + (inclOther ? oc1 : 0) + (inclAlso ? cc1 : 0);
                } else {
				    a1 = c1.Albums.Count + (inclOther ? c1.OtherAlbums.Count : 0) + (inclAlso ? c1.AlsoContributedTo.Count : 0); 
				    a2 = c2.Albums.Count  + (inclOther ? c2.OtherAlbums.Count : 0) + (inclAlso ? c2.AlsoContributedTo.Count : 0); 
                }
				// Ties fall back to ascending key text, which ReverseOrder also flips; e.g. two
				// groups with 4 albums order key "Abba" before "Blur".
				if (a1 == a2) return new GroupKeyComparer().Compare(x,y);
				// y against x gives descending counts: a1=3 and a2=5 return 1, so the group with 5
				// albums comes first.
				return a2.CompareTo(a1) * (GroupCollection.ReverseOrder ? -1 : 1); // descending order
			}
		}
		private class GroupTitleComparer : IComparer {
			public int Compare(object x, object y) {
				Group c1 = (Group) x;
				Group c2 = (Group) y;
				return c1.GroupTitle.CompareTo(c2.GroupTitle) * (GroupCollection.ReverseOrder ? -1 : 1);
			}
		}
		/// <summary>
		/// Compares keys as text, so int keys sort as strings and 10 comes before 9.
		/// </summary>
		private class GroupKeyComparer : IComparer {
			public int Compare(object x, object y) {
				Group c1 = (Group) x;
				Group c2 = (Group) y;
				return c1.Key.ToString().CompareTo(c2.Key.ToString()) * (GroupCollection.ReverseOrder ? -1 : 1);
			}
		}
		/// <summary>
		/// Group fields without a case, such as NoGrouping, leave the comparer null, and the list
		/// is then left in its current order.
		/// </summary>
		public void Sort(GroupField groupField) {
			IComparer comparer = null;
			switch (groupField) {
				case GroupField.GroupbyArtist:
					comparer = new ArtistComparer();
					break;
				case GroupField.GroupbyGenre:
					comparer = new GenreComparer();
					break;
				case GroupField.GroupbyYear:
					comparer = new YearComparer();
					break;
				case GroupField.GroupbyMonthAdded:
					comparer = new MonthComparer();
					break;
				case GroupField.GroupByComposer:
					comparer = new ArtistComparer();
					break;
				case GroupField.GroupByConductor:
					comparer = new ArtistComparer();
					break;
				case GroupField.GroupByBand:
					comparer = new ArtistComparer();
					break;
				case GroupField.GroupBySoloist:
					comparer = new ArtistComparer();
					break;
			}
			if (comparer != null) this.InnerList.Sort(comparer);
		}
		/// <summary>
		/// Only date added, rating and track count have comparers here, and each of them sorts
		/// highest first.
		/// </summary>
		public void Sort(AlbumCollection.SortField sortField) {
			IComparer comparer = null;
			switch (sortField) {
				case AlbumCollection.SortField.SortbyDateAdded:
					comparer = new LastAddedComparer();
					break;
				case AlbumCollection.SortField.SortbyRating:
					comparer = new AvgeRatingComparer();
					break;
				case AlbumCollection.SortField.SortbyNumTracks:
					comparer = new NumTracksComparer();
					break;
			}
			this.InnerList.Sort(comparer);
		}
        public void SortByAlbumCount(bool includeOther, bool includeContributedTo) {
            IComparer comparer = new AlbumCountComparer(includeOther, includeContributedTo);
            this.InnerList.Sort(comparer);
        }
		public void SortByName() {
			IComparer comparer = new GroupTitleComparer();
			this.InnerList.Sort(comparer);
		}
		public void SortByKey() {
			IComparer comparer = new GroupKeyComparer();
			this.InnerList.Sort(comparer);
		}
		#endregion
	}
	public class Group
	{
		#region Fields
		/// <summary>
		/// Decides how the title is sorted and which albums count toward the rating and track
		/// count.
		/// </summary>
		public GroupCollection.GroupField _groupType;
		private AlbumCollection _albums;
		private AlbumCollection _otherAlbums;
		private AlbumCollection _alsoContributedTo;
		private string _title;
        private object _key;
        /// <summary>
        /// Cache for SortedGroupTitle; the empty string means it has not been computed yet.
        /// </summary>
        private string sgt = "";
		/// <summary>
		/// Cache for AvgeRating; -1 means it has not been computed yet.
		/// </summary>
		private double _avgeRating = -1;
		#endregion
		#region Constructor
		public Group(GroupCollection.GroupField gtype,string groupTitle, object key) {
			// Create new album collection objects for the album collection
			// fields.
			this._albums = new AlbumCollection();
			this._otherAlbums = new AlbumCollection();
			this._alsoContributedTo = new AlbumCollection();
			this._title = groupTitle;
			this._groupType = gtype;
			this._key = key;
		}
		#endregion

		#region Properties
		public string GroupTitle {
			get {
				return this._title;
			}
			set {
				this._title = value;
			}
		}
		/// <summary>
		/// Computed at first read and reused afterwards; composer, conductor and soloist groups
		/// pass true to getNameSort.
		/// </summary>
		public string SortedGroupTitle {
			get {
                if (sgt =="") {
                    if (_groupType == GroupCollection.GroupField.GroupByComposer || _groupType == GroupCollection.GroupField.GroupByConductor || _groupType == GroupCollection.GroupField.GroupBySoloist) {
                        sgt = AlbumCollection.getNameSort(_title,true);
                    } else {
        				sgt = AlbumCollection.getNameSort(_title);
                    }
				}
				return sgt;
			}
		}
		public object Key {
			get {
				return this._key;
			}
			set {
				this._key = value;
			}
		}
		public AlbumCollection Albums {
			get {
				return this._albums;
			}
			set {
				this._albums = value;
			}
		}
        public AlbumCollection OtherAlbums {
            get {
                return this._otherAlbums;
            }
            set {
                this._otherAlbums = value;
            }
        }
        public AlbumCollection AlsoContributedTo {
            get {
                return _alsoContributedTo;
            }
            set {
                _alsoContributedTo = value;
            }
        }
        /// <summary>
        /// The chained == compares left to right, so an album counts when its IsClassical flag
        /// equals whether mode is Classical: in Classical mode the classical albums are counted, in
        /// any other mode the non-classical ones.
        /// </summary>
        public void ModeCount(char mode, out int acount, out int ocount, out int ccount) {
            acount = 0;
            ocount = 0;
            ccount = 0;
            foreach(Album a in this._albums) {
                if (mode == MyMusic.eMusicMode.Classical == a.IsClassical) acount++;
            }
            foreach(Album o in this._otherAlbums) {
                if (mode == MyMusic.eMusicMode.Classical == o.IsClassical) ocount++;
            }
            foreach(Album l in this._alsoContributedTo) {
                if (mode == MyMusic.eMusicMode.Classical == l.IsClassical) ccount++;
            }
        }
		/// <summary>
		/// Looks only at Albums; OtherAlbums and AlsoContributedTo are ignored.
		/// </summary>
		public DateTime LastAdded {
			get {
                DateTime min = DateTime.MinValue;
				foreach (Album a in this._albums) {
					if (a.Added > min) min = a.Added;
				}
				return min;
			}
		}
		/// <summary>
		/// Averages only positive ratings and then lowers the total when few ratings were counted,
		/// which pulls groups with little data down the ranking.
		/// </summary>
		public double AvgeRating {
			get {
                if (_avgeRating > -1) return _avgeRating;
				double ar = 0;
				int count = 0;
				foreach (Album a in this._albums) {
					if (a.Rating > 0) {
                        // Genre, year and month groups take every rated album; other groups take
                        // only albums whose titled artists match the group title.
                        if (_groupType == GroupCollection.GroupField.GroupbyGenre || _groupType == GroupCollection.GroupField.GroupbyYear || _groupType == GroupCollection.GroupField.GroupbyMonthAdded || MyMusic.ArtistMatch(a.TitledArtists, GroupTitle,true)) {
                            // Artist and composer groups average the ratings of tracks whose
                            // primary or secondary attribute matches the title, instead of using
                            // the album rating.
                            if (_groupType == GroupCollection.GroupField.GroupByComposer || _groupType == GroupCollection .GroupField.GroupbyArtist) {
                                foreach (Track tk in a.Tracks()) {
                                    if (tk.Rating > 0) {
                                        if (MyMusic.ArtistMatch(tk.PrimaryAttribute,GroupTitle,true) || MyMusic.ArtistMatch(tk.SecondaryAttribute,GroupTitle,true)) {
    									    ar+=tk.Rating;
									        count++;
                                        }
                                    }
                                }
                            } else {
								ar+=a.Rating;
								count++;
							}
                        }
					}
				}
                // Artist or composer groups with under 30 ratings lose 8 from the total, and other
                // groups with under 7 ratings lose 2, with a floor of 1. E.g. tracks rated 4, 5
                // and 3 give 12, then 4, so the average is about 1.33; genre albums rated 4 and 5
                // give 9, then 7, so the average is 3.5.
                if (_groupType == GroupCollection.GroupField.GroupByComposer || _groupType == GroupCollection.GroupField.GroupbyArtist) {
                    if (count < 30) {
                        ar = ar - 4 - 4;
                        if (ar <=0) ar = 1;
                    }
                } else  if (count < 7) {
					ar-=2; if (ar <= 0) {ar = 1;}
				}
				// With nothing counted the result is 0; that value is cached too, so later reads
				// return it without recounting.
				if (count > 0) { 
					this._avgeRating = (ar * 1.0 / count);
				} else {
					this._avgeRating = 0;
				}
				return this._avgeRating;
			}
		}
		/// <summary>
		/// Genre, month and year groups sum the TrackCount of every album; other groups sum only
		/// albums whose titled artists, other contributors or main genre match the title.
		/// </summary>
		public int NumTracks {
			get {
				int tr = 0;
				foreach (Album a in this._albums) {
					if (_groupType == GroupCollection.GroupField.GroupbyGenre || _groupType == GroupCollection.GroupField.GroupbyMonthAdded || _groupType == GroupCollection.GroupField.GroupbyYear  || MyMusic.ArtistMatch(a.TitledArtists, GroupTitle,true) || MyMusic.ArtistMatch(a.OtherContributors, GroupTitle,true) || MyMusic.ArtistMatch(a.MainGenre,GroupTitle,false)) {
						tr+=a.TrackCount;
					}
				}
				return tr;
			}
		}
		#endregion
		#region Methods
		/// <summary>
		/// The copy starts with empty caches, so its sorted title and rating are recomputed on
		/// first read.
		/// </summary>
		public Group Copy() {
			Group g = new Group(this._groupType, this._title, this._key);
			g.Albums.MergeInto(this.Albums);
			g.OtherAlbums.MergeInto(this.OtherAlbums);
			g.AlsoContributedTo.MergeInto(this.AlsoContributedTo);
			return g;
		}
		#endregion
	}
}
