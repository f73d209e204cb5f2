namespace SYRIVO.Net.BL.KrankenToHost
{
    /// <summary>
    /// Satzart: KRK_P.wdt.net.W (Übertragungswerte)
    /// </summary>
    internal class BT_Uebertragungswerte : BT_KrankenHostdaten
    {
        public string PersonID { get; set; }
        public string VU_Nr { get; set; }
        public string VSNR { get; set; }
        public string PersNr { get; set; }
        public string KVNr { get; set; }
        public string VU_Nr_PPV { get; set; }
        public string VSNR_PPV { get; set; }
        public string PersNr_PPV { get; set; }
        public string KVNr_PPV { get; set; }
        public string VersEnde { get; set; }
        public string UebWert { get; set; }
        public string NeuSubst { get; set; }
        public string NeuGesZu { get; set; }
        public string NeuGesZuStab { get; set; }
        public string AltSubst { get; set; }
        public string AltGesZu { get; set; }
        public string AltGesZuStab { get; set; }
        public string HistVerlauf { get; set; }
        public string SonstAbzugKV { get; set; }
        public string BeginnSBStufe { get; set; }
        public string HoeheSBStufe { get; set; }
        public string VersEndePPV { get; set; }
        public string UebWertPPV { get; set; }
        public string RefWertPPV { get; set; }
        public string SonstAbzugPPV { get; set; }
        public string BeginnPPV { get; set; }
        public string Pruefcode { get; set; }
        public string PruefcodePPV { get; set; }

        public BT_Uebertragungswerte(string _satzid = "W")
        {
            Dic = BT_BeschreibungKVHostSchnittstelle.Uebertragungswerte;
            Initialisierung(_satzid, 0);
        }
    }
}
