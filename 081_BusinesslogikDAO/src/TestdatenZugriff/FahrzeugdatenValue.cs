/*
 * Vehicle record returned as IFahrzeugdaten; the CSV loader fills Konzernnummer, both power
 * values, Hubraum and Verkaufsbezeichnung, leaving the rest null or 0.
 */
namespace BusinesslogikDAO.TestdatenZugriff
{
    class FahrzeugdatenValue : IFahrzeugdaten
    {        
        public string Konzernnummer { get; set; }        
        public string KonzernBezeichnung { get; set; }
        public int LeistungKW { get; set; }
        public int LeistungPS { get; set; }
        public int Hubraum { get; set; }
        public string Verkaufsbezeichnung { get; set; }

        public int Produktionsbeginn { get; set; }

        public int Produktionsende { get; set; }
    }
}
