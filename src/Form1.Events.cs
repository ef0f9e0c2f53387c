/*
 * Event handlers and helpers for a main window with two players, a file grid, a playlist grid and
 * two tree views. They respond to drags, menu clicks, buttons, tree selections and resizes, and
 * hand the work to the shared file list (dateiliste), the playlist (playliste), player1/player2
 * and the settings object. Slow jobs run on new threads after the UI thread has read what they
 * need from the grids: adding many files, writing ratings and refreshing the grid. Two handlers
 * add a temporary group, bind grids to it, do their work and then delete the group, so each add
 * needs its matching delete. Playlist tree nodes keep the list's file path in Name and its caption
 * in Text.
 */
#region USING STEMENTS

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using Un4seen.Bass;
using System.Threading;
using Un4seen.Bass.AddOn.Mix;
using System.Drawing;
using System.Media;
using System.Reflection;
using System.Diagnostics;
using System.Linq;
using ComponentFactory.Krypton.Toolkit;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;




#endregion

namespace DigiJay
{
    public partial class Form1 : ComponentFactory.Krypton.Toolkit.KryptonForm
    {


        #region DataGridView Events

        /// <summary>
        /// Begins a drag only while the left button is held and an earlier hit test (playlistHit)
        /// found a data row. Header and out-of-grid hits have RowIndex below zero and are ignored.
        /// </summary>
        private void dGVplaylist_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (playlistHit != null)
                {
                    if (playlistHit.RowIndex >= 0)
                    {
                        Debug.Print("Start Drag n Drop Playlist");
                        var file = dGVplaylist.Rows[playlistHit.RowIndex].Cells["File"].Value.ToString();
                        // A track that is already loaded in either player is not dragged. Instead,
                        // multi-select is turned off for the playlist grid.
                        if (file == player1.Filename || file == player2.Filename)
                        {
                            dGVplaylist.MultiSelect = false;
                        }
                        else
                        {
                            if (file != null)
                            {
                                // Turns on dropping for both player picture boxes just before the
                                // drag, so that either deck can take the path being moved.
                                pbPlayer1.AllowDrop = pbPlayer2.AllowDrop = true;
                                dGVplaylist.DoDragDrop(file, DragDropEffects.Move);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region Funktionen

        /// <summary>
        /// Creates the MIDI controller object on first use and wires its four message events, then
        /// opens the settings dialog with that object.
        /// </summary>
        private void controllerToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (midi == null)
            {
                midi = new DigiJayMidi();

                midi.OnButtonMessageRecived += midi_OnButtonMessageRecived;
                midi.OnControlMessageRecived += midi_OnControlMessageRecived;
                midi.OnWheelMessageRecived += midi_OnWheelMessageRecived;
                midi.OnEndlessMessageRecived += midi_OnEndlessMessageRecived;
            }

            ControllerSettings cs = new ControllerSettings(midi);
            try
            {
                if (cs.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Removing and then re-adding each handler leaves exactly one subscription per
                    // event, however many times the dialog is confirmed.
                    midi.OnButtonMessageRecived -= midi_OnButtonMessageRecived;
                    midi.OnControlMessageRecived -= midi_OnControlMessageRecived;
                    midi.OnWheelMessageRecived -= midi_OnWheelMessageRecived;
                    midi.OnEndlessMessageRecived -= midi_OnEndlessMessageRecived;

                    midi.OnButtonMessageRecived += midi_OnButtonMessageRecived;
                    midi.OnControlMessageRecived += midi_OnControlMessageRecived;
                    midi.OnWheelMessageRecived += midi_OnWheelMessageRecived;
                    midi.OnEndlessMessageRecived += midi_OnEndlessMessageRecived;
                }
            }
            catch
            {
                // If the dialog throws, the controller is dropped, so the next click builds a new
                // one and subscribes to it again.
                midi = null;
            }
        }
        /// <summary>
        /// Schreibt den Controller serialisiert
        /// </summary>
        public void SerializeMidi()
        {

            // Binärformatierer erstellen
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            //einen Steam erstellen
            FileStream fs = new FileStream(settings.Savedir + "LastMidiSettings.mapp", FileMode.Create);
            // FileMode.Create overwrites any earlier mapping file. Savedir is joined by plain
            // concatenation, so it must already end with a path separator.
            bf.Serialize(fs, midi);
            fs.Close();
        }
        private void button1_Click(object sender, EventArgs e)
        {
        }
        #region Eventhandler

        /// <summary>
        /// Saves the grid's current sort expression as the default and applies it to all groups
        /// straight away.
        /// </summary>
        private void aktuelleSortierungAlsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            settings.DefaultSortString = dateiliste.Sortstring;
            dateiliste.SortAll();
        }

        #endregion

        #region MouseEvents

        /// <summary>
        /// Acts on a double click only (Clicks == 2). A single press does nothing.
        /// </summary>
        private void btAddAll_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks == 2)
            {
                AddAll();
            }
        }

        #endregion


        #region methoden
        /// <summary>
        /// Can be called from any thread: off the UI thread it re-queues itself with BeginInvoke,
        /// so the grid is only read on the UI thread.
        /// </summary>
        private void AddAll()
        {

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(AddAll));
            }
            else
            {
                // Builds one row per grid row, holding the File column in slot 0 and the PL1
                // column in slot 1. Length / 2 gives back the row count, e.g. 40 rows make 80
                // cells, so the loop runs 40 times.
                var files = new string[dGVdateilist.Rows.Count, 2];

                for (int i = 0; i < files.Length / 2; i++)
                {
                    files[i, 0] = dGVdateilist.Rows[i].Cells["File"].Value.ToString();
                    files[i, 1] = dGVdateilist.Rows[i].Cells["PL1"].Value.ToString();
                }
                // Stores the playlist's row count from before the background add starts.
                posneu = dGVplaylist.Rows.Count;

                Thread addThread = new Thread(new ParameterizedThreadStart(AddToPlaylist));
                addThread.Start(files);

                // The button stays disabled after the worker thread has been started; it is not
                // re-enabled in this handler.
                btAddAll.Enabled = false;
            }
        }


        #endregion

        /// <summary>
        /// Maps the menu item's Tag (0 to 10) onto 0 to 255 with Math.Round, which rounds halves to
        /// even by default: 10 gives 255, 5 gives 127.5 and then 128, 3 gives 76.5 and then 76.
        /// Read-only files are skipped without a message.
        /// </summary>
        private void rate10_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolstrip = sender as ToolStripMenuItem;
            double value = Double.Parse(toolstrip.Tag.ToString());

            int rate_int = Convert.ToInt32(Math.Round((255 / 10.0) * value, 0));
            var songpath = dGVdateilist.SelectedRows[0].Cells["File"].Value.ToString();
            FileInfo fi = new FileInfo(songpath);
            if (!fi.IsReadOnly)
            {
                var tag = new MP3TAG(songpath, settings);

                try
                {
                    // Setting Rating can throw while the file is open elsewhere. The user is told,
                    // and the code after the catch still runs.
                    tag.Rating = rate_int;
                }
                catch (Exception)
                {
                    KryptonMessageBox.Show("Rating konnte nicht geschrieben werden, da das File gerade geladen oder von einem anderen Programm verwendet wird!");
                }

                // The rating is written on its own thread through a Hashtable keyed "Rate" and
                // "file". A second thread refreshes the grid, and the order of the two threads is
                // not fixed.
                Thread tagthread = new Thread(new ParameterizedThreadStart(delegate(object o)
                {
                    Hashtable ha = new Hashtable();
                    ha.Add("Rate", tag.Rating);
                    ha.Add("file", tag.filename);
                    Threading.WriteRating(ha);
                }));
                tagthread.Start();

                Thread refr = new Thread(new ParameterizedThreadStart(delegate(object o)
                {
                    RefreshTheGridThread(true);
                }));
                refr.Start();
            }
        }
        private void kCheckButtonTalk_Click(object sender, EventArgs e)
        {
            Talk();
        }
        /// <summary>
        /// Follows the check state of the talk button: checked applies talk mode to both players,
        /// unchecked releases it on both.
        /// </summary>
        private void Talk()
        {
            if (kCheckButtonTalk.Checked)
            {
                player1.SetTalk();
                player2.SetTalk();
            }
            else
            {
                player1.ReleaseTalk();
                player2.ReleaseTalk();
            }
        }
        private void kCheckButtonBreak_Click(object sender, EventArgs e)
        {
            Break();
        }
        /// <summary>
        /// Checking Break fades out whichever player is active over BreakTime and stores the other
        /// player's number in fadetoplayer. The talk button is locked while the break lasts. If
        /// neither player is active, the check is undone at once.
        /// </summary>
        private void Break()
        {
            if (kCheckButtonBreak.Checked)
            {
                if (player1.Active)
                {
                    kCheckButtonTalk.Enabled = false;
                    fadetoplayer = 2;
                    player1.FadeAndStop(0, settings.BreakTime);
                }
                else if (player2.Active)
                {
                    kCheckButtonTalk.Enabled = false;
                    fadetoplayer = 1;
                    player2.FadeAndStop(0, settings.BreakTime);
                }
                else
                    kCheckButtonBreak.Checked = false;
            }
            else
            {
                // Unchecking starts the player stored in fadetoplayer. For example, a break taken
                // while player1 was active stored 2, so player2 plays. Any value other than 1
                // plays player2.
                if (fadetoplayer == 1)
                    player1.Play();
                else
                    player2.Play();

                kCheckButtonTalk.Enabled = true;
            }
        }

        /// <summary>
        /// Gives the hovered button the keyboard focus and repaints the fade picture box.
        /// </summary>
        private void kCheckButtonTalk_MouseEnter(object sender, EventArgs e)
        {
            kCheckButtonTalk.Focus();
            pBfade.Invalidate();
        }

        private void kCheckButtonBreak_MouseEnter(object sender, EventArgs e)
        {
            kCheckButtonBreak.Focus();
            pBfade.Invalidate();
        }

        /// <summary>
        /// Works like rate10_Click, but takes the song from the first selected playlist row instead
        /// of the file grid.
        /// </summary>
        private void toolStripMenuItem16_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolstrip = sender as ToolStripMenuItem;
            double value = Double.Parse(toolstrip.Tag.ToString());

            int rate_int = Convert.ToInt32(Math.Round((255 / 10.0) * value, 0));
            var songpath = dGVplaylist.SelectedRows[0].Cells["File"].Value.ToString();
            FileInfo fi = new FileInfo(songpath);

            if (!fi.IsReadOnly)
            {
                var tag = new MP3TAG(songpath, settings);

                try
                {
                    tag.Rating = rate_int;
                }
                catch (Exception)
                {
                    KryptonMessageBox.Show("Rating konnte nicht geschrieben werden, da das File gerade geladen oder von einem anderen Programm verwendet wird!");
                }

                Thread tagthread = new Thread(new ParameterizedThreadStart(delegate(object o)
                {
                    Hashtable ha = new Hashtable();
                    ha.Add("Rate", tag.Rating);
                    ha.Add("file", tag.filename);
                    Threading.WriteRating(ha);
                }));
                tagthread.Start();

                Thread refr = new Thread(new ParameterizedThreadStart(delegate(object o)
                {
                    RefreshTheGridThread(true);
                }));
                refr.Start();
            }
        }


        /// <summary>
        /// The group captioned "SUCHE" cannot take files. Otherwise the chosen folder is remembered
        /// in settings.Soundpath and loaded into groupname.
        /// </summary>
        private void ordnerHinzufügenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode.Text == "SUCHE")
            {
                KryptonMessageBox.Show("Dieser Gruppe können keine Dateien hinzugefügt werden!\nLegen Sie eine neue Gruppe an.");
                return;
            }

            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = settings.Soundpath;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                pfad = fbd.SelectedPath;
                settings.Soundpath = fbd.SelectedPath;
            }
            else
                return;

            // A temporary helper group is created and bound to the file grid while the Loading
            // dialog runs. It is removed straight after the dialog closes.
            dateiliste.addGroup("sjhlhfklhsfklhsfkhfksdhfksdnfdjkhfksdfjhsdfhskdhfksdhfkdshfksfkdshfdjshf", true);
            dGVdateilist.DataSource = dateiliste.getFileDataView("sjhlhfklhsfklhsfkhfksdhfksdnfdjkhfksdfjhsdfhskdhfksdhfkdshfksfkdshfdjshf");
            Loading load = new Loading(pfad, groupname, dateiliste, settings);

            load.ShowDialog();   // auch nach einem Fehler (Cancel) die Hilfsgruppe wieder entfernen
            dateiliste.deleteGroup("sjhlhfklhsfklhsfkhfksdhfksdnfdjkhfksdfjhsdfhskdhfksdhfkdshfksfkdshfdjshf");
            RefreshGrid(0);
        }

        /// <summary>
        /// Reads tags for every selected file and adds them to the current group, then refreshes
        /// the grid and selects its first selected row again.
        /// </summary>
        private void fileHinufügenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode.Text == "SUCHE")
            {
                KryptonMessageBox.Show("Dieser Gruppe kann man keine Dateien hinzufügen!\nLegen Sie eine neue Gruppe an.");
                return;
            }

            OpenFileDialog of = new OpenFileDialog();
            of.InitialDirectory = settings.Soundpath;
            of.Multiselect = true;
            // The filter lists the fixed extensions plus the ones BassAac reports for its
            // supported streams, and also offers an all-files entry.
            of.Filter = "Unterstütze File|*.mp3; *.mp2; *.ogg; *.wma; *.wav; *.mpc; *.flac; " + Un4seen.Bass.AddOn.Aac.BassAac.SupportedStreamExtensions + "|Alle Files | *.*";


            if (of.ShowDialog() == DialogResult.OK)
            {
                string[] dateien = of.FileNames;
                for (int i = 0; i < of.FileNames.Length; i++)
                {
                    // Each file is read into the shared TAG field before it is added, so after the
                    // loop TAG holds the last selected file.
                    TAG = new MP3TAG(dateien[i], settings);
                    dateiliste.addtoFileList(TAG, groupname);
                }

                RefreshGrid(0);
                dGVdateilist.SelectedRows[0].Selected = true;
            }
        }
        private void playerAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Load_to_P1();
        }

        private void playerBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Load_to_P2();
        }
        private void toolStripMenuItem27_Click(object sender, EventArgs e)
        {
            Load_to_P1();
        }

        private void toolStripMenuItem28_Click(object sender, EventArgs e)
        {
            Load_to_P2();
        }

        /// <summary>
        /// Each playlist file is marked as out of the playlist in the file list before the playlist
        /// is cleared, so both lists agree. The validation refresh at the end runs even if the user
        /// answers No.
        /// </summary>
        private void toolStripMenuItem29_Click(object sender, EventArgs e)
        {
            if (KryptonMessageBox.Show("Wirklich alle löschen?", "Frage", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                DataTable dt = playliste.getPlayTable();
                foreach (DataRow dr in dt.Rows)
                {
                    dateiliste.setOutofPlaylist(dr["File"].ToString());
                }
                playliste.ClearPlaylist();
            }
            dGVplaylist_CellValidated(null, null);

        }

        /// <summary>
        /// Deletes every selected playlist row and marks each selected file as out of the playlist
        /// in the file list.
        /// </summary>
        private void toolStripMenuItem30_Click(object sender, EventArgs e)
        {


            int[] rows = new int[dGVplaylist.SelectedRows.Count];
            string[] file = new string[rows.Length];

            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = dGVplaylist.SelectedRows[i].Index;
                file[i] = dGVplaylist.SelectedRows[i].Cells["File"].Value.ToString();
            }

            // Row indexes are deleted from highest to lowest so that earlier deletions do not
            // shift the rows still to be deleted. For selected rows 2 and 5, row 5 goes first;
            // going in ascending order, deleting 2 would turn row 5 into row 4.
            Array.Sort(rows);
            Array.Reverse(rows);

            for (int i = 0; i < rows.Length; i++)
            {
                playliste.deletefromPlayList(rows[i]);
                dateiliste.setOutofPlaylist(file[i]);
            }

            dGVplaylist_CellValidated(null, null);

        }

        private void toolStripMenuItem31_Click(object sender, EventArgs e)
        {
            if (dGVplaylist.SelectedRows.Count > 0)
            {
                var filename = dGVplaylist.SelectedRows[0].Cells["File"].Value.ToString();
                OpenEditWindow(filename);
            }
        }
        /// <summary>
        /// Opens the tag editor at the last saved size and position. On OK it reads the tag back
        /// from disk and pushes it into both the file list and the playlist, then saves the
        /// editor's bounds for the next opening.
        /// </summary>
        private void OpenEditWindow(string file)
        {
            if (File.Exists(file))
            {
                EditSong edit = new EditSong(file,settings, EditSize, EditLocation);
                if (edit.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    var tag = new MP3TAG(edit.MP3TAG.filename, settings);

                    dateiliste.UpdateTag(tag);
                    playliste.UpdateTag(tag);

                    EditLocation = edit.Location;
                    EditSize = edit.Size;
                }
            }
            else
                KryptonMessageBox.Show("File nicht merh vorhanden!");
        }

        /// <summary>
        /// Reverses player1's direction while the button is held; MouseUp sets it back.
        /// </summary>
        private void button1_MouseDown(object sender, MouseEventArgs e)
        {
            player1.changeDirection(true);
        }

        private void button1_MouseUp(object sender, MouseEventArgs e)
        {
            player1.changeDirection(false);
        }



        /// <summary>
        /// Saves the current group tree to a temporary XML file in Savedir, which the Loading
        /// dialog uses during the import. On OK the tree is rebuilt from that file and node colours
        /// are put back from colordict.
        /// </summary>
        private void importHDDToolStripMenuItem_Click(object sender, EventArgs e)
        {

            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = settings.Soundpath;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                string temptreestring = settings.Savedir + "--HDD_Import--";
                TreeSave.XmlHandler tree = new TreeSave.XmlHandler();
                tree.TreeViewToXml(treeView1, temptreestring);

                Loading load = new Loading(fbd.SelectedPath, dateiliste, temptreestring, settings);

                if (load.ShowDialog() == DialogResult.OK)
                {
                    TreeSave.XmlHandler t = new TreeSave.XmlHandler();
                    t.XmlToTreeView(temptreestring, treeView1);
                    if (colordict != null)
                    {
                        foreach (var s in colordict.Keys)
                        {
                            // A colour is applied only when exactly one node anywhere in the tree
                            // has that name; names matching no node or several nodes are skipped.
                            TreeNode[] found = treeView1.Nodes.Find(s, true);
                            if (found.Length == 1)
                                found[0].ForeColor = colordict[s];
                        }
                    }
                    File.Delete(temptreestring);
                }
            }
        }
        /// <summary>
        /// Walks the tree depth first and records every node whose fore colour differs from opaque
        /// white. Node names must be unique, because Dictionary.Add throws on a duplicate key.
        /// </summary>
        private void GetTreeColors(TreeNode node, Dictionary<string, Color> dict)
        {
            if (node.ForeColor != Color.FromArgb(255, Color.White))
                dict.Add(node.Name, node.ForeColor);

            foreach (TreeNode n in node.Nodes)
            {
                GetTreeColors(n, dict);
            }

        }
        /// <summary>
        /// Toggles a control with a window animation: a visible control is animated out with
        /// AW_HIDE, a hidden one in with AW_ACTIVATE. Visible is then set to the opposite of its
        /// old value.
        /// </summary>
        public static void AnimateWindow(Control pControl, int dwTimeInMilliSeconds, AnimateWindowStyle dwFlags)
        {
            var visible = !pControl.Visible; // Visible-Status des Controls merken (Opening = True / Close = False)
            int value = (int)dwFlags;
            if (pControl.Visible)
            {
                value = value | (int)AnimateWindowStyle.AW_HIDE;
            }
            else
            {
                value = value | (int)AnimateWindowStyle.AW_ACTIVATE;
            }
            // The return value of the native call (non-zero on success) is stored but not used;
            // Visible is set either way.
            bool ret = (AnimateWindow(pControl.Handle, dwTimeInMilliSeconds, value) != 0);  // Animation ausführen
            pControl.Visible = visible;            // Visible-Status wieder herstellen
            if (pControl.Visible)
            {
                pControl.Refresh();    // falls Opening neu zeichnen
            }
        }
        // Move focus to dummy textbox
        private void kCheckButtonTalk_MouseLeave_1(object sender, EventArgs e)
        {
            tBDummy.Focus();
            pBfade.Invalidate();
        }
        /// <summary>
        /// Centres the fade group over the first wave group and sizes both cover boxes from the
        /// space left on each side.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            int x = kgroupWave_play1.Location.X + kgroupWave_play1.Width / 2 - kGrougFade.Width / 2;
            int y = kGrougFade.Location.Y;
            kGrougFade.Location = new System.Drawing.Point(x, y);
            int width;
            // Covers are shown only when more than 60 pixels are left over. Each cover gets half
            // of that space, up to 109. For example, 400 − 200 = 200 gives 100×100, while 500 −
            // 200 gives 150, which is capped at 109×109.
            if (kgroupWave_play1.Width - kGrougFade.Width > 60)
            {
                kGroupCover2.Visible = kGroupCover1.Visible = true;
                width = (kgroupWave_play1.Width - kGrougFade.Width) / 2;
                if (width < 109)
                {
                    kGroupCover1.Size = new System.Drawing.Size(width, width);
                    kGroupCover2.Size = new System.Drawing.Size(width, width);
                }
                else
                {
                    kGroupCover1.Size = new System.Drawing.Size(109, 109);
                    kGroupCover2.Size = new System.Drawing.Size(109, 109);
                }
            }
            else
            {
                kGroupCover2.Visible = kGroupCover1.Visible = false;
            }

            // The second cover is aligned to the right edge of the wave group. This uses its width
            // as just set, so the sizing has to come first.
            kGroupCover2.Location = new Point(kgroupWave_play1.Location.X + kgroupWave_play1.Width - kGroupCover2.Width, kGroupCover2.Location.Y);
            //Draw Border
            if (kgroupWave_play1.Width > kGrougFade.Width + 6)
                kGrougFade.StateCommon.Border.DrawBorders = PaletteDrawBorders.BottomLeftRight;
            else
                kGrougFade.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
            SetNoteButtonPos();
        }
        /// <summary>
        /// Once the user finishes resizing, self_dgv_init is reset and the form panel is repainted.
        /// </summary>
        private void Form1_ResizeEnd(object sender, EventArgs e)
        {
            self_dgv_init = false;
            FormPanel.Invalidate();
        }

        #region KButtons

        private void kButtonfade_MouseEnter(object sender, EventArgs e)
        {
            kButtonfade.Focus();
        }

        private void kButtonfade_MouseLeave(object sender, EventArgs e)
        {
            tBDummy.Focus();
        }
        #endregion


        private void kbtSettings_Click(object sender, EventArgs e)
        {
            cMSForm.Show(Control.MousePosition);
        }

        #region TreeView EventHandler

        /// <summary>
        /// Shows the selected saved list in the file grid. With nothing selected, the first node is
        /// selected first. Because the method can be called with null arguments, it reads only the
        /// tree's own state.
        /// </summary>
        private void treeviewLists_AfterSelect(object sender, TreeViewEventArgs e)
        {
            MP3List ml = new MP3List(settings);
            if (treeviewLists.SelectedNode == null)
            {
                if (treeviewLists.Nodes.Count > 0)
                    treeviewLists.SelectedNode = treeviewLists.Nodes[0];
            }

            if (treeviewLists.SelectedNode != null)
            {
                // The node named "played titles" shows the saveliste table. Any other node's Name
                // is treated as the path of a list file, which is loaded into a fresh MP3List.
                if (treeviewLists.SelectedNode.Name == "played titles")
                {
                    dGVdateilist.DataSource = saveliste.getPlayTable();
                }
                else
                {
                    if (File.Exists(treeviewLists.SelectedNode.Name))
                    {

                        ml.loadPlayList(treeviewLists.SelectedNode.Name);
                        dGVdateilist.DataSource = ml.getPlayTable();
                    }
                    else
                    {
                        KryptonMessageBox.Show("Die gewählte Playliste kann nicht geladen werden, da sie nicht mehr existiert!");
                    }
                }

            }
        }

        /// <summary>
        /// The Delete key removes the list file and then its node. If the file delete throws, the
        /// node stays and the error is shown.
        /// </summary>
        private void treeviewLists_KeyDown(object sender, KeyEventArgs e)
        {
            if (treeviewLists.SelectedNode != null)
            {
                if (e.KeyData == Keys.Delete)
                {
                    if (KryptonMessageBox.Show("Wollen Sie die Playliste\n\n" + treeviewLists.SelectedNode.Text + "\n\nwirklich löschen?", "Frage", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        try
                        {
                            File.Delete(treeviewLists.SelectedNode.Name);
                            treeviewLists.Nodes.Remove(treeviewLists.SelectedNode);
                        }
                        catch (Exception ge)
                        {
                            KryptonMessageBox.Show("Playliste konnte nicht gelöscht werden!\n\nFehlergrund: " + ge.ToString());

                        }
                    }
                }
            }
        }

        #endregion


        #region Notiz

        private void splitContainer2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            SetNoteButtonPos();
        }

        /// <summary>
        /// Shows or hides the notes group with the button, and writes the notes to notes.rtf in
        /// Savedir on every toggle.
        /// </summary>
        private void kcButtonNotiz_CheckedChanged(object sender, EventArgs e)
        {
            kGroupNotes.Visible = kcButtonNotiz.Checked;
            rtbNotes.SaveFile(settings.Savedir + "notes.rtf", RichTextBoxStreamType.RichText);
        }

        #endregion

        /// <summary>
        /// Switches the file grid between saved lists and groups. While lists are shown every
        /// column is made unsortable; when returning, columns sort automatically and the group view
        /// is reloaded.
        /// </summary>
        private void kcButtonLists_Click(object sender, EventArgs e)
        {
            if (kcButtonLists.Checked)
            {
                kGroupLists.Visible = kcButtonLists.Checked;
                kGroupLists.BringToFront();
                treeviewLists_AfterSelect(null, null);

                for (int i = 0; i < dGVdateilist.Columns.Count; i++)
                {
                    dGVdateilist.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            else
            {
                for (int i = 0; i < dGVdateilist.Columns.Count; i++)
                {
                    dGVdateilist.Columns[i].SortMode = DataGridViewColumnSortMode.Automatic;
                }

                kGroupLists.Visible = kcButtonLists.Checked;
                treeView1_AfterSelect(null, null);

            }

            // The "Nr." column is made unsortable in both modes.
            dGVdateilist.Columns["Nr."].SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {

            SetNoteButtonPos();
        }
        // Set the position of Notiz Button 
        private void SetNoteButtonPos()
        {
            int y = splitContainer2.SplitterDistance;
            kcButtonNotiz.Location = new Point(kgroupDateilist.Location.X + kgroupDateilist.Width - 1, 0);
            kcButtonNotiz.Height = y / 2;
            kcButtonWhish.Location = new Point(kgroupDateilist.Location.X + kgroupDateilist.Width - 1, y / 2);
            kcButtonWhish.Height = y / 2;
        }



        #region UpdateTimer Eventhandler
        /// <summary>
        /// Works as a one-shot timer: it refreshes the grid once and then stops until it is started
        /// again.
        /// </summary>
        private void timerRefreshGrid_Tick(object sender, EventArgs e)
        {
            RefreshGrid(0);
            timerRefreshGrid.Stop();
        }
        #endregion

        /// <summary>
        /// The add-file and add-folder entries are shown only when the saved-lists panel is hidden.
        /// </summary>
        private void cMSdgv_Opening(object sender, CancelEventArgs e)
        {

            fileHinufügenToolStripMenuItem.Visible = ordnerHinzufügenToolStripMenuItem.Visible = !kGroupLists.Visible;
        }
        #region Treeview MouseEventHandler
        // Reset Treeview-Drawtype
        private void treeView1_MouseLeave(object sender, EventArgs e)
        {
            treedrawtype = TreeDrawtype.None;
            treeView1.Invalidate();
        }

        #endregion
        #region DataGridViewContextMenü

        private void alsNächstesLadenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Load_to_Waitlist();
        }

        private void playlistNächstesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            loadafterthis();
        }

        /// <summary>
        /// For exactly one selected row, the file is removed from the "PLAY" list by path and added
        /// back with addtoPlayList using the argument 2.
        /// </summary>
        private void playlistNächstesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (dGVplaylist.SelectedRows.Count == 1)
            {
                var file = dGVplaylist.SelectedRows[0].Cells["File"].Value.ToString();
                var tag = new MP3TAG(file, settings);


                this.playliste.deletefromFilelist("PLAY", new string[] { file });
                playliste.addtoPlayList(tag, 2);
            }
        }
        #endregion
        #region ListViewContextmenu

        /// <summary>
        /// Renames a saved list by copying it to ListPath with the new name plus ".sml" and then
        /// deleting the old file. If the copy fails (for example because the target exists), the
        /// old file is kept. The tree is reloaded only when both steps succeed.
        /// </summary>
        private void toolStripMenuItem32_Click(object sender, EventArgs e)
        {
            if (treeviewLists.SelectedNode != null)
            {
                Umbenennen um = new Umbenennen(treeviewLists.SelectedNode.Text);
                if (um.ShowDialog() == DialogResult.OK)
                {
                    if (um.getName() != treeviewLists.SelectedNode.Text)
                    {
                        try
                        {
                            File.Copy(treeviewLists.SelectedNode.Name, settings.ListPath + um.getName() + ".sml");
                            File.Delete(treeviewLists.SelectedNode.Name);
                            LoadPlaylistTree();
                        }
                        catch (Exception x)
                        {
                            KryptonMessageBox.Show("Playliste konnte nicht komplett umbenannt werden!\n\nGrund: " + x.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the selected list's file after confirmation and reloads the tree. On failure the
        /// tree is left unchanged.
        /// </summary>
        private void toolStripMenuItem33_Click(object sender, EventArgs e)
        {
            if (treeviewLists.SelectedNode != null)
            {
                if (KryptonMessageBox.Show("Playliste wirklich löschen?", "Frage", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    try
                    {
                        File.Delete(treeviewLists.SelectedNode.Name);
                        LoadPlaylistTree();
                    }
                    catch (Exception x)
                    {
                        KryptonMessageBox.Show("Playliste konnte nicht gelöscht werden!\n\nGrund: " + x.ToString());
                    }
                }



            }
        }
        #endregion
        // Set Original Fonts
        private void SetFont()
        {
            // Both grids are bound to a temporary helper group while row and header heights
            // change, and the group is deleted once the grid has been refreshed.
            dateiliste.addGroup("lksjlökdsajfölkdsajflösajflökasjföalsfjlösajfölasjflöksjkgjfdölgi", true);
            dGVdateilist.DataSource = dateiliste.getFileDataView("lksjlökdsajfölkdsajflösajflökasjföalsfjlösajfölasjflöksjkgjfdölgi");
            dGVplaylist.DataSource = dateiliste.getFileDataView("lksjlökdsajfölkdsajflösajflökasjföalsfjlösajfölasjflöksjkgjfdölgi");
            DataGridViewRow r = dGVdateilist.RowTemplate;

            dGVplaylist.RowTemplate.Height = r.Height = Global.RowHeight;

            // Headers are two pixels taller than the rows, which use Global.RowHeight.
            dGVplaylist.ColumnHeadersHeight = dGVdateilist.ColumnHeadersHeight = Global.RowHeight + 2;
            Font f = kryptonPalette1.GetContentShortTextFont((PaletteContentStyle)26, PaletteState.Normal);
            Graphics g = Graphics.FromHwnd(treeView1.Handle);
            // The tree item height is taken from the measured height of "B" in the palette font,
            // rounded up and then reduced by one pixel.
            int fh = (int)Math.Ceiling(g.MeasureString("B", f).Height) - 1;
            g.Dispose();
            treeView1.ItemHeight = fh;
            treeviewLists.ItemHeight = fh;
            treeviewLists.Font = treeView1.Font = f;
            rtbNotes.Font = tbSuche.StateCommon.Content.Font;

            RefreshGrid(0);
            dateiliste.deleteGroup("lksjlökdsajfölkdsajflösajflökasjföalsfjlösajfölasjflöksjkgjfdölgi");
            kryptonPalette1.ResumeUpdates(true);
        }


        /// <summary>
        /// The trackbar works in tenths of a second: a value of 35 gives a fade time of 3.5 for
        /// both players.
        /// </summary>
        private void tBarFadetime_ValueChanged(object sender, EventArgs e)
        {
            fadetime = tBarFadetime.Value / 10.0;
            player1.Fadetime = player2.Fadetime = fadetime;
            pBfade.Invalidate();
        }

    }
    #endregion
}
