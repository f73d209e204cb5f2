/*
 * Conversion kinds: old age, death in first year, after pension start, disability.
 */
namespace SYRIVO.Net.BL.BAV
{
    public enum BT_UmrechnungsArt
    {
        Alter,
        TodErstesJahr,
        TodNachRentenbeginn,
        Invaliden
    }
}
