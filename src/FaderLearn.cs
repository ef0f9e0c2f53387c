/*
 * Two-step dialog for learning a fader. The first click marks the minimum as done, raises
 * IsReadyEvent so the caller can act on the current position, and switches the text to the maximum
 * step. The second click closes the dialog with OK.
 */
using System;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

namespace DigiJay
{
    /// <summary>
    /// Führt durch das Lernen von Minimum und Maximum eines Faders
    /// </summary>
    public class FaderLearn : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region VS code
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kLabelInfo;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kButtonOK;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.kLabelInfo = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kButtonOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.SuspendLayout();
            // 
            // kLabelInfo
            // 
            this.kLabelInfo.Location = new System.Drawing.Point(12, 12);
            this.kLabelInfo.Name = "kLabelInfo";
            this.kLabelInfo.Size = new System.Drawing.Size(270, 20);
            this.kLabelInfo.TabIndex = 0;
            this.kLabelInfo.Values.Text = "Fader auf Minimum stellen, dann Weiter...";
            // 
            // kButtonOK
            // 
            this.kButtonOK.Location = new System.Drawing.Point(207, 42);
            this.kButtonOK.Name = "kButtonOK";
            this.kButtonOK.Size = new System.Drawing.Size(75, 24);
            this.kButtonOK.TabIndex = 1;
            this.kButtonOK.Values.Text = "Weiter";
            this.kButtonOK.Click += new System.EventHandler(this.kButtonOK_Click);
            // 
            // FaderLearn
            // 
            this.AcceptButton = this.kButtonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(294, 76);
            this.Controls.Add(this.kLabelInfo);
            this.Controls.Add(this.kButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FaderLearn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fader lernen";
            this.ResumeLayout(false);
        }
        #endregion

        #endregion

        public delegate void DelegateReady();
        public event DelegateReady IsReadyEvent;
        /// <summary>
        /// Decides whether a click is the first step or the closing one.
        /// </summary>
        private bool minGelernt = false;

        public FaderLearn()
        {
            InitializeComponent();
        }

        private void kButtonOK_Click(object sender, EventArgs e)
        {
            if (minGelernt)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            minGelernt = true;
            // Raised only once, on the first click, before the text changes.
            IsReadyEvent?.Invoke();
            kLabelInfo.Values.Text = "Fader auf Maximum stellen, dann OK...";
            kButtonOK.Values.Text = "OK";
        }
    }
}
