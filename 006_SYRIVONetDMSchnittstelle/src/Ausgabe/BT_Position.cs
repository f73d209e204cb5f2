/*
 * Legend placement for BT_GraphObjekt; left unset, it is Unten (0).
 */
namespace SYRIVO.Net.DM.Schnittstelle.Ausgabe
{
    public enum BT_Position
    {
        Unten,
        Oben,
        Rechts,
        Links
    }
}
