/*
 * Event handlers of the main form's partial class that connect its controls to the two players,
 * the monitor player, the wish list, the tree views and the settings object. Custom scroll bars
 * mirror the tree view's scroll state: tree events are queued through BeginInvoke into the bar
 * controls, and bar moves are pushed back into the tree. The wish list accepts drags of path
 * arrays or of single paths, reads tags via MP3TAG and keeps each item's full path in its Tag; it
 * can also start a drag of its own selected item. Many menu toggles use whether their Image is set
 * as their on/off state. The sync buttons match one deck's tempo to the other's BPM and arm the
 * other deck for beat sync.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Fx;
using Un4seen.Bass.AddOn.Mix;
using Un4seen.BassAsio;
using Un4seen.Bass.Misc;
using ComponentFactory.Krypton.Toolkit;
using MouseKeyboardLibrary;
namespace DigiJay
{
    public partial class Form1 : KryptonForm
    {
        #region scrollbars

        /// <summary>
        /// Forwards the tree's scroll state to the matching external bar. BeginInvoke queues the
        /// update on the UI thread, so it runs after this event returns. The values are passed in
        /// the order pos, min, max, smallchange, largechange, which differs from this handler's own
        /// parameter order.
        /// </summary>
        void treeView1_OnScrollBarPosChanged(object sender, bool vertical, int max, int min, int pos, int smallchange, int largechange)
        {
            if (vertical)
            {
                this.BeginInvoke(new DelScrollParams(tree1Vscroll.SetParams), new object[] { pos, min, max, smallchange, largechange });
            }
            else
            {
                this.BeginInvoke(new DelScrollParams(tree1Hscroll.SetParams), new object[] { pos, min, max, smallchange, largechange });
            }
        }

        void tree1Vscroll_Scroll(object sender, ScrollEventArgs e)
        {
            // The reverse direction of the handler above: each move of the external bar scrolls
            // the tree to the bar's current value.
            this.BeginInvoke(new DelegateIntValue(this.treeView1.SetVScroll), new object[] { this.tree1Vscroll.Value });
        }

        void tree1Hscroll_Scroll(object sender, ScrollEventArgs e)
        {
            this.BeginInvoke(new DelegateIntValue(this.treeView1.SetHScroll), new object[] { this.tree1Hscroll.Value });
        }

        /// <summary>
        /// Lays out both external bars inside the group panel whenever the tree reports a
        /// visibility change. Each bar is 17 pixels shorter while the other bar is visible, which
        /// leaves a corner square.
        /// </summary>
        void treeView1_OnScrollBarChanged(object sender, bool vertvisible, bool horizvisible)
        {
            if (horizvisible)
            {
                this.tree1Vscroll.Height = this.kGroubTree.Panel.Height - 17;
            }
            else
            {
                this.tree1Vscroll.Height = this.kGroubTree.Panel.Height;
            }

            if (vertvisible)
            {
                this.tree1Hscroll.Width = this.kGroubTree.Panel.Width - 17;
            }
            else
            {
                this.tree1Hscroll.Width = this.kGroubTree.Panel.Width;
            }

            // Pins the vertical bar to the right edge and the horizontal bar to the bottom edge;
            // for example, a 300 pixel wide panel with a 17 pixel bar puts the vertical bar at x =
            // 283.
            this.tree1Vscroll.Location = new Point(this.kGroubTree.Panel.Width - this.tree1Vscroll.Width, 0);
            this.tree1Hscroll.Location = new Point(0, this.kGroubTree.Panel.Height - this.tree1Hscroll.Height);

            // kryptonPanel1 is shown only when both bars are visible, which is the only case in
            // which the corner square exists.
            if (vertvisible && horizvisible)
                this.kryptonPanel1.Visible = true;
            else
                this.kryptonPanel1.Visible = false;

            this.tree1Vscroll.Visible = vertvisible;
            this.tree1Hscroll.Visible = horizvisible;
        }
        #endregion

        /// <summary>
        /// Adds dropped files to the wish list, using the effect chosen in listboxWish_DragEnter.
        /// Copy drops carry a string[,] whose rows hold a path in column 0 and a marker in column
        /// 1. Move drops carry a single path string. A file that no longer exists is reported by
        /// name and skipped.
        /// </summary>
        private void kcButtonWhish_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Effect == DragDropEffects.Copy)
            {
                if (e.Data.GetDataPresent(typeof(string[,])))
                {
                    string[,] dragfiles = (string[,])e.Data.GetData(typeof(string[,]));
                    // Length counts every cell, so dividing by 2 gives the row count of the
                    // two-column array; a 3x2 array has Length 6 and yields 3 iterations.
                    for (int i = 0; i < dragfiles.Length / 2; i++)
                    {
                        FileInfo f = new FileInfo(dragfiles[i, 0]);
                        if (!f.Exists)
                        {
                            ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(f.FullName + " existiert nicht!");
                            continue;
                        }
                        // TAG is a form field, and it is overwritten with each dropped file's tag.
                        TAG = new MP3TAG(dragfiles[i, 0], settings);
                        bool pl1 = false;
                        // A "!" in column 1 marks the entry, and marked entries get the _04 image.
                        if (dragfiles[i, 1] == "!")
                            pl1 = true;
                        KryptonListItem item = new KryptonListItem(TAG.Interpret + " - " + TAG.Titel);
                        if (pl1)
                            item.Image = global::DigiJay.Properties.Resources._04;
                        // The full path is kept in Tag; ListBox_MouseMove reads it back when this
                        // item is dragged out again.
                        item.Tag = f.FullName;
                        listboxWish.Items.Add(item);
                    }
                }
            }
            if (e.Effect == DragDropEffects.Move)
            {

                if (e.Data.GetDataPresent(typeof(string)))
                {

                    string place = (string)e.Data.GetData(typeof(string));
                    FileInfo f = new FileInfo(place);
                    if (!f.Exists)
                    {
                        ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(f.FullName + " existiert nicht!");
                        // A Move drop carries only one path, so returning here ends the whole
                        // drop.
                        return;
                    }
                    TAG = new MP3TAG(place, settings);


                    KryptonListItem item = new KryptonListItem(TAG.Interpret + " - " + TAG.Titel);
                    item.Tag = f.FullName;
                    listboxWish.Items.Add(item);
                }
            }
        }

        private void kcButtonWhish_CheckedChanged(object sender, EventArgs e)
        {
            kgroupWish.Visible = kcButtonWhish.Checked;
        }

        private void listboxWish_DragEnter(object sender, DragEventArgs e)
        {
            // Compares the text form of the flags value: "Copy, Move" is what both flags together
            // print as, and it is paired with string[,] data. "Move" alone is paired with a single
            // string. Any other combination leaves e.Effect as it was.
            if (e.AllowedEffect.ToString() == "Copy, Move")
            {
                if (e.Data.GetDataPresent(typeof(string[,])))
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
            if (e.AllowedEffect.ToString() == "Move")
            {
                if (e.Data.GetDataPresent(typeof(string)))
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
        }
        /// <summary>
        /// Starts a drag of the selected wish-list item while the left button is held. It builds a
        /// one-row string[,] in the same layout that kcButtonWhish_DragDrop reads, with "!" in
        /// column 1 when the item carries an image.
        /// </summary>
        private void ListBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                KryptonListItem selected = listboxWish.SelectedItem as KryptonListItem;
                if (selected != null)
                {
                    string[,] dragfiles = new string[1, 2];
                    dragfiles[0, 0] = selected.Tag as string;
                    if (selected.Image != null)
                        dragfiles[0, 1] = "!";
                    listboxWish.DoDragDrop(dragfiles, DragDropEffects.Copy);
                }
            }
        }

        /// <summary>
        /// Delete removes the selected item. The null check skips the removal when nothing is
        /// selected, because SelectedIndex would then be -1.
        /// </summary>
        private void listboxWish_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                if (listboxWish.SelectedItem != null)
                    listboxWish.Items.RemoveAt(listboxWish.SelectedIndex);
            }
        }

        #region Navigationskontrolle

        /// <summary>
        /// Gives the fade-time trackbar focus while the pointer is over it, so input routed to the
        /// focused control reaches it. Focus goes back to tBDummy when the pointer leaves.
        /// </summary>
        private void tBarFadetime_MouseEnter(object sender, EventArgs e)
        {
            tBarFadetime.Focus();
        }

        private void tBarFadetime_MouseLeave(object sender, EventArgs e)
        {
            tBDummy.Focus();
        }
        #endregion

        #region Kontextmenu
        /// <summary>
        /// Adds every selected row of the file grid to the wish list, using its File and PL1 cells.
        /// Rows whose file is gone each raise a message, and the rest are still added.
        /// </summary>
        private void wishlistToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dGVdateilist.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dGVdateilist.SelectedRows)
                {
                    string path = row.Cells["File"].Value.ToString();

                    if (File.Exists(path))
                    {
                        MP3TAG tag = new MP3TAG(path, settings);

                        KryptonListItem item = new KryptonListItem(tag.Interpret + " - " + tag.Titel);
                        item.Tag = path;
                        // In this path a "!" in PL1 gets the _08 image.
                        if (row.Cells["PL1"].Value.ToString() == "!")
                            item.Image = global::DigiJay.Properties.Resources._08;


                        listboxWish.Items.Add(item);
                    }
                    else
                        ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show("Das File existiert nicht mehr!");
                }
            }
        }

        /// <summary>
        /// Menu items 34 to 37 each hand the current selection to one of the form's loading
        /// routines.
        /// </summary>
        private void toolStripMenuItem34_Click(object sender, EventArgs e)
        {
            Load_to_P1();

        }

        private void toolStripMenuItem35_Click(object sender, EventArgs e)
        {

            Load_to_P2();

        }

        private void toolStripMenuItem36_Click(object sender, EventArgs e)
        {
            loadafterthis();
        }

        private void toolStripMenuItem37_Click(object sender, EventArgs e)
        {

            Load_to_Waitlist();
        }

        /// <summary>
        /// Context-menu counterpart of the Delete key in listboxWish_KeyDown.
        /// </summary>
        private void toolStripMenuItem38_Click(object sender, EventArgs e)
        {
            if (listboxWish.SelectedItem != null)
                listboxWish.Items.RemoveAt(listboxWish.SelectedIndex);
        }

        private void alleLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listboxWish.Items.Clear();
        }

        /// <summary>
        /// Writes playliste to the chosen M3U file, passing "PLAY" as the first argument.
        /// </summary>
        private void m3UExportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "M3U|*.m3u";
            if (save.ShowDialog() == DialogResult.OK)
                playliste.ExportM3U("PLAY", save.FileName);
        }

        /// <summary>
        /// The two waveform menu items act as a radio pair: the _08 image marks the active one.
        /// WaveformStyle 1 goes with beats drawn at the top, and 2 with beats drawn at the bottom.
        /// Both player controls then repaint their full waveform so the change shows at once.
        /// </summary>
        private void zentriertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zentriertToolStripMenuItem.Image = global::DigiJay.Properties.Resources._08;
            halbiertToolStripMenuItem.Image = null;
            settings.WaveformStyle = 1;
            player1.BeatDrawType = WaveForm.BEATDRAWTYPE.Top;
            player2.BeatDrawType = WaveForm.BEATDRAWTYPE.Top;
            playerControl2.InvalidateFullWave();
            playerControl1.InvalidateFullWave();
        }

        private void halbiertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            halbiertToolStripMenuItem.Image = global::DigiJay.Properties.Resources._08;
            zentriertToolStripMenuItem.Image = null;
            settings.WaveformStyle = 2;
            player1.BeatDrawType = WaveForm.BEATDRAWTYPE.Bottom;
            player2.BeatDrawType = WaveForm.BEATDRAWTYPE.Bottom;
            playerControl2.InvalidateFullWave();
            playerControl1.InvalidateFullWave();
        }

        /// <summary>
        /// Exports the list selected in treeviewLists. The node named "played titles" uses the
        /// in-memory saveliste. Any other node name is loaded into a fresh MP3List before export.
        /// </summary>
        private void m3UExportToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (treeviewLists.SelectedNode != null)
            {
                SaveFileDialog save = new SaveFileDialog();
                save.Filter = "M3U|*.m3u";
                if (save.ShowDialog() == DialogResult.OK)
                {
                    if (treeviewLists.SelectedNode.Name != "played titles")
                    {
                        MP3List liste = new MP3List(settings);
                        liste.loadPlayList(treeviewLists.SelectedNode.Name);
                        liste.ExportM3U("PLAY", save.FileName);
                    }
                    else
                    {
                        saveliste.ExportM3U("PLAY", save.FileName);
                    }
                }
            }
        }

        #endregion

        #region Bilder

        /// <summary>
        /// Replaces the substitute cover image. The old image is kept in oldpic so that cover boxes
        /// still showing it can be switched. Only boxes that are empty or showing oldpic get the
        /// new image, and oldpic is disposed after that. If Image.FromFile throws, img is null and
        /// the file is reported as invalid. Nothing in the settings changes in that case.
        /// </summary>
        private void ersatzBildAuswählenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "Bilder|*.jpg;*.png;*.gif";
            if (open.ShowDialog() == DialogResult.OK)
            {
                Image oldpic = NoCoverImg;
                Image img;
                try { img = Image.FromFile(open.FileName); }
                catch { img = null; }
                if (img != null)
                {
                    NoCoverImg = img;
                    settings.NoCoverPic = open.FileName;
                    if (pBoxCover1.Image == null || pBoxCover1.Image == oldpic)
                        pBoxCover1.Image = NoCoverImg;

                    if (pBoxCover2.Image == null || pBoxCover2.Image == oldpic)
                        pBoxCover2.Image = NoCoverImg;
                    if (oldpic != null)
                        oldpic.Dispose();
                }
                else
                {
                    ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show("Ungültiges File!");
                }
            }
        }

        /// <summary>
        /// Clears the substitute cover. Only boxes that currently show it are emptied; boxes
        /// showing a real cover keep it.
        /// </summary>
        private void ersatzBildZurüclSetzenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            settings.NoCoverPic = string.Empty;
            if (pBoxCover1.Image == NoCoverImg)
                pBoxCover1.Image = null;
            if (pBoxCover2.Image == NoCoverImg)
                pBoxCover2.Image = null;
            NoCoverImg = null;
        }
        #endregion
        #region Treeview

        /// <summary>
        /// Sets the selected node's text color. colordict is then rebuilt from scratch by walking
        /// every root node with GetTreeColors, so it reflects the current colors. The rebuild also
        /// runs when no node is selected.
        /// </summary>
        private void gruppenfarbeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ColorDialog color = new ColorDialog();
            if (color.ShowDialog() == DialogResult.OK)
            {
                if (treeView1.SelectedNode != null)
                    treeView1.SelectedNode.ForeColor = color.Color;
                colordict = new Dictionary<string, Color>();
                foreach (TreeNode n in treeView1.Nodes)
                {
                    GetTreeColors(n, colordict);
                }
            }
        }
        /// <summary>
        /// Copies the selected node's color to all of its descendants, then rebuilds colordict in
        /// the same way as the handler above.
        /// </summary>
        private void farbeFürAlleUntergruppenÜbernehmenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null && treeView1.Nodes.Count > 0)
            {
                SetTreeNodeColor(treeView1.SelectedNode.Nodes, treeView1.SelectedNode.ForeColor);
                colordict = new Dictionary<string, Color>();
                foreach (TreeNode n in treeView1.Nodes)
                {
                    GetTreeColors(n, colordict);
                }
            }
        }

        /// <summary>
        /// Recursive depth-first walk; the recursion depth equals the depth of the subtree.
        /// </summary>
        private void SetTreeNodeColor(TreeNodeCollection nodes, Color color)
        {
            foreach (TreeNode n in nodes)
            {
                n.ForeColor = color;
                if (n.Nodes.Count > 0)
                    SetTreeNodeColor(n.Nodes, color);
            }
        }
        #endregion

        /// <summary>
        /// Copies the files of the selected file-grid rows into the folder in brenntemp, asking for
        /// a folder first when needed. If that dialog is cancelled, the Directory.Exists check
        /// stops the copy. Existing files are overwritten, so two selected files with the same name
        /// leave only the one copied later. Each failure is reported, and the loop goes on.
        /// </summary>
        private void kopieNachBrenntempToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckBrenntemp();
            if (dGVdateilist.SelectedRows.Count > 0 && Directory.Exists(brenntemp))
            {
                for (int i = 0; i < dGVdateilist.SelectedRows.Count; i++)
                {
                    string path = dGVdateilist.SelectedRows[i].Cells["File"].Value.ToString();
                    try
                    {
                        FileInfo f = new FileInfo(path);
                        File.Copy(path, Path.Combine(brenntemp, f.Name), true);
                    }
                    catch
                    {
                        ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show("File :" + path + " konnte nicht kopiert werden! Evtl. besitzen Sie nicht die nötigen Berechtigungen.",
                        "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            }
        }

        /// <summary>
        /// Same copy as above, but for the rows selected in the playlist grid.
        /// </summary>
        private void kopiereNachBrenntempToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckBrenntemp();

            if (dGVplaylist.SelectedRows.Count > 0 && Directory.Exists(brenntemp))
            {
                for (int i = 0; i < dGVplaylist.SelectedRows.Count; i++)
                {
                    string path = dGVplaylist.SelectedRows[i].Cells["File"].Value.ToString();
                    try
                    {
                        FileInfo f = new FileInfo(path);
                        File.Copy(path, Path.Combine(brenntemp, f.Name), true);
                    }
                    catch
                    {
                        ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show("File :" + path + " konnte nicht kopiert werden! Evtl. besitzen Sie nicht die nötigen Berechtigungen.",
                        "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            }
        }


        /// <summary>
        /// Asks for a folder when brenntemp is empty or no longer exists. On cancel brenntemp keeps
        /// its value, which is why the callers test Directory.Exists again.
        /// </summary>
        private void CheckBrenntemp()
        {
            if (brenntemp == string.Empty || !Directory.Exists(brenntemp))
            {
                FolderBrowserDialog d = new FolderBrowserDialog();
                if (d.ShowDialog() == DialogResult.OK)
                    brenntemp = d.SelectedPath;
            }
        }

        /// <summary>
        /// Times a full garbage collection and shows the elapsed milliseconds in the title bar.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            GC.Collect();
            sw.Stop();
            this.Text = sw.ElapsedMilliseconds.ToString() + "ms";
        }

        /// <summary>
        /// Moves the monitor's track onto player 1. This happens only when the monitor has a file
        /// and either dropping onto a running deck is allowed or the deck is inactive. The track is
        /// added to the playlist, loaded (with BPM analysis if the settings enable it), and the
        /// monitor is stopped.
        /// </summary>
        private void toolStripMenuItem39_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(playerMon.Filename))
            {
                if (settings.AllowDropOnRunning || !player1.Active)
                {
                    MP3TAG tag = new MP3TAG(playerMon.Filename, settings);
                    AddToPlaylistExtra(tag, 0);
                    player1.loadFile(playerMon.Filename, settings.AnalyseBPM);
                    playerMon.Stop(0);


                }
            }
        }

        /// <summary>
        /// Mirror of the handler above for player 2.
        /// </summary>
        private void toolStripMenuItem40_Click(object sender, EventArgs e)
        {

            if (!string.IsNullOrEmpty(playerMon.Filename))
            {
                if (settings.AllowDropOnRunning || !player2.Active)
                {
                    MP3TAG tag = new MP3TAG(playerMon.Filename, settings);
                    AddToPlaylistExtra(tag, 0);
                    player2.loadFile(playerMon.Filename, settings.AnalyseBPM);
                    playerMon.Stop(0);

                }
            }
        }


        private void openAsioConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            audio.OpenConfig();

        }

        /// <summary>
        /// Sets deck 1's tempo, in percent, so that its BPM matches deck 2's. The tempo is reset
        /// first, then set. For example, 120 and 126 BPM give 100/120*126-100 = +5. If deck 1 is
        /// playing, deck 2 is then armed for beat sync.
        /// </summary>
        private void kbtSync1_MouseDown(object sender, MouseEventArgs e)
        {
            if (player1.Ready && player2.Ready)
            {
                if (player1.BPM != player2.BPM)
                {
                    playerControl1.ResetTempo();
                    float tempo = (100f / player1.BPM) * player2.BPM - 100;
                    playerControl1.SetTempo(tempo);
                }
                if (player1.Active)
                    player2.ArmForBeatSync();
            }
        }

        /// <summary>
        /// When one deck raises OnBeatSync, the other deck's SetBeatsyncPos is called; the two
        /// handlers form a crossed pair.
        /// </summary>
        private void player2_OnBeatSync(object sender, EventArgs e)
        {
            player1.SetBeatsyncPos();
        }

        private void player1_OnBeatSync(object sender, EventArgs e)
        {
            player2.SetBeatsyncPos();
        }

        /// <summary>
        /// Loads the tree saved under the key "--HDD_Import--" into treeView1 from XML.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            TreeSave.XmlHandler x = new TreeSave.XmlHandler();
            TreeView test = new TreeView();
            x.XmlToTreeView("--HDD_Import--", treeView1);
        }

        /// <summary>
        /// Toggles the keyboard hook and stores the choice in settings.ActiveHook. The IsStarted
        /// checks keep Start and Stop from running twice.
        /// </summary>
        private void tastatursteuerungToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tastatursteuerungToolStripMenuItem.Image == null)
            {
                tastatursteuerungToolStripMenuItem.Image = global::DigiJay.Properties.Resources._08;
                
                settings.ActiveHook = true;
                if (!hook.IsStarted)
                    hook.Start();
            }
            else
            {
                tastatursteuerungToolStripMenuItem.Image = null;
                settings.ActiveHook = false;
                if (hook.IsStarted)
                    hook.Stop();

            }
        }

        private void FormPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Repaints FormPanel every time the form paints.
        /// </summary>
        private void Form1_Paint(object sender, PaintEventArgs e)
        {
            FormPanel.Invalidate();
        }

        /// <summary>
        /// Shows the scroll value in the title bar.
        /// </summary>
        private void kryptonVScrollbar1_Scroll(object sender, ScrollEventArgs e)
        {
            this.Text = e.NewValue.ToString();
        }

        /// <summary>
        /// Shows or hides the cover group. On show, the stored splitter distance is restored. On
        /// hide, the current distance is read first, then the splitter is collapsed to Height - 23.
        /// Setting SplitterDistance raises SplitterMoved, which would store the collapsed value, so
        /// the value read earlier is written back afterwards.
        /// </summary>
        private void zeigeCoverToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (zeigeCoverToolStripMenuItem.Image == null)
            {
                kGroupCover.Visible = true;
                zeigeCoverToolStripMenuItem.Image = global::DigiJay.Properties.Resources._08;
                splitContainer3.SplitterDistance = settings.SplitterCover;
            }
            else
            {
                zeigeCoverToolStripMenuItem.Image = null;
                kGroupCover.Visible = false;
                int splitterCover = splitContainer3.SplitterDistance;
                splitContainer3.SplitterDistance = splitContainer3.Height - 23;
                settings.SplitterCover = splitterCover;
            }


        }

        /// <summary>
        /// Records every splitter move in settings.SplitterCover and writes the distance and height
        /// to the debug output.
        /// </summary>
        private void splitContainer3_SplitterMoved(object sender, SplitterEventArgs e)
        {
            Debug.Print("SplitterMoved: " + splitContainer3.SplitterDistance);
            Debug.Print("SplitterMax: " + splitContainer3.Height);
            settings.SplitterCover = splitContainer3.SplitterDistance;
        }

        /// <summary>
        /// Mirror of kbtSync1_MouseDown for deck 2: 128 and 120 BPM give 100/128*120-100 = -6.25.
        /// If deck 2 is playing, deck 1 is then armed.
        /// </summary>
        private void kbtSync2_MouseDown(object sender, MouseEventArgs e)
        {
            if (player1.Ready && player2.Ready)
            {
                if (player1.BPM != player2.BPM)
                {
                    playerControl2.ResetTempo();
                    float tempo = (100f / player2.BPM) * player1.BPM - 100;
                    playerControl2.SetTempo(tempo);
                }
                if (player2.Active)
                    player1.ArmForBeatSync();
            }

        }

        /// <summary>
        /// Turns the crossfader tooltip and the cell tooltips of both grids on or off together.
        /// </summary>
        private void zeigeTooltipsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (zeigeTooltipsToolStripMenuItem.Image == null)
            {
                zeigeTooltipsToolStripMenuItem.Image = global::DigiJay.Properties.Resources._08;
                tTipCross.Active = true;
                dGVplaylist.ShowCellToolTips = dGVdateilist.ShowCellToolTips = true;
            }
            else
            {
                zeigeTooltipsToolStripMenuItem.Image = null;
                tTipCross.Active = false;
                dGVplaylist.ShowCellToolTips = dGVdateilist.ShowCellToolTips = false;
            }

        }

        /// <summary>
        /// Shared by the fade-style menu items, each of which keeps its style number in Tag. If the
        /// Tag does not parse, TryParse sets fadestyle to 0. pBfade repaints with the new style.
        /// </summary>
        private void style1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                int.TryParse(item.Tag.ToString(), out fadestyle);
                pBfade.Invalidate();
            }
        }

        /// <summary>
        /// Opens the palette designer without blocking the form. Each property change reapplies
        /// fonts and colors and updates both players' waveform colors.
        /// </summary>
        private void farbenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Designer d = new Designer(kryptonPalette1);
            d.OnProbertyChanged += new EventHandler(designer_OnProbertyChanged);
            d.Show();
        }

        private void designer_OnProbertyChanged(object sender, EventArgs e)
        {
            SetFont();
            SetColors();
            player1.setWaveColor(Global.Wavecolor1);
            player2.setWaveColor(Global.Wavecolor2);
        }

        private void tbSuche_Enter(object sender, EventArgs e)
        {
            if (settings.SelectSearchField)
            {
                // BeginInvoke runs SelectAll after the Enter event is done, so input handling that
                // follows focusing does not undo the selection.
                this.BeginInvoke(new MethodInvoker(tbSuche.SelectAll));
            }
        }

        /// <summary>
        /// Gives focus back to the tree after the external bar has been used.
        /// </summary>
        private void tree1Vscroll_MouseUp(object sender, MouseEventArgs e)
        {
            this.treeView1.Focus();
        }

        /// <summary>
        /// Hands the work after a selection change to timerBild's Tick handler.
        /// </summary>
        private void dGVdateilist_SelectionChanged(object sender, EventArgs e)
        {
            timerBild.Start();
        }

        private void dGVplaylist_SelectionChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// An empty handler keeps DataGridView from showing its default error dialog when a cell
        /// value cannot be shown.
        /// </summary>
        private void dGVdateilist_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer's components container before the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
