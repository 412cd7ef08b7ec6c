using System;
using System.Data.SQLite;
using System.Collections;
using System.IO;

namespace MP3db
{
    public class ImportActions
    {
        private string[] formatValues = new string[15];
        private string[] customTagFields = new string[15];
        private Hashtable lookupFields = new Hashtable();
        private bool[] customTagMustExist = new bool[15];
        public bool customTagsRegistered = false;

        private string[] customColumns = new string[] { };




        public void RegisterCustomTags()
        {
            try
            {
                // Custom tags are numbered 1 to 15 in the database and stored in slots 0 to 14. An
                // unmapped number clears its slot.
                for (int k = 0; k < 15; k++)
                {
                    MusicDB.CustomTagsRow ctr = MyMusic.MusicDatabase.CustomTags.FindByCustomTagNo(k + 1);
                    if (ctr != null)
                    {
                        formatValues[k] = ctr.IsFormatValueNull() ? "" : ctr.FormatValue;
                        // A "Soloist" mapping is stored under the field name "Performer".
                        // lookupFields still uses the original name, so FieldMapped("Soloist") is
                        // true.
                        customTagFields[k] = (ctr.CustomTagField == "Soloist") ? "Performer" : ctr.CustomTagField;
                        lookupFields[ctr.CustomTagField] = k;
                        customTagMustExist[k] = !ctr.IsMustExistNull() && ctr.MustExist;
                        customTagsRegistered = true;
                    }
                    else
                    {
                        formatValues[k] = "";
                        customTagFields[k] = "";
                        customTagMustExist[k] = false;
                    }
                }
            }
            catch
            {
                // oh well
            }
        }

        public bool FieldMapped(string field)
        {
            return lookupFields.ContainsKey(field);
        }


        public void LogActions(StreamWriter log)
        {
            if (customTagsRegistered)
            {
                log.Write("Custom Tags: ");
                for (int k = 0; k < formatValues.Length; k++)
                {
                    string fv = formatValues[k];
                    if (!string.IsNullOrEmpty(fv)) log.Write($"[{k}] {fv} ");
                }
                log.WriteLine();
            }
        }

        private string getTagID(string val)
        {
            // Returns the run of letters right after the first "#", so "x#Mood2" gives "Mood". It
            // is empty when there is no "#" or no letter follows.
            int i = val.IndexOf("#");
            if (i == -1) return "";
            string tag = "";
            for (int k = i + 1; k < val.Length; k++)
            {
                if (!char.IsLetter(val[k])) break;
                tag += val[k];
            }
            return tag;
        }
    }

}
