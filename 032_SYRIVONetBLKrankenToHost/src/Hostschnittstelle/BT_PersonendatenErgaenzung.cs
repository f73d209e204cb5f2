using SYRIVO.Net.BL.KrankenToHost;

namespace SYRIVO.Net.BL.KrankenToHost.Hostschnittstelle
{
    /// <summary>
    /// Satzart: KRK_P.wdt.net.E (Personendaten-Ergänzung)
    /// </summary>
    internal class BT_PersonendatenErgaenzung : BT_KrankenHostdaten
    {
        public string PersonID { get; set; }
        public string Brillengestellnummer { get; set; }
        public string Filler { get; set; }

        public BT_PersonendatenErgaenzung(string _satzid = "E", bool _hostGesundheitspruefung = false) : base(_hostGesundheitspruefung)
        {
            Dic = BT_BeschreibungKVHostSchnittstelle.PersonErgaenzung;
            Initialisierung(_satzid, 0);
        }
    }
}
