/*
 * Holds the routing and level of the live input. AudioInOut reads it to create the input's push
 * stream and mixer, and it writes Stream and Output back into it.
 */
using Un4seen.Bass;

namespace DigiJay
{
    public class Input
    {
        // ------------------------- Properties ---------------------------

        // öffentliche Properties

        public bool InputEnabled { get; set; }

        public int InDevice { get; set; }

        public int InChannel { get; set; }

        public int Stream { get; set;}

        public int Device {get; set;}
        

        public int Speaker { get; set; }

        public AudioInOut.Output Output { get; set; }

        private float volume = 1f;

        /// <summary>Lautstärke des Eingangs-Streams</summary>
        public float Volume
        {
            get { return volume; }
            set
            {
                volume = value;
                Bass.BASS_ChannelSetAttribute(Stream, BASSAttribute.BASS_ATTRIB_VOL, volume);
            }
        }


    }
}
