namespace SYRIVO.Net.BL.KrankenToHost
{
    /// <summary>
    /// Satzart: KRK_P.wdt.net.T (Tarifdaten)
    /// </summary>
    internal class BT_Tarifdaten : BT_KrankenHostdaten
    {
        public string PersonID { get; set; }
        public string TarifNr { get; set; }
        public string Tarif { get; set; }
        public string Tagegeld { get; set; }
        public string Tarifbeitrag { get; set; }
        public string Gesetz_Zuschlag { get; set; }
        public string Erschw_Zuschlag { get; set; }
        public string Beruf_Zuschlag { get; set; }
        public string Voll_Ausschluss { get; set; }
        public string Teil_Ausschluss { get; set; }
        public string Leist_Ausschluss { get; set; }
        public string RisikozuschlagText { get; set; }
        public string Anwartschaft { get; set; }
        public string Alter { get; set; }
        public string Erschw_ProzSatz { get; set; }
        public string UebWertAmb { get; set; }
        public string UebWertStat { get; set; }
        public string UebWertZahn { get; set; }
        public string AnrUebWertAmb { get; set; }
        public string AnrUebWertStat { get; set; }
        public string AnrUebWertZahn { get; set; }
        public string Zahlbeitrag { get; set; }
        public string BeitragsanteilZulage { get; set; }

        public BT_Tarifdaten(string _satzid = "T", bool _hostGesundheitspruefung = false) : base(_hostGesundheitspruefung)
        {
            Dic = BT_BeschreibungKVHostSchnittstelle.Tarif;
            Initialisierung(_satzid, 0);
        }
    }
}
