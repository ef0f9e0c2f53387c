/*
 * Drives the running main window, Form1, through whole DJ tasks: loading decks, crossfading,
 * auto-mix, talk and break, and pre-listening on the monitor. StartTests supplies a fresh data
 * folder, the window, a group of files and row selection. Ui reaches private fields and raises
 * protected event methods. The helpers here read the playlist and archive marks and simulate keys,
 * drags, the play button and double clicks. Decks loads a group the way a user would and waits
 * until both players are loaded and rendered, which the mixing tests need before they press play
 * or fade.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DigiJay;
using Xunit;

namespace DigiJay.Tests
{
    /// <summary>Decks laden, mischen und vorhören im laufenden Hauptfenster.</summary>
    public class MixJobTests
    {


        private static string[] Playliste(Form1 f)
        {
            // Returns the playlist's File column from top to bottom; most of the asserts compare
            // this order.
            return Ui.Field<DataGridView>(f, "dGVplaylist").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["File"].Value.ToString()).ToArray();
        }

        /// <summary>Die Markierung der Datei im Archiv ("&amp;" in der Playlist, "!" gespielt).</summary>
        private static string Marke(Form1 f, string datei)
        {
            // Single throws if the file is missing from group Mix or appears in it twice.
            return Ui.Field<MP3List>(f, "dateiliste").getFileTable("Mix").Rows.Cast<System.Data.DataRow>()
                .Single(r => r["File"].ToString() == datei)["PL"].ToString();
        }

        private static void Taste(Form1 f, Keys taste)
        {
            // The private key hooks are found by reflection and called with a null sender, a
            // key-down followed by a key-up, as one keystroke. Alt | B also sets the Alt modifier
            // in KeyEventArgs.
            MethodInfo down = typeof(Form1).GetMethod("hook_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo up = typeof(Form1).GetMethod("hook_KeyUp", BindingFlags.Instance | BindingFlags.NonPublic);
            down.Invoke(f, new object[] { null, new KeyEventArgs(taste) });
            up.Invoke(f, new object[] { null, new KeyEventArgs(taste) });
        }

        /// <summary>Zieht die Daten auf das Steuerelement und lässt sie los, wie WinForms DragEnter und DragDrop schickt.</summary>
        private static void Ziehe(Control ziel, object daten, DragDropEffects erlaubt)
        {
            // Key state 0 at point (10, 10). The same DragEventArgs goes to both calls, so an
            // Effect set in the DragEnter handler is what DragDrop sees.
            DragEventArgs e = new DragEventArgs(new DataObject(daten), 0, 10, 10, erlaubt, DragDropEffects.None);
            Ui.Raise(ziel, "OnDragEnter", e);
            Ui.Raise(ziel, "OnDragDrop", e);
        }

        [Fact]
        public void LoadingADeckByMenuKeyAndDropPutsTheSongAtThePlaylistTopAndMarksIt()
        {
            StartTests.NeuerDatenordner();
            string musik = TestFiles.Folder();
            string a = TestFiles.Wav(musik, "a.wav", 3, artist: "A", title: "Eins");
            string b = TestFiles.Wav(musik, "b.wav", 3, artist: "B", title: "Zwei");
            string c = TestFiles.Wav(musik, "c.wav", 3, artist: "C", title: "Drei");
            string d = TestFiles.Wav(musik, "d.wav", 3, artist: "D", title: "Vier");
            StartTests.MitFenster(true, f =>
            {
                StartTests.Gruppe(f, "Mix", a, b, c, d);
                DataGridView liste = Ui.Field<DataGridView>(f, "dGVdateilist"), playlist = Ui.Field<DataGridView>(f, "dGVplaylist");
                BassControl p1 = Ui.Field<BassControl>(f, "player1"), p2 = Ui.Field<BassControl>(f, "player2");
                foreach (string datei in new[] { a, b })
                {
                    // Each file is put in the playlist with the load-next menu item, a first, then
                    // b.
                    StartTests.Waehle(liste, datei);
                    Ui.Field<ToolStripMenuItem>(f, "alsNächstesLadenToolStripMenuItem").PerformClick();
                }

                // eine Zeile der Playlist auf Deck B gezogen, Deck A noch leer
                Ziehe(Ui.Field<Control>(f, "playerControl2"), b, DragDropEffects.Move);
                // Dropping a playlist row loads its file into deck B and puts that row at the top.
                Assert.Equal(b, p2.Filename);
                // Loading b into deck B puts b at the top and leaves a below it.
                Assert.Equal(new[] { b, a }, Playliste(f));

                // Dateiliste » "-> Player A"
                StartTests.Waehle(liste, a);
                // A song loaded into a deck moves to the playlist's top, so a now comes before b.
                Ui.Field<ToolStripMenuItem>(f, "playerAToolStripMenuItem").PerformClick();
                Assert.Equal(a, p1.Filename);
                Assert.Equal(new[] { a, b }, Playliste(f));

                // Alt+B in der Dateiliste
                StartTests.Waehle(liste, c);
                Taste(f, Keys.Alt | Keys.B);
                // Alt+B loads the selected file into deck B, adds c at the top, and marks c in the
                // archive.
                Assert.Equal(c, p2.Filename);
                Assert.Equal(new[] { c, a, b }, Playliste(f));
                Assert.Equal("&", Marke(f, c));

                // aus der Dateiliste auf Deck A gezogen: beide geladenen Songs oben
                Ziehe(Ui.Field<Control>(f, "playerControl1"), new string[,] { { d, "" } }, DragDropEffects.Copy | DragDropEffects.Move);
                // The two-dimensional string array is the form of a drag from the file list. d
                // goes into deck A and just below c, the song on deck B, so the songs on both
                // decks lead the list.
                Assert.Equal(d, p1.Filename);
                Assert.Equal(new[] { c, d, a, b }, Playliste(f));
                Assert.Equal("&", Marke(f, d));

                // Playlist » "-> Player B" und Alt+A in der Playlist
                StartTests.Waehle(playlist, b);
                // toolStripMenuItem28 is the playlist's entry for deck B. b moves from the bottom
                // to the top, and the rest keep their order.
                Ui.Field<ToolStripMenuItem>(f, "toolStripMenuItem28").PerformClick();
                Assert.Equal(b, p2.Filename);
                Assert.Equal(new[] { b, c, d, a }, Playliste(f));
                StartTests.Waehle(playlist, a);
                Taste(f, Keys.Alt | Keys.A);
                Assert.Equal(a, p1.Filename);
                Assert.Equal(new[] { a, b, c, d }, Playliste(f));
                // Both decks must finish loading before the window closes.
                Assert.True(Ui.WaitFor(() => p1.Ready && p2.Ready));
            });
        }
    
        /// <summary>Start wie ein Benutzer: Gruppe mit den Dateien, die ersten beiden in die Decks, die übrigen ans Ende der Playlist.</summary>
        private static void Decks(Form1 f, params string[] dateien)
        {
            // The first file goes to deck A and the second to deck B; loading into a deck puts the
            // song at the top, so with a, b, c, d the playlist reads b, a, c, d.
            StartTests.Gruppe(f, "Mix", dateien);
            DataGridView liste = Ui.Field<DataGridView>(f, "dGVdateilist");
            StartTests.Waehle(liste, dateien[0]);
            Ui.Field<ToolStripMenuItem>(f, "playerAToolStripMenuItem").PerformClick();
            StartTests.Waehle(liste, dateien[1]);
            Ui.Field<ToolStripMenuItem>(f, "playerBToolStripMenuItem").PerformClick();
            foreach (string datei in dateien.Skip(2))
            {
                StartTests.Waehle(liste, datei);
                Ui.Field<ToolStripMenuItem>(f, "alsNächstesLadenToolStripMenuItem").PerformClick();
            }
            BassControl p1 = Ui.Field<BassControl>(f, "player1"), p2 = Ui.Field<BassControl>(f, "player2");
            // Up to 30 seconds for loading and rendering. The message lists the four flags, so a
            // timeout shows which one is missing.
            Assert.True(Ui.WaitFor(() => p1.Ready && p2.Ready && p1.Renderfinished && p2.Renderfinished, 30000),
                p1.Ready + " " + p2.Ready + " " + p1.Renderfinished + " " + p2.Renderfinished);
        }

        private static void Spiele(Form1 f, string deck)
        {
            // Both deck controls name their play button kButtonplay1, so the deck is chosen by the
            // control's field name. A left mouse-down starts play.
            Ui.Raise(Ui.Find<Control>(Ui.Field<Control>(f, deck), "kButtonplay1"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        /// <summary>Der Pegel, den das Deck gerade ausgibt (linker Kanal).</summary>
        private static int Pegel(BassControl p)
        {
            // BASS_ChannelGetLevel packs the left level in the low 16 bits and the right level in
            // the high 16 bits.
            return Un4seen.Bass.Bass.BASS_ChannelGetLevel(p.Stream) & 0xFFFF;
        }

        [Fact]
        public void CrossfaderAndFadeButtonMixOverInEachStyleAndLoadTheNextSong()
        {
            StartTests.NeuerDatenordner();
            string musik = TestFiles.Folder(), info = System.IO.Path.Combine(musik, "stream.txt");
            string a = TestFiles.Wav(musik, "a.wav", 8, artist: "A", title: "Eins");
            string b = TestFiles.Wav(musik, "b.wav", 8, artist: "B", title: "Zwei");
            string c = TestFiles.Wav(musik, "c.wav", 8, artist: "C", title: "Drei");
            string d = TestFiles.Wav(musik, "d.wav", 8, artist: "D", title: "Vier");
            StartTests.MitFenster(true, f =>
            {
                // The program writes the now-playing text into this file, which the fades below
                // check.
                Ui.Field<ProgSettings>(f, "settings").StreamInfoFile = info;
                Decks(f, a, b, c, d);
                BassControl p1 = Ui.Field<BassControl>(f, "player1"), p2 = Ui.Field<BassControl>(f, "player2");
                PlayerControl deck1 = Ui.Field<PlayerControl>(f, "playerControl1"), deck2 = Ui.Field<PlayerControl>(f, "playerControl2");
                TrackBar cross = Ui.Field<TrackBar>(f, "tbCross");
                Assert.Equal(new[] { b, a, c, d }, Playliste(f));

                // Crossfader
                cross.Value = 50;
                Assert.Equal(0.5f, deck2.VolumeControl.Volume, 2);
                Assert.Equal(1f, deck1.VolumeControl.Volume, 2);
                cross.Value = 150;
                Assert.Equal(1f, deck2.VolumeControl.Volume, 2);
                Assert.Equal(0.5f, deck1.VolumeControl.Volume, 2);
                // A right click puts the crossfader back to 100, which is full volume for both
                // decks.
                Ui.Raise(cross, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                Assert.Equal(100, cross.Value);
                Assert.Equal(1f, deck1.VolumeControl.Volume, 2);

                // Fadezeit
                Ui.Field<TrackBar>(f, "tBarFadetime").Value = 5;
                Assert.Equal(0.5, p1.Fadetime, 2);
                Assert.Equal(0.5, p2.Fadetime, 2);

                // Style 1 (beim ersten Start eingestellt): A nach B
                Spiele(f, "playerControl1");
                Assert.True(Ui.WaitFor(() => p1.Active));
                // In style 1, B starts at once, and the crossfader is locked until the fade ends.
                Ui.Field<Button>(f, "kButtonfade").PerformClick();
                Assert.True(p2.Active);
                Assert.False(cross.Enabled);
                Assert.True(Ui.WaitFor(() => !p1.Active && cross.Enabled, 10000));
                Assert.True(p2.Active);
                Assert.True(Pegel(p2) > 1000);
                // The file now holds the artist and title of the song that is playing.
                Assert.Equal("B - Zwei", System.IO.File.ReadAllText(info).Trim());
                // The song that has faded out goes to the end. c, next in line, is loaded into the
                // freed deck A, and the row of a is marked played.
                Assert.Equal(new[] { b, c, d, a }, Playliste(f));
                Assert.Equal(c, p1.Filename);
                Assert.Equal("!", Ui.Field<DataGridView>(f, "dGVplaylist").Rows[3].Cells["PL"].Value);

                // Style 2: B nach A, A beginnt sofort
                Assert.True(Ui.WaitFor(() => p1.Ready && p1.Renderfinished, 30000));
                Ui.Field<ToolStripMenuItem>(f, "style2ToolStripMenuItem").PerformClick();
                Ui.Field<Button>(f, "kButtonfade").PerformClick();
                Assert.True(p1.Active);
                Assert.True(Ui.WaitFor(() => !p2.Active && cross.Enabled, 10000));
                Assert.True(Pegel(p1) > 1000);
                Assert.Equal("C - Drei", System.IO.File.ReadAllText(info).Trim());
                Assert.Equal(new[] { c, d, a, b }, Playliste(f));
                // d, next after c, goes to the freed deck B.
                Assert.Equal(d, p2.Filename);

                // Style 3: A blendet aus, B setzt in der Mitte hart ein
                Assert.True(Ui.WaitFor(() => p2.Ready && p2.Renderfinished, 30000));
                Ui.Field<ToolStripMenuItem>(f, "style3ToolStripMenuItem").PerformClick();
                Ui.Field<Button>(f, "kButtonfade").PerformClick();
                // In style 3, B does not start at the click but later, partway through the fade.
                Assert.False(p2.Active);
                Assert.True(Ui.WaitFor(() => p2.Active, 10000));
                Assert.True(Ui.WaitFor(() => !p1.Active && cross.Enabled, 10000));
                Assert.Equal(new[] { d, a, b, c }, Playliste(f));
            });
        }
    
        [Fact]
        public void AutoFadesAtTheFadePointWithTheUserCurveAndLoadsTheNextOrARandomSong()
        {
            StartTests.NeuerDatenordner();
            string musik = TestFiles.Folder();
            string a = TestFiles.Wav(musik, "a.wav", 6, artist: "A", title: "Eins");
            string b = TestFiles.Wav(musik, "b.wav", 6, artist: "B", title: "Zwei");
            string c = TestFiles.Wav(musik, "c.wav", 3, artist: "C", title: "Drei");
            string d = TestFiles.Wav(musik, "d.wav", 3, artist: "D", title: "Vier");
            string e = TestFiles.Wav(musik, "e.wav", 3, artist: "E", title: "Fünf");
            StartTests.MitFenster(true, f =>
            {
                Decks(f, a, b, c, d, e);
                BassControl p1 = Ui.Field<BassControl>(f, "player1"), p2 = Ui.Field<BassControl>(f, "player2");
                Control kurve = Ui.Field<Control>(f, "pBfade");
                // The user curve as a reference to the window's array, so the asserts see the
                // window's changes.
                int[] userfade = Ui.Field<int[]>(f, "userfade");
                Ui.Field<TrackBar>(f, "tBarFadetime").Value = 5;

                // User-Kurve: der Einsatz von B wird in die Mitte gezogen, Reset stellt die Kurve zurück
                Ui.Field<ToolStripMenuItem>(f, "userToolStripMenuItem").PerformClick();
                Action ziehen = () =>
                {
                    // The move without a button at the handle's x picks that point. The moves with
                    // the left button drag it to x 80, and the last move without a button lets go.
                    Ui.Raise(kurve, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, userfade[2], 45, 0));
                    Ui.Raise(kurve, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 60, 45, 0));
                    Ui.Raise(kurve, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 80, 45, 0));
                    Ui.Raise(kurve, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 120, 20, 0));
                };
                ziehen();
                // Only the x value of the third entry moves, from 10 to 80; the y values stay 141.
                Assert.Equal(new[] { 10, 141, 80, 141 }, userfade);
                // toolStripMenuItem1 resets the curve, putting the third entry back to 10.
                Ui.Field<ToolStripMenuItem>(f, "toolStripMenuItem1").PerformClick();
                Assert.Equal(new[] { 10, 141, 10, 141 }, userfade);
                ziehen();

                // "Starte Player bei Fade In": B startet erst an seinem Einsatzpunkt
                Ui.Field<ToolStripMenuItem>(f, "startePlayerBeiFadeInToolStripMenuItem").PerformClick();
                Assert.True(Ui.Field<ProgSettings>(f, "settings").StartPlayAtFadeIn);

                // Auto: am Fadepunkt von A wird übergeblendet, A bekommt den nächsten Song
                Ui.Field<Button>(f, "kCheckButtonAuto").PerformClick();
                Spiele(f, "playerControl1");
                // Waits up to 20 seconds for the window's own fade flag, which auto mode sets at
                // A's fade point.
                Assert.True(Ui.WaitFor(() => Ui.Field<bool>(f, "fadestartet"), 20000));
                Assert.True(p1.Active);
                // Since the entry point was dragged to the middle, B is still silent when the fade
                // begins.
                Assert.False(p2.Active);
                Assert.True(Ui.WaitFor(() => p2.Active, 10000));
                Assert.True(Ui.WaitFor(() => !p1.Active && p1.Filename == c, 10000));
                // c was next in line and goes to the freed deck A; a moves to the end.
                Assert.Equal(new[] { b, c, d, e, a }, Playliste(f));

                // mit Shuffle kommt nach B ein zufälliger, noch nicht gespielter Song in das freie Deck
                Ui.Field<Button>(f, "kCheckButtonShuffle").PerformClick();
                // The next auto fade goes from B back to A; then deck B is free.
                Assert.True(Ui.WaitFor(() => !p2.Active && p1.Active, 20000));
                Assert.True(Ui.WaitFor(() => p2.Filename != b, 10000));
                // a and b have been played and c is on deck A, so a random pick must be d or e.
                Assert.Contains(p2.Filename, new[] { d, e });   // (nach zu vielen Fehlversuchen nimmt der Zufall die nächste Zeile)
            });
        }
    
        [Fact]
        public void TalkDucksBreakStopsTheSongWhichIsMarkedPlayedAndTheOtherDeckStarts()
        {
            StartTests.NeuerDatenordner();
            string musik = TestFiles.Folder();
            string a = TestFiles.Wav(musik, "a.wav", 15, artist: "A", title: "Eins");
            string b = TestFiles.Wav(musik, "b.wav", 15, artist: "B", title: "Zwei");
            StartTests.MitFenster(true, f =>
            {
                ProgSettings settings = Ui.Field<ProgSettings>(f, "settings");
                // A song counts as played after 10 percent of its length, so the break below can
                // mark A.
                settings.SetPlayedAfterPercent = 10;
                Decks(f, a, b);
                BassControl p1 = Ui.Field<BassControl>(f, "player1"), p2 = Ui.Field<BassControl>(f, "player2");
                Button talk = Ui.Field<Button>(f, "kCheckButtonTalk"), pause = Ui.Field<Button>(f, "kCheckButtonBreak");
                Spiele(f, "playerControl1");
                Assert.True(Ui.WaitFor(() => p1.Active));
                // Pumping messages for 100 ms lets output build up before the full level is read.
                Ui.Pump(100);
                int voll = Pegel(p1);
                Assert.True(voll > 1000, voll.ToString());

                // Talk: leiser auf den Talklevel, wieder los gelassen: voll
                Assert.InRange(settings.TalkLevel, 1, 99);
                talk.PerformClick();
                // The integer product comes before the division, so the target is not truncated to
                // 0. With voll = 20000 and TalkLevel = 30, the level must be within 2000 of 6000.
                Assert.True(Ui.WaitFor(() => Math.Abs(Pegel(p1) - voll * settings.TalkLevel / 100) < voll / 10, 5000), Pegel(p1).ToString());
                talk.PerformClick();
                // After release, the level must return above 90 percent of full.
                Assert.True(Ui.WaitFor(() => Pegel(p1) > voll * 9 / 10, 5000), Pegel(p1).ToString());

                // Break: A blendet über die Breaktime aus und hält an, danach startet B
                settings.BreakTime = 1.5;
                pause.PerformClick();
                // Talk is disabled during a break.
                Assert.False(talk.Enabled);
                // Right after the click the level is still above 0, because A fades out rather
                // than stopping at once.
                Assert.True(Pegel(p1) > 0);
                Assert.True(Ui.WaitFor(() => Un4seen.Bass.Bass.BASS_ChannelIsActive(p1.Stream) == Un4seen.Bass.BASSActive.BASS_ACTIVE_PAUSED, 10000), "A hält an");
                // Paused, A gives out level 0, and B has not started yet.
                Assert.Equal(0, Pegel(p1));
                Assert.False(p2.Active);

                // A lief über die eingestellten Prozent: im Archiv gespielt markiert und in der Liste des Tages
                Assert.True(Ui.WaitFor(() => Marke(f, a) == "!", 20000));
                // A is also expected as the first row of the first table in the day's save list.
                Assert.Equal(a, Ui.Field<MP3List>(f, "saveliste").getList()[0].Rows[0]["File"]);

                // Pressing break again ends the break: B starts and Talk is enabled again.
                pause.PerformClick();
                Assert.True(p2.Active, "B startet");
                Assert.True(talk.Enabled, "Talk");
            });
        }
    
        /// <summary>Doppelklick auf die Zeile der Datei.</summary>
        private static void Doppelklick(DataGridView liste, string datei)
        {
            // The row is found by its File cell, and the click lands 5 pixels inside the cell of
            // column 1. Single throws if the file is not listed exactly once.
            int zeile = liste.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["File"].Value.ToString() == datei).Index;
            System.Drawing.Rectangle r = liste.GetCellDisplayRectangle(1, zeile, false);
            Ui.Raise(liste, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, r.X + 5, r.Y + 5, 0));
        }

        [Fact]
        public void MonitorPreListensFromTheListsWithItsVolumeAndEqAndHandsItsTrackToADeck()
        {
            StartTests.NeuerDatenordner();
            string musik = TestFiles.Folder();
            string a = TestFiles.Wav(musik, "a.wav", 15, artist: "A", title: "Eins");
            string b = TestFiles.Wav(musik, "b.wav", 15, artist: "B", title: "Zwei");
            StartTests.MitFenster(true, f =>
            {
                StartTests.Gruppe(f, "Mix", a, b);
                DataGridView liste = Ui.Field<DataGridView>(f, "dGVdateilist"), playlist = Ui.Field<DataGridView>(f, "dGVplaylist");
                BassControl mon = Ui.Field<BassControl>(f, "playerMon"), p1 = Ui.Field<BassControl>(f, "player1"), p2 = Ui.Field<BassControl>(f, "player2");

                // Doppelklick in der Dateiliste: hören, noch einmal: aus
                Doppelklick(liste, a);
                // A double click in the file list starts the monitor with that file.
                Assert.True(Ui.WaitFor(() => mon.Active && mon.Filename == a), "Monitor spielt");
                Ui.Pump(100);
                int voll = Pegel(mon);
                Assert.True(voll > 1000, voll.ToString());
                // der Monitormixer offen: seine Pegelanzeige geht mit dem Titel
                Ui.Field<ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup>(f, "btCollapseVol").PerformClick();
                Assert.True(Ui.WaitFor(() => Ui.Find<ProgressBar>(Ui.Field<Control>(f, "volumeEQControlMon"), "LevelL").Value > 1000), "Pegelanzeige des Monitors");
                Doppelklick(liste, a);
                // A second double click on the playing file stops the monitor.
                Assert.False(mon.Active);

                // Leertaste in der Dateiliste
                StartTests.Waehle(liste, b);
                // Space on the selected row starts pre-listening as well.
                Ui.Raise(liste, "OnKeyDown", new KeyEventArgs(Keys.Space));
                Assert.True(Ui.WaitFor(() => mon.Active && mon.Filename == b));

                // Lautstärke und EQ des Monitors
                VolumeEQControl regler = Ui.Field<VolumeEQControl>(f, "volumeEQControlMon");
                TrackBar lautstaerke = Ui.Find<TrackBar>(regler, "trackBar1");
                lautstaerke.Value = 50;
                // Setting Value does not raise Scroll, so OnScroll is raised by hand. Half volume
                // must give about half the full level measured on a, within 10 percent.
                Ui.Raise(lautstaerke, "OnScroll");
                Assert.True(Ui.WaitFor(() => Math.Abs(Pegel(mon) - voll / 2) < voll / 10, 5000), Pegel(mon).ToString());
                Ui.Find<Digijay.KnobControl>(regler, "BassKnob").Value = 60;
                Ui.Find<Digijay.KnobControl>(regler, "MidKnob").Value = 140;
                Ui.Find<Digijay.KnobControl>(regler, "TrebKnob").Value = 100;
                // The knob values 60, 140 and 100 are expected to give -6, 2 and -2 dB on EQ bands
                // 0, 5 and 8.
                float[] eq = mon.getEQgain();
                Assert.Equal(-6f, eq[0], 1);
                Assert.Equal(2f, eq[5], 1);
                Assert.Equal(-2f, eq[8], 1);

                // Doppelklick in der Playlist
                StartTests.Waehle(liste, a);
                // a is put in the playlist first, so it has a row there to double-click.
                Ui.Field<ToolStripMenuItem>(f, "alsNächstesLadenToolStripMenuItem").PerformClick();
                Doppelklick(playlist, a);
                Assert.True(Ui.WaitFor(() => mon.Active && mon.Filename == a));

                // das Monitormenü am Monitor: der Titel geht nach A, dann einer nach B
                Assert.Same(Ui.Field<ContextMenuStrip>(f, "cmsMonitor"), Ui.Field<Control>(f, "HGroupMixer").ContextMenuStrip);
                // toolStripMenuItem39 hands the monitor's track to deck A: the monitor stops, and
                // a is loaded there and put at the playlist's top.
                Ui.Field<ToolStripMenuItem>(f, "toolStripMenuItem39").PerformClick();
                Assert.False(mon.Active);
                Assert.Equal(a, p1.Filename);
                Assert.Equal(a, Playliste(f)[0]);
                Doppelklick(liste, b);
                Assert.True(Ui.WaitFor(() => mon.Active && mon.Filename == b));
                // toolStripMenuItem40 does the same for deck B.
                Ui.Field<ToolStripMenuItem>(f, "toolStripMenuItem40").PerformClick();
                Assert.False(mon.Active);
                Assert.Equal(b, p2.Filename);
                Assert.Equal(b, Playliste(f)[0]);
                Assert.True(Ui.WaitFor(() => p1.Ready && p2.Ready));
            });
        }
    }
}
