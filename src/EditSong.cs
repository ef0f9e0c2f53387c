/*
 * Dialog that reads a song's tags through MP3TAG and shows them in eight text boxes. On OK it uses
 * TagLib to write back only the fields whose text differs from what was loaded, then reads the tag
 * again from the file. Felder and alt share one index order, 0 performer through 7 track, and
 * Geaendert and the OK handler rely on that order. If writing fails, the dialog stays open.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

namespace DigiJay
{
    /// <summary>
    /// Zeigt die Tag Felder eines Songs und schreibt die geänderten bei OK ins File
    /// </summary>
    public class EditSong : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region VS code
        private System.ComponentModel.IContainer components = null;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kLabelInterpret;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox kTextInterpret;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kLabelTitel;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox kTextTitel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kLabelAlbum;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox kTextAlbum;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kLabelJahr;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox kTextJahr;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kLabelGenre;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox kTextGenre;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kLabelBPM;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox kTextBPM;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kLabelKommentar;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox kTextKommentar;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kLabelTrack;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox kTextTrack;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kButtonOK;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kButtonAbbrechen;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.kLabelInterpret = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kTextInterpret = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kLabelTitel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kTextTitel = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kLabelAlbum = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kTextAlbum = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kLabelJahr = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kTextJahr = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kLabelGenre = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kTextGenre = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kLabelBPM = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kTextBPM = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kLabelKommentar = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kTextKommentar = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kLabelTrack = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kTextTrack = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kButtonOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kButtonAbbrechen = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.SuspendLayout();
            // 
            // kLabelInterpret
            // 
            this.kLabelInterpret.Location = new System.Drawing.Point(12, 12);
            this.kLabelInterpret.Name = "kLabelInterpret";
            this.kLabelInterpret.Size = new System.Drawing.Size(80, 20);
            this.kLabelInterpret.TabIndex = 0;
            this.kLabelInterpret.Values.Text = "Interpret:";
            // 
            // kTextInterpret
            // 
            this.kTextInterpret.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.kTextInterpret.Location = new System.Drawing.Point(98, 12);
            this.kTextInterpret.Name = "kTextInterpret";
            this.kTextInterpret.Size = new System.Drawing.Size(294, 20);
            this.kTextInterpret.TabIndex = 1;
            // 
            // kLabelTitel
            // 
            this.kLabelTitel.Location = new System.Drawing.Point(12, 40);
            this.kLabelTitel.Name = "kLabelTitel";
            this.kLabelTitel.Size = new System.Drawing.Size(80, 20);
            this.kLabelTitel.TabIndex = 2;
            this.kLabelTitel.Values.Text = "Titel:";
            // 
            // kTextTitel
            // 
            this.kTextTitel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.kTextTitel.Location = new System.Drawing.Point(98, 40);
            this.kTextTitel.Name = "kTextTitel";
            this.kTextTitel.Size = new System.Drawing.Size(294, 20);
            this.kTextTitel.TabIndex = 3;
            // 
            // kLabelAlbum
            // 
            this.kLabelAlbum.Location = new System.Drawing.Point(12, 68);
            this.kLabelAlbum.Name = "kLabelAlbum";
            this.kLabelAlbum.Size = new System.Drawing.Size(80, 20);
            this.kLabelAlbum.TabIndex = 4;
            this.kLabelAlbum.Values.Text = "Album:";
            // 
            // kTextAlbum
            // 
            this.kTextAlbum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.kTextAlbum.Location = new System.Drawing.Point(98, 68);
            this.kTextAlbum.Name = "kTextAlbum";
            this.kTextAlbum.Size = new System.Drawing.Size(294, 20);
            this.kTextAlbum.TabIndex = 5;
            // 
            // kLabelJahr
            // 
            this.kLabelJahr.Location = new System.Drawing.Point(12, 96);
            this.kLabelJahr.Name = "kLabelJahr";
            this.kLabelJahr.Size = new System.Drawing.Size(80, 20);
            this.kLabelJahr.TabIndex = 6;
            this.kLabelJahr.Values.Text = "Jahr:";
            // 
            // kTextJahr
            // 
            this.kTextJahr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.kTextJahr.Location = new System.Drawing.Point(98, 96);
            this.kTextJahr.Name = "kTextJahr";
            this.kTextJahr.Size = new System.Drawing.Size(294, 20);
            this.kTextJahr.TabIndex = 7;
            // 
            // kLabelGenre
            // 
            this.kLabelGenre.Location = new System.Drawing.Point(12, 124);
            this.kLabelGenre.Name = "kLabelGenre";
            this.kLabelGenre.Size = new System.Drawing.Size(80, 20);
            this.kLabelGenre.TabIndex = 8;
            this.kLabelGenre.Values.Text = "Genre:";
            // 
            // kTextGenre
            // 
            this.kTextGenre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.kTextGenre.Location = new System.Drawing.Point(98, 124);
            this.kTextGenre.Name = "kTextGenre";
            this.kTextGenre.Size = new System.Drawing.Size(294, 20);
            this.kTextGenre.TabIndex = 9;
            // 
            // kLabelBPM
            // 
            this.kLabelBPM.Location = new System.Drawing.Point(12, 152);
            this.kLabelBPM.Name = "kLabelBPM";
            this.kLabelBPM.Size = new System.Drawing.Size(80, 20);
            this.kLabelBPM.TabIndex = 10;
            this.kLabelBPM.Values.Text = "BPM:";
            // 
            // kTextBPM
            // 
            this.kTextBPM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.kTextBPM.Location = new System.Drawing.Point(98, 152);
            this.kTextBPM.Name = "kTextBPM";
            this.kTextBPM.Size = new System.Drawing.Size(294, 20);
            this.kTextBPM.TabIndex = 11;
            // 
            // kLabelKommentar
            // 
            this.kLabelKommentar.Location = new System.Drawing.Point(12, 180);
            this.kLabelKommentar.Name = "kLabelKommentar";
            this.kLabelKommentar.Size = new System.Drawing.Size(80, 20);
            this.kLabelKommentar.TabIndex = 12;
            this.kLabelKommentar.Values.Text = "Kommentar:";
            // 
            // kTextKommentar
            // 
            this.kTextKommentar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.kTextKommentar.Location = new System.Drawing.Point(98, 180);
            this.kTextKommentar.Name = "kTextKommentar";
            this.kTextKommentar.Size = new System.Drawing.Size(294, 20);
            this.kTextKommentar.TabIndex = 13;
            // 
            // kLabelTrack
            // 
            this.kLabelTrack.Location = new System.Drawing.Point(12, 208);
            this.kLabelTrack.Name = "kLabelTrack";
            this.kLabelTrack.Size = new System.Drawing.Size(80, 20);
            this.kLabelTrack.TabIndex = 14;
            this.kLabelTrack.Values.Text = "Track:";
            // 
            // kTextTrack
            // 
            this.kTextTrack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.kTextTrack.Location = new System.Drawing.Point(98, 208);
            this.kTextTrack.Name = "kTextTrack";
            this.kTextTrack.Size = new System.Drawing.Size(294, 20);
            this.kTextTrack.TabIndex = 15;
            // 
            // kButtonOK
            // 
            this.kButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.kButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.kButtonOK.Location = new System.Drawing.Point(236, 240);
            this.kButtonOK.Name = "kButtonOK";
            this.kButtonOK.Size = new System.Drawing.Size(75, 24);
            this.kButtonOK.TabIndex = 16;
            this.kButtonOK.Values.Text = "OK";
            this.kButtonOK.Click += new System.EventHandler(this.kButtonOK_Click);
            // 
            // kButtonAbbrechen
            // 
            this.kButtonAbbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.kButtonAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.kButtonAbbrechen.Location = new System.Drawing.Point(317, 240);
            this.kButtonAbbrechen.Name = "kButtonAbbrechen";
            this.kButtonAbbrechen.Size = new System.Drawing.Size(75, 24);
            this.kButtonAbbrechen.TabIndex = 17;
            this.kButtonAbbrechen.Values.Text = "Abbrechen";
            // 
            // EditSong
            // 
            this.AcceptButton = this.kButtonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.kButtonAbbrechen;
            this.ClientSize = new System.Drawing.Size(404, 276);
            this.Controls.Add(this.kLabelInterpret);
            this.Controls.Add(this.kTextInterpret);
            this.Controls.Add(this.kLabelTitel);
            this.Controls.Add(this.kTextTitel);
            this.Controls.Add(this.kLabelAlbum);
            this.Controls.Add(this.kTextAlbum);
            this.Controls.Add(this.kLabelJahr);
            this.Controls.Add(this.kTextJahr);
            this.Controls.Add(this.kLabelGenre);
            this.Controls.Add(this.kTextGenre);
            this.Controls.Add(this.kLabelBPM);
            this.Controls.Add(this.kTextBPM);
            this.Controls.Add(this.kLabelKommentar);
            this.Controls.Add(this.kTextKommentar);
            this.Controls.Add(this.kLabelTrack);
            this.Controls.Add(this.kTextTrack);
            this.Controls.Add(this.kButtonOK);
            this.Controls.Add(this.kButtonAbbrechen);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 310);
            this.Name = "EditSong";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Song Infos";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #endregion
        private ProgSettings settings;
        private MP3TAG tag;
        /// <summary>
        /// The texts as first shown, in Felder order. A field counts as changed when its current
        /// text differs from this.
        /// </summary>
        private string[] alt;

        public EditSong(string file, ProgSettings settings, Size size, Point location)
        {
            InitializeComponent();
            this.settings = settings;
            tag = new MP3TAG(file, settings);
            // An empty size keeps the designer's CenterParent placement. Otherwise the saved size
            // and location are restored.
            if (!size.IsEmpty)
            {
                StartPosition = FormStartPosition.Manual;
                Location = location;
                Size = size;
            }
            Text = "Song Infos - " + System.IO.Path.GetFileName(file);
            // Year, BPM and track go through Zahl, so a value of 0 appears as an empty box and not
            // as "0".
            alt = new string[] { tag.Interpret, tag.Titel, tag.Album, Zahl(tag.Jahr), tag.Genre, Zahl(tag.BPM), tag.Comment, Zahl(tag.Track) };
            for (int i = 0; i < alt.Length; i++) Felder[i].Text = alt[i];
        }

        private KryptonTextBox[] Felder
        {
            // Builds a new array on each access. The order must match alt and the indices used in
            // kButtonOK_Click.
            get { return new KryptonTextBox[] { kTextInterpret, kTextTitel, kTextAlbum, kTextJahr, kTextGenre, kTextBPM, kTextKommentar, kTextTrack }; }
        }

        /// <summary>
        /// Der Tag des Songs, nach OK neu aus dem File gelesen
        /// </summary>
        public MP3TAG MP3TAG
        {
            get { return tag; }
        }

        private static string Zahl(float wert)
        {
            // Formats with the invariant culture, so 128.5 is shown as "128.5" whatever the system
            // locale.
            return wert == 0 ? "" : wert.ToString(CultureInfo.InvariantCulture);
        }

        private static uint Zahl(string text)
        {
            double wert;
            // A comma is accepted as the decimal sign. Text that does not parse leaves wert at 0,
            // so empty or invalid input writes 0.
            double.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out wert);
            // Negative values become 0, and others are rounded with .NET's default to-even rule;
            // "128,6" gives 129 and "2.5" gives 2.
            return wert > 0 ? (uint)Math.Round(wert) : 0;
        }

        private bool Geaendert(int i)
        {
            // Compares the untrimmed text, so adding only spaces counts as a change, and the
            // trimmed value is written.
            return Felder[i].Text != alt[i];
        }

        private void kButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                using (TagLib.File f = TagLib.File.Create(tag.Filename))
                {
                    TagLib.Tag t = f.Tag;
                    // An empty box writes an empty performer list, which clears the field.
                    if (Geaendert(0)) t.Performers = kTextInterpret.Text.Trim() == "" ? new string[0] : new string[] { kTextInterpret.Text.Trim() };
                    if (Geaendert(1)) t.Title = kTextTitel.Text.Trim();
                    if (Geaendert(2)) t.Album = kTextAlbum.Text.Trim();
                    if (Geaendert(3)) t.Year = Zahl(kTextJahr.Text);
                    if (Geaendert(4)) t.Genres = kTextGenre.Text.Trim() == "" ? new string[0] : new string[] { kTextGenre.Text.Trim() };
                    if (Geaendert(5)) t.BeatsPerMinute = Zahl(kTextBPM.Text);
                    if (Geaendert(6)) t.Comment = kTextKommentar.Text.Trim();
                    if (Geaendert(7)) t.Track = Zahl(kTextTrack.Text);
                    f.Save();
                }
                // Reread so that the MP3TAG property shows what the file now holds.
                tag = new MP3TAG(tag.Filename, settings);
            }
            catch (Exception ex)
            {
                KryptonMessageBox.Show("Tag konnte nicht geschrieben werden!\n\n" + ex.Message);
                // The OK button's DialogResult would close the form after this handler. Setting
                // None keeps it open so the input can be fixed.
                DialogResult = DialogResult.None;
            }
        }
    }
}
