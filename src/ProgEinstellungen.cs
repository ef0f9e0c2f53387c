/*
 * A settings dialog that edits a ProgSettings object through a set of private working fields. The
 * constructor copies each setting into its field and control, each control's change handler writes
 * the new value back into its field, and the OK click copies all fields (plus a few controls read
 * directly) into the settings object. Cancel, or Escape in most controls, only closes the form, so
 * the settings object is left as it was. The anzeige flag keeps aktualisieren idle until the
 * constructor has loaded the combo boxes, because it indexes their selected items.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using System.IO;


namespace DigiJay
{
	public class ProgEinstellungen : KryptonForm
	{
		/// <summary>
		/// Disposed in Dispose when not null; the constructor sets it to null, so that branch does
		/// nothing unless something assigns it later.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		KryptonCheckBox cBoxrunning;
		KryptonTextBox tBoxlistpath;
		KryptonLabel label2;
		System.Windows.Forms.FolderBrowserDialog folderBrowserDia;
		KryptonTextBox tBoxsoundpath;
		KryptonLabel label3;
		KryptonCheckBox cBoxCueMonitor;
		KryptonCheckBox cBoxddelplayed;
		KryptonButton kButtonbrowse1;
		KryptonButton kButtonbrowse2;
		KryptonButton kButtonOK;
		KryptonButton kButtoncancel;
		ProgSettings settings;
		
		bool allowdrop_onrunningplayer;
		bool cue_Monitor;
		bool delplayedfiles;
		string listenpfad;
		string soundpfad;
		GroupBox gBoxplayer;
		GroupBox gBoxpfad;
		GroupBox groupBox1;
		/// <summary>
		/// One flag per file type, indexed 0 mp3, 1 mp2, 2 wma, 3 ogg, 4 wav, 5 aac, 6 mpc,
		/// matching the checkbox handlers and the constructor.
		/// </summary>
		bool[] filearten; 
		KryptonCheckBox cBoxwav;
		KryptonCheckBox cBoxogg;
		KryptonCheckBox cBoxwma;
		KryptonCheckBox cBoxmp2;
		KryptonCheckBox cBoxmp3;
		KryptonLabel label4;
		private KryptonLabel label11;
		/// <summary>
		/// Indexes 0 to 3 hold the one-letter field codes from getType for cBox1 to cBox4, and
		/// indexes 4 to 6 hold the separator texts from tBoxtrenn1 to tBoxtrenn3.
		/// </summary>
		string[] aufbau;
		KryptonLabel labelausgabe;
		KryptonComboBox cBox1;
		KryptonTextBox tBoxtrenn3;
		KryptonComboBox cBox4;
		KryptonTextBox tBoxtrenn2;
		KryptonComboBox cBox3;
		KryptonTextBox tBoxtrenn1;
		KryptonComboBox cBox2;
		KryptonNumericUpDown numUDtempo;
		KryptonLabel label6;
		KryptonLabel label5;
		KryptonNumericUpDown numUDpitch;
		KryptonCheckBox cBoxinvPitch;
		int tempomax;
		int pitchmax;
		bool invertPitch;
		KryptonCheckBox cBoxCUE;
		KryptonCheckBox cBoxBPM;
		KryptonLabel label7;
		KryptonNumericUpDown numUDInterval;
		KryptonCheckBox cBoxotherCue;
		bool cuepoints;
		KryptonLabel label8;
		KryptonNumericUpDown numUDRender;
		bool analyseBPM;
		int rendersleep;
		GroupBox groupBox2;
		Color wavecolor1;
		Color wavecolor2;
		int waveinterval;
		KryptonNumericUpDown numUDCueOut;
		KryptonNumericUpDown numUDCueIn;
		KryptonLabel label10;
		KryptonLabel label9;
		double CueIn_dB,CueOut_dB;
		KryptonCheckBox cBoxSearchField;
		bool selectSearchField; 
		GroupBox groupBox3;
		KryptonCheckBox cBoxSaveAfterAsk;
		bool saveafterask;
		KryptonLabel label12;
		KryptonNumericUpDown numUDpercent;
		/// <summary>
		/// Set to true only after the combo boxes have a selection, and aktualisieren does nothing
		/// while it is false.
		/// </summary>
		bool anzeige;
		bool denon;
		KryptonCheckBox cBoxGross;
		private KryptonLabel label13;
		private KryptonNumericUpDown numUDRemain;
		KryptonCheckBox cBoxaac;
		KryptonCheckBox cBoxmpc;
		KryptonPanel kryptonPanel1;
		private KryptonTextBox tbStreamingPath;
		private KryptonCheckBox cBoxStreaming;
		private KryptonCheckBox cbCover;

		/// <summary>
		/// Disposes the components container when called from Dispose(), then lets the base form
		/// release the controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Vom Windows Form Designer generierter Code

		/// <summary>
		/// Builds and wires the controls; nearly every control shares the Escape handler, and the
		/// OK and Cancel buttons carry DialogResult values so either click also closes the modal
		/// dialog. Decimals built with the sign flag in the last int are negative, so CueOut ranges
		/// from -60 to -10 dB, CueIn from -60 to 150, and both start at -40.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgEinstellungen));
			this.cBoxrunning = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.tBoxlistpath = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.label2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.folderBrowserDia = new System.Windows.Forms.FolderBrowserDialog();
			this.tBoxsoundpath = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.label3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.cBoxCueMonitor = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.cBoxddelplayed = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.kButtonbrowse1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.kButtonbrowse2 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.kButtonOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.kButtoncancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.gBoxplayer = new System.Windows.Forms.GroupBox();
			this.label13 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.numUDRemain = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.cBoxGross = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.cBoxSearchField = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.label8 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.numUDRender = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.cBoxotherCue = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.label7 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.numUDInterval = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.cBoxBPM = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.cBoxinvPitch = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.label6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.label5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.numUDpitch = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.numUDtempo = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.cBoxCUE = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.gBoxpfad = new System.Windows.Forms.GroupBox();
			this.tbStreamingPath = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.cBoxStreaming = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cBoxmpc = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.cBoxaac = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.tBoxtrenn3 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.cBox4 = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.tBoxtrenn2 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.cBox3 = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.tBoxtrenn1 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.cBox2 = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.cBox1 = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
			this.labelausgabe = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.label11 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.label4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.cBoxwav = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.cBoxogg = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.cBoxwma = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.cBoxmp2 = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.cBoxmp3 = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label10 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.label9 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.numUDCueOut = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.numUDCueIn = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label12 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.numUDpercent = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
			this.cBoxSaveAfterAsk = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.cbCover = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.gBoxplayer.SuspendLayout();
			this.gBoxpfad.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cBox1)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
			this.kryptonPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cBoxrunning
			// 
			this.cBoxrunning.ForeColor = Color.White;
			this.cBoxrunning.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxrunning.Location = new System.Drawing.Point(6, 19);
			this.cBoxrunning.Name = "cBoxrunning";
			this.cBoxrunning.Size = new System.Drawing.Size(250, 17);
			this.cBoxrunning.TabIndex = 0;
			this.cBoxrunning.Text = "Drag and Drop auf laufenden Player erlauben";
			this.cBoxrunning.Values.Text = "Drag and Drop auf laufenden Player erlauben";
			this.cBoxrunning.CheckedChanged += new System.EventHandler(this.cBoxrunning_CheckedChanged);
			this.cBoxrunning.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// tBoxlistpath
			// 
			this.tBoxlistpath.Enabled = false;
			this.tBoxlistpath.Location = new System.Drawing.Point(70, 19);
			this.tBoxlistpath.Name = "tBoxlistpath";
			this.tBoxlistpath.Size = new System.Drawing.Size(330, 18);
			this.tBoxlistpath.TabIndex = 4;
			this.tBoxlistpath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// label2
			// 
			this.label2.ForeColor = Color.White;
			this.label2.Location = new System.Drawing.Point(3, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(61, 17);
			this.label2.TabIndex = 3;
			this.label2.Values.Text = "Playlisten:";
			// 
			// tBoxsoundpath
			// 
			this.tBoxsoundpath.Enabled = false;
			this.tBoxsoundpath.Location = new System.Drawing.Point(73, 45);
			this.tBoxsoundpath.Name = "tBoxsoundpath";
			this.tBoxsoundpath.Size = new System.Drawing.Size(327, 18);
			this.tBoxsoundpath.TabIndex = 10;
			this.tBoxsoundpath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// label3
			// 
			this.label3.ForeColor = Color.White;
			this.label3.Location = new System.Drawing.Point(3, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 17);
			this.label3.TabIndex = 9;
			this.label3.Values.Text = "Audiopfad:";
			// 
			// cBoxCueMonitor
			// 
			this.cBoxCueMonitor.ForeColor = Color.White;
			this.cBoxCueMonitor.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxCueMonitor.Location = new System.Drawing.Point(6, 42);
			this.cBoxCueMonitor.Name = "cBoxCueMonitor";
			this.cBoxCueMonitor.Size = new System.Drawing.Size(184, 17);
			this.cBoxCueMonitor.TabIndex = 12;
			this.cBoxCueMonitor.Text = "Mute Player bei aktivem Monitor";
			this.cBoxCueMonitor.Values.Text = "Mute Player bei aktivem Monitor";
			this.cBoxCueMonitor.CheckedChanged += new System.EventHandler(this.cBoxCueMonitor_CheckedChanged);
			this.cBoxCueMonitor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// cBoxddelplayed
			// 
			this.cBoxddelplayed.ForeColor = Color.White;
			this.cBoxddelplayed.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxddelplayed.Location = new System.Drawing.Point(6, 65);
			this.cBoxddelplayed.Name = "cBoxddelplayed";
			this.cBoxddelplayed.Size = new System.Drawing.Size(194, 17);
			this.cBoxddelplayed.TabIndex = 13;
			this.cBoxddelplayed.Text = "entferne Titel nach dem Abspielen";
			this.cBoxddelplayed.Values.Text = "entferne Titel nach dem Abspielen";
			this.cBoxddelplayed.CheckedChanged += new System.EventHandler(this.cBoxddelplayed_CheckedChanged);
			this.cBoxddelplayed.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// kButtonbrowse1
			// 
			this.kButtonbrowse1.Location = new System.Drawing.Point(406, 19);
			this.kButtonbrowse1.Name = "kButtonbrowse1";
			this.kButtonbrowse1.Size = new System.Drawing.Size(54, 20);
			this.kButtonbrowse1.TabIndex = 14;
			this.kButtonbrowse1.Values.Text = "Browse";
			this.kButtonbrowse1.Click += new System.EventHandler(this.kButtonbrowse1_Click);
			// 
			// kButtonbrowse2
			// 
			this.kButtonbrowse2.Location = new System.Drawing.Point(406, 45);
			this.kButtonbrowse2.Name = "kButtonbrowse2";
			this.kButtonbrowse2.Size = new System.Drawing.Size(54, 20);
			this.kButtonbrowse2.TabIndex = 15;
			this.kButtonbrowse2.Values.Text = "Browse";
			this.kButtonbrowse2.Click += new System.EventHandler(this.kButtonbrowse2_Click);
			// 
			// kButtonOK
			// 
			this.kButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.kButtonOK.Location = new System.Drawing.Point(418, 536);
			this.kButtonOK.Name = "kButtonOK";
			this.kButtonOK.Size = new System.Drawing.Size(60, 23);
			this.kButtonOK.TabIndex = 16;
			this.kButtonOK.Values.Text = "OK";
			this.kButtonOK.Click += new System.EventHandler(this.kButtonOK_Click);
			// 
			// kButtoncancel
			// 
			this.kButtoncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.kButtoncancel.Location = new System.Drawing.Point(352, 536);
			this.kButtoncancel.Name = "kButtoncancel";
			this.kButtoncancel.Size = new System.Drawing.Size(60, 23);
			this.kButtoncancel.TabIndex = 17;
			this.kButtoncancel.Values.Text = "Abbruch";
			this.kButtoncancel.Click += new System.EventHandler(this.kButtoncancel_Click);
			// 
			// gBoxplayer
			// 
			this.gBoxplayer.BackColor = Color.Transparent;
			this.gBoxplayer.Controls.Add(this.cbCover);
			this.gBoxplayer.Controls.Add(this.label13);
			this.gBoxplayer.Controls.Add(this.numUDRemain);
			this.gBoxplayer.Controls.Add(this.cBoxGross);
			this.gBoxplayer.Controls.Add(this.cBoxSearchField);
			this.gBoxplayer.Controls.Add(this.label8);
			this.gBoxplayer.Controls.Add(this.numUDRender);
			this.gBoxplayer.Controls.Add(this.cBoxotherCue);
			this.gBoxplayer.Controls.Add(this.label7);
			this.gBoxplayer.Controls.Add(this.numUDInterval);
			this.gBoxplayer.Controls.Add(this.cBoxBPM);
			this.gBoxplayer.Controls.Add(this.cBoxinvPitch);
			this.gBoxplayer.Controls.Add(this.label6);
			this.gBoxplayer.Controls.Add(this.label5);
			this.gBoxplayer.Controls.Add(this.numUDpitch);
			this.gBoxplayer.Controls.Add(this.numUDtempo);
			this.gBoxplayer.Controls.Add(this.cBoxCueMonitor);
			this.gBoxplayer.Controls.Add(this.cBoxrunning);
			this.gBoxplayer.Controls.Add(this.cBoxddelplayed);
			this.gBoxplayer.ForeColor = Color.White;
			this.gBoxplayer.Location = new System.Drawing.Point(12, -1);
			this.gBoxplayer.Name = "gBoxplayer";
			this.gBoxplayer.Size = new System.Drawing.Size(466, 202);
			this.gBoxplayer.TabIndex = 18;
			this.gBoxplayer.TabStop = false;
			this.gBoxplayer.Text = "Player Einstellungen";
			// 
			// label13
			// 
			this.label13.ForeColor = Color.White;
			this.label13.Location = new System.Drawing.Point(302, 114);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(141, 17);
			this.label13.TabIndex = 31;
			this.label13.Values.Text = "Remaining Warnung (in s)";
			// 
			// numUDRemain
			// 
			this.numUDRemain.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numUDRemain.Location = new System.Drawing.Point(258, 111);
			this.numUDRemain.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
			this.numUDRemain.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numUDRemain.Name = "numUDRemain";
			this.numUDRemain.Size = new System.Drawing.Size(42, 20);
			this.numUDRemain.TabIndex = 30;
			this.numUDRemain.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numUDRemain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// cBoxGross
			// 
			this.cBoxGross.ForeColor = Color.White;
			this.cBoxGross.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxGross.Location = new System.Drawing.Point(6, 182);
			this.cBoxGross.Name = "cBoxGross";
			this.cBoxGross.Size = new System.Drawing.Size(181, 17);
			this.cBoxGross.TabIndex = 29;
			this.cBoxGross.Text = "Verwende GROSSBUCHSTABEN";
			this.cBoxGross.Values.Text = "Verwende GROSSBUCHSTABEN";
			this.cBoxGross.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// cBoxSearchField
			// 
			this.cBoxSearchField.ForeColor = Color.White;
			this.cBoxSearchField.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxSearchField.Location = new System.Drawing.Point(6, 159);
			this.cBoxSearchField.Name = "cBoxSearchField";
			this.cBoxSearchField.Size = new System.Drawing.Size(152, 17);
			this.cBoxSearchField.TabIndex = 28;
			this.cBoxSearchField.Text = "Suchfeld sofort markieren";
			this.cBoxSearchField.Values.Text = "Suchfeld sofort markieren";
			this.cBoxSearchField.CheckedChanged += new System.EventHandler(this.cBoxSearchField_CheckedChanged);
			this.cBoxSearchField.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// label8
			// 
			this.label8.ForeColor = Color.White;
			this.label8.Location = new System.Drawing.Point(302, 90);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(157, 17);
			this.label8.TabIndex = 25;
			this.label8.Values.Text = "Pause während dem Rendern";
			// 
			// numUDRender
			// 
			this.numUDRender.Location = new System.Drawing.Point(258, 87);
			this.numUDRender.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.numUDRender.Name = "numUDRender";
			this.numUDRender.Size = new System.Drawing.Size(42, 20);
			this.numUDRender.TabIndex = 24;
			this.numUDRender.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.numUDRender.ValueChanged += new System.EventHandler(this.numUDRender_ValueChanged);
			this.numUDRender.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// cBoxotherCue
			// 
			this.cBoxotherCue.ForeColor = Color.White;
			this.cBoxotherCue.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxotherCue.Location = new System.Drawing.Point(6, 136);
			this.cBoxotherCue.Name = "cBoxotherCue";
			this.cBoxotherCue.Size = new System.Drawing.Size(110, 17);
			this.cBoxotherCue.TabIndex = 23;
			this.cBoxotherCue.Text = "Denon Steuerung";
			this.cBoxotherCue.Values.Text = "Denon Steuerung";
			this.cBoxotherCue.CheckedChanged += new System.EventHandler(this.cBoxotherCue_CheckedChanged);
			this.cBoxotherCue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// label7
			// 
			this.label7.ForeColor = Color.White;
			this.label7.Location = new System.Drawing.Point(302, 65);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(110, 17);
			this.label7.TabIndex = 22;
			this.label7.Values.Text = "Wave Refresh in ms";
			// 
			// numUDInterval
			// 
			this.numUDInterval.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.numUDInterval.Location = new System.Drawing.Point(258, 64);
			this.numUDInterval.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
			this.numUDInterval.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.numUDInterval.Name = "numUDInterval";
			this.numUDInterval.Size = new System.Drawing.Size(42, 20);
			this.numUDInterval.TabIndex = 21;
			this.numUDInterval.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.numUDInterval.ValueChanged += new System.EventHandler(this.numUDInterval_ValueChanged);
			this.numUDInterval.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// cBoxBPM
			// 
			this.cBoxBPM.ForeColor = Color.White;
			this.cBoxBPM.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxBPM.Location = new System.Drawing.Point(6, 90);
			this.cBoxBPM.Name = "cBoxBPM";
			this.cBoxBPM.Size = new System.Drawing.Size(95, 17);
			this.cBoxBPM.TabIndex = 20;
			this.cBoxBPM.Text = "Berechne BPM ";
			this.cBoxBPM.Values.Text = "Berechne BPM ";
			this.cBoxBPM.CheckedChanged += new System.EventHandler(this.cBoxBPM_CheckedChanged);
			this.cBoxBPM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// cBoxinvPitch
			// 
			this.cBoxinvPitch.ForeColor = Color.White;
			this.cBoxinvPitch.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxinvPitch.Location = new System.Drawing.Point(6, 113);
			this.cBoxinvPitch.Name = "cBoxinvPitch";
			this.cBoxinvPitch.Size = new System.Drawing.Size(137, 17);
			this.cBoxinvPitch.TabIndex = 18;
			this.cBoxinvPitch.Text = "invertiere Tempo/Pitch";
			this.cBoxinvPitch.Values.Text = "invertiere Tempo/Pitch";
			this.cBoxinvPitch.CheckedChanged += new System.EventHandler(this.cBoxinvPitch_CheckedChanged);
			this.cBoxinvPitch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// label6
			// 
			this.label6.ForeColor = Color.White;
			this.label6.Location = new System.Drawing.Point(302, 42);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(126, 17);
			this.label6.TabIndex = 17;
			this.label6.Values.Text = "maximaler Pitchbereich";
			// 
			// label5
			// 
			this.label5.ForeColor = Color.White;
			this.label5.Location = new System.Drawing.Point(302, 19);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 17);
			this.label5.TabIndex = 16;
			this.label5.Values.Text = "maximaler Tempobereich";
			// 
			// numUDpitch
			// 
			this.numUDpitch.Location = new System.Drawing.Point(258, 41);
			this.numUDpitch.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
			this.numUDpitch.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numUDpitch.Name = "numUDpitch";
			this.numUDpitch.Size = new System.Drawing.Size(42, 20);
			this.numUDpitch.TabIndex = 15;
			this.numUDpitch.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numUDpitch.ValueChanged += new System.EventHandler(this.numUDpitch_ValueChanged);
			this.numUDpitch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// numUDtempo
			// 
			this.numUDtempo.Location = new System.Drawing.Point(258, 18);
			this.numUDtempo.Maximum = new decimal(new int[] {
            95,
            0,
            0,
            0});
			this.numUDtempo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numUDtempo.Name = "numUDtempo";
			this.numUDtempo.Size = new System.Drawing.Size(42, 20);
			this.numUDtempo.TabIndex = 14;
			this.numUDtempo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numUDtempo.ValueChanged += new System.EventHandler(this.numUDtempo_ValueChanged);
			this.numUDtempo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// cBoxCUE
			// 
			this.cBoxCUE.ForeColor = Color.White;
			this.cBoxCUE.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxCUE.Location = new System.Drawing.Point(9, 19);
			this.cBoxCUE.Name = "cBoxCUE";
			this.cBoxCUE.Size = new System.Drawing.Size(177, 17);
			this.cBoxCUE.TabIndex = 19;
			this.cBoxCUE.Text = "setze automatische CUE Points";
			this.cBoxCUE.Values.Text = "setze automatische CUE Points";
			this.cBoxCUE.CheckedChanged += new System.EventHandler(this.cBoxCUE_CheckedChanged);
			this.cBoxCUE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// gBoxpfad
			// 
			this.gBoxpfad.BackColor = Color.Transparent;
			this.gBoxpfad.Controls.Add(this.tbStreamingPath);
			this.gBoxpfad.Controls.Add(this.cBoxStreaming);
			this.gBoxpfad.Controls.Add(this.label2);
			this.gBoxpfad.Controls.Add(this.tBoxlistpath);
			this.gBoxpfad.Controls.Add(this.label3);
			this.gBoxpfad.Controls.Add(this.tBoxsoundpath);
			this.gBoxpfad.Controls.Add(this.kButtonbrowse2);
			this.gBoxpfad.Controls.Add(this.kButtonbrowse1);
			this.gBoxpfad.ForeColor = Color.White;
			this.gBoxpfad.Location = new System.Drawing.Point(12, 295);
			this.gBoxpfad.Name = "gBoxpfad";
			this.gBoxpfad.Size = new System.Drawing.Size(466, 113);
			this.gBoxpfad.TabIndex = 19;
			this.gBoxpfad.TabStop = false;
			this.gBoxpfad.Text = "Pfad Einstellungen";
			// 
			// tbStreamingPath
			// 
			this.tbStreamingPath.Enabled = false;
			this.tbStreamingPath.Location = new System.Drawing.Point(146, 71);
			this.tbStreamingPath.Name = "tbStreamingPath";
			this.tbStreamingPath.Size = new System.Drawing.Size(314, 18);
			this.tbStreamingPath.TabIndex = 17;
			this.tbStreamingPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// cBoxStreaming
			// 
			this.cBoxStreaming.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxStreaming.Location = new System.Drawing.Point(6, 73);
			this.cBoxStreaming.Name = "cBoxStreaming";
			this.cBoxStreaming.Size = new System.Drawing.Size(134, 17);
			this.cBoxStreaming.TabIndex = 16;
			this.cBoxStreaming.Text = "schreibe Titel Info File";
			this.cBoxStreaming.Values.Text = "schreibe Titel Info File";
			this.cBoxStreaming.Click += new System.EventHandler(this.cBoxStreaming_Click);
			this.cBoxStreaming.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = Color.Transparent;
			this.groupBox1.Controls.Add(this.cBoxmpc);
			this.groupBox1.Controls.Add(this.cBoxaac);
			this.groupBox1.Controls.Add(this.tBoxtrenn3);
			this.groupBox1.Controls.Add(this.cBox4);
			this.groupBox1.Controls.Add(this.tBoxtrenn2);
			this.groupBox1.Controls.Add(this.cBox3);
			this.groupBox1.Controls.Add(this.tBoxtrenn1);
			this.groupBox1.Controls.Add(this.cBox2);
			this.groupBox1.Controls.Add(this.cBox1);
			this.groupBox1.Controls.Add(this.labelausgabe);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.cBoxwav);
			this.groupBox1.Controls.Add(this.cBoxogg);
			this.groupBox1.Controls.Add(this.cBoxwma);
			this.groupBox1.Controls.Add(this.cBoxmp2);
			this.groupBox1.Controls.Add(this.cBoxmp3);
			this.groupBox1.ForeColor = Color.White;
			this.groupBox1.Location = new System.Drawing.Point(12, 410);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(466, 121);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Fileoptionen";
			// 
			// cBoxmpc
			// 
			this.cBoxmpc.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxmpc.Location = new System.Drawing.Point(342, 19);
			this.cBoxmpc.Name = "cBoxmpc";
			this.cBoxmpc.Size = new System.Drawing.Size(45, 17);
			this.cBoxmpc.TabIndex = 40;
			this.cBoxmpc.Text = "MPC";
			this.cBoxmpc.Values.Text = "MPC";
			this.cBoxmpc.CheckedChanged += new System.EventHandler(this.cBoxmpc_CheckedChanged);
			this.cBoxmpc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// cBoxaac
			// 
			this.cBoxaac.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxaac.Location = new System.Drawing.Point(289, 19);
			this.cBoxaac.Name = "cBoxaac";
			this.cBoxaac.Size = new System.Drawing.Size(44, 17);
			this.cBoxaac.TabIndex = 39;
			this.cBoxaac.Text = "AAC";
			this.cBoxaac.Values.Text = "AAC";
			this.cBoxaac.CheckedChanged += new System.EventHandler(this.cBoxaac_CheckedChanged);
			this.cBoxaac.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// tBoxtrenn3
			// 
			this.tBoxtrenn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tBoxtrenn3.Location = new System.Drawing.Point(255, 78);
			this.tBoxtrenn3.Name = "tBoxtrenn3";
			this.tBoxtrenn3.Size = new System.Drawing.Size(14, 18);
			this.tBoxtrenn3.TabIndex = 38;
			this.tBoxtrenn3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			this.tBoxtrenn3.TextChanged += new System.EventHandler(this.tBoxtrenn3_TextChanged);
			// 
			// cBox4
			// 
			this.cBox4.AutoCompleteCustomSource.AddRange(new string[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
			this.cBox4.Cursor = System.Windows.Forms.Cursors.Default;
			this.cBox4.DropBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCalendar;
			this.cBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cBox4.DropDownWidth = 71;
			this.cBox4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cBox4.Items.AddRange(new object[] {
            "",
            "Artist",
            "Titel",
            "Nummer",
            "Jahr",
            "Album"});
			this.cBox4.Location = new System.Drawing.Point(270, 78);
			this.cBox4.Name = "cBox4";
			this.cBox4.Size = new System.Drawing.Size(71, 19);
			this.cBox4.StateCommon.DropBack.Color1 = Color.White;
			this.cBox4.StateCommon.DropBack.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Solid;
			this.cBox4.TabIndex = 37;
			this.cBox4.SelectedIndexChanged += new System.EventHandler(this.cBox4_SelectedIndexChanged);
			this.cBox4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// tBoxtrenn2
			// 
			this.tBoxtrenn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tBoxtrenn2.Location = new System.Drawing.Point(168, 78);
			this.tBoxtrenn2.Name = "tBoxtrenn2";
			this.tBoxtrenn2.Size = new System.Drawing.Size(14, 18);
			this.tBoxtrenn2.TabIndex = 36;
			this.tBoxtrenn2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			this.tBoxtrenn2.TextChanged += new System.EventHandler(this.tBoxtrenn2_TextChanged);
			// 
			// cBox3
			// 
			this.cBox3.AutoCompleteCustomSource.AddRange(new string[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
			this.cBox3.Cursor = System.Windows.Forms.Cursors.Default;
			this.cBox3.DropBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCalendar;
			this.cBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cBox3.DropDownWidth = 71;
			this.cBox3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cBox3.Items.AddRange(new object[] {
            "",
            "Artist",
            "Titel",
            "Nummer",
            "Jahr",
            "Album"});
			this.cBox3.Location = new System.Drawing.Point(183, 78);
			this.cBox3.Name = "cBox3";
			this.cBox3.Size = new System.Drawing.Size(71, 19);
			this.cBox3.StateCommon.DropBack.Color1 = Color.White;
			this.cBox3.StateCommon.DropBack.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Solid;
			this.cBox3.TabIndex = 35;
			this.cBox3.SelectedIndexChanged += new System.EventHandler(this.cBox3_SelectedIndexChanged);
			this.cBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// tBoxtrenn1
			// 
			this.tBoxtrenn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tBoxtrenn1.Location = new System.Drawing.Point(81, 78);
			this.tBoxtrenn1.Name = "tBoxtrenn1";
			this.tBoxtrenn1.Size = new System.Drawing.Size(14, 18);
			this.tBoxtrenn1.TabIndex = 34;
			this.tBoxtrenn1.Text = "-";
			this.tBoxtrenn1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			this.tBoxtrenn1.TextChanged += new System.EventHandler(this.tBoxtrenn1_TextChanged);
			// 
			// cBox2
			// 
			this.cBox2.AutoCompleteCustomSource.AddRange(new string[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
			this.cBox2.Cursor = System.Windows.Forms.Cursors.Default;
			this.cBox2.DropBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCalendar;
			this.cBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cBox2.DropDownWidth = 71;
			this.cBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cBox2.Items.AddRange(new object[] {
            "",
            "Artist",
            "Titel",
            "Nummer",
            "Jahr",
            "Album"});
			this.cBox2.Location = new System.Drawing.Point(96, 78);
			this.cBox2.Name = "cBox2";
			this.cBox2.Size = new System.Drawing.Size(71, 19);
			this.cBox2.StateCommon.DropBack.Color1 = Color.White;
			this.cBox2.StateCommon.DropBack.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Solid;
			this.cBox2.TabIndex = 33;
			this.cBox2.SelectedIndexChanged += new System.EventHandler(this.cBox2_SelectedIndexChanged);
			this.cBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// cBox1
			// 
			this.cBox1.AutoCompleteCustomSource.AddRange(new string[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
			this.cBox1.Cursor = System.Windows.Forms.Cursors.Default;
			this.cBox1.DropBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlCalendar;
			this.cBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cBox1.DropDownWidth = 71;
			this.cBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cBox1.Items.AddRange(new object[] {
            "",
            "Artist",
            "Titel",
            "Nummer",
            "Jahr",
            "Album"});
			this.cBox1.Location = new System.Drawing.Point(9, 78);
			this.cBox1.Name = "cBox1";
			this.cBox1.Size = new System.Drawing.Size(71, 19);
			this.cBox1.StateCommon.DropBack.Color1 = Color.White;
			this.cBox1.StateCommon.DropBack.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Solid;
			this.cBox1.TabIndex = 30;
			this.cBox1.SelectedIndexChanged += new System.EventHandler(this.cBox1_SelectedIndexChanged);
			this.cBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// labelausgabe
			// 
			this.labelausgabe.ForeColor = Color.Red;
			this.labelausgabe.Location = new System.Drawing.Point(6, 102);
			this.labelausgabe.Name = "labelausgabe";
			this.labelausgabe.Size = new System.Drawing.Size(6, 2);
			this.labelausgabe.TabIndex = 27;
			this.labelausgabe.Values.Text = "";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(6, 56);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(280, 17);
			this.label11.TabIndex = 25;
			this.label11.Values.Text = "Interpret, Titel usw. wird aus dem Filenamen erzeugt.";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 39);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(189, 17);
			this.label4.TabIndex = 6;
			this.label4.Values.Text = "Namensgebung bei Files ohne TAG: ";
			// 
			// cBoxwav
			// 
			this.cBoxwav.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxwav.Location = new System.Drawing.Point(232, 19);
			this.cBoxwav.Name = "cBoxwav";
			this.cBoxwav.Size = new System.Drawing.Size(47, 17);
			this.cBoxwav.TabIndex = 4;
			this.cBoxwav.Text = "WAV";
			this.cBoxwav.Values.Text = "WAV";
			this.cBoxwav.CheckedChanged += new System.EventHandler(this.cBoxwav_CheckedChanged);
			this.cBoxwav.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// cBoxogg
			// 
			this.cBoxogg.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxogg.Location = new System.Drawing.Point(176, 19);
			this.cBoxogg.Name = "cBoxogg";
			this.cBoxogg.Size = new System.Drawing.Size(46, 17);
			this.cBoxogg.TabIndex = 3;
			this.cBoxogg.Text = "OGG";
			this.cBoxogg.Values.Text = "OGG";
			this.cBoxogg.CheckedChanged += new System.EventHandler(this.cBoxogg_CheckedChanged);
			this.cBoxogg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// cBoxwma
			// 
			this.cBoxwma.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxwma.Location = new System.Drawing.Point(117, 19);
			this.cBoxwma.Name = "cBoxwma";
			this.cBoxwma.Size = new System.Drawing.Size(49, 17);
			this.cBoxwma.TabIndex = 2;
			this.cBoxwma.Text = "WMA";
			this.cBoxwma.Values.Text = "WMA";
			this.cBoxwma.CheckedChanged += new System.EventHandler(this.cBoxwma_CheckedChanged);
			this.cBoxwma.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// cBoxmp2
			// 
			this.cBoxmp2.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxmp2.Location = new System.Drawing.Point(63, 19);
			this.cBoxmp2.Name = "cBoxmp2";
			this.cBoxmp2.Size = new System.Drawing.Size(44, 17);
			this.cBoxmp2.TabIndex = 1;
			this.cBoxmp2.Text = "MP2";
			this.cBoxmp2.Values.Text = "MP2";
			this.cBoxmp2.CheckedChanged += new System.EventHandler(this.cBoxmp2_CheckedChanged);
			this.cBoxmp2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// cBoxmp3
			// 
			this.cBoxmp3.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxmp3.Location = new System.Drawing.Point(9, 19);
			this.cBoxmp3.Name = "cBoxmp3";
			this.cBoxmp3.Size = new System.Drawing.Size(44, 17);
			this.cBoxmp3.TabIndex = 0;
			this.cBoxmp3.Text = "MP3";
			this.cBoxmp3.Values.Text = "MP3";
			this.cBoxmp3.CheckedChanged += new System.EventHandler(this.cBoxmp3_CheckedChanged);
			this.cBoxmp3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = Color.Transparent;
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.numUDCueOut);
			this.groupBox2.Controls.Add(this.numUDCueIn);
			this.groupBox2.Controls.Add(this.cBoxCUE);
			this.groupBox2.ForeColor = Color.White;
			this.groupBox2.Location = new System.Drawing.Point(12, 204);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(187, 88);
			this.groupBox2.TabIndex = 21;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Auto DJ Einstellungen";
			// 
			// label10
			// 
			this.label10.ForeColor = Color.White;
			this.label10.Location = new System.Drawing.Point(6, 63);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(121, 17);
			this.label10.TabIndex = 29;
			this.label10.Values.Text = "Pegel für CueOut (dB)";
			// 
			// label9
			// 
			this.label9.ForeColor = Color.White;
			this.label9.Location = new System.Drawing.Point(6, 39);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(113, 17);
			this.label9.TabIndex = 28;
			this.label9.Values.Text = "Pegel für CueIn (dB)";
			// 
			// numUDCueOut
			// 
			this.numUDCueOut.DecimalPlaces = 1;
			this.numUDCueOut.Location = new System.Drawing.Point(126, 62);
			this.numUDCueOut.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
			this.numUDCueOut.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
			this.numUDCueOut.Name = "numUDCueOut";
			this.numUDCueOut.Size = new System.Drawing.Size(55, 20);
			this.numUDCueOut.TabIndex = 23;
			this.numUDCueOut.Value = new decimal(new int[] {
            40,
            0,
            0,
            -2147483648});
			this.numUDCueOut.ValueChanged += new System.EventHandler(this.numUDCueOut_ValueChanged);
			this.numUDCueOut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// numUDCueIn
			// 
			this.numUDCueIn.DecimalPlaces = 1;
			this.numUDCueIn.Location = new System.Drawing.Point(126, 37);
			this.numUDCueIn.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
			this.numUDCueIn.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
			this.numUDCueIn.Name = "numUDCueIn";
			this.numUDCueIn.Size = new System.Drawing.Size(55, 20);
			this.numUDCueIn.TabIndex = 22;
			this.numUDCueIn.Value = new decimal(new int[] {
            40,
            0,
            0,
            -2147483648});
			this.numUDCueIn.ValueChanged += new System.EventHandler(this.numUDCueIn_ValueChanged);
			this.numUDCueIn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// groupBox3
			// 
			this.groupBox3.BackColor = Color.Transparent;
			this.groupBox3.Controls.Add(this.label12);
			this.groupBox3.Controls.Add(this.numUDpercent);
			this.groupBox3.Controls.Add(this.cBoxSaveAfterAsk);
			this.groupBox3.ForeColor = Color.White;
			this.groupBox3.Location = new System.Drawing.Point(205, 204);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(273, 88);
			this.groupBox3.TabIndex = 30;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Speichern";
			// 
			// label12
			// 
			this.label12.ForeColor = Color.White;
			this.label12.Location = new System.Drawing.Point(6, 45);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(209, 17);
			this.label12.TabIndex = 31;
			this.label12.Values.Text = "Kennzeichne Titel als Gespielt nach (%)";
			// 
			// numUDpercent
			// 
			this.numUDpercent.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numUDpercent.Location = new System.Drawing.Point(214, 43);
			this.numUDpercent.Maximum = new decimal(new int[] {
            95,
            0,
            0,
            0});
			this.numUDpercent.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numUDpercent.Name = "numUDpercent";
			this.numUDpercent.Size = new System.Drawing.Size(47, 20);
			this.numUDpercent.TabIndex = 30;
			this.numUDpercent.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.numUDpercent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// cBoxSaveAfterAsk
			// 
			this.cBoxSaveAfterAsk.ForeColor = Color.White;
			this.cBoxSaveAfterAsk.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cBoxSaveAfterAsk.Location = new System.Drawing.Point(6, 19);
			this.cBoxSaveAfterAsk.Name = "cBoxSaveAfterAsk";
			this.cBoxSaveAfterAsk.Size = new System.Drawing.Size(252, 17);
			this.cBoxSaveAfterAsk.TabIndex = 29;
			this.cBoxSaveAfterAsk.Text = "gespielte Titel nur nach Nachfragen speichern";
			this.cBoxSaveAfterAsk.Values.Text = "gespielte Titel nur nach Nachfragen speichern";
			this.cBoxSaveAfterAsk.CheckedChanged += new System.EventHandler(this.cBoxSaveAfterAsk_CheckedChanged);
			this.cBoxSaveAfterAsk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBoxrunning_KeyDown);
			// 
			// kryptonPanel1
			// 
			this.kryptonPanel1.Controls.Add(this.groupBox3);
			this.kryptonPanel1.Controls.Add(this.groupBox2);
			this.kryptonPanel1.Controls.Add(this.groupBox1);
			this.kryptonPanel1.Controls.Add(this.gBoxpfad);
			this.kryptonPanel1.Controls.Add(this.gBoxplayer);
			this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
			this.kryptonPanel1.Name = "kryptonPanel1";
			this.kryptonPanel1.Size = new System.Drawing.Size(489, 559);
			this.kryptonPanel1.TabIndex = 31;
			// 
			// cbCover
			// 
			this.cbCover.ForeColor = Color.White;
			this.cbCover.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cbCover.Location = new System.Drawing.Point(258, 137);
			this.cbCover.Name = "cbCover";
			this.cbCover.Size = new System.Drawing.Size(131, 17);
			this.cbCover.TabIndex = 32;
			this.cbCover.Text = "Lade Cover ins Archiv";
			this.cbCover.Values.Text = "Lade Cover ins Archiv";
			// 
			// ProgEinstellungen
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
			this.ClientSize = new System.Drawing.Size(489, 559);
			this.ControlBox = false;
			this.Controls.Add(this.kButtoncancel);
			this.Controls.Add(this.kButtonOK);
			this.Controls.Add(this.kryptonPanel1);
			this.ForeColor = Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ProgEinstellungen";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Programmeinstellungen";
			this.Shown += new System.EventHandler(this.ProgEinstellungen_Shown);
			this.gBoxplayer.ResumeLayout(false);
			this.gBoxplayer.PerformLayout();
			this.gBoxpfad.ResumeLayout(false);
			this.gBoxpfad.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cBox1)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
			this.kryptonPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}




		#endregion

		public ProgEinstellungen(ProgSettings _settings)
		{
			components = null;
            anzeige = false;

			// Must run before any control is touched; it also attaches the handlers, so the
			// assignments below fire them and the handlers write the same values back into the
			// fields.
			InitializeComponent();
			settings = _settings;

            allowdrop_onrunningplayer = settings.AllowDropOnRunning;
            cue_Monitor = settings.MuteOnMonitor;
            delplayedfiles = settings.DeletePlayed;
            
            listenpfad = settings.ListPath;
            soundpfad = settings.Soundpath;

            cBoxrunning.Checked = this.allowdrop_onrunningplayer;
            cBoxCueMonitor.Checked = this.cue_Monitor;
            cBoxddelplayed.Checked = this.delplayedfiles;
            tBoxlistpath.Text = this.listenpfad;
            tBoxsoundpath.Text = this.soundpfad;
            waveinterval = settings.WaveInterval;

            // Working copies, so toggling boxes or editing the name pattern does not change the
            // settings arrays until OK assigns these copies over them.
            filearten = (bool[])settings.Filearten.Clone();
            aufbau = (string[])settings.Aufbau.Clone();
            tempomax = settings.Tempomax;
            pitchmax = settings.Pitchmax;

            // A stored 0 skips the assignment, so the control keeps its designer value of 1 while
            // the field stays 0 until the user changes the control.
            if (tempomax != 0) numUDtempo.Value = tempomax;
            if (pitchmax != 0) numUDpitch.Value = pitchmax;

            invertPitch = settings.InvertPitch;
            cBoxinvPitch.Checked = invertPitch;

            cuepoints = settings.Cuepoints;
            analyseBPM = settings.AnalyseBPM;
            denon = settings.Denon;
            cBoxotherCue.Checked = denon;
            
            cBoxBPM.Checked = analyseBPM;
            cBoxCUE.Checked = cuepoints;

            cBoxmp3.Checked = filearten[0];
            cBoxmp2.Checked = filearten[1];
            cBoxwma.Checked = filearten[2];
            cBoxogg.Checked = filearten[3];
            cBoxwav.Checked = filearten[4];
            cBoxaac.Checked = filearten[5];
            cBoxmpc.Checked = filearten[6];
            cbCover.Checked = settings.LoadCover;


            // Setting a separator fires its TextChanged handler, which writes the same text back
            // into aufbau and calls aktualisieren; anzeige is still false here, so nothing is
            // reset yet.
            tBoxtrenn1.Text = aufbau[4];
            tBoxtrenn2.Text = aufbau[5];
            tBoxtrenn3.Text = aufbau[6];

            // getIndex maps a stored letter to its list position, and an unknown or empty letter
            // selects the empty item 0.
            cBox1.SelectedIndex = getIndex(aufbau[0]);
            cBox2.SelectedIndex = getIndex(aufbau[1]);
            cBox3.SelectedIndex = getIndex(aufbau[2]);
            cBox4.SelectedIndex = getIndex(aufbau[3]);

            // ValueChanged fires only if this differs from the designer value 30, so at exactly 30
            // the label keeps its designer text instead of the frames-per-second text.
            numUDInterval.Value = settings.WaveInterval;
            // The chained assignment sets the field directly as well as the control, so it is
            // correct even if ValueChanged does not fire.
            numUDRender.Value = rendersleep = settings.Rendersleep;

            CueIn_dB = settings.CueIn_dB;
            CueOut_dB = settings.CueOut_dB;
            this.numUDCueIn.Value = Convert.ToDecimal(settings.CueIn_dB);
            this.numUDCueOut.Value = Convert.ToDecimal(settings.CueOut_dB);

            selectSearchField = settings.SelectSearchField;
            cBoxSearchField.Checked = settings.SelectSearchField;

            // From here on, aktualisieren builds the preview and can disable or reset later
            // pattern fields, for example when tBoxtrenn1 is empty.
            anzeige = true;
            aktualisieren();

            cBoxSaveAfterAsk.Checked = settings.SaveAfterAsk;
            numUDRemain.Value = settings.RemainingToWarn;
            numUDpercent.Value = Convert.ToDecimal(settings.SetPlayedAfterPercent);
            cBoxGross.Checked = settings.toUpper;

            // An empty StreamInfoFile means the feature is off, which matches cBoxStreaming_Click
            // clearing the path when the box is unchecked.
            if (settings.StreamInfoFile != string.Empty)
            {
                cBoxStreaming.Checked = true;
                tbStreamingPath.Text = settings.StreamInfoFile;
            }

            // Replaces the designer's white group box text with the short text color the current
            // global Krypton palette uses for normal ButtonForm content.
            gBoxpfad.ForeColor = gBoxplayer.ForeColor = groupBox1.ForeColor = groupBox2.ForeColor = groupBox3.ForeColor = KryptonManager.CurrentGlobalPalette.GetContentShortTextColor1(ComponentFactory.Krypton.Toolkit.PaletteContentStyle.ButtonForm, ComponentFactory.Krypton.Toolkit.PaletteState.Normal);
		}

		  private void cBoxrunning_CheckedChanged(object sender, System.EventArgs e)
		  {
			  this.allowdrop_onrunningplayer = cBoxrunning.Checked;
		  }

		  private void cBoxCueMonitor_CheckedChanged(object sender, System.EventArgs e)
		  {
			  this.cue_Monitor = cBoxCueMonitor.Checked;
		  }

		  private void cBoxddelplayed_CheckedChanged(object sender, System.EventArgs e)
		  {
			  this.delplayedfiles = cBoxddelplayed.Checked;
		  }

          private void kButtonbrowse1_Click(object sender, System.EventArgs e)
          {
              folderBrowserDia.SelectedPath = this.listenpfad;
              if (folderBrowserDia.ShowDialog() == System.Windows.Forms.DialogResult.OK)
              {
                  // A backslash is appended, so the stored path always ends in a separator; the
                  // next browse starts from this value.
                  this.listenpfad = folderBrowserDia.SelectedPath + "\\";
                  tBoxlistpath.Text = this.listenpfad;
              }
          }

          private void kButtonbrowse2_Click(object sender, System.EventArgs e)
          {
              folderBrowserDia.SelectedPath = this.soundpfad;
              if (folderBrowserDia.ShowDialog() == System.Windows.Forms.DialogResult.OK)
              {
                  this.soundpfad = folderBrowserDia.SelectedPath + "\\";
                  tBoxsoundpath.Text = this.soundpfad;
              }
          }

          /// <summary>
          /// Only closes the form; nothing is copied into settings, so every edit made in the
          /// dialog is dropped.
          /// </summary>
          private void kButtoncancel_Click(object sender, System.EventArgs e)
          {
              this.Close();
          }

          /// <summary>
          /// Inverse of getType: A, T, N, J and C give list positions 1 to 5 ("Artist" to "Album"),
          /// and anything else gives 0, the empty item.
          /// </summary>
          private int getIndex(string buchstabe)
          {
              
              switch (buchstabe)
              {
                  case "A": return 1;
                      
                  case "T": return 2;
                   
                  case "N": return 3;
                      
                  case "J": return 4;
                      
                  case "C": return 5;
                      
                  default: return 0;
                      
              }

          }

          /// <summary>
          /// Turns a combo position into the letter kept in aufbau; 0 and any position outside 1 to
          /// 5 give an empty string.
          /// </summary>
          private string getType(int index)
          {
              switch (index)
              {
                  case 0: return "";
                      
                  case 1: return "A";
                      
                  case 2: return "T";
                      
                  case 3: return "N";
                      
                  case 4: return "J";
                      
                  case 5: return "C";
                  default: return "";
              }
             
          }

          /// <summary>
          /// Rebuilds the example file name from the four combos and three separators and keeps the
          /// chain consistent: an empty separator disables every field after it and resets it to
          /// the empty item. For example, Artist, "-", Titel with the other separators empty gives
          /// "Beispiel: Artist - Titel.mp3".
          /// </summary>
          private void aktualisieren()
          {
              if (anzeige)
              {
                  labelausgabe.Text = "Beispiel: ";
                  labelausgabe.Text += cBox1.Items[cBox1.SelectedIndex].ToString();
                  
                  // Resetting the later combos and clearing the separators fires their handlers,
                  // which blank the matching aufbau entries and call this method again before the
                  // outer call continues.
                  if (tBoxtrenn1.Text == "")
                  {
                      cBox2.SelectedIndex = 0;
                      cBox3.SelectedIndex = 0;
                      cBox4.SelectedIndex = 0;
                      cBox2.Enabled = false;
                      cBox3.Enabled = false;
                      cBox4.Enabled = false;
                      this.tBoxtrenn2.Text = "";
                      this.tBoxtrenn2.Enabled = false;
                      this.tBoxtrenn3.Text = "";
                      this.tBoxtrenn3.Enabled = false;
                  }
                  else
                  {
                      cBox2.Enabled = true;
                      this.tBoxtrenn2.Enabled = true;
                      labelausgabe.Text += " " + this.tBoxtrenn1.Text + " ";
                  }
                  // Items[SelectedIndex] needs a valid selection on every combo, which the
                  // constructor sets up before anzeige becomes true.
                  labelausgabe.Text += cBox2.Items[cBox2.SelectedIndex].ToString();
                  
                              
                  if (tBoxtrenn2.Text == "")
                  {
                      cBox3.SelectedIndex = 0;
                      cBox4.SelectedIndex = 0;
                      cBox3.Enabled = false;
                      cBox4.Enabled = false;
                      this.tBoxtrenn3.Text = "";
                      this.tBoxtrenn3.Enabled = false;
                  }
                  else
                  {
                      this.tBoxtrenn3.Enabled = true;
                      cBox3.Enabled = true;
                      labelausgabe.Text += " " + this.tBoxtrenn2.Text + " ";
                  }
                  labelausgabe.Text += cBox3.Items[cBox3.SelectedIndex].ToString();
                 
                              
                  if (tBoxtrenn3.Text == "")
                  {
                      cBox4.SelectedIndex = 0;
                      cBox4.Enabled = false;
                      
                  }
                  else
                  {
                      cBox4.Enabled = true;
                      labelausgabe.Text += " " + this.tBoxtrenn3.Text + " ";
                  }
                  labelausgabe.Text += cBox4.Items[cBox4.SelectedIndex].ToString();
                  labelausgabe.Text +=".mp3";
              }
          }


          private void cBoxmp3_CheckedChanged(object sender, System.EventArgs e)
         {
             filearten[0] = cBoxmp3.Checked;
         }

          private void cBoxmp2_CheckedChanged(object sender, System.EventArgs e)
          {
              filearten[1] = cBoxmp2.Checked;
          }

          private void cBoxwma_CheckedChanged(object sender, System.EventArgs e)
          {
              filearten[2] = cBoxwma.Checked;
          }

          private void cBoxogg_CheckedChanged(object sender, System.EventArgs e)
          {
              filearten[3] = cBoxogg.Checked;
          }

          private void cBoxwav_CheckedChanged(object sender, System.EventArgs e)
          {
              filearten[4] = cBoxwav.Checked;
          }

          /// <summary>
          /// Each combo and separator handler stores its value in its aufbau slot first and then
          /// refreshes, so the preview always reflects aufbau.
          /// </summary>
          private void cBox1_SelectedIndexChanged(object sender, System.EventArgs e)
          {
              this.aufbau[0] = getType(cBox1.SelectedIndex);
              aktualisieren();
          }

          private void cBox2_SelectedIndexChanged(object sender, System.EventArgs e)
          {
              this.aufbau[1] = getType(cBox2.SelectedIndex);
              aktualisieren();
          }

          private void cBox3_SelectedIndexChanged(object sender, System.EventArgs e)
          {
              this.aufbau[2] = getType(cBox3.SelectedIndex);
              aktualisieren();
          }

          private void cBox4_SelectedIndexChanged(object sender, System.EventArgs e)
          {
              aufbau[3] = getType(cBox4.SelectedIndex);
              aktualisieren();
          }
          
          private void tBoxtrenn1_TextChanged(object sender, System.EventArgs e)
          {
              aufbau[4] = this.tBoxtrenn1.Text;
              aktualisieren();
          }

          private void tBoxtrenn2_TextChanged(object sender, System.EventArgs e)
          {
              aufbau[5] = this.tBoxtrenn2.Text;
              aktualisieren();
          }

          private void tBoxtrenn3_TextChanged(object sender, System.EventArgs e)
          {
              aufbau[6] = this.tBoxtrenn3.Text;
              aktualisieren();
          }

          private void numUDtempo_ValueChanged(object sender, System.EventArgs e)
          {
              this.tempomax = (int)this.numUDtempo.Value;
          }

          private void numUDpitch_ValueChanged(object sender, System.EventArgs e)
          {
              this.pitchmax = (int)this.numUDpitch.Value;
          }

          private void cBoxinvPitch_CheckedChanged(object sender, System.EventArgs e)
          {
              this.invertPitch = cBoxinvPitch.Checked;
          }

          private void cBoxCUE_CheckedChanged(object sender, System.EventArgs e)
          {
              cuepoints = cBoxCUE.Checked;
          }

          private void cBoxBPM_CheckedChanged(object sender, System.EventArgs e)
          {
              analyseBPM = cBoxBPM.Checked;
          }

          private void numUDInterval_ValueChanged(object sender, EventArgs e)
          {
              // Converts the refresh period in milliseconds to frames per second for the label: 30
              // ms gives 1000 / 30 = 33.3, and the maximum of 150 ms gives 6.7.
              float fps = 1000f / Convert.ToSingle(numUDInterval.Value);
              label7.Text = "Wave Refresh (" + fps.ToString("##0.0") + " Bilder/sec)";
              waveinterval = (int)numUDInterval.Value;
          }

          private void cBoxotherCue_CheckedChanged(object sender, EventArgs e)
          {
              denon = cBoxotherCue.Checked;
          }

          private void numUDRender_ValueChanged(object sender, EventArgs e)
          {
              rendersleep = (int)numUDRender.Value;
          }

          /// <summary>
          /// Runs before the dialog closes with DialogResult.OK; it assigns the form's own aufbau
          /// and filearten arrays to the settings object. Percent, uppercase, remaining warning,
          /// stream path and cover are read straight from their controls, because they have no
          /// working field.
          /// </summary>
          private void kButtonOK_Click(object sender, EventArgs e)
          {
              
              settings.AllowDropOnRunning = allowdrop_onrunningplayer;
              settings.AnalyseBPM = analyseBPM;
              settings.Aufbau = aufbau;
              settings.Cuepoints = cuepoints;
              settings.MuteOnMonitor = cue_Monitor;
              settings.DeletePlayed = delplayedfiles;
              settings.Denon = denon;
              settings.Filearten = filearten;
              settings.InvertPitch = invertPitch;
              settings.ListPath = listenpfad;
              settings.Pitchmax = pitchmax;
              settings.Rendersleep = rendersleep;
              settings.Soundpath = soundpfad;
              settings.Tempomax = tempomax;
              settings.WaveInterval = waveinterval;
              settings.CueIn_dB = CueIn_dB;
              settings.CueOut_dB = CueOut_dB;
              settings.SelectSearchField = selectSearchField;
              settings.SaveAfterAsk = saveafterask;
              settings.SetPlayedAfterPercent = (int)numUDpercent.Value;
              settings.toUpper = cBoxGross.Checked;
              settings.RemainingToWarn = (int)numUDRemain.Value;
              // An empty text here is the value the constructor reads as streaming disabled.
              settings.StreamInfoFile = tbStreamingPath.Text;
              settings.LoadCover = cbCover.Checked;

          }

          private void numUDCueIn_ValueChanged(object sender, EventArgs e)
          {
              this.CueIn_dB = Convert.ToDouble(this.numUDCueIn.Value);
          }

          private void numUDCueOut_ValueChanged(object sender, EventArgs e)
          {
              CueOut_dB = Convert.ToDouble(this.numUDCueOut.Value);
          }

          private void cBoxSearchField_CheckedChanged(object sender, EventArgs e)
          {
              selectSearchField = this.cBoxSearchField.Checked;
          }

          private void cBoxSaveAfterAsk_CheckedChanged(object sender, EventArgs e)
          {
              saveafterask = cBoxSaveAfterAsk.Checked;

          }

          private void cBoxaac_CheckedChanged(object sender, EventArgs e)
          {
              this.filearten[5] = cBoxaac.Checked;
          }

          private void cBoxmpc_CheckedChanged(object sender, EventArgs e)
          {
              this.filearten[6] = this.cBoxmpc.Checked;
          }

          /// <summary>
          /// Checking the box asks for a file and writes a placeholder line to it at once, creating
          /// or overwriting it so a write failure shows up now. On failure the path is cleared; if
          /// the save dialog is cancelled, the box stays checked with the previous path, and
          /// unchecking always clears the path.
          /// </summary>
          private void cBoxStreaming_Click(object sender, EventArgs e)
          {
              if (cBoxStreaming.Checked)
              {
                  SaveFileDialog sfd = new SaveFileDialog();
                  if (sfd.ShowDialog() == DialogResult.OK)
                  {
                      tbStreamingPath.Text = sfd.FileName;
                      try
                      {
                          StreamWriter writer = new StreamWriter(sfd.FileName);
                          writer.WriteLine("sound is comming soon...");
                          writer.Close();
                      }
                      catch
                      {
                          KryptonMessageBox.Show("Konnte File nicht erstellen, wahrscheinlich liegt es an den Benutzerechten!");
                          tbStreamingPath.Text = string.Empty;
                      }
                  }
              }
              else
              {
                  tbStreamingPath.Text = string.Empty;
              }
          }

          /// <summary>
          /// Wired to the KeyDown of nearly every input, so Escape anywhere acts like the Abbruch
          /// button; the form has no control box to close it otherwise.
          /// </summary>
          private void cBoxrunning_KeyDown(object sender, KeyEventArgs e)
          {
              if (e.KeyData == Keys.Escape)
              {
                  kButtoncancel.PerformClick();
              }
          }

          private void ProgEinstellungen_Shown(object sender, EventArgs e)
          {
              // Gives the first checkbox focus once the form is visible, so key presses reach a
              // control wired to the Escape handler.
              cBoxrunning.Focus();
          }
	}
	
}
