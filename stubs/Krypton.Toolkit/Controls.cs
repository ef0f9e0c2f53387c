// Stand-in for the Krypton Toolkit (ComponentFactory.Krypton.Toolkit), written for DigiJay from its
// callers: the controls, each on its WinForms counterpart. Text, image, text colour, back colour and
// font that the code sets through Values or StateCommon become the control's own properties.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    static class Look
    {
        // Lets a control show what is set on its state: fonts, text and back colours, label alignment.
        internal static T Hook<T>(Control c, T state) where T : PaletteNode
        {
            state.Changed = (n, prop, value) => Apply(c, n, prop, value);
            return state;
        }

        static void Apply(Control c, PaletteNode n, string prop, object value)
        {
            if (n.Name == "LongText" || n.Name == "Track") return;
            if (prop == "Font") c.Font = (Font)value;
            else if (prop == "Color1" && n is PaletteBack) c.BackColor = (Color)value;
            else if (prop == "Color1" && (n is PaletteText || n is PaletteContent)) c.ForeColor = (Color)value;
            else if (c is Label l && n is PaletteText t && (prop == "TextH" || prop == "TextV"))
                l.TextAlign = (ContentAlignment)((t.TextH == PaletteRelativeAlign.Center ? 2 : 1) << (t.TextV == PaletteRelativeAlign.Near ? 0 : 4));
        }

        // Black or white, whichever stands out from the back that shows (a transparent back shows its parent's).
        internal static Color TextOn(Control c)
        {
            while (c.BackColor.A < 255 && c.Parent != null) c = c.Parent;
            return c.BackColor.GetBrightness() < 0.5f ? Color.White : Color.Black;
        }

        internal static void SetParams(ScrollBar s, int pos, int min, int max, int small, int large)
        {
            s.Minimum = min;
            s.Maximum = max;
            s.SmallChange = small;
            s.LargeChange = large;
            s.Value = Math.Max(min, Math.Min(max, pos));
        }
    }

    public class LabelValues
    {
        protected readonly Control Owner;
        internal LabelValues(Control owner) { Owner = owner; }
        public string Text { get => Owner.Text; set => Owner.Text = value; }
    }

    public class ButtonValues : LabelValues
    {
        string extraText;
        internal ButtonValues(ButtonBase owner) : base(owner) { }
        public Image Image { get => ((ButtonBase)Owner).Image; set => ((ButtonBase)Owner).Image = value; }
        public string ExtraText { get => extraText; set { extraText = value; Owner.Invalidate(); } }
    }

    public class KryptonButton : Button
    {
        Color foreColor;

        public KryptonButton()
        {
            Values = new ButtonValues(this);
            StateCommon = Look.Hook(this, new PaletteTriple());
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public ButtonValues Values { get; }
        public PaletteTriple StateCommon { get; }
        public ButtonStyle ButtonStyle { get; set; }

        // Without a text colour of its own it writes in one that stands out from its back, as the toolkit draws
        // its buttons (Mono would take the text colour around it: black on the dark dialogs).
        public override Color ForeColor
        {
            get => foreColor.IsEmpty ? Look.TextOn(this) : foreColor;
            set { foreColor = value; base.ForeColor = value; }
        }

        // The extra text stands under the text, or in the middle when there is no text.
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (string.IsNullOrEmpty(Values.ExtraText)) return;
            using (var brush = new SolidBrush(ForeColor))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = Text.Length == 0 ? StringAlignment.Center : StringAlignment.Far })
                e.Graphics.DrawString(Values.ExtraText.TrimEnd(), StateCommon.Content.LongText.Font ?? Font, brush, ClientRectangle, format);
        }
    }

    public class KryptonCheckButton : KryptonButton
    {
        bool isChecked;
        internal KryptonCheckSet CheckSet;

        public event EventHandler CheckedChanged;
        public VisualOrientation Orientation { get; set; }

        // In a check set the checked button stays checked until another one is checked.
        public bool Checked
        {
            get => isChecked;
            set
            {
                if (value == isChecked || (!value && CheckSet?.CheckedButton == this)) return;
                isChecked = value;
                Invalidate();
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (isChecked)
                using (var brush = new SolidBrush(Color.FromArgb(90, SystemColors.Highlight))) e.Graphics.FillRectangle(brush, ClientRectangle);
        }
    }

    public class KryptonDropButton : KryptonButton
    {
        public VisualOrientation DropDownOrientation { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ContextMenuStrip?.Show(this, DropDownOrientation == VisualOrientation.Right ? new Point(Width, 0) : new Point(0, Height));
        }
    }

    public class ColorEventArgs : EventArgs
    {
        public ColorEventArgs(Color color) { Color = color; }
        public Color Color { get; }
    }

    public class KryptonColorButton : KryptonButton
    {
        Color selectedColor;

        public event EventHandler<ColorEventArgs> SelectedColorChanged;

        public Color SelectedColor
        {
            get => selectedColor;
            set
            {
                if (value == selectedColor) return;
                selectedColor = value;
                Invalidate();
                SelectedColorChanged?.Invoke(this, new ColorEventArgs(value));
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (var dialog = new ColorDialog { Color = selectedColor })
                if (dialog.ShowDialog(this) == DialogResult.OK) SelectedColor = dialog.Color;
        }

        // The selected colour is a strip along the bottom edge.
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var brush = new SolidBrush(selectedColor)) e.Graphics.FillRectangle(brush, 4, Height - 8, Width - 8, 4);
        }
    }

    public class KryptonLabel : Label
    {
        Color foreColor;

        public KryptonLabel()
        {
            AutoSize = true;
            Values = new LabelValues(this);
            StateCommon = Look.Hook(this, new PaletteContent());
        }

        public LabelValues Values { get; }
        public PaletteContent StateCommon { get; }
        public LabelStyle LabelStyle { get; set; }

        // Without a text colour of its own it writes in one that stands out from its back, as a button does.
        public override Color ForeColor
        {
            get => foreColor.IsEmpty ? Look.TextOn(this) : foreColor;
            set { foreColor = value; base.ForeColor = value; }
        }

        // Mono measures a label's text as it changes, and GDI+ there does not survive text measured on two threads
        // at once: text set from another thread is set on the thread of the label's window.
        public override string Text
        {
            get => base.Text;
            set
            {
                Control win = TopLevelControl;
                if (win != null && win.IsHandleCreated && win.InvokeRequired) win.BeginInvoke((MethodInvoker)(() => base.Text = value));
                else base.Text = value;
            }
        }

        // Docked to fill its parent, the label takes the parent's area as under Windows (Mono keeps it at its text's size).
        protected override void OnDockChanged(EventArgs e)
        {
            if (Dock == DockStyle.Fill) AutoSize = false;
            base.OnDockChanged(e);
        }
    }

    public class KryptonCheckBox : CheckBox
    {
        Color foreColor;

        // It sizes itself to its text, as in the toolkit.
        public KryptonCheckBox()
        {
            AutoSize = true;
            Values = new LabelValues(this);
            StateCommon = Look.Hook(this, new PaletteContent());
        }

        public LabelValues Values { get; }
        public PaletteContent StateCommon { get; }
        public LabelStyle LabelStyle { get; set; }

        // Without a text colour of its own it writes in one that stands out from its back, as a button does.
        public override Color ForeColor
        {
            get => foreColor.IsEmpty ? Look.TextOn(this) : foreColor;
            set { foreColor = value; base.ForeColor = value; }
        }
    }

    public class KryptonRadioButton : RadioButton
    {
        public KryptonRadioButton() { Values = new LabelValues(this); }
        public LabelValues Values { get; }
    }

    public class KryptonTextBox : TextBox
    {
        public KryptonTextBox() { StateCommon = Look.Hook(this, new PaletteTriple()); }
        public PaletteTriple StateCommon { get; }

        // As in the toolkit it writes in the text colour of its state values (the window text colour while they
        // have none); a colour set on its ForeColor is not what it writes with.
        public override Color ForeColor
        {
            get { Color c = StateCommon?.Content.ShortText.Color1 ?? Color.Empty; return c.IsEmpty ? SystemColors.WindowText : c; }
            set => base.ForeColor = ForeColor;
        }
    }

    public class KryptonMaskedTextBox : MaskedTextBox
    {
        // It writes in the window text colour until a colour is set, as under Windows (Mono takes the parent's).
        public KryptonMaskedTextBox()
        {
            ForeColor = SystemColors.WindowText;
            StateCommon = Look.Hook(this, new PaletteTriple());
        }
        public PaletteTriple StateCommon { get; }
    }

    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        public KryptonComboBox() { StateCommon = Look.Hook(this, new PaletteComboStates()); }
        public PaletteComboStates StateCommon { get; }
        public PaletteBackStyle DropBackStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class KryptonNumericUpDown : NumericUpDown { }

    public class KryptonTrackBar : TrackBar
    {
        public PaletteTrackStates StateCommon { get; } = new PaletteTrackStates();
        public PaletteBackStyle BackStyle { get; set; }
        public bool DrawBackground { get; set; }
        public PaletteTrackBarSize TrackBarSize { get; set; }
    }

    public class KryptonListBox : ListBox
    {
        public ListBox ListBox => this;
        public ButtonStyle ItemStyle { get; set; }
        public PaletteListState StateCommon { get; } = new PaletteListState();
        public PaletteListState StateNormal { get; } = new PaletteListState();
        public PaletteListState StatePressed { get; } = new PaletteListState();
        public PaletteListState StateTracking { get; } = new PaletteListState();
        public PaletteListState StateCheckedNormal { get; } = new PaletteListState();
        public PaletteListState StateCheckedPressed { get; } = new PaletteListState();
        public PaletteListState StateCheckedTracking { get; } = new PaletteListState();
    }

    public class KryptonListItem : Component
    {
        readonly string shortText;
        public KryptonListItem(string shortText) { this.shortText = shortText; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public override string ToString() => shortText;
    }

    public class KryptonVScrollBar : VScrollBar
    {
        public void SetParams(int pos, int min, int max, int small, int large) => Look.SetParams(this, pos, min, max, small, large);
    }

    public class KryptonHScrollBar : HScrollBar
    {
        public void SetParams(int pos, int min, int max, int small, int large) => Look.SetParams(this, pos, min, max, small, large);
    }

    public class DataGridViewStyles
    {
        public DataGridViewStyle Style { get; set; }
        public PaletteBackStyle StyleBackground { get; set; }
    }

    public class KryptonDataGridView : DataGridView
    {
        public DataGridViewStyles GridStyles { get; } = new DataGridViewStyles();
    }
}
