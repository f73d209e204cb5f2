/*
 * Search modes in three separate ranges: 1 to 7 for Exact to ContainsThenPhoneticContains, then 42
 * and 43, then 100 to 104; none of them is 0, the default.
 */
namespace SYRIVO.Net.Global.Suche
{
    public enum Suchmodi
    {
        Exact = 1,
        StartsWith,
        Contains,
        PhoneticStartsWith,
        PhoneticContains,
        ContainsThenPhoneticStartsWith,
        ContainsThenPhoneticContains,
        Abbreviation = 42,
        AbbreviationStartsWith,
        Berufe = 100,
        Tarife,
        AndVerknuepft,
        AufgeteiltUngenau,
        Praefix100,
    }
}
