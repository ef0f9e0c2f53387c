/*
 * Maps controller input, delivered as button, continuous-control, jog-wheel and endless-encoder
 * events, onto the two decks, the mixer and the track lists, and handles load, fade, waveform and
 * level events raised by the players. Each input handler switches on a function enum, and most
 * button and control cases run their action on the UI thread with Invoke, which waits, or in a few
 * places with BeginInvoke, which only queues. The load helpers take a path from whichever list has
 * focus, check that the file exists, then update playliste, dateiliste and the wish list in that
 * order. Player events reset per-deck state, hand streams to the audio output when ASIO is in use,
 * set cover images and queue waveform repaints. The Debuging symbol defined here applies only to
 * this file.
 */
#define Debuging

#region Using directives

using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Fx;

#endregion

namespace DigiJay {
    public partial class Form1 : KryptonForm
    {

        #region MIDIControl

        /// <summary>
        /// Handles a button press (keydown true) or release (false). Most cases act only on press.
        /// The cue/stop, cue-play, kill and pitch-bend cases also act on release, so a held button
        /// behaves as momentary. Invoke runs the target on the form's UI thread and waits for it to
        /// finish before the switch continues. Function values without a case are ignored.
        /// </summary>
        private void midi_OnButtonMessageRecived(ButtonFunction function, bool keydown) {
            System.Diagnostics.Debug.Print("Got Button: " + function.ToString() + " | State: " + keydown);
            switch (function) {
                case ButtonFunction.Play1:
                    if (keydown) this.Invoke((MethodInvoker)this.playerControl1.Play);
                    break;
 
                case ButtonFunction.Play2:
                    if (keydown) this.Invoke((MethodInvoker)this.playerControl2.Play);
                    break;
       
                // Press calls Stopdown. On release, Stopup runs only while the control reports
                // StopTimerEnabled, so a release after that timer has stopped does nothing.
                case ButtonFunction.Cue_Stop1:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl1.Stopdown);
                    else {
                        if (playerControl1.StopTimerEnabled) {
                            this.Invoke((MethodInvoker)this.playerControl1.Stopup);
                        }
                    }
                    break;

                case ButtonFunction.Cue_Stop2:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl2.Stopdown);
                    else { 
                        if (playerControl2.StopTimerEnabled) {
                            this.Invoke((MethodInvoker)this.playerControl2.Stopup);
                        }
                    }
                    break;

                case ButtonFunction.CuePlay1:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl1.CuePlayOn);
                    else
                        this.Invoke((MethodInvoker)this.playerControl1.CuePlayOff);
                    break;

                case ButtonFunction.CuePlay2:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl2.CuePlayOn);
                    else
                        this.Invoke((MethodInvoker)this.playerControl2.CuePlayOff);
                    break;

                // Press kills the band. Release passes the stored LastBass value to setBass
                // through a DelegateIntValue, so the band is set back to that value. The Mid and
                // Treb cases below follow the same pattern with LastMid and LastTreb.
                case ButtonFunction.KillBass1:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl1.VolumeControl.KillBass);
                    else
                        this.Invoke(new DelegateIntValue(playerControl1.VolumeControl.setBass), playerControl1.VolumeControl.LastBass);
                    break;

                case ButtonFunction.KillBass2:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl2.VolumeControl.KillBass);
                    else
                        this.Invoke(new DelegateIntValue(playerControl2.VolumeControl.setBass), playerControl2.VolumeControl.LastBass);
                    break;

                case ButtonFunction.KillMid1:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl1.VolumeControl.KillMid);
                    else
                        this.Invoke(new DelegateIntValue(playerControl1.VolumeControl.setMid), playerControl1.VolumeControl.LastMid);
                    break;

                case ButtonFunction.KillMid2:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl2.VolumeControl.KillMid);
                    else
                        this.Invoke(new DelegateIntValue(playerControl2.VolumeControl.setMid), playerControl2.VolumeControl.LastMid);
                    break;

                case ButtonFunction.KillTreb1:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl1.VolumeControl.KillTreb);
                    else
                        this.Invoke(new DelegateIntValue(playerControl1.VolumeControl.setTreb), playerControl1.VolumeControl.LastTreb);
                    break;

                case ButtonFunction.KillTreb2:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl2.VolumeControl.KillTreb);
                    else
                        this.Invoke(new DelegateIntValue(playerControl2.VolumeControl.setTreb), playerControl2.VolumeControl.LastTreb);
                    break;

                case ButtonFunction.ChangeTempoMode1:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl1.ChangeTempoMode);
                    break;

                case ButtonFunction.ChangeTempoMode2:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl2.ChangeTempoMode);
                    break;

                case ButtonFunction.LoadTo1:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.Load_to_P1);
                    break;

                case ButtonFunction.LoadTo2:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.Load_to_P2);
                    break;

                case ButtonFunction.LoadToWaitlist:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.Load_to_Waitlist);
                    break;

                // AddAll is called directly, not through Invoke, so it runs on whichever thread
                // raised this event.
                case ButtonFunction.AddAllFromDateilist:
                    if (keydown)
                        this.AddAll();
                    break;

                // Pitch bend is held: press starts the negative bend and release ends it. The
                // PitchBendUp cases use the Pos pair in the same way.
                case ButtonFunction.PitchBendDown1:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl1.PitchBendNegDown);
                    else
                        this.Invoke((MethodInvoker)this.playerControl1.PitchBendNegUp);
                    break;

                case ButtonFunction.PitchBendUp1:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl1.PitchBendPosDown);
                    else
                        this.Invoke((MethodInvoker)this.playerControl1.PitchBendPosUp);
                    break;

                case ButtonFunction.PitchBendDown2:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl2.PitchBendNegDown);
                    else
                        this.Invoke((MethodInvoker)this.playerControl2.PitchBendNegUp);
                    break;

                case ButtonFunction.PitchBendUp2:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl2.PitchBendPosDown);
                    else
                        this.Invoke((MethodInvoker)this.playerControl2.PitchBendPosUp);
                    break;

                case ButtonFunction.LoopIn1:
                    if (keydown)
                    {
                        this.Invoke((MethodInvoker)this.playerControl1.LoopInClick);
                    }
                    break;

                case ButtonFunction.LoopOut1:
                    if (keydown)
                    {
                        this.Invoke((MethodInvoker)this.playerControl1.LoopOutClick);
                    }
                    break;

                case ButtonFunction.Loop1:
                    if (keydown)
                    {
                        this.Invoke((MethodInvoker)this.playerControl1.LoopClick);
                    }
                    break;

                case ButtonFunction.LoopIn2:
                    if (keydown)
                    {
                        this.Invoke((MethodInvoker)this.playerControl2.LoopInClick);
                    }
                    break;

                case ButtonFunction.LoopOut2:
                    if (keydown)
                    {
                        this.Invoke((MethodInvoker)this.playerControl2.LoopOutClick);
                    }
                    break;

                case ButtonFunction.Loop2:
                    if (keydown)
                    {
                        this.Invoke((MethodInvoker)this.playerControl2.LoopClick);
                    }
                    break;

                case ButtonFunction.ChangeCue1:
                    if (keydown)
                    {
                        this.Invoke((MethodInvoker)this.playerControl1.ChangeCue);
                    }
                    break;

                case ButtonFunction.ChangeCue2:
                    if (keydown)
                    {
                        this.Invoke((MethodInvoker)this.playerControl2.ChangeCue);
                    }
                    break;

                // Toggles the Auto check button. Its Checked state is what player1_FadeStart and
                // player2_FadeStart test before queuing a fade.
                case ButtonFunction.Auto:
                    if (keydown)
                        this.Invoke((MethodInvoker)delegate { this.kCheckButtonAuto.Checked = !this.kCheckButtonAuto.Checked; });
                    break;

                case ButtonFunction.Break:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.kCheckButtonBreak.PerformClick);
                    break;

                case ButtonFunction.Talk:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.kCheckButtonTalk.PerformClick);
                    break;

                // BeginInvoke queues Fade on the UI thread and returns without waiting for it.
                case ButtonFunction.Fade:
                    if (keydown)
                        this.BeginInvoke((MethodInvoker)this.Fade);
                    break;

                // Toggles the input level. Exactly 0.0 becomes 1.0, and any other level, e.g. 0.5,
                // becomes 0.0. The volume is set directly, without Invoke.
                case ButtonFunction.MicInput:
                    if (keydown) {
                        if (this.audio.Input.Volume == 0.0F) this.audio.Input.Volume = 1.0F;
                        else this.audio.Input.Volume = 0.0F;
                    }
                    break;

                case ButtonFunction.MonitorP1:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl1.MonitorClick);
                    break;

                case ButtonFunction.MonitorP2:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.playerControl2.MonitorClick);
                    break;

                // Moves keyboard focus to the next control in selectionControls, so the browse
                // keys below act on a different list.
                case ButtonFunction.NextList:
                    if (keydown)
                        this.Invoke((MethodInvoker)this.selectNextList);
                    break;

                // SendKeys.Send types an arrow key into the active window, so the selection moves
                // in whichever control currently has focus.
                case ButtonFunction.BrowseUp:
                    if (keydown)
                        this.Invoke(new DelegateString(System.Windows.Forms.SendKeys.Send),"{UP}");
                    break;

                case ButtonFunction.BrowseDown:
                    if (keydown)
                        this.Invoke(new DelegateString(System.Windows.Forms.SendKeys.Send), "{DOWN}");
                    break;
                // Simulates pressing Space in the file list by calling dGVdateilist_KeyDown with
                // the form as sender and a Keys.Space argument.
                case ButtonFunction.LoadToMonitorAndStart:
                    if (keydown)
                        this.Invoke(new KeyEventHandler(this.dGVdateilist_KeyDown), this, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Space));
                    break;

                // Calls the sync button's MouseDown handler directly, with the button as sender
                // and null in place of MouseEventArgs.
                case ButtonFunction.Sync1:
                    if (keydown)
                        this.Invoke(new MouseEventHandler(this.kbtSync1_MouseDown), this.kbtSync1, null);
                    break;

                case ButtonFunction.Sync2:
                    if (keydown)
                        this.Invoke(new MouseEventHandler(this.kbtSync2_MouseDown), this.kbtSync2, null);
                    break;
            }
        }

        /// <summary>
        /// Recursively clears TabStop on every control in cont and on all of their descendants, so
        /// the Tab key no longer moves focus among them.
        /// </summary>
        private void DisableTab(System.Windows.Forms.Control.ControlCollection cont)
        {
            foreach (System.Windows.Forms.Control ctl in cont)
            {
                ctl.TabStop = false;
                if (ctl.HasChildren)
                    DisableTab(ctl.Controls);
            }
        }

        /// <summary>
        /// Writes the Name of each focused control found anywhere under cont to the debug output.
        /// It walks the control tree in the same way as DisableTab.
        /// </summary>
        private void DebugFocusControl(System.Windows.Forms.Control.ControlCollection cont)
        {
            foreach (System.Windows.Forms.Control ctl in cont)
            {
                if (ctl.Focused)
                    System.Diagnostics.Debug.Print("Focused:" + ctl.Name);
                if (ctl.HasChildren)
                    DebugFocusControl(ctl.Controls);
            }
        }

        /// <summary>
        /// Focuses the control at selectionindex and advances the index with wrap-around. With
        /// three controls, successive calls focus index 0, 1, 2, then 0 again. selectionControls
        /// must be non-empty and selectionindex must be in range, or the indexing throws.
        /// </summary>
        private void selectNextList()
        {
            DebugFocusControl(Controls);
            selectionControls[selectionindex].Focus();
            selectionindex++;
            if (selectionindex == selectionControls.Length) selectionindex = 0;
            DebugFocusControl(Controls);
        }

        /// <summary>
        /// Handles a continuous controller whose value runs from 0 to max. For the tempo cases,
        /// endless marks a relative encoder: a value equal to max means one step up, and any other
        /// value means one step down. Every case divides by max, so max must not be zero.
        /// </summary>
        private void midi_OnControlMessageRecived(ControlFunction function, int value, int max, bool endless) {
            System.Diagnostics.Debug.Print("Got Control: " + function + " | Value: " + value + " |Max: " + max);
            switch (function) {
                case ControlFunction.PitchTempo1:
                    // Absolute fader: value/max is scaled to the trackbar range. For example,
                    // 64/127 × 200 = 100.79, which Convert.ToInt32 rounds to 101.
                    if (!endless) this.Invoke(new DelegateIntValue(this.playerControl1.SetTbTempo), Convert.ToInt32((float)value / (float)max * playerControl1.TbTempo.Maximum)); 
                    else {
                        // The endless encoder moves the tempo by one tick from the trackbar's
                        // current value.
                        if (value == max) this.Invoke(new DelegateIntValue(this.playerControl1.SetTbTempo), playerControl1.TbTempo.Value + 1);
                        else this.Invoke(new DelegateIntValue(this.playerControl1.SetTbTempo), playerControl1.TbTempo.Value - 1);
                    }
                    break;
                case ControlFunction.PitchTempo2:
                    // Deck 2 goes through setTbTempo2, which discards values outside the
                    // trackbar's range, so an encoder step past either end is dropped.
                    if (!endless) this.Invoke(new DelegateIntValue(this.setTbTempo2), Convert.ToInt32((float)value / (float)max * playerControl2.TbTempo.Maximum));
                    else {
                        if (value == max) this.Invoke(new DelegateIntValue(this.setTbTempo2), playerControl2.TbTempo.Value + 1);
                        else this.Invoke(new DelegateIntValue(this.setTbTempo2), playerControl2.TbTempo.Value - 1);
                    }
                    break;
                // EQ values are scaled to 0..240. This case uses integer arithmetic: 64 × 240 /
                // 127 = 15360 / 127 = 120 after truncation. The double versions below also
                // truncate and give the same 120.
                case ControlFunction.Bass1:
                    this.Invoke(new DelegateIntValue(playerControl1.VolumeControl.setBass), value*240/max);
                    break;
                case ControlFunction.Bass2:
                    this.Invoke(new DelegateIntValue(playerControl2.VolumeControl.setBass), (int)((double)value*240 / (double)max));
                    break;
                case ControlFunction.Mid1:
                    this.Invoke(new DelegateIntValue(playerControl1.VolumeControl.setMid), (int)((double)value*240 / (double)max));
                    break;
                case ControlFunction.Mid2:
                    this.Invoke(new DelegateIntValue(playerControl2.VolumeControl.setMid), (int)((double)value*240 / (double)max));
                    break;
                case ControlFunction.Treb1:
                    this.Invoke(new DelegateIntValue(playerControl1.VolumeControl.setTreb), (int)((double)value * 240 / (double)max));
                    break;
                case ControlFunction.Treb2:
                    this.Invoke(new DelegateIntValue(playerControl2.VolumeControl.setTreb), (int)((double)value *240 / (double)max));
                    break;
                // Volume is passed as a fraction from 0.0 to 1.0; for example, 64/127 is about
                // 0.504.
                case ControlFunction.Vol1:
                    this.Invoke(new DelegateFloatValue(playerControl1.VolumeControl.setVolume), (float)value / (float)max);
                    break;
                case ControlFunction.Vol2:
                    this.Invoke(new DelegateFloatValue(playerControl2.VolumeControl.setVolume), (float)value / (float)max);
                    break;
                // The crossfader follows the hardware only while tbCross is enabled. The value is
                // scaled like the absolute tempo and then range-checked by setCrossfader.
                case ControlFunction.Crossfader:
                    if (this.tbCross.Enabled)
                        this.Invoke(new DelegateIntValue(this.setCrossfader), Convert.ToInt32((float)value / (float)max * tbCross.Maximum));
                    break;
            }
        }

        /// <summary>
        /// Moves a deck's position with a jog wheel. forward and backward describe how the wheel
        /// encodes direction. When forward &gt; backward, values from forward upward turn forward
        /// and every lower value turns backward. When forward is 1, values 1..20 are forward steps
        /// and the 20 values ending at backward are backward steps. Each step unit changes Position
        /// by 0.01, and the new Position is written to the player with setPosition.
        /// </summary>
        private void midi_OnWheelMessageRecived(WheelFunction function, byte value, byte forward, byte backward) {
            switch (function) {
                case WheelFunction.Wheel1:

                    // A running loop is stopped at the current position and removed before the
                    // wheel is applied.
                    if (player1.Looping)
                    {
                        player1.Stop(playerControl1.Position);
                        player1.unLoop();
                    }
                    // The wheel seeks only while the player is not active.
                    if (!player1.Active)
                    {
                        // When the settings flag tested here is set and Renderfinished is true,
                        // StartCueLoop is queued on the UI thread. It runs after this handler
                        // returns, because BeginInvoke does not wait.
                        if (settings.Denon)
                            if (player1.Renderfinished)
                            {
                                this.BeginInvoke((MethodInvoker)playerControl1.StartCueLoop);
                            }

                        if (forward > backward)
                        {
                            // Example with forward 65 and backward 63: value 67 adds (67 − 65 +
                            // 1)/100 = 0.03. Value 65 adds 0.01, which is the same result the
                            // formula gives.
                            if (value >= forward)
                            {
                                System.Diagnostics.Debug.Print("got Wheel1 forward");
                                if (value == forward) playerControl1.Position += 1d / 100;
                                else playerControl1.Position += (value - forward + 1) / 100d;
                                player1.setPosition(playerControl1.Position);
                            }
                            else
                            {
                                // Every value below forward lands here; the byte operands are
                                // promoted to int, so the subtraction cannot wrap. With forward 65
                                // and backward 63, value 61 subtracts (63 − 61 + 1)/100 = 0.03.
                                // Value 64 subtracts (63 − 64 + 1)/100 = 0, so setPosition is
                                // called with an unchanged Position.
                                System.Diagnostics.Debug.Print("got Wheel1 backward");
                                if (value == backward) playerControl1.Position -= 1d / 100;
                                else playerControl1.Position -= (backward - value + 1) / 100d;
                                player1.setPosition(playerControl1.Position);
                            }
                        }
                        else if (forward == 1)
                        {
                            // Example with forward 1 and backward 127: value 3 adds 0.03, and
                            // value 125 subtracts (127 − 125 + 1)/100 = 0.03. Values outside both
                            // 20-wide windows leave the position alone. So does any encoding where
                            // forward ≤ backward and forward is not 1.
                            if (value >= forward && value < forward + 20)
                            {
                                playerControl1.Position += (value - forward + 1) / 100d;
                                player1.setPosition(playerControl1.Position);
                            }
                            else if (value <= backward && value > backward - 20)
                            {
                                playerControl1.Position -= (backward - value + 1) / 100d;
                                player1.setPosition(playerControl1.Position);
                            }
                        }
                    }
                    break;
                // Same logic as Wheel1, using player2 and playerControl2.
                case WheelFunction.Wheel2:

                    if (player2.Looping)
                    {
                        player2.Stop(playerControl2.Position);
                        player2.unLoop();
                    }
                    if (!player2.Active)
                    {
                        if (settings.Denon)
                            if (player2.Renderfinished)
                            {
                                this.BeginInvoke((MethodInvoker)playerControl2.StartCueLoop);
                            }

                        if (forward > backward)
                        {
                            if (value >= forward)
                            {
                                System.Diagnostics.Debug.Print("got Wheel2 forward");
                                if (value == forward) playerControl2.Position += 1d / 100;
                                else playerControl2.Position += (value - forward + 1) / 100d;
                                player2.setPosition(playerControl2.Position);
                            }
                            else
                            {
                                System.Diagnostics.Debug.Print("got Wheel2 backward");
                                if (value == backward) playerControl2.Position -= 1d / 100;
                                else playerControl2.Position -= (backward - value + 1) / 100d;
                                player2.setPosition(playerControl2.Position);
                            }
                        }
                        else if (forward == 1)
                        {
                            if (value >= forward && value < forward + 20)
                            {
                                playerControl2.Position += (value - forward + 1) / 100d;
                                player2.setPosition(playerControl2.Position);
                            }
                            else if (value <= backward && value > backward - 20)
                            {
                                playerControl2.Position -= (backward - value + 1) / 100d;
                                player2.setPosition(playerControl2.Position);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Turns a relative browse encoder into arrow keys: a forward value sends {DOWN} and a
        /// backward value sends {UP}. Each message sends one key, however large the step. The
        /// encoding rules match the jog wheel, except that the window form also accepts forward 0,
        /// in which case values 0..19 count as forward.
        /// </summary>
        void midi_OnEndlessMessageRecived(EndlessFunction function, byte value, byte forward, byte backward)
        {
            switch (function)
            {
                case EndlessFunction.Browse:
                    System.Diagnostics.Debug.Print("Got Endless: " + value);
                    // Values strictly between backward and forward send nothing.
                    if (forward > backward) {
                        if (value >= forward)
                            this.Invoke(new DelegateString(System.Windows.Forms.SendKeys.Send),"{DOWN}");
                        else if (value <= backward)
                            this.Invoke(new DelegateString(System.Windows.Forms.SendKeys.Send), "{UP}");
                    }
                    else if (forward == 1 || forward == 0)
                    {
                        if (value >= forward && value < forward + 20)
                            this.Invoke(new DelegateString(System.Windows.Forms.SendKeys.Send), "{DOWN}");
                        else if (value <= backward && value > backward - 20)
                            this.Invoke(new DelegateString(System.Windows.Forms.SendKeys.Send), "{UP}");
                    }
                    break;
            }
        }

        #endregion
        #region Supplemental Functions

        /// <summary>
        /// Assigns only values inside the trackbar's Minimum..Maximum range. Anything else is
        /// dropped without error.
        /// </summary>
        private void setTbTempo2(int val) {
            if (val >= playerControl2.TbTempo.Minimum && val <= playerControl2.TbTempo.Maximum) playerControl2.TbTempo.Value = val;
        }

        /// <summary>
        /// Same range guard for the crossfader. For example, on a bar whose Maximum is 200, a value
        /// of 201 is ignored.
        /// </summary>
        private void setCrossfader(int val)
        {
            if (val >= this.tbCross.Minimum && val <= this.tbCross.Maximum) this.tbCross.Value = val;
        }

        #endregion
        #region DataGridView

        /// <summary>
        /// Pins the header height to 1.2 × the row template height, truncated. Rows of 25 give 30,
        /// and rows of 23 give 27 (27.6 truncated). Any other header height set later is replaced
        /// by this value.
        /// </summary>
        private void dGVplaylist_ColumnHeadersHeightChanged(object sender, EventArgs e) {
            dGVplaylist.ColumnHeadersHeight = (int)(dGVplaylist.RowTemplate.Height * 1.2);
        }

        private void dGVdateilist_ColumnHeadersHeightChanged(object sender, EventArgs e) {
            dGVdateilist.ColumnHeadersHeight = (int)(dGVdateilist.RowTemplate.Height * 1.2);
        }

        #endregion
        #region Buttons & Core

        private void Next_List()
        {
            selectNextList();
        }

        /// <summary>
        /// Adds the selected track to the play list. The path comes from the file grid's File cell
        /// when that grid has focus, or from the Tag of the selected wish list item when the wish
        /// list has focus. If neither has focus or nothing is selected, source stays empty and
        /// nothing happens. If the file is gone, a message box is shown and the method returns
        /// before any list changes.
        /// </summary>
        private void Load_to_Waitlist()
        {
            string source = String.Empty;
            if (this.dGVdateilist.Focused)
            {
                if (this.dGVdateilist.SelectedRows.Count > 0)
                {
                    source = this.dGVdateilist.SelectedRows[0].Cells["File"].Value.ToString();
                    if (!File.Exists(source))
                    {
                        KryptonMessageBox.Show("Dieses File existiert nicht mehr!");
                        return;
                    }
                }
            }
            if (this.listboxWish.ListBox.Focused)
            {
                if (this.listboxWish.SelectedItem != null)
                {
                    KryptonListItem kli = (this.listboxWish.SelectedItem as KryptonListItem);
                    if (kli != null)
                    {
                        source = kli.Tag.ToString();
                        if (!File.Exists(source))
                        {
                            KryptonMessageBox.Show("Dieses File existiert nicht mehr!");
                            return;
                        }
                    }
                }
            }

            // The tag is inserted at the index returned by playliste.getCount(0). Then the file
            // list marks the path, the play list grid is refreshed through its CellValidated
            // handler with null arguments, and CheckWishlist receives the same path.
            if (source != String.Empty)
            {
                MP3TAG mt = new MP3TAG(source,settings);
                this.playliste.addtoPlayList(mt,playliste.getCount(0));
                this.dateiliste.setIsinPlaylist(source);
                dGVplaylist_CellValidated(null, null);
                CheckWishlist(source);
            }
        }

        /// <summary>
        /// Same as Load_to_Waitlist, except that the track is always inserted at position 2 of the
        /// play list.
        /// </summary>
        private void loadafterthis()
        {
            string source = String.Empty;
            if (this.dGVdateilist.Focused)
            {
                if (this.dGVdateilist.SelectedRows.Count > 0)
                {
                    source = this.dGVdateilist.SelectedRows[0].Cells["File"].Value.ToString();
                    if (!File.Exists(source))
                    {
                        KryptonMessageBox.Show("Dieses File existiert nicht mehr!");
                        return;
                    }
                }
            }
            if (this.listboxWish.ListBox.Focused)
            {
                if (this.listboxWish.SelectedItem != null)
                {
                    KryptonListItem kli = (this.listboxWish.SelectedItem as KryptonListItem);
                    if (kli != null)
                    {
                        source = kli.Tag.ToString();
                        if (!File.Exists(source))
                        {
                            KryptonMessageBox.Show("Dieses File existiert nicht mehr!");
                            return;
                        }
                    }
                }
            }

            if (source != String.Empty)
            {
                MP3TAG mt = new MP3TAG(source, settings);
                this.playliste.addtoPlayList(mt, 2);
                this.dateiliste.setIsinPlaylist(source);
                dGVplaylist_CellValidated(null, null);
                CheckWishlist(source);
            }
        }

        /// <summary>
        /// Loads the selected track into deck 2. Unlike the waitlist helpers, this also accepts the
        /// play list grid as a source. When more than one check matches, the later one (play list,
        /// then wish list) supplies the path.
        /// </summary>
        private void Load_to_P2()
        {
            string source = String.Empty;
            if (this.dGVdateilist.Focused)
            {
                if (this.dGVdateilist.SelectedRows.Count > 0)
                {
                    source = this.dGVdateilist.SelectedRows[0].Cells["File"].Value.ToString();
                    if (!File.Exists(source))
                    {
                        KryptonMessageBox.Show("File existiert nicht mehr!");
                        return;
                    }
                }
            }
            if (this.dGVplaylist.Focused)
            {
                if (this.dGVplaylist.SelectedRows.Count > 0)
                {
                    source = this.dGVplaylist.SelectedRows[0].Cells["File"].Value.ToString();
                    if (!File.Exists(source))
                    {
                        KryptonMessageBox.Show("File existiert nicht mehr!");
                        return;
                    }
                }
            }
            if (this.listboxWish.ListBox.Focused)
            {
                if (this.listboxWish.SelectedItem != null)
                {
                    KryptonListItem kli = (this.listboxWish.SelectedItem as KryptonListItem);
                    if (kli != null)
                    {
                        source = kli.Tag.ToString();
                        if (!File.Exists(source))
                        {
                            KryptonMessageBox.Show("Dieses File existiert nicht mehr!");
                            return;
                        }
                    }
                }
            }

            if (source != string.Empty)
            {
                // An idle deck always loads. A deck that is active loads only when
                // AllowDropOnRunning is set. Both branches run the same four steps.
                if (!this.player2.Active)
                {
                    // The path is first removed from the PLAY list and then loaded. Only after
                    // loadFile is player2.MP3TAG read and inserted at position 0.
                    this.playliste.deletefromFilelist("PLAY", new string[] { source });
                    this.player2.loadFile(source, settings.AnalyseBPM);
                    playliste.addtoPlayList(this.player2.MP3TAG, 0);
                    this.dateiliste.setIsinPlaylist(source);
                }
                else if (settings.AllowDropOnRunning)
                {
                    this.playliste.deletefromFilelist("PLAY", new string[] { source });
                    this.player2.loadFile(source, settings.AnalyseBPM);
                    playliste.addtoPlayList(this.player2.MP3TAG, 0);
                    this.dateiliste.setIsinPlaylist(source);
                }
                // The refresh and CheckWishlist run whenever a path was found, even when the deck
                // refused the load.
                dGVplaylist_CellValidated(null, null);
                CheckWishlist(source);
            }
        }

        /// <summary>
        /// Mirror of Load_to_P2 for deck 1, using player1.
        /// </summary>
        private void Load_to_P1()
        {
            string source = String.Empty;
            if (this.dGVdateilist.Focused)
            {
                if (this.dGVdateilist.SelectedRows.Count > 0)
                {
                    source = this.dGVdateilist.SelectedRows[0].Cells["File"].Value.ToString();
                    if (!File.Exists(source))
                    {
                        KryptonMessageBox.Show("File existiert nicht mehr!");
                        return;
                    }
                }
            }
            if (this.dGVplaylist.Focused)
            {
                if (this.dGVplaylist.SelectedRows.Count > 0)
                {
                    source = this.dGVplaylist.SelectedRows[0].Cells["File"].Value.ToString();
                    if (!File.Exists(source))
                    {
                        KryptonMessageBox.Show("File existiert nicht mehr!");
                        return;
                    }
                }
            }
            if (this.listboxWish.ListBox.Focused)
            {
                if (this.listboxWish.SelectedItem != null)
                {
                    KryptonListItem kli = (this.listboxWish.SelectedItem as KryptonListItem);
                    if (kli != null)
                    {
                        source = kli.Tag.ToString();
                        if (!File.Exists(source))
                        {
                            KryptonMessageBox.Show("Dieses File existiert nicht mehr!");
                            return;
                        }
                    }
                }
            }

            if (source != string.Empty)
            {
                if (!this.player1.Active)
                {
                    this.playliste.deletefromFilelist("PLAY", new string[] { source });
                    this.player1.loadFile(source, settings.AnalyseBPM);
                    playliste.addtoPlayList(this.player1.MP3TAG, 0);
                    this.dateiliste.setIsinPlaylist(source);
                }
                else if (settings.AllowDropOnRunning)
                {
                    this.playliste.deletefromFilelist("PLAY", new string[] { source });
                    this.player1.loadFile(source, settings.AnalyseBPM);
                    playliste.addtoPlayList(this.player1.MP3TAG, 0);
                    this.dateiliste.setIsinPlaylist(source);
                }
                dGVplaylist_CellValidated(null, null);
                CheckWishlist(source);
            }
        }
        #endregion
        #region Player

        /// <summary>
        /// When Auto is checked, a fade requested by deck 2 is queued on the UI thread with
        /// BeginInvoke, so the player's event returns without waiting for Fade.
        /// </summary>
        private void player2_FadeStart(object sender, EventArgs e) {
            if (kCheckButtonAuto.Checked) {
                this.BeginInvoke((MethodInvoker)this.Fade);
            }
        }

        /// <summary>
        /// Same as player2_FadeStart, for a fade requested by deck 1.
        /// </summary>
        private void player1_FadeStart(object sender, EventArgs e) {
            if (kCheckButtonAuto.Checked) {
                this.BeginInvoke((MethodInvoker)this.Fade);
            }
        }

        /// <summary>
        /// Requests a repaint of deck 2's waveform box while waveforms are shown. Invalidate is
        /// queued with BeginInvoke while a lock is held on the picture box. Any exception, such as
        /// BeginInvoke failing because the form's handle no longer exists, is discarded.
        /// </summary>
        private void player2_InvalidateWave(object sender, EventArgs e)
        {
            if (this.settings.ShowWaveForm)
            {
                try
                {
                    lock (pBoxWave2_play)
                    {
                        this.BeginInvoke((MethodInvoker)pBoxWave2_play.Invalidate);
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Same as player2_InvalidateWave, for deck 1's waveform box.
        /// </summary>
        private void player1_InvalidateWave(object sender, EventArgs e)
        {
            if (this.settings.ShowWaveForm)
            {
                try
                {
                    lock (pBoxWave1_play)
                    {
                        this.BeginInvoke((MethodInvoker)pBoxWave1_play.Invalidate);
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Runs after deck 1 loads a file. It clears p1setplayed, hands the new stream to the audio
        /// output when AudioInOut.ASIO is set, and shows the cover. If the file has no cover,
        /// NoCoverImg is used when it exists. Errors while setting the image are ignored. A null
        /// Filename skips all of these steps.
        /// </summary>
        private void player1_FileLoaded(object sender, EventArgs e){
            if (player1.Filename != null) {
                p1setplayed = false;
                if (AudioInOut.ASIO) this.audio.SetStreamPlayer1(this.player1.Stream);
                try
                {
                    pBoxCover1.Image = player1.Cover;
                    if (pBoxCover1.Image == null) if(NoCoverImg != null) pBoxCover1.Image = NoCoverImg;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same as player1_FileLoaded, for deck 2: it clears p2setplayed and uses pBoxCover2.
        /// </summary>
        private void player2_FileLoaded(object sender, EventArgs e){
            if (player2.Filename != null) {
                p2setplayed = false;
                if (AudioInOut.ASIO) this.audio.SetStreamPlayer2(this.player2.Stream);
                try
                {
                    pBoxCover2.Image = player2.Cover;
                    if (pBoxCover2.Image == null) if(NoCoverImg != null) pBoxCover2.Image = NoCoverImg;
                }
                catch
                {
                }
            }
        }
        #endregion
        #region WaveForm

        /// <summary>
        /// Turning the wheel toward the user (negative Delta) lowers wavezoom by 50, but only while
        /// it is above 200. Starting from 300 it stops at 200, and from 230 it stops at 180. The
        /// other direction adds 50 with no upper limit.
        /// </summary>
        private void pBoxWave1_play_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                if (this.wavezoom > 200) this.wavezoom -= 50;
            }
            else
                this.wavezoom += 50;
        }

        #endregion
        #region Monitor
        /// <summary>
        /// For the monitor player, the stream is handed to the ASIO output, when in use, before
        /// playback is started.
        /// </summary>
        private void playerMon_FileLoaded(object sender, EventArgs e)
        {
            if (AudioInOut.ASIO) this.audio.SetStreamPlayerMon(this.playerMon.Stream);
            // Vorhören: der geladene Titel startet wie mit dem Play Knopf des Monitors
            kButtonplayMon_Click(null, null);
        }

        /// <summary>
        /// The monitor level meter is updated only while the mixer group is expanded.
        /// </summary>
        private void playerMon_PLM_Notify(object sender, int levelL, int levelR)
        {
            if(!HGroupMixer.Collapsed)
                volumeEQControlMon.SetLevel(levelL, levelR);
        }
        #endregion
    }
}
