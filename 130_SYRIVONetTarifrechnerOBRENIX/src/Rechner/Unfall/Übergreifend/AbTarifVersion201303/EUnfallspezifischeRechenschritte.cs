using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303
{
    /// <summary>
    /// Unfallspezifische Rechenschritte der Produkte ab Tarifversion 2013-03 (Progression, Viertelaufteilung, ...).
    /// Jeder Schritt ist ein eigener Schalter im Rechenvektor des allgemeinen Unfallrechners.
    /// </summary>
    internal enum EUnfallspezifischeRechenschritte : ushort
    {
        ViertelAufteilung = EFachlicheRechenfunktionen.ViertelAufteilung,
        ZuschlagRückwirkendeKinderInvaliditätsleistung = EFachlicheRechenfunktionen.ZuschlagRückwirkendeKinderInvaliditätsleistung,
        RückwirkendeKinderInvaliditätsleistung = EFachlicheRechenfunktionen.RückwirkendeKinderInvaliditätsleistung,
        ZuschlagProgression = EFachlicheRechenfunktionen.ZuschlagProgression,
        Progression = EFachlicheRechenfunktionen.Progression,
        MehrfachdeckungBeachtet = EFachlicheRechenfunktionen.MehrfachdeckungBeachtet,
        Pauschalierung25TeilweiseBerücksichtigung = EFachlicheRechenfunktionen.Pauschalierung25TeilweiseBerücksichtigung,
        FaktorPflichtversicherteErwerbstätige70 = EFachlicheRechenfunktionen.FaktorPflichtversicherteErwerbstätige70,
        Insassenunfallversicherung = EFachlicheRechenfunktionen.Insassenunfallversicherung,
        MultitarifGruppenschlüssel523 = EFachlicheRechenfunktionen.MultitarifGruppenschlüssel523,
        PersonengruppenRabatt = EFachlicheRechenfunktionen.PersonengruppenRabatt,
        ZuschlagKinderInvaliditätsschutz = EFachlicheRechenfunktionen.ZuschlagKinderInvaliditätsschutz,
        ProgressionAb225Prozent = EFachlicheRechenfunktionen.ProgressionAb225Prozent,
        PrämienanpassungGrößereInvaliditätsleistung = EFachlicheRechenfunktionen.PrämienanpassungGrößereInvaliditätsleistung,
    }
}
