/*
 * Declares callback signatures that pass an int, a float, a string, a mouse button, a tag with a
 * position or a whole scroll range between parts of the program, plus the window animation flags.
 */
using System;
using System.Windows.Forms;

namespace DigiJay
{
    public delegate void DelegateIntValue(int value);
    public delegate void DelegateFloatValue(float value);
    public delegate void DelegateString(string s);
    public delegate void DelegateMouseButton(MouseButtons e);
    public delegate void DelegateTagPos(MP3TAG tag, int pos);
    public delegate void DelScrollParams(int pos, int min, int max, int smallChange, int largeChange);

    /// <summary>Flags von AnimateWindow (User32), die Form1.AnimateWindow dazu nimmt.</summary>
    [Flags]
    public enum AnimateWindowStyle
    {
        AW_HIDE = 0x10000,
        AW_ACTIVATE = 0x20000
    }
}
