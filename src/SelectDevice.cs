/*
 * Shows a small dialog where the user picks one of the given device names from a combo box.
 * Clicking OK copies the shown text into a field that DeviceName returns, and the button's
 * DialogResult of OK closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using tag = TagLib;

using ComponentFactory.Krypton.Toolkit;
 
namespace DigiJay
{
    public class SelectDevice : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region VS code
        private System.ComponentModel.IContainer components = null;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kButtonOK;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox kryptonComboBox1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDevice));
            this.kButtonOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonComboBox1 = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // kButtonOK
            // 
            this.kButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.kButtonOK.Location = new System.Drawing.Point(126, 37);
            this.kButtonOK.Name = "kButtonOK";
            this.kButtonOK.Size = new System.Drawing.Size(75, 24);
            this.kButtonOK.TabIndex = 3;
            this.kButtonOK.Values.Text = "OK";
            this.kButtonOK.Click += new System.EventHandler(this.kButtonOK_Click);
            // 
            // kryptonComboBox1
            // 
            this.kryptonComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonComboBox1.DropDownWidth = 189;
            this.kryptonComboBox1.Location = new System.Drawing.Point(12, 12);
            this.kryptonComboBox1.Name = "kryptonComboBox1";
            this.kryptonComboBox1.Size = new System.Drawing.Size(189, 19);
            this.kryptonComboBox1.StateCommon.DropBack.Color1 = System.Drawing.Color.White;
            this.kryptonComboBox1.StateCommon.DropBack.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Dashed;
            this.kryptonComboBox1.TabIndex = 4;
            this.kryptonComboBox1.Text = "kryptonComboBox1";
            // 
            // SelectDevice
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20))))); 
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(213, 69);
            this.ControlBox = false;
            this.Controls.Add(this.kryptonComboBox1);
            this.Controls.Add(this.kButtonOK);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SelectDevice";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Midi Device";
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
        /// <summary>
        /// Stays empty unless OK is clicked, so DeviceName returns an empty string until then.
        /// </summary>
        private string devicename = "";
        public SelectDevice(string[] devices)
        {   
            InitializeComponent();
            // With an empty array a placeholder entry is added instead, so index 0 exists for the
            // selection below and OK returns that placeholder text.
            if (devices.Length > 0)
            {
                kryptonComboBox1.Items.AddRange(devices);
            }
            else
                kryptonComboBox1.Items.Add("no Midi Device found");

            kryptonComboBox1.SelectedIndex = 0;
           
        }

        private void kButtonOK_Click(object sender, EventArgs e)
        {
            // Copies the combo's current Text, which is the value DeviceName returns.
            devicename = kryptonComboBox1.Text;
        }
        public string DeviceName
        {
            get { return devicename; }
        }
    }
}
