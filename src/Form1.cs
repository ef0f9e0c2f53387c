/*
 * Partial Form1 handlers for the search box, the file and playlist grids, the waveform boxes, the
 * group tree, several menus and the crossfader. A search starts when Return is pressed in tbSuche.
 * It runs in a temporary group, and OnSearchFinished marshals setSearchBox back to the UI thread
 * to drop that group and switch groupname to "SUCHE". While a tree node or file rows are dragged,
 * DragOver works out a target path (NodeMap) and a marker style (treedrawtype). Paint draws that
 * marker, and DragDrop uses the same fields to reinsert the node or to copy or move files into the
 * group under the cursor. The self_dgv_init flag tells the column handlers to ignore changes while
 * the form itself is resizing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using DigiJayAsio;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib;

namespace DigiJay {
    public partial class Form1 : KryptonForm {
 
        #region Suche

        /// <summary>
        /// Any key resets the text colour and selects the root tree node, but only Return starts a
        /// search. For "BPM" and "Jahr" the text must parse as a double or contain "-" (for example
        /// "124" or "120-130"). Anything else, including empty text, goes through setSearchBox with
        /// no search run.
        /// </summary>
        private void tbSuche_KeyDown(object sender, KeyEventArgs e) {
            tbSuche.ForeColor = Color.White;
            treeView1.SelectedNode = treeView1.Nodes[0];
            if (e.KeyData == Keys.Return) {
                // groupname is set before addGroup so that RefreshGrid here and the later
                // deleteGroup in setSearchBox both refer to this same temporary group.
                groupname = "TEMP_NO_DATA_ONLY_FOR_SEARCH";
                dateiliste.addGroup(groupname, true);
                RefreshGrid(0);
                if (searchfor == "BPM" || searchfor == "Jahr") {
                    if (tbSuche.Text != string.Empty) {
                        double zahl;
                        if (double.TryParse(tbSuche.Text, out zahl)) {
                            dateiliste.search(tbSuche.Text, searchfor);
                        }
                        else if (tbSuche.Text.Contains("-")) {
                            dateiliste.search(tbSuche.Text, searchfor);
                        }
                        else {
                            // Invalid numeric input: setSearchBox removes the temporary group
                            // again and re-enables the box, and the return skips disabling tbSuche
                            // below.
                            setSearchBox();
                            return;
                        }
                    }
                    else {
                        setSearchBox();
                        return;
                    }
                }
                else {
                dateiliste.search(tbSuche.Text, searchfor);
                }
                // The box stays disabled until setSearchBox runs, which happens through
                // dateiliste_OnSearchFinished once the search reports back.
                tbSuche.Enabled = false;
                dGVdateilist.Focus();
            }
        }

        /// <summary>
        /// Stores the string passed by the search-finished event in searchtime. setSearchBox is
        /// queued with BeginInvoke so its control updates run on the thread that owns the form.
        /// </summary>
        private void dateiliste_OnSearchFinished(object sender, string e) {
            searchtime = e;
            BeginInvoke(new MethodInvoker(setSearchBox));
        }

        /// <summary>
        /// Deletes whatever group groupname currently names (the temporary search group), then
        /// switches groupname to "SUCHE" and refreshes the grid.
        /// </summary>
        private void setSearchBox() {
            tbSuche.Enabled = true;
            System.Diagnostics.Stopwatch s = new Stopwatch();
            s.Start();
            dateiliste.deleteGroup(groupname);
            groupname = "SUCHE";
            RefreshGrid(0);
            // The guard is needed because setting FirstDisplayedScrollingRowIndex and selecting
            // cell [0,0] both need at least one row.
            if (dGVdateilist.Rows.Count>0) {
                dGVdateilist.ClearSelection();
                this.dGVdateilist.FirstDisplayedScrollingRowIndex = 0;
                dGVdateilist[0, 0].Selected = true;
            }
            s.Stop();
        }

        #endregion

        #region Datagrid
        
        /// <summary>
        /// Sums the "Lenght" column of every playlist row into gesamt and shows it through
        /// player1.getTime. Each row's value must be non-null and convertible by Convert.ToSingle,
        /// or this handler throws.
        /// </summary>
        private void dGVplaylist_CellValidated(object sender, DataGridViewCellEventArgs e) {
            System.Diagnostics.Debug.Print("Playlist validated");
            gesamt = 0.0f;
            for (int i = 0; i < dGVplaylist.Rows.Count; i++) {
                gesamt += Convert.ToSingle(dGVplaylist["Lenght", i].Value.ToString());
            }
            labelgesamt.Text = "Gesamt: " + player1.getTime(gesamt);
            if (dGVplaylist.Columns["Nr."].Visible) {
                // Only the rows in the visible window are renumbered. With a grid 200 px high,
                // display_count is 10, so if the first displayed row is 5, rows 5 to 14 get 6 to
                // 15. With only 3 rows in total, display_count is clamped to 3.
                int display_count = this.dGVplaylist.Height/20;
                int firstrow = this.dGVplaylist.FirstDisplayedScrollingRowIndex;
                int totalrows = dGVplaylist.Rows.Count;
                if (totalrows < display_count) display_count = totalrows;
                for(int i=firstrow;i<firstrow+display_count;i++) {
                    // The i < totalrows check is needed because firstrow + display_count can run
                    // past the last row when the view is scrolled near the end.
                    if (i < totalrows) dGVplaylist.Rows[i].Cells["Nr."].Value = (i+1);
                }
            }           
        }
        #endregion

        #region WaveBox
        /// <summary>
        /// After a click on deck 1's waveform, and only while waveforms are shown, copies the
        /// player's position into the control. With the Denon setting on, it re-cues the loop
        /// there, but only when the player is idle or already looping.
        /// </summary>
        private void pBoxWave1_play_MouseUp(object sender, MouseEventArgs e) {
            if (settings.ShowWaveForm) {
                playerControl1.Position = player1.getPosition();
                if (settings.Denon) {
                    if (!player1.Active || player1.Looping) {
                        player1.CueLoop(playerControl1.Position);
                    }
                }
            }
        }
        /// <summary>
        /// Same as the deck 1 handler, applied to player2 and playerControl2.
        /// </summary>
        private void pBoxWave2_play_MouseUp(object sender, MouseEventArgs e) {
            if (settings.ShowWaveForm) {
                playerControl2.Position = player2.getPosition();
                if (settings.Denon) {
                    if (!player2.Active || player2.Looping) {
                        player2.CueLoop(playerControl2.Position);
                    }
                }
            }
        }
        #endregion

        #region TreeView

        private void treeView1_MouseDown(object sender, MouseEventArgs e) {
        }

        /// <summary>
        /// Tree nodes are dragged with the Link effect, which the drop handler treats as reordering
        /// the tree. No node drag starts while the "SUCHE" group is current.
        /// </summary>
        private void treeView1_ItemDrag(object sender,ItemDragEventArgs e ) {
            if (groupname != "SUCHE") DoDragDrop(e.Item, DragDropEffects.Link);
        }

        private void treeView1_DragEnter(object sender, DragEventArgs e)
        {
            // A Link drag keeps Link. A string[,] payload (file rows) replaces that with Copy when
            // Ctrl is held (KeyState bit 8) and with Move otherwise.
            if (e.AllowedEffect == DragDropEffects.Link) e.Effect = DragDropEffects.Link;
            if (e.Data.GetDataPresent(typeof(string[,]))) {
                if ((e.KeyState & 8) == 8) e.Effect = DragDropEffects.Copy; else e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Acts only when a node is under the cursor and it is not "SUCHE". For Link, NodeMap is a
        /// "|"-separated index path. Every part but the last walks down into Nodes collections, and
        /// the last part is the insert index. For example, "1|3" inserts at position 3 of
        /// treeView1.Nodes[1].Nodes.
        /// </summary>
        private void treeView1_DragDrop(object sender, DragEventArgs e)
        {
            if (NodeOver != null && NodeOver.Text != "SUCHE")
            {
                if (e.Effect == DragDropEffects.Link)
                {
                    if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false) && !(NodeMap == ""))
                    {
                        TreeNode dropNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                        string[] nodeIndexes = NodeMap.Split('|');
                        TreeNodeCollection nodeCol = treeView1.Nodes;
                        for (int i = 0; i < nodeIndexes.Length - 1; i++)
                        {
                            nodeCol = nodeCol[int.Parse(nodeIndexes[i])].Nodes;
                        }
                        if (nodeCol != null)
                        {
                            // The clone is inserted before the original is removed because NodeMap
                            // was computed with the dragged node still in the tree. Removing it
                            // first could shift the indexes the path points at.
                            nodeCol.Insert(int.Parse(nodeIndexes[nodeIndexes.Length - 1]), (TreeNode)dropNode.Clone());
                            treeView1.SelectedNode = nodeCol[int.Parse(nodeIndexes[nodeIndexes.Length - 1])];
                            dropNode.Remove();
                        }
                    }
                }
                else if (e.Effect == DragDropEffects.Copy)
                {
                    if (e.Data.GetDataPresent(typeof(string[,])))
                    {
                        // foreach walks a string[,] row by row, so the elements alternate between
                        // a file path (even i) and its marker (odd i). This pairing relies on the
                        // array having exactly two columns. For {{"a.mp3","!"},{"b.mp3",""}}, both
                        // files are added to ziel and only a.mp3 is marked as played.
                        string[,] eintraege = (string[,])e.Data.GetData(typeof(string[,]));
                        // The target group is taken from the node's Name, not from its displayed
                        // Text.
                        string ziel = NodeOver.Name;
                        int i = 0;
                        string datei = "";
                        foreach (string eintrag in eintraege)
                        {
                            if (i % 2 == 0) {
                                datei = eintrag;
                                MP3TAG tag = new MP3TAG(datei, settings);
                                dateiliste.addtoFileList(tag, ziel);
                            }
                            else {
                                if (eintrag == "!") dateiliste.setPlayed(datei);
                            }
                            i++;
                        }
                    }
                }
                else if (e.Effect == DragDropEffects.Move)
                {
                    if (e.Data.GetDataPresent(typeof(string[,])))
                    {
                        string[,] eintraege = (string[,])e.Data.GetData(typeof(string[,]));
                        string ziel = NodeOver.Name;
                        int i = 0;
                        string datei="";
                        foreach (string eintrag in eintraege)
                        {
                            if (i % 2 == 0) {
                                datei = eintrag;
                                // Move first deletes the file from the group currently shown
                                // (groupname), then adds it to the target group and applies the
                                // same played marker as Copy.
                                dateiliste.deletefromFilelist(groupname,new string[] { datei });
                                MP3TAG tag = new MP3TAG(datei, settings);
                                dateiliste.addtoFileList(tag, ziel);
                            }
                            else {
                                if (eintrag == "!") dateiliste.setPlayed(datei);
                            }
                            i++;
                        }
                    }
                }

                // Clearing NodeOver stops Paint from drawing a marker, and Invalidate repaints the
                // tree without it.
                NodeOver = null;
                treeView1.Invalidate();
            }
        }
        void treeView1_DragOver(object sender, DragEventArgs e) {
           
            //Get the mouse position in client coordinates
            int mouseY = treeView1.PointToClient(new Point(e.X, e.Y)).Y;

            //Scroll up or down if necessary
            if (mouseY < 10)
            {
                // Within 10 px of the top edge, the tree scrolls up one visible node per DragOver
                // event. Near the bottom edge it scrolls down the same way.
                TreeNode n;
                n = treeView1.TopNode.PrevVisibleNode;
                if (n != null) {
                    treeView1.TopNode = n;
                }
            }
            if (mouseY + 10 > treeView1.Height)
            {
                TreeNode n;
                n = treeView1.TopNode.NextVisibleNode;
                if (n != null) {
                    treeView1.TopNode = n;
                }
            }
            if (e.Effect == DragDropEffects.Link)
            {                // Check that the dragged item is a TreeNode, and that it's not being dragged 
                // over its own TreeView, or one of its children or over nothing.
                if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
                {
                    //Get a reference to the item being dragged over
                    NodeOver = treeView1.GetNodeAt(treeView1.PointToClient(Cursor.Position));
                    TreeNode dropNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                    // A node may be dropped onto itself only when it is the last child of its
                    // parent. Otherwise the hovered node must differ from the dragged one.
                    if (NodeOver != null && (NodeOver != dropNode || (NodeOver.Parent != null && NodeOver.Index == NodeOver.Parent.Nodes.Count - 1)))
                    {
                        // yPos is the cursor offset inside the hovered row. With a row height of
                        // 18, a yPos below 9 means "insert before". On a first child, a yPos above
                        // 12 (18 - 6) means "insert after".
                        int yPos = treeView1.PointToClient(Cursor.Position).Y - NodeOver.Bounds.Top;
                        // We are moving to a new node if we are within 
                        // the top part of the NodeOver item
                        if (yPos < (NodeOver.Bounds.Height / 2))
                        {
                            SetNewNodeMap(NodeOver, false);
                            // SetMapsEqual returns true when the path has not changed since the
                            // last event, so an unchanged position skips the repaint.
                            if (SetMapsEqual()) return;
                            treedrawtype = TreeDrawtype.LeafTopPlaceholders;
                            treeView1.Invalidate();
                        }
                        else if (NodeOver.Parent != null && NodeOver.Index == 0 && yPos > NodeOver.Bounds.Height - (NodeOver.Bounds.Height / 3))
                        {
                            // Passing true builds the path with the node's index plus one, so the
                            // drop lands after this first child.
                            SetNewNodeMap(NodeOver, true);
                            if (SetMapsEqual()) return;
                            treedrawtype = TreeDrawtype.FolderTopPlaceholders;
                            treeView1.Invalidate();
                        }
                        else
                        {
                            if (NodeOver.Nodes.Count > 0)
                            {
                                //---------------------------------------
                                //If hovering over a folder with subnodes
                                //Wait 1 second and then open the folder
                                //---------------------------------------
                                if (hoverStart == DateTime.MinValue) hoverStart = DateTime.Now;
                                // hoverStart records when hovering over a node with children
                                // began. After more than 1000 ms the node expands, and hoverStart
                                // is reset so the next timing starts fresh.
                                TimeSpan t = DateTime.Now - hoverStart;
                                if (t.TotalMilliseconds > 1000)
                                {
                                    hoverStart = DateTime.MinValue;
                                    NodeOver.Expand();
                                }
                            }
                            else
                            {
                                //----------------------------------
                                //Insert item into the foldernode
                                //----------------------------------
                                hoverStart = DateTime.MinValue;
                                if (dropNode == NodeOver) return;

                                SetNewNodeMap(NodeOver, false);
                                // Appending "|0" turns a leaf's path into the first child slot
                                // inside it. For example, a node at "2|1" becomes "2|1|0".
                                NewNodeMap = NewNodeMap.Insert(NewNodeMap.Length, "|0");
                                if (SetMapsEqual()) return;
                                treedrawtype = TreeDrawtype.AddToFolderPlaceholder;
                                treeView1.Invalidate();
                            }
                        }
                    }
                }
            }
            // File-row drags always show the "add to folder" arrow on the node under the cursor,
            // and Ctrl again picks Copy over Move.
            if (e.Data.GetDataPresent(typeof(string[,]))) {
                if ((e.KeyState & 8) == 8) {
                    e.Effect = DragDropEffects.Copy;
                }
                else {
                    e.Effect = DragDropEffects.Move;
                }
                NodeOver = treeView1.GetNodeAt(treeView1.PointToClient(Cursor.Position));
                treedrawtype = TreeDrawtype.AddToFolderPlaceholder;
                treeView1.Invalidate();
            }
        }
        /// <summary>
        /// Builds into the NewNodeMap StringBuilder the root-to-node index path separated by "|";
        /// setting Length to 0 clears the previous path. The node's own index comes last, plus one
        /// when boolBelowNode is set. For example, the child at index 2 of root node 1 gives "1|2",
        /// or "1|3" when below.
        /// </summary>
        private void SetNewNodeMap(TreeNode tnNode, bool boolBelowNode)
        {
            NewNodeMap.Length = 0;
            if (boolBelowNode)
                NewNodeMap.Insert(0,tnNode.Index+1);
            else
                NewNodeMap.Insert(0,tnNode.Index);

            TreeNode nodeCurrent = tnNode;
            while (nodeCurrent.Parent != null)
            {
                nodeCurrent = nodeCurrent.Parent;
                if (NewNodeMap.Length == 0 && boolBelowNode) {
                    NewNodeMap.Insert(0, nodeCurrent.Index + 1 + "|");
                }
                else {
                    NewNodeMap.Insert(0, nodeCurrent.Index + "|");
                }
            }
        }

        /// <summary>
        /// Returns true if the newly built path equals the stored NodeMap. Otherwise it stores the
        /// new path, which DragDrop later reads, and returns false so the caller repaints.
        /// </summary>
        private bool SetMapsEqual()
        {
            if (NewNodeMap.ToString() == NodeMap) return true;

            else
            {
                NodeMap = NewNodeMap.ToString();
                return false;
            }
        }

        private void treeView1_DragLeave(object sender, EventArgs e) {
            treeView1.Invalidate();
        }

        /// <summary>
        /// Draws the current drop marker over NodeOver. Both "top" styles draw a red 2 px line
        /// along the node's top edge, from its left side to four pixels short of the tree's width,
        /// with a small red wedge at each end.
        /// </summary>
        private void treeView1_Paint(object sender, PaintEventArgs e) {
            Graphics g = e.Graphics;

            if (NodeOver != null) {
                switch (treedrawtype) {
                    case TreeDrawtype.LeafTopPlaceholders: {
                            int offset = 0;
                            int left = NodeOver.Bounds.Left - offset;
                            int right = treeView1.Width - 4;
                            Point[] pTopLeftEdge = new Point[]{ new Point(left, NodeOver.Bounds.Top-4), 
														new Point(left, NodeOver.Bounds.Top+4), 
														new Point(left+4, NodeOver.Bounds.Y), 
                                                        new Point(left+4, NodeOver.Bounds.Top-1), 
                                                        new Point(left, NodeOver.Bounds.Top-5)};

                            Point[] pTopRightEdge = new Point[]{ new Point(right, NodeOver.Bounds.Top-4), 
														new Point(right, NodeOver.Bounds.Top+4), 
														new Point(right-4, NodeOver.Bounds.Y), 
                                                        new Point(right-4, NodeOver.Bounds.Top-1), 
                                                        new Point(right, NodeOver.Bounds.Top-5)};

                            g.FillPolygon(Brushes.Red, pTopLeftEdge);
                            g.FillPolygon(Brushes.Red, pTopRightEdge);
                            using (Pen stift = new Pen(Color.Red, 2)) g.DrawLine(stift, new Point(left, NodeOver.Bounds.Top), new Point(right, NodeOver.Bounds.Top));

                            break;
                        }
                    case TreeDrawtype.FolderTopPlaceholders: {
                            int offset = 0;
                            int left = NodeOver.Bounds.Left - offset;
                            int right = treeView1.Width - 4;
                            Point[] pTopLeftEdge = new Point[]{ new Point(left, NodeOver.Bounds.Top-4), 
														new Point(left, NodeOver.Bounds.Top+4), 
														new Point(left+4, NodeOver.Bounds.Y), 
                                                        new Point(left+4, NodeOver.Bounds.Top-1), 
                                                        new Point(left, NodeOver.Bounds.Top-5)};

                            Point[] pTopRightEdge = new Point[]{ new Point(right, NodeOver.Bounds.Top-4), 
														new Point(right, NodeOver.Bounds.Top+4), 
														new Point(right-4, NodeOver.Bounds.Y), 
                                                        new Point(right-4, NodeOver.Bounds.Top-1), 
                                                        new Point(right, NodeOver.Bounds.Top-5)};

                            g.FillPolygon(Brushes.Red, pTopLeftEdge);
                            g.FillPolygon(Brushes.Red, pTopRightEdge);
                            using (Pen stift = new Pen(Color.Red, 2)) g.DrawLine(stift, new Point(left, NodeOver.Bounds.Top), new Point(right, NodeOver.Bounds.Top));

                            break;
                        }
                    case TreeDrawtype.AddToFolderPlaceholder: {
                            // The arrow sits 6 px right of the node label at its vertical middle.
                            // With Right 100, Y 40 and Height 16, its points run from x 106 to 102
                            // and from y 52 to 43.
                            int right = NodeOver.Bounds.Right + 6;
                            Point[] pRightToLeft =new Point[]{ new Point(right, NodeOver.Bounds.Y+NodeOver.Bounds.Height/2+4),
														new Point(right, NodeOver.Bounds.Y+NodeOver.Bounds.Height/2+4), 
														new Point(right - 4, NodeOver.Bounds.Y + NodeOver.Bounds.Height / 2), 
                                                        new Point(right - 4, NodeOver.Bounds.Y + NodeOver.Bounds.Height / 2 - 1),
                                                        new Point(right, NodeOver.Bounds.Y + NodeOver.Bounds.Height / 2 - 5)};

                            g.FillPolygon(Brushes.Red, pRightToLeft);
                            break;
                        }
                    default: {
                            // Any other draw type clears NodeOver, so nothing is drawn until
                            // DragOver sets a type again.
                            NodeOver = null;
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Keeps the "PL" column at 20 px after a resize. The try/catch ignores the case where the
        /// column does not exist.
        /// </summary>
        private void dGVplaylist_SizeChanged(object sender, EventArgs e) {
            if (dGVplaylist.Columns.Count != 0) {
                try {
                    dGVplaylist.Columns["PL"].Width = 20;
                }
                catch { }
            }
        }

        private void dGVdateilist_SizeChanged(object sender, EventArgs e) {
            if (dGVdateilist.Columns.Count != 0) {
                try {
                    dGVdateilist.Columns["PL1"].Width = 20;
                }
                catch { }
            }
        }
        #endregion

        /// <summary>
        /// Unless the form set self_dgv_init, resetting the PL width is deferred with BeginInvoke
        /// so it runs after the current width-change event has finished.
        /// </summary>
        private void dGVplaylist_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
            if (!self_dgv_init) BeginInvoke(new MethodInvoker(dgvPlayColumnset));
        }

        private void dGVdateilist_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
            if (!self_dgv_init) BeginInvoke(new MethodInvoker(dgvDateiColumnset));
        }

        /// <summary>
        /// Deferred reset of the file grid's "PL1" column to 20 px, with errors ignored.
        /// </summary>
        private void dgvDateiColumnset() {
            try {
                if (dGVdateilist != null) {
                    dGVdateilist.Columns["PL1"].Width = 20;
                }
            }
            catch { }
        }

        /// <summary>
        /// Deferred reset of the playlist's "PL" column, only when the grid has columns.
        /// </summary>
        private void dgvPlayColumnset() {
            if (dGVplaylist != null && dGVplaylist.ColumnCount > 0) {
                dGVplaylist.Columns["PL"].Width = 20;
            }
        }

        #region Menüs
        /// <summary>
        /// The menu image serves as the check mark. Showing the waveform hides lbDate and
        /// lbCurrentTime, and hiding it shows them again.
        /// </summary>
        private void zeigeWaveformToolStripMenuItem_Click(object sender, EventArgs e) {
            if (zeigeWaveformToolStripMenuItem.Image != null) {
                zeigeWaveformToolStripMenuItem.Image = null;
                settings.ShowWaveForm = false;
                lbDate.Visible = lbCurrentTime.Visible = true;
            }
            else {
                zeigeWaveformToolStripMenuItem.Image = DigiJay.Properties.Resources._08;
                settings.ShowWaveForm = true;
                lbDate.Visible = lbCurrentTime.Visible = false;
            }
        }

        /// <summary>
        /// Creates a helper group under a fixed name and binds the file grid to it while the
        /// Loading dialog reads the chosen M3U file. The same literal must match in addGroup,
        /// getFileDataView and deleteGroup so the helper group is removed afterwards.
        /// </summary>
        private void importM3UToolStripMenuItem_Click(object sender, EventArgs e) {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "M3U|*.m3u";
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                dateiliste.addGroup("sjhlhfklhsfklhsfkhfksdhfksdnfdjkhfksdfjhsdfhskdhfksdhfkdshfksfkdshfdjshf",true);
                dGVdateilist.DataSource = dateiliste.getFileDataView("sjhlhfklhsfklhsfkhfksdhfksdnfdjkhfksdfjhsdfhskdhfksdhfkdshfksfkdshfdjshf");
                Loading lade = new Loading(openFileDialog1.FileName,groupname, settings, dateiliste);
                lade.ShowDialog();   // auch nach einem Fehler (Cancel) die Hilfsgruppe wieder entfernen
                dateiliste.deleteGroup("sjhlhfklhsfklhsfkhfksdhfksdnfdjkhfksdfjhsdfhskdhfksdhfkdshfksfkdshfdjshf");
                RefreshGrid(0);
            }
        }

        /// <summary>
        /// When the user reorders columns, dgv_playpos[i] records the display position of column i.
        /// This is skipped while self_dgv_init is set, and the array must hold at least one slot
        /// per column.
        /// </summary>
        private void dGVplaylist_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e) {
            if (dgv_playpos != null && !self_dgv_init) {
                for (int i = 0; i < dGVplaylist.Columns.Count; i++) dgv_playpos[i] = this.dGVplaylist.Columns[i].DisplayIndex;
            }
        }
        /// <summary>
        /// Same recording into dgv_dateipos for the file grid, with any exception ignored.
        /// </summary>
        private void dGVdateilist_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e) {
            try {
                if (dgv_dateipos != null && !self_dgv_init) {
                    for (int i = 0; i < dGVdateilist.Columns.Count; i++) dgv_dateipos[i] = this.dGVdateilist.Columns[i].DisplayIndex;
                }
            }
            catch { }
        }
        #endregion
        #region ToolStrips
        /// <summary>
        /// Toggles StartPlayAtFadeIn, using the menu image as its check mark.
        /// </summary>
        private void startePlayerBeiFadeInToolStripMenuItem_Click(object sender, EventArgs e) {
            if (settings.StartPlayAtFadeIn) {
                settings.StartPlayAtFadeIn = false;
                startePlayerBeiFadeInToolStripMenuItem.Image = null;
            }
            else {
                settings.StartPlayAtFadeIn = true;
                startePlayerBeiFadeInToolStripMenuItem.Image = DigiJay.Properties.Resources._08;
            }
        }
        /// <summary>
        /// writeConfig runs first so Savedir holds the current settings before zipping. Only the
        /// top-level files of Savedir are added, and each entry is named from the last directory
        /// separator on, so "…\cfg.xml" becomes "\cfg.xml". The comment "DigiJay Backup" is what
        /// the restore handler checks for.
        /// </summary>
        private void einstellungenSichernToolStripMenuItem_Click(object sender, EventArgs e) {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "ZIP|*.zip";
            if (sfd.ShowDialog() == DialogResult.OK) {
                writeConfig(false, false);
                ZipFile z = ZipFile.Create(sfd.FileName);
                z.BeginUpdate();
                z.SetComment("DigiJay Backup");

                foreach (string filename in Directory.GetFiles(settings.Savedir)) {
                    z.Add(filename, filename.Substring(filename.LastIndexOf(Path.DirectorySeparatorChar)));
                }
                z.CommitUpdate();
                z.Close();
            }
        }
        /// <summary>
        /// Only archives whose comment equals "DigiJay Backup" are restored. File and playlist data
        /// are cleared before extraction into Savedir, so readConfig, sorting and the grid rebuild
        /// afterwards work only on the restored state.
        /// </summary>
        private void einstellungenHerstellenToolStripMenuItem_Click(object sender, EventArgs e) {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "ZIP|*.zip";
            if (ofd.ShowDialog() == DialogResult.OK) {
                ZipFile z = new ZipFile(ofd.FileName);
                string comment = z.ZipFileComment;
                z.Close();
                if (comment == "DigiJay Backup") {
                    FastZip fz = new FastZip();
                    dateiliste.deleteAll();
                    playliste.ClearPlaylist();
                    fz.ExtractZip(ofd.FileName, settings.Savedir,"");
                    readConfig();
                    dateiliste.SortAll();
                    initDataGrid();
                    setColumnWidth();
                }else KryptonMessageBox.Show("Ungültiges Backup File!");
            }
        }
        #endregion
        #region Player
        /// <summary>
        /// Hovering over the loop button gives it keyboard focus, and leaving it moves focus to
        /// tBDummy.
        /// </summary>
        private void kcButtonLoopIn1_MouseEnter(object sender, EventArgs e) {
            Control c = (Control)sender;
            c.Focus();
        }

        private void kcButtonLoopIn1_MouseLeave(object sender, EventArgs e) {
            tBDummy.Focus();
        }

        private void restoreFocus() {
        }
        #endregion
        #region dgv dateilist

        /// <summary>
        /// Colours the playlist rows holding each deck's file: the playing colour while that player
        /// is active, the loaded colour otherwise, including when the row is selected. Both
        /// positions are looked up for every formatted cell. If both decks sit on the same row, the
        /// player2 check runs last and wins.
        /// </summary>
        private void dGVplaylist_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            int pl1pos = playliste.pos_playlist(player1.Filename);
            int pl2pos = playliste.pos_playlist(player2.Filename);
            if (e.RowIndex == pl1pos) {
                if (player1.Active) {
                    e.CellStyle.ForeColor = Global.ColorPlaying;
                    e.CellStyle.SelectionForeColor = Global.ColorPlaying;
                }
                else {
                    e.CellStyle.ForeColor = Global.ColorLoaded;
                    e.CellStyle.SelectionForeColor = Global.ColorLoaded;                    
                }
            }
            if (e.RowIndex == pl2pos) {
                if (player2.Active) {
                    e.CellStyle.ForeColor = Global.ColorPlaying;
                    e.CellStyle.SelectionForeColor = Global.ColorPlaying;
                }
                else {
                    e.CellStyle.ForeColor = Global.ColorLoaded;
                    e.CellStyle.SelectionForeColor = Global.ColorLoaded;                    
                }
            }
        }
        #endregion
        /// <summary>
        /// Setting self_dgv_init during a resize makes the column width and display-index handlers
        /// ignore changes. The last non-minimised window state is kept in oldWindowState.
        /// </summary>
        private void Form1_ResizeBegin(object sender, EventArgs e) {
            self_dgv_init = true;
            if (this.WindowState != FormWindowState.Minimized) oldWindowState = this.WindowState;
        }

        private void timerScratch1_Tick(object sender, EventArgs e) {
        }
        #region dGVplaylist Dragdrop

        /// <summary>
        /// While zeichnen is set, draws an orange drop triangle at the left edge between playlist
        /// rows. Each paint counts toward scrollcount, and the grid auto-scrolls by one row only
        /// every third paint while the cursor is in the last visible row or above the first.
        /// </summary>
        private void dGVplaylist_Paint(object sender, PaintEventArgs e) {
            if (zeichnen) {
                dev = e.Graphics;
                dev.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                scrollcount++;
                Point p = dGVplaylist.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
                // The expression reduces to p.Y divided by the row height. With 20 px rows and p.Y
                // 65, rowpos is 3.25, Convert.ToInt32 gives 3, and rows is 2. With a 400 px client
                // area, cntrows is 19.
                double rowpos = ((double)p.Y / (double)dGVplaylist.Height) * dGVplaylist.Height / dGVplaylist.RowTemplate.Height;
                int rows = Convert.ToInt32(rowpos) - 1;
                int yPos = Convert.ToInt32(p.Y * dGVplaylist.RowTemplate.Height);
                int cntrows = dGVplaylist.ClientRectangle.Height / this.dGVplaylist.RowTemplate.Height - 1;
                if (rows == cntrows && scrollcount >= 3) {
                    scrollcount = 0;
                    this.dGVplaylist.FirstDisplayedScrollingRowIndex = this.dGVplaylist.FirstDisplayedScrollingRowIndex + 1;
                }
                else if (rows == -1 && this.dGVplaylist.FirstDisplayedScrollingRowIndex > 0 && scrollcount >= 3) {
                    rows = 1; scrollcount = 0;
                    this.dGVplaylist.FirstDisplayedScrollingRowIndex = this.dGVplaylist.FirstDisplayedScrollingRowIndex - 1;
                }
                else {
                    timer_drop.Interval = 100;
                    // Past the last row, the marker sticks below the final row. Otherwise it sits
                    // on the boundary after row "rows", offset by the header height minus one.
                    if (rows > this.dGVplaylist.Rows.Count) yPos = this.dGVplaylist.Rows.Count * this.dGVplaylist.RowTemplate.Height + dGVplaylist.ColumnHeadersHeight-1;
                    else yPos = (rows) * dGVplaylist.RowTemplate.Height + dGVplaylist.ColumnHeadersHeight - 1;
                    // A position in the top 10 px is pinned just under the column header.
                    if (yPos < 10) {
                        yPos = dGVplaylist.ColumnHeadersHeight - 1;
                    }

                    Point[] pLeftToRight =new Point[]{ new Point(0, yPos - 5),
														new Point(0, yPos+5), 
														new Point(10, yPos)}; 
                    dev.FillPolygon(Brushes.Orange, pLeftToRight);
                }
            }
        }
        #endregion
        /// <summary>
        /// Below 100, deck 2's volume scales with Value/100 while deck 1 stays at full. Above 100,
        /// deck 1 scales with (200 - Value)/100. At 50, deck 2 gets half of VolMax; at 150, deck 1
        /// gets half; at exactly 100, both are at full.
        /// </summary>
        private void tbCross_ValueChanged(object sender, EventArgs e) {
            if (tbCross.Value < 100) {
                this.playerControl2.VolumeControl.Volume = ((float)tbCross.Value / 100) * this.playerControl2.VolumeControl.VolMax;
                this.playerControl1.VolumeControl.Volume = this.playerControl1.VolumeControl.VolMax;
            }
            else if (tbCross.Value > 100) {
                this.playerControl2.VolumeControl.Volume = this.playerControl2.VolumeControl.VolMax;
                this.playerControl1.VolumeControl.Volume = ((float)(200 - tbCross.Value) / 100) * this.playerControl1.VolumeControl.VolMax;
            }
            else {
                this.playerControl2.VolumeControl.Volume = this.playerControl2.VolumeControl.VolMax;
                this.playerControl1.VolumeControl.Volume = this.playerControl1.VolumeControl.VolMax;
            }
        }

        /// <summary>
        /// A right click centres the crossfader at 100 and sets both decks to their full VolMax.
        /// </summary>
        private void tbCross_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                tbCross.Value = 100;
                this.playerControl1.VolumeControl.Volume = this.playerControl1.VolumeControl.VolMax;
                this.playerControl2.VolumeControl.Volume = this.playerControl2.VolumeControl.VolMax;
            }
        }
    }//class

}//namespace
