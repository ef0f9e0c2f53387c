/*
 * Makes the tests' input files: fresh temporary folders and WAV files generated sample by sample.
 * The static constructor points XDG_CONFIG_HOME at a new folder of its own before any member runs,
 * including before Settings() creates a ProgSettings. Wav writes a RIFF header and the frames,
 * then reopens the closed file with TagLib only when tags are given.
 */
using System;
using System.IO;
using System.Threading;
using DigiJay;

namespace DigiJay.Tests
{
    /// <summary>Files that the tests make: a data folder of their own and WAV files.</summary>
    public static class TestFiles
    {
        /// <summary>
        /// Numbers unnamed files; Interlocked keeps parallel calls from getting the same name.
        /// </summary>
        private static int zaehler;

        static TestFiles()
        {
            string config = Path.Combine(Path.GetTempPath(), "digijay-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(config);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        }

        public static ProgSettings Settings()
        {
            return new ProgSettings();
        }

        /// <summary>A new empty folder.</summary>
        public static string Folder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "digijay-files-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A 44.1 kHz 16-bit stereo WAV: a click on every beat at bpm (0: a quiet tone), with tags when given.</summary>
        public static string Wav(string dir, string name, double seconds, double bpm = 0, string artist = null, string title = null, uint tagBpm = 0)
        {
            // With no name the files become t1.wav, t2.wav and so on.
            string path = Path.Combine(dir, name ?? ("t" + Interlocked.Increment(ref zaehler) + ".wav"));
            int rate = 44100, frames = (int)(seconds * rate);
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                // Each frame is 2 channels × 2 bytes, so 3 s gives 132300 frames and 529200 data
                // bytes; 36 counts the header bytes after the RIFF size field.
                w.Write("RIFF".ToCharArray()); w.Write(36 + frames * 4); w.Write("WAVE".ToCharArray());
                w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)2);
                w.Write(rate); w.Write(rate * 4); w.Write((short)4); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(frames * 4);
                // Beat length in frames: at 120 bpm, 44100 × 60 / 120 = 22050.
                int beat = bpm > 0 ? (int)(rate * 60 / bpm) : 0;
                for (int i = 0; i < frames; i++)
                {
                    // The first 2000 frames of each beat are a fading sine and the rest is
                    // silence.
                    double v = beat > 0 ? (i % beat < 2000 ? Math.Sin(i * 0.3) * (1 - (i % beat) / 2000.0) * 0.9 : 0) : Math.Sin(i * 0.05) * 0.1;
                    // |v| never exceeds 0.9, so × 32000 stays within the short range.
                    short s = (short)(v * 32000);
                    w.Write(s); w.Write(s);
                }
            }
            if (artist != null || title != null || tagBpm > 0)
            {
                using (TagLib.File f = TagLib.File.Create(path))
                {
                    if (artist != null) f.Tag.Performers = new[] { artist };
                    if (title != null) f.Tag.Title = title;
                    if (tagBpm > 0) f.Tag.BeatsPerMinute = tagBpm;
                    f.Save();
                }
            }
            return path;
        }
    }
}
