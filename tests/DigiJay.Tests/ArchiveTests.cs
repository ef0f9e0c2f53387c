/*
 * Tests the archive's parts without the main window: the Loading dialog through its constructor
 * overloads (folder, M3U list, HDD import, BPM Studio database, synchroniser), EditSong,
 * UpdateForm, XmlHandler's tree file, and a rating written from another thread. Laden shows a
 * Loading dialog modally while a 50 ms timer on the same thread clicks OK as soon as it is
 * enabled. Before the click, the timer copies the missing-files text into the static field fehlt.
 * The tests then read an MP3List's group tables directly, looking rows up by full file path.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DigiJay;
using TreeSave;
using Xunit;

namespace DigiJay.Tests
{
    public class ArchiveTests
    {
        private static string[] Knoten(TreeNodeCollection nodes)
        {
            // Produces one string per node in preorder, with name, text and image index joined by
            // bars, such as ROCK%80ER|80ER|1. Two trees can then be compared in one assertion,
            // images included.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Name + "|" + n.Text + "|" + n.ImageIndex }.Concat(Knoten(n.Nodes))).ToArray();
        }

        /// <summary>
        /// The field is static so that the timer callback can set it and the test can read it after
        /// Laden returns. It is reset on each call, so an earlier dialog's text is never read.
        /// </summary>
        private static string fehlt;

        /// <summary>Runs the dialog as the program does; clicks OK when the dialog waits for it (files reported missing).</summary>
        private static DialogResult Laden(Func<Loading> neu)
        {
            DialogResult ergebnis = DialogResult.None;
            fehlt = null;
            Ui.Run(() =>
            {
                // The dialog is created and shown by the same callback, so it lives on the thread
                // that runs its message loop.
                using (Loading dialog = neu())
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    // Controls.Find searches nested controls; [0] throws if the dialog has no
                    // kButtonOK.
                    Button ok = (Button)dialog.Controls.Find("kButtonOK", true)[0];
                    timer.Tick += (s, e) =>
                    {
                        // Until OK is enabled, the dialog is left alone and the next tick checks
                        // again.
                        if (!ok.Enabled) return;
                        // The missing-files text is read before the click, while the dialog is
                        // still open.
                        fehlt = dialog.Controls.Find("kTextFehlt", true)[0].Text;
                        ok.PerformClick();
                    };
                    timer.Start();
                    // The timer ticks inside ShowDialog's message loop, and ShowDialog's result is
                    // what the tests check.
                    ergebnis = dialog.ShowDialog();
                }
            });
            return ergebnis;
        }

        private static string[] Files(MP3List liste, string gruppe)
        {
            // Full paths are taken, sorted, so the result compares with the test's own paths
            // regardless of row order.
            return liste.getFileTable(gruppe).Rows.Cast<DataRow>().Select(r => r["File"].ToString()).OrderBy(f => f).ToArray();
        }

        private static string[] Baum(string datei, out TreeNodeCollection nodes)
        {
            XmlHandler xml = new XmlHandler();
            TreeView baum = new TreeView();
            // The file is read into a fresh TreeView. The nodes come back through the out
            // parameter, and getList gives the names.
            xml.XmlToTreeView(datei, baum);
            nodes = baum.Nodes;
            return xml.getList().ToArray();
        }

        [Fact]
        public void FolderAndM3UAreLoadedIntoTheGroup()
        {
            ProgSettings settings = TestFiles.Settings();
            settings.Filearten[3] = false;
            string dir = TestFiles.Folder(), sub = Directory.CreateDirectory(Path.Combine(dir, "sub")).FullName;
            string a = TestFiles.Wav(dir, "a.wav", 1, artist: "Moby", title: "Porcelain"), b = TestFiles.Wav(dir, "b.wav", 1);
            string c = TestFiles.Wav(sub, "c.wav", 1, artist: "Air", title: "Alpha");
            // Neither this invalid .ogg, the text file nor the list may end up in the group, and
            // neither may c.wav in the subfolder: the folder load gives a and b only.
            File.WriteAllText(Path.Combine(dir, "x.ogg"), "kein ogg");
            File.WriteAllText(Path.Combine(dir, "notiz.txt"), "text");
            File.WriteAllText(Path.Combine(dir, "liste.m3u"), "#EXTM3U\n#EXTINF:1,Air - Alpha\nsub\\c.wav\n");
            MP3List liste = new MP3List(settings);
            liste.addGroup("ROCK", true);
            liste.addGroup("POP", true);

            // The folder overload takes path, group, list and settings. The list overload below
            // takes path, group, settings and list.
            Assert.Equal(DialogResult.OK, Laden(() => new Loading(dir, "ROCK", liste, settings)));
            Assert.Equal(new[] { a, b }, Files(liste, "ROCK"));
            // The artist comes from the file's tag.
            Assert.Equal("Moby", liste.getFileTable("ROCK").Rows.Find(a)["Interpret"]);

            Assert.Equal(DialogResult.OK, Laden(() => new Loading(Path.Combine(dir, "liste.m3u"), "POP", settings, liste)));
            Assert.Equal(new[] { c }, Files(liste, "POP"));
            // sub\c.wav is resolved against the list's folder. Its title, Alpha, agrees with both
            // the tag and the EXTINF line.
            Assert.Equal("Alpha", liste.getFileTable("POP").Rows.Find(c)["Titel"]);
        }

        [Fact]
        public void HddImportMakesAGroupForEachFolderAndAddsThemToTheTree()
        {
            ProgSettings settings = TestFiles.Settings();
            // With upper case on, the folder names are stored as ROCK, POP and 80ER.
            settings.toUpper = true;
            string root = TestFiles.Folder(), baumdatei = Path.Combine(TestFiles.Folder(), "--HDD_Import--");
            string rock = Directory.CreateDirectory(Path.Combine(root, "Rock")).FullName;
            string a = TestFiles.Wav(rock, "a.wav", 1), b = TestFiles.Wav(Directory.CreateDirectory(Path.Combine(rock, "80er")).FullName, "b.wav", 1);
            string c = TestFiles.Wav(Directory.CreateDirectory(Path.Combine(root, "Pop")).FullName, "c.wav", 1);
            MP3List liste = new MP3List(settings);
            liste.addGroup("SUCHE", true);
            Ui.Run(() =>
            {
                TreeView baum = new TreeView();
                baum.Nodes.Add("SUCHE", "SUCHE");
                // The tree file starts with SUCHE alone, and the import adds to it.
                new XmlHandler().TreeViewToXml(baum, baumdatei);
            });

            Assert.Equal(DialogResult.OK, Laden(() => new Loading(root, liste, baumdatei, settings)));
            TreeNodeCollection nodes;
            // The subfolder 80er becomes ROCK%80ER under ROCK, shown with the text 80ER and image
            // index 1. SUCHE stays first.
            Assert.Equal(new[] { "SUCHE", "POP", "ROCK", "ROCK%80ER" }, Baum(baumdatei, out nodes));
            Assert.Equal("80ER", nodes["ROCK"].Nodes["ROCK%80ER"].Text);
            Assert.Equal(1, nodes["ROCK"].Nodes["ROCK%80ER"].ImageIndex);
            // Each folder's files go only into its own group: a.wav is not in ROCK%80ER, and b.wav
            // is not in ROCK.
            Assert.Equal(new[] { a }, Files(liste, "ROCK"));
            Assert.Equal(new[] { b }, Files(liste, "ROCK%80ER"));
            Assert.Equal(new[] { c }, Files(liste, "POP"));
        }

        [Fact]
        public void BpmStudioDatabaseBecomesGroupsBesideTheArchivesOnes()
        {
            ProgSettings settings = TestFiles.Settings();
            string dir = TestFiles.Folder(), baumdatei = Path.Combine(TestFiles.Folder(), "--BPM_Import--");
            string h1 = TestFiles.Wav(dir, "h1.wav", 1), h2 = TestFiles.Wav(dir, "h2.wav", 1), t1 = TestFiles.Wav(dir, "t1.wav", 1);
            // The database has group name lines, file lines made of a path, a bar and further
            // fields (empty for h2), and a blank line between the groups.
            File.WriteAllLines(Path.Combine(dir, "GROUPS.gps"), new[] { "House", h1 + "|Artist|Title|128", h2 + "|", "", "Techno", t1 + "|x" });
            MP3List liste = new MP3List(settings);
            liste.addGroup("SUCHE", true);
            liste.addGroup("STANDARD", true);

            Assert.Equal(DialogResult.OK, Laden(() => new Loading(Path.Combine(dir, "GROUPS.gps"), liste, settings, baumdatei)));
            TreeNodeCollection nodes;
            // The database's groups follow the archive's SUCHE and STANDARD in the tree file.
            Assert.Equal(new[] { "SUCHE", "STANDARD", "House", "Techno" }, Baum(baumdatei, out nodes));
            Assert.Equal(new[] { h1, h2 }, Files(liste, "House"));
            Assert.Equal(new[] { t1 }, Files(liste, "Techno"));
        }

        [Fact]
        public void SynchroniserRereadsTagsAndReportsMissingFiles()
        {
            ProgSettings settings = TestFiles.Settings();
            string dir = TestFiles.Folder();
            string a = TestFiles.Wav(dir, "a.wav", 1, artist: "A", title: "Alt"), b = TestFiles.Wav(dir, "b.wav", 1, artist: "B", title: "Alt");
            string c = TestFiles.Wav(dir, "c.wav", 1, artist: "C", title: "Alt"), d = TestFiles.Wav(dir, "d.wav", 1, artist: "D", title: "Alt");
            MP3List liste = new MP3List(settings);
            foreach (string[] g in new[] { new[] { "ROCK", a, b }, new[] { "ROCK%80ER", c }, new[] { "POP", d } })
            {
                liste.addGroup(g[0], true);
                foreach (string f in g.Skip(1)) liste.addtoFileList(new MP3TAG(f, settings), g[0]);
            }
            // a, c and d get the title Neu in their files. b is deleted and keeps its row with the
            // title Alt.
            foreach (string f in new[] { a, c, d })
                using (TagLib.File t = TagLib.File.Create(f)) { t.Tag.Title = "Neu"; t.Save(); }
            File.Delete(b);
            // Searches every group table for the file's row and returns that row's title.
            Func<string, object> titel = f => liste.getList().Select(t => t.Rows.Find(f)).First(r => r != null)["Titel"];

            // Only ROCK and ROCK%80ER are synchronised. a and c are reread, d in POP keeps Alt,
            // and b, gone from disk, is reported as missing.
            Assert.Equal(DialogResult.OK, Laden(() => new Loading(new[] { "ROCK", "ROCK%80ER" }, liste, settings)));
            Assert.Equal(new object[] { "Neu", "Alt", "Neu", "Alt" }, new[] { a, b, c, d }.Select(titel));
            // Trim drops the white space around the reported path.
            Assert.Equal(b, fehlt.Trim());

            // The whole archive is synchronised, so now POP's d is reread too.
            Assert.Equal(DialogResult.OK, Laden(() => new Loading(liste, settings)));
            Assert.Equal("Neu", titel(d));
        }

        [Fact]
        public void EditSongWritesTheChangedTitle()
        {
            ProgSettings settings = TestFiles.Settings();
            string wav = TestFiles.Wav(TestFiles.Folder(), null, 1, artist: "Moby", title: "Alt");
            MP3TAG neu = null;
            Ui.Run(() =>
            {
                using (EditSong edit = new EditSong(wav, settings, Size.Empty, Point.Empty))
                {
                    // Shown fires once the dialog is up; the title is typed in and OK is clicked
                    // at that point.
                    edit.Shown += (s, e) =>
                    {
                        edit.Controls.Find("kTextTitel", true)[0].Text = "Neu";
                        ((Button)edit.Controls.Find("kButtonOK", true)[0]).PerformClick();
                    };
                    Assert.Equal(DialogResult.OK, edit.ShowDialog());
                    // The tag is read before the using block disposes of the dialog.
                    neu = edit.MP3TAG;
                }
            });
            Assert.Equal("Neu", neu.Titel);
            // A fresh read of the file shows the new title written and the artist left untouched.
            MP3TAG tag = new MP3TAG(wav, settings);
            Assert.Equal("Neu", tag.Titel);
            Assert.Equal("Moby", tag.Interpret);
        }

        [Fact]
        public void UpdateIsSavedToTheTargetPath()
        {
            string dir = TestFiles.Folder(), quelle = Path.Combine(dir, "update.exe"), ziel = Path.Combine(dir, "neu", "DigiJay_Update.exe");
            // The 100000 bytes cycle through 0 to 255, so any dropped or reordered part shows up
            // in the comparison.
            File.WriteAllBytes(quelle, Enumerable.Range(0, 100000).Select(i => (byte)i).ToArray());
            DialogResult ok = DialogResult.None, fehler = DialogResult.None;
            Ui.Run(() =>
            {
                // The address ends in a carriage return and still downloads. The test never
                // creates the folder neu, so the target exists afterwards only because the form
                // made the folder.
                using (UpdateForm up = new UpdateForm(new WebClient(), new Uri(quelle).AbsoluteUri + "\r", ziel)) ok = up.ShowDialog();
                // A source that does not exist ends the dialog with Cancel.
                using (UpdateForm up = new UpdateForm(new WebClient(), new Uri(Path.Combine(dir, "fehlt.exe")).AbsoluteUri, ziel + "2")) fehler = up.ShowDialog();
            });
            Assert.Equal(DialogResult.OK, ok);
            Assert.Equal(File.ReadAllBytes(quelle), File.ReadAllBytes(ziel));
            Assert.Equal(DialogResult.Cancel, fehler);
        }

        [Fact]
        public void GroupTreeIsWrittenAndReadBack()
        {
            string datei = Path.Combine(TestFiles.Folder(), "groups.xml");
            TreeView baum = new TreeView(), zurueck = new TreeView();
            baum.Nodes.Add("SUCHE", "SUCHE").ImageIndex = 0;
            TreeNode rock = baum.Nodes.Add("ROCK", "ROCK");
            rock.Nodes.Add("ROCK%80ER", "80ER").ImageIndex = 1;
            rock.Nodes[0].Nodes.Add("ROCK%80ER%LIVE", "LIVE").ImageIndex = 1;
            // zurueck starts with a node ALT, which must not survive the read.
            zurueck.Nodes.Add("ALT", "ALT");
            XmlHandler xml = new XmlHandler();
            xml.TreeViewToXml(baum, datei);
            xml.XmlToTreeView(datei, zurueck);
            // The name, text and image index of every node come back, nested as written. ROCK,
            // which was never given an image, matches too.
            Assert.Equal(Knoten(baum.Nodes), Knoten(zurueck.Nodes));
            Assert.Equal(new[] { "SUCHE", "ROCK", "ROCK%80ER", "ROCK%80ER%LIVE" }, xml.getList());
        }

        [Fact]
        public void RatingReachesTheArchiveRows()
        {
            ProgSettings settings = TestFiles.Settings();
            string wav = TestFiles.Wav(TestFiles.Folder(), null, 1, artist: "A", title: "B");
            MP3List liste = new MP3List(settings);
            liste.addGroup("EINS", true);
            liste.addGroup("ZWEI", true);
            liste.addtoFileList(new MP3TAG(wav, settings), "EINS");
            liste.addtoFileList(new MP3TAG(wav, settings), "ZWEI");
            // The archive is set on Threading before the rating is written.
            Ui.Run(() => Threading.Archiv = liste);
            MP3TAG tag = new MP3TAG(wav, settings);
            tag.Rating = 153;
            // The rating goes in a Hashtable under the keys Rate and file. It is written from a
            // thread of its own, which is joined.
            Thread t = new Thread(() => Threading.WriteRating(new Hashtable { { "Rate", tag.Rating }, { "file", tag.filename } }));
            t.Start();
            t.Join();
            // The rows of both groups for the same file must get 153. The change may arrive later,
            // so it is polled.
            Ui.Run(() => Assert.True(Ui.WaitFor(() => liste.getList().All(tab => (int)tab.Rows[0]["Rating"] == 153))));
        }
    }
}
