using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201701
{
    /// <summary>
    /// Rechenschritte (Rechnerplan Schritt 5) der Unfallprodukte ab Tarifversion 2017-01. Jeder Schritt ist ein
    /// Schalter im Rechenvektor des allgemeinen Unfallrechners: Schritte, die eine Deckung auswählen, schalten deren
    /// Rechenfunktion ein (gleicher Wert wie in <see cref="EFachlicheRechenfunktionen"/>); die übrigen haben einen
    /// eigenen Schalter.
    /// </summary>
    internal enum ERechenschritte : ushort
    {
        Rechenschritt5FamilienBeitragAbrunden = EFachlicheRechenfunktionen.Rechenschritt5FamilienBeitragAbrunden,
        Rechenschritt5KurzbezeichnerZeichenlängeAuf20Beschränken = EFachlicheRechenfunktionen.Rechenschritt5KurzbezeichnerZeichenlängeAuf20Beschränken,
        Rechenschritt5KarenzzeitKrankheitAuswählen = EFachlicheRechenfunktionen.Rechenschritt5KarenzzeitKrankheitAuswählen,
        Rechenschritt5RehaplusAuswählen = EFachlicheRechenfunktionen.Rechenschritt5RehaplusAuswählen,
        Rechenschritt5SVNR1AufDatentypBT_String30Beschränken = EFachlicheRechenfunktionen.Rechenschritt5SVNR1AufDatentypBT_String30Beschränken,
        Rechenschritt5UnfallrentenauswählenUndBetragstabelleInitialisieren = EFachlicheRechenfunktionen.Rente,
        Rechenschritt5KrankenhaustagegeldmitGenesungsgeldinklausuliertauswählen = EFachlicheRechenfunktionen.KrankenhaustagegeldPlus,
        Rechenschritt5EindeutigeIDDerFamilienbezeichnungAuf25ZeichenBeschränken = EFachlicheRechenfunktionen.Rechenschritt5EindeutigeIDDerFamilienbezeichnungAuf25ZeichenBeschränken,
        Rechenschritt5KarenzzeitAllgemeinAuswählen = EFachlicheRechenfunktionen.Rechenschritt5KarenzzeitAllgemeinAuswählen,
        Rechenschritt5TagegeldAuswählenUndBetragstabelleInitialisieren = EFachlicheRechenfunktionen.Tagegeld,
        Rechenschritt5BetragstabelleAnhandAlterMannFrau = EFachlicheRechenfunktionen.Rechenschritt5BetragstabelleAnhandAlterMannFrau,
        Rechenschritt5InvaliditaetsleistungauswählenUndBetragsmatrixInitialisieren = EFachlicheRechenfunktionen.Invaliditätsleistung,
        Rechenschritt5BetragsmatrixAnhandKindAlterMannFrauKaufmaennischausfuehren = EFachlicheRechenfunktionen.Rechenschritt5BetragsmatrixAnhandKindAlterMannFrauKaufmaennischausfuehren,
        Rechenschritt5BetragsmatrixAnhandAlterMannFrauKaufmaennischausfuehren = EFachlicheRechenfunktionen.Rechenschritt5BetragsmatrixAnhandAlterMannFrauKaufmaennischausfuehren,
        Rechenschritt5ÜbergangsleistungAuswählenUndBetragstabelleInitialisieren = EFachlicheRechenfunktionen.Übergangsleistung,
        Rechenschritt5BetragstabelleAnhandAlterMannFrauKinder = EFachlicheRechenfunktionen.Rechenschritt5BetragstabelleAnhandAlterMannFrauKinder,
        Rechenschritt5RehamanagementErwachseneAuswählen = EFachlicheRechenfunktionen.RehaPlusErwachsene,
        Rechenschritt5TodesfallleistungAuswählenUndBetragstabelleInitialisieren = EFachlicheRechenfunktionen.Todesfallleistung,
        Rechenschritt5RehamanagementKinderAuswählen = EFachlicheRechenfunktionen.RehaPlusKinder,
        Rechenschritt5KosmetischeOperationenauswählenUndBetragstabelleInitialisieren = EFachlicheRechenfunktionen.KosmetischeOperationen,
        Rechenschritt5SchmerzengeldAuswählen = EFachlicheRechenfunktionen.Rechenschritt5SchmerzengeldAuswählen,
        Rechenschritt5RehatagegeldAuswählen = EFachlicheRechenfunktionen.Rechenschritt5RehatagegeldAuswählen,
        Rechenschritt5KrankentaggeldauswählenUndBetragstabelleInitialisieren = EFachlicheRechenfunktionen.Krankenhaustagegeld,
        Rechenschritt5UnfallstationärAuswählen = EFachlicheRechenfunktionen.Rechenschritt5UnfallstationärAuswählen,
        Rechenschritt5UnfallSchutzbriefAuswaehlen = EFachlicheRechenfunktionen.UnfallSchutzbrief,
        Rechenschritt5FamilienschutzbriefAuswählenUndBetragstabelleInitialisieren = EFachlicheRechenfunktionen.FamilienSchutzBrief,
        Rechenschritt5SofortserviceAuswählenUndBetragstabelleInitialisieren = EFachlicheRechenfunktionen.SofortServiceUnfall,
        Rechenschritt5UnfallassistanceAuswählenUndBetragsmatrixInitialisieren = EFachlicheRechenfunktionen.AktivSchadenHilfe,
    }
}
