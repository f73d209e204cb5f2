namespace OBRENIX.BusinesslogikOBRENIX.TALNETIX_BL_Datenbank.BusinesslogikEntität
{
    /// <summary>
    /// Holds one manufacturer name, with an integer giving its sort position.
    /// </summary>
    public class Hersteller
    {
        public int Id { get; set; }
        public string Bezeichnung { get; set; }
        public int Reihenfolge { get; set; }
    }
}
