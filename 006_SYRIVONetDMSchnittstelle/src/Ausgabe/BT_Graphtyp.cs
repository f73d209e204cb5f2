/*
 * Chart kind of a BT_Graph. Its constructor starts with Linien, which is 0.
 */
namespace SYRIVO.Net.DM.Schnittstelle.Ausgabe
{
    public enum BT_Graphtyp
    {
        Linien,
        Saeulen,
        Kreis,
        GestappelteSaeulen,
        Blase,
        Flaeche,
        AbgerundeteSaeulen,
        Kurve,
        Gewinde,
        Balken,
    }
}
