/*
 * Each public constructor stores a job in auftrag that builds {group, file} pairs. Loading_Shown
 * runs Arbeit on a background thread. There the job and the tag reads run off the UI thread, while
 * every change to the archive, the tree file and the controls is passed to the UI thread with
 * Invoke. Groups are created first, then the tree file is updated, then each file is added or
 * refreshed one at a time. Ende then either closes the dialog or leaves it open with the list or
 * the error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

namespace DigiJay
{
    /// <summary>
    /// Fortschrittsdialog: lädt Files ins Archiv (Ordner, M3U, HDD, BPM-Studio Datenbank) oder liest ihre Tags neu (Syncronizer).
    /// Die Tags liest ein eigener Thread, das Archiv ändert nur der Thread des Dialogs. Schließt mit OK, wenn alles gefunden wurde,
    /// sonst zeigt er die fehlenden Files bis OK geklickt wird.
    /// </summary>
    public class Loading : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region VS code
        private System.ComponentModel.IContainer components = null;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kLabelInfo;
        private System.Windows.Forms.ProgressBar progressBar1;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox kTextFehlt;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kButtonOK;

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
            this.kLabelInfo = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.kTextFehlt = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kButtonOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.SuspendLayout();
            // 
            // kLabelInfo
            // 
            this.kLabelInfo.Location = new System.Drawing.Point(12, 12);
            this.kLabelInfo.Name = "kLabelInfo";
            this.kLabelInfo.Size = new System.Drawing.Size(416, 20);
            this.kLabelInfo.TabIndex = 0;
            this.kLabelInfo.Values.Text = "Suche Files ...";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 38);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(416, 20);
            this.progressBar1.TabIndex = 1;
            // 
            // kTextFehlt
            // 
            this.kTextFehlt.Location = new System.Drawing.Point(12, 66);
            this.kTextFehlt.Multiline = true;
            this.kTextFehlt.Name = "kTextFehlt";
            this.kTextFehlt.ReadOnly = true;
            this.kTextFehlt.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.kTextFehlt.Size = new System.Drawing.Size(416, 100);
            this.kTextFehlt.TabIndex = 2;
            this.kTextFehlt.WordWrap = false;
            // 
            // kButtonOK
            // 
            this.kButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.kButtonOK.Enabled = false;
            this.kButtonOK.Location = new System.Drawing.Point(353, 174);
            this.kButtonOK.Name = "kButtonOK";
            this.kButtonOK.Size = new System.Drawing.Size(75, 24);
            this.kButtonOK.TabIndex = 3;
            this.kButtonOK.Values.Text = "OK";
            // 
            // Loading
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(440, 208);
            this.ControlBox = false;
            this.Controls.Add(this.kLabelInfo);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.kTextFehlt);
            this.Controls.Add(this.kButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Loading";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Shown += new System.EventHandler(this.Loading_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Loading_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #endregion
        /// <summary>
        /// The index of an extension here is also its index in settings.Filearten, so both lists
        /// must stay in the same order.
        /// </summary>
        private static readonly string[] endungen = { ".mp3", ".mp2", ".wma", ".ogg", ".wav", ".aac", ".mpc" };
        private MP3List liste;
        private ProgSettings settings;
        private Func<List<string[]>> auftrag;   // liefert {Gruppe, File}; Gruppe null: Tag im Archiv erneuern
        /// <summary>
        /// Filled by the job on the worker thread and read only in the Invoke that runs after the
        /// job has returned, so the two threads never touch it at once.
        /// </summary>
        private List<string> gruppen = new List<string>();
        /// <summary>
        /// Null for jobs that do not update the tree file.
        /// </summary>
        private string baumdatei;
        /// <summary>
        /// Stays false until Ende runs, and until then Loading_FormClosing refuses user close
        /// attempts.
        /// </summary>
        private bool fertig;

        private Loading(string titel, MP3List liste, ProgSettings settings)
        {
            InitializeComponent();
            Text = titel;
            this.liste = liste;
            this.settings = settings;
        }

        /// <summary>
        /// Lade Ordner: die Audio Files des Ordners in die Gruppe
        /// </summary>
        public Loading(string ordner, string gruppe, MP3List liste, ProgSettings settings)
            : this("Lade Ordner", liste, settings)
        {
            auftrag = () => Paare(gruppe, Audiofiles(ordner));
        }

        /// <summary>
        /// Import M3U: die Files der Liste in die Gruppe
        /// </summary>
        public Loading(string m3u, string gruppe, ProgSettings settings, MP3List liste)
            : this("Import M3U", liste, settings)
        {
            // This overload differs from the folder overload only by parameter order, so swapping
            // liste and settings selects the other import.
            auftrag = () => Paare(gruppe, M3UFiles(m3u));
        }

        /// <summary>
        /// Import HDD: eine Gruppe je Ordner unter dem gewählten (Untergruppen "Eltern%Kind"), dazu in die Baumdatei
        /// </summary>
        public Loading(string ordner, MP3List liste, string baumdatei, ProgSettings settings)
            : this("Import HDD", liste, settings)
        {
            this.baumdatei = baumdatei;
            auftrag = () => Ordnerbaum(ordner, null, new List<string[]>());
        }

        /// <summary>
        /// Import BPM-Studio Datenbank (GROUPS.gps): Gruppen und ihre Files, dazu in die Baumdatei
        /// </summary>
        public Loading(string gps, MP3List liste, ProgSettings settings, string baumdatei)
            : this("Import BPM-Studio Datenbank", liste, settings)
        {
            this.baumdatei = baumdatei;
            // Differs from the HDD overload only by parameter order. Swapping the two strings
            // selects the other import.
            auftrag = () => GpsFiles(gps);
        }

        /// <summary>
        /// Syncronizer: die Tags der Files dieser Gruppen neu lesen
        /// </summary>
        public Loading(string[] gruppennamen, MP3List liste, ProgSettings settings)
            : this("Syncronizer", liste, settings)
        {
            // The set is built on the UI thread when the dialog is created. A file found in
            // several groups is reread only once.
            HashSet<string> files = new HashSet<string>();
            foreach (DataTable tabelle in liste.getList())
                if (Array.IndexOf(gruppennamen, tabelle.TableName) >= 0)
                    foreach (DataRow zeile in tabelle.Rows) files.Add(zeile["File"].ToString());
            auftrag = () => Paare(null, files);
        }

        /// <summary>
        /// Syncronizer: die Tags aller Files des Archivs neu lesen
        /// </summary>
        public Loading(MP3List liste, ProgSettings settings)
            : this(liste.getList().ConvertAll(t => t.TableName).ToArray(), liste, settings)
        {
        }

        private List<string[]> Paare(string gruppe, IEnumerable<string> files)
        {
            List<string[]> paare = new List<string[]>();
            foreach (string file in files) paare.Add(new string[] { gruppe, file });
            return paare;
        }

        private List<string> Audiofiles(string ordner)
        {
            List<string> files = new List<string>();
            foreach (string file in Directory.GetFiles(ordner))
            {
                // Matching ignores case; "Song.MP3" gives ".mp3" and index 0. An unknown extension
                // gives -1 and is skipped.
                int art = Array.IndexOf(endungen, Path.GetExtension(file).ToLowerInvariant());
                if (art >= 0 && settings.Filearten[art]) files.Add(file);
            }
            // Ordinal sorting gives the same order regardless of locale.
            files.Sort(StringComparer.Ordinal);
            return files;
        }

        private IEnumerable<string> M3UFiles(string m3u)
        {
            // Relative entries are resolved against the playlist's folder. Path.Combine returns a
            // rooted entry unchanged.
            string ordner = Path.GetDirectoryName(Path.GetFullPath(m3u));
            foreach (string zeile in File.ReadAllLines(m3u, Encoding.Default))
            {
                // Skips blank lines and lines starting with '#', such as extended M3U info lines.
                if (zeile.Trim() != "" && !zeile.StartsWith("#"))
                    yield return Path.Combine(ordner, zeile.Trim().Replace('\\', Path.DirectorySeparatorChar));
            }
        }

        private string Gruppenname(string name)
        {
            return settings.toUpper ? name.ToUpper() : name;
        }

        /// <summary>
        /// Walks depth first. Only the subfolders of the chosen folder become groups, and files
        /// lying directly in it are not collected. For example, Rock/Live gives the groups "Rock"
        /// and "Rock%Live".
        /// </summary>
        private List<string[]> Ordnerbaum(string ordner, string eltern, List<string[]> paare)
        {
            string[] unterordner = Directory.GetDirectories(ordner);
            Array.Sort(unterordner, StringComparer.Ordinal);
            foreach (string unter in unterordner)
            {
                string gruppe = Gruppenname(Path.GetFileName(unter));
                if (eltern != null) gruppe = eltern + "%" + gruppe;
                // A parent is added before its children, so groups are created parents first.
                gruppen.Add(gruppe);
                paare.AddRange(Paare(gruppe, Audiofiles(unter)));
                Ordnerbaum(unter, gruppe, paare);
            }
            return paare;
        }

        // Eine Zeile ohne '|' beginnt eine Gruppe, jede Zeile mit '|' ist ein File der Gruppe (der Pfad steht vor dem '|')
        private List<string[]> GpsFiles(string gps)
        {
            List<string[]> paare = new List<string[]>();
            string gruppe = null;
            foreach (string zeile in File.ReadAllLines(gps, Encoding.Default))
            {
                int strich = zeile.IndexOf('|');
                if (strich < 0 && zeile.Trim() != "")
                    gruppen.Add(gruppe = Gruppenname(zeile.Trim()));
                else if (strich >= 0 && gruppe != null)
                    paare.Add(new string[] { gruppe, zeile.Remove(strich).Trim() });
            }
            return paare;
        }

        private void Loading_Shown(object sender, EventArgs e)
        {
            Thread arbeit = new Thread(Arbeit);
            // A background thread does not keep the process alive if the application ends while
            // the worker is still running.
            arbeit.IsBackground = true;
            arbeit.Start();
        }

        private void Arbeit()
        {
            try
            {
                // Runs the job here so that disk and file reads do not block the UI. An exception
                // from the job goes to the catch below.
                List<string[]> paare = auftrag();
                Invoke((MethodInvoker)delegate
                {
                    foreach (string gruppe in gruppen)
                        if (!liste.GroupExists(gruppe)) liste.addGroup(gruppe, true);
                    if (baumdatei != null) Baum();
                    // The bar's maximum is at least 1, even when there are no pairs.
                    progressBar1.Maximum = Math.Max(1, paare.Count);
                });
                foreach (string[] paar in paare)
                {
                    // The tag is read on the worker thread. A null filename marks a file that was
                    // not found, which is listed instead of added.
                    MP3TAG tag = new MP3TAG(paar[1], settings);
                    Invoke((MethodInvoker)delegate
                    {
                        kLabelInfo.Values.Text = Path.GetFileName(paar[1]);
                        // Incremented once per pair, so it reaches Maximum exactly on the last
                        // file.
                        progressBar1.Value++;
                        if (tag.filename == null) kTextFehlt.AppendText(paar[1] + Environment.NewLine);
                        else if (paar[0] == null) liste.UpdateTag(tag);
                        else liste.addtoFileList(tag, paar[0]);
                    });
                }
                Invoke((MethodInvoker)delegate { Ende(null); });
            }
            catch (Exception ex)
            {
                // Reports the error on the UI thread through Ende, which enables OK and leaves the
                // dialog open.
                BeginInvoke((MethodInvoker)delegate { Ende(ex.Message); });
            }
        }

        // Nimmt die neuen Gruppen in die Baumdatei auf; fehlt sie, beginnt der Baum mit den Gruppen des Archivs
        private void Baum()
        {
            // The TreeView only serves to convert to and from XML and is disposed afterwards.
            using (TreeView baum = new TreeView())
            {
                TreeSave.XmlHandler xml = new TreeSave.XmlHandler();
                if (File.Exists(baumdatei)) xml.XmlToTreeView(baumdatei, baum);
                else foreach (DataTable tabelle in liste.getList()) Knoten(baum, tabelle.TableName);
                foreach (string gruppe in gruppen) Knoten(baum, gruppe);
                xml.TreeViewToXml(baum, baumdatei);
            }
        }

        private TreeNode Knoten(TreeView baum, string gruppe)
        {
            // Looks up the full group name as the node key at every level, so a group that is
            // already present is not added twice.
            TreeNode[] gefunden = baum.Nodes.Find(gruppe, true);
            if (gefunden.Length > 0) return gefunden[0];
            int trenner = gruppe.LastIndexOf('%');
            // The parent is found or created first through recursion. "Rock%Live" ensures "Rock"
            // exists and then adds a child with the text "Live".
            TreeNodeCollection nodes = trenner < 0 ? baum.Nodes : Knoten(baum, gruppe.Remove(trenner)).Nodes;
            TreeNode node = nodes.Add(gruppe, gruppe.Substring(trenner + 1));
            // Top-level groups get image 0 and subgroups get image 1.
            node.ImageIndex = trenner < 0 ? 0 : 1;
            return node;
        }

        private void Ende(string fehler)
        {
            // Set first so that the closing caused by setting DialogResult is not blocked.
            fertig = true;
            if (fehler == null && kTextFehlt.Text == "")
            {
                DialogResult = DialogResult.OK;
                return;
            }
            if (fehler != null)
            {
                kLabelInfo.Values.Text = "Fehler: " + fehler;
                // After an error, the OK button closes the dialog with Cancel instead of OK.
                kButtonOK.DialogResult = DialogResult.Cancel;
            }
            else
                kLabelInfo.Values.Text = "Folgende Files wurden nicht gefunden:";
            kButtonOK.Enabled = true;
        }

        private void Loading_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user close attempts are cancelled before Ende, because the worker still sends
            // calls to this form until then.
            if (!fertig && e.CloseReason == CloseReason.UserClosing) e.Cancel = true;
        }
    }
}
