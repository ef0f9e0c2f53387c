/*
 * Edits a shared KryptonPalette in a PropertyGrid and mirrors five of its Cargo colors into
 * Global. The check buttons only change which part of the palette the grid shows. Grid edits,
 * reset, load and color changes raise OnProbertyChanged so subscribers can re-apply the palette.
 * Colors flow both ways: the picker handler writes picker values into palette.Cargo and Global,
 * while SetColors and Designer_Shown copy Global back into the pickers, with the colorset flag
 * keeping that copy from re-entering the picker handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using System.IO;

namespace DigiJay
{
    public class Designer : KryptonForm
    {
        /// <summary>
        /// Raised with EventArgs.Empty after the palette or the Global colors change; it carries no
        /// detail about what changed.
        /// </summary>
        public event EventHandler OnProbertyChanged;
        /// <summary>
        /// True only while Designer_Shown writes Global colors into the pickers. Without it,
        /// setting ColorBt1 would fire the picker handler, which would copy ColorBt2's still-old
        /// color into Global.Wavecolor2 before the next line reads it.
        /// </summary>
        bool colorset = false;

        private System.ComponentModel.IContainer components = null;

        KryptonPalette palette;
        private KryptonPanel kryptonPanel1;
        private PropertyGrid propertyGrid1;
        private KryptonButton kbtSave;
        private KryptonButton kbtLoad;
        private KryptonButton kbtReset;
        private KryptonCheckButton kbtback;
        private KryptonCheckButton kbtlists;
        private KryptonCheckButton kbtall;
        private KryptonCheckSet kryptonCheckSet1;
        private KryptonCheckButton kbtBT2;
        private KryptonCheckButton kbtBT1;
        private KryptonCheckButton kbtpanels;
        private KryptonCheckButton kbtInputs;
        private KryptonCheckButton kbtinactive;
        private KryptonCheckButton kbtHeader;
        private ToolTip toolTip1;
        private KryptonCheckButton kbtLbInfo;
        private KryptonCheckButton kbtLbmain;
        private KryptonCheckButton kbtLbsmall;
        private KryptonColorButton ColorBt2;
        private KryptonColorButton ColorBt1;
        private KryptonColorButton ColorBtBeat;
        private KryptonButton btDefault;
        private KryptonCheckButton kbtLBgeneral;
        private KryptonCheckButton kbtlistsSelekted;
        private KryptonColorButton ColorPlaying;
        private KryptonColorButton ColorLoaded;


        /// <summary>
        /// The palette is held by reference, so grid edits change the caller's palette directly,
        /// with no apply step.
        /// </summary>
        public Designer(KryptonPalette _palette)
        {
            InitializeComponent();
            palette = _palette;
            propertyGrid1.SelectedObject = palette;
            propertyGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid1_PropertyValueChanged);
        }

        void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            FirePropertychanged();
        }

        /// <summary>
        /// The null check covers the case where nothing has subscribed yet.
        /// </summary>
        private void FirePropertychanged()
        {
            if (OnProbertyChanged != null)
                OnProbertyChanged(this, EventArgs.Empty);
        }


        

        /// <summary>
        /// The grid needs Refresh because it does not see changes made outside it. Reset does not
        /// call SetColors, so Global and the pickers keep their previous colors.
        /// </summary>
        private void kbtReset_Click(object sender, EventArgs e)
        {
            if (KryptonMessageBox.Show("Design wirklich zurück setzten?", "Frage", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                palette.ResetToDefaults(true);
                propertyGrid1.Refresh();
                FirePropertychanged();
            }
        }

        private void kbtLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "DGJ Design|*.dgjdesign";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The palette is reset first and the file imported on top. SetColors must come
                // after Import so it reads the loaded Cargo colors. SetColors already raises the
                // event, so a load raises it twice.
                palette.ResetToDefaults(true);
                palette.Import(dialog.FileName);
                propertyGrid1.Refresh();
                SetColors();
                FirePropertychanged();
            }
        }

        private void kbtSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "DGJ Design|*.dgjdesign";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Writes the whole palette, including its Cargo colors, so Load and Default can
                // restore the picker colors later.
                palette.Export(dialog.FileName, true);
            }
        }

        /// <summary>
        /// The check set keeps exactly one button checked. These click handlers only retarget the
        /// grid and never modify the palette.
        /// </summary>
        private void kbtall_Click(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = palette;
        }

        private void kbtlists_Click(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = palette.GridStyles.GridCommon.StateCommon;
        }

        private void kbtlistsSelekted_Click(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = palette.GridStyles.GridCommon.StateSelected;

        }



        private void kbtback_Click(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = palette.ControlStyles.ControlCommon.StateCommon;
        }

        private void kbtInputs_Click(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = palette.InputControlStyles.InputControlStandalone.StateCommon;
        }

        /// <summary>
        /// Wired to kbtpanels in InitializeComponent.
        /// </summary>
        private void kryptonCheckButton4_Click(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = palette.PanelStyles.PanelCommon.StateCommon;
        }

        private void kbtBT1_Click(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = palette.ButtonStyles.ButtonStandalone.StateCommon;
        }

        private void kbtBT2_Click(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = palette.ButtonStyles.ButtonCustom1.StateCommon;
        }

        private void kbtinactive_Click(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = palette.ButtonStyles.ButtonStandalone.StateDisabled;
        }

        private void kbtHeader_Click(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = palette.HeaderStyles.HeaderPrimary.StateCommon;
        }

        private void kbtLbsmall_Click(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = palette.LabelStyles.LabelCustom1.StateCommon;
        }
        private void kbtLBgeneral_Click(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = palette.LabelStyles.LabelCommon.StateCommon;
        }

        private void kbtLbmain_Click(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = palette.LabelStyles.LabelCustom2.StateCommon;
        }

        private void kbtLbInfo_Click(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = palette.LabelStyles.LabelCustom3.StateCommon;
        }
        #region Colors
        /// <summary>
        /// Shared by all five color buttons. It rewrites every Cargo slot from the current pickers,
        /// whichever one changed: Color1 and Color2 are the waveforms, Color3 the beatgrid, Color4
        /// loaded and Color5 playing.
        /// </summary>
        private void ColorBt1_SelectedColorChanged(object sender, ColorEventArgs e)
        {
            if (!colorset)
            {
                Color c;
                palette.Cargo.Color3 = c = ColorBtBeat.SelectedColor;
                Global.BeatgridColor = c;
                palette.Cargo.Color1 = c = ColorBt1.SelectedColor;
                Global.Wavecolor1 = c;
                palette.Cargo.Color2 = c = ColorBt2.SelectedColor;
                Global.Wavecolor2 = c;
                palette.Cargo.Color4 = c = ColorLoaded.SelectedColor;
                Global.ColorLoaded = c;
                palette.Cargo.Color5 = c = ColorPlaying.SelectedColor;
                Global.ColorPlaying = c;
                propertyGrid1.Refresh();
                FirePropertychanged();
            }
        }

        /// <summary>
        /// Does nothing if Default.dgjdesign is missing from the startup folder. Otherwise it
        /// follows the same reset, import and SetColors order as Load, and the event is raised
        /// inside SetColors.
        /// </summary>
        private void btDefault_Click(object sender, EventArgs e)
        {
            if (File.Exists(Path.Combine(Application.StartupPath, "Default.dgjdesign")))
            {
                palette.ResetToDefaults(true);
                palette.Import(Path.Combine(Application.StartupPath, "Default.dgjdesign"), true);
                propertyGrid1.Refresh();
                SetColors();
            }
        }

        /// <summary>
        /// Copies Cargo into Global using the same slot mapping as the picker handler. It then
        /// reuses Designer_Shown to bring the pickers in line with Global.
        /// </summary>
        private void SetColors()
        {
            Global.BeatgridColor = palette.Cargo.Color3;
            Global.Wavecolor1 = palette.Cargo.Color1;
            Global.Wavecolor2 = palette.Cargo.Color2;
            Global.ColorLoaded = palette.Cargo.Color4;
            Global.ColorPlaying = palette.Cargo.Color5;
            Designer_Shown(this, EventArgs.Empty);
            FirePropertychanged();
        }

        /// <summary>
        /// Also runs on the form's Shown event, so the pickers match Global whenever the form
        /// opens.
        /// </summary>
        private void Designer_Shown(object sender, EventArgs e)
        {
            colorset = true;
            ColorBt1.SelectedColor = Global.Wavecolor1;
            ColorBt2.SelectedColor = Global.Wavecolor2;
            ColorBtBeat.SelectedColor = Global.BeatgridColor;
            ColorLoaded.SelectedColor = Global.ColorLoaded;
            ColorPlaying.SelectedColor = Global.ColorPlaying;
            colorset = false;


        }
        #endregion

        #region Auto generated Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// kbtall starts checked, which matches the constructor showing the whole palette in the
        /// grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.ColorPlaying = new ComponentFactory.Krypton.Toolkit.KryptonColorButton();
            this.ColorLoaded = new ComponentFactory.Krypton.Toolkit.KryptonColorButton();
            this.kbtlistsSelekted = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kbtLBgeneral = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.btDefault = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.ColorBtBeat = new ComponentFactory.Krypton.Toolkit.KryptonColorButton();
            this.ColorBt2 = new ComponentFactory.Krypton.Toolkit.KryptonColorButton();
            this.ColorBt1 = new ComponentFactory.Krypton.Toolkit.KryptonColorButton();
            this.kbtLbInfo = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kbtLbmain = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kbtLbsmall = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kbtHeader = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kbtinactive = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kbtBT2 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kbtBT1 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kbtpanels = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kbtInputs = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kbtall = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kbtback = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kbtlists = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kbtReset = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kbtSave = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kbtLoad = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.kryptonCheckSet1 = new ComponentFactory.Krypton.Toolkit.KryptonCheckSet(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonCheckSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.ColorPlaying);
            this.kryptonPanel1.Controls.Add(this.ColorLoaded);
            this.kryptonPanel1.Controls.Add(this.kbtlistsSelekted);
            this.kryptonPanel1.Controls.Add(this.kbtLBgeneral);
            this.kryptonPanel1.Controls.Add(this.btDefault);
            this.kryptonPanel1.Controls.Add(this.ColorBtBeat);
            this.kryptonPanel1.Controls.Add(this.ColorBt2);
            this.kryptonPanel1.Controls.Add(this.ColorBt1);
            this.kryptonPanel1.Controls.Add(this.kbtLbInfo);
            this.kryptonPanel1.Controls.Add(this.kbtLbmain);
            this.kryptonPanel1.Controls.Add(this.kbtLbsmall);
            this.kryptonPanel1.Controls.Add(this.kbtHeader);
            this.kryptonPanel1.Controls.Add(this.kbtinactive);
            this.kryptonPanel1.Controls.Add(this.kbtBT2);
            this.kryptonPanel1.Controls.Add(this.kbtBT1);
            this.kryptonPanel1.Controls.Add(this.kbtpanels);
            this.kryptonPanel1.Controls.Add(this.kbtInputs);
            this.kryptonPanel1.Controls.Add(this.kbtall);
            this.kryptonPanel1.Controls.Add(this.kbtback);
            this.kryptonPanel1.Controls.Add(this.kbtlists);
            this.kryptonPanel1.Controls.Add(this.kbtReset);
            this.kryptonPanel1.Controls.Add(this.kbtSave);
            this.kryptonPanel1.Controls.Add(this.kbtLoad);
            this.kryptonPanel1.Controls.Add(this.propertyGrid1);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(450, 619);
            this.kryptonPanel1.TabIndex = 0;
            // 
            // ColorPlaying
            // 
            this.ColorPlaying.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ColorPlaying.Location = new System.Drawing.Point(306, 539);
            this.ColorPlaying.Name = "ColorPlaying";
            this.ColorPlaying.Size = new System.Drawing.Size(141, 25);
            this.ColorPlaying.TabIndex = 35;
            this.toolTip1.SetToolTip(this.ColorPlaying, "Farbe in der Playliste wenn der Song gerade in einem Player läuft");
            this.ColorPlaying.Values.Image = global::DigiJay.Properties.Resources._40;
            this.ColorPlaying.Values.Text = "Spielend";
            this.ColorPlaying.SelectedColorChanged += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ColorEventArgs>(this.ColorBt1_SelectedColorChanged);
            // 
            // ColorLoaded
            // 
            this.ColorLoaded.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ColorLoaded.Location = new System.Drawing.Point(306, 511);
            this.ColorLoaded.Name = "ColorLoaded";
            this.ColorLoaded.Size = new System.Drawing.Size(141, 25);
            this.ColorLoaded.TabIndex = 34;
            this.toolTip1.SetToolTip(this.ColorLoaded, "Farbe in der Playliste wenn der Song im Player geladen ist");
            this.ColorLoaded.Values.Image = global::DigiJay.Properties.Resources._40;
            this.ColorLoaded.Values.Text = "Geladen";
            this.ColorLoaded.SelectedColorChanged += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ColorEventArgs>(this.ColorBt1_SelectedColorChanged);
            // 
            // kbtlistsSelekted
            // 
            this.kbtlistsSelekted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtlistsSelekted.Location = new System.Drawing.Point(306, 58);
            this.kbtlistsSelekted.Name = "kbtlistsSelekted";
            this.kbtlistsSelekted.Size = new System.Drawing.Size(141, 25);
            this.kbtlistsSelekted.TabIndex = 33;
            this.toolTip1.SetToolTip(this.kbtlistsSelekted, "Style der Play- und Archivliste sowie Archiv- und Playlistebrowser wenn sie selek" +
        "tiert sind");
            this.kbtlistsSelekted.Values.Text = "Listen selektiert";
            this.kbtlistsSelekted.Click += new System.EventHandler(this.kbtlistsSelekted_Click);
            // 
            // kbtLBgeneral
            // 
            this.kbtLBgeneral.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtLBgeneral.Location = new System.Drawing.Point(306, 113);
            this.kbtLBgeneral.Name = "kbtLBgeneral";
            this.kbtLBgeneral.Size = new System.Drawing.Size(141, 25);
            this.kbtLBgeneral.TabIndex = 32;
            this.toolTip1.SetToolTip(this.kbtLBgeneral, "Schrift für alle Texte in den Einstellungen usw.");
            this.kbtLBgeneral.Values.Text = "Schrift allgem.";
            this.kbtLBgeneral.Click += new System.EventHandler(this.kbtLBgeneral_Click);
            // 
            // btDefault
            // 
            this.btDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDefault.Location = new System.Drawing.Point(135, 582);
            this.btDefault.Name = "btDefault";
            this.btDefault.Size = new System.Drawing.Size(100, 25);
            this.btDefault.TabIndex = 31;
            this.btDefault.Values.Text = "Standard Design";
            this.btDefault.Click += new System.EventHandler(this.btDefault_Click);
            // 
            // ColorBtBeat
            // 
            this.ColorBtBeat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ColorBtBeat.Location = new System.Drawing.Point(306, 483);
            this.ColorBtBeat.Name = "ColorBtBeat";
            this.ColorBtBeat.Size = new System.Drawing.Size(141, 25);
            this.ColorBtBeat.TabIndex = 30;
            this.toolTip1.SetToolTip(this.ColorBtBeat, "Farbe der Beatgrid \"Knubbel\"");
            this.ColorBtBeat.Values.Image = global::DigiJay.Properties.Resources._40;
            this.ColorBtBeat.Values.Text = "Beatgrid";
            this.ColorBtBeat.SelectedColorChanged += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ColorEventArgs>(this.ColorBt1_SelectedColorChanged);
            // 
            // ColorBt2
            // 
            this.ColorBt2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ColorBt2.Location = new System.Drawing.Point(306, 455);
            this.ColorBt2.Name = "ColorBt2";
            this.ColorBt2.Size = new System.Drawing.Size(141, 25);
            this.ColorBt2.TabIndex = 29;
            this.ColorBt2.Values.Image = global::DigiJay.Properties.Resources._40;
            this.ColorBt2.Values.Text = "Waveform Player2";
            this.ColorBt2.SelectedColorChanged += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ColorEventArgs>(this.ColorBt1_SelectedColorChanged);
            // 
            // ColorBt1
            // 
            this.ColorBt1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ColorBt1.Location = new System.Drawing.Point(306, 427);
            this.ColorBt1.Name = "ColorBt1";
            this.ColorBt1.Size = new System.Drawing.Size(141, 25);
            this.ColorBt1.TabIndex = 28;
            this.ColorBt1.Values.Image = global::DigiJay.Properties.Resources._40;
            this.ColorBt1.Values.Text = "Waveform Player1";
            this.ColorBt1.SelectedColorChanged += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ColorEventArgs>(this.ColorBt1_SelectedColorChanged);
            // 
            // kbtLbInfo
            // 
            this.kbtLbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtLbInfo.Location = new System.Drawing.Point(306, 197);
            this.kbtLbInfo.Name = "kbtLbInfo";
            this.kbtLbInfo.Size = new System.Drawing.Size(141, 25);
            this.kbtLbInfo.TabIndex = 18;
            this.toolTip1.SetToolTip(this.kbtLbInfo, "Info Schrift (Gesamt, Fileanzahl)");
            this.kbtLbInfo.Values.Text = "Schrift Info";
            this.kbtLbInfo.Click += new System.EventHandler(this.kbtLbInfo_Click);
            // 
            // kbtLbmain
            // 
            this.kbtLbmain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtLbmain.Location = new System.Drawing.Point(306, 169);
            this.kbtLbmain.Name = "kbtLbmain";
            this.kbtLbmain.Size = new System.Drawing.Size(141, 25);
            this.kbtLbmain.TabIndex = 17;
            this.toolTip1.SetToolTip(this.kbtLbmain, "große Schrift in den Playern sowie Zeitanzeige");
            this.kbtLbmain.Values.Text = "Schrift groß";
            this.kbtLbmain.Click += new System.EventHandler(this.kbtLbmain_Click);
            // 
            // kbtLbsmall
            // 
            this.kbtLbsmall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtLbsmall.Location = new System.Drawing.Point(306, 141);
            this.kbtLbsmall.Name = "kbtLbsmall";
            this.kbtLbsmall.Size = new System.Drawing.Size(141, 25);
            this.kbtLbsmall.TabIndex = 16;
            this.toolTip1.SetToolTip(this.kbtLbsmall, "kleine Schrift in den Playern");
            this.kbtLbsmall.Values.Text = "Schrift klein";
            this.kbtLbsmall.Click += new System.EventHandler(this.kbtLbsmall_Click);
            // 
            // kbtHeader
            // 
            this.kbtHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtHeader.Location = new System.Drawing.Point(306, 365);
            this.kbtHeader.Name = "kbtHeader";
            this.kbtHeader.Size = new System.Drawing.Size(141, 25);
            this.kbtHeader.TabIndex = 15;
            this.toolTip1.SetToolTip(this.kbtHeader, "Loop und Vol Klappmenü");
            this.kbtHeader.Values.Text = "Klappmenüs";
            this.kbtHeader.Click += new System.EventHandler(this.kbtHeader_Click);
            // 
            // kbtinactive
            // 
            this.kbtinactive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtinactive.Location = new System.Drawing.Point(306, 337);
            this.kbtinactive.Name = "kbtinactive";
            this.kbtinactive.Size = new System.Drawing.Size(141, 25);
            this.kbtinactive.TabIndex = 14;
            this.toolTip1.SetToolTip(this.kbtinactive, "Inaktive Buttons (Loop vorwärts/rückwärts)");
            this.kbtinactive.Values.Text = "Buttons inaktiv";
            this.kbtinactive.Click += new System.EventHandler(this.kbtinactive_Click);
            // 
            // kbtBT2
            // 
            this.kbtBT2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtBT2.Location = new System.Drawing.Point(306, 309);
            this.kbtBT2.Name = "kbtBT2";
            this.kbtBT2.Size = new System.Drawing.Size(141, 25);
            this.kbtBT2.TabIndex = 13;
            this.toolTip1.SetToolTip(this.kbtBT2, "Kleine Buttons wie Cuespeicher und Loopspeicher");
            this.kbtBT2.Values.Text = "Buttons klein";
            this.kbtBT2.Click += new System.EventHandler(this.kbtBT2_Click);
            // 
            // kbtBT1
            // 
            this.kbtBT1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtBT1.Location = new System.Drawing.Point(306, 281);
            this.kbtBT1.Name = "kbtBT1";
            this.kbtBT1.Size = new System.Drawing.Size(141, 25);
            this.kbtBT1.TabIndex = 12;
            this.toolTip1.SetToolTip(this.kbtBT1, "Große Buttons (Play, Cue, Stop und alle in der Fadesektion)");
            this.kbtBT1.Values.Text = "Buttons groß";
            this.kbtBT1.Click += new System.EventHandler(this.kbtBT1_Click);
            // 
            // kbtpanels
            // 
            this.kbtpanels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtpanels.Location = new System.Drawing.Point(306, 253);
            this.kbtpanels.Name = "kbtpanels";
            this.kbtpanels.Size = new System.Drawing.Size(141, 25);
            this.kbtpanels.TabIndex = 11;
            this.toolTip1.SetToolTip(this.kbtpanels, "Allgemeiner Hintergrund und Rahmen aller Fenster");
            this.kbtpanels.Values.Text = "Fenster";
            this.kbtpanels.Click += new System.EventHandler(this.kryptonCheckButton4_Click);
            // 
            // kbtInputs
            // 
            this.kbtInputs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtInputs.Location = new System.Drawing.Point(306, 225);
            this.kbtInputs.Name = "kbtInputs";
            this.kbtInputs.Size = new System.Drawing.Size(141, 25);
            this.kbtInputs.TabIndex = 10;
            this.toolTip1.SetToolTip(this.kbtInputs, "Style alle Textfelder (Suche, Notes)");
            this.kbtInputs.Values.Text = "Textfelder";
            this.kbtInputs.Click += new System.EventHandler(this.kbtInputs_Click);
            // 
            // kbtall
            // 
            this.kbtall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtall.Checked = true;
            this.kbtall.Location = new System.Drawing.Point(306, 3);
            this.kbtall.Name = "kbtall";
            this.kbtall.Size = new System.Drawing.Size(141, 25);
            this.kbtall.TabIndex = 9;
            this.toolTip1.SetToolTip(this.kbtall, "Alle möglichen Einstellungen");
            this.kbtall.Values.Text = "Alles";
            this.kbtall.Click += new System.EventHandler(this.kbtall_Click);
            // 
            // kbtback
            // 
            this.kbtback.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtback.Location = new System.Drawing.Point(306, 85);
            this.kbtback.Name = "kbtback";
            this.kbtback.Size = new System.Drawing.Size(141, 25);
            this.kbtback.TabIndex = 8;
            this.toolTip1.SetToolTip(this.kbtback, "Hintergrund und Rahmen der Player, Monitor und Fadesektion");
            this.kbtback.Values.Text = "Player/Monitor";
            this.kbtback.Click += new System.EventHandler(this.kbtback_Click);
            // 
            // kbtlists
            // 
            this.kbtlists.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtlists.Location = new System.Drawing.Point(306, 31);
            this.kbtlists.Name = "kbtlists";
            this.kbtlists.Size = new System.Drawing.Size(141, 25);
            this.kbtlists.TabIndex = 7;
            this.toolTip1.SetToolTip(this.kbtlists, "Style der Play- und Archivliste sowie Archiv- und Playlistebrowser");
            this.kbtlists.Values.Text = "Listen";
            this.kbtlists.Click += new System.EventHandler(this.kbtlists_Click);
            // 
            // kbtReset
            // 
            this.kbtReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtReset.Location = new System.Drawing.Point(9, 582);
            this.kbtReset.Name = "kbtReset";
            this.kbtReset.Size = new System.Drawing.Size(90, 25);
            this.kbtReset.TabIndex = 3;
            this.kbtReset.Values.Text = "Reset";
            this.kbtReset.Click += new System.EventHandler(this.kbtReset_Click);
            // 
            // kbtSave
            // 
            this.kbtSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtSave.Location = new System.Drawing.Point(347, 582);
            this.kbtSave.Name = "kbtSave";
            this.kbtSave.Size = new System.Drawing.Size(100, 25);
            this.kbtSave.TabIndex = 2;
            this.kbtSave.Values.Text = "Design speichern";
            this.kbtSave.Click += new System.EventHandler(this.kbtSave_Click);
            // 
            // kbtLoad
            // 
            this.kbtLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.kbtLoad.Location = new System.Drawing.Point(241, 582);
            this.kbtLoad.Name = "kbtLoad";
            this.kbtLoad.Size = new System.Drawing.Size(100, 25);
            this.kbtLoad.TabIndex = 1;
            this.kbtLoad.Values.Text = "Design laden";
            this.kbtLoad.Click += new System.EventHandler(this.kbtLoad_Click);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGrid1.BackColor = System.Drawing.SystemColors.Control;
            this.propertyGrid1.CommandsBackColor = System.Drawing.Color.Black;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(300, 576);
            this.propertyGrid1.TabIndex = 0;
            // 
            // kryptonCheckSet1
            // 
            this.kryptonCheckSet1.CheckButtons.Add(this.kbtall);
            this.kryptonCheckSet1.CheckButtons.Add(this.kbtback);
            this.kryptonCheckSet1.CheckButtons.Add(this.kbtlists);
            this.kryptonCheckSet1.CheckButtons.Add(this.kbtInputs);
            this.kryptonCheckSet1.CheckButtons.Add(this.kbtBT2);
            this.kryptonCheckSet1.CheckButtons.Add(this.kbtBT1);
            this.kryptonCheckSet1.CheckButtons.Add(this.kbtpanels);
            this.kryptonCheckSet1.CheckButtons.Add(this.kbtinactive);
            this.kryptonCheckSet1.CheckButtons.Add(this.kbtHeader);
            this.kryptonCheckSet1.CheckButtons.Add(this.kbtLbsmall);
            this.kryptonCheckSet1.CheckButtons.Add(this.kbtLbmain);
            this.kryptonCheckSet1.CheckButtons.Add(this.kbtLbInfo);
            this.kryptonCheckSet1.CheckButtons.Add(this.kbtLBgeneral);
            this.kryptonCheckSet1.CheckButtons.Add(this.kbtlistsSelekted);
            this.kryptonCheckSet1.CheckedButton = this.kbtall;
            // 
            // Designer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(450, 619);
            this.Controls.Add(this.kryptonPanel1);
            this.GroupBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)57;
            this.Name = "Designer";
            this.Text = "Designer";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.Designer_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonCheckSet1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
