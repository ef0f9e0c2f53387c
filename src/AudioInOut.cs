/*
 * Opens audio devices through BASS or through BASSASIO drivers and routes two players, a monitor
 * player and an optional live input into up to four BASSmix mixer streams. Init (BASS devices) or
 * InitAISO (ASIO drivers) runs first and fills the device list returned by DevicesInfo.
 * CreateMixer then calls AnalyseOutputs to give every source an Output slot, creating one mixer
 * for each distinct device and speaker pair. After that, SetStreamPlayer1, SetStreamPlayer2 and
 * SetStreamPlayerMon attach each player's stream to its mixer. The static asio flag decides which
 * path ResetBass, CreateMixer and StartMonitoring take, and ReInitAsio repeats the whole sequence
 * while pausing and later resuming the players.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

using Un4seen.Bass;
using Un4seen.Bass.AddOn.Mix;
using Un4seen.Bass.AddOn.Fx;

using DigiJayAsio;

using Un4seen.BassAsio;



namespace DigiJay
{
    /// <summary>
    /// Summary description for AudioInOut.
    /// </summary>
    public class AudioInOut
    {
        /// <summary>
        /// Names the mixer a source feeds. AnalyseOutputs assigns a value to each player and to the
        /// input, and the SetStream methods and CreateMixer switch on it to pick mix1 to mix4.
        /// </summary>
        public enum Output
        {
            mix1 = 0,
            mix2,
            mix3,
            mix4
        }

        /// <summary>
        /// The three players whose Device, Speaker and Output decide the routing. Each one's
        /// MixStream is set to the mixer its stream was added to.
        /// </summary>
        private BassControl player1;
        private BassControl player2;
        private BassControl playermon;

		/// <summary>
		/// Filled by BASS_GetInfo for each device that Init opens, so that the device's speaker
		/// count can be recorded.
		/// </summary>
		private BASS_INFO info;

		/// <summary>
		/// Mixer stream handles. mix1 always serves player1. mix2 and mix3 are created only when
		/// player2 or the monitor need their own device and speaker pair, and mix4 only for an
		/// input routed to a pair no player uses.
		/// </summary>
		private int mix1;
        private int mix2;
        private int mix3; //Monitoring
        private int mix4;

        /// <summary>
        /// ASIO handlers, each given one mixer as OutputChannel and started on an output channel
        /// pair. ResetBass disposes any that were created.
        /// </summary>
        private DigiJayAsioHandler outproc1;
        private DigiJayAsioHandler outproc2;
        private DigiJayAsioHandler outproc3;
        private DigiJayAsioHandler outproc4; // Input

        /// <summary>
        /// Handler started on the ASIO input channel pair, with the input's push stream as its
        /// OutputChannel.
        /// </summary>
        private DigiJayAsioHandler inproc;

        /// <summary>
        /// Window handle passed to BASS_Init for every device in Init.
        /// </summary>
        private IntPtr handle;

        /// <summary>
        /// Flat list in which each device has two entries: its description, then a count. The count
        /// is the speaker count in Init and the ASIO output count in InitAISO, so device i sits at
        /// indexes 2i and 2i+1.
        /// </summary>
        private string[] deviceinfo;

        /// <summary>
        /// Static, so every instance shares it. Init clears it; InitAISO and setDriver(1) set it.
        /// </summary>
        private static bool asio = false;

        /// <summary>
        /// Init and InitAISO write the chosen mode into settings.ASIO.
        /// </summary>
        private ProgSettings settings;

        /// <summary>
        /// Holding the notify delegate in a field keeps it from being garbage collected while
        /// BASSASIO still calls it. InitAISO registers it with every driver it opens.
        /// </summary>
        private ASIONOTIFYPROC proc;

        /// <summary>
        /// Raised at the end of the ASIO branch of CreateMixer and again in ReInitAsio once the
        /// player streams are attached again.
        /// </summary>
        public event EventHandler OnResetSync;

        /// <summary>
        /// Static access to the shared asio flag, readable before any instance is created.
        /// </summary>
        public static bool ASIO
        {
            get { return asio; }
            set { asio = value; }
        }

        /// <summary>
        /// Only stores the players and settings. No device is opened until Init or InitAISO is
        /// called.
        /// </summary>
        public AudioInOut(BassControl p1, BassControl p2, BassControl mon, ProgSettings _settings)
        {
            player1 = p1;
            player2 = p2;
            playermon = mon;
            settings  = _settings;

            // Created once here so the same delegate instance is registered with every ASIO
            // driver.
            proc = new ASIONOTIFYPROC(myAsioNotify);
          
			// Init and InitAISO later overwrite this update period with 10 and 50.
			Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_UPDATEPERIOD, 2);

            // Created here so that AnalyseOutputs can read input.InputEnabled even if no Input was
            // ever assigned.
            input = new Input();

        }

        /// <summary>
        /// Works only in ASIO mode. It selects player1's driver first because the control panel
        /// belongs to the current ASIO device.
        /// </summary>
        public void OpenConfig()
        {
            if (ASIO)
            {
                BassAsio.BASS_ASIO_SetDevice(player1.Device);
                BassAsio.BASS_ASIO_ControlPanel();
            }
        }

        /// <summary>
        /// Start-up for plain BASS output. It tries every BASS device at 44100 Hz with speaker
        /// assignment enabled and records two entries per device, leaving the asio flag and
        /// settings.ASIO false. The buffer is set to 200 ms at the end.
        /// </summary>
        public void Init(IntPtr _handle)
        {
            handle = _handle;

            Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_UPDATEPERIOD, 10);
            // Five update threads let the mixers on several devices be refreshed in parallel.
            bool result = Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_UPDATETHREADS, 5);

            List<string> arrinfo = new List<string>();
            
                       

            // Init always selects non-ASIO mode, whatever setDriver chose earlier.
            result = false;
            asio = false;
            settings.ASIO = false;            

            // BASS_GetDeviceCount is evaluated on every pass, and index 0 is included.
            for (int counter = 0; counter < Bass.BASS_GetDeviceCount(); counter++ )
            {
                // Initialising each device here allows later BASS_SetDevice calls in CreateMixer
                // to switch between them.
                if (Bass.BASS_Init(counter, 44100, BASSInit.BASS_DEVICE_SPEAKERS, _handle, Guid.Empty))
                {
                    BASSError err = Bass.BASS_ErrorGetCode();
                    arrinfo.Add(Bass.BASS_GetDeviceInfo(counter).ToString());
                    info = new BASS_INFO();
                    Bass.BASS_GetInfo(info);
                    arrinfo.Add(info.speakers.ToString());
                }
                else 
                {
                    // A device that fails still adds a name and a "0" count, so the positions of
                    // the following devices stay at 2i and 2i+1. With three devices where the
                    // second fails, the list holds six entries and entry 3 is "0".
                    arrinfo.Add("Modem");
                    arrinfo.Add("0");
                }
            }

            // Copies the list into the array that DevicesInfo returns.
            deviceinfo = new string[arrinfo.Count];

            for (int counter = 0; counter < arrinfo.Count; counter++)
            {
                deviceinfo[counter] = arrinfo[counter];
            }
                        
            // -------------------
            Buffer = 200;

           
            
        }

        /// <summary>
        /// BASS playback buffer length in milliseconds. The setter throws for values below 1 or
        /// above 5000, so 0 or 6000 are rejected while 1 and 5000 are accepted.
        /// </summary>
        public int Buffer
        {
            get
            {
                return Bass.BASS_GetConfig(BASSConfig.BASS_CONFIG_BUFFER);                
            }
            set
            {
                if (value < 1 || value > 5000) throw new System.Exception("Bufferwert ungültig!");
                bool result = Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_BUFFER, value);
            }
        }

        /// <summary>
        /// Closes whichever backend the asio flag selects. Without ASIO it frees every BASS device
        /// in turn. With ASIO it disposes the handlers that exist, then stops and frees every
        /// driver.
        /// </summary>
        public void ResetBass()
        {
			bool result = false;

            Debug.Print("ResetBass");

            string name = Bass.SupportedStreamName;

            Debug.Print("Driver: " + asio);

            if (!asio)
            {
                for (int counter = 0; counter < Bass.BASS_GetDeviceCount(); counter++)
                {
                    // BASS_Free acts on the current device, so each device is selected first.
                    Bass.BASS_SetDevice(counter);
                    result = Bass.BASS_Free();
                }
            }
            else // asio
            {
                Debug.Print("Release Asio Procs");

                if(outproc1 != null) outproc1.Dispose();
                if(outproc2 != null) outproc2.Dispose();
                if(outproc3 != null) outproc3.Dispose();
                if(outproc4 != null) outproc4.Dispose();
                // Handler references are not cleared here. CreateMixer replaces them only for the
                // mixers it creates again.
                if(inproc != null) inproc.Dispose();

                for (int counter = 0; counter < BassAsio.BASS_ASIO_GetDeviceCount(); counter++)
                {
                    Debug.Print("Current Asio Device: " + BassAsio.BASS_ASIO_GetDevice());

                    // Switches only when the driver is not already current, since Stop and Free
                    // act on the current device.
                    if (BassAsio.BASS_ASIO_GetDevice() != counter)
                    {
                        Debug.Print("Set Asio Device: " + counter);
                        BassAsio.BASS_ASIO_SetDevice(counter);        
                    }

                    Debug.Print("Stop Asio {0}, Result: {1}", counter, BassAsio.BASS_ASIO_Stop());
                    Debug.Print("Stop Driver {0}, Result: {1}", counter, BassAsio.BASS_ASIO_Free());                    
                }
            }            
        }

        /// <summary>
        /// 1 selects ASIO and any other value selects plain BASS output.
        /// </summary>
        public void setDriver(int _driver)
        {
            if (_driver == 1) asio = true; else asio = false;
        }

        /// <summary>
        /// Builds the mixers for the current player routing, so it must run after Init or InitAISO.
        /// AnalyseOutputs runs first because every condition below compares the Output values it
        /// sets.
        /// </summary>
        public void CreateMixer()
        {
            AnalyseOutputs();

            Debug.Print("Create Mixer");

                                    
            BASSError error;
            bool played;

            if (!asio)
            {
                // The mixer is created on the current device, so player1's device is selected
                // before it. Format is 44100 Hz stereo, with flags from GetSpeakerFlag.
                Bass.BASS_SetDevice(player1.Device);
                error = Bass.BASS_ErrorGetCode();                
                mix1 = BassMix.BASS_Mixer_StreamCreate(44100, 2, GetSpeakerFlag( player1.Speaker ));

                // A second mixer is needed only when AnalyseOutputs sent player2 to mix2, that is,
                // when player2 has its own device or speaker.
                if (player1.Output != player2.Output)
                {                
                    Bass.BASS_SetDevice(player2.Device);                
                    mix2 = BassMix.BASS_Mixer_StreamCreate(44100, 2, GetSpeakerFlag( player2.Speaker ));
                }

                if ((playermon.Output != player1.Output) && (playermon.Output != player2.Output))
                {
                    Bass.BASS_SetDevice(playermon.Device);
                    mix3 = BassMix.BASS_Mixer_StreamCreate(44100, 2, GetSpeakerFlag(playermon.Speaker));
                }

                // Starts each mixer and then rewinds it to position 0.
                played = Bass.BASS_ChannelPlay(mix1, false);
                error = Bass.BASS_ErrorGetCode();

                played = Bass.BASS_ChannelPlay(mix2, false);
                error = Bass.BASS_ErrorGetCode();

                played = Bass.BASS_ChannelPlay(mix3, false);
                error = Bass.BASS_ErrorGetCode();

                Bass.BASS_ChannelSetPosition(mix1, 0L);
                Bass.BASS_ChannelSetPosition(mix2, 0L);
                Bass.BASS_ChannelSetPosition(mix3, 0L);

            }
            else // asio
            {
                // The ASIO rebuild stops output, frees the old mixers and clears channel enable
                // and join settings on every driver, so no earlier routing is left active.
                bool result = false;
                
                result = BassAsio.BASS_ASIO_Stop();

                Bass.BASS_StreamFree(mix1);
                Bass.BASS_StreamFree(mix2);
                Bass.BASS_StreamFree(mix3);
                Bass.BASS_StreamFree(mix4);

                for (int counter = 0; counter < BassAsio.BASS_ASIO_GetDeviceCount(); counter++)
                {
                    result = BassAsio.BASS_ASIO_Stop();
                    result = BassAsio.BASS_ASIO_SetDevice(counter);
                    result = BassAsio.BASS_ASIO_ChannelReset(false, -1, BASSASIOReset.BASS_ASIO_RESET_ENABLE | BASSASIOReset.BASS_ASIO_RESET_JOIN);
                }

                // ------------------------
                
                
                Debug.Print("Set Device for P1: " + player1.Device);

                result = BassAsio.BASS_ASIO_SetDevice(player1.Device);
                result = BassAsio.BASS_ASIO_ChannelReset(false, -1, BASSASIOReset.BASS_ASIO_RESET_ENABLE | BASSASIOReset.BASS_ASIO_RESET_JOIN);

                Debug.Print("Result: " + result);

                // The mixer is created at the driver's current rate so its samples match the
                // device without conversion.
                int rate = (int)BassAsio.BASS_ASIO_GetRate();
                Debug.Print("Rate P1: " + rate);

                // These are decode-only float mixers, so BASS never plays them itself and their
                // data is taken through the handler. With BASS_MIXER_NONSTOP they keep producing
                // output even when no sources are attached.
                mix1 = BassMix.BASS_Mixer_StreamCreate(rate, 2, BASSFlag.BASS_SAMPLE_FLOAT | BASSFlag.BASS_MIXER_NONSTOP | BASSFlag.BASS_STREAM_DECODE);                                

                // Converts a 1-based speaker number to the first channel of a stereo pair: speaker
                // 1 gives channels 0 and 1, speaker 2 gives 2 and 3, and speaker 3 gives 4 and 5.
                int speaker = (player1.Speaker - 1) * 2;

                Debug.Print("Speaker: " + speaker);

                outproc1 = new DigiJayAsioHandler();
                outproc1.OutputChannel = mix1;
                outproc1.Start(false, speaker);
                                
                result = BassAsio.BASS_ASIO_ChannelSetFormat(false, speaker, BASSASIOFormat.BASS_ASIO_FORMAT_FLOAT);                
                // Joins the right channel to the left one so the pair carries the stereo mixer
                // output together.
                result = BassAsio.BASS_ASIO_ChannelJoin(false, speaker + 1, speaker);
                
                BASSASIOActive active = BassAsio.BASS_ASIO_ChannelIsActive(false, speaker);
                                
                if (player1.Output != player2.Output)
                {
                    Debug.Print("Set Device for P2: " + player2.Device);

                    result = BassAsio.BASS_ASIO_SetDevice(player2.Device);

                    Debug.Print("Result: " + result);

                    rate = (int)BassAsio.BASS_ASIO_GetRate();

                    Debug.Print("Rate P2: " + rate);

                    mix2 = BassMix.BASS_Mixer_StreamCreate(rate, 2, BASSFlag.BASS_SAMPLE_FLOAT | BASSFlag.BASS_MIXER_NONSTOP | BASSFlag.BASS_STREAM_DECODE);

                    speaker = (player2.Speaker - 1) * 2;                    

                    outproc2 = new DigiJayAsioHandler();
                    outproc2.OutputChannel = mix2;
                    outproc2.Start(false, speaker);                    
                    
                    
                    Debug.Print("Speaker: " + speaker);
                    
                    result = BassAsio.BASS_ASIO_ChannelSetFormat(false, speaker, BASSASIOFormat.BASS_ASIO_FORMAT_FLOAT);                    
                    result = BassAsio.BASS_ASIO_ChannelJoin(false, speaker + 1, speaker);                    
                }

                // The monitor gets mix3 only when it shares neither player's device and speaker
                // pair.
                if ((playermon.Output != player1.Output) && (playermon.Output != player2.Output))
                {
                    result = BassAsio.BASS_ASIO_SetDevice(playermon.Device);

                    rate = (int)BassAsio.BASS_ASIO_GetRate();
                    mix3 = BassMix.BASS_Mixer_StreamCreate(rate, 2, BASSFlag.BASS_SAMPLE_FLOAT | BASSFlag.BASS_MIXER_NONSTOP | BASSFlag.BASS_STREAM_DECODE);

                    speaker = (playermon.Speaker - 1) * 2;

                    outproc3 = new DigiJayAsioHandler();
                    outproc3.OutputChannel = mix3;
                    outproc3.Start(false, speaker);
                        
                    result = BassAsio.BASS_ASIO_ChannelSetFormat(false, speaker, BASSASIOFormat.BASS_ASIO_FORMAT_FLOAT);                    
                    result = BassAsio.BASS_ASIO_ChannelJoin(false, speaker + 1, speaker);                                        
                }
                

                // When the input is enabled, an extra mixer is created if needed. A push stream is
                // then made at the input driver's rate, read from the input channel pair, and
                // added to the mixer that AnalyseOutputs chose.
                if (input.InputEnabled)
                {
                    if ((input.Output != player1.Output) && (input.Output != player2.Output) && (input.Output != playermon.Output))
                    {
                        result = BassAsio.BASS_ASIO_SetDevice(input.Device);

                        rate = (int)BassAsio.BASS_ASIO_GetRate();
                        mix4 = BassMix.BASS_Mixer_StreamCreate(rate, 2, BASSFlag.BASS_SAMPLE_FLOAT | BASSFlag.BASS_MIXER_NONSTOP | BASSFlag.BASS_STREAM_DECODE);

                        speaker = (input.Speaker - 1) * 2;

                        outproc4 = new DigiJayAsioHandler();
                        outproc4.OutputChannel = mix4;
                        outproc4.Start(false, speaker);

                        result = BassAsio.BASS_ASIO_ChannelSetFormat(false, speaker, BASSASIOFormat.BASS_ASIO_FORMAT_FLOAT);
                        result = BassAsio.BASS_ASIO_ChannelJoin(false, speaker + 1, speaker);
                    }
                       
                    result = BassAsio.BASS_ASIO_SetDevice(input.InDevice);

                    rate = (int)BassAsio.BASS_ASIO_GetRate();
                    // Uses the same mapping as the speakers: input channel 2 starts at ASIO input
                    // channel 2.
                    int inChannel = (input.InChannel - 1) * 2;

                    // The previous input stream is freed before it is replaced, so repeated
                    // CreateMixer calls do not keep old streams.
                    Bass.BASS_StreamFree(input.Stream);
                    // With STREAMPROC_PUSH, the stream's data is supplied by pushing rather than
                    // by a callback. The decode flag lets the mixer draw from it.
                    input.Stream = Bass.BASS_StreamCreate(rate, 2, BASSFlag.BASS_SAMPLE_FLOAT | BASSFlag.BASS_STREAM_DECODE, BASSStreamProc.STREAMPROC_PUSH);                    

                    inproc = new DigiJayAsioHandler();
                    inproc.OutputChannel = input.Stream;
                    inproc.Start(true, inChannel);                    

                    result = BassAsio.BASS_ASIO_ChannelSetFormat(true, inChannel, BASSASIOFormat.BASS_ASIO_FORMAT_FLOAT);                                        
                    result = BassAsio.BASS_ASIO_ChannelJoin(true, inChannel + 1, inChannel);                    

                    switch (input.Output)
                    {
                        case Output.mix1:
                            BassMix.BASS_Mixer_StreamAddChannel(mix1, input.Stream, BASSFlag.BASS_MIXER_BUFFER);
                            break;
                        case Output.mix2:
                            BassMix.BASS_Mixer_StreamAddChannel(mix2, input.Stream, BASSFlag.BASS_MIXER_BUFFER);
                            break;
                        case Output.mix3:
                            BassMix.BASS_Mixer_StreamAddChannel(mix3, input.Stream, BASSFlag.BASS_MIXER_BUFFER);
                            break;
                        case Output.mix4:
                            BassMix.BASS_Mixer_StreamAddChannel(mix4, input.Stream, BASSFlag.BASS_MIXER_BUFFER);
                            break;
                    }

                }

                // Starts the drivers of player1, player2 and the monitor in that order. The
                // IsStarted check prevents starting a driver twice when players share one. The
                // buffer is the driver's preferred length; if GetInfo returns null, the buffer
                // keeps its last value, which is 0 for the first driver.
                result = BassAsio.BASS_ASIO_SetDevice(player1.Device);

                int buffer = 0;

                if (!BassAsio.BASS_ASIO_IsStarted())
                {
                    BASS_ASIO_INFO info = BassAsio.BASS_ASIO_GetInfo();
                    if(info != null) buffer = BassAsio.BASS_ASIO_GetInfo().bufpref;
                    Debug.Print("Start with Buffer for P1: " + buffer);

                    result = BassAsio.BASS_ASIO_Start(buffer);
                    int latency = BassAsio.BASS_ASIO_GetLatency(false);
                    
                }

                result = BassAsio.BASS_ASIO_SetDevice(player2.Device);

                
                if (!BassAsio.BASS_ASIO_IsStarted())
                {
                    BASS_ASIO_INFO info = BassAsio.BASS_ASIO_GetInfo();
                    if(info != null) buffer = BassAsio.BASS_ASIO_GetInfo().bufpref;
                    Debug.Print("Start with Buffer for P2: " + buffer);
                    BassAsio.BASS_ASIO_Start(buffer);
                }

                result = BassAsio.BASS_ASIO_SetDevice(playermon.Device);
               
                 if (!BassAsio.BASS_ASIO_IsStarted())
                 {
                     BASS_ASIO_INFO info = BassAsio.BASS_ASIO_GetInfo();
                     if(info != null) buffer = BassAsio.BASS_ASIO_GetInfo().bufpref;
                     Debug.Print("Start with Buffer for PM: " + buffer);
                     BassAsio.BASS_ASIO_Start(buffer);
                 }
                
                Bass.BASS_ChannelPlay(mix1, false);
                Bass.BASS_ChannelPlay(mix2, false);
                Bass.BASS_ChannelPlay(mix3, false);
                Bass.BASS_ChannelPlay(mix4, false);

                // Tells listeners that the mixers were rebuilt and the routing may have changed.
                if (OnResetSync != null) OnResetSync(this, new EventArgs());

                
            }

        }

        /// <summary>
        /// Closes the active backend through ResetBass.
        /// </summary>
        public void Release()
        {
            ResetBass();
        }

        /// <summary>
        /// Used only for non-ASIO mixers. It maps a speaker number to BASS speaker flags: 2 gives
        /// center/LFE, 3 gives rear and 4 gives rear2. Speaker 1 adds no speaker flag but adds
        /// BASS_MIXER_NONSTOP, and any other number gives plain float.
        /// </summary>
        private BASSFlag GetSpeakerFlag(int speaker)
        {
                switch (speaker)
                {
                    case 1: return BASSFlag.BASS_SAMPLE_FLOAT | BASSFlag.BASS_MIXER_NONSTOP;
                    case 2: return BASSFlag.BASS_SPEAKER_CENLFE | BASSFlag.BASS_SAMPLE_FLOAT;
                    case 3: return BASSFlag.BASS_SPEAKER_REAR | BASSFlag.BASS_SAMPLE_FLOAT;
                    case 4: return BASSFlag.BASS_SPEAKER_REAR2 | BASSFlag.BASS_SAMPLE_FLOAT;

                    default: return BASSFlag.BASS_SAMPLE_FLOAT;            
                }       
        }

        /// <summary>
        /// Gives each source a mixer, reusing one whenever device and speaker match an earlier
        /// source. For example, if player1 and player2 both use device 0 speaker 1, both get mix1.
        /// A monitor on device 1 then gets mix3, and an enabled input on that same pair also gets
        /// mix3.
        /// </summary>
        private void AnalyseOutputs()
        {                        
            player1.Output = Output.mix1;

            if (player1.Device == player2.Device)
            {
                if (player1.Speaker == player2.Speaker)
                {
                    player2.Output = Output.mix1;
                }
                else
                    player2.Output = Output.mix2;
            }
            else
                player2.Output = Output.mix2;


            if ( (player1.Speaker == playermon.Speaker) && (player1.Device == playermon.Device))
            {
                playermon.Output = Output.mix1;
            }
            else if ((player2.Speaker == playermon.Speaker) && (player2.Device == playermon.Device))
            {
                // Copies player2's slot, which may itself be mix1.
                playermon.Output = player2.Output;                
            }
            else
                playermon.Output = Output.mix3;

            // A disabled input keeps its previous Output value.
            if (input.InputEnabled)
            {
                if ((player1.Speaker == input.Speaker) && (player1.Device == input.Device))
                {
                    input.Output = Output.mix1;
                }
                else if ((player2.Speaker == input.Speaker) && (player2.Device == input.Device))
                {
                    input.Output = player2.Output;
                }
                else if ((playermon.Speaker == input.Speaker) && (playermon.Device == input.Device))
                {
                    input.Output = playermon.Output;
                }
                else
                    input.Output = Output.mix4;
            }

        }

        // ---------------------   

        private Input input;

        /// <summary>
        /// The input settings that AnalyseOutputs and CreateMixer read. Replacing it before
        /// CreateMixer changes the input routing.
        /// </summary>
        public Input Input
        {
            get { return input; }
            set { input = value; }
        }
        
        public event EventHandler ResetAsio;

        /// <summary>
        /// The user value is the driver index passed in InitAISO. Only reset notifications are
        /// forwarded, and they carry null event arguments.
        /// </summary>
        private void myAsioNotify(BASSASIONotify notify, IntPtr user)
        {
            if (notify == BASSASIONotify.BASS_ASIO_NOTIFY_RESET)
            {
                if (ResetAsio != null) ResetAsio(this, null);
            }
        }

        /// <summary>
        /// Rebuilds the ASIO setup without losing playback state. It records which players were
        /// active before pausing them, tears down and re-opens the drivers, recreates the mixers,
        /// re-attaches the current player streams and resumes only the players that had been
        /// active.
        /// </summary>
        public void ReInitAsio()
        {
            bool[] wasActive = new bool[] { player1.Active, player2.Active, playermon.Active };

            player1.Pause();
            player2.Pause();
            playermon.Pause();

            ResetBass();
            // Waits briefly between freeing the drivers and initialising them again.
            Thread.Sleep(200);

            InitAISO();
            CreateMixer();

            // A new mixer handle exists now, so each player stream is added again and left paused
            // until its player resumes.
            SetStreamPlayer1( player1.Stream );
            SetStreamPlayer2( player2.Stream );
            SetStreamPlayerMon( playermon.Stream );

            if (OnResetSync != null) OnResetSync(this, new EventArgs());

            if (wasActive[0]) { player1.Play(); }
            if (wasActive[1]) { player2.Play(); }
            if (wasActive[2]) { playermon.Play(); }
        }

        /// <summary>
        /// Start-up for ASIO output. It sets the BASS update and mixer buffer configuration, opens
        /// the BASS no-sound device for decoding, and initialises every ASIO driver with the notify
        /// callback. It then fills deviceinfo with name and output count pairs. For two drivers
        /// where only the first, with 8 outputs, opens, the result is the first name, "8", the
        /// second name and "0".
        /// </summary>
        public void InitAISO()
        {            
            bool result = false;

            int updateThreads = Bass.BASS_GetConfig(BASSConfig.BASS_CONFIG_UPDATETHREADS);
            result = Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_UPDATETHREADS, 5);

            result = Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_UPDATEPERIOD, 50);

            // Mixer buffer of 5 sets how much each mixer pre-buffers from its sources, per
            // BASS_CONFIG_MIXER_BUFFER.
            result = Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_MIXER_BUFFER, 5);

            

            BASS_ASIO_DEVICEINFO [] devices = BassAsio.BASS_ASIO_GetDeviceInfos();

            Debug.Print("Found " + devices.Length + " ASIO driver");

            int[] outputs = new int[devices.Length];
            
            // we use the "NO SOUND" device for decoding/processing
            result = Bass.BASS_Init(0, 48000, BASSInit.BASS_DEVICE_DEFAULT, IntPtr.Zero);

            List<string> arrinfo = new List<string>();

            for (int counter = 0; counter < devices.Length; counter++)
            {
                Debug.Print("try to init " + devices[counter].name);

                result = BassAsio.BASS_ASIO_Init(counter, BASSASIOInit.BASS_ASIO_DEFAULT);

                Debug.Print("Result 'init': " + result.ToString());
                                
                if (result)
                {
                    // Passing the driver index as the user value lets myAsioNotify receive it.
                    BassAsio.BASS_ASIO_SetNotify(proc, (IntPtr)counter);

                    BASS_ASIO_INFO info = BassAsio.BASS_ASIO_GetInfo();

                    Debug.Print("Device Name: " + info.name);

                    int latency = BassAsio.BASS_ASIO_GetLatency(false);
                    double ms = latency * 1000 / BassAsio.BASS_ASIO_GetRate();

                    arrinfo.Add(devices[counter].ToString());
                    outputs[counter] = info.outputs;
                    Debug.Print("Outputs: " + info.outputs);

                    asio = true;

                }
                else
                {
                    BASSError err = BassAsio.BASS_ASIO_ErrorGetCode();
                    Debug.Print("Error: " + err.ToString());
                    arrinfo.Add(devices[counter].ToString());
                    // A driver that fails still gets a zero output count, keeping the pairs
                    // aligned.
                    outputs[counter] = 0;
                }
                
            }

            int index = 0;

            deviceinfo = new string[arrinfo.Count * 2];

            // Even indexes receive the driver description and odd ones its output count. index
            // advances after each pair.
            for (int counter = 0; counter < arrinfo.Count * 2; counter++) 
            {
                if (counter % 2 == 0) deviceinfo[counter] = devices[index].ToString();                    
                else 
                {
                    deviceinfo[counter] = outputs[index].ToString();
                    index++;
                }
            }
            
            // ASIO mode is set here even when no driver opened.
            asio = true;
            settings.ASIO = true;
        }

        /// <summary>
        /// Returns the input channel count of the given ASIO driver. Afterwards that driver stays
        /// selected as the current device.
        /// </summary>
        public int getNumInputs(int device)
        {
            BassAsio.BASS_ASIO_SetDevice(device);
            BASS_ASIO_INFO info = BassAsio.BASS_ASIO_GetInfo();

            return info.inputs;
                    
        }


        /// <summary>
        /// Null until Init or InitAISO has run.
        /// </summary>
        public string[] DevicesInfo
        {
            get { return deviceinfo; }
        }

        /// <summary>
        /// player1 always feeds mix1. The stream is paused in the mixer right after being added, so
        /// it stays silent until it is unpaused.
        /// </summary>
        public void SetStreamPlayer1(int stream)
        {
            BassMix.BASS_Mixer_StreamAddChannel(mix1, stream, BASSFlag.BASS_MIXER_BUFFER);
            player1.MixStream = mix1;

            BassMix.BASS_Mixer_ChannelPause(stream);

           
                        
        }

        /// <summary>
        /// Adds player2's stream to the mixer in its Output slot. For mix4 nothing is added and
        /// MixStream is left unchanged.
        /// </summary>
        public void SetStreamPlayer2(int stream)
        {
            switch (player2.Output)
            {
                case Output.mix1:
                    BassMix.BASS_Mixer_StreamAddChannel(mix1, stream, BASSFlag.BASS_MIXER_BUFFER);
                    player2.MixStream = mix1;
                    break;
                case Output.mix2:
                    BassMix.BASS_Mixer_StreamAddChannel(mix2, stream, BASSFlag.BASS_MIXER_BUFFER);
                    player2.MixStream = mix2;
                    break;
                case Output.mix3:
                    BassMix.BASS_Mixer_StreamAddChannel(mix3, stream, BASSFlag.BASS_MIXER_BUFFER);
                    player2.MixStream = mix3;
                    break;
            }
            
            BassMix.BASS_Mixer_ChannelPause(stream);

        }

        /// <summary>
        /// Works the same way as SetStreamPlayer2, using the monitor's Output slot.
        /// </summary>
        public void SetStreamPlayerMon(int stream)
        {
            switch (playermon.Output)
            {
                case Output.mix1:                   
                    BassMix.BASS_Mixer_StreamAddChannel(mix1, stream, BASSFlag.BASS_MIXER_BUFFER);
                    playermon.MixStream = mix1;
                    break;
                case Output.mix2:                    
                    BassMix.BASS_Mixer_StreamAddChannel(mix2, stream, BASSFlag.BASS_MIXER_BUFFER);
                    playermon.MixStream = mix2;
                    break;
                case Output.mix3:
                    BassMix.BASS_Mixer_StreamAddChannel(mix3, stream, BASSFlag.BASS_MIXER_BUFFER);
                    playermon.MixStream = mix3;
                    break;
            }
                        
            BassMix.BASS_Mixer_ChannelPause(stream);
        }


        public int MonDevice
        {
            get { return playermon.Device;  }

        }


        public int MonSpeaker
        {
            get { return playermon.Speaker; }

        }

        /// <summary>
        /// Acts only in ASIO mode. It adds the stream to the monitor's mixer without pausing it, so
        /// it sounds at once.
        /// </summary>
        public void StartMonitoring(int stream)
        {

            if (asio)
            {
                switch (playermon.Output)
                {
                    case Output.mix1:
                        BassMix.BASS_Mixer_StreamAddChannel(mix1, stream, BASSFlag.BASS_MIXER_BUFFER);
                        playermon.MixStream = mix1;
                        break;
                    case Output.mix2:
                        BassMix.BASS_Mixer_StreamAddChannel(mix2, stream, BASSFlag.BASS_MIXER_BUFFER);
                        playermon.MixStream = mix2;
                        break;
                    case Output.mix3:
                        BassMix.BASS_Mixer_StreamAddChannel(mix3, stream, BASSFlag.BASS_MIXER_BUFFER);
                        playermon.MixStream = mix3;
                        break;
                }
            }


        }

        /// <summary>
        /// Removes the stream from whichever mixer currently holds it.
        /// </summary>
        public void StopMonitorStream(int stream)
        {
            BassMix.BASS_Mixer_ChannelRemove(stream);
        }

    }
}
