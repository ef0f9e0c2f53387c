/*
 * Dialog that downloads url into the target file with a WebClient the caller supplies. It ends as
 * OK only when the download finished without error or cancellation, and as Cancel otherwise. The
 * constructor hooks the client's progress and completion events, Shown starts the asynchronous
 * download, progress moves the bar, and completion sets DialogResult, which closes the form when
 * it runs as a dialog. FormClosed unhooks both events and cancels a download still running, so the
 * client can be reused without old handlers firing.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

namespace DigiJay
{
    /// <summary>
    /// Lädt das Update von der URL in die Zieldatei; OK, wenn es gespeichert ist, sonst Cancel
    /// </summary>
    public class UpdateForm : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region VS code
        private System.ComponentModel.IContainer components = null;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kLabelInfo;
        private System.Windows.Forms.ProgressBar progressBar1;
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
            this.kLabelInfo = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.kButtonAbbrechen = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.SuspendLayout();
            // 
            // kLabelInfo
            // 
            this.kLabelInfo.Location = new System.Drawing.Point(12, 12);
            this.kLabelInfo.Name = "kLabelInfo";
            this.kLabelInfo.Size = new System.Drawing.Size(336, 20);
            this.kLabelInfo.TabIndex = 0;
            this.kLabelInfo.Values.Text = "Lade Update ...";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 38);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(336, 20);
            this.progressBar1.TabIndex = 1;
            // 
            // kButtonAbbrechen
            // 
            this.kButtonAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.kButtonAbbrechen.Location = new System.Drawing.Point(273, 66);
            this.kButtonAbbrechen.Name = "kButtonAbbrechen";
            this.kButtonAbbrechen.Size = new System.Drawing.Size(75, 24);
            this.kButtonAbbrechen.TabIndex = 2;
            this.kButtonAbbrechen.Values.Text = "Abbrechen";
            // 
            // UpdateForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.kButtonAbbrechen;
            this.ClientSize = new System.Drawing.Size(360, 100);
            this.ControlBox = false;
            this.Controls.Add(this.kLabelInfo);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.kButtonAbbrechen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "UpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update";
            this.Shown += new System.EventHandler(this.UpdateForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UpdateForm_FormClosed);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
        private WebClient client;
        private string url, ziel;

        public UpdateForm(WebClient client, string url, string targetPath)
        {
            InitializeComponent();
            this.client = client;
            this.url = url.Trim();
            ziel = targetPath;
            client.DownloadProgressChanged += client_DownloadProgressChanged;
            client.DownloadFileCompleted += client_DownloadFileCompleted;
        }

        private void UpdateForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // Any failure here, such as a malformed URL or an unusable path, ends the dialog
                // as Cancel at once.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ziel)));
                client.DownloadFileAsync(new Uri(url), ziel);
            }
            catch (Exception)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Clamped because a ProgressBar throws when Value leaves its range, which is the
            // default 0 to 100 here.
            progressBar1.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
        }

        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (!IsDisposed)
                DialogResult = e.Error == null && !e.Cancelled ? DialogResult.OK : DialogResult.Cancel;
        }

        private void UpdateForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            client.DownloadProgressChanged -= client_DownloadProgressChanged;
            client.DownloadFileCompleted -= client_DownloadFileCompleted;
            if (client.IsBusy) client.CancelAsync();
        }
    }
}
