/*
 * Holds the program options with their start values; the constructor also creates the data
 * folders, so building an instance touches the file system. Paths are built by plain string
 * concatenation, which relies on Savedir and ListPath ending in a directory separator. Options not
 * set in the constructor start at their type defaults: false, 0 or null.
 */
using System;
using System.Drawing;
using System.IO;

namespace DigiJay
{
    /// <summary>
    /// Einstellungen des Programms. Form1 speichert sie mit writeConfig/readConfig in config.ini.
    /// </summary>
    public class ProgSettings
    {
        public ProgSettings()
        {
            Savedir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DigiJay") + Path.DirectorySeparatorChar;
            // CreateDirectory does nothing when the folder already exists, so constructing again
            // keeps existing content.
            Directory.CreateDirectory(Savedir);
            ListPath = Savedir + "Playlists" + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(ListPath);
            Soundpath = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
            // Falls back to the personal folder when the system reports no music folder.
            if (Soundpath == string.Empty) Soundpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            Filearten = new bool[] { true, true, true, true, true, true, true };
            // Seven null entries. With no separator at [4], ausDateiname splits nothing and
            // matches no field code, so it uses the whole file name as title whenever performer or
            // title is blank.
            Aufbau = new string[7];
            StreamInfoFile = "";
            DefaultSortString = "Interpret, Titel";
            // Startwerte wie im Einstellungsdialog
            WaveInterval = 30;
            Rendersleep = 500;
            CueIn_dB = CueOut_dB = -40;
            RemainingToWarn = 10;
            SetPlayedAfterPercent = 50;
            // Talk und Break stellt kein Dialog ein (nur config.ini): Talk senkt auf 30 %, Break blendet in 3 s aus
            TalkLevel = 30;
            BreakTime = 3;
            // Startwerte wie im Hauptfenster
            TreeViewWidth = 176;
            ArchivWidth = 210;
            SplitterCover = 329;
            ShowWaveForm = true;
        }

        // Ordner
        public string Savedir { get; set; }
        public string ListPath { get; set; }
        public string Soundpath { get; set; }

        // Archiv
        public bool[] Filearten { get; set; }   // mp3, mp2, wma, ogg, wav, aac, mpc
        public string[] Aufbau { get; set; }    // [0..3] Felder A,T,N,J,C - [4..6] Trennzeichen
        /// <summary>
        /// Left false by the constructor, so MP3TAG skips cover images unless this is switched on.
        /// </summary>
        public bool LoadCover { get; set; }
        public string DefaultSortString { get; set; }
        public bool toUpper { get; set; }
        public bool SelectSearchField { get; set; }

        // Player
        public bool AllowDropOnRunning { get; set; }
        public bool DeletePlayed { get; set; }
        public bool MuteOnMonitor { get; set; }
        public int Tempomax { get; set; }
        public int Pitchmax { get; set; }
        public bool InvertPitch { get; set; }
        public bool Cuepoints { get; set; }
        public bool AnalyseBPM { get; set; }
        public bool Denon { get; set; }
        public double CueIn_dB { get; set; }
        public double CueOut_dB { get; set; }
        public bool StartPlayAtFadeIn { get; set; }
        public int SetPlayedAfterPercent { get; set; }
        public double BreakTime { get; set; }
        public int TalkLevel { get; set; }
        public int RemainingToWarn { get; set; }
        public bool ASIO { get; set; }
        public string StreamInfoFile { get; set; }

        // Anzeige
        public int Rendersleep { get; set; }
        public int WaveInterval { get; set; }
        public bool ShowWaveForm { get; set; }
        public int WaveformStyle { get; set; }
        public int TreeViewWidth { get; set; }
        public int ArchivWidth { get; set; }
        public int SplitterCover { get; set; }
        public string NoCoverPic { get; set; }
        public Font Font { get; set; }

        // Diverses
        public bool SaveAfterAsk { get; set; }
        public string LastMidi { get; set; }
        public bool ActiveHook { get; set; }
    }
}
