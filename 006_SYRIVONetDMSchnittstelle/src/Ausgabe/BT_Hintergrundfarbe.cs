/*
 * Background fill of any BT_AusgabeObjekt. The base constructor sets KeineFarbe (0), while the
 * parameterless BT_ExpanderObjekt constructor sets EvradorBlau5 instead.
 */
namespace SYRIVO.Net.DM.Schnittstelle.Ausgabe
{
    public enum BT_Hintergrundfarbe
    {
        KeineFarbe,
        EvradorBlau1,
        EvradorBlau2,
        EvradorBlau3,
        EvradorBlau4,
        EvradorBlau5,
        EvradorOrange1,
        EvradorOrange2,
        EvradorBlau6,
        EvradorBlau7,
        Lila,
        HintergrundGrau,
        Gruen,
        Rosa,
        ROT,
        Rahmen,
        // Appended for the bAV front end (093).
        Schnittstelle_Persistenz_Aenderung,
        /// <summary>
        /// Counting from KeineFarbe = 0, Schnittstelle_Persistenz_Aenderung is 16. So 17 matches
        /// the implicit number, and the next four members take 18 to 21.
        /// </summary>
        Blau = 17,
        Gelb,
        Gruen_Hell,
        HauptUeberschrift,
        WeißFürSeitenhintergrund2,
    }
}
