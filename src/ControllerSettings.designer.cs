namespace DigiJay
{
    partial class ControllerSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControllerSettings));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.kcbuttonLearn = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tbWheelControl = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.tbWheelChannel = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.cBoxWheelCommand = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numUDpercent = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.gBoxButtons = new System.Windows.Forms.GroupBox();
            this.tbReleased = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.tbPressed = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.gBoxLED = new System.Windows.Forms.GroupBox();
            this.tbOff = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.tbOn = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.kryptonNumericUpDown3 = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.labelInfo = new System.Windows.Forms.Label();
            this.btOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btReset = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.TabControl = new System.Windows.Forms.TabControl();
            this.tPageInfo = new System.Windows.Forms.TabPage();
            this.tPageButton = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbButtonControl = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.tbButtonChannel = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.cBoxButtonCommand = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tPageFader = new System.Windows.Forms.TabPage();
            this.gBoxFader = new System.Windows.Forms.GroupBox();
            this.cBoxinvert = new System.Windows.Forms.CheckBox();
            this.cBoxEndless = new System.Windows.Forms.CheckBox();
            this.tbMin = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.tbMax = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.kryptonNumericUpDown1 = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbFaderControl = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.tbFaderChannel = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.cBoxFaderCommand = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.kryptonNumericUpDown5 = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.tPageLED = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tbLEDControl = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.tbLEDChannel = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.cBoxLEDCommand = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.kryptonNumericUpDown6 = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.tPageWheel = new System.Windows.Forms.TabPage();
            this.tPageEndless = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tbEndlessControl = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.tbEndlessChannel = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.ComboEndless = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.kryptonNumericUpDown4 = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonTextBox1 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kryptonTextBox2 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kryptonComboBox1 = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.kryptonNumericUpDown2 = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxWheelCommand)).BeginInit();
            this.gBoxButtons.SuspendLayout();
            this.gBoxLED.SuspendLayout();
            this.TabControl.SuspendLayout();
            this.tPageButton.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxButtonCommand)).BeginInit();
            this.tPageFader.SuspendLayout();
            this.gBoxFader.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxFaderCommand)).BeginInit();
            this.tPageLED.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxLEDCommand)).BeginInit();
            this.tPageWheel.SuspendLayout();
            this.tPageEndless.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ComboEndless)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(13, 27);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(203, 368);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(503, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // kcbuttonLearn
            // 
            this.kcbuttonLearn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kcbuttonLearn.Location = new System.Drawing.Point(433, 0);
            this.kcbuttonLearn.Name = "kcbuttonLearn";
            this.kcbuttonLearn.Size = new System.Drawing.Size(63, 25);
            this.kcbuttonLearn.TabIndex = 2;
            this.kcbuttonLearn.Values.Text = "Learn";
            this.kcbuttonLearn.Click += new System.EventHandler(this.kryptonCheckButton1_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tbWheelControl);
            this.groupBox3.Controls.Add(this.tbWheelChannel);
            this.groupBox3.Controls.Add(this.cBoxWheelCommand);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.numUDpercent);
            this.groupBox3.ForeColor = System.Drawing.Color.Blue;
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(203, 125);
            this.groupBox3.TabIndex = 31;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Midi Event";
            // 
            // tbWheelControl
            // 
            this.tbWheelControl.Location = new System.Drawing.Point(72, 79);
            this.tbWheelControl.Name = "tbWheelControl";
            this.tbWheelControl.Size = new System.Drawing.Size(121, 18);
            this.tbWheelControl.TabIndex = 42;
            // 
            // tbWheelChannel
            // 
            this.tbWheelChannel.Location = new System.Drawing.Point(72, 53);
            this.tbWheelChannel.Name = "tbWheelChannel";
            this.tbWheelChannel.Size = new System.Drawing.Size(121, 18);
            this.tbWheelChannel.TabIndex = 41;
            // 
            // cBoxWheelCommand
            // 
            this.cBoxWheelCommand.DropDownWidth = 121;
            this.cBoxWheelCommand.Location = new System.Drawing.Point(72, 26);
            this.cBoxWheelCommand.Name = "cBoxWheelCommand";
            this.cBoxWheelCommand.Size = new System.Drawing.Size(121, 19);
            this.cBoxWheelCommand.TabIndex = 40;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 39;
            this.label1.Text = "Controll:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 38;
            this.label2.Text = "Channel:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 37;
            this.label3.Text = "Command:";
            // 
            // numUDpercent
            // 
            this.numUDpercent.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numUDpercent.Location = new System.Drawing.Point(205, 42);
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
            this.numUDpercent.Size = new System.Drawing.Size(55, 20);
            this.numUDpercent.TabIndex = 30;
            this.numUDpercent.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // gBoxButtons
            // 
            this.gBoxButtons.Controls.Add(this.tbReleased);
            this.gBoxButtons.Controls.Add(this.tbPressed);
            this.gBoxButtons.Controls.Add(this.label4);
            this.gBoxButtons.Controls.Add(this.label5);
            this.gBoxButtons.ForeColor = System.Drawing.Color.Blue;
            this.gBoxButtons.Location = new System.Drawing.Point(2, 134);
            this.gBoxButtons.Name = "gBoxButtons";
            this.gBoxButtons.Size = new System.Drawing.Size(202, 74);
            this.gBoxButtons.TabIndex = 33;
            this.gBoxButtons.TabStop = false;
            this.gBoxButtons.Text = "Button detail";
            // 
            // tbReleased
            // 
            this.tbReleased.Location = new System.Drawing.Point(68, 45);
            this.tbReleased.Name = "tbReleased";
            this.tbReleased.Size = new System.Drawing.Size(121, 18);
            this.tbReleased.TabIndex = 46;
            // 
            // tbPressed
            // 
            this.tbPressed.Location = new System.Drawing.Point(68, 19);
            this.tbPressed.Name = "tbPressed";
            this.tbPressed.Size = new System.Drawing.Size(121, 18);
            this.tbPressed.TabIndex = 45;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 42;
            this.label4.Text = "Released:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 41;
            this.label5.Text = "Pressed:";
            // 
            // gBoxLED
            // 
            this.gBoxLED.Controls.Add(this.tbOff);
            this.gBoxLED.Controls.Add(this.tbOn);
            this.gBoxLED.Controls.Add(this.label8);
            this.gBoxLED.Controls.Add(this.label9);
            this.gBoxLED.Controls.Add(this.kryptonNumericUpDown3);
            this.gBoxLED.ForeColor = System.Drawing.Color.Blue;
            this.gBoxLED.Location = new System.Drawing.Point(2, 134);
            this.gBoxLED.Name = "gBoxLED";
            this.gBoxLED.Size = new System.Drawing.Size(203, 74);
            this.gBoxLED.TabIndex = 45;
            this.gBoxLED.TabStop = false;
            this.gBoxLED.Text = "LED detail";
            // 
            // tbOff
            // 
            this.tbOff.Location = new System.Drawing.Point(68, 45);
            this.tbOff.Name = "tbOff";
            this.tbOff.Size = new System.Drawing.Size(121, 18);
            this.tbOff.TabIndex = 47;
            // 
            // tbOn
            // 
            this.tbOn.Location = new System.Drawing.Point(68, 19);
            this.tbOn.Name = "tbOn";
            this.tbOn.Size = new System.Drawing.Size(121, 18);
            this.tbOn.TabIndex = 46;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 49);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(24, 13);
            this.label8.TabIndex = 42;
            this.label8.Text = "Off:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(24, 13);
            this.label9.TabIndex = 41;
            this.label9.Text = "On:";
            // 
            // kryptonNumericUpDown3
            // 
            this.kryptonNumericUpDown3.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.kryptonNumericUpDown3.Location = new System.Drawing.Point(205, 42);
            this.kryptonNumericUpDown3.Maximum = new decimal(new int[] {
            95,
            0,
            0,
            0});
            this.kryptonNumericUpDown3.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.kryptonNumericUpDown3.Name = "kryptonNumericUpDown3";
            this.kryptonNumericUpDown3.Size = new System.Drawing.Size(55, 20);
            this.kryptonNumericUpDown3.TabIndex = 30;
            this.kryptonNumericUpDown3.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelInfo.ForeColor = System.Drawing.Color.Red;
            this.labelInfo.Location = new System.Drawing.Point(219, 6);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(0, 13);
            this.labelInfo.TabIndex = 46;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(427, 375);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(69, 25);
            this.btOK.TabIndex = 47;
            this.btOK.Values.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btReset
            // 
            this.btReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btReset.Location = new System.Drawing.Point(341, 375);
            this.btReset.Name = "btReset";
            this.btReset.Size = new System.Drawing.Size(80, 25);
            this.btReset.TabIndex = 48;
            this.btReset.Values.Text = "Zurücksetzen";
            this.btReset.Click += new System.EventHandler(this.btReset_Click);
            // 
            // TabControl
            // 
            this.TabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TabControl.Controls.Add(this.tPageInfo);
            this.TabControl.Controls.Add(this.tPageButton);
            this.TabControl.Controls.Add(this.tPageFader);
            this.TabControl.Controls.Add(this.tPageLED);
            this.TabControl.Controls.Add(this.tPageWheel);
            this.TabControl.Controls.Add(this.tPageEndless);
            this.TabControl.Location = new System.Drawing.Point(230, 39);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(266, 279);
            this.TabControl.TabIndex = 49;
            this.TabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TabControl_Selecting);
            // 
            // tPageInfo
            // 
            this.tPageInfo.BackColor = System.Drawing.Color.Black;
            this.tPageInfo.Location = new System.Drawing.Point(4, 22);
            this.tPageInfo.Name = "tPageInfo";
            this.tPageInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tPageInfo.Size = new System.Drawing.Size(261, 253);
            this.tPageInfo.TabIndex = 0;
            this.tPageInfo.Text = "Info";
            // 
            // tPageButton
            // 
            this.tPageButton.BackColor = System.Drawing.Color.Black;
            this.tPageButton.Controls.Add(this.groupBox1);
            this.tPageButton.Controls.Add(this.gBoxButtons);
            this.tPageButton.Location = new System.Drawing.Point(4, 22);
            this.tPageButton.Name = "tPageButton";
            this.tPageButton.Padding = new System.Windows.Forms.Padding(3);
            this.tPageButton.Size = new System.Drawing.Size(261, 253);
            this.tPageButton.TabIndex = 1;
            this.tPageButton.Text = "Button";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbButtonControl);
            this.groupBox1.Controls.Add(this.tbButtonChannel);
            this.groupBox1.Controls.Add(this.cBoxButtonCommand);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.ForeColor = System.Drawing.Color.Blue;
            this.groupBox1.Location = new System.Drawing.Point(2, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(202, 125);
            this.groupBox1.TabIndex = 32;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Midi Event";
            // 
            // tbButtonControl
            // 
            this.tbButtonControl.Location = new System.Drawing.Point(69, 77);
            this.tbButtonControl.Name = "tbButtonControl";
            this.tbButtonControl.Size = new System.Drawing.Size(121, 18);
            this.tbButtonControl.TabIndex = 36;
            // 
            // tbButtonChannel
            // 
            this.tbButtonChannel.Location = new System.Drawing.Point(69, 51);
            this.tbButtonChannel.Name = "tbButtonChannel";
            this.tbButtonChannel.Size = new System.Drawing.Size(121, 18);
            this.tbButtonChannel.TabIndex = 35;
            // 
            // cBoxButtonCommand
            // 
            this.cBoxButtonCommand.DropDownWidth = 121;
            this.cBoxButtonCommand.Location = new System.Drawing.Point(69, 24);
            this.cBoxButtonCommand.Name = "cBoxButtonCommand";
            this.cBoxButtonCommand.Size = new System.Drawing.Size(121, 19);
            this.cBoxButtonCommand.TabIndex = 34;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 81);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 33;
            this.label6.Text = "Controll:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 13);
            this.label7.TabIndex = 32;
            this.label7.Text = "Channel:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 28);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 13);
            this.label12.TabIndex = 31;
            this.label12.Text = "Command:";
            // 
            // tPageFader
            // 
            this.tPageFader.BackColor = System.Drawing.Color.Black;
            this.tPageFader.Controls.Add(this.gBoxFader);
            this.tPageFader.Controls.Add(this.groupBox2);
            this.tPageFader.Location = new System.Drawing.Point(4, 22);
            this.tPageFader.Name = "tPageFader";
            this.tPageFader.Size = new System.Drawing.Size(261, 253);
            this.tPageFader.TabIndex = 2;
            this.tPageFader.Text = "Fader";
            // 
            // gBoxFader
            // 
            this.gBoxFader.Controls.Add(this.cBoxinvert);
            this.gBoxFader.Controls.Add(this.cBoxEndless);
            this.gBoxFader.Controls.Add(this.tbMin);
            this.gBoxFader.Controls.Add(this.tbMax);
            this.gBoxFader.Controls.Add(this.label10);
            this.gBoxFader.Controls.Add(this.label11);
            this.gBoxFader.Controls.Add(this.kryptonNumericUpDown1);
            this.gBoxFader.ForeColor = System.Drawing.Color.Blue;
            this.gBoxFader.Location = new System.Drawing.Point(2, 134);
            this.gBoxFader.Name = "gBoxFader";
            this.gBoxFader.Size = new System.Drawing.Size(203, 98);
            this.gBoxFader.TabIndex = 33;
            this.gBoxFader.TabStop = false;
            this.gBoxFader.Text = "Fader detail";
            // 
            // cBoxinvert
            // 
            this.cBoxinvert.AutoSize = true;
            this.cBoxinvert.Location = new System.Drawing.Point(90, 71);
            this.cBoxinvert.Name = "cBoxinvert";
            this.cBoxinvert.Size = new System.Drawing.Size(67, 17);
            this.cBoxinvert.TabIndex = 50;
            this.cBoxinvert.Text = "Invertiert";
            this.cBoxinvert.UseVisualStyleBackColor = true;
            this.cBoxinvert.CheckedChanged += new System.EventHandler(this.cBoxinvert_CheckedChanged);
            // 
            // cBoxEndless
            // 
            this.cBoxEndless.AutoSize = true;
            this.cBoxEndless.Location = new System.Drawing.Point(9, 71);
            this.cBoxEndless.Name = "cBoxEndless";
            this.cBoxEndless.Size = new System.Drawing.Size(75, 17);
            this.cBoxEndless.TabIndex = 49;
            this.cBoxEndless.Text = "Endlospoti";
            this.cBoxEndless.UseVisualStyleBackColor = true;
            this.cBoxEndless.CheckedChanged += new System.EventHandler(this.cBocEndless_CheckedChanged);
            // 
            // tbMin
            // 
            this.tbMin.Location = new System.Drawing.Point(69, 45);
            this.tbMin.Name = "tbMin";
            this.tbMin.Size = new System.Drawing.Size(121, 18);
            this.tbMin.TabIndex = 48;
            // 
            // tbMax
            // 
            this.tbMax.Location = new System.Drawing.Point(69, 19);
            this.tbMax.Name = "tbMax";
            this.tbMax.Size = new System.Drawing.Size(121, 18);
            this.tbMax.TabIndex = 47;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 49);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(27, 13);
            this.label10.TabIndex = 46;
            this.label10.Text = "Min:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 23);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(30, 13);
            this.label11.TabIndex = 45;
            this.label11.Text = "Max:";
            // 
            // kryptonNumericUpDown1
            // 
            this.kryptonNumericUpDown1.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.kryptonNumericUpDown1.Location = new System.Drawing.Point(205, 42);
            this.kryptonNumericUpDown1.Maximum = new decimal(new int[] {
            95,
            0,
            0,
            0});
            this.kryptonNumericUpDown1.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.kryptonNumericUpDown1.Name = "kryptonNumericUpDown1";
            this.kryptonNumericUpDown1.Size = new System.Drawing.Size(55, 20);
            this.kryptonNumericUpDown1.TabIndex = 30;
            this.kryptonNumericUpDown1.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbFaderControl);
            this.groupBox2.Controls.Add(this.tbFaderChannel);
            this.groupBox2.Controls.Add(this.cBoxFaderCommand);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.kryptonNumericUpDown5);
            this.groupBox2.ForeColor = System.Drawing.Color.Blue;
            this.groupBox2.Location = new System.Drawing.Point(2, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(203, 125);
            this.groupBox2.TabIndex = 32;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Midi Event";
            // 
            // tbFaderControl
            // 
            this.tbFaderControl.Location = new System.Drawing.Point(69, 77);
            this.tbFaderControl.Name = "tbFaderControl";
            this.tbFaderControl.Size = new System.Drawing.Size(121, 18);
            this.tbFaderControl.TabIndex = 36;
            // 
            // tbFaderChannel
            // 
            this.tbFaderChannel.Location = new System.Drawing.Point(69, 51);
            this.tbFaderChannel.Name = "tbFaderChannel";
            this.tbFaderChannel.Size = new System.Drawing.Size(121, 18);
            this.tbFaderChannel.TabIndex = 35;
            // 
            // cBoxFaderCommand
            // 
            this.cBoxFaderCommand.DropDownWidth = 121;
            this.cBoxFaderCommand.Location = new System.Drawing.Point(69, 24);
            this.cBoxFaderCommand.Name = "cBoxFaderCommand";
            this.cBoxFaderCommand.Size = new System.Drawing.Size(121, 19);
            this.cBoxFaderCommand.TabIndex = 34;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 81);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(45, 13);
            this.label13.TabIndex = 33;
            this.label13.Text = "Controll:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 55);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(49, 13);
            this.label14.TabIndex = 32;
            this.label14.Text = "Channel:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 28);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(57, 13);
            this.label15.TabIndex = 31;
            this.label15.Text = "Command:";
            // 
            // kryptonNumericUpDown5
            // 
            this.kryptonNumericUpDown5.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.kryptonNumericUpDown5.Location = new System.Drawing.Point(205, 42);
            this.kryptonNumericUpDown5.Maximum = new decimal(new int[] {
            95,
            0,
            0,
            0});
            this.kryptonNumericUpDown5.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.kryptonNumericUpDown5.Name = "kryptonNumericUpDown5";
            this.kryptonNumericUpDown5.Size = new System.Drawing.Size(55, 20);
            this.kryptonNumericUpDown5.TabIndex = 30;
            this.kryptonNumericUpDown5.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // tPageLED
            // 
            this.tPageLED.BackColor = System.Drawing.Color.Black;
            this.tPageLED.Controls.Add(this.groupBox4);
            this.tPageLED.Controls.Add(this.gBoxLED);
            this.tPageLED.Location = new System.Drawing.Point(4, 22);
            this.tPageLED.Name = "tPageLED";
            this.tPageLED.Size = new System.Drawing.Size(258, 253);
            this.tPageLED.TabIndex = 3;
            this.tPageLED.Text = "LED";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tbLEDControl);
            this.groupBox4.Controls.Add(this.tbLEDChannel);
            this.groupBox4.Controls.Add(this.cBoxLEDCommand);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.kryptonNumericUpDown6);
            this.groupBox4.ForeColor = System.Drawing.Color.Blue;
            this.groupBox4.Location = new System.Drawing.Point(2, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(203, 125);
            this.groupBox4.TabIndex = 32;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Midi Event";
            // 
            // tbLEDControl
            // 
            this.tbLEDControl.Location = new System.Drawing.Point(69, 77);
            this.tbLEDControl.Name = "tbLEDControl";
            this.tbLEDControl.Size = new System.Drawing.Size(121, 18);
            this.tbLEDControl.TabIndex = 36;
            // 
            // tbLEDChannel
            // 
            this.tbLEDChannel.Location = new System.Drawing.Point(69, 51);
            this.tbLEDChannel.Name = "tbLEDChannel";
            this.tbLEDChannel.Size = new System.Drawing.Size(121, 18);
            this.tbLEDChannel.TabIndex = 35;
            // 
            // cBoxLEDCommand
            // 
            this.cBoxLEDCommand.DropDownWidth = 121;
            this.cBoxLEDCommand.Location = new System.Drawing.Point(69, 24);
            this.cBoxLEDCommand.Name = "cBoxLEDCommand";
            this.cBoxLEDCommand.Size = new System.Drawing.Size(121, 19);
            this.cBoxLEDCommand.TabIndex = 34;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 81);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(45, 13);
            this.label16.TabIndex = 33;
            this.label16.Text = "Controll:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 55);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(49, 13);
            this.label17.TabIndex = 32;
            this.label17.Text = "Channel:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 28);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(57, 13);
            this.label18.TabIndex = 31;
            this.label18.Text = "Command:";
            // 
            // kryptonNumericUpDown6
            // 
            this.kryptonNumericUpDown6.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.kryptonNumericUpDown6.Location = new System.Drawing.Point(205, 42);
            this.kryptonNumericUpDown6.Maximum = new decimal(new int[] {
            95,
            0,
            0,
            0});
            this.kryptonNumericUpDown6.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.kryptonNumericUpDown6.Name = "kryptonNumericUpDown6";
            this.kryptonNumericUpDown6.Size = new System.Drawing.Size(55, 20);
            this.kryptonNumericUpDown6.TabIndex = 30;
            this.kryptonNumericUpDown6.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // tPageWheel
            // 
            this.tPageWheel.BackColor = System.Drawing.Color.Black;
            this.tPageWheel.Controls.Add(this.groupBox3);
            this.tPageWheel.Location = new System.Drawing.Point(4, 22);
            this.tPageWheel.Name = "tPageWheel";
            this.tPageWheel.Size = new System.Drawing.Size(261, 253);
            this.tPageWheel.TabIndex = 4;
            this.tPageWheel.Text = "Wheel";
            // 
            // tPageEndless
            // 
            this.tPageEndless.BackColor = System.Drawing.Color.Black;
            this.tPageEndless.Controls.Add(this.groupBox5);
            this.tPageEndless.Location = new System.Drawing.Point(4, 22);
            this.tPageEndless.Name = "tPageEndless";
            this.tPageEndless.Padding = new System.Windows.Forms.Padding(3);
            this.tPageEndless.Size = new System.Drawing.Size(261, 253);
            this.tPageEndless.TabIndex = 5;
            this.tPageEndless.Text = "Endless";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tbEndlessControl);
            this.groupBox5.Controls.Add(this.tbEndlessChannel);
            this.groupBox5.Controls.Add(this.ComboEndless);
            this.groupBox5.Controls.Add(this.label22);
            this.groupBox5.Controls.Add(this.label23);
            this.groupBox5.Controls.Add(this.label24);
            this.groupBox5.Controls.Add(this.kryptonNumericUpDown4);
            this.groupBox5.ForeColor = System.Drawing.Color.Blue;
            this.groupBox5.Location = new System.Drawing.Point(3, 3);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(203, 125);
            this.groupBox5.TabIndex = 32;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Midi Event";
            // 
            // tbEndlessControl
            // 
            this.tbEndlessControl.Location = new System.Drawing.Point(69, 77);
            this.tbEndlessControl.Name = "tbEndlessControl";
            this.tbEndlessControl.Size = new System.Drawing.Size(121, 18);
            this.tbEndlessControl.TabIndex = 36;
            // 
            // tbEndlessChannel
            // 
            this.tbEndlessChannel.Location = new System.Drawing.Point(69, 51);
            this.tbEndlessChannel.Name = "tbEndlessChannel";
            this.tbEndlessChannel.Size = new System.Drawing.Size(121, 18);
            this.tbEndlessChannel.TabIndex = 35;
            // 
            // ComboEndless
            // 
            this.ComboEndless.DropDownWidth = 121;
            this.ComboEndless.Location = new System.Drawing.Point(69, 24);
            this.ComboEndless.Name = "ComboEndless";
            this.ComboEndless.Size = new System.Drawing.Size(121, 19);
            this.ComboEndless.TabIndex = 34;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 81);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(45, 13);
            this.label22.TabIndex = 33;
            this.label22.Text = "Controll:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 55);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(49, 13);
            this.label23.TabIndex = 32;
            this.label23.Text = "Channel:";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 28);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(57, 13);
            this.label24.TabIndex = 31;
            this.label24.Text = "Command:";
            // 
            // kryptonNumericUpDown4
            // 
            this.kryptonNumericUpDown4.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.kryptonNumericUpDown4.Location = new System.Drawing.Point(205, 42);
            this.kryptonNumericUpDown4.Maximum = new decimal(new int[] {
            95,
            0,
            0,
            0});
            this.kryptonNumericUpDown4.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.kryptonNumericUpDown4.Name = "kryptonNumericUpDown4";
            this.kryptonNumericUpDown4.Size = new System.Drawing.Size(55, 20);
            this.kryptonNumericUpDown4.TabIndex = 30;
            this.kryptonNumericUpDown4.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // kryptonTextBox1
            // 
            this.kryptonTextBox1.Location = new System.Drawing.Point(69, 77);
            this.kryptonTextBox1.Name = "kryptonTextBox1";
            this.kryptonTextBox1.Size = new System.Drawing.Size(121, 17);
            this.kryptonTextBox1.TabIndex = 36;
            // 
            // kryptonTextBox2
            // 
            this.kryptonTextBox2.Location = new System.Drawing.Point(69, 51);
            this.kryptonTextBox2.Name = "kryptonTextBox2";
            this.kryptonTextBox2.Size = new System.Drawing.Size(121, 17);
            this.kryptonTextBox2.TabIndex = 35;
            // 
            // kryptonComboBox1
            // 
            this.kryptonComboBox1.DropDownWidth = 121;
            this.kryptonComboBox1.Location = new System.Drawing.Point(69, 24);
            this.kryptonComboBox1.Name = "kryptonComboBox1";
            this.kryptonComboBox1.Size = new System.Drawing.Size(121, 21);
            this.kryptonComboBox1.TabIndex = 34;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 81);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(45, 13);
            this.label19.TabIndex = 33;
            this.label19.Text = "Controll:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 55);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(49, 13);
            this.label20.TabIndex = 32;
            this.label20.Text = "Channel:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 28);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(57, 13);
            this.label21.TabIndex = 31;
            this.label21.Text = "Command:";
            // 
            // kryptonNumericUpDown2
            // 
            this.kryptonNumericUpDown2.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.kryptonNumericUpDown2.Location = new System.Drawing.Point(205, 42);
            this.kryptonNumericUpDown2.Maximum = new decimal(new int[] {
            95,
            0,
            0,
            0});
            this.kryptonNumericUpDown2.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.kryptonNumericUpDown2.Name = "kryptonNumericUpDown2";
            this.kryptonNumericUpDown2.Size = new System.Drawing.Size(55, 19);
            this.kryptonNumericUpDown2.TabIndex = 30;
            this.kryptonNumericUpDown2.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(DigiJay.DigiJayMidi);
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(503, 412);
            this.kryptonPanel1.TabIndex = 50;
            // 
            // ControllerSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(503, 412);
            this.Controls.Add(this.TabControl);
            this.Controls.Add(this.btReset);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.kcbuttonLearn);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.kryptonPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(445, 439);
            this.Name = "ControllerSettings";
            this.Text = "ControllerSettings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ControllerSettings_FormClosing);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxWheelCommand)).EndInit();
            this.gBoxButtons.ResumeLayout(false);
            this.gBoxButtons.PerformLayout();
            this.gBoxLED.ResumeLayout(false);
            this.gBoxLED.PerformLayout();
            this.TabControl.ResumeLayout(false);
            this.tPageButton.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxButtonCommand)).EndInit();
            this.tPageFader.ResumeLayout(false);
            this.gBoxFader.ResumeLayout(false);
            this.gBoxFader.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxFaderCommand)).EndInit();
            this.tPageLED.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxLEDCommand)).EndInit();
            this.tPageWheel.ResumeLayout(false);
            this.tPageEndless.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ComboEndless)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kcbuttonLearn;
        private System.Windows.Forms.GroupBox groupBox3;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numUDpercent;
        private System.Windows.Forms.GroupBox gBoxButtons;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox gBoxLED;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown kryptonNumericUpDown3;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbReleased;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbPressed;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbOff;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbOn;
        private System.Windows.Forms.Label labelInfo;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btOK;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btReset;
        private System.Windows.Forms.TabControl TabControl;
        private System.Windows.Forms.TabPage tPageInfo;
        private System.Windows.Forms.TabPage tPageButton;
        private System.Windows.Forms.TabPage tPageFader;
        private System.Windows.Forms.TabPage tPageLED;
        private System.Windows.Forms.GroupBox groupBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbButtonControl;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbButtonChannel;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cBoxButtonCommand;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox gBoxFader;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbMin;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbMax;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown kryptonNumericUpDown1;
        private System.Windows.Forms.GroupBox groupBox2;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbFaderControl;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbFaderChannel;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cBoxFaderCommand;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown kryptonNumericUpDown5;
        private System.Windows.Forms.GroupBox groupBox4;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbLEDControl;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbLEDChannel;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cBoxLEDCommand;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown kryptonNumericUpDown6;
        private System.Windows.Forms.TabPage tPageWheel;
        private System.Windows.Forms.CheckBox cBoxEndless;
        private System.Windows.Forms.CheckBox cBoxinvert;
        private System.Windows.Forms.TabPage tPageEndless;
        private System.Windows.Forms.GroupBox groupBox5;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbEndlessControl;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbEndlessChannel;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox ComboEndless;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown kryptonNumericUpDown4;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox kryptonTextBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox kryptonTextBox2;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox kryptonComboBox1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown kryptonNumericUpDown2;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbWheelControl;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbWheelChannel;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cBoxWheelCommand;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;

    }
}
