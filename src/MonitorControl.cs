using System.Windows.Forms;

namespace DigiJay
{
    /// <summary>Fläche des Monitor-Players (Vorhören) im Hauptfenster.</summary>
    public class MonitorControl : UserControl
    {
    }
}
