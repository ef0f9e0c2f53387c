using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DigiJay;
using Xunit;

namespace DigiJay.Tests
{
    public class StartTests
    {
        /// <summary>A new empty data folder for the next start.</summary>
        internal static string NeuerDatenordner()
        {
            // Setting the variable before the window starts makes the next start use this folder;
            // the returned path is where the checks below expect config.ini and the other files.
            string dir = TestFiles.Folder();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            return Path.Combine(dir, "DigiJay");
        }

        /// <summary>On the window thread: starts the main window as Program.Main does.</summary>
        internal static Form1 Starten(bool ersterStart)
        {
            // The answer has to be set up before the window is created, because it only catches a
            // dialog that opens after this call; only the first start is expected to show that
            // message.
            if (ersterStart) Ui.Answer("OK");   // "Konfiguration kann nicht geladen werden!"
            // a start finds Bass free, as in a new process: the devices that tests before left initialised are freed
            for (int device = 0; device < Un4seen.Bass.Bass.BASS_GetDeviceCount(); device++)
                if (Un4seen.Bass.Bass.BASS_SetDevice(device)) Un4seen.Bass.Bass.BASS_Free();
            Form1 f = new Form1(new string[0]);
            f.Show();
            // Gives the new window time to handle its start-up messages and any dialog the answer
            // above is waiting for.
            Ui.Pump(300);
            return f;
        }

        /// <summary>On the window thread: closes the main window and answers its question.</summary>
        internal static void Beenden(Form1 f)
        {
            // Set up before Close, since Close shows the question modally and does not return
            // until it is answered.
            Ui.Answer("Yes");   // "Wollen Sie wirklich beenden?"
            f.Close();
            // The window is only disposed if the question was answered with "Yes" and the close
            // went through.
            Assert.True(f.IsDisposed);
            // the program ends here; the tests go on in the same process, so the window's timers are stopped
            foreach (FieldInfo feld in typeof(Form1).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                if (feld.FieldType == typeof(Timer)) ((Timer)feld.GetValue(f)).Stop();
        }

        /// <summary>Starts the main window in the data folder that is set, runs the action on it and closes it again,
        /// also when the action fails, so that no window is left waiting for an answer.</summary>
        internal static void MitFenster(bool ersterStart, Action<Form1> aktion)
        {
            Ui.Run(() =>
            {
                Form1 f = Starten(ersterStart);
                try { aktion(f); }
                finally
                {
                    // The action may already have closed the window (as the first test does). The
                    // inner finally still disposes it when Beenden fails, so no window stays open
                    // for the next test.
                    if (!f.IsDisposed)
                    {
                        try { Beenden(f); }
                        finally { if (!f.IsDisposed) f.Dispose(); }
                    }
                }
            });
        }

        /// <summary>On the window thread: a new group with these files ("Neue Hauptgruppe", "Lade File"), shown in the file list.</summary>
        internal static DataGridView Gruppe(Form1 f, string name, params string[] dateien)
        {
            Ui.Answer("OK", name);
            Ui.Field<ToolStripMenuItem>(f, "editToolStripMenuItem").PerformClick();
            foreach (string datei in dateien)
            {
                Ui.Answer("Open", datei);
                Ui.Field<ToolStripMenuItem>(f, "fileHinufügenToolStripMenuItem").PerformClick();
            }
            DataGridView liste = Ui.Field<DataGridView>(f, "dGVdateilist");
            // Waits up to 10 s for one row per file; with no files it waits for an empty list.
            Assert.True(Ui.WaitFor(() => liste.Rows.Count == dateien.Length));
            return liste;
        }

        /// <summary>Selects the file's row in the list and gives the list the focus, as a click on it does.</summary>
        internal static void Waehle(DataGridView liste, string datei)
        {
            liste.Focus();
            liste.ClearSelection();
            // Matches the cell text against the full path; First throws when no row has this file.
            liste.Rows.Cast<DataGridViewRow>().First(r => r.Cells["File"].Value.ToString() == datei).Selected = true;
            Ui.Pump(50);
        }

        private static string[] Gruppen(Form1 f)
        {
            return Ui.Field<TreeView>(f, "treeView1").Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray();
        }

        [Fact]
        public void FirstStartShowsTheDefaultGroupsAndClosingSavesTheSession()
        {
            string daten = NeuerDatenordner();
            MitFenster(true, f =>
            {
                Assert.Equal(new[] { "SUCHE", "STANDARD" }, Gruppen(f));
                Assert.Equal(0, Ui.Field<DataGridView>(f, "dGVplaylist").Rows.Count);
                // Closed inside the action so the files are written before the checks below;
                // MitFenster then skips its own close.
                Beenden(f);
            });
            foreach (string datei in new[] { "config.ini", "groups.xml", "PLAY.xml" })
                Assert.True(File.Exists(Path.Combine(daten, datei)), datei);

            // "Speichern" with a group whose file cannot be written: the user does not quit ("No"), the other files are written all the same
            MitFenster(false, f =>
            {
                Gruppe(f, "AC/DC");
                Ui.Answer("No");   // "… Trotzdem beenden?"
                Ui.Field<ToolStripMenuItem>(f, "beendenToolStripMenuItem").PerformClick();
                // A name without the slash, so the group's file can be written.
                Ui.Answer("OK", "ACDC");   // the group renamed, as the message asks
                Ui.Field<ToolStripMenuItem>(f, "gruppeUmbenennenToolStripMenuItem").PerformClick();
                // The default cursor shows that the save has ended, even though the user did not
                // quit.
                Assert.Equal(Cursors.Default, f.Cursor);
                Assert.Contains("Diverse:", File.ReadAllText(Path.Combine(daten, "config.ini")));
                Assert.True(File.Exists(Path.Combine(daten, "PLAY.xml")));
            });
        }

        [Fact]
        public void SecondStartRestoresGroupPlaylistWithoutAVanishedSongAndKnobsAndLoadsTheDecks()
        {
            NeuerDatenordner();
            string musik = TestFiles.Folder();
            string a = TestFiles.Wav(musik, "a.wav", 3, artist: "Alpha", title: "Eins");
            string weg = TestFiles.Wav(musik, "weg.wav", 3);
            string b = TestFiles.Wav(musik, "b.wav", 3, artist: "Beta", title: "Zwei");
            MitFenster(true, f =>
            {
                Gruppe(f, "Rock", a, weg, b);
                // Clicks = 2: a left double click on the button.
                Ui.Raise(Ui.Field<Control>(f, "btAddAll"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0));
                DataGridView playlist = Ui.Field<DataGridView>(f, "dGVplaylist");
                Assert.True(Ui.WaitFor(() => playlist.Rows.Count == 3));
                // deck A's knobs: bass -6, mid +4, treble +6
                VolumeEQControl strip = Ui.Field<PlayerControl>(f, "playerControl1").VolumeControl;
                // These raw values are checked again after the restart.
                Ui.Find<Digijay.KnobControl>(strip, "BassKnob").Value = 60;
                Ui.Find<Digijay.KnobControl>(strip, "MidKnob").Value = 160;
                Ui.Find<Digijay.KnobControl>(strip, "TrebKnob").Value = 180;
                // the selected group deleted before closing
                Gruppe(f, "Pop");
                Ui.Answer("Yes");   // "Wollen Sie die Gruppe "Pop" wirklich löschen?"
                // The deleted group was the selected one; "Rock" must still be restored.
                Ui.Field<ToolStripMenuItem>(f, "löschenToolStripMenuItem").PerformClick();
            });
            File.Delete(weg);
            // Set up in its own run before the start, because Starten only sets up an answer on a
            // first start.
            Ui.Run(() => Ui.Answer("OK"));   // "Folgende Files konnten nicht geladen werden: …"
            MitFenster(false, f =>
            {
                Assert.Contains("Rock", Gruppen(f));
                // Three songs were added; weg.wav is gone, so two are left.
                Assert.Equal(2, Ui.Field<DataGridView>(f, "dGVplaylist").Rows.Count);
                BassControl p1 = Ui.Field<BassControl>(f, "player1"), p2 = Ui.Field<BassControl>(f, "player2");
                // Waits, because the decks may finish loading after the window is shown.
                Assert.True(Ui.WaitFor(() => p1.Interpret_Titel == "Alpha - Eins" && p2.Interpret_Titel == "Beta - Zwei"));
                VolumeEQControl strip = Ui.Field<PlayerControl>(f, "playerControl1").VolumeControl;
                Assert.Equal(new[] { 60, 160, 180 }, new[] { "BassKnob", "MidKnob", "TrebKnob" }.Select(k => Ui.Find<Digijay.KnobControl>(strip, k).Value));
            });
        }
    }
}
