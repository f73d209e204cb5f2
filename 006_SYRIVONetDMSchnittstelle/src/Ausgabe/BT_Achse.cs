/*
 * Picks the axis a BT_Einzelwertlinie value refers to; X by default.
 */
namespace SYRIVO.Net.DM.Schnittstelle.Ausgabe
{
    public enum BT_Achse
    {
        X,
        Y
    }
}
