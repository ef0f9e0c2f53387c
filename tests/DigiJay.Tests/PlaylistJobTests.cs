/*
 * Drives the main window's playlist, playlist browser and wishlist through menu clicks, key
 * presses and drag-and-drop events, then checks the rows, the total-time label, the row colours
 * and the files written. Each test makes a fresh data folder and short WAV files and runs its
 * steps inside StartTests.MitFenster. A menu click that opens a modal dialog blocks until that
 * dialog closes, so Antworten must be called before the click; its timer then answers each new
 * dialog from inside the dialog's own loop. Playlist, Gesamt and Farbe read the window's state
 * back, while Drop and SpieleA imitate mouse actions.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using DigiJay;
using Xunit;

namespace DigiJay.Tests
{
    public class PlaylistJobTests
    {


        /// <summary>On the window thread: the next dialogs that open are answered in turn, each as Ui.Answer answers one
        /// ("button" or "button|text"; a folder dialog gets the text as its folder).</summary>
        private static void Antworten(params string[] schritte)
        {
            // Forms already open when the call is made are never answered, so the main window and
            // earlier dialogs are left alone.
            Form[] vorher = Application.OpenForms.Cast<Form>().ToArray();
            // A dialog stays in OpenForms while its button click is handled, so without this
            // record a later tick would answer it again and use up the next step.
            System.Collections.Generic.List<Form> erledigt = new System.Collections.Generic.List<Form>();
            int n = 0;
            // A Windows Forms timer ticks on the window thread, and it keeps ticking inside the
            // message loop of a modal dialog, which is what lets it reach a dialog opened by a
            // blocking click.
            Timer t = new Timer { Interval = 100 };
            t.Tick += delegate
            {
                // The forms are copied first because the button click below can close a form and
                // change OpenForms during the loop.
                foreach (Form d in Application.OpenForms.Cast<Form>().ToArray())
                    if (!vorher.Contains(d) && !erledigt.Contains(d) && d.Visible)
                    {
                        erledigt.Add(d);
                        // Splitting into at most two parts keeps everything after the first bar as
                        // the text: "Open|/x/liste.sml" gives "Open" and "/x/liste.sml", and "Yes"
                        // gives just "Yes".
                        string[] teil = schritte[n++].Split(new[] { '|' }, 2);
                        // Stopping once the last step is taken keeps later dialogs from indexing
                        // past the array; if fewer dialogs open than there are steps, the timer
                        // keeps running.
                        if (n == schritte.Length) t.Stop();
                        if (teil.Length > 1)
                        {
                            // The kind of dialog is chosen by its controls: a tree view means a
                            // folder dialog, more than one combo box puts the text in the second
                            // one found, and otherwise the first text box gets it.
                            TreeView baum = Alle(d).OfType<TreeView>().FirstOrDefault();
                            ComboBox[] boxen = Alle(d).OfType<ComboBox>().ToArray();
                            if (baum != null) baum.SelectedNode = Ordner(baum, teil[1]);
                            else if (boxen.Length > 1) boxen[1].Text = teil[1];
                            else Alle(d).OfType<TextBox>().First().Text = teil[1];
                        }
                        // The button must match the step's text exactly; First throws when no
                        // button has that text.
                        Alle(d).OfType<Button>().First(b => b.Text == teil[0]).PerformClick();
                        // Only one dialog is answered per tick, so two dialogs that open together
                        // are handled on consecutive ticks.
                        return;
                    }
            };
            t.Start();
        }

        /// <summary>The folder's node in Mono's folder dialog, opened from "My Computer" down as a user clicks through it.</summary>
        private static TreeNode Ordner(TreeView baum, string pfad)
        {
            // The search starts among the children of the tree's first root node.
            TreeNode n = baum.Nodes[0].Nodes.Cast<TreeNode>().First(x => x.Text == "My Computer");
            // Expanding comes before each search of a node's children, since the code relies on
            // the children being there only after the node is opened.
            n.Expand();
            // RealPath is read by reflection, public or not, to find the node for the file system
            // root "/".
            n = n.Nodes.Cast<TreeNode>().First(x => (string)x.GetType().GetProperty("RealPath", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(x) == "/");
            // Empty entries are dropped, so "/tmp/abc" walks "tmp" and then "abc", and a leading
            // or doubled slash adds no step.
            foreach (string teil in pfad.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                n.Expand();
                n = n.Nodes.Cast<TreeNode>().First(x => x.Text == teil);
            }
            return n;
        }

        /// <summary>
        /// Walks the control tree depth first with each parent before its children, so "first" in
        /// the callers means first in this order.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Alle(Control c)
        {
            yield return c;
            foreach (Control k in c.Controls)
                foreach (Control x in Alle(k)) yield return x;
        }

        private static string[] Playlist(Form1 f)
        {
            // Returns only the file names from the "File" column, in row order, so the asserts do
            // not depend on the temporary folder.
            return Ui.Field<DataGridView>(f, "dGVplaylist").Rows.Cast<DataGridViewRow>().Select(r => Path.GetFileName(r.Cells["File"].Value.ToString())).ToArray();
        }

        private static string Gesamt(Form1 f)
        {
            return Ui.Field<Control>(f, "labelgesamt").Text;
        }

        private static void Klick(Form1 f, string menu)
        {
            Ui.Field<ToolStripMenuItem>(f, menu).PerformClick();
        }

        /// <summary>On the window thread: drops the data on the playlist with the mouse over that row, as a drag ends there.</summary>
        private static void Drop(DataGridView pl, int zeile, DragDropEffects erlaubt, DataObject daten)
        {
            // The cursor is put 2 pixels below the top of the row, counted from the header height
            // in template row heights: with a 20 pixel header and 22 pixel rows, row 1 is hit at y
            // = 44 in the grid. This assumes rows of template height and no scrolling.
            Cursor.Position = pl.PointToScreen(new Point(30, pl.ColumnHeadersHeight + zeile * pl.RowTemplate.Height + 2));
            // The same event object goes to DragEnter and DragDrop, so an effect set when the drag
            // enters is still there at the drop.
            DragEventArgs e = new DragEventArgs(daten, 0, Cursor.Position.X, Cursor.Position.Y, erlaubt, DragDropEffects.None);
            Ui.Raise(pl, "OnDragEnter", e);
            Ui.Raise(pl, "OnDragDrop", e);
        }

        /// <summary>The fore colour that the playlist gives the row's text.</summary>
        private static Color Farbe(DataGridView pl, int zeile)
        {
            // The default fore colour is black; if the playlist's formatting handler does not
            // change it, black is returned, which is what an uncoloured row is expected to give.
            DataGridViewCellFormattingEventArgs e = new DataGridViewCellFormattingEventArgs(1, zeile, "x", typeof(string), new DataGridViewCellStyle { ForeColor = Color.Black });
            Ui.Raise(pl, "OnCellFormatting", e);
            return e.CellStyle.ForeColor;
        }

        /// <summary>On the window thread: presses Play on deck A once its song is loaded.</summary>
        private static void SpieleA(Form1 f)
        {
            BassControl player = Ui.Field<BassControl>(f, "player1");
            // Play is pressed only after the deck reports the song as loaded.
            Assert.True(Ui.WaitFor(() => player.Ready));
            // Play is raised as a mouse-down on the deck's button rather than as a click.
            Ui.Raise(Ui.Find<Control>(Ui.Field<Control>(f, "playerControl1"), "kButtonplay1"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.True(player.Active);
        }

        [Fact]
        public void PlaylistIsBuiltByMenuAndDragAndDropWithTotalTimeAndDeckColours()
        {
            // A fresh data folder means no playlist, setting or file from an earlier test is
            // loaded.
            StartTests.NeuerDatenordner();
            string musik = TestFiles.Folder();
            // The lengths are given in seconds, which the totals below confirm: a, b, d and c make
            // 3 + 4 + 6 + 5 = 18 seconds.
            string a = TestFiles.Wav(musik, "a.wav", 3, artist: "Alpha", title: "Eins");
            string b = TestFiles.Wav(musik, "b.wav", 4, artist: "Beta", title: "Zwei");
            string c = TestFiles.Wav(musik, "c.wav", 5, artist: "Gamma", title: "Drei");
            string d = TestFiles.Wav(musik, "d.wav", 6, artist: "Delta", title: "Vier");
            string e = TestFiles.Wav(musik, "e.wav", 7, artist: "Epsilon", title: "Fuenf");
            StartTests.MitFenster(true, f =>
            {
                DataGridView liste = StartTests.Gruppe(f, "Rock", a, b, c, d);
                DataGridView pl = Ui.Field<DataGridView>(f, "dGVplaylist");
                foreach (string x in new[] { a, b, c })
                {
                    StartTests.Waehle(liste, x);
                    Klick(f, "alsNächstesLadenToolStripMenuItem");          // -> Playlist (Ende)
                }
                StartTests.Waehle(liste, d);
                // The expected order shows the song put in before the last queued one, not at the
                // end.
                Klick(f, "playlistNächstesToolStripMenuItem");              // -> Playlist (Nächstes)
                Assert.Equal(new[] { "a.wav", "b.wav", "d.wav", "c.wav" }, Playlist(f));
                Assert.Equal("Gesamt: 00:00:18", Gesamt(f));

                StartTests.Waehle(pl, c);
                // The same "next" action from the playlist's own menu moves the row: c goes back
                // before d.
                Klick(f, "playlistNächstesToolStripMenuItem1");             // in the playlist: -> Playlist (Nächstes)
                Assert.Equal(new[] { "a.wav", "b.wav", "c.wav", "d.wav" }, Playlist(f));

                StartTests.Waehle(pl, b);
                Klick(f, "toolStripMenuItem30");                            // ausgewählte(n) Titel entfernen
                StartTests.Waehle(pl, a);
                // The Delete key removes the selected row just as the menu does; what is left, c
                // and d, adds up to 5 + 6 = 11 seconds.
                Ui.Raise(pl, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { "c.wav", "d.wav" }, Playlist(f));
                Assert.Equal("Gesamt: 00:00:11", Gesamt(f));

                // songs dragged from the file list, a file from the file manager, a playlist row to another place
                Drop(pl, 0, DragDropEffects.Copy | DragDropEffects.Move, new DataObject(new string[,] { { a, "" }, { b, "" } }));
                // The row count is waited for instead of checked at once, since the dropped rows
                // appear only after the drop handler returns.
                Assert.True(Ui.WaitFor(() => pl.Rows.Count == 4));
                Assert.Equal(new[] { "a.wav", "b.wav", "c.wav", "d.wav" }, Playlist(f));
                DataObject datei = new DataObject();
                // A file manager hands over paths in the FileDrop format instead of the file
                // list's two-column array.
                datei.SetData(DataFormats.FileDrop, new[] { e });
                Drop(pl, 1, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link, datei);
                // Dropped on row 1, e lands at index 1, and the total grows to 3 + 7 + 4 + 5 + 6 =
                // 25 seconds.
                Assert.Equal(new[] { "a.wav", "e.wav", "b.wav", "c.wav", "d.wav" }, Playlist(f));
                Assert.Equal("Gesamt: 00:00:25", Gesamt(f));
                // The mouse-down on row 4 (d) marks the row being dragged, so the following move
                // drop of d's path shifts that row up to index 1.
                Ui.Raise(pl, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 30, pl.GetRowDisplayRectangle(4, false).Top + 2, 0));
                Drop(pl, 1, DragDropEffects.Move, new DataObject(d));
                Assert.Equal(new[] { "a.wav", "d.wav", "e.wav", "b.wav", "c.wav" }, Playlist(f));

                // the row loaded into a deck is coloured, and coloured otherwise while it plays
                StartTests.Waehle(pl, b);
                Klick(f, "toolStripMenuItem27");                            // -> Player A
                // Loading a playlist song into deck A moves its row to the top of the playlist.
                Assert.Equal(new[] { "b.wav", "a.wav", "d.wav", "e.wav", "c.wav" }, Playlist(f));
                Assert.Equal(Global.ColorLoaded, Farbe(pl, 0));
                Assert.Equal(Color.Black, Farbe(pl, 1));
                SpieleA(f);
                Assert.Equal(Global.ColorPlaying, Farbe(pl, 0));
            });
        }

        [Fact]
        public void PlaylistIsSavedExportedCopiedClearedAndLoaded()
        {
            string daten = StartTests.NeuerDatenordner();
            string musik = TestFiles.Folder(), brennen = TestFiles.Folder();
            string a = TestFiles.Wav(musik, "a.wav", 3, artist: "Alpha", title: "Eins");
            string b = TestFiles.Wav(musik, "b.wav", 4, artist: "Beta", title: "Zwei");
            string c = TestFiles.Wav(musik, "c.wav", 5, artist: "Gamma", title: "Drei");
            string sml = Path.Combine(daten, "Playlists", "liste.sml"), m3u = Path.Combine(musik, "export.m3u");
            StartTests.MitFenster(true, f =>
            {
                DataGridView liste = StartTests.Gruppe(f, "Rock", a, b, c);
                DataGridView pl = Ui.Field<DataGridView>(f, "dGVplaylist");
                foreach (string x in new[] { a, b, c })
                {
                    StartTests.Waehle(liste, x);
                    Klick(f, "alsNächstesLadenToolStripMenuItem");
                }
                // The answer is queued before the click, because the save dialog opened by the
                // click blocks until it is answered.
                Antworten("Save|" + sml);
                Klick(f, "savePlaylistToolStripMenuItem");
                Assert.True(File.Exists(sml));
                Antworten("Save|" + m3u);
                Klick(f, "m3UExportToolStripMenuItem");
                // Each exported song is a line with its length in seconds and "artist - title",
                // followed by its full path.
                Assert.Equal(new[] { "#EXTM3U", "#EXTINF:3,Alpha - Eins", a, "#EXTINF:4,Beta - Zwei", b, "#EXTINF:5,Gamma - Drei", c }, File.ReadAllLines(m3u));

                // the burn folder is asked for once, then the playlist's and the file list's songs are copied there
                StartTests.Waehle(pl, b);
                // Only one answer is queued, so the second copy below must open no folder dialog;
                // if it did, nothing would answer it and the test would hang.
                Antworten("OK|" + brennen);
                Klick(f, "kopiereNachBrenntempToolStripMenuItem");
                StartTests.Waehle(liste, c);
                Klick(f, "kopiereNachBrenntempToolStripMenuItem1");
                Assert.Equal(new[] { "b.wav", "c.wav" }, Directory.GetFiles(brennen).Select(Path.GetFileName).OrderBy(x => x).ToArray());

                // Clearing the playlist asks first, and Yes confirms it.
                Antworten("Yes");
                Klick(f, "toolStripMenuItem29");                            // Playliste leeren
                Assert.Empty(Playlist(f));
                Assert.Equal("Gesamt: 00:00:00", Gesamt(f));

                // loading replaces (No) or appends (Yes); songs that no longer exist are left out
                StartTests.Waehle(liste, c);
                // Song c is put in the playlist before loading, so it shows whether the load
                // replaces or appends.
                Klick(f, "alsNächstesLadenToolStripMenuItem");
                // b no longer exists when the saved list is read, so loading skips it.
                File.Delete(b);
                // Two dialogs follow: the file to open, then the question answered with No, which
                // replaces the playlist with a and c.
                Antworten("Open|" + sml, "No");
                Klick(f, "loadListToolStripMenuItem");
                Assert.Equal(new[] { "a.wav", "c.wav" }, Playlist(f));
                Antworten("Open|" + sml, "Yes");
                Klick(f, "loadListToolStripMenuItem");
                Assert.Equal(new[] { "a.wav", "c.wav", "a.wav", "c.wav" }, Playlist(f));
                string eigene = Path.Combine(musik, "eigene.m3u");
                // The entry "c.wav" has no folder and is found next to the M3U file, while a keeps
                // its full path.
                File.WriteAllLines(eigene, new[] { "#EXTM3U", "#EXTINF:5,Gamma - Drei", "c.wav", "#EXTINF:3,Alpha - Eins", a });
                Antworten("Open|" + eigene, "No");
                Klick(f, "loadListToolStripMenuItem");
                Assert.Equal(new[] { "c.wav", "a.wav" }, Playlist(f));
                string lst = Path.Combine(musik, "bpm.LST");
                // In this format the songs are path|artist|title lines; the first line and the
                // empty line carry no bar and are skipped.
                File.WriteAllLines(lst, new[] { "Party", a + "|Alpha|Eins", "", c + "|Gamma|Drei" });   // a line without '|' names no file
                Antworten("Open|" + lst, "Yes");
                Klick(f, "loadListToolStripMenuItem");
                Assert.Equal(new[] { "c.wav", "a.wav", "a.wav", "c.wav" }, Playlist(f));
                // The four rows add up to 5 + 3 + 3 + 5 = 16 seconds.
                Assert.Equal("Gesamt: 00:00:16", Gesamt(f));
            });
        }

        [Fact]
        public void PlaylistBrowserShowsPlayedAndSavedListsAndRenamesExportsAndDeletesThem()
        {
            string daten = StartTests.NeuerDatenordner();
            string musik = TestFiles.Folder(), listen = Path.Combine(daten, "Playlists");
            string a = TestFiles.Wav(musik, "a.wav", 6, artist: "Alpha", title: "Eins");
            string b = TestFiles.Wav(musik, "b.wav", 3, artist: "Beta", title: "Zwei");
            StartTests.MitFenster(true, f =>
            {
                DataGridView liste = StartTests.Gruppe(f, "Rock", a, b);
                foreach (string x in new[] { a, b })
                {
                    StartTests.Waehle(liste, x);
                    Klick(f, "alsNächstesLadenToolStripMenuItem");
                }
                // A list saved in the data folder's Playlists folder shows up in the browser under
                // its name without the extension.
                Antworten("Save|" + Path.Combine(listen, "Soul.sml"));
                Klick(f, "savePlaylistToolStripMenuItem");
                // a song played past the set percentage is one of the day's played titles
                StartTests.Waehle(liste, a);
                Klick(f, "playerAToolStripMenuItem");
                SpieleA(f);
                MP3List gespielt = Ui.Field<MP3List>(f, "saveliste");
                // Up to 12 seconds are allowed for the six-second song to count as played and
                // reach the table of played titles.
                Assert.True(Ui.WaitFor(() => gespielt.getPlayTable().Rows.Count == 1, 12000));

                // The check button opens the list browser, and clicking it again later closes it.
                Ui.Field<KryptonCheckButton>(f, "kcButtonLists").PerformClick();
                TreeView browser = Ui.Field<TreeView>(f, "treeviewLists");
                // While the browser is open, the file list grid shows the songs of the list
                // selected in the browser.
                Func<string[]> zeilen = () => liste.Rows.Cast<DataGridViewRow>().Select(r => Path.GetFileName(r.Cells["File"].Value.ToString())).ToArray();
                Assert.True(Ui.Field<Control>(f, "kGroupLists").Visible);
                // The day's played titles come first, then the saved lists.
                Assert.Equal(new[] { "gespielte Titel", "Soul" }, browser.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "a.wav" }, zeilen());
                browser.SelectedNode = browser.Nodes[1];
                Assert.Equal(new[] { "a.wav", "b.wav" }, zeilen());

                string m3u = Path.Combine(musik, "soul.m3u"), m3uGespielt = Path.Combine(musik, "gespielt.m3u");
                Antworten("Save|" + m3u);
                // The export writes whichever list is selected in the browser, here the saved list
                // Soul.
                Klick(f, "m3UExportToolStripMenuItem1");
                Assert.Equal(new[] { "#EXTM3U", "#EXTINF:6,Alpha - Eins", a, "#EXTINF:3,Beta - Zwei", b }, File.ReadAllLines(m3u));
                browser.SelectedNode = browser.Nodes[0];
                Antworten("Save|" + m3uGespielt);
                Klick(f, "m3UExportToolStripMenuItem1");
                Assert.Equal(new[] { "#EXTM3U", "#EXTINF:6,Alpha - Eins", a }, File.ReadAllLines(m3uGespielt));

                browser.SelectedNode = browser.Nodes[1];
                // The rename dialog gets "Funk" typed in and OK pressed; both the file and the
                // node take the new name.
                Antworten("OK|Funk");
                Klick(f, "toolStripMenuItem32");                            // Playliste umbenennen
                Assert.Equal(new[] { "Funk.sml" }, Directory.GetFiles(listen).Select(Path.GetFileName));
                Assert.Equal(new[] { "gespielte Titel", "Funk" }, browser.Nodes.Cast<TreeNode>().Select(n => n.Text));
                browser.SelectedNode = browser.Nodes[1];
                // Deleting asks first; Yes removes both the file and its node.
                Antworten("Yes");
                Klick(f, "toolStripMenuItem33");                            // Playliste löschen
                Assert.Empty(Directory.GetFiles(listen));
                Assert.Equal(new[] { "gespielte Titel" }, browser.Nodes.Cast<TreeNode>().Select(n => n.Text));

                Ui.Field<KryptonCheckButton>(f, "kcButtonLists").PerformClick();
                Assert.False(Ui.Field<Control>(f, "kGroupLists").Visible);
                // With the browser closed, the file list shows the "Rock" group's songs again.
                Assert.Equal(new[] { "a.wav", "b.wav" }, zeilen());
            });
        }

        [Fact]
        public void WishlistIsFilledByMenuAndDropEmptiedAndItsWishesGoToDeckAndPlaylist()
        {
            StartTests.NeuerDatenordner();
            string musik = TestFiles.Folder();
            string a = TestFiles.Wav(musik, "a.wav", 3, artist: "Alpha", title: "Eins");
            string b = TestFiles.Wav(musik, "b.wav", 4, artist: "Beta", title: "Zwei");
            string c = TestFiles.Wav(musik, "c.wav", 5, artist: "Gamma", title: "Drei");
            StartTests.MitFenster(true, f =>
            {
                DataGridView liste = StartTests.Gruppe(f, "Rock", a, b, c);
                DataGridView pl = Ui.Field<DataGridView>(f, "dGVplaylist");
                KryptonListBox wuensche = Ui.Field<KryptonListBox>(f, "listboxWish");
                Control knopf = Ui.Field<Control>(f, "kcButtonWhish");
                // Wishes are listed as "artist - title", not by file name.
                Func<string[]> texte = () => wuensche.Items.Cast<object>().Select(i => i.ToString()).ToArray();
                // The list is given focus, as a user's click would, before the wish is selected.
                Action<int> waehleWunsch = i => { wuensche.Focus(); wuensche.SelectedIndex = i; };
                ((KryptonCheckButton)knopf).PerformClick();
                Assert.True(Ui.Field<Control>(f, "kgroupWish").Visible);

                StartTests.Waehle(liste, a);
                Klick(f, "wishlistToolStripMenuItem");                      // -> Wishlist
                // The file list's two-column array dropped on the Wishlist button adds the song as
                // well.
                DragEventArgs e = new DragEventArgs(new DataObject(new string[,] { { b, "" } }), 0, 0, 0, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
                Ui.Raise(knopf, "OnDragEnter", e);                          // songs from the file list onto the Wishlist button
                Ui.Raise(knopf, "OnDragDrop", e);
                // A playlist row's drag carries a plain path with Move allowed, dropped here
                // straight onto the list.
                e = new DragEventArgs(new DataObject(c), 0, 0, 0, DragDropEffects.Move, DragDropEffects.None);
                Ui.Raise(wuensche, "OnDragEnter", e);                       // a playlist row onto the list
                Ui.Raise(wuensche, "OnDragDrop", e);
                Assert.Equal(new[] { "Alpha - Eins", "Beta - Zwei", "Gamma - Drei" }, texte());

                waehleWunsch(2);
                Klick(f, "toolStripMenuItem38");                            // ausgewählte(n) Titel entfernen
                waehleWunsch(1);
                Ui.Raise(wuensche, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { "Alpha - Eins" }, texte());
                // Emptying the wishlist needs no answer, since no dialog is queued before this
                // click.
                Klick(f, "alleLöschenToolStripMenuItem");                   // Wishlist löschen
                Assert.Empty(texte());

                foreach (string x in new[] { a, b, c })
                {
                    StartTests.Waehle(liste, x);
                    Klick(f, "wishlistToolStripMenuItem");
                }
                waehleWunsch(0);
                // A wish sent on leaves the list: after a goes to deck A and b to the end of the
                // playlist, only c remains, and the playlist reads a, b.
                Klick(f, "toolStripMenuItem34");                            // -> Player A
                Assert.Equal(a, Ui.Field<BassControl>(f, "player1").Filename);
                waehleWunsch(0);
                Klick(f, "toolStripMenuItem37");                            // -> Playlist (Ende)
                Assert.Equal(new[] { "a.wav", "b.wav" }, Playlist(f));
                Assert.Equal(new[] { "Gamma - Drei" }, texte());
                // the wish dragged out of the list (as ListBox_MouseMove hands it on) onto the playlist
                Drop(pl, 1, DragDropEffects.Copy, new DataObject(new string[,] { { c, null } }));
                // Both the new playlist row and the emptied wishlist are waited for, since the
                // drop's effects appear after the handler returns.
                Assert.True(Ui.WaitFor(() => pl.Rows.Count == 3 && wuensche.Items.Count == 0));
                Assert.Equal(new[] { "a.wav", "c.wav", "b.wav" }, Playlist(f));
            });
        }
    }
}
