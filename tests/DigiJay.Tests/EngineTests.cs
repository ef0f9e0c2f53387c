/*
 * Plays generated WAV files through BassControl players wired to an AudioInOut. The tests check
 * loading, tags, tempo analysis, position, fades, loops, the device list, mixer routing and the
 * audio settings dialog. Audio builds three players on one settings object and one AudioInOut,
 * Laden blocks until a load has finished, and Warte polls a condition until a deadline. Timings
 * come from real playback, so positions and levels are checked against ranges rather than exact
 * values.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DigiJay;
using Xunit;

namespace DigiJay.Tests
{
    public class EngineTests
    {
        /// <summary>
        /// Every player gets this same array, holding one empty string, as its constructor
        /// arguments.
        /// </summary>
        private static readonly string[] args = { "" };

        /// <summary>Drei Player und AudioInOut, verbunden wie im Programm (DirectSound, Gerät 1).</summary>
        private static AudioInOut Audio(out BassControl p1, out BassControl p2, out BassControl mon)
        {
            ProgSettings settings = TestFiles.Settings();
            p1 = new BassControl(false, args);
            p2 = new BassControl(false, args);
            mon = new BassControl(true, args);
            AudioInOut audio = new AudioInOut(p1, p2, mon, settings);
            audio.ResetBass();
            audio.Init(IntPtr.Zero);
            // Each of the three players, the monitor one included, gets the shared settings,
            // device 1, speaker 1 and the audio object; AudioInOut already received them in its
            // constructor.
            foreach (BassControl p in new[] { p1, p2, mon })
            {
                p.Settings = settings;
                p.Device = 1;
                p.Speaker = 1;
                p.Audio = audio;
            }
            return audio;
        }

        /// <summary>
        /// Only the first player is returned, but the other two are still built so that AudioInOut
        /// has its full set, as in Audio.
        /// </summary>
        private static BassControl Player()
        {
            BassControl p1, p2, mon;
            Audio(out p1, out p2, out mon);
            return p1;
        }

        private static void Laden(BassControl player, string file, bool bpm = false)
        {
            // The handler is attached before loadFile, so a load that finishes quickly still sets
            // the event; if it never does within 10 s, the assert fails.
            ManualResetEvent geladen = new ManualResetEvent(false);
            BassControl.AfterFileLoaded fertig = (s, e) => geladen.Set();
            player.FileLoaded += fertig;
            player.loadFile(file, bpm);
            Assert.True(geladen.WaitOne(10000));
            // Detaching keeps handlers from piling up when a test loads several files on the same
            // player.
            player.FileLoaded -= fertig;
            // Full volume is set after every load, before the test starts playing.
            player.setVolume(1f, true);
            Thread.Sleep(60);
        }

        /// <summary>
        /// Returns false on timeout instead of throwing, so the caller's Assert.True reports the
        /// failure. The condition is checked first before any sleep, then every 10 ms against the
        /// wall clock.
        /// </summary>
        private static bool Warte(Func<bool> bedingung, int ms = 5000)
        {
            DateTime ende = DateTime.Now.AddMilliseconds(ms);
            while (!bedingung())
            {
                if (DateTime.Now > ende) return false;
                Thread.Sleep(10);
            }
            return true;
        }

        [Fact]
        public void LoadReadsLengthTagAndTempo()
        {
            // A 12 s file with 124 BPM and the given artist and title, going by the asserts below;
            // the true passed to Laden asks for a tempo analysis.
            string wav = TestFiles.Wav(TestFiles.Folder(), null, 12, 124, "Moby", "Porcelain");
            BassControl player = Player();
            string bpm = null;
            player.BpmAnalyseFinished += (s, b) => bpm = b;
            Laden(player, wav, true);
            Assert.Equal(12.0, player.getLenght(), 2);
            Assert.Equal("Moby", player.MP3TAG.Interpret);
            // Interpret_Titel joins artist and title with " - ".
            Assert.Equal("Moby - Porcelain", player.Interpret_Titel);
            Assert.True(Warte(() => bpm != null, 20000));
            // The analysed tempo arrives as a string formatted in the current culture, so it is
            // parsed with the same culture. Both it and the BPM property must fall within one beat
            // of 124.
            Assert.InRange(float.Parse(bpm, CultureInfo.CurrentCulture), 123f, 125f);
            Assert.InRange(player.BPM, 123f, 125f);
            Assert.True(player.AnalyseBPM);
        }

        [Fact]
        public void LoadErrorsAreReportedAndTheNextFileStillLoads()
        {
            string dir = TestFiles.Folder(), wav = TestFiles.Wav(dir, null, 2);
            string wma = Path.Combine(dir, "x.wma"), kaputt = Path.Combine(dir, "x.mp3");
            File.WriteAllBytes(wma, new byte[4000]);
            File.WriteAllText(kaputt, "kein mp3");
            BassControl player = Player();
            int fehler = 0;
            player.OnLoadError += (s, text, file) => fehler++;

            // A missing file is reported before loadFile returns, so fehler is checked without
            // waiting.
            player.loadFile(Path.Combine(dir, "fehlt.wav"), false);
            Assert.Equal(1, fehler);
            // The zero-filled .wma and the text file named .mp3 are reported later, hence the
            // polling.
            player.loadFile(wma, false);
            Assert.True(Warte(() => fehler == 2));
            player.loadFile(kaputt, false);
            Assert.True(Warte(() => fehler == 3));
            // After three failed loads, the same player still loads a good file and becomes Ready.
            Laden(player, wav);
            Assert.Equal(2.0, player.getLenght(), 2);
            Assert.True(player.Ready);
        }

        [Fact]
        public void PlayPauseStopSeekAndTempoMoveThePosition()
        {
            BassControl player = Player();
            // The tag BPM of 120 is the base for the tempo change below.
            Laden(player, TestFiles.Wav(TestFiles.Folder(), null, 10, 120, tagBpm: 120), true);
            player.setPosition(2.0);
            Assert.Equal(2.0, player.getPosition(), 2);

            player.Play();
            Thread.Sleep(500);
            player.Pause();
            double pos = player.getPosition();
            // Playing for 500 ms from 2.0 should land between 2.3 and 2.8, and while paused the
            // position must not move.
            Assert.InRange(pos, 2.3, 2.8);
            Thread.Sleep(200);
            Assert.Equal(pos, player.getPosition());

            // setTempo(50, 0) raises 120 BPM to 180, by half. At that rate, 400 ms of play covers
            // about 0.6 s of the song, checked as 0.5 to 0.9.
            player.setTempo(50, 0);
            Assert.Equal(180f, player.BPM, 1);
            player.Play();
            Thread.Sleep(400);
            player.Pause();
            Assert.InRange(player.getPosition() - pos, 0.5, 0.9);
            player.Play();
            // Stop with a position moves to 1.0 and leaves the player inactive, even straight
            // after Play.
            player.Stop(1.0);
            Assert.Equal(1.0, player.getPosition(), 2);
            Assert.False(player.Active);
        }
        [Fact]
        public void FadeReachesItsVolumeAndFadeAndStopStops()
        {
            BassControl player = Player();
            Laden(player, TestFiles.Wav(TestFiles.Folder(), null, 10));
            int pegel = 0, naechster = 0;
            // Only the left level is kept.
            player.PLM_Notify += (s, l, r) => pegel = l;
            player.OnLoadNext += s => naechster++;
            // geladen, während der Monitor (stummschaltend) läuft: danach spielt der Player wieder laut
            player.Settings.MuteOnMonitor = true;
            player.MonitoringStart();
            int geladen = 0;
            player.FileLoaded += (s, e) => geladen++;
            // The reload counts FileLoaded itself rather than using Laden, which would also set
            // full volume.
            player.loadFile(player.Filename, false);
            Assert.True(Warte(() => geladen == 1));
            player.MonitoringStop();
            player.Play();
            // A level over 3000 shows the player is loud again after the muted reload.
            Assert.True(Warte(() => pegel > 3000));
            int voll = pegel;

            player.Fade(0.25f, 0.3);
            Thread.Sleep(500);
            // Fading to 0.25 over 0.3 s, then waiting 0.5 s, leaves the level near a quarter of
            // full. For example, with a full level of 8000 it must lie between 1940 and 2060.
            Assert.InRange(pegel, voll / 4 - 60, voll / 4 + 60);

            // FadeAndStop to 0 announces the next song once through OnLoadNext within 2 s, and
            // afterwards the position stays still.
            player.FadeAndStop(0f, 0.3);
            Assert.True(Warte(() => naechster == 1, 2000));
            double pos = player.getPosition();
            Thread.Sleep(200);
            Assert.Equal(pos, player.getPosition());
        }

        [Fact]
        public void FadePointAndEndAreSignalled()
        {
            BassControl player = Player();
            Laden(player, TestFiles.Wav(TestFiles.Folder(), null, 4));
            // The test waits for the wave render to finish before setting up the fade and playing.
            player.RenderWave(false, Color.White, 0.2f, false);
            Assert.True(Warte(() => player.Renderfinished));
            double fade = -1;
            bool naechster = false;
            player.FadeStart += (s, e) => fade = player.getPosition();
            player.OnLoadNext += s => naechster = true;

            // With a fade time of 1.0 s on a 4 s file, FadeStart is expected near 3 s, one fade
            // time before the end, and OnLoadNext follows at the end. Starting at 2.5 keeps the
            // wait short.
            player.Fadetime = 1.0;
            player.setPosition(2.5);
            player.Play();

            Assert.True(Warte(() => naechster, 3000));
            Assert.InRange(fade, 2.9, 3.2);
        }

        [Fact]
        public void LoopJumpsBackAtLoopOut()
        {
            BassControl player = Player();
            Laden(player, TestFiles.Wav(TestFiles.Folder(), null, 5));
            // The loop from 1.0 to 1.5 s keeps the position inside it through 1.2 s of play. After
            // unLoop, 0.6 s more carries it past 1.5.
            player.Loop(1.0, 1.5, true);
            player.Play();
            Thread.Sleep(1200);
            Assert.InRange(player.getPosition(), 1.0, 1.5);
            player.unLoop();
            Thread.Sleep(600);
            Assert.True(player.getPosition() > 1.5);

            // BPM aus dem Tag, aber keine Schläge in der stillen Welle: Beat-Sync läuft ohne Absturz
            string still = TestFiles.Wav(TestFiles.Folder(), null, 5);
            // The file keeps its leading 44 bytes and everything after them is replaced by 5 *
            // 44100 * 4 zero bytes, giving the silent wave.
            File.WriteAllBytes(still, File.ReadAllBytes(still).Take(44).Concat(new byte[5 * 44100 * 4]).ToArray());
            // The tag gets 120 BPM after the bytes are rewritten, so a tempo is known while the
            // audio holds no beats.
            using (TagLib.File f = TagLib.File.Create(still)) { f.Tag.BeatsPerMinute = 120; f.Save(); }
            Laden(player, still, true);
            player.RenderWave(false, Color.White, 0.2f, false);
            Assert.True(Warte(() => player.Renderfinished && player.BPM > 0));
            Thread.Sleep(100);
            // There is no assert here: the test passes when arming and positioning the beat sync
            // throw nothing, once the tempo is known and the render is done.
            player.ArmForBeatSync();
            player.SetBeatsyncPos();
        }

        [Fact]
        public void AudioInOutListsTheDeviceAndRoutesTheDecksThroughAsio()
        {
            BassControl p1, p2, mon;
            AudioInOut audio = Audio(out p1, out p2, out mon);
            // DevicesInfo holds a name and an output count in turn, here two devices with two
            // outputs each; the Audiosetting test below builds on the same layout.
            Assert.Equal(new[] { "No sound", "2", "Stand-in output (silent)", "2" }, audio.DevicesInfo);
            try
            {
                // The finally block undoes this setup with ResetBass and setDriver(0), even when
                // an assert fails.
                audio.InitAISO();
                // After InitAISO, each player is put on device 0; the asserts below show that p2
                // then plays through output mix1.
                foreach (BassControl p in new[] { p1, p2, mon }) p.Device = 0;
                audio.Input.InputEnabled = true;
                audio.Input.InChannel = audio.Input.Speaker = 1;
                audio.CreateMixer();
                Laden(p2, TestFiles.Wav(TestFiles.Folder(), null, 5));
                // p2's stream is passed to the audio object only after the mixer exists and Laden
                // has returned.
                audio.SetStreamPlayer2(p2.Stream);
                int pegel = 0;
                p2.PLM_Notify += (s, l, r) => pegel = l;

                p2.Play();
                Thread.Sleep(400);

                Assert.Equal(AudioInOut.Output.mix1, p2.Output);
                Assert.InRange(p2.getPosition(), 0.3, 0.6);
                Assert.True(pegel > 0);
                // A positive length on the input stream shows that the input, enabled on channel
                // 1, was created together with the mixer.
                Assert.True(Un4seen.Bass.Bass.BASS_ChannelGetLength(audio.Input.Stream) > 0);
            }
            finally
            {
                audio.ResetBass();
                audio.setDriver(0);
            }
        }

        [Fact]
        public void AudiosettingSavesDeviceChannelAndBuffer()
        {
            BassControl p1, p2, mon;
            AudioInOut audio = Audio(out p1, out p2, out mon);
            // Setting device 0 first makes choosing index 1 in the dialog a real change that the
            // save must write.
            p1.Device = 0;
            Ui.Run(() =>
            {
                using (Audiosetting dialog = new Audiosetting(p1.Settings, audio, audio.DevicesInfo, p1, p2, mon, args, IntPtr.Zero))
                {
                    dialog.Show();
                    Func<string, Control> feld = name => dialog.Controls.Find(name, true)[0];
                    ((ComboBox)feld("cBPlayer1_device")).SelectedIndex = 1;
                    // Device index 1 has an output count of "2", which the channel box offers as
                    // the single pair "1/2".
                    Assert.Equal(new object[] { "1/2" }, ((ComboBox)feld("cBPlayer1_kanal")).Items.Cast<object>());
                    ((ComboBox)feld("cBPlayer1_kanal")).SelectedIndex = 0;
                    foreach (string name in new[] { "numUpDownBuffer1", "numUpDownBuffer2", "numUpDownBuffer3" })
                        ((NumericUpDown)feld(name)).Value = 300;
                    ((Button)feld("kButtonsave")).PerformClick();
                }
            });
            // Channel index 0, the pair "1/2", is saved as speaker 1.
            Assert.Equal(1, p1.Device);
            Assert.Equal(1, p1.Speaker);
            Assert.Equal(300, audio.Buffer);

            // one buffer for all outputs: the box changed is saved; a device with a single output offers that channel
            Ui.Run(() =>
            {
                // The extra pair adds a third device, "Mono", with one output, at index 2.
                using (Audiosetting dialog = new Audiosetting(p1.Settings, audio, audio.DevicesInfo.Concat(new[] { "Mono", "1" }).ToArray(), p1, p2, mon, args, IntPtr.Zero))
                {
                    dialog.Show();
                    Func<string, Control> feld = name => dialog.Controls.Find(name, true)[0];
                    ((NumericUpDown)feld("numUpDownBuffer1")).Value = 400;
                    ((ComboBox)feld("cBPlayer2_device")).SelectedIndex = 2;
                    // A device with one output lists that output alone, "1", instead of a pair.
                    Assert.Equal(new object[] { "1" }, ((ComboBox)feld("cBPlayer2_kanal")).Items.Cast<object>());
                    ((Button)feld("kButtonsave")).PerformClick();
                }
            });
            // Only the first buffer box was changed, and its 400 is the one buffer saved for all
            // outputs.
            Assert.Equal(400, audio.Buffer);
            Assert.Equal(2, p2.Device);
        }
    }
}
