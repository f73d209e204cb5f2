/*
 * Used by BT_Wortgruppe (default Linksbuendig) and BT_GraphikObjekt (default Rechtsbuendig).
 */
namespace SYRIVO.Net.DM.Schnittstelle.Ausgabe
{
    public enum HorizontaleAusrichtung
    {
        Linksbuendig,
        Zentriert,
        Rechtsbuendig
    }
}
