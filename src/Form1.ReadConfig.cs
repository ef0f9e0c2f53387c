/*
 * Restores the main window's saved state at startup from files in settings.Savedir: the group tree
 * and its lists, the last palette, tree node colours, the last MIDI device, the notes text, and
 * then config.ini, one "Key:value;value" line at a time. Each key's value fields are applied
 * directly to settings, the three players (player1, player2, playerMon), their controls and the
 * form's layout fields. Some keys depend on earlier ones in the same file, chiefly through the
 * DeviceHasChanged flag set by the Devices line. Once the whole file has been read, the settings
 * object is handed to the players, the mixer is created and the saved PLAY playlist and cue list
 * are loaded. If config.ini is missing or a line has no colon, setSettingsDefault(true) is called
 * instead.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using DigiJayAsio;
using radio42.Multimedia.Midi;
using Un4seen.Bass;
using TagLib;
using File = System.IO.File;
using System.Data;

namespace DigiJay
{
    public partial class Form1 : KryptonForm
    {
        /// <summary>
        /// Runs the restore in a fixed order: auxiliary files first, then config.ini, then the
        /// playlist, which needs the players configured by config.ini. args must hold at least one
        /// element, because args[0] is read before anything else. When config.ini is absent, the
        /// auxiliary files are still applied before setSettingsDefault(true) runs.
        /// </summary>
        private void readConfig()
        {
            if (args[0] == "/debug") KryptonMessageBox.Show("Lese Treeview");
            // The XmlHandler both builds treeView1 from groups.xml and then reports the group
            // names it read through getList(), so getList is only meaningful after XmlToTreeView.
            TreeSave.XmlHandler handler = new TreeSave.XmlHandler();
            List<String> liste;
            if (File.Exists(settings.Savedir + "groups.xml"))
            {
                handler.XmlToTreeView(settings.Savedir + "groups.xml", treeView1);
                liste = handler.getList();
                foreach (string gruppe in liste)
                {
                    try
                    {
                        // The group named "SUCHE" gets no saved list loaded; it is created as a
                        // new group with the flag true. Every other name is loaded from Savedir. A
                        // failure on one group shows a message and the loop continues with the
                        // next group.
                        if (gruppe == "SUCHE")
                            dateiliste.addGroup("SUCHE", true);
                        else
                            dateiliste.loadList(settings.Savedir, gruppe);
                    }
                    catch (Exception ex)
                    {
                        KryptonMessageBox.Show("Fehler beim Laden der DB! Gruppe: " + gruppe + " konnte nicht geladen werden.\n\nFehlergrund: " + ex.Message);
                    }
                }
            }
            // Letztes Design laden
            if (File.Exists(Path.Combine(settings.Savedir, "Lastdesign.dgjdesign")))
            {
                // The palette is reset before Import so values from the current palette do not
                // carry over into the imported design. The Cargo colours 1 to 3 are then copied
                // into the global waveform and beatgrid colours.
                kryptonPalette1.ResetToDefaults(true);
                kryptonPalette1.Import(Path.Combine(settings.Savedir, "Lastdesign.dgjdesign"), true);
                Global.Wavecolor1 = kryptonPalette1.Cargo.Color1;
                Global.Wavecolor2 = kryptonPalette1.Cargo.Color2;
                Global.BeatgridColor = kryptonPalette1.Cargo.Color3;
            }
            // tree colors
            if (File.Exists(Path.Combine(settings.Savedir, "Treecolors.set")))
            {
                BinaryFormatter bf = new BinaryFormatter();
                // The stream is closed in finally so the file is released even when Deserialize
                // throws. The exception itself still leaves readConfig.
                FileStream streamIn = new FileStream(Path.Combine(settings.Savedir, "Treecolors.set"), FileMode.Open);
                try { colordict = (Dictionary<string, Color>)bf.Deserialize(streamIn); }
                finally { streamIn.Close(); }
                // Keys of colordict are node names. Find searches all levels, and a colour is
                // applied only when exactly one node carries that name, so duplicate or vanished
                // names are skipped.
                foreach (string s in colordict.Keys)
                {
                    TreeNode[] gefunden = treeView1.Nodes.Find(s, true);
                    if (gefunden.Length == 1)
                        gefunden[0].ForeColor = colordict[s];
                }
            }
            // Last Midi-Device
            if ((MidiInputDevice.GetDeviceDescriptions().Length > 0) && File.Exists(settings.Savedir + "LastMidiSettings.mapp"))
            {
                BinaryFormatter bf = new BinaryFormatter();
                FileStream streamIn = new FileStream(settings.Savedir + "LastMidiSettings.mapp", FileMode.Open);
                // The binder is assigned before Deserialize so the formatter can consult it when
                // resolving the saved DigiJayMidi type.
                bf.Binder = new DllBinder();
                DigiJayMidi SavedMidiDevice;
                try { SavedMidiDevice = (DigiJayMidi)bf.Deserialize(streamIn); }
                finally { streamIn.Close(); }

                // The saved mapping is adopted only when its selectedDevice() description matches
                // one of the currently attached input devices. On no match, midi is left as it
                // was.
                foreach (string s in MidiInputDevice.GetDeviceDescriptions())
                {
                    if (s == SavedMidiDevice.selectedDevice())
                    {
                        midi = SavedMidiDevice;
                        break;
                    };
                };
                if (midi != null)
                {
                    // The device is re-selected by its own stored description, and the four
                    // message events are wired to the form's handlers. Without these subscriptions
                    // the restored mapping would receive nothing in the form.
                    midi.setDevice(midi.selectedDevice());
                    midi.OnButtonMessageRecived += new DigiJayMidi.gotButtonMessage(midi_OnButtonMessageRecived);
                    midi.OnControlMessageRecived += new DigiJayMidi.gotControlMessage(midi_OnControlMessageRecived);
                    midi.OnWheelMessageRecived += new DigiJayMidi.gotWheelMessage(midi_OnWheelMessageRecived);
                    midi.OnEndlessMessageRecived += new DigiJayMidi.gotEndlessMessage(midi_OnEndlessMessageRecived);
                }
            }
            // Notes
            if (File.Exists(settings.Savedir + "notes.rtf"))
                rtbNotes.LoadFile(settings.Savedir + "notes.rtf", RichTextBoxStreamType.RichText);
            // alte INI auslesen
            if (args[0] == "/debug")
            {
                KryptonMessageBox.Show("Lese ggfl. alte Konfig vorhanden");
            }
            string zeile, item;
            string[] values;
            bool DeviceHasChanged = false;
            // config.ini is a flat list of lines of the form Key:field;field;.... Each case strips
            // its prefix with Remove(0, n), where n is the key length plus the colon. For example,
            // "Gruppen:" is 8 characters, so "Gruppen:Rock;Rock%Oldies" becomes
            // "Rock;Rock%Oldies".
            if (File.Exists(settings.Savedir + "config.ini"))
            {
                StreamReader stream = new StreamReader(settings.Savedir + "config.ini");

                // Zeilenweise auslesen
                while ((zeile = stream.ReadLine()) != null)
                {
                    try
                    {
                        // The key is everything before the first colon. A line without a colon
                        // makes IndexOf return -1, Substring throws, and the whole read is
                        // abandoned. The file is closed, defaults are applied and the method
                        // returns, which skips LoadPlaylistTree, the mixer setup and the playlist
                        // load below.
                        item = zeile.Substring(0, zeile.IndexOf(':'));
                    }
                    catch
                    {
                        stream.Close();
                        setSettingsDefault(true);
                        return;
                    }

                    // Unknown keys fall through the switch and are ignored. Apart from Player1,
                    // Gruppen, Diverse's tree selection and NoCoverPic, a malformed value throws
                    // out of readConfig.
                    switch (item)
                    {
                        case "Gruppen":
                            try
                            {
                                zeile = zeile.Remove(0, 8);
                                values = zeile.Split(';');
                                // Entries without '%' become top-level nodes with image 0 and
                                // become the parent for what follows. Entries with '%' are
                                // attached as children of the most recently added top-level node.
                                // Their text is the part after the last '%', while Name keeps the
                                // full string; for example, "Rock%Oldies" shows as "Oldies" under
                                // "Rock".
                                groupname = "";
                                for (int i = 0; i < values.Length; i++)
                                {
                                    if (!values[i].Contains("%"))
                                    {
                                        node = new TreeNode(values[i]);
                                        node.Name = values[i];
                                        node.ImageIndex = 0;
                                        treeView1.Nodes.Add(node);
                                        groupname = values[i];
                                    }
                                    else
                                    {
                                        node = new TreeNode(values[i].Remove(0, values[i].LastIndexOf("%") + 1));
                                        node.Name = values[i];
                                        node.ImageIndex = 1;
                                        // If the first entry already contains '%', there is no
                                        // top-level node yet, Nodes[-1] throws, and the catch
                                        // clears the tree and restores defaults.
                                        treeView1.Nodes[treeView1.Nodes.Count - 1].Nodes.Add(node);
                                    }
                                    // The list is loaded under the full entry string, so child
                                    // groups are stored under names like "Rock%Oldies".
                                    dateiliste.loadList(settings.Savedir, values[i]);

                                }
                            }
                            catch
                            {
                                treeView1.Nodes.Clear();
                                setSettingsDefault(true);
                            }
                            break;
                        case "Devices":
                            zeile = zeile.Remove(0, 8);
                            values = zeile.Split(';');

                            // The saved device names are compared position by position with
                            // audio.DevicesInfo. A mismatch sets DeviceHasChanged, which makes the
                            // later Player1, Player2, PlayerMon and Buffer lines keep device 1
                            // instead of restoring saved device and speaker numbers. It only has
                            // that effect if the Devices line comes before those lines in the
                            // file.
                            if (values.Length > 1 && audio.DevicesInfo.Length > 1)
                            {
                                // Check ob sich Hardware geändert hat
                                    // Hardware neu laden
                                devices = new string[values.Length];
                                for (int i = 0; i < values.Length; i++)
                                {
                                    devices[i] = values[i];
                                }
                                for (int i = 0; i < devices.Length; i++)
                                {
                                    if (devices[i] != audio.DevicesInfo[i] || devices.Length != audio.DevicesInfo.Length)
                                    {
                                        DeviceHasChanged = true;
                                        SplashScreen.SplashScreen.CloseForm();
                                        KryptonMessageBox.Show("ACHTUNG: Die Soundhardware hat sich seit dem letzten Start geändert. \n\nBitte überprüfen Sie die Audiokonfiguration!");

                                        // On a mismatch the stored device list is replaced by the
                                        // current hardware list, and all three players fall back
                                        // to device 1, speaker 1.
                                        devices = new string[audio.DevicesInfo.Length];
                                        devices = audio.DevicesInfo;
                                        player1.Device = 1;
                                        player2.Device = 1;
                                        playerMon.Device = 1;
                                        player1.Speaker = 1;
                                        player2.Speaker = 1;
                                        playerMon.Speaker = 1;
                                    }
                                }
                            }
                            else
                            {
                                    // Wenn Konfig nicht gefunden wurden Standard Einstellungen wiederherstellen
                                KryptonMessageBox.Show("ACHTUNG: Die Soundhardware hat sich seit dem letzten Start geändert. \n\nBitte überprüfen Sie die Audiokonfiguration!");
                                player1.Device = 1;
                                player2.Device = 1;
                                playerMon.Device = 1;
                                player1.Speaker = 1;
                                player2.Speaker = 1;
                                playerMon.Speaker = 1;
                                if (settings.ASIO)
                                {
                                    audio.ResetBass();
                                    audio.Init(this.Handle);
                                }
                            }
                            break;
                        case "Player1":
                            try
                            {
                                zeile = zeile.Remove(0, 8);
                                values = zeile.Split(';');
                                // Fields are device;speaker;trackbar;dynamp flag;dynamp type.
                                // VolMax is taken from Volume right after the trackbar value is
                                // set, so it reflects the volume derived from that trackbar
                                // position. A parse error here only shows a message and reading
                                // continues.
                                if (!DeviceHasChanged)
                                {
                                    player1.Device = Convert.ToInt16(values[0]);
                                    player1.Speaker = Convert.ToInt16(values[1]);
                                }
                                playerControl1.VolumeControl.TrackbarValue = Convert.ToInt16(values[2]);
                                playerControl1.VolumeControl.VolMax = playerControl1.VolumeControl.Volume;
                                playerControl1.VolumeControl.Dynamp = Convert.ToBoolean(values[3]);
                                playerControl1.VolumeControl.DynAmpType = Convert.ToInt16(values[4]);
                                player1.setVolume(playerControl1.VolumeControl.Volume, true);
                            }
                            catch
                            {
                                KryptonMessageBox.Show("Es konnten nicht alle Konfigurationen gelesen werden!");
                            }
                            break;
                        case "Player2":
                            zeile = zeile.Remove(0, 8);
                            values = zeile.Split(';');
                            // Same field layout as Player1 but without a try block, so a bad value
                            // here leaves readConfig with the exception.
                            if (!DeviceHasChanged)
                            {
                                player2.Device = Convert.ToInt16(values[0]);
                                player2.Speaker = Convert.ToInt16(values[1]);
                            }
                            playerControl2.VolumeControl.TrackbarValue = Convert.ToInt16(values[2]);
                            playerControl2.VolumeControl.VolMax = playerControl2.VolumeControl.Volume;
                            playerControl2.VolumeControl.Dynamp = Convert.ToBoolean(values[3]);
                            playerControl2.VolumeControl.DynAmpType = Convert.ToInt16(values[4]);
                            player2.setVolume(playerControl2.VolumeControl.Volume, true);
                            break;
                        case "PlayerMon":
                            // "PlayerMon:" is 10 characters long. Only device, speaker and
                            // trackbar value are read for the monitor player; it has no VolMax or
                            // dynamp fields.
                            zeile = zeile.Remove(0, 10);
                            values = zeile.Split(';');
                            if (!DeviceHasChanged)
                            {
                                playerMon.Device = Convert.ToInt16(values[0]);
                                playerMon.Speaker = Convert.ToInt16(values[1]);
                            }
                            volumeEQControlMon.TrackbarValue = Convert.ToInt16(values[2]);
                            playerMon.setVolume(volumeEQControlMon.Volume, true);
                            break;
                        case "Fadeing":
                            zeile = zeile.Remove(0, 8);
                            values = zeile.Split(';');
                            // Fields are style;time in tenths;auto flag. The trackbar keeps the
                            // raw number while the players get it divided by ten; for example, 25
                            // gives tBarFadetime 25 and Fadetime 2.5.
                            fadestyle = Convert.ToInt16(values[0]);
                            fadetime = (Convert.ToInt16(values[1]) / 10.0);
                            tBarFadetime.Value = Convert.ToInt16(values[1]);
                            player1.Fadetime = fadetime;
                            player2.Fadetime = fadetime;
                            kCheckButtonAuto.Checked = Convert.ToBoolean(values[2]);
                            break;
                        case "Directory":
                            zeile = zeile.Remove(0, 10);
                            values = zeile.Split(';');
                            // values[0] is not used. The playlist path is taken only if the folder
                            // exists; otherwise ListPath keeps its previous value and a message is
                            // shown after the splash screen is closed. Soundpath is taken
                            // unchecked from values[2].
                            if (Directory.Exists(values[1])) settings.ListPath = values[1];
                            else
                            {
                                SplashScreen.SplashScreen.CloseForm();
                                KryptonMessageBox.Show("Pfad zum Playlisten Speicherplatz ist nicht vorhanden! Default Folder wird verwendet!");
                            }
                            settings.Soundpath = values[2];
                            break;
                        case "Diverse":
                            zeile = zeile.Remove(0, 8);
                            values = zeile.Split(';');
                            // Field order is allow-drop;group;delete-played;mute-on-monitor, so
                            // the group name sits at index 1 between the flags.
                            settings.AllowDropOnRunning = Convert.ToBoolean(values[0]);
                            settings.DeletePlayed = Convert.ToBoolean(values[2]);
                            settings.MuteOnMonitor = Convert.ToBoolean(values[3]);
                            groupname = Convert.ToString(values[1]);
                            string ToLook = "";
                            string child = "";
                            // The group is first selected by node Name across all levels. The loop
                            // below then re-selects by node Text, so the text match wins when both
                            // find something.
                            TreeNode[] gefunden = treeView1.Nodes.Find(groupname, true);
                            String rootnodename = treeView1.Nodes[0].Name;
                            if (gefunden.Length > 0) treeView1.SelectedNode = gefunden[0];
                            if (groupname.Contains("%"))
                            {
                                // A name such as "Rock%Oldies" splits at the first '%' into ToLook
                                // "Rock" and child "Oldies". The loop selects the top-level node
                                // whose text is "Rock", then its child whose text is "Oldies".
                                ToLook = groupname.Substring(0, groupname.IndexOf("%"));
                                child = groupname.Substring(groupname.IndexOf("%") + 1);
                            }
                            for (int i = 0; i < treeView1.Nodes.Count; i++)
                            {
                                try
                                {
                                    if (ToLook == "")
                                    {
                                        if (treeView1.Nodes[i].Text == groupname) treeView1.SelectedNode = treeView1.Nodes[i];
                                    }
                                    else
                                    {
                                        if (treeView1.Nodes[i].Text == ToLook)
                                        {
                                            treeView1.SelectedNode = treeView1.Nodes[i];
                                            int elternindex = treeView1.SelectedNode.Index;
                                            for (int j = 0; j < treeView1.SelectedNode.Nodes.Count; j++)
                                            {
                                                if (treeView1.SelectedNode.Nodes[j].Text == child) treeView1.SelectedNode = treeView1.Nodes[elternindex].Nodes[j];
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                    // On any exception while matching, the second top-level node
                                    // is selected.
                                    treeView1.SelectedNode = treeView1.Nodes[1];
                                }
                            }
                            break;
                        case "Aufbau":
                            zeile = zeile.Remove(0, 7);
                            values = zeile.Split(';');
                            // Copies the fields into the existing settings.Aufbau array, so the
                            // line may hold at most as many fields as that array has slots.
                            Array.Copy(values, settings.Aufbau, values.Length);
                            break;
                        case "Files":
                            zeile = zeile.Remove(0, 6);
                            values = zeile.Split(';');
                            for (int i = 0; i < values.Length; i++)
                            {
                                // Flags are stored by position into settings.Filearten; extra
                                // fields beyond its length would throw.
                                settings.Filearten[i] = Convert.ToBoolean(values[i]);
                            }
                            break;
                        case "Tempo":
                            zeile = zeile.Remove(0, 6);
                            values = zeile.Split(';');
                            settings.Tempomax = Convert.ToInt32(values[0]);
                            settings.Pitchmax = Convert.ToInt32(values[1]);
                            // The tempo mode strings are assigned first, and ChangeTempoMode is
                            // then called three times on each control so the controls act on the
                            // newly set TempoMode, Tempomax and Pitchmax values.
                            playerControl1.TempoMode = values[2];
                            playerControl2.TempoMode = values[3];
                            settings.InvertPitch = Convert.ToBoolean(values[4]);
                            for (int i = 0; i < 3; i++)
                            {
                                playerControl1.ChangeTempoMode();
                                playerControl2.ChangeTempoMode();
                            }
                            break;
                        case "EQ1":
                            zeile = zeile.Remove(0, 4);
                            values = zeile.Split(';');
                            float[] dummy_eq1 = new float[values.Length];
                            for (int i = 0; i < values.Length; i++)
                            {
                                // Each field is one band gain, applied by index, so the band count
                                // follows the number of fields in the line.
                                player1.setEQ(i, Convert.ToSingle(values[i]));
                                dummy_eq1[i] = Convert.ToSingle(values[i]);
                            }
                            break;
                        case "EQ2":
                            zeile = zeile.Remove(0, 4);
                            values = zeile.Split(';');
                            for (int i = 0; i < values.Length; i++) player2.setEQ(i, Convert.ToSingle(values[i]));
                            break;
                        case "EQM":
                            zeile = zeile.Remove(0, 4);
                            values = zeile.Split(';');
                            for (int i = 0; i < values.Length; i++) playerMon.setEQ(i, Convert.ToSingle(values[i]));
                            // The EQ trackbars are refreshed only after the EQM line, so they
                            // reflect all three players' EQ only if EQ1 and EQ2 appear before it.
                            setTrackbarEQ();
                            break;
                        case "Wave":
                            zeile = zeile.Remove(0, 5);
                            values = zeile.Split(';');
                            settings.Cuepoints = Convert.ToBoolean(values[0]);
                            // The second field is the waveform zoom level, kept in the form's
                            // wavezoom field.
                            wavezoom = Convert.ToInt32(values[1]);
                            break;
                        case "BPM":
                            zeile = zeile.Remove(0, 4);
                            settings.AnalyseBPM = Convert.ToBoolean(zeile);
                            break;
                        case "Rowheight":
                            zeile = zeile.Remove(0, 10);
                            Global.RowHeight = int.Parse(zeile);
                            break;
                        case "Buffer":
                            // When the hardware changed, the saved buffer values are not applied
                            // and the audio buffer keeps its current value.
                            if (!DeviceHasChanged)
                            {
                                zeile = zeile.Remove(0, 7);
                                values = zeile.Split(';');
                                audio.Buffer = Convert.ToInt32(values[0]);
                                audio.Buffer = Convert.ToInt32(values[1]);
                                audio.Buffer = Convert.ToInt32(values[2]);
                            }
                            break;
                        case "Size":
                            zeile = zeile.Remove(0, 5);
                            values = zeile.Split(';');
                            // "Maximized" in the first field maximizes the window. Otherwise
                            // values[2] is the width and values[1] the height; for example,
                            // "Normal;700;1200" gives a 1200 x 700 window centred on screen.
                            if (values[0] == "Maximized")
                            {
                                this.WindowState = FormWindowState.Maximized;
                            }
                            else
                            {
                                this.Size = new Size(Convert.ToInt32(values[2]), Convert.ToInt32(values[1]));
                                this.CenterToScreen();
                            }
                            break;
                        case "Freq":
                            zeile = zeile.Remove(0, 5);
                            // One interval value is written to settings and both deck players in a
                            // single chained assignment.
                            settings.WaveInterval = player1.WaveInterval = player2.WaveInterval = Convert.ToInt32(zeile);
                            break;
                        case "UserFade":
                            zeile = zeile.Remove(0, 9);
                            values = zeile.Split(';');
                            // The loop runs over userfade's own length, so the line must hold at
                            // least that many fields, and any extra fields are ignored.
                            for (int i = 0; i < userfade.Length; i++)
                            {
                                userfade[i] = Convert.ToInt32(values[i]);
                            }
                            break;
                        case "DateiVis":
                            zeile = zeile.Remove(0, 9);
                            values = zeile.Split(';');
                            for (int i = 0; i < values.Length; i++)
                            {
                                ansichten_datei[i] = Convert.ToBoolean(values[i]);
                            }
                            break;

                        case "PlayVis":
                            zeile = zeile.Remove(0, 8);
                            values = zeile.Split(';');
                            for (int i = 0; i < values.Length; i++)
                            {
                                ansichten_play[i] = Convert.ToBoolean(values[i]);
                            }
                            break;
                        case "ABDatei":
                            // anzahl counts the visible file columns but is not used further here.
                            // The column spacings are stored as given, and the array is resized to
                            // the number of fields.
                            int anzahl = 0;
                            foreach (bool b in ansichten_datei) if (b) anzahl++;
                            zeile = zeile.Remove(0, 8);
                            values = zeile.Split(';');
                            abstand_datei_int = new int[values.Length];
                            for (int i = 0; i < values.Length; i++)
                            {
                                abstand_datei_int[i] = Convert.ToInt32(values[i]);
                            }
                            break;
                        case "ABPlay":
                            anzahl = 0;
                            foreach (bool b in ansichten_play) if (b) anzahl++;
                            zeile = zeile.Remove(0, 7);
                            values = zeile.Split(';');
                            abstand_play_int = new int[values.Length];
                            for (int i = 0; i < values.Length; i++)
                            {
                                abstand_play_int[i] = Convert.ToInt32(values[i]);
                            }
                            break;
                        case "PlayPos":
                            zeile = zeile.Remove(0, 8);
                            values = zeile.Split(';');
                            dgv_playpos = new int[values.Length];
                            // A line with fewer than 20 fields gets a 20-slot array whose last
                            // three slots default to 14, 15 and 16, and then the saved values
                            // overwrite slots from 0. For example, 17 fields fill slots 0 to 16
                            // and keep 14, 15 and 16 in slots 17 to 19.
                            if (dgv_playpos.Length < 20)
                            {
                                dgv_playpos = new int[20];
                                dgv_playpos[17] = 14;
                                dgv_playpos[18] = 15;
                                dgv_playpos[19] = 16;
                            }
                            for (int i = 0; i < values.Length; i++)
                            {
                                dgv_playpos[i] = Convert.ToInt32(values[i]);
                            }
                            break;
                        case "DateiPos":
                            zeile = zeile.Remove(0, 9);
                            values = zeile.Split(';');
                            dgv_dateipos = new int[values.Length];
                            // Same padding rule as PlayPos, applied to the file grid's column
                            // positions.
                            if (dgv_dateipos.Length < 20)
                            {
                                dgv_dateipos = new int[20];
                                dgv_dateipos[17] = 14;
                                dgv_dateipos[18] = 15;
                                dgv_dateipos[19] = 16;
                            }

                            for (int i = 0; i < values.Length; i++)
                            {
                                dgv_dateipos[i] = Convert.ToInt32(values[i]);
                            }
                            break;
                        case "Denon":
                            zeile = zeile.Remove(0, 6);
                            values = zeile.Split(';');
                            settings.Denon = Convert.ToBoolean(values[0]);
                            // Only playerControl1 is switched here. Both controls are switched
                            // again after the whole file has been read.
                            playerControl1.SetPlayerMode();
                            break;
                        case "Render":
                            zeile = zeile.Remove(0, 7);
                            values = zeile.Split(';');
                            settings.Rendersleep = player2.RenderSleep = player1.RenderSleep = Convert.ToInt32(values[0]);
                            break;
                        case "WaveColors":
                            zeile = zeile.Remove(0, 11);
                            values = zeile.Split(';');
                            // Two RGB triplets give the two waveform colours. Color3 is set from
                            // the current BeatgridColor, which may come from the imported design,
                            // so the palette stays in step with the globals.
                            Global.Wavecolor1 = Color.FromArgb(Convert.ToInt32(values[0]), Convert.ToInt32(values[1]), Convert.ToInt32(values[2]));
                            Global.Wavecolor2 = Color.FromArgb(Convert.ToInt32(values[3]), Convert.ToInt32(values[4]), Convert.ToInt32(values[5]));
                            kryptonPalette1.Cargo.Color1 = Global.Wavecolor1;
                            kryptonPalette1.Cargo.Color2 = Global.Wavecolor2;
                            kryptonPalette1.Cargo.Color3 = Global.BeatgridColor;
                            break;
                        case "CuedB":
                            zeile = zeile.Remove(0, 6);
                            values = zeile.Split(';');
                            settings.CueIn_dB = Convert.ToDouble(values[0]);
                            settings.CueOut_dB = Convert.ToDouble(values[1]);
                            player1.CueIn_dB = player2.CueIn_dB = settings.CueIn_dB;
                            player1.CueOut_dB = player2.CueOut_dB = settings.CueOut_dB;
                            break;
                        case "Splitter":
                            zeile = zeile.Remove(0, 9);
                            // The same number sets both the live splitter position and the stored
                            // tree width.
                            splitContainer1.SplitterDistance = Convert.ToInt32(zeile);
                            settings.TreeViewWidth = Convert.ToInt32(zeile);
                            break;
                        case "SplitterArchiv":
                            zeile = zeile.Remove(0, 15);
                            splitContainer2.SplitterDistance = Convert.ToInt32(zeile);
                            settings.ArchivWidth = Convert.ToInt32(zeile);
                            break;
                        case "SplitterCover":
                            zeile = zeile.Remove(0, 14);
                            Debug.Print("Read Config (Splitter): " + zeile);
                            settings.SplitterCover = Convert.ToInt32(zeile);
                            break;
                        case "SelectSearch":
                            zeile = zeile.Remove(0, 13);
                            settings.SelectSearchField = Convert.ToBoolean(zeile);
                            break;
                        case "ShowWave":
                            zeile = zeile.Remove(0, 9);
                            settings.ShowWaveForm = Convert.ToBoolean(zeile);
                            break;
                        case "FadeStart":
                            zeile = zeile.Remove(0, 10);
                            settings.StartPlayAtFadeIn = Convert.ToBoolean(zeile);
                            // The menu item is given the _08 resource image only when the flag is
                            // true; a false value leaves the item's image untouched.
                            if (settings.StartPlayAtFadeIn) startePlayerBeiFadeInToolStripMenuItem.Image = global::DigiJay.Properties.Resources._08;
                            break;
                        case "Percent":
                            settings.SetPlayedAfterPercent = Convert.ToInt32(zeile.Remove(0, 8));
                            break;
                        case "GROSS":
                            settings.toUpper = Convert.ToBoolean(zeile.Remove(0, 6));
                            break;
                        case "Playsave":
                            settings.SaveAfterAsk = Convert.ToBoolean(zeile.Remove(0, 9));
                            break;
                        case "LastMidi":
                            settings.LastMidi = zeile.Remove(0, 9);
                            break;
                        case "SortString":
                            settings.DefaultSortString = zeile.Remove(0, 11);
                            break;
                        case "Braketime":
                            settings.BreakTime = Double.Parse(zeile.Remove(0, 10));
                            break;
                        case "Talklevel":
                            settings.TalkLevel = Int32.Parse(zeile.Remove(0, 10));
                            break;

                        case "RemainToWarn":
                            settings.RemainingToWarn = Int32.Parse(zeile.Remove(0, 13));
                            break;
                        case "NoCoverPic":
                            settings.NoCoverPic = zeile.Remove(0, 11);
                            // The picture is loaded only when a path is given and the file exists.
                            // If the image cannot be read, NoCoverImg becomes null instead of
                            // throwing.
                            if (!String.IsNullOrEmpty(settings.NoCoverPic)) if (File.Exists(settings.NoCoverPic))
                                {
                                    try
                                    {
                                        NoCoverImg = Image.FromFile(settings.NoCoverPic);
                                    }
                                    catch { NoCoverImg = null; }
                                }
                            break;
                        case "ASIO":
                            bool AsioIst = bool.Parse(zeile.Remove(0, 5));
                            settings.ASIO = AsioIst;
                            // Enabling ASIO here resets Bass and starts it through InitAISO.
                            // Whether the Devices branch above re-initialises for ASIO depends on
                            // this line having appeared earlier in the file.
                            if (AsioIst)
                            {
                                audio.ResetBass();
                                audio.InitAISO();
                            }
                            break;
                        case "Font":
                            zeile = zeile.Remove(0, 5);
                            if(zeile.Contains(";")) {
                                string[] font = zeile.Split(';');
                                // The expected form is name;size;style, for example
                                // "Arial;10;Bold". The style must parse as a FontStyle name, and
                                // any other field count leaves settings.Font unchanged.
                                if (font.Length == 3)
                                {
                                    String fontname = font[0];
                                    float fontsize = float.Parse(font[1]);
                                    FontStyle style = (FontStyle)Enum.Parse(typeof(FontStyle), font[2]);
                                    
                                    settings.Font = new Font(fontname, fontsize, style);
                                }
                                
                            }
                            break;
                        case "Hook":

                            zeile = zeile.Remove(0, 5);
                            settings.ActiveHook = Convert.ToBoolean(zeile);
                            if (settings.ActiveHook) tastatursteuerungToolStripMenuItem.Image = global::DigiJay.Properties.Resources._08;
                            break;
                        case "SWMixer":
                            zeile = zeile.Remove(0, 8);
                            player1.SoftwareMixer = player2.SoftwareMixer = playerMon.SoftwareMixer = Convert.ToBoolean(zeile);
                            break;
                        case "WFStyle":
                            zeile = zeile.Remove(0, 8);
                            settings.WaveformStyle = Convert.ToInt32(zeile);
                            // The waveform style is applied by clicking the matching menu item, so
                            // its click handler runs as if the user had chosen it; style 1 selects
                            // the centred item, and any other value selects the halved one.
                            if (settings.WaveformStyle == 1) zentriertToolStripMenuItem.PerformClick();
                            else halbiertToolStripMenuItem.PerformClick();
                            break;
                        case "ShowCover":
                            zeile = zeile.Remove(0, 10);
                            // Only the exact text "True" shows the _08 image; any other value
                            // clears it.
                            if (zeile == "True")
                            {
                                zeigeCoverToolStripMenuItem.Image = global::DigiJay.Properties.Resources._08;
                            }
                            else
                            {
                                zeigeCoverToolStripMenuItem.Image = null;
                            }
                            break;
                        case "StreamFile":
                            zeile = zeile.Remove(0, 11);
                            settings.StreamInfoFile = zeile;
                            break;
                        case "ColorScheme":
                            // The prefix is stripped but the value is not applied anywhere.
                            zeile = zeile.Remove(0, 12);
                            break;
                        case "EditLocation":
                            zeile = zeile.Remove(0, 13);
                            // These two keys use commas rather than semicolons; for example,
                            // "EditLocation:100,200" gives Point(100, 200).
                            string[] points = zeile.Split(',');
                            EditLocation = new Point(int.Parse(points[0]), int.Parse(points[1]));
                            break;
                        case "EditSize":
                            zeile = zeile.Remove(0, 9);
                            string[] size = zeile.Split(',');
                            EditSize = new Size(int.Parse(size[0]), int.Parse(size[1]));
                            break;
                        case "Tooltip":
                            zeile = zeile.Remove(0, 8);
                            // Tooltips are turned on by clicking the menu item, so a false value
                            // performs no click and leaves the current state as it is.
                            if (zeile == "True") zeigeTooltipsToolStripMenuItem.PerformClick();
                            break;
                        case "CoverArchiv":
                            zeile = zeile.Remove(0, 12);
                            settings.LoadCover = Convert.ToBoolean(zeile);
                            break;
                    }

                }
                // Runs after every config line has been applied, so the tree is built with the
                // final settings.
                LoadPlaylistTree();

                // The players receive the settings object only after all lines have been read.
                // Values changed in settings during parsing are therefore visible to them from
                // this point on.
                player1.Settings = settings;
                player2.Settings = settings;
                playerMon.Settings = settings;
                playerControl1.CheckMonitorPlayer();
                playerControl2.CheckMonitorPlayer();
                // The mixer is created after the players' devices, the SWMixer flag and the ASIO
                // state have been set from the file.
                audio.CreateMixer();



                if (File.Exists(settings.Savedir + "PLAY.xml"))
                {
                    playliste.loadPlayList(settings.Savedir + "PLAY.xml");
                    DataTable filesPlaylist = playliste.getPlayTable();
                    string FilesNotFound = string.Empty;
                    // Select() returns the rows up front. Every row whose file is missing is
                    // collected for one message and removed from the PLAY group by its path.
                    foreach (DataRow dr in filesPlaylist.Select())
                    {
                        if (!File.Exists(dr["File"].ToString()))
                        {
                            FilesNotFound += dr["File"] + "\n";
                            playliste.deletefromFilelist("PLAY", new string[] { dr["File"].ToString() });
                        }
                    }
                    if (FilesNotFound != string.Empty)
                    {
                        KryptonMessageBox.Show("Folgende Files konnten nicht geladen werden:\n" + FilesNotFound);
                    }
                    // With at least two rows, the first two entries are preloaded into deck 1 and
                    // deck 2, and BPM analysis follows the AnalyseBPM setting. Each file is
                    // checked again before loading, and a missing file only produces a message.
                    if (filesPlaylist.Rows.Count >= 2)
                    {
                        if (File.Exists(filesPlaylist.Rows[0]["File"].ToString()))
                            player1.loadFile(filesPlaylist.Rows[0]["File"].ToString(), settings.AnalyseBPM);
                        else
                            KryptonMessageBox.Show("Das File: " + filesPlaylist.Rows[0]["File"] + "\nkonnte existiert nicht und konnte nicht geladen werden!");
                        if (File.Exists(filesPlaylist.Rows[1]["File"].ToString()))
                            player2.loadFile(filesPlaylist.Rows[1]["File"].ToString(), settings.AnalyseBPM);
                        else
                             KryptonMessageBox.Show("Das File: " + filesPlaylist.Rows[1]["File"] + "\nkonnte existiert nicht und konnte nicht geladen werden!");
                    }
                }
                else playliste.addGroup("PLAY", false);
                stream.Close();

                if (File.Exists(settings.Savedir + "Digijay_CueList.xml"))
                {
                    // The cue list is optional and is loaded only when its file is present.
                    cuelist.Load(settings.Savedir + "Digijay_CueList.xml");
                }
                // Both decks' player modes are set once more after everything is loaded, so a
                // Denon line read earlier affects both controls.
                playerControl2.SetPlayerMode();
                playerControl1.SetPlayerMode();
                // Deck 2's tempo trackbar is put at the middle of its range; for example, a
                // Maximum of 200 gives a value of 100.
                playerControl2.TbTempo.Value = playerControl2.TbTempo.Maximum / 2;
            }
            else
            {
                // Without config.ini, defaults are applied. The groups, design, colours, MIDI
                // device and notes restored above are not touched.
                setSettingsDefault(true);
            }
        }
    }
}
