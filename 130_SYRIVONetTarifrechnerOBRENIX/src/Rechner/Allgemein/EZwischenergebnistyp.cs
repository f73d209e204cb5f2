/*
 * Kinds of intermediate result steps in a calculation, such as additions, divisions, factor
 * multiplications, headings, and surcharges or discounts by free percentage or euro value, with
 * explicit values 0 to 10.
 */
using System.Diagnostics.CodeAnalysis;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    // Nicht per EnumItem, da nur in Rechnerprojekt benutzt
    public enum EZwischenergebnistyp
    {
        AusweisungWert = 0,
        StandardBeitragstabellenoperation = 1,
        /// <summary>
        /// The attribute only silences the analysis casing rule for the token Zu; it has no effect
        /// at run time or on the value.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Naming", 
            "CA1709:IdentifiersShouldBeCasedCorrectly", 
            MessageId = "Zu"
            )]
        ZuAbschlagÜberFreienProzentwert = 2,
        [SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly",
            MessageId = "Zu"
            )]
        ZuAbschlagÜberFreienEurowert = 3,
        VeränderungAufProzentwert = 4,
        Addition = 5,
        Division = 6,
        Faktormultiplikation = 7,
        Überschrift = 8,
        EuroMultiplikation = 9,
        AusweisungFaktor = 10,
    }
}
