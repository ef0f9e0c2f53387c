// Stand-in for Bass.Net / BASS, written for DigiJay from its callers: the sample work behind it.
// WAV (PCM 8/16/24/32-bit, float) by own code, MP3/MP2 through NLayer, decoded to float samples;
// the spectrum, onset envelope, tempo and beat finding used by BassFx, WaveForm, Visuals, BPMCounter.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Un4seen.Bass
{
    internal static class Decoder
    {
        // Decoded files by content, so the deck, its BPM scan and its waveform share one copy.
        static readonly Dictionary<ulong, WeakReference<Pcm>> cache = new Dictionary<ulong, WeakReference<Pcm>>();

        internal static Pcm Load(byte[] d)
        {
            ulong h = 14695981039346656037UL ^ (ulong)d.Length;
            foreach (var b in d) h = (h ^ b) * 1099511628211UL;
            lock (cache) if (cache.TryGetValue(h, out var w) && w.TryGetTarget(out var hit)) return hit;
            Pcm p;
            try { p = Wav(d) ?? (IsMpeg(d) ? Mpeg(d) : null); }
            catch { p = null; }
            if (p == null || p.S.Length < p.Chans) return null;
            p.Frames = p.S.Length / p.Chans;
            lock (cache) cache[h] = new WeakReference<Pcm>(p);
            return p;
        }

        static string Tag(byte[] d, int o) => o + 4 <= d.Length ? Encoding.ASCII.GetString(d, o, 4) : "";

        static Pcm Wav(byte[] d)
        {
            if (Tag(d, 0) != "RIFF" || Tag(d, 8) != "WAVE") return null;
            int fmt = 0, k = 0, rate = 0, bits = 0;
            for (int p = 12; p + 8 <= d.Length;)
            {
                string id = Tag(d, p); long len = BitConverter.ToUInt32(d, p + 4); int b = p + 8;
                if (id == "fmt " && len >= 16)
                {
                    fmt = BitConverter.ToUInt16(d, b); k = BitConverter.ToUInt16(d, b + 2);
                    rate = BitConverter.ToInt32(d, b + 4); bits = BitConverter.ToUInt16(d, b + 14);
                    if (fmt == 0xFFFE && len >= 26) fmt = BitConverter.ToUInt16(d, b + 24);
                }
                else if (id == "data")
                {
                    int bs = bits / 8;
                    if (k < 1 || rate < 1 || !(fmt == 1 && bs >= 1 && bs <= 4 || fmt == 3 && bs == 4)) return null;
                    long n = Math.Min(len, d.Length - b) / (bs * k) * k;
                    var s = new float[n];
                    for (long i = 0; i < n; i++)
                    {
                        int o = b + (int)(i * bs);
                        s[i] = fmt == 3 ? BitConverter.ToSingle(d, o)
                            : bs == 1 ? (d[o] - 128) / 128f
                            : bs == 2 ? BitConverter.ToInt16(d, o) / 32768f
                            : bs == 3 ? ((d[o] | d[o + 1] << 8 | d[o + 2] << 16) << 8 >> 8) / 8388608f
                            : BitConverter.ToInt32(d, o) / 2147483648f;
                    }
                    return new Pcm { S = s, Rate = rate, Chans = k };
                }
                p = (int)Math.Min(int.MaxValue, b + len + (len & 1));
            }
            return null;
        }

        static readonly int[][] Kbps = {
            new[] { 32, 64, 96, 128, 160, 192, 224, 256, 288, 320, 352, 384, 416, 448 },
            new[] { 32, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320, 384 },
            new[] { 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 },
            new[] { 32, 48, 56, 64, 80, 96, 112, 128, 144, 160, 176, 192, 224, 256 },
            new[] { 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 } };

        // Length of the MPEG audio frame whose header starts at o, 0 if there is none.
        static int Frame(byte[] d, int o)
        {
            if (o + 4 > d.Length || d[o] != 0xFF || (d[o + 1] & 0xE0) != 0xE0) return 0;
            int ver = (d[o + 1] >> 3) & 3, lay = (d[o + 1] >> 1) & 3, br = d[o + 2] >> 4, sr = (d[o + 2] >> 2) & 3, pad = (d[o + 2] >> 1) & 1;
            if (ver == 1 || lay == 0 || br == 0 || br == 15 || sr == 3) return 0;
            int rate = new[] { 44100, 48000, 32000 }[sr] >> (ver == 3 ? 0 : ver == 2 ? 1 : 2);
            int kb = Kbps[ver == 3 ? 3 - lay : lay == 3 ? 3 : 4][br - 1] * 1000;
            return lay == 3 ? (12 * kb / rate + pad) * 4 : (lay == 1 && ver != 3 ? 72 : 144) * kb / rate + pad;
        }

        // An ID3v2 tag may lead; then two MPEG frame headers in a row within the first 8 KB.
        static bool IsMpeg(byte[] d)
        {
            int o = 0;
            if (Tag(d, 0).StartsWith("ID3") && d.Length > 10)
                o = 10 + (d[6] << 21 | d[7] << 14 | d[8] << 7 | d[9]);
            for (int end = Math.Min(d.Length, o + 8192); o < end; o++)
            {
                int n = Frame(d, o);
                if (n > 0 && Frame(d, o + n) > 0) return true;
            }
            return false;
        }

        static Pcm Mpeg(byte[] d)
        {
            using (var m = new NLayer.MpegFile(new MemoryStream(d)))
            {
                int k = m.Channels;
                var s = new float[(long)((m.Duration.TotalSeconds + 1) * m.SampleRate) * k + 65536];
                int n = 0, got;
                while ((got = m.ReadSamples(s, n, Math.Min(65536, s.Length - n))) > 0)
                    if ((n += got) == s.Length) Array.Resize(ref s, s.Length * 2);
                Array.Resize(ref s, n - n % k);
                return new Pcm { S = s, Rate = m.SampleRate, Chans = k };
            }
        }

        // Magnitude spectrum (Hann window) of x, whose length is a power of two.
        internal static float[] Spectrum(float[] x)
        {
            int n = x.Length;
            var re = new double[n]; var im = new double[n];
            for (int i = 0; i < n; i++) re[i] = x[i] * (0.5 - 0.5 * Math.Cos(2 * Math.PI * i / n));
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1) j ^= bit;
                j |= bit;
                if (i < j) { (re[i], re[j]) = (re[j], re[i]); }
            }
            for (int len = 2; len <= n; len <<= 1)
                for (int i = 0; i < n; i += len)
                    for (int k = 0; k < len / 2; k++)
                    {
                        double a = -2 * Math.PI * k / len, c = Math.Cos(a), s = Math.Sin(a);
                        int u = i + k, v = u + len / 2;
                        double vr = re[v] * c - im[v] * s, vi = re[v] * s + im[v] * c;
                        re[v] = re[u] - vr; im[v] = im[u] - vi; re[u] += vr; im[u] += vi;
                    }
            var m = new float[n / 2];
            for (int i = 0; i < m.Length; i++) m[i] = (float)(Math.Sqrt(re[i] * re[i] + im[i] * im[i]) * 4 / n);
            return m;
        }

        // Rise of the RMS level from one block of `hop` frames to the next (10 % or more), frames f0..f1.
        internal static float[] Onsets(Pcm p, long f0, long f1, int hop, Action<float> progress)
        {
            int k = p.Chans, n = (int)Math.Max(0, (f1 - f0) / hop);
            var o = new float[n]; double prev = 0;
            for (int i = 0; i < n; i++)
            {
                double e = 0; long b = (f0 + (long)i * hop) * k;
                for (int j = 0; j < hop * k; j++) { double v = p.S[b + j]; e += v * v; }
                e = Math.Sqrt(e / (hop * k));
                o[i] = (float)Math.Max(0, e - 1.1 * prev); prev = e;
                if (progress != null && i % (n / 10 + 1) == 0) progress(90f * i / n);
            }
            return o;
        }

        // Tempo of seconds t0..t1 by autocorrelating the onset envelope; 0 when there is no steady beat.
        internal static float Bpm(Pcm p, double t0, double t1, int min, int max, Action<float> progress)
        {
            if (min <= 0) min = 50;
            if (max <= min) max = Math.Max(min * 2, 200);
            int hop = Math.Max(1, p.Rate / 200);
            long f0 = Math.Max(0, Math.Min(p.Frames, (long)(t0 * p.Rate))), f1 = Math.Max(f0, Math.Min(p.Frames, (long)(t1 * p.Rate)));
            var o = Onsets(p, f0, f1, hop, progress);
            int n = o.Length;
            progress?.Invoke(100);
            if (n < 4) return 0;
            float mean = o.Average();
            for (int i = 0; i < n; i++) o[i] -= mean;
            Func<int, double> ac = lag => { double s = 0; for (int i = 0; i + lag < n; i++) s += o[i] * o[i + lag]; return s; };
            double a0 = ac(0);
            int lo = Math.Max(1, (int)(60.0 * p.Rate / (max * hop))), hi = Math.Min(n / 2 - 1, (int)Math.Ceiling(60.0 * p.Rate / (min * hop)));
            if (a0 <= 0 || hi <= lo) return 0;
            int best = lo; double bv = double.MinValue;
            for (int lag = lo; lag <= hi; lag++) { double v = ac(lag); if (v > bv) { bv = v; best = lag; } }
            if (bv < 0.1 * a0) return 0;
            // refine on the k-th multiple of the period, then fit a parabola through the peak
            int k = Math.Max(1, Math.Min(16, (n - 2) / 2 / best)), at = k * best; bv = double.MinValue;
            for (int lag = Math.Max(1, k * best - k); lag <= Math.Min(n - 2, k * best + k); lag++) { double v = ac(lag); if (v > bv) { bv = v; at = lag; } }
            double y0 = ac(at - 1), y2 = ac(at + 1), den = y0 - 2 * bv + y2;
            double period = (at + (den < 0 ? 0.5 * (y0 - y2) / den : 0)) / k * hop;
            return (float)(60.0 * p.Rate / period);
        }

        // Frame positions of the onsets in p (peaks of the envelope, to the first loud sample).
        internal static List<long> Beats(Pcm p)
        {
            int hop = Math.Max(1, p.Rate / 200), k = p.Chans, w = Math.Max(1, p.Rate / 10 / hop);
            var o = Onsets(p, 0, p.Frames, hop, null);
            var beats = new List<long>();
            if (o.Length == 0) return beats;
            double mean = o.Average(), sd = Math.Sqrt(o.Average(v => (v - mean) * (v - mean))), thr = mean + 2 * sd;
            for (int i = 0, last = -w - 1; i < o.Length; i++)
            {
                if (o[i] <= thr || i - last <= w) continue;
                bool peak = true;
                for (int j = Math.Max(0, i - w); j < Math.Min(o.Length, i + w + 1) && peak; j++) peak = o[j] <= o[i];
                if (!peak) continue;
                last = i;
                long a = Math.Max(0, (long)(i - 1) * hop), b = Math.Min(p.Frames, (long)(i + 1) * hop);
                float top = 0;
                for (long f = a * k; f < b * k; f++) top = Math.Max(top, Math.Abs(p.S[f]));
                long at = a;
                while (at < b && Enumerable.Range(0, k).All(c => Math.Abs(p.S[at * k + c]) < top / 2)) at++;
                beats.Add(at);
            }
            return beats;
        }
    }
}
