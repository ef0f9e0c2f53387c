// Stand-in for Bass.Net's BASSmix add-on, written for DigiJay from its callers: mixers whose
// running sources advance while the mixer plays, and split streams that share their source.
using System;
using B = Un4seen.Bass.Bass;

namespace Un4seen.Bass.AddOn.Mix
{
    public static class BassMix
    {
        public static int BASS_Mixer_StreamCreate(int freq, int chans, BASSFlag flags) => B.NewMixer(freq, chans, flags);
        public static bool BASS_Mixer_StreamAddChannel(int handle, int channel, BASSFlag flags) => B.Plug(handle, channel);
        public static bool BASS_Mixer_ChannelPlay(int handle) => B.Source(handle, 0) > 0;
        public static bool BASS_Mixer_ChannelPause(int handle) => B.Source(handle, 1) > 0;
        public static bool BASS_Mixer_ChannelRemove(int handle) => B.Source(handle, 2) > 0;
        public static int BASS_Mixer_ChannelGetLevel(int handle) => B.Source(handle, 3);
        public static int BASS_Mixer_ChannelSetSync(int handle, BASSSync type, long param, SYNCPROC proc, IntPtr user) => B.BASS_ChannelSetSync(handle, type, param, proc, user);
        public static bool BASS_Mixer_ChannelRemoveSync(int handle, int sync) => B.BASS_ChannelRemoveSync(handle, sync);
        public static bool BASS_Mixer_ChannelSetPosition(int handle, long pos, BASSMode mode) => B.BASS_ChannelSetPosition(handle, pos);
        public static int BASS_Split_StreamCreate(int channel, BASSFlag flags, int[] chanmap) => B.Wrap(channel, flags, Chan.Split, false);
        /// <summary>
        /// Only checks that the handle exists, unlike BASSmix, which clears the split stream's
        /// buffered data.
        /// </summary>
        public static bool BASS_Split_StreamReset(int handle) => B.ChainOf(handle) != null;
    }
}
