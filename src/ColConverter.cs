/*
 * Maps colour names from settings to the integer colour table constants of ColorTablePatcher for
 * ribbon groups, tab headers and tab borders. Each map is built lazily on first lookup and kept in
 * a static field.
 */
using System.Collections.Generic;

using Ac.ExtendedRenderer.Toolkit.Ribbon;


namespace DigiJay
{
    static class ColConverter
    {

        /// <summary>
        /// Backing fields for the lazy maps. Each stays null until its property is first read.
        /// </summary>
        private static Dictionary<string, int> _ribbon;
        private static Dictionary<string, int> _header;
        private static Dictionary<string, int> _border;


        /// <summary>
        /// Group colour map, built on first access. Later calls return the same instance.
        /// </summary>
        private  static Dictionary<string, int> ribon
        {
            get
            {
                    if (_ribbon == null)
                     _ribbon = new Dictionary<string, int>() 
                 {
                    {"Blue", ColorTablePatcher.kryptonRibbonGroupColors_Blue},
                    {"Tan", ColorTablePatcher.kryptonRibbonGroupColors_Tan},
                    {"DarkGreen", ColorTablePatcher.kryptonRibbonGroupColors_DarkGreen},
                    {"Gray", ColorTablePatcher.kryptonRibbonGroupColors_Gray},
                    {"LightBlue", ColorTablePatcher.kryptonRibbonGroupColors_LightBlue},
                    {"Orange", ColorTablePatcher.kryptonRibbonGroupColors_Orange},
                    {"Purple", ColorTablePatcher.kryptonRibbonGroupColors_Purple},
                    {"Yellow", ColorTablePatcher.kryptonRibbonGroupColors_Yellow}
                 };
                return _ribbon;
            }
        }


        /// <summary>
        /// Tab colour names differ from the group names. For example, "HotGreen" maps to the
        /// GreenHot constant and "Red" exists only here.
        /// </summary>
        private static Dictionary<string, int> header
        {
            get
            {
                if (_header == null)

                    _header = new Dictionary<string, int>() 
                    {
                       {"Blue", ColorTablePatcher.kryptonRibbonTabColors_Blue},
                       {"Gray", ColorTablePatcher.kryptonRibbonTabColors_Gray},
                       {"HotGreen", ColorTablePatcher.kryptonRibbonTabColors_GreenHot},
                       {"Orange", ColorTablePatcher.kryptonRibbonTabColors_Orange},
                       {"Red", ColorTablePatcher.kryptonRibbonTabColors_Red},
                       {"Tan", ColorTablePatcher.kryptonRibbonTabColors_Tan},
                       {"UnselBlue", ColorTablePatcher.kryptonRibbonTabColors_UnselBlue}                    
                    };
                return _header;
            }
        }


        /// <summary>
        /// Border names all carry a "Border" prefix, so a plain name such as "Blue" is not found.
        /// </summary>
        private static Dictionary<string, int> border
        {
            get
            {
                if (_border == null)

                    _border = new Dictionary<string, int>() 
                    {
                            {"BorderBlue", ColorTablePatcher.kryptonRibbonTabBorderColors_BordeBlue},
                            {"BorderGray", ColorTablePatcher.kryptonRibbonTabBorderColors_BorderGray},
                            {"BorderGreen", ColorTablePatcher.kryptonRibbonTabBorderColors_BorderGreen},
                            {"BorderOrange", ColorTablePatcher.kryptonRibbonTabBorderColors_BorderOrange},
                            {"BorderRed", ColorTablePatcher.kryptonRibbonTabBorderColors_BorderRed},
                            {"BorderTan", ColorTablePatcher.kryptonRibbonTabBorderColors_BorderTan},
                            {"BorderUnselBlue", ColorTablePatcher.kryptonRibbonTabBorderColors_BorderUnselBlue}                        
                    };

                return _border;
            }
        }


        /// <summary>
        /// The name must match a key exactly, including case. An unknown name throws
        /// KeyNotFoundException.
        /// </summary>
        public static int getHeader(string value)
        {
            return header[value];
        }

        /// <summary>
        /// Looks up a group colour. The same exact-match rule applies.
        /// </summary>
        public static int getRibbon(string value)
        {
            return ribon[value];
        }

        /// <summary>
        /// Looks up a border colour. The same exact-match rule applies.
        /// </summary>
        public static int getBorder(string value)
        {
            return border [value];
        }


    }
}
