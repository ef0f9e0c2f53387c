using System;

namespace DigiJay
{
    /// <summary>
    /// Hints:
    /// If You insert new functions, you have to rename them backwards!
    /// </summary>
    [Serializable()]
    public enum ControlFunction : int
    {
        PitchTempo1,
        PitchTempo2,
        Bass1,
        Bass2,
        Mid1,
        Mid2,
        Treb1,
        Treb2,
        Vol1,
        Vol2,
        Crossfader,
        /// <summary>
        /// all is 11, one past Crossfader.
        /// </summary>
        all
    };

    [Serializable()]
    public enum EndlessFunction : int
    {
        Browse,
        all
    };

    [Serializable()]
    public enum WheelFunction : int { Wheel1, Wheel2, all };

}
