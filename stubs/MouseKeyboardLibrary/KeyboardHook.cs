// Stand-in for the keyboard hook library (MouseKeyboardLibrary.KeyboardHook), written for DigiJay
// from its callers. A global keyboard hook cannot be had under X11: between Start() and Stop() this
// one raises KeyDown/KeyUp for the keys that reach the program's own windows, through an
// application message filter. A key whose handler sets Handled or SuppressKeyPress is swallowed.
using System.Windows.Forms;

namespace MouseKeyboardLibrary
{
    public class KeyboardHook : IMessageFilter
    {
        const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_SYSKEYDOWN = 0x104, WM_SYSKEYUP = 0x105;

        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public bool IsStarted { get; private set; }

        public void Start()
        {
            if (IsStarted) return;
            Application.AddMessageFilter(this);
            IsStarted = true;
        }

        public void Stop()
        {
            if (!IsStarted) return;
            Application.RemoveMessageFilter(this);
            IsStarted = false;
        }

        public bool PreFilterMessage(ref Message m)
        {
            bool down = m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN;
            if (!IsStarted || !down && m.Msg != WM_KEYUP && m.Msg != WM_SYSKEYUP) return false;
            var e = new KeyEventArgs((Keys)(int)(m.WParam.ToInt64() & 0xFFFF) | Control.ModifierKeys);
            (down ? KeyDown : KeyUp)?.Invoke(this, e);
            return e.Handled || e.SuppressKeyPress;
        }
    }
}
