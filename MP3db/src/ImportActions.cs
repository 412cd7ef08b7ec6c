/*
 * Applies the user's custom tag mappings while files are imported. RegisterCustomTags loads up to
 * fifteen mappings from the CustomTags table, and it must run first, since ProcessActions does
 * nothing until a mapping is registered. ProcessActions then fills each mapped field from its
 * format value, with "#NAME" replaced by the tag read through the given getTag callback.
 * LogActions writes the registered format values to an import log.
 */
using System;
using System.Collections;
using System.IO;

namespace MP3db
{
    public class ImportActions
    {
        /// <summary>
        /// The three arrays are parallel and indexed by slot k from 0 to 14, which holds custom tag
        /// number k+1.
        /// </summary>
        private string[] formatValues = new string[15];
        private string[] customTagFields = new string[15];
        /// <summary>
        /// Maps a field name to its slot. If two slots name the same field, the later slot's index
        /// is stored, but ProcessActions still applies both in slot order.
        /// </summary>
        private Hashtable lookupFields = new Hashtable();
        private bool[] customTagMustExist = new bool[15];
        public bool customTagsRegistered = false;

        private string[] customColumns = new string[] { };




        /// <summary>
        /// Reloads all fifteen slots from the database, blanking the slots that have no row. Any
        /// exception is swallowed: slots after the failing one keep their values from the previous
        /// load, and the flag shows only the rows read before the failure.
        /// </summary>
        public void RegisterCustomTags()
        {
            try
            {
                // The lookup map and flag are reset first so that mappings removed from the
                // database do not linger from an earlier registration.
                lookupFields.Clear();
                customTagsRegistered = false;
                for (int k = 0; k < 15; k++)
                {
                    MusicDB.CustomTagsRow ctr = MyMusic.MusicDatabase.CustomTags.FindByCustomTagNo(k + 1);
                    if (ctr != null)
                    {
                        formatValues[k] = ctr.IsFormatValueNull() ? "" : ctr.FormatValue;
                        // A "Soloist" mapping is stored under the field name "Performer", the
                        // name AddUpdateTrack asks FieldMapped about.
                        customTagFields[k] = (ctr.CustomTagField == "Soloist") ? "Performer" : ctr.CustomTagField;
                        lookupFields[customTagFields[k]] = k;
                        // A null MustExist counts as false.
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

        /// <summary>
        /// Only field names found by the last RegisterCustomTags are mapped, so this is false for
        /// everything until registration has run.
        /// </summary>
        public bool FieldMapped(string field)
        {
            return lookupFields.ContainsKey(field);
        }


        /// <summary>
        /// Sets each mapped field to its format value with "#TAGID" replaced by that tag's value,
        /// read through getTag from the file's tag wrapper. A tag that must exist but is missing
        /// leaves the field as read from the file. The last four fields are the ones the scanner
        /// hands on as the track's Bonus, GroupHeader, AlbumSubheader and DiskSubheader.
        /// </summary>
        public void ProcessActions(Func<object, string, string> getTag, object context, ref string[] customTags,
            ref string title, ref string artist, ref string albumArtist, ref string comment, ref string composer,
            ref string conductor, ref string band, ref string soloist, ref string label, ref string album,
            ref string genre, ref string lyrics, ref bool? bonus, ref string groupHeader, ref string albumSubheader,
            ref string diskSubheader)
        {
            // Without registration the ref arguments are left exactly as passed in.
            if (!customTagsRegistered) return;

            for (int k = 0; k < customTagFields.Length; k++)
            {
                string field = customTagFields[k];
                string fv = formatValues[k];
                // Slots without a field or without a format value are skipped.
                if (string.IsNullOrEmpty(field) || string.IsNullOrEmpty(fv)) continue;

                string tagid = getTagID(fv);
                // A format value with no "#NAME" is used literally, and no tag is read.
                string tagValue = (tagid == "") ? "" : getTag(context, tagid);
                // When the tag is empty and the slot must exist, the field is left as it came in
                // rather than being given the format text with an empty value.
                if (string.IsNullOrEmpty(tagValue) && customTagMustExist[k]) continue;
                // Every occurrence of "#NAME" is replaced. For example, "Disc #DISC" with DISC
                // read as "2" gives "Disc 2".
                string v = (tagid == "") ? fv : fv.Replace("#" + tagid, tagValue);

                switch (field)
                {
                    case "Title": title = v; break;
                    case "Artist": artist = v; break;
                    case "AlbumArtist": albumArtist = v; break;
                    case "Comment": comment = v; break;
                    case "Composer": composer = v; break;
                    case "Conductor": conductor = v; break;
                    case "Band": band = v; break;
                    case "Performer": soloist = v; break;
                    case "label": label = v; break;
                    case "Album": album = v; break;
                    case "Genre": genre = v; break;
                    case "Lyrics": lyrics = v; break;
                    // Bonus is true only for "1" or a case-insensitive "true", and any other value
                    // sets it to false.
                    case "Bonus": bonus = (v == "1" || v.ToLower() == "true"); break;
                    case "GroupHeading": groupHeader = v; break;
                    case "AlbumSubheader": albumSubheader = v; break;
                    case "DiscSubheader": diskSubheader = v; break;
                    default:
                        // Custom1 to Custom10 fill the track's custom columns.
                        int n;
                        // A field such as "Custom3" fills customTags[2]. Numbers outside 1 to
                        // customTags.Length, or text after "Custom" that is not a number, are
                        // ignored.
                        if (field.StartsWith("Custom") && int.TryParse(field.Substring(6), out n) && n >= 1 && n <= customTags.Length)
                        {
                            customTags[n - 1] = v;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes nothing unless a mapping is registered, then one line with the 0-based slot index
        /// and format value of each non-empty slot.
        /// </summary>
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

        /// <summary>
        /// Returns the run of letters straight after the first "#", so "#ARTIST - live" gives
        /// "ARTIST". It returns "" when there is no "#" or a non-letter follows it at once; digits
        /// end the name.
        /// </summary>
        private string getTagID(string val)
        {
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
