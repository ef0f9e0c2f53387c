// Stand-in for the Krypton Toolkit (ComponentFactory.Krypton.Toolkit), written for DigiJay from its
// callers: the style values of controls and palettes, the palette with its file format, the manager
// that holds the global palette, and the enums.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace ComponentFactory.Krypton.Toolkit
{
    // A group of style values. Unset values read as empty (Color.Empty, null, 0). Every change is
    // reported to the Changed callback of this node and of the nodes above it.
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class PaletteNode
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        PaletteNode parent;
        internal string Name;
        internal Action<PaletteNode, string, object> Changed;

        protected PaletteNode()
        {
            foreach (var c in Children) { c.Value.parent = this; c.Value.Name = c.Key; }
        }

        IEnumerable<KeyValuePair<string, PaletteNode>> Children =>
            GetType().GetProperties().Where(p => typeof(PaletteNode).IsAssignableFrom(p.PropertyType))
                .Select(p => new KeyValuePair<string, PaletteNode>(p.Name, (PaletteNode)p.GetValue(this)));

        protected T Get<T>([CallerMemberName] string name = null) => values.TryGetValue(name, out var v) ? (T)v : default(T);

        protected void Set(object value, [CallerMemberName] string name = null)
        {
            values[name] = value;
            for (var n = this; n != null; n = n.parent) n.Changed?.Invoke(this, name, value);
        }

        public override string ToString() => "";

        internal void Reset()
        {
            values.Clear();
            foreach (var c in Children) c.Value.Reset();
        }

        internal void Save(XmlElement e)
        {
            foreach (var v in values.Where(v => v.Value != null)) e.SetAttribute(v.Key, ToText(v.Value));
            foreach (var c in Children)
            {
                var child = e.OwnerDocument.CreateElement(c.Key);
                c.Value.Save(child);
                if (child.HasAttributes || child.HasChildNodes) e.AppendChild(child);
            }
        }

        internal void Load(XmlElement e)
        {
            foreach (XmlAttribute a in e.Attributes)
            {
                var p = GetType().GetProperty(a.Name);
                if (p != null && p.CanWrite) p.SetValue(this, FromText(a.Value, p.PropertyType));
            }
            foreach (var c in Children) if (e[c.Key] is XmlElement child) c.Value.Load(child);
        }

        static string ToText(object v) =>
            v is Font f ? string.Join(";", f.OriginalFontName ?? f.Name, f.Size.ToString(Inv), f.Style, f.Unit)
            : v is Color c ? (c.IsEmpty ? "" : c.ToArgb().ToString(Inv))
            : Convert.ToString(v, Inv);

        static object FromText(string s, Type t)
        {
            if (t == typeof(Font))
            {
                var p = s.Split(';');
                return new Font(p[0], float.Parse(p[1], Inv), (FontStyle)Enum.Parse(typeof(FontStyle), p[2]), (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), p[3]));
            }
            if (t == typeof(Color)) return s == "" ? Color.Empty : Color.FromArgb(int.Parse(s, Inv));
            return t.IsEnum ? Enum.Parse(t, s) : Convert.ChangeType(s, t, Inv);
        }
    }

    public class PaletteBack : PaletteNode
    {
        public Color Color1 { get => Get<Color>(); set => Set(value); }
        public Color Color2 { get => Get<Color>(); set => Set(value); }
        public PaletteColorStyle ColorStyle { get => Get<PaletteColorStyle>(); set => Set(value); }
    }

    public class PaletteBorder : PaletteNode
    {
        public Color Color1 { get => Get<Color>(); set => Set(value); }
        public PaletteDrawBorders DrawBorders { get => Get<PaletteDrawBorders>(); set => Set(value); }
        public int Rounding { get => Get<int>(); set => Set(value); }
        public int Width { get => Get<int>(); set => Set(value); }
    }

    public class PaletteText : PaletteNode
    {
        public Color Color1 { get => Get<Color>(); set => Set(value); }
        public PaletteColorStyle ColorStyle { get => Get<PaletteColorStyle>(); set => Set(value); }
        public Font Font { get => Get<Font>(); set => Set(value); }
        public PaletteRelativeAlign TextH { get => Get<PaletteRelativeAlign>(); set => Set(value); }
        public PaletteRelativeAlign TextV { get => Get<PaletteRelativeAlign>(); set => Set(value); }
    }

    public class PaletteContent : PaletteNode
    {
        public Color Color1 { get => Get<Color>(); set => Set(value); }
        public Font Font { get => Get<Font>(); set => Set(value); }
        public PaletteText ShortText { get; } = new PaletteText();
        public PaletteText LongText { get; } = new PaletteText();
    }

    public class PaletteTriple : PaletteNode
    {
        public PaletteBack Back { get; } = new PaletteBack();
        public PaletteBorder Border { get; } = new PaletteBorder();
        public PaletteContent Content { get; } = new PaletteContent();
    }

    public class PaletteComboStates : PaletteNode { public PaletteBack DropBack { get; } = new PaletteBack(); }
    public class PaletteTrackStates : PaletteNode { public PaletteBack Track { get; } = new PaletteBack(); }
    public class PaletteListState : PaletteNode { public PaletteTriple Item { get; } = new PaletteTriple(); }

    public class PaletteGridState : PaletteNode
    {
        public PaletteBackStyle BackStyle { get => Get<PaletteBackStyle>(); set => Set(value); }
        public PaletteTriple DataCell { get; } = new PaletteTriple();
        public PaletteTriple HeaderColumn { get; } = new PaletteTriple();
    }

    public class PaletteStyle<T> : PaletteNode where T : PaletteNode, new()
    {
        public T StateCommon { get; } = new T();
    }

    public class PaletteButtonStyle : PaletteStyle<PaletteTriple> { public PaletteTriple StateDisabled { get; } = new PaletteTriple(); }
    public class PaletteGridStyle : PaletteStyle<PaletteGridState> { public PaletteGridState StateSelected { get; } = new PaletteGridState(); }

    public class PaletteButtonStyles : PaletteNode
    {
        public PaletteButtonStyle ButtonStandalone { get; } = new PaletteButtonStyle();
        public PaletteButtonStyle ButtonCustom1 { get; } = new PaletteButtonStyle();
    }

    public class PaletteControlStyles : PaletteNode { public PaletteStyle<PaletteTriple> ControlCommon { get; } = new PaletteStyle<PaletteTriple>(); }
    public class PaletteGridStyles : PaletteNode { public PaletteGridStyle GridCommon { get; } = new PaletteGridStyle(); }
    public class PaletteHeaderStyles : PaletteNode { public PaletteStyle<PaletteTriple> HeaderPrimary { get; } = new PaletteStyle<PaletteTriple>(); }
    public class PalettePanelStyles : PaletteNode { public PaletteStyle<PaletteBack> PanelCommon { get; } = new PaletteStyle<PaletteBack>(); }

    public class PaletteInputControlStyles : PaletteNode
    {
        public PaletteStyle<PaletteTriple> InputControlCommon { get; } = new PaletteStyle<PaletteTriple>();
        public PaletteStyle<PaletteTriple> InputControlStandalone { get; } = new PaletteStyle<PaletteTriple>();
    }

    public class PaletteLabelStyles : PaletteNode
    {
        public PaletteStyle<PaletteContent> LabelCommon { get; } = new PaletteStyle<PaletteContent>();
        public PaletteStyle<PaletteContent> LabelCustom1 { get; } = new PaletteStyle<PaletteContent>();
        public PaletteStyle<PaletteContent> LabelCustom2 { get; } = new PaletteStyle<PaletteContent>();
        public PaletteStyle<PaletteContent> LabelCustom3 { get; } = new PaletteStyle<PaletteContent>();
    }

    public class PaletteCargo : PaletteNode
    {
        public Color Color1 { get => Get<Color>(); set => Set(value); }
        public Color Color2 { get => Get<Color>(); set => Set(value); }
        public Color Color3 { get => Get<Color>(); set => Set(value); }
        public Color Color4 { get => Get<Color>(); set => Set(value); }
        public Color Color5 { get => Get<Color>(); set => Set(value); }
    }

    class PaletteValues : PaletteNode
    {
        public PaletteMode BasePaletteMode { get => Get<PaletteMode>(); set => Set(value); }
        public PaletteButtonStyles ButtonStyles { get; } = new PaletteButtonStyles();
        public PaletteCargo Cargo { get; } = new PaletteCargo();
        public PaletteStyle<PaletteTriple> Common { get; } = new PaletteStyle<PaletteTriple>();
        public PaletteControlStyles ControlStyles { get; } = new PaletteControlStyles();
        public PaletteGridStyles GridStyles { get; } = new PaletteGridStyles();
        public PaletteHeaderStyles HeaderStyles { get; } = new PaletteHeaderStyles();
        public PaletteInputControlStyles InputControlStyles { get; } = new PaletteInputControlStyles();
        public PaletteLabelStyles LabelStyles { get; } = new PaletteLabelStyles();
        public PalettePanelStyles PanelStyles { get; } = new PalettePanelStyles();
    }

    // Holds the values that the program and its Designer edit; Export writes them to an XML file,
    // Import reads such a file back, ResetToDefaults empties them again.
    public class KryptonPalette : Component
    {
        readonly PaletteValues v = new PaletteValues();

        public KryptonPalette() { }
        public KryptonPalette(IContainer container) { container.Add(this); }

        /// <summary>
        /// BasePaletteMode is only stored and saved here: no value falls back to the base palette,
        /// so anything unset reads as empty. In Krypton, the base palette named by this mode
        /// supplies every value the custom palette leaves unset.
        /// </summary>
        public PaletteMode BasePaletteMode { get => v.BasePaletteMode; set => v.BasePaletteMode = value; }
        public PaletteButtonStyles ButtonStyles => v.ButtonStyles;
        public PaletteCargo Cargo => v.Cargo;
        public PaletteStyle<PaletteTriple> Common => v.Common;
        public PaletteControlStyles ControlStyles => v.ControlStyles;
        public PaletteGridStyles GridStyles => v.GridStyles;
        public PaletteHeaderStyles HeaderStyles => v.HeaderStyles;
        public PaletteInputControlStyles InputControlStyles => v.InputControlStyles;
        public PaletteLabelStyles LabelStyles => v.LabelStyles;
        public PalettePanelStyles PanelStyles => v.PanelStyles;

        public void ResetToDefaults(bool silent) => v.Reset();
        /// <summary>
        /// An empty body in this stub, since changes are never held back here. In Krypton,
        /// ResumeUpdates ends a SuspendUpdates, lets change notifications through again and, with
        /// refresh, redraws the controls that use the palette.
        /// </summary>
        public void ResumeUpdates(bool refresh) { }

        /// <summary>
        /// ignoreDefaults is ignored. Only values that were set and are not null are written. The
        /// file is this stub's own XML, which Krypton's Import does not read. In Krypton, the
        /// format is the toolkit's palette file, and ignoreDefaults leaves out values that equal
        /// the defaults.
        /// </summary>
        public void Export(string filename, bool ignoreDefaults, bool silent = false) => Guard(silent, () =>
        {
            var doc = new XmlDocument();
            v.Save((XmlElement)doc.AppendChild(doc.CreateElement("KryptonPalette")));
            doc.Save(filename);
        });

        public void Import(string filename, bool silent = false) => Guard(silent, () =>
        {
            var doc = new XmlDocument();
            doc.Load(filename);
            v.Reset();
            v.Load(doc.DocumentElement);
        });

        static void Guard(bool silent, Action action)
        {
            try { action(); }
            catch (Exception ex) { if (!silent) KryptonMessageBox.Show(ex.Message); }
        }

        // The colours and fonts the program asks for by style; the state is not told apart. Where the palette
        // holds no text colour for a style, the text is in its common label colour.
        public Color GetBackColor1(PaletteBackStyle style, PaletteState state) => Or(BackOf(style).Color1, SystemColors.Control);
        public Color GetBackColor2(PaletteBackStyle style, PaletteState state) => Or(BackOf(style).Color2, GetBackColor1(style, state));
        public Color GetContentShortTextColor1(PaletteContentStyle style, PaletteState state) =>
            Or(TextOf(style).Color1, Or(Common.StateCommon.Content.ShortText.Color1, Or(LabelStyles.LabelCommon.StateCommon.ShortText.Color1, SystemColors.ControlText)));
        public Font GetContentShortTextFont(PaletteContentStyle style, PaletteState state) =>
            TextOf(style).Font ?? Common.StateCommon.Content.ShortText.Font ?? Control.DefaultFont;

        static Color Or(Color c, Color fallback) => c.IsEmpty ? fallback : c;

        PaletteBack BackOf(PaletteBackStyle style) =>
            style.ToString().StartsWith("Button") ? ButtonStyles.ButtonStandalone.StateCommon.Back
            : style.ToString().StartsWith("Panel") ? PanelStyles.PanelCommon.StateCommon
            : ControlStyles.ControlCommon.StateCommon.Back;

        PaletteText TextOf(PaletteContentStyle style) =>
            style.ToString().StartsWith("Label") ? LabelStyles.LabelCommon.StateCommon.ShortText
            : style.ToString().StartsWith("Button") ? ButtonStyles.ButtonStandalone.StateCommon.Content.ShortText
            : Common.StateCommon.Content.ShortText;
    }

    public class KryptonManager : Component
    {
        static KryptonPalette global;
        static readonly KryptonPalette defaults = new KryptonPalette();

        public KryptonManager() { }
        public KryptonManager(IContainer container) { container.Add(this); }

        public KryptonPalette GlobalPalette { get => global; set => global = value; }
        /// <summary>
        /// GlobalPaletteMode is only stored here: CurrentGlobalPalette depends on GlobalPalette
        /// alone. In Krypton, this mode picks which built-in or custom palette is global.
        /// </summary>
        public PaletteModeManager GlobalPaletteMode { get; set; }
        /// <summary>
        /// With no GlobalPalette set, this gives an empty palette, so every lookup ends at its
        /// system colour or default font. In Krypton, the palette of the current global mode is
        /// returned instead.
        /// </summary>
        public static KryptonPalette CurrentGlobalPalette => global ?? defaults;
    }

    public enum ButtonStyle { Alternate, Custom1 }
    public enum DataGridViewStyle { Mixed }
    public enum LabelStyle { NormalControl, NormalPanel, Custom1, Custom2, Custom3 }
    public enum PaletteBackStyle { ButtonStandalone, ControlClient, ControlCalendar, GridBackgroundList, GridBackgroundSheet, InputControlBack, PanelClient, PanelAlternate }
    public enum PaletteBorderStyle { ButtonStandalone }
    public enum PaletteButtonSpecStyle { ArrowLeft, ArrowUp }
    public enum PaletteColorStyle { Solid, Dashed, Switch25, SolidBottomLine, SolidLeftLine, GlassCheckedStump }
    public enum PaletteContentStyle { ButtonForm, LabelNormalPanel, LabelSuper }
    public enum PaletteMode { SparkleBlue, Office2010Black }
    public enum PaletteModeManager { Custom }
    public enum PaletteRelativeAlign { Near = 1, Center }
    public enum PaletteRelativeEdgeAlign { Near }
    public enum PaletteState { Normal, Tracking, CheckedNormal }
    public enum PaletteTrackBarSize { Small }
    public enum VisualOrientation { Top, Bottom, Left, Right }

    [Flags]
    public enum PaletteDrawBorders
    {
        Top = 1, Bottom = 2, Left = 4, Right = 8,
        TopBottom = Top | Bottom, TopLeftRight = Top | Left | Right, BottomLeftRight = Bottom | Left | Right,
        All = Top | Bottom | Left | Right
    }
}
