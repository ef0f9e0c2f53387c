using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using DigiJay;
using MouseKeyboardLibrary;
using Xunit;

namespace DigiJay.Tests
{
    /// <summary>The main window driven by keys (keyboard control) and by a learnt MIDI controller.</summary>
    public class ControlJobTests
    {
        /// <summary>A key pressed or let go, as the hook raises it for the key message.</summary>
        private static void Taste(Form1 f, Keys taste, bool runter = true)
        {
            KeyboardHook hook = Ui.Field<KeyboardHook>(f, "hook");
            MulticastDelegate ereignis = (MulticastDelegate)typeof(KeyboardHook).GetField(runter ? "KeyDown" : "KeyUp", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hook);
            ereignis?.DynamicInvoke(hook, new KeyEventArgs(taste));
            Ui.Pump(50);
        }

        /// <summary>A key pressed and let go.</summary>
        private static void Drueck(Form1 f, Keys taste)
        {
            Taste(f, taste);
            Taste(f, taste, false);
        }

        /// <summary>Makes group "Rock" with the files and shows it in the file list.</summary>
        private static DataGridView Gruppe(Form1 f, params string[] dateien)
        {
            Ui.Answer("OK", "Rock");
            Ui.Field<ToolStripMenuItem>(f, "editToolStripMenuItem").PerformClick();
            foreach (string datei in dateien)
            {
                Ui.Answer("Open", datei);
                Ui.Field<ToolStripMenuItem>(f, "fileHinufügenToolStripMenuItem").PerformClick();
            }
            DataGridView liste = Ui.Field<DataGridView>(f, "dGVdateilist");
            Assert.True(Ui.WaitFor(() => liste.Rows.Count == dateien.Length), "L43");
            return liste;
        }

        [Fact]
        public void KeysDriveDecksMixerAndLists()
        {
            StartTests.NeuerDatenordner();
            string musik = TestFiles.Folder();
            string a = TestFiles.Wav(musik, "a.wav", 20, 120, "Alpha", "Eins");
            string b = TestFiles.Wav(musik, "b.wav", 20, 120, "Beta", "Zwei");
            StartTests.MitFenster(true, f =>
            {
                DataGridView liste = Gruppe(f, a, b);
                DataGridView playlist = Ui.Field<DataGridView>(f, "dGVplaylist");
                BassControl p1 = Ui.Field<BassControl>(f, "player1"), p2 = Ui.Field<BassControl>(f, "player2");
                // the monitor on its own output (Audio settings), so that the decks show their monitor buttons
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
                t.Tick += delegate
                {
                    Audiosetting dlg = Application.OpenForms.OfType<Audiosetting>().FirstOrDefault(d => d.Visible);
                    if (dlg == null) return;
                    t.Stop();
                    Ui.Find<ComboBox>(dlg, "cBMonitor_device").SelectedIndex = 0;
                    Ui.Answer("OK");   // "Einstellungen wurden übernommen."
                    Ui.Find<Button>(dlg, "kButtonsave").PerformClick();
                };
                t.Start();
                Ui.Answer("OK");   // "Die Player werden angehalten."
                Ui.Field<ToolStripMenuItem>(f, "audioToolStripMenuItem").PerformClick();
                KeyboardHook hook = Ui.Field<KeyboardHook>(f, "hook");
                Assert.False(hook.IsStarted);
                Ui.Field<ToolStripMenuItem>(f, "tastatursteuerungToolStripMenuItem").PerformClick();
                Assert.True(hook.IsStarted);

                // Alt+A / Alt+B: the selected song of the focused list into the deck; Alt+W: to the playlist's end
                f.Activate();
                liste.Focus();
                liste.Rows[0].Selected = true;
                Drueck(f, Keys.Alt | Keys.A);
                liste.Rows[1].Selected = true;
                Drueck(f, Keys.Alt | Keys.B);
                Assert.True(Ui.WaitFor(() => p1.Interpret_Titel == "Alpha - Eins" && p2.Interpret_Titel == "Beta - Zwei"), "Alt+A, Alt+B");
                Drueck(f, Keys.Alt | Keys.W);
                Assert.True(Ui.WaitFor(() => playlist.Rows.Count == 3), "Alt+W");

                // per deck: play/pause, stop, the cue point played while held, monitor
                foreach (var (p, cue, stop, play, mon, deck) in new[] { (p1, Keys.F1, Keys.F2, Keys.F3, Keys.F4, "playerControl1"), (p2, Keys.F9, Keys.F10, Keys.F11, Keys.F12, "playerControl2") })
                {
                    Drueck(f, play);
                    Assert.True(p.Active, play + " play");
                    Ui.Pump(300);
                    Drueck(f, play);
                    Assert.True(!p.Active && p.getPosition() > 0.2, play + " pause");
                    Drueck(f, play);
                    Drueck(f, stop);
                    Assert.True(!p.Active && p.getPosition() < 0.1, stop + " stop");
                    Taste(f, cue);
                    Assert.True(p.Active, cue + " held");
                    Taste(f, cue, false);
                    Assert.False(p.Active, cue + " let go");
                    Drueck(f, mon);
                    Assert.True(Ui.Find<KryptonCheckButton>(Ui.Field<Control>(f, deck), "kcButtonMon1").Checked, mon + " monitor");
                }

                // F5 talk, F7 auto, F8 fade, F6 break
                Drueck(f, Keys.F5);
                Assert.True(Ui.Field<KryptonCheckButton>(f, "kCheckButtonTalk").Checked, "F5");
                Drueck(f, Keys.F5);
                Drueck(f, Keys.F7);
                Assert.True(Ui.Field<KryptonCheckButton>(f, "kCheckButtonAuto").Checked, "F7");
                Drueck(f, Keys.F3);
                Drueck(f, Keys.F8);
                Assert.True(Ui.WaitFor(() => p2.Active && !p1.Active, 8000), "F8");
                Drueck(f, Keys.F6);
                Assert.True(Ui.Field<KryptonCheckButton>(f, "kCheckButtonBreak").Checked && !Ui.Field<Control>(f, "kCheckButtonTalk").Enabled, "F6");
                Drueck(f, Keys.F6);
                Assert.True(p1.Active, "F6 again");

                // Ctrl+F: SUCHE and the search box; Tab: the next list
                Drueck(f, Keys.Control | Keys.F);
                Assert.Equal("SUCHE", Ui.Field<TreeView>(f, "treeView1").SelectedNode.Name);
                Assert.True(Ui.Field<Control>(f, "tbSuche").ContainsFocus, "Ctrl+F");
                foreach (Control naechste in new[] { Ui.Field<Control>(f, "treeView1"), liste, playlist })
                {
                    Drueck(f, Keys.Tab);
                    Assert.True(naechste.Focused, "Tab " + naechste.Name);
                }
            });
        }
    }
}
