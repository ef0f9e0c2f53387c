using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DigiJay;
using Xunit;

namespace DigiJay.Tests
{
    /// <summary>Decks laden, mischen und vorhören im laufenden Hauptfenster.</summary>
    public class MixJobTests
    {
        /// <summary>Legt die Gruppe "Mix" an und lädt die Dateien über "Lade File" hinein.</summary>
        private static void Archiv(Form1 f, params string[] dateien)
        {
            Ui.Answer("OK", "Mix");
            Ui.Field<ToolStripMenuItem>(f, "editToolStripMenuItem").PerformClick();
            foreach (string datei in dateien)
            {
                Ui.Answer("Open", datei);
                Ui.Field<ToolStripMenuItem>(f, "fileHinufügenToolStripMenuItem").PerformClick();
            }
            Ui.Pump(300);
        }

        /// <summary>Wählt die Zeile der Datei in der Liste aus und gibt der Liste den Fokus.</summary>
        private static void Waehle(DataGridView liste, string datei)
        {
            liste.Focus();
            liste.ClearSelection();
            liste.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["File"].Value.ToString() == datei).Selected = true;
            Ui.Pump(50);
        }

        private static string[] Playliste(Form1 f)
        {
            return Ui.Field<DataGridView>(f, "dGVplaylist").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["File"].Value.ToString()).ToArray();
        }

        /// <summary>Die Markierung der Datei im Archiv ("&amp;" in der Playlist, "!" gespielt).</summary>
        private static string Marke(Form1 f, string datei)
        {
            return Ui.Field<MP3List>(f, "dateiliste").getFileTable("Mix").Rows.Cast<System.Data.DataRow>()
                .Single(r => r["File"].ToString() == datei)["PL"].ToString();
        }

        private static void Taste(Form1 f, Keys taste)
        {
            MethodInfo down = typeof(Form1).GetMethod("hook_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo up = typeof(Form1).GetMethod("hook_KeyUp", BindingFlags.Instance | BindingFlags.NonPublic);
            down.Invoke(f, new object[] { null, new KeyEventArgs(taste) });
            up.Invoke(f, new object[] { null, new KeyEventArgs(taste) });
        }

        /// <summary>Zieht die Daten auf das Steuerelement und lässt sie los, wie WinForms DragEnter und DragDrop schickt.</summary>
        private static void Ziehe(Control ziel, object daten, DragDropEffects erlaubt)
        {
            DragEventArgs e = new DragEventArgs(new DataObject(daten), 0, 10, 10, erlaubt, DragDropEffects.None);
            Ui.Raise(ziel, "OnDragEnter", e);
            Ui.Raise(ziel, "OnDragDrop", e);
        }

        [Fact]
        public void LoadingADeckByMenuKeyAndDropPutsTheSongAtThePlaylistTopAndMarksIt()
        {
            StartTests.NeuerDatenordner();
            string musik = TestFiles.Folder();
            string a = TestFiles.Wav(musik, "a.wav", 3, artist: "A", title: "Eins");
            string b = TestFiles.Wav(musik, "b.wav", 3, artist: "B", title: "Zwei");
            string c = TestFiles.Wav(musik, "c.wav", 3, artist: "C", title: "Drei");
            string d = TestFiles.Wav(musik, "d.wav", 3, artist: "D", title: "Vier");
            StartTests.MitFenster(true, f =>
            {
                Archiv(f, a, b, c, d);
                DataGridView liste = Ui.Field<DataGridView>(f, "dGVdateilist"), playlist = Ui.Field<DataGridView>(f, "dGVplaylist");
                BassControl p1 = Ui.Field<BassControl>(f, "player1"), p2 = Ui.Field<BassControl>(f, "player2");
                foreach (string datei in new[] { a, b })
                {
                    Waehle(liste, datei);
                    Ui.Field<ToolStripMenuItem>(f, "alsNächstesLadenToolStripMenuItem").PerformClick();
                }

                // eine Zeile der Playlist auf Deck B gezogen, Deck A noch leer
                Ziehe(Ui.Field<Control>(f, "playerControl2"), b, DragDropEffects.Move);
                Assert.Equal(b, p2.Filename);
                Assert.Equal(new[] { b, a }, Playliste(f));

                // Dateiliste » "-> Player A"
                Waehle(liste, a);
                Ui.Field<ToolStripMenuItem>(f, "playerAToolStripMenuItem").PerformClick();
                Assert.Equal(a, p1.Filename);
                Assert.Equal(new[] { a, b }, Playliste(f));

                // Alt+B in der Dateiliste
                Waehle(liste, c);
                Taste(f, Keys.Alt | Keys.B);
                Assert.Equal(c, p2.Filename);
                Assert.Equal(new[] { c, a, b }, Playliste(f));
                Assert.Equal("&", Marke(f, c));

                // aus der Dateiliste auf Deck A gezogen: beide geladenen Songs oben
                Ziehe(Ui.Field<Control>(f, "playerControl1"), new string[,] { { d, "" } }, DragDropEffects.Copy | DragDropEffects.Move);
                Assert.Equal(d, p1.Filename);
                Assert.Equal(new[] { c, d, a, b }, Playliste(f));
                Assert.Equal("&", Marke(f, d));

                // Playlist » "-> Player B" und Alt+A in der Playlist
                Waehle(playlist, b);
                Ui.Field<ToolStripMenuItem>(f, "toolStripMenuItem28").PerformClick();
                Assert.Equal(b, p2.Filename);
                Assert.Equal(new[] { b, c, d, a }, Playliste(f));
                Waehle(playlist, a);
                Taste(f, Keys.Alt | Keys.A);
                Assert.Equal(a, p1.Filename);
                Assert.Equal(new[] { a, b, c, d }, Playliste(f));
                Assert.True(Ui.WaitFor(() => p1.Ready && p2.Ready));
            });
        }
    }
}
