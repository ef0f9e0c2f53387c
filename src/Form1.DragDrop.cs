/*
 * Handles the main window's mouse, drag-and-drop and keyboard input for a two-player playlist,
 * plus startup and shutdown. Rows dragged from the file list travel as a string[,] of (path,
 * played marker) pairs. A playlist row being moved travels as a single path string that offers
 * only the Move effect. Explorer files arrive as FileDrop, and the playlist grid and the player-2
 * picture box each branch on these three forms. While a drag is over the playlist, zeichnen is
 * true and timer_drop repaints the grid's left 10-pixel strip; the leave handler and the drop
 * paths clear them again. Shared fields link the steps: playlistHit from mouse-down names the row
 * a move deletes, posneu carries the drop target into AddToPlaylist and selektieren, and
 * lastkeydown pairs hook key presses with their releases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using System.Data;
using Un4seen.Bass;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using DigiJayAsio;
using ICSharpCode.SharpZipLib.Zip;
using System.Threading;

namespace DigiJay
{
    public partial class Form1 : KryptonForm
    {
        /// <summary>
        /// Runs on every press in the playlist grid. It stores the hit in playlistHit, which
        /// dGVplaylist_DragDrop later uses as the row to delete when a playlist entry is moved. It
        /// also turns MultiSelect on, and on a right click picks the context menu for the area
        /// under the cursor.
        /// </summary>
        private void dGVplaylist_MouseDown(object sender, MouseEventArgs e)
        {
            dGVplaylist.Focus();
            // Read before anything else so the right-click test below can tell whether the press
            // landed on a column border, where the horizontal resize cursor is showing.
            string cursorName = Cursor.Current.ToString();
           dGVplaylist.MultiSelect = true;
            playlistHit = dGVplaylist.HitTest(e.X, e.Y);
            // Only a plain single left click on a data row, with key at Keys.None, replaces the
            // selection with just that row; with a tracked key or on a double click the grid's own
            // selection handling is left alone.
            if (e.Clicks == 1)
            {
                if (key == Keys.None)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        if (playlistHit.RowIndex >= 0)
                        {
                            if (playlistHit.RowIndex < dGVplaylist.Rows.Count)
                            {
                                dGVplaylist.ClearSelection();
                                dGVplaylist.Rows[playlistHit.RowIndex].Selected =
                                      true;
                                dGVplaylist.Refresh();
                            }
                        }
                    }
                }
                

            }

            if (e.Button == MouseButtons.Right && !cursorName.Contains("SizeWE"))
            {

                // RowIndex -1 with a valid column is the column header, which gets the view menu.
                // A hit on the Ratingp column gets the rating menu, and any other spot gets the
                // general playlist menu. The ContextMenuStrip is swapped here on the press, before
                // the menu for this click opens.
                if (playlistHit.RowIndex == -1 && playlistHit.ColumnIndex >= 0)
                    dGVplaylist.ContextMenuStrip = cmsAnsichtPlay;
                else
                {
                    if (playlistHit.ColumnIndex >= 0 && dGVplaylist.Columns[playlistHit.ColumnIndex].Name == "Ratingp")
                        dGVplaylist.ContextMenuStrip = cmsRatingPlay;
                    else
                        dGVplaylist.ContextMenuStrip = cmsDGVPlay;
                }
            }

            Debug.Print("DGV Playlist MouseDown done");
        }
        /// <summary>
        /// Selects rows in the file list and starts drags from it. A drag carries string[,] rows
        /// holding the File cell and the PL1 cell, whose value "!" the drop targets read as the
        /// played marker. DoDragDrop blocks until the drag ends, so statements after it run only
        /// after the drop or cancel.
        /// </summary>
        private void dGVdateilist_MouseDown(object sender, MouseEventArgs e)
        {
            dGVdateilist.Focus();
            string cursorName = Cursor.Current.ToString();
            DataGridView.HitTestInfo hittestinfo = dGVdateilist.HitTest(e.X, e.Y);

            if (hittestinfo.RowIndex >= 0)
            {
                // With fewer than two rows selected, the press is handled as a single-row pick and
                // drag. With two or more, the whole selection is dragged at once, whatever the
                // button, click count or key.
                if (dGVdateilist.SelectedRows.Count < 2)
                {
                    if (e.Clicks == 1)
                    {

                        
                        if (key == Keys.None)
                        {
                            Debug.Print("MouseDown: " + hittestinfo.RowIndex);

                            if (hittestinfo.RowIndex >= 0)
                            {
                                // The selection is reset only when it is not already exactly this
                                // row, which avoids a needless clear and repaint.
                                if (dGVdateilist.SelectedRows.Count != 1 || dGVdateilist.SelectedRows[0].Index != hittestinfo.RowIndex)
                                {
                                    dGVdateilist.ClearSelection();
                                    dGVdateilist.Rows[hittestinfo.RowIndex].Selected =
                                          true;
                                    dGVdateilist.Refresh();
                                }

                                if (e.Button == MouseButtons.Left)
                                {
                                    string[,] dragfiles = new string[1, 2];
                                    dragfiles[0, 0] = dGVdateilist.Rows[hittestinfo.RowIndex].Cells["File"].Value.ToString();
                                    dragfiles[0, 1] = dGVdateilist.Rows[hittestinfo.RowIndex].Cells["PL1"].Value.ToString();
                                    // Both player picture boxes are opened for drops before the
                                    // drag starts; Player2_DragEnter may turn pbPlayer2 off again
                                    // while that player is active.
                                    pbPlayer1.AllowDrop = pbPlayer2.AllowDrop = true;
                                    dGVdateilist.DoDragDrop(dragfiles, DragDropEffects.Copy | DragDropEffects.Move);
                                    // Reached only after the drag has finished, because DoDragDrop
                                    // does not return earlier.
                                    dGVdateilist.MultiSelect = false;
                                }
                            }
                        }

                    }
                }
                else
                {
                    // dragfiles.Length counts every element of the two-dimensional array, so
                    // Length / 2 is the row count: three selected rows give Length 6 and three
                    // passes. SelectedRows is read from its last entry to its first, so i = 0
                    // takes SelectedRows[2], i = 1 takes [1] and i = 2 takes [0].
                    string[,] dragfiles = new string[dGVdateilist.SelectedRows.Count, 2];
                    for (int i = 0; i < dragfiles.Length / 2; i++)
                    {
                        dragfiles[i, 0] = dGVdateilist.SelectedRows[dGVdateilist.SelectedRows.Count-1 - i].Cells["File"].Value.ToString();
                        dragfiles[i, 1] = dGVdateilist.SelectedRows[dGVdateilist.SelectedRows.Count-1 - i].Cells["PL1"].Value.ToString();
                    }
                    dGVdateilist.DoDragDrop(dragfiles, DragDropEffects.Copy | DragDropEffects.Move);

                }
            }

            if (e.Button == MouseButtons.Right && !cursorName.Contains("SizeWE"))
            {
                // RowIndex -1 is the header row, which opens the column view menu. The Rating
                // column opens the rating menu, and any other cell or the row header opens the
                // general file menu.
                if (hittestinfo.RowIndex == -1)
                    dGVdateilist.ContextMenuStrip = cmsAnsichtDatei;
                else
                {
                    if (hittestinfo.ColumnIndex < 0 || dGVdateilist.Columns[hittestinfo.ColumnIndex].Name != "Rating")
                        dGVdateilist.ContextMenuStrip = cMSdgv;
                    else
                    {
                        dGVdateilist.ContextMenuStrip = cmsRating;
                    }
                   
                }
            }
        }
        /// <summary>
        /// Removes every wishlist entry whose Tag text equals the given path. AddToPlaylist calls
        /// it from a worker thread, so it re-enters itself on the UI thread through Invoke when
        /// needed. Matches are collected first and removed in a second pass so that Items is not
        /// modified while the first foreach enumerates it. Entries that are not KryptonListItem are
        /// skipped.
        /// </summary>
        private void CheckWishlist(string filename)
        {
            if (listboxWish.InvokeRequired)
            {
                listboxWish.Invoke(new DelegateString(CheckWishlist), filename);
                return;
            }
            List<KryptonListItem> items = new List<KryptonListItem>();
            KryptonListItem k;
            foreach (var item in listboxWish.Items)
            {
                k = (item as KryptonListItem);
                if (k != null)
                {
                    if (k.Tag.ToString() == filename)
                        items.Add(k);
                    
                }
                    
            }
            foreach (var item in items)
            {
                k = item;
                listboxWish.Items.Remove(k);
            }
        }
        /// <summary>
        /// Worker-thread body started by dGVplaylist_DragDrop with the dragged string[,]. Row k is
        /// inserted at posneu + k, so three files dropped at posneu 4 go to rows 4, 5 and 6 in drag
        /// order. A skipped or failed row still uses up its k, so the remaining files keep their
        /// posneu + k offsets.
        /// </summary>
        private void AddToPlaylist(object obj)
        {
            Debug.Print("Start adding");
                string[,] dragfiles = (string[,])obj;

                for (int k = 0; k < dragfiles.Length / 2; k++)
                {
                    FileInfo fi = new FileInfo(dragfiles[k, 0]);
                    Debug.Print("Try load File: " + dragfiles[k, 0]);
                    // A missing file is reported through Invoke because this code runs off the UI
                    // thread, and that row is then skipped.
                    if (fi.Exists == false)
                    {
                        Invoke(new MethodInvoker(delegate { KryptonMessageBox.Show(fi.FullName + " existiert nicht!"); }));
                        continue;
                    }
                    try
                    {
                        Debug.Print("Create Tag");
                        // TAG is a form field and is overwritten for each file.
                        TAG = new MP3TAG(dragfiles[k, 0], settings);
                        Debug.Print("Add to Playlist");
                        // The insertion goes through AddToPlaylistExtra so the grid change happens
                        // on the UI thread.
                        AddToPlaylistExtra(TAG, posneu + k);
                        Debug.Print("check if played already");
                        // "!" in the second column is the played marker carried over from the
                        // source grid's PL1 cell.
                        if (dragfiles[k,1] == "!")
                            playliste.setPlayed(dragfiles[k,0]);
                        Debug.Print("Set is in Playlist");
                        dateiliste.setIsinPlaylist(dragfiles[k, 0]);
                        Debug.Print("Check Wishlist");
                        CheckWishlist(dragfiles[k, 0]);
                    }
                    catch (Exception ex)
                    {
                        KryptonMessageBox.Show("File: " + dragfiles[k, 0] + " konnte nicht geladen werden!\n\nFehlergrund:\n\n" + ex.ToString());

                    }
                    
                }
                timer_drop.Stop();
               
                // posneu can point past the last row when the drop lands in empty grid space; with
                // 10 rows, a posneu of 12 becomes 9 before selektieren uses it as a row index.
                if (posneu >= dGVplaylist.Rows.Count)
                    posneu = dGVplaylist.Rows.Count - 1;
                selektieren();
        }
        /// <summary>
        /// Marshals a playlist insertion onto the grid's UI thread. Only the marshalled path maps a
        /// position of -1, which the drop calculation gives at the very top, to 0. A call already
        /// on the UI thread passes pos unchanged to playliste.addtoPlayList.
        /// </summary>
        private void AddToPlaylistExtra(MP3TAG tag, int pos)
        {
            if (dGVplaylist.InvokeRequired)
            {
                if (pos == -1)
                    pos = 0;
                dGVplaylist.Invoke(new DelegateTagPos(AddToPlaylistExtra), tag, pos);
                return;
            }
            playliste.addtoPlayList(tag, pos);
        }
        /// <summary>
        /// Handles drops on the playlist grid. It first computes the target row posneu from the
        /// cursor. Three independent checks then handle file-list rows (Copy with string[,]), a
        /// moved playlist row (AllowedEffect exactly Move) and Explorer files (FileDrop). The
        /// file-list case hands off to a worker thread, which stops timer_drop and selects the rows
        /// when it finishes.
        /// </summary>
        private void dGVplaylist_DragDrop(object sender, DragEventArgs e)
        {
            // r * Height cancels out, so t is the cursor's Y divided by the row template height.
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even number,
            // and one is subtracted before the first visible row is added. With 22-pixel rows, Y =
            // 60 and the grid scrolled to row 10: t = 2.73, which rounds to 3, so posneu = 3 - 1 +
            // 10 = 12. Near the top (Y = 5, unscrolled), posneu is -1.
            Point p = dGVplaylist.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));
            double r = (Double)p.Y / dGVplaylist.Height;
            double s = r * dGVplaylist.Height;
            double t = s / dGVplaylist.RowTemplate.Height;
            posneu = Convert.ToInt32(t) - 1 + dGVplaylist.FirstDisplayedScrollingRowIndex;
            if (e.Effect == DragDropEffects.Copy)
            {
                if (e.Data.GetDataPresent(typeof(string[,])))
                {
                    string[,] dragfiles = (string[,])e.Data.GetData(typeof(string[,]));
                    // The files are loaded on a new thread because AddToPlaylist builds an MP3TAG
                    // for every one. zeichnen is cleared here, but timer_drop keeps running until
                    // AddToPlaylist stops it.
                    Thread t1 = new Thread(AddToPlaylist);
                    t1.Start(dragfiles);
                    zeichnen = false;
                }
            }
            // This is exact equality. A source that allows Copy | Move, as the file list does,
            // never matches it, so only a drag offering Move alone is handled as a reorder within
            // the playlist.
            if (e.AllowedEffect == DragDropEffects.Move)
            {
                string filename = (string)e.Data.GetData(typeof(string));
                int pos = playliste.pos_playlist(filename);
                MP3TAG tag = new MP3TAG(filename, settings);

                // Dropping a row on its own position changes nothing, so the indicator is cleared
                // and the handler returns without calling selektieren.
                if (pos == posneu)
                {
                    timer_drop.Stop();
                    zeichnen = false;
                    dGVplaylist.Invalidate();
                    return;
                }

                // The row deleted is playlistHit.RowIndex, the one pressed at mouse-down, and the
                // tag rebuilt from the file is inserted at the target. When moving up (posneu <
                // pos), the insert uses posneu directly.
                if (posneu >= 0 && (posneu < pos))
                {
                    playliste.deletefromPlayList(playlistHit.RowIndex);
                    playliste.addtoPlayList(tag, posneu);

                }

                // When moving down, the deletion shifts every later row up by one, so the insert
                // uses posneu - 1: moving row 2 to posneu 5 deletes row 2 and inserts at 4. posneu
                // is then re-read from the list so selektieren highlights where the tag actually
                // landed.
                if (posneu >= 0 && (posneu > pos))
                {
                    playliste.deletefromPlayList(playlistHit.RowIndex);
                    playliste.addtoPlayList(tag, posneu - 1);
                    posneu = playliste.pos_playlist(tag.Filename);
                }
                // A target of -1 fails both posneu >= 0 tests, so nothing is moved; posneu becomes
                // 0 only so that selektieren has a valid row.
                if (posneu == -1)
                {
                    posneu = 0;
                    dGVplaylist.Invalidate();
                }


                timer_drop.Stop();
                zeichnen = false;
                selektieren();
            }
            // Explorer files are added on this thread, in order, at posneu + i. The first file
            // whose tag has no Interpret stops the loop with a message. Files before it stay in
            // the playlist, and the rest are not added.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] Files = (string[])e.Data.GetData(DataFormats.FileDrop);

                for (int i = 0; i < Files.Length; i++)
                {


                    TAG = new MP3TAG(Files[i], settings);
                    if (TAG.Interpret == null)
                    {
                        KryptonMessageBox.Show(Files[i].ToString() + " konnte nicht geladen werden.");
                        zeichnen = false;
                        timer_drop.Stop();
                        dGVplaylist.Invalidate(new Rectangle(0, 0, 10, dGVplaylist.Height));
                        return;
                    }
                    playliste.addtoPlayList(TAG, posneu + i);
                    dateiliste.setIsinPlaylist(Files[i]);
                }
                zeichnen = false;
                timer_drop.Stop();
                // dGVplaylist_CellValidated is called directly with null sender and args here and
                // after other playlist changes in this file, so that handler has to accept nulls.
                dGVplaylist_CellValidated(null, null);

                // Repaints only the left 10-pixel strip of the grid, the same area timer_drop
                // repaints on each tick during a drag.
                dGVplaylist.Invalidate(new Rectangle(0, 0, 10, dGVplaylist.Height));
            }
        }
        /// <summary>
        /// Selects row posneu after a drop. It can be reached from the AddToPlaylist worker thread,
        /// so it posts itself to the UI thread with BeginInvoke, which does not wait, and returns.
        /// A posneu equal to the row count (one past the end) is stepped back to the last row, and
        /// a posneu of -1 leaves nothing selected. btAddAll is re-enabled whether or not a row gets
        /// selected.
        /// </summary>
        private void selektieren()
        {
            if (dGVplaylist.InvokeRequired)
            {
                dGVplaylist.BeginInvoke(new MethodInvoker(selektieren));
                return;
            }
            int i = dGVplaylist.FirstDisplayedScrollingRowIndex;
            dGVplaylist.ClearSelection();
            if (posneu == dGVplaylist.Rows.Count)
                posneu--;
            if (posneu != -1)
            {
                // Setting CurrentCell as well as Selected moves the grid's current row, not only
                // its highlight.
                dGVplaylist.CurrentCell = dGVplaylist.Rows[posneu].Cells[0];
                dGVplaylist.Rows[posneu].Selected = true;
                dGVplaylist.Refresh();
                dGVplaylist_CellValidated(null, null);
            }
            
            btAddAll.Enabled = true;
        }
        /// <summary>
        /// Chooses the drag effect when a drag enters the playlist grid. The checks are
        /// independent, so when several match, the last one wins. File-list rows and Explorer files
        /// get Copy, and a Move-only playlist drag gets All; these three start the left-strip
        /// indicator. A Link-only drag gets Link without the indicator.
        /// </summary>
        private void dGVplaylist_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(string[,])))
            {
                e.Effect = DragDropEffects.Copy;
                zeichnen = true;
                timer_drop.Start();
            }
                

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
                zeichnen = true;
                timer_drop.Start();
            }

            if (e.AllowedEffect == DragDropEffects.Move)
            {
                e.Effect = DragDropEffects.All;
                zeichnen = true;
                timer_drop.Start();

            }

            if (e.AllowedEffect == DragDropEffects.Link)
            {
                e.Effect = DragDropEffects.Link;

            }
        }
        /// <summary>
        /// Ends the indicator when a drag leaves without dropping: it stops the timer, clears
        /// zeichnen and repaints the strip once more.
        /// </summary>
        private void dGVplaylist_DragLeave(object sender, EventArgs e)
        {
            timer_drop.Stop();
            zeichnen = false;
            dGVplaylist.Invalidate(new Rectangle(0, 0, 10, dGVplaylist.Height));
        }
        /// <summary>
        /// While the timer runs during a drag, each tick repaints the left 10-pixel strip of the
        /// playlist grid.
        /// </summary>
        private void timer_drop_Tick(object sender, EventArgs e)
        {
            dGVplaylist.Invalidate(new Rectangle(0, 0, 10, dGVplaylist.Height));
        }
        /// <summary>
        /// Decides whether player 2 accepts a drop. Unless settings.AllowDropOnRunning is set, an
        /// active player 2 turns off AllowDrop on pbPlayer2 and returns without setting an effect.
        /// Otherwise the effect follows the three forms Player2_DragDrop tests: Copy for file-list
        /// rows, Move for a Move-only playlist drag and Link for Explorer files.
        /// </summary>
        private void Player2_DragEnter(object sender, DragEventArgs e)
        {

            if (settings.AllowDropOnRunning)
            {
                pbPlayer2.AllowDrop = true;
            }
            else
            {
                if (player2.Active)
                {
                    pbPlayer2.AllowDrop = false;
                    return;
                }
                else
                    pbPlayer2.AllowDrop = true;
            }

            if (e.Data.GetDataPresent(typeof(string[,])))
                e.Effect = DragDropEffects.Copy;

            if (e.AllowedEffect == DragDropEffects.Move)
               e.Effect = DragDropEffects.Move;
            
            
           
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Link;
           
        }
        /// <summary>
        /// Loads the dropped track into player 2 and reorders the playlist so that player 1's track
        /// sits at row 0 and player 2's directly after it, each keeping its played marker. Example:
        /// rows [A, B, C] with A in player 1 and C dropped. C is removed and inserted at 0, giving
        /// [C, A, B]; then A is found at 1, removed and inserted at 0, giving [A, C, B].
        /// </summary>
        private void Player2_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(string)))
            {
                if (e.AllowedEffect == DragDropEffects.Move)
                {
                    string filename = (string)e.Data.GetData(typeof(string));
                    FileInfo fi = new FileInfo(filename);
                    if (fi.Exists == false)
                    {
                        KryptonMessageBox.Show(fi.FullName + " existiert nicht!");
                        return;
                    }
                    player2.loadFile(filename, settings.AnalyseBPM);
                    CheckWishlist(filename);
                    int pos = playliste.pos_playlist(filename);

                    // played is a form field used here as a scratch flag. The PL cell's "!" is
                    // read before the row is deleted so that setPlayed can restore it on the
                    // re-inserted row.
                    played = false;
                    if (dGVplaylist.Rows[pos].Cells["PL"].Value.ToString() == "!")
                        played = true;
                    playliste.deletefromPlayList(pos);
                    playliste.addtoPlayList(player2.MP3TAG, 0);
                    if (played)
                        playliste.setPlayed(player2.Filename);
                    played = false;
                    // Player 1's track is moved to the top only when it is found below row 0.
                    pos = playliste.pos_playlist(player1.Filename);

                    if (pos > 0)
                    {
                        if (dGVplaylist.Rows[pos].Cells["PL"].Value.ToString() == "!")
                            played = true;
                        playliste.deletefromPlayList(pos);
                        playliste.addtoPlayList(player1.MP3TAG, 0);
                        if (played)
                            playliste.setPlayed(player1.Filename);
                    }
                }
            }
            if (e.Data.GetDataPresent(typeof(string[,])))
            {
                if (e.Effect == DragDropEffects.Copy)
                {
                    string[,] dragfiles = (string[,])e.Data.GetData(typeof(string[,]));
                    // Only a single-row drag (a 1 x 2 array, Length 2) is loaded, so dragging
                    // several file-list rows onto player 2 does nothing here. The file comes from
                    // the file list, so it is inserted at row 0 without a delete first.
                    if (dragfiles.Length == 2)
                    {
                        FileInfo fi = new FileInfo(dragfiles[0, 0]);
                        if (fi.Exists == false)
                        {
                            KryptonMessageBox.Show(fi.FullName + " existiert nicht!");
                            return;
                        }

                        player2.loadFile(dragfiles[0, 0], settings.AnalyseBPM);
                        CheckWishlist(dragfiles[0, 0]);
                        playliste.addtoPlayList(player2.MP3TAG, 0);
                        if (dragfiles[0, 1] == "!")
                            playliste.setPlayed(dragfiles[0, 0]);
                        int pos = playliste.pos_playlist(player1.Filename);

                        played = false;
                        if (pos > 0)
                        {
                            if (dGVplaylist.Rows[pos].Cells["PL"].Value.ToString() == "!")
                                played = true;
                            playliste.deletefromPlayList(pos);
                            playliste.addtoPlayList(player1.MP3TAG, 0);
                            if (played)
                                playliste.setPlayed(player1.Filename);
                        }

                        dateiliste.setIsinPlaylist(dragfiles[0, 0]);
                    }
                }
            }
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                if (e.Effect == DragDropEffects.Link)
                {
                    // Only the first Explorer file is loaded; it goes to row 0 without player 1's
                    // track being moved.
                    string[] Files = (string[])e.Data.GetData(DataFormats.FileDrop);
                    if (Files != null)
                    {

                        player2.loadFile(Files[0], settings.AnalyseBPM);
                        playliste.addtoPlayList(player2.MP3TAG, 0);
                    }

                }
            }
            // Reached unless a nonexistent file returned early above; it clears the drop indicator
            // and refreshes the playlist state whichever branch ran, even when none did.
            zeichnen = false;
            timer_drop.Stop();
            dGVplaylist.Invalidate(new Rectangle(0, 0, 10, dGVplaylist.Height));
            dGVplaylist_CellValidated(null, null);
        }
        /// <summary>
        /// Finishes startup once the window is first shown. It applies palette colours and the
        /// font, sets up the keyboard hook, restores splitter positions and grid views, and flags
        /// each playlist file in dateiliste. self_dgv_init stays true through the grid setup and
        /// column sizing and is cleared only just before the final dGVplaylist_CellValidated call.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {

            timer_panelplay.Start();

            SetColors();
            DisableTab(this.Controls);

            // The hook is created and its handlers attached on every start, but it only starts
            // when settings.ActiveHook is set; Form1_FormClosing calls hook.Stop either way.
            hook = new MouseKeyboardLibrary.KeyboardHook();
            hook.KeyDown += new KeyEventHandler(hook_KeyDown);
            hook.KeyUp += new KeyEventHandler(hook_KeyUp);
            if (settings.ActiveHook)
                hook.Start();
            // Without a saved font, the tree view's current font becomes the setting before
            // SetFont applies it.
            if(settings.Font == null)
                settings.Font = treeView1.Font;
            SetFont();
            splitContainer1.SplitterDistance = settings.TreeViewWidth;
            if (!settings.ShowWaveForm)
            {
                lbCurrentTime.Visible = lbDate.Visible = true;
                zeigeWaveformToolStripMenuItem.Image = null;
            }

            self_dgv_init = true;
            initDataGrid();
            self_dgv_init = true;
            // Index i of ansichten_play and ansichten_datei corresponds to menu item i, so neither
            // array may be longer than its menu. A true entry gets the check image, and a false
            // one has its image cleared.
            for (int i = 0; i < ansichten_play.Length; i++)
            {
                if (ansichten_play[i])
                    cmsAnsichtPlay.Items[i].Image = global::DigiJay.Properties.Resources._08;
                else
                    cmsAnsichtPlay.Items[i].Image = null;
            }
            for (int i = 0; i < ansichten_datei.Length; i++)
            {
                if (ansichten_datei[i])
                    cmsAnsichtDatei.Items[i].Image = global::DigiJay.Properties.Resources._08;
                else
                    cmsAnsichtDatei.Items[i].Image = null;
            }

            // Every file already in the playlist grid is flagged in dateiliste before
            // RefreshGrid(0) runs.
            foreach (DataGridViewRow row in dGVplaylist.Rows)
                dateiliste.setIsinPlaylist(row.Cells["File"].Value.ToString());
            RefreshGrid(0);

            pBfade.Invalidate();
            Debug.Print("FormShown: " + settings.SplitterCover);
            // The saved cover splitter position is assigned before the SplitterMoved handler is
            // attached, so this assignment does not reach splitContainer3_SplitterMoved.
            splitContainer3.SplitterDistance = settings.SplitterCover;
            splitContainer3.SplitterMoved += new SplitterEventHandler(splitContainer3_SplitterMoved);
            zeigeCoverToolStripMenuItem.PerformClick();
            zeigeCoverToolStripMenuItem.PerformClick();
            PlatformID os = Environment.OSVersion.Platform;
            // Switching TopMost on and straight off again brings the window to the front without
            // leaving it always on top.
            TopMost = true;
            TopMost = false;

            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            setColumnWidth();
            setColumnWidth();
            setColumnWidth();
            splitContainer1.SplitterDistance = settings.TreeViewWidth;
            splitContainer2.SplitterDistance = settings.ArchivWidth;
            self_dgv_init = false;
            dGVplaylist_CellValidated(null, null);
        }
        /// <summary>
        /// Copies colours from kryptonPalette1 into the Global fields and the two tree views. Cargo
        /// colours 4 and 5 are assigned crosswise, Color5 to ColorPlaying and Color4 to
        /// ColorLoaded, and only when they differ; equal values leave the Global colours unchanged.
        /// A selected-cell gradient whose two ends are equal is replaced by HighlightColor fading
        /// to MainBackColor.
        /// </summary>
        private void SetColors()
        {

            Global.MainBackColor = kryptonPalette1.GetBackColor1(PaletteBackStyle.PanelAlternate, PaletteState.Normal);
            Color fontColor = Global.ListFontColor = kryptonPalette1.GetContentShortTextColor1(PaletteContentStyle.LabelNormalPanel, PaletteState.Normal);
            Global.HighlightColor = kryptonPalette1.GetBackColor2(PaletteBackStyle.ButtonStandalone, PaletteState.CheckedNormal);
            Global.LabelColor = kryptonPalette1.GetContentShortTextColor1(PaletteContentStyle.LabelSuper, PaletteState.Normal);
            rtbNotes.ForeColor = Global.LabelColor;
            Global.ButtonTextColor = kryptonPalette1.ButtonStyles.ButtonStandalone.StateCommon.Content.ShortText.Color1;
            Global.TextBoxBackColor = kryptonPalette1.InputControlStyles.InputControlStandalone.StateCommon.Back.Color1;
            rtbNotes.BackColor = Global.TextBoxBackColor;
            Color colorPlaying = kryptonPalette1.Cargo.Color4;
            Color colorLoaded = kryptonPalette1.Cargo.Color5;
            if (colorPlaying != colorLoaded)
            {
                Global.ColorPlaying = colorLoaded;
                Global.ColorLoaded = colorPlaying;
            }

            Color GradientEnd = kryptonPalette1.GridStyles.GridCommon.StateSelected.DataCell.Back.Color2;
            Color GradientStart = kryptonPalette1.GridStyles.GridCommon.StateSelected.DataCell.Back.Color1;
            if (GradientEnd == GradientStart)
            {
                GradientEnd = Global.MainBackColor;
                GradientStart = Global.HighlightColor;
            }
            // Each gradient colour is set for the styled, normal and lost-focus variants, so the
            // tree views use the same gradient with or without focus.
            treeView1.GradientEndColorStyled = GradientEnd;
            treeView1.GradientEndColor = GradientEnd;
            treeView1.GradientEndColorLostFocus = GradientEnd;
            treeView1.GradientStartColorStyled = GradientStart;
            treeView1.GradientStartColor = GradientStart;
            treeView1.GradientStartColorLostFocus = GradientStart;

            treeView1.BackColor = Global.MainBackColor;
            treeView1.ForeColor = fontColor;
            treeView1.NodeTextColor = fontColor;
            treeView1.Invalidate();
            treeView1.Refresh();

            treeviewLists.GradientEndColorStyled = GradientEnd;
            treeviewLists.GradientEndColor = GradientEnd;
            treeviewLists.GradientEndColorLostFocus = GradientEnd;
            treeviewLists.GradientStartColorStyled = GradientStart;
            treeviewLists.GradientStartColor = GradientStart;
            treeviewLists.GradientStartColorLostFocus = GradientStart;

            treeviewLists.BackColor = Global.MainBackColor;
            this.BackColor = Global.MainBackColor;
            treeviewLists.ForeColor = fontColor;
            treeviewLists.NodeTextColor = fontColor;
        }
        /// <summary>
        /// Handles releases reported by the keyboard hook. A release counts only if its KeyData
        /// equals lastkeydown, the last press hook_KeyDown recorded. F1 and F9 end the cue play
        /// started on press, and F2 and F10 call Stopup only while that player's stop timer is
        /// running. Resetting lastkeydown lets the next press of the same key through hook_KeyDown.
        /// </summary>
        private void hook_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == lastkeydown)
            {
                if (e.Modifiers == Keys.None)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.F1:
                            playerControl1.CuePlayOff();
                            break;
                        case Keys.F2:
                            if (playerControl1.StopTimerEnabled)
                            {
                                playerControl1.Stopup();

                                
                            }
                            break;
                        case Keys.F9:
                            playerControl2.CuePlayOff();
                            break;
                        case Keys.F10:
                            if (playerControl2.StopTimerEnabled)
                            {
                                playerControl2.Stopup();
                                
                            }
                            break;
                    }
                }
                lastkeydown = Keys.None;
            }
        }
        /// <summary>
        /// Maps hook key presses to player and UI actions. Alt+A, B and W load into player 1,
        /// player 2 or the waitlist, and Ctrl+F jumps to the search box. Unmodified Tab and F1 to
        /// F12 drive the two players and the talk, break, auto and fade controls. A press equal to
        /// lastkeydown is ignored, so auto-repeat while a key is held fires its action once. Only
        /// the latest press is tracked: after F1 and then F3, releasing F1 no longer matches, so
        /// its CuePlayOff is not called.
        /// </summary>
        private void hook_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyData != lastkeydown)
            {
                if (e.Modifiers == Keys.Alt)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.A:
                            Load_to_P1();
                            break;
                        case Keys.B:
                            Load_to_P2();
                            break;
                        case Keys.W:
                            Load_to_Waitlist();
                            break;

                    }
                }
                else
                {
                    if (e.Modifiers == Keys.Control)
                    {
                        switch (e.KeyCode)
                        {

                            case Keys.F:
                                // Selecting the first node fires treeView1_AfterSelect when the
                                // selection changes, which restarts the grid refresh timer before
                                // the search box gets focus.
                                treeView1.SelectedNode = treeView1.Nodes[0];
                                tbSuche.Focus();
                                tbSuche.SelectAll();
                                break;
                        }
                    }
                    else
                    {
                        if (e.Modifiers == Keys.None)
                        {
                            switch (e.KeyCode)
                            {
                                case Keys.Tab:
                                    Next_List();
                                    break;
                                case Keys.F1:
                                    playerControl1.CuePlayOn();
                                    break;
                                case Keys.F2:
                                    playerControl1.Stopdown();
                                    break;
                                case Keys.F3:
                                    playerControl1.Play();
                                    break;
                                case Keys.F4:
                                    playerControl1.MonitorClick();
                                    break;
                                case Keys.F5:
                                    kCheckButtonTalk.PerformClick();
                                    break;
                                case Keys.F6:
                                    kCheckButtonBreak.PerformClick();
                                    break;
                                case Keys.F7:
                                    kCheckButtonAuto.PerformClick();
                                    break;
                                case Keys.F8:
                                    Fade();
                                    break;
                                case Keys.F9:
                                    playerControl2.CuePlayOn();
                                    break;
                                case Keys.F10:
                                    playerControl2.Stopdown();
                                    break;
                                case Keys.F11:
                                    playerControl2.Play();
                                    break;
                                case Keys.F12:
                                    playerControl2.MonitorClick();
                                    break;
                                case Keys.Right:
                                    break;
                                case Keys.Left:
                                    break;
                                case Keys.Up:
                                    break;

                            }
                        }
                    }
                }
            
                // Stored for every press, handled or not, so a held key without an action also
                // blocks its own repeats until it is released.
                lastkeydown = e.KeyData;
              
                
            }
        }
        /// <summary>
        /// Saves and shuts down on close. When settings.SaveAfterAsk is set and saveliste holds
        /// entries, the played songs are first offered for saving as an .sml file. inklSavelist,
        /// which is passed to writeConfig, is the inverse of SaveAfterAsk. The quit confirmation
        /// comes after that offer, so a user can save and still cancel. A failed writeConfig
        /// cancels the close before any player or device is stopped.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A minimized window is put back to its previous state before the configuration is
            // written below.
            if (this.WindowState == FormWindowState.Minimized)
                this.WindowState = oldWindowState;

            bool inklSavelist = !settings.SaveAfterAsk;
            if (saveliste.getCount(0) > 0 && settings.SaveAfterAsk)
            {

                if (KryptonMessageBox.Show("Wollen Sie die gespielten Lieder als Playliste speichern?", "Frage", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    SaveFileDialog sf = new SaveFileDialog();
                    sf.InitialDirectory = settings.ListPath;
                    sf.Filter = "SML|*.sml";
                    if (sf.ShowDialog() == DialogResult.OK)
                        saveliste.savePlayList(sf.FileName);

                }
            }
            if (KryptonMessageBox.Show("Wollen Sie wirklich beenden?", "Frage", MessageBoxButtons.YesNo) == DialogResult.No)
                e.Cancel = true;
            else
            {
                if (!writeConfig(inklSavelist, true))
                {
                    e.Cancel = true;
                    return;
                }
                player1.Stop(0);
                player2.Stop(0);
                playerMon.Stop(0);
                // The MIDI handlers are detached before midi.Stop. Removing a newly built delegate
                // works because delegates compare equal when their target and method match.
                if (midi != null)
                {
                    midi.OnButtonMessageRecived -= new DigiJayMidi.gotButtonMessage(midi_OnButtonMessageRecived);
                    midi.OnControlMessageRecived -= new DigiJayMidi.gotControlMessage(midi_OnControlMessageRecived);
                    midi.OnWheelMessageRecived -= new DigiJayMidi.gotWheelMessage(midi_OnWheelMessageRecived);
                    midi.OnEndlessMessageRecived -= new DigiJayMidi.gotEndlessMessage(midi_OnEndlessMessageRecived);
                    midi.Stop();
                    SerializeMidi();
                }

                audio.Release();
                hook.Stop();


            }
        }
        /// <summary>
        /// Pressing Delete in the tree view runs the same handler as the delete menu item.
        /// </summary>
        private void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                löschenToolStripMenuItem_Click(null, null);
        }
        /// <summary>
        /// Records the selected node's Name as groupname and restarts timerRefreshGrid, clicking a
        /// checked kcButtonLists first. Calling Stop before Start resets the countdown, so quick
        /// successive selections, such as arrowing through nodes, lead to a single timer tick after
        /// the last one.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (kcButtonLists.Checked)
            {
                kcButtonLists.PerformClick();
            }
            if (treeView1.SelectedNode != null)
                groupname = treeView1.SelectedNode.Name.ToString();
            loadimage = false;
            timerRefreshGrid.Stop();
            timerRefreshGrid.Start();

            
        }


    }
}
