/*
 * Turns short messages from one MIDI input into program functions. setDevice opens the input and
 * hooks input_MessageReceived. While Learn is set, every message goes out raw. Otherwise the
 * message is checked against the learned bindings in the order buttons, pots, wheels and endless
 * wheels, and the matching binding raises its event. The add methods create bindings and refuse a
 * control that already belongs to another function. The four maps and the device name are
 * serialized, but the open input and the event subscribers are not, so after deserializing,
 * setDevice and the subscriptions must be set up again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using radio42.Multimedia.Midi;

namespace DigiJay
{
    /// <summary>
    /// Gelernte Belegung eines Midi-Controllers: meldet seine Nachrichten als Funktionen
    /// </summary>
    [Serializable]
    public class DigiJayMidi
    {
        public delegate void gotButtonMessage(ButtonFunction function, bool keydown);
        public delegate void gotControlMessage(ControlFunction function, int value, int max, bool endless);
        public delegate void gotWheelMessage(WheelFunction function, byte value, byte forward, byte backward);
        public delegate void gotEndlessMessage(EndlessFunction function, byte value, byte forward, byte backward);
        public delegate void gotLearningMessage(Midi.MidiShortMessage message);

        /// <summary>
        /// The events are marked NonSerialized so that serializing the mapping does not also try to
        /// serialize whatever objects subscribed to them.
        /// </summary>
        [field: NonSerialized] public event gotButtonMessage OnButtonMessageRecived;
        [field: NonSerialized] public event gotControlMessage OnControlMessageRecived;
        [field: NonSerialized] public event gotWheelMessage OnWheelMessageRecived;
        [field: NonSerialized] public event gotEndlessMessage OnEndlessMessageRecived;
        [field: NonSerialized] public event gotLearningMessage OnLearnMessageRecived;

        /// <summary>
        /// While this is true, no function events fire and every message goes only to
        /// OnLearnMessageRecived.
        /// </summary>
        [field: NonSerialized] public bool Learn { get; set; }

        /// <summary>
        /// Set before the lookup in setDevice, so selectedDevice returns the requested name even if
        /// no input with that name exists.
        /// </summary>
        private string device = "";
        /// <summary>
        /// Null whenever no input is open, which Stop relies on to do nothing.
        /// </summary>
        [NonSerialized] private MidiInputDevice input;
        /// <summary>
        /// Each function holds at most one control, and Add also keeps one control from serving two
        /// functions across all four maps.
        /// </summary>
        private Dictionary<ButtonFunction, MidiButton> buttons = new Dictionary<ButtonFunction, MidiButton>();
        private Dictionary<ControlFunction, MidiPot> pots = new Dictionary<ControlFunction, MidiPot>();
        private Dictionary<WheelFunction, Wheel> wheels = new Dictionary<WheelFunction, Wheel>();
        private Dictionary<EndlessFunction, EndlessWheel> endless = new Dictionary<EndlessFunction, EndlessWheel>();

        public string selectedDevice()
        {
            return device;
        }

        /// <summary>
        /// Öffnet und startet den Midi-Eingang dieses Namens
        /// </summary>
        public void setDevice(string name)
        {
            // Closing and unhooking the old input first keeps a repeated call from leaving two
            // inputs open or the handler attached twice.
            Stop();
            device = name;
            // The position of the name in the description list is the device id that
            // MidiInputDevice takes; with an unknown name the method returns with nothing open.
            int index = Array.IndexOf(MidiInputDevice.GetDeviceDescriptions(), name);
            if (index < 0) return;
            input = new MidiInputDevice(index);
            input.MessageReceived += input_MessageReceived;
            // If Open fails, input stays assigned but not started, and a later Stop still unhooks
            // and closes it.
            if (input.Open()) input.Start();
        }

        public void Stop()
        {
            if (input == null) return;
            input.MessageReceived -= input_MessageReceived;
            input.Stop();
            input.Close();
            input = null;
        }

        private void input_MessageReceived(object sender, MidiMessageEventArgs e)
        {
            Midi.MidiShortMessage m = e.ShortMessage;
            if (Learn)
            {
                OnLearnMessageRecived?.Invoke(m);
                return;
            }
            // Add keeps bindings unique per control, so at most one entry matches, and returning
            // on the first match skips the remaining maps.
            foreach (var b in buttons)
                if (b.Value.Passt(m))
                {
                    // keydown is true only when Data2 equals the learned Pressed value; any other
                    // value, including Released, is reported as a release.
                    OnButtonMessageRecived?.Invoke(b.Key, m.Data2 == b.Value.Pressed);
                    return;
                }
            foreach (var p in pots)
                if (p.Value.Passt(m))
                {
                    MidiPot pot = p.Value;
                    // Pitch bend carries a 14-bit value, low 7 bits in Data1 and high 7 bits in
                    // Data2; for example Data1 = 0 and Data2 = 64 gives 8192. Other messages use
                    // Data2 alone.
                    int val = m.StatusType == Midi.MIDIStatus.PITCH_BEND ? m.Data1 + m.Data2 * 128 : m.Data2;
                    // Inversion mirrors the value inside Min..Max; with Min 0 and Max 127, an
                    // incoming 27 is sent as 100. Max is passed along so the receiver can scale.
                    OnControlMessageRecived?.Invoke(p.Key, pot.Inverted ? pot.Max + pot.Min - val : val, pot.Max, pot.IsEndlessControl);
                    return;
                }
            foreach (var w in wheels)
                if (w.Value.Passt(m))
                {
                    // The raw Data2 and the learned forward and backward values are passed on, and
                    // the receiver compares them to get the direction.
                    OnWheelMessageRecived?.Invoke(w.Key, m.Data2, w.Value.Forward, w.Value.Backward);
                    return;
                }
            foreach (var w in endless)
                if (w.Value.Passt(m))
                {
                    OnEndlessMessageRecived?.Invoke(w.Key, m.Data2, w.Value.Forward, w.Value.Backward);
                    return;
                }
        }

        /// <summary>
        /// Trägt die Belegung ein, wenn das Bedienelement nicht schon einer anderen Funktion gehört
        /// </summary>
        private bool Add<F, T>(Dictionary<F, T> map, F function, T neu, Midi.MidiShortMessage message) where T : MidiControl
        {
            // alt is the control currently bound to this function, or null. It is left out of the
            // check so that the same function can be re-learned on the same control.
            T alt;
            map.TryGetValue(function, out alt);
            // Searches all four maps, so a control bound as a button cannot also become a pot. On
            // a conflict, the old binding stays and false is returned.
            if (buttons.Values.Cast<MidiControl>().Concat(pots.Values).Concat(wheels.Values).Concat(endless.Values).Any(c => c != alt && c.Passt(message)))
                return false;
            // Replaces any earlier binding of this function.
            map[function] = neu;
            return true;
        }

        public bool addButton(ButtonFunction function, Midi.MidiShortMessage message, byte pressed, byte released)
        {
            return Add(buttons, function, new MidiButton(message, pressed, released), message);
        }

        public bool addPot(ControlFunction function, Midi.MidiShortMessage message, int min, int max, bool endlessControl)
        {
            return Add(pots, function, new MidiPot(message, min, max, endlessControl), message);
        }

        public bool addWheel(WheelFunction function, Midi.MidiShortMessage message, byte forward, byte backward)
        {
            return Add(wheels, function, new Wheel(message, forward, backward), message);
        }

        public bool addEndless(EndlessFunction function, Midi.MidiShortMessage message, byte forward, byte backward)
        {
            return Add(endless, function, new EndlessWheel(message, forward, backward), message);
        }

        /// <summary>
        /// The get methods return null for a function that has no binding.
        /// </summary>
        public MidiButton getButton(ButtonFunction function)
        {
            MidiButton b;
            buttons.TryGetValue(function, out b);
            return b;
        }

        public MidiPot getPoti(ControlFunction function)
        {
            MidiPot p;
            pots.TryGetValue(function, out p);
            return p;
        }

        public Wheel getWheel(WheelFunction function)
        {
            Wheel w;
            wheels.TryGetValue(function, out w);
            return w;
        }

        public EndlessWheel getEndless(EndlessFunction function)
        {
            EndlessWheel w;
            endless.TryGetValue(function, out w);
            return w;
        }

        /// <summary>
        /// The reset methods do nothing if the function has no binding.
        /// </summary>
        public void resetButton(ButtonFunction function)
        {
            buttons.Remove(function);
        }

        public void resetPoti(ControlFunction function)
        {
            pots.Remove(function);
        }

        public void resetWheel(WheelFunction function)
        {
            wheels.Remove(function);
        }

        public void resetEndless(EndlessFunction function)
        {
            endless.Remove(function);
        }
    }

    /// <summary>
    /// Ein Bedienelement: Nachrichtenart, Kanal und Controller (Note-Off zählt als Note-On, Pitch-Bend hat keinen Controller)
    /// </summary>
    [Serializable]
    public abstract class MidiControl
    {
        /// <summary>
        /// A control is identified by type, channel and number only. The data value does not take
        /// part in matching.
        /// </summary>
        protected MidiControl(Midi.MidiShortMessage message)
        {
            Type = Art(message);
            Channel = message.Channel;
            Control = Nummer(message);
        }

        public Midi.MIDIStatus Type { get; }
        public byte Channel { get; }
        public byte Control { get; }

        internal bool Passt(Midi.MidiShortMessage message)
        {
            return Type == Art(message) && Channel == message.Channel && Control == Nummer(message);
        }

        private static Midi.MIDIStatus Art(Midi.MidiShortMessage m)
        {
            // Note-off is treated as note-on, so pressing and releasing the same key match one
            // binding.
            return m.StatusType == Midi.MIDIStatus.NOTE_OFF ? Midi.MIDIStatus.NOTE_ON : m.StatusType;
        }

        private static byte Nummer(Midi.MidiShortMessage m)
        {
            // In pitch bend, Data1 is part of the value and not a controller number, so the whole
            // channel counts as one control with number 0.
            return m.StatusType == Midi.MIDIStatus.PITCH_BEND ? (byte)0 : m.Data1;
        }
    }

    [Serializable]
    public class MidiButton : MidiControl
    {
        public MidiButton(Midi.MidiShortMessage message, byte pressed, byte released) : base(message)
        {
            Pressed = pressed;
            Released = released;
        }

        public byte Pressed { get; }
        public byte Released { get; }
    }

    [Serializable]
    public class MidiPot : MidiControl
    {
        public MidiPot(Midi.MidiShortMessage message, int min, int max, bool endless) : base(message)
        {
            Min = min;
            Max = max;
            IsEndlessControl = endless;
        }

        public int Min { get; }
        public int Max { get; }
        /// <summary>
        /// IsEndlessControl and Inverted can change after learning. Inverted starts false because
        /// the constructor does not set it.
        /// </summary>
        public bool IsEndlessControl { get; set; }
        public bool Inverted { get; set; }
    }

    [Serializable]
    public class Wheel : MidiControl
    {
        public Wheel(Midi.MidiShortMessage message, byte forward, byte backward) : base(message)
        {
            Forward = forward;
            Backward = backward;
        }

        public byte Forward { get; }
        public byte Backward { get; }
    }

    [Serializable]
    public class EndlessWheel : Wheel
    {
        public EndlessWheel(Midi.MidiShortMessage message, byte forward, byte backward) : base(message, forward, backward)
        {
        }
    }
}
