// Stand-in for the Krypton Toolkit (ComponentFactory.Krypton.Toolkit), written for DigiJay from its
// callers: the form, the panels and groups, the header group that folds up, the check set, the
// message box and the components that the designer code creates.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonForm : Form
    {
        public PaletteBackStyle GroupBackStyle { get; set; }
        public PaletteTriple StateCommon { get; } = new PaletteTriple();
        public string TextExtra { get; set; }

        // Mono sizes a window without control box for no caption while its text is still empty, and shows the
        // caption of the text set later: the window keeps the client area its designer gave it, as under Windows.
        protected override void CreateHandle()
        {
            Size client = ClientSize;
            base.CreateHandle();
            if (ClientSize != client) ClientSize = client;
        }

        // Mono can stack the windows of the first children under a later one that fills the form (the
        // controller dialog's tabs and buttons lay under its panel): they are stacked in the order of Controls again.
        protected override void OnLoad(EventArgs e)
        {
            Control[] children = new Control[Controls.Count];
            Controls.CopyTo(children, 0);
            for (int i = children.Length - 1; i >= 0; i--) children[i].BringToFront();
            base.OnLoad(e);
        }

        // A form closed before it was shown is gone before any window is disabled for it, as under Windows
        // (Mono disables the other windows first and leaves them so).
        public new DialogResult ShowDialog()
        {
            if (IsDisposed) throw new ObjectDisposedException(GetType().Name);
            return base.ShowDialog();
        }
    }

    public static class KryptonMessageBox
    {
        public static DialogResult Show(string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None) =>
            MessageBox.Show(text, caption, buttons, icon);
    }

    // A list that tells its owner of each item added.
    public class KryptonCollection<T> : Collection<T>
    {
        readonly Action<T> added;
        internal KryptonCollection(Action<T> added) { this.added = added; }

        public void AddRange(object[] items)
        {
            foreach (T item in items) Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            added(item);
        }
    }

    // Keeps one of its buttons checked: checking a button unchecks the one checked before.
    public class KryptonCheckSet : Component, ISupportInitialize
    {
        KryptonCheckButton checkedButton;

        public KryptonCheckSet(IContainer container)
        {
            container.Add(this);
            CheckButtons = new KryptonCollection<KryptonCheckButton>(Join);
        }

        public event EventHandler CheckedButtonChanged;
        public KryptonCollection<KryptonCheckButton> CheckButtons { get; }

        public KryptonCheckButton CheckedButton
        {
            get => checkedButton;
            set { if (value != null) value.Checked = true; }
        }

        public int CheckedIndex
        {
            get => CheckButtons.IndexOf(checkedButton);
            set => CheckedButton = CheckButtons[value];
        }

        void Join(KryptonCheckButton button)
        {
            button.CheckSet = this;
            button.CheckedChanged += (s, e) => { if (button.Checked) Select(button); };
            if (button.Checked) Select(button);
        }

        void Select(KryptonCheckButton button)
        {
            if (button == checkedButton) return;
            var before = checkedButton;
            checkedButton = button;
            if (before != null) before.Checked = false;
            CheckedButtonChanged?.Invoke(this, EventArgs.Empty);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class KryptonPanel : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    // A border around a Panel that the designer code fills.
    public class KryptonGroup : Panel, ISupportInitialize
    {
        public KryptonGroup()
        {
            Panel = new KryptonPanel { Dock = DockStyle.Fill };
            Controls.Add(Panel);
            StateCommon = Look.Hook(this, new PaletteTriple());
        }

        public KryptonPanel Panel { get; }
        public PaletteTriple StateCommon { get; }
        public PaletteBackStyle GroupBackStyle { get; set; }

        // The panel follows at once, so that what is anchored in it keeps its distance to the edges.
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (!(this is KryptonHeaderGroup)) Panel.Bounds = DisplayRectangle;
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class HeaderValues
    {
        readonly Control header;
        string heading;
        Image image;

        internal HeaderValues(Control header) { this.header = header; }
        public string Heading { get => heading; set { heading = value; header.Invalidate(); } }
        public Image Image { get => image; set { image = value; header.Invalidate(); } }
    }

    // The only button types in use are the arrows that fold their header group up and out again.
    public class ButtonSpecHeaderGroup : Component
    {
        PaletteButtonSpecStyle type;
        internal KryptonHeaderGroup Owner;
        internal Button Button;

        public PaletteRelativeEdgeAlign Edge { get; set; }
        public string UniqueName { get; set; }
        public PaletteButtonSpecStyle Type { get => type; set { type = value; Owner?.ShowArrows(); } }

        public void PerformClick()
        {
            if (Owner != null) Owner.Collapsed = !Owner.Collapsed;
        }
    }

    // A group with a header (image, heading, arrow buttons) on one side. Collapsed leaves only the
    // header; the size in the header's direction then is the header's thickness, and the edge that the
    // group is anchored to stays where it is. Opened again, it gets back its open size, or the size of
    // its content.
    public class KryptonHeaderGroup : KryptonGroup
    {
        readonly Panel header = new Panel();
        VisualOrientation position;
        bool collapsed, autoSize, resizing;
        int thickness = 25;
        Size? otherSize;

        public KryptonHeaderGroup()
        {
            ValuesPrimary = new HeaderValues(header);
            ButtonSpecs = new KryptonCollection<ButtonSpecHeaderGroup>(AddSpec);
            header.Paint += PaintHeader;
            header.DoubleClick += (s, e) => OnDoubleClick(e);
            Controls.Add(header);
            PlaceHeader();
        }

        public HeaderValues ValuesPrimary { get; }
        public KryptonCollection<ButtonSpecHeaderGroup> ButtonSpecs { get; }
        public PaletteBorderStyle GroupBorderStyle { get; set; }
        public bool HeaderVisibleSecondary { get; set; }
        public override bool AutoSize { get => autoSize; set => autoSize = value; }
        public VisualOrientation HeaderPositionPrimary { get => position; set { position = value; PlaceHeader(); } }

        bool Across => position == VisualOrientation.Top || position == VisualOrientation.Bottom;

        public bool Collapsed
        {
            get => collapsed;
            set
            {
                if (value == collapsed) return;
                collapsed = value;
                var size = otherSize ?? (!value ? ContentSize() : Across ? new Size(Width, thickness) : new Size(thickness, Height));
                Panel.Visible = !value;
                resizing = true;
                otherSize = Size;
                bool right = (Anchor & (AnchorStyles.Left | AnchorStyles.Right)) == AnchorStyles.Right;
                bool bottom = (Anchor & (AnchorStyles.Top | AnchorStyles.Bottom)) == AnchorStyles.Bottom;
                SetBounds(right ? Right - size.Width : Left, bottom ? Bottom - size.Height : Top, size.Width, size.Height);
                resizing = false;
                ShowArrows();
            }
        }

        Size ContentSize()
        {
            int w = 0, h = 0;
            foreach (Control c in Panel.Controls) { w = Math.Max(w, c.Right + 2); h = Math.Max(h, c.Bottom + 2); }
            return Across ? new Size(Math.Max(Width, w), thickness + h) : new Size(thickness + w, Math.Max(Height, h));
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (resizing) return;
            otherSize = null;
            if (collapsed) thickness = Across ? Height : Width;
            PlaceHeader();
        }

        void PlaceHeader()
        {
            header.Dock = (DockStyle)Enum.Parse(typeof(DockStyle), position.ToString());
            if (Across) header.Height = thickness; else header.Width = thickness;
            foreach (Control b in header.Controls) b.Dock = Across ? DockStyle.Left : DockStyle.Top;
            header.Invalidate();
        }

        void AddSpec(ButtonSpecHeaderGroup spec)
        {
            spec.Owner = this;
            spec.Button = new Button { Size = new Size(20, 20), FlatStyle = FlatStyle.Flat, TabStop = false };
            spec.Button.FlatAppearance.BorderSize = 0;
            spec.Button.Click += (s, e) => spec.PerformClick();
            header.Controls.Add(spec.Button);
            PlaceHeader();
            ShowArrows();
        }

        internal void ShowArrows()
        {
            foreach (var spec in ButtonSpecs)
                spec.Button.Text = spec.Type == PaletteButtonSpecStyle.ArrowUp ? (collapsed ? "▲" : "▼") : (collapsed ? "◄" : "►");
        }

        void PaintHeader(object sender, PaintEventArgs e)
        {
            int at = 2;
            foreach (Control b in header.Controls) at += Across ? b.Width : b.Height;
            var image = ValuesPrimary.Image;
            if (image != null)
            {
                var p = Across ? new Point(at, (header.Height - image.Height) / 2) : new Point((header.Width - image.Width) / 2, at);
                e.Graphics.DrawImage(image, new Rectangle(p, image.Size));
                at += (Across ? image.Width : image.Height) + 2;
            }
            var rest = Across ? Rectangle.FromLTRB(at, 0, header.Width, header.Height) : Rectangle.FromLTRB(0, at, header.Width, header.Height);
            TextRenderer.DrawText(e.Graphics, ValuesPrimary.Heading, Font, rest, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }

    public class KryptonContextMenuItems : Component { }

    public class KryptonContextMenuItem : Component
    {
        public string Text { get; set; }
    }
}
