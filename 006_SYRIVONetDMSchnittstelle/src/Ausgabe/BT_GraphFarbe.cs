/*
 * Colours for chart parts. BT_Graph, BT_Bereich and BT_Einzelwertlinie each hold one of these. The
 * values have no explicit numbers, so they count up from 0 in declaration order. Inserting a
 * member would shift every later number, which is why new members are added at the end.
 */
namespace SYRIVO.Net.DM.Schnittstelle.Ausgabe
{
    public enum BT_GraphFarbe
    {
        /// <summary>
        /// Blau is 0. It is the constructor default for BT_Graph.GraphFarbe and
        /// BT_Bereich.Bereichfarbe. BT_Einzelwertlinie starts with Schwarz instead.
        /// </summary>
        Blau,
        Hellblau,
        Gruen,
        Lila,
        Rot,
        Transparent,
        Grau,
        Schwarz,
        Sonderbereichsblau,
        Sonderbereichsviolett,
        DunkelblauRGB_17_104_176,
        DunkelgruenRGB27_126_82,
        DunkleslilaRGB131_91_156,
        HellblauRGB_190_215_235,
        MittelblauRGB_125_180_215,
        HellgrauRGB190_190_195,
        DunkelgrauRGB127_127_131,
        DunklesblauRGB_23_64_148,
        MittleresBlauRGB_70_167_235,
        MitteldunklesBlauRGB_50_101_219,
        HellesBlauRGB_128_255_255,
        BlauGruenRGB_9_122_142,
        MittleresGruenRGB_0_149_90,
        DunklesGruenRGB_0_70_0,
        Weiss,
        Gold,
        IndianRed,
        Maroon,
        DimGray,
        Aqua,
        Orange,
        // Appended for the bAV front end (093).
        cyan,
        gelb,
        magenta,
        rosa,
    }
}
