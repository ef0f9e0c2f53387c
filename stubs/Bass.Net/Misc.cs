// Stand-in for Bass.Net's Un4seen.Bass.Misc, written for DigiJay from its callers: the waveform
// (peaks of the decoded samples drawn into a Bitmap, with markers and beats), spectrum pictures,
// a live tempo estimate and the monitor copy.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using B = Un4seen.Bass.Bass;

namespace Un4seen.Bass.Misc
{
    public delegate void WAVEFORMPROC(int framesDone, int framesTotal, TimeSpan elapsedTime, bool finished);

    public class WaveForm
    {
        [Flags] public enum MARKERDRAWTYPE { None = 0, Line = 1, Name = 2 }
        public enum BEATDRAWTYPE { None, Top, Bottom }
        public enum WAVEFORMDRAWTYPE { Mono, HalfMono, HalfMonoFlipped }

        public class WaveBuffer
        {
            public struct Level { public short left, right; }
            public Level[] data;
            public List<long> beats = new List<long>();
            public int bpf;
        }

        readonly string file;
        readonly WAVEFORMPROC proc;
        readonly Dictionary<string, double> markers = new Dictionary<string, double>();
        volatile bool stop;
        int playback, rate, chans = 2, bps = 2, fpf;

        /// <summary>
        /// The win argument is ignored here; Bass.Net calls the WAVEFORMPROC through that control's
        /// thread, while this stub's Call chooses the thread without it.
        /// </summary>
        public WaveForm(string fileName, WAVEFORMPROC proc, Control win) { file = fileName; this.proc = proc; }

        public double FrameResolution { get; set; } = 0.02;
        public int CallbackFrequency { get; set; } = 250;
        public float GainFactor { get; set; } = 1;
        public Font MarkerFont { get; set; }
        public Color ColorBackground { get; set; } = Color.Black;
        public Color ColorMarker { get; set; } = Color.Yellow;
        public Color ColorLeft { get; set; } = Color.Lime;
        public Color ColorRight { get; set; } = Color.Lime;
        public Color ColorLeft2 { get; set; } = Color.Green;
        public Color ColorRight2 { get; set; } = Color.Green;
        public Color ColorLeftEnvelope { get; set; } = Color.Gray;
        public Color ColorRightEnvelope { get; set; } = Color.Gray;
        public Color ColorBeat { get; set; } = Color.Red;
        public bool DrawEnvelope { get; set; }
        public bool DrawGradient { get; set; }
        public bool DetectBeats { get; set; }
        public bool DrawCenterLine { get; set; }
        public MARKERDRAWTYPE DrawMarker { get; set; }
        public float MarkerLength { get; set; } = 0.1f;
        public int BeatWidth { get; set; } = 1;
        public float BeatLength { get; set; } = 0.1f;
        public WAVEFORMDRAWTYPE DrawWaveForm { get; set; }
        public BEATDRAWTYPE DrawBeat { get; set; }
        public bool IsRenderingInProgress { get; private set; }
        public bool IsRendered { get; private set; }
        public WaveBuffer Wave { get; private set; }

        // ---- rendering ----
        Pcm FromFile() { try { return Decoder.Load(File.ReadAllBytes(file)); } catch { return null; } }
        public bool RenderStart(bool background, BASSFlag flags) => Start(background, ThreadPriority.Normal, flags, FromFile);
        public bool RenderStart(bool background, ThreadPriority prio, BASSFlag flags) => Start(background, prio, flags, FromFile);
        public bool RenderStart(int decodingChannel, bool background, ThreadPriority prio, bool useSimpleScan)
        {
            var c = B.ChainOf(decodingChannel);
            return c != null && Start(background, prio, B.BASS_ChannelGetInfo(decodingChannel).flags, () => c.P);
        }
        public bool RenderStop() { stop = true; return true; }
        public bool SyncPlayback(int channel) { playback = channel; return true; }

        bool Start(bool background, ThreadPriority prio, BASSFlag flags, Func<Pcm> source)
        {
            if (IsRenderingInProgress) return false;
            IsRenderingInProgress = true; IsRendered = stop = false;
            bps = (flags & BASSFlag.BASS_SAMPLE_FLOAT) != 0 ? 4 : 2;
            if (!background) return Render(source);
            new Thread(() => Render(source)) { IsBackground = true, Priority = prio, Name = "WaveForm" }.Start();
            return true;
        }

        bool Render(Func<Pcm> source)
        {
            var sw = Stopwatch.StartNew();
            try
            {
                var p = source();
                if (p == null) return false;
                int k = p.Chans, f1 = Math.Max(1, (int)Math.Round(FrameResolution * p.Rate)), total = (int)((p.Frames + f1 - 1) / f1);
                var w = new WaveBuffer { data = new WaveBuffer.Level[total], bpf = f1 * k * bps };
                rate = p.Rate; chans = k; fpf = f1; Wave = w;
                int every = Math.Max(1, CallbackFrequency);
                for (int f = 0; f < total; f++)
                {
                    if (stop) return false;
                    float l = 0, r = 0;
                    for (long i = (long)f * f1, e = Math.Min(p.Frames, i + f1); i < e; i++)
                    {
                        l = Math.Max(l, Math.Abs(p.S[i * k])); r = Math.Max(r, Math.Abs(p.S[i * k + k - 1]));
                    }
                    w.data[f].left = (short)Math.Min(32767, l * 32768); w.data[f].right = (short)Math.Min(32767, r * 32768);
                    if ((f + 1) % every == 0 && f + 1 < total) Call(f + 1, total, sw.Elapsed, false);
                }
                if (DetectBeats) w.beats.AddRange(Decoder.Beats(p).Select(b => b * k * bps));
                IsRendered = true; IsRenderingInProgress = false;
                Call(total, total, sw.Elapsed, true);
                return true;
            }
            finally { IsRenderingInProgress = false; }
        }

        // GDI+ under Mono does not survive text measured or drawn on two threads at once, and the callback draws
        // (the waveform with its marker names, the deck's picture): it runs on the thread of the BASS window
        void Call(int done, int total, TimeSpan t, bool finished)
        {
            var win = B.Window;
            try
            {
                if (win != null && win.IsHandleCreated && win.InvokeRequired) win.Invoke((MethodInvoker)(() => proc?.Invoke(done, total, t, finished)));
                else proc?.Invoke(done, total, t, finished);
            }
            catch (Exception e) { Debug.Print("WAVEFORMPROC: " + e.Message); }
        }

        // ---- positions: "playback" bytes are those of the SyncPlayback channel ----
        double Fr => fpf > 0 ? (double)fpf / rate : FrameResolution;
        long Rbpf => (long)chans * bps;
        bool HasPlayback => playback != 0 && B.ChainOf(playback) != null;
        double Sec(long pb) => HasPlayback ? B.BASS_ChannelBytes2Seconds(playback, pb) : rate > 0 ? (double)pb / Rbpf / rate : 0;
        long Pb(double s) => HasPlayback ? B.BASS_ChannelSeconds2Bytes(playback, s) : (long)(s * rate) * Rbpf;

        public int Position2Frames(double seconds) => (int)(seconds / Fr);
        public int Position2Frames(long bytes) => Position2Frames(Sec(bytes));
        public long Position2Rendering(long playbackPos) => rate > 0 ? (long)(Sec(playbackPos) * rate) * Rbpf : playbackPos;
        public long Position2Playback(long renderPos) => rate > 0 ? Pb((double)renderPos / Rbpf / rate) : renderPos;

        public bool AddMarker(string name, long position) => AddMarker(name, Sec(position));
        public bool AddMarker(string name, double position) { lock (markers) markers[name] = position; return true; }
        public bool RemoveMarker(string name) { lock (markers) return markers.Remove(name); }

        static int Peak(WaveBuffer.Level l) => Math.Max(Math.Abs((int)l.left), Math.Abs((int)l.right));

        /// <summary>
        /// findZeroCrossing is ignored, so the positions stay on frame edges, whereas Bass.Net
        /// moves them to the nearest zero crossing when it is true.
        /// </summary>
        public bool GetCuePoints(ref long startPos, ref long endPos, double dBStart, double dBEnd, int startFrame, int endFrame, bool findZeroCrossing)
        {
            var d = Wave?.data;
            if (d == null || d.Length == 0) return false;
            if (startFrame < 0) startFrame = 0;
            if (endFrame < 0 || endFrame >= d.Length) endFrame = d.Length - 1;
            double on = 32768 * Math.Pow(10, dBStart / 20), off = 32768 * Math.Pow(10, dBEnd / 20);
            int a = startFrame, b = endFrame;
            while (a < b && Peak(d[a]) < on) a++;
            while (b > a && Peak(d[b]) < off) b--;
            startPos = Pb(a * Fr); endPos = Pb(Math.Min(b + 1, d.Length) * Fr);
            return true;
        }

        public float GetNormalizationGain(int startFrame, int endFrame, ref float peak)
        {
            var d = Wave?.data;
            if (d == null || d.Length == 0) return 1;
            if (startFrame < 0) startFrame = 0;
            if (endFrame < 0 || endFrame >= d.Length) endFrame = d.Length - 1;
            int m = 0;
            for (int i = startFrame; i <= endFrame; i++) m = Math.Max(m, Peak(d[i]));
            peak = m / 32768f;
            return m > 0 ? 32768f / m : 1;
        }

        // ---- drawing ----
        Brush Fill(Color c1, Color c2, int w, int h) => DrawGradient ? new LinearGradientBrush(new Rectangle(0, 0, w, h), c1, c2, 90f) : (Brush)new SolidBrush(c1);

        public Bitmap CreateBitmap(int width, int height, int frameStart, int frameEnd, bool highQuality)
        {
            width = Math.Max(1, width); height = Math.Max(1, height);
            var bmp = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(ColorBackground);
                var w = Wave; var d = w?.data;
                if (d == null || d.Length == 0) return bmp;
                if (frameStart < 0) frameStart = 0;
                if (frameEnd < 0) frameEnd = d.Length - 1;
                if (frameEnd <= frameStart) frameEnd = frameStart + 1;
                double fpx = (frameEnd - frameStart + 1.0) / width;
                float mid = height / 2f, gain = GainFactor / 32768f;
                using (Brush bl = Fill(ColorLeft, ColorLeft2, width, height), br = Fill(ColorRight, ColorRight2, width, height))
                using (var env = new Pen(ColorLeftEnvelope))
                {
                    PointF? last = null;
                    for (int x = 0; x < width; x++)
                    {
                        int f0 = frameStart + (int)(x * fpx), f1 = Math.Max(f0 + 1, frameStart + (int)((x + 1) * fpx));
                        float l = 0, r = 0;
                        for (int f = Math.Max(0, f0); f < Math.Min(d.Length, f1); f++) { l = Math.Max(l, Math.Abs((int)d[f].left)); r = Math.Max(r, Math.Abs((int)d[f].right)); }
                        l = Math.Min(1, l * gain); r = Math.Min(1, r * gain);
                        float v = Math.Max(l, r) * height, top;
                        if (DrawWaveForm == WAVEFORMDRAWTYPE.Mono) { top = mid - l * mid; g.FillRectangle(bl, x, top, 1, l * mid); g.FillRectangle(br, x, mid, 1, r * mid); }
                        else if (DrawWaveForm == WAVEFORMDRAWTYPE.HalfMono) { top = height - v; g.FillRectangle(bl, x, top, 1, v); }
                        else { top = v; g.FillRectangle(bl, x, 0, 1, v); }
                        if (DrawEnvelope) { var pt = new PointF(x, top); if (last != null) g.DrawLine(env, last.Value, pt); last = pt; }
                    }
                }
                if (DrawCenterLine) using (var pen = new Pen(ColorLeft2)) g.DrawLine(pen, 0, mid, width, mid);
                if (DrawBeat != BEATDRAWTYPE.None && w.bpf > 0)
                    using (var bb = new SolidBrush(ColorBeat))
                    {
                        float len = BeatLength * height;
                        foreach (long b in w.beats.ToArray())
                        {
                            double f = (double)b / w.bpf;
                            if (f >= frameStart && f <= frameEnd)
                                g.FillRectangle(bb, (float)((f - frameStart) / fpx) - BeatWidth / 2f, DrawBeat == BEATDRAWTYPE.Top ? 0 : height - len, BeatWidth, len);
                        }
                    }
                if (DrawMarker != MARKERDRAWTYPE.None)
                    using (var pen = new Pen(ColorMarker))
                    using (var mb = new SolidBrush(ColorMarker))
                    {
                        KeyValuePair<string, double>[] ms;
                        lock (markers) ms = markers.ToArray();
                        foreach (var m in ms)
                        {
                            double f = m.Value / Fr;
                            if (f < frameStart || f > frameEnd) continue;
                            float x = (float)((f - frameStart) / fpx);
                            if ((DrawMarker & MARKERDRAWTYPE.Line) != 0) g.DrawLine(pen, x, 0, x, MarkerLength * height);
                            if ((DrawMarker & MARKERDRAWTYPE.Name) != 0) g.DrawString(m.Key, MarkerFont ?? SystemFonts.DefaultFont, mb, x + 1, 0);
                        }
                    }
            }
            return bmp;
        }
    }

    // Spectrum pictures of the samples at the channel's position.
    public class Visuals
    {
        float[] peaks = new float[0];
        /// <summary>
        /// Nothing in this stub reads this flag; Bass.Net's Visuals uses it to fetch a mixer
        /// source's samples through the mixer rather than from the channel itself.
        /// </summary>
        public bool ChannelIsMixerSource { get; set; }

        static float[] Bands(int channel, int count, bool linear, bool full)
        {
            var m = B.Mono(channel, 1024);
            if (m == null || count <= 0) return null;
            var s = Decoder.Spectrum(m);
            int bins = full ? s.Length : s.Length / 2;
            var v = new float[count];
            for (int i = 0; i < count; i++)
            {
                float x = 0;
                for (int j = i * bins / count, e = Math.Max(j + 1, (i + 1) * bins / count); j < e; j++) x = Math.Max(x, s[j]);
                v[i] = Math.Min(1, linear ? x * 3 : (float)Math.Sqrt(x) * 1.5f);
            }
            return v;
        }
        static Bitmap Canvas(int w, int h, Color bg, out Graphics g)
        {
            var bmp = new Bitmap(Math.Max(1, w), Math.Max(1, h));
            g = Graphics.FromImage(bmp); g.Clear(bg); return bmp;
        }
        static Brush Grad(int w, int h, Color c1, Color c2) => new LinearGradientBrush(new Rectangle(0, 0, w, h), c2, c1, 90f);

        public Bitmap CreateSpectrum(int channel, int width, int height, Color color1, Color color2, Color background, bool linear, bool fullSpectrum, bool highQuality)
        {
            var v = Bands(channel, width, linear, fullSpectrum);
            if (v == null) return null;
            var bmp = Canvas(width, height, background, out var g);
            using (g) using (var b = Grad(width, height, color1, color2))
                for (int x = 0; x < v.Length; x++) g.FillRectangle(b, x, height - v[x] * height, 1, v[x] * height);
            return bmp;
        }

        public Bitmap CreateSpectrumLinePeak(int channel, int width, int height, Color color1, Color color2, Color colorPeak, Color background,
            int linewidth, int peakwidth, int distance, int peakdelay, bool linear, bool fullSpectrum, bool highQuality)
        {
            int step = Math.Max(1, linewidth + distance);
            var v = Bands(channel, width / step, linear, fullSpectrum);
            if (v == null) return null;
            if (peaks.Length != v.Length) peaks = new float[v.Length];
            var bmp = Canvas(width, height, background, out var g);
            using (g) using (var b = Grad(width, height, color1, color2)) using (var pb = new SolidBrush(colorPeak))
                for (int i = 0; i < v.Length; i++)
                {
                    peaks[i] = Math.Max(v[i], peaks[i] - 1f / (4 * Math.Max(1, peakdelay)));
                    g.FillRectangle(b, i * step, height - v[i] * height, linewidth, v[i] * height);
                    g.FillRectangle(pb, i * step, height - peaks[i] * height - peakwidth, linewidth, peakwidth);
                }
            return bmp;
        }

        public Bitmap CreateSpectrumWave(int channel, int width, int height, Color color1, Color color2, Color background, int linewidth, bool linear, bool fullSpectrum, bool highQuality)
        {
            var v = Bands(channel, width, linear, fullSpectrum);
            if (v == null) return null;
            var bmp = Canvas(width, height, background, out var g);
            using (g)
                if (v.Length > 1)
                    using (var pen = new Pen(Grad(width, height, color1, color2), linewidth))
                    g.DrawLines(pen, v.Select((y, x) => new PointF(x, height - y * height)).ToArray());
            return bmp;
        }
    }

    // Live tempo: about once a second, the tempo of the last eight seconds before the position.
    public class BPMCounter
    {
        readonly int interval;
        readonly List<double> history = new List<double>();
        int calls;
        /// <summary>
        /// samplerate is ignored; the rate comes from the channel's decoded samples, while
        /// Bass.Net's counter analyses audio at the rate given here.
        /// </summary>
        public BPMCounter(int timerinterval, int samplerate) { interval = Math.Max(1, timerinterval); }
        public int BPMHistorySize { get; set; } = 8;
        public double BPM { get; private set; }

        public bool ProcessAudio(int channel, bool bpmProgressive)
        {
            if (++calls * interval < 1000) return false;
            calls = 0;
            var c = B.ChainOf(channel);
            if (c == null) return false;
            double t = c.Pos / c.P.Rate;
            float bpm = Decoder.Bpm(c.P, t - 8, t, 60, 180, null);
            if (bpm <= 0) return false;
            history.Add(bpm);
            while (history.Count > Math.Max(1, BPMHistorySize)) history.RemoveAt(0);
            BPM = bpmProgressive ? history.Average() : bpm;
            return true;
        }
    }

    // Copies a channel to the monitor device; the stand-in device is silent, so nothing is copied.
    public class DSP_StreamCopy : IDisposable
    {
        public DSP_StreamCopy(int channel, int priority) { }
        public int StreamCopyDevice { get; set; }
        public BASSFlag StreamCopyFlags { get; set; }
        public bool Start() => true;
        public bool Stop() => true;
        public void Dispose() { }
    }
}
