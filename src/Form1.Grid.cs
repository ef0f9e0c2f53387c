/*
 * Part of the main form that sets up default settings, the file-list and play-list grids, and the
 * menu and button handlers around them. The file grid shows the dateiliste group named by
 * groupname, and most handlers here work on that group. Sorting, type-ahead search and deletion
 * all end by storing a row index in posneu and queuing selectDGVDatei, which scrolls to and
 * selects that row. Type-ahead keeps its typed prefix in eingabe and its typing flag in dgvEingabe
 * until timerEingabe ticks and clears both. The menu handlers stop or unloop the players, show a
 * settings dialog, and on OK push the new values into the players and write the configuration.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Media;
using ComponentFactory.Krypton.Toolkit;
using Un4seen.Bass;
using Un4seen.Bass.Misc;
using System.Windows.Forms;
using System.IO;
using Un4seen.BassAsio;
using System.Diagnostics;
using System.Data;



namespace DigiJay
{
    public partial class Form1 : KryptonForm
    {
        /// <summary>
        /// Parameterless delegate used to queue selectDGVDatei through BeginInvoke once the current
        /// event handler has returned.
        /// </summary>
        delegate void markieren_delegate();


     
        /// <summary>
        /// setzt wenn alles = true, alle Einstellungen auf dafault wert
        /// </summary>
        /// <param name="alles">setzt alle Einstellungen auf dafault wert</param>
        void setSettingsDefault(bool alles)
        {
            
           // The full reset runs only when alles is true. It closes the splash screen, warns the
           // user, creates the SUCHE and STANDARD groups in both the tree and dateiliste, and
           // redraws the grid from row 0.
           if (alles)
            {
                SplashScreen.SplashScreen.CloseForm();
                KryptonMessageBox.Show("Konfiguration kann nicht geladen werden! Defaultwerte werden verwendet.\n\nEinstellungen können über den Settings Button gemacht werden.");
               
                TreeNode[] foundnode = treeView1.Nodes.Find("Suche", true);
                if (foundnode.Length == 0)
                {

                    // STANDARD is checked and added only inside this branch, so it is created only
                    // when SUCHE was missing too.
                    node = treeView1.Nodes.Add("SUCHE");
                    node.Name = "SUCHE";
                    dateiliste.addGroup("SUCHE", true);

                    foundnode = treeView1.Nodes.Find("Standard", true);
                    if (foundnode.Length == 0)
                    {
                        node = treeView1.Nodes.Add("STANDARD");
                        node.Name = "STANDARD";
                        dateiliste.addGroup("STANDARD", true);
                        // Selects the second root node, which is STANDARD when both nodes were
                        // just added to an empty tree.
                        treeView1.SelectedNode = treeView1.Nodes[1];
                    }
                }
                groupname = "STANDARD";
                // The PLAY group is added with false, while SUCHE and STANDARD above are added
                // with true.
                playliste.addGroup("PLAY", false);

                RefreshGrid(0);

            }

            // Everything from here on runs on every call, whether or not alles is set.
            player1.BeatDrawType = WaveForm.BEATDRAWTYPE.Top;
            player2.BeatDrawType = WaveForm.BEATDRAWTYPE.Top;


            
            DateTime jetzt = DateTime.Now;
            // Message boxes guarded by args[0] == "/debug" trace the startup steps only when the
            // program is started with that argument.
            if (args[0] == "/debug") KryptonMessageBox.Show("Speicherliste angelegt");  
            // The save list group is named from day, month and year joined by underscores, without
            // zero padding, so each calendar day gets its own group.
            saveliste.addGroup(jetzt.Day.ToString() + "_" + jetzt.Month.ToString() + "_" + jetzt.Year.ToString(),false);
            // The device list is read before the players get a device, and the stored array is
            // compared again later in the audio settings handler.
            devices = audio.DevicesInfo;
            
            if (args[0] == "/debug") KryptonMessageBox.Show("Setze Soundkarte");



            player1.Device =1;
            
            player2.Device =1;
            playerMon.Device = 1;
            playerMon.Speaker = 1;
            player1.Speaker = 1;
            player2.Speaker = 1;
            if (args[0] == "/debug") KryptonMessageBox.Show("Soundkarte gesetzt");
            
            settings.DeletePlayed = false;
            if (args[0] == "/debug") KryptonMessageBox.Show("Übergebe Daten an Player");

            player1.Settings = settings;
            player2.Settings = settings;
            playerMon.Settings = settings;


            // The volume control is set first, and the player then takes its value from the
            // control, so the slider and the deck start at the same level.
            playerControl1.VolumeControl.Volume = 1f;
            player1.setVolume(playerControl1.VolumeControl.Volume, true);

            playerControl2.VolumeControl.Volume = 1f;
            player2.setVolume(playerControl2.VolumeControl.Volume, true);

            volumeEQControlMon.Volume = 1f;
            playerMon.setVolume(1f, true);
            // Fixed default values for the tempo and pitch ranges, the wave zoom and the fade
            // settings.
            settings.Tempomax = 20;
            settings.Pitchmax = 10;
            playerControl1.TempoMode = "Tempo";
            playerControl2.TempoMode = "Tempo";
            wavezoom = 1000;

            fadetime = 2;
            fadestyle = 1;
         
            // Only fadetime is passed to the decks here; fadestyle is just stored in the field.
            player1.Fadetime = fadetime;
            player2.Fadetime = fadetime;
            
            // The tree is rebuilt last so that it reads settings.ListPath after the defaults above
            // are in place.
            LoadPlaylistTree();
        
        }

        void LoadPlaylistTree()
        {
            // Rebuilds the list tree from scratch. The fixed played-titles node always comes
            // first, followed by one node per .sml file in settings.ListPath.
            treeviewLists.Nodes.Clear();
            TreeNode node = new TreeNode("gespielte Titel");
            node.Name = "played titles";
            treeviewLists.Nodes.Add(node);

            

            string[] dateien = Directory.GetFiles(settings.ListPath);
            FileInfo fi;
            foreach (string item in dateien)
            {
                fi = new FileInfo(item);
                // The extension is lowercased first, so .SML and .sml both count.
                if (fi.Extension.ToLower() == ".sml")
                {
                    // The file name is cut at the last directory separator, which keeps that
                    // separator. For a path ending in "\Party.sml" this gives "\Party.sml",
                    // removing the extension gives "\Party", and TrimStart then yields the node
                    // text "Party".
                    string dateiname = item.Substring(item.LastIndexOf(Path.DirectorySeparatorChar));
                    string listenname = dateiname.Remove(dateiname.Length - fi.Extension.Length);
                    node = new TreeNode(listenname.TrimStart(Path.DirectorySeparatorChar));
                    // The node's Name holds the full path, so a handler can open the list straight
                    // from the node.
                    node.Name = item;
                    treeviewLists.Nodes.Add(node);
                }
            }

           

        }

#region GRIDVIEW
        /// <summary>
        /// datagridview csontrol initialisieren
        /// </summary>
        void initDataGrid()
        {
            // self_dgv_init is raised for the whole column setup and cleared again at the end.
            self_dgv_init = true;
            // RefreshGrid(0) runs first so that the grids are bound and their named columns exist
            // before they are changed below.
            RefreshGrid(0);
            dGVdateilist.AutoGenerateColumns = false;
            // Rectangle covering the play-list grid below its top 20 pixels.
            refreshbereich = new Rectangle(0, 20, dGVplaylist.Size.Width, dGVplaylist.Size.Height - 20);
            dGVplaylist.Columns["File"].Visible = false;
            dGVplaylist.Columns["Lenght"].Visible = false;
            dGVplaylist.Columns["Zeit"].Visible = true;
            dGVplaylist.Columns["All"].Visible = false;
            dGVplaylist.Columns["IntTit"].Visible = false;
            dGVplaylist.Columns["Zeit"].Width = 60;
            dGVplaylist.Columns["PL"].AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
            dGVplaylist.Columns["PL"].Width = 20;
            // Turns off header sorting for every play-list column and lets any column shrink down
            // to 10 pixels.
            for (int i = 0; i < dGVplaylist.Columns.Count; i++)
            {
                dGVplaylist.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                dGVplaylist.Columns[i].MinimumWidth = 10;
            }
            dGVdateilist.Columns["File"].Visible = false;
            dGVdateilist.Columns["Lenght"].Visible = false;
            dGVdateilist.Columns["All"].Visible = false;
            dGVdateilist.Columns["IntTit"].Visible = false;
            dGVdateilist.Columns["Zeit"].Width = 60;
            dGVdateilist.Columns["PL1"].AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
            dGVdateilist.Columns["PL1"].Width = 20;
            dGVdateilist.Columns["Nr."].SortMode = DataGridViewColumnSortMode.NotSortable;
            dGVdateilist.Columns["Key"].SortMode = DataGridViewColumnSortMode.Automatic;
            // View flag i controls column i + 1, because column 0 is the narrow marker column.
            // These flags are applied after the fixed hides above, so a true flag shows a column
            // again even if it was hidden there.
            for (int i = 0; i < ansichten_datei.Length; i++)
            {
                dGVdateilist.Columns[i + 1].Visible = ansichten_datei[i];
            }

            for (int i = 0; i < ansichten_play.Length; i++)
            {
                dGVplaylist.Columns[i + 1].Visible = ansichten_play[i];
            }
            // Zeit is forced visible after the view flags, so no flag can hide it in the file
            // grid.
            dGVdateilist.Columns["Zeit"].Visible = true;
            dGVdateilist.Columns[0].Width = dGVplaylist.Columns[0].Width = 20;
            dGVplaylist.Columns[0].DefaultCellStyle.ForeColor = Color.Orange;
            dGVdateilist.Columns[0].DefaultCellStyle.ForeColor = Color.Orange;

            // On first use the current column order is captured. Later calls restore the saved
            // DisplayIndex values, but only when the saved array length still matches the column
            // count; otherwise the saved order is ignored.
            if (dgv_dateipos == null)
            {
                dgv_dateipos = new int[dGVdateilist.Columns.Count];
                for (int i = 0; i < dgv_dateipos.Length; i++)
                {
                    dgv_dateipos[i] = dGVdateilist.Columns[i].DisplayIndex;
                }
            }
            else
            {
                if (dgv_dateipos.Length == dGVdateilist.Columns.Count)
                {
                    for (int i = 0; i < dgv_dateipos.Length; i++)
                    {
                        dGVdateilist.Columns[i].DisplayIndex = dgv_dateipos[i];
                    }
                }
            }
            if (dgv_playpos == null)
            {
                dgv_playpos = new int[dGVplaylist.Columns.Count];
                for (int i = 0; i < dgv_playpos.Length; i++)
                {
                    dgv_playpos[i] = dGVplaylist.Columns[i].DisplayIndex;
                }
            }
            else
            {
                if (dgv_playpos.Length == dGVplaylist.Columns.Count)
                {
                    for (int i = 0; i < dgv_playpos.Length; i++)
                    {
                        dGVplaylist.Columns[i].DisplayIndex = dgv_playpos[i];
                    }
                }
            }

            self_dgv_init = false;
        }

        private void dGVdateilist_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks do nothing while the list tree is shown in place of the file view.
            if (treeviewLists.Visible)
            {
               
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
          string spalte = dGVdateilist.Columns[e.ColumnIndex].DataPropertyName;
        // Nr. is a running row number, so clicking its header never sorts.
        if (spalte != "Nr.")
        {
          if (spalte == "Interpret")
                {
                    // Sorting by artist breaks ties by title. A click on another column, or on
                    // this column while it is sorted descending, sorts ascending; a click on this
                    // column while it is sorted ascending switches it to descending.
                    if (dateiliste.Sortstring.Contains(spalte + " DESC") || dGVdateilist.SortedColumn.Index != e.ColumnIndex)
                               
                        dateiliste.SortFileView(groupname, spalte + ", Titel");
                    else
                        if (dateiliste.Sortstring.StartsWith(spalte))
                            dateiliste.SortFileView(groupname, spalte + " DESC, Titel");
                        else
                            dateiliste.SortFileView(groupname, spalte + ", Titel");
                }
                
                else if (spalte == "Titel")
                {
                    // Same toggle as above, but title ties are broken by artist. For example,
                    // clicking Titel three times gives "Titel, Interpret", then "Titel DESC,
                    // Interpret", then "Titel, Interpret" again.
                    if (dateiliste.Sortstring.Contains(spalte + " DESC") || dGVdateilist.SortedColumn.Index != e.ColumnIndex)
                        dateiliste.SortFileView(groupname, spalte + ", Interpret");
                    else
                        if (dateiliste.Sortstring.StartsWith(spalte))
                            dateiliste.SortFileView(groupname, spalte + " DESC, Interpret");
                        else
                            dateiliste.SortFileView(groupname, spalte + ", Interpret");
                }
                else
                  {
                      // Any other column sorts with artist and then title as tie-breakers, using
                      // the same ascending/descending toggle.
                      if (dateiliste.Sortstring.Contains(spalte + " DESC") || dGVdateilist.SortedColumn.Index != e.ColumnIndex)
                          dateiliste.SortFileView(groupname, spalte + ", Interpret, Titel");
                      else
                          if (dateiliste.Sortstring.StartsWith(spalte))
                              dateiliste.SortFileView(groupname, spalte + " DESC, Interpret, Titel");
                          else
                              dateiliste.SortFileView(groupname, spalte + ", Interpret, Titel");
                  }

                  // Only the rows that are currently on screen get their Nr. value rewritten after
                  // a sort. With a grid height of 400 and a row height of 20, the count is 400 /
                  // 20 - 1 = 19 rows, capped by the total row count and counted from the first
                  // displayed row.
                  if (dGVdateilist.Columns["Nr."].Visible && dGVdateilist.Rows.Count > 0)
                  {
                      int planz = dGVdateilist.Height / dGVdateilist.Rows[0].Height - 1;
                      if (planz > dGVdateilist.Rows.Count) planz = dGVdateilist.Rows.Count;
                      int ersterindex = dGVdateilist.FirstDisplayedScrollingRowIndex;
                      for (int index = ersterindex; index < (planz + ersterindex) && index < dGVdateilist.Rows.Count; index++)
                      {
                          dGVdateilist["Nr.", index].Value = index + 1;
                      }
                  }

               
                // Re-applies column visibility, widths and saved display order after the sort has
                // rebound the view.
                initDataGrid(); 
                }
              
            }
            else if (e.Button == MouseButtons.Right)
            {
                
               // A right click only attaches the view context menu to the grid, and the grid shows
               // it.
               dGVdateilist.ContextMenuStrip = cmsAnsichtDatei;
               
            }

            
        }



        private void dGVdateilist_KeyDown(object sender, KeyEventArgs e)
        {
           

            // The key is stored for other handlers; KeyUp sets it back to None.
            key = e.KeyData;
            // With Shift or Control held, multi-select is turned on and the first selected row is
            // kept selected, but only when that row is not row 0.
            if (e.Shift || e.Control)
            {
                if (dGVdateilist.SelectedRows.Count > 0)
                {
                    int selindex = dGVdateilist.SelectedRows[0].Index;
                    if (selindex > 0)
                    {
                        dGVdateilist.MultiSelect = true;
                        dGVdateilist.Rows[selindex].Selected = true;
                    }
                }
            }

            // Keyboard search and delete are skipped while the list tree is active.
            if (kcButtonLists.Checked)
                return;
            if ((key >= Keys.F1) && (key <= Keys.F12))
            {
               
            }
            else
            {

               

                string zellwert;
                string treffer;

                // Space plays or stops the selected file in the monitor player. This only happens
                // when no type-ahead is in progress, so a space typed during a search becomes part
                // of the search text.
                if (!dgvEingabe)
                {
                    if (e.KeyData == Keys.Space && dGVdateilist.SelectedRows.Count > 0) //Wiedergabe Titel Angewählt
                    {
                        treffer = dGVdateilist.SelectedRows[0].Cells["File"].Value.ToString();
                        playMon(dGVdateilist.SelectedRows[0].Cells["File"].Value.ToString());
                        return;
                    }
                }

                // Alt+Delete removes the selected titles from the list and then deletes those
                // files from disk. A single try covers the whole loop, so the first failed delete
                // stops the remaining deletes and shows a single message.
                if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.Delete)
                {
                    if (KryptonMessageBox.Show("Wollen Sie die selektierten Titel wirklich von der Festplatte löschen?", "Frage", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {

                        string[] geloeschte = DelSelctedFilesDateilist();
                        try
                        {
                            foreach (string datei in geloeschte)
                            {
                                File.Delete(datei);
                            }
                        }
                        catch
                        {
                            KryptonMessageBox.Show("File(s) konnten nicht von der Festplatte gelöscht werden!");
                        }
                    }
                }
                // Type-ahead only reacts to keys without modifiers, and ignores PageUp, PageDown,
                // Up, Down and Tab.
                if (!e.Shift && !e.Control && !e.Alt &&
                    (key != Keys.Next) && (key != Keys.Prior))
                {
                    if (e.KeyData != Keys.Down && e.KeyData != Keys.Up && e.KeyData != Keys.Tab)
                    {
                        // Restarting the timer keeps the typed prefix alive; when the timer ticks,
                        // timerEingabe_Tick clears the prefix and the typing flag.
                        timerEingabe.Stop();
                        timerEingabe.Start();

                        dgvEingabe = true;
                        if (!e.Control)
                        {
                            // A plain Delete removes the selected titles from the list only, not
                            // from disk.
                            if (key == Keys.Delete)
                            {
                                if (KryptonMessageBox.Show("Wollen Sie wirklich löschen?", "Frage", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    DelSelctedFilesDateilist();
                                    key = Keys.None;
                                    return;
                                }
                            }

                          

                            try
                            {
                                // KeyValue is the raw key code, so letter keys come out as
                                // uppercase characters.
                                char zeichen = Convert.ToChar(e.KeyValue);
                                eingabe = eingabe + zeichen;

                                // For the first character, a DataView sorted on the grid's sort
                                // column is filtered with LIKE 'prefix*', with single quotes
                                // doubled. The first match's key is then looked up with Find in
                                // the unfiltered sorted view, and that position is used as the
                                // grid row index. If nothing matches, view[0] throws, and the
                                // empty catch ends the keystroke without moving the selection.
                                if (eingabe.Length == 1)//erstes Zeichen eingegeben
                                {
                                    Stopwatch watch = new Stopwatch();
                                    watch.Start();
                                    view = new DataView(dateiliste.getFileTable(groupname));
                                    long a = watch.ElapsedMilliseconds;
                                    view.Sort = dGVdateilist.SortedColumn.Name;
                                    view.RowFilter = dGVdateilist.SortedColumn.Name + " LIKE '" + eingabe.Replace("'", "''") + "*'";
                                    long b = watch.ElapsedMilliseconds;

                                    treffer = (view[0][dGVdateilist.SortedColumn.Name]).ToString();
                                  
                                    view.RowFilter = "";
                                    posneu = view.Find(treffer);
                                   
                                    watch.Stop();

                                    
                                }
                                else //Mehrere Zeichen
                                {
                                    // For later characters the search scans forward from the last
                                    // hit, ignoring case. For example, if "A" matched row 12, then
                                    // "AB" is searched from row 12 onward. When no row matches,
                                    // posneu keeps the previous hit.
                                    for (int i = posneu; i < dGVdateilist.Rows.Count; i++)
                                    {
                                        zellwert = dGVdateilist.Rows[i].Cells[dGVdateilist.SortedColumn.Index].Value.ToString();
                                        if (zellwert.StartsWith(eingabe, StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            dGVdateilist.ClearSelection();
                                            posneu = i;
                                            break;
                                        }
                                    }
                                }
                                if (posneu != -1)
                                {
                                   
                                    // The grid scrolls to the hit right away, and the selection is
                                    // queued so it is set after this key event has finished.
                                    dGVdateilist.FirstDisplayedScrollingRowIndex = posneu;
                                    select = new markieren_delegate(selectDGVDatei);
                                    
                                    BeginInvoke(select);
                                }
                                                              
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                }
            
        }

        private string[] DelSelctedFilesDateilist()
        {
            string[] files = null;
            
                // If every row of the group is selected, the paths are read straight from the
                // table and the whole group is deleted in a single call. Otherwise only the
                // selected rows are removed.
                if (dGVdateilist.SelectedRows.Count == dateiliste.getCount(groupname))
                {//alle eintäge löschen

                    files = new string[dateiliste.getCount(groupname)];
                    DataTable tabelle = dateiliste.getFileTable(groupname);
                    for (int i = 0; i < files.Length; i++)
                    {
                        DataRow dr = tabelle.Rows[i];
                        files[i] = dr["File"].ToString();

                    }
                    dateiliste.deleteFullGroup(groupname);

                }
                else
                {
                    files = new string[dGVdateilist.SelectedRows.Count];
                    for (int i = 0; i < dGVdateilist.SelectedRows.Count; i++)
                    {
                        files[i] = dGVdateilist.SelectedRows[i].Cells["File"].Value.ToString();

                    }
               // The index of the first selected row becomes the row to select afterwards. If it
               // is past the new row count it is clamped to the last row; selectDGVDatei covers
               // the case where it equals the count. For example, with 10 rows, deleting 2 and
               // posneu 9 gives 9 > 8, so posneu becomes 7.
               posneu = dGVdateilist.SelectedRows[0].Index;
                   dateiliste.deletefromFilelist(groupname, files);
                    if (posneu > dateiliste.getCount(groupname))
                        posneu = dateiliste.getCount(groupname) - 1;
                    select = new markieren_delegate(selectDGVDatei);
                   
                    BeginInvoke(select);







                }
                // The visible Nr. values are renumbered the same way as after a sort, because the
                // deletion shifted the rows.
                if (dGVdateilist.Columns["Nr."].Visible && dGVdateilist.Rows.Count > 0)
                {
                    int planz = dGVdateilist.Height / dGVdateilist.Rows[0].Height - 1;
                    if (planz > dGVdateilist.Rows.Count) planz = dGVdateilist.Rows.Count;
                    int ersterindex = dGVdateilist.FirstDisplayedScrollingRowIndex;
                    for (int index = ersterindex; index < (planz + ersterindex) && index < dGVdateilist.Rows.Count; index++)
                    {
                        dGVdateilist["Nr.", index].Value = index + 1;
                    }
                }
             
            // Returns the removed paths, so the caller can also delete the files from disk.
            return files;
               
        }
        public void selectDGVDatei()
        {

            System.Diagnostics.Debug.Print("selectDGVDatei + " + posneu.ToString());
            // When called from another thread, the method re-invokes itself on the grid's UI
            // thread.
            if (dGVdateilist.InvokeRequired)
            {
                dGVdateilist.Invoke(new MethodInvoker(selectDGVDatei));

            }
            else
            {
                dGVdateilist.ClearSelection();
                // posneu equal to the row count is moved back to the last row before the selection
                // is set.
                if (posneu == dGVdateilist.Rows.Count) posneu--;
                dGVdateilist.CurrentCell = dGVdateilist.Rows[posneu].Cells[0];
                dGVdateilist.Rows[posneu].Selected = true;
               dGVdateilist.Refresh();
                dGVdateilist.Invalidate();
            }
        }

        private void timerEingabe_Tick(object sender, EventArgs e)
        {
            eingabe = "";
            dgvEingabe = false;
            timerEingabe.Stop();
        }

        private void dGVdateilist_KeyUp(object sender, KeyEventArgs e)
        {
            key = Keys.None;
        }

        private void dGVdateilist_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dGVdateilist.HitTest(e.X, e.Y);
            if (hit.RowIndex >= 0 && hit.RowIndex < dGVdateilist.Rows.Count)
            {
                // A double-click on any data row plays that row's file in the monitor player.
                // Clicks on headers or on empty space return a row index outside the range and are
                // ignored.
                string file = (string)dGVdateilist.Rows[hit.RowIndex].Cells["File"].Value;
                playMon(file);
               

            }
        }

        private void dGVplaylist_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dGVplaylist.HitTest(e.X, e.Y);
            if (hit.RowIndex >= 0 && hit.RowIndex < dGVplaylist.Rows.Count)
            {
                string file = (string)dGVplaylist.Rows[hit.RowIndex].Cells["File"].Value;
                playMon(file);
               
            }
        }

        private void dGVplaylist_KeyDown(object sender, KeyEventArgs e)
        {
           
            key = e.KeyData;
            if (e.KeyData == Keys.Delete)
            {
                // The selected indexes are sorted in descending order so that each deletion leaves
                // the lower indexes valid. For example, selected rows 2 and 5 are deleted as 5
                // first, then 2.
                int[] indexarray = new int[dGVplaylist.SelectedRows.Count];
                string[] filearray= new string[indexarray.Length];
                for (int i = 0; i < indexarray.Length; i++)
                {
                    indexarray[i]= dGVplaylist.SelectedRows[i].Index;
                    filearray[i] = dGVplaylist.SelectedRows[i].Cells["File"].Value.ToString();
                }
                Array.Sort(indexarray);//sortiere auf.
                Array.Reverse(indexarray);
                for (int i = 0; i < indexarray.Length; i++)
                {
                    playliste.deletefromPlayList(indexarray[i]);
                   
                     // Every collected file is marked as out of the playlist once. The file order
                     // does not follow the sorted index order, but all the files are covered.
                     dateiliste.setOutofPlaylist(filearray[i]);
                }

                // The cell-validated handler is called directly, with null sender and arguments,
                // once all rows are deleted.
                dGVplaylist_CellValidated(null,null);

            }
        }

        private void dGVplaylist_KeyUp(object sender, KeyEventArgs e)
        {
            key = Keys.None;
        }

  #endregion


        #region BUTTONMANIA



        private void playMon(string _filename)
        {

           
            // Acts as a toggle: if the monitor is already active with the same file it stops,
            // otherwise the file is loaded.
            if (playerMon.Active && playerMon.Filename == _filename)
                playerMon.Stop(0);
            else
            {
                playerMon.loadFile(_filename,false);
            
            }
        }


        private void kButtonplayMon_Click(object sender, EventArgs e)
        {
            // Play only starts once the monitor player reports Ready.
            if (playerMon.Ready)
                playerMon.Play();
        }


        #endregion

        #region MENÜ

        #region Programm

        private void audioToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (KryptonMessageBox.Show("Die Player werden angehalten. Drücken Sie OK um fortzufahren.", "Achtung", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.OK)
            {
                // The monitors are released and all three players are stopped before the audio
                // dialog can change devices. The loaded file names are saved first so they can be
                // restored afterwards.
                playerControl1.DisableMonitor();
                playerControl2.DisableMonitor();
                player1.Stop(0);
                player2.Stop(0);
                playerMon.Stop(0);
                string[] filenames = new string[3] { player1.Filename, player2.Filename, playerMon.Filename };
                timer_panelplay.Stop();

                Audiosetting frm;
                // If the device list still equals the stored array, the dialog gets the stored
                // list; otherwise it gets the freshly read one. Both branches write the config and
                // confirm on OK.
                if (devices == audio.DevicesInfo)
                {

                    frm = new Audiosetting(settings, audio, devices, player1, player2, playerMon, args, this.Handle);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        writeConfig(false, false);

                        KryptonMessageBox.Show("Einstellungen wurden übernommen.");
                    }
                }
                else
                {
                    frm = new Audiosetting(settings, audio, audio.DevicesInfo, player1, player2, playerMon, args, this.Handle);

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        writeConfig(false, false);

                        KryptonMessageBox.Show("Einstellungen wurden übernommen.");
                    }
                }
                // After the dialog, both decks reload their earlier files with BPM analysis set by
                // settings.AnalyseBPM. Only the two deck files are reloaded, and the panel timer
                // restarts last.
                playerControl1.CheckMonitorPlayer();
                playerControl2.CheckMonitorPlayer();
                if (filenames[0] != null) player1.loadFile(filenames[0], settings.AnalyseBPM);
                if (filenames[1] != null) player2.loadFile(filenames[1], settings.AnalyseBPM);
                timer_panelplay.Start();
            }
        }


        private void programmToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ProgEinstellungen frm = new ProgEinstellungen(settings);

            // Any active loops are released before the program settings dialog opens.
            if (player1.Looping)
                player1.unLoop();

            if (player2.Looping)
                player2.unLoop();

            if (frm.ShowDialog() == DialogResult.OK)
            {

                // On OK, the changed settings are copied into the players, the player mode is
                // refreshed, and the list tree is rebuilt because the list path may have changed.
                // The config is then written.
                player1.CueIn_dB = player2.CueIn_dB = settings.CueIn_dB;
                player1.CueOut_dB = player2.CueOut_dB = settings.CueOut_dB;
                player1.RenderSleep = player2.RenderSleep = settings.Rendersleep;
                playerControl1.SetPlayerMode();
                playerControl2.SetPlayerMode();
                LoadPlaylistTree();
                writeConfig(false, false);
                player1.WaveInterval = player2.WaveInterval = playerMon.WaveInterval = settings.WaveInterval;

            }
        }
        #endregion
        private void beendenToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Close();
        }

        
        private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // writeConfig gets true as its first argument only when settings.SaveAfterAsk is off.
            if (!settings.SaveAfterAsk)
                writeConfig(true, false);
            else
                writeConfig(false, false);
        }
        

        private void kButtonsavelist_Click(object sender, EventArgs e)
        {
            // The dialog opens in the list folder and shows only .sml files. After saving, the
            // tree is rebuilt so the new list appears in it.
            SaveFileDialog sfd = new SaveFileDialog();
                sfd.InitialDirectory = settings.ListPath;
                sfd.Filter = "SoundMasterList|*.sml";
            
           
           
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                    playliste.savePlayList(sfd.FileName);
                    LoadPlaylistTree();
            }
        }



        #endregion
    }
}
