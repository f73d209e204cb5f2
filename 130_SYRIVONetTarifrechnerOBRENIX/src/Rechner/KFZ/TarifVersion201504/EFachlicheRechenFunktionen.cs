/*
 * Numbers the calculation functions of this motor tariff version as ushort values, assigned from 0
 * in declaration order. The base premiums, factors and surcharges or discounts run up to
 * FaktorVersicherungssteuer, and product-vector switches follow. Because each value follows from
 * position, moving or inserting a member shifts every later value.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System.Diagnostics.CodeAnalysis;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504
{
    internal enum EFachlicheRechenFunktionen : ushort
    {
        GrundbeitragInsassenUnfallTod = 0,
        GrundbeitragInsassenUnfallInvalidität,
        /// <summary>
        /// This member is 2 here, while the later tariff version's enum gives the same name the
        /// value 3, so values cannot be exchanged between the versions.
        /// </summary>
        GrundbeitragKfzHaftpflichtKasko,
        FaktorBeitragsAnpassung,
        Maklertarif,
        MAIDAbschlag,
        ZuAbschlagAufbauarten,
        ZuAbschlagTarifGruppeBCDEFH,
        ZuAbschlagTarifK1K2K11K12,
        ErhöhungDeckungssummeOmnibus,
        ZuAbschlagFahrzeugAlter,
        ZuAbschlagWohneigentum,
        ZuAbschlagEinzelfahrerMehrnutzer,
        Zweitwagennachlass,
        ZuAbschlagNutzer,
        ZuschlagNutzerUnter23,
        ZuschlagNutzerUnter25,
        ZuschlagNutzerUnter30,
        ZuschlagVersicherungsNehmerIstNichtHalter,
        ZuschlagTreibStoffBeförderung,
        ZuschlagMalus,
        ZuschlagAgenturInkasso,
        FaktorBeitragssatz,
        AbschlagWillkommensBonus,
        Mehrvertragsnachlass,
        ZuAbschlagSonstiges,
        MitarbeiterNachlass,
        ZuschlagKaskoPlus,
        ZuschlagGAPDeckung,
        ZuschlagSonderausstattung,
        ZuschlagDeckungserweiterungen,
        ZuschlagWertgutachten,
        ZuschlagSonderaufbau,
        ZuschlagSelbstfahrerVermietFahrzeug,
        ZuschlagFairUndFixRenaultNissan,
        ZuschlagRabattSchutz,
        ZuschlagFahrerSchutz,
        ZuschlagEinschlussSchutzbrief,
        FaktorSaisonkennzeichen,
        ZuAbschlagZahlweise,
        /// <summary>
        /// This is the last calculation function, with value 40; the switches start at 41.
        /// </summary>
        FaktorVersicherungssteuer,
        // Schalter der Produktvektor-Bereitstellung (Nummern der Rechnerplan-Regeln bzw. Unterschiedsprodukte);
        // sie werden hinter den Rechenfunktionen angehängt, damit deren Positionen unverändert bleiben.
        RabattBereitschaft40,
        RabattBereitschaft41,
        RabattBereitschaft42,
        RabattBereitschaft43,
        RabattBereitschaft44,
        RabattBereitschaft45,
        /// <summary>
        /// The number in a switch name is not its value: RabattBereitschaft40 is 41 and this member
        /// is 47. Because the names skip 46 and 53, RabattBereitschaft54 is 53 and
        /// Schadenfreiheit81 ends at 80.
        /// </summary>
        RabattBereitschaft47,
        RabattBereitschaft48,
        RabattBereitschaft49,
        RabattBereitschaft50,
        RabattBereitschaft51,
        RabattBereitschaft52,
        RabattBereitschaft54,
        RabattBereitschaft55,
        RabattBereitschaft56,
        RabattBereitschaft57,
        Selbstbeteiligung58,
        Selbstbeteiligung59,
        Selbstbeteiligung60,
        Selbstbeteiligung61,
        Selbstbeteiligung62,
        ZeitpunktDauer63,
        ZeitpunktDauer64,
        ZeitpunktDauer65,
        ZeitpunktDauer66,
        RabattWeitereVertraege67,
        RabattWeitereVertraege68,
        RabattWeitereVertraege69,
        RabattWeitereVertraege70,
        /// <summary>
        /// Schadenfreiheit71 through Schadenfreiheit81 are eleven consecutive values, 70 to 80.
        /// </summary>
        Schadenfreiheit71,
        Schadenfreiheit72,
        Schadenfreiheit73,
        Schadenfreiheit74,
        Schadenfreiheit75,
        Schadenfreiheit76,
        Schadenfreiheit77,
        Schadenfreiheit78,
        Schadenfreiheit79,
        Schadenfreiheit80,
        Schadenfreiheit81
    }
}
