// Stand-in for Bass.Net's MIDI input (radio42.Multimedia.Midi), written for DigiJay from its callers.
// It lists the machine's raw MIDI ports (/dev/snd/midiC*D*) and, when the environment variable
// DIGIJAY_MIDI_IN names a file or FIFO, that one too; a started port reads MIDI bytes on a
// background thread and raises the channel-voice messages.
// MidiShortMessage and MIDIStatus live in the top-level namespace Midi: DigiJay writes them as
// Midi.MidiShortMessage / Midi.MIDIStatus inside namespace DigiJay, and C# finds "Midi" there only as
// a namespace (or type) of DigiJay or of the global namespace, not through "using radio42.Multimedia;".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace Midi
{
    public enum MIDIStatus
    {
        NOTE_OFF = 0x80, NOTE_ON = 0x90, KEY_PRESSURE = 0xA0, CONTROL_CHANGE = 0xB0,
        PROGRAM_CHANGE = 0xC0, CHANNEL_PRESSURE = 0xD0, PITCH_BEND = 0xE0
    }

    [Serializable]
    public class MidiShortMessage
    {
        public MidiShortMessage(MIDIStatus status, byte channel, byte data1, byte data2)
        {
            StatusType = status; Channel = channel; Data1 = data1; Data2 = data2;
        }

        public MIDIStatus StatusType { get; }
        public byte Channel { get; }
        public byte Data1 { get; }
        public byte Data2 { get; }

        public override string ToString() => $"{StatusType} ch{Channel} {Data1} {Data2}";
    }
}

namespace radio42.Multimedia.Midi
{
    using global::Midi;

    public class MidiMessageEventArgs : EventArgs
    {
        public MidiMessageEventArgs(MidiShortMessage message) { ShortMessage = message; }
        public MidiShortMessage ShortMessage { get; }
    }

    public sealed class MidiInputDevice : IDisposable
    {
        readonly string path;
        volatile bool opened, started;
        volatile Thread reader;

        public MidiInputDevice(int device)
        {
            var ports = Ports();
            if (device >= 0 && device < ports.Count) path = ports[device].Key;
        }

        public event EventHandler<MidiMessageEventArgs> MessageReceived;
        public bool IsOpened => opened;
        public bool IsStarted => started;

        public static string[] GetDeviceDescriptions() => Ports().Select(p => p.Value).ToArray();

        static List<KeyValuePair<string, string>> Ports()
        {
            var ports = new List<KeyValuePair<string, string>>();
            if (Directory.Exists("/dev/snd"))
                foreach (var dev in Directory.GetFiles("/dev/snd", "midiC*D*").OrderBy(f => f, StringComparer.Ordinal))
                {
                    var m = Regex.Match(Path.GetFileName(dev), @"^midiC(\d+)D(\d+)$");
                    if (!m.Success) continue;
                    string card = null;
                    try { card = File.ReadAllText($"/proc/asound/card{m.Groups[1].Value}/id").Trim(); } catch { }
                    ports.Add(new KeyValuePair<string, string>(dev,
                        card == null ? dev : $"{card} MIDI {m.Groups[2].Value} ({dev})"));
                }
            var env = Environment.GetEnvironmentVariable("DIGIJAY_MIDI_IN");
            if (!string.IsNullOrEmpty(env) && File.Exists(env))
                ports.Add(new KeyValuePair<string, string>(env, env));
            return ports;
        }

        public bool Open()
        {
            if (path == null || !File.Exists(path)) return false;
            opened = true;
            return true;
        }

        public bool Start()
        {
            if (!opened) return false;
            started = true;
            if (reader == null)
            {
                // The reader opens the port itself: opening a FIFO blocks until a writer comes.
                reader = new Thread(Read) { IsBackground = true, Name = "MIDI in " + path };
                reader.Start(reader);
            }
            return true;
        }

        public bool Stop()
        {
            if (!opened) return false;
            started = false;
            return true;
        }

        // A reader blocked in open() or read() is not waited for: it sees that it is no longer
        // this device's reader as soon as it wakes, and ends; it is a background thread.
        public bool Close()
        {
            if (!opened) return false;
            started = opened = false;
            reader = null;
            return true;
        }

        public void Dispose() => Close();

        bool Current(object me) => opened && ReferenceEquals(reader, me);

        void Read(object me)
        {
            var buf = new byte[256];
            int status = 0, count = 0;
            byte data1 = 0;
            while (Current(me))
            {
                try
                {
                    using (var s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
                    {
                        status = 0;
                        while (Current(me))
                        {
                            int n = s.Read(buf, 0, buf.Length);
                            if (n == 0)
                            {
                                if (!s.CanSeek) break;      // FIFO: the writer left, wait for the next one
                                Thread.Sleep(20);           // plain file: follow what is appended
                                continue;
                            }
                            for (int i = 0; i < n && Current(me); i++)
                            {
                                byte b = buf[i];
                                if (b >= 0xF8) continue;                            // system real-time
                                if (b >= 0xF0) { status = 0; continue; }            // sysex, system common
                                if (b >= 0x80) { status = b; count = 0; continue; }
                                if (status == 0) continue;                          // data without status
                                int kind = status & 0xF0;
                                if (count == 0 && kind != 0xC0 && kind != 0xD0) { data1 = b; count = 1; continue; }
                                var msg = count == 0
                                    ? new MidiShortMessage((MIDIStatus)kind, (byte)(status & 0x0F), b, 0)
                                    : new MidiShortMessage((MIDIStatus)kind, (byte)(status & 0x0F), data1, b);
                                count = 0;                                          // running status stays
                                if (started) Raise(msg);
                            }
                        }
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    Thread.Sleep(500);
                }
            }
        }

        void Raise(MidiShortMessage msg)
        {
            try { MessageReceived?.Invoke(this, new MidiMessageEventArgs(msg)); }
            catch (Exception ex) { Console.Error.WriteLine("MIDI input handler: " + ex); }
        }
    }
}
