/*
 * A WinForms control that joins a vertical volume slider, treble, mid and bass knobs, a
 * dynamic-amp toggle with an H/M/S mode, and two vertical level meters. User edits go out as
 * events: the slider gives a 0–1 volume, each knob's 0–240 position maps to -12.0…+12.0, and the
 * toggle or mode change reports the checked state with the mode letter. Callers set state through
 * setters and properties. SetLevel hands the meter update to the UI thread through BeginInvoke.
 * The Kill methods store a knob position for the matching Last property before setting the knob to
 * zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace DigiJay
{
    public class VolumeEQControl : UserControl
    {       
        // Define a new delegat
        public delegate void VolumeScroll(object sender, float value);
        // Define new Event to use delegate
        public event VolumeScroll OnVolTrackScroll;
        //Virtual occur event
        protected virtual void OnVolumeScrol(object sender,float value) {
            // If have event Handller ?
            if (OnVolTrackScroll != null) OnVolTrackScroll(this,value);
        }
        
        // Define a new delegat
        public delegate void DynAmpChanded(object sender, bool value,string type);
        // Define new Event to use delegate
        public event DynAmpChanded OnDynAmpChanged;
        //Virtual occur event
        protected virtual void OnDynAmpChanded(object sender, bool value, string type) {
            // If have event Handller ?
            if (OnDynAmpChanged != null) OnDynAmpChanged(this, value,dynamptyp);
        }
        /// <summary>
        /// Mode letter kept in step with the H/M/S radio buttons by H_CheckedChanged; the designer
        /// checks H, so the Load handler turns this into "H".
        /// </summary>
        private string dynamptyp = "S";

        // Define a new delegat Treb
        public delegate void TrebChanched(object sender, float value);
        // Define new Event to use delegate
        public event TrebChanched OnTrebChanged;

        // Define a new delegat Mid
        public delegate void MidChanched(object sender, float value);
        // Define new Event to use delegate
        public event MidChanched OnMidChanged;

        // Define a new delegat Bass
        public delegate void BassChanched(object sender, float value);
        // Define new Event to use delegate
        public event BassChanched OnBassChanged;

        
        /// <summary>
        /// Pending meter values, held between SetLevel and the queued updateLevel run.
        /// </summary>
        private int levelLeft;
        private int levelRight;
        /// <summary>
        /// Volume as a fraction, trackBar1.Value / 100, so 0 to 1.0 with the slider maximum of 100.
        /// </summary>
        private float volume=0;
        /// <summary>
        /// Follows a user slider move and setVolume; the Volume and TrackbarValue setters alone
        /// leave it unchanged.
        /// </summary>
        private float volMax = 1f;
        private delegate void UpdateLevel();
        /// <summary>
        /// Delegate built once in the constructor and reused by every SetLevel call.
        /// </summary>
        private UpdateLevel upLevel;

        public VolumeEQControl()
        {
            InitializeComponent();
            upLevel = new UpdateLevel(updateLevel);
        }

        public void SetLevel(int levelL, int levelR)
        {
            levelLeft = levelL;
            levelRight = levelR;
            // Queues updateLevel on the UI thread and returns without waiting; if several calls
            // come before it runs, the meters show the latest pair.
            this.BeginInvoke(upLevel);
        }

        private void updateLevel()
        {
            // Any exception from setting a meter is dropped, so the bars keep what they last
            // accepted.
            try
            {
                LevelL.Value = levelLeft;
                LevelR.Value = levelRight;
            }
            catch
            {
            }
        }

        private void KCBdynAmp_CheckedChanged(object sender, EventArgs e)
        {
            OnDynAmpChanded(this, KCBdynAmp.Checked, dynamptyp);
        }

        /// <summary>
        /// volume max (usfull for auto volum / alvc)
        /// </summary>
        public float VolMax
        {
            get
            {
                return volMax;
            }
            set
            {
                volMax = value;
            }
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            // Slider at 75 gives 0.75, which also becomes VolMax before handlers hear of it.
            volume = trackBar1.Value / 100f;
            volMax = volume;
            this.toolTip1.SetToolTip(this.trackBar1, trackBar1.Value + "%");
            if (OnVolTrackScroll != null)
            {
                OnVolTrackScroll(this, volume);
            }
        }

        public void setBass(int value)
        {
            BassKnob.Value = value;
        }

        public void setMid(int value)
        {
            MidKnob.Value = value;
        }

        public void setTreb(int value)
        {
            TrebKnob.Value = value;
        }

        private void H_CheckedChanged(object sender, EventArgs e)
        {
            // All three radio buttons share this handler; the mode comes from whichever is
            // checked, with S as the fallback.
            if (H.Checked)
                dynamptyp = "H";
            else if (M.Checked)
                dynamptyp = "M";
            else
                dynamptyp = "S";
            OnDynAmpChanded(this, KCBdynAmp.Checked, dynamptyp);
        }

        private void VolumeEQControl_Load(object sender, EventArgs e)
        {
            // Null arguments are fine because the handler reads only the buttons; this sends the
            // starting mode and toggle state to listeners.
            H_CheckedChanged(null, null);
        }

        private void TrebKnob_ValueChanged(object Sender)
        {
            // Knob range 0–240 maps to -12.0…+12.0: 0 gives -12.0, 120 gives 0.0, 240 gives +12.0;
            // the tooltip shows one decimal.
            float pTreb = (TrebKnob.Value / 10f) - 12;
            if (OnTrebChanged != null) OnTrebChanged(this, pTreb);
            this.toolTip1.SetToolTip(this.TrebKnob, pTreb.ToString("#0.0"));
        }

        private void MidKnob_ValueChanged(object Sender)
        {
            float pMid = (MidKnob.Value / 10f) - 12;
            if (OnMidChanged != null) OnMidChanged(this, pMid);
            this.toolTip1.SetToolTip(this.MidKnob, pMid.ToString("#0.0"));
        }

        private void BassKnob_ValueChanged(object Sender)
        {
            float pBass = (BassKnob.Value / 10f) - 12;
            if (OnBassChanged != null) OnBassChanged(this, pBass);
            this.toolTip1.SetToolTip(this.BassKnob, pBass.ToString("#0.0"));
        }
        public void setVolume(float _volume)
        {
            // Unlike the Volume setter alone, this also sets VolMax to the value given.
            Volume = _volume;
            VolMax = _volume;
        }
        public float Volume
        {
            get
            {
                return volume;
            }
            set
            {
                volume = value;
                // Values above trackBar1.Maximum / 100, which is 1.0, are capped: 1.5 becomes 1.0
                // and the slider 100.
                if (volume > trackBar1.Maximum / 100f)
                    volume = trackBar1.Maximum / 100f;                
                // The cast truncates, so 0.567 puts the slider at 56 while volume keeps 0.567; the
                // event fires even though the user did not scroll.
                trackBar1.Value = (int)(volume * 100);
                if (OnVolTrackScroll != null)
                {
                    OnVolTrackScroll(this, volume);
                }
            }
        }
        public int Bass
        {
            set
            {
                BassKnob.Value = value;
            }
        }
        public int Mid
        {
            set
            {
                MidKnob.Value = value;
            }
        }
        public int Treb
        {
            set
            {
                TrebKnob.Value = value;
            }
        }
        private int lastBass;
        public int LastBass
        {
            get
            {
                return lastBass;
            }
        }
        public void KillBass()
        {
            // The zero set here raises BassKnob_ValueChanged, so listeners get -12.0; a second
            // call without restoring stores 0 in lastBass.
            lastBass = BassKnob.Value;
            BassKnob.Value = 0;
        }
        private int lastMid;
        public int LastMid
        {
            get
            {
                return lastMid;
            }
        }
        public void KillMid()
        {
            // Same as KillBass: the zero is reported as -12.0, and a repeat call stores 0.
            lastMid = MidKnob.Value;
            MidKnob.Value = 0;
        }
        private int lastTreb;
        public int LastTreb
        {
            get
            {
                return lastTreb;
            }
        }
        public void KillTreb()
        {
            // Same as KillBass: the zero is reported as -12.0, and a repeat call stores 0.
            lastTreb = TrebKnob.Value;
            TrebKnob.Value = 0;
        }
        public int TrackbarValue
        {
            get
            {
                return trackBar1.Value;
            }
            set
            {
                // Updates volume and the tooltip but raises no event and leaves VolMax unchanged.
                trackBar1.Value = value;
                volume = trackBar1.Value / 100f;
                this.toolTip1.SetToolTip(this.trackBar1, trackBar1.Value + "%");
            }
        }
        public bool Dynamp
        {
            get
            {
                return KCBdynAmp.Checked;
            }
            set
            {
                KCBdynAmp.Checked=value;
            }
        }
        public int DynAmpType
        {
            get
            {
                // Mode as a number: H is 2, M is 1, S is 0.
                if (H.Checked)
                    return 2;
                else if (M.Checked)
                    return 1;
                else
                    return 0;
            }
            set
            {
                // Values other than 0, 1 and 2 match no case and leave the buttons unchanged.
                switch (value)
                {
                    case 2:
                        H.Checked = true;
                        break;
                    case 1:
                        M.Checked = true;
                        break;
                    case 0:
                        S.Checked = true;
                        break;
                }
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Frees the container, which owns toolTip1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Knobs run 0–240 and start at 120, which is 0.0 after mapping; the slider runs to 100 and
        /// starts full; both meters top out at 32900; H starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.trackBar1 = new ComponentFactory.Krypton.Toolkit.KryptonTrackBar();
            this.S = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.M = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.H = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.KCBdynAmp = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.BassKnob = new Digijay.KnobControl();
            this.LevelR = new VertProgBar();
            this.MidKnob = new Digijay.KnobControl();
            this.LevelL = new VertProgBar();
            this.TrebKnob = new Digijay.KnobControl();
            this.SuspendLayout();
            // 
            // trackBar1
            // 
            this.trackBar1.AutoSize = false;
            this.trackBar1.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this.trackBar1.DrawBackground = true;
            this.trackBar1.LargeChange = 1;
            this.trackBar1.Location = new System.Drawing.Point(3, 3);
            this.trackBar1.Maximum = 100;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar1.Size = new System.Drawing.Size(33, 93);
            this.trackBar1.StateCommon.Track.Color1 = System.Drawing.Color.Transparent;
            this.trackBar1.TabIndex = 27;
            this.trackBar1.TickFrequency = 20;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.toolTip1.SetToolTip(this.trackBar1, "100%");
            this.trackBar1.Value = 100;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // S
            // 
            this.S.Location = new System.Drawing.Point(124, 63);
            this.S.Name = "S";
            this.S.Size = new System.Drawing.Size(28, 14);
            this.S.TabIndex = 20;
            this.S.TabStop = false;
            this.S.Values.Text = "S";
            this.S.CheckedChanged += new System.EventHandler(this.H_CheckedChanged);
            // 
            // M
            // 
            this.M.Location = new System.Drawing.Point(124, 47);
            this.M.Name = "M";
            this.M.Size = new System.Drawing.Size(29, 14);
            this.M.TabIndex = 19;
            this.M.TabStop = false;
            this.M.Values.Text = "M";
            this.M.CheckedChanged += new System.EventHandler(this.H_CheckedChanged);
            // 
            // H
            // 
            this.H.Checked = true;
            this.H.Location = new System.Drawing.Point(124, 31);
            this.H.Name = "H";
            this.H.Size = new System.Drawing.Size(28, 14);
            this.H.TabIndex = 18;
            this.H.TabStop = false;
            this.H.Values.Text = "H";
            this.H.CheckedChanged += new System.EventHandler(this.H_CheckedChanged);
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(74, 70);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(16, 14);
            this.kryptonLabel1.TabIndex = 28;
            this.kryptonLabel1.Values.Text = "B";
            // 
            // KCBdynAmp
            // 
            this.KCBdynAmp.Location = new System.Drawing.Point(120, 3);
            this.KCBdynAmp.Name = "KCBdynAmp";
            this.KCBdynAmp.Size = new System.Drawing.Size(34, 28);
            this.KCBdynAmp.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)
                | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)
                | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.KCBdynAmp.StateCommon.Content.LongText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.KCBdynAmp.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.KCBdynAmp.TabIndex = 24;
            this.KCBdynAmp.Values.ExtraText = "dyn\r\nAmp";
            this.KCBdynAmp.Values.Text = "";
            this.KCBdynAmp.CheckedChanged += new System.EventHandler(this.KCBdynAmp_CheckedChanged);
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(73, 38);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(17, 14);
            this.kryptonLabel2.TabIndex = 29;
            this.kryptonLabel2.Values.Text = "M";
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new System.Drawing.Point(73, 9);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(15, 14);
            this.kryptonLabel3.TabIndex = 30;
            this.kryptonLabel3.Values.Text = "T";
            // 
            // BassKnob
            // 
            this.BassKnob.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(21)))), ((int)(((byte)(23)))));
            this.BassKnob.ImeMode = System.Windows.Forms.ImeMode.On;
            this.BassKnob.LargeChange = 20;
            this.BassKnob.Location = new System.Drawing.Point(42, 65);
            this.BassKnob.Maximum = 240;
            this.BassKnob.Minimum = 0;
            this.BassKnob.Name = "BassKnob";
            this.BassKnob.ShowLargeScale = true;
            this.BassKnob.ShowSmallScale = false;
            this.BassKnob.Size = new System.Drawing.Size(30, 28);
            this.BassKnob.SmallChange = 1;
            this.BassKnob.TabIndex = 22;
            this.BassKnob.Value = 120;
            this.BassKnob.ValueChanged += new Digijay.ValueChangedEventHandler(this.BassKnob_ValueChanged);
            // 
            // LevelR
            // 
            this.LevelR.Location = new System.Drawing.Point(104, 3);
            this.LevelR.Maximum = 32900;
            this.LevelR.Name = "LevelR";
            this.LevelR.Size = new System.Drawing.Size(10, 92);
            this.LevelR.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.LevelR.TabIndex = 26;
            // 
            // MidKnob
            // 
            this.MidKnob.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(21)))), ((int)(((byte)(23)))));
            this.MidKnob.ImeMode = System.Windows.Forms.ImeMode.On;
            this.MidKnob.LargeChange = 20;
            this.MidKnob.Location = new System.Drawing.Point(42, 34);
            this.MidKnob.Maximum = 240;
            this.MidKnob.Minimum = 0;
            this.MidKnob.Name = "MidKnob";
            this.MidKnob.ShowLargeScale = true;
            this.MidKnob.ShowSmallScale = false;
            this.MidKnob.Size = new System.Drawing.Size(30, 28);
            this.MidKnob.SmallChange = 1;
            this.MidKnob.TabIndex = 21;
            this.MidKnob.Value = 120;
            this.MidKnob.ValueChanged += new Digijay.ValueChangedEventHandler(this.MidKnob_ValueChanged);
            // 
            // LevelL
            // 
            this.LevelL.Location = new System.Drawing.Point(94, 3);
            this.LevelL.Maximum = 32900;
            this.LevelL.Name = "LevelL";
            this.LevelL.Size = new System.Drawing.Size(10, 92);
            this.LevelL.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.LevelL.TabIndex = 25;
            // 
            // TrebKnob
            // 
            this.TrebKnob.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(21)))), ((int)(((byte)(23)))));
            this.TrebKnob.ImeMode = System.Windows.Forms.ImeMode.On;
            this.TrebKnob.LargeChange = 20;
            this.TrebKnob.Location = new System.Drawing.Point(42, 3);
            this.TrebKnob.Maximum = 240;
            this.TrebKnob.Minimum = 0;
            this.TrebKnob.Name = "TrebKnob";
            this.TrebKnob.ShowLargeScale = true;
            this.TrebKnob.ShowSmallScale = false;
            this.TrebKnob.Size = new System.Drawing.Size(30, 28);
            this.TrebKnob.SmallChange = 1;
            this.TrebKnob.TabIndex = 23;
            this.TrebKnob.Value = 120;
            this.TrebKnob.ValueChanged += new Digijay.ValueChangedEventHandler(this.TrebKnob_ValueChanged);
            // 
            // VolumeEQControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.S);
            this.Controls.Add(this.BassKnob);
            this.Controls.Add(this.LevelR);
            this.Controls.Add(this.MidKnob);
            this.Controls.Add(this.LevelL);
            this.Controls.Add(this.TrebKnob);
            this.Controls.Add(this.M);
            this.Controls.Add(this.H);
            this.Controls.Add(this.kryptonLabel1);
            this.Controls.Add(this.KCBdynAmp);
            this.Controls.Add(this.kryptonLabel2);
            this.Controls.Add(this.kryptonLabel3);
            this.Name = "VolumeEQControl";
            this.Size = new System.Drawing.Size(161, 99);
            this.Load += new System.EventHandler(this.VolumeEQControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolTip toolTip1;
        private ComponentFactory.Krypton.Toolkit.KryptonTrackBar trackBar1;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton S;
        private Digijay.KnobControl BassKnob;
        private VertProgBar LevelR;
        private Digijay.KnobControl MidKnob;
        private VertProgBar LevelL;
        private Digijay.KnobControl TrebKnob;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton M;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton H;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton KCBdynAmp;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
    }
}
