namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Art der Erlebensfallleistung, wie sie die letzte Stelle der Tarifbezeichnung angibt.
    /// </summary>
    public enum BT_EnumErlebensfallart
    {
        KapitalisierungOhneCallOption_05 = 5
    }
}
