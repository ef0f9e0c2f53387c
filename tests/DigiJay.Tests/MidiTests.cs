/*
 * Exercises DigiJayMidi's learn dialog, its mappings, its binary serialization and its message
 * dispatch, using a named pipe that DIGIJAY_MIDI_IN points the program at as its MIDI input. Port
 * creates the FIFO and writes raw MIDI bytes into it. Listen turns every event into a short string
 * in got, and Got waits for a count of them and drains the list. The dialog tests run on the UI
 * thread through Ui.Run and answer the dialogs with WinForms timers, which tick inside the
 * dialogs' message loops. Tests that open a port stop their midi objects before the port is
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DigiJay;
using Midi;
using Xunit;

namespace DigiJay.Tests
{
    public class MidiTests
    {
        /// <summary>A FIFO named by DIGIJAY_MIDI_IN: the MIDI port that a test plays into.</summary>
        internal sealed class Port : IDisposable
        {
            /// <summary>
            /// The FIFO lives in the test folder.
            /// </summary>
            public readonly string Pfad = Path.Combine(TestFiles.Folder(), "midi-in");
            private FileStream writer;

            /// <summary>
            /// The constructor sets the environment variable, and each test creates its Port before
            /// its DigiJayMidi.
            /// </summary>
            public Port()
            {
                // mkfifo runs as an external process; the test waits for it so that the pipe
                // exists before anyone opens it.
                Process.Start("mkfifo", Pfad).WaitForExit();
                Environment.SetEnvironmentVariable("DIGIJAY_MIDI_IN", Pfad);
            }

            public void Send(params byte[] bytes)
            {
                // An IOException means the pipe's reader is gone. Dispose clears writer, so the
                // second Write opens the pipe again.
                try { Write(bytes); }
                catch (IOException)
                {
                    // the reader of a device stopped before took the opening and left: write to the current one
                    Dispose();
                    Write(bytes);
                }
            }

            private void Write(byte[] bytes)
            {
                if (writer == null)
                {
                    // Opening a FIFO for writing blocks until a reader opens it, so the open runs
                    // on a task and the test fails after 5 seconds with no reader.
                    Task<FileStream> open = Task.Run(() => new FileStream(Pfad, FileMode.Open, FileAccess.Write, FileShare.ReadWrite));
                    Assert.True(open.Wait(5000), "nobody reads the port");
                    writer = open.Result;
                }
                // The writer is kept open between calls. Flushing after each write makes the
                // reader see the bytes at once.
                writer.Write(bytes, 0, bytes.Length);
                writer.Flush();
            }

            /// <summary>Lets go of the port: a reader of a window that has closed sees its end and stops reading.</summary>
            public void Dispose()
            {
                try { writer?.Dispose(); }
                catch (IOException) { }   // the reader has gone already
                // Clearing the field makes the next Write open the pipe anew, so Send can be used
                // after Dispose.
                writer = null;
            }
        }

        /// <summary>
        /// Filled by the event handlers, which may run off the test thread, so every access is done
        /// under the lock.
        /// </summary>
        private readonly List<string> got = new List<string>();

        private void Listen(DigiJayMidi midi)
        {
            // The strings look like "Play1 True", "Vol1 100/127" (with " endless" appended for
            // endless controls) or "Wheel1 127 1/127". The tests compare these exact strings.
            midi.OnButtonMessageRecived += (f, down) => Add(f + " " + down);
            midi.OnControlMessageRecived += (f, v, max, endless) => Add(f + " " + v + "/" + max + (endless ? " endless" : ""));
            midi.OnWheelMessageRecived += (f, v, fw, bw) => Add(f + " " + v + " " + fw + "/" + bw);
            midi.OnEndlessMessageRecived += (f, v, fw, bw) => Add(f + " " + v + " " + fw + "/" + bw);
            midi.OnLearnMessageRecived += m => Add("learn " + m);
        }

        private void Add(string s)
        {
            lock (got) got.Add(s);
        }

        /// <summary>What has come in once the count is reached; then starts anew.</summary>
        private string[] Got(int count)
        {
            // Waits at most 5 seconds. On timeout it still returns whatever has come in, so a
            // failing assert shows the messages that did arrive.
            SpinWait.SpinUntil(() => { lock (got) return got.Count >= count; }, 5000);
            // The short sleep after the count is reached lets extra messages arrive, so an
            // unexpected additional event makes the array longer and the assert fails.
            Thread.Sleep(50);
            lock (got)
            {
                string[] r = got.ToArray();
                // Clearing under the same lock means each call returns only what arrived since the
                // previous call.
                got.Clear();
                return r;
            }
        }

        private static T Find<T>(Control c, string name)
        {
            // Controls.Find searches all descendants, and the first match is taken; a missing name
            // throws on the [0] index. The object cast allows any T, including interface or base
            // types.
            return (T)(object)c.Controls.Find(name, true)[0];
        }

        /// <summary>Opens the learn dialog as the main window does; picks the port in the device dialog that it shows first.</summary>
        private static ControllerSettings Open(DigiJayMidi midi, Port port)
        {
            // The timer starts before the learn dialog is created, so its ticks run inside the
            // message loop of the device dialog that is shown first. It closes that dialog with
            // the pipe's path as the choice.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    SelectDevice dev = Application.OpenForms.OfType<SelectDevice>().FirstOrDefault(f => f.Visible);
                    if (dev == null) return;
                    // The timer stops first, so a later tick cannot click OK in a second device
                    // dialog.
                    timer.Stop();
                    Find<ComboBox>(dev, "kryptonComboBox1").SelectedItem = port.Pfad;
                    Find<Button>(dev, "kButtonOK").PerformClick();
                };
                timer.Start();
                ControllerSettings cs = new ControllerSettings(midi);
                cs.Show();
                return cs;
            }
        }

        private static void Select(ControllerSettings cs, string group, string function)
        {
            TreeView tree = Find<TreeView>(cs, "treeView1");
            // Tree nodes are looked up by their Name keys, group then function; an unknown name
            // yields null, and the second lookup throws.
            tree.SelectedNode = tree.Nodes[group].Nodes[function];
        }

        private static string[] Shown(ControllerSettings cs, params string[] names)
        {
            // Returns the Text of each named control, in argument order, for comparison with an
            // expected array.
            return names.Select(n => Find<Control>(cs, n).Text).ToArray();
        }

        [Fact]
        public void ButtonLearntInTheDialogRaisesItsFunction()
        {
            using (Port port = new Port())
            {
                DigiJayMidi midi = new DigiJayMidi();
                Ui.Run(() =>
                {
                    ControllerSettings cs = Open(midi, port);
                    // The device dialog's choice is expected to become the selected device.
                    Assert.Equal(port.Pfad, midi.selectedDevice());
                    Select(cs, "Buttons", "Play1");
                    Find<Button>(cs, "kcbuttonLearn").PerformClick();
                    // 0x90 is note-on on channel 0, with note 36 and velocity 127.
                    port.Send(0x90, 36, 127);
                    // The dialog first waits for the key to be released before it takes the
                    // mapping.
                    Assert.True(Ui.WaitFor(() => Find<Label>(cs, "labelInfo").Text == "Taste loslassen..."));
                    port.Send(0x80, 36, 0);
                    // The learnt command stays NOTE_ON, with the press value 127 and the release
                    // value 0 taken from the following note-off.
                    Assert.True(Ui.WaitFor(() => Shown(cs, "cBoxButtonCommand", "tbButtonChannel", "tbButtonControl", "tbPressed", "tbReleased")
                        .SequenceEqual(new[] { "NOTE_ON", "0", "36", "127", "0" })));
                    cs.Close();
                });
                // Listen is attached only after the dialog has closed, so the learn-mode messages
                // above are not counted.
                Listen(midi);
                // Both messages go in one write: the press and the release must raise Play1 with
                // true, then false.
                port.Send(0x90, 36, 127, 0x80, 36, 0);
                Assert.Equal(new[] { "Play1 True", "Play1 False" }, Got(2));
                midi.Stop();
            }
        }

        [Fact]
        public void FaderLearntInTheDialogRaisesValueAndMaxAndItsControlIsNotTakenTwice()
        {
            using (Port port = new Port())
            {
                DigiJayMidi midi = new DigiJayMidi();
                // Set when a form other than the learn dialog or the fader dialog appears, which
                // the test takes as the refusal of a control already in use.
                bool refused = false;
                Ui.Run(() =>
                {
                    ControllerSettings cs = Open(midi, port);
                    Listen(midi);
                    using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
                    {
                        int step = 0;
                        // A small state machine on each tick. Step 0 sends the minimum, 0, on
                        // controller 7 of channel 1 (0xB1). Step 1 waits for the learn event,
                        // confirms, and sends the maximum, 127. Step 2 waits for the next learn
                        // event and confirms again.
                        timer.Tick += (s, e) =>
                        {
                            FaderLearn fad = Application.OpenForms.OfType<FaderLearn>().FirstOrDefault(f => f.Visible);
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f != cs && !(f is FaderLearn));
                            if (box != null)
                            {
                                refused = true;
                                box.Close();
                            }
                            // Ticks before the fader dialog is visible only close stray message
                            // boxes.
                            if (fad == null) return;
                            Button weiter = Find<Button>(fad, "kButtonOK");
                            if (step == 0) port.Send(0xB1, 7, 0);
                            else if (step == 1 && Got(1).Length == 1) { weiter.PerformClick(); port.Send(0xB1, 7, 127); }
                            else if (step == 2 && Got(1).Length == 1) weiter.PerformClick();
                            else return;
                            // Step only advances when a branch acted, so a tick with no event yet
                            // retries the same step.
                            step++;
                        };
                        timer.Start();
                        Select(cs, "Fader", "Vol1");
                        // The click returns only after the fader dialog has closed, so the fields
                        // can be checked right away.
                        Find<Button>(cs, "kcbuttonLearn").PerformClick();
                        // Channel 1, control 7, min 0 and max 127 come from the two values sent in
                        // steps 0 and 1.
                        Assert.Equal(new[] { "CONTROL_CHANGE", "1", "7", "0", "127" }, Shown(cs, "cBoxFaderCommand", "tbFaderChannel", "tbFaderControl", "tbMin", "tbMax"));
                        // Learning Vol2 from the same controller starts the state machine again;
                        // the program is expected to refuse it with a message box.
                        step = 0;
                        Select(cs, "Fader", "Vol2");
                        Find<Button>(cs, "kcbuttonLearn").PerformClick();
                    }
                    Assert.True(refused);
                    // After the refusal, Vol2 keeps no control number.
                    Assert.Equal("", Find<Control>(cs, "tbFaderControl").Text);
                    cs.Close();
                });
                // Controller 7 on channel 1 must now reach only Vol1, with value 100 out of max
                // 127.
                port.Send(0xB1, 7, 100);
                Assert.Equal(new[] { "Vol1 100/127" }, Got(1));
                midi.Stop();
            }
        }

        [Fact]
        public void MappingSurvivesSavingAndRaisesItsEventsAgainOnItsPort()
        {
            using (Port port = new Port())
            {
                DigiJayMidi midi = new DigiJayMidi();
                // The device path is part of the mapping that is serialized below.
                midi.setDevice(port.Pfad);
                Assert.True(midi.addButton(ButtonFunction.Fade, new MidiShortMessage(MIDIStatus.NOTE_ON, 2, 40, 0), 127, 0));
                Assert.True(midi.addPot(ControlFunction.Crossfader, new MidiShortMessage(MIDIStatus.CONTROL_CHANGE, 2, 8, 127), 0, 127, false));
                // An inverted pot reports max minus value, which the replay below checks.
                midi.getPoti(ControlFunction.Crossfader).Inverted = true;
                // Stopping releases the pipe before the object is written out.
                midi.Stop();
                string file = Path.Combine(TestFiles.Folder(), "LastMidiSettings.mapp");
                BinaryFormatter bf = new BinaryFormatter();
                // The whole DigiJayMidi graph is written with BinaryFormatter.
                using (FileStream fs = new FileStream(file, FileMode.OpenOrCreate)) bf.Serialize(fs, midi);

                // Reading back goes through DllBinder on the same formatter.
                bf.Binder = new DllBinder();
                DigiJayMidi saved;
                using (FileStream streamIn = new FileStream(file, FileMode.Open)) saved = (DigiJayMidi)bf.Deserialize(streamIn);
                Assert.Equal(port.Pfad, saved.selectedDevice());
                // The saved object is handed its own stored path again, to open the port.
                saved.setDevice(saved.selectedDevice());
                Listen(saved);
                // 0x92 40 127 is note-on on channel 2, so Fade is raised as pressed. 0xB2 8 27 is
                // controller 8 on channel 2; with Inverted set, 127 - 27 gives 100.
                port.Send(0x92, 40, 127, 0xB2, 8, 27);
                Assert.Equal(new[] { "Fade True", "Crossfader 100/127" }, Got(2));
                saved.Stop();
            }
        }

        [Fact]
        public void MessagesReachOnlyTheirMappingAndOnlyTheLearnEventWhileLearning()
        {
            using (Port port = new Port())
            {
                DigiJayMidi midi = new DigiJayMidi();
                midi.setDevice(port.Pfad);
                Listen(midi);
                // The pitch bend is mapped with a 14-bit range, 0 to 16383.
                midi.addPot(ControlFunction.PitchTempo1, new MidiShortMessage(MIDIStatus.PITCH_BEND, 0, 0, 0), 0, 16383, false);
                midi.addWheel(WheelFunction.Wheel1, new MidiShortMessage(MIDIStatus.CONTROL_CHANGE, 0, 16, 1), 1, 127);
                midi.addEndless(EndlessFunction.Browse, new MidiShortMessage(MIDIStatus.CONTROL_CHANGE, 0, 17, 1), 1, 127);
                midi.addButton(ButtonFunction.Play2, new MidiShortMessage(MIDIStatus.NOTE_ON, 0, 50, 0), 127, 0);

                // pitch bend: 14 bits on any LSB; another channel or controller is nobody's; a note-on with velocity 0 lets go
                port.Send(0xE0, 5, 64, 0xE1, 5, 64, 0xB0, 18, 1, 0xB0, 16, 127, 0xB0, 17, 1, 0x90, 50, 0);
                // The pitch bend 5, 64 gives 64 * 128 + 5 = 8197. The 0xE1 bend (channel 1) and
                // controller 18 raise nothing. Controller 16 with 127 reaches the wheel with its
                // 1/127 directions, and controller 17 with 1 reaches Browse.
                Assert.Equal(new[] { "PitchTempo1 8197/16383", "Wheel1 127 1/127", "Browse 1 1/127", "Play2 False" }, Got(4));

                // While Learn is on, a mapped controller raises only the learn event, in the
                // message's own text form.
                midi.Learn = true;
                port.Send(0xB0, 16, 1);
                Assert.Equal(new[] { "learn CONTROL_CHANGE ch0 16 1" }, Got(1));
                midi.Learn = false;

                // Without the wheel mapping, controller 16 raises nothing, and only the note on 50
                // arrives.
                midi.resetWheel(WheelFunction.Wheel1);
                port.Send(0xB0, 16, 1, 0x90, 50, 127);
                Assert.Equal(new[] { "Play2 True" }, Got(1));
                midi.Stop();
            }
        }

        [Fact]
        public void AControlBelongsToOneFunctionOnly()
        {
            DigiJayMidi midi = new DigiJayMidi();
            MidiShortMessage note = new MidiShortMessage(MIDIStatus.NOTE_OFF, 3, 60, 0);
            Assert.True(midi.addButton(ButtonFunction.Talk, note, 127, 0));
            // Adding the same function with the same message is accepted and replaces the old
            // settings; its Pressed becomes 100.
            Assert.True(midi.addButton(ButtonFunction.Talk, note, 100, 0));
            // NOTE_ON with the same channel 3 and note 60 counts as the same control as Talk's
            // NOTE_OFF, so Break is refused.
            Assert.False(midi.addButton(ButtonFunction.Break, new MidiShortMessage(MIDIStatus.NOTE_ON, 3, 60, 127), 127, 0));
            // The control is also refused to a function of another kind.
            Assert.False(midi.addEndless(EndlessFunction.Browse, note, 1, 127));
            // The same note on channel 4 is a different control and is accepted.
            Assert.True(midi.addButton(ButtonFunction.Break, new MidiShortMessage(MIDIStatus.NOTE_ON, 4, 60, 127), 127, 0));
            Assert.Equal(100, midi.getButton(ButtonFunction.Talk).Pressed);
            Assert.Null(midi.getEndless(EndlessFunction.Browse));
        }
    }
}
