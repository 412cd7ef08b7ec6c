/*
 * A CheckBox that carries an id, a label and a sort key, and records the albums it matches.
 * EvaluateVisibility counts those albums still visible under every filter group except the
 * excluded one and stores the number for VisibleAlbumCount, which stays 0 until the first call.
 * Ids are held in an ArrayList, so ContainsAlbumID searches them linearly.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using MP3db;



namespace PivotViewer
{
    public class FilterCheckbox : CheckBox
    {
        AlbumCollection _Albums = new AlbumCollection();
        ArrayList _AlbumIDs = new ArrayList();

        int qualCount = 0;

    	public String Label = "";
    	public String SortKey = "";
        public String Id = "";

    	public FilterCheckbox(String id, String label, String sortkey)
        {
            Label = label;
    		SortKey = sortkey;
            Id = id;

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

        public int VisibleAlbumCount
        {
            get { return qualCount; }
        }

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
