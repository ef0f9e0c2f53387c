/*
 * Defines the fixed sets of functions that LEDs and buttons can be bound to. Both enums are
 * serializable, so their implicit numeric values identify the bindings.
 */
using System;

namespace DigiJay
{    
    [Serializable()]
    public enum LEDFunction : int { 
        afterPlay1,
        afterPlay2         
    };

    /// <summary>
    /// Hints:    
    /// If You insert new functions, you have to rename them backwards!
    /// </summary>

    [Serializable()]
    public enum ButtonFunction : int
    {
        Play1,
        Play2,
        Cue_Stop1,
        Cue_Stop2,
        CuePlay1,
        CuePlay2,
        KillBass1,
        KillBass2,
        KillMid1,
        KillMid2,
        KillTreb1,
        KillTreb2,
        LoadTo1,
        LoadTo2,
        LoadToWaitlist,
        LoadToMonitorAndStart,
        AddAllFromDateilist,
        PitchBendDown1,
        PitchBendUp1,
        PitchBendDown2,
        PitchBendUp2,
        ChangeTempoMode1,
        ChangeTempoMode2,
        LoopIn1,
        LoopOut1,
        Loop1,
        LoopIn2,
        LoopOut2,
        Loop2,

        ChangeCue1,
        ChangeCue2,

        Auto,
        Break,
        Talk,
        Fade,
        MicInput,

        MonitorP1,
        MonitorP2,

        NextList,

        BrowseUp,
        BrowseDown,

        Sync1,
        Sync2,
        /// <summary>
        /// Takes the value 43, which is the number of members before it.
        /// </summary>
        all
    };
    

}
