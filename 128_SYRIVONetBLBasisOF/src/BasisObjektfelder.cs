namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Schüsselkonstanten für die Erfassungsfelder des SYRIVO-Personenobjekt
    /// </summary>
    public static class BT_PersonErfassungsfeld
    {
        //Gruppen
        public const string GruppeKundendaten = "GruppeKundendaten";
        /// <summary>
        /// Each key's value is its identity. Because these are const fields, the strings are copied
        /// into every assembly that uses them at compile time. Changing a value therefore needs
        /// those assemblies rebuilt, or they keep using the old string.
        /// </summary>
        public const string GruppeAnschrift = "GruppeAnschrift";
        public const string GruppeAnschriftEintrag = "GruppeAnschriftEintrag";
        public const string GruppeAnschriftKunde = "GruppeAnschriftKunde";
        public const string GruppeAnschriftEhepartner = "GruppeAnschriftEhepartner";
        public const string GruppeAnschriftArbeitgeber = "GruppeAnschriftArbeitgeber";
        public const string GruppeAnschriftArbeitnehmer = "GruppeAnschriftArbeitnehmer";
        public const string GruppeAnschriftVP = "GruppeAnschriftVP";
        public const string GruppeAnschriftVP2 = "GruppeAnschriftVP2";
        public const string GruppeAnschriftVpBav = "GruppeAnschriftVPBav";
        public const string GruppeAnschriftMvpBav = "GruppeAnschriftMVPBav";
        public const string GruppeAnschriftWunschbestatter = "GruppeAnschriftWunschbestatter";
        public const string GruppeWirtschaftlichBerechtigter = "GruppeWirtschaftlichBerechtigter";

        // Angebotstyp
        public const string Kontaktaufnahme = "Kontaktaufnahme";
        /// <summary>
        /// The button keys are kept next to Kontaktaufnahme. They are ordinary string keys like the
        /// field keys.
        /// </summary>
        public const string ButtonTelefon = "ButtonTelefon";
        public const string ButtonEmail = "ButtonEmail";


        //Personendaten
        public const string Anrede = "Anrede";
        public const string Titel = "Titel";
        /// <summary>
        /// The value here is "AnredeTitel", without the "Zeile" prefix of the member name. Anything
        /// stored or looked up under this key uses the shorter string.
        /// </summary>
        public const string ZeileAnredeTitel = "AnredeTitel";
        public const string Geschlecht = "Geschlecht";
        public const string Vorname = "Vorname";
        public const string Geburtsname = "Geburtsname";
        public const string Geburtsdatum = "Geburtsdatum";
        public const string Geburtsort = "Geburtsort";
        public const string GeburtsortBerechtigter = "GeburtsortBerechtigter";
        public const string Geburtsland = "Geburtsland";
        public const string GeburtslandBerechtigter = "GeburtslandBerechtigter";
        public const string Ausweistyp = "Ausweistyp";
        public const string Ausweisnummer = "Ausweisnummer";
        public const string Brillengestellnummer = "Brillengestellnummer";
        public const string DioptrienLinks = "DioptrienLinks";
        public const string DioptrienRechts = "DioptrienRechts";
        public const string AusweisGueltigBis = "AusweisGueltigBis";
        public const string AusweisBehoerde = "AusweisBehoerde";
        public const string Beruf = "Beruf";
        public const string KvBeruf = "KvBeruf";
        public const string Betriebseintritt = "Betriebseintritt";
        public const string BetrieblicheStellung = "BetrieblicheStellung";
        public const string Berufsstand = "Berufsstand";
        public const string StellungBeruf = "StellungBeruf";
        public const string SelbststaendigSeit = "SelbststaendigSeit";
        public const string BrancheOberbegriff = "BrancheOberbegriff";
        public const string BrancheSpeziell = "BrancheSpeziell";
        public const string BrancheSonstige = "BrancheSonstige";
        public const string Verwandtschaftsgrad = "Verwandtschaftsgrad";
        public const string sonstigeBeziehung = "sonstigeBeziehung";

        #region Neue Felder für Lv neu
        /// <summary>
        /// Familienstand is an ordinary key of the person field set. The surrounding region has no
        /// effect on the compiled constant.
        /// </summary>
        public const string Familienstand = "Familienstand";
        #endregion

        public const string Nachname = "Nachname";
        public const string NameFirma = "NameFirma";
        //Adresse
        public const string ZeileStrasseHausnummer = "StrasseHausnummer";
        public const string Strasse = "Strasse";
        public const string Hausnummer = "Hausnummer";
        /// <summary>
        /// This key holds "PlzOrt", which is a different string from "LandPlzOrt" on the next line.
        /// The two never match each other in a lookup.
        /// </summary>
        public const string ZeilePlzOrt = "PlzOrt";
        public const string ZeileLandPlzOrt = "LandPlzOrt";
        public const string Laenderkuerzel = "Laenderkuerzel";
        public const string PLZ = "PLZ";
        public const string Ort = "Ort";
        //Kontaktmöglichkeiten
        public const string Telefon = "Telefon";
        public const string Mobil = "Mobil";
        public const string Telefax = "Telefax";
        /// <summary>
        /// The trailing digit is part of the key string. Each telephone row is therefore a separate
        /// field and not an index into a list.
        /// </summary>
        public const string ZeileTelefontypnummer1 = "ZeileTelefontypnummer1";
        public const string ZeileTelefontypnummer2 = "ZeileTelefontypnummer2";
        public const string Auswahl = "Auswahl";
        public const string EMail = "EMail";
        public const string Homepage = "Homepage";
        public const string Staatsangehoerigkeit = "Staatsangehoerigkeit";

        // Staatsangehörigkeit des Berechtigten
        public const string StaatsangehoerigkeitdesBerechtigters = "StaatsangehoerigkeitdesBerechtigters";

        public const string SonstigeStaatsangehoerigkeit = "SonstigeStaatsangehoerigkeit";
        public const string SonstigeStaatsangehoerigkeitCombobox = "SonstigeStaatsangehoerigkeitCombobox";
        public const string SteuerID = "SteuerID";
        public const string Steuernummer = "Steuernummer";
        /// <summary>
        /// Member name and value are identical here, so renaming the member without changing the
        /// string keeps existing data reachable.
        /// </summary>
        public const string KundeNuernberger = "KundeNuernberger";
        public const string VertragNrNuernberger = "VertragNrNuernberger";
        public const string KundeRaldator = "KundeRaldator";
        public const string VertragNrRaldator = "VertragNrRaldator";

        // Durch Provisiongsabgabe des Vermittlers zur VN
        public const string VNisVP = "VNisVP";

        public const string Anbieterwechsel = "Anbieterwechsel";
        public const string NameDesAlterenAnbieters = "NameDesAlterenAnbieters";
        public const string AlteVertragsnummer = "AlteVertragsnummer";
        public const string HatKuendigungsschreiben = "HatKuendigungsschreiben";
        public const string Gruppenvertragspartner = "Gruppenvertragspartner";
        public const string GruppenvertragspartnerSonstige = "GruppenvertragspartnerSonstige";

        /// <summary>
        /// This key and its "Sonstige" variant below are separate strings, so each is stored and
        /// queried on its own.
        /// </summary>
        public const string Gruppenvertragsnummer = "Gruppenvertragsnummer";
        public const string SonstigeGruppenvertragsnummer = "SonstigeGruppenvertragsnummer";

        public const string GruppenvertragMitgliedsnummer = "GruppenvertragMitgliedsnummer";
        public const string GruppenvertragspartnerBeziehung = "GruppenvertragspartnerBeziehung";
        public const string AuszahlungskontoIdentischJN = "AuszahlungskontoIdentischJN";

        // Arbeitgeber
        public const string ArbeitgeberName = "ArbeitgeberName";
        public const string ArbeitgeberAbteilung = "ArbeitgeberAbteilung";
        public const string ArbeitgeberAnsprechpartner = "ArbeitgeberAnsprechpartner";
        public const string FunktionDesAnsprechpartners = "FunktionDesAnsprechpartners";
        public const string ArbeitgeberRechtsform = "ArbeitgeberRechtsform";
        public const string ArbeitgeberGruendungsdatum = "ArbeitgeberGruendungsdatum";

        // Arbeitnehmer
        public const string Versicherungsnehmer = "Versicherungsnehmer";
        public const string zustaendigesFinanzamt = "zustaendigesFinanzamt";
        public const string Sozialversicherungsnummer = "Sozialversicherungsnummer";
        public const string Personalnummer = "Personalnummer";
        public const string AusschliesslichBezuegealsBeamter = "AusschliesslichBezuegealsBeamter";

        // Ersatzleistung
        public const string Ersatzleistung = "Ersatzleistung";
        /// <summary>
        /// The group key is distinct from the Von and Bis keys that follow. The group and its two
        /// date fields each need their own entry.
        /// </summary>
        public const string GruppeErsatzleistungVonBis = "GruppeErsatzleistungVonBis";
        public const string ErsatzleistungVon = "ErsatzleistungVon";
        public const string ErsatzleistungBis = "ErsatzleistungBis";

        // EU Rente Landwirt
        public const string EuRenteLandwirt = "EuRenteLandwirt";
        /// <summary>
        /// This follows the same pattern as the Ersatzleistung range: one group key plus separate
        /// Von and Bis keys.
        /// </summary>
        public const string GruppeEuRenteLandwirtVonBis = "GruppeEuRenteLandwirtVonBis";
        public const string EuRenteLandwirtVon = "EuRenteLandwirtVon";
        public const string EuRenteLandwirtBis = "EuRenteLandwirtBis";

        // Ausländische Einnahme
        public const string HatAuslaendischeEinnahme = "HatAuslaendischeEinnahme";
        public const string AuslaendischeEinnahme = "AuslaendischeEinnahme";
        /// <summary>
        /// There is one group key for the range. The currency key below belongs to the same topic
        /// but is a separate field.
        /// </summary>
        public const string GruppeAuslaendischeEinnahmeVonBis = "GruppeAuslaendischeEinnahmeVonBis";
        public const string AuslaendischeEinnahmeVon = "AuslaendischeEinnahmeVon";
        public const string AuslaendischeEinnahmeBis = "AuslaendischeEinnahmeBis";
        public const string AuslaendischeEinnahmeWaehrung = "AuslaendischeEinnahmeWaehrung";

        public const string LandForstwirtschaft = "LandForstwirtschaft";

        // EU Rente
        public const string EuRente = "EuRente";
        public const string GruppeEuRenteVonBis = "GruppeEuRenteVonBis";
        public const string EuRenteVon = "EuRenteVon";
        public const string EuRenteBis = "EuRenteBis";
        /// <summary>
        /// This key is listed under EU Rente, but its value starts with "EuRenteLandwirt", so a
        /// search by prefix also finds it among the Landwirt keys.
        /// </summary>
        public const string EuRenteLandwirtMitgliedsnummerderAlterskasse = "EuRenteLandwirtMitgliedsnummerderAlterskasse";

        // Kindergeld
        public const string zustaendigeFamilienkasse = "zustaendigeFamilienkasse";
        public const string AlterKinder = "AlterKinder";
        public const string Kinder = "Kinder";
        public const string Kindergeldnummer = "Kindergeldnummer";
        public const string KindergeldanspruchszeitVon = "KindergeldanspruchszeitVon";
        public const string KindergeldanspruchszeitBis = "KindergeldanspruchszeitBis";

        /// <summary>
        /// Long, fully spelled-out values keep these e-mail keys from colliding with the plain
        /// EMail key.
        /// </summary>
        public const string EmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG = "EmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG";
        public const string EmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG = "EmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG";

        public const string EmailAdresseEmpfaengerKundeAngebotVerschluesselnSenden = "EmailAdresseEmpfaengerKundeAngebotVerschluesselnSenden";
        public const string EmailAdresseAbsenderVermittlerAngebotVerschluesselnSenden = "EmailAdresseAbsenderVermittlerAngebotVerschluesselnSenden";
        public const string EmailAdresseCcAngebotVerschluesselnSenden = "EmailAdresseCcAngebotVerschluesselnSenden";

        public const string PartnerID = "PartnerID";

        // Fragen für Ausländische Personen
        public const string InDeutschlandSeit = "InDeutschlandSeit";
        public const string HatAufenthaltsgenehmigung = "HatAufenthaltsgenehmigung";
        public const string GueltigkeitDerArbeitsgenehmigung = "GueltigkeitDerArbeitsgenehmigung";
        public const string ArbeitsgenehmigungGueltigBis = "ArbeitsgenehmigungGueltigBis";
        /// <summary>
        /// This key and DauerDesAufenthalts and DauerDesAufenthaltsLeben further down are three
        /// different strings. Each names its own field.
        /// </summary>
        public const string LangeDesAufenthalts = "LangeDesAufenthalts";

        // Zusatzfragen zum Beruf für Ausländische Personen
        public const string DauerDesAufenthalts = "DauerDesAufenthalts";
        public const string ErlernterBeruf = "ErlernterBeruf";
        public const string HatGewerbeanmeldung = "HatGewerbeanmeldung";
        public const string GewerbeanmeldungSeit = "GewerbeanmeldungSeit";
        public const string AusuebungDerTaetigkeit = "AusuebungDerTaetigkeit";
        public const string WeiterfuehrungDesBetriebs = "WeiterfuehrungDesBetriebs";
        public const string AnzahlderMitarbeiter = "AnzahlderMitarbeiter";
        public const string ZeileTaetigkeit = "ZeileTaetigkeit";
        public const string InDenGeschaeftsraeumen = "InDenGeschaeftsraeumen";
        public const string ImAussendienst = "ImAussendienst";
        public const string EinkuenfteImLetztenJahr = "EinkuenfteImLetztenJahr";
        public const string ErwartetesEinkommen = "ErwartetesEinkommen";

        // Sterbegeldberechtigt
        public const string ZeileAnredeTitelSterbegeldberechtigt = "ZeileAnredeTitelSterbegeldberechtigt";
        public const string VornameSterbegeldberechtigt = "VornameSterbegeldberechtigt";
        public const string GeburtsdatumSterbegeldberechtigt = "GeburtsdatumSterbegeldberechtigt";
        public const string NachnameSterbegeldberechtigt = "NachnameSterbegeldberechtigt";
        public const string ZeileStrasseHausnummerSterbegeldberechtigt = "ZeileStrasseHausnummerSterbegeldberechtigt";
        public const string ZeileLandPlzOrtSterbegeldberechtigt = "ZeileLandPlzOrtSterbegeldberechtigt";

        // Krankenversicherung
        public const string IstErziehungsberechtigt = "IstErziehungsberechtigt";
        public const string TypderKrankenversicherung = "TypderKrankenversicherung";
        public const string GesetzlicheKrankenkasse = "GesetzlicheKrankenkasse";
        public const string PrivateKrankenkasse = "PrivateKrankenkasse";
        public const string KvVersichertdatumSeit = "KvVersichertdatumSeit";
        public const string NamedesMitglieds = "NamedesMitglieds";

        // Steuerpflicht
        public const string UeberschriftJahresEinkommenNetto = "UeberschriftJahresEinkommenNetto";
        public const string JahresNettoEinkommenLaufendesJahr = "JahresNettoEinkommenLaufendesJahr";
        public const string JahresNettoEinkommenVorjahr = "JahresNettoEinkommenVorjahr";
        public const string JahresNettoEinkommenVorVorjahr = "JahresNettoEinkommenVorVorjahr";

        public const string SteuerpflichtInDeutschland = "SteuerpflichtInDeutschland";
        public const string AngabeSteuerpflichtInAusland = "AngabeSteuerpflichtInAusland";

        // Arbeitsunfähigkeitszeitraum
        public const string BestehtOderBestandEineAu = "BestehtOderBestandEineAu";
        /// <summary>
        /// The value keeps its "Zeile" prefix, unlike the address row keys.
        /// </summary>
        public const string ZeileArbeitsunfaehigkeitZeitraum = "ZeileArbeitsunfaehigkeitZeitraum";
        public const string ArbeitsunfaehigkeitVon = "ArbeitsunfaehigkeitVon";
        public const string ArbeitsunfaehigkeitBis = "ArbeitsunfaehigkeitBis";
        public const string DiagnosefuerAu = "DiagnosefuerAu";

        // Expander für TG 6
        public const string ExpanderTG6 = "ExpanderTG6";

        // Kontaktaufnahme / Elektronische Mail
        public const string Mitteilung = "Mitteilung";
        public const string Datenschutz = "Datenschutz";
        public const string DatenschutzErklaerung = "DatenschutzErklaerung";
        public const string EMailWiederholen = "EMailWiederholen";

        public const string TypDerArbeitsgenehmigung = "TypDerArbeitsgenehmigung";
        /// <summary>
        /// This key is distinct from DauerDesAufenthalts, so the two can hold different values for
        /// the same person.
        /// </summary>
        public const string DauerDesAufenthaltsLeben = "DauerDesAufenthaltsLeben";

        // Steueransässigkeit
        public const string StaatderSteueransaessigkeit = "StaatderSteueransaessigkeit";
        public const string SteuernummerImAusland = "SteuernummerImAusland";
        public const string WeitererStaatderSteueransaessigkeit = "WeitererStaatderSteueransaessigkeit";
        /// <summary>
        /// The unsuffixed set and the sets numbered 1 to 3 are separate keys that each describe one
        /// tax-residence entry. The suffix is part of the string, and entries are not derived from
        /// a count.
        /// </summary>
        public const string StaatderSteueransaessigkeit1 = "StaatderSteueransaessigkeit1";
        public const string SteuernummerImAusland1 = "SteuernummerImAusland1";
        public const string WeitererStaatderSteueransaessigkeit1 = "WeitererStaatderSteueransaessigkeit1";
        public const string StaatderSteueransaessigkeit2 = "StaatderSteueransaessigkeit2";
        public const string SteuernummerImAusland2 = "SteuernummerImAusland2";
        public const string WeitererStaatderSteueransaessigkeit2 = "WeitererStaatderSteueransaessigkeit2";
        public const string StaatderSteueransaessigkeit3 = "StaatderSteueransaessigkeit3";
        public const string SteuernummerImAusland3 = "SteuernummerImAusland3";
        public const string WeitererStaatderSteueransaessigkeit3 = "WeitererStaatderSteueransaessigkeit3";
        /// <summary>
        /// This is a hint key separate from the numbered entries. It does not carry a digit.
        /// </summary>
        public const string HinweisWeitererStaatderSteueransaessigkeit = "HinweisWeitererStaatderSteueransaessigkeit";

        // Mittelherkuft
        public const string MittelherkuftZweckDesVertragsabschlusses = "MittelherkuftZweckDesVertragsabschlusses";
        public const string MittelherkuftGrundDerVertragskonstellation = "MittelherkuftGrundDerVertragskonstellation";
        public const string MittelherkuftWeitereVersicherungen = "MittelherkuftWeitereVersicherungen";
        public const string MittelherkuftHaushaltsBudget = "MittelherkuftHaushaltsBudget";
        public const string MittelherkuftArbeitgeber = "MittelherkuftArbeitgeber";
        public const string MittelherkuftEintrittsdatum = "MittelherkuftEintrittsdatum";
        public const string MittelherkuftAngabenZumUnternehmen = "MittelherkuftAngabenZumUnternehmen";
        public const string MittelherkuftAngabenZurTaetigkeit = "MittelherkuftAngabenZurTaetigkeit";
        public const string MittelherkuftFirmenumsatzLaufendesJahr = "MittelherkuftFirmenumsatzLaufendesJahr";
        public const string MittelherkuftFirmenumsatzLetztesJahr = "MittelherkuftFirmenumsatzLetztesJahr";
        public const string MittelherkuftFirmenumsatzVorletztesJahr = "MittelherkuftFirmenumsatzVorletztesJahr";
        public const string MittelherkuftGruendungsdatum = "MittelherkuftGruendungsdatum";
        public const string MittelherkuftAnzahlDerMitarbeiter = "MittelherkuftAnzahlDerMitarbeiter";
    }

    /// <summary>
    /// Vergleichsoperationen für According
    /// </summary>
    public enum BT_Vergleich 
    { 
        /// <summary>
        /// Alle Namen, die gleich dem Suchstring sind, als Treffer melden
        /// </summary>
        Gleich, 

        /// <summary>
        /// Alle Namen, die ungleich dem Suchstring sind, als Treffer melden
        /// </summary>
        Ungleich, 

        /// <summary>
        /// Alle Namen, die größer als der Suchstring sind, als Treffer melden
        /// </summary>
        Groesser, 

        /// <summary>
        /// Alle Namen, die kleiner als der Suchstring sind, als Treffer melden
        /// </summary>
        Kleiner, 

        /// <summary>
        /// Alle Namen, die größer gleich dem Suchstring sind, als Treffer melden
        /// </summary>
        GroeserGleich, 

        /// <summary>
        /// Alle Namen, die kleiner gleich dem Suchstring sind, als Treffer melden
        /// </summary>
        KleinerGleich,
        GleichNichtBefuellt,
        OderL,
        Enthaelt = 8,
        Ist,
        UngleichGesamt,
        UngleichStr,
    };

    /// <summary>
    /// Verknüpfungsoperationen für According
    /// </summary>
    public enum BT_Verknuepfung 
    { 
        /// <summary>
        /// Und-Verknüpfung ist für die Datengruppe zutreffend
        /// </summary>
        Und, 

        /// <summary>
        /// Oder-Verknüpfung ist für die Datengruppe zutreffend
        /// </summary>
        Oder 
    };

    /// <summary>
    /// Zugriffsarten für das SYRIVO-Objektfeld
    /// </summary>
    public enum BT_Zugriff 
    { 
        /// <summary>
        /// Das Objektfeld existiert und enthält einen Wert-Zugriff
        /// </summary>
        Wert, 

        /// <summary>
        /// Das Objektfeld existiert und enthält ein Kennzeichen
        /// </summary>
        Kennzeichen, 

        /// <summary>
        /// Das Objektfeld existiert und enthält eine Auswahlliste
        /// </summary>
        AuswahlListe, 

        /// <summary>
        /// Das Objektfeld existiert und ist ein nicht editierbarer Anzeigetext
        /// </summary>
        AnzeigeText, 

        /// <summary>
        /// Das Objektfeld existiert und muß anzeigbar sein
        /// </summary>
        PflichtFeld, 

        /// <summary>
        /// Das Objektfeld existiert und enthält die obere Abfragegrenze bei Datumsfeldern
        /// </summary>
        Max, 

        /// <summary>
        /// Das Objektfeld existiert und enthält die untere Abfragegrenze bei Datumsfeldern
        /// </summary>
        Min, 

        /// <summary>
        /// Das Objektfeld existiert und teilt mit, ob nach dem letzten Sichern das Feld upgedatet worden ist
        /// </summary>
        UpdateNoetig, 

        /// <summary>
        /// Das Objektfeld existiert und enthält die Fehlertextformatierung
        /// </summary>
        MaxFehlerText,
        bInfoKennzeichen,
        bVisible,
        Unsichtbarmachen,
        Oberflaeche,
        ZweiterPartner,
        AENDERN,
        Methode,
        Regelbasiert,
        // Appended for the bAV front end (093).
        Delegateaufruf,
        Dynamik_SichtbarUndPflichtfeld,
        Get,
        Kennzeichen_Schreibgeschuetzt,
        Schreibschutz,
        Set,
        Setter,
        Sichtbarkeit,
        UI = 25,
    };

    /// <summary>
    /// Schlüsselkonstanten für die Erfassungsfelder des SYRIVO-Vermittlerobjektes
    /// </summary>
    public static class BT_VermittlerErfassungsfeldSchluessel 
    {
        /// <summary>
        /// Gruppe Vermittler
        /// </summary>
        public const string GruppeVermittler = "GruppeVermittler";

        /// <summary>
        /// Gruppe Vermittler Adresse
        /// </summary>
        public const string GruppeVermittlerAdresse = "GruppeVermittlerAdresse";

        /// <summary>
        /// Auswahlliste Agentur
        /// </summary>
        public const string AgenturListe = "AgenturListe";

        /// <summary>
        /// Rechtform des Vermittlers
        /// </summary>
        public const string RechtsForm = "RechtsForm";

        /// <summary>
        /// Anrede Schlüssel
        /// </summary>
        public const string Anrede = "Anrede";

        /// <summary>
        /// Schlüssel für Titel
        /// </summary>
        public const string Titel = "Titel";

        /// <summary>
        /// Vorname
        /// </summary>
        public const string Vorname = "Vorname";

        /// <summary>
        /// Name
        /// </summary>
        public const string Name = "Name";

        /// <summary>
        /// NameZusatz1
        /// </summary>
        public const string NameZusatz1 = "NameZusatz1";

        /// <summary>
        /// NameZusatz2
        /// </summary>
        public const string NameZusatz2 = "NameZusatz2";
        
        /// <summary>
        /// Weitere Angaben zum Vermittler, wie z.B. Vertrieb
        /// </summary>
        public const string VermittlerAnsprechpartner = "VermittlerAnsprechpartner";

        /// <summary>
        /// Firma
        /// </summary>
        public const string Firmenname = "Firmenname";

        /// <summary>
        /// Straße
        /// </summary>
        public const string Strasse = "Strasse";

        /// <summary>
        /// Hausnummer
        /// </summary>
        public const string Hausnummer = "Hausnummer";

        /// <summary>
        /// Kurzbezeichnung des Landes
        /// </summary>
        public const string Laenderkuerzel = "Laenderkuerzel";

        /// <summary>
        /// PLZ
        /// </summary>
        public const string PLZ = "PLZ";

        /// <summary>
        /// Ort
        /// </summary>
        public const string Ort = "Ort";

        /// <summary>
        /// Telefon
        /// </summary>
        public const string Telefon = "Telefon";

        /// <summary>
        /// Mobil
        /// </summary>
        public const string Mobil = "Mobil";

        /// <summary>
        /// Fax
        /// </summary>
        public const string Fax = "Fax";

        /// <summary>
        /// Email
        /// </summary>
        public const string Email = "Email";

        /// <summary>
        /// Datengruppe für Agenturdaten
        /// </summary>
        public const string GruppeAgenturDaten = "GruppeAgenturDaten";

        /// <summary>
        /// Agenturnummern mit allen Rollen zum Vermittler
        /// </summary>
        public const string Agenturnummern = "Agenturnummern";

        /// <summary>
        /// Agenturnummer Abschlußrolle
        /// </summary>
        public const string Abschluss = "Abschluss";

        /// <summary>
        /// Agenturnummer Inkassorolle
        /// </summary>
        public const string Inkasso = "Inkasso";

        /// <summary>
        /// Agenturnummer Betreuungsrolle
        /// </summary>
        public const string Betreuung = "Betreuung";

        /// <summary>
        /// Agenturnummer Auswerterrolle
        /// </summary>
        public const string Auswerter = "Auswerter";

        /// <summary>
        /// Agenturnummer Verkäuferrolle
        /// </summary>
        public const string Verkaeufer = "Verkaeufer";

        /// <summary>
        /// Benutzerkennung als Userkurzform
        /// </summary>
        public const string Benutzerkennung = "Benutzerkennung";

        /// <summary>
        /// Statusangabe des Vermittlers
        /// </summary>
        public const string VermittlerStatus = "VermittlerStatus";

        /// <summary>
        /// Eigene Agentur
        /// </summary>
        public const string EigeneAgentur = "EigeneAgentur";

        /// <summary>
        /// The group key is kept apart from the numbered entries below.
        /// </summary>
        public const string GruppeAbweichendeProvisionsverteiler = "GruppeAbweichendeProvisionsverteiler";

        /// <summary>
        /// The digit at the end is part of each key string. The numbers are labels rather than a
        /// continuous index, so these keys must not be produced by looping over a range.
        /// </summary>
        public const string AbweichendeProvisionsverteiler0 = "AbweichendeProvisionsverteiler0";

        public const string AbweichendeProvisionsverteiler2 = "AbweichendeProvisionsverteiler2";

        public const string AbweichendeProvisionsverteiler3 = "AbweichendeProvisionsverteiler3";

        public const string AbweichendeProvisionsverteiler4 = "AbweichendeProvisionsverteiler4";

        public const string AbweichendeProvisionsverteiler5 = "AbweichendeProvisionsverteiler5";

        public const string AbweichendeProvisionsverteiler6 = "AbweichendeProvisionsverteiler6";

        public const string AbweichendeProvisionsverteiler8 = "AbweichendeProvisionsverteiler8";

        public const string AbweichendeProvisionsverteiler9 = "AbweichendeProvisionsverteiler9";

        /// <summary>
        /// Gruppe Sonstiges
        /// </summary>
        public const string GruppeSonstiges = "GruppeSonstiges";

        /// <summary>
        /// Pfad und Name der Firmenlogodatei
        /// </summary>
        public const string Firmenlogo = "Firmenlogo";

        /// <summary>
        /// Gruppe Kooperationspartner
        /// </summary>
        public const string GruppeKooperation = "GruppeKooperation";

        /// <summary>
        /// Erster Kooperationspartner
        /// </summary>
        public const string VermittlerKooperatorName1 = "VermittlerKooperatorName1";

        /// <summary>
        /// Adresse des ersten Kooperationspartners
        /// </summary>
        public const string VermittlerKooperator1AdresseZeile = "VermittlerKooperator1AdresseZeile";

        /// <summary>
        /// Straße
        /// </summary>
        public const string VermittlerKooperatorStrasse = "VermittlerKooperatorAdresse";

        /// <summary>
        /// Hausnummer
        /// </summary>
        public const string VermittlerKooperatorHausnummer = "VermittlerKooperatorHausnummer";

        /// <summary>
        /// Ortszeile des ersten Kooperationspartners
        /// </summary>
        public const string VermittlerKooperator1OrtZeile = "VermittlerKooperator1OrtZeile";

        /// <summary>
        /// PLZ
        /// </summary>
        public const string VermittlerKooperatorPlz = "VermittlerKooperatorPlz";

        /// <summary>
        /// Ort
        /// </summary>
        public const string VermittlerKooperatorOrt = "VermittlerKooperatorOrt";

        /// <summary>
        /// Zweiter Kooperationspartner
        /// </summary>
        public const string VermittlerKooperatorName2 = "VermittlerKooperatorName2";

        /// <summary>
        /// Adresse des Zweiten Kooperationspartners
        /// </summary>
        public const string VermittlerKooperator2AdresseZeile = "VermittlerKooperator2AdresseZeile";

        /// <summary>
        /// Ortszeile des zweiten Kooperationspartners
        /// </summary>
        public const string VermittlerKooperator2OrtZeile = "VermittlerKooperator2OrtZeile";

        /// <summary>
        /// Zusatzfelder für Antrag für BL TG 6
        /// </summary>
        public const string GruppeAntragsbegleitschein = "GruppeAntragsbegleitschein";

        /// <summary>
        /// Felder für Antrag für BL TG 6
        /// Direktion
        /// </summary>


        public const string VermittlerFGNameDirektion = "VermittlerFGNameDirektion";

        /// <summary>
        /// Felder für Antrag für BL TG 6
        /// Direktion
        /// </summary>
        public const string VermittlerFGDirektionGPNummer = "VermittlerFGDirektionGPNummer";

        /// <summary>
        /// Felder für Antrag für BL TG 6
        /// Direktion
        /// </summary>
        public const string VermittlerFGDirektionProvisionssatz = "VermittlerFGDirektionProvisionssatz";

        /// <summary>
        /// Felder für Antrag für BL TG 6
        /// Organisationsleiter
        /// </summary>
        public const string VermittlerFGNameOrganisationsleiter = "VermittlerFGNameOrganisationsleiter";

        /// <summary>
        /// Felder für Antrag für BL TG 6
        /// Organisationsleiter
        /// </summary>
        public const string VermittlerFGOrganisationsleiterGPNummer = "VermittlerFGOrganisationsleiterGPNummer";

        /// <summary>
        /// Felder für Antrag für BL TG 6
        /// Organisationsleiter
        /// </summary>
        public const string VermittlerFGOrganisationsleiterProvisionssatz = "VermittlerFGOrganisationsleiterProvisionssatz";

        /// <summary>
        /// Felder für Antrag für BL TG 6
        /// Finanzkaufmann
        /// </summary>
        public const string VermittlerFGNameFinanzkaufmann = "VermittlerFGNameFinanzkaufmann";

        /// <summary>
        /// Felder für Antrag für BL TG 6
        /// Finanzkaufmann
        /// </summary>
        public const string VermittlerFGFinanzkaufmannGPNummer = "VermittlerFGFinanzkaufmannGPNummer";

        /// <summary>
        /// Felder für Antrag für BL TG 6
        /// Finanzkaufmann
        /// </summary>
        public const string VermittlerFGFinanzkaufmannProvisionssatz = "VermittlerFGFinanzkaufmannProvisionssatz";
    }

    /// <summary>
    /// Schlüsselstrings für die EFI-Extra-Erfassungsfelder in der Beratung
    /// </summary>
    public static class BeratungEfiSchluessel
    {
        /// <summary>
        /// These keys share values with nothing in the person or intermediary classes. Their
        /// strings can still collide with other keys only if a caller mixes the sets in one lookup.
        /// </summary>
        public const string GruppeZusatzfragen = "GruppeZusatzfragen";
        public const string InteresseLeben = "InteresseLeben";
        public const string InteresseKranken = "InteresseKranken";
        public const string InteresseSchaden = "InteresseSchaden";
        /// <summary>
        /// "Interesse" is also the prefix of the three area keys above and of InteresseText. A
        /// comparison by prefix or by ordering with BT_Vergleich would include them.
        /// </summary>
        public const string Interesse = "Interesse";
        public const string InteresseText = "InteresseText";
        public const string Folgetermin = "Folgetermin";
        public const string WeitereGespraechTeilnehmer = "WeitereGespraechTeilnehmer";
        /// <summary>
        /// The conversation duration is stored as two separate keys rather than one range group.
        /// Von and Bis are each stored and checked on their own.
        /// </summary>
        public const string DauerGespraechVon = "DauerGespraechVon";
        public const string DauerGespraechBis = "DauerGespraechBis";
    }
}
