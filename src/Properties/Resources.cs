// Zugriff auf die Bilder in Resources.resx (wie der Ressourcen-Generator von Visual Studio ihn schreibt)
using System.Drawing;
using System.Resources;

namespace DigiJay.Properties
{
    /// <summary>
    /// Static accessors for the images embedded with the assembly; every property below goes
    /// through Bild and the one lazily built ResourceManager.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Null until the ResourceManager getter first runs.
        /// </summary>
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Built on first use and then kept; the base name has to match the embedded
                // resource set, or the first GetObject throws MissingManifestResourceException.
                if (resourceMan == null) resourceMan = new ResourceManager("DigiJay.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        private static Bitmap Bild(string name)
        {
            // GetObject gives null for a name with no entry, and the cast lets null through; an
            // entry that is not a Bitmap throws InvalidCastException here.
            return (Bitmap)ResourceManager.GetObject(name);
        }

        /// <summary>
        /// Each property passes its own name as the key, so renaming one without renaming its
        /// resource entry makes it return null.
        /// </summary>
        internal static Bitmap _01 { get { return Bild("_01"); } }
        internal static Bitmap _04 { get { return Bild("_04"); } }
        internal static Bitmap _05 { get { return Bild("_05"); } }
        internal static Bitmap _061 { get { return Bild("_061"); } }
        internal static Bitmap _08 { get { return Bild("_08"); } }
        internal static Bitmap _13 { get { return Bild("_13"); } }
        internal static Bitmap _14 { get { return Bild("_14"); } }
        internal static Bitmap _15 { get { return Bild("_15"); } }
        internal static Bitmap _21 { get { return Bild("_21"); } }
        internal static Bitmap _28 { get { return Bild("_28"); } }
        internal static Bitmap _281 { get { return Bild("_281"); } }
        internal static Bitmap _29 { get { return Bild("_29"); } }
        internal static Bitmap _35 { get { return Bild("_35"); } }
        internal static Bitmap _36 { get { return Bild("_36"); } }
        internal static Bitmap _37 { get { return Bild("_37"); } }
        internal static Bitmap _40 { get { return Bild("_40"); } }
        internal static Bitmap _41 { get { return Bild("_41"); } }
        internal static Bitmap _45 { get { return Bild("_45"); } }
        internal static Bitmap _46 { get { return Bild("_46"); } }
        internal static Bitmap _50 { get { return Bild("_50"); } }
        internal static Bitmap Mute { get { return Bild("Mute"); } }
        internal static Bitmap fade1 { get { return Bild("fade1"); } }
        internal static Bitmap fade2 { get { return Bild("fade2"); } }
        internal static Bitmap fade3 { get { return Bild("fade3"); } }
        internal static Bitmap hot { get { return Bild("hot"); } }
        internal static Bitmap mouse_hand_1_ { get { return Bild("mouse_hand_1_"); } }
    }
}
