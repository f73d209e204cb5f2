namespace OBRENIX.BusinesslogikOBRENIX.TALNETIX_BL_Datenbank.BusinesslogikEntität
{
    /// <summary>
    /// Holds the type class values (_kh, _tk, _vk) for one vehicle type, identified by Hsn, Tsn and
    /// Jahr. It also carries the vehicle's power data and production span, and links the row to the
    /// group it belongs to.
    /// </summary>
    public class Typklasse
    {
        public int Id { get; set; }
        public string Hsn { get; set; }
        public string Tsn { get; set; }
        public int Jahr { get; set; }
        public int Typklasse_kh { get; set; }
        public int Typklasse_tk { get; set; }
        public int Typklasse_vk { get; set; }
        public string Satzart { get; set; }
        public int Leistungsdaten_kW { get; set; }
        public int Leistungsdaten_PS { get; set; }
        public int Leistungsdaten_Hubraum { get; set; }
        public string Verkaufsbezeichnung { get; set; }
        public int Produktionsbeginn { get; set; }
        public int Produktionsende { get; set; }
        /// <summary>
        /// This string has the same type as Konzern.Konzernnummer, which it refers to through the
        /// Konzern navigation property below.
        /// </summary>
        public string KonzernnummerId { get; set; }
    
        /// <summary>
        /// Virtual so EF can load the related group lazily through a proxy on first access when
        /// proxies are enabled. Without that, it stays null unless included explicitly.
        /// </summary>
        public virtual Konzern Konzern { get; set; }
    }
}
