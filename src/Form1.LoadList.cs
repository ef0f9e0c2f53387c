/*
 * Form event handlers that load playlists, keep the two grids and their row numbers current, and
 * run the decks and monitor player. Playlist import reads the chosen file, adds each track that
 * exists to `playliste`, then calls RefreshGrid so `dGVplaylist` is rebound to the play table.
 * Cover art is loaded in three steps: timerBild_Tick clears `cdcover`, getCover fills it, and
 * DrawCover swaps it into the picture box. The waveform handlers share `klickX` and
 * `klickPosition` between MouseDown and MouseMove so a drag seeks relative to where it began. The
 * view menus toggle the `ansichten_*` flags that initDataGrid reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics.CodeAnalysis;

using TagLib;
using File = System.IO.File;
using TreeSave;

using ListView = System.Windows.Forms.ListView;
namespace DigiJay
{
    public partial class Form1 : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Loads a playlist and picks the parser from the file extension, ignoring case; each of
        /// the three formats can add to the current playlist or replace it. Missing files are
        /// skipped silently, except in .LST files, where they are collected and listed.
        /// </summary>
        private void kButtonloadlist_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Playlisten|*.sml;*.m3u;*.LST|SoundMasterList|*.sml|BPM-PlayList|*.LST|M3U-Playliste|*.m3u";
            dlg.InitialDirectory = settings.ListPath;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // An .sml list has its own loader, and the two answers follow different paths.
                // "Yes" loads the list into a separate MP3List and copies it across; "No" clears
                // `playliste` and loads the file into it directly.
                if (dlg.FileName.EndsWith(".sml", StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        if (ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show("Wollen Sie die Liste an die bestehende Playliste anhängen?", "Frage", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // The temporary list needs the "PLAY" group before loadPlayList can
                            // fill its play table, so the group is added first.
                            MP3List list = new MP3List(settings);
                            list.addGroup("PLAY",false);
                            list.loadPlayList(dlg.FileName);
                            DataTable tabelle = list.getPlayTable();

                            foreach (DataRow zeile in tabelle.Rows)
                            {
                                if (File.Exists(zeile["File"].ToString()))
                                {
                                    MP3TAG tag = new MP3TAG(zeile["File"].ToString(), settings);
                                    // Each track is re-read from disk through MP3TAG and placed at
                                    // index `playliste.getCount(0)`, so tracks keep the order they
                                    // have in the file.
                                    playliste.addtoPlayList(tag, playliste.getCount(0));
                                }
                            }
                        }
                        else
                        {
                            playliste.ClearPlaylist();
                            playliste.loadPlayList(dlg.FileName);
                            // Select() returns an array of the rows, so deleting rows for missing
                            // files inside the loop does not change the collection being
                            // enumerated.
                            foreach (DataRow dr in playliste.getPlayTable().Select())
                            {
                                if (!File.Exists(dr["File"].ToString()))
                                    playliste.deletefromFilelist("PLAY", new string[] { dr["File"].ToString() });
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure while loading the .sml file or its tracks lands here; tracks
                        // added before the failure stay in the playlist.
                        ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show("Datei konnte nicht geladen werden!");
                    }
                }
                else if (dlg.FileName.EndsWith(".LST", StringComparison.OrdinalIgnoreCase))
                {
                    // Only "No" clears the playlist; "Yes" leaves the existing entries and appends
                    // after them.
                    if (ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show("Wollen Sie die Liste an die bestehende Playliste anhängen?", "Frage", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        playliste.ClearPlaylist();
                    }
                    // Encoding.Default reads the file in the system ANSI code page rather than as
                    // UTF-8.
                    StreamReader SR = new StreamReader(dlg.FileName, Encoding.Default);
                    string Zeile = "";
                    string not_found = string.Empty;
                    while ((Zeile = SR.ReadLine()) != null)
                    {
                        // Only lines containing '|' are used; blank lines and lines without the
                        // separator are skipped.
                        if (Zeile != "" && Zeile.IndexOf('|') >= 0)
                        {

                            // The path is the text before the first '|', so "C:\Music\a.mp3|128|x"
                            // yields "C:\Music\a.mp3"; any later fields are ignored.
                            MP3TAG tag = new MP3TAG(Zeile.Remove(Zeile.IndexOf('|')), settings);
                            // A null `filename` on the tag marks a track that could not be loaded;
                            // its path goes into the message shown after the loop.
                            if (tag.filename != null)
                                playliste.addtoPlayList(tag, playliste.getCount(0));
                            else
                                not_found += Zeile.Remove(Zeile.IndexOf('|')) + "\n";

                        }

                    }
                    SR.Close();
                    if (not_found != string.Empty)
                        ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show("Folgende Files konntnen nicht geladen werden:\n" + not_found);
                    // The grids are rebound only after all lines are read, so the playlist grid
                    // updates once rather than once per track.
                    RefreshGrid(0);
                }
                else if (dlg.FileName.EndsWith(".m3u", StringComparison.OrdinalIgnoreCase))
                {
                    // .m3u import accepts both extended files with an "#EXTM3U" header and plain
                    // lists of paths.
                    string path_m3u = dlg.FileName;
                    FileStream fileStream = null;
                    try
                    {



                        // If the file is gone, nothing happens and no question is asked.
                        if (File.Exists(path_m3u))
                        {
                            if (ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show("Wollen Sie die Liste an die bestehende Playliste anhängen?", "Frage", MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                playliste.ClearPlaylist();
                            }
                            // Create an instance of StreamReader to read from a file.
                            fileStream = new FileStream(path_m3u, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                            StreamReader streamReader = new StreamReader(fileStream, Encoding.Default, true);
                            // The first line decides the mode. With the header it has been used up
                            // and is not a track; without it the file is reopened below so the
                            // first line is read again as a path.
                            string head = streamReader.ReadLine();
                            if (head == "#EXTM3U")
                            {
                                while (!streamReader.EndOfStream)
                                {
                                    string linie = streamReader.ReadLine();
                                    // "#EXTINF:" lines hold display information and are skipped;
                                    // every other line is treated as a path.
                                    if (!linie.Contains("#EXTINF:"))
                                    {
                                        // A line with no ':' has no drive letter and is read as
                                        // relative to the playlist's folder. For example,
                                        // "Music\b.mp3" in "D:\Lists\set.m3u" becomes
                                        // "D:\Lists\Music\b.mp3".
                                        if (!linie.Contains(":"))
                                        {
                                            FileInfo info = new FileInfo(path_m3u);
                                            linie = Path.Combine(info.DirectoryName, linie);
                                        }
                                        if (File.Exists(linie))
                                        {
                                            MP3TAG tag = new MP3TAG(linie, settings);
                                            playliste.addtoPlayList(tag, playliste.getCount(0));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Closing and reopening the stream returns the reader to the start
                                // of the file, so the first line is parsed as a track.
                                streamReader.Close();
                                fileStream.Close();
                                fileStream = new FileStream(path_m3u, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                                streamReader = new StreamReader(fileStream, Encoding.Default);
                                while (!streamReader.EndOfStream)
                                {
                                    string linie = streamReader.ReadLine();
                                    if (!linie.Contains("#EXTINF:"))
                                    {
                                        if (!linie.Contains(":"))
                                        {
                                            FileInfo info = new FileInfo(path_m3u);
                                            linie = Path.Combine(info.DirectoryName, linie);
                                        }
                                        if (File.Exists(linie))
                                        {
                                            MP3TAG tag = new MP3TAG(linie, settings);
                                            playliste.addtoPlayList(tag, playliste.getCount(0));
                                        }
                                    }
                                }
                            }
                            fileStream.Close();
                            RefreshGrid(0);
                        }
                    }
                    catch (Exception)
                    {
                        ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show("Die Datei wurde nicht gefunden oder ist nicht gültig!", "Fehler beim importieren", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    finally
                    {
                        if (fileStream != null) fileStream.Close();
                    }

                }
            }
            // Runs after every outcome of the dialog, including Cancel, so whatever CellValidated
            // recomputes is brought up to date after any import.
            dGVplaylist_CellValidated(null, null);
        }

        /// <summary>
        /// Binds the file grid to the view of the current `groupname`. If getFileDataView throws,
        /// the exception is swallowed and the grid keeps its previous data source.
        /// </summary>
        private void getView()
        {
            try
            {
                dGVdateilist.DataSource = dateiliste.getFileDataView(groupname);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Rebinds both grids, updates the file count label, then writes the "Nr." column only for
        /// rows near the visible area, so large lists are not numbered row by row.
        /// </summary>
        private void RefreshGrid(int _spalte)
        {
            getView();
            lbFileCount.Text = "FILES: " + dateiliste.getCount(groupname);
            dGVplaylist.DataSource = playliste.getPlayTable().DefaultView;


            if (dGVdateilist.Columns["Nr."].Visible)
            {
                // Assumes rows are 20 px high. For example, a 400 px grid gives maxRows 20, and
                // with the first visible row at 50, rows 50 to 71 get numbers 51 to 72 before the
                // loop breaks.
                int maxRows = dGVdateilist.Height / 20;

                int firstdisplayed = dGVdateilist.FirstDisplayedScrollingRowIndex;
                int i = 0;
                // Rows above the first visible one are still enumerated but not written, so `i`
                // stays equal to the row index.
                foreach (var row in dGVdateilist.Rows)
                {
                    DataGridViewRow rowd = (DataGridViewRow)row;
                    if (i >= firstdisplayed)
                        rowd.Cells["Nr."].Value = i + 1;
                    if (i > maxRows + firstdisplayed)
                        break;
                    i++;
                }

            }
            if (dGVplaylist.Columns["Nr."].Visible)
            {
                int maxRows = dGVplaylist.Height / 20;

                int firstdisplayed = dGVplaylist.FirstDisplayedScrollingRowIndex;
                int i = 0;
                foreach (var row in dGVplaylist.Rows)
                {
                    DataGridViewRow rowd = (DataGridViewRow)row;
                    if (i >= firstdisplayed)
                        rowd.Cells["Nr."].Value = i + 1;
                    if (i > maxRows + firstdisplayed)
                        break;
                    i++;
                }

            }
        }
        /// <summary>
        /// Restores stored column widths by position: entry i of each array sets column i. Each
        /// array must therefore be no longer than its grid's column count, and a null array leaves
        /// that grid unchanged.
        /// </summary>
        private void setColumnWidth()
        {
            int i;
            if (abstand_datei_int != null)
            {
                for (i = 0; i < abstand_datei_int.Length; i++)
                {
                    dGVdateilist.Columns[i].Width = abstand_datei_int[i];
                }
            }
            if (abstand_play_int != null)
            {
                for (i = 0; i < abstand_play_int.Length; i++)
                {
                    dGVplaylist.Columns[i].Width = abstand_play_int[i];
                }
            }

        }

        private void editierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dGVdateilist.SelectedRows.Count > 0)
            {
                // Only the first selected row is edited, identified by its "File" cell.
                string path = dGVdateilist.SelectedRows[0].Cells["File"].Value.ToString();
                OpenEditWindow(path);
            }
        }

        private void kCButtonEQ_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Sets the slider positions on each player's EQ control from that player's current gains.
        /// Band 0 stands for bass, band 4 for mid and band 8 for treble, matching the groups the
        /// Mon handlers below write.
        /// </summary>
        private void setTrackbarEQ()
        {
            // Slider value is gain × 10 + 120: a gain of 0 gives 120, -12 gives 0 and 12 gives
            // 240.
            playerControl1.VolumeControl.setBass(Convert.ToInt32((player1.getEQgain()[0] * 10) + 120));
            playerControl1.VolumeControl.setMid(Convert.ToInt32((player1.getEQgain()[4] * 10) + 120));
            playerControl1.VolumeControl.setTreb(Convert.ToInt32((player1.getEQgain()[8] * 10) + 120));
            playerControl2.VolumeControl.setBass(Convert.ToInt32((player2.getEQgain()[0] * 10) + 120));
            playerControl2.VolumeControl.setMid(Convert.ToInt32((player2.getEQgain()[4] * 10) + 120));
            playerControl2.VolumeControl.setTreb(Convert.ToInt32((player2.getEQgain()[8] * 10) + 120));
            volumeEQControlMon.setBass(Convert.ToInt32((playerMon.getEQgain()[0] * 10) + 120));
            volumeEQControlMon.setMid(Convert.ToInt32((playerMon.getEQgain()[4] * 10) + 120));
            volumeEQControlMon.setTreb(Convert.ToInt32((playerMon.getEQgain()[8] * 10) + 120));


        }

        private void dGVdateilist_Scroll(object sender, ScrollEventArgs e)
        {
            if (DateTime.Now.Millisecond % 1 == 0)
            {
                if (dGVdateilist.Columns["Nr."].Visible && dGVdateilist.Rows.Count > 0)
                {
                    // Unlike RefreshGrid, this uses the actual height of the first row. A 400 px
                    // grid with 20 px rows gives 19 rows, so when scrolled to row 50, rows 50 to
                    // 68 get numbers 51 to 69.
                    int maxRows = dGVdateilist.Height / dGVdateilist.Rows[0].Height - 1;
                    int firstdisplayed = dGVdateilist.FirstDisplayedScrollingRowIndex;
                    // The loop also stops at the last row, so a short list near its end is never
                    // indexed past Rows.Count.
                    for (int i = firstdisplayed; i < maxRows + firstdisplayed && i < dGVdateilist.Rows.Count; i++)
                    {
                        dGVdateilist["Nr.", i].Value = i + 1;

                    }
                }
            }
        }
        /// <summary>
        /// Loads cover art for the selected file into `cdcover`. It tries the first picture
        /// embedded in the tags, then the first .jpg in the file's folder. `cdcover` must be null
        /// on entry, which timerBild_Tick ensures; otherwise the folder lookup is skipped and an
        /// old cover is redrawn.
        /// </summary>
        public void getCover()
        {
            if (kGroupCover.Visible)
            {
                try
                {
                    // With no selected row this throws, and the catch below clears the picture
                    // box.
                    int index = dGVdateilist.SelectedRows[0].Index;
                    TagLib.File tagfile = TagLib.File.Create(dGVdateilist["File", index].Value.ToString());
                    if (tagfile.Tag.Pictures.Length > 0)
                    {
                        TagLib.IPicture pic = tagfile.Tag.Pictures[0];
                        MemoryStream ms = new MemoryStream(pic.Data.Data);
                        // Copying into a new Bitmap makes the image independent of the
                        // MemoryStream, so the stream can be disposed while `cdcover` stays
                        // usable.
                        using (Image bild = Image.FromStream(ms)) cdcover = new Bitmap(bild);
                        ms.Dispose();
                    }
                    if (cdcover == null)
                    {
                        FileInfo info = new FileInfo(dGVdateilist["File", index].Value.ToString());
                        System.IO.FileInfo[] files = info.Directory.GetFiles("*.jpg", SearchOption.TopDirectoryOnly);
                        if (files.Length > 0)
                        {
                            cdcover = Image.FromFile(files[0].FullName);
                        }
                    }
                    if (cdcover != null)
                    {

                        // Drawing is posted through BeginInvoke, so the picture box swap happens
                        // later on the UI thread's message loop.
                        this.BeginInvoke(new MethodInvoker(DrawCover));
                    }
                    else
                    {
                        pBoxCover.Image = null;
                    }
                }
                catch
                {
                    pBoxCover.Image = null;
                }
            }

        }
        /// <summary>
        /// Swaps the new cover into the picture box and disposes the image it replaces, unless it
        /// is the same object, so each replaced cover is released exactly once. It also makes the
        /// cover group visible.
        /// </summary>
        public void DrawCover()
        {
            Image alt = pBoxCover.Image;
            pBoxCover.Image = cdcover;
            if (alt != null && alt != cdcover) alt.Dispose();
            kGroupCover.Visible = true;
        }
        /// <summary>
        /// One-shot timer: each tick clears the old cover, queues getCover, and stops the timer, so
        /// a cover loads once per restart of `timerBild`.
        /// </summary>
        private void timerBild_Tick(object sender, EventArgs e)
        {
            cdcover = null;

            BeginInvoke(new MethodInvoker(getCover));

            timerBild.Stop();

        }

        private void dGVdateilist_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            Keys k = e.KeyData;


        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SplashScreen.SplashScreen.ShowSplashScreen();
        }

        /// <summary>
        /// Imports a BPM database. The Loading dialog gets a temporary path under
        /// `settings.Savedir`; on OK, that file is read as XML into `treeView1` and then deleted.
        /// </summary>
        private void importBPMDatabankToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "BPM-DB|GROUPS.gps";
            if (dlg.ShowDialog()== DialogResult.OK)
            {
                string path_Temp_FileList = settings.Savedir + "--BPM_Import--";
                Loading lade = new Loading(dlg.FileName, dateiliste, settings, path_Temp_FileList);
                if (lade.ShowDialog() == DialogResult.OK)
                {
                    TreeSave.XmlHandler handler = new TreeSave.XmlHandler();
                    handler.XmlToTreeView(path_Temp_FileList, treeView1);
                    File.Delete(path_Temp_FileList);
                }
            }
        }

        private void Form1_MouseClick(object sender, MouseEventArgs e)
        {
            // Converts the click into a menu position by adding the form's location and a fixed 21
            // px vertical offset to the click coordinates. Only the right button opens `cMSForm`.
            Point p = new Point(e.X + Location.X,e.Y + Location.Y + 21);
            if ((e.Button == MouseButtons.Right))
            cMSForm.Show(p);
        }

        /// <summary>
        /// The ten monitor EQ bands are split into three groups: 0–3 follow the bass control, 4–6
        /// the mid control and 7–9 the treble control. Each handler writes the same value to every
        /// band in its group.
        /// </summary>
        private void volumeEQControlMon_OnBassChanged(object sender, float value)
        {
            for (int i = 0; i < 4; i++)
                playerMon.setEQ(i, value);
        }

        private void volumeEQControlMon_OnDynAmpChanged(object sender, bool value, string type)
        {
            playerMon.dynamicAmp(value, type);
        }

        private void volumeEQControlMon_OnMidChanged(object sender, float value)
        {
            for (int i = 4; i < 7; i++)
                playerMon.setEQ(i, value);
        }

        private void volumeEQControlMon_OnTrebChanged(object sender, float value)
        {
            for (int i = 7; i < 10; i++)
                playerMon.setEQ(i, value);
        }

        /// <summary>
        /// One monitor volume is shared: both decks' MonitorVolume and the monitor player are set
        /// to the same value.
        /// </summary>
        private void volumeEQControlMon_OnVolTrackScroll(object sender, float value)
        {
            player1.MonitorVolume = player2.MonitorVolume = value;
            playerMon.setVolume(value,true);

        }

        /// <summary>
        /// Paints deck 1's waveform with a white playhead line at the horizontal center, then fades
        /// the edges with gradients in the current palette's tracking color.
        /// </summary>
        private void pBoxWave1_play_Paint(object sender, PaintEventArgs e)
        {

            Image img = player1.getWave(pBoxWave1_play, wavezoom);

            Graphics g = e.Graphics;

            g.DrawLine(Pens.White, pBoxWave1_play.Width / 2, 0, pBoxWave1_play.Width / 2, pBoxWave1_play.Height);
            if (img != null)
            {
                // The source X is -Offset, so the waveform is moved by Offset pixels. For example,
                // an Offset of 100 starts the source rectangle at -100 and draws the waveform 100
                // px further right.
                g.DrawImage(img, new Rectangle(0, 0, img.Width, img.Height), player1.Offset * -1, 0, img.Width, img.Height, GraphicsUnit.Pixel);
                Rectangle rec = new Rectangle(0, 0, 32, pBoxWave1_play.Height);
                // A 32 px strip on the left fades from the palette color to transparent; the brush
                // is disposed right after use because a new one is created on every paint.
                LinearGradientBrush widen = new LinearGradientBrush(rec, ComponentFactory.Krypton.Toolkit.KryptonManager.CurrentGlobalPalette.GetBackColor1(ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ButtonStandalone, ComponentFactory.Krypton.Toolkit.PaletteState.Tracking), Color.Transparent, LinearGradientMode.Horizontal);
                g.FillRectangle(widen, rec);
                widen.Dispose();
                widen = new LinearGradientBrush(new Rectangle(pBoxWave1_play.Width - 44, 0, 44, pBoxWave1_play.Height), Color.Transparent, ComponentFactory.Krypton.Toolkit.KryptonManager.CurrentGlobalPalette.GetBackColor1(ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ButtonStandalone, ComponentFactory.Krypton.Toolkit.PaletteState.Tracking), LinearGradientMode.Horizontal);
                g.FillRectangle(widen, pBoxWave1_play.Width - 43.9f, 0, 44, pBoxWave1_play.Height);
                widen.Dispose();
            }
        }
        /// <summary>
        /// Deck 2's twin of pBoxWave1_play_Paint, using `player2` and its own picture box.
        /// </summary>
        private void pBoxWave2_play_Paint(object sender, PaintEventArgs e)
        {

            Image img = player2.getWave(pBoxWave2_play, wavezoom);

            Graphics g = e.Graphics;

            g.DrawLine(Pens.White, pBoxWave2_play.Width / 2, 0, pBoxWave2_play.Width / 2, pBoxWave2_play.Height);
            if (img != null)
            {
                g.DrawImage(img, new Rectangle(0, 0, img.Width, img.Height), player2.Offset * -1, 0, img.Width, img.Height, GraphicsUnit.Pixel);
                Rectangle rec = new Rectangle(0, 0, 32, pBoxWave2_play.Height);
                LinearGradientBrush widen = new LinearGradientBrush(rec, ComponentFactory.Krypton.Toolkit.KryptonManager.CurrentGlobalPalette.GetBackColor1(ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ButtonStandalone, ComponentFactory.Krypton.Toolkit.PaletteState.Tracking), Color.Transparent, LinearGradientMode.Horizontal);
                g.FillRectangle(widen, rec);
                widen.Dispose();
                widen = new LinearGradientBrush(new Rectangle(pBoxWave2_play.Width - 44, 0, 44, pBoxWave2_play.Height), Color.Transparent, ComponentFactory.Krypton.Toolkit.KryptonManager.CurrentGlobalPalette.GetBackColor1(ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ButtonStandalone, ComponentFactory.Krypton.Toolkit.PaletteState.Tracking), LinearGradientMode.Horizontal);
                g.FillRectangle(widen, pBoxWave2_play.Width - 43.9f, 0, 44, pBoxWave2_play.Height);
                widen.Dispose();
            }

        }

        /// <summary>
        /// Decides whether deck 1 accepts a drop. If drops on a running deck are disabled and the
        /// deck is active, AllowDrop is turned off and no effect is set.
        /// </summary>
        private void Player1_DragEnter(object sender, DragEventArgs e)
        {
            if (settings.AllowDropOnRunning)
            {
                pbPlayer1.AllowDrop = true;
            }
            else
            {
                if (player1.Active)
                {
                    pbPlayer1.AllowDrop = false;
                    return;
                }
                else
                    pbPlayer1.AllowDrop = true;
            }

            // The checks run in order and later matches override earlier ones. A file drop ends as
            // Link even if a string[,] or Move was also seen.
            if (e.Data.GetDataPresent(typeof(string[,])))
                e.Effect = DragDropEffects.Copy;
            if (e.AllowedEffect == DragDropEffects.Move)
                e.Effect = DragDropEffects.Move;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Link;

        }

        /// <summary>
        /// Handles three kinds of drop on deck 1: a path string moved from the playlist, a
        /// file-list entry as string[,] copied in, or files from the shell. Each loads the track
        /// into `player1` and puts it at the top of the playlist.
        /// </summary>
        private void Player1_DragDrop(object sender, DragEventArgs e)
        {

            if (e.Data.GetDataPresent(typeof(string)))
            {

                // Moving from the playlist: the entry is removed from its row and re-added at
                // index 0. Its "!" mark in the "PL" column is carried over, so the played state
                // survives. The dragged path must be in the playlist, because `pos` is used
                // without a check.
                if (e.AllowedEffect == DragDropEffects.Move)
                {
                    string path = (string)e.Data.GetData(typeof(string));
                    FileInfo file = new FileInfo(path);
                    if (!file.Exists)
                    {
                        ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(file.FullName + " existiert nicht!");
                        return;
                    }
                    player1.loadFile(path, settings.AnalyseBPM);
                    CheckWishlist(path);
                    int pos = playliste.pos_playlist(path);
                    played = false;
                    if (dGVplaylist["PL", pos].Value.ToString() == "!") played = true;
                    playliste.deletefromPlayList(pos);
                    playliste.addtoPlayList(player1.MP3TAG, 0);
                    if (played)
                        playliste.setPlayed(player1.Filename);

                    played = false;
                    // Deck 2's track is then moved to index 0 as well, which puts deck 2 first and
                    // deck 1 second. A `pos` of 0 or less means it is already at the top or not
                    // found, and it is left alone.
                    pos = playliste.pos_playlist(player2.Filename);
                    if (pos > 0)
                    {
                        if (dGVplaylist["PL", pos].Value.ToString() == "!") played = true;
                        playliste.deletefromPlayList(pos);
                        playliste.addtoPlayList(player2.MP3TAG, 0);
                        if (played)
                            playliste.setPlayed(player2.Filename);
                    }
                }

            }
            if (e.Data.GetDataPresent(typeof(string[,])))
            {
                if (e.Effect == DragDropEffects.Copy)
                {
                    string[,] eintraege = (string[,])e.Data.GetData(typeof(string[,]));

                    // Length 2 means exactly one row of two cells. Cell [0,0] is the path and cell
                    // [0,1] holds "!" when the track has been played.
                    if (eintraege.Length == 2)
                    {
                        FileInfo file = new FileInfo(eintraege[0, 0]);
                        if (!file.Exists)
                        {
                            ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(file.FullName + " existiert nicht!");
                            return;
                        }
                        player1.loadFile(eintraege[0, 0], settings.AnalyseBPM);
                        CheckWishlist(eintraege[0, 0]);
                        playliste.addtoPlayList(player1.MP3TAG, 0);

                        if (eintraege[0, 1] == "!") playliste.setPlayed(eintraege[0, 0]);
                        int pos = playliste.pos_playlist(player2.Filename);
                        played = false;
                        if (pos > 0)
                        {
                            if (dGVplaylist["PL", pos].Value.ToString() == "!") played = true;
                            playliste.deletefromPlayList(pos);
                            playliste.addtoPlayList(player2.MP3TAG, 0);
                            if (played)
                                playliste.setPlayed(player2.Filename);
                        }
                        // Marks the file in the file list as being in the playlist, since this
                        // branch adds an entry rather than moving one.
                        dateiliste.setIsinPlaylist(eintraege[0, 0]);
                    }
                }
            }

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                if (e.Effect == DragDropEffects.Link)
                {
                    string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                    if (files != null)
                    {
                        // Only the first dropped file is loaded; any others are ignored.
                        player1.loadFile(files[0], settings.AnalyseBPM);
                        playliste.addtoPlayList(player1.MP3TAG, 0);
                    }
                }
            }
            // Clears the drop state shared with the drop timer and repaints the 10 px strip at the
            // left edge of the playlist grid.
            zeichnen = false;
            timer_drop.Stop();
            dGVplaylist.Invalidate(new Rectangle(0, 0, 10, dGVplaylist.Height));
            dGVplaylist_CellValidated(null, null);
        }
        /// <summary>
        /// Starts a drag on deck 1's waveform by recording the mouse X and the current play
        /// position. MouseMove uses both as the anchor for seeking. A deck that is not active, or
        /// is looping, is paused so it can be scrubbed.
        /// </summary>
        private void pBoxWave1_play_MouseDown(object sender, MouseEventArgs e)
        {
            if (settings.ShowWaveForm)
            {
                klickX = e.X;
                klickPosition = player1.getPosition();
                if (!player1.Active || player1.Looping)
                {
                    player1.Pause();
                }
            }
        }

        /// <summary>
        /// Dragging seeks relative to the anchor; moving the mouse left moves forward. The move
        /// only applies when the current millisecond is a multiple of 3, which thins out the seeks.
        /// </summary>
        private void pBoxWave1_play_MouseMove(object sender, MouseEventArgs e)
        {
            if (settings.ShowWaveForm && player1.Ready)
            {

                if (e.Button == MouseButtons.Left && DateTime.Now.Millisecond % 3 == 0)
                {
                    float skalier;
                    // `skalier` is pixels per position unit; the "/lowres" argument doubles it.
                    // For example, width 600, `wavezoom` 2 and FrameResolution 100 give 600 / 2 /
                    // 100 × 3 = 9, so a 90 px drag to the left moves the position 10 units
                    // forward.
                    if (args[0] == "/lowres")
                        skalier = (float)pBoxWave1_play.Width / wavezoom / player1.FrameResolution * 6;
                    else
                        skalier = (float)pBoxWave1_play.Width / wavezoom / player1.FrameResolution * 3;
                    double neue_pos = (klickX - e.X) / skalier;
                    neue_pos = klickPosition + neue_pos;
                    // The new position is clamped at 0, so dragging past the start stops at the
                    // beginning of the track.
                    if (neue_pos < 0) neue_pos = 0;

                    playerControl1.Position = neue_pos;
                    player1.setPosition(neue_pos);


                }

                // The right button scrubs ten times finer: the same 90 px drag moves only 1 unit.
                if (e.Button == MouseButtons.Right && DateTime.Now.Millisecond % 3 == 0)
                {
                    float skalier;
                    if (args[0] == "/lowres")
                        skalier = (float)pBoxWave1_play.Width / wavezoom / player1.FrameResolution * 6;
                    else
                        skalier = (float)pBoxWave1_play.Width / wavezoom / player1.FrameResolution * 3;
                    double neue_pos = (klickX - e.X) / (skalier * 10);
                    neue_pos = klickPosition + neue_pos;
                    if (neue_pos < 0) neue_pos = 0;

                    playerControl1.Position = neue_pos;
                    player1.setPosition(neue_pos);
                }
            }
        }

        /// <summary>
        /// Deck 2's twin of pBoxWave1_play_MouseDown. It writes the same `klickX` and
        /// `klickPosition` fields, so only one waveform drag can be tracked at a time.
        /// </summary>
        private void pBoxWave2_play_MouseDown(object sender, MouseEventArgs e)
        {
            if (settings.ShowWaveForm)
            {
                klickX = e.X;
                klickPosition = player2.getPosition();
                if (!player2.Active || player2.Looping)
                {
                    player2.Pause();
                }
            }
        }

        /// <summary>
        /// Deck 2's twin of pBoxWave1_play_MouseMove, seeking `player2` and `playerControl2`.
        /// </summary>
        private void pBoxWave2_play_MouseMove(object sender, MouseEventArgs e)
        {
            if (settings.ShowWaveForm && player2.Ready)
            {

                if (e.Button == MouseButtons.Left && DateTime.Now.Millisecond % 3 == 0)
                {
                    float skalier;
                    if (args[0] == "/lowres")
                        skalier = (float)pBoxWave2_play.Width / wavezoom / player2.FrameResolution * 6;
                    else
                        skalier = (float)pBoxWave2_play.Width / wavezoom / player2.FrameResolution * 3;
                    double neue_pos = (klickX - e.X) / skalier;
                    neue_pos = klickPosition + neue_pos;
                    if (neue_pos < 0) neue_pos = 0;

                    playerControl2.Position = neue_pos;
                    player2.setPosition(neue_pos);


                }

                if (e.Button == MouseButtons.Right && DateTime.Now.Millisecond % 3 == 0)
                {
                    float skalier;
                    if (args[0] == "/lowres")
                        skalier = (float)pBoxWave2_play.Width / wavezoom / player2.FrameResolution * 6;
                    else
                        skalier = (float)pBoxWave2_play.Width / wavezoom / player2.FrameResolution * 3;
                    double neue_pos = (klickX - e.X) / (skalier * 10);
                    neue_pos = klickPosition + neue_pos;
                    if (neue_pos < 0) neue_pos = 0;

                    playerControl2.Position = neue_pos;
                    player2.setPosition(neue_pos);
                }
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            kgroupDateilist.BringToFront();

        }
        /// <summary>
        /// Toggles one column of the file grid. The first three letters of the clicked item's name,
        /// in lower case, pick the flag, so "bpmToolStripMenuItem" toggles flag 5. A name shorter
        /// than three characters makes Substring throw.
        /// </summary>
        private void cmsAnsicht_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name.Substring(0, 3).ToLower())
            {
                case "int": ansichten_datei[0] = !(ansichten_datei[0]); break;
                case "tit": ansichten_datei[1] = !(ansichten_datei[1]); break;
                case "alb": ansichten_datei[2] = !(ansichten_datei[2]); break;
                case "jah": ansichten_datei[3] = !(ansichten_datei[3]); break;
                case "gen": ansichten_datei[4] = !(ansichten_datei[4]); break;
                case "bpm": ansichten_datei[5] = !(ansichten_datei[5]); break;
                case "kom": ansichten_datei[6] = !(ansichten_datei[6]); break;
                case "sub": ansichten_datei[7] = !(ansichten_datei[7]); break;
                case "tra": ansichten_datei[8] = !(ansichten_datei[8]); break;
                case "num": ansichten_datei[9] = !(ansichten_datei[9]); break;
                case "rat": ansichten_datei[10] = !(ansichten_datei[10]); break;
                case "bit": ansichten_datei[11] = !(ansichten_datei[11]); break;
                case "key": ansichten_datei[12] = !(ansichten_datei[12]); break;
                case "cov": ansichten_datei[13] = !(ansichten_datei[13]); break;
            }

            // Menu item i shows the check image exactly when flag i is set, so the menu's item
            // order must match the flag indexes.
            for (int i = 0; i < ansichten_datei.Length; i++)
            {
                if (ansichten_datei[i])
                    cmsAnsichtDatei.Items[i].Image = DigiJay.Properties.Resources._08;
                else
                    cmsAnsichtDatei.Items[i].Image = null;
            }

            // initDataGrid rebuilds the columns from the flags; it also runs when the prefix
            // matched no case.
            initDataGrid();
        }

        /// <summary>
        /// Copies the start values into `userfade` element by element, so the existing array is
        /// kept and anything holding it sees the reset. Then repaints the fade box.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {

            for (int i = 0; i < start_userfade.Length; i++)
            {
                userfade[i] = start_userfade[i];

            }
            pBfade.Invalidate();
        }

        /// <summary>
        /// Same as cmsAnsicht_ItemClicked, but for the playlist grid's `ansichten_play` flags and
        /// its menu.
        /// </summary>
        private void cmsAnsichtPlay_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name.Substring(0, 3).ToLower())
            {
                case "int": ansichten_play[0] = !(ansichten_play[0]); break;
                case "tit": ansichten_play[1] = !(ansichten_play[1]); break;
                case "alb": ansichten_play[2] = !(ansichten_play[2]); break;
                case "jah": ansichten_play[3] = !(ansichten_play[3]); break;
                case "gen": ansichten_play[4] = !(ansichten_play[4]); break;
                case "bpm": ansichten_play[5] = !(ansichten_play[5]); break;
                case "kom": ansichten_play[6] = !(ansichten_play[6]); break;
                case "sub": ansichten_play[7] = !(ansichten_play[7]); break;
                case "tra": ansichten_play[8] = !(ansichten_play[8]); break;
                case "num": ansichten_play[9] = !(ansichten_play[9]); break;
                case "rat": ansichten_play[10] = !(ansichten_play[10]); break;
                case "bit": ansichten_play[11] = !(ansichten_play[11]); break;
                case "key": ansichten_play[12] = !(ansichten_play[12]); break;
                case "cov": ansichten_play[13] = !(ansichten_play[13]); break;
            }

            for (int i = 0; i < ansichten_play.Length; i++)
            {
                if (ansichten_play[i])
                    cmsAnsichtPlay.Items[i].Image = DigiJay.Properties.Resources._08;
                else
                    cmsAnsichtPlay.Items[i].Image = null;
            }

            initDataGrid();
        }

        private void aktuelleGruppeToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // StartsWith also matches other tables whose names begin with the current group name,
            // so they are passed to the Loading dialog along with the group itself.
            List<string> neueList = new List<string>();
            foreach (DataTable dt in dateiliste.getList())
            {
                if (dt.TableName.StartsWith(groupname))
                {
                    neueList.Add(dt.TableName);
                }
            }
            Loading lade = new Loading(neueList.ToArray(), dateiliste, settings);
            if (lade.ShowDialog() == DialogResult.OK)
            {
               
            }
        }

        private void komplettesArchivToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Loading lade = new Loading(dateiliste, settings);
            if (lade.ShowDialog() == DialogResult.OK)
            {
            }
        }

        private void tbSuche_TextChanged(object sender, EventArgs e)
        {
            // Each change of the search text selects the tree's root node, so Nodes must contain
            // at least one node.
            treeView1.SelectedNode = treeView1.Nodes[0];

        }

        /// <summary>
        /// Makes the clicked search item the only one with the check image and shows its text on
        /// the drop button. Every item in `cmsSearch` must be a ToolStripMenuItem, or the foreach
        /// cast throws.
        /// </summary>
        private void cmsSearch_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            foreach (ToolStripMenuItem tsMenu in cmsSearch.Items)
            {
                tsMenu.Image = null;
            }
            e.ClickedItem.Image = DigiJay.Properties.Resources._08;
            kDropButtonSearch.Text = e.ClickedItem.Text;
            // Display texts map to search keys: "Interpret + Titel" becomes "IntTit", "Alles"
            // becomes "All", and any other item passes its text through unchanged.
            if (e.ClickedItem.Text == "Interpret + Titel")
                searchfor = "IntTit";
            else
                if (e.ClickedItem.Text == "Alles")
                searchfor = "All";
            else
                searchfor = e.ClickedItem.Text;

        }
    }
}
