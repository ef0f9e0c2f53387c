using System;
using Un4seen.Bass;
using Un4seen.BassAsio;

namespace DigiJayAsio
{
    /// <summary>Verbindet einen ASIO-Kanal des aktuellen Geräts mit einem BASS-Kanal (Ausgang: holt, Eingang: schiebt die Samples).</summary>
    public class DigiJayAsioHandler : IDisposable
    {
        /// <summary>
        /// Kept in a field so the delegate stays reachable while the ASIO channel is enabled with
        /// it.
        /// </summary>
        private ASIOPROC proc;
        private bool input;
        private int channel;
        private int device;

        public int OutputChannel { get; set; }

        /// <summary>
        /// Records the current ASIO device for Dispose, so call it after BASS_ASIO_SetDevice.
        /// </summary>
        public bool Start(bool _input, int _channel)
        {
            input = _input;
            channel = _channel;
            device = BassAsio.BASS_ASIO_GetDevice();
            proc = new ASIOPROC(AsioCallback);
            return BassAsio.BASS_ASIO_ChannelEnable(input, channel, proc, IntPtr.Zero);
        }

        private int AsioCallback(bool _input, int _channel, IntPtr buffer, int length, IntPtr user)
        {
            if (_input)
            {
                Bass.BASS_StreamPutData(OutputChannel, buffer, length);
                return 0;
            }
            // A failed read (-1) is reported to ASIO as 0 bytes.
            int done = Bass.BASS_ChannelGetData(OutputChannel, buffer, length);
            return done < 0 ? 0 : done;
        }

        public void Dispose()
        {
            // Does nothing before Start or after an earlier Dispose.
            if (proc == null) return;
            BassAsio.BASS_ASIO_SetDevice(device);
            BassAsio.BASS_ASIO_ChannelEnable(input, channel, null, IntPtr.Zero);
            proc = null;
        }
    }
}
