/*
 * Exercises the tag, list and cue layer against short WAV files that TestFiles generates with
 * chosen tags in a fresh folder, together with a ProgSettings it supplies. MP3TAG reads and writes
 * the tags of one file, and MP3List gathers such tags into named groups backed by DataTables that
 * can be viewed, searched, saved, reloaded and exported. Searches finish asynchronously and report
 * through OnSearchFinished, so results are read from the SUCHE group only after that event.
 * CueList is checked only through a save into a folder and a load of the XML file written there.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using DigiJay;
using Xunit;

namespace DigiJay.Tests
{
    public class MP3TAGTests
    {
        [Fact]
        public void ReadsTagsAndLength()
        {
            // The third argument is the length in seconds, which is why Lenght is expected near
            // 3.0 and Time as 0:03.
            string wav = TestFiles.Wav(TestFiles.Folder(), null, 3, artist: "Kraftwerk", title: "Autobahn", tagBpm: 120);
            MP3TAG tag = new MP3TAG(wav, TestFiles.Settings());
            Assert.Equal("Kraftwerk", tag.Interpret);
            Assert.Equal("Autobahn", tag.Titel);
            Assert.Equal(120f, tag.BPM);
            // The precision argument rounds both values to one decimal place, so a decoded length
            // such as 3.02 still passes.
            Assert.Equal(3.0, tag.Lenght, 1);
            Assert.Equal("0:03", tag.Time);
            Assert.Equal(wav, tag.filename);
        }

        [Fact]
        public void UntaggedFileTakesFieldsFromItsNameByAufbau()
        {
            ProgSettings settings = TestFiles.Settings();
            // With this Aufbau and no tags in the file, the dash-separated parts of the name must
            // give track 7, the artist and the title.
            settings.Aufbau = new string[] { "N", "A", "T", "", "-", "-", "" };
            string wav = TestFiles.Wav(TestFiles.Folder(), "07 - Moby - Porcelain.wav", 1);
            MP3TAG tag = new MP3TAG(wav, settings);
            Assert.Equal(7, tag.Track);
            Assert.Equal("Moby", tag.Interpret);
            Assert.Equal("Porcelain", tag.Titel);
        }

        [Fact]
        public void RatingIsWrittenIntoTheFile()
        {
            string wav = TestFiles.Wav(TestFiles.Folder(), null, 1, artist: "A", title: "B");
            MP3TAG tag = new MP3TAG(wav, TestFiles.Settings());
            // The setter writes straight into the file: a fresh MP3TAG on the same path must read
            // the new value back.
            tag.Rating = 204;
            Assert.Equal(204, new MP3TAG(wav, TestFiles.Settings()).Rating);

            // a file that another player has rated already
            wav = TestFiles.Wav(TestFiles.Folder(), null, 1, artist: "A", title: "B");
            // Stores a popularimeter frame under another player's identifier; MP3TAG must report
            // that rating, and its own setter must then change what is read back.
            using (TagLib.File f = TagLib.File.Create(wav))
            {
                // The final true makes TagLib create the frame if the file has none yet.
                TagLib.Id3v2.PopularimeterFrame.Get((TagLib.Id3v2.Tag)f.GetTag(TagLib.TagTypes.Id3v2), "Windows Media Player 9 Series", true).Rating = 64;
                f.Save();
            }
            tag = new MP3TAG(wav, TestFiles.Settings());
            Assert.Equal(64, tag.Rating);
            tag.Rating = 255;
            Assert.Equal(255, new MP3TAG(wav, TestFiles.Settings()).Rating);
        }

        [Fact]
        public void MissingFileHasNoFilename()
        {
            // Constructing a tag for a path that does not exist must not throw; it leaves filename
            // and Interpret null.
            MP3TAG tag = new MP3TAG(Path.Combine(TestFiles.Folder(), "fehlt.mp3"), TestFiles.Settings());
            Assert.Null(tag.filename);
            Assert.Null(tag.Interpret);
        }
    }

    public class MP3ListTests
    {
        /// <summary>
        /// Builds a list with a SUCHE group that receives search results and a House group with two
        /// tagged one-second files at 111 and 135 BPM; dir returns the folder so callers can write
        /// more files beside them.
        /// </summary>
        private static MP3List Archiv(ProgSettings settings, out string dir)
        {
            dir = TestFiles.Folder();
            MP3List liste = new MP3List(settings);
            liste.addGroup("SUCHE", true);
            liste.addGroup("House", true);
            liste.addtoFileList(new MP3TAG(TestFiles.Wav(dir, null, 1, artist: "Daft Punk", title: "Da Funk", tagBpm: 111), settings), "House");
            liste.addtoFileList(new MP3TAG(TestFiles.Wav(dir, null, 1, artist: "Moby", title: "Go", tagBpm: 135), settings), "House");
            return liste;
        }

        /// <summary>
        /// The handler is attached before search starts, so the finish cannot be missed; each call
        /// adds one more handler, and older ones only set their own, already used events.
        /// </summary>
        private static DataTable Suche(MP3List liste, string text, string spalte)
        {
            ManualResetEvent fertig = new ManualResetEvent(false);
            liste.OnSearchFinished += delegate { fertig.Set(); };
            liste.search(text, spalte);
            Assert.True(fertig.WaitOne(10000));
            return liste.getFileTable("SUCHE");
        }

        [Fact]
        public void FilesOfAGroupAreShownAndFound()
        {
            string dir;
            MP3List liste = Archiv(TestFiles.Settings(), out dir);
            // Daft Punk comes first because the default view sort is "Interpret, Titel", as
            // asserted further down.
            DataView view = liste.getFileDataView("House");
            Assert.Equal(2, view.Count);
            Assert.Equal("Daft Punk", view[0]["Interpret"]);

            DataTable res = Suche(liste, "punk", "Interpret");
            Assert.Single(res.Rows.Cast<DataRow>());
            Assert.Equal("Da Funk", res.Rows[0]["Titel"]);

            // "130-140" on the BPM column is a range: 135 lies inside it, 111 does not, so only
            // one row is found.
            res = Suche(liste, "130-140", "BPM");
            Assert.Equal("Moby", Assert.Single(res.Rows.Cast<DataRow>())["Interpret"]);

            // a second search while the first still runs (a big group before House) leaves the first as it was asked
            MP3List zwei = new MP3List(TestFiles.Settings());
            zwei.addGroup("SUCHE", true);
            zwei.addGroup("Gross", true);
            DataTable gross = zwei.getFileTable("Gross");
            // These rows fill only File and Interpret, and none contains "punk", so every hit must
            // come from the imported House rows.
            for (int i = 0; i < 5000; i++) { DataRow r = gross.NewRow(); r["File"] = r["Interpret"] = "/musik/" + i + ".mp3"; gross.Rows.Add(r); }
            zwei.addGroup("House", true);
            // ImportRow copies the two House rows from the first list, so no new files are needed.
            foreach (DataRow r in liste.getFileTable("House").Rows) zwei.getFileTable("House").ImportRow(r);
            ManualResetEvent fertig = new ManualResetEvent(false);
            zwei.OnSearchFinished += delegate { fertig.Set(); };
            zwei.search("punk", "Interpret");
            // The BPM search would return Moby, so a single Da Funk row proves SUCHE holds the
            // result of the first search.
            zwei.search("130-140", "BPM");
            Assert.True(fertig.WaitOne(10000));
            Assert.Equal("Da Funk", Assert.Single(zwei.getFileTable("SUCHE").Rows.Cast<DataRow>())["Titel"]);

            // a group named Play (not the playlist) keeps the sort of the groups after it
            liste.addGroup("Play", true);
            liste.addGroup("Rock", true);
            // Sortstring follows the last view fetched: House must show the default sort and Rock
            // its own BPM sort.
            liste.SortFileView("Rock", "BPM");
            liste.getFileDataView("House");
            Assert.Equal("Interpret, Titel", liste.Sortstring);
            liste.getFileDataView("Rock");
            Assert.Equal("BPM", liste.Sortstring);
        }

        [Fact]
        public void GroupIsSavedAndLoadedBack()
        {
            ProgSettings settings = TestFiles.Settings();
            string dir;
            MP3List liste = Archiv(settings, out dir);
            liste.saveList(settings.Savedir, false);
            // One XML file per group is written with the group name appended directly to Savedir,
            // so Savedir has to end in a separator.
            Assert.True(File.Exists(settings.Savedir + "House.xml"));

            MP3List neu = new MP3List(settings);
            neu.loadList(settings.Savedir, "House");
            Assert.Equal(2, neu.getCount("House"));
            // BPM comes back as a float, so 135f must match after the reload.
            Assert.Equal(135f, neu.getFileTable("House").Select("Interpret = 'Moby'")[0]["BPM"]);
        }

        [Fact]
        public void PlaylistIsSavedAsSmlAndLoadedBack()
        {
            ProgSettings settings = TestFiles.Settings();
            string dir = TestFiles.Folder();
            MP3List play = new MP3List(settings);
            play.addGroup("PLAY", false);
            // Index 0 inserts at the front, so after both calls Zwei is the first row, which the
            // reload must keep.
            play.addtoPlayList(new MP3TAG(TestFiles.Wav(dir, null, 1, artist: "Eins", title: "1"), settings), 0);
            play.addtoPlayList(new MP3TAG(TestFiles.Wav(dir, null, 1, artist: "Zwei", title: "2"), settings), 0);
            string sml = Path.Combine(dir, "abend.sml");
            play.savePlayList(sml);

            MP3List neu = new MP3List(settings);
            neu.addGroup("PLAY", false);
            neu.loadPlayList(sml);
            // PLAY is the only group in this list, and getCount(0) counts it.
            Assert.Equal(2, neu.getCount(0));
            Assert.Equal("Zwei", neu.getPlayTable().Rows[0]["Interpret"]);

            // an old list whose last entry has an empty year is read once
            string alt = Path.Combine(dir, "alt.sml"), text = File.ReadAllText(sml);
            // "<Jahr>0</Jahr>" is 14 characters long, so Remove deletes exactly that element
            // before the empty one is inserted.
            int jahr = text.LastIndexOf("<Jahr>0</Jahr>");
            File.WriteAllText(alt, text.Remove(jahr, 14).Insert(jahr, "<Jahr />"));
            neu = new MP3List(settings);
            neu.addGroup("PLAY", false);
            neu.loadPlayList(alt);
            Assert.Equal(2, neu.getCount(0));

            // counting another group of the list leaves the playlist where it is
            neu = new MP3List(settings);
            neu.addGroup("ABEND", false);
            neu.addGroup("PLAY", false);
            // The track added next must still land in PLAY (count 1) although ABEND, the first
            // group, was just counted.
            neu.getCount("ABEND");
            neu.addtoPlayList(new MP3TAG(TestFiles.Wav(dir, null, 1, artist: "Drei", title: "3"), settings), 0);
            Assert.Equal(new[] { 0, 1 }, new[] { neu.getCount("ABEND"), neu.getCount("PLAY") });
        }

        [Fact]
        public void ExportM3UListsTheFiles()
        {
            string dir;
            MP3List liste = Archiv(TestFiles.Settings(), out dir);
            string m3u = Path.Combine(dir, "house.m3u");
            liste.ExportM3U("House", m3u);
            string[] zeilen = File.ReadAllLines(m3u);
            Assert.Equal("#EXTM3U", zeilen[0]);
            Assert.Equal("#EXTINF:1,Daft Punk - Da Funk", zeilen[1]);
            Assert.True(File.Exists(zeilen[2]));
            // Header, then one EXTINF line (length in seconds, artist - title) and one path per
            // track: 1 + 2 × 2 = 5 lines.
            Assert.Equal(5, zeilen.Length);
        }
    }

    public class CueListTests
    {
        [Fact]
        public void CuesAndLoopsSurviveSaveAndLoad()
        {
            // Save appends its own file name to this folder, so the path needs a trailing
            // separator; the file path with an apostrophe checks quoting in the XML.
            string dir = TestFiles.Folder() + Path.DirectorySeparatorChar;
            CueList cues = new CueList();
            cues.setCuePoint("/musik/o'neil.mp3", 2, 12.5);
            cues.setLoop("/musik/o'neil.mp3", 1, 30.25, 32.25);
            cues.Save(dir);

            CueList neu = new CueList();
            neu.Load(dir + "Digijay_CueList.xml");
            // Slot numbers are one-based: cue 2 lands at index 1 of four values, and loop 1 fills
            // indices 0 and 1 of six; unused slots stay 0.
            Assert.Equal(new double[] { 0, 12.5, 0, 0 }, neu.getCuePoints("/musik/o'neil.mp3"));
            Assert.Equal(new double[] { 30.25, 32.25, 0, 0, 0, 0 }, neu.getLoops("/musik/o'neil.mp3"));
        }
    }
}
