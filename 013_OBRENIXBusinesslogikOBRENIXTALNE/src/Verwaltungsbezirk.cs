namespace OBRENIX.BusinesslogikOBRENIX.TALNETIX_BL_Datenbank.BusinesslogikEntität
{
    /// <summary>
    /// Holds one administrative district key string under an integer Id.
    /// </summary>
    public class Verwaltungsbezirk
    {
        public int Id { get; set; }
        public string Verwaltungsbezirksschlüssel { get; set; }
    }
}
