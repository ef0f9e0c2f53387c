using System;
using System.Text;
using System.Windows.Forms;

namespace DigiJay
{
    static class Program
    {
        /// <summary>
        /// Startet DigiJay: Splash Screen, dann das Hauptfenster
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The splash is shown first because the Form1 constructor loads audio and config
            // before the main window appears.
            SplashScreen.SplashScreen.ShowSplashScreen();
            Application.Run(new Form1(args));
        }
    }

    public partial class Form1
    {
        public Form1(string[] _args)
        {
            // With no command-line arguments, a one-element array holding an empty string is used,
            // so args[0] always exists for the BassControl instances.
            args = _args.Length > 0 ? _args : new string[] { "" };
            CheckforUpdate();
            // The flag must be reset right after InitializeComponent so later column-width changes
            // are handled normally again.
            self_dgv_init = true;   // die Listen melden Spaltenbreiten schon bevor das Fenster ein Handle hat
            InitializeComponent();
            self_dgv_init = false;

            settings = new ProgSettings();
            player1 = new BassControl(false, args);
            player2 = new BassControl(false, args);
            playerMon = new BassControl(true, args);
            audio = new AudioInOut(player1, player2, playerMon, settings);
            // Reading Handle creates the window handle, so this must run after
            // InitializeComponent.
            audio.Init(this.Handle);
            player1.Audio = player2.Audio = playerMon.Audio = audio;

            dateiliste = new MP3List(settings);
            playliste = new MP3List(settings);
            saveliste = new MP3List(settings);
            Threading.Archiv = dateiliste;
            cuelist = new CueList();

            // sichtbare Spalten beim ersten Start: Interpret, Titel, BPM
            ansichten_datei = new bool[] { true, true, false, false, false, true, false, false, false, false, false, false, false, false };
            // Cloned so the playlist's column visibility can change without affecting the file
            // list.
            ansichten_play = (bool[])ansichten_datei.Clone();
            userfade = new int[] { 10, 141, 10, 141 };
            userfadepos = new bool[4];
            selectionControls = new Control[] { treeView1, dGVdateilist, dGVplaylist };
            NewNodeMap = new StringBuilder();

            playerControl1.SetPlayer(PlayerControl.Player.player1, player1, playerMon, settings, cuelist);
            playerControl2.SetPlayer(PlayerControl.Player.player2, player2, playerMon, settings, cuelist);

            // Ereignisse, für die Form1 die Handler hat
            player1.FadeStart += new BassControl.Fademe(player1_FadeStart);
            player2.FadeStart += new BassControl.Fademe(player2_FadeStart);
            player1.InvalidateWave += new BassControl.DrawWave(player1_InvalidateWave);
            player2.InvalidateWave += new BassControl.DrawWave(player2_InvalidateWave);
            player1.FileLoaded += new BassControl.AfterFileLoaded(player1_FileLoaded);
            player2.FileLoaded += new BassControl.AfterFileLoaded(player2_FileLoaded);
            playerMon.FileLoaded += new BassControl.AfterFileLoaded(playerMon_FileLoaded);
            playerMon.PLM_Notify += new BassControl.PLM_Callback(playerMon_PLM_Notify);
            player1.OnBeatSync += new EventHandler(player1_OnBeatSync);
            player2.OnBeatSync += new EventHandler(player2_OnBeatSync);
            dateiliste.OnSearchFinished += new MP3List.SearchFinished(dateiliste_OnSearchFinished);
            pBoxWave1_play.MouseWheel += new MouseEventHandler(pBoxWave1_play_MouseWheel);
            listboxWish.ListBox.MouseMove += new MouseEventHandler(ListBox_MouseMove);
            HGroupMixer.ContextMenuStrip = cmsMonitor;
            Threading.Playliste = playliste;   // die Rating-Menüs zeigen die Bewertung auch in der Playlist
            // "Reset" der User-Fadekurve stellt die Startkurve wieder her
            start_userfade = (int[])userfade.Clone();

            // start_userfade is copied before readConfig, so "Reset" restores the built-in curve,
            // not the one loaded from the config.
            readConfig();
            // die Liste der heute gespielten Titel (setSettingsDefault legt sie beim ersten Start an)
            if (saveliste.getList().Count == 0)
                saveliste.addGroup(DateTime.Now.Day + "_" + DateTime.Now.Month + "_" + DateTime.Now.Year, false);
            SplashScreen.SplashScreen.CloseForm();
        }

        /// <summary>
        /// zeichnet die Listen neu (aus einem Thread aufgerufen, z.B. nach dem Schreiben einer Bewertung)
        /// </summary>
        private void RefreshTheGridThread(bool verzoegert)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns at once; the calling
                // thread does not wait for the redraw.
                BeginInvoke(new Action<bool>(RefreshTheGridThread), verzoegert);
                return;
            }
            // Delayed refreshes go through the timer, so several requests in a row can end up in
            // one redraw.
            if (verzoegert) timerRefreshGrid.Start();
            else RefreshGrid(0);
        }
    }
}
