/*
 * A deck panel for one audio player. It turns button, slider, wheel and waveform input into calls
 * on a BassControl, and it shows that player's events in labels, button colours and a waveform
 * picture. SetPlayer has to run before anything else: it stores the player, monitor player,
 * settings and cue list, then hooks the paint, player and mouse-wheel handlers that all read them.
 * When a file loads, its hot cues and saved loops are copied from the cue list into cuepos1 and
 * loops1, and later edits are written back through the same cue list. The tempo label's text also
 * serves as the slider mode, and position1 holds the spot that cue, stop and seek actions return
 * to; Forms timers drive the held stop, accelerating seek, tempo glide, loop flash and delayed cue
 * loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using DigiJay;

namespace DigiJay
{
    public partial class PlayerControl : UserControl
    {
        /// <summary>
        /// Container for the timers, context menus and check sets created with it, so Dispose
        /// releases them together.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Three saved loop slots stored as in/out pairs. Slot n uses indices 2(n−1) and 2(n−1)+1,
        /// so slot 3 is [4] and [5]. A pair counts as stored only when both values are non-zero.
        /// FileLoaded replaces the array with the cue list's copy for the loaded file.
        /// </summary>
        private double[] loops1 = new double[6];
        /// <summary>
        /// Hot-cue positions for cue buttons 1–4, with button n at index n−1. A value of 0 marks an
        /// empty slot, so a cue placed exactly at position 0 reads as unset.
        /// </summary>
        private double[] cuepos1 = new double[4];

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only a managed disposal (disposing true) frees the container; the base class handles
            // the rest in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlayerControl));
            this.kryptonGroup1 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.HGroupLoop = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btCollapseLoop = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kbuttonBeatForward1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kbuttonBeatBackward1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kbuttonLoop1_halbe = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kbuttonLoop1_doppelt = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kcLoop3 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.cmsLoop1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmSaveLoop = new System.Windows.Forms.ToolStripMenuItem();
            this.löscheMarkiertenLoopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kcLoop2 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kcLoop1 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kcButtonLoop1 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kcButtonLoopIn1 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kcButtonLoopOut1 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.lbBeat1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.HGroupMixer = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btCollapseVol = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.volumeEQControl1 = new DigiJay.VolumeEQControl();
            this.kcButtonMon1 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kgroupwave1 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.pbWave1 = new System.Windows.Forms.PictureBox();
            this.kcCue4 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.cmsCue1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.positionAlsCueSetzenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmResetCue = new System.Windows.Forms.ToolStripMenuItem();
            this.kcCue3 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kcCue2 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kcCue1 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kgroupP1 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.pBoxMute1 = new System.Windows.Forms.PictureBox();
            this.lbTemptxt1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lbBPM1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lbTitel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lbInterpret1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lbtime1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lbtempo1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lbBPM_Text1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lbremaining1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kButtonspulenbackP1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kButtonCue1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kButtonstop1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kButtonspulenforwardP1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kButtonplay1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kbuttonPitchB1_down = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kbuttonPitchB1_up = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kButtontempo1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.tBtempo1 = new ComponentFactory.Krypton.Toolkit.KryptonTrackBar();
            this.kryptonButton1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonCheckButton1 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kryptonCheckButton2 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kryptonCheckButton3 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kryptonButton2 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonCheckButton4 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kryptonButton3 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonCheckButton5 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kryptonButton4 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonCheckButton6 = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cSetCue1 = new ComponentFactory.Krypton.Toolkit.KryptonCheckSet(this.components);
            this.cSetLoop1 = new ComponentFactory.Krypton.Toolkit.KryptonCheckSet(this.components);
            this.timerLoop1Flash = new System.Windows.Forms.Timer(this.components);
            this.P1StopTimer = new System.Windows.Forms.Timer(this.components);
            this.timerCueLoop = new System.Windows.Forms.Timer(this.components);
            this.timer_spulen = new System.Windows.Forms.Timer(this.components);
            this.timerResetTempo = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1.Panel)).BeginInit();
            this.kryptonGroup1.Panel.SuspendLayout();
            this.kryptonGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HGroupLoop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGroupLoop.Panel)).BeginInit();
            this.HGroupLoop.Panel.SuspendLayout();
            this.HGroupLoop.SuspendLayout();
            this.cmsLoop1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HGroupMixer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGroupMixer.Panel)).BeginInit();
            this.HGroupMixer.Panel.SuspendLayout();
            this.HGroupMixer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgroupwave1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgroupwave1.Panel)).BeginInit();
            this.kgroupwave1.Panel.SuspendLayout();
            this.kgroupwave1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWave1)).BeginInit();
            this.cmsCue1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgroupP1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgroupP1.Panel)).BeginInit();
            this.kgroupP1.Panel.SuspendLayout();
            this.kgroupP1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxMute1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSetCue1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSetLoop1)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonGroup1
            // 
            this.kryptonGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonGroup1.Location = new System.Drawing.Point(0, 0);
            this.kryptonGroup1.MinimumSize = new System.Drawing.Size(331, 192);
            this.kryptonGroup1.Name = "kryptonGroup1";
            // 
            // kryptonGroup1.Panel
            // 
            this.kryptonGroup1.Panel.Controls.Add(this.HGroupLoop);
            this.kryptonGroup1.Panel.Controls.Add(this.HGroupMixer);
            this.kryptonGroup1.Panel.Controls.Add(this.kcButtonMon1);
            this.kryptonGroup1.Panel.Controls.Add(this.kgroupwave1);
            this.kryptonGroup1.Panel.Controls.Add(this.kcCue4);
            this.kryptonGroup1.Panel.Controls.Add(this.kcCue3);
            this.kryptonGroup1.Panel.Controls.Add(this.kcCue2);
            this.kryptonGroup1.Panel.Controls.Add(this.kcCue1);
            this.kryptonGroup1.Panel.Controls.Add(this.kgroupP1);
            this.kryptonGroup1.Panel.Controls.Add(this.kButtonspulenbackP1);
            this.kryptonGroup1.Panel.Controls.Add(this.kButtonCue1);
            this.kryptonGroup1.Panel.Controls.Add(this.kButtonstop1);
            this.kryptonGroup1.Panel.Controls.Add(this.kButtonspulenforwardP1);
            this.kryptonGroup1.Panel.Controls.Add(this.kButtonplay1);
            this.kryptonGroup1.Panel.Controls.Add(this.kbuttonPitchB1_down);
            this.kryptonGroup1.Panel.Controls.Add(this.kbuttonPitchB1_up);
            this.kryptonGroup1.Panel.Controls.Add(this.kButtontempo1);
            this.kryptonGroup1.Panel.Controls.Add(this.tBtempo1);
            this.kryptonGroup1.Size = new System.Drawing.Size(331, 192);
            this.kryptonGroup1.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.kryptonGroup1.TabIndex = 0;
            // 
            // HGroupLoop
            // 
            this.HGroupLoop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom)));
            this.HGroupLoop.AutoSize = true;
            // 
            // HGroupLoop.Panel
            // 
            this.HGroupLoop.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btCollapseLoop});
            this.HGroupLoop.Collapsed = true;
            this.HGroupLoop.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ButtonStandalone;
            this.HGroupLoop.HeaderPositionPrimary = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            this.HGroupLoop.HeaderVisibleSecondary = false;
            this.HGroupLoop.Location = new System.Drawing.Point(3, 152);
            this.HGroupLoop.MinimumSize = new System.Drawing.Size(80, 0);
            this.HGroupLoop.Name = "HGroupLoop";
            this.HGroupLoop.Panel.Controls.Add(this.kbuttonBeatForward1);
            this.HGroupLoop.Panel.Controls.Add(this.kbuttonBeatBackward1);
            this.HGroupLoop.Panel.Controls.Add(this.kbuttonLoop1_halbe);
            this.HGroupLoop.Panel.Controls.Add(this.kbuttonLoop1_doppelt);
            this.HGroupLoop.Panel.Controls.Add(this.kcLoop3);
            this.HGroupLoop.Panel.Controls.Add(this.kcLoop2);
            this.HGroupLoop.Panel.Controls.Add(this.kcLoop1);
            this.HGroupLoop.Panel.Controls.Add(this.kcButtonLoop1);
            this.HGroupLoop.Panel.Controls.Add(this.kcButtonLoopIn1);
            this.HGroupLoop.Panel.Controls.Add(this.kcButtonLoopOut1);
            this.HGroupLoop.Panel.Controls.Add(this.lbBeat1);
            this.HGroupLoop.Panel.Controls.Add(this.kryptonLabel1);
            this.HGroupLoop.Size = new System.Drawing.Size(94, 31);
            this.HGroupLoop.TabIndex = 230;
            this.HGroupLoop.ValuesPrimary.Heading = "Loop";
            this.HGroupLoop.ValuesPrimary.Image = global::DigiJay.Properties.Resources._21;
            this.HGroupLoop.DoubleClick += new System.EventHandler(this.HGroupLoop_DoubleClick);
            // 
            // btCollapseLoop
            // 
            this.btCollapseLoop.Edge = ComponentFactory.Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.btCollapseLoop.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.btCollapseLoop.UniqueName = "7AEC52128F6C4031D18FBD23B74B9C87";
            // 
            // kbuttonBeatForward1
            // 
            this.kbuttonBeatForward1.Enabled = false;
            this.kbuttonBeatForward1.Location = new System.Drawing.Point(124, 1);
            this.kbuttonBeatForward1.Name = "kbuttonBeatForward1";
            this.kbuttonBeatForward1.Size = new System.Drawing.Size(23, 22);
            this.kbuttonBeatForward1.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbuttonBeatForward1.StateCommon.Border.Rounding = 8;
            this.kbuttonBeatForward1.TabIndex = 205;
            this.kbuttonBeatForward1.Values.Text = ">";
            this.kbuttonBeatForward1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kbuttonBeatForward1_MouseDown);
            // 
            // kbuttonBeatBackward1
            // 
            this.kbuttonBeatBackward1.Enabled = false;
            this.kbuttonBeatBackward1.Location = new System.Drawing.Point(33, 1);
            this.kbuttonBeatBackward1.Name = "kbuttonBeatBackward1";
            this.kbuttonBeatBackward1.Size = new System.Drawing.Size(23, 22);
            this.kbuttonBeatBackward1.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbuttonBeatBackward1.StateCommon.Border.Rounding = 8;
            this.kbuttonBeatBackward1.TabIndex = 206;
            this.kbuttonBeatBackward1.Values.Text = "<";
            this.kbuttonBeatBackward1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kbuttonBeatBackward1_MouseDown);
            // 
            // kbuttonLoop1_halbe
            // 
            this.kbuttonLoop1_halbe.Location = new System.Drawing.Point(33, 23);
            this.kbuttonLoop1_halbe.Name = "kbuttonLoop1_halbe";
            this.kbuttonLoop1_halbe.Size = new System.Drawing.Size(22, 38);
            this.kbuttonLoop1_halbe.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)));
            this.kbuttonLoop1_halbe.StateCommon.Border.Rounding = 8;
            this.kbuttonLoop1_halbe.TabIndex = 204;
            this.kbuttonLoop1_halbe.Values.Text = ":2";
            this.kbuttonLoop1_halbe.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kbuttonLoop1_halbe_MouseDown);
            // 
            // kbuttonLoop1_doppelt
            // 
            this.kbuttonLoop1_doppelt.Location = new System.Drawing.Point(125, 23);
            this.kbuttonLoop1_doppelt.Name = "kbuttonLoop1_doppelt";
            this.kbuttonLoop1_doppelt.Size = new System.Drawing.Size(22, 38);
            this.kbuttonLoop1_doppelt.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbuttonLoop1_doppelt.StateCommon.Border.Rounding = 8;
            this.kbuttonLoop1_doppelt.TabIndex = 203;
            this.kbuttonLoop1_doppelt.Values.Text = "x2";
            this.kbuttonLoop1_doppelt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kbuttonLoop1_doppelt_MouseDown);
            // 
            // kcLoop3
            // 
            this.kcLoop3.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Custom1;
            this.kcLoop3.ContextMenuStrip = this.cmsLoop1;
            this.kcLoop3.Location = new System.Drawing.Point(101, 2);
            this.kcLoop3.Name = "kcLoop3";
            this.kcLoop3.Size = new System.Drawing.Size(22, 18);
            this.kcLoop3.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kcLoop3.StateCommon.Border.Rounding = 4;
            this.kcLoop3.TabIndex = 202;
            this.kcLoop3.Values.Text = "3";
            this.kcLoop3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kcLoop1_MouseDown);
            // 
            // cmsLoop1
            // 
            this.cmsLoop1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmsLoop1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSaveLoop,
            this.löscheMarkiertenLoopToolStripMenuItem});
            this.cmsLoop1.Name = "cmsFade";
            this.cmsLoop1.Size = new System.Drawing.Size(207, 48);
            // 
            // tsmSaveLoop
            // 
            this.tsmSaveLoop.Name = "tsmSaveLoop";
            this.tsmSaveLoop.Size = new System.Drawing.Size(206, 22);
            this.tsmSaveLoop.Text = "Speichere aktuellen Loop";
            this.tsmSaveLoop.Click += new System.EventHandler(this.tsmSaveLoop_Click);
            // 
            // löscheMarkiertenLoopToolStripMenuItem
            // 
            this.löscheMarkiertenLoopToolStripMenuItem.Name = "löscheMarkiertenLoopToolStripMenuItem";
            this.löscheMarkiertenLoopToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.löscheMarkiertenLoopToolStripMenuItem.Text = "lösche markierten Loop";
            this.löscheMarkiertenLoopToolStripMenuItem.Click += new System.EventHandler(this.löscheMarkiertenLoopToolStripMenuItem_Click);
            // 
            // kcLoop2
            // 
            this.kcLoop2.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Custom1;
            this.kcLoop2.ContextMenuStrip = this.cmsLoop1;
            this.kcLoop2.Location = new System.Drawing.Point(79, 2);
            this.kcLoop2.Name = "kcLoop2";
            this.kcLoop2.Size = new System.Drawing.Size(22, 18);
            this.kcLoop2.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)));
            this.kcLoop2.StateCommon.Border.Rounding = 4;
            this.kcLoop2.TabIndex = 201;
            this.kcLoop2.Values.Text = "2";
            this.kcLoop2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kcLoop1_MouseDown);
            // 
            // kcLoop1
            // 
            this.kcLoop1.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Custom1;
            this.kcLoop1.Checked = true;
            this.kcLoop1.ContextMenuStrip = this.cmsLoop1;
            this.kcLoop1.Location = new System.Drawing.Point(57, 2);
            this.kcLoop1.Name = "kcLoop1";
            this.kcLoop1.Size = new System.Drawing.Size(22, 18);
            this.kcLoop1.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)));
            this.kcLoop1.StateCommon.Border.Rounding = 4;
            this.kcLoop1.TabIndex = 200;
            this.kcLoop1.Values.Text = "1";
            this.kcLoop1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kcLoop1_MouseDown);
            // 
            // kcButtonLoop1
            // 
            this.kcButtonLoop1.Location = new System.Drawing.Point(55, 41);
            this.kcButtonLoop1.Name = "kcButtonLoop1";
            this.kcButtonLoop1.Size = new System.Drawing.Size(70, 20);
            this.kcButtonLoop1.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom;
            this.kcButtonLoop1.StateCommon.Border.Rounding = 8;
            this.kcButtonLoop1.TabIndex = 199;
            this.kcButtonLoop1.Values.Text = "LOOP";
            this.kcButtonLoop1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kcButtonLoop1_MouseDown);
            // 
            // kcButtonLoopIn1
            // 
            this.kcButtonLoopIn1.Location = new System.Drawing.Point(55, 21);
            this.kcButtonLoopIn1.Name = "kcButtonLoopIn1";
            this.kcButtonLoopIn1.Size = new System.Drawing.Size(35, 20);
            this.kcButtonLoopIn1.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top;
            this.kcButtonLoopIn1.StateCommon.Border.Rounding = 8;
            this.kcButtonLoopIn1.TabIndex = 198;
            this.kcButtonLoopIn1.Values.Text = "IN";
            this.kcButtonLoopIn1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kcButtonLoopIn1_MouseDown);
            // 
            // kcButtonLoopOut1
            // 
            this.kcButtonLoopOut1.Location = new System.Drawing.Point(90, 21);
            this.kcButtonLoopOut1.Name = "kcButtonLoopOut1";
            this.kcButtonLoopOut1.Size = new System.Drawing.Size(35, 20);
            this.kcButtonLoopOut1.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top;
            this.kcButtonLoopOut1.StateCommon.Border.Rounding = 8;
            this.kcButtonLoopOut1.TabIndex = 197;
            this.kcButtonLoopOut1.Values.Text = "OUT";
            this.kcButtonLoopOut1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kcButtonLoopOut1_MouseDown);
            // 
            // lbBeat1
            // 
            this.lbBeat1.AutoSize = false;
            this.lbBeat1.Location = new System.Drawing.Point(-6, 31);
            this.lbBeat1.Name = "lbBeat1";
            this.lbBeat1.Size = new System.Drawing.Size(48, 15);
            this.lbBeat1.StateCommon.ShortText.Font = new System.Drawing.Font("Score Board", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbBeat1.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.lbBeat1.TabIndex = 207;
            this.lbBeat1.Values.Text = "4";
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.AutoSize = false;
            this.kryptonLabel1.Location = new System.Drawing.Point(-6, 16);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(48, 15);
            this.kryptonLabel1.StateCommon.ShortText.Font = new System.Drawing.Font("Score Board", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.kryptonLabel1.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kryptonLabel1.TabIndex = 196;
            this.kryptonLabel1.Values.Text = "BEATS";
            // 
            // HGroupMixer
            // 
            this.HGroupMixer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom)));
            this.HGroupMixer.AutoSize = true;
            // 
            // HGroupMixer.Panel
            // 
            this.HGroupMixer.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btCollapseVol});
            this.HGroupMixer.Collapsed = true;
            this.HGroupMixer.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.InputControlBack;
            this.HGroupMixer.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ButtonStandalone;
            this.HGroupMixer.HeaderPositionPrimary = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            this.HGroupMixer.HeaderVisibleSecondary = false;
            this.HGroupMixer.Location = new System.Drawing.Point(3, 130);
            this.HGroupMixer.MinimumSize = new System.Drawing.Size(80, 0);
            this.HGroupMixer.Name = "HGroupMixer";
            this.HGroupMixer.Panel.Controls.Add(this.volumeEQControl1);
            this.HGroupMixer.Size = new System.Drawing.Size(90, 31);
            this.HGroupMixer.TabIndex = 231;
            this.HGroupMixer.ValuesPrimary.Heading = "  Vol";
            this.HGroupMixer.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("HGroupMixer.ValuesPrimary.Image")));
            this.HGroupMixer.DoubleClick += new System.EventHandler(this.HGroupMixer_DoubleClick);
            // 
            // btCollapseVol
            // 
            this.btCollapseVol.Edge = ComponentFactory.Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.btCollapseVol.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.btCollapseVol.UniqueName = "7AEC52128F6C4031D18FBD23B74B9C87";
            // 
            // volumeEQControl1
            // 
            this.volumeEQControl1.BackColor = System.Drawing.Color.Transparent;
            this.volumeEQControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.volumeEQControl1.Dynamp = false;
            this.volumeEQControl1.DynAmpType = 2;
            this.volumeEQControl1.Location = new System.Drawing.Point(0, 0);
            this.volumeEQControl1.Name = "volumeEQControl1";
            this.volumeEQControl1.Size = new System.Drawing.Size(159, 99);
            this.volumeEQControl1.TabIndex = 0;
            this.volumeEQControl1.TrackbarValue = 0;
            this.volumeEQControl1.VolMax = 1F;
            this.volumeEQControl1.Volume = 0F;
            this.volumeEQControl1.OnVolTrackScroll += new DigiJay.VolumeEQControl.VolumeScroll(this.volumeEQControl1_OnVolTrackScroll);
            this.volumeEQControl1.OnDynAmpChanged += new DigiJay.VolumeEQControl.DynAmpChanded(this.volumeEQControl1_OnDynAmpChanged);
            this.volumeEQControl1.OnBassChanged += new DigiJay.VolumeEQControl.BassChanched(this.volumeEQControl1_OnBassChanged);
            this.volumeEQControl1.OnMidChanged += new DigiJay.VolumeEQControl.MidChanched(this.volumeEQControl1_OnMidChanged);
            this.volumeEQControl1.OnTrebChanged += new DigiJay.VolumeEQControl.TrebChanched(this.volumeEQControl1_OnTrebChanged);
            // 
            // kcButtonMon1
            // 
            this.kcButtonMon1.Location = new System.Drawing.Point(99, 131);
            this.kcButtonMon1.Name = "kcButtonMon1";
            this.kcButtonMon1.Size = new System.Drawing.Size(39, 26);
            this.kcButtonMon1.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.kcButtonMon1.StateCommon.Border.Rounding = 4;
            this.kcButtonMon1.TabIndex = 229;
            this.kcButtonMon1.Values.Image = ((System.Drawing.Image)(resources.GetObject("kcButtonMon1.Values.Image")));
            this.kcButtonMon1.Values.Text = "";
            this.kcButtonMon1.Click += new System.EventHandler(this.kcButtonMon1_Click);
            // 
            // kgroupwave1
            // 
            this.kgroupwave1.Location = new System.Drawing.Point(2, 86);
            this.kgroupwave1.Name = "kgroupwave1";
            // 
            // kgroupwave1.Panel
            // 
            this.kgroupwave1.Panel.Controls.Add(this.pbWave1);
            this.kgroupwave1.Size = new System.Drawing.Size(276, 41);
            this.kgroupwave1.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kgroupwave1.TabIndex = 210;
            // 
            // pbWave1
            // 
            this.pbWave1.BackColor = System.Drawing.Color.Transparent;
            this.pbWave1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbWave1.Location = new System.Drawing.Point(0, 0);
            this.pbWave1.Name = "pbWave1";
            this.pbWave1.Size = new System.Drawing.Size(274, 40);
            this.pbWave1.TabIndex = 148;
            this.pbWave1.TabStop = false;
            this.pbWave1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbWave1_MouseDown);
            // 
            // kcCue4
            // 
            this.kcCue4.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Custom1;
            this.kcCue4.ContextMenuStrip = this.cmsCue1;
            this.kcCue4.Location = new System.Drawing.Point(238, 131);
            this.kcCue4.Name = "kcCue4";
            this.kcCue4.Size = new System.Drawing.Size(25, 18);
            this.kcCue4.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kcCue4.StateCommon.Border.Rounding = 4;
            this.kcCue4.TabIndex = 220;
            this.kcCue4.Values.Text = "4";
            // 
            // cmsCue1
            // 
            this.cmsCue1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmsCue1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.positionAlsCueSetzenToolStripMenuItem,
            this.tsmResetCue});
            this.cmsCue1.Name = "cmsFade";
            this.cmsCue1.Size = new System.Drawing.Size(252, 48);
            // 
            // positionAlsCueSetzenToolStripMenuItem
            // 
            this.positionAlsCueSetzenToolStripMenuItem.Name = "positionAlsCueSetzenToolStripMenuItem";
            this.positionAlsCueSetzenToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.positionAlsCueSetzenToolStripMenuItem.Text = "Position als Cue setzen";
            this.positionAlsCueSetzenToolStripMenuItem.Click += new System.EventHandler(this.positionAlsCueSetzenToolStripMenuItem_Click);
            // 
            // tsmResetCue
            // 
            this.tsmResetCue.Name = "tsmResetCue";
            this.tsmResetCue.Size = new System.Drawing.Size(251, 22);
            this.tsmResetCue.Text = "aktuellen Cue Punkt zurücksetzen";
            this.tsmResetCue.Click += new System.EventHandler(this.tsmResetCue_Click);
            // 
            // kcCue3
            // 
            this.kcCue3.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Custom1;
            this.kcCue3.ContextMenuStrip = this.cmsCue1;
            this.kcCue3.Location = new System.Drawing.Point(213, 131);
            this.kcCue3.Name = "kcCue3";
            this.kcCue3.Size = new System.Drawing.Size(25, 18);
            this.kcCue3.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)));
            this.kcCue3.StateCommon.Border.Rounding = 4;
            this.kcCue3.TabIndex = 219;
            this.kcCue3.Values.Text = "3";
            // 
            // kcCue2
            // 
            this.kcCue2.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Custom1;
            this.kcCue2.ContextMenuStrip = this.cmsCue1;
            this.kcCue2.Location = new System.Drawing.Point(188, 131);
            this.kcCue2.Name = "kcCue2";
            this.kcCue2.Size = new System.Drawing.Size(25, 18);
            this.kcCue2.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)));
            this.kcCue2.StateCommon.Border.Rounding = 4;
            this.kcCue2.TabIndex = 218;
            this.kcCue2.Values.Text = "2";
            // 
            // kcCue1
            // 
            this.kcCue1.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Custom1;
            this.kcCue1.Checked = true;
            this.kcCue1.ContextMenuStrip = this.cmsCue1;
            this.kcCue1.Location = new System.Drawing.Point(163, 131);
            this.kcCue1.Name = "kcCue1";
            this.kcCue1.Size = new System.Drawing.Size(25, 18);
            this.kcCue1.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)));
            this.kcCue1.StateCommon.Border.Rounding = 4;
            this.kcCue1.TabIndex = 217;
            this.kcCue1.Values.Text = "1";
            // 
            // kgroupP1
            // 
            this.kgroupP1.Location = new System.Drawing.Point(2, 1);
            this.kgroupP1.Name = "kgroupP1";
            // 
            // kgroupP1.Panel
            // 
            this.kgroupP1.Panel.Controls.Add(this.pBoxMute1);
            this.kgroupP1.Panel.Controls.Add(this.lbTemptxt1);
            this.kgroupP1.Panel.Controls.Add(this.lbBPM1);
            this.kgroupP1.Panel.Controls.Add(this.lbTitel1);
            this.kgroupP1.Panel.Controls.Add(this.lbInterpret1);
            this.kgroupP1.Panel.Controls.Add(this.lbtime1);
            this.kgroupP1.Panel.Controls.Add(this.lbtempo1);
            this.kgroupP1.Panel.Controls.Add(this.lbBPM_Text1);
            this.kgroupP1.Panel.Controls.Add(this.lbremaining1);
            this.kgroupP1.Size = new System.Drawing.Size(276, 85);
            this.kgroupP1.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kgroupP1.TabIndex = 209;
            // 
            // pBoxMute1
            // 
            this.pBoxMute1.BackColor = System.Drawing.Color.Transparent;
            this.pBoxMute1.BackgroundImage = global::DigiJay.Properties.Resources.Mute;
            this.pBoxMute1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pBoxMute1.InitialImage = null;
            this.pBoxMute1.Location = new System.Drawing.Point(229, 41);
            this.pBoxMute1.Name = "pBoxMute1";
            this.pBoxMute1.Size = new System.Drawing.Size(40, 40);
            this.pBoxMute1.TabIndex = 156;
            this.pBoxMute1.TabStop = false;
            this.pBoxMute1.Visible = false;
            // 
            // lbTemptxt1
            // 
            this.lbTemptxt1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom2;
            this.lbTemptxt1.Location = new System.Drawing.Point(200, 16);
            this.lbTemptxt1.Name = "lbTemptxt1";
            this.lbTemptxt1.Size = new System.Drawing.Size(37, 20);
            this.lbTemptxt1.TabIndex = 155;
            this.lbTemptxt1.Values.Text = "0,0%";
            // 
            // lbBPM1
            // 
            this.lbBPM1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom2;
            this.lbBPM1.Location = new System.Drawing.Point(123, 16);
            this.lbBPM1.Name = "lbBPM1";
            this.lbBPM1.Size = new System.Drawing.Size(40, 20);
            this.lbBPM1.TabIndex = 154;
            this.lbBPM1.Values.Text = "100,0";
            this.lbBPM1.Click += new System.EventHandler(this.lbBPM1_Click);
            // 
            // lbTitel1
            // 
            this.lbTitel1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom2;
            this.lbTitel1.Location = new System.Drawing.Point(5, 58);
            this.lbTitel1.Name = "lbTitel1";
            this.lbTitel1.Size = new System.Drawing.Size(79, 20);
            this.lbTitel1.StateCommon.ShortText.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Switch25;
            this.lbTitel1.TabIndex = 153;
            this.lbTitel1.Values.Text = "Drop a Song";
            // 
            // lbInterpret1
            // 
            this.lbInterpret1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom2;
            this.lbInterpret1.Location = new System.Drawing.Point(5, 37);
            this.lbInterpret1.Name = "lbInterpret1";
            this.lbInterpret1.Size = new System.Drawing.Size(125, 20);
            this.lbInterpret1.StateCommon.ShortText.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Switch25;
            this.lbInterpret1.TabIndex = 152;
            this.lbInterpret1.Values.Text = "NO SOUND LOADED";
            // 
            // lbtime1
            // 
            this.lbtime1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom2;
            this.lbtime1.Location = new System.Drawing.Point(5, 16);
            this.lbtime1.Name = "lbtime1";
            this.lbtime1.Size = new System.Drawing.Size(69, 20);
            this.lbtime1.TabIndex = 151;
            this.lbtime1.Values.Text = "Remaining";
            this.lbtime1.Click += new System.EventHandler(this.lbtime1_Click);
            // 
            // lbtempo1
            // 
            this.lbtempo1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom1;
            this.lbtempo1.Location = new System.Drawing.Point(208, 2);
            this.lbtempo1.Name = "lbtempo1";
            this.lbtempo1.Size = new System.Drawing.Size(49, 20);
            this.lbtempo1.TabIndex = 150;
            this.lbtempo1.Values.Text = "Tempo";
            // 
            // lbBPM_Text1
            // 
            this.lbBPM_Text1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom1;
            this.lbBPM_Text1.Location = new System.Drawing.Point(134, 2);
            this.lbBPM_Text1.Name = "lbBPM_Text1";
            this.lbBPM_Text1.Size = new System.Drawing.Size(36, 20);
            this.lbBPM_Text1.TabIndex = 149;
            this.lbBPM_Text1.Values.Text = "BPM";
            // 
            // lbremaining1
            // 
            this.lbremaining1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.Custom1;
            this.lbremaining1.Location = new System.Drawing.Point(6, 2);
            this.lbremaining1.Name = "lbremaining1";
            this.lbremaining1.Size = new System.Drawing.Size(69, 20);
            this.lbremaining1.TabIndex = 148;
            this.lbremaining1.Values.Text = "Remaining";
            // 
            // kButtonspulenbackP1
            // 
            this.kButtonspulenbackP1.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Custom1;
            this.kButtonspulenbackP1.Location = new System.Drawing.Point(95, 160);
            this.kButtonspulenbackP1.Name = "kButtonspulenbackP1";
            this.kButtonspulenbackP1.Size = new System.Drawing.Size(24, 22);
            this.kButtonspulenbackP1.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)));
            this.kButtonspulenbackP1.StateCommon.Border.Rounding = 8;
            this.kButtonspulenbackP1.TabIndex = 207;
            this.kButtonspulenbackP1.Values.Text = "<<";
            this.kButtonspulenbackP1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kButtonspulenbackP1_MouseDown);
            this.kButtonspulenbackP1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kButtonspulenbackP1_MouseUp);
            // 
            // kButtonCue1
            // 
            this.kButtonCue1.Location = new System.Drawing.Point(150, 150);
            this.kButtonCue1.Name = "kButtonCue1";
            this.kButtonCue1.Size = new System.Drawing.Size(44, 32);
            this.kButtonCue1.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)));
            this.kButtonCue1.StateCommon.Border.Rounding = 8;
            this.kButtonCue1.TabIndex = 203;
            this.kButtonCue1.Values.ExtraText = "Cue\r\nPlay\r\n";
            this.kButtonCue1.Values.Text = "";
            this.kButtonCue1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kButtonCue1_MouseDown);
            this.kButtonCue1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kButtonCue1_MouseUp);
            // 
            // kButtonstop1
            // 
            this.kButtonstop1.Location = new System.Drawing.Point(194, 150);
            this.kButtonstop1.Name = "kButtonstop1";
            this.kButtonstop1.Size = new System.Drawing.Size(40, 32);
            this.kButtonstop1.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)));
            this.kButtonstop1.StateCommon.Border.Rounding = 1;
            this.kButtonstop1.TabIndex = 202;
            this.kButtonstop1.Values.Text = "Stop";
            this.kButtonstop1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kButtonstop1_MouseDown);
            this.kButtonstop1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kButtonstop1_MouseUp);
            // 
            // kButtonspulenforwardP1
            // 
            this.kButtonspulenforwardP1.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Custom1;
            this.kButtonspulenforwardP1.Location = new System.Drawing.Point(119, 160);
            this.kButtonspulenforwardP1.Name = "kButtonspulenforwardP1";
            this.kButtonspulenforwardP1.Size = new System.Drawing.Size(24, 22);
            this.kButtonspulenforwardP1.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kButtonspulenforwardP1.StateCommon.Border.Rounding = 8;
            this.kButtonspulenforwardP1.TabIndex = 206;
            this.kButtonspulenforwardP1.Values.Text = ">>";
            this.kButtonspulenforwardP1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kButtonspulenforwardP1_MouseDown);
            this.kButtonspulenforwardP1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kButtonspulenbackP1_MouseUp);
            // 
            // kButtonplay1
            // 
            this.kButtonplay1.Location = new System.Drawing.Point(234, 150);
            this.kButtonplay1.Name = "kButtonplay1";
            this.kButtonplay1.Size = new System.Drawing.Size(44, 32);
            this.kButtonplay1.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kButtonplay1.StateCommon.Border.Rounding = 8;
            this.kButtonplay1.TabIndex = 201;
            this.kButtonplay1.Values.Text = "Play";
            this.kButtonplay1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kButtonplay1_MouseDown);
            // 
            // kbuttonPitchB1_down
            // 
            this.kbuttonPitchB1_down.Location = new System.Drawing.Point(284, 1);
            this.kbuttonPitchB1_down.Name = "kbuttonPitchB1_down";
            this.kbuttonPitchB1_down.Size = new System.Drawing.Size(20, 16);
            this.kbuttonPitchB1_down.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)));
            this.kbuttonPitchB1_down.StateCommon.Border.Rounding = 4;
            this.kbuttonPitchB1_down.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.kbuttonPitchB1_down.TabIndex = 213;
            this.kbuttonPitchB1_down.Values.Text = "-";
            this.kbuttonPitchB1_down.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kbuttonPitchB1_down_MouseDown);
            this.kbuttonPitchB1_down.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kbuttonPitchB1_down_MouseUp);
            // 
            // kbuttonPitchB1_up
            // 
            this.kbuttonPitchB1_up.Location = new System.Drawing.Point(303, 1);
            this.kbuttonPitchB1_up.Name = "kbuttonPitchB1_up";
            this.kbuttonPitchB1_up.Size = new System.Drawing.Size(20, 16);
            this.kbuttonPitchB1_up.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kbuttonPitchB1_up.StateCommon.Border.Rounding = 4;
            this.kbuttonPitchB1_up.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.kbuttonPitchB1_up.TabIndex = 212;
            this.kbuttonPitchB1_up.Values.Text = "+";
            this.kbuttonPitchB1_up.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kbuttonPitchB1_up_MouseDown);
            this.kbuttonPitchB1_up.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kbuttonPitchB1_up_MouseUp);
            // 
            // kButtontempo1
            // 
            this.kButtontempo1.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Custom1;
            this.kButtontempo1.Location = new System.Drawing.Point(284, 166);
            this.kButtontempo1.Name = "kButtontempo1";
            this.kButtontempo1.Size = new System.Drawing.Size(39, 18);
            this.kButtontempo1.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.kButtontempo1.StateCommon.Border.Rounding = 4;
            this.kButtontempo1.TabIndex = 204;
            this.kButtontempo1.Values.Text = "T/P";
            this.kButtontempo1.Click += new System.EventHandler(this.kButtontempo1_Click);
            // 
            // tBtempo1
            // 
            this.tBtempo1.BackColor = System.Drawing.Color.Black;
            this.tBtempo1.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ButtonStandalone;
            this.tBtempo1.DrawBackground = true;
            this.tBtempo1.Location = new System.Drawing.Point(287, 15);
            this.tBtempo1.Maximum = 400;
            this.tBtempo1.Name = "tBtempo1";
            this.tBtempo1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tBtempo1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tBtempo1.Size = new System.Drawing.Size(33, 152);
            this.tBtempo1.TabIndex = 205;
            this.tBtempo1.TickFrequency = 50;
            this.tBtempo1.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.tBtempo1.Value = 200;
            this.tBtempo1.ValueChanged += new System.EventHandler(this.tBtempo1_ValueChanged);
            this.tBtempo1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tBtempo1_MouseDown);
            // 
            // kryptonButton1
            // 
            this.kryptonButton1.Location = new System.Drawing.Point(124, 22);
            this.kryptonButton1.Name = "kryptonButton1";
            this.kryptonButton1.Size = new System.Drawing.Size(22, 38);
            this.kryptonButton1.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kryptonButton1.StateCommon.Border.Rounding = 8;
            this.kryptonButton1.TabIndex = 224;
            this.kryptonButton1.Values.Text = "x2";
            // 
            // kryptonCheckButton1
            // 
            this.kryptonCheckButton1.Location = new System.Drawing.Point(89, 20);
            this.kryptonCheckButton1.Name = "kryptonCheckButton1";
            this.kryptonCheckButton1.Size = new System.Drawing.Size(35, 20);
            this.kryptonCheckButton1.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top;
            this.kryptonCheckButton1.StateCommon.Border.Rounding = 8;
            this.kryptonCheckButton1.TabIndex = 214;
            this.kryptonCheckButton1.Values.Text = "OUT";
            // 
            // kryptonCheckButton2
            // 
            this.kryptonCheckButton2.Location = new System.Drawing.Point(54, 20);
            this.kryptonCheckButton2.Name = "kryptonCheckButton2";
            this.kryptonCheckButton2.Size = new System.Drawing.Size(35, 20);
            this.kryptonCheckButton2.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top;
            this.kryptonCheckButton2.StateCommon.Border.Rounding = 8;
            this.kryptonCheckButton2.TabIndex = 215;
            this.kryptonCheckButton2.Values.Text = "IN";
            // 
            // kryptonCheckButton3
            // 
            this.kryptonCheckButton3.Location = new System.Drawing.Point(54, 40);
            this.kryptonCheckButton3.Name = "kryptonCheckButton3";
            this.kryptonCheckButton3.Size = new System.Drawing.Size(70, 20);
            this.kryptonCheckButton3.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom;
            this.kryptonCheckButton3.StateCommon.Border.Rounding = 8;
            this.kryptonCheckButton3.TabIndex = 216;
            this.kryptonCheckButton3.Values.Text = "LOOP";
            // 
            // kryptonButton2
            // 
            this.kryptonButton2.Enabled = false;
            this.kryptonButton2.Location = new System.Drawing.Point(123, 0);
            this.kryptonButton2.Name = "kryptonButton2";
            this.kryptonButton2.Size = new System.Drawing.Size(23, 22);
            this.kryptonButton2.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kryptonButton2.StateCommon.Border.Rounding = 8;
            this.kryptonButton2.TabIndex = 226;
            this.kryptonButton2.Values.Text = ">";
            // 
            // kryptonCheckButton4
            // 
            this.kryptonCheckButton4.Checked = true;
            this.kryptonCheckButton4.Location = new System.Drawing.Point(56, 1);
            this.kryptonCheckButton4.Name = "kryptonCheckButton4";
            this.kryptonCheckButton4.Size = new System.Drawing.Size(22, 18);
            this.kryptonCheckButton4.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)));
            this.kryptonCheckButton4.StateCommon.Border.Rounding = 4;
            this.kryptonCheckButton4.TabIndex = 221;
            this.kryptonCheckButton4.Values.Text = "1";
            // 
            // kryptonButton3
            // 
            this.kryptonButton3.Enabled = false;
            this.kryptonButton3.Location = new System.Drawing.Point(32, 0);
            this.kryptonButton3.Name = "kryptonButton3";
            this.kryptonButton3.Size = new System.Drawing.Size(23, 22);
            this.kryptonButton3.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kryptonButton3.StateCommon.Border.Rounding = 8;
            this.kryptonButton3.TabIndex = 227;
            this.kryptonButton3.Values.Text = "<";
            // 
            // kryptonCheckButton5
            // 
            this.kryptonCheckButton5.Location = new System.Drawing.Point(78, 1);
            this.kryptonCheckButton5.Name = "kryptonCheckButton5";
            this.kryptonCheckButton5.Size = new System.Drawing.Size(22, 18);
            this.kryptonCheckButton5.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)));
            this.kryptonCheckButton5.StateCommon.Border.Rounding = 4;
            this.kryptonCheckButton5.TabIndex = 222;
            this.kryptonCheckButton5.Values.Text = "2";
            // 
            // kryptonButton4
            // 
            this.kryptonButton4.Location = new System.Drawing.Point(32, 22);
            this.kryptonButton4.Name = "kryptonButton4";
            this.kryptonButton4.Size = new System.Drawing.Size(22, 38);
            this.kryptonButton4.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)));
            this.kryptonButton4.StateCommon.Border.Rounding = 8;
            this.kryptonButton4.TabIndex = 225;
            this.kryptonButton4.Values.Text = ":2";
            // 
            // kryptonCheckButton6
            // 
            this.kryptonCheckButton6.Location = new System.Drawing.Point(100, 1);
            this.kryptonCheckButton6.Name = "kryptonCheckButton6";
            this.kryptonCheckButton6.Size = new System.Drawing.Size(22, 18);
            this.kryptonCheckButton6.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kryptonCheckButton6.StateCommon.Border.Rounding = 4;
            this.kryptonCheckButton6.TabIndex = 223;
            this.kryptonCheckButton6.Values.Text = "3";
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.AutoSize = false;
            this.kryptonLabel2.Location = new System.Drawing.Point(-6, 12);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(48, 15);
            this.kryptonLabel2.StateCommon.ShortText.Font = new System.Drawing.Font("Score Board", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.kryptonLabel2.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kryptonLabel2.TabIndex = 211;
            this.kryptonLabel2.Values.Text = "BEATS";
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.AutoSize = false;
            this.kryptonLabel3.Location = new System.Drawing.Point(-6, 28);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(48, 15);
            this.kryptonLabel3.StateCommon.ShortText.Font = new System.Drawing.Font("Score Board", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.kryptonLabel3.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kryptonLabel3.TabIndex = 228;
            this.kryptonLabel3.Values.Text = "4";
            // 
            // cSetCue1
            // 
            this.cSetCue1.CheckButtons.AddRange(new System.ComponentModel.Component[] {
            this.kcCue1,
            this.kcCue2,
            this.kcCue3,
            this.kcCue4});
            this.cSetCue1.CheckedButton = this.kcCue1;
            // 
            // cSetLoop1
            // 
            this.cSetLoop1.CheckButtons.AddRange(new System.ComponentModel.Component[] {
            this.kcLoop1,
            this.kcLoop2,
            this.kcLoop3});
            this.cSetLoop1.CheckedButton = this.kcLoop1;
            // 
            // timerLoop1Flash
            // 
            this.timerLoop1Flash.Interval = 1000;
            this.timerLoop1Flash.Tick += new System.EventHandler(this.timerLoop1Flash_Tick);
            // 
            // P1StopTimer
            // 
            this.P1StopTimer.Interval = 1000;
            this.P1StopTimer.Tick += new System.EventHandler(this.P1StopTimer_Tick);
            // 
            // timerCueLoop
            // 
            this.timerCueLoop.Interval = 200;
            this.timerCueLoop.Tick += new System.EventHandler(this.timerCueLoop_Tick);
            // 
            // timer_spulen
            // 
            this.timer_spulen.Interval = 10;
            this.timer_spulen.Tick += new System.EventHandler(this.timer_spulen_Tick);
            // 
            // timerResetTempo
            // 
            this.timerResetTempo.Tick += new System.EventHandler(this.timerResetTempo_Tick);
            // 
            // PlayerControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.kryptonGroup1);
            this.MinimumSize = new System.Drawing.Size(331, 192);
            this.Name = "PlayerControl";
            this.Size = new System.Drawing.Size(331, 192);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1.Panel)).EndInit();
            this.kryptonGroup1.Panel.ResumeLayout(false);
            this.kryptonGroup1.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).EndInit();
            this.kryptonGroup1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HGroupLoop.Panel)).EndInit();
            this.HGroupLoop.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HGroupLoop)).EndInit();
            this.HGroupLoop.ResumeLayout(false);
            this.cmsLoop1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HGroupMixer.Panel)).EndInit();
            this.HGroupMixer.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HGroupMixer)).EndInit();
            this.HGroupMixer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgroupwave1.Panel)).EndInit();
            this.kgroupwave1.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgroupwave1)).EndInit();
            this.kgroupwave1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbWave1)).EndInit();
            this.cmsCue1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgroupP1.Panel)).EndInit();
            this.kgroupP1.Panel.ResumeLayout(false);
            this.kgroupP1.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgroupP1)).EndInit();
            this.kgroupP1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pBoxMute1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSetCue1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSetLoop1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kcButtonMon1;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup kgroupwave1;
        private PictureBox pbWave1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kcCue4;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kcCue3;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kcCue2;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kcCue1;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup kgroupP1;
        private PictureBox pBoxMute1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbTemptxt1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbBPM1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbTitel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbInterpret1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbtime1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbtempo1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbBPM_Text1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbremaining1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kButtonspulenbackP1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kButtonCue1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kButtonstop1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kButtonplay1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kButtonspulenforwardP1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kbuttonPitchB1_down;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kbuttonPitchB1_up;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kButtontempo1;
        /// <summary>
        /// The designer range is 0–400, centred at 200. ChangeTempoMode and SetPlayerMode replace
        /// Maximum with 20 times the configured limit, which keeps the centre at limit·10.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonTrackBar tBtempo1;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup HGroupLoop;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btCollapseLoop;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kryptonCheckButton1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kryptonCheckButton2;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kryptonCheckButton3;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton2;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kryptonCheckButton4;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton3;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kryptonCheckButton5;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton4;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kryptonCheckButton6;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup HGroupMixer;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btCollapseVol;
        private VolumeEQControl volumeEQControl1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbBeat1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kbuttonBeatForward1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kbuttonBeatBackward1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kbuttonLoop1_halbe;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kbuttonLoop1_doppelt;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kcLoop3;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kcLoop2;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kcLoop1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kcButtonLoop1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kcButtonLoopIn1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kcButtonLoopOut1;
        /// <summary>
        /// Keeps one of the four cue buttons checked. Its CheckedButton text, "1" to "4", is parsed
        /// as the hot-cue slot wherever cues are read or written.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonCheckSet cSetCue1;
        private ContextMenuStrip cmsCue1;
        private ToolStripMenuItem positionAlsCueSetzenToolStripMenuItem;
        private ToolStripMenuItem tsmResetCue;
        /// <summary>
        /// Same for the three loop-slot buttons; their text "1" to "3" selects the pair in loops1.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonCheckSet cSetLoop1;
        private ContextMenuStrip cmsLoop1;
        private ToolStripMenuItem tsmSaveLoop;
        private ToolStripMenuItem löscheMarkiertenLoopToolStripMenuItem;
        /// <summary>
        /// Intervals: flash 1000 ms, stop hold 1000 ms, cue loop 200 ms, seek 10 ms; the tempo
        /// reset timer keeps the Forms default.
        /// </summary>
        private System.Windows.Forms.Timer timerLoop1Flash;
        private System.Windows.Forms.Timer P1StopTimer;
        private System.Windows.Forms.Timer timerCueLoop;
        private System.Windows.Forms.Timer timer_spulen;
        private System.Windows.Forms.Timer timerResetTempo;

        public PlayerControl()
        {
            InitializeComponent();
            // The designer sets AutoScaleMode to Inherit; it is switched to None here so the fixed
            // pixel layout is not rescaled.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }

        /// <summary>
        /// Which deck this control drives. FileLoaded uses it to choose the wave colour and render
        /// arguments.
        /// </summary>
        public enum Player
        {
            player1,
            player2
        }

        /// <summary>
        /// The deck's player. Nearly every handler calls into it, so SetPlayer must assign it
        /// first.
        /// </summary>
        private BassControl player1;
        /// <summary>
        /// Read only by CheckMonitorPlayer, which compares its device and speaker with the deck's.
        /// </summary>
        private BassControl playerMon;
        private ProgSettings settings;
        /// <summary>
        /// false shows remaining time, true elapsed; the flag is passed to getTime on each refresh.
        /// </summary>
        private bool elapsed1 = false;
        /// <summary>
        /// Set by the seek buttons' MouseDown handlers and read on each timer_spulen tick. Release
        /// stops the timer but leaves the value as it is.
        /// </summary>
        private int spulen = 0;      //0=stop 1=back 2=forward

        private bool tempochanging = false;
        /// <summary>
        /// Percent offsets derived from the slider. Both are always sent together to setTempo.
        /// </summary>
        private float tempo1 = 0f;
        private float pitch1 = 0f;
        /// <summary>
        /// The stored return point, not the live playhead. Waveform clicks, cue presses, pause,
        /// stop and seek release set it, and cue stops, CueLoop and hot-cue storing read it.
        /// </summary>
        private double position1 = 0d;
        /// <summary>
        /// Raised only while ChangeTempoMode changes the slider Maximum, so tBtempo1_ValueChanged
        /// ignores any value change caused by the new range.
        /// </summary>
        private bool tempomodechanging = false;

        /// <summary>
        /// Marks a held normal-mode cue press. CuePlayOff then knows to return to position1, and a
        /// repeated CuePlayOn takes the other branch.
        /// </summary>
        private bool cue_running1 = false;

        /// <summary>
        /// Stores hot cues and loops under the file name.
        /// </summary>
        private CueList cuelist;

        //sonstige Variablen
        private bool autoLoop;
        /// <summary>
        /// Ticks since a seek button went down. It grows the seek step on each tick and is reset to
        /// 0 on release.
        /// </summary>
        private int spulenTicks;
        private Player deck;


        /// <summary>
        /// zum drehen am mausrad der Loopbuttons
        /// </summary>
        private void kcButtonLoopIn1_MouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel down moves the loop start 0.01 earlier, with no lower bound. Wheel up moves it
            // 0.01 later only while it stays more than 0.3 before LoopOut, or freely when the out
            // button is unchecked. Example: with In 10.0 and Out 10.4, In can rise to about 10.1
            // and then stops.
            if (e.Delta < 0 && kcButtonLoopIn1.Checked)
            {
                player1.LoopIn -= 0.01;
            }
            else if (kcButtonLoopIn1.Checked)
            {
                if ((player1.LoopIn < player1.LoopOut - 0.3) || kcButtonLoopOut1.Checked == false)
                    player1.LoopIn += 0.01;
            }

            // After a move the marker follows. An engaged loop is sent again with the new bounds,
            // provided LoopOut still lies after LoopIn.
            if (kcButtonLoopIn1.Checked)
            {
                player1.setMarker("LoopIn", player1.LoopIn);
                if (player1.LoopOut > player1.LoopIn && kcButtonLoop1.Checked)
                    player1.Loop(player1.LoopIn, player1.LoopOut, true);
            }
        }

        /// <summary>
        /// Gets or sets the label text that ChangeTempoMode, SetPlayerMode, temporeset1 and
        /// tBtempo1_ValueChanged treat as the slider mode. Those methods recognise "Tempo", "Pitch"
        /// and "Tem/Pit".
        /// </summary>
        public string TempoMode
        {
            get { return lbtempo1.Text; }
            set { lbtempo1.Text = value; }
        }

        /// <summary>
        /// zum drehen am mausrad der Loopbuttons
        /// </summary>
        private void kcButtonLoopOut1_MouseWheel(object sender, MouseEventArgs e)
        {
            // Both directions require LoopOut to lie after LoopIn. Wheel down shrinks the loop by
            // 0.01 only while the gap is over 0.3; wheel up extends it with no upper bound.
            // Example: In 10.0 with Out 10.35 steps to 10.34, but In 10.0 with Out 10.25 does not
            // move.
            if (e.Delta < 0 && player1.LoopOut > player1.LoopIn && kcButtonLoopOut1.Checked)
            {
                if (player1.LoopOut > player1.LoopIn + 0.3)
                    player1.LoopOut -= 0.01;
            }
            else if (player1.LoopOut > player1.LoopIn && kcButtonLoopOut1.Checked)
            {
                player1.LoopOut += 0.01;
            }

            if (kcButtonLoopOut1.Checked)
            {
                player1.setMarker("LoopOut", player1.LoopOut);
                if (player1.LoopOut > player1.LoopIn && kcButtonLoop1.Checked)
                    player1.Loop(player1.LoopIn, player1.LoopOut, false);
            }
        }

        /// <summary>
        /// Binds the control to its player, monitor player, settings and cue list, then hooks the
        /// events. The waveform paint handler is attached here rather than in the designer, because
        /// pbWave1_Paint reads player1. The mouse-wheel handlers are also attached here. A second
        /// call would add every handler again, so call it once.
        /// </summary>
        public void SetPlayer(Player _deck, BassControl player, BassControl _playerMon, ProgSettings _settings, CueList _cuelist)
        {
            this.player1 = player;
            this.deck = _deck;
            this.settings = _settings;
            this.cuelist = _cuelist;
            this.playerMon = _playerMon;

            // Needs player1 and playerMon, which are assigned just above.
            CheckMonitorPlayer();
            this.pbWave1.Paint += new System.Windows.Forms.PaintEventHandler(this.pbWave1_Paint);
            this.player1.AfterWaveRendered += new BassControl.WaveRendered(this.player1_AfterWaveRendered);
            this.player1.OnBpmChanded += new BassControl.BpmChanded(this.player1_OnBpmChanded);
            this.player1.BpmAnalyseFinished += new BassControl.BpmFinished(player1_BpmAnalyseFinished);
            this.player1.FileLoaded += new BassControl.AfterFileLoaded(this.player1_FileLoaded);
            this.player1.OnPositionChanged += new BassControl.Position_Callback(this.player1_OnPositionChanged);
            player1.OnPlayerStatusChanged += new BassControl.PlayerStatusChanged(player1_OnPlayerStatusChanged);
            this.player1.PLM_Notify += new BassControl.PLM_Callback(this.player1_PLM_Notify);

            this.kcButtonLoopIn1.MouseWheel += new MouseEventHandler(this.kcButtonLoopIn1_MouseWheel);
            this.kcButtonLoopOut1.MouseWheel += new MouseEventHandler(this.kcButtonLoopOut1_MouseWheel);
            this.volumeEQControl1.OnBassChanged += new VolumeEQControl.BassChanched(this.volumeEQControl1_OnBassChanged);
            this.volumeEQControl1.OnDynAmpChanged += new VolumeEQControl.DynAmpChanded(this.volumeEQControl1_OnDynAmpChanged);
            this.volumeEQControl1.OnMidChanged += new VolumeEQControl.MidChanched(this.volumeEQControl1_OnMidChanged);
            this.volumeEQControl1.OnTrebChanged += new VolumeEQControl.TrebChanched(this.volumeEQControl1_OnTrebChanged);
            this.volumeEQControl1.OnVolTrackScroll += new VolumeEQControl.VolumeScroll(this.volumeEQControl1_OnVolTrackScroll);
        }

        private void player1_OnPlayerStatusChanged(object sender, bool playing)
        {
            // The status can arrive from another thread. BeginInvoke posts the same handler to the
            // control's thread without waiting, and there the Play button reads Pause while
            // playing and Play otherwise.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BassControl.PlayerStatusChanged(player1_OnPlayerStatusChanged), this, playing);
            }
            else
            {
                if (playing)
                {
                    kButtonplay1.Text = "Pause";
                }
                else
                {
                    kButtonplay1.Text = "Play";
                }
            }
        }

        /// <summary>
        /// Setzt die anzeige des Monitor-Buttons bei gleichem Audiogerät
        /// </summary>
        public void CheckMonitorPlayer()
        {
            // The monitor button is shown only when the monitor player differs from the deck in
            // device or speaker.
            if (this.player1.Device == this.playerMon.Device && playerMon.Speaker == player1.Speaker)
            {
                this.kcButtonMon1.Visible = false;
            }
            else
            {
                this.kcButtonMon1.Visible = true;
            }
        }

        public void DisableMonitor()
        {
            // PerformClick goes through kcButtonMon1_Click, so monitoring stops the same way a
            // user click stops it. The mute icon is hidden in both cases.
            if(kcButtonMon1.Checked)
                kcButtonMon1.PerformClick();
            pBoxMute1.Visible = false;
        }

        /// <summary>
        /// Zeigt im lbTime die vergangene oder bevorstehende Zeit
        /// </summary>
        private void lbtime1_Click(object sender, EventArgs e)
        {
            // Toggles between remaining and elapsed time. The header label flips to match, and the
            // time text refreshes at once instead of waiting for the next PLM_Notify.
            this.elapsed1 = !elapsed1;
            if (this.lbremaining1.Text == "Remaining")
                this.lbremaining1.Text = "Elapsed";
            else
                this.lbremaining1.Text = "Remaining";
            this.lbtime1.Text = this.player1.getTime(this.elapsed1);
        }

        /// <summary>
        /// lässt den Tempo-Schieber wirken. Rechtsklick löst einen Reset aus
        /// </summary>
        private void tBtempo1_MouseDown(object sender, MouseEventArgs e)
        {
            // A left press during the tempo glide cancels the glide so the drag takes over. A
            // right press starts the glide back to centre. A second right press during the glide
            // stops it and jumps straight to centre through temporeset1.
            if (e.Button == MouseButtons.Left && timerResetTempo.Enabled)
            {
                this.timerResetTempo.Stop();
            }

            if (e.Button == MouseButtons.Right)
            {
                if (this.timerResetTempo.Enabled)
                {
                    this.timerResetTempo.Stop();
                    this.temporeset1();
                }
                else
                {
                    this.timerResetTempo.Start();
                }
            }
        }

        /// <summary>
        /// Wechselt die Temposlider Anzeige zwischen Tempo und Pitch
        /// </summary>
        public void ChangeTempoMode()
        {
            // Cycles Tempo → Pitch → Tem/Pit → Tempo. Each step sets Maximum to 20 times the limit
            // while tempomodechanging is raised, then places the thumb from the stored value:
            // Value = max·10 − v·10, or max·10 + v·10 when inverted. Example: pitch 2.0 with
            // Pitchmax 8, not inverted, gives 80 − 20 = 60. ValueChanged reads that back as (−60 +
            // 80)/10 = 2.0.
            if (this.lbtempo1.Text == "Tempo")
            {
                this.lbtempo1.Text = "Pitch";
                this.tempomodechanging = true;
                this.tBtempo1.Maximum = this.settings.Pitchmax * 20;
                this.tempomodechanging = false;
                // This Value is set after the flag is cleared, so ValueChanged recomputes and
                // sends tempo and pitch for the new mode whenever the value actually changes.
                this.tBtempo1.Value = System.Convert.ToInt32((this.pitch1 * (this.settings.InvertPitch ? -10 : 10) - this.settings.Pitchmax * 10) / -1);
            }
            else if (this.lbtempo1.Text == "Pitch")
            {
                this.lbtempo1.Text = "Tem/Pit";
                this.tempomodechanging = true;
                this.tBtempo1.Maximum = this.settings.Tempomax * 20;
                this.tempomodechanging = false;
                this.tBtempo1.Value = System.Convert.ToInt32((this.tempo1 * (this.settings.InvertPitch ? -10 : 10) - this.settings.Tempomax * 10) / -1);
            }
            else if (this.lbtempo1.Text == "Tem/Pit")
            {
                this.lbtempo1.Text = "Tempo";
                this.tempomodechanging = true;
                this.tBtempo1.Maximum = this.settings.Tempomax * 20;
                this.tempomodechanging = false;
                this.tBtempo1.Value = System.Convert.ToInt32((this.tempo1 * (this.settings.InvertPitch ? -10 : 10) - this.settings.Tempomax * 10) / -1);
            }
        }

        /// <summary>
        /// passt die Player nach den geänderten Player settigns an
        /// </summary>
        public void SetPlayerMode()
        {
            // This settings flag turns Stop into a CUE button. Stopdown, CuePlayOn, CuePlayOff,
            // the seek buttons and waveform clicks branch on the same flag.
            if (settings.Denon)
                this.kButtonstop1.Text = "CUE";
            else
                this.kButtonstop1.Text = "Stop";

            // Contains("Tem") matches both Tempo and Tem/Pit. After the new limit is applied, the
            // stored tempo is clamped to ±Tempomax and the thumb is placed again. Example:
            // Tempomax lowered to 8 with tempo 12 gives tempo 8 and Value = 80 − 80 = 0.
            if (lbtempo1.Text.Contains("Tem"))
            {
                tBtempo1.Maximum = settings.Tempomax * 20;
                if (Math.Abs(tempo1) > settings.Tempomax && tempo1 < 0)
                    tempo1 = -settings.Tempomax;
                if (Math.Abs(tempo1) > settings.Tempomax && tempo1 > 0)
                    tempo1 = settings.Tempomax;
                tBtempo1.Value = System.Convert.ToInt32((tempo1 * (settings.InvertPitch ? -10 : 10) - settings.Tempomax * 10) / -1);
            }
            else if (lbtempo1.Text == "Pitch")
            {
                tBtempo1.Maximum = settings.Pitchmax * 20;
                // Pitch is clamped to ±Pitchmax the same way before the thumb is placed.
                if (Math.Abs(pitch1) > Math.Abs(settings.Pitchmax) && pitch1 < 0)
                    pitch1 = -settings.Pitchmax;
                if (Math.Abs(pitch1) > Math.Abs(settings.Pitchmax) && pitch1 > 0)
                    pitch1 = settings.Pitchmax;
                tBtempo1.Value = System.Convert.ToInt32((pitch1 * (settings.InvertPitch ? -10 : 10) - settings.Pitchmax * 10) / -1);
            }
        }

        /// <summary>
        /// Spielt den Cue-Punkt beim drücken des Cue-Buttons
        /// </summary>
        public void CuePlayOn()
        {
            // Normal mode, first press. If the selected hot cue is set, jump to it and play. If it
            // is empty and the deck is stopped, remember the current spot in position1 and play
            // from there; a playing deck with an empty cue keeps playing. Example: hot cue 2 at
            // 45.0 sets position1 to 45.0 and plays, and the release stops back at 45.0.
            if (!settings.Denon && !cue_running1)
            {
                // The checked cue button's text, "1" to "4", is the slot number; index nr − 1
                // reads cuepos1.
                int nr = Convert.ToInt32(this.cSetCue1.CheckedButton.Text);
                if (cuepos1[nr - 1] != 0)
                {
                    position1 = cuepos1[nr - 1];
                    player1.setPosition(position1);
                    if (!player1.Active)
                        player1.Play();
                }
                else
                {
                    if (!player1.Active)
                    {
                        position1 = player1.getPosition();
                        player1.Play();
                    }
                }
                cue_running1 = true;
            }
            else
            {
                // CUE-button mode, or a repeated press: jump to the hot cue, or to CUE_IN when the
                // slot is empty, and start playing if stopped. cue_running1 is left as it is.
                int nr = Convert.ToInt32(this.cSetCue1.CheckedButton.Text);
                if (cuepos1[nr - 1] != 0)
                {
                    position1 = cuepos1[nr - 1];
                    player1.setPosition(position1);
                    if (!player1.Active)
                        player1.Play();
                }
                else
                {
                    position1 = player1.CUE_IN;
                    player1.setPosition(player1.CUE_IN);
                    if (!player1.Active)
                        player1.Play();
                }
            }

        }

        /// <summary>
        /// stoppt beim loslassen des Cue-Buttons2
        /// </summary>
        public void CuePlayOff()
        {
            // Only normal mode stops on release, at position1, which makes the cue button
            // hold-to-preview. In the other mode the deck keeps playing. The flag is cleared in
            // both cases.
            if (!settings.Denon && cue_running1)
            {
                player1.Stop(position1);
            }
            cue_running1 = false;
        }

        /// <summary>
        /// setzt den Temposchieber zurück
        /// </summary>
        private void temporeset1()
        {
            // Centres the slider for the current mode and zeroes the matching value: Tempo resets
            // tempo, Pitch resets pitch, and Tem/Pit resets both. setTempo is also called
            // directly, so the player receives the values even when the thumb was already centred
            // and no ValueChanged fires.
            if (lbtempo1.Text == "Tempo")
            {
                tBtempo1.Value = settings.Tempomax * 10;
                tempo1 = (float)(tBtempo1.Value - settings.Tempomax * 10) / 10;
            }
            if (lbtempo1.Text == "Pitch")
            {
                tBtempo1.Value = settings.Pitchmax * 10;
                pitch1 = (float)(tBtempo1.Value - settings.Pitchmax * 10) / 10;
            }
            if (lbtempo1.Text == "Tem/Pit")
            {
                tBtempo1.Value = settings.Tempomax * 10;
                tempo1 = (float)(tBtempo1.Value - settings.Tempomax * 10) / 10;
                pitch1 = tempo1;
            }
            player1.setTempo(tempo1, pitch1);
        }

        /// <summary>
        /// speichert den aktuellen Loop im markierten Loop-Platz
        /// </summary>
        private void tsmSaveLoop_Click(object sender, EventArgs e)
        {
            // Saves only a loop whose out point lies after its in point. The selected slot (1–3)
            // is written to the cue list, its label is tinted OrangeRed, and the points are copied
            // into loops1 at 2(n−1) and 2(n−1)+1.
            if (player1.LoopOut > player1.LoopIn)
            {
                this.cuelist.setLoop(player1.Filename, int.Parse(cSetLoop1.CheckedButton.Text), player1.LoopIn, player1.LoopOut);
                int i = int.Parse(cSetLoop1.CheckedButton.Text) - 1;
                cSetLoop1.CheckedButton.StateCommon.Content.ShortText.Color1 = Color.OrangeRed;
                loops1[i * 2] = player1.LoopIn;
                loops1[i * 2 + 1] = player1.LoopOut;
            }
        }

        /// <summary>
        /// lösche den markierten Loop
        /// </summary>
        private void löscheMarkiertenLoopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Writes 0/0 to the cue list and to loops1, which FileLoaded later reads as an empty
            // slot, and restores the slot's text colour.
            cuelist.setLoop(player1.Filename, int.Parse(cSetLoop1.CheckedButton.Text), 0, 0);
            int i = int.Parse(cSetLoop1.CheckedButton.Text) - 1;
            cSetLoop1.CheckedButton.StateCommon.Content.ShortText.Color1 = Global.LabelColor;
            loops1[i * 2] = 0;
            loops1[i * 2 + 1] = 0;
        }

        /// <summary>
        /// setzt den Hotcue Punkt an die jetzige Position
        /// </summary>
        private void positionAlsCueSetzenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stores position1, the last recorded return point rather than the live playhead, in
            // the selected hot-cue slot, and stops the deck there. The old marker is removed
            // before the new one is set, the cue list is updated, and the waveform image is
            // fetched again to reflect the change.
            int nr = Convert.ToInt32(cSetCue1.CheckedButton.Text);
            cSetCue1.CheckedButton.StateCommon.Content.ShortText.Color1 = Color.OrangeRed;
            cuepos1[nr - 1] = position1;
            player1.Stop(position1);
            player1.removeMarker("CUE" + cSetCue1.CheckedButton.Text);
            player1.setMarker("CUE" + cSetCue1.CheckedButton.Text, position1);
            this.cuelist.setCuePoint(player1.Filename, nr, position1);
            pbWave1.Image = player1.getfullWave(pbWave1);
        }

        /// <summary>
        /// setzt den gewählten Hotcuepunkt zurück
        /// </summary>
        private void tsmResetCue_Click(object sender, EventArgs e)
        {
            // Clears the selected hot cue in the cue list, in cuepos1 (0 marks empty), in the
            // button colour and among the markers, then fetches a fresh waveform image.
            this.cuelist.setCuePoint(player1.Filename, int.Parse(cSetCue1.CheckedButton.Text), 0);
            int nr = Convert.ToInt32(cSetCue1.CheckedButton.Text) - 1;
            this.cuepos1[nr] = 0;
            cSetCue1.CheckedButton.StateCommon.Content.ShortText.Color1 = Global.LabelColor;
            player1.removeMarker("CUE" + cSetCue1.CheckedButton.Text);
            pbWave1.Image = player1.getfullWave(pbWave1);
        }

        private void kButtonplay1_MouseDown(object sender, MouseEventArgs e)
        {
            Play();
        }

        private void kButtonstop1_MouseDown(object sender, MouseEventArgs e)
        {
            Stopdown();
        }

        private void kButtonCue1_MouseDown(object sender, MouseEventArgs e)
        {
            CuePlayOn();
        }

        /// <summary>
        /// The release half of hold-to-preview; it pairs with CuePlayOn on press.
        /// </summary>
        private void kButtonCue1_MouseUp(object sender, MouseEventArgs e)
        {
            CuePlayOff();
        }

        private void kbuttonBeatBackward1_MouseDown(object sender, MouseEventArgs e)
        {
            // BeatBackward and BeatForward act on the player. Loop enables these two buttons when
            // it starts an auto loop and disables them when it releases a loop. The waveform is
            // fetched again afterwards.
            this.player1.BeatBackward();
            pbWave1.Image = player1.getfullWave(pbWave1);
        }

        private void kbuttonBeatForward1_MouseDown(object sender, MouseEventArgs e)
        {
            this.player1.BeatForward();
            pbWave1.Image = player1.getfullWave(pbWave1);
        }

        private void kbuttonLoop1_halbe_MouseDown(object sender, MouseEventArgs e)
        {
            // Halves the beat length only while it is above 0.25, so the smallest reachable value
            // is 0.25 (4 → 2 → 1 → 0.5 → 0.25, then no further). Doubling has no upper limit. The
            // label shows the new length.
            if (player1.LoopLength > 0.25)
                player1.LoopLength /= 2;
            lbBeat1.Text = player1.LoopLength.ToString();
        }

        private void kcButtonLoopIn1_MouseDown(object sender, MouseEventArgs e)
        {
            // MouseDown runs before the check button toggles itself on Click, so LoopIn sees the
            // state from before this press; LoopInClick reproduces that order for controller
            // input.
            LoopIn();
        }

        private void kcButtonLoopOut1_MouseDown(object sender, MouseEventArgs e)
        {
            LoopOut();
        }

        private void kcButtonLoop1_MouseDown(object sender, MouseEventArgs e)
        {
            // The mouse button is passed on because Loop treats left and right presses
            // differently.
            Loop(e.Button);
        }

        private void kbuttonLoop1_doppelt_MouseDown(object sender, MouseEventArgs e)
        {
            player1.LoopLength *= 2;
            lbBeat1.Text = player1.LoopLength.ToString();
        }

        private void volumeEQControl1_OnBassChanged(object sender, float value)
        {
            // Bass drives EQ bands 0–3, mid drives 4–6 and treble drives 7–9; every band in a
            // group gets the same value.
            for (int i = 0; i < 4; i++)
                this.player1.setEQ(i, value);
        }

        private void volumeEQControl1_OnMidChanged(object sender, float value)
        {
            for (int i = 4; i < 7; i++)
                this.player1.setEQ(i, value);
        }

        private void volumeEQControl1_OnTrebChanged(object sender, float value)
        {
            for (int i = 7; i < 10; i++)
                this.player1.setEQ(i, value);
        }

        private void volumeEQControl1_OnVolTrackScroll(object sender, float value)
        {
            this.player1.setVolume(value, true);
        }

        private void volumeEQControl1_OnDynAmpChanged(object sender, bool value, string typ)
        {
            this.player1.dynamicAmp(value, typ);
        }

        private void pbWave1_MouseDown(object sender, MouseEventArgs e)
        {
            // Maps the click's x to a track position proportionally: x 137 on a 274-pixel box for
            // a track of length 240 gives 120. In CUE-button mode, a stopped or looping deck gets
            // CueLoop at that spot and a playing deck just seeks.
            position1 = ((double)e.X / pbWave1.Width) * player1.getLenght();
            if (settings.Denon)
            {
                if ((!player1.Active) || player1.Looping)
                    player1.CueLoop(position1);
                else
                    player1.setPosition(position1);
            }
            else
                player1.setPosition(position1);
        }

        private void kButtonspulenbackP1_MouseDown(object sender, MouseEventArgs e)
        {
            // Selects backward seek for the timer. In CUE-button mode the deck is first stopped
            // and unlooped, because timer_spulen_Tick moves the position only while the player is
            // inactive.
            spulen = 1;
            if(settings.Denon)
            {
                player1.Stop(position1);
                player1.unLoop();
            }
            timer_spulen.Start();
        }

        public double Position
        {
            // Exposes position1, the stored return point, not the live playhead.
            get { return this.position1; }
            set { this.position1 = value; }
        }

        private void kButtonspulenforwardP1_MouseDown(object sender, MouseEventArgs e)
        {
            // Forward seek (direction 2). The designer routes this button's MouseUp to
            // kButtonspulenbackP1_MouseUp as well.
            spulen = 2;
            if (settings.Denon)
            {
                player1.Stop(position1);
                player1.unLoop();
            }
            timer_spulen.Start();
        }

        private void setCheckButton(KryptonCheckButton button)
        {
            button.Checked = !button.Checked;
        }

        /// <summary>
        /// Zeichnet die Waveform neu
        /// </summary>
        public void InvalidateFullWave()
        {
            // Fetches a fresh waveform image sized to pbWave1.
            this.pbWave1.Image = this.player1.getfullWave(pbWave1);
        }

        public void LoopIn()
        {
            // The out button is cleared first, so a new in point is followed by a new out point.
            // With the in button unchecked (its state before this press), the live position
            // becomes LoopIn and gets a marker. With it checked, both markers go, any loop is
            // released, and LoopIn returns to 0 while LoopOut keeps its value.
            kcButtonLoopOut1.Checked = false;
            if (!kcButtonLoopIn1.Checked)
            {
                player1.LoopIn = player1.getPosition();
                player1.setMarker("LoopIn", player1.LoopIn);
            }
            else
            {
                player1.removeMarker("LoopIn");
                player1.removeMarker("LoopOut");
                player1.unLoop();
                player1.LoopIn = 0.0;
            }
            pbWave1.Image = player1.getfullWave(pbWave1);
        }

        public void LoopOut()
        {
            // Unchecked: the live position becomes LoopOut, and if the loop button is engaged the
            // loop restarts with the new end. Checked: the out point is cleared to 0 and the loop
            // is released.
            if (!kcButtonLoopOut1.Checked)
            {
                player1.LoopOut = player1.getPosition();
                player1.setMarker("LoopOut", player1.LoopOut);
                if (kcButtonLoop1.Checked)
                {
                    player1.Loop(player1.LoopIn, player1.LoopOut, true);
                }
            }
            else
            {
                player1.removeMarker("LoopOut");
                player1.LoopOut = 0.0;
                player1.unLoop();
            }
            pbWave1.Image = player1.getfullWave(pbWave1);
        }

        /// <summary>
        /// stellt den Tempoanteil auf 0 zurück
        /// </summary>
        public void ResetTempo()
        {
            // Steps through the mode cycle until the label reads Tempo: two calls from Pitch, one
            // from Tem/Pit. The loop relies on TempoMode holding one of the three mode strings.
            // Centring the thumb afterwards lets ValueChanged send a zero tempo.
            while (lbtempo1.Text != "Tempo")
            {
                ChangeTempoMode();
            }
            tBtempo1.Value = tBtempo1.Maximum / 2;
        }

        /// <summary>
        /// setzt den Tempo-Slider und propagiert damit den Tempowert
        /// </summary>
        public void SetTempo(float tempo)
        {
            // Accepts only 0.1 < |tempo| ≤ Tempomax; smaller values, zero included, are ignored.
            // The thumb is placed with the mapping the slider handler reverses: Tempomax 10, tempo
            // 3.2, not inverted gives 100 − 32 = 68. Moving the thumb fires ValueChanged, and
            // tempo1 and setTempo are then also applied here directly.
            if ((Math.Abs(tempo) <= settings.Tempomax) && (Math.Abs(tempo) > 0.1))
            {
                if (settings.InvertPitch)
                    tBtempo1.Value = Convert.ToInt32((tempo * 10.0f) + 10.0f * settings.Tempomax);
                else
                    tBtempo1.Value = Convert.ToInt32((settings.Tempomax * 10.0f) - (tempo * 10.0f));

                tempo1 = tempo;
                player1.setTempo(tempo1, pitch1);
            }
        }

        public void Loop(MouseButtons button)
        {
            // Three cases. First case: the loop is off and both point buttons are checked. If out
            // lies after in, the manual loop is engaged. A left press passes true and leaves the
            // toggle to the Click that follows. A right press passes false, checks the button
            // itself and starts the flash timer, which runs until playback passes LoopIn.
            if (!kcButtonLoop1.Checked && kcButtonLoopIn1.Checked && kcButtonLoopOut1.Checked)
            {
                if (player1.LoopOut > player1.LoopIn)
                {
                    if (button == MouseButtons.Left)
                        player1.Loop(player1.LoopIn, player1.LoopOut, true);
                    else
                    {
                        player1.Loop(player1.LoopIn, player1.LoopOut, false);
                        kcButtonLoop1.Checked = true;
                        timerLoop1Flash.Start();
                    }
                }   
            }
            else
            {
                // Second case, neither point set: start an auto loop. A left press calls
                // AutoLoop(true, false); a right press calls AutoLoop(false, true) and also checks
                // the button and starts the flash. Beat nudging is enabled, and both point buttons
                // are checked.
                if (!kcButtonLoopIn1.Checked && !kcButtonLoopOut1.Checked)
                {
                    autoLoop = true;
                    if(button == MouseButtons.Left)
                        player1.AutoLoop(true, false);
                    else
                    {
                        player1.AutoLoop(false, true);
                        kcButtonLoop1.Checked = true;
                        timerLoop1Flash.Start();
                    }
                       
                    kbuttonBeatForward1.Enabled = kbuttonBeatBackward1.Enabled = true;
                    kcButtonLoopIn1.Checked = kcButtonLoopOut1.Checked = true;
                }
                else
                {
                    // Third case, the loop is engaged or only one point is set: release the loop.
                    // An auto loop also clears its points, markers and buttons; a manual loop
                    // keeps them for reuse.
                    kbuttonBeatForward1.Enabled = kbuttonBeatBackward1.Enabled = false;
                    player1.unLoop();
                    if (autoLoop)
                    {
                        player1.removeMarker("LoopIn");
                        player1.removeMarker("LoopOut");
                        player1.LoopIn = 0.0;
                        player1.LoopOut = 0.0;
                        kcButtonLoopIn1.Checked = kcButtonLoopOut1.Checked = false;
                        autoLoop = false;
                    }
                }
            }
            // Refreshed after every case so the drawn markers match the new state.
            pbWave1.Image = player1.getfullWave(pbWave1);
        }

        public void MonitorClick()
        {
            // Lets a caller toggle monitoring exactly as a button click does.
            this.kcButtonMon1.PerformClick();
        }

        /// <summary>
        /// Loop-Knöpfe vom Controller aus: wie ein Mausklick (MouseDown, dann schaltet Click den Knopf um)
        /// </summary>
        public void LoopInClick()
        {
            LoopIn();
            kcButtonLoopIn1.Checked = !kcButtonLoopIn1.Checked;
        }

        public void LoopOutClick()
        {
            LoopOut();
            kcButtonLoopOut1.Checked = !kcButtonLoopOut1.Checked;
        }

        public void LoopClick()
        {
            Loop(MouseButtons.Left);
            // Loop reads the pre-toggle state, as with a mouse press, and is treated as a left
            // press.
            kcButtonLoop1.Checked = !kcButtonLoop1.Checked;
        }
        /// <summary>
        /// wechselt den Cue-Satz in höhere Richtung
        /// </summary>
        public void ChangeCue()
        {
            // Advances the selected hot cue 0 → 1 → 2 → 3 and wraps from 3 back to 0, matching the
            // four buttons of cSetCue1.
            if (cSetCue1.CheckedIndex < 3)
                cSetCue1.CheckedIndex += 1;
            else
                cSetCue1.CheckedIndex = 0;
        }

        /// <summary>
        /// Setzt den TempoSchieber und ruft damit den Events zuammen auf
        /// </summary>
        public void SetTbTempo(int val)
        {
            // Values outside Minimum..Maximum are dropped rather than clamped.
            if(val >= tBtempo1.Minimum && val <= tBtempo1.Maximum)
                this.tBtempo1.Value = val;
        }

        public KryptonTrackBar TbTempo
        {
            // Direct access to the slider; changing its Value runs the same ValueChanged path as a
            // drag.
            get { return this.tBtempo1; }
        }

        private void player1_AfterWaveRendered(object sender, EventArgs e)
        {
            // After a render the waveform is shown and position1 moves to CUE_IN, so a later stop
            // or cue returns to the cue-in point.
            this.pbWave1.Image = this.player1.getfullWave(this.pbWave1);
            this.position1 = player1.CUE_IN;
        }

        private void player1_OnBpmChanded(object sender, EventArgs e)
        {
            // The format "##0.0" keeps one decimal, so 128.04 shows as 128.0.
            this.lbBPM1.Text = this.player1.BPM.ToString("##0.0");
        }

        /// <summary>
        /// reagiert auf Ende der BPMAnalyse Und aktualisiert die Anzeige
        /// </summary>
        private void player1_BpmAnalyseFinished(object sender, string _bpm)
        {
            // Reads the BPM from the player rather than from the string argument, using the same
            // format.
            lbBPM1.Text = player1.BPM.ToString("##0.0");
        }

        private void resetTempoLoop1()
        {
            // Per-file reset. Centring the slider sends zero for the current mode through
            // ValueChanged, all loop buttons are released, and cue slot 1 and loop slot 1 are
            // selected.
            this.tBtempo1.Value = tBtempo1.Maximum / 2;
            kcButtonLoop1.Checked = kcButtonLoopIn1.Checked = kcButtonLoopOut1.Checked = false;
            kcCue1.Checked = true;
            kcLoop1.Checked = true;
        }

        private void player1_FileLoaded(object sender, EventArgs e)
        {
            // With a ready player, the tags, time, waveform, volume, cues and loops are refreshed;
            // otherwise placeholder texts and the empty waveform are shown.
            if (player1.Ready)
            {
                // & is doubled so the label shows it literally instead of treating it as a
                // mnemonic prefix.
                this.lbInterpret1.Text = this.player1.MP3TAG.Interpret.Replace("&", "&&");
                this.lbTitel1.Text = this.player1.MP3TAG.Titel.Replace("&", "&&");
                this.lbtime1.Text = this.player1.getTime(this.elapsed1);
                switch (deck)
                {
                    case Player.player1:
                        {
                            player1.RenderWave(settings.Cuepoints, Global.Wavecolor1, 0.24f, true);
                            break;
                        }
                    case Player.player2:
                        {
                            this.player1.RenderWave(settings.Cuepoints, Global.Wavecolor2, 0.18f, false);
                            break;
                        }
                }

                // Applies the volume control's current value to the new stream.
                this.player1.setVolume(VolumeControl.Volume, true);
                // Both arrays are replaced with the cue list's copies for this file name.
                cuepos1 = cuelist.getCuePoints(player1.Filename);
                loops1 = cuelist.getLoops(player1.Filename);
                // Invoke runs the reset on the control's thread and waits, so it finishes before
                // markers and colours are set.
                this.Invoke((MethodInvoker)resetTempoLoop1);
                // Each non-zero cue gets a CUE1–CUE4 marker and an OrangeRed slot label; empty
                // slots go back to the button text colour. CheckButtons[i] is indexed by cue
                // position, so the array from the cue list has to fit the four buttons.
                for (int i = 0; i < cuepos1.Length; i++)
                {
                    if (cuepos1[i] != 0)
                    {
                        player1.setMarker("CUE" + (i + 1), cuepos1[i]);
                        cSetCue1.CheckButtons[i].StateCommon.Content.ShortText.Color1 = Color.OrangeRed;
                    }
                    else
                        cSetCue1.CheckButtons[i].StateCommon.Content.ShortText.Color1 = Global.ButtonTextColor;
                }
                // Visits only even indices, where each in/out pair starts: with six entries i is
                // 0, 2 and 4 for slots 0, 1 and 2. The bound Length − 1 keeps i + 1 in range.
                for (int i = 0; i < loops1.Length - 1; i++)
                {
                    if (i % 2 == 0)
                    {
                        if (loops1[i] != 0 && loops1[i + 1] != 0)
                        {
                            cSetLoop1.CheckButtons[i / 2].StateCommon.Content.ShortText.Color1 = Color.OrangeRed;
                        }
                        else
                            cSetLoop1.CheckButtons[i / 2].StateCommon.Content.ShortText.Color1 = Global.ButtonTextColor;
                    }
                }
            }
            else
            {
                this.lbInterpret1.Text = "no Sound loaded";
                this.lbTitel1.Text = "please drag a song";
                this.lbtime1.Text = "--:--:--";
                this.pbWave1.Image = this.player1.getfullWave(pbWave1);
            }
        }

        private void player1_OnPositionChanged(object sender, string text, double position)
        {
            try
            {
                // Repaints the waveform so pbWave1_Paint moves the shading of the played part.
                this.pbWave1.Invalidate();
            }
            catch { }

            // The time text turns red inside the warning window before CUE_OUT: with CUE_OUT 200
            // and RemainingToWarn 30 it is red from position 170 on.
            if (player1.getPosition() > player1.CUE_OUT - settings.RemainingToWarn)
                this.lbtime1.StateCommon.ShortText.Color1 = System.Drawing.Color.Red;
            else
                this.lbtime1.StateCommon.ShortText.Color1 = Global.LabelColor;
        }

        private void player1_PLM_Notify(object sender, int levelL, int levelR)
        {
            try
            {
                // Each level notification also refreshes the time text. The meters are updated
                // only while the mixer group is expanded.
                this.lbtime1.Text = this.player1.getTime(elapsed1);
                if (!this.HGroupMixer.Collapsed)
                    this.volumeEQControl1.SetLevel(levelL, levelR);
            }
            catch { }
        }

        private void tBtempo1_ValueChanged(object sender, EventArgs e)
        {
            // Converts the thumb position to percent: non-inverted (max·10 − Value)/10, inverted
            // (Value − max·10)/10. Example: Tempomax 10 (range 0–200) with Value 150, not
            // inverted, gives (−150 + 100)/10 = −5.0%.
            if (!this.tempomodechanging)
            {
                if (this.lbtempo1.Text == "Tempo")
                {
                    if (settings.InvertPitch)
                        this.tempo1 = (tBtempo1.Value - settings.Tempomax * 10) / 10f;
                    else
                        this.tempo1 = ((tBtempo1.Value * -1) + settings.Tempomax * 10) / 10f;
                    this.lbTemptxt1.Text = this.tempo1.ToString("#0.0") + "%";
                }
                if (this.lbtempo1.Text == "Pitch")
                {
                    if (settings.InvertPitch)
                        this.pitch1 = (tBtempo1.Value - settings.Pitchmax * 10) / 10f;
                    else
                        this.pitch1 = ((tBtempo1.Value * -1) + settings.Pitchmax * 10) / 10f;
                    this.lbTemptxt1.Text = this.pitch1.ToString("#0.0") + "%";
                }
                // Tem/Pit reads the tempo scale and sets pitch to a tenth of tempo, so 5.0% tempo
                // gives 0.5 pitch.
                if (this.lbtempo1.Text == "Tem/Pit")
                {
                    if (settings.InvertPitch)
                    {
                        this.tempo1 = (tBtempo1.Value - settings.Tempomax * 10) / 10f;
                        this.pitch1 = this.tempo1 / 10;
                    }
                    else
                    {
                        this.tempo1 = ((tBtempo1.Value * -1) + settings.Tempomax * 10) / 10f;
                        this.pitch1 = this.tempo1 / 10;
                    }
                    this.lbTemptxt1.Text = this.tempo1.ToString("#0.0") + "%";
                }
                // Both values go out on every change, including the one this mode did not edit.
                this.player1.setTempo(tempo1, pitch1);
            }
        }


        private void pbWave1_Paint(object sender, PaintEventArgs e)
        {
            Graphics formGraphics = e.Graphics;
            // Shades the played part with black at alpha 180, from the left edge to the playhead:
            // width 274, length 240 and position 60 give 68.5 pixels. The brush is disposed right
            // after use.
            double currentpos = (this.pbWave1.Width / player1.getLenght()) * player1.getPosition();
            System.Drawing.Brush currentbrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(180, System.Drawing.Color.Black));
            formGraphics.FillRectangle(currentbrush, 0, 0, (float)currentpos, this.pbWave1.Height);
            currentbrush.Dispose();
        }

        /// <summary>
        /// FileLoaded reads its Volume to set the level of each newly loaded stream.
        /// </summary>
        public VolumeEQControl VolumeControl
        {
            get { return this.volumeEQControl1; }
        }

        public void Stopdown()
        {
            // Normal mode stops at once: at 0 when cue points are off or the wave render is
            // unfinished, otherwise at CUE_IN; the stop spot is stored. CUE-button mode starts the
            // one-second hold timer, and kButtonstop1_MouseUp then tells a short press from a long
            // one.
            if (!settings.Denon)
            {
                if (!settings.Cuepoints)
                    player1.Stop(0);
                else
                {
                    if (player1.Renderfinished)
                        player1.Stop(player1.CUE_IN);
                    else
                        player1.Stop(0);
                }
                position1 = player1.getPosition();
            }

            else
            {
                P1StopTimer.Start();
            }
        }

        public void Play()
        {
           
             // The current artist and title are written to the stream info file on every press,
             // pauses included.
             Global.WriteStreamingInfo(this.settings.StreamInfoFile, player1.Interpret_Titel);
          
            // A running loop is ended by stopping at position1 rather than pausing. Otherwise the
            // button toggles between play and pause, and pausing records the spot in position1.
            if (player1.Looping)
            {
                player1.Stop(position1);
                player1.unLoop();
            }
            else
                if(!player1.Active)
                {
                    player1.Play();
                     
            }
                else
                {
                    player1.Pause();
                    position1 = player1.getPosition();
             
                }
            


        }

        public void Stopup()
        {
            // Short CUE press. While looping, position1 becomes the selected hot cue (stored,
            // marked and saved), the deck stops there and the loop is released, then started again
            // if the loop button is still checked. Otherwise the deck stops at the selected hot
            // cue, or at CUE_IN when that slot is empty.
            P1StopTimer.Stop();
            if (player1.Looping)
            {
                int nr = Convert.ToInt32(cSetCue1.CheckedButton.Text);
                cSetCue1.CheckedButton.StateCommon.Content.ShortText.Color1 = Color.OrangeRed;
                cuepos1[nr - 1] = position1;
                player1.Stop(position1);
                player1.removeMarker("CUE" + cSetCue1.CheckedButton.Text);
                player1.setMarker("CUE" + cSetCue1.CheckedButton.Text, position1);
                this.cuelist.setCuePoint(player1.Filename, nr, position1);
                player1.unLoop();
                if (kcButtonLoop1.Checked)
                    player1.Loop(player1.LoopIn, player1.LoopOut, false);
            }
            else
            {
                int nr = Convert.ToInt32(cSetCue1.CheckedButton.Text);
                if (cuepos1[nr - 1] != 0)
                    player1.Stop(cuepos1[nr - 1]);
                else
                    player1.Stop(player1.CUE_IN);
            }
            pbWave1.Image = player1.getfullWave(pbWave1);
        }

        private void kButtonstop1_MouseUp(object sender, MouseEventArgs e)
        {
            // A release while the hold timer still runs is a short press: the timer is cancelled
            // and Stopup runs. Once the tick has fired the timer is off, and the release does
            // nothing.
            if (this.P1StopTimer.Enabled)
            {
                this.P1StopTimer.Stop();
                this.Stopup();
            }
        }

        private void kcLoop1_MouseDown(object sender, MouseEventArgs e)
        {
            // A double-click on a slot recalls its saved loop. By the second press, the first
            // press has already selected the slot in cSetLoop1, so CheckedButton names it. The
            // loop is engaged with both point buttons checked, while the loop button stays
            // unchecked. An empty slot gives 0/0 points.
            if (e.Clicks > 1)
            {
                kcButtonLoop1.Checked = false;
                int nr = int.Parse(cSetLoop1.CheckedButton.Text);
                player1.LoopIn = loops1[(nr - 1) * 2];
                player1.LoopOut = loops1[(nr - 1) * 2 + 1];
                player1.Loop(player1.LoopIn, player1.LoopOut, false);
                player1.setMarker("LoopIn", player1.LoopIn);
                player1.setMarker("LoopOut", player1.LoopOut);
                kcButtonLoopIn1.Checked = kcButtonLoopOut1.Checked = true;
                pbWave1.Image = player1.getfullWave(pbWave1);
            }
        }


        private void timerLoop1Flash_Tick(object sender, EventArgs e)
        {
            // Each second the label flips between LOOP and LOOP IN, until playback passes LoopIn
            // and the flash ends.
            if (kcButtonLoop1.Text == "LOOP")
                kcButtonLoop1.Text = "LOOP IN";
            else
                kcButtonLoop1.Text = "LOOP";

            if (player1.getPosition() > player1.LoopIn)
            {
                timerLoop1Flash.Stop();
                this.SetLoop1Started();
            }
        }

        private void SetLoop1Started()
        {
            // Restores the LOOP label and fetches a fresh waveform image.
            kcButtonLoop1.Text = "LOOP";
            timerLoop1Flash.Stop();

            pbWave1.Image = player1.getfullWave(pbWave1);
        }

        private void kcButtonMon1_Click(object sender, EventArgs e)
        {
            // Reads the state after the toggle. Checked starts monitoring and, when MuteOnMonitor
            // is set, shows the mute icon; unchecked stops monitoring and hides the icon.
            if (kcButtonMon1.Checked)
            {
                this.player1.MonitoringStart();
                if (this.settings.MuteOnMonitor)
                    this.pBoxMute1.Visible = true;
            }
            else
            {
                this.player1.MonitoringStop();
                this.pBoxMute1.Visible = false;
            }
        }


        public bool StopTimerEnabled
        {
            // True while a CUE-mode stop press is still inside its one-second window.
            get { return P1StopTimer.Enabled; } 
        }
        private void P1StopTimer_Tick(object sender, EventArgs e)
        {
            // Long press, fired once after 1000 ms. position1 takes CUE_IN in both cases. The deck
            // stops at CUE_IN when cue points are on, otherwise at 0.02. Any loop is released.
            position1 = player1.CUE_IN;
            if (this.settings.Cuepoints)
                player1.Stop(player1.CUE_IN);
            else
                player1.Stop(0.02);
            if (this.player1.Looping)
            {
                this.player1.unLoop();
            }
            P1StopTimer.Stop();
            pbWave1.Invalidate();
        }

        private void kButtontempo1_Click(object sender, EventArgs e)
        {
            ChangeTempoMode();
        }

        private void lbBPM1_Click(object sender, EventArgs e)
        {
            // The header text also stores the live-BPM state: a click switches between BPM and
            // LiveBPM and sets Livebpm to match.
            if (lbBPM_Text1.Text == "BPM")
            {
                lbBPM_Text1.Text = "LiveBPM";
                player1.Livebpm = true;
            }
            else
            {
                lbBPM_Text1.Text = "BPM";
                player1.Livebpm = false;
            }
        }

        public void StartCueLoop()
        {
            // Stop then Start restarts the 200 ms countdown, so repeated calls within that time
            // collapse into one tick.
            timerCueLoop.Stop();
            timerCueLoop.Start();
        }

        private void timerCueLoop_Tick(object sender, EventArgs e)
        {
            // One-shot: a stopped deck gets CueLoop at position1, a playing deck is left alone,
            // and the timer stops in both cases.
            if (!player1.Active)
            {
                player1.CueLoop(position1);
            }
            timerCueLoop.Stop();
        }

        private void HGroupLoop_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the header acts like its collapse button; HGroupMixer does the same
            // below.
            this.btCollapseLoop.PerformClick();
        }

        private void HGroupMixer_DoubleClick(object sender, EventArgs e)
        {
            this.btCollapseVol.PerformClick();
        }

        private void kbuttonPitchB1_down_MouseDown(object sender, MouseEventArgs e)
        {
            this.PitchBendNegDown();
        }

        public void PitchBendNegDown()
        {
            // Bends toward Info.freq minus 5000 while held, for example 44100 → 39100. Skipped
            // while Stream is 0.
            if (player1.Stream != 0)
            {
                player1.PichBlend(2000, player1.Info.freq - 5000);
            }
        }

        private void kbuttonPitchB1_down_MouseUp(object sender, MouseEventArgs e)
        {
            this.PitchBendNegUp();
        }

        public void PitchBendNegUp()
        {
            if (player1.Stream != 0)
            {
                // Release returns to Info.freq, passing 200 instead of 2000 as the first argument.
                player1.PichBlend(200, player1.Info.freq);
            }
        }

        private void kbuttonPitchB1_up_MouseDown(object sender, MouseEventArgs e)
        {
            this.PitchBendPosDown();
        }

        public void PitchBendPosDown()
        {
            if (player1.Stream != 0)
            {
                // Mirror of the negative bend with +5000, for example 44100 → 49100.
                player1.PichBlend(2000, player1.Info.freq + 5000);
            }
        }

        private void kbuttonPitchB1_up_MouseUp(object sender, MouseEventArgs e)
        {
            this.PitchBendPosUp();
        }

        public void PitchBendPosUp()
        {
            if (player1.Stream != 0)
            {
                player1.PichBlend(200, player1.Info.freq);
            }
        }



        private void timer_spulen_Tick(object sender, EventArgs e)
        {
            // Accelerating seek every 10 ms: tick n moves n/300, so after 30 ticks the step is 0.1
            // and the total is 30·31/600 = 1.55. A playing deck is not moved, and spulen 0 does
            // nothing.
            spulenTicks++;
            switch (spulen)
            {
                case 1:
                    {
                        if (!player1.Active)
                        {
                            player1.setPosition(player1.getPosition() - ((double)spulenTicks / 300));
                        }

                        break;
                    }
                case 2:
                    {
                        if (!player1.Active)
                        {
                            player1.setPosition(player1.getPosition() + ((double)spulenTicks / 300));
                        }
                        break;
                    }
            }
        }

        private void kButtonspulenbackP1_MouseUp(object sender, MouseEventArgs e)
        {
            // Shared by both seek buttons. It stops the timer, resets the acceleration and stores
            // the reached spot; in CUE-button mode it also starts a cue loop there.
            timer_spulen.Stop();
            spulenTicks = 0;
            position1 = player1.getPosition();
            if (settings.Denon)
            {
                player1.CueLoop(position1);
            }
        }

        private void timerResetTempo_Tick(object sender, EventArgs e)
        {
            // Glides back to centre one step per tick at the Forms timer's default 100 ms
            // interval, each step sending the new tempo through ValueChanged. From 150 on a 0–200
            // slider that takes 50 ticks, about five seconds. The timer stops once the thumb
            // reaches Maximum / 2.
            if (TbTempo.Value == TbTempo.Maximum / 2)
            {
                timerResetTempo.Stop();
            }
            else
            {
                if (TbTempo.Value > TbTempo.Maximum / 2)
                {
                    TbTempo.Value -= 1;
                }
                else
                {
                    TbTempo.Value += 1;
                }
            }
        }

    }
}
