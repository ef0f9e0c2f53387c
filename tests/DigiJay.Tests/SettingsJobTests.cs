using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using DigiJay;
using Xunit;
using Xunit.Abstractions;

namespace DigiJay.Tests
{
    /// <summary>The settings, the view and the notes of the main window, driven from its menus and buttons.</summary>
    public class SettingsJobTests
    {
        private readonly ITestOutputHelper o;
        public SettingsJobTests(ITestOutputHelper o) { this.o = o; }

        private static ToolStripMenuItem Menu(Form1 f, string name)
        {
            return Ui.Field<ToolStripMenuItem>(f, name);
        }

        private static IEnumerable<Control> Alle(Control c)
        {
            yield return c;
            foreach (Control k in c.Controls)
                foreach (Control x in Alle(k)) yield return x;
        }

        /// <summary>The button of that text in the window.</summary>
        private static Action<Form> Knopf(string text)
        {
            return f => Alle(f).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        /// <summary>The windows that open next, one after the other, are handed to the steps in turn.</summary>
        private static void Nacheinander(params Action<Form>[] schritte)
        {
            HashSet<Form> bekannt = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            int i = 0;
            Timer t = new Timer { Interval = 100 };
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (!bekannt.Contains(f) && f.Visible)
                    {
                        bekannt.Add(f);
                        if (++i == schritte.Length) t.Stop();
                        schritte[i - 1](f);
                        return;
                    }
            };
            t.Start();
        }

        /// <summary>A key pressed and let go on the main window, as the keyboard sends it.</summary>
        private static void Taste(Form1 f, Keys key)
        {
            Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo post = xplat.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            foreach (int m in new[] { 0x100, 0x101 })
                post.Invoke(null, new object[] { f.Handle, Enum.ToObject(msg, m), (IntPtr)(int)key, IntPtr.Zero });
            Ui.Pump(200);
        }

        private static void Laden(Form1 f, string datei)
        {
            Ui.Raise(Ui.Field<Control>(f, "playerControl1"), "OnDragDrop",
                new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { datei }), 0, 0, 0, DragDropEffects.All, DragDropEffects.Link));
            BassControl p1 = Ui.Field<BassControl>(f, "player1");
            Assert.True(Ui.WaitFor(() => p1.Ready && p1.Filename == datei));
        }

        private static string Config(string daten)
        {
            return File.ReadAllText(Path.Combine(daten, "config.ini"));
        }

        [Fact]
        public void AudioAsioAndProgrammSettingsReachTheDecksAndTheConfig()
        {
            string daten = StartTests.NeuerDatenordner();
            string wav = TestFiles.Wav(TestFiles.Folder(), "a.wav", 10, 120, "Alpha", "Eins");
            StartTests.MitFenster(true, f =>
            {
                Laden(f, wav);
                BassControl p1 = Ui.Field<BassControl>(f, "player1");
                Control deck = Ui.Field<Control>(f, "playerControl1");

                // Audio: the driver switched to ASIO, saved; the deck is stopped and loaded again
                Nacheinander(Knopf("OK"), dlg => { Knopf("SWITCH TO ASIO DRIVER")(dlg); Knopf("Speichern")(dlg); }, Knopf("OK"));
                Menu(f, "audioToolStripMenuItem").PerformClick();
                Assert.True(AudioInOut.ASIO);
                Assert.Contains("ASIO:True", Config(daten));
                Assert.True(Ui.WaitFor(() => p1.Ready && p1.Filename == wav));

                // Asio Config reaches the ASIO driver (the stand-in driver has no panel of its own)
                Menu(f, "openAsioConfigToolStripMenuItem").PerformClick();
                Assert.Equal(Un4seen.Bass.BASSError.BASS_ERROR_NOTAVAIL, Un4seen.BassAsio.BassAsio.BASS_ASIO_ErrorGetCode());

                Nacheinander(Knopf("OK"), dlg => { Knopf("SWITCH TO DIRECTSOUND DRIVER")(dlg); Knopf("Speichern")(dlg); }, Knopf("OK"));
                Menu(f, "audioToolStripMenuItem").PerformClick();
                Assert.False(AudioInOut.ASIO);
                Assert.Contains("ASIO:False", Config(daten));
                Assert.True(Ui.WaitFor(() => p1.Ready && p1.Filename == wav));

                // Programm: Denon control and a smaller tempo range reach the deck
                bool okSichtbar = false;
                Nacheinander(dlg =>
                {
                    okSichtbar = Ui.Find<Control>(dlg, "kButtonOK").Bottom <= dlg.ClientSize.Height;
                    Ui.Find<KryptonCheckBox>(dlg, "cBoxotherCue").Checked = true;
                    Ui.Find<KryptonNumericUpDown>(dlg, "numUDtempo").Value = 8;
                    Ui.Find<KryptonNumericUpDown>(dlg, "numUDCueIn").Value = -30;
                    Knopf("OK")(dlg);
                });
                Menu(f, "programmToolStripMenuItem").PerformClick();
                Assert.True(okSichtbar);
                Assert.Equal("CUE", Ui.Find<Control>(deck, "kButtonstop1").Text);
                Assert.Equal(160, Ui.Find<TrackBar>(deck, "tBtempo1").Maximum);
                Assert.Equal(-30, p1.CueIn_dB);
                Assert.Contains("Denon:True", Config(daten));
                Assert.Contains("Tempo:8;", Config(daten));
            });
        }

    }
}
