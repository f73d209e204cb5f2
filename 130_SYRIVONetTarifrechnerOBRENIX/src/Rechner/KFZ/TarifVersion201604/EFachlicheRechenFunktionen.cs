using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System.Diagnostics.CodeAnalysis;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201604
{
    /// <summary>
    /// Calculation steps of motor tariff 201604; ushort values follow member order, starting at 0.
    /// </summary>
    internal enum EFachlicheRechenFunktionen : ushort
    {
        GrundbeitragInsassenUnfallTod = 0,
        GrundbeitragInsassenUnfallInvalidität,
        /// <summary>
        /// Inserting this step moves every later member up by one compared with version 201504.
        /// </summary>
        BeitragSofortServiceUnfall,
        GrundbeitragKfzHaftpflichtKasko,
        FaktorBeitragsAnpassung,
        Maklertarif,
        MAIDAbschlag,
        ZuAbschlagAufbauarten,
        ZuAbschlagTarifGruppeBCDEFH,
        ZuAbschlagTarifK1K2,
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
        ZuschlagZentralInkasso,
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
        ZuschlagUnfallHilfe,
        FaktorSaisonkennzeichen,
        ZuAbschlagZahlweise,
        FaktorVersicherungssteuer,
        /// <summary>
        /// Appended last, so it adds a value without shifting the earlier members.
        /// </summary>
        AbschlagWerkstattPlusK11K12
    }
}
