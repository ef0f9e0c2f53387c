using System.Drawing;
using System.IO;

namespace DigiJay
{
    /// <summary>
    /// Farben und Werte, die alle Teile des Programms teilen (vom Designer und readConfig gesetzt)
    /// </summary>
    public static class Global
    {
        public static Color Wavecolor1 = Color.Lime;
        public static Color Wavecolor2 = Color.Green;
        public static Color BeatgridColor = Color.Yellow;
        public static Color ColorLoaded = Color.LightBlue;
        public static Color ColorPlaying = Color.LightGreen;
        public static Color MainBackColor = SystemColors.Control;
        public static Color ListFontColor = SystemColors.ControlText;
        public static Color HighlightColor = SystemColors.Highlight;
        public static Color LabelColor = SystemColors.ControlText;
        public static Color ButtonTextColor = SystemColors.ControlText;
        public static Color TextBoxBackColor = SystemColors.Window;
        public static int RowHeight = 18;

        /// <summary>
        /// schreibt den Text in die Streaming Info Datei, wenn eine gesetzt ist
        /// </summary>
        public static void WriteStreamingInfo(string file, string text)
        {
            if (!string.IsNullOrEmpty(file))
            {
                StreamWriter sw = new StreamWriter(file, false);
                sw.WriteLine(text);
                sw.Close();
            }
        }
    }
}
