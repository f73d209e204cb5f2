namespace OBRENIX.BusinesslogikOBRENIX.TALNETIX_BL_Datenbank.BusinesslogikEntität
{
    /// <summary>
    /// Holds three regional class values (_kh, _tk, _vk) for one Zbn, in force from the tariff year
    /// Ab_tarifjahr.
    /// </summary>
    public class Regionalklasse
    {
        public int Id { get; set; }
        public int Zbn { get; set; }
        public int Regionalklasse_kh { get; set; }
        public int Regionalklasse_tk { get; set; }
        public int Regionalklasse_vk { get; set; }
        public int Ab_tarifjahr { get; set; }
        public int Wkz { get; set; }
    }
}
