// Stand-in for Bass.Net's BASS_FX add-on, written for DigiJay from its callers:
// reverse and tempo streams wrap their source; BPM detection works on the decoded samples.
using B = Un4seen.Bass.Bass;

namespace Un4seen.Bass.AddOn.Fx
{
    public delegate void BPMPROCESSPROC(int chan, float percent);

    [System.Flags]
    public enum BASSFXBpm { BASS_FX_BPM_BKGRND = 1, BASS_FX_BPM_MULT2 = 2 }

    public class BASS_BFX_PEAKEQ { public int lBand; public float fBandwidth, fCenter, fGain; }

    public class BASS_BFX_DAMP
    {
        public float fTarget, fQuiet, fRate, fGain;
        void Set(float target, float quiet, float rate) { fTarget = target; fQuiet = quiet; fRate = rate; fGain = 1; }
        public void Preset_Soft() => Set(0.92f, 0.02f, 0.01f);
        public void Preset_Medium() => Set(0.94f, 0.03f, 0.02f);
        public void Preset_Hard() => Set(0.98f, 0.04f, 0.03f);
    }

    public static class BassFx
    {
        public static int BASS_FX_ReverseCreate(int channel, float decodingBlockLength, BASSFlag flags) => B.Wrap(channel, flags, Chan.Rev, true);
        public static int BASS_FX_TempoCreate(int channel, BASSFlag flags) => B.Wrap(channel, flags, Chan.Tempo, true);
        public static float BASS_FX_TempoGetRateRatio(int chan) => B.RateRatio(chan);

        // minMaxBPM: low word the slowest, high word the fastest tempo to look for.
        public static float BASS_FX_BPM_DecodeGet(int chan, double startSec, double endSec, int minMaxBPM, BASSFXBpm flags, BPMPROCESSPROC proc)
        {
            var c = B.ChainOf(chan);
            if (c == null) return 0;
            if (endSec <= startSec) { B.Err = BASSError.BASS_ERROR_ILLPARAM; return 0; }
            B.Err = BASSError.BASS_OK;
            return Decoder.Bpm(c.P, startSec, endSec, Utils.LowWord32(minMaxBPM), Utils.HighWord(minMaxBPM),
                proc == null ? (System.Action<float>)null : p => proc(chan, p));
        }
    }
}
