namespace SYRIVO.Net.DM.Schnittstelle.Ausgabe
{
    /// <summary>
    /// Optional layout kind; null on BT_AusgabeObjekt means neither applies.
    /// </summary>
    public enum BT_AusgabeTyp
    {
        Ueberschrift,
        ExpanderAlsTab,
        EbeneMitPlusMinus,
        // Appended for the bAV front end (093).
        html,
    }
}
