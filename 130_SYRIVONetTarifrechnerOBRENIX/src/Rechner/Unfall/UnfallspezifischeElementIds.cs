namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall
{
    /// <summary>
    /// Schlüssel der Unfall-Beitragstabelle: Untergruppen der versicherten Person (Gefahrengruppe bzw.
    /// Personenkreis), die Gruppe der frei eingegebenen Werte und die ElementIds der Deckungen, die nicht
    /// als feste Konstante im Rechner stehen.
    /// </summary>
    /// <remarks>
    /// Die ElementIds folgen dem Aufbau der übrigen Unfall-Elemente (50DDxxx, DD = Deckung): Unfallrente
    /// 5017xxx mit dem Invaliditätsgrad, ab dem sie leistet; kosmetische Operationen 5019xxx mit
    /// Basis + 1/2/3 für 2500/5000/10000 €; Torrania 5040000/5041000.
    /// </remarks>
    internal enum UnfallspezifischeElementIds
    {
        // Untergruppen
        Büro = 1,
        Handwerk = 2,
        VorschulkinderUndSchüler = 3,
        IndividuelleVersichertePerson = 4,
        FamilieDritte = 5,
        AuszubildendenTarif = 6,

        // Gruppe der frei eingegebenen Werte (Torrania)
        FreieWerteUnfall = 99,

        // ElementIds
        UnfallRente40 = 5017040,
        UnfallRente50 = 5017050,
        KosmetischeOperationen_5000 = 5019000,
        Torrania = 5040000,
        TorraniaComfort = 5041000,
    }
}
