/*
 * Manages the group tree and runs the crossfade between the two players. Each group node's Name is
 * its full key, with levels joined by '%', and its Text is only the last level; every create,
 * rename or delete is applied both to treeView1 and to dateiliste under that key. A display timer
 * counts ticks in panel_wait1 and does clock, title, reminder and played-marking work on different
 * multiples of that count. For a crossfade, timer_fade moves fadepos across pBfade and starts the
 * players' fades at positions that depend on fadestyle. When fadepos passes the right edge,
 * LoadNextSong clears the fade flags, retires the song that faded out, loads a new one into that
 * player and saves the playlist.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace DigiJay
{
    public partial class Form1 : KryptonForm
    {
        #region Gruppen

        /// <summary>
        /// Renames the selected group. The new key is the node's FullPath with the old last name
        /// cut off the end, so the parent part and its separator stay in front, and the new name is
        /// appended. Both the '%' check and the duplicate check run before anything changes, so the
        /// tree and dateiliste are only touched when both pass.
        /// </summary>
        private void gruppeUmbenennenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The search group is protected by its key. The delete handler below checks the
            // displayed Text instead.
            if (treeView1.SelectedNode.Name.ToString() == "SUCHE")
            {
                KryptonMessageBox.Show("Die Gruppe \"SUCHE\" darf nicht umbenannt werden!");
            }
            else
            {
                Umbenennen dialog;
                string oldName = string.Empty;
                string[] parts;
                // groupname holds the selected node's full key. For a subgroup such as
                // "ROCK%80ER", the last '%' segment, "80ER", is the name shown in the dialog and
                // later cut off the path.
                if (groupname.Contains("%"))
                {
                    parts = groupname.Split(new char[] { '%' });
                    oldName = parts[parts.Length - 1];
                    dialog = new Umbenennen(oldName);
                }
                else
                {
                    oldName = groupname;
                    dialog = new Umbenennen(groupname);
                }

                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    node = treeView1.SelectedNode;
                    // '%' is the level separator inside keys, so a name containing it would turn
                    // into extra levels. The duplicate check that follows uses the uppercased name
                    // when settings.toUpper is on, which is the same form that gets stored.
                    if (dialog.getName().Contains("%"))
                    {
                        KryptonMessageBox.Show("Ungültige Zeichen (%)");
                    }
                    else if (dateiliste.GroupExists(node.FullPath.Remove(node.FullPath.Length - oldName.Length) + (settings.toUpper ? dialog.getName().ToUpper() : dialog.getName())))
                    {
                        KryptonMessageBox.Show("Diese Gruppe existiert bereits!");
                    }
                    else
                    {
                        // With toUpper on, the stored key and the shown text are both uppercased,
                        // so later lookups compare against the uppercase form.
                        if (settings.toUpper)
                        {
                            node.Name = node.FullPath.Remove(node.FullPath.Length - oldName.Length) + dialog.getName().ToUpper();
                            node.Text = dialog.getName().ToUpper();
                        }
                        else
                        {
                            node.Name = node.FullPath.Remove(node.FullPath.Length - oldName.Length) + dialog.getName();
                            node.Text = dialog.getName();
                        }
                        // dateiliste is moved from the old key to the new one. groupname is then
                        // reloaded from the node, so a second rename starts from the current key.
                        dateiliste.changeGroupName(groupname, node.Name.ToString());
                        groupname = treeView1.SelectedNode.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Asks before deleting. Every descendant key is removed from dateiliste first, because
        /// each subgroup has its own entry there. Then the selected key goes, and removing the tree
        /// node drops its children from the view.
        /// </summary>
        private void löschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode.Text == "SUCHE")
            {
                KryptonMessageBox.Show("Diese Gruppe kann nicht gelöscht werden!");
            }
            else if (KryptonMessageBox.Show("Wollen Sie die Gruppe \"" + treeView1.SelectedNode.Text + "\" wirklich löschen?", "Frage", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (treeView1.SelectedNode.Nodes.Count > 0)
                    DeleteGroupRekurs(treeView1.SelectedNode.Nodes);
                dateiliste.deleteGroup(treeView1.SelectedNode.Name.ToString());
                treeView1.SelectedNode.Remove();
            }
        }

        /// <summary>
        /// Depth-first walk that deletes every descendant group from dateiliste, parent before
        /// children. It does not touch the tree nodes themselves.
        /// </summary>
        private void DeleteGroupRekurs(TreeNodeCollection nodes)
        {
            foreach (TreeNode child in nodes)
            {
                dateiliste.deleteGroup(child.Name.ToString());
                if (child.Nodes.Count > 0)
                    DeleteGroupRekurs(child.Nodes);
            }
        }

        /// <summary>
        /// Creates a top-level group. The duplicate check only compares the Text of root nodes. A
        /// root's key equals its text, and ImageIndex 0 marks it as a main group.
        /// </summary>
        private void neueHauptgruppeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Neue_Gruppe dialog = new Neue_Gruppe();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string name = dialog.getName();
                if (name.Contains("%"))
                {
                    KryptonMessageBox.Show("Ungültiges Zeichen (%)");
                }
                else
                {
                    for (int i = 0; i < treeView1.Nodes.Count; i++)
                    {
                        if (treeView1.Nodes[i].Text == (settings.toUpper ? name.ToUpper() : name))
                        {
                            KryptonMessageBox.Show("Diese Gruppe existiert bereits!");
                            return;
                        }
                    }

                    if (name != null)
                    {
                        if (settings.toUpper)
                        {
                            node = new TreeNode(name.ToUpper());
                            node.Name = name.ToUpper();
                        }
                        else
                        {
                            node = new TreeNode(name);
                            node.Name = name;
                        }
                        node.ImageIndex = 0;
                        treeView1.Nodes.Add(node);
                        dateiliste.addGroup(node.Name, true);
                        // Add appends, so the new root is the last node in the collection, and
                        // selecting it moves the focus to the new group.
                        treeView1.SelectedNode = treeView1.Nodes[treeView1.Nodes.Count - 1];
                    }
                }
            }
        }

        /// <summary>
        /// Creates a child of the selected group. The key is the parent's key plus "%" plus the
        /// name. For example, parent "ROCK" and name "80er" with toUpper on give "ROCK%80ER".
        /// Duplicates are only checked among the direct children of the selected node.
        /// </summary>
        private void neueUntergruppeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Neue_Gruppe dialog = new Neue_Gruppe();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string name = dialog.getName();
                if (name.Contains("%"))
                {
                    KryptonMessageBox.Show("Ungültiges Zeichen (%)");
                }
                else
                {
                    for (int i = 0; i < treeView1.SelectedNode.Nodes.Count; i++)
                    {
                        if (treeView1.SelectedNode.Nodes[i].Text == (settings.toUpper ? name.ToUpper() : name))
                        {
                            KryptonMessageBox.Show("Diese Untergruppe existiert bereits!");
                            return;
                        }
                    }

                    if (name != null)
                    {
                        if (settings.toUpper)
                        {
                            node = new TreeNode(name.ToUpper());
                            node.Name = treeView1.SelectedNode.Name.ToString() + "%" + name.ToUpper();
                        }
                        else
                        {
                            node = new TreeNode(name);
                            node.Name = treeView1.SelectedNode.Name.ToString() + "%" + name;
                        }
                        // ImageIndex 1 marks subgroups. The new child then becomes the selection,
                        // so the next subgroup is created beneath it.
                        node.ImageIndex = 1;
                        treeView1.SelectedNode.Nodes.Add(node);
                        dateiliste.addGroup(node.Name, true);
                        treeView1.SelectedNode = node;
                    }
                }
            }
        }

        /// <summary>
        /// Reuses the menu handler. Its sender and event arguments are never read, so null is
        /// passed for both.
        /// </summary>
        private void kButtonGruppehinzu_Click(object sender, EventArgs e)
        {
            neueHauptgruppeToolStripMenuItem_Click(null, null);
        }

        private void kButtonGruppeloeschen_Click(object sender, EventArgs e)
        {
            // After the delete handler runs, the grid is refreshed with RefreshGrid(0), whether or
            // not the user confirmed.
            löschenToolStripMenuItem_Click(null, null);
            RefreshGrid(0);
        }

        #endregion

        #region Anzeige

        /// <summary>
        /// panel_wait1 counts ticks from 1 up to 150 and is then set back to 0, and each task runs
        /// on its own multiple of it. The whole block below only runs on even ticks. Inside it, the
        /// clock and date labels update every 4th tick when the waveform is hidden, and the second
        /// clock every 10th.
        /// </summary>
        private void timer_panelplay_Tick(object sender, EventArgs e)
        {
            panel_wait1++;
            if (panel_wait1 % 2 == 0)
            {
                if (panel_wait1 % 4 == 0 && !settings.ShowWaveForm)
                {
                    lbCurrentTime.Text = DateTime.Now.ToString("T");
                    lbDate.Text = DateTime.Now.ToString("D");
                }
                if (panel_wait1 % 10 == 0)
                    lbCurrenttime2.Text = DateTime.Now.ToString("T");

                // im minimierten Zustand abwechselnd Interpret und Titel im Fenstertitel zeigen
                if (WindowState == FormWindowState.Minimized)
                {
                    // While the window is minimized, the title shows the artist of the active
                    // player for counts below 75 and the song title from 75 to 149. Player 1 takes
                    // precedence if both are active. Once the window is restored, any title not
                    // starting with "Digi" is replaced with the plain program name.
                    if (panel_wait1 < 75)
                    {
                        if (player1.Active) this.Text = player1.MP3TAG.Interpret.Replace("&", "&&");
                        else if (player2.Active) this.Text = player2.MP3TAG.Interpret.Replace("&", "&&");
                        else this.Text = "DigiJay";
                    }
                    else
                    {
                        if (player1.Active) this.Text = player1.MP3TAG.Titel.Replace("&", "&&");
                        else if (player2.Active) this.Text = player2.MP3TAG.Titel.Replace("&", "&&");
                        else this.Text = "DigiJay";
                    }
                }
                else if (!this.Text.StartsWith("Digi"))
                    this.Text = "DigiJay";

                // The counter is reset here, before the checks further down. So the tick that
                // reaches 150 is then seen as 0 and passes the %10, %50 and %100 tests. The played
                // check below therefore runs at counts 100 and 150.
                if (panel_wait1 >= 150)
                    panel_wait1 = 0;
            }

            // Every 10th tick, the grid rows of both players' songs are invalidated so they
            // repaint. pos_playlist gives -1 for a file not in the list, and that case is skipped.
            int pos;
            if (panel_wait1 % 10 == 0)
            {
                pos = playliste.pos_playlist(player1.Filename);
                if (pos >= 0)
                    dGVplaylist.InvalidateRow(pos);
                pos = playliste.pos_playlist(player2.Filename);
                if (pos >= 0)
                    dGVplaylist.InvalidateRow(pos);
            }

            // Erinnerung: Notizblock blinken lassen
            DateTime reminder;
            // Every 50th tick, the reminder time is parsed after trimming trailing spaces and the
            // letters U, h and r, so "14:30 Uhr" becomes "14:30". During the matching minute the
            // notes box is opened and its background swaps between red and normal on each check,
            // which makes it blink. Unticking the reminder restores the normal color.
            if (panel_wait1 % 50 == 0)
            {
                if (kcBoxErinnern.Checked)
                {
                    if (DateTime.TryParse(kMaskedTime.Text.TrimEnd(new char[] { ' ', 'U', 'h', 'r' }), out reminder))
                    {
                        if (reminder.Hour == DateTime.Now.Hour && reminder.Minute == DateTime.Now.Minute)
                        {
                            kcButtonNotiz.Checked = true;
                            if (rtbNotes.BackColor == Global.TextBoxBackColor)
                                rtbNotes.BackColor = Color.Red;
                            else
                                rtbNotes.BackColor = Global.TextBoxBackColor;
                        }
                    }
                }
                else
                    rtbNotes.BackColor = Global.TextBoxBackColor;
            }

            // Songs als gespielt markieren
            if (panel_wait1 % 100 == 0)
            {
                // Every 100th count, a song is marked played once position divided by length
                // exceeds SetPlayedAfterPercent/100 and rendering has finished. With 50 percent
                // and a 200-second song, that happens after 100 seconds. The song is then logged
                // at the end of saveliste, and the per-player flag blocks repeats.
                if (!p1setplayed)
                {
                    if (player1.getPosition() / player1.getLenght() > settings.SetPlayedAfterPercent / 100d && player1.Renderfinished)
                    {
                        dateiliste.setPlayed(player1.Filename);
                        saveliste.addtoPlayList(player1.MP3TAG, saveliste.getCount(0));
                        p1setplayed = true;
                    }
                }
                if (!p2setplayed)
                {
                    if (player2.getPosition() / player2.getLenght() > settings.SetPlayedAfterPercent / 100d && player2.Renderfinished)
                    {
                        dateiliste.setPlayed(player2.Filename);
                        saveliste.addtoPlayList(player2.MP3TAG, saveliste.getCount(0));
                        p2setplayed = true;
                    }
                }
            }
        }

        #endregion

        #region Fade

        /// <summary>
        /// Draws the crossfade diagram. The top line y = margin and the bottom line Height - margin
        /// are the two volume levels. Each pen's curve runs level, then ramps between two x
        /// positions, then runs level again. The loaded curve goes from top to bottom and the
        /// playing curve from bottom to top, and a marker line sits at fadepos.
        /// </summary>
        private void pBfade_Paint(object sender, PaintEventArgs e)
        {
            dev = e.Graphics;
            dev.SmoothingMode = SmoothingMode.AntiAlias;
            Pen loadedPen = new Pen(Global.ColorLoaded, 1.5f);
            Pen playingPen = new Pen(Global.ColorPlaying, 1.5f);
            Pen markerPen = new Pen(Global.HighlightColor, 2f);
            // offset is 0 here, so the ramp ends are measured straight from the right edge.
            int offset = 0;
            int margin = 6;

            // Style 1 ramps between x = 15 and Width - 15, and style 2 between 45 and Width - 45.
            // Style 3 keeps the style-1 ramp for the loaded curve but draws the playing curve as a
            // vertical jump at Width/2. Style 4 takes userfade[0..1] for the loaded ramp and
            // userfade[2..3] for the playing ramp.
            switch (fadestyle)
            {
                case 1:
                    dev.DrawLine(markerPen, fadepos, margin, fadepos, pBfade.Height - margin);
                    dev.DrawLine(loadedPen, 0, margin, 15, margin);
                    dev.DrawLine(loadedPen, 15, margin, pBfade.Width - offset - 15, pBfade.Height - margin);
                    dev.DrawLine(loadedPen, pBfade.Width - offset - 15, pBfade.Height - margin, pBfade.Width, pBfade.Height - margin);
                    dev.DrawLine(playingPen, 0, pBfade.Height - margin, 15, pBfade.Height - margin);
                    dev.DrawLine(playingPen, 15, pBfade.Height - margin, pBfade.Width - offset - 15, margin);
                    dev.DrawLine(playingPen, pBfade.Width - offset - 15, margin, pBfade.Width, margin);
                    break;
                case 2:
                    dev.DrawLine(markerPen, fadepos, margin, fadepos, pBfade.Height - margin);
                    dev.DrawLine(loadedPen, 0, margin, 45, margin);
                    dev.DrawLine(loadedPen, 45, margin, pBfade.Width - offset - 45, pBfade.Height - margin);
                    dev.DrawLine(loadedPen, pBfade.Width - offset - 45, pBfade.Height - margin, pBfade.Width, pBfade.Height - margin);
                    dev.DrawLine(playingPen, 0, pBfade.Height - margin, 45, pBfade.Height - margin);
                    dev.DrawLine(playingPen, 45, pBfade.Height - margin, pBfade.Width - offset - 45, margin);
                    dev.DrawLine(playingPen, pBfade.Width - offset - 45, margin, pBfade.Width, margin);
                    break;
                case 3:
                    dev.DrawLine(markerPen, fadepos, margin, fadepos, pBfade.Height - margin);
                    dev.DrawLine(loadedPen, 0, margin, 15, margin);
                    dev.DrawLine(loadedPen, 15, margin, pBfade.Width - offset - 15, pBfade.Height - margin);
                    dev.DrawLine(loadedPen, pBfade.Width - offset - 15, pBfade.Height - margin, pBfade.Width, pBfade.Height - margin);
                    dev.DrawLine(playingPen, 0, pBfade.Height - margin, pBfade.Width / 2, pBfade.Height - margin);
                    dev.DrawLine(playingPen, pBfade.Width / 2, pBfade.Height - margin, pBfade.Width / 2, margin);
                    dev.DrawLine(playingPen, pBfade.Width / 2, margin, pBfade.Width, margin);
                    break;
                case 4:
                    dev.DrawLine(markerPen, fadepos, margin, fadepos, pBfade.Height - margin);
                    dev.DrawLine(loadedPen, 0, margin, userfade[0], margin);
                    dev.DrawLine(loadedPen, userfade[0], margin, userfade[1], pBfade.Height - margin);
                    dev.DrawLine(loadedPen, userfade[1], pBfade.Height - margin, pBfade.Width, pBfade.Height - margin);
                    dev.DrawLine(playingPen, 0, pBfade.Height - margin, userfade[2], pBfade.Height - margin);
                    dev.DrawLine(playingPen, userfade[2], pBfade.Height - margin, userfade[3], margin);
                    dev.DrawLine(playingPen, userfade[3], margin, pBfade.Width, margin);

                    // Anfasspunkte der User-Fadepunkte
                    int[] handleY = new int[] { margin - 3, pBfade.Height - margin - 3, pBfade.Height - margin - 3, margin - 3 };
                    // Each hovered user point gets a 6x6 orange square centered on it. Points 0
                    // and 3 sit on the top line and points 1 and 2 on the bottom line, matching
                    // where their ramp ends lie.
                    for (int i = 0; i < userfadepos.Length; i++)
                    {
                        if (userfadepos[i])
                            dev.FillRectangle(Brushes.Orange, new Rectangle(userfade[i] - 3, handleY[i], 6, 6));
                    }
                    break;
            }

            // The pens are disposed once all curves are drawn. Fonts and brushes are released by
            // their using blocks.
            loadedPen.Dispose(); playingPen.Dispose(); markerPen.Dispose();
            // The fade time is drawn with one decimal, so 5 shows as "5.0" and 0.5 as "0.5". When
            // the break or talk button has focus, a hint with its setting is drawn 20 pixels above
            // the bottom.
            using (Font schrift = new Font("Score Board", 13f, FontStyle.Bold)) using (SolidBrush pinsel = new SolidBrush(Global.LabelColor)) dev.DrawString(fadetime.ToString("#0.0"), schrift, pinsel, 58f, 2f);
            if (kCheckButtonBreak.Focused)
                using (Font schrift = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold)) dev.DrawString("BREAKTIME: " + settings.BreakTime.ToString("#0.0s"), schrift, Brushes.Yellow, 10f, (float)(pBfade.Height - 20));
            if (kCheckButtonTalk.Focused)
                using (Font schrift = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold)) dev.DrawString("TALKLEVEL: " + settings.TalkLevel.ToString() + "%", schrift, Brushes.Yellow, 10f, (float)(pBfade.Height - 20));
        }

        private void pBfade_MouseMove(object sender, MouseEventArgs e)
        {
            // Without the left button, this only works out which handle is under the cursor. The
            // hit box is 3 pixels either side of the point, y 5–25 for the top points 0 and 3 and
            // y 40–80 for the bottom points 1 and 2. The first matching point gets its flag set,
            // and all flags are cleared only when none matches.
            if (e.Button != MouseButtons.Left)
            {
                // welcher Fadepunkt liegt unter der Maus
                if (e.X >= userfade[0] - 3 && e.X <= userfade[0] + 3 && e.Y >= 5 && e.Y <= 25)
                    userfadepos[0] = true;
                else if (e.X >= userfade[1] - 3 && e.X <= userfade[1] + 3 && e.Y >= 40 && e.Y <= 80)
                    userfadepos[1] = true;
                else if (e.X >= userfade[2] - 3 && e.X <= userfade[2] + 3 && e.Y >= 40 && e.Y <= 80)
                    userfadepos[2] = true;
                else if (e.X >= userfade[3] - 3 && e.X <= userfade[3] + 3 && e.Y >= 5 && e.Y <= 25)
                    userfadepos[3] = true;
                else
                    userfadepos[0] = userfadepos[1] = userfadepos[2] = userfadepos[3] = false;
            }

            // Repaints on every move, so the hover squares and dragged points follow the cursor.
            pBfade.Invalidate();

            if (e.Button == MouseButtons.Left)
            {
                // While dragging, the flags are not recomputed, so a grabbed point stays grabbed
                // even after the cursor leaves its hit box. Start points 0 and 2 must stay left of
                // their end point, and end points 1 and 3 right of their start point. For example,
                // with userfade[0] = 20 and userfade[1] = 100, dragging point 0 to x = 110 is
                // refused.
                for (int i = 0; i < userfadepos.Length; i++)
                {
                    if (userfadepos[i] && e.X >= 0 && e.X < 152)
                    {
                        if (i % 2 == 0 && e.X < 151 && e.X < userfade[i + 1])
                            userfade[i] = e.X;
                        else if (i % 2 == 1 && e.X > 3 && e.X > userfade[i - 1])
                            userfade[i] = e.X;
                    }
                }
            }
        }

        private void kButtonfadestyle1_Click(object sender, EventArgs e)
        {
            // Styles 1 to 3 have fixed shapes, so the diagram loses its context menu. Only style
            // 4, with movable points, attaches cmsFade.
            fadestyle = 1;
            pBfade.ContextMenuStrip = null;
            pBfade.Invalidate();
        }

        private void kButtonfadestyle2_Click(object sender, EventArgs e)
        {
            fadestyle = 2;
            pBfade.ContextMenuStrip = null;
            pBfade.Invalidate();
        }

        private void kButtonfadestyle3_Click(object sender, EventArgs e)
        {
            fadestyle = 3;
            pBfade.ContextMenuStrip = null;
            pBfade.Invalidate();
        }

        private void kButtonfadestyle4_Click(object sender, EventArgs e)
        {
            fadestyle = 4;
            pBfade.ContextMenuStrip = cmsFade;
            pBfade.Invalidate();
        }

        private void timer_fade_Tick(object sender, EventArgs e)
        {
            // Each tick moves the position by Width/(fadetime*20), so the right edge is reached
            // after fadetime*20 ticks. With Width 150 and fadetime 5, the step is 1.5 pixels.
            // fadepos reaches 150 at tick 100 and passes the edge at tick 101.
            fadepos_double += pBfade.Width / (fadetime * 20d);
            fadepos = Convert.ToInt32(fadepos_double);

            // fadeing ends the triggers once a style has started everything it needs. With
            // fadetoplayer 2, player 1 is faded out and player 2 brought in, and with 1 it is the
            // other way round.
            if (!fadeing)
            {
                if (fadetoplayer == 2)
                {
                    switch (fadestyle)
                    {
                        // Styles 1 and 2 start both fades together, using fadetime1 and fadetime2,
                        // at the left end of their drawn ramp (x = 15 or 45). Setting fadeing
                        // keeps them from restarting.
                        case 1:
                            if (fadepos >= 15)
                            {
                                player1.Fade(0f, fadetime1);
                                player2.Fade(playerControl2.VolumeControl.Volume, fadetime2);
                                fadeing = true;
                            }
                            break;
                        case 2:
                            if (fadepos >= 45)
                            {
                                player1.Fade(0f, fadetime1);
                                player2.Fade(playerControl2.VolumeControl.Volume, fadetime2);
                                fadeing = true;
                            }
                            break;
                        case 3:
                            // Style 3 issues the fade-out call on every tick from x = 15 onward.
                            // At x = 77 the incoming player is set straight to its control's
                            // volume and started, and fadeing then stops further calls.
                            if (fadepos >= 15 && fadepos < pBfade.Width - 15)
                            {
                                player1.Fade(0f, fadetime1);
                                if (fadepos >= 77)
                                {
                                    player2.setVolume(playerControl2.VolumeControl.Volume, true);
                                    player2.Play();
                                    fadeing = true;
                                }
                            }
                            break;
                        case 4:
                            // Style 4 has two independent triggers, each guarded by its own
                            // fadestarted flag. The fade-out starts at userfade[0], and the
                            // incoming player starts and fades in at userfade[2]. fadeing is never
                            // set here, so both checks run until LoadNextSong clears the flags.
                            if (fadepos >= userfade[0] && !fadestarted1)
                            {
                                player1.Fade(0f, fadetime1);
                                fadestarted1 = true;
                            }
                            if (fadepos >= userfade[2] && !fadestarted2)
                            {
                                player2.Play();
                                player2.Fade(playerControl2.VolumeControl.Volume, fadetime2);
                                fadestarted2 = true;
                            }
                            break;
                    }
                }

                // Mirror of the block above for a fade toward player 1. Player 2 fades out and
                // player 1 comes in, with the same positions per style.
                if (fadetoplayer == 1)
                {
                    switch (fadestyle)
                    {
                        case 1:
                            if (fadepos >= 15)
                            {
                                player1.Fade(playerControl1.VolumeControl.Volume, fadetime1);
                                player2.Fade(0f, fadetime2);
                                fadeing = true;
                            }
                            break;
                        case 2:
                            if (fadepos >= 45)
                            {
                                player1.Fade(playerControl1.VolumeControl.Volume, fadetime1);
                                player2.Fade(0f, fadetime2);
                                fadeing = true;
                            }
                            break;
                        case 3:
                            if (fadepos >= 15 && fadepos < pBfade.Width - 15)
                            {
                                player2.Fade(0f, fadetime2);
                                if (fadepos >= 77)
                                {
                                    player1.setVolume(playerControl1.VolumeControl.Volume, true);
                                    player1.Play();
                                    fadeing = true;
                                }
                            }
                            break;
                        case 4:
                            if (fadepos >= userfade[0] && !fadestarted1)
                            {
                                player2.Fade(0f, fadetime1);
                                fadestarted1 = true;
                            }
                            if (fadepos >= userfade[2] && !fadestarted2)
                            {
                                player1.Play();
                                player1.Fade(playerControl1.VolumeControl.Volume, fadetime2);
                                fadestarted2 = true;
                            }
                            break;
                    }
                }
            }

            // Passing the right edge ends the crossfade. LoadNextSong stops this timer and
            // prepares the player that just faded out.
            if (fadepos > pBfade.Width)
                LoadNextSong();

            pBfade.Invalidate();
        }

        private void LoadNextSong()
        {
            pBfade.Invalidate();
            // All fade state is cleared and the timer stopped, so the next fade starts at x = 0
            // with no triggers fired. tbCross is enabled again.
            fadestartet = false;
            fadeing = false;
            fadestarted1 = false;
            fadestarted2 = false;
            timer_fade.Stop();
            tbCross.Enabled = true;
            fadepos = 0;
            fadepos_double = 0d;
            Debug.Print("Next Player: " + fadetoplayer.ToString());

            int pos;
            int index;
            string file;
            Random random;
            int randomIndex;
            int tries;

            // fadetoplayer 2 means player 1 has faded out, so it is the one that gets stopped and
            // reloaded. The else branch does the same for player 2.
            if (fadetoplayer == 2)
            {
                Debug.Print("now in Player1: " + player1.Filename);
                // The outgoing song's row is marked played, and its played marker ("!" in column
                // PL) is read before the row is deleted. Unless DeletePlayed is set, the song is
                // appended again at the end and the marker restored.
                pos = playliste.pos_playlist(player1.Filename);
                Debug.Print("pos @P1: " + pos);
                if (pos != -1)
                {
                    player1.Stop(0d);
                    Debug.Print("Set P1 as played!");
                    playliste.setPlayed(player1.Filename);
                    played = dGVplaylist["PL", pos].Value.ToString() == "!";
                    Debug.Print("delete old File from P1");
                    playliste.deletefromPlayList(pos);
                    if (!settings.DeletePlayed)
                    {
                        Debug.Print("insert P1 again because !settings.DeletePlayed");
                        playliste.addtoPlayList(player1.MP3TAG, playliste.getCount(0));
                        if (played)
                            playliste.setPlayed(player1.Filename);
                    }
                }

                Debug.Print("Row Count: " + dGVplaylist.Rows.Count);
                // With fewer than 2 rows, nothing is picked and the player is loaded with null.
                // Otherwise the next song is taken either in order or at random.
                if (dGVplaylist.Rows.Count >= 2)
                {
                    if (!kCheckButtonShuffle.Checked)
                    {
                        Debug.Print("Shuffle not checked!");
                        // In order, the first of rows 0 to 2 whose file is loaded in neither
                        // player is chosen. Here an exception on a row loads a fallback, and the
                        // loop still goes on with the next index. The fallback is row 0 when the
                        // other player's song sits at row 1, and row 1 otherwise.
                        for (index = 0; index < 3; index++)
                        {
                            try
                            {
                                Debug.Print("Search next song");
                                file = dGVplaylist.Rows[index].Cells["File"].Value.ToString();
                                Debug.Print("Next file to try: " + file + "index: " + index);
                                Debug.Print("Files in P1: " + player1.Filename + "| P2: " + player2.Filename);
                                if (file != player1.Filename && file != player2.Filename)
                                {
                                    Debug.Print("Load in P1: " + file);
                                    player1.loadFile(file, settings.AnalyseBPM);
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                Debug.Print("Ups got error: " + ex.ToString());
                                if (playliste.pos_playlist(player2.Filename) == 1)
                                    player1.loadFile(dGVplaylist["File", 0].Value.ToString(), settings.AnalyseBPM);
                                else
                                    player1.loadFile(dGVplaylist["File", 1].Value.ToString(), settings.AnalyseBPM);
                            }
                        }
                    }
                    else
                    {
                        // Shuffle draws random rows. It accepts one that is not marked "!" and is
                        // loaded in neither player, then moves that song to the top by deleting
                        // its row and inserting it at index 0.
                        random = new Random();
                        tries = 0;
                        while (true)
                        {
                            randomIndex = random.Next(playliste.getCount(0));
                            string candidate = dGVplaylist["File", randomIndex].Value.ToString();
                            if (dGVplaylist["PL", randomIndex].Value.ToString() != "!" && candidate != player2.Filename && candidate != player1.Filename)
                            {
                                player1.loadFile(candidate, settings.AnalyseBPM);
                                playliste.deletefromPlayList(randomIndex);
                                playliste.addtoPlayList(player1.MP3TAG, 0);
                                break;
                            }
                            tries++;
                            // tries counts draws, not distinct rows, because a row can be drawn
                            // again. After as many draws as there are rows, all played marks are
                            // cleared and the row 0 or row 1 fallback is loaded.
                            if (tries == dGVplaylist.Rows.Count)
                            {
                                playliste.clearPlayed();
                                if (playliste.pos_playlist(player2.Filename) == 1)
                                    player1.loadFile(dGVplaylist["File", 0].Value.ToString(), settings.AnalyseBPM);
                                else
                                    player1.loadFile(dGVplaylist["File", 1].Value.ToString(), settings.AnalyseBPM);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Below two rows there is no song that is sure to differ from the other
                    // player's, so this player is loaded with null instead.
                    Debug.Print("Load null P1, row count < 2");
                    player1.loadFile(null, false);
                }
            }
            else
            {
                Debug.Print("now in Player2: " + player2.Filename);
                pos = playliste.pos_playlist(player2.Filename);
                Debug.Print("pos @P1: " + pos);
                if (pos != -1)
                {
                    player2.Stop(0d);
                    Debug.Print("Set P2 as played!");
                    playliste.setPlayed(player2.Filename);
                    played = dGVplaylist["PL", pos].Value.ToString() == "!";
                    Debug.Print("delet old File from P2");
                    playliste.deletefromPlayList(pos);
                    if (!settings.DeletePlayed)
                    {
                        Debug.Print("insert P2 again because !settings.DeletePlayed");
                        playliste.addtoPlayList(player2.MP3TAG, playliste.getCount(0));
                        if (played)
                            playliste.setPlayed(player2.Filename);
                    }
                }

                Debug.Print("Row Count: " + dGVplaylist.Rows.Count);
                if (dGVplaylist.Rows.Count >= 2)
                {
                    if (!kCheckButtonShuffle.Checked)
                    {
                        Debug.Print("Shuffle not checked!");
                        // Unlike the player 1 branch, the try block wraps the whole loop here. The
                        // first exception ends the search and loads the row 0 or row 1 fallback.
                        try
                        {
                            Debug.Print("Search next song");
                            for (index = 0; index < 3; index++)
                            {
                                file = dGVplaylist.Rows[index].Cells["File"].Value.ToString();
                                Debug.Print("Next file to try: " + file + "index: " + index);
                                Debug.Print("Files in P1: " + player1.Filename + "| P2: " + player2.Filename);
                                if (file != player1.Filename && file != player2.Filename)
                                {
                                    Debug.Print("Load in P2: " + file);
                                    player2.loadFile(file, settings.AnalyseBPM);
                                    break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Debug.Print("Ups got error: " + ex.ToString());
                            if (playliste.pos_playlist(player1.Filename) == 1)
                                player2.loadFile(dGVplaylist["File", 0].Value.ToString(), settings.AnalyseBPM);
                            else
                                player2.loadFile(dGVplaylist["File", 1].Value.ToString(), settings.AnalyseBPM);
                        }
                    }
                    else
                    {
                        random = new Random();
                        tries = 0;
                        while (true)
                        {
                            randomIndex = random.Next(playliste.getCount(0));
                            string candidate = dGVplaylist["File", randomIndex].Value.ToString();
                            if (dGVplaylist["PL", randomIndex].Value.ToString() != "!" && candidate != player1.Filename && candidate != player2.Filename)
                            {
                                player2.loadFile(candidate, settings.AnalyseBPM);
                                playliste.deletefromPlayList(randomIndex);
                                playliste.addtoPlayList(player2.MP3TAG, 0);
                                break;
                            }
                            tries++;
                            if (tries == dGVplaylist.Rows.Count)
                            {
                                playliste.clearPlayed();
                                if (playliste.pos_playlist(player1.Filename) == 1)
                                    player2.loadFile(dGVplaylist["File", 0].Value.ToString(), settings.AnalyseBPM);
                                else
                                    player2.loadFile(dGVplaylist["File", 1].Value.ToString(), settings.AnalyseBPM);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    Debug.Print("Load null P2, row count < 2");
                    player2.loadFile(null, false);
                }
            }

            Debug.Print("Validate dgv");
            // The grid validation handler is called directly to refresh the playlist view, and
            // then the playlist is written to disk.
            dGVplaylist_CellValidated(null, null);
            SavePlaylist();
        }

        private void SavePlaylist()
        {
            try
            {
                // isSaving blocks a second save from starting while one is still running.
                if (!isSaving)
                {
                    isSaving = true;
                    playliste.saveList(settings.Savedir, false);
                    isSaving = false;
                }
            }
            catch
            {
                // A failing save is dropped without any message. The flag is cleared so later
                // saves still run.
                isSaving = false;
            }
        }

        private void kButtonfade_Click(object sender, EventArgs e)
        {
            // A crossfade is only started when both players report Ready.
            if (player1.Ready && player2.Ready)
                Fade();
        }

        #endregion
    }
}
