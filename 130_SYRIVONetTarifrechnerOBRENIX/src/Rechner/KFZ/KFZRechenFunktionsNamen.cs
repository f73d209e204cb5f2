namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ
{
    /// <summary>
    /// Bezeichnungen der Kfz-Rechenschritte, wie sie im Rechenweg als Text eines Zwischenergebnisses
    /// erscheinen.
    /// </summary>
    internal static class KFZRechenFunktionsNamen
    {
        internal const string Grundbeitrag = "Grundbeitrag";
        internal const string FaktorBeitragssatz = "Faktor Beitragssatz";
        internal const string FaktorSaisonkennzeichen = "Faktor Saisonkennzeichen";
        internal const string AbschlagMAID = "Abschlag MAID";
        internal const string AbschlagMehrVertragsNachlass = "Abschlag Mehrvertragsnachlass";
        internal const string GAPDeckung = "GAP-Deckung";
        internal const string ZuschlagSonderausstattung = "Zuschlag Sonderausstattung";
        internal const string ZuschlagWertgutachten = "Zuschlag Wertgutachten";
    }
}
