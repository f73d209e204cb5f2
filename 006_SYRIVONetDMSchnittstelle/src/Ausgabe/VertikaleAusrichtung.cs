/*
 * Vertical alignment of a BT_Zeile; its constructors set Mitte.
 */
namespace SYRIVO.Net.DM.Schnittstelle.Ausgabe
{
    public enum VertikaleAusrichtung
    {
        Oben,
        Mitte,
        Unten
    }
}
