/*
 * Borderless window with the program name and the ProductVersion, opened by the static
 * ShowSplashScreen and closed by a click on it or its labels, or by CloseForm. CloseForm only sets
 * a volatile flag; the window's 100 ms timer checks that flag on the thread that owns the window
 * and closes it there, so no other thread touches the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SplashScreen
{
    /// <summary>
    /// Start- und About-Fenster: Name und Version des Programms.
    /// Ein Klick schließt es, ebenso CloseForm() von jedem Thread aus.
    /// </summary>
    public class SplashScreen : Form
    {
        #region VS code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label lbVersion;
        private System.Windows.Forms.Timer timerSchliessen;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbName = new System.Windows.Forms.Label();
            this.lbVersion = new System.Windows.Forms.Label();
            this.timerSchliessen = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbName
            // 
            this.lbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Bold);
            this.lbName.ForeColor = System.Drawing.Color.Orange;
            this.lbName.Location = new System.Drawing.Point(12, 30);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(336, 50);
            this.lbName.Text = "DigiJay";
            this.lbName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbName.Click += new System.EventHandler(this.SplashScreen_Click);
            // 
            // lbVersion
            // 
            this.lbVersion.ForeColor = System.Drawing.Color.Silver;
            this.lbVersion.Location = new System.Drawing.Point(12, 90);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(336, 20);
            this.lbVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbVersion.Click += new System.EventHandler(this.SplashScreen_Click);
            // 
            // timerSchliessen
            // 
            this.timerSchliessen.Enabled = true;
            this.timerSchliessen.Interval = 100;
            this.timerSchliessen.Tick += new System.EventHandler(this.timerSchliessen_Tick);
            // 
            // SplashScreen
            // 
            this.BackColor = System.Drawing.Color.FromArgb(20, 20, 20);
            this.ClientSize = new System.Drawing.Size(360, 140);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lbVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DigiJay";
            this.Click += new System.EventHandler(this.SplashScreen_Click);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Kept after closing; a closed window is disposed, so the IsDisposed test in
        /// ShowSplashScreen then builds a fresh one.
        /// </summary>
        private static SplashScreen fenster;
        private static volatile bool schliessen;

        public SplashScreen()
        {
            InitializeComponent();
            lbVersion.Text = "Version " + Application.ProductVersion;
        }

        /// <summary>
        /// Zeigt das Fenster (nichts, wenn es schon offen ist); es gehört dem Thread der Fenster des Programms,
        /// denn unter Mono zeichnen zwei Fenster-Threads nebeneinander die Schriften kaputt oder stürzen ab
        /// </summary>
        public static void ShowSplashScreen()
        {
            // Cleared first so that a CloseForm from an earlier showing does not close this window
            // on the timer's first tick.
            schliessen = false;
            if (fenster != null && !fenster.IsDisposed) return;
            fenster = new SplashScreen();
            fenster.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Schließt das Fenster, von jedem Thread aus; ohne offenes Fenster geschieht nichts
        /// </summary>
        public static void CloseForm()
        {
            schliessen = true;
        }

        private void timerSchliessen_Tick(object sender, EventArgs e)
        {
            if (schliessen) Close();
        }

        private void SplashScreen_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
