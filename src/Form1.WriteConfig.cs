/*
 * Starts a crossfade between the two players and saves the application's state into the save
 * directory. Fade runs once per crossfade: it stores both starting volumes, works out the fade
 * durations from the fade style, and then hands off to FadeToP1 or FadeToP2. Those two methods
 * prepare the target player, lock the crossfader and start timer_fade. writeConfig first deletes
 * the old save files. It then writes the tree, colours, notes, lists, colour palette and a
 * config.ini of "Key:value;value" lines, and can also archive the save list. It returns false only
 * when the user answers No after the file list fails to save.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ICSharpCode.SharpZipLib.Zip;
using TreeSave;

namespace DigiJay
{
    public  partial class Form1 : KryptonForm
    {
        /// <summary>
        /// Acts only while fadestartet is false and sets it at once, so repeated calls do nothing
        /// until the flag is cleared. If neither player is active, nothing is faded, but the flag
        /// stays set.
        /// </summary>
        public void Fade()
		{
			if (!fadestartet)
            {
				this.fadestartet = true;
				// Both current volumes are kept as doubles, so the fade starts from the levels the
				// user had set.
				this.vol1 = Convert.ToDouble(this.playerControl1.VolumeControl.Volume);
				this.vol2 = Convert.ToDouble(this.playerControl2.VolumeControl.Volume);
                Debug.Print("fadestyle: " + this.fadestyle);
				// Styles 1 and 3 give each player 124/154 of fadetime, so 10 becomes about 8.05.
				// Style 2 gives 64/154, so 10 becomes about 4.16. Style 4 reduces to fadetime *
				// (userfade[1] - userfade[0]) / 154, so userfade 20 and 97 with fadetime 10 gives
				// 5. Any other style leaves fadetime1 and fadetime2 unchanged.
				switch (this.fadestyle)
				{
					case 1:
						this.fadetime1 = (this.fadetime * 124.0) / 154.0;
						this.fadetime2 = (this.fadetime * 124.0) / 154.0;
						break;
					case 2:
						this.fadetime1 = (this.fadetime * 64.0) / 154.0;
						this.fadetime2 = (this.fadetime * 64.0) / 154.0;
						break;
					case 3:
						this.fadetime1 = (this.fadetime * 124.0) / 154.0;
						this.fadetime2 = (this.fadetime * 124.0) / 154.0;
						break;
					case 4:
						this.fadetime1 = (this.fadetime * (154 - (this.userfade[0] + (154 - this.userfade[1]))) / 154.0);
						this.fadetime2 = (this.fadetime * (154 - (this.userfade[2] + (154 - this.userfade[3]))) / 154.0);
						break;
				}
				// The fade goes to the idle player. When both are active, it goes to player2 if
				// player1 has less time left, for example 30 against 120. Otherwise, including
				// when both have equal time left, it goes to player1.
				if ((this.player1.Active && !this.player2.Active))
				{
					this.FadeToP2();
				}
				else if ((!this.player1.Active && this.player2.Active))
				{
					this.FadeToP1();
				}
				else if ((this.player1.Active && this.player2.Active))
				{
					if (this.player1.getLenght() - this.player1.getPosition() < this.player2.getLenght() - this.player2.getPosition())
					{
						this.FadeToP2();
					}
					else
					{
						this.FadeToP1();
					}
				}
			}
		}

		/// <summary>
		/// Replaces the whole file with the single line given. It is skipped when no stream info
		/// file is set.
		/// </summary>
		private void WriteStreamingInfo(string text)
		{
			if (settings.StreamInfoFile != string.Empty)
			{
				StreamWriter sw = new StreamWriter(settings.StreamInfoFile, false);
				sw.WriteLine(text);
				sw.Close();
			}
		}
        
        /// <summary>
        /// Player1 is the target. Its title is published, the crossfader is locked at 100 for the
        /// fade, player1 is muted to start the fade from zero, and the outgoing player2 file is
        /// taken out of the playlist.
        /// </summary>
        private void FadeToP1()
		{
			Debug.Print("Start fading @form");
            WriteStreamingInfo(this.player1.Interpret_Titel);
			this.tbCross.Value = 100;
			this.tbCross.Enabled = false;
			this.fadetoplayer = 1;
			this.player1.setVolume(0.0f,true);
			Debug.Print("fade to: "+this.fadetoplayer);
			this.dateiliste.setOutofPlaylist(this.player2.Filename);
			this.playerControl1.DisableMonitor();
			// Styles 1 and 2 always start the target here. Style 4 starts it only when
			// StartPlayAtFadeIn is off. Style 3 never starts it in this method.
			if (this.fadestyle == 1 || this.fadestyle == 2)
            {
                this.player1.Play();
			}
			if (!this.settings.StartPlayAtFadeIn && this.fadestyle != 3)
            {
                this.player1.Play();
			}
			Debug.Print("start timer");
			this.timer_fade.Start();
		}
        
        /// <summary>
        /// Mirror of FadeToP1 with the roles swapped: player2 fades in and player1's file is taken
        /// out of the playlist.
        /// </summary>
        private void FadeToP2()
		{
			Debug.Print("Start fading @form");
            WriteStreamingInfo(this.player2.Interpret_Titel);
			this.tbCross.Value = 100;
			this.tbCross.Enabled = false;
			this.player2.setVolume(0.0f,true);
			this.fadetoplayer = 2;
			Debug.Print("fade to: "+this.fadetoplayer);
			this.dateiliste.setOutofPlaylist(this.player1.Filename);
			this.playerControl2.DisableMonitor();
			// Same start rule as in FadeToP1: styles 1 and 2 always play, style 4 plays only when
			// StartPlayAtFadeIn is off, and style 3 never plays here.
			if (this.fadestyle == 1 || this.fadestyle == 2)
            {
                this.player2.Play();
			}
			if (!this.settings.StartPlayAtFadeIn && this.fadestyle != 3)
            {
                this.player2.Play();
			}
			Debug.Print("start timer");
			this.timer_fade.Start();
		}
		
		/// <summary>
		/// Deletes and rewrites every save file, so its steps must run in this order. inklSavelist
		/// also archives the save list as an .sml file. clearplayed is passed on to the file list
		/// save.
		/// </summary>
		private bool writeConfig(bool inklSavelist, bool clearplayed)
		{
			this.Cursor = Cursors.WaitCursor;
			//Alte Dateien löschen
			string[] filelist = Directory.GetFiles(this.settings.Savedir);
			// Only the top level of Savedir is cleared. Every file whose extension is not exactly
			// ".mapp" is deleted; the comparison is case-sensitive, so ".MAPP" files are deleted
			// too.
			for (int i = 0; i <= (filelist.Length - 1); i++)
			{
				FileInfo info = new FileInfo(filelist[i]);
				if (info.Extension != ".mapp")
				{
					File.Delete(filelist[i]);
				}
			}
            XmlHandler myxml = new XmlHandler();
			//TreeView speichern
            myxml.TreeViewToXml(this.treeView1, this.settings.Savedir + @"groups.xml");
            if (colordict != null)
            {
                // Colours are written only for a non-empty dictionary. Because the directory was
                // just cleared, a null or empty dictionary leaves no Treecolors.set behind.
                if (colordict.Count > 0)
                {
                    BinaryFormatter binF = new BinaryFormatter();
                    FileStream fStream=new FileStream(System.IO.Path.Combine(this.settings.Savedir, "Treecolors.set"), FileMode.Create);
                    binF.Serialize(fStream, colordict);
                    fStream.Close();
                }
            }
            rtbNotes.SaveFile(this.settings.Savedir + @"notes.rtf",RichTextBoxStreamType.RichText);

			//config schreiben
			StreamWriter sw1 = new System.IO.StreamWriter(this.settings.Savedir + "config.ini");
			bool gespeichert = true;
			try
			{
				// If this save throws, the full exception is shown with a Yes/No box. Either
				// answer still writes config.ini. No only makes the method return false and skips
				// the archive step at the end.
				this.dateiliste.saveList(this.settings.Savedir, clearplayed);
			}
			catch (System.Exception ex) 
            {
                if (KryptonMessageBox.Show(ex.ToString() + "\n\nTrotzdem beenden?", "Error", MessageBoxButtons.YesNo) == DialogResult.No) gespeichert = false;   // nicht beenden: die übrigen Einstellungen trotzdem schreiben
			}
            kryptonPalette1.Export(System.IO.Path.Combine(this.settings.Savedir,"Lastdesign.dgjdesign"),true,true);
            sw1.WriteLine("ASIO:" + AudioInOut.ASIO);
            
			sw1.Write("Devices:");
			// The device list is stored back into the devices field and then joined with
			// semicolons.
			devices=audio.DevicesInfo;
			for (int i=0;i<devices.Length;i++)
			{
				sw1.Write(devices[i]);
				if (i<devices.Length-1)
					sw1.Write(";");
			}
			sw1.WriteLine();

			// Puts the crossfader back in the middle of its range: a Maximum of 200 gives 100.
			this.tbCross.Value = this.tbCross.Maximum / 2;

			sw1.Write("Player1:" );
			// Each player line is Device;Speaker;TrackbarValue;Dynamp;DynAmpType. The monitor line
			// below has only the first three fields.
			sw1.WriteLine(
                player1.Device + ";" + player1.Speaker + ";"
                + this.playerControl1.VolumeControl.TrackbarValue+ ";" 
                + this.playerControl1.VolumeControl.Dynamp + ";" 
                + this.playerControl1.VolumeControl.DynAmpType
				);
            sw1.Write("Player2:");
            sw1.WriteLine(
                player2.Device + ";" + player2.Speaker + ";"
                + this.playerControl2.VolumeControl.TrackbarValue+ ";" 
                + this.playerControl2.VolumeControl.Dynamp + ";" 
                + this.playerControl2.VolumeControl.DynAmpType
                );
            sw1.Write("PlayerMon:");
            sw1.WriteLine(
                playerMon.Device + ";" + playerMon.Speaker + ";"
                + this.volumeEQControlMon.TrackbarValue
                );
			sw1.Write("SWMixer:");
			sw1.WriteLine(this.player1.SoftwareMixer);
			
			sw1.WriteLine("Rowheight:" + Global.RowHeight);
			
			sw1.Write("Fadeing:");
            // fadetime is stored times ten, so 8.5 is written as 85, and a reader must divide by
            // ten.
            sw1.WriteLine(
                this.fadestyle + ";" 
                + this.fadetime*10 + ";" 
                + this.kCheckButtonAuto.Checked
                );
            sw1.Write("Directory:");
			sw1.WriteLine(this.settings.Savedir + ";" + this.settings.ListPath + ";" + this.settings.Soundpath);

            sw1.Write("Diverse:");
            sw1.WriteLine(
                this.settings.AllowDropOnRunning.ToString() + ";" + this.groupname+ ";" 
                + this.settings.DeletePlayed + ";" 
                + this.settings.MuteOnMonitor
                );
            

            sw1.Write("Files:");
            // The values are joined with semicolons, and only the last one ends the line. With an
            // empty array no line end is written, so the next key follows on the same line; the
            // EQ, visibility and column loops below work the same way.
            for (int i = 0; i < this.settings.Filearten.Length; i++)
            {
                if (i < this.settings.Filearten.Length - 1)
                    sw1.Write(this.settings.Filearten[i] + ";");
                else
                    sw1.WriteLine(this.settings.Filearten[i]);
            }
            
			sw1.Write("Aufbau:");
            for (int i = 0; i < this.settings.Aufbau.Length; i++)
            {
                if (i < this.settings.Aufbau.Length - 1)
                    sw1.Write(this.settings.Aufbau[i] + ";");
                else
                    sw1.WriteLine(this.settings.Aufbau[i]);
            }

            sw1.WriteLine(
                "Tempo:" 
                + this.settings.Tempomax + ";" 
                + this.settings.Pitchmax + ";"
                + this.playerControl1.TempoMode + ";" 
                + this.playerControl2.TempoMode + ";" 
                + this.settings.InvertPitch);

			// Numbers here and below are written with the current culture, so a gain of 1.5 may
			// appear as "1,5".
			float[] EQgains = this.player1.getEQgain();
			sw1.Write("EQ1:");
			for (int i=0;i<EQgains.Length;i++)
				if (i<EQgains.Length-1)
					sw1.Write(EQgains[i] + ";");
				else
					sw1.WriteLine(EQgains[EQgains.Length-1]);
			
			EQgains = this.player2.getEQgain();
			sw1.Write("EQ2:");
			for (int i = 0; i < EQgains.Length; i++)
                if (i < EQgains.Length - 1)
                    sw1.Write(EQgains[i] + ";");
                else
                    sw1.WriteLine(EQgains[EQgains.Length - 1]);
            
			EQgains = this.playerMon.getEQgain();
			sw1.Write("EQM:");
			for (int i = 0; i < EQgains.Length; i++)
                if (i < EQgains.Length - 1)
                    sw1.Write(EQgains[i] + ";");
                else
                    sw1.WriteLine(EQgains[EQgains.Length - 1]);
            
			sw1.WriteLine("Wave:" + this.settings.Cuepoints + ";" + this.wavezoom);
			sw1.WriteLine("BPM:" + this.settings.AnalyseBPM);
			// The same buffer value is written three times to fill the three fields of this line.
			sw1.WriteLine("Buffer:" + audio.Buffer + ";" + audio.Buffer + ";" + audio.Buffer);
			// The window state is written by its enum name, and Height comes before Width.
			sw1.WriteLine("Size:" + base.WindowState + ";" + base.Size.Height + ";" + base.Size.Width);
			sw1.WriteLine("Freq:" + this.player1.WaveInterval);
			sw1.WriteLine("UserFade:" + this.userfade[0] + ";" + this.userfade[1] + ";" + this.userfade[2] + ";" + this.userfade[3]);

            sw1.Write("DateiVis:");
            for (int i = 0; i < this.ansichten_datei.Length; i++)
            {
                if (i < this.ansichten_datei.Length - 1)
                    sw1.Write(this.ansichten_datei[i] + ";");
                else
                    sw1.WriteLine(this.ansichten_datei[i]);
            }
            sw1.Write("ABDatei:");
            // Widths are written in column-collection order. PlayPos and DateiPos below write
            // DisplayIndex in the same order, so a reader can pair each width with its position by
            // index.
            for (int i = 0; i < this.dGVdateilist.Columns.Count; i++)
            {
                if (i < this.dGVdateilist.Columns.Count - 1)
                    sw1.Write(this.dGVdateilist.Columns[i].Width + ";");
                else
                    sw1.WriteLine(this.dGVdateilist.Columns[i].Width);
            }
			
			sw1.Write("PlayVis:");
            for (int i = 0; i < this.ansichten_play.Length; i++)
            {
                if (i < this.ansichten_play.Length - 1)
                    sw1.Write(this.ansichten_play[i] + ";");
                else
                    sw1.WriteLine(this.ansichten_play[i]);
            }
			sw1.Write("ABPlay:");
            for (int i = 0; i < this.dGVplaylist.Columns.Count; i++)
            {
                if (i < this.dGVplaylist.Columns.Count - 1)
                    sw1.Write(this.dGVplaylist.Columns[i].Width + ";");
                else
                    sw1.WriteLine(this.dGVplaylist.Columns[i].Width);
            }
            
            sw1.Write("PlayPos:");
            for (int i = 0; i < this.dGVplaylist.Columns.Count; i++)
            {
                if (i < this.dGVplaylist.Columns.Count - 1)
                    sw1.Write(this.dGVplaylist.Columns[i].DisplayIndex + ";");
                else
                    sw1.WriteLine(this.dGVplaylist.Columns[i].DisplayIndex);
            }
            sw1.Write("DateiPos:");
            for (int i = 0; i < this.dGVdateilist.Columns.Count; i++)
            {
                if (i < this.dGVdateilist.Columns.Count - 1)
                    sw1.Write(this.dGVdateilist.Columns[i].DisplayIndex + ";");
                else
                    sw1.WriteLine(this.dGVdateilist.Columns[i].DisplayIndex);
            }
            sw1.WriteLine("Denon:" + this.settings.Denon);
			sw1.WriteLine("Render:" + this.player2.RenderSleep);
			sw1.WriteLine("CuedB:" + this.settings.CueIn_dB+";"+this.settings.CueOut_dB);
			sw1.WriteLine("Splitter:" + this.splitContainer1.SplitterDistance);
			sw1.WriteLine("SplitterArchiv:" + this.splitContainer2.SplitterDistance);
            Debug.Print("WriteConfig (Splitter): " + this.settings.SplitterCover);
            sw1.WriteLine("SplitterCover:" + this.settings.SplitterCover);
            sw1.WriteLine("SelectSearch:"+this.settings.SelectSearchField);
			sw1.WriteLine("ShowWave:"+this.settings.ShowWaveForm);
			sw1.WriteLine("FadeStart:"+this.settings.StartPlayAtFadeIn);
			sw1.WriteLine("GROSS:"+this.settings.toUpper);
			sw1.WriteLine("Percent:"+this.settings.SetPlayedAfterPercent);
			sw1.WriteLine("Playsave:"+this.settings.SaveAfterAsk);
            sw1.WriteLine("SortString:" + this.settings.DefaultSortString);
			if (this.midi != null)
				sw1.WriteLine("LastMidi:"+this.midi.selectedDevice());
			else
				sw1.WriteLine("LastMidi:");
			
			sw1.WriteLine("Braketime:" + this.settings.BreakTime);
			sw1.WriteLine("Talklevel:" + this.settings.TalkLevel);
			sw1.WriteLine("RemainToWarn:" + this.settings.RemainingToWarn);
			// Font line is name;size;style. The size is also culture-formatted, for example
			// "8,25".
			sw1.WriteLine("Font:{0};{1};{2}", this.settings.Font.Name, this.settings.Font.Size, this.settings.Font.Style);
			sw1.WriteLine("NoCoverPic:" + this.settings.NoCoverPic);
			sw1.WriteLine("Hook:"+this.settings.ActiveHook);
			sw1.WriteLine("WFStyle:"+this.settings.WaveformStyle);
			sw1.WriteLine("ShowCover:" + this.kGroupCover.Visible);
			sw1.WriteLine("StreamFile:" + this.settings.StreamInfoFile);
			sw1.WriteLine("ColorScheme:" + this.kryptonPalette1.BasePaletteMode.ToString());
			// Unlike the other lines, EditLocation and EditSize separate their two values with a
			// comma.
			sw1.WriteLine("EditLocation:" + this.EditLocation.X + "," + this.EditLocation.Y);
            sw1.WriteLine("EditSize:" + this.EditSize.Width + "," + this.EditSize.Height);
            // The tooltip setting is taken from whether the menu item shows an image.
            sw1.WriteLine("Tooltip:" + (zeigeTooltipsToolStripMenuItem.Image!=null));
            sw1.WriteLine("CoverArchiv:" + settings.LoadCover);
			// config.ini is closed before the playlist and cue list are written to the same
			// directory.
			sw1.Close();
			this.playliste.saveList(this.settings.Savedir, true);
			this.cuelist.Save(this.settings.Savedir);
			
			int nummer = 0;
			// Archives the save list only when asked, when the file list saved, and when the table
			// has rows. An existing Name.sml is never overwritten: with Name.sml and Name-0.sml
			// present, the list is saved as Name-1.sml.
			if (inklSavelist && gespeichert)
			{
				savetable = saveliste.getPlayTable();
				if ((savetable.Rows.Count>=1))
				{
					if ((File.Exists(this.settings.ListPath + this.savetable.TableName + ".sml") == false))
					{
						this.saveliste.savePlayList(this.settings.ListPath + this.savetable.TableName + ".sml");
					}
					else
					{
						while (File.Exists(this.settings.ListPath + this.savetable.TableName + "-" + nummer + ".sml"))
						{
							nummer++;
						}
						this.saveliste.savePlayList(this.settings.ListPath + this.savetable.TableName + "-" + Convert.ToString(nummer) + ".sml");
					}
				}
			}
			// The return value is false only when the user answered No after the file list failed
			// to save.
			this.Cursor = Cursors.Default;
			return gespeichert;
		}
	}
}
