/*
 * Drives one audio player deck with the BASS library: it loads a file into pinned memory, builds a
 * decode chain of reverse stream, peaking EQ and dynamic amp effects, and a tempo stream, and
 * plays that either directly (DirectSound) or through a split stream `mainout` driven by BassMix
 * calls (ASIO). Four BASSTimers poll levels, position, waveform redraw and live beat detection and
 * turn them into events. Position syncs on the playing handle fire the fade start, end of track,
 * loop jump and beat-sync callbacks. A background render fills the waveform, sets the cue points
 * and rebuilds the beatgrid. Settings, Device and Audio must be assigned before loadFile, and
 * RenderWave needs a loaded file.
 */
using System;
using System.Collections.Generic;
using Un4seen.Bass;
using Un4seen.Bass.Misc;
using Un4seen.Bass.AddOn.Fx;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using Un4seen.Bass.AddOn.Mix;
using Un4seen.Bass.AddOn.Wma;
using System.Globalization;
using System.Runtime.InteropServices;
using Un4seen.Bass.AddOn.Cd;
using Un4seen.Bass.AddOn.Flac;

namespace DigiJay
{
    /// <summary>
    /// Most members branch on AudioInOut.ASIO: the ASIO path acts on `mainout` through BassMix,
    /// while the DirectSound path acts on `streamtempo`. Position reads always use `streamtempo`.
    /// </summary>
    public class BassControl
    {
        #region Delegates

        /// <summary>
        /// levelL and levelR come from the low and high 16-bit words of the packed BASS channel
        /// level.
        /// </summary>
        public delegate void PLM_Callback(object sender, int levelL, int levelR);

        /// <summary>
        /// Raised by the 50 ms level timer, and with zeros on load, pause and stop and while the
        /// deck is not active.
        /// </summary>
        public event PLM_Callback PLM_Notify;

        /// <summary>
        /// text is the getTime() string and position is the playback position in seconds.
        /// </summary>
        public delegate void Position_Callback(object sender, string text, double position);
        /// <summary>
        /// Raised on every 150 ms position tick, and by setPosition when the deck is paused,
        /// because the timer is then stopped.
        /// </summary>
        public event Position_Callback OnPositionChanged;

        /// <summary>
        /// Raised when load() succeeds, but also when there is no sound device or the file is
        /// missing, so a handler has to check Ready or Interpret_Titel.
        /// </summary>
        private AfterFileLoaded fileLoaded;
        public delegate void AfterFileLoaded(object sender, EventArgs e);
        /// <summary>
        /// Raised from the load worker thread on success, so handlers do not run on the thread that
        /// called loadFile.
        /// </summary>
        public event AfterFileLoaded FileLoaded
        {
            add { fileLoaded += value; }
            remove { fileLoaded -= value; }
        }

        private BpmFinished bpmfinished;
        /// <summary>
        /// _bpm is formatted with "##0.0", for example 127.96 becomes "128.0".
        /// </summary>
        public delegate void BpmFinished(object sender, string _bpm);
        /// <summary>
        /// Raised at the end of analyseBPM, which runs through BeginInvoke on a thread-pool thread.
        /// </summary>
        public event BpmFinished BpmAnalyseFinished
        {
            add { bpmfinished += value; }
            remove { bpmfinished -= value; }
        }

        /// <summary>
        /// Fired with null arguments at load start, on tempo and pitch changes, on live beats and
        /// on a Livebpm switch; handlers read the BPM property.
        /// </summary>
        private BpmChanded bpmchanged;
        public delegate void BpmChanded(object sender, EventArgs e);
        public event BpmChanded OnBpmChanded
        {
            add { bpmchanged += value; }
            remove { bpmchanged -= value; }
        }

        /// <summary>
        /// Raised on every WaveCallback call, so also for progress updates, and twice on the final
        /// completed call.
        /// </summary>
        private WaveRendered waveRendered;
        public delegate void WaveRendered(object sender, EventArgs e);
        public event WaveRendered AfterWaveRendered
        {
            add { waveRendered += value; }
            remove { waveRendered -= value; }
        }

        /// <summary>
        /// Raised by the waveform timer and by setPosition while paused, to ask the view to fetch a
        /// new getWave image.
        /// </summary>
        public delegate void DrawWave(object sender, EventArgs e);
        public event DrawWave InvalidateWave;

        /// <summary>
        /// Raised from MySync when playback crosses cueout minus fadetime.
        /// </summary>
        private Fademe fademe;
        public delegate void Fademe(object sender, EventArgs e);
        public event Fademe FadeStart
        {
            add { fademe += value; }
            remove { fademe -= value; }
        }

        /// <summary>
        /// When cueout is not longer than fadetime, the fade sync is put at half of cueout and that
        /// half is passed here; for example cueout 8 s with fadetime 10 s reports 4.
        /// </summary>
        private ChangeFadetime changeFadetime;
        public delegate void ChangeFadetime(object sender, float time);
        public event ChangeFadetime OnChangeFadeTime
        {
            add { changeFadetime += value; }
            remove { changeFadetime -= value; }
        }

        /// <summary>
        /// Invoked after every setPosition that passes the time throttle, so listeners can drop
        /// audio they have already buffered.
        /// </summary>
        private ResetBuffer resetBuffer;
        public delegate void ResetBuffer();
        public event ResetBuffer OnResetBuffer
        {
            add { resetBuffer += value; }
            remove { resetBuffer -= value; }
        }

        /// <summary>
        /// Raised from StopSyncMethod, which runs at the end sync or at the stop point set by
        /// FadeAndStop.
        /// </summary>
        private LoadNext loadnext;
        public delegate void LoadNext(object sender);
		public event LoadNext OnLoadNext
        {
            add { loadnext += value; }
            remove { loadnext -= value; }
        }

        /// <summary>
        /// Raised once for each armed beat sync, from myBeatSync.
        /// </summary>
        private EventHandler beatSync;
        
        public event EventHandler OnBeatSync
        {
            add { beatSync += value; }
            remove { beatSync -= value; }
        }

		/// <summary>
		/// Receives a readable message and the file name, for a missing file or for a stream that
		/// could not be created.
		/// </summary>
		private LoadError loadError;
        public delegate void LoadError(object sender, string error, string filename);
        public event LoadError OnLoadError
        {
            add { loadError += value; }
            remove { loadError -= value; }
        }

        /// <summary>
        /// Carries the playing flag; raised by FireStatusEvent from load, Play, Pause and Stop.
        /// </summary>
        public delegate void PlayerStatusChanged(object sender, bool playing);
        public event PlayerStatusChanged OnPlayerStatusChanged;

        /// <summary>
        /// Lets load() run analyseBPM asynchronously through BeginInvoke.
        /// </summary>
        private delegate void delAnalyze(int start, int end);

        #endregion
        public int Latency
        {
            get { return latency; }
            set { latency = value; }
        }


		public int MixStream
        {
            get { return mixstream; }
            set { mixstream = value; }
        }


		/// <summary>
		/// Set by load() from the first embedded tag picture, or else the first .jpg in the file's
		/// folder, or null.
		/// </summary>
		public Image Cover
        {
            get
            {
                return cover;
            }
            set
            {
                cover = value;
            }
        }

        /// <summary>
        /// The setter hooks audio_OnResetSync on the assigned object; it must be set before
        /// monitoring starts, because MonitoringStart and MonitoringStop use it.
        /// </summary>
        public AudioInOut Audio
        {
            get { return audio; }
            set
            {
                audio = value;
                audio.OnResetSync += new EventHandler(audio_OnResetSync);
            }
        }

        /// <summary>
        /// Rebuilds the end sync and the fade-start sync on mainout from the current cueout and
        /// fadetime, removing the old handles first so they do not pile up.
        /// </summary>
        private void audio_OnResetSync(object sender, EventArgs e)
        {
            BassMix.BASS_Mixer_ChannelRemoveSync(mainout, endhandle);
            endhandle = BassMix.BASS_Mixer_ChannelSetSync(mainout, BASSSync.BASS_SYNC_END, 0, Endsync, IntPtr.Zero);
            Debug.Print("endsync: " + endhandle);
            BassMix.BASS_Mixer_ChannelRemoveSync(mainout, synchandle);
            // Example: cueout 240 s and fadetime 8 s put the sync at 232 s, turned into a byte
            // offset of mainout.
            synchandle = BassMix.BASS_Mixer_ChannelSetSync(mainout, BASSSync.BASS_SYNC_POS, Bass.BASS_ChannelSeconds2Bytes(mainout, cueout - fadetime), sync, IntPtr.Zero);
            Debug.Print("synchandle (Fadetime): " + synchandle);
        }

        /// <summary>
        /// One parameter struct is reused for every EQ band; lBand picks which of the ten bands a
        /// get or set call refers to.
        /// </summary>
        BASS_BFX_PEAKEQ EQ0 = new BASS_BFX_PEAKEQ();
		/// <summary>
		/// The SYNCPROC delegates are kept in fields so they stay referenced while native BASS
		/// holds them as callbacks; a delegate only created inline could be garbage collected.
		/// </summary>
		private SYNCPROC LoopSync;
        private SYNCPROC sync;
        private SYNCPROC StopSync;
        /// <summary>
        /// Endsync and StopSync both point to StopSyncMethod; the end-of-track and fade-and-stop
        /// paths share one handler.
        /// </summary>
        private SYNCPROC Endsync;
        private SYNCPROC Beatsync;
        private BASS_DEVICEINFO deviceinfo;
        /// <summary>
        /// After load this holds the reverse-effect stream that wraps the decoder; the EQ and
        /// dynamic amp effects are attached to it.
        /// </summary>
        private int stream;
        /// <summary>
        /// Split stream of streamtempo, used only on the ASIO path; it is freed at each new load.
        /// </summary>
        private int mainout;
        /// <summary>
        /// Effect handles on `stream`, not channel handles; dynamicAmp replaces stream_dynamp.
        /// </summary>
        private int stream_dynamp;
        private int stream_EQ;
        private bool ready;
        private string filename;
        private string interpret_titel;
        private int device;
        private int speaker;
        private Visuals visual;
        private BASS_BFX_DAMP dynamic_amp;
        private BPMCounter bpmcounter;
        private bool beat = false;
        private bool dyn_amp;
        private string dyn_typ;
        private float volume;
        /// <summary>
        /// Centre frequencies in Hz of the ten EQ bands; the index matches EQgain and lBand.
        /// </summary>
        private float[] EQF = { 32, 65, 125, 250, 500, 1000, 2000, 4000, 8000, 14900 };
        private MP3TAG TAG;
        private float[] EQgain;
        /// <summary>
        /// Cue points in seconds: after a load they cover the whole track, then WaveCallback
        /// replaces them with the levels found by cue detection.
        /// </summary>
        private double cuein;
        private double cueout;
        private bool isMonitor;
        private bool monitoring;
        /// <summary>
        /// Current waveform renderer; null until RenderWave and after a missing-file load.
        /// </summary>
        private WaveForm WF = null;
        private bool renderfin = false;
        private bool setCUE;
        private float bpm;
        private bool analyseBpm = false;
        private bool BeatcheckDone = false;
        private BPMPROCESSPROC proc;
        private float tempo;
        private float pitch;
        private bool swmixer = true;

        private bool anlayseBPM = false;
        /// <summary>
        /// Timer intervals in milliseconds: level 50, position 150, waveform 350 (overwritten by
        /// WaveInterval) and beat detection 20.
        /// </summary>
        private BASSTimer timerPLM = new BASSTimer(50);
        private BASSTimer timerPosition = new BASSTimer(150);
        private BASSTimer timerWave = new BASSTimer(350);
        private BASSTimer timerBeat = new BASSTimer(20);
        private bool BPMready = false;
        private BASS_INFO info;
        private Object lockingobj = new Object();
        private Image cover = null;
        private int latency = 0;
        /// <summary>
        /// Sync handles; each code path removes the previous handle before it stores a new one, so
        /// one sync of each kind stays active.
        /// </summary>
        private int synchandle;
        private int loophandle;
        private int endhandle;

        private BASS_CHANNELINFO channel_info;
        /// <summary>
        /// Tempo rate ratio read from BASS_FX after each setTempo; 1 after load. BPM multiplies by
        /// it and getWave scales frame positions by it.
        /// </summary>
        private double ratio = 1;
        /// <summary>
        /// Milliseconds: both the waveform timer interval and the minimum gap between two accepted
        /// setPosition calls.
        /// </summary>
        private int interval;
        private string[] args;

        private System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();

        private int temppos;

        /// <summary>
        /// Cue detection thresholds in dB passed to GetCuePoints.
        /// </summary>
        private double cuein_db = -40;
        private double cueout_db = -40;
        private float analysed_bpm;
        private int streamtempo;
        private int streamcopy = 0;
        /// <summary>
        /// Pins `buffer` so BASS can decode straight from managed memory; it must stay allocated
        /// while any stream built on that memory is alive, and load frees it before reading a new
        /// file.
        /// </summary>
        private GCHandle _hGCFile;
        private bool playing;
        private AudioInOut audio;
        private DSP_StreamCopy copy;
        public string beatdata = "";
        private int mixstream;
        private ProgSettings settings;
        private int rendersleep = 50;
        private int redrawcounter = 0;
        /// <summary>
        /// The whole file's bytes; analyseBPM also builds its own decoder on them.
        /// </summary>
        private byte[] buffer;
        /// <summary>
        /// Blocks a second load() from running while one is still in progress.
        /// </summary>
        private bool loading;
        private double fadetime;
        private object wavelocker = new object();
        private bool reversed;
        private int beatsynchandle;
        private AudioInOut.Output outut;
        private float monvolume;
        private DateTime lastpositiontime;
        private WaveForm.BEATDRAWTYPE beatdrawtype;
        /// <summary>
        /// Beat positions in rendering bytes of the waveform; origbeats keeps the detected list
        /// before CheckBeats rebuilds the grid.
        /// </summary>
        private List<long> beats;
        private List<long> origbeats;
        /// <summary>
        /// Frame at the playhead when the scrolling bitmap was last drawn; Offset is measured from
        /// it.
        /// </summary>
        private int oldframe;
        private Image waveform;
        /// <summary>
        /// Last length requested by getWave; a change forces a new bitmap.
        /// </summary>
        private int wafelength;
        private bool rotatewave = false;
        /// <summary>
        /// Set while the playhead is in the opening half-window, so the first call past it draws a
        /// scrolling bitmap right away.
        /// </summary>
        private bool redraw;
        private float offset;
        private bool liveBPM = false;
        /// <summary>
        /// Index in beats of the current auto loop start; BeatForward and BeatBackward move it.
        /// </summary>
        private int autobeatpos;
        private object looplocker = new object();
        /// <summary>
        /// applied_looplength is the loop length in beats currently in effect; myLoopSync compares
        /// it with looplength to resize an auto loop at the next pass.
        /// </summary>
        private float applied_looplength = 4;
        private float looplength = 4;
        private double loopIn;
        private double loopOut;
        private bool looping;

        #region init BASSControl
        /// <summary>
        /// args must hold at least one element, because RenderWave, getWave and getfullWave read
        /// args[0]. The constructor opens no device and starts no timer.
        /// </summary>
        public BassControl(bool _isMonitor, string[] _args)
        {
                args = _args;
            isMonitor = _isMonitor;

                interval = 40;
                visual = new Visuals();
                dynamic_amp = new BASS_BFX_DAMP();
                volume = 100;
                interpret_titel = "no Sound loaded - please drag a song";
                EQ0 = new BASS_BFX_PEAKEQ();
                EQgain = new float[10];
                // The BPM progress callback is stored in a field for the same reason as the sync
                // delegates.
                proc = new BPMPROCESSPROC(myBPMproc);
                monitoring = false;

                //create Timer
                timerPLM.Tick += new EventHandler(plm_Notification);
                // The timers are wired here but started only by Play, load, SetWaveTimer or
                // getfullWave.
                timerPosition.Tick += new EventHandler(timerPosition_Tick);
                timerWave.Tick += new EventHandler(timerWave_Tick);
                timerBeat.Tick += new EventHandler(timerBeat_Tick);

                // The sync delegates are created once and reused for every stream the deck loads.
                sync = new SYNCPROC(MySync);  // assign the sync callback
                LoopSync = new SYNCPROC(myLoopSync);  // assign the sync callback
                Endsync = new SYNCPROC(StopSyncMethod);  // assign the sync callback
                StopSync = new SYNCPROC(StopSyncMethod);  // assign the sync callback
                Beatsync = new SYNCPROC(myBeatSync);  // assign the sync callback

        }

        /// <summary>
        /// Runs every 20 ms but does work only when live BPM is on. On ASIO it returns without
        /// processing, and bpmcounter exists only after Play with analysis on; any exception is
        /// swallowed.
        /// </summary>
        private void timerBeat_Tick(object sender, EventArgs e)
        {
            if (liveBPM)
            {
                try
                {
                    if (!settings.ASIO) beat = bpmcounter.ProcessAudio(streamtempo, true);
                    else return;
                    if (beat)
                    {
                        // On a detected beat the live value replaces bpm, which BPM then returns
                        // without applying the tempo ratio.
                        bpm = (float)bpmcounter.BPM;
                        if (bpmchanged != null)
                        {
                            bpmchanged(this, null);
                        }
                    }
                }
                catch { }
            }
        }
        #endregion
        /// <summary>
        /// The setter changes both the timer and the setPosition throttle, which share `interval`.
        /// </summary>
        public int WaveInterval
        {
            get { return interval; }
            set
            {
                interval = value;
                timerWave.Interval = value;
            }
        }
        public void SetWaveTimer(bool state)
        {
            if (state) timerWave.Start();
            else timerWave.Stop();
        }
        private void timerWave_Tick(object sender, EventArgs e)
        {
            if (InvalidateWave != null)
                InvalidateWave(this, null);
        }

        #region Player und Einstellungen
        private void timerPosition_Tick(object sender, EventArgs e)
        {
            if (OnPositionChanged != null)
                OnPositionChanged(this, getTime(), getPosition());
        }
        /// <summary>
        /// Reads the level from mainout on ASIO and from streamtempo otherwise; an inactive deck
        /// reports 0/0.
        /// </summary>
        private void plm_Notification(object sender, EventArgs e)
        {
            if (PLM_Notify != null)
            {
   
                if (this.Active)
                {
                    int level;
                    if (AudioInOut.ASIO) level = BassMix.BASS_Mixer_ChannelGetLevel(mainout);
                    else level = Bass.BASS_ChannelGetLevel(streamtempo);
                    // Each word lies in 0..32768 for silence to full scale.
                    int levelL = Utils.LowWord32(level); // the left level

                    int levelR = Utils.HighWord(level);

                    PLM_Notify(this, levelL, levelR);
                }
                else
                    PLM_Notify(this, 0, 0);
            }
        }
        /// <summary>
        /// Maps the platform and the major and minor version numbers to a name, for example NT 5.1
        /// gives "Windows XP", and appends the revision; unmatched versions get the fallback text.
        /// </summary>
        private string GetWinVers()
        {
            OperatingSystem os = System.Environment.OSVersion; // OperationgSystem-Objekt erstellen

            string winver = "";

            if (os.Platform == PlatformID.Win32Windows)
            { // abfragen, ob 32Bit-Plattform
                if (os.Version.Minor == 10) winver = "Windows 98";
                if (os.Version.Minor == 90) winver = "Windows Me";
            }

            if (os.Platform == PlatformID.Win32NT)
            { // abfragen, ob NT-Plattform
                if (os.Version.Major == 4) winver = "Windows NT 4.0";
                if (os.Version.Major == 5)
                { // abfragen, ob Version 5
                    switch (os.Version.Minor)
                    {
                        case 0:
                            winver = "Windows 2000"; break;
                        case 1:
                            winver = "Windows XP"; break;
                        case 2:
                            winver = "Windows Server 2003"; break;
                    }
                }
                if (os.Version.Major == 6)
                { // Nur für Vista

                    if (os.Version.Minor == 0) winver = "Windows Vista";
                }
            }

            if (winver == "") winver = "Unbekannte Windows-Version";

            winver = winver + ", Revision " + os.Version.Revision.ToString();

            return winver;
        }

        /// <summary>
        /// Secondary colours get alpha 128 of 255, half as opaque as the main colour; no redraw is
        /// requested here.
        /// </summary>
        public void setWaveColor(Color col)
        {
            try
            {
                if (WF != null)
                {
                    WF.ColorRight2 = WF.ColorLeft2 = Color.FromArgb(128, col);
                    WF.ColorRight = WF.ColorLeft = col;
                }
            }
            catch { }
        }
        public ProgSettings Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        /// <summary>
        /// Runs on the caller's thread up to the tag read and then hands the decoding to a new
        /// thread, so Ready is false when this returns.
        /// </summary>
        public void loadFile(string _filename, bool _analyseBPM)
        {
            filename = _filename;
            bpm = 0;
            ready = false;
            if (PLM_Notify != null)
                PLM_Notify(this, 0, 0);
            // Without ASIO, device 0 counts as no output device.
            if (!settings.ASIO && device == 0)
            {

                interpret_titel = "no Sound device";

                if (fileLoaded != null)
                    fileLoaded(this, null);

            }
            else
            {
                // File.Exists returns false for null, so a null name also ends up here; the old
                // streams are freed and BpmChanged, FileLoaded and OnLoadError are raised in that
                // order.
                if (!File.Exists(filename) || filename == null)
                {
                    interpret_titel = "no Sound loaded - please drag a song";
                    try
                    {
                        WF.RenderStop();
                        WF = null;
                    }
                    catch { }
                    Bass.BASS_StreamFree(mainout);
                    Bass.BASS_StreamFree(streamtempo);
                    if (bpmchanged != null)
                    {
                        bpmchanged(this, null);
                    }
                    if (fileLoaded != null)
                    {
                        fileLoaded(this, null);
                    }
                    if (loadError != null)
                    {
                        loadError(this, "File: \n" + filename + "\nexistiert nicht!", filename);
                    }

                }
                else
                {
                    // The tag is read before the worker starts, because load() and analyseBPM read
                    // TAG.
                    analyseBpm = _analyseBPM;
                    if (filename != null)
                    {
                        TAG = new MP3TAG(filename, settings);
                    }
                    Thread th = new Thread(new ThreadStart(load));
                    th.Start();
                }

            }
        }
        /// <summary>
        /// Rebuilds the whole playback chain for `filename`. It first frees the old streams and the
        /// pinned buffer, then creates decoder, reverse, FX and tempo streams in that order, with
        /// mainout last on ASIO. A call made while another load runs returns at once.
        /// </summary>
        private void load()
        {
            if (!loading)
            {
                loading = true;

                Debug.Print("Start load File");
                Stopwatch s = new Stopwatch();
                s.Start();
                BeatcheckDone = false;
                renderfin = false;
                ratio = 1;
                lastpositiontime = DateTime.Now;
                Debug.Print("Call BPM Changed");
                if (bpmchanged != null) bpmchanged(this, null);
                Debug.Print("Free old stream");
                // The old streams and buffer are released before the new file is read, so the new
                // handles replace them.
                Bass.BASS_StreamFree(stream);
                long length = 0;
                Bass.BASS_StreamFree(mainout);
                if (_hGCFile.IsAllocated) _hGCFile.Free();
                FileInfo info = new FileInfo(filename);

                // Non-CD files are read fully into memory and pinned; CD tracks stay null here and
                // are opened by name below.
                if (info.Extension.ToLower() != ".cda")
                {
                    buffer = File.ReadAllBytes(filename);
                    length = buffer.LongLength;
                    _hGCFile = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                }
                // On ASIO every decoder is decode-only, because output goes through the split
                // stream and BassMix.
                if (AudioInOut.ASIO)
                {
                    Debug.Print("is Asio");
                    visual.ChannelIsMixerSource = true;
                    if (info.Extension.ToLower() == ".cda")
                    {
                        // Sets drive 0 to its reported maximum speed before opening the track.
                        BassCd.BASS_CD_SetSpeed(0, BassCd.BASS_CD_GetInfo(0).maxspeed);
                        stream = Bass.BASS_StreamCreateFile(filename, 0, length, GetStreamFlag());
                        if (_hGCFile.IsAllocated) _hGCFile.Free();
                    }
                    else
                    if (info.Extension.ToLower() == ".wma") stream = BassWma.BASS_WMA_StreamCreateFile(_hGCFile.AddrOfPinnedObject(), 0, length, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_STREAM_PRESCAN);
                    else
                        if (info.Extension.ToLower() == ".flac") stream = BassFlac.BASS_FLAC_StreamCreateFile(_hGCFile.AddrOfPinnedObject(), 0, length, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_STREAM_PRESCAN);
                    else stream = Bass.BASS_StreamCreateFile(_hGCFile.AddrOfPinnedObject(), 0, length, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_STREAM_PRESCAN);
                    Debug.Print("Asio loaded. Stream: " + stream);
                }
                else
                {
                    Debug.Print("Direct Sound");
                    visual.ChannelIsMixerSource = false;
                    // Selects the output device and caches its info; slideTo uses its minrate and
                    // maxrate as frequency limits.
                    Bass.BASS_SetDevice(device);
                    this.info = Bass.BASS_GetInfo();
                    if (info.Extension.ToLower() == ".cda")
                    {
                        BassCd.BASS_CD_SetSpeed(0, BassCd.BASS_CD_GetInfo(0).maxspeed);
                        stream = Bass.BASS_StreamCreateFile(filename, 0, length, GetStreamFlag());
                        if (_hGCFile.IsAllocated) _hGCFile.Free();
                    }
                    else
                    if (info.Extension.ToLower() == ".wma") stream = BassWma.BASS_WMA_StreamCreateFile(_hGCFile.AddrOfPinnedObject(), 0, length, GetStreamFlag());
                    else
                    if (info.Extension.ToLower() == ".flac") stream = BassFlac.BASS_FLAC_StreamCreateFile(_hGCFile.AddrOfPinnedObject(), 0, length, GetStreamFlag());
                    else
                        stream = Bass.BASS_StreamCreateFile(_hGCFile.AddrOfPinnedObject(), 0, length, GetStreamFlag());
                    Debug.Print("Direct Sound loaded. Stream: " + stream);
                }
                // A zero handle means the decoder failed; the error code is shown and no chain is
                // built.
                if (stream == 0)
                {
                    ready = false;
                    if (loadError != null)
                    {
                        loadError(this, "File konnte nicht geladen werden. Fehler: " + Bass.BASS_ErrorGetCode().ToString(), filename);
                    }
                }
                else
                {
                    Debug.Print("create Reverse");
                    // Wraps the decoder in a reverse stream with 1-second blocks; the direction
                    // attribute switches between forward (1) and backward (-1) without rebuilding.
                    stream = BassFx.BASS_FX_ReverseCreate(stream, 1, BASSFlag.BASS_STREAM_DECODE);

                    Bass.BASS_ChannelSetAttribute(stream, BASSAttribute.BASS_ATTRIB_REVERSE_DIR, 1.0f);  //Rückwärts, vorwärts
                    BASSError be = Bass.BASS_ErrorGetCode();
                    Debug.Print("create dyn amp");
                    // In BASS an effect with higher priority runs first, so EQ (100) is applied
                    // before the dynamic amp (10).
                    stream_EQ = Bass.BASS_ChannelSetFX(stream, BASSFXType.BASS_FX_BFX_PEAKEQ, 100);
                    stream_dynamp = Bass.BASS_ChannelSetFX(stream, BASSFXType.BASS_FX_BFX_DAMP, 10);
                    Debug.Print("create Tempo");
                    // The tempo stream is decode-only on ASIO so the split stream can pull it; on
                    // DirectSound it is the playable channel, placed on the chosen speaker pair.
                    if (AudioInOut.ASIO) streamtempo = BassFx.BASS_FX_TempoCreate(stream, BASSFlag.BASS_STREAM_DECODE);
                    else
                    {
                        // Setting FREQ to the channel's own rate starts the deck at normal pitch.
                        streamtempo = BassFx.BASS_FX_TempoCreate(stream, GetSpeakerFlag(speaker));
                        channel_info = Bass.BASS_ChannelGetInfo(streamtempo);
                        Bass.BASS_ChannelSetAttribute(streamtempo, BASSAttribute.BASS_ATTRIB_FREQ, channel_info.freq);
                    }
                    // BASS_ErrorGetCode reports the most recent BASS call on this thread, so this
                    // reflects the last call made above.
                    if (Bass.BASS_ErrorGetCode() != BASSError.BASS_OK)
                    {
                        ready = false;
                        if (loadError != null)
                        {
                            loadError(this, "File konnte nicht geladen werden. Fehler: " + Bass.BASS_ErrorGetCode().ToString(), filename);
                        }
                    }
                    else
                    {
                        BASSError b = Bass.BASS_ErrorGetCode();
                        Debug.Print("set dyn amp");
                        // Re-applies the stored dynamic amp switch and preset to the new stream.
                        dynamicAmp(dyn_amp, dyn_typ);
                        if (AudioInOut.ASIO)
                        {
                            // On ASIO, channel_info is taken from mainout, so its freq is the rate
                            // used by slideTo and setTempo.
                            mainout = BassMix.BASS_Split_StreamCreate(streamtempo, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_SAMPLE_FLOAT, null);
                            channel_info = Bass.BASS_ChannelGetInfo(mainout);
                        }
                        else
                        {


                        }
                        Bass.BASS_ChannelSetAttribute(mainout, BASSAttribute.BASS_ATTRIB_TEMPO_OPTION_PREVENT_CLICK, 1f);

                        Debug.Print("load Tag Data");

                        // The title is "interpret - titel" from the tag, with spaces trimmed.
                        interpret_titel = TAG.Interpret.Trim(' ') + " - " + TAG.Titel.Trim(' ');


                        Debug.Print("init eq");
                        // InitEQ sets the shared EQ parameters, then setEQ(-1, 0) writes all ten
                        // stored gains; with a negative band the gain argument is ignored.
                        InitEQ();
                        Debug.Print("set eq");
                        setEQ(-1, 0);
                        // Until the waveform render finishes, the cue range is the whole track.
                        cuein = 0;
                        cueout = getLenght();
                        Debug.Print("analyse BPM");
                        // BPM analysieren
                        if (analyseBpm)
                        {
                            BPMready = false;
                            // Analysis runs on a thread-pool thread with a window of 20 to 50 s;
                            // without analysis BPMready is set right away.
                            delAnalyze analyzer = new delAnalyze(analyseBPM);
                            analyzer.BeginInvoke(20, 50, null, null);
                        }
                        else
                            BPMready = true;

                        Debug.Print("read picture");
                        try
                        {
                            // Taking index 0 of an empty picture list throws, and the catch turns
                            // that into no cover.
                            TagLib.IPicture pic = TagLib.File.Create(filename).Tag.Pictures[0];
                            System.Drawing.ImageConverter conv = new System.Drawing.ImageConverter();
                            cover = (Image)conv.ConvertFrom(pic.Data.Data);
                        }
                        catch
                        {
                            cover = null;
                        }
                        try
                        {
                            if (cover == null)
                            {
                                FileInfo file = new FileInfo(filename);
                                // Falls back to the first .jpg in the same folder, in the order
                                // GetFiles returns them.
                                var jpgs = file.Directory.GetFiles("*.jpg", SearchOption.TopDirectoryOnly);


                                if (jpgs.Length > 0)
                                {
                                    cover = Image.FromFile(jpgs[0].FullName);
                                }
                            }
                        }
                        catch
                        {
                            cover = null;
                        }
                        // Readiness and status are published before monitoring and volume are set
                        // up again.
                        ready = true;
                        playing = false;
                        Debug.Print("fire status");
                        FireStatusEvent();
                        // Monitor decks do not start the waveform timer.
                        if (!isMonitor) timerWave.Start();
                        // Monitoring survives a reload: it is started again on the new stream, and
                        // the main output is muted when MuteOnMonitor is set.
                        if(monitoring)
                        {
                            MonitoringStart();
                            if (settings.MuteOnMonitor) Bass.BASS_ChannelSetAttribute(Stream, BASSAttribute.BASS_ATTRIB_VOL, 0);
                        }
                        else
                            if (!AudioInOut.ASIO)MonitoringStop();
                        // Re-applies the stored volume to the new output handle.
                        setVolume(volume, true);
                        if (fileLoaded != null)
                            fileLoaded(this, null);
                        s.Stop();
                        loading = false;

                    }
                }
                // Clears the guard on the failure paths too, so a failed load does not block the
                // next one.
                loading = false;
            }
        }

        public bool SoftwareMixer
        {
            get { return swmixer; }
            set { swmixer = value; }
        }

        /// <summary>
        /// SoftwareMixer adds BASS_SAMPLE_SOFTWARE to the DirectSound decode flags.
        /// </summary>
        private BASSFlag GetStreamFlag()
        {
            if (swmixer) return BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_STREAM_PRESCAN | BASSFlag.BASS_SAMPLE_SOFTWARE;
            else return BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_STREAM_PRESCAN;
        }
        /// <summary>
        /// Speaker 1 and any unknown value use the default speakers; 2, 3 and 4 pick rear,
        /// centre/LFE and rear2.
        /// </summary>
        private BASSFlag GetSpeakerFlag(int speaker)
        {
            switch (speaker)
            {
                case 1: return BASSFlag.BASS_DEFAULT;
                case 2: return BASSFlag.BASS_SPEAKER_REAR;
                case 3: return BASSFlag.BASS_SPEAKER_CENLFE;
                case 4: return BASSFlag.BASS_SPEAKER_REAR2;
                default: return BASSFlag.BASS_DEFAULT;
            }
        }
        /// <summary>
        /// The setter moves the fade-start sync to cueout minus the new fadetime; for example
        /// cueout 200 s and 10 s fade fire FadeStart at 190 s.
        /// </summary>
        public double Fadetime
        {
            get { return fadetime; }
            set 
            { 
                fadetime = value;
                if (AudioInOut.ASIO)
                {
                    // On ASIO the sync goes on mainout through BassMix; otherwise it goes on
                    // streamtempo.
                    BassMix.BASS_Mixer_ChannelRemoveSync(mainout, synchandle);
                    synchandle = BassMix.BASS_Mixer_ChannelSetSync(mainout, BASSSync.BASS_SYNC_POS, Bass.BASS_ChannelSeconds2Bytes(mainout, cueout - fadetime), sync, IntPtr.Zero);
                }
                else
                {
                    Bass.BASS_ChannelRemoveSync(streamtempo, synchandle);
                    synchandle = Bass.BASS_ChannelSetSync(streamtempo, BASSSync.BASS_SYNC_POS, Bass.BASS_ChannelSeconds2Bytes(streamtempo, cueout - fadetime), sync, IntPtr.Zero);
                }
                Debug.Print("synchandle (Fadetime): " + synchandle.ToString());
               BASSError b = Bass.BASS_ErrorGetCode();
                Debug.Print("Errors? " + b.ToString());
            }
        }
        /// <summary>
        /// Each loop pass sets the band and centre frequency of EQ0, so after the loop EQ0 points
        /// at band 9 (14900 Hz); the bandwidth 0.5 then applies to every later setEQ call.
        /// </summary>
        public void InitEQ()
        {
            for (int i = 0; i < 10; i++)
            {
                Bass.BASS_ChannelSetFX(stream_EQ, BASSFXType.BASS_FX_BFX_PEAKEQ, 1000);
                EQ0.lBand = i;
                EQ0.fCenter = EQF[i];
            }
            EQ0.fBandwidth = 0.5f;
        }
        /// <summary>
        /// Slides the output frequency to `value` over `time` milliseconds, on streamtempo or on
        /// mainout for ASIO.
        /// </summary>
        public void PichBlend(int time, float value)
        {
            if (stream != 0)
            {
                bool result;
                if (!AudioInOut.ASIO) result = Bass.BASS_ChannelSlideAttribute(streamtempo, BASSAttribute.BASS_ATTRIB_FREQ, value, time);
                else result = Bass.BASS_ChannelSlideAttribute(mainout, BASSAttribute.BASS_ATTRIB_FREQ, value, time);
            }
        }
        public bool CurrentDirection
        {
            get { return reversed; }
        }


        /// <summary>
        /// Arms a one-time position sync at the first beat lying more than 20000 bytes past the
        /// current position, converted to rendering bytes; with no such beat only the old sync is
        /// removed.
        /// </summary>
        public void ArmForBeatSync()
        {
            Bass.BASS_ChannelRemoveSync(streamtempo, beatsynchandle);
            long pos = Bass.BASS_ChannelGetPosition(streamtempo);
            for (int i = 0; i < beats.Count; i++)
            {
                if (beats[i] > WF.Position2Rendering(pos)+20000)
                {
                    beatsynchandle = Bass.BASS_ChannelSetSync(streamtempo, BASSSync.BASS_SYNC_POS | BASSSync.BASS_SYNC_ONETIME, beats[i], Beatsync, IntPtr.Zero);
                    return;
                }
            }
        }
        /// <summary>
        /// Jumps to the same next beat as ArmForBeatSync; on DirectSound 40 ms worth of bytes is
        /// added to the target.
        /// </summary>
        public void SetBeatsyncPos()
        {
            long pos = Bass.BASS_ChannelGetPosition(streamtempo);
            Debug.Print("got Beat sync");
            for (int i = 0; i < beats.Count; i++)
            {
                if (beats[i] > WF.Position2Rendering(pos)+20000)
                {
                    if (settings.ASIO) 
                    {
						Bass.BASS_ChannelSetPosition(streamtempo, beats[i]);
					}
                    else
                    {
						Bass.BASS_ChannelSetPosition(streamtempo, beats[i] + Bass.BASS_ChannelSeconds2Bytes(streamtempo, 0.040));
					}
					Debug.Print("SetBeatsyncPos");
                    return;
                }
            }
        }

        /// <summary>
        /// Called by BASS on its own thread, not the UI thread; it drops the handle and raises
        /// OnBeatSync.
        /// </summary>
        public void myBeatSync(int syncHandle, int channel, int data, IntPtr user)
        {
            Bass.BASS_ChannelRemoveSync(streamtempo, beatsynchandle);
            if (beatSync != null) beatSync(this, null);

        }
        public bool isSliding()
        {
            return Bass.BASS_ChannelIsSliding(mainout, BASSAttribute.BASS_ATTRIB_FREQ);
        }
        /// <summary>
        /// Sets playback speed through the frequency attribute and switches direction when
        /// `reverse` changes. Flipping the reverse attribute is followed by a seek to the same
        /// position, so playback continues from where it was.
        /// </summary>
        public void slideTo(float freq, int time, bool reverse)
        {
            // Scratching backwards close to the start stops at once: with time 500 ms the
            // threshold is 0.8 s, and below it the frequency goes to 0 within 1 ms.
            if (reverse && getPosition() < 0.3+ time / 1000.0) { freq = 0; time = 1; }

            if (AudioInOut.ASIO)
            {
                // ASIO limits the frequency to 100 Hz up to five times the source rate, for
                // example 220500 for 44100.
                if (freq > (channel_info.freq * 5)) freq = channel_info.freq * 5;
                if (freq < 100) freq = 100;
            }

            if (!reverse)
            {
                if (reversed != reverse)
                {
                    Bass.BASS_ChannelSetAttribute(stream, BASSAttribute.BASS_ATTRIB_REVERSE_DIR, 1f); //Rückwärts, vorwärts
                    setPosition(getPosition());
                    reversed = reverse;
                }
            }
            else
            {
                if (reversed != reverse)
                {
                    Bass.BASS_ChannelSetAttribute(stream, BASSAttribute.BASS_ATTRIB_REVERSE_DIR, -1f); //Rückwärts, vorwärts
                    setPosition(getPosition());
                    reversed = reverse;
                }
            }
            bool result = false;
            if (!AudioInOut.ASIO) 
            { 
                float _freq = freq;
                float rate = 1;
                // DirectSound limits the target to the device's reported minimum and maximum
                // sample rates.
                if(freq > info.maxrate)
                {
                    _freq = info.maxrate;
                    rate = freq / channel_info.freq * 5;
                }
                if(freq < info.minrate) _freq = info.minrate;
                result = Bass.BASS_ChannelSlideAttribute(streamtempo, BASSAttribute.BASS_ATTRIB_FREQ, _freq, time);
            }
            else result = Bass.BASS_ChannelSlideAttribute(mainout, BASSAttribute.BASS_ATTRIB_FREQ, freq, time);
            if (!result) { BASSError error = Bass.BASS_ErrorGetCode(); }

        }
        /// <summary>
        /// The position is read before the direction flips and applied again afterwards, so the
        /// playhead does not jump.
        /// </summary>
        public void changeDirection(bool reverse)
        {
            double _pos = getPosition();
            if (reverse) Bass.BASS_ChannelSetAttribute(stream, BASSAttribute.BASS_ATTRIB_REVERSE_DIR, -1f); //Rückwärts, vorwärts
            else Bass.BASS_ChannelSetAttribute(stream, BASSAttribute.BASS_ATTRIB_REVERSE_DIR, 1f); //Rückwärts, vorwärts
            setPosition(_pos);

        }
        public BASS_CHANNELINFO Info
        {
            get { return channel_info; }
        }
        public bool AnalyseBPM
        {
            get { return analyseBpm; }
            set
            {
                analyseBpm = value;
            }
        }
        /// <summary>
        /// With a band of 0 to 9 it reads the band's current parameters, stores the gain and writes
        /// it back; for example setEQ(3, -6) sets 250 Hz to -6. A negative band writes all stored
        /// gains. The result is the AND of every BASS call.
        /// </summary>
        public bool setEQ(int _band, float _gain)
        {
            bool result = true;
            if (_band >= 0)
            {
                EQ0.lBand = _band;
                result &= Bass.BASS_FXGetParameters(stream_EQ, EQ0);
                EQgain[_band] = _gain;
                EQ0.fCenter = EQF[_band];
                EQ0.fGain = _gain;
                result &= Bass.BASS_FXSetParameters(stream_EQ, EQ0);
                BASSError b = Bass.BASS_ErrorGetCode();
            }
            else
                for (int i = 0; i < EQgain.Length; i++)
                {
                    EQ0.lBand = i;
                    EQ0.fCenter = EQF[i];
                    EQ0.fGain = EQgain[i];
                    result &= Bass.BASS_FXSetParameters(stream_EQ, EQ0);
                }
            return result;
        }
        /// <summary>
        /// Returns the stored array itself, so a caller's changes show up at the next setEQ(-1, …).
        /// </summary>
        public float[] getEQgain()
        {
            return EQgain;
        }
        /// <summary>
        /// Startet die Wiedergabe
        /// </summary>
        public void Play()
        {
            Debug.Print("Start Player");
            // Play is refused within 0.2 s of the end, where there is nothing left to play.
            if (getPosition() >= (getLenght() - 0.2)) return;
            Debug.Print("BPM anaylse? " + analyseBpm);
            timerWave.Interval = WaveInterval;
            // A fresh BPMCounter is sized to the 20 ms beat timer and the channel rate, keeping 30
            // values of history.
            if (analyseBpm)
            {
                bpmcounter = new BPMCounter(timerBeat.Interval, channel_info.freq);
                bpmcounter.BPMHistorySize = 30;
                Debug.Print("Start Timer Beat");
                if (timerBeat != null) timerBeat.Start();

            }

            Debug.Print("try to start Player (Driver) " + AudioInOut.ASIO.ToString());
            bool result;
            // ASIO starts mainout through the mixer; DirectSound resumes streamtempo without
            // restarting it.
            if (AudioInOut.ASIO)
            {
                result = BassMix.BASS_Mixer_ChannelPlay(mainout);
            }
            else
            {
                result = Bass.BASS_ChannelPlay(streamtempo, false);
            }
            BASSError b = Bass.BASS_ErrorGetCode();

            Debug.Print("Playing started, Result: " + result);
            BASSActive act = Bass.BASS_ChannelIsActive(mixstream);
            Debug.Print("ERROR? " + b);
            Debug.Print("Reset fx");
            // Resets the effect state on mainout before the timers start.
            Bass.BASS_FXReset(mainout);
            timerPLM.Start();
            timerPosition.Start();
            playing = true;
            FireStatusEvent();
            // Monitoring that was left armed by Pause or Stop starts again here.
            if (monitoring)
            {
                MonitoringStart();

            }

        }
        private void FireStatusEvent()
        {
            if (OnPlayerStatusChanged != null)
            {
                OnPlayerStatusChanged(this, playing);
            }
        }

        /// <summary>
        /// The handle that carries volume and level: streamtempo on DirectSound and mainout on
        /// ASIO.
        /// </summary>
        public int Stream
        {
            get
            {
                if (!AudioInOut.ASIO)
                    return streamtempo;
                else
                    return mainout;
            }
        }


        public AudioInOut.Output Output
        {
            get { return outut; }
            set { outut = value; }
        }
        /// <summary>
        /// Sets monitoring and, with MuteOnMonitor, silences the main output. On ASIO it creates a
        /// second split of streamtempo only while playing and only if none exists. On DirectSound
        /// it replaces any earlier DSP copy.
        /// </summary>
        public void MonitoringStart()
        {
            if (stream != 0)
            {
                monitoring = true;
                if (AudioInOut.ASIO)
                {
                    if (this.Active)
                    {
                        if (streamcopy == 0)
                        {
                            streamcopy = BassMix.BASS_Split_StreamCreate(streamtempo, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_SAMPLE_FLOAT, null);
                            Bass.BASS_ChannelSetAttribute(streamcopy, BASSAttribute.BASS_ATTRIB_VOL, MonitorVolume);
                            audio.StartMonitoring(streamcopy);
                        }
                    }
                }
                else
                {
                    // The DSP copy follows the monitor device and speaker chosen on `audio`.
                    if (copy != null) { copy.Stop(); copy.Dispose(); }
                    copy = new DSP_StreamCopy(streamtempo, 10);
                    copy.StreamCopyDevice = audio.MonDevice;
                    copy.StreamCopyFlags = GetSpeakerFlag(audio.MonSpeaker);
                    copy.Start();
                }

                if (settings.MuteOnMonitor)
                {
                    if (AudioInOut.ASIO) Bass.BASS_ChannelSetAttribute(mainout, BASSAttribute.BASS_ATTRIB_VOL, 0);
                    else Bass.BASS_ChannelSetAttribute(streamtempo, BASSAttribute.BASS_ATTRIB_VOL, 0);
                }
            }
        }

        /// <summary>
        /// A new volume reaches streamcopy only while monitoring; otherwise it is used by the next
        /// MonitoringStart on ASIO.
        /// </summary>
        public float MonitorVolume
        {
            get { return monvolume; }
            set
            {
                monvolume = value;
                if (monitoring) Bass.BASS_ChannelSetAttribute(streamcopy, BASSAttribute.BASS_ATTRIB_VOL, monvolume);
            }
        }
        private void SyncMonitor()
        {
        }
        /// <summary>
        /// Under one day the FixTimespan text is returned; from one day on, the hour field gets the
        /// integer of sekunden/3600 added to it.
        /// </summary>
        public string getTime(float sekunden)
        {
            string time = Utils.FixTimespan(sekunden, "HHMMSS");
            if ((int)sekunden / 86400 == 0) return time;
            else
            {
                string[] timesplit = time.Split(':');
                timesplit[0] = Convert.ToString((int)((sekunden / 86400) * 24) + Convert.ToInt32(timesplit[0]));

                return timesplit[0] + ":" + timesplit[1] + ":" + timesplit[2];
            }
        }

        /// <summary>
        /// Clears monitoring, frees the ASIO split or stops the DSP copy, and restores the stored
        /// volume when MuteOnMonitor had muted the output.
        /// </summary>
        public void MonitoringStop()
        {
            if (stream != 0)
            {
                monitoring = false;

                if (AudioInOut.ASIO)
                {
                    audio.StopMonitorStream(streamcopy);
                    Bass.BASS_StreamFree(streamcopy);
                    streamcopy = 0;
                }
                else
                {
                    if (copy != null)
                    {
                        copy.Stop();
                        copy.Dispose();
                    }
                }
                if (settings.MuteOnMonitor)
                {
                    if (AudioInOut.ASIO) Bass.BASS_ChannelSetAttribute(mainout, BASSAttribute.BASS_ATTRIB_VOL, volume);
                    else Bass.BASS_ChannelSetAttribute(streamtempo, BASSAttribute.BASS_ATTRIB_VOL, volume);
                }
            }
        }

        public MP3TAG MP3TAG
        {
            get
            {
                return TAG;
            }
        }
        public string Interpret_Titel
        {

            get { return interpret_titel; }
        }
        /// <summary>
        /// Pauses without seeking; monitoring stays armed so Play can restart it, while its stream
        /// or copy is released.
        /// </summary>
        public void Pause()
        {
            timerBeat.Stop();
            playing = false;
            FireStatusEvent();
            if (AudioInOut.ASIO) BassMix.BASS_Mixer_ChannelPause(mainout);
            else
            {
                Bass.BASS_ChannelPause(streamtempo);
            }

            if (PLM_Notify != null)
            {
                PLM_Notify(this, 0, 0);
            }
            timerPLM.Stop();
            // On DirectSound MonitoringStop clears the flag, so it is set again to keep monitoring
            // armed.
            if (monitoring)
            {
                if (AudioInOut.ASIO)
                {
                    audio.StopMonitorStream(streamcopy);
                    Bass.BASS_StreamFree(streamcopy);

                    streamcopy = 0;
                }
                else
                {
                    MonitoringStop();
                    monitoring = true;
                }
            }

        }
        /// <summary>
        /// Pauses and seeks to `position` in seconds, or to CUE_IN when position is negative. The
        /// output is muted before the pause and set back to the stored volume after the seek.
        /// </summary>
        public void Stop(double position)
        {
            if (timerBeat != null) timerBeat.Stop();
            Thread.Sleep(10);
            if (AudioInOut.ASIO)
            {
                Bass.BASS_ChannelSetAttribute(mainout, BASSAttribute.BASS_ATTRIB_VOL, 0);
                BassMix.BASS_Mixer_ChannelPause(mainout);
            }
            else
            {
                Bass.BASS_ChannelSetAttribute(streamtempo, BASSAttribute.BASS_ATTRIB_VOL, 0);
                Bass.BASS_ChannelPause(streamtempo);
            }
            playing = false;
            FireStatusEvent();
            // setPosition ignores calls that come within `interval` ms of the last accepted one,
            // so this seek may be skipped.
            if (position >= 0)
                setPosition(position);
            else
            {
                setPosition(cuein);
            }
            if (!AudioInOut.ASIO) Bass.BASS_ChannelSetAttribute(streamtempo, BASSAttribute.BASS_ATTRIB_VOL, volume);
            else Bass.BASS_ChannelSetAttribute(mainout, BASSAttribute.BASS_ATTRIB_VOL, volume);
            if (PLM_Notify != null)
            {
                PLM_Notify(this, 0, 0);
            }
            
            if (timerPLM != null) timerPLM.Stop();
            if (timerPosition != null) timerPosition.Stop();
            // Monitoring stays armed as in Pause.
            if (monitoring)
            {
                if (AudioInOut.ASIO)
                {
                    audio.StopMonitorStream(streamcopy);
                    Bass.BASS_StreamFree(streamcopy);
                    streamcopy = 0;
                }
                else
                {
                    MonitoringStop();
                    monitoring = true;
                }
            }
        }

        /// <summary>
        /// Gibt an, ob gerade wiedergegeben wird oder nicht
        /// </summary>
        public bool Active
        {
            get { return playing; }
        }
        #endregion

        #region SetGet
        /// <summary>
        /// Setzt die Position in der Datei
        /// </summary>
        /// <param name="_pos">Position in sekunden</param>
        public void setPosition(double _pos)
        {
            // Seeks to _pos seconds. Calls are throttled: with interval 40 a second call 25 ms
            // after the last accepted one is dropped. Negative positions are ignored.
            TimeSpan now = new TimeSpan(DateTime.Now.Ticks);
            TimeSpan last = new TimeSpan(lastpositiontime.Ticks);
            TimeSpan diff = now.Subtract(last);
            if (diff.TotalMilliseconds > interval)
            {
                redrawcounter = 0;
                lastpositiontime = DateTime.Now;
                Debug.Print("set pos START: " + _pos);
                if (_pos >= 0)
                {
                    if (AudioInOut.ASIO)
                    {
                        // On ASIO the source is repositioned and the split buffers are reset, so
                        // mainout does not keep playing data fetched before the seek.
                        Bass.BASS_ChannelSetPosition(streamtempo, _pos);
                        bool result = BassMix.BASS_Split_StreamReset(streamtempo);
                    }
                    else
                    {
                        bool result;
                        // On DirectSound while playing, output is muted for about 10 ms around the
                        // seek and the monitor copy is restarted so it follows the new position.
                        if (this.Active)
                        {
                            Bass.BASS_ChannelSetAttribute(streamtempo, BASSAttribute.BASS_ATTRIB_VOL, 0);
                            Thread.Sleep(10);
                            Bass.BASS_ChannelPause(streamcopy);

                            result = Bass.BASS_ChannelSetPosition(streamtempo, _pos);

                            Bass.BASS_ChannelPlay(streamcopy, false);
                            Bass.BASS_ChannelSetAttribute(streamtempo, BASSAttribute.BASS_ATTRIB_VOL, volume);
                            if (monitoring)
                            {
                                MonitoringStop();
                                MonitoringStart();
                            }
                        }
                        else
                        {
                            result = Bass.BASS_ChannelSetPosition(streamtempo, _pos);
                        }
                    }
                    if (resetBuffer != null) resetBuffer();
                    BASSError b = Bass.BASS_ErrorGetCode();
                    // While paused the timers are stopped, so position, waveform and level updates
                    // are pushed here.
                    if (!this.Active)
                    {
                        if (OnPositionChanged != null)
                            OnPositionChanged(this, getTime(), getPosition());

                        if (InvalidateWave != null)
                            InvalidateWave(this, null);

                        plm_Notification(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Seconds of streamtempo, on both output paths.
        /// </summary>
        public double getPosition()
        {
            return Bass.BASS_ChannelBytes2Seconds(streamtempo, Bass.BASS_ChannelGetPosition(streamtempo));
        }

        public double getLenght()
        {
            return Bass.BASS_ChannelBytes2Seconds(streamtempo, Bass.BASS_ChannelGetLength(streamtempo));
        }

        public string Filename
        {
            get { return filename; }
        }
        #endregion
        /// <summary>
        /// Gibt eine formatierte Zeiteinheit zurück
        /// </summary>
        /// <returns>Eine formatierte Zeiteinheit</returns>
        public string getTime()
        {
                // Under an hour this is MM:SS; from an hour on, the minutes include the hours, for
                // example 3725 s gives "62:05". A position of -1 shows as "--:--".
                double _pos = getPosition();
                // wenn Datei Vorhanden ist
                if (_pos != -1)
                    if (_pos / 3600 < 1)
                        return Utils.FixTimespan(_pos, "MMSS");
                    else
                    {
                        TimeSpan time = TimeSpan.FromSeconds(_pos);
                        return (time.Hours * 60 + time.Minutes) + ":" + time.Seconds.ToString("00");
                    }
                else
                    return "--:--";
        }
        /// <summary>
        /// countUp shows elapsed time, otherwise remaining time (length minus position);
        /// milliseconds are cut to two digits, for example 567 ms gives "56".
        /// </summary>
        public string getTime(bool countUp)
            {
                if (countUp)
                { //zählt hoch
                    double _pos = 0;
                    _pos = Bass.BASS_ChannelBytes2Seconds(streamtempo, Bass.BASS_ChannelGetPosition(streamtempo));
                    // wenn Datei Vorhanden ist
                    if (_pos != -1)
                        if (_pos / 3600 < 1)
                        {
                            return Utils.FixTimespan(_pos, "MMSSFF");
                        }
                        else
                        {
                            TimeSpan time = TimeSpan.FromSeconds(_pos);
                            return (time.Hours * 60 + time.Minutes) + ":" + time.Seconds.ToString("00") + "." + time.Milliseconds.ToString("000").Substring(0, 2);
                        }
                    else
                        return "--:--:--";
                }
                else
                { // Zählt runter
                    double _pos = 0;
                    _pos = Bass.BASS_ChannelBytes2Seconds(streamtempo, Bass.BASS_ChannelGetLength(streamtempo) - Bass.BASS_ChannelGetPosition(streamtempo));
                    // wenn Datei Vorhanden ist
                    if (_pos != -1)
                        if (_pos / 3600 < 1)
                            return Utils.FixTimespan(_pos, "MMSSFF");
                        else
                        {
                            TimeSpan time = TimeSpan.FromSeconds(_pos);
                            return (time.Hours * 60 + time.Minutes) + ":" + time.Seconds.ToString("00") + "." + time.Milliseconds.ToString("000").Substring(0,2);
                        }
                    else
                        return "--:--:--";
                }
            }
        public bool Ready
        {
            get { return ready; }
        }
        /// <summary>
        /// Draws under lockingobj, on mainout for ASIO and on streamtempo otherwise. Style 0 is
        /// treated as 1, style 5 and unknown styles give null, and a paused deck always gives null.
        /// </summary>
        public Image getSpektrum(Rectangle rec, int style)
        {
            if (this.Active)
            {
                lock (lockingobj)
                {
                    int channel;


                    if (AudioInOut.ASIO) channel = mainout;
                    else channel = streamtempo;
                    Image img = null;
                    if (style == 0) style = 1;
                    switch (style)
                    {
                        case 1:
                            img = visual.CreateSpectrumLinePeak(channel, rec.Width, rec.Height, Color.Wheat, Color.Gold, Color.DarkOrange, Color.Transparent, 2, 1, 1, 0x000D, false, true, false);
                            break;
                        case 2:
                            img = visual.CreateSpectrumLinePeak(channel, rec.Width, rec.Height, Color.Blue, Color.Orange, Color.Orange, Color.Transparent, 2, 1, 1, 0x000D, false, true, false);
                            break;
                        case 3:
                            img = visual.CreateSpectrumWave(channel, rec.Width, rec.Height, Color.Yellow, Color.Orange, Color.Transparent, 1, false, true, false);
                            break;
                        case 4:
                            img = visual.CreateSpectrum(channel, rec.Width, rec.Height, Color.Gray, Color.Gold, Color.Transparent, false, true, false);
                            break;
                        case 5:
                            img = null;
                            break;
                    }
                    return img;
                }
            }
            else return null;
        }
        public int PeakLevel
        {
            get
            {

                // The packed level is divided by 2^31 and scaled to 128, so the high (right) word
                // dominates; right 16384 and left 0 give 16384·65536 = 2^30, which is 64.
                double level = 128.0 * (Bass.BASS_ChannelGetLevel(Stream) / 2147483648.0);
                return Convert.ToInt32(level);
            }
        }
        /// <summary>
        /// When on, the type letter S, M or H picks a preset (other letters keep the previous one),
        /// the effect is re-created with priority 10 and the settings are stored for the next load.
        /// When off, it is removed. typ must not be null when ein is true.
        /// </summary>
        public bool dynamicAmp(bool ein, string typ)
        {
            bool result = false;
            if (ein)
            {
                typ = typ.ToUpper();
                dyn_typ = typ;
                dyn_amp = ein;
                BASSError b;
                switch (typ)
                {
                    case "S":
                        dynamic_amp.Preset_Soft();
                        break;
                    case "M":
                        dynamic_amp.Preset_Medium();
                        break;
                    case "H":
                        dynamic_amp.Preset_Hard();
                        break;
                }
                // Removing and re-adding keeps a single dynamic amp effect on the stream.
                result = Bass.BASS_ChannelRemoveFX(stream, stream_dynamp);
                stream_dynamp = Bass.BASS_ChannelSetFX(stream, BASSFXType.BASS_FX_BFX_DAMP, 10);
                result = Bass.BASS_FXSetParameters(stream_dynamp, dynamic_amp);
                b = Bass.BASS_ErrorGetCode();
            }
            else
            {
                dyn_amp = ein;
                result = Bass.BASS_ChannelRemoveFX(stream, stream_dynamp);
            }
            return result;
        }
        /// <summary>
        /// The value is always stored, even when it is not applied, so a later MonitoringStop or
        /// Stop sets it.
        /// </summary>
        public void setVolume(float _volume, bool setasmax)
        {
            Debug.Print("set volume: " + _volume);
            volume = _volume;

            // While monitoring with MuteOnMonitor, the output stays muted.
            if (monitoring && settings.MuteOnMonitor) return;
            if (AudioInOut.ASIO) Bass.BASS_ChannelSetAttribute(mainout, BASSAttribute.BASS_ATTRIB_VOL, volume);
            else Bass.BASS_ChannelSetAttribute(streamtempo, BASSAttribute.BASS_ATTRIB_VOL, volume);
            BASSError b = Bass.BASS_ErrorGetCode();
            Debug.Print("Errors? " + b.ToString());

        }

        /// <summary>
        /// Setzt die Geschwindigkeit und den Pitch unabhängig von einander.
        /// 0 -> Normalgeschwindigkeit
        /// 100 -> maximale Abweichung. Negative Werte sind möglich
        /// </summary>
        /// <param name="_tempo"></param>
        /// <param name="_pitch"></param>
        public void setTempo(float _tempo, float _pitch)
        {
            // Tempo is a percent change; pitch is a percent of the channel rate added through
            // TEMPO_FREQ, for example 44100 with pitch 2 gives 44982. Each attribute is written
            // only when it changes.
            if (mainout != 0 || streamtempo != 0)
            {
                Stopwatch s = new Stopwatch();
                s.Start();
                if (tempo != _tempo)
                {
                    Bass.BASS_ChannelSetAttribute(streamtempo, BASSAttribute.BASS_ATTRIB_TEMPO, _tempo);
                }
                tempo = _tempo;
                long elapsed = s.ElapsedMilliseconds;
                if (pitch != _pitch)
                {
                    float newfreq = (channel_info.freq * _pitch / 100);
                    bool result = Bass.BASS_ChannelSetAttribute(streamtempo, BASSAttribute.BASS_ATTRIB_TEMPO_FREQ, channel_info.freq + newfreq);
                    Debug.Print("Freq after pitch: " + (channel_info.freq + newfreq) + "\nResult: " + result);
                }
                pitch = _pitch;
                // The rate ratio is read again so BPM and getWave follow the new speed.
                ratio = BassFx.BASS_FX_TempoGetRateRatio(streamtempo);
    
                elapsed = s.ElapsedMilliseconds;
                if (bpmchanged != null)
                {
                    bpmchanged(this, null);
                }
                s.Stop();
                // Resetting redrawcounter makes the next getWave draw a new bitmap.
                redrawcounter = 0;
                oldframe -= 1;
            }
        }
        public int Device
        {
            get { return device; }
            set { device = value; }
        }
        public int Speaker
        {
            get { return speaker; }
            set
            {
                speaker = value;
            }
        }
        /// <summary>
        /// Rendert die WaveForm
        /// </summary>
        /// <param name="_setCUE">Gibt an, ob der Platzhalter Cue gesetzt werden soll</param>
        /// <param name="wavecolor">Vordergrundfarbe der W.F.</param>
        public void RenderWave(bool _setCUE, Color wavecolor, float beatheigth, bool _rotate)
        {
            // Stops any render in progress and starts a new background render of the current file;
            // WaveCallback finishes the work. CD tracks are rendered from the open stream, and
            // other files from the file name.
            rotatewave = _rotate;
            waveform = null;
            setCUE = _setCUE;
            if (WF != null)
                if (WF.IsRenderingInProgress)
                    WF.RenderStop();
            temppos = 0;
            if (filename.ToLower().EndsWith(".cda"))
            {
                WF = new WaveForm("", new WAVEFORMPROC(WaveCallback), null);
            }
            else
            {
                WF = new Un4seen.Bass.Misc.WaveForm(Filename, new Un4seen.Bass.Misc.WAVEFORMPROC(WaveCallback), null);
            }
            // With "/lowres" each frame covers 0.06 s instead of 0.03 s, halving the frame count;
            // getWave divides its length to match.
            if (args[0] == "/lowres") WF.FrameResolution = 0.06f;
            else
                WF.FrameResolution = 0.03f;
            WF.CallbackFrequency = 1500;
            WF.GainFactor = 1;
            WF.MarkerFont = new System.Drawing.Font("Arial", 10f, System.Drawing.GraphicsUnit.Pixel);
            WF.ColorBackground = Color.Transparent;
            WF.ColorMarker = System.Drawing.Color.Silver;

            // Secondary colours are nearly transparent (alpha 12 of 255) behind the main colour.
            WF.ColorRight2 = WF.ColorLeft2 = System.Drawing.Color.FromArgb(12, wavecolor);

            WF.ColorRight = WF.ColorLeft = wavecolor;

            WF.DrawEnvelope = false;
            WF.ColorRightEnvelope = WF.ColorLeftEnvelope = wavecolor;

            if(args[0]=="/lowres")
            WF.DrawGradient = false;
            else
                WF.DrawGradient = true;
            WF.DrawMarker = WaveForm.MARKERDRAWTYPE.Line | WaveForm.MARKERDRAWTYPE.Name;
            WF.MarkerLength = 0.5f;
            WF.DetectBeats = true;
            WF.BeatWidth = 5;
            WF.DrawCenterLine = false;
            WF.ColorBeat = Global.BeatgridColor;
            WF.BeatLength = beatheigth;
            // Waveform style 1 draws mono; otherwise half-mono, flipped when rotated. The
            // BeatDrawType setter repeats the same choice.
            if (settings.WaveformStyle == 1) WF.DrawWaveForm = WaveForm.WAVEFORMDRAWTYPE.Mono;
            else
            {
                if (rotatewave)
                {
                    WF.DrawWaveForm = WaveForm.WAVEFORMDRAWTYPE.HalfMonoFlipped;
                }
                else
                {
                    WF.DrawWaveForm = WaveForm.WAVEFORMDRAWTYPE.HalfMono;
                }
            }
            sw.Reset();
            sw.Start();
            // The render runs on a lowest-priority thread and syncs the drawn playhead to the
            // channel that plays: mainout on ASIO, streamtempo on DirectSound, and stream for CD
            // tracks.
            if (AudioInOut.ASIO)
            {
                if (filename.ToLower().EndsWith(".cda"))
                {
                    WF.RenderStart(stream, true, ThreadPriority.Lowest, false);
                    WF.SyncPlayback(stream);
                }
                else
                {
                    WF.RenderStart(true, ThreadPriority.Lowest, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_STREAM_PRESCAN);
                    WF.SyncPlayback(mainout);
                }
            }
            else
            {
                if (filename.ToLower().EndsWith(".cda"))
                {
                    WF.RenderStart(stream, true, ThreadPriority.Lowest, false);
                    WF.SyncPlayback(stream);
                }
                else
                {
                    WF.RenderStart(true, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_STREAM_PRESCAN);
                    WF.SyncPlayback(streamtempo);
                }
            }

        }
        /// <summary>
        /// Setzt oder gibt den Beattyp für die Wavedarstellung zurück
        /// </summary>
        public WaveForm.BEATDRAWTYPE BeatDrawType
        {
            // The setter reapplies the beat style and the waveform style to the current renderer
            // and forces a redraw.
            get { return beatdrawtype; }
            set
            {
                beatdrawtype = value;
                if (WF != null)
                {
                    WF.DrawBeat = value;
                    if (settings.WaveformStyle == 1) WF.DrawWaveForm = WaveForm.WAVEFORMDRAWTYPE.Mono;
                    else
                    {
                        if (rotatewave)
                        {
                            WF.DrawWaveForm = WaveForm.WAVEFORMDRAWTYPE.HalfMonoFlipped;
                        }
                        else
                        {
                            WF.DrawWaveForm = WaveForm.WAVEFORMDRAWTYPE.HalfMono;
                        }
                    }
                    redrawcounter = 0;
                }
            }
        }
        /// <summary>
        /// Returnes the Frameresolition of the Waveform rendering
        /// </summary>
        public float FrameResolution
        {
            // Seconds per frame of the current render, or 0 when nothing is rendered.
            get
            {
                if (WF != null)
                    return (float)WF.FrameResolution;
                else
                    return 0;
            }
        }
        public double CueIn_dB
        {
            get { return cuein_db; }
            set { cuein_db = value; }
        }
        public double CueOut_dB
        {
            get { return cueout_db; }
            set { cueout_db = value; }
        }
        /// <summary>
        /// Wird aufgerufen, wenn die WaveForm gerendert ist
        /// </summary>
        /// <param name="framesDone"></param>
        /// <param name="framesTotal"></param>
        /// <param name="elapsedTime"></param>
        /// <param name="finished"></param>
        private void WaveCallback(int framesDone, int framesTotal, TimeSpan elapsedTime, bool finished)
        {
            // Called on the render thread; sleeping rendersleep ms each time slows rendering down.
            // Everything below runs only on the final callback, once all frames are done.
            Thread.Sleep(rendersleep);

            if (finished && framesDone == framesTotal)
            {


                long cue_in = 0;
                long cue_out = 0;
                // Cue points are found against the dB thresholds over the whole render, and then
                // shown as markers.
                WF.GetCuePoints(ref cue_in, ref cue_out, cuein_db, cueout_db, -1, -1, false);
                WF.AddMarker("CUE_In", cue_in);
                WF.AddMarker("END", cue_out);
                float fAbsMax = 1;
                // The display gain is 95 % of the normalization gain.
                float norm = WF.GetNormalizationGain(-1, -1, ref fAbsMax);
                WF.GainFactor = norm * 0.95f;
                for (int i = 0; i < WF.Wave.data.Length; i++)
                {
                    // Each sample becomes v²/32768 with its sign kept, for example 16384 becomes
                    // 8192; quiet parts shrink more than loud ones.
                    short l = (short)(Math.Pow(WF.Wave.data[i].left / Math.Sqrt(32768), 2) * (WF.Wave.data[i].left < 0 ? -1 : 1));
                    short r = (short)(Math.Pow(WF.Wave.data[i].right / Math.Sqrt(32768), 2) * (WF.Wave.data[i].right < 0 ? -1 : 1));
                    short dist = 28000;
                    // Then it is scaled by norm·1.2 and clamped; beyond ±28000 it is pushed to
                    // full scale, so with norm 1, 8192 becomes 9830 while 25000 saturates.
                    l = (short)Math.Max(-Int16.MaxValue, Math.Min(Int16.MaxValue, (double)l * norm * 1.2));
                    r = (short)Math.Max(-Int16.MaxValue, Math.Min(Int16.MaxValue, (double)r * norm * 1.2));
                    if (l > dist) l = Int16.MaxValue;
                    else if (l < -dist) l = -Int16.MaxValue;
                    if (r > dist) r = Int16.MaxValue;
                    else if (r < -dist) r = -Int16.MaxValue;
                    WF.Wave.data[i].left = l;
                    WF.Wave.data[i].right = r;
                }
                if (AudioInOut.ASIO)
                {
                    // The cue byte positions are turned into seconds on the playing handle, and
                    // the end sync is rebuilt so it stays single.
                    cuein = Bass.BASS_ChannelBytes2Seconds(mainout, cue_in);
                    cueout = Bass.BASS_ChannelBytes2Seconds(mainout, cue_out);
                    BassMix.BASS_Mixer_ChannelRemoveSync(mainout, endhandle);

                    endhandle = BassMix.BASS_Mixer_ChannelSetSync(mainout, BASSSync.BASS_SYNC_END, 0, Endsync, IntPtr.Zero);
                    Debug.Print("endsync: " + endhandle);
                }
                else
                {
                    cuein = Bass.BASS_ChannelBytes2Seconds(streamtempo, cue_in);
                    cueout = Bass.BASS_ChannelBytes2Seconds(streamtempo, cue_out);
                    Bass.BASS_ChannelRemoveSync(streamtempo, endhandle);

                    endhandle = Bass.BASS_ChannelSetSync(streamtempo, BASSSync.BASS_SYNC_END, 0, Endsync, IntPtr.Zero);
                    Debug.Print("endsync: " + endhandle);
                }
                // The fade sync goes at cueout minus fadetime when there is room; for a track
                // shorter than the fade it goes halfway and listeners are told the halved fade
                // time.
                if (cueout > fadetime)
                {
                    if (AudioInOut.ASIO) synchandle = BassMix.BASS_Mixer_ChannelSetSync(mainout, BASSSync.BASS_SYNC_POS, Bass.BASS_ChannelSeconds2Bytes(mainout, cueout - fadetime), sync, IntPtr.Zero);
                    else synchandle = Bass.BASS_ChannelSetSync(streamtempo, BASSSync.BASS_SYNC_POS, Bass.BASS_ChannelSeconds2Bytes(streamtempo, cueout - fadetime), sync, IntPtr.Zero);
                    Debug.Print("synchandle (after render): " + synchandle.ToString());
                    BASSError b = Bass.BASS_ErrorGetCode();
                    Debug.Print("Errors? " + b.ToString());
                }
                else
                {
                    if (AudioInOut.ASIO) synchandle = BassMix.BASS_Mixer_ChannelSetSync(mainout, BASSSync.BASS_SYNC_POS, Bass.BASS_ChannelSeconds2Bytes(mainout, cueout / 2), sync, IntPtr.Zero);
                    else synchandle = Bass.BASS_ChannelSetSync(streamtempo, BASSSync.BASS_SYNC_POS, Bass.BASS_ChannelSeconds2Bytes(streamtempo, cueout / 2), sync, IntPtr.Zero);
                    if (this.changeFadetime != null) changeFadetime(this, (float)cueout / 2);
                }
                BASSError error = Bass.BASS_ErrorGetCode();
                Debug.Print("Errors? " + error.ToString());
                if (waveRendered != null)
                    waveRendered(this, null);
                // After the render, the beatgrid is rebuilt when a BPM is known and not yet
                // checked; otherwise the raw detected beats are used. analyseBPM runs the same
                // check if it finishes later.
                renderfin = finished;
                if (!BeatcheckDone && bpm > 0) CheckBeats();
                else
                {
                    beats = WF.Wave.beats;
                }
                sw.Stop();
            }
            if (waveRendered != null)
                waveRendered(this, null);
            // With setCUE on a paused deck, a finished render moves the playhead to CUE_IN.
            if (renderfin && setCUE && !this.Active) setPosition((float)CUE_IN);
        }

        /// <summary>
        /// Replaces the detected beats with an even grid at the known BPM. The phase is taken from
        /// the longest run of steady detected beats; when that fails, the detected beats are kept.
        /// </summary>
        private void CheckBeats()
        {

            try
            {
                origbeats = WF.Wave.beats;
                if (bpm > 0)
                {
                    int passes = 10;
                    // One beat in bytes of streamtempo, for example 0.5 s at 120 BPM.
                    long oneBeat = Bass.BASS_ChannelSeconds2Bytes(streamtempo, 60f / bpm);
                    double oneBeatSec = Bass.BASS_ChannelBytes2Seconds(streamtempo, oneBeat);
                    long end = Bass.BASS_ChannelSeconds2Bytes(streamtempo, getLenght());
                    float gain = WF.GainFactor;
                    int passed = 0;
                    int pos = -1;
                    // It first looks for 10 consecutive intervals within 5 ms of one beat, then
                    // accepts shorter runs down to 1; pos is the index where the first run found
                    // starts.
                    for (; passes >= 1; passes--)
                    {
                        for (int i = 0; i < WF.Wave.beats.Count - 1; i++)
                        {
                            int frame = (int)(WF.Wave.beats[i] / WF.Wave.bpf);
                            WaveForm.WaveBuffer.Level l = WF.Wave.data[frame];
                            long diff = WF.Wave.beats[i + 1] - WF.Wave.beats[i];
                            long diffoll = diff - oneBeat;
                            double deviation = Bass.BASS_ChannelBytes2Seconds(streamtempo, diffoll);
                            if (Math.Abs(deviation) < 0.005)
                                passed+=1;
                            else
                                passed = 0;
                            if (passed >= passes)
                            {
                                pos = i - passes + 1;
                                break;
                            }
                        }
                        if (pos != -1) break;
                    }
                    List<double> positionsInBeats =new List<double>();
                    foreach (long one in WF.Wave.beats)
                    {
                        positionsInBeats.Add((double)one/(double)oneBeat);
                    }
                    // With no steady run, the first detected beat anchors the grid.
                    if(pos==-1)pos=0;
                    long diffbeats = WF.Wave.beats[pos] / oneBeat;
                    // The anchor modulo one beat is the grid phase: an anchor at 10.3 beat lengths
                    // gives remain = 0.3 beats, and the grid runs from there to the end in
                    // one-beat steps.
                    long remain = WF.Wave.beats[pos] - (diffbeats * oneBeat);
                    WF.Wave.beats.Clear();
                    for (long i = remain; i < end; i += oneBeat)
                    {

                        WF.Wave.beats.Add(i);
                    }
                    beats = WF.Wave.beats;
                    BeatcheckDone = true;
                }
            }
            catch { beats = WF.Wave.beats; }
        }

        public int RenderSleep
        {
            get { return rendersleep; }
            set { rendersleep = value; }
        }

        /// <summary>
        /// Fügt einen Platzhalter für anzuzeigende Marker in der WF-Grafik hinzu
        /// </summary>
        /// <param name="_name">Name des Platzhalters</param>
        /// <param name="_pos">Position in der Zeitlinie</param>
        public void setMarker(string _name, double _pos)
        {
            // Markers take seconds; the "CUE_In" marker also moves the cue point that Stop(-1)
            // returns to.
            WF.AddMarker(_name, _pos);
            redrawcounter = 0;
            if (_name == "CUE_In") cuein = _pos;
        }
        /// <summary>
        /// Entfernt einen Marker
        /// </summary>
        /// <param name="_name"></param>
        public void removeMarker(string _name)
        {
            WF.RemoveMarker(_name);
            redrawcounter = 0;
        }
        public bool Renderfinished
        {
            get { return renderfin; }
        }

        public Image getWave(PictureBox pictureBox, int lenght)
        {
            // Returns a bitmap twice the box width and reuses it for up to 50 calls, while Offset
            // moves it so the playhead stays at the box centre. lenght is divided by 3 (or 6 with
            // /lowres) to get the visible frame count.
            lock (wavelocker)
            {
                int pos = 0;
                
                // A new length forces the next bitmap to be drawn.
                if (lenght != wafelength)
                {
                    wafelength = lenght;
                    redrawcounter = 0;
                    oldframe = pos + 1;
                }
                if (WF != null)
                {
                    try
                    {
                        if (args[0] != "/lowres") lenght /= 3;
                        else lenght /= 6;


                        pos = WF.Position2Frames(getPosition());
                        double newratio = (double)pictureBox.Width / lenght;

                        // Example: width 600 and lenght 900 give 300 frames and newratio 2 px per
                        // frame. At pos 400 with ratio 1 the bitmap spans frames 250 to 850 over
                        // 1200 px, so the playhead sits 300 px in, and after 10 more frames Offset
                        // is -20.
                        if (pos / ratio > (lenght / 2d))
                        {
                            // The bitmap is redrawn every 50th call, or right after leaving the
                            // opening region.
                            if (redrawcounter % 50 == 0 || redraw)
                            {
                                redraw = false;

                                waveform = WF.CreateBitmap(Convert.ToInt32(pictureBox.Width + pictureBox.Width), pictureBox.Height, (int)(pos - (lenght / 2) * ratio), Convert.ToInt32(pos + (lenght * 1.5) * ratio), false);
                                oldframe = pos;
                                offset = 0;
                                redrawcounter = 0;
                            }
                            offset = Convert.ToSingle(newratio * (oldframe - pos) / ratio);
                            
                            redrawcounter++;
                            return waveform;
                        }
                        else
                        {
							redraw = true;
							// Near the start the bitmap begins at frame 0, and the offset places
							// frame pos at the centre of the box.
							if (redrawcounter % 50 == 0)
                            {
                                waveform = WF.CreateBitmap(pictureBox.Width * 2, pictureBox.Height, 0, (int)(ratio * lenght * 2), false);
                                oldframe = pos;
                                redrawcounter = 0;
                            }
                            redrawcounter++;
                            offset = pictureBox.Width / 2f - Convert.ToSingle(pos * newratio / ratio);
                            temppos = pos;
                            return waveform;
                        }
                    }
                    catch
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
        }

        public float Offset
        {
            get { return offset; }
        }

        public void Fade(float endVol, double _time)
        {
            int timerInterval;
            bool sliding;

            // A new fade starts only when no volume slide is running; the stored volume becomes
            // the target at once, not at the end of the slide.
            if (AudioInOut.ASIO)
            {
                timerInterval = timerWave.Interval;
                sliding = Bass.BASS_ChannelIsSliding(mainout, BASSAttribute.BASS_ATTRIB_VOL);
                Debug.Print("sliding? " + sliding);
                if (!sliding)
                {
                    // _time is in seconds, so 2.5 gives a 2500 ms slide.
                    int intervall = Convert.ToInt32(_time * 1000);
                    Bass.BASS_ChannelSlideAttribute(mainout, BASSAttribute.BASS_ATTRIB_VOL, endVol, intervall);
                    BASSError b = Bass.BASS_ErrorGetCode();
                    Debug.Print("Errors? " + b.ToString());
                    volume = endVol;

                }
            }
            else
            {
                timerInterval = timerWave.Interval;
                sliding = Bass.BASS_ChannelIsSliding(streamtempo, BASSAttribute.BASS_ATTRIB_VOL);
                Debug.Print("sliding? " + sliding);
                if (!sliding)
                {

                    int intervall = Convert.ToInt32(_time * 1000);


                    Bass.BASS_ChannelSlideAttribute(streamtempo, BASSAttribute.BASS_ATTRIB_VOL, endVol, intervall);
                    BASSError b = Bass.BASS_ErrorGetCode();
                    Debug.Print("Errors? " + b.ToString());
                    volume = endVol;


                }
            }
        }

        public void FadeAndStop(float endVol, double _time)
        {
            // After the fade starts, the end sync is replaced by a stop point _time seconds ahead,
            // for example at 103 s when called at 100 s with 3 s.
            Fade(endVol, _time);
            if (AudioInOut.ASIO)
            {
                BassMix.BASS_Mixer_ChannelRemoveSync(mainout, endhandle);
                endhandle = BassMix.BASS_Mixer_ChannelSetSync(mainout, BASSSync.BASS_SYNC_POS, Bass.BASS_ChannelSeconds2Bytes(mainout, getPosition() + _time), StopSync, IntPtr.Zero);
                
            }
            else
            {
                Bass.BASS_ChannelRemoveSync(streamtempo, endhandle);
                endhandle = Bass.BASS_ChannelSetSync(streamtempo, BASSSync.BASS_SYNC_POS, Bass.BASS_ChannelSeconds2Bytes(streamtempo, getPosition() + _time), StopSync, IntPtr.Zero);
            }
        }

        private void StopSyncMethod(int syncHandle, int channel, int data, IntPtr user)
        {
            // Runs on a BASS thread: it pauses output, drops the end sync and raises OnLoadNext,
            // but it does not clear the playing flag.
            Debug.Print("Stop Sync reached!");
            if (AudioInOut.ASIO)
            {
                BassMix.BASS_Mixer_ChannelPause(mainout);
            BassMix.BASS_Mixer_ChannelRemoveSync(mainout, endhandle);
            }
            else
            {
                Bass.BASS_ChannelRemoveSync(streamtempo, endhandle);
                Bass.BASS_ChannelPause(streamtempo);
            }
            if (loadnext != null) loadnext(this);
        }
        /// <summary>
        /// Erstellt ein Bild der gesamten WaveForm
        /// </summary>
        public Image getfullWave(PictureBox pictureBox)
        {
            // Draws the whole track for an overview picture; the timer is stopped and the draw
            // style, gradient and beats are changed only for this call and then set back.
            lock (wavelocker)
            {
                if (WF != null)
                {
                    timerWave.Stop();
                    WaveForm.WAVEFORMDRAWTYPE drawType = WF.DrawWaveForm;
                    if (settings.WaveformStyle == 1) WF.DrawWaveForm = WaveForm.WAVEFORMDRAWTYPE.Mono;
                    else WF.DrawWaveForm = WaveForm.WAVEFORMDRAWTYPE.HalfMono;
                    WF.DrawGradient = true;

                    WF.DrawBeat = WaveForm.BEATDRAWTYPE.None;
                    Image img = WF.CreateBitmap(pictureBox.Width, pictureBox.Height, -1, -1, false);
                    WF.DrawWaveForm = drawType;
                    timerWave.Start();
                    if (WF.IsRendered)
                    {
                        WF.DrawBeat = this.beatdrawtype;
                        if (args[0] == "/lowres") WF.DrawGradient = false;
                        else
                            WF.DrawGradient = true;
                    }
                    return img;
                }
                return null;
            }
        }
        public int WF_End
        {
            // Frame index of the track end, from the length of streamtempo; it needs a renderer.
            get { return WF.Position2Frames(Bass.BASS_ChannelGetLength(streamtempo)); }
        }

        public double CUE_IN
        {
            get { return cuein; }
        }

        public double CUE_OUT
        {
            get { return cueout; }
        }

        public bool Livebpm
        {
            get { return liveBPM; }
            set
            {
                liveBPM = value;
                // Turning live BPM off goes back to the analysed value.
                if (!value)
                {
                    bpm = analysed_bpm;
                }
                if (bpmchanged != null) bpmchanged(this, null);
            }
        }

        public float BPM
        {
            get
            {
                if (!liveBPM)
                {

                    // The analysed BPM follows the tempo, for example 120 at ratio 1.05 gives 126;
                    // a live value is already measured at the current speed.
                    return (float)(bpm * ratio);
                }
                else return bpm;
            }
        }

        private void myBPMproc(int _chan, float _percent)
        {
            // Progress callback for the background BPM scan.
            Thread.Sleep(5);
        }

        /// <summary>
        /// Hole die gesamte Datei ab der angegebenen Position (Nachkommen werden gecuttet)
        /// </summary>
        /// <param name="posIn">Position in Sek</param>
        public void CueLoop(double posIn)
        {
            // Any loop is ended first. A positive posIn then starts a 0.4 s loop there and plays;
            // zero or less only ends the loop.
            if (looping) unLoop();
            if (posIn > 0)
            {
                looping = true;
                Loop(posIn, posIn + 0.4, true);
                Play();
            }
        }

        public void SetTalk()
        {
            // Slides to volume·TalkLevel % over 700 ms, for example 0.8 at 50 % gives 0.4; the
            // stored volume is not changed, so ReleaseTalk can slide back to it.
            if (AudioInOut.ASIO) Bass.BASS_ChannelSlideAttribute(mainout, BASSAttribute.BASS_ATTRIB_VOL, volume * (settings.TalkLevel / 100f), 700);
            else Bass.BASS_ChannelSlideAttribute(streamtempo, BASSAttribute.BASS_ATTRIB_VOL, volume * (settings.TalkLevel / 100f), 700);

        }

        public void ReleaseTalk()
        {
            if (AudioInOut.ASIO) Bass.BASS_ChannelSlideAttribute(mainout, BASSAttribute.BASS_ATTRIB_VOL, volume, 700);
            else Bass.BASS_ChannelSlideAttribute(streamtempo, BASSAttribute.BASS_ATTRIB_VOL, volume, 700);
        }
        public void AutoLoop(bool playnow, bool setatbeat)
        {
            // It only works with an analysed BPM above 50 and a beat list.
            if (analysed_bpm > 50)
            {
                applied_looplength = looplength;
                // The loop length in seconds is beats·60/BPM, for example 4 beats at 120 BPM last
                // 2 s.
                double lengthloop = (60 / analysed_bpm) * looplength;
                if (beats != null)
                {
                    if (AudioInOut.ASIO)
                    {
                        long pos = Bass.BASS_ChannelGetPosition(mainout);

                        for (int i = 0; i < beats.Count; i++)
                        {
                            // The first beat after the playhead, in rendering bytes, is the
                            // candidate start.
                            if (beats[i] > WF.Position2Rendering(pos))
                            {
                                // Without setatbeat the loop starts at the playhead, and playnow
                                // is inverted when the deck is playing; with setatbeat it starts
                                // at that beat.
                                if (!setatbeat)
                                {
                                    loopIn = Bass.BASS_ChannelBytes2Seconds(mainout, pos);
                                    loopOut = Bass.BASS_ChannelBytes2Seconds(mainout, pos) + lengthloop;
                                    if (playing) Loop(loopIn, loopOut, !playnow);
                                    else Loop(loopIn, loopOut, playnow);
                                }
                                else
                                {
                                    loopIn = Bass.BASS_ChannelBytes2Seconds(mainout, WF.Position2Playback(beats[i]));
                                    loopOut = Bass.BASS_ChannelBytes2Seconds(mainout, WF.Position2Playback(beats[i])) + lengthloop;
                                    Loop(loopIn, loopOut, playnow);
                                }
                                // The markers show the loop, and autobeatpos remembers the beat so
                                // BeatForward and BeatBackward can move it.
                                setMarker("LoopIn", loopIn);
                                setMarker("LoopOut", loopOut);
                                autobeatpos = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        long pos = Bass.BASS_ChannelGetPosition(streamtempo);

                        for (int i = 0; i < beats.Count; i++)
                        {
                            if (beats[i] > WF.Position2Rendering(pos))
                            {
                                if (!setatbeat)
                                {
                                    loopIn = Bass.BASS_ChannelBytes2Seconds(streamtempo, pos);
                                    loopOut = Bass.BASS_ChannelBytes2Seconds(streamtempo, pos) + lengthloop;
                                    if (playing) Loop(loopIn, loopOut, !playnow);
                                    else Loop(loopIn, loopOut, playnow);
                                }
                                else
                                {
                                    loopIn = Bass.BASS_ChannelBytes2Seconds(streamtempo, WF.Position2Playback(beats[i]));
                                    loopOut = Bass.BASS_ChannelBytes2Seconds(streamtempo, WF.Position2Playback(beats[i])) + lengthloop;
                                    Loop(loopIn, loopOut, playnow);
                                }
                                setMarker("LoopIn", loopIn);
                                setMarker("LoopOut", loopOut);
                                autobeatpos = i;
                                break;
                            }
                        }
                    }
                }
            }
        }

        public void BeatBackward()
        {
            // Moves the loop to the previous beat at the current length, seeking there at once; at
            // the first beat nothing happens.
            if (autobeatpos > 0)
            {
                applied_looplength = looplength;
                double lengthloop = (60 / analysed_bpm) * looplength;
                Loop(Bass.BASS_ChannelBytes2Seconds(streamtempo, WF.Position2Playback(beats[autobeatpos - 1])),
                    Bass.BASS_ChannelBytes2Seconds(streamtempo, WF.Position2Playback(beats[autobeatpos - 1])) + lengthloop, true);
                WF.AddMarker("LoopIn", loopIn);
                WF.AddMarker("LoopOut", loopOut);
                autobeatpos--;
            }
        }

        public void BeatForward()
        {
            // Moves the loop to the next beat; at the last beat nothing happens.
            if (beats != null)
                if (autobeatpos < beats.Count - 1)
                {
                    applied_looplength = looplength;
                    double lengthloop = (60 / analysed_bpm) * looplength;
                    Loop(Bass.BASS_ChannelBytes2Seconds(streamtempo, WF.Position2Playback(beats[autobeatpos + 1])), Bass.BASS_ChannelBytes2Seconds(streamtempo, WF.Position2Playback(beats[autobeatpos + 1])) + lengthloop, true);
                    WF.AddMarker("LoopIn", loopIn);
                    WF.AddMarker("LoopOut", loopOut);
                    autobeatpos++;
                }
        }
        public float LoopLength
        {
            get { return looplength; }
            // Values below 0.25 beats are ignored.
            set { if (value >= 0.25) looplength = value; }
        }

        public double LoopIn
        {
            get { return loopIn; }
            set { loopIn = value; }
        }

        public double LoopOut
        {
            get { return loopOut; }
            set { loopOut = value; }
        }
        /// <summary>
        /// erstellt einen Loop
        /// </summary>
        /// <param name="posIn">Startpos im Secounds</param>
        /// <param name="posOut">Endpos im Secounds</param>
        public void Loop(double posIn, double posOut, bool playnow)
        {
            // Sets a MIXTIME sync at posOut without the one-time flag, so myLoopSync jumps back to
            // loopIn on every pass. playnow seeks to loopIn, subject to the setPosition throttle.
            applied_looplength = looplength;
            if (loopIn != posIn)
            {
                loopIn = posIn;

            }
            loopOut = posOut;
            BASSError b;
            bool result;
            if (AudioInOut.ASIO)
            {
                result = BassMix.BASS_Mixer_ChannelRemoveSync(mainout, loophandle);

                loophandle = BassMix.BASS_Mixer_ChannelSetSync(mainout, BASSSync.BASS_SYNC_MIXTIME, Bass.BASS_ChannelSeconds2Bytes(mainout, posOut), LoopSync, IntPtr.Zero);
            }
            else
            {
                result = Bass.BASS_ChannelRemoveSync(streamtempo, loophandle);
                b = Bass.BASS_ErrorGetCode();

                loophandle = Bass.BASS_ChannelSetSync(streamtempo, BASSSync.BASS_SYNC_MIXTIME, Bass.BASS_ChannelSeconds2Bytes(streamtempo, posOut), LoopSync, IntPtr.Zero);
                b = Bass.BASS_ErrorGetCode();
            }
            Debug.Print("loophandle: " + loophandle);
            b = Bass.BASS_ErrorGetCode();
            Debug.Print("Errors? " + b.ToString());
            if (playnow)
            {
                setPosition(loopIn);
            }
        }
        public bool Looping
        {
            get { return looping; }
            set { looping = value; }
        }
        /// <summary>
        /// Entfernt den Loop
        /// </summary>
        public void unLoop()
        {
			// Removes the loop sync on the path in use, so playback runs past loopOut.
			if (AudioInOut.ASIO) BassMix.BASS_Mixer_ChannelRemoveSync(mainout, loophandle);
			else Bass.BASS_ChannelRemoveSync(streamtempo, loophandle);
            looping = false;
        }
        public bool BPM_Ready
        {
            get { return BPMready; }
        }
        /// <summary>
        /// Bestimmt den BPM-Wert des Titels
        /// </summary>
        /// <param name="start">Ausgangsposition im Secounds, ab der der bpm gesucht werden soll</param>
        /// <param name="end">Endposition im Secounds, ab der der bpm gesucht werden soll</param>
        public void analyseBPM(int start, int end)
        {
            // Uses the tag BPM when present; otherwise it decodes a private stream from the pinned
            // buffer in the range 50 to 180 BPM. CD tracks get no decoder and so no result.
            BeatcheckDone = false;
            IFormatProvider english = CultureInfo.GetCultureInfo("en-us");


            Debug.Print("read BPM from Tag");
            if (this.MP3TAG.BPM > 0)
                bpm = this.MP3TAG.BPM;
            else
            {
                Debug.Print("create BPM stream");
                int stream;
                if (filename.ToLower().EndsWith(".cda"))
                {
                    stream = 0;
                }
                else
                if (filename.ToLower().EndsWith("wma"))
                    stream = BassWma.BASS_WMA_StreamCreateFile(_hGCFile.AddrOfPinnedObject(), 0, buffer.LongLength, BASSFlag.BASS_STREAM_DECODE);
                else if (filename.ToLower().EndsWith("flac"))
                    stream = BassFlac.BASS_FLAC_StreamCreateFile(_hGCFile.AddrOfPinnedObject(), 0, buffer.LongLength, BASSFlag.BASS_STREAM_DECODE);
                else
                    stream = Bass.BASS_StreamCreateFile(_hGCFile.AddrOfPinnedObject(), 0, buffer.LongLength, BASSFlag.BASS_STREAM_DECODE);
                // A window beyond the track end is replaced by the whole track. With no result it
                // tries 30 s later while end < length − 30: for a 200 s track that means 20–50,
                // 50–80 and so on up to 170–200.
                if (getLenght() >= end)
                    bpm = BassFx.BASS_FX_BPM_DecodeGet(stream, start, end, Utils.MakeLong(50, 180), BASSFXBpm.BASS_FX_BPM_BKGRND | BASSFXBpm.BASS_FX_BPM_MULT2, proc);
                else
                    bpm = BassFx.BASS_FX_BPM_DecodeGet(stream, 0, getLenght(), Utils.MakeLong(50, 180), BASSFXBpm.BASS_FX_BPM_BKGRND | BASSFXBpm.BASS_FX_BPM_MULT2, proc);

                // Wenn der bpm nicht ermittelt werden konnte, so wird noch 30 sekunden später geschaut, ob der bpm gefunden werden kann.
                // Ansonsten wird 0 ausgegeben
                if (bpm == 0 && end < getLenght() - 30)
                    analyseBPM(start + 30, end + 30);
                Bass.BASS_StreamFree(stream);
            }
            // Each nested call also stores analysed_bpm and raises BpmAnalyseFinished as it
            // returns.
            analysed_bpm = bpm;
            Debug.Print("fire BPM finished");
            if (bpmfinished != null)
                bpmfinished(this, bpm.ToString("##0.0"));
            Debug.Print("check beats");
            // Rebuilds the beatgrid here when the render finished first.
            if (!BeatcheckDone && bpm > 0 && renderfin) CheckBeats();
        }

        private void MySync(int syncHandle, int channel, int data, IntPtr user)
        {
            Debug.Print("FadeStart");
            if (fademe != null) fademe(this, null);

        }
        private delegate void SetPosDelegate(double pos);

        private void SetPosforLoop(double _pos)
        {
            // On ASIO the jump goes through the mixer without a ramp-in, so the loop restarts at
            // full level.
            if (AudioInOut.ASIO) BassMix.BASS_Mixer_ChannelSetPosition(mainout, Bass.BASS_ChannelSeconds2Bytes(mainout, _pos), BASSMode.BASS_MIXER_NORAMPIN);
            else Bass.BASS_ChannelSetPosition(streamtempo, _pos);
        }

        private void AsyncResPos(IAsyncResult result)
        {

        }

        public void myLoopSync(int syncHandle, int channel, int data, IntPtr user)
        {
            // looplocker keeps two loop syncs from running over each other. The jump back to
            // loopIn comes first so timing stays tight.
            lock (looplocker)
            {

                Debug.Print("Reached loop sync");
                SetPosforLoop(loopIn);
                // Only auto loops (looping false) pick up a changed LoopLength, at this pass:
                // loopIn 10 s at 120 BPM with 8 beats moves the end to 14 s.
                if (!looping)
                {
                    if (looplength != applied_looplength)
                    {
                        Debug.Print("Auto loop changed to " + looplength + " beats");
                        applied_looplength = looplength;
                        double lengthloop = (60 / analysed_bpm) * looplength;
                        // Loops shorter than 0.1 s are not applied.
                        if (lengthloop >= 0.1)
                        {
                            bool result;
                            if (AudioInOut.ASIO)
                            {
                                result = BassMix.BASS_Mixer_ChannelRemoveSync(mainout, loophandle);

                                loophandle = BassMix.BASS_Mixer_ChannelSetSync(mainout, BASSSync.BASS_SYNC_MIXTIME, Bass.BASS_ChannelSeconds2Bytes(mainout, loopIn + lengthloop), LoopSync, IntPtr.Zero);
                            }
                            else
                            {
                                Debug.Print("set new loop");
                                result = Bass.BASS_ChannelRemoveSync(streamtempo, loophandle);
                                loophandle = Bass.BASS_ChannelSetSync(streamtempo, BASSSync.BASS_SYNC_MIXTIME, Bass.BASS_ChannelSeconds2Bytes(streamtempo, loopIn + lengthloop), LoopSync, IntPtr.Zero);
                            }
                            Debug.Print("loophandle: " + loophandle);
                            BASSError b = Bass.BASS_ErrorGetCode();
                            Debug.Print("Errors? " + b.ToString());
                            // The LoopOut marker is moved to the new end.
                            removeMarker("LoopOut");
                            loopOut = loopIn + lengthloop;
                            setMarker("LoopOut", loopIn + lengthloop);
                        }
                    }
                }
            }
        }
        public void CDDrives()
        {
            // Reads info for each CD drive and the track count of drive 1, then plays the first
            // file found in a fixed drive root and reads its CDDB id.
            for (int c = 0; c < BassCd.BASS_CD_GetDriveCount(); ++c)
            {
                BASS_CD_INFO info = BassCd.BASS_CD_GetInfo(c);
            }
            int count = BassCd.BASS_CD_GetTracks(1);

            String[] cdfile = Directory.GetFiles("F:\\");
            int stream = BassCd.BASS_CD_StreamCreateFile(cdfile[0], BASSFlag.BASS_DEFAULT);
            Bass.BASS_ChannelPlay(stream, false);
            string id = BassCd.BASS_CD_GetID(0, BASSCDId.BASS_CDID_CDDB);
        }

    }
}
