// Stand-in for Bass.Net's BASSASIO, written for DigiJay from its callers: one silent ASIO
// device; once started, each enabled channel's ASIOPROC is called on a clock to fill a buffer
// (joined channels included), and what it writes is discarded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Un4seen.Bass;

namespace Un4seen.BassAsio
{
    public delegate int ASIOPROC(bool input, int channel, IntPtr buffer, int length, IntPtr user);
    public delegate void ASIONOTIFYPROC(BASSASIONotify notify, IntPtr user);

    [Flags]
    public enum BASSASIOReset { BASS_ASIO_RESET_ENABLE = 1, BASS_ASIO_RESET_JOIN = 2 }
    public enum BASSASIOFormat { BASS_ASIO_FORMAT_16BIT = 1, BASS_ASIO_FORMAT_FLOAT }
    public enum BASSASIOInit { BASS_ASIO_DEFAULT = 0 }
    public enum BASSASIONotify { BASS_ASIO_NOTIFY_RATE = 1, BASS_ASIO_NOTIFY_RESET }
    public enum BASSASIOActive { BASS_ASIO_ACTIVE_DISABLED, BASS_ASIO_ACTIVE_ENABLED, BASS_ASIO_ACTIVE_PAUSED }

    public class BASS_ASIO_DEVICEINFO { public string name, driver; public override string ToString() => name; }
    public class BASS_ASIO_INFO { public string name; public int inputs, outputs, bufpref; }

    public static class BassAsio
    {
        /// <summary>
        /// The device shape is fixed at 2 inputs, 2 outputs, 44100 Hz and a 512-frame buffer, while
        /// BASSASIO reports what the installed driver has.
        /// </summary>
        const int Ins = 2, Outs = 2, Buf = 512, Rate = 44100;
        static readonly object L = new object();
        [ThreadStatic] static BASSError err;
        static readonly Dictionary<(bool, int), (ASIOPROC proc, IntPtr user)> procs = new Dictionary<(bool, int), (ASIOPROC, IntPtr)>();
        static readonly Dictionary<(bool, int), int> joins = new Dictionary<(bool, int), int>();
        static bool inited;
        static Thread clock;
        static ASIONOTIFYPROC notify;

        static bool Ok() { err = BASSError.BASS_OK; return true; }
        static bool No(BASSError e) { err = e; return false; }
        static bool Valid(bool input, int ch) => inited && ch >= 0 && ch < (input ? Ins : Outs);

        public static BASSError BASS_ASIO_ErrorGetCode() => err;
        public static int BASS_ASIO_GetDeviceCount() => 1;
        /// <summary>
        /// Always one fixed device, whatever ASIO drivers are installed; BASSASIO lists the
        /// installed drivers.
        /// </summary>
        public static BASS_ASIO_DEVICEINFO[] BASS_ASIO_GetDeviceInfos() => new[] { new BASS_ASIO_DEVICEINFO { name = "Stand-in ASIO (silent)", driver = "" } };
        public static bool BASS_ASIO_Init(int device, BASSASIOInit flags)
        {
            lock (L)
            {
                if (device != 0 && device != -1) return No(BASSError.BASS_ERROR_DEVICE);
                if (inited) return No(BASSError.BASS_ERROR_ALREADY);
                inited = true; return Ok();
            }
        }
        public static bool BASS_ASIO_Free()
        {
            lock (L)
            {
                if (!inited) return No(BASSError.BASS_ERROR_INIT);
                clock = null; inited = false; procs.Clear(); joins.Clear(); notify = null; return Ok();
            }
        }
        public static bool BASS_ASIO_SetDevice(int device) => device == 0 ? (inited ? Ok() : No(BASSError.BASS_ERROR_INIT)) : No(BASSError.BASS_ERROR_DEVICE);
        public static int BASS_ASIO_GetDevice() => inited ? 0 : -1;
        public static BASS_ASIO_INFO BASS_ASIO_GetInfo()
        {
            if (!inited) { err = BASSError.BASS_ERROR_INIT; return null; }
            Ok(); return new BASS_ASIO_INFO { name = "Stand-in ASIO (silent)", inputs = Ins, outputs = Outs, bufpref = Buf };
        }
        public static double BASS_ASIO_GetRate() => inited ? Rate : -1;
        public static int BASS_ASIO_GetLatency(bool input) => inited ? Buf : -1;
        /// <summary>
        /// The callback is stored but never called here; BASSASIO calls it when the driver asks for
        /// a rate change or a reset.
        /// </summary>
        public static bool BASS_ASIO_SetNotify(ASIONOTIFYPROC proc, IntPtr user) { notify = proc; return inited ? Ok() : No(BASSError.BASS_ERROR_INIT); }
        /// <summary>
        /// Always fails here; BASSASIO opens the driver's control panel.
        /// </summary>
        public static bool BASS_ASIO_ControlPanel() => No(BASSError.BASS_ERROR_NOTAVAIL);

        public static bool BASS_ASIO_ChannelEnable(bool input, int channel, ASIOPROC proc, IntPtr user)
        {
            lock (L)
            {
                if (!Valid(input, channel)) return No(BASSError.BASS_ERROR_ILLPARAM);
                if (proc == null) procs.Remove((input, channel)); else procs[(input, channel)] = (proc, user);
                return Ok();
            }
        }
        public static bool BASS_ASIO_ChannelJoin(bool input, int channel, int channel2)
        {
            lock (L)
            {
                if (!Valid(input, channel) || (channel2 != -1 && !Valid(input, channel2))) return No(BASSError.BASS_ERROR_ILLPARAM);
                if (channel2 == -1) joins.Remove((input, channel)); else joins[(input, channel)] = channel2;
                return Ok();
            }
        }
        /// <summary>
        /// The format is ignored here, while BASSASIO sets the channel's sample format.
        /// </summary>
        public static bool BASS_ASIO_ChannelSetFormat(bool input, int channel, BASSASIOFormat format) => Valid(input, channel) ? Ok() : No(BASSError.BASS_ERROR_ILLPARAM);
        public static bool BASS_ASIO_ChannelReset(bool input, int channel, BASSASIOReset flags)
        {
            lock (L)
            {
                if (!inited) return No(BASSError.BASS_ERROR_INIT);
                bool Hit((bool i, int c) k) => k.i == input && (channel == -1 || k.c == channel);
                if ((flags & BASSASIOReset.BASS_ASIO_RESET_ENABLE) != 0) foreach (var k in procs.Keys.Where(Hit).ToList()) procs.Remove(k);
                if ((flags & BASSASIOReset.BASS_ASIO_RESET_JOIN) != 0) foreach (var k in joins.Keys.Where(Hit).ToList()) joins.Remove(k);
                return Ok();
            }
        }
        public static BASSASIOActive BASS_ASIO_ChannelIsActive(bool input, int channel)
        {
            lock (L) return procs.ContainsKey((input, channel)) && !joins.ContainsKey((input, channel)) ? BASSASIOActive.BASS_ASIO_ACTIVE_ENABLED : BASSASIOActive.BASS_ASIO_ACTIVE_DISABLED;
        }

        public static bool BASS_ASIO_IsStarted() => clock != null;
        public static bool BASS_ASIO_Start(int bufferLength)
        {
            lock (L)
            {
                if (!inited) return No(BASSError.BASS_ERROR_INIT);
                if (clock != null) return No(BASSError.BASS_ERROR_ALREADY);
                int frames = bufferLength > 0 ? bufferLength : Buf;
                clock = new Thread(Run) { IsBackground = true, Name = "ASIO clock" };
                clock.Start(frames);
                return Ok();
            }
        }
        public static bool BASS_ASIO_Stop()
        {
            lock (L)
            {
                if (!inited) return No(BASSError.BASS_ERROR_INIT);
                if (clock == null) return No(BASSError.BASS_ERROR_NOPLAY);
                clock = null; return Ok();
            }
        }

        static void Run(object o)
        {
            int frames = (int)o, bytes = frames * 4 * (Ins + Outs);
            IntPtr buf = Marshal.AllocHGlobal(bytes);
            var zero = new byte[bytes];
            var due = DateTime.UtcNow;
            try
            {
                while (true)
                {
                    due = due.AddSeconds((double)frames / Rate);
                    var wait = due - DateTime.UtcNow;
                    if (wait > TimeSpan.Zero) Thread.Sleep(wait);
                    List<(bool input, int ch, ASIOPROC proc, IntPtr user, int n)> calls;
                    lock (L)
                    {
                        if (clock != Thread.CurrentThread) return;
                        calls = procs.Where(p => !joins.ContainsKey(p.Key))
                            .Select(p => (p.Key.Item1, p.Key.Item2, p.Value.proc, p.Value.user, 1 + joins.Count(j => j.Key.Item1 == p.Key.Item1 && j.Value == p.Key.Item2)))
                            .ToList();
                    }
                    foreach (var c in calls)
                    {
                        // The buffer is zeroed before each call and what the callback writes goes
                        // nowhere, so inputs read silence and nothing is played, unlike a real
                        // ASIO device.
                        Marshal.Copy(zero, 0, buf, bytes);
                        try { c.proc(c.input, c.ch, buf, frames * 4 * c.n, c.user); } catch { }
                    }
                }
            }
            finally { Marshal.FreeHGlobal(buf); }
        }
    }
}
