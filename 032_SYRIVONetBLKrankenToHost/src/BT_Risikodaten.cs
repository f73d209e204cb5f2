namespace SYRIVO.Net.BL.KrankenToHost
{
    /// <summary>
    /// Satzart: KRK_P.wdt.net.R (Risikodaten)
    /// </summary>
    internal class BT_Risikodaten : BT_KrankenHostdaten
    {
        public string PersonID { get; set; }
        public string TarifNr { get; set; }
        public string Kostenart { get; set; }
        public string Risikoart { get; set; }
        public string Zuschlag { get; set; }
        public string FormularNummer { get; set; }
        public string DiagnoseSL { get; set; }
        public string Diagnose { get; set; }

        public BT_Risikodaten(string _satzid = "R")
        {
            Dic = BT_BeschreibungKVHostSchnittstelle.Risikodaten;
            Initialisierung(_satzid, 0);
        }
    }
}
