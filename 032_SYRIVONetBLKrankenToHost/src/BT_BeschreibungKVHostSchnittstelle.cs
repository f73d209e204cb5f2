/*
 * Holds the fixed-width layouts of the host exchange records: application, bank, person, person
 * supplement, transfer values, tariff, risk data, diagnosis, medication, incapacity for work and
 * prior insurance. For each record type, a dictionary maps a field name to a three-element string
 * array holding the field length, its 1-based start position and a description. The static
 * constructor calls FuelleDictionary before any member is used, so the properties hand out filled
 * dictionaries. The extension methods GetBytes, GetOffset and GetKommentar each read one element
 * of an entry by key. They return null or an empty string when the key or element is missing, or
 * when the number cannot be parsed.
 */
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.KrankenToHost
{
    /// <summary>
    /// Klasse in der die Felder der Datenaustauschstrukturen der Schnittstelle von Benutzern fuer CalneDex beschrieben sind
    /// </summary>
    public static class BT_BeschreibungKVHostSchnittstelle
    {
        //Beschreibung der Antrags-Schnittstelle
        private static Dictionary<string, string[]> m_beschrAntrag;

        //Beschreibung der Bank-Schnittstelle
        private static Dictionary<string, string[]> m_beschrBank;

        //Beschreibung der Personen-Schnittstelle
        private static Dictionary<string, string[]> m_beschrPerson;

        //Beschreibung der Personen-Ergänzungs-Schnittstelle
        private static Dictionary<string, string[]> m_beschrPersoneErgänzung;

        //Beschreibung der Übertragungswerte-Schnittstelle
        private static Dictionary<string, string[]> m_beschrÜbertragungswerte;

        //Beschreibung der Tarif-Schnittstelle
        private static Dictionary<string, string[]> m_beschrTarif;

        //Beschreibung der Risikodaten-Schnittstelle
        private static Dictionary<string, string[]> m_beschrRisikodaten;

        //Beschreibung der Diagnose-Schnittstelle
        private static Dictionary<string, string[]> m_beschrDiagnose;

        //Beschreibung der Medikamente-Schnittstelle
        private static Dictionary<string, string[]> m_beschrMedikament;

        //Beschreibung der Arbeitsunfaehigkeit-Schnittstelle
        private static Dictionary<string, string[]> m_beschrArbeitsunfähigkeit;

        //Beschreibung der Vorversicherung-Schnittstelle
        private static Dictionary<string, string[]> m_beschrVorversicherung;

        /// <summary>
        /// Methode zum Füllen der Schnittstellen-Dictionaries
        /// </summary>
        public static void FuelleDictionary()
        {
            #region AntragDictionary

            // A new instance replaces whatever the field held before. Every Add below stores
            // [length, start position, description] as strings. Keys must be unique within one
            // dictionary, because Dictionary.Add throws ArgumentException on a duplicate key.
            // Thrown from the static constructor, that would surface as a
            // TypeInitializationException on first use of the class.
            m_beschrAntrag = new Dictionary<string, string[]>();
            // Start positions are 1-based. The one-character record identifier sits at position 1,
            // so the next field starts at 1 + 1 = 2.
            m_beschrAntrag.Add("SatzID", new[] { "1", "1", "dient zur Identifikation dieses Satzes (hier: A)" });
            // Each start position equals the previous start plus the previous length. Here 2 + 40
            // = 42, which is exactly where Abschlussstelle begins.
            m_beschrAntrag.Add("Kennung", new[] { "40", "2", "eindeutige Kennung, von der SYRIVO vergeben" });
            m_beschrAntrag.Add("Abschlussstelle", new[] { "9", "42", "Abschlussagenturnummer des Vermittlers" });
            m_beschrAntrag.Add("Inkassostelle", new[] { "9", "51", "Inkassoagenutrnummer des Vermittlers" });
            m_beschrAntrag.Add("Betreuungsstelle", new[] { "9", "60", "Betreuungsagenturnummer des Vermittlers" });
            // After three 9-character fields from 42 (42, 51, 60), this 4-character field starts
            // at 69 and ends at 72, so Verkaeufer begins at 73.
            m_beschrAntrag.Add("Auswerter", new[] { "4", "69", "Auswertungskennzeichen des Vermittlers" });
            m_beschrAntrag.Add("Verkaeufer", new[] { "40", "73", "Mitarbeiternummer beim Vermittler" });
            m_beschrAntrag.Add("Erfasser", new[] { "40", "113", "Sachbearbeiter beim Vermittler" });
            // The three 40-character fields from 73 end at 192, so the following VSNR entry starts
            // at 193.
            m_beschrAntrag.Add("Antragsnummer", new[] { "40", "153", "Antragsnummer beim Vermittler (ähnlich FKZ)" });
            // The key VSNR also exists in the transfer-values layout with a different length and
            // position, so lookups must use the dictionary of the record actually being read.
            m_beschrAntrag.Add("VSNR", new[] { "17", "193", "Versicherungsscheinnummer bei der EVRIDEX" });
            m_beschrAntrag.Add("Vertragsart", new[] { "1", "210", "1 = Neuantrag; 2 = Vertragsänderung; 3 = Mitversicherung" });
            // Dates in this layout take 8 characters, matching the day-month-year pattern named in
            // the description.
            m_beschrAntrag.Add("Versicherungsbeginn", new[] { "8", "211", "Versicherungsbeginn (TTMMJJJJ)" });
            m_beschrAntrag.Add("Zahlweg", new[] { "1", "219", "0 = EEV, 1 = Dauerauftrag, 2 = Überweisung" });
            m_beschrAntrag.Add("Zahlweise", new[] { "1", "220", "8 = monatlich; 1 = jährlich; 2 = halbjährlich; 4 = vierteljährlich" });
            // The length 10 is the sum of the 8 and 2 places named in the description; the next
            // field starts at 221 + 10 = 231.
            m_beschrAntrag.Add("Gesamtbeitrag", new[] { "10", "221", "Gesamtbeitrag monatlich (8,2 Stellen)" });
            m_beschrAntrag.Add("Gruppenversicherung", new[] { "1", "231", "1 = Gruppen-, 2 = Mitarbeiter-, sonst Einzelversicherung" });
            m_beschrAntrag.Add("G_Vertragsnummer", new[] { "3", "232", "GruppenVertragsnummer" });
            m_beschrAntrag.Add("G_Vertragspartner", new[] { "40", "235", "GruppenVertragspartner" });
            m_beschrAntrag.Add("G_Mitgliedsnummer", new[] { "30", "275", "GruppenMitgliedsnummer (falls Verband oder Verein)" });
            m_beschrAntrag.Add("G_Mitarbeiter", new[] { "1", "305", "1 = Antragsteller ist Mitarbeiter/Mitglied" });
            m_beschrAntrag.Add("G_Familieangehoeriger", new[] { "1", "306", "1 = VP ist Familienangehöriger eines Mitarbeiters/Mitglieds" });
            m_beschrAntrag.Add("Antragsort", new[] { "30", "307", "Antragsort" });
            m_beschrAntrag.Add("Antragsdatum", new[] { "8", "337", "Antragsdatum (TTMMJJJJ)" });
            m_beschrAntrag.Add("Besonderheiten", new[] { "6", "345", "Nummer des Fremdvermittlers (z.B. FAG01)" });
            m_beschrAntrag.Add("NKV_VSNR", new[] { "10", "351", "Antragsnummer bei der EVRIDEX" });
            m_beschrAntrag.Add("NKV_Kunde", new[] { "1", "361", "Ja oder Nein" });
            // The description is stored as-is, including the double space; GetKommentar returns it
            // unchanged.
            m_beschrAntrag.Add("ZentatorKennzeichen", new[] { "1", "362", "Blue-Pad oder Scannen, N = CalneDex-Antrag (mit Unterschrift),  C = CalneDex-Antrag (als Scan-Antrag)" });
            m_beschrAntrag.Add("Besonderheiten2", new[] { "29", "363", "z.B. IBU" });
            m_beschrAntrag.Add("Beitragsdifferenz", new[] { "1", "392", ", P, M" });
            m_beschrAntrag.Add("NameFremdvermittler", new[] { "30", "393", "Name des Fremdvermittlers" });
            // This and several following entries carry an empty description. GetKommentar returns
            // the same empty string for them as it does for a key that is not present.
            m_beschrAntrag.Add("EigeneAgenturnummer", new[] { "4", "423", "" });
            // The eight distribution fields are 4 characters each and follow one another at 427,
            // 431, … 455. The last one ends at 458, where Auswerterschluessel begins at 459.
            m_beschrAntrag.Add("Provisionsverteiler1", new[] { "4", "427", "" });
            m_beschrAntrag.Add("Provisionsverteiler2", new[] { "4", "431", "" });
            m_beschrAntrag.Add("Provisionsverteiler3", new[] { "4", "435", "" });
            m_beschrAntrag.Add("Provisionsverteiler4", new[] { "4", "439", "" });
            m_beschrAntrag.Add("Provisionsverteiler5", new[] { "4", "443", "" });
            m_beschrAntrag.Add("Provisionsverteiler6", new[] { "4", "447", "" });
            m_beschrAntrag.Add("Provisionsverteiler7", new[] { "4", "451", "" });
            m_beschrAntrag.Add("Provisionsverteiler8", new[] { "4", "455", "" });
            m_beschrAntrag.Add("Auswerterschluessel", new[] { "3", "459", "" });
            m_beschrAntrag.Add("UnterschriftFehltNoch", new[] { "1", "462", "J/N" });
            // Verbatim strings keep the long runs of spaces, so these descriptions contain that
            // padding when read.
            m_beschrAntrag.Add("TelefonwerbungEinverstanden", new[] { "1", "463", @"J/N                                  J(a)/U(nbekannt)" });
            m_beschrAntrag.Add("WerbungPerTelefon", new[] { "1", "464", @"J/N                                  J(a)/U(nbekannt)" });
            m_beschrAntrag.Add("WerbungPerEMail", new[] { "1", "465", @"J/N                                  J(a)/U(nbekannt)" });
            m_beschrAntrag.Add("VertragManuellNachpruefenJN", new[] { "1", "466", @"Ja / Nein / G (zusätzliche Blätter für Gesundheitsfragen" });
            m_beschrAntrag.Add("Beratungsbogen", new[] { "1", "467", @"J(a) / N(ein) / V(erzichtserklärung)" });
            m_beschrAntrag.Add("KennzeichenKombi_Antrag", new[] { "1", "468", @"N(ein) / U(nfall+SZU) / I (IBU, SBU, IBA) +TA6) / T (Leben + TA6) / L(eben + SZU, ZR) / M(aja + SG1, PEG) / A (Leben+TG6, Neugeschäft) / B (Leben +TG6, Bestandsgeschäft)" });
            m_beschrAntrag.Add("Antragsform", new[] { "1", "469", @"A(ntragsmodell) / I(nvitatiomodell / V(erzichtsmodell)" });
            m_beschrAntrag.Add("EntbindungvonderSchweigepflicht", new[] { "1", "470", @"J/N" });
            m_beschrAntrag.Add("KenntnisnahmeMerkblattzurDatenverarbeitung", new[] { "1", "471", @"E(insichtnahme)/A(ushändigung)" });
            m_beschrAntrag.Add("AVBausgehaendigt", new[] { "1", "472", @"J/N" });
            m_beschrAntrag.Add("FormderMELTENEXAushaendigung", new[] { "1", "473", @"P(apier) / D(atenträger) / E(mail) / s(onst)" });
            // A 20-character field at 474 followed by a 50-character field at 494 (474 + 20)
            // places the next entry at 544 (494 + 50).
            m_beschrAntrag.Add("TextfuerFormderMELTENEXAushaendigung", new[] { "20", "474", @"" });
            m_beschrAntrag.Add("TextfuerVermerkedesVermittlers", new[] { "50", "494", @"" });
            m_beschrAntrag.Add("EinwilligungzurDatenuebermittlung", new[] { "1", "544", @"J(a)/N(ein)                                Standardbelegung: ' '" });
            m_beschrAntrag.Add("AnzahlRisikopruefungenVorOrt", new[] { "2", "545", "Anzahl der Risikoprüfungen vor Ort" });
            // Satzlaenge has an empty length, so GetBytes returns null for it. Its position 547 =
            // 545 + 2 is the first position after the last field, meaning the record occupies
            // positions 1 to 546. GetOffset returns 547.
            m_beschrAntrag.Add("Satzlaenge", new[] { "", "547", "" });

            #endregion AntragDictionary

            #region BankDictionary

            // Bank record layout, built the same way; its identifier field also has length 1 at
            // position 1.
            m_beschrBank = new Dictionary<string, string[]>();
            m_beschrBank.Add("SatzID", new[] { "1", "1", "dient zur Identifikation dieses Satzes (hier: B)" });
            m_beschrBank.Add("Verwendung", new[] { "1", "2", "0 = immer; 1 = Zahlung; 2 = Rückerstattung; 3 = Leistung" });
            m_beschrBank.Add("Kontonummer", new[] { "12", "3", "Kontonummer" });
            m_beschrBank.Add("Bankleitzahl", new[] { "8", "15", "Bankleitzahl" });
            m_beschrBank.Add("Institut_Ort", new[] { "40", "23", "Institut, Ort" });
            // A single-character owner code; the description assigns a blank to a deviating
            // account holder, so a space is a meaningful value here.
            m_beschrBank.Add("KontoinhaberID", new[] { "1", "63", "0 = VN; 1 = 1.VP; 2 = 2.VP; ...;   = abweichend" });
            // A 40-character placeholder from 64 to 103 keeps the later fields at their positions,
            // so BIC starts at 64 + 40 = 104.
            m_beschrBank.Add("DUMMY", new[] { "40", "64", "Dummy" });
            m_beschrBank.Add("BIC", new[] { "11", "104", "BIC" });
            m_beschrBank.Add("IBAN", new[] { "35", "115", "IBAN" });
            m_beschrBank.Add("MandatVorhanden", new[] { "1", "150", "Information, ob Mandat vorhanden ist J/N" });
            m_beschrBank.Add("KombiMandatJN", new[] { "1", "151", "ob es sich um ein Kombimandat handelt J/N" });
            // The multi-line code list is packed into one description string with embedded spaces.
            m_beschrBank.Add("MandatsArt", new[] { "1", "152", "Mandatsart:  1     Einzel-Mandat              2  Einmal-Mandat                                  3  Sammel-Mandat                                  4  e-Mandat                                       5 Firmen-Mandat (B2B)" });
            m_beschrBank.Add("MandatGueltigAb", new[] { "8", "153", "Gültigkeitesbeginn des Mandats TTMMJJJJ" });
            m_beschrBank.Add("MandatGueltigBis", new[] { "8", "161", "Gültigkeitesende des Mandats TTMMJJJJ" });
            m_beschrBank.Add("MandatUnterschriftsdatum", new[] { "8", "169", "Unterschriftsdatum des Mandats TTMMJJJJ" });
            // From 177, this 18-character field ends at 194, so Mandatsreferenz starts at 195.
            m_beschrBank.Add("GlaeubigerID", new[] { "18", "177", "Gläubiger-Idenfikationsnummer" });
            m_beschrBank.Add("Mandatsreferenz", new[] { "35", "195", "Mandatsreferenz" });
            // 195 + 35 = 230, so the bank record fills positions 1 to 229.
            m_beschrBank.Add("Satzlaenge", new[] { "", "230", "" });

            #endregion BankDictionary

            #region PersonDictionary

            // Person record layout; the same keys SatzID and PersonID appear in other
            // dictionaries, but each dictionary is separate, so they do not collide.
            m_beschrPerson = new Dictionary<string, string[]>();
            m_beschrPerson.Add("SatzID", new[] { "1", "1", "dient zur Identifikation dieses Satzes (hier: P)" });
            // PersonID is one character and, per its description, may hold a letter as well as a
            // digit. Consumers cannot treat it as purely numeric.
            m_beschrPerson.Add("PersonID", new[] { "1", "2", "eindeutige ID dieser Person: 0 = Kunde; 1 = 1.VP; 2 = 2.VP; …, B = abweichender Beitragszahler" });
            m_beschrPerson.Add("Kundennummer", new[] { "17", "3", "Personen-/Kundennummer beim Vermittler" });
            m_beschrPerson.Add("Anrede", new[] { "1", "20", "0 = ohne Anrede, 1 = Herr, 2 = Frau, 3 = Firma, 4 = Eheleute, 5 = Partner" });
            m_beschrPerson.Add("Titel", new[] { "20", "21", "Titel" });
            m_beschrPerson.Add("Vorname", new[] { "30", "41", "Vorname" });
            m_beschrPerson.Add("Nachname", new[] { "30", "71", "Nachname bzw. Firmenname" });
            m_beschrPerson.Add("Geburtsdatum", new[] { "8", "101", "Geburtsdatum (TTMMJJJJ)" });
            m_beschrPerson.Add("Geschlecht", new[] { "1", "109", "0 = jur. Person, 1 = männlich, 2 = weiblich" });
            m_beschrPerson.Add("Nationalitaet", new[] { "3", "110", "Staatsangehörigkeit (KFZ-Länderkennzeichen)" });
            m_beschrPerson.Add("Strasse", new[] { "30", "113", "Strasse und Hausnummer" });
            m_beschrPerson.Add("Land", new[] { "3", "143", "KFZ-Länderkennzeichen, z.B. D = Deutschland" });
            m_beschrPerson.Add("Postleitzahl", new[] { "6", "146", "Postleitzahl" });
            m_beschrPerson.Add("Wohnort", new[] { "25", "152", "Wohnort" });
            m_beschrPerson.Add("Tel_privat", new[] { "20", "177", "Telefonnummer privat" });
            m_beschrPerson.Add("Tel_gesch", new[] { "20", "197", "Telefonnummer geschäftlich" });
            m_beschrPerson.Add("Fax_privat", new[] { "20", "217", "Telefaxnummer privat" });
            m_beschrPerson.Add("Fax_gesch", new[] { "20", "237", "Telefaxnummer geschäftlich" });
            // A 60-character field at 257 ends at 316, leaving Familienstand at 317.
            m_beschrPerson.Add("E_Mail", new[] { "60", "257", "E-Mail-Adresse" });
            m_beschrPerson.Add("Familienstand", new[] { "1", "317", "1 = ledig, 2 = verheiratet, 3 = verwitwet, 4 = geschieden, 5 = getrennt lebend" });
            m_beschrPerson.Add("Anzahl_Kinder", new[] { "1", "318", "Anzahl Kinder" });
            m_beschrPerson.Add("Stellung_Beruf", new[] { "1", "319", "gemäß Schlüsseltabelle siehe Anlage" });
            // The 76-character field at 320 ends at 395, so Berufsschluessel starts at 396.
            m_beschrPerson.Add("Beruf", new[] { "76", "320", "Beruf" });
            m_beschrPerson.Add("Berufsschluessel", new[] { "7", "396", "Berufsschlüssel 4 (BFA) + 3 Stellen Unterteilung" });
            m_beschrPerson.Add("Groesse", new[] { "3", "403", "Körpergröße in cm" });
            m_beschrPerson.Add("Gewicht", new[] { "3", "406", "Körpergewicht in kg" });
            // Both eye values are 4 characters, matching the 2 + 2 places in their descriptions,
            // and sit at 409 and 413.
            m_beschrPerson.Add("Dioptrien_rechts", new[] { "4", "409", "Dioptrienzahl rechts (2,2 Stellen)" });
            m_beschrPerson.Add("Dioptrien_links", new[] { "4", "413", "Dioptrienzahl links (2,2 Stellen)" });
            m_beschrPerson.Add("Zahn_fehlend", new[] { "2", "417", "Anzahl fehlende Zähne" });
            m_beschrPerson.Add("Zahn_sanierung", new[] { "2", "419", "Anzahl sanierungsbedürftige Zähne" });
            m_beschrPerson.Add("Zahn_Formular", new[] { "1", "421", "KV 157 Selbstauskunft Zahn angefordert: 1 = ja" });
            m_beschrPerson.Add("Wartezeit", new[] { "1", "422", "1 = Erlass aufgrund ärztl. Untersuchung; sonst: Anrechnung" });
            m_beschrPerson.Add("Beihilfetraeger", new[] { "3", "423", "Kürzel des Bundeslandes, Schlüssel siehe Tabellenblatt Anlage" });
            m_beschrPerson.Add("BeihilfeAmbulant", new[] { "2", "426", "Höhe des Beihilfesatzes im Ambulantbereich in %" });
            m_beschrPerson.Add("BeihilfeStationaer", new[] { "2", "428", "Höhe des Beihilfesatzes im Stationärbereich in %" });
            m_beschrPerson.Add("BeihilfeZahn", new[] { "2", "430", "Höhe des Beihilfesatzes im Zahnbereich in %" });
            // Two 10-character income fields at 432 and 442 end at 451, so Aufenthalt begins at
            // 452.
            m_beschrPerson.Add("Bruttoeinkommen", new[] { "10", "432", "Jahreseinkommen Brutto in Euro" });
            m_beschrPerson.Add("Nettoeinkommen", new[] { "10", "442", "Jahreseinkommen Netto in Euro" });
            m_beschrPerson.Add("Aufenthalt", new[] { "1", "452", "Besteht eine gültige Aufenthaltsgenehmigung, 0 = Nein, 1 = Ja" });
            m_beschrPerson.Add("AufenthaltUnbegr", new[] { "1", "453", "Gilt Aufenthaltsgenehmigung unbegrenzt, 0 = Nein, 1 = Ja" });
            m_beschrPerson.Add("AufenthaltBis", new[] { "8", "454", "Aufenthaltserlaubnis gültig bis Datum (TTMMJJJJ)" });
            m_beschrPerson.Add("BleibtUnbegr", new[] { "1", "462", "Bleibt der Antragsteller unbegrenzt in Deutschland, 0 = Nein, 1 = Ja" });
            m_beschrPerson.Add("BleibtBis", new[] { "8", "463", "Antragsteller bleibt bis Datum (TTMMJJJJ) in Deutschland" });
            // Six characters hold the insurance type codes listed in the description.
            m_beschrPerson.Add("Versicherungsart", new[] { "6", "471", "mögliche Versicherungsarten (VOLL, VOLL-K, VOLL-G, ZALRORIX, BEIH., ZALRORIX-B, AR, VOLL-E, PFLEGE)" });
            m_beschrPerson.Add("ArfMitversichert", new[] { "1", "477", "mitversichert in der Auslandsreisekrankenversicherung (J/N)" });
            m_beschrPerson.Add("NormRiskAnnahme", new[] { "1", "478", "Vertrag kann für VP angenommen werden (J/N)" });
            m_beschrPerson.Add("Steueridentifikationsnummer", new[] { "11", "479", "Steueridentifikationsnummer" });
            m_beschrPerson.Add("AbweichenderGeburtsname", new[] { "30", "490", "" });
            m_beschrPerson.Add("Geburtsort", new[] { "25", "520", "" });
            // 545 + 12 = 557, which is the position recorded for Satzlaenge next.
            m_beschrPerson.Add("Sozialversicherungsnummer", new[] { "12", "545", "" });
            // The person record therefore occupies positions 1 to 556.
            m_beschrPerson.Add("Satzlaenge", new[] { "", "557", "" });

            #endregion PersonDictionary

            #region PersonErgaenzungsDictionary

            // Person supplement layout with the identifier at 1 and the person reference at 2.
            m_beschrPersoneErgänzung = new Dictionary<string, string[]>();
            m_beschrPersoneErgänzung.Add("SatzID", new[] { "1", "1", "dient zur Identifikation dieses Satzes (hier: E)" });
            m_beschrPersoneErgänzung.Add("PersonID", new[] { "1", "2", "eindeutige ID dieser Person: 0 = Kunde; 1 = 1.VP; 2 = 2.VP; …, B = abweichender Beitragszahler" });
            m_beschrPersoneErgänzung.Add("Brillengestellnummer", new[] { "30", "3", "Brillengestellnummer als Textfeld" });
            // The filler runs from 33 for 267 characters, so 33 + 267 = 300 closes the record
            // exactly at the Satzlaenge position.
            m_beschrPersoneErgänzung.Add("Filler", new[] { "267", "33", "" });
            m_beschrPersoneErgänzung.Add("Satzlaenge", new[] { "", "300", "" });

            #endregion PersonErgaenzungsDictionary

            #region UebertragungswerteDictionary

            // Transfer-values record layout; its amounts use the same 10-character width as other
            // amount fields.
            m_beschrÜbertragungswerte = new Dictionary<string, string[]>();
            m_beschrÜbertragungswerte.Add("SatzID", new[] { "1", "1", "dient zur Identifikation dieses Satzes (hier: W)" });
            // Per its description, this person reference covers insured persons starting at 1,
            // unlike the person record where 0 also occurs.
            m_beschrÜbertragungswerte.Add("PersonID", new[] { "1", "2", "Zuordnung zur versicherten Person: 1 = 1.VP; 2 = 2.VP; ..." });
            m_beschrÜbertragungswerte.Add("VU_Nr", new[] { "4", "3", "VU-Nr. des Vorversicherung lt. BAFIN Schlüssel" });
            m_beschrÜbertragungswerte.Add("VSNR", new[] { "12", "7", "Versicherungsnummer bei der Vorversicherung" });
            m_beschrÜbertragungswerte.Add("PersNr", new[] { "4", "19", "Personennummer bei der Vorversicherung" });
            m_beschrÜbertragungswerte.Add("KVNr", new[] { "10", "23", "KV-Nr bei der Vorversicherung" });
            // The four fields from 33 to 62 repeat the widths of the fields at 3 to 32 (4, 12, 4,
            // 10), placing VersEnde at 63.
            m_beschrÜbertragungswerte.Add("VU_Nr_PPV", new[] { "4", "33", "VU-Nr. des Vorversicherung lt. BAFIN Schlüssel bei Meldung zur PPV" });
            m_beschrÜbertragungswerte.Add("VSNR_PPV", new[] { "12", "37", "Versicherungsnummer bei der Vorversicherung bei Meldung zur PPV" });
            m_beschrÜbertragungswerte.Add("PersNr_PPV", new[] { "4", "49", "Personennummer bei der Vorversicherung bei Meldung zur PPV" });
            m_beschrÜbertragungswerte.Add("KVNr_PPV", new[] { "10", "53", "KV-Nr bei der Vorversicherung bei Meldung zur PPV" });
            m_beschrÜbertragungswerte.Add("VersEnde", new[] { "8", "63", "Versicherungsende Vorversicherung  (TTMMJJJJ)" });
            // Seven 10-character amounts follow from 71 to 140, so HistVerlauf starts at 141.
            m_beschrÜbertragungswerte.Add("UebWert", new[] { "10", "71", "tatsächliche Höhe des Übertragungswertes (8,2 Stellen)" });
            m_beschrÜbertragungswerte.Add("NeuSubst", new[] { "10", "81", "davon aus Neubestand substitutiv (8,2 Stellen)" });
            m_beschrÜbertragungswerte.Add("NeuGesZu", new[] { "10", "91", "davon aus Neubestand gesetzlichem Zuschlag (8,2 Stellen)" });
            m_beschrÜbertragungswerte.Add("NeuGesZuStab", new[] { "10", "101", "davon aus Neubestand gesetzlichem Zuschlag beitragsstabilisierend (8,2 Stellen)" });
            m_beschrÜbertragungswerte.Add("AltSubst", new[] { "10", "111", "davon aus Altbestand substitutiv (8,2 Stellen)" });
            m_beschrÜbertragungswerte.Add("AltGesZu", new[] { "10", "121", "davon aus Altbestand gesetzlichem Zuschlag (8,2 Stellen)" });
            m_beschrÜbertragungswerte.Add("AltGesZuStab", new[] { "10", "131", "davon aus Altbestand gesetzlichem Zuschlag beitragsstabilisierend (8,2 Stellen)" });
            // One character that, per its description, may also be a space.
            m_beschrÜbertragungswerte.Add("HistVerlauf", new[] { "1", "141", "Historischer Verlauf (A, B, ' ')" });
            m_beschrÜbertragungswerte.Add("SonstAbzugKV", new[] { "10", "142", "sonstiger Abzug KV" });
            m_beschrÜbertragungswerte.Add("BeginnSBStufe", new[] { "8", "152", "Beginn der SB-Stufe im Basistarif  (TTMMJJJJ)" });
            m_beschrÜbertragungswerte.Add("HoeheSBStufe", new[] { "5", "160", "Höhe der SB-Stufe im Basistarif" });
            m_beschrÜbertragungswerte.Add("VersEndePPV", new[] { "8", "165", "Versicherungsende PPV-Vorversicherung  (TTMMJJJJ)" });
            m_beschrÜbertragungswerte.Add("UebWertPPV", new[] { "10", "173", "tatsächliche Höhe des PPV-Übertragungswertes (8,2 Stellen)" });
            m_beschrÜbertragungswerte.Add("RefWertPPV", new[] { "10", "183", "Referenzwert PPV (8,2 Stellen)" });
            m_beschrÜbertragungswerte.Add("SonstAbzugPPV", new[] { "10", "193", "sonstiger Abzug PPV" });
            m_beschrÜbertragungswerte.Add("BeginnPPV", new[] { "8", "203", "Beginn der ununterbrochenen PPV (TTMMJJJJ)" });
            m_beschrÜbertragungswerte.Add("Pruefcode", new[] { "8", "211", "Prüfcode" });
            m_beschrÜbertragungswerte.Add("PruefcodePPV", new[] { "8", "219", "Prüfcode bei Meldung PPV" });
            // 219 + 8 = 227 marks the end of the transfer-values record.
            m_beschrÜbertragungswerte.Add("Satzlaenge", new[] { "", "227", "" });

            #endregion UebertragungswerteDictionary

            #region TarifDictionary

            // Tariff record layout keyed by person and tariff number.
            m_beschrTarif = new Dictionary<string, string[]>();
            m_beschrTarif.Add("SatzID", new[] { "1", "1", "dient zur Identifikation dieses Satzes (hier: T)" });
            m_beschrTarif.Add("PersonID", new[] { "1", "2", "Zuordnung zur versicherten Person: 1 = 1.VP; 2 = 2.VP; ..." });
            // TarifNr has length 2 at position 3 here, just as in the risk-data and diagnosis
            // layouts.
            m_beschrTarif.Add("TarifNr", new[] { "2", "3", "Nummer des Tarifs" });
            m_beschrTarif.Add("Tarif", new[] { "6", "5", "Tarifbezeichnung" });
            m_beschrTarif.Add("Tagegeld", new[] { "3", "11", "Höhe des Tagegelds in Euro; nur bei Tagegeldtarifen" });
            m_beschrTarif.Add("Tarifbeitrag", new[] { "10", "14", "Tarifbeitrag monatlich (8,2 Stellen)" });
            m_beschrTarif.Add("Gesetz_Zuschlag", new[] { "10", "24", "gesetzlicher Zuschlag in Euro (8,2 Stellen)" });
            // The 5-character width matches the 3 + 2 places in the description; the next field
            // starts at 34 + 5 = 39.
            m_beschrTarif.Add("Erschw_Zuschlag", new[] { "5", "34", "Erschwerniszuschlag in Euro (3,2 Stellen)" });
            m_beschrTarif.Add("Beruf_Zuschlag", new[] { "5", "39", "Berufszuschlag in Euro (3,2 Stellen) (wird momentan nicht gefüllt)" });
            // Three 60-character exclusion texts follow at 44, 104 and 164, each holding several
            // entries separated by semicolons.
            m_beschrTarif.Add("Voll_Ausschluss", new[] { "60", "44", "genereller Ausschluss in Textform (Ausschlüsse durch ;  von einander getrennt)" });
            m_beschrTarif.Add("Teil_Ausschluss", new[] { "60", "104", "Teilausschluss in Textform (Ausschlüsse durch ;  von einander getrennt)" });
            m_beschrTarif.Add("Leist_Ausschluss", new[] { "60", "164", "Leistungsausschluss in Textform (Ausschlüsse durch ;  von einander getrennt)" });
            m_beschrTarif.Add("RisikozuschlagText", new[] { "60", "224", "Grund des Risikozuschlags" });
            // The description begins with a blank code, so a space is a valid value of this
            // one-character field.
            m_beschrTarif.Add("Anwartschaft", new[] { "1", "284", @"  = keine; L = kleine; A = Ausland; P = Pflicht (Große) ; D = diverse" });
            m_beschrTarif.Add("Alter", new[] { "3", "285", "Eintrittsalter" });
            m_beschrTarif.Add("Erschw_ProzSatz", new[] { "3", "288", "Erschwerniszuschlag in Prozent (3 Stellen)" });
            m_beschrTarif.Add("UebWertAmb", new[] { "10", "291", "Übertragungswert Ambulant (8,2 Stellen)" });
            m_beschrTarif.Add("UebWertStat", new[] { "10", "301", "Übertragungswert Stationär (8,2 Stellen)" });
            m_beschrTarif.Add("UebWertZahn", new[] { "10", "311", "Übertragungswert Zahn (8,2 Stellen)" });
            m_beschrTarif.Add("AnrUebWertAmb", new[] { "10", "321", "Anrechenbarer Übertragungswert Ambulant (8,2 Stellen)" });
            m_beschrTarif.Add("AnrUebWertStat", new[] { "10", "331", "Anrechenbarer Übertragungswert Stationär (8,2 Stellen)" });
            m_beschrTarif.Add("AnrUebWertZahn", new[] { "10", "341", "Anrechenbarar Übertragungswert Zahn (8,2 Stellen)" });
            m_beschrTarif.Add("Zahlbeitrag", new[] { "10", "351", "Zahlbeitrag" });
            m_beschrTarif.Add("BeitragsanteilZulage", new[] { "10", "361", "Anteil für die staatliche Zulage bei Tarif NPV" });
            // 361 + 10 = 371 closes the tariff record.
            m_beschrTarif.Add("Satzlaenge", new[] { "", "371", "" });

            #endregion TarifDictionary

            #region RisikodatenDictionary

            // Risk-data record layout; one such record is described per person and tariff number.
            m_beschrRisikodaten = new Dictionary<string, string[]>();
            m_beschrRisikodaten.Add("SatzID", new[] { "1", "1", "dient zur Identifikation dieses Satzes (hier: R)" });
            m_beschrRisikodaten.Add("PersonID", new[] { "1", "2", "Zuordnung zur versicherten Person: 1 = 1.VP; 2 = 2.VP; ..." });
            m_beschrRisikodaten.Add("TarifNr", new[] { "2", "3", "Nummer des Tarifs" });
            m_beschrRisikodaten.Add("Kostenart", new[] { "20", "5", "Kostenart gem. NormRisk, Erläuterung siehe Anlage" });
            // The field is 2 characters wide, while some codes in the description are one letter
            // long.
            m_beschrRisikodaten.Add("Risikoart", new[] { "2", "25", "Risikoart (VA=Vollausschluss, TA=Teilausschluss, LA=Leistungsausschluss, RZ=Risikozuschlag, U=Unterlage, V=Vorlage, aa = ???)" });
            m_beschrRisikodaten.Add("Zuschlag", new[] { "3", "27", "Risikozuschlag in Prozent (3 Stellen)" });
            m_beschrRisikodaten.Add("FormularNummer", new[] { "5", "30", "Formularnummer, falls Fragebogen erforderlich" });
            m_beschrRisikodaten.Add("DiagnoseSL", new[] { "16", "35", "Diagnoseschlüssel gem. NormRisk" });
            m_beschrRisikodaten.Add("Diagnose", new[] { "60", "51", "Diagnose für dieses Risikosegment als Text" });
            // 51 + 60 = 111 ends the risk-data record.
            m_beschrRisikodaten.Add("Satzlaenge", new[] { "", "111", "" });

            #endregion RisikodatenDictionary

            #region DiagnoseDictionary

            // Diagnosis record layout, reusing the person and tariff-number header of the
            // risk-data record.
            m_beschrDiagnose = new Dictionary<string, string[]>();
            m_beschrDiagnose.Add("SatzID", new[] { "1", "1", "dient zur Identifikation dieses Satzes (hier: D)" });
            m_beschrDiagnose.Add("PersonID", new[] { "1", "2", "Zuordnung zur versicherten Person: 1 = 1.VP; 2 = 2.VP; ..." });
            m_beschrDiagnose.Add("TarifNr", new[] { "2", "3", "Nummer des Tarifs" });
            m_beschrDiagnose.Add("DiagnoseSL", new[] { "16", "5", "Diagnoseschlüssel gem. NormRisk" });
            m_beschrDiagnose.Add("DiagnoseText", new[] { "80", "21", "Diagnose bzw. Krankheit als Text" });
            m_beschrDiagnose.Add("FormularNummer", new[] { "5", "101", "Formularnummer, falls Fragebogen erforderlich" });
            // 101 + 5 = 106 ends the diagnosis record.
            m_beschrDiagnose.Add("Satzlaenge", new[] { "", "106", "" });

            #endregion DiagnoseDictionary

            #region MedikamentDictionary

            // Medication record layout: header plus one 40-character name.
            m_beschrMedikament = new Dictionary<string, string[]>();
            m_beschrMedikament.Add("SatzID", new[] { "1", "1", "dient zur Identifikation dieses Satzes (hier: M)" });
            m_beschrMedikament.Add("PersonID", new[] { "1", "2", "Zuordnung zur versicherten Person: 1 = 1.VP; 2 = 2.VP; ..." });
            m_beschrMedikament.Add("Medikament", new[] { "40", "3", "Bezeichnung des Medikaments" });
            // 3 + 40 = 43 ends the record.
            m_beschrMedikament.Add("Satzlaenge", new[] { "", "43", "" });

            #endregion MedikamentDictionary

            #region ArbeitsunfaehigkeitDictionary

            // Incapacity-for-work record layout.
            m_beschrArbeitsunfähigkeit = new Dictionary<string, string[]>();
            m_beschrArbeitsunfähigkeit.Add("SatzID", new[] { "1", "1", "dient zur Identifikation dieses Satzes (hier: U)" });
            m_beschrArbeitsunfähigkeit.Add("PersonID", new[] { "1", "2", "Zuordnung zur versicherten Person: 1 = 1.VP; 2 = 2.VP; ..." });
            m_beschrArbeitsunfähigkeit.Add("AU_Grund", new[] { "80", "3", "Krankheit/Diagnose warum die VP arbeitsunfähig war" });
            // These dates are 6 characters (month and year only), unlike the 8-character dates in
            // the other layouts.
            m_beschrArbeitsunfähigkeit.Add("AU_von", new[] { "6", "83", "Arbeitsunfähigkeit von MMJJJJ" });
            m_beschrArbeitsunfähigkeit.Add("AU_bis", new[] { "6", "89", "Arbeitsunfähigkeit bis MMJJJJ" });
            // 89 + 6 = 95 ends the record.
            m_beschrArbeitsunfähigkeit.Add("Satzlaenge", new[] { "", "95", "" });

            #endregion ArbeitsunfaehigkeitDictionary

            #region VorversicherungDictionary

            // Prior-insurance record layout.
            m_beschrVorversicherung = new Dictionary<string, string[]>();
            m_beschrVorversicherung.Add("SatzID", new[] { "1", "1", "dient zur Identifikation dieses Satzes (hier: V)" });
            m_beschrVorversicherung.Add("PersonID", new[] { "1", "2", "Zuordnung zur versicherten Person: 1 = 1.VP; 2 = 2.VP; ..." });
            // One digit selects one of the five kinds of prior insurance listed in the
            // description.
            m_beschrVorversicherung.Add("Vor_Art", new[] { "1", "3", @"1 = ZALRORIX; 2 = Heilfürsorge; 3 = PKV ohne Beitragsrückstand; 4 = PPV; 5 = PKV mit Beitragsrückstand" });
            m_beschrVorversicherung.Add("Vor_Gesellschaft", new[] { "40", "4", "Versicherungsgesellschaft" });
            m_beschrVorversicherung.Add("Vor_von", new[] { "8", "44", "Vorversicherung von TTMMJJJJ" });
            m_beschrVorversicherung.Add("Vor_bis", new[] { "8", "52", "Vorversicherung bis TTMMJJJJ" });
            // Per its description, a space is allowed here besides V and Z.
            m_beschrVorversicherung.Add("Vor_VollZusatz", new[] { "1", "60", "ist Vorversicherung Voll- oder Zusatzversicherung (V/Z/ )" });
            // 60 + 1 = 61 ends the record.
            m_beschrVorversicherung.Add("Satzlaenge", new[] { "", "61", "" });

            #endregion VorversicherungDictionary
        }

        /// <summary>
        /// Zugriff auf die Antrags-Schnittstelle
        /// </summary>
        public static Dictionary<string, string[]> Antrag
        {
            // Returns the live instance filled by FuelleDictionary, not a copy, so a caller that
            // adds or removes entries changes the layout for every other caller.
            get { return m_beschrAntrag; }
        }

        /// <summary>
        /// Zugriff auf die Bank-Schnittstelle
        /// </summary>
        public static Dictionary<string, string[]> Bank
        {
            // Same instance each time until FuelleDictionary is called again.
            get { return m_beschrBank; }
        }

        /// <summary>
        /// Zugriff auf die Personen-Schnittstelle
        /// </summary>
        public static Dictionary<string, string[]> Person
        {
            // Filled by the static constructor before first access, so it is not null here.
            get { return m_beschrPerson; }
        }

        /// <summary>
        /// Zugriff auf die Personen-Ergänzungs-Schnittstelle
        /// </summary>
        public static Dictionary<string, string[]> PersonErgaenzung
        {
            // Read by the same extension methods as the other layouts.
            get { return m_beschrPersoneErgänzung; }
        }

        /// <summary>
        /// Zugriff auf die Übertragungswerte-Schnittstelle
        /// </summary>
        public static Dictionary<string, string[]> Uebertragungswerte
        {
            // Returns the shared transfer-values dictionary.
            get { return m_beschrÜbertragungswerte; }
        }

        /// <summary>
        /// Zugriff auf die Tarif-Schnittstelle
        /// </summary>
        public static Dictionary<string, string[]> Tarif
        {
            // Returns the shared tariff dictionary.
            get { return m_beschrTarif; }
        }

        /// <summary>
        /// Zugriff auf die Risikodaten-Schnittstelle
        /// </summary>
        public static Dictionary<string, string[]> Risikodaten
        {
            // Returns the shared risk-data dictionary.
            get { return m_beschrRisikodaten; }
        }

        /// <summary>
        /// Zugriff auf die Diagnose-Schnittstelle
        /// </summary>
        public static Dictionary<string, string[]> Diagnose
        {
            // Returns the shared diagnosis dictionary.
            get { return m_beschrDiagnose; }
        }

        /// <summary>
        /// Zugriff auf die Medikamenten-Schnittstelle
        /// </summary>
        public static Dictionary<string, string[]> Medikament
        {
            // Returns the shared medication dictionary.
            get { return m_beschrMedikament; }
        }

        /// <summary>
        /// Zugriff auf die Arbeitsunfaehigkeit-Schnittstelle
        /// </summary>
        public static Dictionary<string, string[]> Arbeitsunfaehigkeit
        {
            // Returns the shared incapacity-for-work dictionary.
            get { return m_beschrArbeitsunfähigkeit; }
        }

        /// <summary>
        /// Zugriff auf die Vorversicherung-Schnittstelle
        /// </summary>
        public static Dictionary<string, string[]> Vorversicherung
        {
            // Returns the shared prior-insurance dictionary.
            get { return m_beschrVorversicherung; }
        }

        /// <summary>
        /// statischer Konstruktor der Schnittstellenbeschreibung zur Initialisierung 
        /// </summary>
        static BT_BeschreibungKVHostSchnittstelle()
        {
            // The runtime runs this once, before the first static member access, so the properties
            // never see unset fields. FuelleDictionary stays public, and a later call builds new
            // dictionaries while earlier references keep the old ones.
            FuelleDictionary();
        }


        #region ErweiterungsMethoden der Klasse BT_BeschreibungKVHostSchnittstelle

        /// <summary>
        /// Methode aus einem Direktory die Länge anch seinem Schlüssel auszulesen
        /// </summary>
        /// <param name="_dictionary">das Direktory aus dem gelesen werden soll</param>
        /// <param name="_schluessel">der Schlüssel bei dem angefangen werden soll</param>
        public static int? GetBytes(this IDictionary<string, string[]> _dictionary, string _schluessel)
        {
            // Scans the entries with an ordinal string comparison instead of an indexed lookup. If
            // no key matches, including a null key, FirstOrDefault yields a default KeyValuePair
            // whose Value is null. A null dictionary makes FirstOrDefault throw
            // ArgumentNullException.
            var entry = _dictionary.FirstOrDefault(_eintrag => _eintrag.Key == _schluessel);
            // Requires at least one element before index 0 is read.
            if (entry.Value != null && entry.Value.Count() >= 1)
            {
                int result;
                // An empty or non-numeric length yields null; for example Satzlaenge, whose length
                // is "", returns null.
                if (!int.TryParse(entry.Value[0], out result))
                    return null;

                // For example, Antrag with key Kennung yields 40.
                return result;
            }
            // A missing key or an empty value array also ends as null.
            return null;
        }


        /// <summary>
        /// Methode aus einem Direktory den Offset anch seinem Schlüssel auszulesen
        /// </summary>
        /// <param name="_dictionary">das Direktory aus dem gelesen werden soll</param>
        /// <param name="_schluessel">der Schlüssel bei dem angefangen werden soll</param>
        public static int? GetOffset(this IDictionary<string, string[]> _dictionary, string _schluessel)
        {
            // Same linear lookup as GetBytes; a missing key leaves Value null.
            var entry = _dictionary.FirstOrDefault(_eintrag => _eintrag.Key == _schluessel);
            // At least two elements are needed because the start position is at index 1.
            if (entry.Value != null && entry.Value.Count() >= 2)
            {
                int result;
                // The 1-based start position is parsed. For Antrag with Satzlaenge this yields
                // 547; an unparsable value gives null.
                if (!int.TryParse(entry.Value[1], out result))
                    return null;

                // For example, Bank with IBAN yields 115.
                return result;
            }
            // Callers must handle null for unknown keys.
            return null;
        }



        /// <summary>
        /// Methode aus einem Direktory das Kommentar auslesen
        /// </summary>
        /// <param name="_dictionary">das Direktory aus dem gelesen werden soll</param>
        /// <param name="_schluessel">der Schlüssel bei dem angefangen werden soll</param>
        public static string GetKommentar(this IDictionary<string, string[]> _dictionary, string _schluessel)
        {
            // Same linear lookup; only the description at index 2 is read.
            var entry = _dictionary.FirstOrDefault(_eintrag => _eintrag.Key == _schluessel);
            // Three elements are needed so that index 2 exists.
            if (entry.Value != null && entry.Value.Count() >= 3)
            {
                // May itself be empty, as for the commission distribution fields in the
                // application layout.
                return entry.Value[2];
            }
            // A missing key gives the same empty string as an entry with no description, so the
            // result cannot tell the two apart.
            return string.Empty;
        }

        #endregion
    }

}
