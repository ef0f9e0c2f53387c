// Stand-in for Bass.Net / BASS, written for DigiJay from its callers (not the makers' code).
// Core: devices, streams, channel positions, attributes, levels, data, syncs, FX parameters.
// Decoding is real (WAV, MP3/MP2); the output device is silent: a clock thread moves playing
// channels on in real time, runs attribute slides and fires syncs as positions pass them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace Un4seen.Bass
{
    public delegate void SYNCPROC(int handle, int channel, int data, IntPtr user);

    public class BASS_INFO { public int speakers, minrate, maxrate; }
    public class BASS_DEVICEINFO { public string name; public override string ToString() => name; }
    public class BASS_CHANNELINFO { public int freq, chans; public BASSFlag flags; }

    internal sealed class Pcm { public float[] S; public int Rate, Chans; public long Frames; }
    internal sealed class Chain { public Pcm P; public double Pos; }
    internal sealed class Sync { public int H; public BASSSync T; public long P; public SYNCPROC F; public IntPtr U; }
    internal sealed class Fx { public Chan C; public BASSFXType T; public Dictionary<int, object> P = new Dictionary<int, object>(); }

    internal sealed class Chan
    {
        public const int Stream = 0, Rev = 1, Tempo = 2, Split = 3, Mix = 4, Push = 5;
        public int H, Kind, Dev;
        public Chain C;
        public Chan Src, Mixer;
        public BASSFlag Flags;
        public bool Play, Started, MixPaused;
        public readonly Dictionary<BASSAttribute, float> A = new Dictionary<BASSAttribute, float>();
        public readonly Dictionary<BASSAttribute, double[]> Slides = new Dictionary<BASSAttribute, double[]>(); // from, to, t0, secs
        public readonly List<Sync> Syncs = new List<Sync>();
        public int Bps => (Flags & BASSFlag.BASS_SAMPLE_FLOAT) != 0 ? 4 : 2;
        public long Bpf => (long)C.P.Chans * Bps;
        public bool Running => Kind == Mix ? Play : Mixer != null ? !MixPaused && Mixer.Play
            : Play && (Flags & BASSFlag.BASS_STREAM_DECODE) == 0;
    }

    public static class Bass
    {
        internal static readonly object L = new object();
        [ThreadStatic] internal static BASSError Err;
        static readonly Dictionary<int, Chan> Chans = new Dictionary<int, Chan>();
        static readonly Dictionary<int, Fx> Fxs = new Dictionary<int, Fx>();
        static readonly bool[] Inited = new bool[2];
        static readonly Dictionary<BASSConfig, int> Cfg = new Dictionary<BASSConfig, int> {
            { BASSConfig.BASS_CONFIG_BUFFER, 500 }, { BASSConfig.BASS_CONFIG_UPDATEPERIOD, 100 },
            { BASSConfig.BASS_CONFIG_UPDATETHREADS, 1 }, { BASSConfig.BASS_CONFIG_MIXER_BUFFER, 2 } };
        static readonly Stopwatch Clock = Stopwatch.StartNew();
        static readonly BlockingCollection<Action> SyncQueue = new BlockingCollection<Action>();
        static int next = 1, cur = -1;
        static Thread clockThread;
        // the window given to BASS_Init: the waveform calls back on its thread (see WaveForm)
        internal static System.Windows.Forms.Control Window;

        internal static bool Ok() { Err = BASSError.BASS_OK; return true; }
        internal static bool No(BASSError e) { Err = e; return false; }
        internal static int Zero(BASSError e) { Err = e; return 0; }
        internal static Chan Get(int h)
        {
            if (Chans.TryGetValue(h, out var c)) return c;
            Err = BASSError.BASS_ERROR_HANDLE; return null;
        }
        internal static int NewHandle() => next++;

        // ---- devices and config ----
        public static string SupportedStreamName => "WAV/MP3/MP2";
        /// <summary>
        /// Fixed at two devices, 0 named No sound and 1 a silent output, whatever hardware exists;
        /// BASS counts the system's real output devices.
        /// </summary>
        public static int BASS_GetDeviceCount() => 2;
        public static BASS_DEVICEINFO BASS_GetDeviceInfo(int device)
        {
            if (device < 0 || device > 1) { Err = BASSError.BASS_ERROR_DEVICE; return null; }
            Ok(); return new BASS_DEVICEINFO { name = device == 0 ? "No sound" : "Stand-in output (silent)" };
        }
        public static bool BASS_Init(int device, int freq, BASSInit flags, IntPtr win) => BASS_Init(device, freq, flags, win, Guid.Empty);
        public static bool BASS_Init(int device, int freq, BASSInit flags, IntPtr win, Guid clsid)
        {
            if (win != IntPtr.Zero) Window = System.Windows.Forms.Control.FromHandle(win);
            lock (L)
            {
                // Device -1 becomes 1; freq, flags and clsid are ignored and nothing is ever
                // output, while BASS uses them to open a real device.
                if (device == -1) device = 1;
                if (device < 0 || device > 1) return No(BASSError.BASS_ERROR_DEVICE);
                if (Inited[device]) return No(BASSError.BASS_ERROR_ALREADY);
                Inited[device] = true; cur = device; return Ok();
            }
        }
        public static bool BASS_SetDevice(int device)
        {
            lock (L)
            {
                if (device < 0 || device > 1) return No(BASSError.BASS_ERROR_DEVICE);
                if (!Inited[device]) return No(BASSError.BASS_ERROR_INIT);
                cur = device; return Ok();
            }
        }
        public static bool BASS_Free()
        {
            lock (L)
            {
                if (cur < 0 || !Inited[cur]) return No(BASSError.BASS_ERROR_INIT);
                foreach (var c in Chans.Values.Where(c => c.Dev == cur).ToList()) FreeChan(c);
                Inited[cur] = false; return Ok();
            }
        }
        public static BASS_INFO BASS_GetInfo()
        {
            lock (L)
            {
                if (cur < 0 || !Inited[cur]) { Err = BASSError.BASS_ERROR_INIT; return null; }
                var i = new BASS_INFO(); BASS_GetInfo(i); return i;
            }
        }
        public static bool BASS_GetInfo(BASS_INFO info)
        {
            lock (L)
            {
                if (cur < 0 || !Inited[cur]) return No(BASSError.BASS_ERROR_INIT);
                // Fixed values, not the capabilities of any real device.
                info.speakers = 2; info.minrate = 100; info.maxrate = 200000; return Ok();
            }
        }
        public static bool BASS_SetConfig(BASSConfig option, int value)
        {
            // Any option and value is stored and read back but changes nothing here; BASS checks
            // the option and applies the setting.
            lock (L) { Cfg[option] = value; return Ok(); }
        }
        public static int BASS_GetConfig(BASSConfig option)
        {
            lock (L) { Ok(); return Cfg.TryGetValue(option, out var v) ? v : -1; }
        }
        public static BASSError BASS_ErrorGetCode() => Err;

        // ---- streams ----
        public static int BASS_StreamCreateFile(string file, long offset, long length, BASSFlag flags)
        {
            byte[] d;
            // The whole file is read and decoded into memory at once, and only formats the decoder
            // here knows will open (others fail with FILEFORM), while BASS streams from the file
            // and also plays formats such as OGG and AIFF.
            try { d = System.IO.File.ReadAllBytes(file); }
            catch { return Zero(BASSError.BASS_ERROR_FILEOPEN); }
            return FromBytes(d, offset, length, flags);
        }
        public static int BASS_StreamCreateFile(IntPtr memory, long offset, long length, BASSFlag flags)
        {
            if (memory == IntPtr.Zero || length <= 0) return Zero(BASSError.BASS_ERROR_ILLPARAM);
            var d = new byte[length];
            Marshal.Copy(new IntPtr(memory.ToInt64() + offset), d, 0, (int)length);
            return FromBytes(d, 0, 0, flags);
        }
        static int FromBytes(byte[] d, long offset, long length, BASSFlag flags)
        {
            lock (L) if (!Inited.Any(x => x)) return Zero(BASSError.BASS_ERROR_INIT);
            if (offset > 0 || (length > 0 && length < d.Length - offset))
            {
                if (offset >= d.Length) return Zero(BASSError.BASS_ERROR_ILLPARAM);
                d = d.Skip((int)offset).Take(length > 0 ? (int)length : int.MaxValue).ToArray();
            }
            var p = Decoder.Load(d);
            if (p == null) return Zero(BASSError.BASS_ERROR_FILEFORM);
            lock (L) return Add(new Chan { Kind = Chan.Stream, C = new Chain { P = p }, Flags = flags }).H;
        }
        public static int BASS_StreamCreate(int freq, int chans, BASSFlag flags, BASSStreamProc proc)
        {
            lock (L)
            {
                if (!Inited.Any(x => x)) return Zero(BASSError.BASS_ERROR_INIT);
                // Only the push value is accepted; any other value fails with ILLPARAM, including
                // the dummy-stream value that BASS takes.
                if (freq <= 0 || chans <= 0 || proc != BASSStreamProc.STREAMPROC_PUSH) return Zero(BASSError.BASS_ERROR_ILLPARAM);
                return Add(new Chan { Kind = Chan.Push, Flags = flags, C = new Chain { P = new Pcm { S = new float[0], Rate = freq, Chans = chans } } }).H;
            }
        }
        public static int BASS_StreamPutData(int handle, IntPtr buffer, int length)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return -1;
                if (c.Kind != Chan.Push) { Err = BASSError.BASS_ERROR_NOTAVAIL; return -1; }
                int n = length / c.Bps; var s = new float[n - n % c.C.P.Chans];
                if (c.Bps == 4) Marshal.Copy(buffer, s, 0, s.Length);
                else { var sh = new short[s.Length]; Marshal.Copy(buffer, sh, 0, sh.Length); for (int i = 0; i < s.Length; i++) s[i] = sh[i] / 32768f; }
                // Each call replaces the stream's data with this block and rewinds to its start,
                // while BASS queues new data behind what has not played yet.
                c.C.P = new Pcm { S = s, Rate = c.C.P.Rate, Chans = c.C.P.Chans, Frames = s.Length / c.C.P.Chans };
                c.C.Pos = 0; Ok(); return length;
            }
        }
        internal static Chan Add(Chan c)
        {
            c.H = NewHandle(); c.Dev = cur;
            if (c.C.P.Frames == 0 && c.C.P.S != null) c.C.P.Frames = c.C.P.S.Length / c.C.P.Chans;
            Chans[c.H] = c; StartClock(); Ok(); return c;
        }
        internal static int Wrap(int handle, BASSFlag flags, int kind, bool needDecode)
        {
            lock (L)
            {
                var s = Get(handle);
                if (s == null) return 0;
                if (needDecode && (s.Flags & BASSFlag.BASS_STREAM_DECODE) == 0) return Zero(BASSError.BASS_ERROR_DECODE);
                return Add(new Chan { Kind = kind, Src = s, C = s.C, Flags = flags | (s.Flags & BASSFlag.BASS_SAMPLE_FLOAT) }).H;
            }
        }
        internal static int NewMixer(int freq, int chans, BASSFlag flags)
        {
            lock (L)
            {
                if (!Inited.Any(x => x)) return Zero(BASSError.BASS_ERROR_INIT);
                if (freq <= 0 || chans <= 0) return Zero(BASSError.BASS_ERROR_ILLPARAM);
                return Add(new Chan { Kind = Chan.Mix, Flags = flags, C = new Chain { P = new Pcm { Rate = freq, Chans = chans, Frames = long.MaxValue / 64 } } }).H;
            }
        }
        public static bool BASS_StreamFree(int handle)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return false;
                FreeChan(c); return Ok();
            }
        }
        // Freeing a channel frees what wraps it; a source that only fed freed wrappers goes too,
        // so decoded samples do not pile up (the caller loses the source handle when it wraps it).
        static void FreeChan(Chan c)
        {
            if (!Chans.Remove(c.H)) return;
            foreach (var d in Chans.Values.Where(x => x.Src == c || x.Mixer == c).ToList())
                if (d.Src == c) FreeChan(d); else d.Mixer = null;
            foreach (var f in Fxs.Where(f => f.Value.C == c).Select(f => f.Key).ToList()) Fxs.Remove(f);
            var s = c.Src;
            if (s != null && (c.Kind == Chan.Rev || c.Kind == Chan.Tempo) && !Chans.Values.Any(x => x.Src == s)) FreeChan(s);
        }

        // ---- playback ----
        public static bool BASS_ChannelPlay(int handle, bool restart)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return false;
                if (c.Kind != Chan.Mix && (c.Flags & BASSFlag.BASS_STREAM_DECODE) != 0) return No(BASSError.BASS_ERROR_DECODE);
                if (restart) c.C.Pos = 0;
                c.Play = c.Started = true; return Ok();
            }
        }
        public static bool BASS_ChannelPause(int handle)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return false;
                if (!c.Play) return No(BASSError.BASS_ERROR_NOPLAY);
                c.Play = false; return Ok();
            }
        }
        public static BASSActive BASS_ChannelIsActive(int handle)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return BASSActive.BASS_ACTIVE_STOPPED;
                Ok();
                if (c.Running) return BASSActive.BASS_ACTIVE_PLAYING;
                // Never reports STALLED, which BASS gives a push stream that has run out of queued
                // data; here such a stream stops once its block is used up.
                return c.MixPaused || (c.Started && c.C.Pos < c.C.P.Frames) ? BASSActive.BASS_ACTIVE_PAUSED : BASSActive.BASS_ACTIVE_STOPPED;
            }
        }

        // ---- positions ----
        public static long BASS_ChannelGetLength(int handle)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return -1;
                if (c.Kind == Chan.Mix) { Err = BASSError.BASS_ERROR_NOTAVAIL; return -1; }
                Ok(); return c.C.P.Frames * c.Bpf;
            }
        }
        public static long BASS_ChannelGetPosition(int handle)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return -1;
                Ok(); return (long)c.C.Pos * c.Bpf;
            }
        }
        public static bool BASS_ChannelSetPosition(int handle, double seconds) => BASS_ChannelSetPosition(handle, BASS_ChannelSeconds2Bytes(handle, seconds));
        public static bool BASS_ChannelSetPosition(int handle, long pos)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return false;
                long f = pos / c.Bpf;
                if (pos < 0 || f > c.C.P.Frames) return No(BASSError.BASS_ERROR_POSITION);
                c.C.Pos = f; return Ok();
            }
        }
        public static double BASS_ChannelBytes2Seconds(int handle, long pos)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return -1;
                Ok(); return (double)pos / c.Bpf / c.C.P.Rate;
            }
        }
        public static long BASS_ChannelSeconds2Bytes(int handle, double pos)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return -1;
                Ok(); return (long)(pos * c.C.P.Rate) * c.Bpf;
            }
        }
        public static BASS_CHANNELINFO BASS_ChannelGetInfo(int handle)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return null;
                Ok(); return new BASS_CHANNELINFO { freq = c.C.P.Rate, chans = c.C.P.Chans, flags = c.Flags };
            }
        }

        // ---- attributes ----
        static bool Fits(Chan c, BASSAttribute a) =>
            a == BASSAttribute.BASS_ATTRIB_REVERSE_DIR ? c.Kind == Chan.Rev
            : a == BASSAttribute.BASS_ATTRIB_VOL || a == BASSAttribute.BASS_ATTRIB_FREQ || c.Kind == Chan.Tempo;
        internal static float Att(Chan c, BASSAttribute a)
        {
            if (c.A.TryGetValue(a, out var v)) return v;
            return a == BASSAttribute.BASS_ATTRIB_VOL || a == BASSAttribute.BASS_ATTRIB_REVERSE_DIR ? 1
                : a == BASSAttribute.BASS_ATTRIB_FREQ || a == BASSAttribute.BASS_ATTRIB_TEMPO_FREQ ? c.C.P.Rate : 0;
        }
        /// <summary>
        /// Fits lets plain streams and mixers take only volume and frequency, so other attributes
        /// such as pan fail with ILLTYPE, while BASS accepts pan on any channel; accepted values
        /// only scale the silent data or change how fast the position moves.
        /// </summary>
        public static bool BASS_ChannelSetAttribute(int handle, BASSAttribute attrib, float value)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return false;
                if (!Fits(c, attrib)) return No(BASSError.BASS_ERROR_ILLTYPE);
                c.Slides.Remove(attrib);
                if (attrib == BASSAttribute.BASS_ATTRIB_FREQ && value <= 0) value = c.C.P.Rate;
                c.A[attrib] = value; return Ok();
            }
        }
        public static bool BASS_ChannelSlideAttribute(int handle, BASSAttribute attrib, float value, int time)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return false;
                if (!Fits(c, attrib)) return No(BASSError.BASS_ERROR_ILLTYPE);
                if (attrib == BASSAttribute.BASS_ATTRIB_FREQ && value <= 0) value = c.C.P.Rate;
                if (time <= 0) { c.Slides.Remove(attrib); c.A[attrib] = value; return Ok(); }
                c.Slides[attrib] = new double[] { Att(c, attrib), value, Clock.Elapsed.TotalSeconds, time / 1000.0 };
                return Ok();
            }
        }
        public static bool BASS_ChannelIsSliding(int handle, BASSAttribute attrib)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return false;
                Ok(); return c.Slides.ContainsKey(attrib);
            }
        }
        static double Speed(Chan c)
        {
            double s = 1, r = c.C.P.Rate;
            if (c.A.TryGetValue(BASSAttribute.BASS_ATTRIB_FREQ, out var v)) s *= v / r;
            if (c.A.TryGetValue(BASSAttribute.BASS_ATTRIB_TEMPO, out v)) s *= 1 + v / 100.0;
            if (c.A.TryGetValue(BASSAttribute.BASS_ATTRIB_TEMPO_FREQ, out v) && v > 0) s *= v / r;
            return Math.Max(0, s);
        }
        internal static float RateRatio(int handle)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return 0;
                if (c.Kind != Chan.Tempo) { Err = BASSError.BASS_ERROR_ILLTYPE; return 0; }
                Ok(); return (float)((1 + Att(c, BASSAttribute.BASS_ATTRIB_TEMPO) / 100.0) * Att(c, BASSAttribute.BASS_ATTRIB_TEMPO_FREQ) / c.C.P.Rate);
            }
        }
        static float Vol(Chan c)
        {
            float v = 1;
            for (; c != null; c = c.Src) v *= Att(c, BASSAttribute.BASS_ATTRIB_VOL);
            return v;
        }

        // ---- samples: levels, data ----
        // Reads n frames at the channel's position (times its volume); a mixer sums its running sources.
        internal static int Read(Chan c, float[] d, int n, bool advance)
        {
            var p = c.C.P; int k = p.Chans;
            Array.Clear(d, 0, Math.Min(d.Length, n * k));
            if (c.Kind == Chan.Mix)
            {
                foreach (var s in Chans.Values.Where(s => s.Mixer == c && s.Running))
                {
                    int sk = s.C.P.Chans; var t = new float[n * sk]; int m = Read(s, t, n, false);
                    for (int i = 0; i < m; i++) for (int j = 0; j < k; j++) d[i * k + j] += t[i * sk + Math.Min(j, sk - 1)];
                }
                return n;
            }
            long pos = (long)c.C.Pos;
            int got = (int)Math.Max(0, Math.Min(n, p.Frames - pos));
            if (got > 0) Array.Copy(p.S, pos * k, d, 0, got * k);
            float v = Vol(c);
            if (v != 1) for (int i = 0; i < got * k; i++) d[i] *= v;
            if (advance) c.C.Pos = pos + got;
            return got;
        }
        internal static float[] Mono(int handle, int n)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return null;
                int k = c.C.P.Chans; var d = new float[n * Math.Max(k, 1)]; var m = new float[n];
                Read(c, d, n, false);
                for (int i = 0; i < n; i++) { float s = 0; for (int j = 0; j < k; j++) s += d[i * k + j]; m[i] = s / k; }
                Ok(); return m;
            }
        }
        internal static int Level(Chan c)
        {
            // A decoding channel outside a mixer never counts as running, so its level reads 0 and
            // nothing is decoded, while BASS decodes data from it to measure the level.
            if (!c.Running) return 0;
            int k = c.C.P.Chans, n = Math.Max(1, c.C.P.Rate / 50);
            var d = new float[n * k]; float l = 0, r = 0;
            Read(c, d, n, false);
            for (int i = 0; i < n; i++) { l = Math.Max(l, Math.Abs(d[i * k])); r = Math.Max(r, Math.Abs(d[i * k + k - 1])); }
            return (Math.Min(32768, (int)(r * 32768)) << 16) | Math.Min(32768, (int)(l * 32768));
        }
        public static int BASS_ChannelGetLevel(int handle)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return -1;
                Ok(); return Level(c);
            }
        }
        public static int BASS_ChannelGetData(int handle, float[] buffer, int length) => GetData(handle, length, buffer, IntPtr.Zero);
        public static int BASS_ChannelGetData(int handle, IntPtr buffer, int length) => GetData(handle, length, null, buffer);
        static int GetData(int handle, int length, float[] fb, IntPtr pb)
        {
            float[] outp; int bytes;
            if ((length & (int)BASSData.BASS_DATA_FFT256) != 0)
            {
                var m = Mono(handle, 256 << (length & 7));
                if (m == null) return -1;
                outp = Decoder.Spectrum(m); bytes = outp.Length * 4;
            }
            else lock (L)
            {
                var c = Get(handle);
                if (c == null) return -1;
                bool flt = fb != null || (length & (int)BASSData.BASS_DATA_FLOAT) != 0 || c.Bps == 4;
                int k = c.C.P.Chans, n = (length & 0x0fffffff) / (k * (flt ? 4 : 2));
                outp = new float[n * k];
                // A mixer is read without moving it or its sources, even when it has the decode
                // flag; its sources move only on the clock while it plays, whereas a decoding
                // BASSmix mixer advances with each read.
                n = Read(c, outp, n, !c.Running && c.Kind != Chan.Mix);
                bytes = n * k * (flt ? 4 : 2);
                if (!flt)
                {
                    var sh = new short[n * k];
                    for (int i = 0; i < sh.Length; i++) sh[i] = (short)Math.Max(-32768, Math.Min(32767, outp[i] * 32768));
                    Marshal.Copy(sh, 0, pb, sh.Length); Ok(); return bytes;
                }
            }
            int cnt = Math.Min(bytes / 4, fb?.Length ?? int.MaxValue);
            if (fb != null) Array.Copy(outp, fb, cnt); else Marshal.Copy(outp, 0, pb, cnt);
            Ok(); return bytes;
        }
        internal static Chain ChainOf(int handle) { lock (L) return Get(handle)?.C; }

        // ---- syncs ----
        public static int BASS_ChannelSetSync(int handle, BASSSync type, long param, SYNCPROC proc, IntPtr user)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return 0;
                if (proc == null) return Zero(BASSError.BASS_ERROR_ILLPARAM);
                var s = new Sync { H = NewHandle(), T = type, P = param, F = proc, U = user };
                c.Syncs.Add(s); Ok(); return s.H;
            }
        }
        public static bool BASS_ChannelRemoveSync(int handle, int sync)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return false;
                return c.Syncs.RemoveAll(s => s.H == sync) > 0 ? Ok() : No(BASSError.BASS_ERROR_HANDLE);
            }
        }

        // ---- FX parameters (kept per fx handle; the sound itself is not altered) ----
        public static int BASS_ChannelSetFX(int handle, BASSFXType type, int priority)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return 0;
                int h = NewHandle(); Fxs[h] = new Fx { C = c, T = type }; Ok(); return h;
            }
        }
        public static bool BASS_ChannelRemoveFX(int handle, int fx)
        {
            lock (L)
            {
                if (Get(handle) == null) return false;
                return Fxs.TryGetValue(fx, out var f) && f.C.H == handle && Fxs.Remove(fx) ? Ok() : No(BASSError.BASS_ERROR_HANDLE);
            }
        }
        static Fx GetFx(int fx, object par)
        {
            if (!Fxs.TryGetValue(fx, out var f)) { Err = BASSError.BASS_ERROR_HANDLE; return null; }
            // An fx that is not a peaking EQ is taken to be a damper, so parameter objects of any
            // other effect type fail with ILLPARAM, while BASS and BASS_FX take the matching
            // parameters of each type.
            bool fits = f.T == BASSFXType.BASS_FX_BFX_PEAKEQ ? par is AddOn.Fx.BASS_BFX_PEAKEQ : par is AddOn.Fx.BASS_BFX_DAMP;
            if (!fits) { Err = BASSError.BASS_ERROR_ILLPARAM; return null; }
            return f;
        }
        static int Key(object par) => par is AddOn.Fx.BASS_BFX_PEAKEQ q ? q.lBand : 0;
        static void Copy(object from, object to) { foreach (var fi in from.GetType().GetFields()) fi.SetValue(to, fi.GetValue(from)); }
        public static bool BASS_FXSetParameters(int handle, object par)
        {
            lock (L)
            {
                var f = GetFx(handle, par);
                if (f == null) return false;
                var keep = Activator.CreateInstance(par.GetType()); Copy(par, keep); f.P[Key(par)] = keep; return Ok();
            }
        }
        public static bool BASS_FXGetParameters(int handle, object par)
        {
            lock (L)
            {
                var f = GetFx(handle, par);
                if (f == null) return false;
                if (f.P.TryGetValue(Key(par), out var keep)) Copy(keep, par);
                return Ok();
            }
        }
        public static bool BASS_FXReset(int handle)
        {
            // Only checks the handle; BASS resets the effect's state.
            lock (L) return Fxs.ContainsKey(handle) || Get(handle) != null ? Ok() : No(BASSError.BASS_ERROR_HANDLE);
        }

        // ---- mixer membership (used by BassMix) ----
        internal static bool Plug(int mixer, int handle)
        {
            lock (L)
            {
                var m = Get(mixer); var c = Get(handle);
                if (m == null || c == null) return false;
                if (m.Kind != Chan.Mix) return No(BASSError.BASS_ERROR_HANDLE);
                if ((c.Flags & BASSFlag.BASS_STREAM_DECODE) == 0) return No(BASSError.BASS_ERROR_DECODE);
                if (c.Mixer != null) return No(BASSError.BASS_ERROR_ALREADY);
                c.Mixer = m; c.MixPaused = false; return Ok();
            }
        }
        // op: 0 play, 1 pause, 2 remove, 3 level
        internal static int Source(int handle, int op)
        {
            lock (L)
            {
                var c = Get(handle);
                if (c == null) return -1;
                if (c.Mixer == null) { Err = BASSError.BASS_ERROR_NOTAVAIL; return -1; }
                Ok();
                if (op == 3) return Level(c);
                if (op == 2) c.Mixer = null; else c.MixPaused = op == 1;
                return 1;
            }
        }

        // ---- the clock: moves running channels, runs slides, fires syncs ----
        static void StartClock()
        {
            if (clockThread != null) return;
            clockThread = new Thread(ClockLoop) { IsBackground = true, Name = "BASS clock" };
            clockThread.Start();
            new Thread(() => { foreach (var a in SyncQueue.GetConsumingEnumerable()) Call(a); }) { IsBackground = true, Name = "BASS sync" }.Start();
        }
        static void Call(Action a) { try { a(); } catch (Exception e) { Debug.Print("SYNCPROC: " + e.Message); } }
        static void ClockLoop()
        {
            double last = Clock.Elapsed.TotalSeconds;
            var fire = new List<(Sync, Chan, bool)>();
            while (true)
            {
                Thread.Sleep(5);
                double now = Clock.Elapsed.TotalSeconds, dt = now - last; last = now;
                fire.Clear();
                lock (L) Tick(now, dt, fire);
                foreach (var (s, c, mix) in fire)
                {
                    Action a = () => s.F(s.H, c.H, 0, s.U);
                    if (mix) Call(a); else SyncQueue.Add(a);
                }
            }
        }
        const BASSSync Flags = BASSSync.BASS_SYNC_MIXTIME | BASSSync.BASS_SYNC_ONETIME;
        static void Fire(Chan c, Sync s, List<(Sync, Chan, bool)> fire)
        {
            fire.Add((s, c, (s.T & BASSSync.BASS_SYNC_MIXTIME) != 0));
            if ((s.T & BASSSync.BASS_SYNC_ONETIME) != 0) c.Syncs.Remove(s);
        }
        static void Tick(double now, double dt, List<(Sync, Chan, bool)> fire)
        {
            foreach (var c in Chans.Values.Where(c => c.Slides.Count > 0).ToList())
                foreach (var kv in c.Slides.ToList())
                {
                    var s = kv.Value; double f = (now - s[2]) / s[3];
                    c.A[kv.Key] = (float)(f >= 1 ? s[1] : s[0] + (s[1] - s[0]) * f);
                    if (f < 1) continue;
                    c.Slides.Remove(kv.Key);
                    foreach (var y in c.Syncs.Where(y => (y.T & ~Flags) == BASSSync.BASS_SYNC_SLIDE).ToList()) Fire(c, y, fire);
                }
            foreach (var g in Chans.Values.GroupBy(c => c.C).ToList())
            {
                if (!g.Any(c => c.Running)) continue;
                var ch = g.Key; double sp = 1; int dir = 1;
                foreach (var c in g) { sp *= Speed(c); if (c.Kind == Chan.Rev && Att(c, BASSAttribute.BASS_ATTRIB_REVERSE_DIR) < 0) dir = -dir; }
                double p0 = ch.Pos, p1 = p0 + dir * sp * ch.P.Rate * dt;
                // at the start in reverse the channel just stops; END means the end of the file
                bool end = p1 >= ch.P.Frames && p0 < ch.P.Frames, stop = p1 >= ch.P.Frames || (dir < 0 && p1 <= 0);
                ch.Pos = p1 = Math.Max(0, Math.Min(ch.P.Frames, p1));
                foreach (var c in g)
                    foreach (var s in c.Syncs.ToList())
                    {
                        var t = s.T & ~Flags; double f = (double)s.P / c.Bpf;
                        if (t == BASSSync.BASS_SYNC_END ? end
                            : t == BASSSync.BASS_SYNC_POS && (dir > 0 ? p0 < f && f <= p1 : p1 <= f && f < p0)) Fire(c, s, fire);
                    }
                if (stop) foreach (var c in g) if (c.Mixer == null && c.Kind != Chan.Mix) c.Play = false;
            }
        }
    }

    public static class Utils
    {
        public static int LowWord32(int value) => value & 0xffff;
        public static int HighWord(int value) => (value >> 16) & 0xffff;
        public static int MakeLong(int low, int high) => (high << 16) | (low & 0xffff);
        public static string FixTimespan(double seconds, string format)
        {
            var t = TimeSpan.FromSeconds(Math.Max(0, seconds));
            string ms = $"{t.Minutes:00}:{t.Seconds:00}";
            switch (format)
            {
                case "HHMMSS": return $"{t.Hours:00}:" + ms;
                case "MMSSFF": return ms + $".{t.Milliseconds / 10:00}";
                default: return ms;
            }
        }
    }

    // Raises Tick every Interval ms on the thread that created it when that thread has a
    // synchronization context (the UI thread), otherwise on a pool thread.
    public class BASSTimer : IDisposable
    {
        readonly SynchronizationContext ctx = SynchronizationContext.Current;
        Timer timer; int interval, busy;
        public BASSTimer(int interval) { Interval = interval; }
        public event EventHandler Tick;
        public int Interval
        {
            get => interval;
            set { interval = Math.Max(1, value); lock (this) timer?.Change(interval, interval); }
        }
        public void Start() { lock (this) if (timer == null) timer = new Timer(_ => Raise(), null, interval, interval); }
        public void Stop() { lock (this) { timer?.Dispose(); timer = null; } }
        public void Dispose() => Stop();
        void Raise()
        {
            if (Interlocked.Exchange(ref busy, 1) == 1) return;
            SendOrPostCallback cb = _ => { try { if (timer != null) Tick?.Invoke(this, EventArgs.Empty); } finally { busy = 0; } };
            if (ctx == null) cb(null);
            else try { ctx.Post(cb, null); } catch { busy = 0; }
        }
    }
}
