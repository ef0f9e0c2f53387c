// Stand-in for Bass.Net's WMA, FLAC, AAC and CD add-ons, written for DigiJay from its callers:
// those formats fail to load as an unsupported format would, and no CD drive is found.
using System;
using B = Un4seen.Bass.Bass;

namespace Un4seen.Bass.AddOn.Wma
{
    public static class BassWma
    {
        public static int BASS_WMA_StreamCreateFile(IntPtr memory, long offset, long length, BASSFlag flags) => B.Zero(BASSError.BASS_ERROR_FILEFORM);
    }
}

namespace Un4seen.Bass.AddOn.Flac
{
    public static class BassFlac
    {
        public static int BASS_FLAC_StreamCreateFile(IntPtr memory, long offset, long length, BASSFlag flags) => B.Zero(BASSError.BASS_ERROR_FILEFORM);
    }
}

namespace Un4seen.Bass.AddOn.Aac
{
    public static class BassAac
    {
        public static string SupportedStreamExtensions => "*.aac;*.m4a;*.mp4";
    }
}

namespace Un4seen.Bass.AddOn.Cd
{
    public enum BASSCDId { BASS_CDID_CDDB }

    public class BASS_CD_INFO { public int maxspeed; }

    public static class BassCd
    {
        public static int BASS_CD_GetDriveCount() => 0;
        // No drive: an empty info (DigiJay reads .maxspeed straight off the result) and BASS_ERROR_DEVICE.
        public static BASS_CD_INFO BASS_CD_GetInfo(int drive) { B.Zero(BASSError.BASS_ERROR_DEVICE); return new BASS_CD_INFO(); }
        public static bool BASS_CD_SetSpeed(int drive, int speed) => B.No(BASSError.BASS_ERROR_DEVICE);
        public static int BASS_CD_GetTracks(int drive) { B.Zero(BASSError.BASS_ERROR_DEVICE); return -1; }
        public static int BASS_CD_StreamCreateFile(string file, BASSFlag flags) => B.Zero(BASSError.BASS_ERROR_DEVICE);
        public static string BASS_CD_GetID(int drive, BASSCDId id) { B.Zero(BASSError.BASS_ERROR_DEVICE); return null; }
    }
}
