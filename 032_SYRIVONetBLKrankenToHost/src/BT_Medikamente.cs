namespace SYRIVO.Net.BL.KrankenToHost
{
    /// <summary>
    /// Satzart: KRK_P.wdt.net.M (Medikamente)
    /// </summary>
    internal class BT_Medikamente : BT_KrankenHostdaten
    {
        public string PersonID { get; set; }
        public string Medikament { get; set; }

        public BT_Medikamente(string _satzid = "M")
        {
            Dic = BT_BeschreibungKVHostSchnittstelle.Medikament;
            Initialisierung(_satzid, 0);
        }
    }
}
