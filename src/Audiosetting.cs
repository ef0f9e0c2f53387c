/*
 * Builds a dialog for choosing the sound card output device and channel pair of two players and a
 * monitor player, plus the shared buffer length, the software mixer flag and the choice between
 * the ASIO and DirectSound driver. The device list arrives as one flat string array that
 * alternates device name and output count. SetComboBoxes splits it into the device combo boxes and
 * the kanalzahl counts, and each device selection then refills its channel box through
 * getChannels. safe writes the selections back to the three BassControl players and the AudioInOut
 * buffer. The test buttons call safe, load a chosen MP3 and start playback from the players'
 * FileLoaded events, which are subscribed in the constructor and removed when the form closes.
 */
using ComponentFactory.Krypton.Toolkit;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DigiJay
{
	public class Audiosetting : KryptonForm
	{
		/// <summary>
		/// Disposes the designer component container, if there is one, before the base form
		/// releases its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out every control and wires the events. The buffer up-downs accept 1 to
		/// 5000, the ASIO config button starts disabled, the Mic-Input group starts hidden, and
		/// most inputs share the Escape key handler.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Audiosetting));
			this.cBPlayer1_device = new KryptonComboBox();
			this.bG1 = new GroupBox();
			this.kButtontest1 = new KryptonButton();
			this.label2 = new KryptonLabel();
			this.cBPlayer1_kanal = new KryptonComboBox();
			this.label1 = new KryptonLabel();
			this.gB2 = new GroupBox();
			this.kButtontest2 = new KryptonButton();
			this.label3 = new KryptonLabel();
			this.cBPlayer2_kanal = new KryptonComboBox();
			this.label4 = new KryptonLabel();
			this.cBPlayer2_device = new KryptonComboBox();
			this.gbMon = new GroupBox();
			this.kButtontest3 = new KryptonButton();
			this.label5 = new KryptonLabel();
			this.cBMonitor_kanal = new KryptonComboBox();
			this.label6 = new KryptonLabel();
			this.cBMonitor_device = new KryptonComboBox();
			this.label7 = new KryptonLabel();
			this.label8 = new KryptonLabel();
			this.kButtoncancel = new KryptonButton();
			this.kButtonsave = new KryptonButton();
			this.groupBox1 = new GroupBox();
			this.kcBoxSWMixer = new KryptonCheckBox();
			this.label12 = new KryptonLabel();
			this.numUpDownBuffer3 = new KryptonNumericUpDown();
			this.label11 = new KryptonLabel();
			this.numUpDownBuffer2 = new KryptonNumericUpDown();
			this.kButtontest31 = new KryptonButton();
			this.label10 = new KryptonLabel();
			this.kButtontest21 = new KryptonButton();
			this.kButtontest11 = new KryptonButton();
			this.label9 = new KryptonLabel();
			this.numUpDownBuffer1 = new KryptonNumericUpDown();
			this.btdriverchange = new KryptonButton();
			this.kBtconfig = new KryptonButton();
			this.groupBox2 = new GroupBox();
			this.label18 = new KryptonLabel();
			this.cbMicout_kanal = new KryptonComboBox();
			this.cbMicout_device = new KryptonComboBox();
			this.label17 = new KryptonLabel();
			this.label16 = new KryptonLabel();
			this.cBoxActivateIn = new KryptonCheckBox();
			this.label14 = new KryptonLabel();
			this.cbInput_kanal = new KryptonComboBox();
			this.label15 = new KryptonLabel();
			this.cbInput_device = new KryptonComboBox();
			this.kryptonPanel1 = new KryptonPanel();
			((System.ComponentModel.ISupportInitialize)this.cBPlayer1_device).BeginInit();
			this.bG1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.cBPlayer1_kanal).BeginInit();
			this.gB2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.cBPlayer2_kanal).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.cBPlayer2_device).BeginInit();
			this.gbMon.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.cBMonitor_kanal).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.cBMonitor_device).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.cbMicout_kanal).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.cbMicout_device).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.cbInput_kanal).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.cbInput_device).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.kryptonPanel1).BeginInit();
			this.kryptonPanel1.SuspendLayout();
			base.SuspendLayout();
			this.cBPlayer1_device.DropBackStyle = PaletteBackStyle.ControlClient;
			this.cBPlayer1_device.DropDownWidth = 102;
			this.cBPlayer1_device.FormattingEnabled = true;
			this.cBPlayer1_device.Location = new Point(48, 31);
			this.cBPlayer1_device.Name = "cBPlayer1_device";
			this.cBPlayer1_device.Size = new Size(114, 19);
			this.cBPlayer1_device.StateCommon.DropBack.Color1 = Color.White;
			this.cBPlayer1_device.TabIndex = 0;
			this.cBPlayer1_device.SelectedIndexChanged += new EventHandler(this.cBPlayer1_device_SelectedIndexChanged);
			this.cBPlayer1_device.KeyDown += new KeyEventHandler(this.Audiosetting_KeyDown);
			this.bG1.BackColor = Color.Transparent;
			this.bG1.Controls.Add(this.kButtontest1);
			this.bG1.Controls.Add(this.label2);
			this.bG1.Controls.Add(this.cBPlayer1_kanal);
			this.bG1.Controls.Add(this.label1);
			this.bG1.Controls.Add(this.cBPlayer1_device);
			this.bG1.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.bG1.ForeColor = Color.White;
			this.bG1.Location = new Point(3, 41);
			this.bG1.Name = "bG1";
			this.bG1.Size = new Size(168, 119);
			this.bG1.TabIndex = 2;
			this.bG1.TabStop = false;
			this.bG1.Text = "Player 1";
			this.kButtontest1.Location = new Point(98, 85);
			this.kButtontest1.Name = "kButtontest1";
			this.kButtontest1.Size = new Size(64, 23);
			this.kButtontest1.TabIndex = 13;
			this.kButtontest1.Values.Text = "Test";
			this.kButtontest1.Click += new EventHandler(this.kButtontest1_Click);
			this.label2.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.label2.ForeColor = Color.White;
			this.label2.Location = new Point(6, 61);
			this.label2.Name = "label2";
			this.label2.Size = new Size(42, 17);
			this.label2.TabIndex = 3;
			this.label2.Values.Text = "Kanal:";
			this.cBPlayer1_kanal.DropBackStyle = PaletteBackStyle.ControlClient;
			this.cBPlayer1_kanal.DropDownWidth = 102;
			this.cBPlayer1_kanal.FormattingEnabled = true;
			this.cBPlayer1_kanal.Location = new Point(48, 58);
			this.cBPlayer1_kanal.Name = "cBPlayer1_kanal";
			this.cBPlayer1_kanal.Size = new Size(114, 19);
			this.cBPlayer1_kanal.StateCommon.DropBack.Color1 = Color.White;
			this.cBPlayer1_kanal.TabIndex = 2;
			this.cBPlayer1_kanal.KeyDown += new KeyEventHandler(this.Audiosetting_KeyDown);
			this.label1.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.label1.ForeColor = Color.White;
			this.label1.Location = new Point(6, 34);
			this.label1.Name = "label1";
			this.label1.Size = new Size(42, 17);
			this.label1.TabIndex = 1;
			this.label1.Values.Text = "Gerät:";
			this.gB2.BackColor = Color.Transparent;
			this.gB2.Controls.Add(this.kButtontest2);
			this.gB2.Controls.Add(this.label3);
			this.gB2.Controls.Add(this.cBPlayer2_kanal);
			this.gB2.Controls.Add(this.label4);
			this.gB2.Controls.Add(this.cBPlayer2_device);
			this.gB2.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.gB2.ForeColor = Color.White;
			this.gB2.Location = new Point(176, 41);
			this.gB2.Name = "gB2";
			this.gB2.Size = new Size(168, 119);
			this.gB2.TabIndex = 5;
			this.gB2.TabStop = false;
			this.gB2.Text = "Player 2";
			this.kButtontest2.Location = new Point(98, 85);
			this.kButtontest2.Name = "kButtontest2";
			this.kButtontest2.Size = new Size(64, 23);
			this.kButtontest2.TabIndex = 14;
			this.kButtontest2.Values.Text = "Test";
			this.kButtontest2.Click += new EventHandler(this.kButtontest2_Click);
			this.label3.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.label3.ForeColor = Color.White;
			this.label3.Location = new Point(6, 61);
			this.label3.Name = "label3";
			this.label3.Size = new Size(42, 17);
			this.label3.TabIndex = 3;
			this.label3.Values.Text = "Kanal:";
			this.cBPlayer2_kanal.DropBackStyle = PaletteBackStyle.ControlClient;
			this.cBPlayer2_kanal.DropDownWidth = 102;
			this.cBPlayer2_kanal.FormattingEnabled = true;
			this.cBPlayer2_kanal.Location = new Point(48, 58);
			this.cBPlayer2_kanal.Name = "cBPlayer2_kanal";
			this.cBPlayer2_kanal.Size = new Size(114, 19);
			this.cBPlayer2_kanal.StateCommon.DropBack.Color1 = Color.White;
			this.cBPlayer2_kanal.TabIndex = 2;
			this.cBPlayer2_kanal.KeyDown += new KeyEventHandler(this.Audiosetting_KeyDown);
			this.label4.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.label4.ForeColor = Color.White;
			this.label4.Location = new Point(6, 34);
			this.label4.Name = "label4";
			this.label4.Size = new Size(42, 17);
			this.label4.TabIndex = 1;
			this.label4.Values.Text = "Gerät:";
			this.cBPlayer2_device.DropBackStyle = PaletteBackStyle.ControlClient;
			this.cBPlayer2_device.DropDownWidth = 102;
			this.cBPlayer2_device.FormattingEnabled = true;
			this.cBPlayer2_device.Location = new Point(48, 31);
			this.cBPlayer2_device.Name = "cBPlayer2_device";
			this.cBPlayer2_device.Size = new Size(114, 19);
			this.cBPlayer2_device.StateCommon.DropBack.Color1 = Color.White;
			this.cBPlayer2_device.TabIndex = 0;
			this.cBPlayer2_device.SelectedIndexChanged += new EventHandler(this.cBPlayer2_device_SelectedIndexChanged);
			this.cBPlayer2_device.KeyDown += new KeyEventHandler(this.Audiosetting_KeyDown);
			this.gbMon.BackColor = Color.Transparent;
			this.gbMon.Controls.Add(this.kButtontest3);
			this.gbMon.Controls.Add(this.label5);
			this.gbMon.Controls.Add(this.cBMonitor_kanal);
			this.gbMon.Controls.Add(this.label6);
			this.gbMon.Controls.Add(this.cBMonitor_device);
			this.gbMon.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.gbMon.ForeColor = Color.White;
			this.gbMon.Location = new Point(350, 41);
			this.gbMon.Name = "gbMon";
			this.gbMon.Size = new Size(168, 119);
			this.gbMon.TabIndex = 6;
			this.gbMon.TabStop = false;
			this.gbMon.Text = "Monitor";
			this.kButtontest3.Location = new Point(98, 85);
			this.kButtontest3.Name = "kButtontest3";
			this.kButtontest3.Size = new Size(64, 23);
			this.kButtontest3.TabIndex = 15;
			this.kButtontest3.Values.Text = "Test";
			this.kButtontest3.Click += new EventHandler(this.kButtontest3_Click);
			this.label5.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.label5.ForeColor = Color.White;
			this.label5.Location = new Point(6, 61);
			this.label5.Name = "label5";
			this.label5.Size = new Size(42, 17);
			this.label5.TabIndex = 3;
			this.label5.Values.Text = "Kanal:";
			this.cBMonitor_kanal.DropBackStyle = PaletteBackStyle.ControlClient;
			this.cBMonitor_kanal.DropDownWidth = 102;
			this.cBMonitor_kanal.FormattingEnabled = true;
			this.cBMonitor_kanal.Location = new Point(48, 58);
			this.cBMonitor_kanal.Name = "cBMonitor_kanal";
			this.cBMonitor_kanal.Size = new Size(114, 19);
			this.cBMonitor_kanal.StateCommon.DropBack.Color1 = Color.White;
			this.cBMonitor_kanal.TabIndex = 2;
			this.cBMonitor_kanal.KeyDown += new KeyEventHandler(this.Audiosetting_KeyDown);
			this.label6.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.label6.ForeColor = Color.White;
			this.label6.Location = new Point(6, 34);
			this.label6.Name = "label6";
			this.label6.Size = new Size(42, 17);
			this.label6.TabIndex = 1;
			this.label6.Values.Text = "Gerät:";
			this.cBMonitor_device.DropBackStyle = PaletteBackStyle.ControlClient;
			this.cBMonitor_device.DropDownWidth = 102;
			this.cBMonitor_device.FormattingEnabled = true;
			this.cBMonitor_device.Location = new Point(48, 31);
			this.cBMonitor_device.Name = "cBMonitor_device";
			this.cBMonitor_device.Size = new Size(114, 19);
			this.cBMonitor_device.StateCommon.DropBack.Color1 = Color.White;
			this.cBMonitor_device.TabIndex = 0;
			this.cBMonitor_device.SelectedIndexChanged += new EventHandler(this.cBMonitor_device_SelectedIndexChanged);
			this.cBMonitor_device.KeyDown += new KeyEventHandler(this.Audiosetting_KeyDown);
			this.label7.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.label7.ForeColor = Color.White;
			this.label7.Location = new Point(0, 163);
			this.label7.Name = "label7";
			this.label7.Size = new Size(431, 17);
			this.label7.TabIndex = 9;
			this.label7.Values.Text = "Bitte beachten Sie, dass bei 2 Kanal Soundkarten bis zu 8 Kanäle angezeigt werden! ";
			this.label8.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.label8.ForeColor = Color.White;
			this.label8.Location = new Point(0, 177);
			this.label8.Name = "label8";
			this.label8.Size = new Size(234, 17);
			this.label8.TabIndex = 10;
			this.label8.Values.Text = "Einfach testen welcher Ausgang funktioniert.";
			this.kButtoncancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.kButtoncancel.DialogResult = DialogResult.Cancel;
			this.kButtoncancel.Location = new Point(358, 368);
			this.kButtoncancel.Name = "kButtoncancel";
			this.kButtoncancel.Size = new Size(77, 23);
			this.kButtoncancel.TabIndex = 11;
			this.kButtoncancel.Values.Text = "Abbruch";
			this.kButtoncancel.Click += new EventHandler(this.kButtoncancel_Click);
			this.kButtonsave.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.kButtonsave.DialogResult = DialogResult.OK;
			this.kButtonsave.Location = new Point(441, 368);
			this.kButtonsave.Name = "kButtonsave";
			this.kButtonsave.Size = new Size(77, 23);
			this.kButtonsave.TabIndex = 12;
			this.kButtonsave.Values.Text = "Speichern";
			this.kButtonsave.Click += new EventHandler(this.kButtonsave_Click);
			this.groupBox1.BackColor = Color.Transparent;
			this.groupBox1.Controls.Add(this.kcBoxSWMixer);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.numUpDownBuffer3);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.numUpDownBuffer2);
			this.groupBox1.Controls.Add(this.kButtontest31);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.kButtontest21);
			this.groupBox1.Controls.Add(this.kButtontest11);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.numUpDownBuffer1);
			this.groupBox1.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.groupBox1.ForeColor = Color.White;
			this.groupBox1.Location = new Point(3, 200);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(515, 162);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Buffereinstellungen";
			this.kcBoxSWMixer.LabelStyle = LabelStyle.NormalPanel;
			this.kcBoxSWMixer.Location = new Point(9, 99);
			this.kcBoxSWMixer.Name = "kcBoxSWMixer";
			this.kcBoxSWMixer.Size = new Size(156, 17);
			this.kcBoxSWMixer.StateCommon.ShortText.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.kcBoxSWMixer.TabIndex = 29;
			this.kcBoxSWMixer.Text = "Verwende Software Mixer";
			this.kcBoxSWMixer.Values.Text = "Verwende Software Mixer";
			this.label12.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.label12.ForeColor = Color.White;
			this.label12.Location = new Point(6, 76);
			this.label12.Name = "label12";
			this.label12.Size = new Size(222, 17);
			this.label12.TabIndex = 25;
			this.label12.Values.Text = "Soundkartenbuffer Player Monitor (in ms):";
			this.numUpDownBuffer3.Location = new Point(240, 73);
			this.numUpDownBuffer3.Maximum = new decimal(new int[]
			{
				5000,
				0,
				0,
				0
			});
			this.numUpDownBuffer3.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numUpDownBuffer3.Name = "numUpDownBuffer3";
			this.numUpDownBuffer3.Size = new Size(56, 20);
			this.numUpDownBuffer3.TabIndex = 24;
			this.numUpDownBuffer3.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numUpDownBuffer3.KeyDown += new KeyEventHandler(this.Audiosetting_KeyDown);
			this.label11.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.label11.ForeColor = Color.White;
			this.label11.Location = new Point(6, 50);
			this.label11.Name = "label11";
			this.label11.Size = new Size(190, 17);
			this.label11.TabIndex = 21;
			this.label11.Values.Text = "Soundkartenbuffer Player 2 (in ms):";
			this.numUpDownBuffer2.Location = new Point(240, 47);
			this.numUpDownBuffer2.Maximum = new decimal(new int[]
			{
				5000,
				0,
				0,
				0
			});
			this.numUpDownBuffer2.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numUpDownBuffer2.Name = "numUpDownBuffer2";
			this.numUpDownBuffer2.Size = new Size(56, 20);
			this.numUpDownBuffer2.TabIndex = 20;
			this.numUpDownBuffer2.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numUpDownBuffer2.KeyDown += new KeyEventHandler(this.Audiosetting_KeyDown);
			this.kButtontest31.Location = new Point(317, 70);
			this.kButtontest31.Name = "kButtontest31";
			this.kButtontest31.Size = new Size(111, 23);
			this.kButtontest31.TabIndex = 19;
			this.kButtontest31.Values.Text = "Test Player Monitor";
			this.kButtontest31.Click += new EventHandler(this.kButtontest31_Click);
			this.label10.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.label10.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.label10.ForeColor = Color.White;
			this.label10.Location = new Point(3, 126);
			this.label10.Name = "label10";
			this.label10.Size = new Size(497, 30);
			this.label10.TabIndex = 15;
			this.label10.Values.Text = "Je kleiner der Buffer desto kleiner die Latenz. Ist der Buffer zu klein wird die Musik abgehackt.\r\nACHTUNG: Die Buffereinstellungen sind bei Multichannel Soundkarten an allen Ausgängen gleich!";
			this.kButtontest21.Location = new Point(317, 44);
			this.kButtontest21.Name = "kButtontest21";
			this.kButtontest21.Size = new Size(111, 23);
			this.kButtontest21.TabIndex = 18;
			this.kButtontest21.Values.Text = "Test Player 2";
			this.kButtontest21.Click += new EventHandler(this.kButtontest21_Click);
			this.kButtontest11.Location = new Point(317, 18);
			this.kButtontest11.Name = "kButtontest11";
			this.kButtontest11.Size = new Size(111, 23);
			this.kButtontest11.TabIndex = 14;
			this.kButtontest11.Values.Text = "Test Player 1";
			this.kButtontest11.Click += new EventHandler(this.kButtontest11_Click);
			this.label9.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.label9.ForeColor = Color.White;
			this.label9.Location = new Point(6, 24);
			this.label9.Name = "label9";
			this.label9.Size = new Size(190, 17);
			this.label9.TabIndex = 14;
			this.label9.Values.Text = "Soundkartenbuffer Player 1 (in ms):";
			this.numUpDownBuffer1.Location = new Point(240, 21);
			this.numUpDownBuffer1.Maximum = new decimal(new int[]
			{
				5000,
				0,
				0,
				0
			});
			this.numUpDownBuffer1.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numUpDownBuffer1.Name = "numUpDownBuffer1";
			this.numUpDownBuffer1.Size = new Size(56, 20);
			this.numUpDownBuffer1.TabIndex = 0;
			this.numUpDownBuffer1.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numUpDownBuffer1.KeyDown += new KeyEventHandler(this.Audiosetting_KeyDown);
			this.btdriverchange.Location = new Point(3, 12);
			this.btdriverchange.Name = "btdriverchange";
			this.btdriverchange.Size = new Size(401, 23);
			this.btdriverchange.TabIndex = 14;
			this.btdriverchange.Values.Text = "SWITCH TO ASIO DRIVER";
			this.btdriverchange.Click += new EventHandler(this.btdriverchange_Click);
			this.kBtconfig.Enabled = false;
			this.kBtconfig.Location = new Point(411, 12);
			this.kBtconfig.Name = "kBtconfig";
			this.kBtconfig.Size = new Size(107, 23);
			this.kBtconfig.TabIndex = 17;
			this.kBtconfig.Values.Text = "Asio Config";
			this.kBtconfig.Click += new EventHandler(this.kryptonButton1_Click);
			this.groupBox2.BackColor = Color.Transparent;
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.cbMicout_kanal);
			this.groupBox2.Controls.Add(this.cbMicout_device);
			this.groupBox2.Controls.Add(this.label17);
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.cBoxActivateIn);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.cbInput_kanal);
			this.groupBox2.Controls.Add(this.label15);
			this.groupBox2.Controls.Add(this.cbInput_device);
			this.groupBox2.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.groupBox2.ForeColor = Color.White;
			this.groupBox2.Location = new Point(3, 368);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(295, 120);
			this.groupBox2.TabIndex = 18;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Mic-Input";
			this.groupBox2.Visible = false;
			this.label18.ForeColor = Color.White;
			this.label18.Location = new Point(197, 26);
			this.label18.Name = "label18";
			this.label18.Size = new Size(53, 17);
			this.label18.TabIndex = 9;
			this.label18.Values.Text = "OUTPUT";
			this.cbMicout_kanal.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbMicout_kanal.DropDownWidth = 102;
			this.cbMicout_kanal.FormattingEnabled = true;
			this.cbMicout_kanal.Location = new Point(176, 70);
			this.cbMicout_kanal.Name = "cbMicout_kanal";
			this.cbMicout_kanal.Size = new Size(102, 19);
			this.cbMicout_kanal.TabIndex = 8;
			this.cbMicout_device.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbMicout_device.DropDownWidth = 102;
			this.cbMicout_device.FormattingEnabled = true;
			this.cbMicout_device.Location = new Point(176, 43);
			this.cbMicout_device.Name = "cbMicout_device";
			this.cbMicout_device.Size = new Size(102, 19);
			this.cbMicout_device.TabIndex = 7;
			this.cbMicout_device.SelectedIndexChanged += new EventHandler(this.cbMicout_device_SelectedIndexChanged);
			this.label17.ForeColor = Color.White;
			this.label17.Location = new Point(156, 61);
			this.label17.Name = "label17";
			this.label17.Size = new Size(23, 17);
			this.label17.TabIndex = 6;
			this.label17.Values.Text = "->";
			this.label16.ForeColor = Color.White;
			this.label16.Location = new Point(75, 26);
			this.label16.Name = "label16";
			this.label16.Size = new Size(42, 17);
			this.label16.TabIndex = 5;
			this.label16.Values.Text = "INPUT";
			this.cBoxActivateIn.ForeColor = Color.White;
			this.cBoxActivateIn.LabelStyle = LabelStyle.NormalControl;
			this.cBoxActivateIn.Location = new Point(48, 97);
			this.cBoxActivateIn.Name = "cBoxActivateIn";
			this.cBoxActivateIn.Size = new Size(72, 17);
			this.cBoxActivateIn.TabIndex = 4;
			this.cBoxActivateIn.Text = "aktivieren";
			this.cBoxActivateIn.Values.Text = "aktivieren";
			this.cBoxActivateIn.CheckedChanged += new EventHandler(this.cBoxActivateIn_CheckedChanged);
			this.label14.ForeColor = Color.White;
			this.label14.Location = new Point(6, 73);
			this.label14.Name = "label14";
			this.label14.Size = new Size(42, 17);
			this.label14.TabIndex = 3;
			this.label14.Values.Text = "Kanal:";
			this.cbInput_kanal.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbInput_kanal.DropDownWidth = 102;
			this.cbInput_kanal.FormattingEnabled = true;
			this.cbInput_kanal.Location = new Point(48, 70);
			this.cbInput_kanal.Name = "cbInput_kanal";
			this.cbInput_kanal.Size = new Size(102, 19);
			this.cbInput_kanal.TabIndex = 2;
			this.label15.ForeColor = Color.White;
			this.label15.Location = new Point(6, 46);
			this.label15.Name = "label15";
			this.label15.Size = new Size(42, 17);
			this.label15.TabIndex = 1;
			this.label15.Values.Text = "Gerät:";
			this.cbInput_device.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbInput_device.DropDownWidth = 102;
			this.cbInput_device.FormattingEnabled = true;
			this.cbInput_device.Location = new Point(48, 43);
			this.cbInput_device.Name = "cbInput_device";
			this.cbInput_device.Size = new Size(102, 19);
			this.cbInput_device.TabIndex = 0;
			this.cbInput_device.SelectedIndexChanged += new EventHandler(this.cbInput_device_SelectedIndexChanged);
			this.kryptonPanel1.Controls.Add(this.label8);
			this.kryptonPanel1.Controls.Add(this.groupBox2);
			this.kryptonPanel1.Controls.Add(this.btdriverchange);
			this.kryptonPanel1.Controls.Add(this.kBtconfig);
			this.kryptonPanel1.Controls.Add(this.kButtonsave);
			this.kryptonPanel1.Controls.Add(this.groupBox1);
			this.kryptonPanel1.Controls.Add(this.bG1);
			this.kryptonPanel1.Controls.Add(this.gB2);
			this.kryptonPanel1.Controls.Add(this.kButtoncancel);
			this.kryptonPanel1.Controls.Add(this.gbMon);
			this.kryptonPanel1.Controls.Add(this.label7);
			this.kryptonPanel1.Dock = DockStyle.Fill;
			this.kryptonPanel1.Location = new Point(0, 0);
			this.kryptonPanel1.Name = "kryptonPanel1";
			this.kryptonPanel1.Size = new Size(524, 394);
			this.kryptonPanel1.TabIndex = 19;
			base.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.FromArgb(20, 20, 20);
			base.ClientSize = new Size(524, 394);
			base.Controls.Add(this.kryptonPanel1);
			base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			base.GroupBackStyle = PaletteBackStyle.PanelClient;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.Name = "Audiosetting";
			base.SizeGripStyle = SizeGripStyle.Hide;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Audiosetting";
			base.FormClosing += new FormClosingEventHandler(this.Audiosetting_FormClosing);
			base.KeyDown += new KeyEventHandler(this.Audiosetting_KeyDown);
			((System.ComponentModel.ISupportInitialize)this.cBPlayer1_device).EndInit();
			this.bG1.ResumeLayout(false);
			this.bG1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.cBPlayer1_kanal).EndInit();
			this.gB2.ResumeLayout(false);
			this.gB2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.cBPlayer2_kanal).EndInit();
			((System.ComponentModel.ISupportInitialize)this.cBPlayer2_device).EndInit();
			this.gbMon.ResumeLayout(false);
			this.gbMon.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.cBMonitor_kanal).EndInit();
			((System.ComponentModel.ISupportInitialize)this.cBMonitor_device).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.cbMicout_kanal).EndInit();
			((System.ComponentModel.ISupportInitialize)this.cbMicout_device).EndInit();
			((System.ComponentModel.ISupportInitialize)this.cbInput_kanal).EndInit();
			((System.ComponentModel.ISupportInitialize)this.cbInput_device).EndInit();
			((System.ComponentModel.ISupportInitialize)this.kryptonPanel1).EndInit();
			this.kryptonPanel1.ResumeLayout(false);
			this.kryptonPanel1.PerformLayout();
			base.ResumeLayout(false);
		}

		public Audiosetting(ProgSettings _setting, AudioInOut _audio, string[] _devices, BassControl _player1, BassControl _player2, BassControl _playerMon, string[] _args, IntPtr _handle)
		{
			this.InitializeComponent();
			this.audio = _audio;
			this.settings = _setting;
			// In ASIO mode the dialog starts in the same state that btdriverchange produces when
			// switching to ASIO: the buffer group and hints are hidden and the window is shrunk.
			if (_setting.ASIO)
			{
				this.btdriverchange.Text = "SWITCH TO DIRECTSOUND DRIVER";
				this.kBtconfig.Enabled = true;
				this.groupBox1.Visible = false;
				this.label8.Visible = false;
				this.label7.Visible = false;
				base.Size = new Size(540, 230);
			}
			this.args = _args;
			this.handle = _handle;
			this.filename = "";
			this.player1 = _player1;
			this.player2 = _player2;
			// The players' current files are remembered so that stopping a test on player 1 or 2
			// can reload them.
			this.filesafe1 = this.player1.Filename;
			this.filesafe2 = this.player2.Filename;
			this.playerMon = _playerMon;
			this.kcBoxSWMixer.Checked = this.player1.SoftwareMixer;
			// Filling the combo boxes selects the players' devices, which triggers the device
			// handlers that fill the channel boxes.
			this.SetComboBoxes(_devices);
			// Holds one flag each for player 1, player 2 and the monitor. A set flag makes the
			// matching FileLoaded handler start playback.
			this.playit = new bool[3];
			this.player1.FileLoaded += new BassControl.AfterFileLoaded(this.player1_FileLoaded);
			this.player2.FileLoaded += new BassControl.AfterFileLoaded(this.player2_FileLoaded);
			this.playerMon.FileLoaded += new BassControl.AfterFileLoaded(this.playerMon_FileLoaded);
		}

		/// <summary>
		/// Runs on every load into the monitor player, but plays only while a monitor test is
		/// active. The handlers for player 2 and player 1 below follow the same pattern with flags
		/// 1 and 0.
		/// </summary>
		private void playerMon_FileLoaded(object sender, EventArgs e)
		{
			if (this.playit[2])
			{
				this.playerMon.Play();
			}
		}

		private void player2_FileLoaded(object sender, EventArgs e)
		{
			if (this.playit[1])
			{
				this.player2.Play();
			}
		}

		private void player1_FileLoaded(object sender, EventArgs e)
		{
			if (this.playit[0])
			{
				this.player1.Play();
			}
		}

		private void SetComboBoxes(string[] _devices)
		{
			// Entries at odd indices are counts, and i - j maps them to 0, 1, 2…: i=1,j=1 gives 0,
			// i=3,j=2 gives 1, and i=5,j=3 gives 2.
			int j = 1;
			this.cBPlayer1_device.Items.Clear();
			this.cBPlayer2_device.Items.Clear();
			this.cBMonitor_device.Items.Clear();
			this.cbInput_device.Items.Clear();
			this.cbMicout_device.Items.Clear();
			this.kanalzahl = new int[_devices.Length / 2];
			for (int i = 0; i < _devices.Length; i++)
			{
				if (i % 2 == 0)
				{
					this.cBPlayer1_device.Items.Add(_devices[i]);
					this.cBPlayer2_device.Items.Add(_devices[i]);
					this.cBMonitor_device.Items.Add(_devices[i]);
					// Input and mic-out devices are listed only while the static AudioInOut.ASIO
					// flag is set.
					if (AudioInOut.ASIO)
					{
						this.cbInput_device.Items.Add(_devices[i]);
						this.cbMicout_device.Items.Add(_devices[i]);
					}
				}
				else
				{
					this.kanalzahl[i - j] = Convert.ToInt16(_devices[i]);
					j++;
				}
			}
			// Empty catch: if a stored device index is out of range, the remaining selections in
			// this block are skipped and the form still opens.
			try
			{
				this.cBPlayer1_device.SelectedIndex = this.player1.Device;
				this.cBPlayer2_device.SelectedIndex = this.player2.Device;
				this.cBMonitor_device.SelectedIndex = this.playerMon.Device;
				if (AudioInOut.ASIO)
				{
					this.cbInput_device.SelectedIndex = 0;
				}
			}
			catch
			{
			}
			// Speaker is 1-based and the channel index is 0-based. If any stored speaker is out of
			// range, all three boxes fall back to the first pair, provided player 1 has channels
			// listed.
			try
			{
				this.cBPlayer2_kanal.SelectedIndex = this.player2.Speaker - 1;
				this.cBPlayer1_kanal.SelectedIndex = this.player1.Speaker - 1;
				this.cBMonitor_kanal.SelectedIndex = this.playerMon.Speaker - 1;
			}
			catch
			{
				if (this.cBPlayer1_kanal.Items.Count > 0)
				{
					this.cBPlayer2_kanal.SelectedIndex = 0;
					this.cBPlayer1_kanal.SelectedIndex = 0;
					this.cBMonitor_kanal.SelectedIndex = 0;
				}
			}
			// One shared buffer value is shown in all three up-downs, and it must lie within their
			// 1–5000 range.
			this.numUpDownBuffer1.Value = this.audio.Buffer;
			this.numUpDownBuffer2.Value = this.audio.Buffer;
			this.numUpDownBuffer3.Value = this.audio.Buffer;
		}

		/// <summary>
		/// Turns an output count into labels for channel pairs, plus a single label for an odd last
		/// output. For outputs=5 the array has 3 entries, "1/2", "3/4" and "5". For outputs=4 it
		/// holds "1/2" and "3/4". Zero outputs give the single entry "no sound".
		/// </summary>
		private string[] getChannels(int outputs)
		{
			string[] kanallist = new string[(outputs + 1) / 2];
			int i = 1;
			while (i <= outputs)
			{
				if (i % 2 == 0)
				{
					kanallist[i / 2 - 1] = i - 1 + "/" + i;
				}
				else if (i == outputs)
				{
					kanallist[i / 2] = i.ToString();
				}
				i++;
			}
			if (outputs == 0)
			{
				kanallist = new string[]
				{
					"no sound"
				};
			}
			return kanallist;
		}

		private void cbInput_device_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (AudioInOut.ASIO)
			{
				this.cbInput_kanal.Items.Clear();
				// Input channel labels come from the audio object's input count for the device,
				// not from kanalzahl.
				this.cbInput_kanal.Items.AddRange(this.getChannels(this.audio.getNumInputs(this.cbInput_device.SelectedIndex)));
				this.cbInput_kanal.SelectedIndex = 0;
			}
		}

		private void cbMicout_device_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (AudioInOut.ASIO)
			{
				this.cbMicout_kanal.Items.Clear();
				int index = this.cbMicout_device.SelectedIndex;
				this.cbMicout_kanal.Items.AddRange(this.getChannels(this.kanalzahl[index]));
				this.cbMicout_kanal.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Rebuilds player 1's channel list from the selected device's output count and selects the
		/// first pair. The player 2 and monitor handlers do the same for their boxes.
		/// </summary>
		private void cBPlayer1_device_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.cBPlayer1_kanal.Items.Clear();
			int index = this.cBPlayer1_device.SelectedIndex;
			this.cBPlayer1_kanal.Items.AddRange(this.getChannels(this.kanalzahl[index]));
			this.cBPlayer1_kanal.SelectedIndex = 0;
		}

		private void cBPlayer2_device_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.cBPlayer2_kanal.Items.Clear();
			int index = this.cBPlayer2_device.SelectedIndex;
			this.cBPlayer2_kanal.Items.AddRange(this.getChannels(this.kanalzahl[index]));
			this.cBPlayer2_kanal.SelectedIndex = 0;
		}

		private void cBMonitor_device_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.cBMonitor_kanal.Items.Clear();
			int index = this.cBMonitor_device.SelectedIndex;
			this.cBMonitor_kanal.Items.AddRange(this.getChannels(this.kanalzahl[index]));
			this.cBMonitor_kanal.SelectedIndex = 0;
		}

		/// <summary>
		/// Asks for a file only once. After a file has been chosen, every later test reuses it. If
		/// the dialog is cancelled, the result is an empty string.
		/// </summary>
		private string getFile()
		{
			if (this.filename == "")
			{
				OpenFileDialog file = new OpenFileDialog();
				file.Filter = "MP3|*.mp3";
				if (file.ShowDialog() == DialogResult.OK)
				{
					this.filename = file.FileName;
				}
			}
			return this.filename;
		}

		/// <summary>
		/// Copies the selections into the players. Channel index 0 is stored as Speaker 1.
		/// </summary>
		private void safe()
		{
			this.player1.Device = this.cBPlayer1_device.SelectedIndex;
			this.player1.Speaker = this.cBPlayer1_kanal.SelectedIndex + 1;
			this.player2.Device = this.cBPlayer2_device.SelectedIndex;
			this.player2.Speaker = this.cBPlayer2_kanal.SelectedIndex + 1;
			this.playerMon.Device = this.cBMonitor_device.SelectedIndex;
			this.playerMon.Speaker = this.cBMonitor_kanal.SelectedIndex + 1;
			// Each up-down is compared with the original buffer, and the last one that differs
			// wins. For example, with a buffer of 100, up-down 1 at 200 and up-down 3 at 300, the
			// buffer becomes 300.
			int buffer = this.audio.Buffer;
			if (this.numUpDownBuffer1.Value != buffer) this.audio.Buffer = (int)this.numUpDownBuffer1.Value;
			if (this.numUpDownBuffer2.Value != buffer) this.audio.Buffer = (int)this.numUpDownBuffer2.Value;
			if (this.numUpDownBuffer3.Value != buffer) this.audio.Buffer = (int)this.numUpDownBuffer3.Value;
			this.player1.SoftwareMixer = this.kcBoxSWMixer.Checked;
			this.player2.SoftwareMixer = this.kcBoxSWMixer.Checked;
			this.playerMon.SoftwareMixer = this.kcBoxSWMixer.Checked;
			// The mixer is rebuilt only in ASIO mode.
			if (AudioInOut.ASIO)
			{
				this.audio.CreateMixer();
			}
		}

		/// <summary>
		/// The button's DialogResult is OK, so a modally shown form closes after the settings are
		/// applied.
		/// </summary>
		private void kButtonsave_Click(object sender, EventArgs e)
		{
			this.safe();
		}

		private void kButtoncancel_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// The button text serves as the toggle state. safe runs first, so the test plays on the
		/// device and channel currently selected in the form.
		/// </summary>
		private void kButtontest1_Click(object sender, EventArgs e)
		{
			this.safe();
			if (this.kButtontest1.Text == "Test")
			{
				this.kButtontest1.Text = "Stop";
				if (this.getFile() != "")
				{
					// The flag is set before loading, so the FileLoaded handler starts playback
					// once the file is in.
					this.playit[0] = true;
					this.player1.loadFile(this.getFile(), false);
				}
			}
			else if (this.kButtontest1.Text == "Stop")
			{
				this.kButtontest1.Text = "Test";
				this.player1.Stop(0.0);
				// The flag is cleared before the original file is reloaded, so that reload does
				// not start playing.
				this.playit[0] = false;
				this.player1.loadFile(this.filesafe1, this.player1.AnalyseBPM);
			}
		}

		private void kButtontest2_Click(object sender, EventArgs e)
		{
			this.safe();
			if (this.kButtontest2.Text == "Test")
			{
				this.kButtontest2.Text = "Stop";
				if (this.getFile() != "")
				{
					this.playit[1] = true;
					this.player2.loadFile(this.getFile(), false);
				}
			}
			else if (this.kButtontest2.Text == "Stop")
			{
				this.kButtontest2.Text = "Test";
				this.player2.Stop(0.0);
				this.playit[1] = false;
				this.player2.loadFile(this.filesafe2, this.player2.AnalyseBPM);
			}
		}

		/// <summary>
		/// Same toggle as the player tests, except that stopping does not reload a previous file
		/// into the monitor player.
		/// </summary>
		private void kButtontest3_Click(object sender, EventArgs e)
		{
			this.safe();
			if (this.kButtontest3.Text == "Test")
			{
				this.kButtontest3.Text = "Stop";
				if (this.getFile() != "")
				{
					this.playit[2] = true;
					this.playerMon.loadFile(this.getFile(), false);
				}
			}
			else if (this.kButtontest3.Text == "Stop")
			{
				this.kButtontest3.Text = "Test";
				this.playerMon.Stop(0.0);
				this.playit[2] = false;
			}
		}

		/// <summary>
		/// Applies this up-down's buffer and mirrors it into the other two. The later safe call
		/// then sees no difference and keeps the buffer. The label is chosen from the inner Test
		/// button's state before that button toggles.
		/// </summary>
		private void kButtontest11_Click(object sender, EventArgs e)
		{
			this.audio.Buffer = (int)this.numUpDownBuffer1.Value;
			this.numUpDownBuffer2.Value = this.audio.Buffer;
			this.numUpDownBuffer3.Value = this.audio.Buffer;
			if (this.kButtontest1.Text == "Test")
			{
				this.kButtontest11.Text = "Stop";
			}
			else
			{
				this.kButtontest11.Text = "Test Player 1";
			}
			this.kButtontest1_Click(null, null);
		}

		private void kButtontest21_Click(object sender, EventArgs e)
		{
			this.audio.Buffer = (int)this.numUpDownBuffer2.Value;
			this.numUpDownBuffer1.Value = this.audio.Buffer;
			this.numUpDownBuffer3.Value = this.audio.Buffer;
			if (this.kButtontest2.Text == "Test")
			{
				this.kButtontest21.Text = "Stop";
			}
			else
			{
				this.kButtontest21.Text = "Test Player 2";
			}
			this.kButtontest2_Click(null, null);
		}

		private void kButtontest31_Click(object sender, EventArgs e)
		{
			this.audio.Buffer = (int)this.numUpDownBuffer3.Value;
			this.numUpDownBuffer2.Value = this.audio.Buffer;
			this.numUpDownBuffer1.Value = this.audio.Buffer;
			if (this.kButtontest3.Text == "Test")
			{
				this.kButtontest31.Text = "Stop";
			}
			else
			{
				this.kButtontest31.Text = "Test Player Monitor";
			}
			this.kButtontest3_Click(null, null);
		}

		/// <summary>
		/// The button text records the current driver. Switching moves every player to device index
		/// 0 for ASIO or 1 for DirectSound, restarts the audio engine under the new driver, and
		/// refills all combo boxes from its device list.
		/// </summary>
		private void btdriverchange_Click(object sender, EventArgs e)
		{
			if (this.btdriverchange.Text == "SWITCH TO ASIO DRIVER")
			{
				this.btdriverchange.Text = "SWITCH TO DIRECTSOUND DRIVER";
				this.playerMon.Device = 0;
				this.player2.Device = 0;
				this.player1.Device = 0;
				this.audio.ResetBass();
				this.audio.InitAISO();
				this.SetComboBoxes(this.audio.DevicesInfo);
				this.kBtconfig.Enabled = true;
				this.groupBox1.Visible = false;
				this.label8.Visible = false;
				this.label7.Visible = false;
				base.Size = new Size(540, 230);
				return;
			}
			this.btdriverchange.Text = "SWITCH TO ASIO DRIVER";
			this.playerMon.Device = 1;
			this.player2.Device = 1;
			this.player1.Device = 1;
			this.audio.ResetBass();
			this.audio.Init(this.handle);
			this.SetComboBoxes(this.audio.DevicesInfo);
			this.kBtconfig.Enabled = false;
			this.groupBox1.Visible = true;
			this.label8.Visible = true;
			this.label7.Visible = true;
			base.Size = new Size(540, 428);
		}

		private void kryptonButton1_Click(object sender, EventArgs e)
		{
			this.audio.OpenConfig();
		}

		/// <summary>
		/// Unsubscribes the load handlers so the players no longer call into this form after it
		/// closes.
		/// </summary>
		private void Audiosetting_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.player1.FileLoaded -= new BassControl.AfterFileLoaded(this.player1_FileLoaded);
			this.player2.FileLoaded -= new BassControl.AfterFileLoaded(this.player2_FileLoaded);
			this.playerMon.FileLoaded -= new BassControl.AfterFileLoaded(this.playerMon_FileLoaded);
		}

		/// <summary>
		/// Pushes the input device, input channel and output target into the audio input and
		/// rebuilds the mixer. Unchecking only disables the input and rebuilds the mixer.
		/// </summary>
		private void cBoxActivateIn_CheckedChanged(object sender, EventArgs e)
		{
			if (this.cBoxActivateIn.Checked)
			{
				this.audio.Input.InputEnabled = true;
				this.audio.Input.InDevice = this.cbInput_device.SelectedIndex;
				this.audio.Input.InChannel = this.cbInput_kanal.SelectedIndex + 1;
				this.audio.Input.Device = this.cbMicout_device.SelectedIndex;
				this.audio.Input.Speaker = this.cbMicout_kanal.SelectedIndex + 1;
				this.audio.CreateMixer();
				return;
			}
			this.audio.Input.InputEnabled = false;
			this.audio.CreateMixer();
		}

		/// <summary>
		/// Escape anywhere acts as Cancel.
		/// </summary>
		private void Audiosetting_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Escape)
			{
				this.kButtoncancel.PerformClick();
			}
		}

		private IContainer components = null;

		private KryptonComboBox cBPlayer1_device;

		private GroupBox bG1;

		private KryptonLabel label2;

		private KryptonComboBox cBPlayer1_kanal;

		private KryptonLabel label1;

		private GroupBox gB2;

		private KryptonLabel label3;

		private KryptonComboBox cBPlayer2_kanal;

		private KryptonLabel label4;

		private KryptonComboBox cBPlayer2_device;

		private GroupBox gbMon;

		private KryptonLabel label5;

		private KryptonComboBox cBMonitor_kanal;

		private KryptonLabel label6;

		private KryptonComboBox cBMonitor_device;

		private KryptonLabel label7;

		private KryptonLabel label8;

		private KryptonButton kButtoncancel;

		private KryptonButton kButtonsave;

		private KryptonButton kButtontest1;

		private KryptonButton kButtontest2;

		private KryptonButton kButtontest3;

		private GroupBox groupBox1;

		private KryptonLabel label10;

		private KryptonLabel label9;

		private KryptonNumericUpDown numUpDownBuffer1;

		private KryptonButton kButtontest31;

		private KryptonButton kButtontest21;

		private KryptonButton kButtontest11;

		private KryptonLabel label12;

		private KryptonNumericUpDown numUpDownBuffer3;

		private KryptonLabel label11;

		private KryptonNumericUpDown numUpDownBuffer2;

		private KryptonButton btdriverchange;

		private KryptonButton kBtconfig;

		private GroupBox groupBox2;

		private KryptonLabel label14;

		private KryptonComboBox cbInput_kanal;

		private KryptonLabel label15;

		private KryptonComboBox cbInput_device;

		private KryptonCheckBox cBoxActivateIn;

		private KryptonLabel label18;

		private KryptonComboBox cbMicout_kanal;

		private KryptonComboBox cbMicout_device;

		private KryptonLabel label17;

		private KryptonLabel label16;

		private KryptonPanel kryptonPanel1;

		private KryptonCheckBox kcBoxSWMixer;

		private AudioInOut audio;

		private BassControl player1;

		private BassControl player2;

		private BassControl playerMon;

		private ProgSettings settings;

		/// <summary>
		/// Output count for each device, in the same order as the device combo box entries.
		/// </summary>
		private int[] kanalzahl;

		/// <summary>
		/// Test file chosen through getFile, shared by all three test buttons.
		/// </summary>
		private string filename;

		private string filesafe1;

		private string filesafe2;

		private string[] args;

		/// <summary>
		/// Window handle passed to the DirectSound initialisation when switching back from ASIO.
		/// </summary>
		private IntPtr handle;

		private bool[] playit;
	}
}
