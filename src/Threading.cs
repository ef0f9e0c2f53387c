using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;

namespace DigiJay
{
    /// <summary>
    /// Arbeiten der Bewertungsmenüs, die in einem eigenen Thread laufen.
    /// </summary>
    public static class Threading
    {
        private static MP3List archiv;
        private static SynchronizationContext kontext;

        /// <summary>
        /// Das Archiv des Hauptfensters; es setzt sie einmal auf seinem Thread, wenn es das Archiv anlegt
        /// </summary>
        public static MP3List Archiv
        {
            get { return archiv; }
            set { archiv = value; kontext = SynchronizationContext.Current; }
        }

        /// <summary>
        /// Die Playlist des Hauptfensters; ihre Zeilen zeigen die Bewertung ebenso
        /// </summary>
        public static MP3List Playliste { get; set; }

        /// <summary>
        /// Bringt die Zeilen des Files ("file") im Archiv und in der Playlist auf die Bewertung "Rate"; das File selbst hat sie schon (MP3TAG.Rating)
        /// </summary>
        public static void WriteRating(Hashtable bewertung)
        {
            MP3List liste = archiv;
            if (liste == null) return;
            SendOrPostCallback schreibe = delegate (object o)
            {
                string datei = bewertung["file"].ToString().Replace("'", "''");
                List<DataTable> tabellen = new List<DataTable>(liste.getList());
                if (Playliste != null) tabellen.AddRange(Playliste.getList());
                foreach (DataTable tabelle in tabellen)
                    foreach (DataRow zeile in tabelle.Select("File = '" + datei + "'"))
                    {
                        zeile["Rating"] = bewertung["Rate"];
                        zeile.AcceptChanges();
                    }
            };
            if (kontext != null) kontext.Post(schreibe, null);
            else schreibe(null);
        }
    }
}
