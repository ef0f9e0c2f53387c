/*
 * Reads an audio file's metadata once, in the constructor, into properties and can write a rating
 * back. The constructor starts the text fields as empty strings, overwrites them from TagLib's
 * merged tag, picks one POPM rating frame and builds an m:ss Time string from the duration. If
 * performer or title is still blank, it falls back to ausDateiname. That method splits the file
 * name by settings.Aufbau and fills only fields that are still empty or zero. A null Interpret
 * after construction marks a missing or unreadable file. The Rating setter opens the file again,
 * so Filename must still point to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TagLib;
using TagLib.Id3v2;

namespace DigiJay
{
    /// <summary>
    /// Tag eines Audio Files, wird mit TagLib im Konstruktor gelesen.
    /// </summary>
    public class MP3TAG
    {
        private ProgSettings settings;
        private int rating;

        public MP3TAG(string file, ProgSettings _settings)
        {
            settings = _settings;
            Filename = file;
            // Every text field starts as an empty string so the later Trim checks and ausDateiname
            // need no null checks; only Interpret is set to null on failure.
            Interpret = Titel = Album = Genre = Comment = Subtitle = Key = "";

            if (!System.IO.File.Exists(file))
            {
                // A missing file is reported by Interpret being null; Time and filename stay unset
                // on this path.
                Interpret = null;
                return;
            }
            try
            {
                using (TagLib.File f = TagLib.File.Create(file))
                {
                    TagLib.Tag tag = f.Tag;
                    Interpret = tag.FirstPerformer ?? "";
                    Titel = tag.Title ?? "";
                    Album = tag.Album ?? "";
                    Genre = tag.FirstGenre ?? "";
                    Comment = tag.Comment ?? "";
                    Subtitle = tag.Subtitle ?? "";
                    Key = tag.InitialKey ?? "";
                    Jahr = (int)tag.Year;
                    Track = (int)tag.Track;
                    BPM = tag.BeatsPerMinute;
                    Lenght = (float)f.Properties.Duration.TotalSeconds;
                    Kbps = f.Properties.AudioBitrate;

                    TagLib.Id3v2.Tag id3 = f.GetTag(TagTypes.Id3v2, false) as TagLib.Id3v2.Tag;
                    // die eigene Bewertung (POPM ohne User, wie Rating sie schreibt) vor denen anderer Programme
                    if (id3 != null)
                        foreach (PopularimeterFrame popm in id3.GetFrames<PopularimeterFrame>().OrderBy(p => p.User != ""))
                        {
                            // OrderBy puts false before true, so frames with an empty User come
                            // first, and the loop keeps only the first frame. Without any POPM
                            // frame, rating stays 0.
                            rating = popm.Rating;
                            break;
                        }

                    // Cover is read only when LoadCover is on, which ProgSettings leaves false by
                    // default; otherwise Cover stays null.
                    if (settings.LoadCover && tag.Pictures.Length > 0)
                        Cover = tag.Pictures[0].Data.Data;
                }
            }
            catch (UnsupportedFormatException) { }
            catch (CorruptFileException) { }
            catch (IOException)
            {
                // Unsupported or corrupt files keep their empty defaults and still get the
                // file-name parse below; only an IOException ends construction with Interpret
                // null.
                Interpret = null;
                return;
            }
            filename = file;
            // Example: Lenght 245.7 truncates to 245, giving 245 / 60 = 4 and 245 % 60 = 5, so
            // Time is "4:05".
            Time = string.Format("{0}:{1:00}", (int)Lenght / 60, (int)Lenght % 60);

            if (Interpret.Trim() == "" || Titel.Trim() == "") ausDateiname();
        }

        // Felder aus dem Dateinamen nach settings.Aufbau (A=Interpret, T=Titel, N=Track, J=Jahr, C=Kommentar)
        private void ausDateiname()
        {
            string name = Path.GetFileNameWithoutExtension(Filename);
            string[] aufbau = settings.Aufbau;
            List<string> teile = new List<string>();
            // Aufbau[4..6] hold up to three separators. Splitting stops at the first empty one or
            // at the first separator not found in the rest of the name, which then becomes the
            // last part, so there are at most four parts.
            for (int i = 4; i < 7 && !string.IsNullOrEmpty(aufbau[i]); i++)
            {
                int pos = name.IndexOf(aufbau[i]);
                if (pos < 0) break;
                teile.Add(name.Substring(0, pos));
                name = name.Substring(pos + aufbau[i].Length);
            }
            teile.Add(name);

            bool titel = false;
            for (int i = 0; i < teile.Count; i++)
            {
                string wert = teile[i].Trim();
                int zahl;
                // Part i goes to field code Aufbau[i]. Example: "03 - Artist - Song" with Aufbau
                // {N, A, T, null, " - ", " - ", null} splits into "03", "Artist" and "Song". That
                // gives Track 3 if the tag had none, Interpret "Artist" and Titel "Song". A null
                // or unknown code leaves its part unused.
                switch (aufbau[i])
                {
                    case "A": if (Interpret.Trim() == "") Interpret = wert; break;
                    case "T": if (Titel.Trim() == "") Titel = wert; titel = true; break;
                    case "N": if (Track == 0 && int.TryParse(wert, out zahl)) Track = zahl; break;
                    case "J": if (Jahr == 0 && int.TryParse(wert, out zahl)) Jahr = zahl; break;
                    case "C": if (Comment.Trim() == "") Comment = wert; break;
                }
            }
            // titel is set whenever a T part existed, even if the tag's title was kept, so the
            // whole file name becomes the title only when the pattern had no T part.
            if (!titel && Titel.Trim() == "") Titel = Path.GetFileNameWithoutExtension(Filename);
        }

        public string Interpret { get; set; }
        public string Titel { get; set; }
        public string Album { get; private set; }
        public int Jahr { get; private set; }
        public string Genre { get; private set; }
        public float BPM { get; private set; }
        public string Comment { get; private set; }
        public string Subtitle { get; private set; }
        public int Track { get; private set; }
        public string Time { get; private set; }
        public string Filename { get; private set; }
        public string filename { get; private set; }
        public float Lenght { get; private set; }
        public int Kbps { get; private set; }
        public string Key { get; private set; }
        public byte[] Cover { get; private set; }

        /// <summary>
        /// Bewertung 0-255 (POPM), setzen schreibt sie ins File
        /// </summary>
        public int Rating
        {
            get { return rating; }
            set
            {
                // The file is reread, and TagLib is asked to create an ID3v2 tag if there is none;
                // formats that cannot hold one throw.
                using (TagLib.File f = TagLib.File.Create(Filename))
                {
                    TagLib.Id3v2.Tag id3 = f.GetTag(TagTypes.Id3v2, true) as TagLib.Id3v2.Tag;
                    if (id3 == null) throw new NotSupportedException("Kein ID3v2 Tag möglich: " + Filename);
                    // Writes to the POPM frame with an empty user, creating it if needed; the
                    // constructor prefers that same frame when reading.
                    PopularimeterFrame.Get(id3, "", true).Rating = (byte)value;
                    f.Save();
                }
                // The cached value changes only after Save returns, so a failed write leaves the
                // old rating in place.
                rating = value;
            }
        }
    }
}
