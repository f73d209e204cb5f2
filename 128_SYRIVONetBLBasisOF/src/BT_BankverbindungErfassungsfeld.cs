/*
 * Holds the string keys for bank-details fields as public constants of a static class with no
 * state. Names ending in Auszahlung form a second set beside the plain keys, for example IBAN and
 * IBANAuszahlung, or Kontoinhaber and KontoinhaberAuszahlung. Several values also occur in
 * AntragsdatenErfassungsfeld, so both classes name the same key there.
 */
namespace SYRIVO.Net.BL.BasisOF
{
    public static class BT_BankverbindungErfassungsfeld
    {
        public const string GruppeZahlweg = "GruppeZahlweg";

        public const string Kontonummer = "Kontonummer";

        /// <summary>
        /// BLZ is a separate key from AntragsdatenErfassungsfeld.Bankleitzahl, while Kontonummer
        /// above equals that class's Kontonummer.
        /// </summary>
        public const string BLZ = "BLZ";

        /// <summary>
        /// The values spell out "Kontonummerbankleitzahl" in full, not "KontoNummerBLZ" as the
        /// constant names do, so search for the value when matching stored keys.
        /// </summary>
        public const string TabelleKontoNummerBLZ = "TabelleKontonummerBankleitzahl";

        public const string ZeileKontoNummerBLZ = "ZeileKontonummerBankleitzahl";

        public const string Institut = "Institut";

        public const string ZeileBLZInstitut = "ZeileBLZInstitut";
        public const string ZeileBLZInstitutAuszahlung = "ZeileBLZInstitutAuszahlung";

        public const string Kontoinhaber = "Kontoinhaber";

        public const string AuszahlungIdentischJN = "AuszahlungIdentischJN";
        public const string KontoAuszahlung = "KontoAuszahlung";
        public const string KontonummerAuszahlung = "KontonummerAuszahlung";
        public const string BLZAuszahlung = "BLZAuszahlung";
        public const string InstitutAuszahlung = "InstitutAuszahlung";
        public const string KontoinhaberAuszahlung = "KontoinhaberAuszahlung";
        /// <summary>
        /// These differ from AntragsdatenErfassungsfeld.VnIstKontoinhaber and
        /// VnIstKontoinhaberAuszahlung only in letter case, so they name the same keys only under
        /// case-insensitive comparison.
        /// </summary>
        public const string VNistKontoinhaber = "VNistKontoinhaber";
        public const string VNistKontoinhaberAuszahlung = "VNistKontoinhaberAuszahlung";

        public const string IBAN = "IBAN";

        public const string ZeileIBANAuszahlung = "ZeileIBANAuszahlung";

        /// <summary>
        /// IBANLand and IBANNummer are keys separate from IBAN, and each has its own Auszahlung
        /// counterpart.
        /// </summary>
        public const string IBANLand = "IBANLand";
        public const string IBANLandAuszahlung = "IBANLandAuszahlung";
        public const string IBANNummer = "IBANNummer";
        public const string IBANNummerAuszahlung = "IBANNummerAuszahlung";

        public const string ZeileIBAN = "ZeileIBAN";

        public const string TabelleIBAN = "TabelleIBAN";

        public const string BIC = "BIC";

        public const string SEPAGeldinstitut = "SEPAGeldinstitut";

        public const string IBANAuszahlung = "IBANAuszahlung";
        public const string BICAuszahlung = "BICAuszahlung";
        public const string SEPAGeldinstitutAuszahlung = "SEPAGeldinstitutAuszahlung";

        public const string SEPAistGewuenscht = "SEPAistGewuenscht";

        public const string SEPAGueltigkeitsdatum = "SEPAGueltigkeitsdatum";

        public const string Zahlweise = "Zahlweise";

        public const string Zahlweg = "Zahlweg";


        /// <summary>
        /// VNisVP is a different string from AntragsdatenErfassungsfeld.VnIstVP, so the two
        /// constants do not address the same key.
        /// </summary>
        public const string VNisVP = "VNisVP";

        public const string Versicherungsnummer = "Versicherungsnummer";

        public const string Gesamtbeitrag = "Gesamtbeitrag";

        public const string Berechtigter = "Berechtigter";
    }
}
