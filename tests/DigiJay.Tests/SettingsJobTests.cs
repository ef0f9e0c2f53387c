/*
 * Opens the main window's settings dialogs, view menus, keyboard and controller input and notes
 * panel, and checks that each change reaches the decks, the controls and the files in the data
 * folder, config.ini among them. Nacheinander arms a window-thread timer before a menu click, so
 * each new window that opens is handed to the next step; Knopf builds steps that press a button by
 * its text. Laden drops a WAV on deck A and waits until it is ready, Taste posts a key press to
 * the window, and Ziehen drags on deck A's waveform. Two tests start the window a second time to
 * check what was kept.
 */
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

namespace DigiJay.Tests
{
    /// <summary>The settings, the view and the notes of the main window, driven from its menus and buttons.</summary>
    public class SettingsJobTests
    {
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
            // First throws if the window has no button with exactly that text.
            return f => Alle(f).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        /// <summary>The windows that open next, one after the other, are handed to the steps in turn.</summary>
        private static void Nacheinander(params Action<Form>[] schritte)
        {
            // Windows already open at the call are never handed to a step, and each new window is
            // added once it is taken, so it is handled only once.
            HashSet<Form> bekannt = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            int i = 0;
            // The timer ticks on the window thread and keeps ticking inside a modal dialog's
            // message loop, which is how a step reaches a dialog opened by a blocking click.
            Timer t = new Timer { Interval = 100 };
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (!bekannt.Contains(f) && f.Visible)
                    {
                        bekannt.Add(f);
                        // The count moves on, and the timer stops at the last step, before the
                        // step runs: a step whose click opens the next dialog modally blocks here,
                        // and the ticks inside that dialog must already see the next index.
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
            // The Windows Forms assembly's internal XplatUI type and Msg enum are reached by
            // reflection to post messages to the window.
            Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo post = xplat.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            // 0x100 and 0x101 are the Windows key-down and key-up messages, each carrying the key
            // code as its first parameter.
            foreach (int m in new[] { 0x100, 0x101 })
                post.Invoke(null, new object[] { f.Handle, Enum.ToObject(msg, m), (IntPtr)(int)key, IntPtr.Zero });
            // The messages are posted, not sent, so the window's message loop is pumped for 200 ms
            // to deliver them before the caller checks the result.
            Ui.Pump(200);
        }

        private static void Laden(Form1 f, string datei)
        {
            // The file is dropped on deck A's control as a file manager would drop it.
            Ui.Raise(Ui.Field<Control>(f, "playerControl1"), "OnDragDrop",
                new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { datei }), 0, 0, 0, DragDropEffects.All, DragDropEffects.Link));
            BassControl p1 = Ui.Field<BassControl>(f, "player1");
            // The load is finished only when the deck is ready and reports this file as its song.
            Assert.True(Ui.WaitFor(() => p1.Ready && p1.Filename == datei));
        }

        private static string Config(string daten)
        {
            // The whole config.ini is read as text; the tests only check for substrings in it.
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
                // After the switch the deck has stopped and loaded the same song again, which is
                // waited for.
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
                    // The OK button's bottom edge is compared with the dialog's client height to
                    // check that it is not cut off.
                    okSichtbar = Ui.Find<Control>(dlg, "kButtonOK").Bottom <= dlg.ClientSize.Height;
                    Ui.Find<KryptonCheckBox>(dlg, "cBoxotherCue").Checked = true;
                    Ui.Find<KryptonNumericUpDown>(dlg, "numUDtempo").Value = 8;
                    Ui.Find<KryptonNumericUpDown>(dlg, "numUDCueIn").Value = -30;
                    Knopf("OK")(dlg);
                });
                Menu(f, "programmToolStripMenuItem").PerformClick();
                // Checked only after the click returns, because the step stores its result in the
                // captured local.
                Assert.True(okSichtbar);
                Assert.Equal("CUE", Ui.Find<Control>(deck, "kButtonstop1").Text);
                Assert.Equal(160, Ui.Find<TrackBar>(deck, "tBtempo1").Maximum);
                Assert.Equal(-30, p1.CueIn_dB);
                Assert.Contains("Denon:True", Config(daten));
                Assert.Contains("Tempo:8;", Config(daten));
            });
        }


        [Fact]
        public void ControllerKeyboardAndDesignAreAppliedAndKeptForTheNextStart()
        {
            string daten = StartTests.NeuerDatenordner();
            string wav = TestFiles.Wav(TestFiles.Folder(), "a.wav", 10, 120, "Alpha", "Eins");
            // One MIDI port serves both window starts, so a key learnt in the first start can be
            // sent again in the second.
            using (MidiTests.Port port = new MidiTests.Port())
            {
                StartTests.MitFenster(true, f =>
                {
                    KryptonCheckButton auto = Ui.Field<KryptonCheckButton>(f, "kCheckButtonAuto");
                    Laden(f, wav);

                    // Controller without any MIDI port: the dialog only says so, and the window goes on
                    Environment.SetEnvironmentVariable("DIGIJAY_MIDI_IN", null);
                    // The message is expected only when the machine has no MIDI input at all;
                    // otherwise this part is skipped.
                    if (radio42.Multimedia.Midi.MidiInputDevice.GetDeviceDescriptions().Length == 0)
                    {
                        Ui.Answer("OK");   // "Kein Midi Device gefunden!"
                        Menu(f, "controllerToolStripMenuItem").PerformClick();
                        Assert.True(f.Enabled);
                    }
                    // The variable now names the port's path, which the device dialog then offers
                    // in its combo box.
                    Environment.SetEnvironmentVariable("DIGIJAY_MIDI_IN", port.Pfad);

                    // Controller: the port chosen, a key learnt for "Auto", OK; the key then presses Auto
                    Nacheinander(dev =>
                    {
                        Ui.Find<ComboBox>(dev, "kryptonComboBox1").SelectedItem = port.Pfad;
                        Knopf("OK")(dev);
                    }, cs =>
                    {
                        TreeView tree = Ui.Find<TreeView>(cs, "treeView1");
                        tree.SelectedNode = tree.Nodes["Buttons"].Nodes["Auto"];
                        Ui.Find<Button>(cs, "kcbuttonLearn").PerformClick();
                        // 0x90 is a MIDI note-on and 0x80 a note-off, here for note 40; the info
                        // label first asks for the key to be released and is emptied once the key
                        // is learnt.
                        port.Send(0x90, 40, 127);
                        Ui.WaitFor(() => Ui.Find<Label>(cs, "labelInfo").Text == "Taste loslassen...");
                        port.Send(0x80, 40, 0);
                        Ui.WaitFor(() => Ui.Find<Label>(cs, "labelInfo").Text == "");
                        Knopf("OK")(cs);
                    });
                    Menu(f, "controllerToolStripMenuItem").PerformClick();
                    // One call sends the note-on and note-off together, as one key press.
                    port.Send(0x90, 40, 127, 0x80, 40, 0);
                    Assert.True(Ui.WaitFor(() => auto.Checked));

                    // Tastatursteuerung: F7 presses Auto only while it is on
                    Taste(f, Keys.F7);
                    Assert.True(auto.Checked);
                    Menu(f, "tastatursteuerungToolStripMenuItem").PerformClick();
                    Taste(f, Keys.F7);
                    Assert.False(auto.Checked);
                    Menu(f, "tastatursteuerungToolStripMenuItem").PerformClick();
                    Taste(f, Keys.F7);
                    Assert.False(auto.Checked);
                    // Keyboard control is switched on once more, so the second start can show that
                    // the setting was kept.
                    Menu(f, "tastatursteuerungToolStripMenuItem").PerformClick();

                    // Designer: the wave colour of deck A reaches its waveform
                    Form designer = null;
                    // The designer window is not waited on by the click, so it is caught by the
                    // step and waited for after the click returns.
                    Nacheinander(d => designer = d);
                    Menu(f, "farbenToolStripMenuItem").PerformClick();
                    Assert.True(Ui.WaitFor(() => designer != null));
                    Ui.Find<KryptonColorButton>(designer, "ColorBt1").SelectedColor = Color.Red;
                    // The new colour reaches the deck's waveform at once, without the designer
                    // being closed.
                    Assert.Equal(Color.Red, Ui.Field<Un4seen.Bass.Misc.WaveForm>(Ui.Field<BassControl>(f, "player1"), "WF").ColorLeft);
                    designer.Close();
                });
                port.Dispose();
                // Both files must exist in the data folder after the first window has closed.
                foreach (string datei in new[] { "LastMidiSettings.mapp", "Lastdesign.dgjdesign" })
                    Assert.True(File.Exists(Path.Combine(daten, datei)), datei);

                // The colour is set to another value first, so the Red read back after the second
                // start can only come from the saved design.
                Global.Wavecolor1 = Color.Lime;
                StartTests.MitFenster(false, f =>
                {
                    KryptonCheckButton auto = Ui.Field<KryptonCheckButton>(f, "kCheckButtonAuto");
                    Assert.Equal(Color.Red.ToArgb(), Global.Wavecolor1.ToArgb());
                    port.Send(0x90, 40, 127, 0x80, 40, 0);
                    Assert.True(Ui.WaitFor(() => auto.Checked));
                    Taste(f, Keys.F7);
                    Assert.False(auto.Checked);
                });
            }
        }

        /// <summary>Drags on deck A's waveform from x = 200 to x = 100 and lets go; the seconds it moved the deck.</summary>
        private static double Ziehen(Form1 f)
        {
            Control welle = Ui.Field<Control>(f, "pBoxWave1_play");
            BassControl p1 = Ui.Field<BassControl>(f, "player1");
            // The result is the change in position, so a drag that moves nothing returns 0.
            double vorher = p1.getPosition();
            Ui.Raise(welle, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 200, 10, 0));
            // The move to x = 100 is raised again and again for up to 500 ms until the deck's
            // position changes.
            Ui.WaitFor(() =>
            {
                Ui.Raise(welle, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 100, 10, 0));
                return p1.getPosition() != vorher;
            }, 500);
            Ui.Raise(welle, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 100, 10, 0));
            // Dragging the wave leftward moves the deck forward, which the positive result checked
            // below confirms.
            return p1.getPosition() - vorher;
        }

        [Fact]
        public void ViewSwitchesWaveformsTooltipsAndCoverAndTheWaveformScrubsAndZooms()
        {
            string daten = StartTests.NeuerDatenordner();
            string wav = TestFiles.Wav(TestFiles.Folder(), "a.wav", 30, 120, "Alpha", "Eins");
            StartTests.MitFenster(true, f =>
            {
                Laden(f, wav);
                BassControl p1 = Ui.Field<BassControl>(f, "player1");
                Control uhr = Ui.Field<Control>(f, "lbCurrentTime"), datum = Ui.Field<Control>(f, "lbDate");

                // waveforms: shown at the start; switched off, clock and date stand in their place and the wave does not scrub
                Assert.False(uhr.Visible || datum.Visible);
                Menu(f, "zeigeWaveformToolStripMenuItem").PerformClick();
                Assert.True(uhr.Visible && datum.Visible);
                // The clock takes the waveform's size, standing in its place.
                Assert.Equal(Ui.Field<Control>(f, "pBoxWave1_play").Size, uhr.Size);
                Assert.Equal(0, Ziehen(f));
                Menu(f, "zeigeWaveformToolStripMenuItem").PerformClick();
                Assert.False(uhr.Visible || datum.Visible);

                // scrubbing moves the deck on as far as the wave is dragged; zoomed in by the wheel, half as far
                double weit = Ziehen(f);
                // Dragging 100 pixels must move the 30-second song more than half a second.
                Assert.True(weit > 0.5, "scrubbed " + weit);
                Control welle = Ui.Field<Control>(f, "pBoxWave1_play");
                // Ten wheel notches of -120 zoom the waveform in, after which the same 100-pixel
                // drag covers half the time, compared to one decimal place.
                for (int i = 0; i < 10; i++)
                    Ui.Raise(welle, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 100, 10, -120));
                Assert.Equal(weit / 2, Ziehen(f), 1);

                // style of the beat grid
                Menu(f, "halbiertToolStripMenuItem").PerformClick();
                Assert.Equal(Un4seen.Bass.Misc.WaveForm.BEATDRAWTYPE.Bottom, p1.BeatDrawType);
                Menu(f, "zentriertToolStripMenuItem").PerformClick();
                Assert.Equal(Un4seen.Bass.Misc.WaveForm.BEATDRAWTYPE.Top, p1.BeatDrawType);

                // tooltips and the cover panel on and off
                ToolTip tipps = Ui.Field<ToolTip>(f, "tTipCross");
                DataGridView dateien = Ui.Field<DataGridView>(f, "dGVdateilist");
                Control cover = Ui.Field<Control>(f, "kGroupCover");
                // The first click of each menu switches it on and the second off, so both start
                // off with a fresh data folder.
                foreach (bool an in new[] { true, false })
                {
                    Menu(f, "zeigeTooltipsToolStripMenuItem").PerformClick();
                    Assert.Equal(an, tipps.Active && dateien.ShowCellToolTips);
                    Menu(f, "zeigeCoverToolStripMenuItem").PerformClick();
                    Assert.Equal(an, cover.Visible);
                }

                // About: the splash with name and version in view; a click closes it
                Menu(f, "aboutToolStripMenuItem").PerformClick();
                Form splash = null;
                Assert.True(Ui.WaitFor(() => (splash = Application.OpenForms.OfType<SplashScreen.SplashScreen>().FirstOrDefault(x => x.Visible)) != null));
                Label version = Ui.Find<Label>(splash, "lbVersion");
                Assert.StartsWith("Version 1.0", version.Text);
                // The measured text width must fit the label, so the version is not clipped.
                Assert.True(TextRenderer.MeasureText(version.Text, version.Font).Width <= version.Width, version.Text);
                Ui.Raise(splash, "OnClick");
                Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<SplashScreen.SplashScreen>().Any()));
            });
            // The beat-grid style chosen last has been written to config.ini by the time the
            // window has closed.
            Assert.Contains("WFStyle:1", Config(daten));
        }

        [Fact]
        public void NotesAreKeptAndBlinkAtTheirReminderTime()
        {
            string daten = StartTests.NeuerDatenordner();
            StartTests.MitFenster(true, f =>
            {
                KryptonCheckButton notiz = Ui.Field<KryptonCheckButton>(f, "kcButtonNotiz");
                Control blatt = Ui.Field<Control>(f, "kGroupNotes");
                RichTextBox text = Ui.Field<RichTextBox>(f, "rtbNotes");
                notiz.PerformClick();
                Assert.True(blatt.Visible);
                text.Text = "Sekt um Mitternacht";
                notiz.PerformClick();
                Assert.False(blatt.Visible);
                // Closing the notes panel writes the text to notes.rtf in the data folder.
                Assert.Contains("Sekt um Mitternacht", File.ReadAllText(Path.Combine(daten, "notes.rtf")));

                // the reminder at this minute opens the notes, which blink red
                Control zeit = Ui.Field<Control>(f, "kMaskedTime");
                // The time field's colours must differ to start with.
                Assert.NotEqual(zeit.BackColor.ToArgb(), zeit.ForeColor.ToArgb());
                // Waiting until before second 50 leaves at least ten seconds in this minute, so
                // the reminder time set next cannot pass before the checks below.
                Ui.WaitFor(() => DateTime.Now.Second < 50, 15000);
                zeit.Text = DateTime.Now.ToString("HH:mm") + " Uhr";
                Ui.Field<CheckBox>(f, "kcBoxErinnern").Checked = true;
                Color grund = text.BackColor;
                // The reminder checks the notes button, opening the notes, and turns the text red.
                Assert.True(Ui.WaitFor(() => notiz.Checked && text.BackColor == Color.Red, 5000));
                // Returning to the old background shows that the red blinks instead of staying.
                Assert.True(Ui.WaitFor(() => text.BackColor == grund, 5000));
                // The reminder is switched off again before the window closes.
                Ui.Field<CheckBox>(f, "kcBoxErinnern").Checked = false;
            });
            // A second start reads the notes back from the data folder.
            StartTests.MitFenster(false, f => Assert.Equal("Sekt um Mitternacht", Ui.Field<RichTextBox>(f, "rtbNotes").Text.Trim()));
        }
    }
}
