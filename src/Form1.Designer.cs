using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using DigiJay.Properties;

namespace DigiJay
{
    /// <summary>
    /// Hauptfenster von TaltaZo (DJ-Software) mit Playern A/B, Crossfader, Monitor, Wishlist, Playliste, Archivbaum, Cue/Loop, Waveform und diversen Hilfsfunktionen.
    /// </summary>
    public partial class Form1 : KryptonForm
    {
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            cMSArchiv = new ContextMenuStrip(components);
            editToolStripMenuItem = new ToolStripMenuItem();
            neueUntergruppeToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            löschenToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator9 = new ToolStripSeparator();
            gruppeUmbenennenToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            lafeFileToolStripMenuItem = new ToolStripMenuItem();
            ladeFolderToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator5 = new ToolStripSeparator();
            extrasToolStripMenuItem = new ToolStripMenuItem();
            importBPMDatabankToolStripMenuItem = new ToolStripMenuItem();
            importM3UToolStripMenuItem = new ToolStripMenuItem();
            importHDDToolStripMenuItem = new ToolStripMenuItem();
            syncronizerToolStripMenuItem = new ToolStripMenuItem();
            aktuelleGruppeToolStripMenuItem = new ToolStripMenuItem();
            komplettesArchivToolStripMenuItem = new ToolStripMenuItem();
            backupToolStripMenuItem = new ToolStripMenuItem();
            einstellungenSichernToolStripMenuItem = new ToolStripMenuItem();
            einstellungenHerstellenToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator13 = new ToolStripSeparator();
            gruppenfarbeToolStripMenuItem = new ToolStripMenuItem();
            gruppenfarbeÄndernToolStripMenuItem = new ToolStripMenuItem();
            farbeFürAlleUntergruppenÜbernehmenToolStripMenuItem = new ToolStripMenuItem();
            zeigeCoverToolStripMenuItem = new ToolStripMenuItem();
            cMSdgv = new ContextMenuStrip(components);
            playerAToolStripMenuItem = new ToolStripMenuItem();
            playerBToolStripMenuItem = new ToolStripMenuItem();
            playlistNächstesToolStripMenuItem = new ToolStripMenuItem();
            alsNächstesLadenToolStripMenuItem = new ToolStripMenuItem();
            wishlistToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator11 = new ToolStripSeparator();
            fileHinufügenToolStripMenuItem = new ToolStripMenuItem();
            ordnerHinzufügenToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator6 = new ToolStripSeparator();
            editierenToolStripMenuItem = new ToolStripMenuItem();
            kopiereNachBrenntempToolStripMenuItem1 = new ToolStripMenuItem();
            kryptonManager1 = new KryptonManager(components);
            kryptonPalette1 = new KryptonPalette(components);
            cmsDGVPlay = new ContextMenuStrip(components);
            toolStripMenuItem27 = new ToolStripMenuItem();
            toolStripMenuItem28 = new ToolStripMenuItem();
            playlistNächstesToolStripMenuItem1 = new ToolStripMenuItem();
            toolStripMenuItem29 = new ToolStripMenuItem();
            toolStripMenuItem30 = new ToolStripMenuItem();
            toolStripSeparator8 = new ToolStripSeparator();
            toolStripMenuItem31 = new ToolStripMenuItem();
            toolStripSeparator10 = new ToolStripSeparator();
            savePlaylistToolStripMenuItem = new ToolStripMenuItem();
            loadListToolStripMenuItem = new ToolStripMenuItem();
            extrasToolStripMenuItem1 = new ToolStripMenuItem();
            m3UExportToolStripMenuItem = new ToolStripMenuItem();
            kopiereNachBrenntempToolStripMenuItem = new ToolStripMenuItem();
            timer_drop = new Timer(components);
            timer_panelplay = new Timer(components);
            cMSForm = new ContextMenuStrip(components);
            settingsToolStripMenuItem = new ToolStripMenuItem();
            audioToolStripMenuItem = new ToolStripMenuItem();
            programmToolStripMenuItem = new ToolStripMenuItem();
            controllerToolStripMenuItem = new ToolStripMenuItem();
            tastatursteuerungToolStripMenuItem = new ToolStripMenuItem();
            beendenToolStripMenuItem = new ToolStripMenuItem();
            zeigeWaveformToolStripMenuItem = new ToolStripMenuItem();
            waveformOptionenToolStripMenuItem = new ToolStripMenuItem();
            zentriertToolStripMenuItem = new ToolStripMenuItem();
            halbiertToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            openAsioConfigToolStripMenuItem = new ToolStripMenuItem();
            farbenToolStripMenuItem = new ToolStripMenuItem();
            zeigeTooltipsToolStripMenuItem = new ToolStripMenuItem();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            beendenToolStripMenuItem1 = new ToolStripMenuItem();
            timer_fade = new Timer(components);
            saveToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            fontDialog1 = new FontDialog();
            timerEingabe = new Timer(components);
            timerBild = new Timer(components);
            kryptonButton3 = new KryptonButton();
            kryptonLabel2 = new KryptonLabel();
            cmsCover = new ContextMenuStrip(components);
            ersatzBildAuswählenToolStripMenuItem = new ToolStripMenuItem();
            ersatzBildZurüclSetzenToolStripMenuItem = new ToolStripMenuItem();
            cmsFade = new ContextMenuStrip(components);
            toolStripMenuItem1 = new ToolStripMenuItem();
            startePlayerBeiFadeInToolStripMenuItem = new ToolStripMenuItem();
            fadestyleToolStripMenuItem = new ToolStripMenuItem();
            style1ToolStripMenuItem = new ToolStripMenuItem();
            style2ToolStripMenuItem = new ToolStripMenuItem();
            style3ToolStripMenuItem = new ToolStripMenuItem();
            userToolStripMenuItem = new ToolStripMenuItem();
            cmsAnsichtDatei = new ContextMenuStrip(components);
            interpretToolStripMenuItem = new ToolStripMenuItem();
            titelToolStripMenuItem = new ToolStripMenuItem();
            albumToolStripMenuItem = new ToolStripMenuItem();
            jahrToolStripMenuItem = new ToolStripMenuItem();
            genreToolStripMenuItem = new ToolStripMenuItem();
            bPMToolStripMenuItem = new ToolStripMenuItem();
            kommentarToolStripMenuItem = new ToolStripMenuItem();
            subtitleToolStripMenuItem = new ToolStripMenuItem();
            trackToolStripMenuItem = new ToolStripMenuItem();
            nummertoolStripMenuItem = new ToolStripMenuItem();
            ratingToolStripMenuItem1 = new ToolStripMenuItem();
            bitrateToolStripMenuItem1 = new ToolStripMenuItem();
            keyToolStripMenuItem1 = new ToolStripMenuItem();
            coverToolStripMenuItem1 = new ToolStripMenuItem();
            toolStripSeparator7 = new ToolStripSeparator();
            erweitertToolStripMenuItem = new ToolStripMenuItem();
            aktuelleSortierungAlsToolStripMenuItem = new ToolStripMenuItem();
            cmsAnsichtPlay = new ContextMenuStrip(components);
            interprettoolStripMenuItem4 = new ToolStripMenuItem();
            titeltoolStripMenuItem5 = new ToolStripMenuItem();
            albumtoolStripMenuItem6 = new ToolStripMenuItem();
            jahrtoolStripMenuItem7 = new ToolStripMenuItem();
            genretoolStripMenuItem8 = new ToolStripMenuItem();
            bpmtoolStripMenuItem9 = new ToolStripMenuItem();
            kommentartoolStripMenuItem10 = new ToolStripMenuItem();
            subtitletoolStripMenuItem11 = new ToolStripMenuItem();
            tracktoolStripMenuItem12 = new ToolStripMenuItem();
            nummertoolStripMenuItem4 = new ToolStripMenuItem();
            ratingToolStripMenuItem = new ToolStripMenuItem();
            bitrateToolStripMenuItem = new ToolStripMenuItem();
            keyToolStripMenuItem = new ToolStripMenuItem();
            coverToolStripMenuItem = new ToolStripMenuItem();
            cmsSearch = new ContextMenuStrip(components);
            toolStripMenuItem4 = new ToolStripMenuItem();
            toolStripMenuItem5 = new ToolStripMenuItem();
            toolStripMenuItem6 = new ToolStripMenuItem();
            toolStripMenuItem7 = new ToolStripMenuItem();
            toolStripMenuItem8 = new ToolStripMenuItem();
            toolStripMenuItem9 = new ToolStripMenuItem();
            toolStripMenuItem10 = new ToolStripMenuItem();
            toolStripMenuItem11 = new ToolStripMenuItem();
            toolStripMenuItem12 = new ToolStripMenuItem();
            bPMToolStripMenuItem1 = new ToolStripMenuItem();
            cmsCue2 = new ContextMenuStrip(components);
            positionAlsCueSetzenToolStripMenuItem1 = new ToolStripMenuItem();
            toolStripMenuItem15 = new ToolStripMenuItem();
            timerScratch1 = new Timer(components);
            cmsPlaylistBrowser = new ContextMenuStrip(components);
            toolStripMenuItem32 = new ToolStripMenuItem();
            toolStripMenuItem33 = new ToolStripMenuItem();
            extrasToolStripMenuItem2 = new ToolStripMenuItem();
            m3UExportToolStripMenuItem1 = new ToolStripMenuItem();
            tTipCross = new ToolTip(components);
            tBarFadetime = new KryptonTrackBar();
            tbCross = new KryptonTrackBar();
            kButtonfade = new KryptonButton();
            cmsRating = new ContextMenuStrip(components);
            rate10 = new ToolStripMenuItem();
            rate9 = new ToolStripMenuItem();
            rate8 = new ToolStripMenuItem();
            rate7 = new ToolStripMenuItem();
            rate6 = new ToolStripMenuItem();
            rate5 = new ToolStripMenuItem();
            rate4 = new ToolStripMenuItem();
            rate3 = new ToolStripMenuItem();
            rate2 = new ToolStripMenuItem();
            rate1 = new ToolStripMenuItem();
            rate0 = new ToolStripMenuItem();
            cmsRatingPlay = new ContextMenuStrip(components);
            toolStripMenuItem16 = new ToolStripMenuItem();
            toolStripMenuItem17 = new ToolStripMenuItem();
            toolStripMenuItem18 = new ToolStripMenuItem();
            toolStripMenuItem19 = new ToolStripMenuItem();
            toolStripMenuItem20 = new ToolStripMenuItem();
            toolStripMenuItem21 = new ToolStripMenuItem();
            toolStripMenuItem22 = new ToolStripMenuItem();
            toolStripMenuItem23 = new ToolStripMenuItem();
            toolStripMenuItem24 = new ToolStripMenuItem();
            toolStripMenuItem25 = new ToolStripMenuItem();
            toolStripMenuItem26 = new ToolStripMenuItem();
            timerDisableFader = new Timer(components);
            cmsMonitor = new ContextMenuStrip(components);
            toolStripMenuItem39 = new ToolStripMenuItem();
            toolStripMenuItem40 = new ToolStripMenuItem();
            richTextBox1 = new RichTextBox();
            kryptonCheckBox1 = new KryptonCheckBox();
            kryptonMaskedTextBox1 = new KryptonMaskedTextBox();
            timerRefreshGrid = new Timer(components);
            richTextBox2 = new RichTextBox();
            kryptonCheckBox2 = new KryptonCheckBox();
            kryptonMaskedTextBox2 = new KryptonMaskedTextBox();
            cmsWish = new ContextMenuStrip(components);
            toolStripMenuItem34 = new ToolStripMenuItem();
            toolStripMenuItem35 = new ToolStripMenuItem();
            toolStripMenuItem36 = new ToolStripMenuItem();
            toolStripMenuItem37 = new ToolStripMenuItem();
            toolStripSeparator12 = new ToolStripSeparator();
            toolStripMenuItem38 = new ToolStripMenuItem();
            alleLöschenToolStripMenuItem = new ToolStripMenuItem();
            FormPanel = new KryptonPanel();
            HGroupMixer = new KryptonHeaderGroup();
            btCollapseVol = new ButtonSpecHeaderGroup();
            volumeEQControlMon = new VolumeEQControl();
            kgroupWish = new KryptonGroup();
            listboxWish = new KryptonListBox();
            playerControl2 = new PlayerControl();
            playerControl1 = new PlayerControl();
            monitorControl1 = new MonitorControl();
            kGrougFade = new KryptonGroup();
            kGroupFade = new KryptonGroup();
            pBfade = new PictureBox();
            kbtSync2 = new KryptonButton();
            kbtSync1 = new KryptonButton();
            kbtSettings = new KryptonButton();
            kCheckButtonBreak = new KryptonCheckButton();
            kCheckButtonTalk = new KryptonCheckButton();
            kCheckButtonAuto = new KryptonCheckButton();
            kCheckButtonShuffle = new KryptonCheckButton();
            kGroupExtra = new KryptonGroup();
            labelgesamt = new KryptonLabel();
            lbCurrenttime2 = new KryptonLabel();
            btAddAll = new KryptonButton();
            kGroupCover2 = new KryptonGroup();
            pBoxCover2 = new PictureBox();
            pictureBox8 = new PictureBox();
            pictureBox9 = new PictureBox();
            kGroupCover1 = new KryptonGroup();
            pBoxCover1 = new PictureBox();
            splitContainer1 = new SplitContainer();
            splitContainer3 = new SplitContainer();
            kGroubTree = new KryptonGroup();
            tree1Vscroll = new KryptonVScrollBar();
            tree1Hscroll = new KryptonHScrollBar();
            kryptonPanel1 = new KryptonPanel();
            treeView1 = new OwnTreeView();
            kGroupCover = new KryptonGroup();
            pBoxCover = new PictureBox();
            kGroupFileCount = new KryptonGroup();
            lbFileCount = new KryptonLabel();
            splitContainer2 = new SplitContainer();
            kcButtonWhish = new KryptonCheckButton();
            kcButtonNotiz = new KryptonCheckButton();
            kGroupNotes = new KryptonGroup();
            rtbNotes = new RichTextBox();
            kcBoxErinnern = new KryptonCheckBox();
            kMaskedTime = new KryptonMaskedTextBox();
            KgroupPlaylist = new KryptonGroup();
            dGVplaylist = new OwnGrid();
            Ratingp = new RatingColumn();
            Cover = new DataGridViewImageColumn();
            Jahr = new NonNullColumn();
            Track = new NonNullColumn();
            BPM = new NonNullFloatColumn();
            PL = new InfoColumn();
            tBDummy = new TextBox();
            kcButtonLists = new KryptonCheckButton();
            kGroupLists = new KryptonGroup();
            treeviewLists = new OwnTreeView();
            kgroupDateilist = new KryptonGroup();
            dGVdateilist = new OwnGrid();
            Rating = new RatingColumn();
            Cover1 = new DataGridViewImageColumn();
            BPM1 = new NonNullFloatColumn();
            Jahr1 = new NonNullColumn();
            Track1 = new NonNullColumn();
            PL1 = new InfoColumn();
            kgroupMix = new KryptonGroup();
            kGroupSearch = new KryptonGroup();
            tbSuche = new KryptonTextBox();
            kDropButtonSearch = new KryptonDropButton();
            kgroupWave_play1 = new KryptonGroup();
            lbCurrentTime = new KryptonLabel();
            pBoxWave1_play = new PictureBox();
            kgroupWave_play2 = new KryptonGroup();
            lbDate = new KryptonLabel();
            pBoxWave2_play = new PictureBox();
            kryptonContextMenuItems1 = new KryptonContextMenuItems();
            kryptonContextMenuItem1 = new KryptonContextMenuItem();
            pictureBox1 = new PictureBox();
            pbPlayer1 = new PictureBox();
            pictureBox2 = new PictureBox();
            pictureBox3 = new PictureBox();
            pbPlayer2 = new PictureBox();
            pictureBox4 = new PictureBox();
            pictureBox6 = new PictureBox();
            pictureBox7 = new PictureBox();
            monitorControl2 = new MonitorControl();
            cMSArchiv.SuspendLayout();
            cMSdgv.SuspendLayout();
            cmsDGVPlay.SuspendLayout();
            cMSForm.SuspendLayout();
            cmsCover.SuspendLayout();
            cmsFade.SuspendLayout();
            cmsAnsichtDatei.SuspendLayout();
            cmsAnsichtPlay.SuspendLayout();
            cmsSearch.SuspendLayout();
            cmsCue2.SuspendLayout();
            cmsPlaylistBrowser.SuspendLayout();
            cmsRating.SuspendLayout();
            cmsRatingPlay.SuspendLayout();
            cmsMonitor.SuspendLayout();
            cmsWish.SuspendLayout();
            ((ISupportInitialize)(FormPanel)).BeginInit();
            FormPanel.SuspendLayout();
            ((ISupportInitialize)(HGroupMixer)).BeginInit();
            ((ISupportInitialize)(HGroupMixer.Panel)).BeginInit();
            HGroupMixer.Panel.SuspendLayout();
            HGroupMixer.SuspendLayout();
            ((ISupportInitialize)(kgroupWish)).BeginInit();
            ((ISupportInitialize)(kgroupWish.Panel)).BeginInit();
            kgroupWish.Panel.SuspendLayout();
            kgroupWish.SuspendLayout();
            ((ISupportInitialize)(kGrougFade)).BeginInit();
            ((ISupportInitialize)(kGrougFade.Panel)).BeginInit();
            kGrougFade.Panel.SuspendLayout();
            kGrougFade.SuspendLayout();
            ((ISupportInitialize)(kGroupFade)).BeginInit();
            ((ISupportInitialize)(kGroupFade.Panel)).BeginInit();
            kGroupFade.Panel.SuspendLayout();
            kGroupFade.SuspendLayout();
            ((ISupportInitialize)(pBfade)).BeginInit();
            ((ISupportInitialize)(kGroupExtra)).BeginInit();
            ((ISupportInitialize)(kGroupExtra.Panel)).BeginInit();
            kGroupExtra.Panel.SuspendLayout();
            kGroupExtra.SuspendLayout();
            ((ISupportInitialize)(kGroupCover2)).BeginInit();
            ((ISupportInitialize)(kGroupCover2.Panel)).BeginInit();
            kGroupCover2.Panel.SuspendLayout();
            kGroupCover2.SuspendLayout();
            ((ISupportInitialize)(pBoxCover2)).BeginInit();
            ((ISupportInitialize)(pictureBox8)).BeginInit();
            ((ISupportInitialize)(pictureBox9)).BeginInit();
            ((ISupportInitialize)(kGroupCover1)).BeginInit();
            ((ISupportInitialize)(kGroupCover1.Panel)).BeginInit();
            kGroupCover1.Panel.SuspendLayout();
            kGroupCover1.SuspendLayout();
            ((ISupportInitialize)(pBoxCover1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.Panel2.SuspendLayout();
            splitContainer3.SuspendLayout();
            ((ISupportInitialize)(kGroubTree)).BeginInit();
            ((ISupportInitialize)(kGroubTree.Panel)).BeginInit();
            kGroubTree.Panel.SuspendLayout();
            kGroubTree.SuspendLayout();
            ((ISupportInitialize)(kryptonPanel1)).BeginInit();
            ((ISupportInitialize)(kGroupCover)).BeginInit();
            ((ISupportInitialize)(kGroupCover.Panel)).BeginInit();
            kGroupCover.Panel.SuspendLayout();
            kGroupCover.SuspendLayout();
            ((ISupportInitialize)(pBoxCover)).BeginInit();
            ((ISupportInitialize)(kGroupFileCount)).BeginInit();
            ((ISupportInitialize)(kGroupFileCount.Panel)).BeginInit();
            kGroupFileCount.Panel.SuspendLayout();
            kGroupFileCount.SuspendLayout();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            ((ISupportInitialize)(kGroupNotes)).BeginInit();
            ((ISupportInitialize)(kGroupNotes.Panel)).BeginInit();
            kGroupNotes.Panel.SuspendLayout();
            kGroupNotes.SuspendLayout();
            ((ISupportInitialize)(KgroupPlaylist)).BeginInit();
            ((ISupportInitialize)(KgroupPlaylist.Panel)).BeginInit();
            KgroupPlaylist.Panel.SuspendLayout();
            KgroupPlaylist.SuspendLayout();
            ((ISupportInitialize)(dGVplaylist)).BeginInit();
            ((ISupportInitialize)(kGroupLists)).BeginInit();
            ((ISupportInitialize)(kGroupLists.Panel)).BeginInit();
            kGroupLists.Panel.SuspendLayout();
            kGroupLists.SuspendLayout();
            ((ISupportInitialize)(kgroupDateilist)).BeginInit();
            ((ISupportInitialize)(kgroupDateilist.Panel)).BeginInit();
            kgroupDateilist.Panel.SuspendLayout();
            kgroupDateilist.SuspendLayout();
            ((ISupportInitialize)(dGVdateilist)).BeginInit();
            ((ISupportInitialize)(kgroupMix)).BeginInit();
            ((ISupportInitialize)(kgroupMix.Panel)).BeginInit();
            kgroupMix.SuspendLayout();
            ((ISupportInitialize)(kGroupSearch)).BeginInit();
            ((ISupportInitialize)(kGroupSearch.Panel)).BeginInit();
            kGroupSearch.Panel.SuspendLayout();
            kGroupSearch.SuspendLayout();
            ((ISupportInitialize)(kgroupWave_play1)).BeginInit();
            ((ISupportInitialize)(kgroupWave_play1.Panel)).BeginInit();
            kgroupWave_play1.Panel.SuspendLayout();
            kgroupWave_play1.SuspendLayout();
            ((ISupportInitialize)(pBoxWave1_play)).BeginInit();
            ((ISupportInitialize)(kgroupWave_play2)).BeginInit();
            ((ISupportInitialize)(kgroupWave_play2.Panel)).BeginInit();
            kgroupWave_play2.Panel.SuspendLayout();
            kgroupWave_play2.SuspendLayout();
            ((ISupportInitialize)(pBoxWave2_play)).BeginInit();
            ((ISupportInitialize)(pictureBox1)).BeginInit();
            ((ISupportInitialize)(pbPlayer1)).BeginInit();
            ((ISupportInitialize)(pictureBox2)).BeginInit();
            ((ISupportInitialize)(pictureBox3)).BeginInit();
            ((ISupportInitialize)(pbPlayer2)).BeginInit();
            ((ISupportInitialize)(pictureBox4)).BeginInit();
            ((ISupportInitialize)(pictureBox6)).BeginInit();
            ((ISupportInitialize)(pictureBox7)).BeginInit();
            SuspendLayout();
            // 
            // cMSArchiv
            // 
            cMSArchiv.Font = new Font("Segoe UI", 9F);
            cMSArchiv.Items.AddRange(new ToolStripItem[] {
                editToolStripMenuItem,
                neueUntergruppeToolStripMenuItem,
                toolStripSeparator3,
                löschenToolStripMenuItem,
                toolStripSeparator9,
                gruppeUmbenennenToolStripMenuItem,
                toolStripSeparator4,
                lafeFileToolStripMenuItem,
                ladeFolderToolStripMenuItem,
                toolStripSeparator5,
                extrasToolStripMenuItem,
                syncronizerToolStripMenuItem,
                backupToolStripMenuItem,
                toolStripSeparator13,
                gruppenfarbeToolStripMenuItem,
                zeigeCoverToolStripMenuItem});
            cMSArchiv.Name = "contextMenuStripArchiv";
            cMSArchiv.Size = new Size(188, 276);
            // 
            // editToolStripMenuItem
            // 
            editToolStripMenuItem.Image = Resources._36;
            editToolStripMenuItem.Name = "editToolStripMenuItem";
            editToolStripMenuItem.Size = new Size(187, 22);
            editToolStripMenuItem.Text = "Neue Hauptgruppe";
            editToolStripMenuItem.Click += new EventHandler(neueHauptgruppeToolStripMenuItem_Click);
            // 
            // neueUntergruppeToolStripMenuItem
            // 
            neueUntergruppeToolStripMenuItem.Image = Resources._37;
            neueUntergruppeToolStripMenuItem.Name = "neueUntergruppeToolStripMenuItem";
            neueUntergruppeToolStripMenuItem.Size = new Size(187, 22);
            neueUntergruppeToolStripMenuItem.Text = "Neue Untergruppe";
            neueUntergruppeToolStripMenuItem.Click += new EventHandler(neueUntergruppeToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(184, 6);
            // 
            // löschenToolStripMenuItem
            // 
            löschenToolStripMenuItem.Image = Resources._01;
            löschenToolStripMenuItem.Name = "löschenToolStripMenuItem";
            löschenToolStripMenuItem.Size = new Size(187, 22);
            löschenToolStripMenuItem.Text = "Lösche Gruppe";
            löschenToolStripMenuItem.Click += new EventHandler(löschenToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new Size(184, 6);
            // 
            // gruppeUmbenennenToolStripMenuItem
            // 
            gruppeUmbenennenToolStripMenuItem.Image = Resources._281;
            gruppeUmbenennenToolStripMenuItem.Name = "gruppeUmbenennenToolStripMenuItem";
            gruppeUmbenennenToolStripMenuItem.Size = new Size(187, 22);
            gruppeUmbenennenToolStripMenuItem.Text = "Gruppe umbenennen";
            gruppeUmbenennenToolStripMenuItem.Click += new EventHandler(gruppeUmbenennenToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(184, 6);
            // 
            // lafeFileToolStripMenuItem
            // 
            lafeFileToolStripMenuItem.Image = Resources._29;
            lafeFileToolStripMenuItem.Name = "lafeFileToolStripMenuItem";
            lafeFileToolStripMenuItem.Size = new Size(187, 22);
            lafeFileToolStripMenuItem.Text = "Lade File";
            lafeFileToolStripMenuItem.Click += new EventHandler(fileHinufügenToolStripMenuItem_Click);
            // 
            // ladeFolderToolStripMenuItem
            // 
            ladeFolderToolStripMenuItem.Image = Resources._46;
            ladeFolderToolStripMenuItem.Name = "ladeFolderToolStripMenuItem";
            ladeFolderToolStripMenuItem.Size = new Size(187, 22);
            ladeFolderToolStripMenuItem.Text = "Lade Ordner";
            ladeFolderToolStripMenuItem.Click += new EventHandler(ordnerHinzufügenToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(184, 6);
            // 
            // extrasToolStripMenuItem
            // 
            extrasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                importBPMDatabankToolStripMenuItem,
                importM3UToolStripMenuItem,
                importHDDToolStripMenuItem});
            extrasToolStripMenuItem.Image = Resources._41;
            extrasToolStripMenuItem.Name = "extrasToolStripMenuItem";
            extrasToolStripMenuItem.Size = new Size(187, 22);
            extrasToolStripMenuItem.Text = "Extras";
            // 
            // importBPMDatabankToolStripMenuItem
            // 
            importBPMDatabankToolStripMenuItem.Name = "importBPMDatabankToolStripMenuItem";
            importBPMDatabankToolStripMenuItem.Size = new Size(237, 22);
            importBPMDatabankToolStripMenuItem.Text = "Import BPM-Studio Datenbank";
            importBPMDatabankToolStripMenuItem.Click += new EventHandler(importBPMDatabankToolStripMenuItem_Click);
            // 
            // importM3UToolStripMenuItem
            // 
            importM3UToolStripMenuItem.Name = "importM3UToolStripMenuItem";
            importM3UToolStripMenuItem.Size = new Size(237, 22);
            importM3UToolStripMenuItem.Text = "Import M3U";
            importM3UToolStripMenuItem.Click += new EventHandler(importM3UToolStripMenuItem_Click);
            // 
            // importHDDToolStripMenuItem
            // 
            importHDDToolStripMenuItem.Name = "importHDDToolStripMenuItem";
            importHDDToolStripMenuItem.Size = new Size(237, 22);
            importHDDToolStripMenuItem.Text = "Import HDD";
            importHDDToolStripMenuItem.Click += new EventHandler(importHDDToolStripMenuItem_Click);
            // 
            // syncronizerToolStripMenuItem
            // 
            syncronizerToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                aktuelleGruppeToolStripMenuItem,
                komplettesArchivToolStripMenuItem});
            syncronizerToolStripMenuItem.Image = Resources._21;
            syncronizerToolStripMenuItem.Name = "syncronizerToolStripMenuItem";
            syncronizerToolStripMenuItem.Size = new Size(187, 22);
            syncronizerToolStripMenuItem.Text = "Syncronizer";
            // 
            // aktuelleGruppeToolStripMenuItem
            // 
            aktuelleGruppeToolStripMenuItem.Name = "aktuelleGruppeToolStripMenuItem";
            aktuelleGruppeToolStripMenuItem.Size = new Size(269, 22);
            aktuelleGruppeToolStripMenuItem.Text = "Aktuelle Gruppe (inkl. Untergruppen)";
            aktuelleGruppeToolStripMenuItem.Click += new EventHandler(aktuelleGruppeToolStripMenuItem_Click);
            // 
            // komplettesArchivToolStripMenuItem
            // 
            komplettesArchivToolStripMenuItem.Name = "komplettesArchivToolStripMenuItem";
            komplettesArchivToolStripMenuItem.Size = new Size(269, 22);
            komplettesArchivToolStripMenuItem.Text = "Komplettes Archiv";
            komplettesArchivToolStripMenuItem.Click += new EventHandler(komplettesArchivToolStripMenuItem_Click);
            // 
            // backupToolStripMenuItem
            // 
            backupToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                einstellungenSichernToolStripMenuItem,
                einstellungenHerstellenToolStripMenuItem});
            backupToolStripMenuItem.Image = Resources._50;
            backupToolStripMenuItem.Name = "backupToolStripMenuItem";
            backupToolStripMenuItem.Size = new Size(187, 22);
            backupToolStripMenuItem.Text = "Backup";
            // 
            // einstellungenSichernToolStripMenuItem
            // 
            einstellungenSichernToolStripMenuItem.Image = Resources._05;
            einstellungenSichernToolStripMenuItem.Name = "einstellungenSichernToolStripMenuItem";
            einstellungenSichernToolStripMenuItem.Size = new Size(199, 22);
            einstellungenSichernToolStripMenuItem.Text = "Einstellungen sichern";
            einstellungenSichernToolStripMenuItem.Click += new EventHandler(einstellungenSichernToolStripMenuItem_Click);
            // 
            // einstellungenHerstellenToolStripMenuItem
            // 
            einstellungenHerstellenToolStripMenuItem.Image = Resources._061;
            einstellungenHerstellenToolStripMenuItem.Name = "einstellungenHerstellenToolStripMenuItem";
            einstellungenHerstellenToolStripMenuItem.Size = new Size(199, 22);
            einstellungenHerstellenToolStripMenuItem.Text = "Einstellungen herstellen";
            einstellungenHerstellenToolStripMenuItem.Click += new EventHandler(einstellungenHerstellenToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            toolStripSeparator13.Name = "toolStripSeparator13";
            toolStripSeparator13.Size = new Size(184, 6);
            // 
            // gruppenfarbeToolStripMenuItem
            // 
            gruppenfarbeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                gruppenfarbeÄndernToolStripMenuItem,
                farbeFürAlleUntergruppenÜbernehmenToolStripMenuItem});
            gruppenfarbeToolStripMenuItem.Image = Resources._40;
            gruppenfarbeToolStripMenuItem.Name = "gruppenfarbeToolStripMenuItem";
            gruppenfarbeToolStripMenuItem.Size = new Size(187, 22);
            gruppenfarbeToolStripMenuItem.Text = "Gruppenfarbe";
            // 
            // gruppenfarbeÄndernToolStripMenuItem
            // 
            gruppenfarbeÄndernToolStripMenuItem.Name = "gruppenfarbeÄndernToolStripMenuItem";
            gruppenfarbeÄndernToolStripMenuItem.Size = new Size(336, 22);
            gruppenfarbeÄndernToolStripMenuItem.Text = "Gruppenfarbe ändern";
            gruppenfarbeÄndernToolStripMenuItem.Click += new EventHandler(gruppenfarbeToolStripMenuItem_Click);
            // 
            // farbeFürAlleUntergruppenÜbernehmenToolStripMenuItem
            // 
            farbeFürAlleUntergruppenÜbernehmenToolStripMenuItem.Name = "farbeFürAlleUntergruppenÜbernehmenToolStripMenuItem";
            farbeFürAlleUntergruppenÜbernehmenToolStripMenuItem.Size = new Size(336, 22);
            farbeFürAlleUntergruppenÜbernehmenToolStripMenuItem.Text = "Aktuelle Farbe für alle Untergruppen übernehmen";
            farbeFürAlleUntergruppenÜbernehmenToolStripMenuItem.Click += new EventHandler(farbeFürAlleUntergruppenÜbernehmenToolStripMenuItem_Click);
            // 
            // zeigeCoverToolStripMenuItem
            // 
            zeigeCoverToolStripMenuItem.Name = "zeigeCoverToolStripMenuItem";
            zeigeCoverToolStripMenuItem.Size = new Size(187, 22);
            zeigeCoverToolStripMenuItem.Text = "Coveranzeige";
            zeigeCoverToolStripMenuItem.Click += new EventHandler(zeigeCoverToolStripMenuItem_Click);
            // 
            // cMSdgv
            // 
            cMSdgv.Font = new Font("Segoe UI", 9F);
            cMSdgv.Items.AddRange(new ToolStripItem[] {
                playerAToolStripMenuItem,
                playerBToolStripMenuItem,
                playlistNächstesToolStripMenuItem,
                alsNächstesLadenToolStripMenuItem,
                wishlistToolStripMenuItem,
                toolStripSeparator11,
                fileHinufügenToolStripMenuItem,
                ordnerHinzufügenToolStripMenuItem,
                toolStripSeparator6,
                editierenToolStripMenuItem,
                kopiereNachBrenntempToolStripMenuItem1});
            cMSdgv.Name = "cMSdgv";
            cMSdgv.Size = new Size(205, 214);
            cMSdgv.Opening += new CancelEventHandler(cMSdgv_Opening);
            // 
            // playerAToolStripMenuItem
            // 
            playerAToolStripMenuItem.Image = Resources._061;
            playerAToolStripMenuItem.Name = "playerAToolStripMenuItem";
            playerAToolStripMenuItem.Size = new Size(204, 22);
            playerAToolStripMenuItem.Text = "-> Player A";
            playerAToolStripMenuItem.Click += new EventHandler(playerAToolStripMenuItem_Click);
            // 
            // playerBToolStripMenuItem
            // 
            playerBToolStripMenuItem.Image = Resources._05;
            playerBToolStripMenuItem.Name = "playerBToolStripMenuItem";
            playerBToolStripMenuItem.Size = new Size(204, 22);
            playerBToolStripMenuItem.Text = "-> Player B";
            playerBToolStripMenuItem.Click += new EventHandler(playerBToolStripMenuItem_Click);
            // 
            // playlistNächstesToolStripMenuItem
            // 
            playlistNächstesToolStripMenuItem.Image = Resources._15;
            playlistNächstesToolStripMenuItem.Name = "playlistNächstesToolStripMenuItem";
            playlistNächstesToolStripMenuItem.Size = new Size(204, 22);
            playlistNächstesToolStripMenuItem.Text = "-> Playlist (Nächstes)";
            playlistNächstesToolStripMenuItem.Click += new EventHandler(playlistNächstesToolStripMenuItem_Click);
            // 
            // alsNächstesLadenToolStripMenuItem
            // 
            alsNächstesLadenToolStripMenuItem.Image = Resources._13;
            alsNächstesLadenToolStripMenuItem.Name = "alsNächstesLadenToolStripMenuItem";
            alsNächstesLadenToolStripMenuItem.Size = new Size(204, 22);
            alsNächstesLadenToolStripMenuItem.Text = "-> Playlist (Ende)";
            alsNächstesLadenToolStripMenuItem.Click += new EventHandler(alsNächstesLadenToolStripMenuItem_Click);
            // 
            // wishlistToolStripMenuItem
            // 
            wishlistToolStripMenuItem.Image = Resources._35;
            wishlistToolStripMenuItem.Name = "wishlistToolStripMenuItem";
            wishlistToolStripMenuItem.Size = new Size(204, 22);
            wishlistToolStripMenuItem.Text = "-> Wishlist";
            wishlistToolStripMenuItem.Click += new EventHandler(wishlistToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            toolStripSeparator11.Name = "toolStripSeparator11";
            toolStripSeparator11.Size = new Size(201, 6);
            // 
            // fileHinufügenToolStripMenuItem
            // 
            fileHinufügenToolStripMenuItem.Image = Resources._29;
            fileHinufügenToolStripMenuItem.Name = "fileHinufügenToolStripMenuItem";
            fileHinufügenToolStripMenuItem.Size = new Size(204, 22);
            fileHinufügenToolStripMenuItem.Text = "Lade File";
            fileHinufügenToolStripMenuItem.Click += new EventHandler(fileHinufügenToolStripMenuItem_Click);
            // 
            // ordnerHinzufügenToolStripMenuItem
            // 
            ordnerHinzufügenToolStripMenuItem.Image = Resources._46;
            ordnerHinzufügenToolStripMenuItem.Name = "ordnerHinzufügenToolStripMenuItem";
            ordnerHinzufügenToolStripMenuItem.Size = new Size(204, 22);
            ordnerHinzufügenToolStripMenuItem.Text = "Lade Ordner";
            ordnerHinzufügenToolStripMenuItem.Click += new EventHandler(ordnerHinzufügenToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new Size(201, 6);
            // 
            // editierenToolStripMenuItem
            // 
            editierenToolStripMenuItem.Image = Resources._28;
            editierenToolStripMenuItem.Name = "editierenToolStripMenuItem";
            editierenToolStripMenuItem.Size = new Size(204, 22);
            editierenToolStripMenuItem.Text = "Song Infos (editieren)";
            editierenToolStripMenuItem.Click += new EventHandler(editierenToolStripMenuItem_Click);
            // 
            // kopiereNachBrenntempToolStripMenuItem1
            // 
            kopiereNachBrenntempToolStripMenuItem1.Image = Resources.hot;
            kopiereNachBrenntempToolStripMenuItem1.Name = "kopiereNachBrenntempToolStripMenuItem1";
            kopiereNachBrenntempToolStripMenuItem1.Size = new Size(204, 22);
            kopiereNachBrenntempToolStripMenuItem1.Text = "kopiere nach Brenntemp";
            kopiereNachBrenntempToolStripMenuItem1.Click += new EventHandler(kopieNachBrenntempToolStripMenuItem_Click);
            // 
            // kryptonManager1
            // 
            kryptonManager1.GlobalPalette = kryptonPalette1;
            kryptonManager1.GlobalPaletteMode = PaletteModeManager.Custom;
            // 
            // kryptonPalette1
            // 
            kryptonPalette1.BasePaletteMode = PaletteMode.SparkleBlue;
            kryptonPalette1.ButtonStyles.ButtonCustom1.StateCommon.Content.ShortText.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Pixel);
            kryptonPalette1.ButtonStyles.ButtonStandalone.StateCommon.Content.LongText.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Pixel);
            kryptonPalette1.ButtonStyles.ButtonStandalone.StateCommon.Content.ShortText.Font = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            kryptonPalette1.ButtonStyles.ButtonStandalone.StateDisabled.Back.Color1 = Color.Black;
            kryptonPalette1.ButtonStyles.ButtonStandalone.StateDisabled.Border.Color1 = Color.Black;
            kryptonPalette1.ButtonStyles.ButtonStandalone.StateDisabled.Border.DrawBorders = PaletteDrawBorders.All;
            kryptonPalette1.Cargo.Color1 = Color.FromArgb(192, 0, 0);
            kryptonPalette1.Cargo.Color2 = Color.Green;
            kryptonPalette1.Cargo.Color3 = Color.DimGray;
            kryptonPalette1.Common.StateCommon.Content.ShortText.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            kryptonPalette1.ControlStyles.ControlCommon.StateCommon.Back.Color1 = Color.FromArgb(10, 10, 10);
            kryptonPalette1.ControlStyles.ControlCommon.StateCommon.Back.Color2 = Color.FromArgb(0, 0, 33);
            kryptonPalette1.ControlStyles.ControlCommon.StateCommon.Back.ColorStyle = PaletteColorStyle.GlassCheckedStump;
            kryptonPalette1.ControlStyles.ControlCommon.StateCommon.Border.Color1 = Color.FromArgb(64, 64, 64);
            kryptonPalette1.ControlStyles.ControlCommon.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            kryptonPalette1.ControlStyles.ControlCommon.StateCommon.Border.Rounding = 2;
            kryptonPalette1.ControlStyles.ControlCommon.StateCommon.Border.Width = 2;
            kryptonPalette1.GridStyles.GridCommon.StateCommon.BackStyle = PaletteBackStyle.GridBackgroundSheet;
            kryptonPalette1.GridStyles.GridCommon.StateCommon.DataCell.Back.Color1 = Color.Black;
            kryptonPalette1.GridStyles.GridCommon.StateCommon.DataCell.Border.Color1 = Color.FromArgb(64, 64, 64);
            kryptonPalette1.GridStyles.GridCommon.StateCommon.DataCell.Border.DrawBorders = PaletteDrawBorders.TopBottom;
            kryptonPalette1.GridStyles.GridCommon.StateCommon.DataCell.Content.Color1 = Color.White;
            kryptonPalette1.GridStyles.GridCommon.StateCommon.DataCell.Content.Font = new Font("Tahoma", 11F, FontStyle.Bold, GraphicsUnit.Pixel);
            kryptonPalette1.GridStyles.GridCommon.StateCommon.HeaderColumn.Back.Color1 = Color.FromArgb(10, 10, 10);
            kryptonPalette1.GridStyles.GridCommon.StateCommon.HeaderColumn.Back.Color2 = Color.FromArgb(0, 0, 66);
            kryptonPalette1.GridStyles.GridCommon.StateCommon.HeaderColumn.Back.ColorStyle = PaletteColorStyle.SolidBottomLine;
            kryptonPalette1.GridStyles.GridCommon.StateCommon.HeaderColumn.Content.Color1 = Color.White;
            kryptonPalette1.GridStyles.GridCommon.StateCommon.HeaderColumn.Content.Font = new Font("Tahoma", 11F, FontStyle.Bold, GraphicsUnit.Pixel);
            kryptonPalette1.GridStyles.GridCommon.StateSelected.DataCell.Back.ColorStyle = PaletteColorStyle.SolidLeftLine;
            kryptonPalette1.GridStyles.GridCommon.StateSelected.DataCell.Border.DrawBorders = PaletteDrawBorders.TopBottom;
            kryptonPalette1.HeaderStyles.HeaderPrimary.StateCommon.Content.ShortText.Font = new Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
            kryptonPalette1.InputControlStyles.InputControlCommon.StateCommon.Back.Color1 = Color.Black;
            kryptonPalette1.InputControlStyles.InputControlCommon.StateCommon.Border.Color1 = Color.FromArgb(64, 64, 64);
            kryptonPalette1.InputControlStyles.InputControlCommon.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            kryptonPalette1.InputControlStyles.InputControlStandalone.StateCommon.Back.Color1 = Color.Black;
            kryptonPalette1.InputControlStyles.InputControlStandalone.StateCommon.Content.ShortText.Color1 = Color.White;
            kryptonPalette1.LabelStyles.LabelCommon.StateCommon.ShortText.Color1 = Color.White;
            kryptonPalette1.LabelStyles.LabelCustom1.StateCommon.ShortText.Color1 = Color.Red;
            kryptonPalette1.LabelStyles.LabelCustom1.StateCommon.ShortText.Font = new Font("Score Board", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
            kryptonPalette1.LabelStyles.LabelCustom2.StateCommon.ShortText.Font = new Font("Score Board", 18F, FontStyle.Regular, GraphicsUnit.Pixel);
            kryptonPalette1.LabelStyles.LabelCustom3.StateCommon.ShortText.Font = new Font("Score Board", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            kryptonPalette1.PanelStyles.PanelCommon.StateCommon.Color1 = Color.Black;
            kryptonPalette1.PanelStyles.PanelCommon.StateCommon.Color2 = Color.FromArgb(0, 0, 33);
            kryptonPalette1.PanelStyles.PanelCommon.StateCommon.ColorStyle = PaletteColorStyle.GlassCheckedStump;
            // 
            // cmsDGVPlay
            // 
            cmsDGVPlay.Font = new Font("Segoe UI", 9F);
            cmsDGVPlay.Items.AddRange(new ToolStripItem[] {
                toolStripMenuItem27,
                toolStripMenuItem28,
                playlistNächstesToolStripMenuItem1,
                toolStripMenuItem29,
                toolStripMenuItem30,
                toolStripSeparator8,
                toolStripMenuItem31,
                toolStripSeparator10,
                savePlaylistToolStripMenuItem,
                loadListToolStripMenuItem,
                extrasToolStripMenuItem1,
                kopiereNachBrenntempToolStripMenuItem});
            cmsDGVPlay.Name = "cMSdgv";
            cmsDGVPlay.Size = new Size(239, 236);
            // 
            // toolStripMenuItem27
            // 
            toolStripMenuItem27.Image = Resources._061;
            toolStripMenuItem27.Name = "toolStripMenuItem27";
            toolStripMenuItem27.Size = new Size(238, 22);
            toolStripMenuItem27.Text = "-> Player A";
            toolStripMenuItem27.Click += new EventHandler(toolStripMenuItem27_Click);
            // 
            // toolStripMenuItem28
            // 
            toolStripMenuItem28.Image = Resources._05;
            toolStripMenuItem28.Name = "toolStripMenuItem28";
            toolStripMenuItem28.Size = new Size(238, 22);
            toolStripMenuItem28.Text = "-> Player B";
            toolStripMenuItem28.Click += new EventHandler(toolStripMenuItem28_Click);
            // 
            // playlistNächstesToolStripMenuItem1
            // 
            playlistNächstesToolStripMenuItem1.Image = Resources._15;
            playlistNächstesToolStripMenuItem1.Name = "playlistNächstesToolStripMenuItem1";
            playlistNächstesToolStripMenuItem1.Size = new Size(238, 22);
            playlistNächstesToolStripMenuItem1.Text = "-> Playlist (Nächstes)";
            playlistNächstesToolStripMenuItem1.Click += new EventHandler(playlistNächstesToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem29
            // 
            toolStripMenuItem29.Image = Resources._01;
            toolStripMenuItem29.Name = "toolStripMenuItem29";
            toolStripMenuItem29.Size = new Size(238, 22);
            toolStripMenuItem29.Text = "Playliste leeren";
            toolStripMenuItem29.Click += new EventHandler(toolStripMenuItem29_Click);
            // 
            // toolStripMenuItem30
            // 
            toolStripMenuItem30.Image = Resources._04;
            toolStripMenuItem30.Name = "toolStripMenuItem30";
            toolStripMenuItem30.Size = new Size(238, 22);
            toolStripMenuItem30.Text = "ausgewählte(n) Titel entfernen ";
            toolStripMenuItem30.Click += new EventHandler(toolStripMenuItem30_Click);
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new Size(235, 6);
            // 
            // toolStripMenuItem31
            // 
            toolStripMenuItem31.Image = Resources._28;
            toolStripMenuItem31.Name = "toolStripMenuItem31";
            toolStripMenuItem31.Size = new Size(238, 22);
            toolStripMenuItem31.Text = "Song Infos editieren";
            toolStripMenuItem31.Click += new EventHandler(toolStripMenuItem31_Click);
            // 
            // toolStripSeparator10
            // 
            toolStripSeparator10.Name = "toolStripSeparator10";
            toolStripSeparator10.Size = new Size(235, 6);
            // 
            // savePlaylistToolStripMenuItem
            // 
            savePlaylistToolStripMenuItem.Image = Resources._45;
            savePlaylistToolStripMenuItem.Name = "savePlaylistToolStripMenuItem";
            savePlaylistToolStripMenuItem.Size = new Size(238, 22);
            savePlaylistToolStripMenuItem.Text = "Speichere Playlist";
            savePlaylistToolStripMenuItem.Click += new EventHandler(kButtonsavelist_Click);
            // 
            // loadListToolStripMenuItem
            // 
            loadListToolStripMenuItem.Image = Resources._29;
            loadListToolStripMenuItem.Name = "loadListToolStripMenuItem";
            loadListToolStripMenuItem.Size = new Size(238, 22);
            loadListToolStripMenuItem.Text = "Lade Playliste";
            loadListToolStripMenuItem.Click += new EventHandler(kButtonloadlist_Click);
            // 
            // extrasToolStripMenuItem1
            // 
            extrasToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
                m3UExportToolStripMenuItem});
            extrasToolStripMenuItem1.Image = Resources._41;
            extrasToolStripMenuItem1.Name = "extrasToolStripMenuItem1";
            extrasToolStripMenuItem1.Size = new Size(238, 22);
            extrasToolStripMenuItem1.Text = "Extras";
            // 
            // m3UExportToolStripMenuItem
            // 
            m3UExportToolStripMenuItem.Name = "m3UExportToolStripMenuItem";
            m3UExportToolStripMenuItem.Size = new Size(135, 22);
            m3UExportToolStripMenuItem.Text = "M3U Export";
            m3UExportToolStripMenuItem.Click += new EventHandler(m3UExportToolStripMenuItem_Click);
            // 
            // kopiereNachBrenntempToolStripMenuItem
            // 
            kopiereNachBrenntempToolStripMenuItem.Image = Resources.hot;
            kopiereNachBrenntempToolStripMenuItem.Name = "kopiereNachBrenntempToolStripMenuItem";
            kopiereNachBrenntempToolStripMenuItem.Size = new Size(238, 22);
            kopiereNachBrenntempToolStripMenuItem.Text = "kopiere nach Brenntemp";
            kopiereNachBrenntempToolStripMenuItem.Click += new EventHandler(kopiereNachBrenntempToolStripMenuItem_Click);
            // 
            // timer_drop
            // 
            timer_drop.Tick += new EventHandler(timer_drop_Tick);
            // 
            // timer_panelplay
            // 
            timer_panelplay.Interval = 40;
            timer_panelplay.Tick += new EventHandler(timer_panelplay_Tick);
            // 
            // cMSForm
            // 
            cMSForm.Font = new Font("Segoe UI", 9F);
            cMSForm.Items.AddRange(new ToolStripItem[] {
                settingsToolStripMenuItem,
                beendenToolStripMenuItem,
                zeigeWaveformToolStripMenuItem,
                waveformOptionenToolStripMenuItem,
                toolStripSeparator2,
                openAsioConfigToolStripMenuItem,
                farbenToolStripMenuItem,
                zeigeTooltipsToolStripMenuItem,
                aboutToolStripMenuItem,
                beendenToolStripMenuItem1});
            cMSForm.Name = "cMSForm";
            cMSForm.Size = new Size(160, 208);
            // 
            // settingsToolStripMenuItem
            // 
            settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                audioToolStripMenuItem,
                programmToolStripMenuItem,
                controllerToolStripMenuItem,
                tastatursteuerungToolStripMenuItem});
            settingsToolStripMenuItem.Image = (Image)resources.GetObject("settingsToolStripMenuItem.Image");
            settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            settingsToolStripMenuItem.Size = new Size(159, 22);
            settingsToolStripMenuItem.Text = "Settings";
            // 
            // audioToolStripMenuItem
            // 
            audioToolStripMenuItem.Image = (Image)resources.GetObject("audioToolStripMenuItem.Image");
            audioToolStripMenuItem.Name = "audioToolStripMenuItem";
            audioToolStripMenuItem.Size = new Size(170, 22);
            audioToolStripMenuItem.Text = "Audio";
            audioToolStripMenuItem.Click += new EventHandler(audioToolStripMenuItem1_Click);
            // 
            // programmToolStripMenuItem
            // 
            programmToolStripMenuItem.Image = (Image)resources.GetObject("programmToolStripMenuItem.Image");
            programmToolStripMenuItem.Name = "programmToolStripMenuItem";
            programmToolStripMenuItem.Size = new Size(170, 22);
            programmToolStripMenuItem.Text = "Programm";
            programmToolStripMenuItem.Click += new EventHandler(programmToolStripMenuItem1_Click);
            // 
            // controllerToolStripMenuItem
            // 
            controllerToolStripMenuItem.Image = (Image)resources.GetObject("controllerToolStripMenuItem.Image");
            controllerToolStripMenuItem.Name = "controllerToolStripMenuItem";
            controllerToolStripMenuItem.Size = new Size(170, 22);
            controllerToolStripMenuItem.Text = "Controller";
            controllerToolStripMenuItem.Click += new EventHandler(controllerToolStripMenuItem_Click);
            // 
            // tastatursteuerungToolStripMenuItem
            // 
            tastatursteuerungToolStripMenuItem.Name = "tastatursteuerungToolStripMenuItem";
            tastatursteuerungToolStripMenuItem.Size = new Size(170, 22);
            tastatursteuerungToolStripMenuItem.Text = "Tastatursteuerung";
            tastatursteuerungToolStripMenuItem.Click += new EventHandler(tastatursteuerungToolStripMenuItem_Click);
            // 
            // beendenToolStripMenuItem
            // 
            beendenToolStripMenuItem.Image = (Image)resources.GetObject("beendenToolStripMenuItem.Image");
            beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
            beendenToolStripMenuItem.Size = new Size(159, 22);
            beendenToolStripMenuItem.Text = "Speichern";
            beendenToolStripMenuItem.Click += new EventHandler(beendenToolStripMenuItem_Click);
            // 
            // zeigeWaveformToolStripMenuItem
            // 
            zeigeWaveformToolStripMenuItem.Image = (Image)resources.GetObject("zeigeWaveformToolStripMenuItem.Image");
            zeigeWaveformToolStripMenuItem.Name = "zeigeWaveformToolStripMenuItem";
            zeigeWaveformToolStripMenuItem.Size = new Size(159, 22);
            zeigeWaveformToolStripMenuItem.Text = "zeige Waveform";
            zeigeWaveformToolStripMenuItem.Click += new EventHandler(zeigeWaveformToolStripMenuItem_Click);
            // 
            // waveformOptionenToolStripMenuItem
            // 
            waveformOptionenToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                zentriertToolStripMenuItem,
                halbiertToolStripMenuItem});
            waveformOptionenToolStripMenuItem.Name = "waveformOptionenToolStripMenuItem";
            waveformOptionenToolStripMenuItem.Size = new Size(159, 22);
            waveformOptionenToolStripMenuItem.Text = "Waveform Style";
            // 
            // zentriertToolStripMenuItem
            // 
            zentriertToolStripMenuItem.Image = Resources._08;
            zentriertToolStripMenuItem.Name = "zentriertToolStripMenuItem";
            zentriertToolStripMenuItem.Size = new Size(117, 22);
            zentriertToolStripMenuItem.Text = "zentriert";
            zentriertToolStripMenuItem.Click += new EventHandler(zentriertToolStripMenuItem_Click);
            // 
            // halbiertToolStripMenuItem
            // 
            halbiertToolStripMenuItem.Name = "halbiertToolStripMenuItem";
            halbiertToolStripMenuItem.Size = new Size(117, 22);
            halbiertToolStripMenuItem.Text = "halbiert";
            halbiertToolStripMenuItem.Click += new EventHandler(halbiertToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(156, 6);
            // 
            // openAsioConfigToolStripMenuItem
            // 
            openAsioConfigToolStripMenuItem.Name = "openAsioConfigToolStripMenuItem";
            openAsioConfigToolStripMenuItem.Size = new Size(159, 22);
            openAsioConfigToolStripMenuItem.Text = "Asio Config";
            openAsioConfigToolStripMenuItem.Click += new EventHandler(openAsioConfigToolStripMenuItem_Click);
            // 
            // farbenToolStripMenuItem
            // 
            farbenToolStripMenuItem.Name = "farbenToolStripMenuItem";
            farbenToolStripMenuItem.Size = new Size(159, 22);
            farbenToolStripMenuItem.Text = "Designer";
            farbenToolStripMenuItem.Click += new EventHandler(farbenToolStripMenuItem_Click);
            // 
            // zeigeTooltipsToolStripMenuItem
            // 
            zeigeTooltipsToolStripMenuItem.Name = "zeigeTooltipsToolStripMenuItem";
            zeigeTooltipsToolStripMenuItem.Size = new Size(159, 22);
            zeigeTooltipsToolStripMenuItem.Text = "Zeige Tooltips";
            zeigeTooltipsToolStripMenuItem.Click += new EventHandler(zeigeTooltipsToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Image = (Image)resources.GetObject("aboutToolStripMenuItem.Image");
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new Size(159, 22);
            aboutToolStripMenuItem.Text = "About";
            aboutToolStripMenuItem.Click += new EventHandler(aboutToolStripMenuItem_Click);
            // 
            // beendenToolStripMenuItem1
            // 
            beendenToolStripMenuItem1.Image = (Image)resources.GetObject("beendenToolStripMenuItem1.Image");
            beendenToolStripMenuItem1.Name = "beendenToolStripMenuItem1";
            beendenToolStripMenuItem1.Size = new Size(159, 22);
            beendenToolStripMenuItem1.Text = "Beenden";
            beendenToolStripMenuItem1.Click += new EventHandler(beendenToolStripMenuItem1_Click);
            // 
            // timer_fade
            // 
            timer_fade.Interval = 50;
            timer_fade.Tick += new EventHandler(timer_fade_Tick);
            // 
            // saveToolStripMenuItem
            // 
            saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            saveToolStripMenuItem.Size = new Size(32, 19);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(149, 6);
            // 
            // timerEingabe
            // 
            timerEingabe.Interval = 1000;
            timerEingabe.Tick += new EventHandler(timerEingabe_Tick);
            // 
            // timerBild
            // 
            timerBild.Tick += new EventHandler(timerBild_Tick);
            // 
            // kryptonButton3
            // 
            kryptonButton3.Location = new Point(24, 177);
            kryptonButton3.Name = "kryptonButton3";
            kryptonButton3.Size = new Size(106, 25);
            kryptonButton3.TabIndex = 93;
            kryptonButton3.Values.Text = "Play";
            // 
            // kryptonLabel2
            // 
            kryptonLabel2.Location = new Point(9, 14);
            kryptonLabel2.Name = "kryptonLabel2";
            kryptonLabel2.Size = new Size(106, 24);
            kryptonLabel2.StateCommon.ShortText.Font = new Font("Impact", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            kryptonLabel2.TabIndex = 0;
            kryptonLabel2.Values.Text = "kryptonLabel2";
            // 
            // cmsCover
            // 
            cmsCover.Font = new Font("Segoe UI", 9F);
            cmsCover.Items.AddRange(new ToolStripItem[] {
                ersatzBildAuswählenToolStripMenuItem,
                ersatzBildZurüclSetzenToolStripMenuItem});
            cmsCover.Name = "cmsFade";
            cmsCover.Size = new Size(202, 48);
            // 
            // ersatzBildAuswählenToolStripMenuItem
            // 
            ersatzBildAuswählenToolStripMenuItem.Name = "ersatzBildAuswählenToolStripMenuItem";
            ersatzBildAuswählenToolStripMenuItem.Size = new Size(201, 22);
            ersatzBildAuswählenToolStripMenuItem.Text = "Ersatz Bild auswählen";
            ersatzBildAuswählenToolStripMenuItem.Click += new EventHandler(ersatzBildAuswählenToolStripMenuItem_Click);
            // 
            // ersatzBildZurüclSetzenToolStripMenuItem
            // 
            ersatzBildZurüclSetzenToolStripMenuItem.Name = "ersatzBildZurüclSetzenToolStripMenuItem";
            ersatzBildZurüclSetzenToolStripMenuItem.Size = new Size(201, 22);
            ersatzBildZurüclSetzenToolStripMenuItem.Text = "Ersatz Bild zurück setzen";
            ersatzBildZurüclSetzenToolStripMenuItem.Click += new EventHandler(ersatzBildZurüclSetzenToolStripMenuItem_Click);
            // 
            // cmsFade
            // 
            cmsFade.Font = new Font("Segoe UI", 9F);
            cmsFade.Items.AddRange(new ToolStripItem[] {
                toolStripMenuItem1,
                startePlayerBeiFadeInToolStripMenuItem,
                fadestyleToolStripMenuItem});
            cmsFade.Name = "cmsFade";
            cmsFade.Size = new Size(200, 70);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(199, 22);
            toolStripMenuItem1.Text = "Reset";
            toolStripMenuItem1.Click += new EventHandler(toolStripMenuItem1_Click);
            // 
            // startePlayerBeiFadeInToolStripMenuItem
            // 
            startePlayerBeiFadeInToolStripMenuItem.Name = "startePlayerBeiFadeInToolStripMenuItem";
            startePlayerBeiFadeInToolStripMenuItem.Size = new Size(199, 22);
            startePlayerBeiFadeInToolStripMenuItem.Text = "Starte Player bei Fade In";
            startePlayerBeiFadeInToolStripMenuItem.Click += new EventHandler(startePlayerBeiFadeInToolStripMenuItem_Click);
            // 
            // fadestyleToolStripMenuItem
            // 
            fadestyleToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                style1ToolStripMenuItem,
                style2ToolStripMenuItem,
                style3ToolStripMenuItem,
                userToolStripMenuItem});
            fadestyleToolStripMenuItem.Name = "fadestyleToolStripMenuItem";
            fadestyleToolStripMenuItem.Size = new Size(199, 22);
            fadestyleToolStripMenuItem.Text = "Fadestyle";
            // 
            // style1ToolStripMenuItem
            // 
            style1ToolStripMenuItem.Image = Resources.fade1;
            style1ToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            style1ToolStripMenuItem.Name = "style1ToolStripMenuItem";
            style1ToolStripMenuItem.Size = new Size(113, 22);
            style1ToolStripMenuItem.Tag = "1";
            style1ToolStripMenuItem.Text = "Style1";
            style1ToolStripMenuItem.Click += new EventHandler(style1ToolStripMenuItem_Click);
            // 
            // style2ToolStripMenuItem
            // 
            style2ToolStripMenuItem.Image = Resources.fade2;
            style2ToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            style2ToolStripMenuItem.Name = "style2ToolStripMenuItem";
            style2ToolStripMenuItem.Size = new Size(113, 22);
            style2ToolStripMenuItem.Tag = "2";
            style2ToolStripMenuItem.Text = "Style2";
            style2ToolStripMenuItem.Click += new EventHandler(style1ToolStripMenuItem_Click);
            // 
            // style3ToolStripMenuItem
            // 
            style3ToolStripMenuItem.Image = Resources.fade3;
            style3ToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            style3ToolStripMenuItem.Name = "style3ToolStripMenuItem";
            style3ToolStripMenuItem.Size = new Size(113, 22);
            style3ToolStripMenuItem.Tag = "3";
            style3ToolStripMenuItem.Text = "Style3";
            style3ToolStripMenuItem.Click += new EventHandler(style1ToolStripMenuItem_Click);
            // 
            // userToolStripMenuItem
            // 
            userToolStripMenuItem.Image = Resources.mouse_hand_1_;
            userToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            userToolStripMenuItem.Name = "userToolStripMenuItem";
            userToolStripMenuItem.Size = new Size(113, 22);
            userToolStripMenuItem.Tag = "4";
            userToolStripMenuItem.Text = "User";
            userToolStripMenuItem.Click += new EventHandler(style1ToolStripMenuItem_Click);
            // 
            // cmsAnsichtDatei
            // 
            cmsAnsichtDatei.AllowDrop = true;
            cmsAnsichtDatei.Font = new Font("Segoe UI", 9F);
            cmsAnsichtDatei.Items.AddRange(new ToolStripItem[] {
                interpretToolStripMenuItem,
                titelToolStripMenuItem,
                albumToolStripMenuItem,
                jahrToolStripMenuItem,
                genreToolStripMenuItem,
                bPMToolStripMenuItem,
                kommentarToolStripMenuItem,
                subtitleToolStripMenuItem,
                trackToolStripMenuItem,
                nummertoolStripMenuItem,
                ratingToolStripMenuItem1,
                bitrateToolStripMenuItem1,
                keyToolStripMenuItem1,
                coverToolStripMenuItem1,
                toolStripSeparator7,
                erweitertToolStripMenuItem});
            cmsAnsichtDatei.Name = "cmsAnsicht";
            cmsAnsichtDatei.Size = new Size(138, 340);
            cmsAnsichtDatei.ItemClicked += new ToolStripItemClickedEventHandler(cmsAnsicht_ItemClicked);
            // 
            // interpretToolStripMenuItem
            // 
            interpretToolStripMenuItem.Name = "interpretToolStripMenuItem";
            interpretToolStripMenuItem.Size = new Size(137, 22);
            interpretToolStripMenuItem.Text = "Interpret";
            // 
            // titelToolStripMenuItem
            // 
            titelToolStripMenuItem.Name = "titelToolStripMenuItem";
            titelToolStripMenuItem.Size = new Size(137, 22);
            titelToolStripMenuItem.Text = "Titel";
            // 
            // albumToolStripMenuItem
            // 
            albumToolStripMenuItem.Name = "albumToolStripMenuItem";
            albumToolStripMenuItem.Size = new Size(137, 22);
            albumToolStripMenuItem.Text = "Album";
            // 
            // jahrToolStripMenuItem
            // 
            jahrToolStripMenuItem.Name = "jahrToolStripMenuItem";
            jahrToolStripMenuItem.Size = new Size(137, 22);
            jahrToolStripMenuItem.Text = "Jahr";
            // 
            // genreToolStripMenuItem
            // 
            genreToolStripMenuItem.Name = "genreToolStripMenuItem";
            genreToolStripMenuItem.Size = new Size(137, 22);
            genreToolStripMenuItem.Text = "Genre";
            // 
            // bPMToolStripMenuItem
            // 
            bPMToolStripMenuItem.Name = "bPMToolStripMenuItem";
            bPMToolStripMenuItem.Size = new Size(137, 22);
            bPMToolStripMenuItem.Text = "BPM";
            // 
            // kommentarToolStripMenuItem
            // 
            kommentarToolStripMenuItem.Name = "kommentarToolStripMenuItem";
            kommentarToolStripMenuItem.Size = new Size(137, 22);
            kommentarToolStripMenuItem.Text = "Kommentar";
            // 
            // subtitleToolStripMenuItem
            // 
            subtitleToolStripMenuItem.Name = "subtitleToolStripMenuItem";
            subtitleToolStripMenuItem.Size = new Size(137, 22);
            subtitleToolStripMenuItem.Text = "Subtitle";
            // 
            // trackToolStripMenuItem
            // 
            trackToolStripMenuItem.Name = "trackToolStripMenuItem";
            trackToolStripMenuItem.Size = new Size(137, 22);
            trackToolStripMenuItem.Text = "Track";
            // 
            // nummertoolStripMenuItem
            // 
            nummertoolStripMenuItem.Name = "nummertoolStripMenuItem";
            nummertoolStripMenuItem.Size = new Size(137, 22);
            nummertoolStripMenuItem.Text = "Nummer";
            // 
            // ratingToolStripMenuItem1
            // 
            ratingToolStripMenuItem1.Name = "ratingToolStripMenuItem1";
            ratingToolStripMenuItem1.Size = new Size(137, 22);
            ratingToolStripMenuItem1.Text = "Rating";
            // 
            // bitrateToolStripMenuItem1
            // 
            bitrateToolStripMenuItem1.Name = "bitrateToolStripMenuItem1";
            bitrateToolStripMenuItem1.Size = new Size(137, 22);
            bitrateToolStripMenuItem1.Text = "Bitrate";
            // 
            // keyToolStripMenuItem1
            // 
            keyToolStripMenuItem1.Name = "keyToolStripMenuItem1";
            keyToolStripMenuItem1.Size = new Size(137, 22);
            keyToolStripMenuItem1.Text = "Key";
            // 
            // coverToolStripMenuItem1
            // 
            coverToolStripMenuItem1.Name = "coverToolStripMenuItem1";
            coverToolStripMenuItem1.Size = new Size(137, 22);
            coverToolStripMenuItem1.Text = "Cover";
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new Size(134, 6);
            // 
            // erweitertToolStripMenuItem
            // 
            erweitertToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                aktuelleSortierungAlsToolStripMenuItem});
            erweitertToolStripMenuItem.Name = "erweitertToolStripMenuItem";
            erweitertToolStripMenuItem.Size = new Size(137, 22);
            erweitertToolStripMenuItem.Text = "Erweitert";
            // 
            // aktuelleSortierungAlsToolStripMenuItem
            // 
            aktuelleSortierungAlsToolStripMenuItem.Name = "aktuelleSortierungAlsToolStripMenuItem";
            aktuelleSortierungAlsToolStripMenuItem.Size = new Size(293, 22);
            aktuelleSortierungAlsToolStripMenuItem.Text = "Aktuelle Sortierung als Standard festlegen";
            aktuelleSortierungAlsToolStripMenuItem.Click += new EventHandler(aktuelleSortierungAlsToolStripMenuItem_Click);
            // 
            // cmsAnsichtPlay
            // 
            cmsAnsichtPlay.AllowDrop = true;
            cmsAnsichtPlay.Font = new Font("Segoe UI", 9F);
            cmsAnsichtPlay.Items.AddRange(new ToolStripItem[] {
                interprettoolStripMenuItem4,
                titeltoolStripMenuItem5,
                albumtoolStripMenuItem6,
                jahrtoolStripMenuItem7,
                genretoolStripMenuItem8,
                bpmtoolStripMenuItem9,
                kommentartoolStripMenuItem10,
                subtitletoolStripMenuItem11,
                tracktoolStripMenuItem12,
                nummertoolStripMenuItem4,
                ratingToolStripMenuItem,
                bitrateToolStripMenuItem,
                keyToolStripMenuItem,
                coverToolStripMenuItem});
            cmsAnsichtPlay.Name = "cmsAnsicht";
            cmsAnsichtPlay.Size = new Size(138, 312);
            cmsAnsichtPlay.ItemClicked += new ToolStripItemClickedEventHandler(cmsAnsichtPlay_ItemClicked);
            // 
            // interprettoolStripMenuItem4
            // 
            interprettoolStripMenuItem4.Name = "interprettoolStripMenuItem4";
            interprettoolStripMenuItem4.Size = new Size(137, 22);
            interprettoolStripMenuItem4.Text = "Interpret";
            // 
            // titeltoolStripMenuItem5
            // 
            titeltoolStripMenuItem5.Name = "titeltoolStripMenuItem5";
            titeltoolStripMenuItem5.Size = new Size(137, 22);
            titeltoolStripMenuItem5.Text = "Titel";
            // 
            // albumtoolStripMenuItem6
            // 
            albumtoolStripMenuItem6.Name = "albumtoolStripMenuItem6";
            albumtoolStripMenuItem6.Size = new Size(137, 22);
            albumtoolStripMenuItem6.Text = "Album";
            // 
            // jahrtoolStripMenuItem7
            // 
            jahrtoolStripMenuItem7.Name = "jahrtoolStripMenuItem7";
            jahrtoolStripMenuItem7.Size = new Size(137, 22);
            jahrtoolStripMenuItem7.Text = "Jahr";
            // 
            // genretoolStripMenuItem8
            // 
            genretoolStripMenuItem8.Name = "genretoolStripMenuItem8";
            genretoolStripMenuItem8.Size = new Size(137, 22);
            genretoolStripMenuItem8.Text = "Genre";
            // 
            // bpmtoolStripMenuItem9
            // 
            bpmtoolStripMenuItem9.Name = "bpmtoolStripMenuItem9";
            bpmtoolStripMenuItem9.Size = new Size(137, 22);
            bpmtoolStripMenuItem9.Text = "BPM";
            // 
            // kommentartoolStripMenuItem10
            // 
            kommentartoolStripMenuItem10.Name = "kommentartoolStripMenuItem10";
            kommentartoolStripMenuItem10.Size = new Size(137, 22);
            kommentartoolStripMenuItem10.Text = "Kommentar";
            // 
            // subtitletoolStripMenuItem11
            // 
            subtitletoolStripMenuItem11.Name = "subtitletoolStripMenuItem11";
            subtitletoolStripMenuItem11.Size = new Size(137, 22);
            subtitletoolStripMenuItem11.Text = "Subtitle";
            // 
            // tracktoolStripMenuItem12
            // 
            tracktoolStripMenuItem12.Name = "tracktoolStripMenuItem12";
            tracktoolStripMenuItem12.Size = new Size(137, 22);
            tracktoolStripMenuItem12.Text = "Track";
            // 
            // nummertoolStripMenuItem4
            // 
            nummertoolStripMenuItem4.Name = "nummertoolStripMenuItem4";
            nummertoolStripMenuItem4.Size = new Size(137, 22);
            nummertoolStripMenuItem4.Text = "Nummer";
            // 
            // ratingToolStripMenuItem
            // 
            ratingToolStripMenuItem.Name = "ratingToolStripMenuItem";
            ratingToolStripMenuItem.Size = new Size(137, 22);
            ratingToolStripMenuItem.Text = "Rating";
            // 
            // bitrateToolStripMenuItem
            // 
            bitrateToolStripMenuItem.Name = "bitrateToolStripMenuItem";
            bitrateToolStripMenuItem.Size = new Size(137, 22);
            bitrateToolStripMenuItem.Text = "Bitrate";
            // 
            // keyToolStripMenuItem
            // 
            keyToolStripMenuItem.Name = "keyToolStripMenuItem";
            keyToolStripMenuItem.Size = new Size(137, 22);
            keyToolStripMenuItem.Text = "Key";
            // 
            // coverToolStripMenuItem
            // 
            coverToolStripMenuItem.Name = "coverToolStripMenuItem";
            coverToolStripMenuItem.Size = new Size(137, 22);
            coverToolStripMenuItem.Text = "Cover";
            // 
            // cmsSearch
            // 
            cmsSearch.Font = new Font("Segoe UI", 9F);
            cmsSearch.Items.AddRange(new ToolStripItem[] {
                toolStripMenuItem4,
                toolStripMenuItem5,
                toolStripMenuItem6,
                toolStripMenuItem7,
                toolStripMenuItem8,
                toolStripMenuItem9,
                toolStripMenuItem10,
                toolStripMenuItem11,
                toolStripMenuItem12,
                bPMToolStripMenuItem1});
            cmsSearch.Name = "cmsSearch";
            cmsSearch.Size = new Size(157, 224);
            cmsSearch.ItemClicked += new ToolStripItemClickedEventHandler(cmsSearch_ItemClicked);
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new Size(156, 22);
            toolStripMenuItem4.Text = "Alles";
            // 
            // toolStripMenuItem5
            // 
            toolStripMenuItem5.Name = "toolStripMenuItem5";
            toolStripMenuItem5.Size = new Size(156, 22);
            toolStripMenuItem5.Text = "Interpret + Titel";
            // 
            // toolStripMenuItem6
            // 
            toolStripMenuItem6.Name = "toolStripMenuItem6";
            toolStripMenuItem6.Size = new Size(156, 22);
            toolStripMenuItem6.Text = "Interpret";
            // 
            // toolStripMenuItem7
            // 
            toolStripMenuItem7.Name = "toolStripMenuItem7";
            toolStripMenuItem7.Size = new Size(156, 22);
            toolStripMenuItem7.Text = "Titel";
            // 
            // toolStripMenuItem8
            // 
            toolStripMenuItem8.Name = "toolStripMenuItem8";
            toolStripMenuItem8.Size = new Size(156, 22);
            toolStripMenuItem8.Text = "Album";
            // 
            // toolStripMenuItem9
            // 
            toolStripMenuItem9.Name = "toolStripMenuItem9";
            toolStripMenuItem9.Size = new Size(156, 22);
            toolStripMenuItem9.Text = "Genre";
            // 
            // toolStripMenuItem10
            // 
            toolStripMenuItem10.Name = "toolStripMenuItem10";
            toolStripMenuItem10.Size = new Size(156, 22);
            toolStripMenuItem10.Text = "Jahr";
            // 
            // toolStripMenuItem11
            // 
            toolStripMenuItem11.Name = "toolStripMenuItem11";
            toolStripMenuItem11.Size = new Size(156, 22);
            toolStripMenuItem11.Text = "Kommentar";
            // 
            // toolStripMenuItem12
            // 
            toolStripMenuItem12.Name = "toolStripMenuItem12";
            toolStripMenuItem12.Size = new Size(156, 22);
            toolStripMenuItem12.Text = "Subtitle";
            // 
            // bPMToolStripMenuItem1
            // 
            bPMToolStripMenuItem1.Name = "bPMToolStripMenuItem1";
            bPMToolStripMenuItem1.Size = new Size(156, 22);
            bPMToolStripMenuItem1.Text = "BPM";
            // 
            // cmsCue2
            // 
            cmsCue2.Font = new Font("Segoe UI", 9F);
            cmsCue2.Items.AddRange(new ToolStripItem[] {
                positionAlsCueSetzenToolStripMenuItem1,
                toolStripMenuItem15});
            cmsCue2.Name = "cmsFade";
            cmsCue2.Size = new Size(252, 48);
            // 
            // positionAlsCueSetzenToolStripMenuItem1
            // 
            positionAlsCueSetzenToolStripMenuItem1.Name = "positionAlsCueSetzenToolStripMenuItem1";
            positionAlsCueSetzenToolStripMenuItem1.Size = new Size(251, 22);
            positionAlsCueSetzenToolStripMenuItem1.Text = "Position als Cue setzen";
            // 
            // toolStripMenuItem15
            // 
            toolStripMenuItem15.Name = "toolStripMenuItem15";
            toolStripMenuItem15.Size = new Size(251, 22);
            toolStripMenuItem15.Text = "aktuellen Cue Punkt zurücksetzen";
            // 
            // timerScratch1
            // 
            timerScratch1.Interval = 50;
            timerScratch1.Tick += new EventHandler(timerScratch1_Tick);
            // 
            // cmsPlaylistBrowser
            // 
            cmsPlaylistBrowser.Font = new Font("Segoe UI", 9F);
            cmsPlaylistBrowser.Items.AddRange(new ToolStripItem[] {
                toolStripMenuItem32,
                toolStripMenuItem33,
                extrasToolStripMenuItem2});
            cmsPlaylistBrowser.Name = "cmsFade";
            cmsPlaylistBrowser.Size = new Size(192, 70);
            // 
            // toolStripMenuItem32
            // 
            toolStripMenuItem32.Image = Resources._281;
            toolStripMenuItem32.Name = "toolStripMenuItem32";
            toolStripMenuItem32.Size = new Size(191, 22);
            toolStripMenuItem32.Text = "Playliste umbenennen";
            toolStripMenuItem32.Click += new EventHandler(toolStripMenuItem32_Click);
            // 
            // toolStripMenuItem33
            // 
            toolStripMenuItem33.Image = Resources._01;
            toolStripMenuItem33.Name = "toolStripMenuItem33";
            toolStripMenuItem33.Size = new Size(191, 22);
            toolStripMenuItem33.Text = "Playliste löschen";
            toolStripMenuItem33.Click += new EventHandler(toolStripMenuItem33_Click);
            // 
            // extrasToolStripMenuItem2
            // 
            extrasToolStripMenuItem2.DropDownItems.AddRange(new ToolStripItem[] {
                m3UExportToolStripMenuItem1});
            extrasToolStripMenuItem2.Image = Resources._41;
            extrasToolStripMenuItem2.Name = "extrasToolStripMenuItem2";
            extrasToolStripMenuItem2.Size = new Size(191, 22);
            extrasToolStripMenuItem2.Text = "Extras";
            // 
            // m3UExportToolStripMenuItem1
            // 
            m3UExportToolStripMenuItem1.Name = "m3UExportToolStripMenuItem1";
            m3UExportToolStripMenuItem1.Size = new Size(135, 22);
            m3UExportToolStripMenuItem1.Text = "M3U Export";
            m3UExportToolStripMenuItem1.Click += new EventHandler(m3UExportToolStripMenuItem1_Click);
            // 
            // tTipCross
            // 
            tTipCross.Active = false;
            tTipCross.BackColor = Color.Maroon;
            tTipCross.ForeColor = Color.White;
            tTipCross.IsBalloon = true;
            tTipCross.Tag = "Crossfader";
            // 
            // tBarFadetime
            // 
            tBarFadetime.AutoSize = false;
            tBarFadetime.BackColor = SystemColors.MenuText;
            tBarFadetime.BackStyle = PaletteBackStyle.ButtonStandalone;
            tBarFadetime.DrawBackground = true;
            tBarFadetime.Location = new Point(231, 56);
            tBarFadetime.Margin = new Padding(0);
            tBarFadetime.Maximum = 199;
            tBarFadetime.Minimum = 1;
            tBarFadetime.Name = "tBarFadetime";
            tBarFadetime.RightToLeft = RightToLeft.No;
            tBarFadetime.Size = new Size(62, 17);
            tBarFadetime.TabIndex = 136;
            tBarFadetime.TickFrequency = 20;
            tBarFadetime.TickStyle = TickStyle.None;
            tTipCross.SetToolTip(tBarFadetime, "Fadetime");
            tBarFadetime.TrackBarSize = PaletteTrackBarSize.Small;
            tBarFadetime.Value = 20;
            tBarFadetime.MouseLeave += new EventHandler(tBarFadetime_MouseLeave);
            tBarFadetime.ValueChanged += new EventHandler(tBarFadetime_ValueChanged);
            tBarFadetime.MouseEnter += new EventHandler(tBarFadetime_MouseEnter);
            // 
            // tbCross
            // 
            tbCross.AutoSize = false;
            tbCross.BackColor = SystemColors.MenuText;
            tbCross.BackStyle = PaletteBackStyle.ButtonStandalone;
            tbCross.DrawBackground = true;
            tbCross.Location = new Point(74, 81);
            tbCross.Margin = new Padding(0);
            tbCross.Maximum = 200;
            tbCross.Name = "tbCross";
            tbCross.RightToLeft = RightToLeft.No;
            tbCross.Size = new Size(148, 20);
            tbCross.TabIndex = 131;
            tbCross.TickFrequency = 20;
            tbCross.TickStyle = TickStyle.None;
            tTipCross.SetToolTip(tbCross, "Crossfader");
            tbCross.Value = 100;
            tbCross.ValueChanged += new EventHandler(tbCross_ValueChanged);
            tbCross.MouseDown += new MouseEventHandler(tbCross_MouseDown);
            // 
            // kButtonfade
            // 
            kButtonfade.Location = new Point(70, 57);
            kButtonfade.Name = "kButtonfade";
            kButtonfade.Size = new Size(156, 22);
            kButtonfade.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            kButtonfade.StateCommon.Border.Rounding = 6;
            kButtonfade.TabIndex = 73;
            tTipCross.SetToolTip(kButtonfade, "Mousewheel -> Fadetime");
            kButtonfade.Values.Text = "Fade";
            kButtonfade.MouseLeave += new EventHandler(kButtonfade_MouseLeave);
            kButtonfade.Click += new EventHandler(kButtonfade_Click);
            kButtonfade.MouseEnter += new EventHandler(kButtonfade_MouseEnter);
            // 
            // cmsRating
            // 
            cmsRating.BackgroundImageLayout = ImageLayout.None;
            cmsRating.Font = new Font("Microsoft Sans Serif", 8.25F);
            cmsRating.Items.AddRange(new ToolStripItem[] {
                rate10,
                rate9,
                rate8,
                rate7,
                rate6,
                rate5,
                rate4,
                rate3,
                rate2,
                rate1,
                rate0});
            cmsRating.Name = "contextMenuStrip1";
            cmsRating.ShowCheckMargin = true;
            cmsRating.Size = new Size(132, 246);
            // 
            // rate10
            // 
            rate10.DisplayStyle = ToolStripItemDisplayStyle.Image;
            rate10.Image = (Image)resources.GetObject("rate10.Image");
            rate10.ImageScaling = ToolStripItemImageScaling.None;
            rate10.Name = "rate10";
            rate10.Size = new Size(131, 22);
            rate10.Tag = "10";
            rate10.Click += new EventHandler(rate10_Click);
            // 
            // rate9
            // 
            rate9.DisplayStyle = ToolStripItemDisplayStyle.Image;
            rate9.Image = (Image)resources.GetObject("rate9.Image");
            rate9.ImageAlign = ContentAlignment.MiddleRight;
            rate9.ImageScaling = ToolStripItemImageScaling.None;
            rate9.Name = "rate9";
            rate9.Size = new Size(131, 22);
            rate9.Tag = "9";
            rate9.Click += new EventHandler(rate10_Click);
            // 
            // rate8
            // 
            rate8.DisplayStyle = ToolStripItemDisplayStyle.Image;
            rate8.Image = (Image)resources.GetObject("rate8.Image");
            rate8.ImageScaling = ToolStripItemImageScaling.None;
            rate8.Name = "rate8";
            rate8.Size = new Size(131, 22);
            rate8.Tag = "8";
            rate8.Click += new EventHandler(rate10_Click);
            // 
            // rate7
            // 
            rate7.DisplayStyle = ToolStripItemDisplayStyle.Image;
            rate7.Image = (Image)resources.GetObject("rate7.Image");
            rate7.ImageScaling = ToolStripItemImageScaling.None;
            rate7.Name = "rate7";
            rate7.Size = new Size(131, 22);
            rate7.Tag = "7";
            rate7.Click += new EventHandler(rate10_Click);
            // 
            // rate6
            // 
            rate6.DisplayStyle = ToolStripItemDisplayStyle.Image;
            rate6.Image = (Image)resources.GetObject("rate6.Image");
            rate6.ImageScaling = ToolStripItemImageScaling.None;
            rate6.Name = "rate6";
            rate6.Size = new Size(131, 22);
            rate6.Tag = "6";
            rate6.Click += new EventHandler(rate10_Click);
            // 
            // rate5
            // 
            rate5.DisplayStyle = ToolStripItemDisplayStyle.Image;
            rate5.Image = (Image)resources.GetObject("rate5.Image");
            rate5.ImageScaling = ToolStripItemImageScaling.None;
            rate5.Name = "rate5";
            rate5.Size = new Size(131, 22);
            rate5.Tag = "5";
            rate5.Click += new EventHandler(rate10_Click);
            // 
            // rate4
            // 
            rate4.DisplayStyle = ToolStripItemDisplayStyle.Image;
            rate4.Image = (Image)resources.GetObject("rate4.Image");
            rate4.ImageScaling = ToolStripItemImageScaling.None;
            rate4.Name = "rate4";
            rate4.Size = new Size(131, 22);
            rate4.Tag = "4";
            rate4.Click += new EventHandler(rate10_Click);
            // 
            // rate3
            // 
            rate3.DisplayStyle = ToolStripItemDisplayStyle.Image;
            rate3.Image = (Image)resources.GetObject("rate3.Image");
            rate3.ImageScaling = ToolStripItemImageScaling.None;
            rate3.Name = "rate3";
            rate3.Size = new Size(131, 22);
            rate3.Tag = "3";
            rate3.Click += new EventHandler(rate10_Click);
            // 
            // rate2
            // 
            rate2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            rate2.Image = (Image)resources.GetObject("rate2.Image");
            rate2.ImageScaling = ToolStripItemImageScaling.None;
            rate2.Name = "rate2";
            rate2.Size = new Size(131, 22);
            rate2.Tag = "2";
            rate2.Click += new EventHandler(rate10_Click);
            // 
            // rate1
            // 
            rate1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            rate1.Image = (Image)resources.GetObject("rate1.Image");
            rate1.ImageScaling = ToolStripItemImageScaling.None;
            rate1.Name = "rate1";
            rate1.Size = new Size(131, 22);
            rate1.Tag = "1";
            rate1.Click += new EventHandler(rate10_Click);
            // 
            // rate0
            // 
            rate0.DisplayStyle = ToolStripItemDisplayStyle.Image;
            rate0.Image = (Image)resources.GetObject("rate0.Image");
            rate0.ImageScaling = ToolStripItemImageScaling.None;
            rate0.Name = "rate0";
            rate0.Size = new Size(131, 22);
            rate0.Tag = "0";
            rate0.Click += new EventHandler(rate10_Click);
            // 
            // cmsRatingPlay
            // 
            cmsRatingPlay.BackgroundImageLayout = ImageLayout.None;
            cmsRatingPlay.Font = new Font("Microsoft Sans Serif", 8.25F);
            cmsRatingPlay.Items.AddRange(new ToolStripItem[] {
                toolStripMenuItem16,
                toolStripMenuItem17,
                toolStripMenuItem18,
                toolStripMenuItem19,
                toolStripMenuItem20,
                toolStripMenuItem21,
                toolStripMenuItem22,
                toolStripMenuItem23,
                toolStripMenuItem24,
                toolStripMenuItem25,
                toolStripMenuItem26});
            cmsRatingPlay.Name = "contextMenuStrip1";
            cmsRatingPlay.ShowCheckMargin = true;
            cmsRatingPlay.Size = new Size(132, 246);
            // 
            // toolStripMenuItem16
            // 
            toolStripMenuItem16.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripMenuItem16.Image = (Image)resources.GetObject("toolStripMenuItem16.Image");
            toolStripMenuItem16.ImageScaling = ToolStripItemImageScaling.None;
            toolStripMenuItem16.Name = "toolStripMenuItem16";
            toolStripMenuItem16.Size = new Size(131, 22);
            toolStripMenuItem16.Tag = "10";
            toolStripMenuItem16.Click += new EventHandler(toolStripMenuItem16_Click);
            // 
            // toolStripMenuItem17
            // 
            toolStripMenuItem17.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripMenuItem17.Image = (Image)resources.GetObject("toolStripMenuItem17.Image");
            toolStripMenuItem17.ImageAlign = ContentAlignment.MiddleRight;
            toolStripMenuItem17.ImageScaling = ToolStripItemImageScaling.None;
            toolStripMenuItem17.Name = "toolStripMenuItem17";
            toolStripMenuItem17.Size = new Size(131, 22);
            toolStripMenuItem17.Tag = "9";
            toolStripMenuItem17.Click += new EventHandler(toolStripMenuItem16_Click);
            // 
            // toolStripMenuItem18
            // 
            toolStripMenuItem18.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripMenuItem18.Image = (Image)resources.GetObject("toolStripMenuItem18.Image");
            toolStripMenuItem18.ImageScaling = ToolStripItemImageScaling.None;
            toolStripMenuItem18.Name = "toolStripMenuItem18";
            toolStripMenuItem18.Size = new Size(131, 22);
            toolStripMenuItem18.Tag = "8";
            toolStripMenuItem18.Click += new EventHandler(toolStripMenuItem16_Click);
            // 
            // toolStripMenuItem19
            // 
            toolStripMenuItem19.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripMenuItem19.Image = (Image)resources.GetObject("toolStripMenuItem19.Image");
            toolStripMenuItem19.ImageScaling = ToolStripItemImageScaling.None;
            toolStripMenuItem19.Name = "toolStripMenuItem19";
            toolStripMenuItem19.Size = new Size(131, 22);
            toolStripMenuItem19.Tag = "7";
            toolStripMenuItem19.Click += new EventHandler(toolStripMenuItem16_Click);
            // 
            // toolStripMenuItem20
            // 
            toolStripMenuItem20.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripMenuItem20.Image = (Image)resources.GetObject("toolStripMenuItem20.Image");
            toolStripMenuItem20.ImageScaling = ToolStripItemImageScaling.None;
            toolStripMenuItem20.Name = "toolStripMenuItem20";
            toolStripMenuItem20.Size = new Size(131, 22);
            toolStripMenuItem20.Tag = "6";
            toolStripMenuItem20.Click += new EventHandler(toolStripMenuItem16_Click);
            // 
            // toolStripMenuItem21
            // 
            toolStripMenuItem21.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripMenuItem21.Image = (Image)resources.GetObject("toolStripMenuItem21.Image");
            toolStripMenuItem21.ImageScaling = ToolStripItemImageScaling.None;
            toolStripMenuItem21.Name = "toolStripMenuItem21";
            toolStripMenuItem21.Size = new Size(131, 22);
            toolStripMenuItem21.Tag = "5";
            toolStripMenuItem21.Click += new EventHandler(toolStripMenuItem16_Click);
            // 
            // toolStripMenuItem22
            // 
            toolStripMenuItem22.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripMenuItem22.Image = (Image)resources.GetObject("toolStripMenuItem22.Image");
            toolStripMenuItem22.ImageScaling = ToolStripItemImageScaling.None;
            toolStripMenuItem22.Name = "toolStripMenuItem22";
            toolStripMenuItem22.Size = new Size(131, 22);
            toolStripMenuItem22.Tag = "4";
            toolStripMenuItem22.Click += new EventHandler(toolStripMenuItem16_Click);
            // 
            // toolStripMenuItem23
            // 
            toolStripMenuItem23.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripMenuItem23.Image = (Image)resources.GetObject("toolStripMenuItem23.Image");
            toolStripMenuItem23.ImageScaling = ToolStripItemImageScaling.None;
            toolStripMenuItem23.Name = "toolStripMenuItem23";
            toolStripMenuItem23.Size = new Size(131, 22);
            toolStripMenuItem23.Tag = "3";
            toolStripMenuItem23.Click += new EventHandler(toolStripMenuItem16_Click);
            // 
            // toolStripMenuItem24
            // 
            toolStripMenuItem24.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripMenuItem24.Image = (Image)resources.GetObject("toolStripMenuItem24.Image");
            toolStripMenuItem24.ImageScaling = ToolStripItemImageScaling.None;
            toolStripMenuItem24.Name = "toolStripMenuItem24";
            toolStripMenuItem24.Size = new Size(131, 22);
            toolStripMenuItem24.Tag = "2";
            toolStripMenuItem24.Click += new EventHandler(toolStripMenuItem16_Click);
            // 
            // toolStripMenuItem25
            // 
            toolStripMenuItem25.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripMenuItem25.Image = (Image)resources.GetObject("toolStripMenuItem25.Image");
            toolStripMenuItem25.ImageScaling = ToolStripItemImageScaling.None;
            toolStripMenuItem25.Name = "toolStripMenuItem25";
            toolStripMenuItem25.Size = new Size(131, 22);
            toolStripMenuItem25.Tag = "1";
            toolStripMenuItem25.Click += new EventHandler(toolStripMenuItem16_Click);
            // 
            // toolStripMenuItem26
            // 
            toolStripMenuItem26.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripMenuItem26.Image = (Image)resources.GetObject("toolStripMenuItem26.Image");
            toolStripMenuItem26.ImageScaling = ToolStripItemImageScaling.None;
            toolStripMenuItem26.Name = "toolStripMenuItem26";
            toolStripMenuItem26.Size = new Size(131, 22);
            toolStripMenuItem26.Tag = "0";
            toolStripMenuItem26.Click += new EventHandler(toolStripMenuItem16_Click);
            // 
            // cmsMonitor
            // 
            cmsMonitor.Font = new Font("Segoe UI", 9F);
            cmsMonitor.Items.AddRange(new ToolStripItem[] {
                toolStripMenuItem39,
                toolStripMenuItem40});
            cmsMonitor.Name = "cMSdgv";
            cmsMonitor.Size = new Size(134, 48);
            // 
            // toolStripMenuItem39
            // 
            toolStripMenuItem39.Image = Resources._061;
            toolStripMenuItem39.Name = "toolStripMenuItem39";
            toolStripMenuItem39.Size = new Size(133, 22);
            toolStripMenuItem39.Text = "-> Player A";
            toolStripMenuItem39.Click += new EventHandler(toolStripMenuItem39_Click);
            // 
            // toolStripMenuItem40
            // 
            toolStripMenuItem40.Image = Resources._05;
            toolStripMenuItem40.Name = "toolStripMenuItem40";
            toolStripMenuItem40.Size = new Size(133, 22);
            toolStripMenuItem40.Text = "-> Player B";
            toolStripMenuItem40.Click += new EventHandler(toolStripMenuItem40_Click);
            // 
            // richTextBox1
            // 
            richTextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            richTextBox1.BackColor = Color.Black;
            richTextBox1.BulletIndent = 1;
            richTextBox1.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            richTextBox1.ForeColor = Color.White;
            richTextBox1.Location = new Point(-2, 20);
            richTextBox1.Name = "richTextBox1";
            richTextBox1.Size = new Size(361, 152);
            richTextBox1.TabIndex = 23;
            richTextBox1.Text = "";
            // 
            // kryptonCheckBox1
            // 
            kryptonCheckBox1.LabelStyle = LabelStyle.NormalControl;
            kryptonCheckBox1.Location = new Point(101, 2);
            kryptonCheckBox1.Name = "kryptonCheckBox1";
            kryptonCheckBox1.Size = new Size(69, 18);
            kryptonCheckBox1.StateCommon.ShortText.Color1 = Color.White;
            kryptonCheckBox1.StateCommon.ShortText.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            kryptonCheckBox1.TabIndex = 22;
            kryptonCheckBox1.Text = "erinnern";
            kryptonCheckBox1.Values.Text = "erinnern";
            // 
            // kryptonMaskedTextBox1
            // 
            kryptonMaskedTextBox1.Location = new Point(14, 0);
            kryptonMaskedTextBox1.Mask = "00:00 Uhr";
            kryptonMaskedTextBox1.Name = "kryptonMaskedTextBox1";
            kryptonMaskedTextBox1.Size = new Size(81, 20);
            kryptonMaskedTextBox1.StateCommon.Back.Color1 = Color.Black;
            kryptonMaskedTextBox1.StateCommon.Content.Color1 = Color.White;
            kryptonMaskedTextBox1.StateCommon.Content.Font = new Font("Tahoma", 13F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            kryptonMaskedTextBox1.TabIndex = 20;
            kryptonMaskedTextBox1.Text = "20:00 Uhr";
            // 
            // timerRefreshGrid
            // 
            timerRefreshGrid.Interval = 200;
            timerRefreshGrid.Tick += new EventHandler(timerRefreshGrid_Tick);
            // 
            // richTextBox2
            // 
            richTextBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            richTextBox2.BackColor = Color.Black;
            richTextBox2.BulletIndent = 1;
            richTextBox2.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            richTextBox2.ForeColor = Color.White;
            richTextBox2.Location = new Point(-2, 20);
            richTextBox2.Name = "richTextBox2";
            richTextBox2.Size = new Size(361, 152);
            richTextBox2.TabIndex = 23;
            richTextBox2.Text = "";
            // 
            // kryptonCheckBox2
            // 
            kryptonCheckBox2.LabelStyle = LabelStyle.NormalControl;
            kryptonCheckBox2.Location = new Point(101, 2);
            kryptonCheckBox2.Name = "kryptonCheckBox2";
            kryptonCheckBox2.Size = new Size(69, 18);
            kryptonCheckBox2.StateCommon.ShortText.Color1 = Color.White;
            kryptonCheckBox2.StateCommon.ShortText.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            kryptonCheckBox2.TabIndex = 22;
            kryptonCheckBox2.Text = "erinnern";
            kryptonCheckBox2.Values.Text = "erinnern";
            // 
            // kryptonMaskedTextBox2
            // 
            kryptonMaskedTextBox2.Location = new Point(14, 0);
            kryptonMaskedTextBox2.Mask = "00:00 Uhr";
            kryptonMaskedTextBox2.Name = "kryptonMaskedTextBox2";
            kryptonMaskedTextBox2.Size = new Size(81, 20);
            kryptonMaskedTextBox2.StateCommon.Back.Color1 = Color.Black;
            kryptonMaskedTextBox2.StateCommon.Content.Color1 = Color.White;
            kryptonMaskedTextBox2.StateCommon.Content.Font = new Font("Tahoma", 13F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            kryptonMaskedTextBox2.TabIndex = 20;
            kryptonMaskedTextBox2.Text = "20:00 Uhr";
            // 
            // cmsWish
            // 
            cmsWish.Font = new Font("Microsoft Sans Serif", 8.25F);
            cmsWish.Items.AddRange(new ToolStripItem[] {
                toolStripMenuItem34,
                toolStripMenuItem35,
                toolStripMenuItem36,
                toolStripMenuItem37,
                toolStripSeparator12,
                toolStripMenuItem38,
                alleLöschenToolStripMenuItem});
            cmsWish.Name = "cMSdgv";
            cmsWish.Size = new Size(221, 142);
            // 
            // toolStripMenuItem34
            // 
            toolStripMenuItem34.Image = Resources._061;
            toolStripMenuItem34.Name = "toolStripMenuItem34";
            toolStripMenuItem34.Size = new Size(220, 22);
            toolStripMenuItem34.Text = "-> Player A";
            toolStripMenuItem34.Click += new EventHandler(toolStripMenuItem34_Click);
            // 
            // toolStripMenuItem35
            // 
            toolStripMenuItem35.Image = Resources._05;
            toolStripMenuItem35.Name = "toolStripMenuItem35";
            toolStripMenuItem35.Size = new Size(220, 22);
            toolStripMenuItem35.Text = "-> Player B";
            toolStripMenuItem35.Click += new EventHandler(toolStripMenuItem35_Click);
            // 
            // toolStripMenuItem36
            // 
            toolStripMenuItem36.Image = Resources._15;
            toolStripMenuItem36.Name = "toolStripMenuItem36";
            toolStripMenuItem36.Size = new Size(220, 22);
            toolStripMenuItem36.Text = "-> Playlist (Nächstes)";
            toolStripMenuItem36.Click += new EventHandler(toolStripMenuItem36_Click);
            // 
            // toolStripMenuItem37
            // 
            toolStripMenuItem37.Image = Resources._13;
            toolStripMenuItem37.Name = "toolStripMenuItem37";
            toolStripMenuItem37.Size = new Size(220, 22);
            toolStripMenuItem37.Text = "-> Playlist (Ende)";
            toolStripMenuItem37.Click += new EventHandler(toolStripMenuItem37_Click);
            // 
            // toolStripSeparator12
            // 
            toolStripSeparator12.Name = "toolStripSeparator12";
            toolStripSeparator12.Size = new Size(217, 6);
            // 
            // toolStripMenuItem38
            // 
            toolStripMenuItem38.Image = Resources._04;
            toolStripMenuItem38.Name = "toolStripMenuItem38";
            toolStripMenuItem38.Size = new Size(220, 22);
            toolStripMenuItem38.Text = "ausgewählte(n) Titel entfernen ";
            toolStripMenuItem38.Click += new EventHandler(toolStripMenuItem38_Click);
            // 
            // alleLöschenToolStripMenuItem
            // 
            alleLöschenToolStripMenuItem.Image = Resources._01;
            alleLöschenToolStripMenuItem.Name = "alleLöschenToolStripMenuItem";
            alleLöschenToolStripMenuItem.Size = new Size(220, 22);
            alleLöschenToolStripMenuItem.Text = "Wishlist löschen";
            alleLöschenToolStripMenuItem.Click += new EventHandler(alleLöschenToolStripMenuItem_Click);
            // 
            // FormPanel
            // 
            FormPanel.Controls.Add(HGroupMixer);
            FormPanel.Controls.Add(kgroupWish);
            FormPanel.Controls.Add(playerControl2);
            FormPanel.Controls.Add(playerControl1);
            FormPanel.Controls.Add(monitorControl1);
            FormPanel.Controls.Add(kGrougFade);
            FormPanel.Controls.Add(kGroupExtra);
            FormPanel.Controls.Add(kGroupCover2);
            FormPanel.Controls.Add(kGroupCover1);
            FormPanel.Controls.Add(splitContainer1);
            FormPanel.Controls.Add(kGroupSearch);
            FormPanel.Controls.Add(kgroupWave_play1);
            FormPanel.Controls.Add(kgroupWave_play2);
            FormPanel.Dock = DockStyle.Fill;
            FormPanel.Location = new Point(0, 0);
            FormPanel.Name = "FormPanel";
            FormPanel.Size = new Size(1016, 730);
            FormPanel.TabIndex = 206;
            FormPanel.Paint += new PaintEventHandler(FormPanel_Paint);
            // 
            // HGroupMixer
            // 
            HGroupMixer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            HGroupMixer.AutoSize = true;
            HGroupMixer.ButtonSpecs.AddRange(new ButtonSpecHeaderGroup[] {
                btCollapseVol});
            HGroupMixer.Collapsed = true;
            HGroupMixer.GroupBackStyle = PaletteBackStyle.PanelClient;
            HGroupMixer.GroupBorderStyle = PaletteBorderStyle.ButtonStandalone;
            HGroupMixer.HeaderPositionPrimary = VisualOrientation.Right;
            HGroupMixer.HeaderVisibleSecondary = false;
            HGroupMixer.Location = new Point(659, 192);
            HGroupMixer.Name = "HGroupMixer";
            HGroupMixer.Panel.Controls.Add(volumeEQControlMon);
            HGroupMixer.Size = new Size(23, 42);
            HGroupMixer.TabIndex = 232;
            HGroupMixer.ValuesPrimary.Heading = "";
            HGroupMixer.ValuesPrimary.Image = (Image)resources.GetObject("HGroupMixer.ValuesPrimary.Image");
            // 
            // btCollapseVol
            // 
            btCollapseVol.Edge = PaletteRelativeEdgeAlign.Near;
            btCollapseVol.Type = PaletteButtonSpecStyle.ArrowLeft;
            btCollapseVol.UniqueName = "7AEC52128F6C4031D18FBD23B74B9C87";
            // 
            // volumeEQControlMon
            // 
            volumeEQControlMon.BackColor = Color.Transparent;
            volumeEQControlMon.BorderStyle = BorderStyle.FixedSingle;
            volumeEQControlMon.Dynamp = false;
            volumeEQControlMon.DynAmpType = 2;
            volumeEQControlMon.Location = new Point(-1, 0);
            volumeEQControlMon.Name = "volumeEQControlMon";
            volumeEQControlMon.Size = new Size(155, 99);
            volumeEQControlMon.TabIndex = 134;
            volumeEQControlMon.TrackbarValue = 100;
            volumeEQControlMon.VolMax = 1F;
            volumeEQControlMon.Volume = 1F;
            volumeEQControlMon.OnVolTrackScroll += new VolumeEQControl.VolumeScroll(volumeEQControlMon_OnVolTrackScroll);
            volumeEQControlMon.OnDynAmpChanged += new VolumeEQControl.DynAmpChanded(volumeEQControlMon_OnDynAmpChanged);
            volumeEQControlMon.OnBassChanged += new VolumeEQControl.BassChanched(volumeEQControlMon_OnBassChanged);
            volumeEQControlMon.OnMidChanged += new VolumeEQControl.MidChanched(volumeEQControlMon_OnMidChanged);
            volumeEQControlMon.OnTrebChanged += new VolumeEQControl.TrebChanched(volumeEQControlMon_OnTrebChanged);
            // 
            // kgroupWish
            // 
            kgroupWish.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            kgroupWish.Location = new Point(566, 236);
            kgroupWish.MinimumSize = new Size(424, 210);
            kgroupWish.Name = "kgroupWish";
            kgroupWish.Panel.Controls.Add(listboxWish);
            kgroupWish.Size = new Size(424, 210);
            kgroupWish.TabIndex = 205;
            kgroupWish.Visible = false;
            // 
            // listboxWish
            // 
            listboxWish.AllowDrop = true;
            listboxWish.ContextMenuStrip = cmsWish;
            listboxWish.Dock = DockStyle.Fill;
            listboxWish.ItemStyle = ButtonStyle.Alternate;
            listboxWish.Location = new Point(0, 0);
            listboxWish.Name = "listboxWish";
            listboxWish.Size = new Size(418, 204);
            listboxWish.StateCheckedNormal.Item.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            listboxWish.StateCheckedPressed.Item.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            listboxWish.StateCheckedTracking.Item.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            listboxWish.StateCommon.Item.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            listboxWish.StateNormal.Item.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            listboxWish.StatePressed.Item.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            listboxWish.StateTracking.Item.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            listboxWish.TabIndex = 0;
            listboxWish.DragDrop += new DragEventHandler(kcButtonWhish_DragDrop);
            listboxWish.DragEnter += new DragEventHandler(listboxWish_DragEnter);
            listboxWish.KeyDown += new KeyEventHandler(listboxWish_KeyDown);
            // 
            // playerControl2
            // 
            playerControl2.AllowDrop = true;
            playerControl2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            playerControl2.BackColor = Color.Transparent;
            playerControl2.Location = new Point(685, 0);
            playerControl2.MinimumSize = new Size(331, 192);
            playerControl2.Name = "playerControl2";
            playerControl2.Position = 0D;
            playerControl2.Size = new Size(331, 192);
            playerControl2.TabIndex = 208;
            playerControl2.TempoMode = "Tempo";
            playerControl2.DragDrop += new DragEventHandler(Player2_DragDrop);
            playerControl2.DragEnter += new DragEventHandler(Player2_DragEnter);
            // 
            // playerControl1
            // 
            playerControl1.AllowDrop = true;
            playerControl1.BackColor = Color.Transparent;
            playerControl1.Location = new Point(0, 0);
            playerControl1.MinimumSize = new Size(0, 192);
            playerControl1.Name = "playerControl1";
            playerControl1.Position = 0D;
            playerControl1.Size = new Size(331, 192);
            playerControl1.TabIndex = 207;
            playerControl1.TempoMode = "Tempo";
            playerControl1.DragDrop += new DragEventHandler(Player1_DragDrop);
            playerControl1.DragEnter += new DragEventHandler(Player1_DragEnter);
            // 
            // monitorControl1
            // 
            monitorControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            monitorControl1.BackColor = Color.Transparent;
            monitorControl1.Location = new Point(334, 194);
            monitorControl1.Name = "monitorControl1";
            monitorControl1.Size = new Size(324, 38);
            monitorControl1.TabIndex = 206;
            // 
            // kGrougFade
            // 
            kGrougFade.Location = new Point(357, 81);
            kGrougFade.Name = "kGrougFade";
            kGrougFade.Panel.Controls.Add(kGroupFade);
            kGrougFade.Panel.Controls.Add(tBarFadetime);
            kGrougFade.Panel.Controls.Add(kbtSync2);
            kGrougFade.Panel.Controls.Add(kbtSync1);
            kGrougFade.Panel.Controls.Add(kbtSettings);
            kGrougFade.Panel.Controls.Add(kCheckButtonBreak);
            kGrougFade.Panel.Controls.Add(kCheckButtonTalk);
            kGrougFade.Panel.Controls.Add(tbCross);
            kGrougFade.Panel.Controls.Add(kButtonfade);
            kGrougFade.Panel.Controls.Add(kCheckButtonAuto);
            kGrougFade.Panel.Controls.Add(kCheckButtonShuffle);
            kGrougFade.Size = new Size(302, 111);
            kGrougFade.TabIndex = 144;
            // 
            // kGroupFade
            // 
            kGroupFade.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            kGroupFade.Location = new Point(70, 1);
            kGroupFade.Name = "kGroupFade";
            kGroupFade.Panel.Controls.Add(pBfade);
            kGroupFade.Size = new Size(156, 56);
            kGroupFade.TabIndex = 154;
            // 
            // pBfade
            // 
            pBfade.BackColor = Color.Transparent;
            pBfade.ContextMenuStrip = cmsFade;
            pBfade.Dock = DockStyle.Fill;
            pBfade.Location = new Point(0, 0);
            pBfade.Name = "pBfade";
            pBfade.Size = new Size(150, 50);
            pBfade.TabIndex = 68;
            pBfade.TabStop = false;
            pBfade.MouseMove += new MouseEventHandler(pBfade_MouseMove);
            pBfade.Paint += new PaintEventHandler(pBfade_Paint);
            // 
            // kbtSync2
            // 
            kbtSync2.Location = new Point(231, 79);
            kbtSync2.Name = "kbtSync2";
            kbtSync2.Size = new Size(62, 22);
            kbtSync2.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            kbtSync2.StateCommon.Border.Rounding = 6;
            kbtSync2.TabIndex = 138;
            kbtSync2.Values.Text = "Sync >";
            kbtSync2.MouseDown += new MouseEventHandler(kbtSync2_MouseDown);
            // 
            // kbtSync1
            // 
            kbtSync1.Location = new Point(3, 79);
            kbtSync1.Name = "kbtSync1";
            kbtSync1.Size = new Size(60, 22);
            kbtSync1.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            kbtSync1.StateCommon.Border.Rounding = 6;
            kbtSync1.TabIndex = 137;
            kbtSync1.Values.Text = "< Sync";
            kbtSync1.MouseDown += new MouseEventHandler(kbtSync1_MouseDown);
            // 
            // kbtSettings
            // 
            kbtSettings.Location = new Point(231, 28);
            kbtSettings.Name = "kbtSettings";
            kbtSettings.Size = new Size(62, 22);
            kbtSettings.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            kbtSettings.StateCommon.Border.Rounding = 6;
            kbtSettings.TabIndex = 134;
            kbtSettings.Values.Text = "Settings";
            kbtSettings.Click += new EventHandler(kbtSettings_Click);
            // 
            // kCheckButtonBreak
            // 
            kCheckButtonBreak.Location = new Point(3, 28);
            kCheckButtonBreak.Name = "kCheckButtonBreak";
            kCheckButtonBreak.Size = new Size(60, 22);
            kCheckButtonBreak.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            kCheckButtonBreak.StateCommon.Border.Rounding = 6;
            kCheckButtonBreak.TabIndex = 133;
            kCheckButtonBreak.Values.Text = "Break";
            kCheckButtonBreak.MouseLeave += new EventHandler(kCheckButtonTalk_MouseLeave_1);
            kCheckButtonBreak.Click += new EventHandler(kCheckButtonBreak_Click);
            kCheckButtonBreak.MouseEnter += new EventHandler(kCheckButtonBreak_MouseEnter);
            // 
            // kCheckButtonTalk
            // 
            kCheckButtonTalk.Location = new Point(3, 3);
            kCheckButtonTalk.Name = "kCheckButtonTalk";
            kCheckButtonTalk.Size = new Size(60, 22);
            kCheckButtonTalk.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            kCheckButtonTalk.StateCommon.Border.Rounding = 6;
            kCheckButtonTalk.TabIndex = 132;
            kCheckButtonTalk.Values.Text = "Talk";
            kCheckButtonTalk.MouseLeave += new EventHandler(kCheckButtonTalk_MouseLeave_1);
            kCheckButtonTalk.Click += new EventHandler(kCheckButtonTalk_Click);
            kCheckButtonTalk.MouseEnter += new EventHandler(kCheckButtonTalk_MouseEnter);
            // 
            // kCheckButtonAuto
            // 
            kCheckButtonAuto.Location = new Point(3, 53);
            kCheckButtonAuto.Name = "kCheckButtonAuto";
            kCheckButtonAuto.Size = new Size(60, 22);
            kCheckButtonAuto.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            kCheckButtonAuto.StateCommon.Border.Rounding = 6;
            kCheckButtonAuto.TabIndex = 79;
            kCheckButtonAuto.Values.Text = "Auto";
            // 
            // kCheckButtonShuffle
            // 
            kCheckButtonShuffle.Location = new Point(231, 2);
            kCheckButtonShuffle.Name = "kCheckButtonShuffle";
            kCheckButtonShuffle.Size = new Size(62, 22);
            kCheckButtonShuffle.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            kCheckButtonShuffle.StateCommon.Border.Rounding = 6;
            kCheckButtonShuffle.TabIndex = 130;
            kCheckButtonShuffle.Values.Text = "Shuffle";
            // 
            // kGroupExtra
            // 
            kGroupExtra.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            kGroupExtra.Location = new Point(685, 195);
            kGroupExtra.Name = "kGroupExtra";
            kGroupExtra.Panel.Controls.Add(labelgesamt);
            kGroupExtra.Panel.Controls.Add(lbCurrenttime2);
            kGroupExtra.Panel.Controls.Add(btAddAll);
            kGroupExtra.Size = new Size(331, 37);
            kGroupExtra.TabIndex = 198;
            // 
            // labelgesamt
            // 
            labelgesamt.LabelStyle = LabelStyle.Custom3;
            labelgesamt.Location = new Point(182, 6);
            labelgesamt.Name = "labelgesamt";
            labelgesamt.Size = new Size(44, 21);
            labelgesamt.TabIndex = 195;
            labelgesamt.Values.Text = "ges:";
            // 
            // lbCurrenttime2
            // 
            lbCurrenttime2.LabelStyle = LabelStyle.Custom2;
            lbCurrenttime2.Location = new Point(85, 4);
            lbCurrenttime2.Name = "lbCurrenttime2";
            lbCurrenttime2.Size = new Size(91, 25);
            lbCurrenttime2.TabIndex = 194;
            lbCurrenttime2.Values.Text = "12:00:01";
            // 
            // btAddAll
            // 
            btAddAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btAddAll.Location = new Point(4, 3);
            btAddAll.Name = "btAddAll";
            btAddAll.Size = new Size(71, 24);
            btAddAll.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            btAddAll.StateCommon.Border.Rounding = 6;
            btAddAll.TabIndex = 172;
            btAddAll.Values.Image = Resources._14;
            btAddAll.Values.Text = "add All";
            btAddAll.MouseDown += new MouseEventHandler(btAddAll_MouseDown);
            // 
            // kGroupCover2
            // 
            kGroupCover2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            kGroupCover2.Location = new Point(573, 82);
            kGroupCover2.Name = "kGroupCover2";
            kGroupCover2.Panel.Controls.Add(pBoxCover2);
            kGroupCover2.Panel.Controls.Add(pictureBox8);
            kGroupCover2.Panel.Controls.Add(pictureBox9);
            kGroupCover2.Size = new Size(109, 109);
            kGroupCover2.TabIndex = 153;
            // 
            // pBoxCover2
            // 
            pBoxCover2.BackColor = Color.Transparent;
            pBoxCover2.ContextMenuStrip = cmsCover;
            pBoxCover2.Dock = DockStyle.Fill;
            pBoxCover2.Location = new Point(0, 0);
            pBoxCover2.Name = "pBoxCover2";
            pBoxCover2.Size = new Size(103, 103);
            pBoxCover2.SizeMode = PictureBoxSizeMode.StretchImage;
            pBoxCover2.TabIndex = 148;
            pBoxCover2.TabStop = false;
            // 
            // pictureBox8
            // 
            pictureBox8.BackColor = Color.Transparent;
            pictureBox8.Dock = DockStyle.Fill;
            pictureBox8.Location = new Point(0, 0);
            pictureBox8.Name = "pictureBox8";
            pictureBox8.Size = new Size(103, 103);
            pictureBox8.TabIndex = 148;
            pictureBox8.TabStop = false;
            // 
            // pictureBox9
            // 
            pictureBox9.BackColor = Color.Transparent;
            pictureBox9.Dock = DockStyle.Fill;
            pictureBox9.Location = new Point(0, 0);
            pictureBox9.Name = "pictureBox9";
            pictureBox9.Size = new Size(103, 103);
            pictureBox9.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox9.TabIndex = 139;
            pictureBox9.TabStop = false;
            // 
            // kGroupCover1
            // 
            kGroupCover1.Location = new Point(334, 82);
            kGroupCover1.Name = "kGroupCover1";
            kGroupCover1.Panel.Controls.Add(pBoxCover1);
            kGroupCover1.Size = new Size(109, 109);
            kGroupCover1.TabIndex = 152;
            // 
            // pBoxCover1
            // 
            pBoxCover1.BackColor = Color.Transparent;
            pBoxCover1.ContextMenuStrip = cmsCover;
            pBoxCover1.Dock = DockStyle.Fill;
            pBoxCover1.Location = new Point(0, 0);
            pBoxCover1.Name = "pBoxCover1";
            pBoxCover1.Size = new Size(103, 103);
            pBoxCover1.SizeMode = PictureBoxSizeMode.StretchImage;
            pBoxCover1.TabIndex = 149;
            pBoxCover1.TabStop = false;
            // 
            // splitContainer1
            // 
            splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer1.BackColor = Color.Transparent;
            splitContainer1.Location = new Point(0, 236);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(splitContainer3);
            splitContainer1.Panel2.Controls.Add(splitContainer2);
            splitContainer1.Size = new Size(1016, 492);
            splitContainer1.SplitterDistance = 176;
            splitContainer1.TabIndex = 193;
            splitContainer1.TabStop = false;
            splitContainer1.SplitterMoved += new SplitterEventHandler(splitContainer1_SplitterMoved);
            // 
            // splitContainer3
            // 
            splitContainer3.Dock = DockStyle.Fill;
            splitContainer3.ForeColor = Color.DarkGray;
            splitContainer3.Location = new Point(0, 0);
            splitContainer3.Name = "splitContainer3";
            splitContainer3.Orientation = Orientation.Horizontal;
            splitContainer3.Panel1.Controls.Add(kGroubTree);
            splitContainer3.Panel1.ForeColor = Color.Black;
            splitContainer3.Panel2.Controls.Add(kGroupCover);
            splitContainer3.Panel2.Controls.Add(kGroupFileCount);
            splitContainer3.Panel2MinSize = 23;
            splitContainer3.Size = new Size(176, 492);
            splitContainer3.SplitterDistance = 329;
            splitContainer3.TabIndex = 0;
            splitContainer3.TabStop = false;
            // 
            // kGroubTree
            // 
            kGroubTree.Dock = DockStyle.Fill;
            kGroubTree.GroupBackStyle = PaletteBackStyle.PanelClient;
            kGroubTree.Location = new Point(0, 0);
            kGroubTree.Name = "kGroubTree";
            kGroubTree.Panel.Controls.Add(tree1Vscroll);
            kGroubTree.Panel.Controls.Add(tree1Hscroll);
            kGroubTree.Panel.Controls.Add(kryptonPanel1);
            kGroubTree.Panel.Controls.Add(treeView1);
            kGroubTree.Size = new Size(176, 329);
            kGroubTree.TabIndex = 145;
            // 
            // tree1Vscroll
            // 
            tree1Vscroll.LargeChange = 10;
            tree1Vscroll.Location = new Point(151, 0);
            tree1Vscroll.Maximum = 100;
            tree1Vscroll.Minimum = 0;
            tree1Vscroll.Name = "tree1Vscroll";
            tree1Vscroll.Size = new Size(17, 250);
            tree1Vscroll.SmallChange = 1;
            tree1Vscroll.TabIndex = 8;
            tree1Vscroll.Value = 0;
            tree1Vscroll.Scroll += new ScrollEventHandler(tree1Vscroll_Scroll);
            tree1Vscroll.MouseUp += new MouseEventHandler(tree1Vscroll_MouseUp);
            // 
            // tree1Hscroll
            // 
            tree1Hscroll.LargeChange = 10;
            tree1Hscroll.Location = new Point(0, 255);
            tree1Hscroll.Maximum = 100;
            tree1Hscroll.Minimum = 0;
            tree1Hscroll.Name = "tree1Hscroll";
            tree1Hscroll.Size = new Size(145, 17);
            tree1Hscroll.SmallChange = 1;
            tree1Hscroll.TabIndex = 20;
            tree1Hscroll.Value = 0;
            tree1Hscroll.Scroll += new ScrollEventHandler(tree1Hscroll_Scroll);
            tree1Hscroll.MouseUp += new MouseEventHandler(tree1Vscroll_MouseUp);
            // 
            // kryptonPanel1
            // 
            kryptonPanel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            kryptonPanel1.Location = new Point(151, 304);
            kryptonPanel1.Name = "kryptonPanel1";
            kryptonPanel1.Size = new Size(20, 20);
            kryptonPanel1.TabIndex = 21;
            // 
            // treeView1
            // 
            treeView1.AllowDrop = true;
            treeView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            treeView1.BackColor = Color.Black;
            treeView1.BorderStyle = BorderStyle.None;
            treeView1.ContextMenuStrip = cMSArchiv;
            treeView1.Cursor = Cursors.Default;
            treeView1.DrawFocus = false;
            treeView1.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            treeView1.EnableSelectionBorder = true;
            treeView1.EnableVistaCheckBoxes = true;
            treeView1.EnableVistaSigns = true;
            treeView1.EnableVisualSigns = true;
            treeView1.FlatDesign = false;
            treeView1.FlatDesignColor = Color.FromArgb(72, 81, 102);
            treeView1.FlatDesignColorLostFocus = Color.FromArgb(231, 231, 231);
            treeView1.Font = new Font("Tahoma", 11F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            treeView1.ForeColor = Color.White;
            treeView1.GradientDirection = LinearGradientMode.Vertical;
            treeView1.GradientEndColorLostFocus = Color.LightGray;
            treeView1.GradientEndColorStyled = Color.FromArgb(255, 213, 77);
            treeView1.GradientStartColorLostFocus = Color.WhiteSmoke;
            treeView1.GradientStartColorStyled = Color.FromArgb(255, 246, 215);
            treeView1.HideSelection = false;
            treeView1.Indent = 19;
            treeView1.ItemHeight = 14;
            treeView1.LineColor = Color.DimGray;
            treeView1.Location = new Point(0, 0);
            treeView1.Name = "treeView1";
            treeView1.NodeFocusColor = Color.FromArgb(72, 81, 102);
            treeView1.NodeTextColor = Color.White;
            treeView1.PathSeparator = "%";
            treeView1.PersistentColors = false;
            treeView1.Size = new Size(170, 323);
            treeView1.TabIndex = 7;
            treeView1.UseKryptonRenderer = true;
            treeView1.UseStyledColors = false;
            treeView1.Paint += new PaintEventHandler(treeView1_Paint);
            treeView1.DragLeave += new EventHandler(treeView1_DragLeave);
            treeView1.OnScrollBarChanged += new OwnTreeView.ScrollbarChanged(treeView1_OnScrollBarChanged);
            treeView1.DragDrop += new DragEventHandler(treeView1_DragDrop);
            treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
            treeView1.MouseDown += new MouseEventHandler(treeView1_MouseDown);
            treeView1.DragEnter += new DragEventHandler(treeView1_DragEnter);
            treeView1.KeyDown += new KeyEventHandler(treeView1_KeyDown);
            treeView1.ItemDrag += new ItemDragEventHandler(treeView1_ItemDrag);
            treeView1.DragOver += new DragEventHandler(treeView1_DragOver);
            treeView1.OnScrollBarPosChanged += new OwnTreeView.ScrollbarPosChanged(treeView1_OnScrollBarPosChanged);
            treeView1.MouseLeave += new EventHandler(treeView1_MouseLeave);
            // 
            // kGroupCover
            // 
            kGroupCover.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            kGroupCover.Location = new Point(0, 0);
            kGroupCover.Name = "kGroupCover";
            kGroupCover.Panel.Controls.Add(pBoxCover);
            kGroupCover.Size = new Size(176, 136);
            kGroupCover.StateCommon.Back.ColorStyle = PaletteColorStyle.Dashed;
            kGroupCover.TabIndex = 200;
            kGroupCover.Visible = false;
            // 
            // pBoxCover
            // 
            pBoxCover.BackColor = Color.Transparent;
            pBoxCover.Dock = DockStyle.Fill;
            pBoxCover.Location = new Point(0, 0);
            pBoxCover.Name = "pBoxCover";
            pBoxCover.Size = new Size(170, 130);
            pBoxCover.SizeMode = PictureBoxSizeMode.Zoom;
            pBoxCover.TabIndex = 128;
            pBoxCover.TabStop = false;
            // 
            // kGroupFileCount
            // 
            kGroupFileCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            kGroupFileCount.Location = new Point(0, 137);
            kGroupFileCount.Name = "kGroupFileCount";
            kGroupFileCount.Panel.Controls.Add(lbFileCount);
            kGroupFileCount.Size = new Size(176, 22);
            kGroupFileCount.StateCommon.Back.ColorStyle = PaletteColorStyle.Dashed;
            kGroupFileCount.TabIndex = 205;
            // 
            // lbFileCount
            // 
            lbFileCount.LabelStyle = LabelStyle.Custom3;
            lbFileCount.Location = new Point(3, -1);
            lbFileCount.Name = "lbFileCount";
            lbFileCount.Size = new Size(60, 21);
            lbFileCount.TabIndex = 195;
            lbFileCount.Values.Text = "Files:";
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = Orientation.Horizontal;
            splitContainer2.Panel1.Controls.Add(kcButtonWhish);
            splitContainer2.Panel1.Controls.Add(kcButtonNotiz);
            splitContainer2.Panel1.Controls.Add(kGroupNotes);
            splitContainer2.Panel1.Controls.Add(KgroupPlaylist);
            splitContainer2.Panel1.RightToLeft = RightToLeft.No;
            splitContainer2.Panel2.Controls.Add(kcButtonLists);
            splitContainer2.Panel2.Controls.Add(kGroupLists);
            splitContainer2.Panel2.Controls.Add(kgroupDateilist);
            splitContainer2.Panel2.Controls.Add(kgroupMix);
            splitContainer2.Panel2.RightToLeft = RightToLeft.No;
            splitContainer2.RightToLeft = RightToLeft.No;
            splitContainer2.Size = new Size(836, 492);
            splitContainer2.SplitterDistance = 210;
            splitContainer2.TabIndex = 0;
            splitContainer2.TabStop = false;
            splitContainer2.SplitterMoved += new SplitterEventHandler(splitContainer2_SplitterMoved);
            // 
            // kcButtonWhish
            // 
            kcButtonWhish.AllowDrop = true;
            kcButtonWhish.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            kcButtonWhish.Location = new Point(809, 89);
            kcButtonWhish.Name = "kcButtonWhish";
            kcButtonWhish.Orientation = VisualOrientation.Right;
            kcButtonWhish.Size = new Size(26, 90);
            kcButtonWhish.TabIndex = 203;
            kcButtonWhish.Values.Text = "Wishlist";
            kcButtonWhish.DragDrop += new DragEventHandler(kcButtonWhish_DragDrop);
            kcButtonWhish.CheckedChanged += new EventHandler(kcButtonWhish_CheckedChanged);
            kcButtonWhish.DragEnter += new DragEventHandler(listboxWish_DragEnter);
            // 
            // kcButtonNotiz
            // 
            kcButtonNotiz.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            kcButtonNotiz.Location = new Point(809, 0);
            kcButtonNotiz.Name = "kcButtonNotiz";
            kcButtonNotiz.Orientation = VisualOrientation.Right;
            kcButtonNotiz.Size = new Size(26, 90);
            kcButtonNotiz.TabIndex = 202;
            kcButtonNotiz.Values.Text = "Notes";
            kcButtonNotiz.CheckedChanged += new EventHandler(kcButtonNotiz_CheckedChanged);
            // 
            // kGroupNotes
            // 
            kGroupNotes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            kGroupNotes.GroupBackStyle = PaletteBackStyle.PanelClient;
            kGroupNotes.Location = new Point(447, 0);
            kGroupNotes.Name = "kGroupNotes";
            kGroupNotes.Panel.Controls.Add(rtbNotes);
            kGroupNotes.Panel.Controls.Add(kcBoxErinnern);
            kGroupNotes.Panel.Controls.Add(kMaskedTime);
            kGroupNotes.Size = new Size(363, 208);
            kGroupNotes.TabIndex = 204;
            kGroupNotes.Visible = false;
            // 
            // rtbNotes
            // 
            rtbNotes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            rtbNotes.BackColor = Color.Black;
            rtbNotes.BorderStyle = BorderStyle.FixedSingle;
            rtbNotes.BulletIndent = 1;
            rtbNotes.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            rtbNotes.ForeColor = Color.White;
            rtbNotes.Location = new Point(0, 20);
            rtbNotes.Name = "rtbNotes";
            rtbNotes.Size = new Size(356, 181);
            rtbNotes.TabIndex = 23;
            rtbNotes.Text = "";
            // 
            // kcBoxErinnern
            // 
            kcBoxErinnern.LabelStyle = LabelStyle.NormalControl;
            kcBoxErinnern.Location = new Point(101, 2);
            kcBoxErinnern.Name = "kcBoxErinnern";
            kcBoxErinnern.Size = new Size(69, 18);
            kcBoxErinnern.StateCommon.ShortText.Color1 = Color.White;
            kcBoxErinnern.StateCommon.ShortText.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            kcBoxErinnern.TabIndex = 22;
            kcBoxErinnern.Text = "erinnern";
            kcBoxErinnern.Values.Text = "erinnern";
            // 
            // kMaskedTime
            // 
            kMaskedTime.Location = new Point(14, 0);
            kMaskedTime.Mask = "00:00 Uhr";
            kMaskedTime.Name = "kMaskedTime";
            kMaskedTime.Size = new Size(81, 20);
            kMaskedTime.StateCommon.Content.Font = new Font("Tahoma", 13F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            kMaskedTime.TabIndex = 20;
            kMaskedTime.Text = "20:00 Uhr";
            // 
            // KgroupPlaylist
            // 
            KgroupPlaylist.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            KgroupPlaylist.Location = new Point(0, 0);
            KgroupPlaylist.Name = "KgroupPlaylist";
            KgroupPlaylist.Panel.Controls.Add(dGVplaylist);
            KgroupPlaylist.Panel.Controls.Add(tBDummy);
            KgroupPlaylist.Size = new Size(810, 208);
            KgroupPlaylist.TabIndex = 142;
            // 
            // dGVplaylist
            // 
            dGVplaylist.AllowDrop = true;
            dGVplaylist.AllowUserToAddRows = false;
            dGVplaylist.AllowUserToDeleteRows = false;
            dGVplaylist.AllowUserToOrderColumns = true;
            dGVplaylist.AllowUserToResizeRows = false;
            dGVplaylist.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dGVplaylist.Columns.AddRange(new DataGridViewColumn[] {
                Ratingp,
                Cover,
                Jahr,
                Track,
                BPM,
                PL});
            dGVplaylist.ContextMenuStrip = cmsDGVPlay;
            dGVplaylist.Dock = DockStyle.Fill;
            dGVplaylist.EditMode = DataGridViewEditMode.EditProgrammatically;
            dGVplaylist.GridStyles.Style = DataGridViewStyle.Mixed;
            dGVplaylist.GridStyles.StyleBackground = PaletteBackStyle.GridBackgroundList;
            dGVplaylist.Location = new Point(0, 0);
            dGVplaylist.Margin = new Padding(1);
            dGVplaylist.Name = "dGVplaylist";
            dGVplaylist.ReadOnly = true;
            dGVplaylist.RowHeadersVisible = false;
            dGVplaylist.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dGVplaylist.RowTemplate.Height = 18;
            dGVplaylist.ScrollBars = ScrollBars.Vertical;
            dGVplaylist.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dGVplaylist.ShowCellToolTips = false;
            dGVplaylist.Size = new Size(804, 202);
            dGVplaylist.TabIndex = 18;
            dGVplaylist.VirtualMode = true;
            dGVplaylist.MouseDown += new MouseEventHandler(dGVplaylist_MouseDown);
            dGVplaylist.MouseMove += new MouseEventHandler(dGVplaylist_MouseMove);
            dGVplaylist.CellValidated += new DataGridViewCellEventHandler(dGVplaylist_CellValidated);
            dGVplaylist.MouseDoubleClick += new MouseEventHandler(dGVplaylist_MouseDoubleClick);
            dGVplaylist.SizeChanged += new EventHandler(dGVplaylist_SizeChanged);
            dGVplaylist.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(dGVplaylist_ColumnDisplayIndexChanged);
            dGVplaylist.CellFormatting += new DataGridViewCellFormattingEventHandler(dGVplaylist_CellFormatting);
            dGVplaylist.DragEnter += new DragEventHandler(dGVplaylist_DragEnter);
            dGVplaylist.Paint += new PaintEventHandler(dGVplaylist_Paint);
            dGVplaylist.KeyDown += new KeyEventHandler(dGVplaylist_KeyDown);
            dGVplaylist.DragLeave += new EventHandler(dGVplaylist_DragLeave);
            dGVplaylist.ColumnWidthChanged += new DataGridViewColumnEventHandler(dGVplaylist_ColumnWidthChanged);
            dGVplaylist.KeyUp += new KeyEventHandler(dGVplaylist_KeyUp);
            dGVplaylist.DragDrop += new DragEventHandler(dGVplaylist_DragDrop);
            // 
            // Ratingp
            // 
            Ratingp.DataPropertyName = "Rating";
            Ratingp.HeaderText = "Rating";
            Ratingp.Name = "Ratingp";
            Ratingp.ReadOnly = true;
            // 
            // Cover
            // 
            Cover.DataPropertyName = "Cover";
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle1.NullValue = resources.GetObject("dataGridViewCellStyle1.NullValue");
            Cover.DefaultCellStyle = dataGridViewCellStyle1;
            Cover.HeaderText = "Cover";
            Cover.MinimumWidth = 40;
            Cover.Name = "Cover";
            Cover.ReadOnly = true;
            Cover.Resizable = DataGridViewTriState.True;
            // 
            // Jahr
            // 
            Jahr.DataPropertyName = "Jahr";
            Jahr.HeaderText = "Jahr";
            Jahr.Name = "Jahr";
            Jahr.ReadOnly = true;
            // 
            // Track
            // 
            Track.DataPropertyName = "Track";
            Track.HeaderText = "Track";
            Track.Name = "Track";
            Track.ReadOnly = true;
            // 
            // BPM
            // 
            BPM.DataPropertyName = "BPM";
            BPM.HeaderText = "BPM";
            BPM.Name = "BPM";
            BPM.ReadOnly = true;
            BPM.Resizable = DataGridViewTriState.True;
            // 
            // PL
            // 
            PL.DataPropertyName = "PL";
            PL.HeaderText = "PL";
            PL.Name = "PL";
            PL.ReadOnly = true;
            PL.Resizable = DataGridViewTriState.False;
            PL.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // tBDummy
            // 
            tBDummy.Location = new Point(407, 73);
            tBDummy.Name = "tBDummy";
            tBDummy.Size = new Size(100, 18);
            tBDummy.TabIndex = 19;
            // 
            // kcButtonLists
            // 
            kcButtonLists.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            kcButtonLists.Location = new Point(809, 0);
            kcButtonLists.Name = "kcButtonLists";
            kcButtonLists.Orientation = VisualOrientation.Right;
            kcButtonLists.Size = new Size(26, 278);
            kcButtonLists.TabIndex = 201;
            kcButtonLists.Values.Text = "Playlists";
            kcButtonLists.Click += new EventHandler(kcButtonLists_Click);
            // 
            // kGroupLists
            // 
            kGroupLists.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            kGroupLists.Location = new Point(541, 0);
            kGroupLists.Name = "kGroupLists";
            kGroupLists.Panel.Controls.Add(treeviewLists);
            kGroupLists.Size = new Size(269, 278);
            kGroupLists.TabIndex = 201;
            kGroupLists.Visible = false;
            // 
            // treeviewLists
            // 
            treeviewLists.AllowDrop = true;
            treeviewLists.BackColor = Color.Black;
            treeviewLists.BorderStyle = BorderStyle.None;
            treeviewLists.ContextMenuStrip = cmsPlaylistBrowser;
            treeviewLists.Cursor = Cursors.Default;
            treeviewLists.Dock = DockStyle.Fill;
            treeviewLists.DrawFocus = false;
            treeviewLists.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            treeviewLists.EnableSelectionBorder = true;
            treeviewLists.EnableVistaCheckBoxes = true;
            treeviewLists.EnableVistaSigns = true;
            treeviewLists.EnableVisualSigns = true;
            treeviewLists.FlatDesign = false;
            treeviewLists.FlatDesignColor = Color.FromArgb(72, 81, 102);
            treeviewLists.FlatDesignColorLostFocus = Color.FromArgb(231, 231, 231);
            treeviewLists.Font = new Font("Tahoma", 11F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            treeviewLists.ForeColor = Color.White;
            treeviewLists.GradientDirection = LinearGradientMode.Vertical;
            treeviewLists.GradientEndColorLostFocus = Color.LightGray;
            treeviewLists.GradientEndColorStyled = Color.FromArgb(255, 213, 77);
            treeviewLists.GradientStartColorLostFocus = Color.WhiteSmoke;
            treeviewLists.GradientStartColorStyled = Color.FromArgb(255, 246, 215);
            treeviewLists.HideSelection = false;
            treeviewLists.Indent = 19;
            treeviewLists.ItemHeight = 14;
            treeviewLists.LineColor = Color.DimGray;
            treeviewLists.Location = new Point(0, 0);
            treeviewLists.Name = "treeviewLists";
            treeviewLists.NodeFocusColor = Color.FromArgb(72, 81, 102);
            treeviewLists.NodeTextColor = Color.White;
            treeviewLists.PathSeparator = "%";
            treeviewLists.PersistentColors = false;
            treeviewLists.Size = new Size(263, 272);
            treeviewLists.TabIndex = 7;
            treeviewLists.UseKryptonRenderer = true;
            treeviewLists.UseStyledColors = false;
            treeviewLists.AfterSelect += new TreeViewEventHandler(treeviewLists_AfterSelect);
            treeviewLists.KeyDown += new KeyEventHandler(treeviewLists_KeyDown);
            // 
            // kgroupDateilist
            // 
            kgroupDateilist.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            kgroupDateilist.Location = new Point(0, 0);
            kgroupDateilist.Name = "kgroupDateilist";
            kgroupDateilist.Panel.Controls.Add(dGVdateilist);
            kgroupDateilist.Size = new Size(810, 278);
            kgroupDateilist.TabIndex = 155;
            // 
            // dGVdateilist
            // 
            dGVdateilist.AllowDrop = true;
            dGVdateilist.AllowUserToAddRows = false;
            dGVdateilist.AllowUserToDeleteRows = false;
            dGVdateilist.AllowUserToOrderColumns = true;
            dGVdateilist.AllowUserToResizeRows = false;
            dGVdateilist.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dGVdateilist.Columns.AddRange(new DataGridViewColumn[] {
                Rating,
                Cover1,
                BPM1,
                Jahr1,
                Track1,
                PL1});
            dGVdateilist.ContextMenuStrip = cMSdgv;
            dGVdateilist.Dock = DockStyle.Fill;
            dGVdateilist.EditMode = DataGridViewEditMode.EditProgrammatically;
            dGVdateilist.GridStyles.Style = DataGridViewStyle.Mixed;
            dGVdateilist.GridStyles.StyleBackground = PaletteBackStyle.GridBackgroundList;
            dGVdateilist.Location = new Point(0, 0);
            dGVdateilist.Margin = new Padding(1);
            dGVdateilist.Name = "dGVdateilist";
            dGVdateilist.ReadOnly = true;
            dGVdateilist.RowHeadersVisible = false;
            dGVdateilist.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dGVdateilist.RowTemplate.Height = 18;
            dGVdateilist.ScrollBars = ScrollBars.Vertical;
            dGVdateilist.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dGVdateilist.ShowCellToolTips = false;
            dGVdateilist.Size = new Size(804, 272);
            dGVdateilist.TabIndex = 105;
            dGVdateilist.Scroll += new ScrollEventHandler(dGVdateilist_Scroll);
            dGVdateilist.MouseDown += new MouseEventHandler(dGVdateilist_MouseDown);
            dGVdateilist.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dGVdateilist_ColumnHeaderMouseClick);
            dGVdateilist.MouseDoubleClick += new MouseEventHandler(dGVdateilist_MouseDoubleClick);
            dGVdateilist.SizeChanged += new EventHandler(dGVdateilist_SizeChanged);
            dGVdateilist.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(dGVdateilist_ColumnDisplayIndexChanged);
            dGVdateilist.DataError += new DataGridViewDataErrorEventHandler(dGVdateilist_DataError);
            dGVdateilist.KeyDown += new KeyEventHandler(dGVdateilist_KeyDown);
            dGVdateilist.ColumnWidthChanged += new DataGridViewColumnEventHandler(dGVdateilist_ColumnWidthChanged);
            dGVdateilist.SelectionChanged += new EventHandler(dGVdateilist_SelectionChanged);
            dGVdateilist.KeyUp += new KeyEventHandler(dGVdateilist_KeyUp);
            // 
            // Rating
            // 
            Rating.DataPropertyName = "Rating";
            Rating.FillWeight = 59.08629F;
            Rating.HeaderText = "Rating";
            Rating.Name = "Rating";
            Rating.ReadOnly = true;
            Rating.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Cover1
            // 
            Cover1.DataPropertyName = "Cover";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle2.NullValue = "null";
            Cover1.DefaultCellStyle = dataGridViewCellStyle2;
            Cover1.HeaderText = "Cover";
            Cover1.MinimumWidth = 40;
            Cover1.Name = "Cover1";
            Cover1.ReadOnly = true;
            Cover1.Resizable = DataGridViewTriState.True;
            // 
            // BPM1
            // 
            BPM1.DataPropertyName = "BPM";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            BPM1.DefaultCellStyle = dataGridViewCellStyle3;
            BPM1.FillWeight = 59.08629F;
            BPM1.HeaderText = "BPM";
            BPM1.Name = "BPM1";
            BPM1.ReadOnly = true;
            BPM1.Resizable = DataGridViewTriState.True;
            // 
            // Jahr1
            // 
            Jahr1.DataPropertyName = "Jahr";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Jahr1.DefaultCellStyle = dataGridViewCellStyle4;
            Jahr1.FillWeight = 59.08629F;
            Jahr1.HeaderText = "Jahr";
            Jahr1.Name = "Jahr1";
            Jahr1.ReadOnly = true;
            // 
            // Track1
            // 
            Track1.DataPropertyName = "Track";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Track1.DefaultCellStyle = dataGridViewCellStyle5;
            Track1.FillWeight = 59.08629F;
            Track1.HeaderText = "Track";
            Track1.Name = "Track1";
            Track1.ReadOnly = true;
            // 
            // PL1
            // 
            PL1.DataPropertyName = "PL";
            PL1.FillWeight = 59.08629F;
            PL1.HeaderText = "PL";
            PL1.Name = "PL1";
            PL1.ReadOnly = true;
            PL1.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // kgroupMix
            // 
            kgroupMix.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            kgroupMix.Location = new Point(0, 0);
            kgroupMix.Name = "kgroupMix";
            kgroupMix.Size = new Size(800, 278);
            kgroupMix.TabIndex = 156;
            // 
            // kGroupSearch
            // 
            kGroupSearch.Location = new Point(0, 195);
            kGroupSearch.Name = "kGroupSearch";
            kGroupSearch.Panel.Controls.Add(tbSuche);
            kGroupSearch.Panel.Controls.Add(kDropButtonSearch);
            kGroupSearch.Size = new Size(331, 37);
            kGroupSearch.TabIndex = 197;
            // 
            // tbSuche
            // 
            tbSuche.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbSuche.Location = new Point(123, 5);
            tbSuche.Name = "tbSuche";
            tbSuche.Size = new Size(192, 19);
            tbSuche.StateCommon.Content.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            tbSuche.TabIndex = 168;
            tbSuche.Text = "Suchbegriff...";
            tbSuche.KeyDown += new KeyEventHandler(tbSuche_KeyDown);
            tbSuche.Enter += new EventHandler(tbSuche_Enter);
            tbSuche.TextChanged += new EventHandler(tbSuche_TextChanged);
            // 
            // kDropButtonSearch
            // 
            kDropButtonSearch.ContextMenuStrip = cmsSearch;
            kDropButtonSearch.DropDownOrientation = VisualOrientation.Right;
            kDropButtonSearch.Location = new Point(7, 3);
            kDropButtonSearch.Name = "kDropButtonSearch";
            kDropButtonSearch.Size = new Size(109, 23);
            kDropButtonSearch.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            kDropButtonSearch.StateCommon.Border.Rounding = 6;
            kDropButtonSearch.TabIndex = 167;
            kDropButtonSearch.Values.Text = "Alles";
            // 
            // kgroupWave_play1
            // 
            kgroupWave_play1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            kgroupWave_play1.Location = new Point(334, 0);
            kgroupWave_play1.Name = "kgroupWave_play1";
            kgroupWave_play1.Panel.Controls.Add(lbCurrentTime);
            kgroupWave_play1.Panel.Controls.Add(pBoxWave1_play);
            kgroupWave_play1.Size = new Size(348, 40);
            kgroupWave_play1.StateCommon.Border.DrawBorders = PaletteDrawBorders.TopLeftRight;
            kgroupWave_play1.TabIndex = 152;
            // 
            // lbCurrentTime
            // 
            lbCurrentTime.Dock = DockStyle.Fill;
            lbCurrentTime.LabelStyle = LabelStyle.Custom2;
            lbCurrentTime.Location = new Point(0, 0);
            lbCurrentTime.Name = "lbCurrentTime";
            lbCurrentTime.Size = new Size(342, 37);
            lbCurrentTime.StateCommon.ShortText.TextH = PaletteRelativeAlign.Center;
            lbCurrentTime.StateCommon.ShortText.TextV = PaletteRelativeAlign.Center;
            lbCurrentTime.TabIndex = 193;
            lbCurrentTime.Values.Text = "12:00:01";
            lbCurrentTime.Visible = false;
            lbCurrentTime.MouseLeave += new EventHandler(kcButtonLoopIn1_MouseLeave);
            lbCurrentTime.MouseEnter += new EventHandler(kcButtonLoopIn1_MouseEnter);
            // 
            // pBoxWave1_play
            // 
            pBoxWave1_play.BackColor = Color.Transparent;
            pBoxWave1_play.Cursor = Cursors.SizeWE;
            pBoxWave1_play.Dock = DockStyle.Fill;
            pBoxWave1_play.Location = new Point(0, 0);
            pBoxWave1_play.Name = "pBoxWave1_play";
            pBoxWave1_play.Size = new Size(342, 37);
            pBoxWave1_play.TabIndex = 137;
            pBoxWave1_play.TabStop = false;
            pBoxWave1_play.MouseLeave += new EventHandler(kcButtonLoopIn1_MouseLeave);
            pBoxWave1_play.MouseMove += new MouseEventHandler(pBoxWave1_play_MouseMove);
            pBoxWave1_play.MouseDown += new MouseEventHandler(pBoxWave1_play_MouseDown);
            pBoxWave1_play.Paint += new PaintEventHandler(pBoxWave1_play_Paint);
            pBoxWave1_play.MouseUp += new MouseEventHandler(pBoxWave1_play_MouseUp);
            pBoxWave1_play.MouseEnter += new EventHandler(kcButtonLoopIn1_MouseEnter);
            // 
            // kgroupWave_play2
            // 
            kgroupWave_play2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            kgroupWave_play2.Location = new Point(334, 40);
            kgroupWave_play2.Name = "kgroupWave_play2";
            kgroupWave_play2.Panel.Controls.Add(lbDate);
            kgroupWave_play2.Panel.Controls.Add(pBoxWave2_play);
            kgroupWave_play2.Size = new Size(348, 40);
            kgroupWave_play2.StateCommon.Border.DrawBorders = PaletteDrawBorders.BottomLeftRight;
            kgroupWave_play2.TabIndex = 153;
            // 
            // lbDate
            // 
            lbDate.Dock = DockStyle.Fill;
            lbDate.LabelStyle = LabelStyle.Custom2;
            lbDate.Location = new Point(0, 0);
            lbDate.Name = "lbDate";
            lbDate.Size = new Size(342, 37);
            lbDate.StateCommon.ShortText.TextH = PaletteRelativeAlign.Center;
            lbDate.StateCommon.ShortText.TextV = PaletteRelativeAlign.Center;
            lbDate.TabIndex = 194;
            lbDate.Values.Text = "Montag 16.01.2006";
            lbDate.Visible = false;
            lbDate.MouseLeave += new EventHandler(kcButtonLoopIn1_MouseLeave);
            lbDate.MouseEnter += new EventHandler(kcButtonLoopIn1_MouseEnter);
            // 
            // pBoxWave2_play
            // 
            pBoxWave2_play.BackColor = Color.Transparent;
            pBoxWave2_play.Cursor = Cursors.SizeWE;
            pBoxWave2_play.Dock = DockStyle.Fill;
            pBoxWave2_play.Location = new Point(0, 0);
            pBoxWave2_play.Name = "pBoxWave2_play";
            pBoxWave2_play.Size = new Size(342, 37);
            pBoxWave2_play.TabIndex = 138;
            pBoxWave2_play.TabStop = false;
            pBoxWave2_play.MouseLeave += new EventHandler(kcButtonLoopIn1_MouseLeave);
            pBoxWave2_play.MouseMove += new MouseEventHandler(pBoxWave2_play_MouseMove);
            pBoxWave2_play.MouseDown += new MouseEventHandler(pBoxWave2_play_MouseDown);
            pBoxWave2_play.Paint += new PaintEventHandler(pBoxWave2_play_Paint);
            pBoxWave2_play.MouseUp += new MouseEventHandler(pBoxWave2_play_MouseUp);
            pBoxWave2_play.MouseEnter += new EventHandler(kcButtonLoopIn1_MouseEnter);
            // 
            // kryptonContextMenuItem1
            // 
            kryptonContextMenuItem1.Text = "Menu Item";
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.Location = new Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(276, 35);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 147;
            pictureBox1.TabStop = false;
            // 
            // pbPlayer1
            // 
            pbPlayer1.BackColor = Color.Transparent;
            pbPlayer1.Dock = DockStyle.Fill;
            pbPlayer1.Location = new Point(0, 0);
            pbPlayer1.Margin = new Padding(0);
            pbPlayer1.Name = "pbPlayer1";
            pbPlayer1.Size = new Size(272, 97);
            pbPlayer1.SizeMode = PictureBoxSizeMode.StretchImage;
            pbPlayer1.TabIndex = 147;
            pbPlayer1.TabStop = false;
            pbPlayer1.DragDrop += new DragEventHandler(Player1_DragDrop);
            pbPlayer1.DragEnter += new DragEventHandler(Player1_DragEnter);
            // 
            // pictureBox2
            // 
            pictureBox2.BackColor = Color.Transparent;
            pictureBox2.Dock = DockStyle.Fill;
            pictureBox2.Location = new Point(0, 0);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(276, 31);
            pictureBox2.TabIndex = 147;
            pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            pictureBox3.BackColor = Color.Transparent;
            pictureBox3.Dock = DockStyle.Fill;
            pictureBox3.Location = new Point(0, 0);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new Size(276, 31);
            pictureBox3.TabIndex = 147;
            pictureBox3.TabStop = false;
            // 
            // pbPlayer2
            // 
            pbPlayer2.BackColor = Color.Transparent;
            pbPlayer2.Dock = DockStyle.Fill;
            pbPlayer2.Location = new Point(0, 0);
            pbPlayer2.Margin = new Padding(0);
            pbPlayer2.Name = "pbPlayer2";
            pbPlayer2.Size = new Size(272, 97);
            pbPlayer2.SizeMode = PictureBoxSizeMode.StretchImage;
            pbPlayer2.TabIndex = 147;
            pbPlayer2.TabStop = false;
            pbPlayer2.DragDrop += new DragEventHandler(Player2_DragDrop);
            pbPlayer2.DragEnter += new DragEventHandler(Player2_DragEnter);
            // 
            // pictureBox4
            // 
            pictureBox4.BackColor = Color.Transparent;
            pictureBox4.Dock = DockStyle.Fill;
            pictureBox4.Location = new Point(0, 0);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new Size(276, 37);
            pictureBox4.TabIndex = 148;
            pictureBox4.TabStop = false;
            // 
            // pictureBox6
            // 
            pictureBox6.BackColor = Color.Transparent;
            pictureBox6.Dock = DockStyle.Fill;
            pictureBox6.Location = new Point(0, 0);
            pictureBox6.Name = "pictureBox6";
            pictureBox6.Size = new Size(124, 124);
            pictureBox6.TabIndex = 148;
            pictureBox6.TabStop = false;
            // 
            // pictureBox7
            // 
            pictureBox7.BackColor = Color.Transparent;
            pictureBox7.Dock = DockStyle.Fill;
            pictureBox7.Location = new Point(0, 0);
            pictureBox7.Name = "pictureBox7";
            pictureBox7.Size = new Size(124, 124);
            pictureBox7.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox7.TabIndex = 139;
            pictureBox7.TabStop = false;
            // 
            // monitorControl2
            // 
            monitorControl2.BackColor = Color.Transparent;
            monitorControl2.BorderStyle = BorderStyle.FixedSingle;
            monitorControl2.Dock = DockStyle.Fill;
            monitorControl2.Location = new Point(0, 0);
            monitorControl2.Name = "monitorControl2";
            monitorControl2.Size = new Size(271, 31);
            monitorControl2.TabIndex = 0;
            // 
            // Form1
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = SystemColors.Control;
            ClientSize = new Size(1016, 730);
            Controls.Add(FormPanel);
            Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            ForeColor = Color.White;
            GroupBackStyle = PaletteBackStyle.PanelClient;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(1024, 764);
            Name = "Form1";
            StartPosition = FormStartPosition.CenterScreen;
            StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            StateCommon.Border.Rounding = 3;
            StateCommon.Border.Width = 2;
            Text = "TaltaZo";
            TextExtra = "";
            Load += new EventHandler(Form1_Load);
            ResizeBegin += new EventHandler(Form1_ResizeBegin);
            Paint += new PaintEventHandler(Form1_Paint);
            MouseClick += new MouseEventHandler(Form1_MouseClick);
            Shown += new EventHandler(Form1_Shown);
            FormClosing += new FormClosingEventHandler(Form1_FormClosing);
            Resize += new EventHandler(Form1_Resize);
            ResizeEnd += new EventHandler(Form1_ResizeEnd);
            cMSArchiv.ResumeLayout(false);
            cMSdgv.ResumeLayout(false);
            cmsDGVPlay.ResumeLayout(false);
            cMSForm.ResumeLayout(false);
            cmsCover.ResumeLayout(false);
            cmsFade.ResumeLayout(false);
            cmsAnsichtDatei.ResumeLayout(false);
            cmsAnsichtPlay.ResumeLayout(false);
            cmsSearch.ResumeLayout(false);
            cmsCue2.ResumeLayout(false);
            cmsPlaylistBrowser.ResumeLayout(false);
            cmsRating.ResumeLayout(false);
            cmsRatingPlay.ResumeLayout(false);
            cmsMonitor.ResumeLayout(false);
            cmsWish.ResumeLayout(false);
            ((ISupportInitialize)(FormPanel)).EndInit();
            FormPanel.ResumeLayout(false);
            FormPanel.PerformLayout();
            ((ISupportInitialize)(HGroupMixer.Panel)).EndInit();
            HGroupMixer.Panel.ResumeLayout(false);
            ((ISupportInitialize)(HGroupMixer)).EndInit();
            HGroupMixer.ResumeLayout(false);
            ((ISupportInitialize)(kgroupWish.Panel)).EndInit();
            kgroupWish.Panel.ResumeLayout(false);
            ((ISupportInitialize)(kgroupWish)).EndInit();
            kgroupWish.ResumeLayout(false);
            ((ISupportInitialize)(kGrougFade.Panel)).EndInit();
            kGrougFade.Panel.ResumeLayout(false);
            ((ISupportInitialize)(kGrougFade)).EndInit();
            kGrougFade.ResumeLayout(false);
            ((ISupportInitialize)(kGroupFade.Panel)).EndInit();
            kGroupFade.Panel.ResumeLayout(false);
            ((ISupportInitialize)(kGroupFade)).EndInit();
            kGroupFade.ResumeLayout(false);
            ((ISupportInitialize)(pBfade)).EndInit();
            ((ISupportInitialize)(kGroupExtra.Panel)).EndInit();
            kGroupExtra.Panel.ResumeLayout(false);
            kGroupExtra.Panel.PerformLayout();
            ((ISupportInitialize)(kGroupExtra)).EndInit();
            kGroupExtra.ResumeLayout(false);
            ((ISupportInitialize)(kGroupCover2.Panel)).EndInit();
            kGroupCover2.Panel.ResumeLayout(false);
            ((ISupportInitialize)(kGroupCover2)).EndInit();
            kGroupCover2.ResumeLayout(false);
            ((ISupportInitialize)(pBoxCover2)).EndInit();
            ((ISupportInitialize)(pictureBox8)).EndInit();
            ((ISupportInitialize)(pictureBox9)).EndInit();
            ((ISupportInitialize)(kGroupCover1.Panel)).EndInit();
            kGroupCover1.Panel.ResumeLayout(false);
            ((ISupportInitialize)(kGroupCover1)).EndInit();
            kGroupCover1.ResumeLayout(false);
            ((ISupportInitialize)(pBoxCover1)).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            splitContainer3.Panel1.ResumeLayout(false);
            splitContainer3.Panel2.ResumeLayout(false);
            splitContainer3.ResumeLayout(false);
            ((ISupportInitialize)(kGroubTree.Panel)).EndInit();
            kGroubTree.Panel.ResumeLayout(false);
            ((ISupportInitialize)(kGroubTree)).EndInit();
            kGroubTree.ResumeLayout(false);
            ((ISupportInitialize)(kryptonPanel1)).EndInit();
            ((ISupportInitialize)(kGroupCover.Panel)).EndInit();
            kGroupCover.Panel.ResumeLayout(false);
            ((ISupportInitialize)(kGroupCover)).EndInit();
            kGroupCover.ResumeLayout(false);
            ((ISupportInitialize)(pBoxCover)).EndInit();
            ((ISupportInitialize)(kGroupFileCount.Panel)).EndInit();
            kGroupFileCount.Panel.ResumeLayout(false);
            kGroupFileCount.Panel.PerformLayout();
            ((ISupportInitialize)(kGroupFileCount)).EndInit();
            kGroupFileCount.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            splitContainer2.ResumeLayout(false);
            ((ISupportInitialize)(kGroupNotes.Panel)).EndInit();
            kGroupNotes.Panel.ResumeLayout(false);
            kGroupNotes.Panel.PerformLayout();
            ((ISupportInitialize)(kGroupNotes)).EndInit();
            kGroupNotes.ResumeLayout(false);
            ((ISupportInitialize)(KgroupPlaylist.Panel)).EndInit();
            KgroupPlaylist.Panel.ResumeLayout(false);
            KgroupPlaylist.Panel.PerformLayout();
            ((ISupportInitialize)(KgroupPlaylist)).EndInit();
            KgroupPlaylist.ResumeLayout(false);
            ((ISupportInitialize)(dGVplaylist)).EndInit();
            ((ISupportInitialize)(kGroupLists.Panel)).EndInit();
            kGroupLists.Panel.ResumeLayout(false);
            ((ISupportInitialize)(kGroupLists)).EndInit();
            kGroupLists.ResumeLayout(false);
            ((ISupportInitialize)(kgroupDateilist.Panel)).EndInit();
            kgroupDateilist.Panel.ResumeLayout(false);
            ((ISupportInitialize)(kgroupDateilist)).EndInit();
            kgroupDateilist.ResumeLayout(false);
            ((ISupportInitialize)(dGVdateilist)).EndInit();
            ((ISupportInitialize)(kgroupMix.Panel)).EndInit();
            ((ISupportInitialize)(kgroupMix)).EndInit();
            kgroupMix.ResumeLayout(false);
            ((ISupportInitialize)(kGroupSearch.Panel)).EndInit();
            kGroupSearch.Panel.ResumeLayout(false);
            kGroupSearch.Panel.PerformLayout();
            ((ISupportInitialize)(kGroupSearch)).EndInit();
            kGroupSearch.ResumeLayout(false);
            ((ISupportInitialize)(kgroupWave_play1.Panel)).EndInit();
            kgroupWave_play1.Panel.ResumeLayout(false);
            kgroupWave_play1.Panel.PerformLayout();
            ((ISupportInitialize)(kgroupWave_play1)).EndInit();
            kgroupWave_play1.ResumeLayout(false);
            ((ISupportInitialize)(pBoxWave1_play)).EndInit();
            ((ISupportInitialize)(kgroupWave_play2.Panel)).EndInit();
            kgroupWave_play2.Panel.ResumeLayout(false);
            kgroupWave_play2.Panel.PerformLayout();
            ((ISupportInitialize)(kgroupWave_play2)).EndInit();
            kgroupWave_play2.ResumeLayout(false);
            ((ISupportInitialize)(pBoxWave2_play)).EndInit();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ((ISupportInitialize)(pbPlayer1)).EndInit();
            ((ISupportInitialize)(pictureBox2)).EndInit();
            ((ISupportInitialize)(pictureBox3)).EndInit();
            ((ISupportInitialize)(pbPlayer2)).EndInit();
            ((ISupportInitialize)(pictureBox4)).EndInit();
            ((ISupportInitialize)(pictureBox6)).EndInit();
            ((ISupportInitialize)(pictureBox7)).EndInit();
            ResumeLayout(false);
        }
    }
}
