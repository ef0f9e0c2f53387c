/*
 * TreeView that draws its own nodes and reports the state of its built-in scrollbars so another
 * control can mirror them. The constructor finds the scrollbar objects by reflection over
 * TreeView's non-public fields; where none are found, both stay null and the scroll members do
 * nothing. Each paint compares visibility, range and position with the last reported values and
 * raises the events only on a change. SetVScroll and SetHScroll push positions back into the same
 * bars.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace DigiJay
{
    /// <summary>Baum der Gruppen und Playlists: zeichnet seine Knoten selbst und meldet seine Scrollbars, die Form1 durch eigene ersetzt.</summary>
    public class OwnTreeView : TreeView
    {
        public delegate void ScrollbarChanged(object sender, bool vertVisible, bool horizVisible);
        public delegate void ScrollbarPosChanged(object sender, bool vertical, int max, int min, int pos, int smallchange, int largechange);

        public event ScrollbarChanged OnScrollBarChanged;
        public event ScrollbarPosChanged OnScrollBarPosChanged;

        // die Scrollbars, die der Baum selbst einblendet (unter Mono seine inneren Steuerelemente)
        private readonly ScrollBar vbar, hbar;
        /// <summary>
        /// Bit mask of the last seen visibility: 1 vertical, 2 horizontal, 3 both. Because -1
        /// matches no mask, the first paint with a subscriber raises OnScrollBarChanged.
        /// </summary>
        private int sichtbar = -1;
        /// <summary>
        /// Text snapshots of each bar's range and position; they start null, so the first check
        /// with a subscriber always reports.
        /// </summary>
        private string vStand, hStand;

        public OwnTreeView()
        {
            // Keeps only fields whose current value is a VScrollBar or HScrollBar; if several
            // exist, the last one found wins.
            foreach (FieldInfo f in typeof(TreeView).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                object o = f.GetValue(this);
                if (o is VScrollBar) vbar = (ScrollBar)o;
                if (o is HScrollBar) hbar = (ScrollBar)o;
            }
        }

        public bool DrawFocus { get; set; }
        public bool EnableSelectionBorder { get; set; }
        public bool EnableVistaCheckBoxes { get; set; }
        public bool EnableVistaSigns { get; set; }
        public bool EnableVisualSigns { get; set; }
        public bool FlatDesign { get; set; }
        public bool PersistentColors { get; set; }
        public bool UseKryptonRenderer { get; set; }
        public bool UseStyledColors { get; set; }
        public Color FlatDesignColor { get; set; }
        public Color FlatDesignColorLostFocus { get; set; }
        public Color GradientStartColor { get; set; } = Color.FromArgb(255, 246, 215);
        public Color GradientEndColor { get; set; } = Color.FromArgb(255, 213, 77);
        public Color GradientStartColorStyled { get; set; }
        public Color GradientEndColorStyled { get; set; }
        public Color GradientStartColorLostFocus { get; set; }
        public Color GradientEndColorLostFocus { get; set; }
        public Color NodeFocusColor { get; set; }
        public Color NodeTextColor { get; set; }
        public LinearGradientMode GradientDirection { get; set; }

        public void SetVScroll(int value)
        {
            // ScrollBar.Value throws outside Minimum..Maximum, so callers must stay within the
            // range last reported.
            if (vbar != null) vbar.Value = value;
        }

        public void SetHScroll(int value)
        {
            if (hbar != null) hbar.Value = value;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            bool v = vbar != null && vbar.Visible, h = hbar != null && hbar.Visible;
            int neu = (v ? 1 : 0) + (h ? 2 : 0);
            if (neu != sichtbar && OnScrollBarChanged != null) OnScrollBarChanged(this, v, h);
            // The mask is stored even without a subscriber, so a handler attached later hears only
            // of the next change.
            sichtbar = neu;
            Melden(vbar, true, ref vStand);
            Melden(hbar, false, ref hStand);
        }

        // meldet Bereich und Position einer Scrollbar, wenn sie sich geändert haben
        private void Melden(ScrollBar s, bool vertical, ref string stand)
        {
            if (s == null || OnScrollBarPosChanged == null) return;
            // Joining all five numbers into one string lets a single comparison detect a change in
            // any of them.
            string neu = s.Minimum + " " + s.Maximum + " " + s.Value + " " + s.SmallChange + " " + s.LargeChange;
            if (neu == stand) return;
            stand = neu;
            // Arguments follow the delegate's order, with maximum before minimum.
            OnScrollBarPosChanged(this, vertical, s.Maximum, s.Minimum, s.Value, s.SmallChange, s.LargeChange);
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
            TreeNode n = e.Node;
            Rectangle r = n.Bounds;
            // Nodes without visible bounds, such as children of collapsed nodes, have an empty
            // rectangle and are skipped.
            if (r.Width <= 0 || r.Height <= 0) return;
            Graphics g = e.Graphics;
            // Mono füllt die Fläche des Knotens vorher weiß
            using (Brush b = new SolidBrush(n.BackColor.IsEmpty ? BackColor : n.BackColor)) g.FillRectangle(b, r);
            // The selection is highlighted while the control has focus, and also without focus
            // when HideSelection is off.
            if (n.IsSelected && (Focused || !HideSelection))
            {
                bool aktiv = Focused || PersistentColors;
                // Without focus and without PersistentColors, the LostFocus pair is used;
                // otherwise the Styled pair if UseStyledColors is set, else the default gradient.
                Color c1 = !aktiv ? GradientStartColorLostFocus : UseStyledColors ? GradientStartColorStyled : GradientStartColor;
                Color c2 = !aktiv ? GradientEndColorLostFocus : UseStyledColors ? GradientEndColorStyled : GradientEndColor;
                // FlatDesign sets both ends to one color, so the gradient brush paints a solid
                // fill.
                if (FlatDesign) c1 = c2 = aktiv ? FlatDesignColor : FlatDesignColorLostFocus;
                using (Brush b = new LinearGradientBrush(r, c1, c2, GradientDirection)) g.FillRectangle(b, r);
                // One pixel smaller because DrawRectangle covers width plus one pixel, which would
                // spill past the node bounds.
                Rectangle rand = new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1);
                if (EnableSelectionBorder) using (Pen p = new Pen(NodeFocusColor)) g.DrawRectangle(p, rand);
                if (DrawFocus && Focused) ControlPaint.DrawFocusRectangle(g, rand);
            }
            // NoPrefix keeps an ampersand in a name visible instead of turning it into a mnemonic
            // underline.
            TextRenderer.DrawText(g, n.Text, n.NodeFont ?? Font, r, n.ForeColor.IsEmpty ? NodeTextColor : n.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            if (!EnableVisualSigns || n.Nodes.Count == 0) return;
            // Zeichen zum Auf- und Zuklappen: Dreieck (Vista) oder Kästchen mit + / -
            int x = r.X - Indent / 2, y = r.Y + r.Height / 2;
            using (Pen p = new Pen(LineColor))
            {
                if (!EnableVistaSigns)
                {
                    // The minus is always drawn; a collapsed node adds the vertical stroke to make
                    // a plus.
                    g.DrawRectangle(p, x - 4, y - 4, 8, 8);
                    g.DrawLine(p, x - 2, y, x + 2, y);
                    if (!n.IsExpanded) g.DrawLine(p, x, y - 2, x, y + 2);
                }
                else if (n.IsExpanded)
                    using (Brush b = new SolidBrush(LineColor)) g.FillPolygon(b, new Point[] { new Point(x + 3, y - 3), new Point(x + 3, y + 3), new Point(x - 3, y + 3) });
                else
                    g.DrawPolygon(p, new Point[] { new Point(x - 2, y - 4), new Point(x + 2, y), new Point(x - 2, y + 4) });
            }
        }
    }

    /// <summary>Welche Einfügemarke treeView1_Paint beim Ziehen über dem Baum zeichnet.</summary>
    public enum TreeDrawtype
    {
        None,
        LeafTopPlaceholders,
        FolderTopPlaceholders,
        AddToFolderPlaceholder
    }
}
