namespace SYRIVO.Net.BL.KrankenToHost
{
    /// <summary>
    /// Satzart: KRK_P.wdt.net.D (Diagnosen)
    /// </summary>
    internal class BT_Diagnosedaten : BT_KrankenHostdaten
    {
        public string PersonID { get; set; }
        public string TarifNr { get; set; }
        public string DiagnoseSL { get; set; }
        public string DiagnoseText { get; set; }
        public string FormularNummer { get; set; }

        public BT_Diagnosedaten(string _satzid = "D")
        {
            Dic = BT_BeschreibungKVHostSchnittstelle.Diagnose;
            Initialisierung(_satzid, 0);
        }
    }
}
