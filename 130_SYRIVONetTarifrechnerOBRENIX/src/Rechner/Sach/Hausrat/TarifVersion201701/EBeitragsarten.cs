/*
 * Three premium kinds for this tariff version, numbered 0 to 2.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201701
{
    internal enum EBeitragsarten
    {
        GrundbeitragOhneAbzüge = 0,
        GrundbeitragGesamtAbzüglichSelbstbehalt,
        BeitragFürWertsachen
    }
}
