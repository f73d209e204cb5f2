namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall
{
    /// <summary>
    /// Beitragssets der Unfall-Produkte (Schlüssel der Tabelle BEITRAGSSET), je Paket bzw. Produkt
    /// und für den Familienschutz je Tarifstand. Die Nummern liegen ab 31 (Unfall-Sparte 030), damit
    /// sie sich nicht mit den Sets anderer Sparten (z.B. Kfz 4, 21, 24, 25) überschneiden.
    /// </summary>
    internal enum UnfallspezifischeBeitragssets : byte
    {
        Komfort = 31,
        Mobil = 32,
        HandwerkerSchutz = 33,
        Torrania = 34,
        BieneMajaKompakt = 35,
        StationäreZusatzversicherung = 36,
        SportbootUnfallschutz = 37,
        ReitsportUnfallschutz = 38,
        KinderInvalidität = 39,
        FamilienSchutz2015RenteStatt2011Invalidität = 40,
        FamilienSchutz2016 = 41,
    }

    /// <summary>
    /// Tarifjahre der Unfall-Produkte in der Schreibweise des Tarifjahres (JJJJMM).
    /// </summary>
    internal enum UnfallspezifischeTarifjahre
    {
        Jahr2015 = 201501,
    }
}
