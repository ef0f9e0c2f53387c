/*
 * Declares the form's state fields and its child-control fields, and adds a startup update check.
 * Apart from the search filter, the fields have no initializers, so they start at their defaults
 * (null, false or zero) until other code assigns them. CheckforUpdate first installs a global
 * Office 2010 Black palette through a new KryptonManager. It then downloads a two-line version
 * text and compares its first line with the running product version. Only when the offered version
 * is higher and the second line is an HTTPS address does it ask the user and run UpdateForm; on
 * success it starts the downloaded file and ends the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using System.Net;
using System.Data;
using ICSharpCode.SharpZipLib.Zip;
using T = TagLib;
using System.Text;
using System.Globalization;
using Microsoft.Win32;

namespace DigiJay
{
    public partial class Form1 : KryptonForm
    {
        #region Deskriptoren

            /// <summary>
            /// A const field is implicitly static, and its value is copied into each place that
            /// uses it when the code is compiled, so changing it requires a rebuild of every user.
            /// </summary>
            const int MAPSIZE = 128;

            private MP3TAG TAG;

            /// <summary>
            /// The three MP3List fields are reference-typed and start as null, so any access before
            /// assignment throws a NullReferenceException.
            /// </summary>
            private MP3List dateiliste;
            private MP3List playliste;
            private MP3List saveliste;

            /// <summary>
            /// A DataTable keeps rows and columns in memory. A DataView such as playview below
            /// presents a sorted or filtered view over one table's rows, and edits made through the
            /// view change that table.
            /// </summary>
            private DataTable dateitable;
            private DataTable playtable;
            private DataTable savetable;

            private DataView playview;

            private CueList cuelist;

            /// <summary>
            /// Rectangle is a struct, so this starts as an empty rectangle at 0,0 with zero width
            /// and height rather than as null.
            /// </summary>
            private Rectangle refreshbereich;

            private bool zeichnen;

            /// <summary>
            /// A Graphics object holds a GDI drawing surface. One kept in a field is usable only
            /// while the control or image it was created for still exists and the Graphics itself
            /// has not been disposed.
            /// </summary>
            private Graphics dev;
                                 
            private int panel_wait1;
                                               
            /// <summary>
            /// The three BassControl players are separate references. Each starts as null, and
            /// nothing in these declarations makes any two of them share an instance.
            /// </summary>
            private BassControl player1;
            private BassControl player2;
            private BassControl playerMon;        
                                                                                                 
            private AudioInOut audio;
            /// <summary>
            /// Null until assigned, so reading its Length before then throws rather than returning
            /// zero.
            /// </summary>
            private String[] devices;
            private bool elapsed1;
            private bool elapsed2;

            private bool self_dgv_init;
            /// <summary>
            /// Both volumes start at 0.0, because doubles default to zero.
            /// </summary>
            private double vol1;
            private double vol2;
            private ProgSettings settings;

            private int wavezoom;
            private bool played;

            /// <summary>
            /// fadetime, fadestyle and fadepos all start at zero. A zero fadestyle is therefore the
            /// value seen before anything sets a style.
            /// </summary>
            private double fadetime;
            private int fadestyle;
            private int fadepos;

            private double fadetime1;
            private double fadetime2;

            private int fadetoplayer;

            private bool cue_from_search;

            /// <summary>
            /// Keys is a flags enum, and its default value 0 is Keys.None, so this field reads as
            /// "no key" until it is set.
            /// </summary>
            private Keys key;

            /// <summary>
            /// Font wraps an unmanaged GDI font handle and implements IDisposable. Replacing one of
            /// these fields without disposing the old Font leaves that handle alive until
            /// finalization.
            /// </summary>
            private Font schrift1;
            private Font schrift2;
            private Font schrift3;
            private Font schrift4;

            private int posneu;

            /// <summary>
            /// DataGridView.HitTestInfo is a class returned by DataGridView.HitTest that reports
            /// the row, column and kind of cell area under a point. This field is null until a hit
            /// test result is stored.
            /// </summary>
            private System.Windows.Forms.DataGridView.HitTestInfo playlistHit;
            private string groupname;
            private int count;
            private string pfad;
            
            private string eingabe;

            private float gesamt;

            private TreeNode node;

            /// <summary>
            /// Both string arrays start as null, not as empty arrays.
            /// </summary>
            private string[] eqwert;
            private string[] args;

            /// <summary>
            /// The bool and int arrays here have no fixed size in their declarations; their lengths
            /// are whatever the assigning code creates.
            /// </summary>
            private bool[] ansichten_datei;
            private bool[] ansichten_play;
            private int[] abstand_datei_int;
            private int[] abstand_play_int;

            private bool P1AutoLoop;
            private bool P2AutoLoop;

            /// <summary>
            /// Both position arrays are null until created, so indexing them early throws a
            /// NullReferenceException rather than an IndexOutOfRangeException.
            /// </summary>
            private int[] dgv_playpos;
            private int[] dgv_dateipos;
            private int klickX;
            private double klickPosition;

            /// <summary>
            /// A delegate field; invoking it while it is still null throws a
            /// NullReferenceException.
            /// </summary>
            private markieren_delegate select;

            /// <summary>
            /// userfade, start_userfade and userfadepos are separate arrays. Nothing in these
            /// declarations forces them to the same length.
            /// </summary>
            private int[] userfade;
            private int[] start_userfade;
            private bool[] userfadepos;

            /// <summary>
            /// This is the only instance field with an initializer. Field initializers run before
            /// the constructor body, so the value is already set when constructor code first reads
            /// it.
            /// </summary>
            private String searchfor = "All";   // die Suche zeigt zu Beginn "Alles"

            /// <summary>
            /// Both double arrays start as null, and their lengths come from wherever they are
            /// created.
            /// </summary>
            private double[] cuepos2;

            private double[] loops2;

            private bool p1setplayed;
            private bool p2setplayed;
            
            private DigiJayMidi midi;

            private Image NoCoverImg;

            /// <summary>
            /// Fields from here on have no access modifier. Class members default to private, so
            /// they are as private as the fields above.
            /// </summary>
            MouseKeyboardLibrary.KeyboardHook hook;

            Control[] selectionControls;
            /// <summary>
            /// Point and Size are structs, so both start as 0,0 with zero width and height.
            /// </summary>
            Point EditLocation;
            Size EditSize;
            /// <summary>
            /// Int32 is the same type as int; only the spelling differs from the other integer
            /// fields.
            /// </summary>
            Int32 selectionindex;

            Keys lastkeydown;

            /// <summary>
            /// A double counterpart to the int fadepos above. The two are independent fields, and
            /// nothing here keeps them in step.
            /// </summary>
            double fadepos_double;

            bool fadeing;

            bool fadestarted1;
            bool fadestarted2;

            bool isSaving;

            bool fadestartet;

            bool dgvEingabe;

            DataView view;

            bool loadimage;

            Image cdcover;

            string searchtime;

            /// <summary>
            /// NodeMap is an immutable string, while NewNodeMap is a StringBuilder that can be
            /// appended to in place. The builder avoids creating a new string on each append.
            /// </summary>
            String NodeMap;
            StringBuilder NewNodeMap;
            TreeNode NodeOver;

            TreeDrawtype treedrawtype;
            /// <summary>
            /// DateTime is a struct defaulting to DateTime.MinValue. Subtracting this field from
            /// the current time before it is set therefore yields a very large TimeSpan, not zero.
            /// </summary>
            private DateTime hoverStart;
            /// <summary>
            /// FormWindowState defaults to 0, which is FormWindowState.Normal.
            /// </summary>
            private FormWindowState oldWindowState;


            private int cnt;
            private int cntscratch;

            /// <summary>
            /// Like hoverStart, this starts at DateTime.MinValue, so the first time difference
            /// measured against it is huge.
            /// </summary>
            private DateTime lastscroll;
            private double OldFreq;
            private int scrollcount;

            /// <summary>
            /// Null until created. Once created, a Dictionary&lt;string, Color&gt; with the default
            /// comparer matches keys by exact, case-sensitive ordinal comparison.
            /// </summary>
            private Dictionary<string, Color> colordict;

            string brenntemp;

        #endregion

        #region Steuerelemente

            /// <summary>
            /// A component container; timers constructed with a container are added to it and are
            /// disposed when the container is disposed.
            /// </summary>
            private System.ComponentModel.IContainer components;
            private ContextMenuStrip cMSArchiv;
            private ToolStripMenuItem editToolStripMenuItem;
            private KryptonManager kryptonManager1;
            private ToolStripMenuItem löschenToolStripMenuItem;
            /// <summary>
            /// Timer is written fully qualified because both System.Threading and
            /// System.Windows.Forms are imported, and each defines a Timer type. The short name
            /// would be ambiguous, and these need to be the WinForms timer, which raises Tick on
            /// the UI thread.
            /// </summary>
            private System.Windows.Forms.Timer timer_drop;
            private System.Windows.Forms.Timer timer_panelplay;
            private ContextMenuStrip cMSForm;
            private PictureBox pBfade;
            private KryptonButton kButtonfade;
            private System.Windows.Forms.Timer timer_fade;
            private KryptonCheckButton kCheckButtonAuto;
            private ToolStripMenuItem audioToolStripMenuItem;
            private ToolStripMenuItem programmToolStripMenuItem;
            private KryptonButton kryptonButton3;
            private ToolStripMenuItem saveToolStripMenuItem;
            private ToolStripSeparator toolStripSeparator1;
            private ToolStripMenuItem settingsToolStripMenuItem;
            private ToolStripMenuItem beendenToolStripMenuItem;
            private ToolStripSeparator toolStripSeparator2;
            private ToolStripMenuItem beendenToolStripMenuItem1;
            private FontDialog fontDialog1;
            private System.Windows.Forms.Timer timerEingabe;
            private ContextMenuStrip cMSdgv;
            private PictureBox pBoxCover;
            private System.Windows.Forms.Timer timerBild;
            private ToolStripMenuItem aboutToolStripMenuItem;
            private ToolStripMenuItem neueUntergruppeToolStripMenuItem;
            private ToolStripSeparator toolStripSeparator3;
            private KryptonCheckButton kCheckButtonShuffle;
            private ToolStripSeparator toolStripSeparator4;
            private ToolStripMenuItem gruppeUmbenennenToolStripMenuItem;
            private OwnGrid dGVplaylist;
            private ToolStripSeparator toolStripSeparator5;
            private ToolStripMenuItem extrasToolStripMenuItem;
            private ToolStripMenuItem importBPMDatabankToolStripMenuItem;
            private PictureBox pBoxWave1_play;
            private PictureBox pBoxWave2_play;
            private KryptonLabel kryptonLabel2;
            private KryptonGroup KgroupPlaylist;
            private KryptonGroup kGrougFade;
            private PictureBox pictureBox1;
            private PictureBox pbPlayer1;
            private PictureBox pictureBox2;
            private PictureBox pictureBox3;
            private PictureBox pbPlayer2;
            private KryptonGroup kgroupWave_play1;
            private KryptonGroup kgroupWave_play2;
            private KryptonGroup kgroupDateilist;
            private OwnGrid dGVdateilist;
            private ContextMenuStrip cmsAnsichtDatei;
            private ToolStripMenuItem interpretToolStripMenuItem;
            private ToolStripMenuItem titelToolStripMenuItem;
            private ToolStripMenuItem albumToolStripMenuItem;
            private ToolStripMenuItem genreToolStripMenuItem;
            private ToolStripMenuItem bPMToolStripMenuItem;
            private ToolStripMenuItem kommentarToolStripMenuItem;
            private ToolStripMenuItem jahrToolStripMenuItem;
            private ToolStripMenuItem subtitleToolStripMenuItem;
            private ContextMenuStrip cmsFade;
            private ToolStripMenuItem toolStripMenuItem1;
            private ToolStripMenuItem editierenToolStripMenuItem;
            private ToolStripSeparator toolStripSeparator6;
            private ToolStripMenuItem trackToolStripMenuItem;
            private ContextMenuStrip cmsAnsichtPlay;
            private ToolStripMenuItem interprettoolStripMenuItem4;
            private ToolStripMenuItem titeltoolStripMenuItem5;
            private ToolStripMenuItem albumtoolStripMenuItem6;
            private ToolStripMenuItem jahrtoolStripMenuItem7;
            private ToolStripMenuItem genretoolStripMenuItem8;
            private ToolStripMenuItem bpmtoolStripMenuItem9;
            private ToolStripMenuItem kommentartoolStripMenuItem10;
            private ToolStripMenuItem subtitletoolStripMenuItem11;
            private ToolStripMenuItem tracktoolStripMenuItem12;
            private ToolStripMenuItem nummertoolStripMenuItem4;
            private ToolStripMenuItem nummertoolStripMenuItem;
            private ToolStripMenuItem syncronizerToolStripMenuItem;
            private ToolStripMenuItem aktuelleGruppeToolStripMenuItem;
            private ToolStripMenuItem komplettesArchivToolStripMenuItem;
            private KryptonDropButton kDropButtonSearch;
            private ContextMenuStrip cmsSearch;
            private ToolStripMenuItem toolStripMenuItem4;
            private ToolStripMenuItem toolStripMenuItem5;
            private ToolStripMenuItem toolStripMenuItem6;
            private ToolStripMenuItem toolStripMenuItem7;
            private ToolStripMenuItem toolStripMenuItem8;
            private ToolStripMenuItem toolStripMenuItem9;
            private ToolStripMenuItem toolStripMenuItem10;
            private ToolStripMenuItem toolStripMenuItem11;
            private ToolStripMenuItem toolStripMenuItem12;
            private KryptonLabel lbCurrentTime;
            private KryptonLabel lbDate;
            private ToolStripMenuItem importM3UToolStripMenuItem;
            private ContextMenuStrip cmsCue2;
            private ToolStripMenuItem toolStripMenuItem15;
            private ToolStripMenuItem startePlayerBeiFadeInToolStripMenuItem;
            private ToolStripMenuItem backupToolStripMenuItem;
            private ToolStripMenuItem einstellungenSichernToolStripMenuItem;
            private ToolStripMenuItem einstellungenHerstellenToolStripMenuItem;
            private TextBox tBDummy;
            private System.Windows.Forms.Timer timerScratch1;
            private KryptonGroup kGroubTree;
            private OwnTreeView treeView1;
            private KryptonGroup kgroupMix;
            private VolumeEQControl volumeEQControlMon;
            private SplitContainer splitContainer1;
            private KryptonTrackBar tbCross;
            private ToolTip tTipCross;
            private ToolStripMenuItem ratingToolStripMenuItem;
            private ToolStripMenuItem ratingToolStripMenuItem1;
            private ToolStripMenuItem controllerToolStripMenuItem;
            private KryptonButton btAddAll;
            private ToolStripMenuItem erweitertToolStripMenuItem;
            private ToolStripSeparator toolStripSeparator7;
            private ToolStripMenuItem aktuelleSortierungAlsToolStripMenuItem;
            private ContextMenuStrip cmsRating;
            private ToolStripMenuItem rate9;
            private ToolStripMenuItem rate10;
            private ToolStripMenuItem rate8;
            private ToolStripMenuItem rate7;
            private ToolStripMenuItem rate6;
            private ToolStripMenuItem rate5;
            private ToolStripMenuItem rate4;
            private ToolStripMenuItem rate3;
            private ToolStripMenuItem rate2;
            private ToolStripMenuItem rate1;
            private ToolStripMenuItem rate0;
            private KryptonCheckButton kCheckButtonBreak;
            private KryptonCheckButton kCheckButtonTalk;
            private ContextMenuStrip cmsRatingPlay;
            private ToolStripMenuItem toolStripMenuItem16;
            private ToolStripMenuItem toolStripMenuItem17;
            private ToolStripMenuItem toolStripMenuItem18;
            private ToolStripMenuItem toolStripMenuItem19;
            private ToolStripMenuItem toolStripMenuItem20;
            private ToolStripMenuItem toolStripMenuItem21;
            private ToolStripMenuItem toolStripMenuItem22;
            private ToolStripMenuItem toolStripMenuItem23;
            private ToolStripMenuItem toolStripMenuItem24;
            private ToolStripMenuItem toolStripMenuItem25;
            private ToolStripMenuItem toolStripMenuItem26;
            private ToolStripMenuItem playerAToolStripMenuItem;
            private ToolStripMenuItem playerBToolStripMenuItem;
            private ToolStripMenuItem fileHinufügenToolStripMenuItem;
            private ToolStripMenuItem ordnerHinzufügenToolStripMenuItem;
            private ContextMenuStrip cmsDGVPlay;
            private ToolStripMenuItem toolStripMenuItem27;
            private ToolStripMenuItem toolStripMenuItem28;
            private ToolStripMenuItem toolStripMenuItem29;
            private ToolStripMenuItem toolStripMenuItem30;
            private ToolStripSeparator toolStripSeparator8;
            private ToolStripMenuItem toolStripMenuItem31;
            private ToolStripMenuItem importHDDToolStripMenuItem;
            private SplitContainer splitContainer2;
            private ToolStripSeparator toolStripSeparator9;
            private ToolStripMenuItem lafeFileToolStripMenuItem;
            private ToolStripMenuItem ladeFolderToolStripMenuItem;
            private System.Windows.Forms.Timer timerDisableFader;
            private MonitorControl monitorControl2;
            private KryptonGroup kGroupSearch;
            private KryptonGroup kGroupCover2;
            private PictureBox pictureBox8;
            private PictureBox pictureBox9;
            private PictureBox pictureBox4;
            private KryptonGroup kGroupCover1;
            private PictureBox pBoxCover2;
            private PictureBox pictureBox6;
            private PictureBox pictureBox7;
            private PictureBox pBoxCover1;
            private KryptonButton kbtSettings;
            private ToolStripSeparator toolStripSeparator10;
            private ToolStripMenuItem savePlaylistToolStripMenuItem;
            private ToolStripMenuItem loadListToolStripMenuItem;
            private KryptonGroup kGroupExtra;
            private KryptonGroup kGroupCover;
            private KryptonLabel lbCurrenttime2;
            private KryptonCheckButton kcButtonLists;
            private KryptonGroup kGroupLists;
            private OwnTreeView treeviewLists;
            private KryptonCheckButton kcButtonNotiz;
            private KryptonCheckButton kcButtonWhish;
            private KryptonMaskedTextBox kMaskedTime;
            private KryptonGroup kGroupNotes;
            private KryptonCheckBox kcBoxErinnern;
            private RichTextBox rtbNotes;
            private KryptonLabel lbFileCount;
            private RichTextBox richTextBox1;
            private KryptonCheckBox kryptonCheckBox1;
            private KryptonMaskedTextBox kryptonMaskedTextBox1;
            private KryptonGroup kGroupFileCount;
            private System.Windows.Forms.Timer timerRefreshGrid;
            private ToolStripMenuItem alsNächstesLadenToolStripMenuItem;
            private ToolStripSeparator toolStripSeparator11;
            private ToolStripMenuItem playlistNächstesToolStripMenuItem;
            private ToolStripMenuItem playlistNächstesToolStripMenuItem1;
            private ContextMenuStrip cmsPlaylistBrowser;
            private ToolStripMenuItem toolStripMenuItem32;
            private ToolStripMenuItem toolStripMenuItem33;
            private KryptonGroup kgroupWish;
            private RichTextBox richTextBox2;
            private KryptonCheckBox kryptonCheckBox2;
            private KryptonMaskedTextBox kryptonMaskedTextBox2;
            private KryptonListBox listboxWish;
            private KryptonTrackBar tBarFadetime;
            private ToolStripMenuItem wishlistToolStripMenuItem;
            private ContextMenuStrip cmsWish;
            private ToolStripMenuItem toolStripMenuItem34;
            private ToolStripMenuItem toolStripMenuItem35;
            private ToolStripMenuItem toolStripMenuItem36;
            private ToolStripMenuItem toolStripMenuItem37;
            private ToolStripMenuItem toolStripMenuItem38;
            private ToolStripSeparator toolStripSeparator12;
            private ToolStripMenuItem alleLöschenToolStripMenuItem;
            private ToolStripMenuItem extrasToolStripMenuItem1;
            private ToolStripMenuItem m3UExportToolStripMenuItem;
            private ContextMenuStrip cmsCover;
            private ToolStripMenuItem ersatzBildAuswählenToolStripMenuItem;
            private ToolStripMenuItem ersatzBildZurüclSetzenToolStripMenuItem;
            private ToolStripSeparator toolStripSeparator13;
            private ToolStripMenuItem gruppenfarbeToolStripMenuItem;
            private ToolStripMenuItem positionAlsCueSetzenToolStripMenuItem1;
            private ContextMenuStrip cmsMonitor;
            private ToolStripMenuItem toolStripMenuItem39;
            private ToolStripMenuItem toolStripMenuItem40;
            private ToolStripMenuItem kopiereNachBrenntempToolStripMenuItem;
            private ToolStripMenuItem kopiereNachBrenntempToolStripMenuItem1;
            private ToolStripMenuItem bPMToolStripMenuItem1;
            private ToolStripMenuItem openAsioConfigToolStripMenuItem;
            private KryptonButton kbtSync1;
            private ToolStripMenuItem tastatursteuerungToolStripMenuItem;
            private KryptonPanel FormPanel;
            private ToolStripMenuItem farbenToolStripMenuItem;
            private ToolStripMenuItem farbeFürAlleUntergruppenÜbernehmenToolStripMenuItem;
            private ToolStripMenuItem gruppenfarbeÄndernToolStripMenuItem;
            private ToolStripMenuItem zeigeWaveformToolStripMenuItem;
            private ToolStripMenuItem waveformOptionenToolStripMenuItem;
            private ToolStripMenuItem zentriertToolStripMenuItem;
            private ToolStripMenuItem halbiertToolStripMenuItem;
            private ToolStripMenuItem extrasToolStripMenuItem2;
            private ToolStripMenuItem m3UExportToolStripMenuItem1;
            private ToolStripMenuItem zeigeCoverToolStripMenuItem;
            private SplitContainer splitContainer3;
            private ToolStripMenuItem bitrateToolStripMenuItem1;
            private ToolStripMenuItem keyToolStripMenuItem1;
            private ToolStripMenuItem bitrateToolStripMenuItem;
            private ToolStripMenuItem keyToolStripMenuItem;
            private KryptonButton kbtSync2;
            private ToolStripMenuItem zeigeTooltipsToolStripMenuItem;
            private KryptonPalette kryptonPalette1;
            private KryptonTextBox tbSuche;
            private MonitorControl monitorControl1;
            private PlayerControl playerControl1;
            private PlayerControl playerControl2;
            private KryptonLabel labelgesamt;
            private ToolStripMenuItem fadestyleToolStripMenuItem;
            private ToolStripMenuItem style1ToolStripMenuItem;
            private ToolStripMenuItem style2ToolStripMenuItem;
            private ToolStripMenuItem style3ToolStripMenuItem;
            private ToolStripMenuItem userToolStripMenuItem;
            private KryptonGroup kGroupFade;
            private ToolStripMenuItem coverToolStripMenuItem;
            private ToolStripMenuItem coverToolStripMenuItem1;
            /// <summary>
            /// The grid column fields come in two similar sets (Rating and Ratingp, Cover1 and
            /// Cover, BPM1 and BPM, and so on). The names alone do not show which grid each set
            /// belongs to.
            /// </summary>
            private RatingColumn Rating;
            private DataGridViewImageColumn Cover1;
            private NonNullFloatColumn BPM1;
            private NonNullColumn Jahr1;
            private NonNullColumn Track1;
            private InfoColumn PL1;
            private KryptonContextMenuItems kryptonContextMenuItems1;
            private KryptonContextMenuItem kryptonContextMenuItem1;
            private KryptonVScrollBar tree1Vscroll;
            private KryptonHScrollBar tree1Hscroll;
            private KryptonPanel kryptonPanel1;
            private KryptonHeaderGroup HGroupMixer;
            private ButtonSpecHeaderGroup btCollapseVol;
            private RatingColumn Ratingp;
            private DataGridViewImageColumn Cover;
            private NonNullColumn Jahr;
            private NonNullColumn Track;
            private NonNullFloatColumn BPM;
            private InfoColumn PL;

        #endregion
        
        /// <summary>
        /// AnimateWindow is the Win32 call that shows or hides a window with an animation. dwTime
        /// is the duration in milliseconds and dwFlags selects the effect; the return value is
        /// nonzero on success.
        /// </summary>
        [DllImport("User32.dll")]
        static extern int AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);

        //Check ob Update verfügbar ist
        private void CheckforUpdate()
        {
            //General Palette Install
            this.kryptonManager1 = new KryptonManager();
            // Creates the manager and palette fields here, so the global look is installed before
            // the network request starts. The styling is therefore in place even if the update
            // check fails.
            this.kryptonPalette1 = new KryptonPalette();

          
            
            // The palette inherits every value from the Office 2010 Black base, because nothing is
            // overridden after this point.
            this.kryptonPalette1.BasePaletteMode = PaletteMode.Office2010Black;
           
            // Krypton controls that use the global palette mode take their colours from this
            // palette, so this one assignment restyles all of them.
            this.kryptonManager1.GlobalPalette = this.kryptonPalette1;


            // The client is created outside the try so that the finally block can always reach it
            // and dispose it.
            WebClient client = new WebClient();

            // Any exception in this block is swallowed by the empty catch, and startup continues
            // with no message. Causes include no network, a locked update file, a missing second
            // line, an unparsable number, a relative or malformed address, or a product version
            // with fewer than four parts.
            try
            {
                //Zielverzeichnis des Updates
                string downloadPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "TaltaZo", "TaltaZo_Update.exe");

                //Wenn ein Update im Zielverzeichnis vorhanden ist, dann löschen
                if (System.IO.File.Exists(downloadPath))
                {
                    // Removing an earlier download means only a file freshly written by UpdateForm
                    // can later be started from this path. If the file is locked, Delete throws
                    // and the whole check is abandoned.
                    System.IO.File.Delete(downloadPath);
                }

                //Das aktuelle Programmupdate wird aus einer Textdatei ermittelt
                string updateinfo = client.DownloadString("https://www.update-server.example/media/current.TXT");

                //Die 2 Zeilen (Zeilenvorschub) zerlegen
                string[] zeilen = updateinfo.Split('\n');
                // Splitting on '\n' leaves a trailing '\r' when the text uses CRLF line endings.
                // double.Parse tolerates that as trailing white space, and InvariantCulture makes
                // '.' the decimal separator even under a locale that uses a comma. The second line
                // is trimmed before it is turned into a Uri, so a stray '\r' does not break the
                // scheme test. A relative or malformed address makes the Uri constructor throw,
                // which ends the check.
                double update = double.Parse(zeilen[0], CultureInfo.InvariantCulture);

                //Die aktuelle Programmversion zerlegen
                string[] versionsteile = System.Windows.Forms.Application.ProductVersion.Split('.');
                double aktuell =  
                    double.Parse(versionsteile[0] + "." + versionsteile[1] + versionsteile[2] + versionsteile[3], CultureInfo.InvariantCulture);

                //Update-Version mit der aktuellen Version vergleichen; das Update nur über HTTPS laden
                if(update > aktuell && new Uri(zeilen[1].Trim()).Scheme == Uri.UriSchemeHttps)
                {
                    //Updateinfo, wenn eine neueres Update verfügbar ist
                    if (KryptonMessageBox.Show("Eine neue Version (" 
                        + update + ") von TaltaZo ist verfügbar!\n\n"
                        + " Wollen sie jetzt das Update starten?", "Frage", 
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        //Das Update und die Downloadpfade zum weiterverarbeiten übergeben
                        UpdateForm up = new UpdateForm(client, zeilen[1], downloadPath);
                        // UpdateForm receives the same client and the untrimmed second line. Only
                        // a DialogResult.OK result leads to starting the file; any other result
                        // simply returns, and the program keeps running.
                        if (up.ShowDialog() == DialogResult.OK)
                        {
                            //Wenn das Update erfolgreich im Zielverzeichnis gespeichert wurde,
                            //das Downloadprogramm starten und das Programm beenden!
                            Process.Start(downloadPath);
                            // Process.Start returns as soon as the downloaded program has been
                            // launched. Environment.Exit then ends this process with exit code 0
                            // at once, without going through the form's normal close path.
                            Environment.Exit(0);
                        }

                    }
                }

            }
            catch { }
            finally { client.Dispose(); }
        }
    }
}
