/*
 * Declares two enum choices; a default value is ZulagenModell, which has the number zero.
 */
namespace SYRIVO.Net.BL.SteuerRechner
{
    public enum BT_ZulagenModellEnum
    {
        ZulagenModell,
        VerrechnungsModell
    }
}
