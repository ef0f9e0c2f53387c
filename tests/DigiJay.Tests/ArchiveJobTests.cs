/*
 * Drives the main window through its menu items, its dialogs and a simulated drag, then checks the
 * group tree, the archive's group tables and the files written to the data folder. Waehle is set
 * up before the menu click that opens a modal dialog. Its window timer keeps ticking inside that
 * dialog's message loop, so the dialog is filled in and closed while the click is still blocked.
 * Alle, Baum and Files flatten controls, tree nodes and group rows so that a whole state can be
 * compared in one assertion. The group test checks what is kept in two ways: it reads groups.xml
 * after the window closes, and it opens a second window on the same data folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DigiJay;
using TreeSave;
using Xunit;

namespace DigiJay.Tests
{
    /// <summary>The archive's jobs of the main window: groups, adding music, backup.</summary>
    public class ArchiveJobTests
    {
        /// <summary>On the window thread: the next dialog that opens is handed to the action (e.g. to choose in Mono's
        /// folder or colour dialog as the user does) and then closed with its button of that text.</summary>
        private static void Waehle(string button, Action<Form> aktion)
        {
            // Forms that are open before the call are remembered, so only a form that appears
            // afterwards is picked; normally that is the dialog opened by the next click. The main
            // window itself never qualifies.
            Form[] vorher = Application.OpenForms.Cast<Form>().ToArray();
            // A Windows Forms timer ticks on the window thread, also while a modal dialog runs its
            // own message loop. That is what lets the action reach a dialog whose ShowDialog call
            // is still blocking.
            Timer t = new Timer { Interval = 100 };
            t.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => !vorher.Contains(x) && x.Visible);
                // No new visible form yet, so polling goes on every 100 ms.
                if (f == null) return;
                // The timer stops before the action runs, so each call handles one dialog only. A
                // form opened later, such as a message box after OK, is not taken by a further
                // tick.
                t.Stop();
                aktion(f);
                // The button is searched for through all nested controls. First throws if no
                // button has that text.
                Alle(f).OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            t.Start();
        }

        private static IEnumerable<Control> Alle(Control c)
        {
            // The order is preorder: the control, then each child's whole subtree, so controls
            // inside panels are found too.
            return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(Alle));
        }

        private static void Klick(Form1 f, string menu)
        {
            Ui.Field<ToolStripMenuItem>(f, menu).PerformClick();
        }

        private static string[] Baum(TreeNodeCollection nodes)
        {
            // Gives a preorder list of node names. For Rock with child Rock%Indie, followed by
            // Pop, it gives Rock, Rock%Indie, Pop, so one array comparison checks both order and
            // nesting.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Name }.Concat(Baum(n.Nodes))).ToArray();
        }

        /// <summary>In Mono's colour dialog: the colour typed into its Red, Green and Blue boxes (the dialog takes a text
        /// change after a typed digit).</summary>
        private static void Farbe(Form dialog, Color farbe)
        {
            // The colour boxes are found by layout alone: of all the text boxes, only those in the
            // rightmost column are taken.
            TextBox[] boxen = Alle(dialog).OfType<TextBox>().ToArray();
            int x = boxen.Max(b => b.Left);
            // Sorted from top to bottom, they are taken as Red, Green and Blue. A different layout
            // of the dialog would make this pick other boxes.
            TextBox[] rgb = boxen.Where(b => b.Left == x).OrderBy(b => b.Top).ToArray();
            int[] werte = { farbe.R, farbe.G, farbe.B };
            for (int i = 0; i < 3; i++)
            {
                // The key press is raised before Text is set, because the dialog only takes a text
                // change that follows a typed digit.
                Ui.Raise(rgb[i], "OnKeyPress", new KeyPressEventArgs('0'));   // eine Ziffer getippt
                rgb[i].Text = werte[i].ToString();
            }
        }

        /// <summary>Drags the group node onto the upper half of the target node, as the mouse does.</summary>
        private static void Ziehe(TreeView tree, TreeNode node, TreeNode ziel)
        {
            // The dragged TreeNode itself is carried as the drag data.
            DataObject daten = new DataObject(node);
            // A point 5 pixels right of and 2 below the target's top edge lies in its upper half.
            // It is turned into screen coordinates because DragEventArgs carries X and Y in screen
            // coordinates.
            Point p = tree.PointToScreen(new Point(ziel.Bounds.Left + 5, ziel.Bounds.Top + 2));
            // The mouse cursor is put on the same point as the event's coordinates.
            Cursor.Position = p;
            Ui.Pump(100);
            DragEventArgs e = new DragEventArgs(daten, 0, p.X, p.Y, DragDropEffects.Link, DragDropEffects.None);
            Ui.Raise(tree, "OnDragEnter", e);
            // Each event gets, as its effect, the Effect chosen by the handler before it. DragOver
            // therefore sees what DragEnter allowed, and DragDrop sees what DragOver allowed; only
            // Link is offered.
            e = new DragEventArgs(daten, 0, p.X, p.Y, DragDropEffects.Link, e.Effect);
            Ui.Raise(tree, "OnDragOver", e);
            Ui.Raise(tree, "OnDragDrop", new DragEventArgs(daten, 0, p.X, p.Y, DragDropEffects.Link, e.Effect));
        }

        [Fact]
        public void GroupsAreMadeRenamedColouredMovedAndDeletedAndKept()
        {
            // The data folder's path is kept so that groups.xml can be read once the window has
            // closed.
            string daten = StartTests.NeuerDatenordner();
            Color rot = Color.FromArgb(200, 30, 40);
            StartTests.MitFenster(true, f =>
            {
                TreeView tree = Ui.Field<TreeView>(f, "treeView1");
                MP3List archiv = Ui.Field<MP3List>(f, "dateiliste");
                // Rock and Pop are added as top-level groups, one per click of the same menu item.
                foreach (string name in new[] { "Rock", "Pop" })
                {
                    Ui.Answer("OK", name);
                    Klick(f, "editToolStripMenuItem");
                }
                tree.SelectedNode = tree.Nodes["Rock"];
                Ui.Answer("OK", "Alt");
                Klick(f, "neueUntergruppeToolStripMenuItem");
                // A subgroup's node name is its parent's name, a percent sign and its own name.
                Assert.Equal("Rock%Alt", tree.SelectedNode.Name);
                Ui.Answer("OK", "Indie");
                Klick(f, "gruppeUmbenennenToolStripMenuItem");
                // After the rename, the tree holds Rock%Indie in place of Rock%Alt, and the
                // archive's group is renamed with it.
                Assert.Equal(new[] { "SUCHE", "STANDARD", "Rock", "Rock%Indie", "Pop" }, Baum(tree.Nodes));
                Assert.True(archiv.GroupExists("Rock%Indie"));
                Assert.False(archiv.GroupExists("Rock%Alt"));
                tree.SelectedNode = tree.Nodes["Rock"];   // a subgroup whose name is part of its parent's name
                // The subgroup Rock%Ro has its own name inside its parent's name. Renaming it to
                // Punk must give Rock%Punk, so only the last part of the name may be replaced.
                Ui.Answer("OK", "Ro");
                Klick(f, "neueUntergruppeToolStripMenuItem");
                Ui.Answer("OK", "Punk");
                Klick(f, "gruppeUmbenennenToolStripMenuItem");
                Assert.Equal("Rock%Punk", tree.SelectedNode.Name);
                Assert.True(archiv.GroupExists("Rock%Punk"));
                Ui.Answer("Yes");
                // Rock%Punk, still selected after the rename, is deleted again.
                Klick(f, "löschenToolStripMenuItem");

                // refused, with GROSSBUCHSTABEN off and on: an empty name, and one that is there already as it would be stored
                string[] gruppen = Baum(tree.Nodes);
                // Each case is (upper case setting, selected group, menu item, name). The cases
                // are: adding Pop again; adding Indie under Rock, where Rock%Indie exists;
                // renaming Pop to Rock; and, with upper case on, adding standard or renaming to
                // it, which would be stored as STANDARD.
                foreach (var (gross, gruppe, menu, name) in new[] { (false, "Pop", "editToolStripMenuItem", "Pop"),
                    (false, "Rock", "neueUntergruppeToolStripMenuItem", "Indie"), (false, "Pop", "gruppeUmbenennenToolStripMenuItem", "Rock"),
                    (true, "Pop", "editToolStripMenuItem", "standard"), (true, "Pop", "gruppeUmbenennenToolStripMenuItem", "standard") })
                    foreach (string eingabe in new[] { " ", name })
                    {
                        // The setting is written before every try, so each case runs with its own
                        // setting.
                        Ui.Field<ProgSettings>(f, "settings").toUpper = gross;   // "Verwende GROSSBUCHSTABEN"
                        tree.SelectedNode = tree.Nodes[gruppe];
                        Waehle("OK", d =>
                        {
                            // The name goes into the first text box found anywhere in the dialog.
                            Alle(d).OfType<TextBox>().First().Text = eingabe;
                            if (eingabe != " ") Ui.Answer("OK");   // "Diese (Unter)gruppe existiert bereits!"
                        });
                        Klick(f, menu);
                        // Neither a blank name nor a duplicate may change the tree in any way.
                        Assert.Equal(gruppen, Baum(tree.Nodes));
                    }

                tree.SelectedNode = tree.Nodes["Rock"];
                Waehle("OK", d => Farbe(d, rot));
                // The colour chosen in the dialog becomes Rock's, and the next menu item passes it
                // on to Rock's subgroups.
                Klick(f, "gruppenfarbeÄndernToolStripMenuItem");
                Klick(f, "farbeFürAlleUntergruppenÜbernehmenToolStripMenuItem");
                Assert.Equal(rot.ToArgb(), tree.Nodes["Rock"].ForeColor.ToArgb());
                // By now Rock's only subgroup is Rock%Indie.
                Assert.Equal(rot.ToArgb(), tree.Nodes["Rock"].Nodes[0].ForeColor.ToArgb());

                // Dropped on the upper half of STANDARD, Pop moves in front of it.
                Ziehe(tree, tree.Nodes["Pop"], tree.Nodes["STANDARD"]);
                Assert.Equal(new[] { "SUCHE", "Pop", "STANDARD", "Rock", "Rock%Indie" }, Baum(tree.Nodes));

                tree.SelectedNode = tree.Nodes["STANDARD"];
                Ui.Answer("Yes");
                // STANDARD, one of the groups present from the start, can be deleted as well.
                Klick(f, "löschenToolStripMenuItem");
                Assert.False(archiv.GroupExists("STANDARD"));
            });
            XmlHandler xml = new XmlHandler();
            // Read into a fresh TreeView after the window has closed, the saved tree has lost
            // STANDARD and keeps Pop's new place.
            xml.XmlToTreeView(Path.Combine(daten, "groups.xml"), new TreeView());
            Assert.Equal(new[] { "SUCHE", "Pop", "Rock", "Rock%Indie" }, xml.getList());
            // A second window on the same data folder must show the saved colour on Rock and on
            // Rock%Indie.
            StartTests.MitFenster(false, f =>
            {
                TreeView tree = Ui.Field<TreeView>(f, "treeView1");
                Assert.Equal(rot.ToArgb(), tree.Nodes["Rock"].ForeColor.ToArgb());
                Assert.Equal(rot.ToArgb(), tree.Nodes["Rock"].Nodes["Rock%Indie"].ForeColor.ToArgb());
            });
        }

        /// <summary>In Mono's folder dialog: the folder opened down its tree (Desktop, My Computer, /, …) and selected.</summary>
        private static void Ordner(Form dialog, string pfad)
        {
            // The folder dialog must hold exactly one TreeView, or Single throws. The walk starts
            // at that tree's first root node.
            TreeView baum = Alle(dialog).OfType<TreeView>().Single();
            TreeNode n = baum.Nodes[0];
            while (Pfad(n) != pfad)
            {
                n.Expand();
                n = n.Nodes.Cast<TreeNode>().FirstOrDefault(k => (pfad + "/").StartsWith(Pfad(k).TrimEnd('/') + "/"))
                    ?? n.Nodes.Cast<TreeNode>().First(k => Pfad(k) == "MyComputer://");
            }
            baum.SelectedNode = n;
        }

        private static string Pfad(TreeNode n)
        {
            // RealPath is read by reflection, whether public or not, from whatever node type the
            // dialog uses.
            return (string)n.GetType().GetProperty("RealPath", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(n);
        }

        private static string[] Files(MP3List archiv, string gruppe)
        {
            // Only the file names are taken, sorted, so results compare independently of full
            // paths and row order.
            return archiv.getFileTable(gruppe).Rows.Cast<System.Data.DataRow>().Select(r => Path.GetFileName(r["File"].ToString())).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void MusicIsAddedByFileFolderM3UHddAndBpmStudioAndSynchronised()
        {
            StartTests.NeuerDatenordner();
            string musik = TestFiles.Folder(), sub = Directory.CreateDirectory(Path.Combine(musik, "Sub")).FullName;
            string a = TestFiles.Wav(musik, "a.wav", 1, artist: "Alpha", title: "Eins");
            TestFiles.Wav(musik, "b.wav", 1);
            string c = TestFiles.Wav(sub, "c.wav", 1);
            string m3u = Path.Combine(musik, "liste.m3u");
            // The playlist names c.wav by a backslash path relative to the list's own folder.
            File.WriteAllText(m3u, "#EXTM3U\nSub\\c.wav\n");
            string hdd = Directory.CreateDirectory(Path.Combine(TestFiles.Folder(), "Disco")).FullName;
            // Disco holds only the folder Funk. The import yields a group Funk and none for Disco,
            // as the tree assertion below shows.
            TestFiles.Wav(Directory.CreateDirectory(Path.Combine(hdd, "Funk")).FullName, "f.wav", 1);
            string gps = Path.Combine(TestFiles.Folder(), "GROUPS.gps");
            // The database has a group line, followed by a file line: the path, a bar and a second
            // field.
            File.WriteAllText(gps, "Techno\n" + c + "|c\n");
            StartTests.MitFenster(true, f =>
            {
                MP3List archiv = Ui.Field<MP3List>(f, "dateiliste");
                DataGridView grid = Ui.Field<DataGridView>(f, "dGVdateilist");
                Ui.Answer("OK", "Rock");
                Klick(f, "editToolStripMenuItem");
                Ui.Answer("Open", a);
                Klick(f, "lafeFileToolStripMenuItem");
                Assert.Equal(new[] { "a.wav" }, Files(archiv, "Rock"));
                Ui.Answer("Open", m3u);
                Klick(f, "importM3UToolStripMenuItem");
                // Importing the list adds c.wav next to a.wav.
                Assert.Equal(new[] { "a.wav", "c.wav" }, Files(archiv, "Rock"));
                Waehle("OK", d => Ordner(d, musik));
                Klick(f, "ladeFolderToolStripMenuItem");
                // Loading the folder adds b.wav. a.wav and c.wav, which are already in the group,
                // are not added a second time.
                Assert.Equal(new[] { "a.wav", "b.wav", "c.wav" }, Files(archiv, "Rock"));
                // The grid fills later, so it is polled.
                Assert.True(Ui.WaitFor(() => grid.Rows.Count == 3));

                Waehle("OK", d => Ordner(d, hdd));
                Klick(f, "importHDDToolStripMenuItem");
                Assert.Equal(new[] { "f.wav" }, Files(archiv, "Funk"));
                Ui.Answer("Open", gps);
                Klick(f, "importBPMDatabankToolStripMenuItem");
                Assert.Equal(new[] { "c.wav" }, Files(archiv, "Techno"));
                // The new groups come after SUCHE and STANDARD, in the order in which they were
                // made.
                Assert.Equal(new[] { "SUCHE", "STANDARD", "Rock", "Funk", "Techno" }, Baum(Ui.Field<TreeView>(f, "treeView1").Nodes));

                foreach (string menu in new[] { "aktuelleGruppeToolStripMenuItem", "komplettesArchivToolStripMenuItem" })
                {
                    // The tag in the file is set to the menu item's name, so each of the two
                    // passes looks for a title the previous pass did not write.
                    using (TagLib.File tag = TagLib.File.Create(a))
                    {
                        tag.Tag.Title = menu;
                        tag.Save();
                    }
                    Klick(f, menu);
                    // Rows.Find looks the row up by the full path a. Its title must be the one
                    // just written to the file.
                    Assert.Equal(menu, archiv.getFileTable("Rock").Rows.Find(a)["Titel"]);
                }
            });
        }

        [Fact]
        public void SettingsAreBackedUpAsZipAndRestored()
        {
            StartTests.NeuerDatenordner();
            string a = TestFiles.Wav(TestFiles.Folder(), "a.wav", 1, artist: "Alpha", title: "Eins");
            string zip = Path.Combine(TestFiles.Folder(), "backup.zip");
            StartTests.MitFenster(true, f =>
            {
                TreeView tree = Ui.Field<TreeView>(f, "treeView1");
                MP3List archiv = Ui.Field<MP3List>(f, "dateiliste");
                Ui.Answer("OK", "Rock");
                Klick(f, "editToolStripMenuItem");
                Ui.Answer("Open", a);
                Klick(f, "lafeFileToolStripMenuItem");
                // A left mouse-down with a click count of 2 on btAddAll puts the group's song into
                // the playlist. The playlist fills later and is polled.
                Ui.Raise(Ui.Field<Control>(f, "btAddAll"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0));
                DataGridView playlist = Ui.Field<DataGridView>(f, "dGVplaylist");
                Assert.True(Ui.WaitFor(() => playlist.Rows.Count == 1));
                Ui.Answer("Save", zip);
                Klick(f, "einstellungenSichernToolStripMenuItem");
                // The backup is a zip file with the comment DigiJay Backup. It holds at least
                // config.ini, groups.xml and Rock.xml, the table file named after the group.
                using (ICSharpCode.SharpZipLib.Zip.ZipFile z = new ICSharpCode.SharpZipLib.Zip.ZipFile(zip))
                {
                    Assert.Equal("DigiJay Backup", z.ZipFileComment);
                    string[] namen = z.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>().Select(e => e.Name).ToArray();
                    foreach (string datei in new[] { "config.ini", "groups.xml", "Rock.xml" })
                        Assert.Contains(datei, namen);
                }

                Ui.Answer("Yes");
                // Rock is deleted and Pop is added, so the restore has changes to undo.
                Klick(f, "löschenToolStripMenuItem");
                Ui.Answer("OK", "Pop");
                Klick(f, "editToolStripMenuItem");
                Ui.Answer("Open", zip);
                Klick(f, "einstellungenHerstellenToolStripMenuItem");
                // The restore brings back the saved tree and Rock with its file, and drops Pop.
                Assert.Equal(new[] { "SUCHE", "STANDARD", "Rock" }, Baum(tree.Nodes));
                Assert.False(archiv.GroupExists("Pop"));
                Assert.Equal(new[] { "a.wav" }, Files(archiv, "Rock"));
                tree.SelectedNode = tree.Nodes["Rock"];
                DataGridView grid = Ui.Field<DataGridView>(f, "dGVdateilist");
                // The title Eins shows in the grid once Rock is selected, and the playlist still
                // has its single row.
                Assert.True(Ui.WaitFor(() => grid.Rows.Count == 1 && (string)grid.Rows[0].Cells["Titel"].Value == "Eins"));
                Assert.Equal(1, playlist.Rows.Count);
            });
        }
    }
}
