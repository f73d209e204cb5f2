namespace SYRIVO.Net.BL.KrankenToHost
{
    /// <summary>
    /// Satzart: KRK_P.wdt.net.V (Vorversicherungen)
    /// </summary>
    internal class BT_Vorversicherung : BT_KrankenHostdaten
    {
        public string PersonID { get; set; }
        public string Vor_Art { get; set; }
        public string Vor_Gesellschaft { get; set; }
        public string Vor_von { get; set; }
        public string Vor_bis { get; set; }
        public string Vor_VollZusatz { get; set; }

        public BT_Vorversicherung(string _satzid = "V")
        {
            Dic = BT_BeschreibungKVHostSchnittstelle.Vorversicherung;
            Initialisierung(_satzid, 0);
        }
    }
}
