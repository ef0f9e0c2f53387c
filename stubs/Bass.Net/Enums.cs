// Stand-in for Bass.Net / BASS, written for DigiJay from its callers: the enums it uses.
// The numbers are this stand-in's own; only the names matter to the callers.
using System;

namespace Un4seen.Bass
{
    [Flags]
    public enum BASSFlag
    {
        BASS_DEFAULT = 0, BASS_SAMPLE_FLOAT = 1, BASS_SAMPLE_SOFTWARE = 2, BASS_STREAM_DECODE = 4,
        BASS_STREAM_PRESCAN = 8, BASS_MIXER_BUFFER = 16, BASS_MIXER_NONSTOP = 32,
        BASS_SPEAKER_REAR = 64, BASS_SPEAKER_CENLFE = 128, BASS_SPEAKER_REAR2 = 256,
    }

    public enum BASSAttribute
    {
        BASS_ATTRIB_FREQ = 1, BASS_ATTRIB_VOL, BASS_ATTRIB_TEMPO, BASS_ATTRIB_TEMPO_FREQ,
        BASS_ATTRIB_TEMPO_OPTION_PREVENT_CLICK, BASS_ATTRIB_REVERSE_DIR,
    }

    // POS is 0, so a bare MIXTIME sync (DigiJay's loop) is a position sync.
    [Flags]
    public enum BASSSync
    {
        BASS_SYNC_POS = 0, BASS_SYNC_END = 1, BASS_SYNC_SLIDE = 2,
        BASS_SYNC_MIXTIME = 0x40000000, BASS_SYNC_ONETIME = unchecked((int)0x80000000),
    }

    [Flags]
    public enum BASSData
    {
        BASS_DATA_FLOAT = 0x40000000, BASS_DATA_FFT256 = unchecked((int)0x80000000),
        BASS_DATA_FFT512, BASS_DATA_FFT1024, BASS_DATA_FFT2048, BASS_DATA_FFT4096,
    }

    public enum BASSConfig { BASS_CONFIG_BUFFER, BASS_CONFIG_UPDATEPERIOD, BASS_CONFIG_UPDATETHREADS, BASS_CONFIG_MIXER_BUFFER }

    public enum BASSError
    {
        BASS_OK = 0, BASS_ERROR_FILEOPEN, BASS_ERROR_HANDLE, BASS_ERROR_POSITION, BASS_ERROR_INIT, BASS_ERROR_ALREADY,
        BASS_ERROR_ILLTYPE, BASS_ERROR_ILLPARAM, BASS_ERROR_DEVICE, BASS_ERROR_NOPLAY, BASS_ERROR_NOTAVAIL,
        BASS_ERROR_DECODE, BASS_ERROR_FILEFORM, BASS_ERROR_UNKNOWN = -1,
    }

    public enum BASSActive { BASS_ACTIVE_STOPPED, BASS_ACTIVE_PLAYING, BASS_ACTIVE_STALLED, BASS_ACTIVE_PAUSED }

    [Flags]
    public enum BASSInit { BASS_DEVICE_DEFAULT = 0, BASS_DEVICE_SPEAKERS = 1 }

    public enum BASSFXType { BASS_FX_BFX_PEAKEQ = 1, BASS_FX_BFX_DAMP }

    public enum BASSMode { BASS_MIXER_NORAMPIN = 1 }

    public enum BASSStreamProc { STREAMPROC_PUSH = -1 }
}
