// Stand-in for the ExtendedRenderer toolkit (Ac.ExtendedRenderer.Toolkit), written for DigiJay
// from its callers: only the colour-table numbers that DigiJay's ColConverter reads.
namespace Ac.ExtendedRenderer.Toolkit.Ribbon
{
    public static class ColorTablePatcher
    {
        public const int kryptonRibbonGroupColors_Blue = 0, kryptonRibbonGroupColors_Tan = 1,
            kryptonRibbonGroupColors_DarkGreen = 2, kryptonRibbonGroupColors_Gray = 3,
            kryptonRibbonGroupColors_LightBlue = 4, kryptonRibbonGroupColors_Orange = 5,
            kryptonRibbonGroupColors_Purple = 6, kryptonRibbonGroupColors_Yellow = 7;

        public const int kryptonRibbonTabColors_Blue = 0, kryptonRibbonTabColors_Gray = 1,
            kryptonRibbonTabColors_GreenHot = 2, kryptonRibbonTabColors_Orange = 3,
            kryptonRibbonTabColors_Red = 4, kryptonRibbonTabColors_Tan = 5, kryptonRibbonTabColors_UnselBlue = 6;

        public const int kryptonRibbonTabBorderColors_BordeBlue = 0, kryptonRibbonTabBorderColors_BorderGray = 1,
            kryptonRibbonTabBorderColors_BorderGreen = 2, kryptonRibbonTabBorderColors_BorderOrange = 3,
            kryptonRibbonTabBorderColors_BorderRed = 4, kryptonRibbonTabBorderColors_BorderTan = 5,
            kryptonRibbonTabBorderColors_BorderUnselBlue = 6;
    }
}
