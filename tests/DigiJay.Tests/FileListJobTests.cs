/*
 * Drives the main window's file list, cover view, song editing, ratings and search on tagged WAV
 * files, starting each test with a new data folder and window through StartTests. Song writes the
 * tag fields the search offers, and Laden adds files one at a time through the menu, answering the
 * open box. Klick, Kopf and Menue raise the grid's and menus' protected event methods the way a
 * mouse would. Interpreten reads the artist column in display order, so every assert on it also
 * checks the sort.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DigiJay;
using Xunit;

namespace DigiJay.Tests
{
    public class FileListJobTests
    {
        /// <summary>A song with the tag fields that the search menu offers.</summary>
        private static string Song(string dir, string name, string artist, string title, uint bpm, string album = null, string genre = null, uint jahr = 0, string kommentar = null, string subtitle = null)
        {
            // The generator writes a one-second file with artist, title and tag BPM; the remaining
            // fields are set here through TagLib.
            string wav = TestFiles.Wav(dir, name, 1, artist: artist, title: title, tagBpm: bpm);
            using (TagLib.File f = TagLib.File.Create(wav))
            {
                f.Tag.Album = album;
                // No genre gives an empty list rather than a list holding null.
                f.Tag.Genres = genre == null ? new string[0] : new[] { genre };
                f.Tag.Year = jahr;
                f.Tag.Comment = kommentar;
                f.Tag.Subtitle = subtitle;
                f.Save();
            }
            return wav;
        }

        /// <summary>On the window thread: adds the files to the selected group through "Lade File".</summary>
        private static void Laden(Form1 f, params string[] dateien)
        {
            foreach (string datei in dateien)
            {
                // The answer is queued before each click, so each menu click adds exactly one
                // file.
                Ui.Answer("Open", datei);
                Ui.Field<ToolStripMenuItem>(f, "fileHinufügenToolStripMenuItem").PerformClick();
            }
        }

        private static string[] Interpreten(DataGridView grid)
        {
            // Rows are read in display order, so the result follows the current sort; a null
            // artist cell would throw here.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Interpret"].Value.ToString()).ToArray();
        }

        /// <summary>A mouse button pressed on a cell of the list (a right click selects the row and picks the list's menu).</summary>
        private static void Klick(DataGridView grid, string spalte, int zeile, MouseButtons taste = MouseButtons.Right)
        {
            // The point 3 px inside the cell's corner goes to the grid's mouse handler, so it
            // resolves to that column and row.
            Rectangle r = grid.GetCellDisplayRectangle(grid.Columns[spalte].Index, zeile, false);
            Ui.Raise(grid, "OnMouseDown", new MouseEventArgs(taste, 1, r.X + 3, r.Y + 3, 0));
        }

        private static void Kopf(DataGridView grid, string spalte, MouseButtons taste = MouseButtons.Left)
        {
            // Row index -1 marks a click on the column header.
            Ui.Raise(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(grid.Columns[spalte].Index, -1, 5, 5, new MouseEventArgs(taste, 1, 5, 5, 0)));
        }

        /// <summary>A click on the menu item of that text (as a menu's ItemClicked reports it).</summary>
        private static void Menue(ContextMenuStrip menue, string text)
        {
            // First throws if the menu has no item with exactly that text.
            Ui.Raise(menue, "OnItemClicked", new ToolStripItemClickedEventArgs(menue.Items.Cast<ToolStripItem>().First(i => i.Text == text)));
        }

        [Fact]
        public void FileListFindsByTypingSortsByHeaderShowsColumnsRemovesAndDeletesSongs()
        {
            StartTests.NeuerDatenordner();
            string musik = TestFiles.Folder();
            string a = Song(musik, "a.wav", "Zeta", "Eins", 120), b = Song(musik, "b.wav", "Alpha", "Zwei", 128), c = Song(musik, "c.wav", "Mitte", "Drei", 90);
            StartTests.MitFenster(true, f =>
            {
                Laden(f, a, b, c);
                DataGridView grid = Ui.Field<DataGridView>(f, "dGVdateilist");
                // The files were added as Zeta, Alpha, Mitte, yet the list shows them sorted by
                // artist.
                Assert.Equal(new[] { "Alpha", "Mitte", "Zeta" }, Interpreten(grid));

                // Typing M selects the artist starting with M.
                Ui.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.M));
                Ui.Pump(100);
                Assert.Equal("Mitte", grid.SelectedRows[0].Cells["Interpret"].Value);

                // The first click on Titel sorts ascending, so Drei, Eins, Zwei gives Mitte, Zeta,
                // Alpha; the second click reverses it.
                Kopf(grid, "Titel");
                Assert.Equal(new[] { "Mitte", "Zeta", "Alpha" }, Interpreten(grid));
                Kopf(grid, "Titel");
                Assert.Equal(new[] { "Alpha", "Zeta", "Mitte" }, Interpreten(grid));
                // BPM1 sorts by tag tempo: 90, 120, 128.
                Kopf(grid, "BPM1");
                Assert.Equal(new[] { "Mitte", "Zeta", "Alpha" }, Interpreten(grid));

                ContextMenuStrip ansicht = Ui.Field<ContextMenuStrip>(f, "cmsAnsichtDatei");
                // A right click on a header gives the grid the view menu and leaves the sort as it
                // was.
                Kopf(grid, "Interpret", MouseButtons.Right);
                Assert.Same(ansicht, grid.ContextMenuStrip);
                Assert.Equal(new[] { "Mitte", "Zeta", "Alpha" }, Interpreten(grid));
                // Picking an item toggles its column: afterwards Album is shown and Titel hidden.
                Menue(ansicht, "Album");
                Menue(ansicht, "Titel");
                Assert.True(grid.Columns["Album"].Visible);
                Assert.False(grid.Columns["Titel"].Visible);

                // Row 0 is Mitte. Plain Delete, once confirmed, only removes it from the list and
                // keeps the file.
                Klick(grid, "Interpret", 0);
                Ui.Answer("Yes");   // "Wollen Sie wirklich löschen?"
                Ui.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Ui.Pump(100);
                Assert.Equal(new[] { "Zeta", "Alpha" }, Interpreten(grid));
                Assert.True(File.Exists(c));

                // Row 1 is now Alpha. Alt+Delete, once confirmed, removes it from the list and
                // deletes b.wav from the disk.
                Klick(grid, "Interpret", 1);
                Ui.Answer("Yes");   // "... wirklich von der Festplatte löschen?"
                Ui.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Alt | Keys.Delete));
                Ui.Pump(100);
                Assert.Equal(new[] { "Zeta" }, Interpreten(grid));
                Assert.False(File.Exists(b));

                // with the number column shown: the last song deleted; typing two letters of a mixed-case name
                // scrolls to it at the end of a long list, which is sorted then
                Menue(ansicht, "Nummer");
                Klick(grid, "Interpret", 0);
                Ui.Answer("Yes");
                Ui.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                // Deleting the only row left, with the number column shown, empties the list,
                // checked here without pumping.
                Assert.Empty(Interpreten(grid));
                // Loads c, a new song by Moos and 14 more titled "T" with artists A0 to A13, 16
                // songs in all; sorted by artist, Moos comes last.
                Laden(f, new[] { c, Song(musik, "d.wav", "Moos", "Vier", 100) }.Concat(Enumerable.Range(0, 14).Select(i => TestFiles.Wav(musik, i + ".wav", 1, artist: "A" + i, title: "T"))).ToArray());
                Kopf(grid, "Interpret");
                Ui.Pump(1100);   // the letters typed before are forgotten
                // M then O selects "Moos" rather than "Mitte", so the two letters are matched
                // together.
                Ui.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.M));
                Ui.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.O));
                Ui.Pump(100);
                Assert.Equal("Moos", grid.SelectedRows[0].Cells["Interpret"].Value);
                Kopf(grid, "Titel");
                // The last of the 16 rows carries the number "16".
                Assert.Equal("16", grid.Rows[15].Cells["Nr."].Value);
            });
        }

        [Fact]
        public void FileListShowsTheCoverEditsTheSongAndRatingsFromBothListsAreWrittenAndShown()
        {
            StartTests.NeuerDatenordner();
            string musik = TestFiles.Folder();
            string a = Song(musik, "a.wav", "Zeta", "Eins", 120), b = Song(musik, "b.wav", "Alpha", "Zwei", 128);
            using (Bitmap bild = new Bitmap(30, 20))
            {
                // folder.jpg is 30 px wide and a's embedded picture 12 px, so the cover width
                // tells which source is shown.
                bild.Save(Path.Combine(musik, "folder.jpg"), ImageFormat.Jpeg);
                using (MemoryStream ms = new MemoryStream())
                using (TagLib.File tf = TagLib.File.Create(a))
                {
                    new Bitmap(12, 12).Save(ms, ImageFormat.Png);
                    tf.Tag.Pictures = new TagLib.IPicture[] { new TagLib.Picture(new TagLib.ByteVector(ms.ToArray())) };
                    tf.Save();
                }
            }
            StartTests.MitFenster(true, f =>
            {
                Laden(f, a, b);
                DataGridView grid = Ui.Field<DataGridView>(f, "dGVdateilist"), playlist = Ui.Field<DataGridView>(f, "dGVplaylist");
                PictureBox cover = Ui.Field<PictureBox>(f, "pBoxCover");
                Ui.Field<ToolStripMenuItem>(f, "zeigeCoverToolStripMenuItem").PerformClick();
                // Row 1 is a (Zeta), which has both pictures and shows the embedded 12 px one. Row
                // 0 is b, which has no embedded picture and shows the folder.jpg from its folder.
                Klick(grid, "Interpret", 1);
                Assert.True(Ui.WaitFor(() => cover.Image != null && cover.Image.Width == 12));
                Klick(grid, "Interpret", 0);
                Assert.True(Ui.WaitFor(() => cover.Image != null && cover.Image.Width == 30));

                // A mouse down with a click count of 2 on btAddAll copies both songs into the
                // playlist.
                Ui.Raise(Ui.Field<Control>(f, "btAddAll"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0));
                Assert.True(Ui.WaitFor(() => playlist.Rows.Count == 2));

                // The queued answer replaces the artist of the selected row, b, with "Beta". The
                // list re-sorts, and the playlist row and the file's tag take the new name too.
                Ui.Answer("OK", "Beta");   // EditSong: the first field is the artist
                Ui.Field<ToolStripMenuItem>(f, "editierenToolStripMenuItem").PerformClick();
                Assert.Equal(new[] { "Beta", "Zeta" }, Interpreten(grid));
                Assert.Equal("Beta", playlist.Rows[0].Cells["Interpret"].Value);
                Assert.Equal("Beta", new MP3TAG(b, new ProgSettings()).Interpret);

                // The Rating item of each view menu is picked, so both lists offer their rating
                // column.
                Menue(Ui.Field<ContextMenuStrip>(f, "cmsAnsichtDatei"), "Rating");
                Menue(Ui.Field<ContextMenuStrip>(f, "cmsAnsichtPlay"), "Rating");
                // A right click on a rating cell swaps in the rating menu; rate4 then rates a
                // (Zeta), which is read back as 102.
                Klick(grid, "Rating", 1);
                Assert.Same(Ui.Field<ContextMenuStrip>(f, "cmsRating"), grid.ContextMenuStrip);
                Ui.Field<ToolStripMenuItem>(f, "rate4").PerformClick();
                // Row 0 of the playlist is b; the item marked 10 rates it, and it is read back as
                // 255.
                Klick(playlist, "Ratingp", 0);
                Assert.Same(Ui.Field<ContextMenuStrip>(f, "cmsRatingPlay"), playlist.ContextMenuStrip);
                Ui.Field<ToolStripMenuItem>(f, "toolStripMenuItem16").PerformClick();   // 10
                // Each rating also shows in the other list, b in the file list and a in the
                // playlist, and both values are written to the files' tags.
                Assert.True(Ui.WaitFor(() => Equals(grid.Rows[0].Cells["Rating"].Value, 255) && Equals(playlist.Rows[1].Cells["Ratingp"].Value, 102)));
                Assert.Equal(102, grid.Rows[1].Cells["Rating"].Value);
                Assert.Equal(255, playlist.Rows[0].Cells["Ratingp"].Value);
                Assert.Equal(102, new MP3TAG(a, new ProgSettings()).Rating);
                Assert.Equal(255, new MP3TAG(b, new ProgSettings()).Rating);
            });
        }

        [Fact]
        public void SearchFindsByEachFieldAndRangeShowsTheResultsInSucheAndIsReadyAgain()
        {
            StartTests.NeuerDatenordner();
            string musik = TestFiles.Folder();
            string[] songs = {
                Song(musik, "a.wav", "Zeta", "Eins", 120, "Sommer", "House", 1999, "live", "Remix"),
                Song(musik, "b.wav", "Alpha", "Zwei", 128, "Winter", "Techno", 2005, "studio", "Radio"),
                Song(musik, "c.wav", "Mitte", "Drei", 90, jahr: 2010) };
            StartTests.MitFenster(true, f =>
            {
                Laden(f, songs);
                DataGridView grid = Ui.Field<DataGridView>(f, "dGVdateilist");
                // cmsSearch picks the searched field. Each row of suchen gives the field, the text
                // and the expected artists in display order.
                ContextMenuStrip feld = Ui.Field<ContextMenuStrip>(f, "cmsSearch");
                TextBox box = Ui.Field<TextBox>(f, "tbSuche");
                string[][] suchen = {
                    new[] { null, "zwei", "Alpha" },   // zu Beginn: Alles
                    new[] { "Interpret + Titel", "taei", "Zeta" },
                    new[] { "Interpret", "alp", "Alpha" },
                    new[] { "Titel", "DREI", "Mitte" },
                    new[] { "Album", "inter", "Alpha" },
                    new[] { "Genre", "hous", "Zeta" },
                    new[] { "Jahr", "2000-2010", "Alpha Mitte" },
                    new[] { "Jahr", "1999", "Zeta" },
                    new[] { "Kommentar", "stud", "Alpha" },
                    new[] { "Subtitle", "remix", "Zeta" },
                    new[] { "BPM", "125-130", "Alpha" },
                    new[] { "BPM", "92", "Mitte" },
                    new[] { "Alles", "sommer", "Zeta" } };
                // "taei" finds Zeta across the join of artist and title, Zeta and Eins, and "DREI"
                // shows that case is ignored. "2000-2010" includes both ends, finding 2005 and
                // 2010. "92" finds the song tagged 90, so a single tempo is not matched exactly.
                foreach (string[] suche in suchen)
                {
                    // The first search uses the field preset in the window, so no menu item is
                    // picked.
                    if (suche[0] != null) Menue(feld, suche[0]);
                    box.Text = suche[1];
                    Ui.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
                    // The box is disabled while a search runs, and its return to enabled marks the
                    // end; the message names the failing row.
                    Assert.True(Ui.WaitFor(() => box.Enabled), suche[0] + " " + suche[1]);
                    // Every result goes to the group SUCHE, which the tree also selects.
                    Assert.Equal("SUCHE", Ui.Field<string>(f, "groupname"));
                    Assert.Equal("SUCHE", Ui.Field<TreeView>(f, "treeView1").SelectedNode.Name);
                    Assert.Equal(suche[2], string.Join(" ", Interpreten(grid)));
                }
            });
        }
    }
}
