namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Anzahl der Endstellen der Tarifbezeichnung, die TarifEndung für die Berufsunfähigkeits-Bausteine auswertet.
    /// </summary>
    internal static class BT_EnumBuT
    {
        /// <summary>Rentenversicherung: zweistellige Endung (z. B. 10, 14, 70).</summary>
        public const int Rentenversicherung = 2;
        /// <summary>Unfallrente: einstellige Endung.</summary>
        public const int UnfallRente = 1;
    }

    /// <summary>
    /// Anzahl der Endstellen, in denen die Zielgruppe des Tarifs steht.
    /// </summary>
    internal enum BT_ST_GruppenNummer
    {
        ZielgruppeTest = 1
    }

    /// <summary>
    /// Tarifendungen der Optionen der PflegeRente (Baustein 300), in der Reihenfolge, in der sie geprüft werden.
    /// </summary>
    internal enum BT_ST_Leben_Option300
    {
        MitGH = 1,
        Einmalbeitrag = 2,
        FlexiG = 3
    }

    /// <summary>
    /// Letzte Stelle der Tarifbezeichnung der Hauptversicherung.
    /// </summary>
    internal enum BT_ElementarproduktEndung2
    {
        DauerRente_05 = 5
    }
}
