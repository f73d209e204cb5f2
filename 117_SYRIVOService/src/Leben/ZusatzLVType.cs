namespace SYRIVO.Service.Leben
{
    /// <summary>
    /// Art eines Zusatztarifs zu einem Lebensangebot (Zusatztarife.Typ).
    /// keine muss der erste Wert (0) bleiben, damit ein nicht gesetzter Typ "kein Zusatztarif" bedeutet.
    /// </summary>
    public enum ZusatzLVType
    {
        keine,
        /// <summary>Berufsunfähigkeits-Zusatzversicherung (BURente, Beitragsbefreiung, Karenzzeit)</summary>
        BUZ,
        /// <summary>Unfall-Zusatzversicherung</summary>
        UZ,
        /// <summary>Risiko-/Todesfall-Zusatzversicherung</summary>
        RisikoZusatz,
        /// <summary>Pflegerenten-Zusatzversicherung</summary>
        PflegeZusatz
    }
}
