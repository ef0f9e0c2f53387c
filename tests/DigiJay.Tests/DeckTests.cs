/*
 * Drives one PlayerControl deck through its controls as a user would, with real playback through
 * BASS. Each test runs inside Ui.Run, builds the deck with Aufbau, loads a generated WAV with
 * Laden and waits until the player is ready and the BPM label matches, then presses controls
 * looked up by name. Mouse and click handlers are raised by invoking the controls' non-public
 * OnXxx methods through reflection, each followed by Ui.Pump. Results are read from the
 * BassControl (position, cue and loop points, rate, level) and from label texts. The CueList and
 * ProgSettings fields are handed to the deck, so the test sees the deck's changes and can change
 * settings under it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using DigiJay;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Fx;
using Xunit;

namespace DigiJay.Tests
{
    public class DeckTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so these fields, the cue list
        /// and the settings start fresh every time.
        /// </summary>
        private Form form;
        private PlayerControl deck;
        private BassControl player, mon;
        private readonly CueList cues = new CueList();
        private readonly ProgSettings settings = TestFiles.Settings();

        /// <summary>Ein Deck wie im Hauptfenster: drei Player, AudioInOut, SetPlayer, Standardeinstellungen.</summary>
        private void Aufbau()
        {
            string[] args = { "" };
            form = new Form { Width = 400, Height = 260 };
            player = new BassControl(false, args);
            BassControl p2 = new BassControl(false, args);
            mon = new BassControl(true, args);
            AudioInOut audio = new AudioInOut(player, p2, mon, settings);
            // The three players are reset and initialised on the form's handle before the deck is
            // attached to the first one.
            audio.ResetBass();
            audio.Init(form.Handle);
            deck = new PlayerControl();
            form.Controls.Add(deck);
            deck.SetPlayer(PlayerControl.Player.player1, player, mon, settings, cues);
            foreach (BassControl p in new[] { player, p2, mon })
            {
                // All three start on device and speaker 1; the monitor test moves the monitor to
                // speaker 2 to make it a separate output.
                p.Device = p.Speaker = 1;
                p.Settings = settings;
                p.Audio = audio;
            }
            // The fader tests rely on this range: value 100 gives rate 1.1 normally, and 300 does
            // with the pitch inverted.
            settings.Tempomax = 20;
            settings.Pitchmax = 10;
            // The mode button cycles from here through Pitch, Tem/Pit and back to Tempo, the order
            // checked in the fader test.
            deck.TempoMode = "Tempo";
            deck.VolumeControl.Volume = 1f;
            // These two calls apply the settings to the deck; tests call them again after changing
            // settings so the change takes effect.
            deck.CheckMonitorPlayer();
            deck.SetPlayerMode();
            form.Show();
        }

        private void Ende()
        {
            player.Stop(0);
            form.Close();
        }

        private T C<T>(string name) where T : Control
        {
            // The true argument also searches nested controls; if nothing matches, indexing the
            // empty array throws, and a wrong type fails the cast.
            return (T)deck.Controls.Find(name, true)[0];
        }

        private string Text(string label)
        {
            return C<Control>(label).Text;
        }

        private static void Ereignis(Control c, string methode, EventArgs e)
        {
            // NonPublic | Instance finds the protected OnXxx method, so the event is raised as if
            // Windows had sent it; the pump then lets queued follow-up work run before state is
            // read.
            c.GetType().GetMethod(methode, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
            Ui.Pump(60);
        }

        private static void Maus(Control c, string was, int x = 1, int klicks = 1)
        {
            // Left button, y fixed at 1, no wheel delta; x lets a click on the waveform choose a
            // position and klicks lets a caller send a double click.
            Ereignis(c, "OnMouse" + was, new MouseEventArgs(MouseButtons.Left, klicks, x, 1, 0));
        }

        /// <summary>Ein Klick mit der Maus: drücken, Click, loslassen.</summary>
        private void Klick(string name, int x = 1)
        {
            Control c = C<Control>(name);
            Maus(c, "Down", x);
            // Only buttons get a Click between down and up; other controls such as the waveform
            // picture box react to the mouse events alone.
            if (c is Button b) b.PerformClick();
            Maus(c, "Up", x);
        }

        /// <summary>Wählt einen Eintrag im Kontextmenü des Knopfs.</summary>
        private void Menue(string knopf, string eintrag)
        {
            // Items is indexed by the item's Name, not its text.
            C<Control>(knopf).ContextMenuStrip.Items[eintrag].PerformClick();
            Ui.Pump(60);
        }

        /// <summary>Klickt die Wellenform-Übersicht an der Stelle der Sekunde an.</summary>
        private void Welle(double sekunde)
        {
            Control welle = C<Control>("pbWave1");
            // x = round(seconds / length × width): with an 8-second file and a 400-pixel control,
            // 2.0 s gives x = 100. This pixel rounding is why positions are compared to one or two
            // decimals.
            Klick("pbWave1", (int)Math.Round(sekunde / player.getLenght() * welle.Width));
        }

        private void Laden(string wav, bool bpm = true)
        {
            player.loadFile(wav, true);
            // Without a beat in the file BPM can stay 0, so those callers pass false; the label
            // check makes sure the deck has shown the values too.
            Assert.True(Ui.WaitFor(() => player.Ready && player.Renderfinished && (!bpm || player.BPM > 0) && Text("lbBPM1") == player.BPM.ToString("##0.0")));
            Ui.Pump(150);
        }

        /// <summary>Macht den Anfang der WAV (ohne Tags) still.</summary>
        private static string Stille(string wav, double sekunden)
        {
            // OpenWrite keeps the length of the file; skipping 44 bytes passes the plain RIFF
            // header, and 4 bytes per frame at 44100 Hz zeroes 16-bit stereo, so 0.5 s would clear
            // 22050 × 4 = 88200 bytes.
            using (FileStream f = File.OpenWrite(wav))
            {
                f.Position = 44;
                f.Write(new byte[(int)(sekunden * 44100) * 4], 0, (int)(sekunden * 44100) * 4);
            }
            return wav;
        }

        private int Pegel()
        {
            // BASS packs the left level into the low word and the right into the high word, so
            // only the left channel is read.
            return Utils.LowWord32(Bass.BASS_ChannelGetLevel(player.Stream));
        }

        [Fact]
        public void LoadingShowsArtistTitleLengthAndBpm()
        {
            string wav = TestFiles.Wav(TestFiles.Folder(), null, 8, 120, "Moby", "Porcelain");
            Ui.Run(() =>
            {
                Aufbau();
                Laden(wav);
                Assert.Equal("Moby", Text("lbInterpret1"));
                Assert.Equal("Porcelain", Text("lbTitel1"));
                // The time label starts with the full length; clicking it switches to the elapsed
                // time, which is zero before playback.
                Assert.Equal("00:08.00", Text("lbtime1"));
                Assert.InRange(player.BPM, 119.5f, 120.5f);
                Assert.Equal(player.BPM.ToString("##0.0"), Text("lbBPM1"));
                Assert.NotNull(C<PictureBox>("pbWave1").Image);
                Ereignis(C<Control>("lbtime1"), "OnClick", EventArgs.Empty);
                Assert.Equal("Elapsed", Text("lbremaining1"));
                Assert.Equal("00:00.00", Text("lbtime1"));
                // Clicking the BPM label must both relabel it and turn on live BPM in the player.
                Ereignis(C<Control>("lbBPM1"), "OnClick", EventArgs.Empty);
                Assert.Equal("LiveBPM", Text("lbBPM_Text1"));
                Assert.True(player.Livebpm);
                Ende();
            });
        }

        [Fact]
        public void PlayPausesStopReturnsToTheCuePointCuePlayPlaysWhileHeld()
        {
            string wav = Stille(TestFiles.Wav(TestFiles.Folder(), null, 6, 120), 0.3);
            Ui.Run(() =>
            {
                Aufbau();
                settings.Cuepoints = true;
                Laden(wav);
                double cue = player.CUE_IN;
                // With cue points on, the cue lands just after the 0.3 s of silence, and loading
                // leaves the player parked on it.
                Assert.InRange(cue, 0.4, 0.5);
                Assert.Equal(cue, player.getPosition(), 2);

                Klick("kButtonplay1");
                Assert.True(player.Active);
                Assert.True(Ui.WaitFor(() => Text("kButtonplay1") == "Pause"));
                Ui.Pump(400);
                Klick("kButtonplay1");
                Assert.False(player.Active);
                Assert.True(Ui.WaitFor(() => Text("kButtonplay1") == "Play"));
                // After about 400 ms of play the position has moved 0.3 to 0.8 s past the cue;
                // Stop must then return exactly to it.
                Assert.InRange(player.getPosition(), cue + 0.3, cue + 0.8);

                Klick("kButtonstop1");
                Assert.Equal(cue, player.getPosition(), 2);

                Welle(3.0);
                // Holding Cue plays from the clicked spot; releasing it stops and jumps back to
                // where it started, 3.0 s.
                Maus(C<Control>("kButtonCue1"), "Down");
                Assert.True(player.Active);
                Ui.Pump(400);
                Assert.InRange(player.getPosition(), 3.2, 3.8);
                Maus(C<Control>("kButtonCue1"), "Up");
                Assert.False(player.Active);
                Assert.Equal(3.0, player.getPosition(), 1);
                Ende();
            });
        }

        [Fact]
        public void HotCueAndStoredLoopAreKeptInTheCueListAndRecalled()
        {
            string wav = TestFiles.Wav(TestFiles.Folder(), null, 8, 120);
            Ui.Run(() =>
            {
                Aufbau();
                Laden(wav);
                Welle(2.0);
                double cue = deck.Position;
                // The menu item stores the current position as the first hot cue in the shared
                // CueList.
                Menue("kcCue1", "positionAlsCueSetzenToolStripMenuItem");
                Assert.Equal(cue, cues.getCuePoints(wav)[0], 6);

                Welle(3.0);
                Klick("kcButtonLoopIn1");
                double ein = player.LoopIn;
                Welle(4.0);
                Klick("kcButtonLoopOut1");
                double aus = player.LoopOut;
                // Waveform clicks at 3 s and 4 s give a loop of about one second, which the Save
                // menu writes as the first loop pair.
                Assert.InRange(aus - ein, 0.9, 1.1);
                Menue("kcLoop1", "tsmSaveLoop");
                Assert.Equal(ein, cues.getLoops(wav)[0], 6);
                Assert.Equal(aus, cues.getLoops(wav)[1], 6);

                Laden(wav);
                Welle(6.0);
                // After reloading, Cue goes to the stored hot cue rather than to the 6 s just
                // clicked.
                Maus(C<Control>("kButtonCue1"), "Down");
                Assert.InRange(player.getPosition(), cue, cue + 0.2);
                Maus(C<Control>("kButtonCue1"), "Up");

                // A double click (klicks 2) on the loop button recalls the stored loop; 15 × 100
                // ms of play must stay between its points.
                Maus(C<Control>("kcLoop1"), "Down", 1, 2);
                Welle(ein);
                Klick("kButtonplay1");
                for (int i = 0; i < 15; i++)
                {
                    Ui.Pump(100);
                    Assert.InRange(player.getPosition(), ein - 0.05, aus + 0.05);
                }
                Ende();
            });
        }

        [Fact]
        public void ScrubMovesThePausedPlayerAndPitchBendSlidesItsSpeed()
        {
            string wav = TestFiles.Wav(TestFiles.Folder(), null, 8, 120);
            Ui.Run(() =>
            {
                Aufbau();
                Laden(wav);
                Welle(4.0);
                double pos = player.getPosition();
                Maus(C<Control>("kButtonspulenforwardP1"), "Down");
                Ui.Pump(400);
                Maus(C<Control>("kButtonspulenforwardP1"), "Up");
                // Holding a scrub button for about 400 ms moves the paused player more than 0.2 s,
                // and the deck's Position must follow.
                Assert.True(player.getPosition() > pos + 0.2);
                pos = player.getPosition();
                Maus(C<Control>("kButtonspulenbackP1"), "Down");
                Ui.Pump(400);
                Maus(C<Control>("kButtonspulenbackP1"), "Up");
                Assert.True(player.getPosition() < pos - 0.2);
                Assert.Equal(player.getPosition(), deck.Position);

                Klick("kButtonplay1");
                Maus(C<Control>("kbuttonPitchB1_up"), "Down");
                // Pressing pitch bend starts a frequency slide; after release the slide has to end
                // within a second.
                Assert.True(Bass.BASS_ChannelIsSliding(player.Stream, BASSAttribute.BASS_ATTRIB_FREQ));
                Maus(C<Control>("kbuttonPitchB1_up"), "Up");
                Assert.True(Ui.WaitFor(() => !Bass.BASS_ChannelIsSliding(player.Stream, BASSAttribute.BASS_ATTRIB_FREQ), 1000));
                Ende();
            });
        }

        [Fact]
        public void AutoLoopHalvedAndMovedByABeatPlaysBetweenItsPoints()
        {
            string wav = TestFiles.Wav(TestFiles.Folder(), null, 8, 120);
            Ui.Run(() =>
            {
                Aufbau();
                Laden(wav);
                Welle(1.0);
                Klick("kcButtonLoop1");
                // At 120 BPM one beat is 0.5 s, so the automatic loop of 2.0 s spans four beats;
                // halving gives 1.0 s, shown as 2 beats.
                Assert.Equal(2.0, player.LoopOut - player.LoopIn, 2);
                Assert.True(C<Control>("kbuttonBeatForward1").Enabled);
                Maus(C<Control>("kbuttonLoop1_halbe"), "Down");
                Assert.Equal("2", Text("lbBeat1"));
                double ein = player.LoopIn;
                Maus(C<Control>("kbuttonBeatForward1"), "Down");
                // Beat forward moves the loop by one beat, 0.5 s, and keeps its length.
                Assert.Equal(ein + 0.5, player.LoopIn, 1);
                Assert.Equal(1.0, player.LoopOut - player.LoopIn, 2);

                Klick("kButtonplay1");
                for (int i = 0; i < 15; i++)
                {
                    Ui.Pump(100);
                    Assert.InRange(player.getPosition(), player.LoopIn - 0.05, player.LoopOut + 0.05);
                }
                Ende();
            });
        }

        [Fact]
        public void TempoFaderSetsRateAndBpmAndTPKeepsTheTempo()
        {
            string wav = TestFiles.Wav(TestFiles.Folder(), null, 8, 120);
            Ui.Run(() =>
            {
                Aufbau();
                Laden(wav);
                float bpm = player.BPM;
                KryptonTrackBar fader = deck.TbTempo;
                fader.Value = 100;
                Assert.Equal(1.1f, BassFx.BASS_FX_TempoGetRateRatio(player.Stream), 3);
                // A rate of 1.1 scales the shown BPM by the same factor and the tempo label reads
                // 10.0%.
                Assert.Equal((bpm * 1.1f).ToString("##0.0"), Text("lbBPM1"));
                Assert.Equal(10f.ToString("#0.0") + "%", Text("lbTemptxt1"));

                string[] modi = { "Pitch", "Tem/Pit", "Tempo" };
                foreach (string modus in modi)
                {
                    C<Button>("kButtontempo1").PerformClick();
                    Assert.Equal(modus, Text("lbtempo1"));
                    // Each mode change must keep the rate near 1.1 and leave the fader where it
                    // was; the percent label is not checked in Pitch mode.
                    if (modus != "Pitch") Assert.Equal(10f.ToString("#0.0") + "%", Text("lbTemptxt1"));
                    Assert.InRange(BassFx.BASS_FX_TempoGetRateRatio(player.Stream), 1.099f, 1.12f);
                }
                Assert.Equal(100, fader.Value);
                Ende();
            });
        }

        [Fact]
        public void WaveformClickSeeksAndTheMixerReachesThePlayer()
        {
            string wav = TestFiles.Wav(TestFiles.Folder(), null, 8);
            Ui.Run(() =>
            {
                Aufbau();
                Laden(wav, false);
                Welle(5.0);
                Assert.Equal(5.0, player.getPosition(), 1);

                deck.VolumeControl.KillBass();
                // KillBass sets the first four EQ bands to -12 and leaves the next two at 0.
                Assert.Equal(new float[] { -12, -12, -12, -12, 0, 0 }, new ArraySegment<float>(player.getEQgain(), 0, 6));

                Klick("kButtonplay1");
                int voll = Pegel();
                TrackBar volume = (TrackBar)deck.VolumeControl.Controls.Find("trackBar1", true)[0];
                volume.Value = 50;
                Ereignis(volume, "OnScroll", EventArgs.Empty);
                // Half volume halves the level, within 50 either way.
                Assert.InRange(Pegel(), voll / 2 - 50, voll / 2 + 50);

                // With the monitor on another speaker and MuteOnMonitor set, switching the deck to
                // monitoring mutes it (level 0), and a second click restores the halved level.
                mon.Speaker = 2;
                settings.MuteOnMonitor = true;
                deck.CheckMonitorPlayer();
                Klick("kcButtonMon1");
                Assert.True(C<Control>("pBoxMute1").Visible);
                Assert.Equal(0, Pegel());
                Klick("kcButtonMon1");
                Assert.InRange(Pegel(), voll / 2 - 50, voll / 2 + 50);
                Ende();
            });
        }

        [Fact]
        public void DenonStopStopsAtTheHotCueOrWhenHeldAtTheCuePointAndCuePlayKeepsPlaying()
        {
            string wav = Stille(TestFiles.Wav(TestFiles.Folder(), null, 6, 120), 0.3);
            Ui.Run(() =>
            {
                Aufbau();
                settings.Cuepoints = true;
                Laden(wav);
                double cue = player.CUE_IN;
                Welle(3.0);
                double hot = deck.Position;
                Menue("kcCue1", "positionAlsCueSetzenToolStripMenuItem");
                settings.Denon = true;
                deck.SetPlayerMode();
                // In Denon mode the stop button turns into CUE after SetPlayerMode.
                Assert.Equal("CUE", Text("kButtonstop1"));

                Klick("kButtonplay1");
                Ui.Pump(300);
                Klick("kButtonstop1");
                Assert.False(player.Active);
                // A short press stops at the hot cue; held for 1.2 s it stops at the loaded cue
                // point instead, and Cue then plays on from the hot cue.
                Assert.Equal(hot, player.getPosition(), 2);

                Klick("kButtonplay1");
                Ui.Pump(300);
                Maus(C<Control>("kButtonstop1"), "Down");
                Ui.Pump(1200);
                Maus(C<Control>("kButtonstop1"), "Up");
                Assert.False(player.Active);
                Assert.Equal(cue, player.getPosition(), 2);

                Klick("kButtonCue1");
                Assert.True(player.Active);
                Assert.InRange(player.getPosition(), hot, hot + 0.3);
                Ende();
            });
        }

        [Fact]
        public void InvertedFaderKeepsItsTempoThroughTheModesAndChangedSettings()
        {
            string wav = TestFiles.Wav(TestFiles.Folder(), null, 8, 120);
            Ui.Run(() =>
            {
                Aufbau();
                settings.InvertPitch = true;
                Laden(wav);
                // With inversion on, 300 is the value that gives rate 1.1; three mode clicks
                // return to the first mode and must keep both rate and fader value.
                deck.TbTempo.Value = 300;
                Assert.Equal(1.1f, BassFx.BASS_FX_TempoGetRateRatio(player.Stream), 3);
                for (int i = 0; i < 3; i++)
                {
                    C<Button>("kButtontempo1").PerformClick();
                    Assert.InRange(BassFx.BASS_FX_TempoGetRateRatio(player.Stream), 1.099f, 1.13f);
                }
                Assert.Equal(300, deck.TbTempo.Value);
                // Lowering Tempomax to 8 takes effect through SetPlayerMode: the label shows 8.0%
                // and the fader's Maximum becomes 160.
                settings.Tempomax = 8;
                deck.SetPlayerMode();
                Assert.Equal(8f.ToString("#0.0") + "%", Text("lbTemptxt1"));
                Assert.Equal(160, deck.TbTempo.Maximum);
                Ende();
            });
        }

        [Fact]
        public void AMissingFileShowsThatNoSoundIsLoaded()
        {
            string wav = TestFiles.Wav(TestFiles.Folder(), null, 4, 120, "Air", "Alpha");
            Ui.Run(() =>
            {
                Aufbau();
                // Loading a path that does not exist must show the placeholder texts, both before
                // any file and after a good one, where the time is reset too.
                player.loadFile(wav + ".weg", true);
                Assert.Equal("no Sound loaded", Text("lbInterpret1"));
                Laden(wav);
                Assert.Equal("Air", Text("lbInterpret1"));
                player.loadFile(wav + ".weg", true);
                Assert.Equal("no Sound loaded", Text("lbInterpret1"));
                Assert.Equal("please drag a song", Text("lbTitel1"));
                Assert.Equal("--:--:--", Text("lbtime1"));
                form.Close();
            });
        }
    }
}
