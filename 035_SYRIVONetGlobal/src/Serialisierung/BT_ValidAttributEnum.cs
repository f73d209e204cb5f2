/*
 * Six kinds of validation limit, numbered from MaxLaenge at 0 to Pattern at 5; MaxLaenge is the
 * default.
 */
namespace SYRIVO.Net.Global.Serialisierung
{
    public enum BT_ValidAttributEnum
    {
        MaxLaenge = 0,
        MinLaenge = 1,
        MaxWert = 2,
        MinWert = 3,
        MaxNachkommastellen = 4,
        Pattern = 5
    }
}
