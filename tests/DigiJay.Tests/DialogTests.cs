/*
 * Drives the program's dialogs on the window thread through Ui.Run, finds their controls by name
 * with Ui.Find, sets values and clicks buttons. It then checks what reached the settings object,
 * the Global colours or the dialog's own properties. Ui.Answer is always called before the click
 * that opens a file box, so the queued answer is waiting when the box asks.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using DigiJay;
using Xunit;

namespace DigiJay.Tests
{
    public class DialogTests
    {
        [Fact]
        public void ProgEinstellungenOkKeepsTheValuesAndCancelLeavesThem()
        {
            // One settings object serves both runs, so the cancelled second dialog starts from the
            // values the first one saved, and the asserts after it show that nothing changed.
            ProgSettings settings = TestFiles.Settings();
            Ui.Run(() =>
            {
                ProgEinstellungen dlg = new ProgEinstellungen(settings);
                dlg.Show();
                Ui.Find<KryptonCheckBox>(dlg, "cBoxrunning").Checked = true;
                Ui.Find<KryptonNumericUpDown>(dlg, "numUDtempo").Value = 16;
                Ui.Find<CheckBox>(dlg, "cBoxmp3").Checked = false;
                Ui.Find<ComboBox>(dlg, "cBox1").SelectedIndex = 1;
                // The values reach settings only through the OK click. The asserts after Ui.Run
                // show the mapping: unchecking cBoxmp3 clears Filearten[0], and index 1 of cBox1
                // stores "A" in Aufbau[0].
                Ui.Find<KryptonButton>(dlg, "kButtonOK").PerformClick();
                dlg.Close();
            });
            Assert.True(settings.AllowDropOnRunning);
            Assert.Equal(16, settings.Tempomax);
            Assert.False(settings.Filearten[0]);
            Assert.Equal("A", settings.Aufbau[0]);

            Ui.Run(() =>
            {
                ProgEinstellungen dlg = new ProgEinstellungen(settings);
                dlg.Show();
                Ui.Find<KryptonNumericUpDown>(dlg, "numUDtempo").Value = 8;
                Ui.Find<CheckBox>(dlg, "cBoxwav").Checked = false;
                Ui.Find<ComboBox>(dlg, "cBox1").SelectedIndex = 2;
                // Cancel drops all three changes: Tempomax stays 16, Filearten[4] stays true
                // although cBoxwav was unchecked, and Aufbau[0] keeps "A" instead of taking the
                // third choice.
                Ui.Find<KryptonButton>(dlg, "kButtoncancel").PerformClick();
            });
            Assert.Equal(16, settings.Tempomax);
            Assert.True(settings.Filearten[4]);
            Assert.Equal("A", settings.Aufbau[0]);
        }

        [Fact]
        public void DesignerSavesAndLoadsTheColours()
        {
            string datei = Path.Combine(TestFiles.Folder(), "rot.dgjdesign");
            Ui.Run(() =>
            {
                KryptonPalette palette = new KryptonPalette();
                Designer dlg = new Designer(palette);
                dlg.Show();
                // Pumping messages for 100 ms lets the shown dialog finish loading before the
                // first colour is set.
                Ui.Pump(100);
                Ui.Find<KryptonColorButton>(dlg, "ColorBt1").SelectedColor = Color.Red;
                // The colour button writes straight into Global.Wavecolor1, with no save or OK
                // needed.
                Assert.Equal(Color.Red, Global.Wavecolor1);
                Ui.Answer("Save", datei);
                Ui.Find<KryptonButton>(dlg, "kbtSave").PerformClick();
                Assert.True(File.Exists(datei));

                // Both the palette and the global colour are overwritten, so the two asserts after
                // the load pass only if the file restores each of them.
                palette.ResetToDefaults(true);
                Global.Wavecolor1 = Color.Blue;
                Ui.Answer("Open", datei);
                Ui.Find<KryptonButton>(dlg, "kbtLoad").PerformClick();
                Assert.Equal(Color.Red.ToArgb(), palette.Cargo.Color1.ToArgb());
                Assert.Equal(Color.Red.ToArgb(), Global.Wavecolor1.ToArgb());

                // Standard loads the design beside the program, here the test host: the build's copy goes there for the click.
                string standard = Path.Combine(Application.StartupPath, "Default.dgjdesign");
                // The copy is made only when no design file existed there, and the finally deletes
                // only that copy, so a file already beside the host is left alone.
                bool placed = !File.Exists(standard);
                if (placed) File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Default.dgjdesign"), standard);
                try { Ui.Find<KryptonButton>(dlg, "btDefault").PerformClick(); }
                finally { if (placed) File.Delete(standard); }
                Assert.Equal(Color.FromArgb(192, 0, 0).ToArgb(), Global.Wavecolor1.ToArgb());
                Assert.Equal(Color.Black.ToArgb(), palette.PanelStyles.PanelCommon.StateCommon.Color1.ToArgb());
                Assert.Equal(Color.LightBlue.ToArgb(), Global.ColorLoaded.ToArgb());
                Assert.Equal(Color.LightGreen.ToArgb(), Global.ColorPlaying.ToArgb());
                // the buttons show the loaded colours: changing one keeps the others
                Ui.Find<KryptonColorButton>(dlg, "ColorBt2").SelectedColor = Color.Orange;
                // After ColorBt2 changes, wave colour 1 still has the default file's value, not
                // the Red set earlier on ColorBt1.
                Assert.Equal(Color.FromArgb(192, 0, 0).ToArgb(), Global.Wavecolor1.ToArgb());
                dlg.Close();
            });
        }

        [Fact]
        public void VolumeEQControlReportsKnobsKillAndFader()
        {
            Ui.Run(() =>
            {
                Form f = new Form();
                VolumeEQControl eq = new VolumeEQControl();
                f.Controls.Add(eq);
                f.Show();
                // NaN start values make the asserts fail if an event never fires, since NaN equals
                // no number.
                float bass = float.NaN, volume = float.NaN;
                eq.OnBassChanged += (s, v) => bass = v;
                eq.OnVolTrackScroll += (s, v) => volume = v;

                // A knob value of 180 is reported as 6 through OnBassChanged. The kill then
                // reports -12, while LastBass keeps 180, the value from before the kill.
                eq.setBass(180);
                Assert.Equal(6f, bass, 3);
                eq.KillBass();
                Assert.Equal(-12f, bass, 3);
                Assert.Equal(180, eq.LastBass);

                TrackBar fader = Ui.Find<TrackBar>(eq, "trackBar1");
                fader.Value = 70;
                // Setting Value raises no Scroll event in WinForms, so OnScroll is called
                // directly; a fader at 70 is reported as a volume of 0.7.
                Ui.Raise(fader, "OnScroll");
                Assert.Equal(0.7f, volume, 3);
                f.Close();
            });
        }

        [Fact]
        public void SelectDeviceReturnsTheChosenDevice()
        {
            Ui.Run(() =>
            {
                SelectDevice dlg = new SelectDevice(new[] { "Port A", "Port B" });
                dlg.Show();
                Ui.Find<ComboBox>(dlg, "kryptonComboBox1").SelectedIndex = 1;
                Ui.Find<KryptonButton>(dlg, "kButtonOK").PerformClick();
                Assert.Equal("Port B", dlg.DeviceName);
                // a name typed into the box selects no item
                Ui.Find<ComboBox>(dlg, "kryptonComboBox1").SelectedIndex = -1;
                Ui.Find<ComboBox>(dlg, "kryptonComboBox1").Text = "Port C";
                Ui.Find<KryptonButton>(dlg, "kButtonOK").PerformClick();
                Assert.Equal("Port C", dlg.DeviceName);
                dlg.Close();

                // With an empty list, OK yields the fixed text "no Midi Device found" as
                // DeviceName.
                dlg = new SelectDevice(new string[0]);
                dlg.Show();
                Ui.Find<KryptonButton>(dlg, "kButtonOK").PerformClick();
                Assert.Equal("no Midi Device found", dlg.DeviceName);
                dlg.Close();
            });
        }
    }
}
