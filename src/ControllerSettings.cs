/*
 * Lets the user map MIDI controller inputs to program functions. A tree lists every button, fader,
 * wheel and endless-knob function. Selecting one shows its stored mapping from the shared
 * DigiJayMidi object on a tab. The Learn toggle captures incoming MIDI messages to create a new
 * mapping. The selection lives in string fields set by treeView1_AfterSelect and read by the
 * learn, reset and display code, and button, wheel and endless learning use labelInfo's text to
 * mark which step they are on. Fader learning instead runs inside a modal FaderLearn dialog,
 * collecting min, max and the last message in fields until the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using radio42.Multimedia;
using radio42.Multimedia.Midi;

namespace DigiJay
{
    public partial class ControllerSettings : KryptonForm
    {
        /// <summary>
        /// Mapping store behind every lookup, add and reset on this form; changes made here land
        /// directly in this object.
        /// </summary>
        public DigiJayMidi midi;
        /// <summary>
        /// Text of the selected tree leaf, which is also an enum member name; empty means no
        /// mappable node is selected, and the learn callback then ignores messages.
        /// </summary>
        private string selectednode = "";
        /// <summary>
        /// Kind of the selected node: "Button", "Fader", "LED", "Device", "Wheel", "Endless" or
        /// empty. Every handler branches on these exact strings.
        /// </summary>
        private string selectedfunction = "";
        /// <summary>
        /// Parsed from the selected leaf's text; it keeps its last value, starting at all, while
        /// another kind is selected.
        /// </summary>
        private ButtonFunction btfunc = ButtonFunction.all;
        private ControlFunction fadfunc = ControlFunction.all;
        private WheelFunction wheelfunc = WheelFunction.all;
        private EndlessFunction endlessfunc = EndlessFunction.all;
        /// <summary>
        /// Data2 of the first message in a button learn, held until the release message arrives.
        /// </summary>
        private byte pressedValue;
        /// <summary>
        /// Fader bounds captured while the dialog is open: the 14-bit value for pitch bend,
        /// otherwise the message's Data2.
        /// </summary>
        private int min;
        private int max;
        /// <summary>
        /// While true, fader messages update min; fad_IsReadyEvent flips it so that later messages
        /// update max.
        /// </summary>
        private bool learnmin = false;
        /// <summary>
        /// Last fader message seen during learning; addPot receives it as the message for the new
        /// mapping.
        /// </summary>
        private Midi.MidiShortMessage tempmesage;
        /// <summary>
        /// True only while UpdateView runs. It lets UpdateView switch tabs past
        /// TabControl_Selecting and keeps the checkbox handlers from writing its programmatic
        /// changes back into the pot.
        /// </summary>
        private bool allowTabchange = false;


        public ControllerSettings(DigiJayMidi _midi)
        {
            midi = _midi;

            // A null argument yields a fresh DigiJayMidi, reachable afterwards only through the
            // public midi field.
            if (midi == null)
            {
                midi = new DigiJayMidi();
            }

            // With no MIDI input devices, the form closes before InitializeComponent runs, so no
            // controls are created and no learn handler is subscribed.
            if (MidiInputDevice.GetDeviceDescriptions().Length == 0)
            {
                KryptonMessageBox.Show("Kein Midi Device gefunden!");
                Close();
                return;
            }

            // setDevice is called only when the chosen name differs from the current device;
            // cancelling the dialog keeps the current device.
            SelectDevice dev = new SelectDevice(MidiInputDevice.GetDeviceDescriptions());
            if (dev.ShowDialog() == DialogResult.OK)
            {
                if (midi.selectedDevice() != dev.DeviceName) 
                    midi.setDevice(dev.DeviceName);                
            }
            InitializeComponent();

            // Subscribed after InitializeComponent because the handler reads labelInfo and
            // kcbuttonLearn; ControllerSettings_FormClosing removes it again.
            midi.OnLearnMessageRecived += new DigiJayMidi.gotLearningMessage(midi_OnLearnMessageRecived);


            // Each node's key equals its text, and each category's leaves are its enum's names
            // sorted alphabetically. treeView1_AfterSelect parses the leaf text back with
            // Enum.Parse, so the text must stay an exact enum name.
            treeView1.Nodes.Add("Device Info", "Device Info");

            treeView1.Nodes.Add("Buttons", "Buttons");
            // Find with searchAllChildren false looks only among root nodes, so exactly one match
            // is the category just added.
            TreeNode[] prans = treeView1.Nodes.Find("Buttons",false);
            if (prans.Length == 1)
            {
                 string[] buttonnames = System.Enum.GetNames(typeof(ButtonFunction));
                System.Array.Sort(buttonnames);
                foreach (string info in buttonnames)
                {
                    prans[0].Nodes.Add(info, info);
                }
            }

            treeView1.Nodes.Add("Fader", "Fader");
            prans  = treeView1.Nodes.Find("Fader", false);
            if (prans.Length == 1)
            {                
                 string[] controlnames = System.Enum.GetNames(typeof(ControlFunction));
                 System.Array.Sort(controlnames);
                foreach (string info in controlnames)
                {
                    prans[0].Nodes.Add(info, info);
                }
            }

            treeView1.Nodes.Add("Wheel", "Wheel");
            prans = treeView1.Nodes.Find("Wheel", false);
            if (prans.Length == 1)
            {
                string[] controlnames = System.Enum.GetNames(typeof(WheelFunction));
                System.Array.Sort(controlnames);
                foreach (string info in controlnames)
                {
                    prans[0].Nodes.Add(info, info);
                }
            }

            treeView1.Nodes.Add("Endless", "Endless");
            prans = treeView1.Nodes.Find("Endless", false);
            if (prans.Length == 1)
            {
                string[] controlnames = System.Enum.GetNames(typeof(EndlessFunction));
                System.Array.Sort(controlnames);
                foreach (string info in controlnames)
                {
                    prans[0].Nodes.Add(info, info);
                }
            }

            // Every combo lists the MIDIStatus names, so UpdateView can select an entry with
            // Type.ToString().
            cBoxWheelCommand.Items.AddRange(System.Enum.GetNames(typeof(Midi.MIDIStatus)));
            cBoxButtonCommand.Items.AddRange(System.Enum.GetNames(typeof(Midi.MIDIStatus)));
            cBoxFaderCommand.Items.AddRange(System.Enum.GetNames(typeof(Midi.MIDIStatus)));
            cBoxLEDCommand.Items.AddRange(System.Enum.GetNames(typeof(Midi.MIDIStatus)));
            ComboEndless.Items.AddRange(System.Enum.GetNames(typeof(Midi.MIDIStatus)));
        }

        /// <summary>
        /// Handles messages while learning is on; it does nothing unless the Learn toggle is down
        /// and a leaf is selected. For buttons, wheels and endless knobs, the step is read from
        /// labelInfo.Text, so the prompts set in kryptonCheckButton1_Click and ReleaseText must
        /// match these literals exactly.
        /// </summary>
        void midi_OnLearnMessageRecived(Midi.MidiShortMessage message)
        {
            if (kcbuttonLearn.Checked && selectednode != "")
            {
                if (selectedfunction == "Button")
                {
                    // A button learn takes two messages. The first, with the press prompt shown,
                    // stores its Data2 in pressedValue and switches the label to the release
                    // prompt. The second supplies the released value to addButton. Invoke runs
                    // ReleaseText synchronously on the form's thread, so the label has changed
                    // before this call returns.
                    if (labelInfo.Text == "Taste drücken...")
                    {
                        Invoke(new MethodInvoker(ReleaseText));
                        pressedValue = message.Data2;
                    }
                    else
                    {
                        // A false result means the control is already mapped; learning stops
                        // either way, and the notice is shown asynchronously through BeginInvoke.
                        if (midi.addButton(btfunc, message, pressedValue, message.Data2))
                        {
                            Invoke(new MethodInvoker(uncheckLearn));
                            Invoke(new MethodInvoker(UpdateView));
                        }
                        else
                        {
                            Invoke(new MethodInvoker(uncheckLearn));
                            BeginInvoke(new MethodInvoker(delegate { KryptonMessageBox.Show("Diese Taste ist bereits vergeben"); }));
                        }
                    }
                }
                else if (selectedfunction == "Fader")
                {

                    // Every message overwrites the current bound, so the last value before the
                    // dialog changes phase wins. Pitch bend carries 14 bits, with Data1 as the low
                    // 7 and Data2 as the high 7. For example, Data1 = 0 and Data2 = 64 gives 0 +
                    // 64 * 128 = 8192, and the full range is 0 to 16383.
                    if (learnmin)
                    {
                        if (message.StatusType != Midi.MIDIStatus.PITCH_BEND)
                        {
                            min = message.Data2;
                        }
                        else if (message.StatusType == Midi.MIDIStatus.PITCH_BEND)
                        {
                            int lsb = message.Data1;
                            int msb = message.Data2;
                            min = lsb + (msb * 128);
                        }
                    }
                    else
                    {
                        if (message.StatusType != Midi.MIDIStatus.PITCH_BEND)
                        {
                            max = message.Data2;
                        }
                        else if (message.StatusType == Midi.MIDIStatus.PITCH_BEND)
                        {
                            int lsb = message.Data1;
                            int msb = message.Data2;
                            max = lsb + (msb * 128);
                        }
                    }
                    // Stored for every fader message in both phases, so addPot gets the most
                    // recent one.
                    tempmesage = message;
                }
                else if (selectedfunction == "Wheel")
                {
                    // One message completes a wheel mapping: its Data2 is passed along with 127.
                    // With any other label text, learning stops and the already-assigned message
                    // is shown.
                    if (labelInfo.Text == "Wheel vorwärts drehen...")
                    {
                        midi.addWheel(wheelfunc, message, message.Data2,127);
                        Invoke(new MethodInvoker(uncheckLearn));
                        Invoke(new MethodInvoker(UpdateView));
                    }
                    else
                    {
                        Invoke(new MethodInvoker(uncheckLearn));
                        KryptonMessageBox.Show("Dieses Wheel ist bereits vergeben");
                    }

                }
                else if (selectedfunction == "Endless")
                {
                    if (labelInfo.Text == "Endlosregler vorwärts drehen...")
                    {
                        // Same single-message flow as the wheel, using addEndless.
                        midi.addEndless(endlessfunc, message, message.Data2, 127);
                        Invoke(new MethodInvoker(uncheckLearn));
                        Invoke(new MethodInvoker(UpdateView));
                    }
                    else
                    {
                        Invoke(new MethodInvoker(uncheckLearn));
                        KryptonMessageBox.Show("Dieses Wheel ist bereits vergeben");
                    }
                }
            }
        }

        /// <summary>
        /// Resets all learn state together. Clearing the label matters because the callback uses
        /// its text to tell learning steps apart.
        /// </summary>
        private void uncheckLearn()
        {
            kcbuttonLearn.Checked = false;
            labelInfo.Text = "";
            midi.Learn = false;
        }

        private void ReleaseText()
        {
            labelInfo.Text = "Taste loslassen...";
        }

        /// <summary>
        /// A FullPath containing a backslash, the default path separator, marks a leaf under a
        /// category. Category roots fall through to the last branch and clear the selection, while
        /// the "Device" branch matches the root "Device Info" itself.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeView1.SelectedNode.FullPath.StartsWith("Buttons")
                && treeView1.SelectedNode.FullPath.Contains(@"\"))
            {
                selectednode = treeView1.SelectedNode.Text;
                selectedfunction = "Button";
                btfunc = (ButtonFunction)System.Enum.Parse(typeof(ButtonFunction), selectednode);
                UpdateView();
            }
            else if (treeView1.SelectedNode.FullPath.StartsWith("Fader")
                && treeView1.SelectedNode.FullPath.Contains(@"\"))
            {
                selectednode = treeView1.SelectedNode.Text;
                selectedfunction = "Fader";
                fadfunc = (ControlFunction)System.Enum.Parse(typeof(ControlFunction), selectednode);
                UpdateView();
            }
            else if (treeView1.SelectedNode.FullPath.StartsWith("LED")
                && treeView1.SelectedNode.FullPath.Contains(@"\"))
            {
                selectednode = treeView1.SelectedNode.Text;
                selectedfunction = "LED";
                UpdateView();
            }
            else if (treeView1.SelectedNode.FullPath.StartsWith("Device"))
            {
                selectednode = treeView1.SelectedNode.Text;
                selectedfunction = "Device";
                UpdateView();
            }
            else if (treeView1.SelectedNode.FullPath.StartsWith("Wheel")
                && treeView1.SelectedNode.FullPath.Contains(@"\"))
            {
                selectednode = treeView1.SelectedNode.Text;
                selectedfunction = "Wheel";
                wheelfunc = (WheelFunction)System.Enum.Parse(typeof(WheelFunction), selectednode);                
                UpdateView();
            }
            else if (treeView1.SelectedNode.FullPath.StartsWith("Endless")
                && treeView1.SelectedNode.FullPath.Contains(@"\"))
            {
                selectednode = treeView1.SelectedNode.Text;
                selectedfunction = "Endless";
                endlessfunc = (EndlessFunction)System.Enum.Parse(typeof(EndlessFunction), selectednode);                
                UpdateView();
            }
            else {
                // With no selection, the callback ignores messages, and reset and Learn change
                // nothing; the visible tab stays as it was.
                selectednode = "";
                selectedfunction = "";
            }
        }

        private void kryptonCheckButton1_Click(object sender, EventArgs e)
        {
            // Buttons, wheels and endless knobs only arm learning here and then wait for messages
            // in midi_OnLearnMessageRecived; unchecking the toggle cancels.
            if (selectedfunction == "Button")
            {
                if (kcbuttonLearn.Checked)
                {
                    midi.Learn = true;
                    labelInfo.Text = "Taste drücken...";
                }
                else
                    uncheckLearn();
            }
            else if (selectedfunction == "Fader")
            {
                // Fader learning ignores the toggle state and completes within this call through a
                // modal dialog. Learn and learnmin are set before ShowDialog so that incoming
                // messages fill min, max and tempmesage while the dialog is open. Only an OK
                // result calls addPot, with the endless checkbox's current state, and learning is
                // switched off whatever the outcome.
                FaderLearn fad = new FaderLearn();
                fad.IsReadyEvent += new FaderLearn.DelegateReady(fad_IsReadyEvent);
                midi.Learn = true;
                learnmin = true;                
                if (fad.ShowDialog() == DialogResult.OK)
                {
                    if (!midi.addPot(fadfunc, tempmesage, min, max,cBoxEndless.Checked))
                        KryptonMessageBox.Show("Fader bzw. Poti bereits vergeben!");
                }
                midi.Learn = false;
                kcbuttonLearn.Checked = false;
                UpdateView();
                fad.Dispose();
            }
            else if (selectedfunction == "Wheel")
            {
                if (kcbuttonLearn.Checked)
                {
                    midi.Learn = true;
                    labelInfo.Text = "Wheel vorwärts drehen...";
                }
                else
                {
                    uncheckLearn();
                    UpdateView();
                }
            }
            else if (selectedfunction == "Endless")
            {
                if (kcbuttonLearn.Checked)
                {
                    midi.Learn = true;
                    labelInfo.Text = "Endlosregler vorwärts drehen...";
                }
                else
                {
                    uncheckLearn();
                    UpdateView();
                }
            }
        }

        /// <summary>
        /// Raised by FaderLearn to end the minimum phase, so later messages set max.
        /// </summary>
        void fad_IsReadyEvent()
        {
            learnmin = false;
        } 

        /// <summary>
        /// Switches to the tab for the current kind and fills it from the stored mapping, or blanks
        /// the fields when the lookup returns null. LED and Device only switch tabs.
        /// </summary>
        private void UpdateView()
        {
            allowTabchange = true;
            if (selectedfunction == "Button")
            {
                TabControl.SelectedTab = tPageButton;
                MidiButton btn = midi.getButton(btfunc);
                if (btn != null)
                {
                    cBoxButtonCommand.SelectedItem = btn.Type.ToString();
                    tbButtonChannel.Text = btn.Channel.ToString();
                    tbButtonControl.Text = btn.Control.ToString();
                    tbPressed.Text = btn.Pressed.ToString();
                    tbReleased.Text = btn.Released.ToString();
                }
                else
                {
                    tbButtonChannel.Text = tbButtonControl.Text = tbPressed.Text = tbReleased.Text = "";
                    cBoxButtonCommand.SelectedItem = null;
                }
            }
            else if (selectedfunction == "Fader")
            {
                TabControl.SelectedTab = tPageFader;
                MidiPot pot = midi.getPoti(fadfunc);
                if (pot != null)
                {
                    cBoxFaderCommand.SelectedItem = pot.Type.ToString();
                    tbFaderChannel.Text = pot.Channel.ToString();
                    tbFaderControl.Text = pot.Control.ToString();
                    tbMax.Text = pot.Max.ToString();
                    tbMin.Text = pot.Min.ToString();
                    cBoxEndless.Checked = pot.IsEndlessControl;
                    cBoxinvert.Checked = pot.Inverted;
                }
                else
                {
                    tbFaderChannel.Text = tbFaderControl.Text = tbMin.Text = tbMax.Text = "";
                    cBoxFaderCommand.SelectedItem = null;
                    cBoxEndless.Checked = cBoxinvert.Checked = false;
                }
            }
            else if (selectedfunction == "LED")
            {
                TabControl.SelectedTab = tPageLED;
            }
            else if (selectedfunction == "Wheel")
            {
                TabControl.SelectedTab = tPageWheel;
                Wheel wheel = midi.getWheel(wheelfunc);
                if (wheel != null)
                {
                    cBoxWheelCommand.SelectedItem = wheel.Type.ToString();
                    tbWheelChannel.Text = wheel.Channel.ToString();
                    tbWheelControl.Text = wheel.Control.ToString();
                }
                else
                {
                   tbWheelChannel.Text = tbWheelControl.Text = "";
                    cBoxWheelCommand.SelectedItem = null;
                }
            }
            else if (selectedfunction == "Device")
            {
                TabControl.SelectedTab = tPageInfo;
            }
            else if (selectedfunction == "Endless")
            {
                TabControl.SelectedTab = tPageEndless;
                EndlessWheel endless = midi.getEndless(endlessfunc);
                if (endless != null)
                {
                    ComboEndless.SelectedItem = endless.Type.ToString();
                    tbEndlessChannel.Text = endless.Channel.ToString();
                    tbEndlessControl.Text = endless.Control.ToString();
                }
                else
                {
                    tbEndlessChannel.Text = tbEndlessControl.Text = "";
                    ComboEndless.SelectedItem = null;
                }
            }
            allowTabchange = false;
        }

        /// <summary>
        /// Removing with a new delegate instance works because delegates compare equal by target
        /// and method.
        /// </summary>
        private void ControllerSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            midi.OnLearnMessageRecived -= new DigiJayMidi.gotLearningMessage(midi_OnLearnMessageRecived);
        }

        /// <summary>
        /// Removes the stored mapping for the current kind. With LED, Device or no selection
        /// nothing is reset, but the view still refreshes.
        /// </summary>
        private void btReset_Click(object sender, EventArgs e)
        {
          if (selectedfunction == "Button")
                midi.resetButton(btfunc);
            else if (selectedfunction == "Fader")
              midi.resetPoti(fadfunc);
            else if (selectedfunction == "Wheel")
              midi.resetWheel(wheelfunc);
            else if (selectedfunction == "Endless")
              midi.resetEndless(endlessfunc);
            
            UpdateView();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Blocks tab changes the user starts, so the visible tab always follows the tree
        /// selection.
        /// </summary>
        private void TabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (!allowTabchange) e.Cancel = true;
        }

        /// <summary>
        /// Only user clicks reach the pot; changes made by UpdateView are skipped through
        /// allowTabchange. Without a stored mapping, the change is not kept anywhere.
        /// </summary>
        private void cBocEndless_CheckedChanged(object sender, EventArgs e)
        {
            if (!allowTabchange)
            {
                MidiPot pot = midi.getPoti(fadfunc);
                if (pot == null) return;
                if (cBoxEndless.Checked) pot.IsEndlessControl = true;
                else pot.IsEndlessControl = false;
            }
        }

        /// <summary>
        /// Same pattern as the endless checkbox, for the pot's inverted flag.
        /// </summary>
        private void cBoxinvert_CheckedChanged(object sender, EventArgs e)
        {
            if (!allowTabchange)
            {
                MidiPot pot = midi.getPoti(fadfunc);
                if (pot == null) return;
                if (cBoxinvert.Checked) pot.Inverted = true;
                else pot.Inverted = false;
            }
        }
    }
}
