namespace OBRENIX.BusinesslogikOBRENIX.TALNETIX_BL_Datenbank.BusinesslogikEntität
{
    /// <summary>
    /// Holds one postcode row with its place name and related codes. Plz is text, so a leading zero
    /// survives.
    /// </summary>
    public class Postleitzahl
    {
        public int Id { get; set; }
        public string Plz { get; set; }
        public string Ortsname { get; set; }
        public string Kgs { get; set; }
        public string Kzi { get; set; }
        public string Info { get; set; }
        public int Zbn { get; set; }
    }
}
