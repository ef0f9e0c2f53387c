/*
 * Modal dialog that asks for the name of a new group; callers read it with getName after
 * ShowDialog, and Enter and Escape map to OK and Abbrechen through AcceptButton and CancelButton.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

namespace DigiJay
{
    /// <summary>
    /// Fragt den Namen einer neuen Gruppe ab
    /// </summary>
    public class Neue_Gruppe : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region VS code
        private System.ComponentModel.IContainer components = null;
        protected ComponentFactory.Krypton.Toolkit.KryptonLabel kLabelName;
        protected ComponentFactory.Krypton.Toolkit.KryptonTextBox kTextName;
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
            this.kLabelName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kTextName = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kButtonOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kButtonAbbrechen = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.SuspendLayout();
            // 
            // kLabelName
            // 
            this.kLabelName.Location = new System.Drawing.Point(12, 12);
            this.kLabelName.Name = "kLabelName";
            this.kLabelName.Size = new System.Drawing.Size(189, 20);
            this.kLabelName.TabIndex = 0;
            this.kLabelName.Values.Text = "Name der Gruppe:";
            // 
            // kTextName
            // 
            this.kTextName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.kTextName.Location = new System.Drawing.Point(12, 36);
            this.kTextName.Name = "kTextName";
            this.kTextName.Size = new System.Drawing.Size(270, 20);
            this.kTextName.TabIndex = 1;
            // 
            // kButtonOK
            // 
            this.kButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.kButtonOK.Location = new System.Drawing.Point(126, 66);
            this.kButtonOK.Name = "kButtonOK";
            this.kButtonOK.Size = new System.Drawing.Size(75, 24);
            this.kButtonOK.TabIndex = 2;
            this.kButtonOK.Values.Text = "OK";
            // 
            // kButtonAbbrechen
            // 
            this.kButtonAbbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kButtonAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.kButtonAbbrechen.Location = new System.Drawing.Point(207, 66);
            this.kButtonAbbrechen.Name = "kButtonAbbrechen";
            this.kButtonAbbrechen.Size = new System.Drawing.Size(75, 24);
            this.kButtonAbbrechen.TabIndex = 3;
            this.kButtonAbbrechen.Values.Text = "Abbrechen";
            // 
            // Neue_Gruppe
            // 
            this.AcceptButton = this.kButtonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.kButtonAbbrechen;
            this.ClientSize = new System.Drawing.Size(294, 100);
            this.ControlBox = false;
            this.Controls.Add(this.kLabelName);
            this.Controls.Add(this.kTextName);
            this.Controls.Add(this.kButtonOK);
            this.Controls.Add(this.kButtonAbbrechen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Neue_Gruppe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Neue Gruppe";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #endregion

        public Neue_Gruppe()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the typed name without surrounding whitespace, so a name of only spaces counts
        /// as empty.
        /// </summary>
        public string getName()
        {
            return kTextName.Text.Trim();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The value set here is what ShowDialog returns, so callers only need to check for OK.
            if (DialogResult == DialogResult.OK && getName() == "")
                DialogResult = DialogResult.Cancel;   // ohne Namen wird keine Gruppe angelegt
            base.OnFormClosing(e);
        }
    }
}
