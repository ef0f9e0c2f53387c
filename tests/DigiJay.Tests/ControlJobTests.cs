/*
 * Drives the main window with key events and MIDI messages, then checks the decks, the mixer, the
 * lists and which thread handles the events. Key presses bypass the message filter: Taste reads
 * the hook's KeyDown or KeyUp handlers by reflection, calls them with a KeyEventArgs, then pumps
 * messages for 50 ms. The MIDI test writes a mapping with BinaryFormatter to LastMidiSettings.mapp
 * in the data folder before the window opens. It then sends raw MIDI bytes through a port and
 * clears DIGIJAY_MIDI_IN at the end. Dialog<T> fills in a settings dialog while the menu click
 * that opened it is still blocked.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using DigiJay;
using Midi;
using MouseKeyboardLibrary;
using Un4seen.Bass;
using Xunit;

namespace DigiJay.Tests
{
    /// <summary>The main window driven by keys (keyboard control) and by a learnt MIDI controller.</summary>
    public class ControlJobTests
    {
        /// <summary>A key pressed or let go, as the hook raises it for the key message.</summary>
        private static void Taste(Form1 f, Keys taste, bool runter = true)
        {
            KeyboardHook hook = Ui.Field<KeyboardHook>(f, "hook");
            // A field-like event keeps its handlers in a private field of the same name. Reading
            // that field lets the handlers be called directly, without PreFilterMessage.
            MulticastDelegate ereignis = (MulticastDelegate)typeof(KeyboardHook).GetField(runter ? "KeyDown" : "KeyUp", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hook);
            // With no handler the field is null, and nothing happens. Modifiers travel inside the
            // key data, for example Keys.Alt | Keys.A, as the hook builds them from the modifier
            // keys.
            ereignis?.DynamicInvoke(hook, new KeyEventArgs(taste));
            // Pumping messages for 50 ms lets work queued by a handler run before the next key.
            Ui.Pump(50);
        }

        /// <summary>A key pressed and let go.</summary>
        private static void Drueck(Form1 f, Keys taste)
        {
            Taste(f, taste);
            // Down, then up, so handlers that wait for the release also run.
            Taste(f, taste, false);
        }

        /// <summary>On the window thread: the next dialog of that type that opens is filled in and closed by the action.</summary>
        private static void Dialog<T>(Action<T> ausfuellen) where T : Form
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += delegate
            {
                // Any visible form of type T counts, including one that was already open.
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(d => d.Visible);
                if (dlg == null) return;
                // The timer is stopped first so the action runs only once.
                t.Stop();
                ausfuellen(dlg);
            };
            t.Start();
        }

        /// <summary>Gives the window the X input focus, as the window manager of a desktop does for the window in front
        /// (keys that the program sends itself, SendKeys, go to the focused control of the active window).</summary>
        private static void XFokus(Form f)
        {
            // Mono's X11 backend is reached by reflection: its static display handle, and its
            // XSetInputFocus wrapper called for the form's window.
            Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            object anzeige = x11.GetField("DisplayHandle", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            MethodInfo fokus = x11.GetMethod("XSetInputFocus", BindingFlags.Static | BindingFlags.NonPublic);
            // The third parameter's own enum type is looked up so that the value 0 can be passed
            // in that type.
            fokus.Invoke(null, new object[] { anzeige, f.Handle, Enum.ToObject(fokus.GetParameters()[2].ParameterType, 0), IntPtr.Zero });
        }


        [Fact]
        public void KeysDriveDecksMixerAndLists()
        {
            StartTests.NeuerDatenordner();
            string musik = TestFiles.Folder();
            string a = TestFiles.Wav(musik, "a.wav", 20, 120, "Alpha", "Eins");
            string b = TestFiles.Wav(musik, "b.wav", 20, 120, "Beta", "Zwei");
            StartTests.MitFenster(true, f =>
            {
                DataGridView liste = StartTests.Gruppe(f, "Rock", a, b);
                DataGridView playlist = Ui.Field<DataGridView>(f, "dGVplaylist");
                BassControl p1 = Ui.Field<BassControl>(f, "player1"), p2 = Ui.Field<BassControl>(f, "player2");
                // the monitor on its own output (Audio settings), so that the decks show their monitor buttons
                Dialog<Audiosetting>(dlg =>
                {
                    Ui.Find<ComboBox>(dlg, "cBMonitor_device").SelectedIndex = 0;
                    Ui.Answer("OK");   // "Einstellungen wurden übernommen."
                    Ui.Find<Button>(dlg, "kButtonsave").PerformClick();
                });
                Ui.Answer("OK");   // "Die Player werden angehalten."
                Ui.Field<ToolStripMenuItem>(f, "audioToolStripMenuItem").PerformClick();
                KeyboardHook hook = Ui.Field<KeyboardHook>(f, "hook");
                // The hook stays off until the keyboard-control menu item is clicked.
                Assert.False(hook.IsStarted);
                Ui.Field<ToolStripMenuItem>(f, "tastatursteuerungToolStripMenuItem").PerformClick();
                Assert.True(hook.IsStarted);

                // Alt+A / Alt+B: the selected song of the focused list into the deck; Alt+W: to the playlist's end
                f.Activate();
                liste.Focus();
                liste.Rows[0].Selected = true;
                Drueck(f, Keys.Alt | Keys.A);
                liste.Rows[1].Selected = true;
                Drueck(f, Keys.Alt | Keys.B);
                // Each deck shows the artist and title from the tag as Artist - Title.
                Assert.True(Ui.WaitFor(() => p1.Interpret_Titel == "Alpha - Eins" && p2.Interpret_Titel == "Beta - Zwei"), "Alt+A, Alt+B");
                Drueck(f, Keys.Alt | Keys.W);
                Assert.True(Ui.WaitFor(() => playlist.Rows.Count == 3), "Alt+W");

                // per deck: play/pause, stop, the cue point played while held, monitor
                foreach (var (p, cue, stop, play, mon, deck) in new[] { (p1, Keys.F1, Keys.F2, Keys.F3, Keys.F4, "playerControl1"), (p2, Keys.F9, Keys.F10, Keys.F11, Keys.F12, "playerControl2") })
                {
                    Drueck(f, play);
                    Assert.True(p.Active, play + " play");
                    Ui.Pump(300);
                    Drueck(f, play);
                    // A second press pauses: the deck stops, with its position past 0.2 after
                    // about 300 ms of playing.
                    Assert.True(!p.Active && p.getPosition() > 0.2, play + " pause");
                    Drueck(f, play);
                    Drueck(f, stop);
                    // Played again and then stopped, the position goes back below 0.1.
                    Assert.True(!p.Active && p.getPosition() < 0.1, stop + " stop");
                    // Cue is sent as separate down and up events: it plays only while the key is
                    // down.
                    Taste(f, cue);
                    Assert.True(p.Active, cue + " held");
                    Taste(f, cue, false);
                    Assert.False(p.Active, cue + " let go");
                    Drueck(f, mon);
                    // The monitor button sits inside the deck's player control.
                    Assert.True(Ui.Find<KryptonCheckButton>(Ui.Field<Control>(f, deck), "kcButtonMon1").Checked, mon + " monitor");
                }

                // F5 talk, F7 auto, F8 fade, F6 break
                Drueck(f, Keys.F5);
                Assert.True(Ui.Field<KryptonCheckButton>(f, "kCheckButtonTalk").Checked, "F5");
                // A second F5 turns talk off again before auto and fade.
                Drueck(f, Keys.F5);
                Drueck(f, Keys.F7);
                Assert.True(Ui.Field<KryptonCheckButton>(f, "kCheckButtonAuto").Checked, "F7");
                // F3 starts deck A, so F8 has something to fade from. Within 8 s, deck B plays and
                // deck A has stopped.
                Drueck(f, Keys.F3);
                Drueck(f, Keys.F8);
                Assert.True(Ui.WaitFor(() => p2.Active && !p1.Active, 8000), "F8");
                Drueck(f, Keys.F6);
                // Break is on and the talk button is disabled while it lasts. A second F6 has deck
                // A playing again.
                Assert.True(Ui.Field<KryptonCheckButton>(f, "kCheckButtonBreak").Checked && !Ui.Field<Control>(f, "kCheckButtonTalk").Enabled, "F6");
                Drueck(f, Keys.F6);
                Assert.True(p1.Active, "F6 again");

                // Ctrl+F: SUCHE and the search box; Tab: the next list
                Drueck(f, Keys.Control | Keys.F);
                Assert.Equal("SUCHE", Ui.Field<TreeView>(f, "treeView1").SelectedNode.Name);
                Assert.True(Ui.Field<Control>(f, "tbSuche").ContainsFocus, "Ctrl+F");
                // From the search box, Tab moves to the tree, then the file list, then the
                // playlist.
                foreach (Control naechste in new[] { Ui.Field<Control>(f, "treeView1"), liste, playlist })
                {
                    Drueck(f, Keys.Tab);
                    Assert.True(naechste.Focused, "Tab " + naechste.Name);
                }
            });
        }
    
        [Fact]
        public void LearntControllerDrivesDecksMixerAndLists()
        {
            string daten = StartTests.NeuerDatenordner();
            string musik = TestFiles.Folder();
            // The two songs carry different BPM values, 126 and 120, which the sync step relies
            // on.
            string a = TestFiles.Wav(musik, "a.wav", 20, 126, "Alpha", "Eins", 126);
            string b = TestFiles.Wav(musik, "b.wav", 20, 120, "Beta", "Zwei", 120);
            // the controller's port: a FIFO named by DIGIJAY_MIDI_IN
            MidiTests.Port port = new MidiTests.Port();

            // the mapping as the learn dialog stores it: buttons are notes on channel 0, faders and the encoder controllers on channel 1
            DigiJayMidi midi = new DigiJayMidi();
            midi.setDevice(port.Pfad);
            midi.Stop();
            ButtonFunction[] tasten = { ButtonFunction.Play1, ButtonFunction.Cue_Stop1, ButtonFunction.CuePlay1, ButtonFunction.KillBass1, ButtonFunction.PitchBendUp1,
                ButtonFunction.LoopIn1, ButtonFunction.LoopOut1, ButtonFunction.Loop1, ButtonFunction.LoadTo1, ButtonFunction.LoadTo2, ButtonFunction.Sync1,
                ButtonFunction.Auto, ButtonFunction.Talk, ButtonFunction.Break, ButtonFunction.LoadToMonitorAndStart };
            for (int i = 0; i < tasten.Length; i++)
                Assert.True(midi.addButton(tasten[i], new MidiShortMessage(MIDIStatus.NOTE_ON, 0, (byte)(40 + i), 127), 127, 0));
            ControlFunction[] regler = { ControlFunction.PitchTempo1, ControlFunction.Vol1, ControlFunction.Crossfader };
            for (int i = 0; i < regler.Length; i++)
                Assert.True(midi.addPot(regler[i], new MidiShortMessage(MIDIStatus.CONTROL_CHANGE, 1, (byte)(1 + i), 0), 0, 127, false));
            // The encoder is controller 10. Value 1 and value 127 are its two directions, used
            // below as down and up.
            Assert.True(midi.addEndless(EndlessFunction.Browse, new MidiShortMessage(MIDIStatus.CONTROL_CHANGE, 1, 10, 1), 1, 127));
            // CreateDirectory does nothing for an existing folder, so the file can be written
            // whether or not the data folder exists yet.
            Directory.CreateDirectory(daten);
            using (FileStream fs = new FileStream(Path.Combine(daten, "LastMidiSettings.mapp"), FileMode.Create))
                new BinaryFormatter().Serialize(fs, midi);

            StartTests.MitFenster(true, f =>
            {
                // BPM from the tags (Programm settings), for sync and auto loop
                Dialog<ProgEinstellungen>(dlg =>
                {
                    Ui.Find<CheckBox>(dlg, "cBoxBPM").Checked = true;
                    Ui.Find<Button>(dlg, "kButtonOK").PerformClick();
                });
                Ui.Field<ToolStripMenuItem>(f, "programmToolStripMenuItem").PerformClick();
                DataGridView liste = StartTests.Gruppe(f, "Rock", a, b);
                BassControl p1 = Ui.Field<BassControl>(f, "player1"), p2 = Ui.Field<BassControl>(f, "player2");
                PlayerControl deck = Ui.Field<PlayerControl>(f, "playerControl1");
                // The port is disposed when the block ends, after the last message.
                using (port)
                {
                    Action<byte[]> senden = bytes =>
                    {
                        port.Send(bytes);
                        // Each message is followed by 150 ms of pumping so the window can handle
                        // it.
                        Ui.Pump(150);
                    };
                    // 0x90 is a note-on on channel 0. Letting go is sent as the same note with
                    // velocity 0.
                    Action<ButtonFunction, bool> taste = (fn, runter) => senden(new byte[] { 0x90, (byte)(40 + Array.IndexOf(tasten, fn)), (byte)(runter ? 127 : 0) });
                    Action<ButtonFunction> drueck = fn => { taste(fn, true); taste(fn, false); };
                    // 0xB1 is a control change on channel 1.
                    Action<byte, byte> regel = (cc, wert) => senden(new byte[] { 0xB1, cc, wert });

                    // browse the focused file list with the encoder, load into the decks
                    XFokus(f);
                    liste.Focus();
                    liste.Rows[0].Selected = true;
                    regel(10, 1);
                    // Encoder value 1 moves the selection from row 0 to row 1.
                    Assert.True(Ui.WaitFor(() => liste.SelectedRows.Count == 1 && liste.SelectedRows[0].Index == 1), "browse down");
                    drueck(ButtonFunction.LoadTo1);
                    regel(10, 127);
                    Assert.True(Ui.WaitFor(() => liste.SelectedRows.Count == 1 && liste.SelectedRows[0].Index == 0), "browse up");
                    drueck(ButtonFunction.LoadTo2);
                    // Row 1, Beta, went to deck A and row 0, Alpha, to deck B. Both decks must
                    // have finished rendering before playback is tested.
                    Assert.True(Ui.WaitFor(() => p1.Interpret_Titel == "Beta - Zwei" && p2.Interpret_Titel == "Alpha - Eins" && p1.Renderfinished && p2.Renderfinished), "load");

                    // play, cue/stop, cue played while held
                    drueck(ButtonFunction.Play1);
                    Assert.True(p1.Active, "play");
                    Ui.Pump(300);
                    drueck(ButtonFunction.Cue_Stop1);
                    Assert.True(!p1.Active && p1.getPosition() < 0.1, "cue/stop");
                    taste(ButtonFunction.CuePlay1, true);
                    Assert.True(p1.Active, "cue play held");
                    taste(ButtonFunction.CuePlay1, false);
                    Assert.False(p1.Active, "cue play let go");

                    // bass killed while held
                    Digijay.KnobControl bass = Ui.Field<Digijay.KnobControl>(deck.VolumeControl, "BassKnob");
                    // The bass knob drops to 0 while the button is held and returns to its earlier
                    // value on release.
                    int vorher = bass.Value;
                    taste(ButtonFunction.KillBass1, true);
                    Assert.Equal(0, bass.Value);
                    taste(ButtonFunction.KillBass1, false);
                    Assert.Equal(vorher, bass.Value);

                    // loop in, loop out, loop: plays between the points; loop again ends it
                    drueck(ButtonFunction.Play1);
                    Ui.Pump(400);
                    drueck(ButtonFunction.LoopIn1);
                    Ui.Pump(400);
                    drueck(ButtonFunction.LoopOut1);
                    double ein = p1.LoopIn, aus = p1.LoopOut;
                    // About 400 ms of playing before each point puts the in-point above 0.2 and
                    // the out-point more than 0.2 after it.
                    Assert.True(ein > 0.2 && aus > ein + 0.2, "loop in/out");
                    drueck(ButtonFunction.Loop1);
                    // For about 1.5 s, in ten checks 150 ms apart, playback stays between the two
                    // points, within 0.05.
                    for (int i = 0; i < 10; i++)
                    {
                        Ui.Pump(150);
                        Assert.InRange(p1.getPosition(), ein - 0.05, aus + 0.05);
                    }
                    drueck(ButtonFunction.Loop1);
                    // After the loop is ended, the position must pass the out-point by 0.2 within
                    // 2 s.
                    Assert.True(Ui.WaitFor(() => p1.getPosition() > aus + 0.2, 2000), "loop ended");

                    // sync: deck A takes deck B's tempo (126 to 120 BPM: +5 %); the tempo fader; pitch bend while held
                    drueck(ButtonFunction.Sync1);
                    // Sync moves the tempo slider 50 steps from its centre; the direction is not
                    // checked.
                    Assert.Equal(50, Math.Abs(deck.TbTempo.Value - deck.TbTempo.Maximum / 2));
                    regel(1, 127);
                    // Controller value 127 puts the slider at its maximum, and value 0 puts it at
                    // 0.
                    Assert.Equal(deck.TbTempo.Maximum, deck.TbTempo.Value);
                    regel(1, 0);
                    Assert.Equal(0, deck.TbTempo.Value);
                    taste(ButtonFunction.PitchBendUp1, true);
                    // While pitch bend is held, the deck's BASS frequency attribute is sliding.
                    // After release, the slide ends within a second.
                    Assert.True(Bass.BASS_ChannelIsSliding(p1.Stream, BASSAttribute.BASS_ATTRIB_FREQ), "pitch bend");
                    taste(ButtonFunction.PitchBendUp1, false);
                    Assert.True(Ui.WaitFor(() => !Bass.BASS_ChannelIsSliding(p1.Stream, BASSAttribute.BASS_ATTRIB_FREQ), 1000), "pitch bend back");

                    // volume and crossfader
                    regel(2, 0);
                    // Controller values 0 and 127 map to volumes 0 and 1.
                    Assert.Equal(0f, deck.VolumeControl.Volume);
                    regel(2, 127);
                    Assert.Equal(1f, deck.VolumeControl.Volume);
                    TrackBar kreuz = Ui.Field<TrackBar>(f, "tbCross");
                    regel(3, 0);
                    Assert.Equal(kreuz.Minimum, kreuz.Value);
                    regel(3, 127);
                    // The crossfader reaches its track bar's minimum and maximum.
                    Assert.Equal(kreuz.Maximum, kreuz.Value);

                    // auto, talk, break and the monitor, on the window thread as the keys
                    int fenster = Environment.CurrentManagedThreadId;
                    bool fremd = false;
                    EventHandler faden = (s, e) => fremd |= Environment.CurrentManagedThreadId != fenster;
                    KryptonCheckButton auto = Ui.Field<KryptonCheckButton>(f, "kCheckButtonAuto"), talk = Ui.Field<KryptonCheckButton>(f, "kCheckButtonTalk"), pause = Ui.Field<KryptonCheckButton>(f, "kCheckButtonBreak");
                    BassControl mon = Ui.Field<BassControl>(f, "playerMon");
                    auto.CheckedChanged += faden;
                    talk.Click += faden;
                    pause.Click += faden;
                    // The monitor player's notification has a different signature, so it is
                    // adapted to the same handler.
                    mon.PLM_Notify += (s, l, r) => faden(s, null);
                    drueck(ButtonFunction.Auto);
                    Assert.True(auto.Checked, "auto");
                    drueck(ButtonFunction.Auto);
                    drueck(ButtonFunction.Talk);
                    Assert.True(talk.Checked, "talk");
                    drueck(ButtonFunction.Talk);
                    drueck(ButtonFunction.Break);
                    // Break is set, and talk is disabled while break is on.
                    Assert.True(pause.Checked && !talk.Enabled, "break");
                    drueck(ButtonFunction.LoadToMonitorAndStart);
                    // The monitor player must be playing a.wav.
                    Assert.True(Ui.WaitFor(() => mon.Active && mon.Filename == a), "monitor");
                    // No watched event was raised off the recorded thread.
                    Assert.False(fremd, "off the window thread");
                }
            });
            // Environment variables are process-wide, so clearing DIGIJAY_MIDI_IN keeps later
            // tests in the same process from finding this port's name.
            Environment.SetEnvironmentVariable("DIGIJAY_MIDI_IN", null);
        }
    }
}
