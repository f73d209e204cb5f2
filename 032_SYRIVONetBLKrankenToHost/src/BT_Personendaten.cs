namespace SYRIVO.Net.BL.KrankenToHost
{
    /// <summary>
    /// Satzart: KRK_P.wdt.net.P (Personendaten)
    /// </summary>
    internal class BT_Personendaten : BT_KrankenHostdaten
    {
        public string PersonID { get; set; }
        public string Kundennummer { get; set; }
        public string Anrede { get; set; }
        public string Titel { get; set; }
        public string Vorname { get; set; }
        public string Nachname { get; set; }
        public string Geburtsdatum { get; set; }
        public string Geschlecht { get; set; }
        public string Nationalitaet { get; set; }
        public string Strasse { get; set; }
        public string Land { get; set; }
        public string Postleitzahl { get; set; }
        public string Wohnort { get; set; }
        public string Tel_privat { get; set; }
        public string Tel_gesch { get; set; }
        public string Fax_privat { get; set; }
        public string Fax_gesch { get; set; }
        public string E_Mail { get; set; }
        public string Familienstand { get; set; }
        public string Anzahl_Kinder { get; set; }
        public string Stellung_Beruf { get; set; }
        public string Beruf { get; set; }
        public string Berufsschluessel { get; set; }
        public string Groesse { get; set; }
        public string Gewicht { get; set; }
        public string Dioptrien_rechts { get; set; }
        public string Dioptrien_links { get; set; }
        public string Zahn_fehlend { get; set; }
        public string Zahn_sanierung { get; set; }
        public string Zahn_Formular { get; set; }
        public string Wartezeit { get; set; }
        public string Beihilfetraeger { get; set; }
        public string BeihilfeAmbulant { get; set; }
        public string BeihilfeStationaer { get; set; }
        public string BeihilfeZahn { get; set; }
        public string Bruttoeinkommen { get; set; }
        public string Nettoeinkommen { get; set; }
        public string Aufenthalt { get; set; }
        public string AufenthaltUnbegr { get; set; }
        public string AufenthaltBis { get; set; }
        public string BleibtUnbegr { get; set; }
        public string BleibtBis { get; set; }
        public string Versicherungsart { get; set; }
        public string ArfMitversichert { get; set; }
        public string NormRiskAnnahme { get; set; }
        public string Steueridentifikationsnummer { get; set; }
        public string AbweichenderGeburtsname { get; set; }
        public string Geburtsort { get; set; }
        public string Sozialversicherungsnummer { get; set; }

        public BT_Personendaten(string _satzid = "P", bool _hostGesundheitspruefung = false) : base(_hostGesundheitspruefung)
        {
            Dic = BT_BeschreibungKVHostSchnittstelle.Person;
            Initialisierung(_satzid, 0);
        }

        /// <summary>
        /// Kopie des Satzes, z.B. für Bezugsberechtigte oder abweichende Empfänger mit eigener PersonID.
        /// </summary>
        public BT_Personendaten Clone()
        {
            return (BT_Personendaten)MemberwiseClone();
        }
    }
}
