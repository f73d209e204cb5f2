/*
 * Holds the string keys of application data fields as public constants of a static class that has
 * no state and no methods, so code that reads or writes a field can name its key through a
 * constant instead of repeating the literal. Each member is a compile-time constant, so its value
 * is copied into every assembly that uses it, and those assemblies see a changed value only after
 * they are rebuilt. Most values equal their constant's name, but a few do not. Some keys also
 * occur in BT_BankverbindungErfassungsfeld.
 */
namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Haltet Erfassungsfeld-Schlüssel aus den Antragsdaten (BT02)
    /// </summary>
    public static class AntragsdatenErfassungsfeld
    {
        public const string GruppeAntragAllgemein = "GruppeAntragAllgemein";

        /// <summary>
        /// The Kunde and Ehegatte keys form pairs that differ only in their last word, as do the
        /// two GruppeAbschluss keys just below. Code that handles one person has to pick that
        /// person's member of the pair, because nothing else ties a key to a person.
        /// </summary>
        public const string GruppeAntragAllgemeinKunde = "GruppeAntragAllgemeinKunde";
        public const string GruppeAntragAllgemeinEhegatte = "GruppeAntragAllgemeinEhegatte";

        public const string GruppeAbschlussKunde = "GruppeAbschlussKunde";
        public const string GruppeAbschlussEhegatte = "GruppeAbschlussEhegatte";

        /// <summary>
        /// GruppeAbschluss, GruppeAbschlussUndVVG and GruppeAntragAbschluss further down are three
        /// separate strings, so a lookup made with one of them never matches the other two.
        /// </summary>
        public const string GruppeAbschluss = "GruppeAbschluss";
        public const string GruppeAbschlussUndVVG = "GruppeAbschlussUndVVG";

        public const string GruppeBankdaten = "GruppeBankdaten";
        public const string GruppeIdentifizierung = "GruppeIdentifizierung";

        public const string GruppeAntragUmfang = "GruppeAntragUmfang";
        public const string GruppeAntragAnzeigen = "GruppeAntragAnzeigen";
        /// <summary>
        /// The value is "GruppeAngebotsausgabe", not the constant's name. A text search for
        /// "GruppeAbschlussAusgabe" in field definitions or stored data will therefore not find
        /// this key, so refer to it through the constant.
        /// </summary>
        public const string GruppeAbschlussAusgabe = "GruppeAngebotsausgabe";
        public const string GruppeAbschlussUnterschreiben = "GruppeAbschlussUnterschreiben";
        public const string GruppeZusaetzlichFormular = "GruppeZusaetzlichFormular";

        public const string GruppeAntragAbschluss = "GruppeAntragAbschluss";
        public const string GruppeAntragsart = "GruppeAntragsart";
        public const string GruppeErklaerung = "GruppeErklaerung";
        public const string AVWLWuensche = "AVWLWuensche";

        /// <summary>
        /// The same string "Zahlweg" is also defined as BT_BankverbindungErfassungsfeld.Zahlweg, so
        /// either constant matches the same key wherever keys are compared as strings; the same
        /// holds for Zahlweise below.
        /// </summary>
        public const string Zahlweg = "Zahlweg";

        /// <summary>
        /// BT_BankverbindungErfassungsfeld.VNistKontoinhaber differs from this value only in letter
        /// case, so the two name the same key only where keys are compared without regard to case.
        /// An ordinal comparison, such as plain string equality, treats them as different.
        /// </summary>
        public const string VnIstKontoinhaber = "VnIstKontoinhaber";

        public const string NameKontoinhaber = "NameKontoinhaber";

        public const string VnIstKontoinhaberAuszahlung = "VnIstKontoinhaberAuszahlung";

        /// <summary>
        /// Kontonummer equals BT_BankverbindungErfassungsfeld.Kontonummer, but Bankleitzahl does
        /// not equal that class's BLZ key, so the two classes share the account-number key and not
        /// the bank-code key.
        /// </summary>
        public const string Kontonummer = "Kontonummer";
        public const string Bankleitzahl = "Bankleitzahl";
        public const string Bankinstitut = "Bankinstitut";

        public const string Zahlweise = "Zahlweise";

        public const string GruppeMerkblatt = "GruppeMerkblatt";

        public const string Datenschutzerklaerung = "Datenschutzerklaerung";
        public const string Verbraucherinformation = "Verbraucherinformation";
        public const string VerbraucherinformationArbeitnehmer = "VerbraucherinformationArbeitnehmer";
        public const string VerbraucherinformationSonstige = "VerbraucherinformationSonstige";
        /// <summary>
        /// VerbraucherinformationBereitsAusgehaendigt is a different key from BereitsAusgehaendigt
        /// further down, and a lookup with the shorter string does not reach the longer one.
        /// </summary>
        public const string VerbraucherinformationBereitsAusgehaendigt = "VerbraucherinformationBereitsAusgehaendigt";

        public const string GruppeSchweigepflicht = "GruppeSchweigepflicht";

        public const string EinwilligungSchweigepflicht = "EinwilligungSchweigepflicht";

        /// <summary>
        /// Distinct from EinwilligungZurDatenuebermittlung further down: the two strings differ by
        /// one word, and using the wrong constant addresses another field with no compile error.
        /// </summary>
        public const string EinwilligungDatenuebermittlung = "EinwilligungDatenuebermittlung";

        public const string VnIstGesetzlicherVertreter = "VnIstGesetzlicherVertreter";

        /// <summary>
        /// AntragsdatenLebenErfassungsfeld.Gruppenvertragsnummer differs from this value only in
        /// the case of the V, so both name one key only under case-insensitive comparison.
        /// </summary>
        public const string GruppenVertragsnummer = "GruppenVertragsnummer";

        public const string Vertragspartner = "Vertragspartner";

        public const string Mitgliedsnummer = "Mitgliedsnummer";

        public const string VnIstMitarbeiter = "VnIstMitarbeiter";

        public const string VpIstAngehoeriger = "VpIstAngehoeriger";

        public const string BeziehungVertragspartner = "BeziehungVertragspartner";

        public const string VnIstVP = "VnIstVP";


        /// <summary>
        /// Die Gruppe aus dem Attribut-Variations-File, welches die Ernennung verschiedener
        /// Personen im Formular beeinflusst.
        /// </summary>
        public const string Abschlussstelle = "Abschlussstelle";

        /// <summary>
        /// Die Gruppe aus dem Attribut-Variations-File, welches die Ernennung verschiedener
        /// Personen im Formular beeinflusst.
        /// </summary>
        public const string Inkassostelle = "Inkassostelle";

        /// <summary>
        /// Die Gruppe aus dem Attribut-Variations-File, welches die Ernennung verschiedener
        /// Personen im Formular beeinflusst.
        /// </summary>
        public const string Betreuungsstelle = "Betreuungsstelle";

        /// <summary>
        /// Die Gruppe aus dem Attribut-Variations-File, welches die Ernennung verschiedener
        /// Personen im Formular beeinflusst.
        /// </summary>
        public const string Auswerter = "Auswerter";

        /// <summary>
        /// Die Gruppe aus dem Attribut-Variations-File, welches die Ernennung verschiedener
        /// Personen im Formular beeinflusst.
        /// </summary>
        public const string Verkaeufer = "Verkaeufer";


        public const string Vermerk = "Vermerk";

        public const string Antragsnummer = "Antragsnummer";

        public const string GruppeEinwilligung = "GruppeEinwilligung";

        public const string EinwilligungInformationsanfrage = "EinwilligungInformationsanfrage";

        /// <summary>
        /// KontaktTelefon and KontaktEmail are separate keys from KontaktTelefonNr and
        /// KontaktEmailAdresse below, so a value stored under one of them is not returned for the
        /// other.
        /// </summary>
        public const string KontaktTelefon = "KontaktTelefon";

        public const string KontaktEmail = "KontaktEmail";

        public const string KontaktTelefonNr = "KontaktTelefonNr";

        public const string KontaktEmailAdresse = "KontaktEmailAdresse";

        public const string Ort = "Ort";

        public const string Datum = "Datum";

        /// <summary>
        /// Versicherungsnummer and Gesamtbeitrag have the same values as the constants of the same
        /// names in BT_BankverbindungErfassungsfeld.
        /// </summary>
        public const string Versicherungsnummer = "Versicherungsnummer";

        public const string Gesamtbeitrag = "Gesamtbeitrag";

        public const string AntragUmfang = "AntragUmfang";

        public const string BereitsAusgehaendigt = "BereitsAusgehaendigt";

        /// <summary>
        /// The value is "Unterschreibenhinweis", which differs from the constant name, so a search
        /// for the name will not find the key; use the constant.
        /// </summary>
        public const string UnterschriftHinweis = "Unterschreibenhinweis";
        public const string DurchUnterschriftHinweis = "DurchUnterschriftHinweis";
        public const string ScanAntragHinweis = "ScanAntragHinweis";
        public const string VersendenHinweis = "VersendenHinweis";

        public const string UnterschriftFehlermeldung = "UnterschriftFehlermeldung";

        public const string Unterschriftverfahren = "Unterschriftverfahren";

        public const string UnterzeichnendeBav = "UnterzeichnendeBav";

        public const string UebergabeformDokumente = "UebergabeformDokumente";

        public const string TestantragJaNein = "TestantragJaNein";

        public const string GruppeAntragGesundheit = "GruppeAntragGesundheit";

        public const string GesundheitsfragenPos = "GesundheitsfragenPos";

        public const string PosFrageListe = "PosFrageListe";

        public const string MitScanAntrag = "MitScanAntrag";

        public const string KeineGesundheitsfragenNoetig = "KeineGesundheitsfragenNoetig";

        public const string GesundheitsfragenNichtBeantworten = "GesundheitsfragenNichtBeantworten";

        public const string Aktionsantrag = "Aktionsantrag";
        public const string Aktionskennzeichen = "Aktionskennzeichen";
        public const string Vorvertragsnummer = "Vorvertragsnummer";
        public const string Vermittlernummer = "Vermittlernummer";
        public const string Filialnummer = "Filialnummer";
        public const string Versicherungsnehmerdaten = "Versicherungsnehmerdaten";
        /// <summary>
        /// These two keys differ by a single letter of their prefix and are distinct strings, so
        /// each has to be chosen through its constant. A hand-typed literal with that letter
        /// changed addresses the other field.
        /// </summary>
        public const string NeseeEinwilligungserklaerungDatenschutz = "NeseeEinwilligungserklaerungDatenschutz";
        public const string NseeEinwilligungserklaerungDatenschutz = "NseeEinwilligungserklaerungDatenschutz";
        public const string EinwilligungserklaerungDatenschutzGesundheitsdaten = "EinwilligungserklaerungDatenschutzGesundheitsdaten";
        public const string EinwilligungserklaerungDatenschutzTodesfall = "EinwilligungserklaerungDatenschutzTodesfall";
        public const string Selbstausgefuellt = "Selbstausgefuellt";
        /// <summary>
        /// The value starts with a lowercase z, unlike the constant, so a case-sensitive lookup
        /// with "ZusaetzlichBeiblaetter" will not match it.
        /// </summary>
        public const string ZusaetzlichBeiblaetter = "zusaetzlichBeiblaetter";
        public const string VerbraucherinformationenaufCDbrennen = "VerbraucherinformationenaufCDbrennen";
        public const string EinwilligungZurDatenuebermittlung = "EinwilligungZurDatenuebermittlung";
        public const string ZulageberechtigungPflegetarif = "ZulageberechtigungPflegetarif";
        public const string KeineRisikopruefung = "KeineRisikopruefung";

        public const string GruppeAntragAnlagen = "GruppeAntragAnlagen";
        public const string AnlagenErfassenJN = "AnlagenErfassenJN";
        public const string EMailVermittler = "EMailVermittler";
        public const string FlyerAusgehaendigt = "FlyerAusgehaendigt";

        public const string GruppeAntragPruefen = "GruppeAntragPruefen";
        public const string FGNameVertrauenskaufmann = "FGNameVertrauenskaufmann";
        public const string FGVertrauenskaufmannGPNummer = "FGVertrauenskaufmannGPNummer";
        public const string FGVertrauenskaufmannProvisionssatz = "FGVertrauenskaufmannProvisionssatz";

        public const string ZusatzformulareVerschluesseln = "ZusatzformulareVerschluesseln";
        public const string ZusatzformulareKennwort = "ZusatzformulareKennwort";
    }
}
