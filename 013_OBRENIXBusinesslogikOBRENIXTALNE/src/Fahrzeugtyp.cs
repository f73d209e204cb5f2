/*
 * Holds one vehicle type row, keyed by the Hsn and Tsn strings plus Jahr.
 */
namespace OBRENIX.BusinesslogikOBRENIX.TALNETIX_BL_Datenbank.BusinesslogikEntität
{
    public class Fahrzeugtyp
    {
        public int Id { get; set; }
        public string Hsn { get; set; }
        public string Tsn { get; set; }
        public string Konzernschluessel { get; set; }
        /// <summary>
        /// Output in kW and PS are stored as two independent values, and nothing here keeps them
        /// consistent.
        /// </summary>
        public int Fahrzeugleistung_kw { get; set; }
        public int Fahrzeugleistung_ps { get; set; }
        public int Hubraum { get; set; }
        public string Verkaufsbezeichnung { get; set; }
        public int Jahr { get; set; }
    }
}
