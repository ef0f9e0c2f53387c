using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DigiJay;
using Xunit;

namespace DigiJay.Tests
{
    public class EngineTests
    {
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
            foreach (BassControl p in new[] { p1, p2, mon })
            {
                p.Settings = settings;
                p.Device = 1;
                p.Speaker = 1;
                p.Audio = audio;
            }
            return audio;
        }

        private static BassControl Player()
        {
            BassControl p1, p2, mon;
            Audio(out p1, out p2, out mon);
            return p1;
        }

        private static void Laden(BassControl player, string file, bool bpm = false)
        {
            ManualResetEvent geladen = new ManualResetEvent(false);
            BassControl.AfterFileLoaded fertig = (s, e) => geladen.Set();
            player.FileLoaded += fertig;
            player.loadFile(file, bpm);
            Assert.True(geladen.WaitOne(10000));
            player.FileLoaded -= fertig;
            player.setVolume(1f, true);
            Thread.Sleep(60);
        }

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
            string wav = TestFiles.Wav(TestFiles.Folder(), null, 12, 124, "Moby", "Porcelain");
            BassControl player = Player();
            string bpm = null;
            player.BpmAnalyseFinished += (s, b) => bpm = b;
            ManualResetEvent geladen = new ManualResetEvent(false);
            player.FileLoaded += (s, e) => geladen.Set();

            player.loadFile(wav, true);

            Assert.True(geladen.WaitOne(10000));
            Assert.Equal(12.0, player.getLenght(), 2);
            Assert.Equal("Moby", player.MP3TAG.Interpret);
            Assert.Equal("Moby - Porcelain", player.Interpret_Titel);
            Assert.True(Warte(() => bpm != null, 20000));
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

            player.loadFile(Path.Combine(dir, "fehlt.wav"), false);
            Assert.Equal(1, fehler);
            player.loadFile(wma, false);
            Assert.True(Warte(() => fehler == 2));
            player.loadFile(kaputt, false);
            Assert.True(Warte(() => fehler == 3));
            Laden(player, wav);
            Assert.Equal(2.0, player.getLenght(), 2);
            Assert.True(player.Ready);
        }

        [Fact]
        public void PlayPauseStopSeekAndTempoMoveThePosition()
        {
            BassControl player = Player();
            Laden(player, TestFiles.Wav(TestFiles.Folder(), null, 10, 120, tagBpm: 120), true);
            player.setPosition(2.0);
            Assert.Equal(2.0, player.getPosition(), 2);

            player.Play();
            Thread.Sleep(500);
            player.Pause();
            double pos = player.getPosition();
            Assert.InRange(pos, 2.3, 2.8);
            Thread.Sleep(200);
            Assert.Equal(pos, player.getPosition());

            player.setTempo(50, 0);
            Assert.Equal(180f, player.BPM, 1);
            player.Play();
            Thread.Sleep(400);
            player.Pause();
            Assert.InRange(player.getPosition() - pos, 0.5, 0.75);
            player.Play();
            player.Stop(1.0);
            Assert.Equal(1.0, player.getPosition(), 2);
            Assert.False(player.Active);
        }
    }
}
