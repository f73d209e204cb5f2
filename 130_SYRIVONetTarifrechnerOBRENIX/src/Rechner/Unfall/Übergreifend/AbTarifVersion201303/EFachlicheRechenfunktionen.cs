using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System.Diagnostics.CodeAnalysis;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303
{
    /// <summary>
    /// Die Aufschlüsselung der Rechenfunktionen bezieht sich grundsätzlich auf die
    /// Dokumentation der Rechnerpläne; das erste Tarifrechnerrelease mit
    /// diesem Tarif unter DM-Anbindung war das Release AT3
    /// </summary>
    /// <remarks>
    /// Die Zuweisung der FachlicheRechenfunktionen zum Telos-Tarifgedächtnis/BiPROPersistenzformat
    /// erfolgt in den qualifizierten Konfigurationsklassen (AT1RechnerTarifparameter usw.).
    /// </remarks>
    internal enum EFachlicheRechenfunktionen : ushort
    {
        Aktionsnachlass = 0,
        AktivSchadenHilfe,
        Dauernachlass,
        ZentaTorNachlass,
        ElektronischesEinzugsverfahrenEEVNachlass,
        FamilienSchutzBrief,
        Invaliditätsleistung,
        KinderInvaliditätsschutZ,
        Kombinachlass,
        KomfortPlus,
        KosmetischeOperationen,
        Krankenhaustagegeld,
        KrankenhaustagegeldPlus,
        KundenPlus,
        Rahmenvertragsnachlass,
        RehaPlusErwachsene,
        RehaPlusKinder,
        RehaPlusSenior,
        ReiterZuAbschlag,
        Rente,
        Risikozuschlag,
        RoomingIn,
        SofortServiceUnfall,
        SonderZuAbschlag,
        SuchBergungsRettungsKosten,
        Tagegeld,
        Tarifniveaufaktor,
        Todesfallleistung,
        Treuebonus,
        Übergangsleistung,
        UnfallSchutzbrief,
        ZuschlagHeilberufe,
        ZuschlagZahlweg,
        // Weitere Rechenfunktionen des allgemeinen Unfallrechners.
        TagegeldFesterNachFestprozenten,
        ZahlweiseZuschlagNachProzent,
        // Rechenschritte der Produkte ohne eigene Rechenfunktion (eigene Schalter im Rechenvektor,
        // hinter den Rechenfunktionen angehängt, damit deren Positionen unverändert bleiben).
        Rechenschritt5FamilienBeitragAbrunden,
        Rechenschritt5KurzbezeichnerZeichenlängeAuf20Beschränken,
        Rechenschritt5KarenzzeitKrankheitAuswählen,
        Rechenschritt5RehaplusAuswählen,
        Rechenschritt5SVNR1AufDatentypBT_String30Beschränken,
        Rechenschritt5EindeutigeIDDerFamilienbezeichnungAuf25ZeichenBeschränken,
        Rechenschritt5KarenzzeitAllgemeinAuswählen,
        Rechenschritt5BetragstabelleAnhandAlterMannFrau,
        Rechenschritt5BetragsmatrixAnhandKindAlterMannFrauKaufmaennischausfuehren,
        Rechenschritt5BetragsmatrixAnhandAlterMannFrauKaufmaennischausfuehren,
        Rechenschritt5BetragstabelleAnhandAlterMannFrauKinder,
        Rechenschritt5SchmerzengeldAuswählen,
        Rechenschritt5RehatagegeldAuswählen,
        Rechenschritt5UnfallstationärAuswählen,
        ViertelAufteilung,
        ZuschlagRückwirkendeKinderInvaliditätsleistung,
        RückwirkendeKinderInvaliditätsleistung,
        ZuschlagProgression,
        Progression,
        MehrfachdeckungBeachtet,
        Pauschalierung25TeilweiseBerücksichtigung,
        FaktorPflichtversicherteErwerbstätige70,
        Insassenunfallversicherung,
        MultitarifGruppenschlüssel523,
        PersonengruppenRabatt,
        ZuschlagKinderInvaliditätsschutz,
        ProgressionAb225Prozent,
        PrämienanpassungGrößereInvaliditätsleistung
    }
}
