namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_WertkontoRechner
    {
        internal static partial class BT_BeratungsbogenArbeitgeberEfiPool
        {
            #region Technische Schlüssel

            /// <summary>
            /// Beratungsprotokoll eingereicht
            /// </summary>
            internal const string BERATUNGSPROTOKOLL_EINGEREICHT = "beratungsprotokollEingereicht";

            /// <summary>
            /// Antwort ist vorhanden
            /// </summary>
            internal const string AWE_BBVORHANDEN = "vorhanden";
            /// <summary>
            /// Antwort ist nicht vorhanden
            /// </summary>
            internal const string AWE_BBNICHTVORHANDEN = "nichtVorhanden";

            // Beratungsgespräch zwischen StB und AG
            /// <summary>
            /// technischer Schlüssel für den Namen des Gesprächsteilnehmers beim AG
            /// </summary>
            internal const string NAME_GESPAECHSTEILNEHMER = "name";

            /// <summary>
            /// technischer Schlüssel für den Vornamen des Gesprächsteilnehmers beim AG
            /// </summary>
            internal const string VORNAME = "vorname";

            /// <summary>
            /// technischer Schlüssel für die Funktion des Gesprächsteilnehmers beim AG
            /// </summary>
            internal const string FUNKTION = "funktion";

            /// <summary>
            /// technischer Schlüssel für den Namen des weiteren Gesprächsteilnehmers beim AG
            /// </summary>
            internal const string WEITERE_GESPRAECHSTEILNEHMER1 = "weitereGespraechsteilnehmer1";

            /// <summary>
            /// technischer Schlüssel für den Namen des weiteren Gesprächsteilnehmers beim AG
            /// </summary>
            internal const string WEITERE_GESPRAECHSTEILNEHMER2 = "weitereGespraechsteilnehmer2";

            /// <summary>
            /// technischer Schlüssel für die Frage ob der Kunde ein umfassendes Beratungsgespräch benötigt
            /// </summary>
            internal const string DETAILIERTE_BERATUNG = "KundeBenoetigtUmfassendeBeratung";

            /// <summary>
            /// technischer Schlüssel für die Frage ob der Kunde auf die Beratung verzichted da er sich genügend Kenntnisse durch seine Berufserfahrung angeignet hat
            /// </summary>
            internal const string VERTRAUT_BERUFSERFAHRUNG = "KundeVertrautAufgrundBerufserfahrung";

            /// <summary>
            /// technischer Schlüssel für die Frage ob der Kunde sich bereits durhc Spezialisten aufklären lassen hat
            /// </summary>
            internal const string AUFGEKLAERT_DURCH_SPEZIALISTEN = "KundeBereitsDurchSpezialistenAufgeklaert";

            /// <summary>
            /// technischer Schlüssel für den Namen des Spezialisten der den Kunden aufgeklärt hat
            /// </summary>
            internal const string NAME_SPEZIALIST = "KundeAufgeklaertFallsJaDurch";

            /// <summary>
            /// technischer Schlüssel für das Datum des Aufklärungsgesprächs zwischen spezialisten und des Kunden
            /// </summary>
            internal const string BERATUNGSDATUM = "KundeAufgeklaertAm";

            /// <summary>
            /// technischer Schlüssel für die Info: welche Info des Arbeitgebers wurden in das Beratungsgespräch mit ein bezogen
            /// </summary>
            internal const string EINBEZ_INFORMATIONEN = "KundeBeratungVerwendeteInformationen";

            /// <summary>
            /// EMail
            /// </summary>
            internal const string EMAIL = "EMail";

            /// <summary>
            /// Branche
            /// </summary>
            internal const string BRANCHE = "Branche";

            /// <summary>
            /// Gründungsdatum
            /// </summary>
            internal const string GRUENDUNGSDATUM = "Gruendungsdatum";

            /// <summary>
            /// Ansprechpartner
            /// </summary>
            internal const string ANSPRECHPARTNER = "Ansprechpartner";

            /// <summary>
            /// Funktion des Ansprechpartners
            /// </summary>
            internal const string ANSPRECHPARTNER_FUNKTION = "FunktionAnsprechpartner";

            /// <summary>
            /// Betriebsrat
            /// </summary>
            internal const string BETRIEBSRAT = "Betriebsrat";

            /// <summary>
            /// bestehende Tarifbindung
            /// </summary>
            internal const string BESTEHENDE_TARIFBINDUNG = "bestehendeTarifbindung";

            /// <summary>
            /// Mindestlohn
            /// </summary>
            internal const string MINDESTLOHN = "mindestlohn";

            /// <summary>
            /// Anzahl, Haupterwerb
            /// </summary>
            internal const string ANZAHL_HAUPTERWERB = "anzahlHaupterwerb";

            /// <summary>
            /// Anzahl, über Beitragsbemessungsgrenze GRV
            /// </summary>
            internal const string ANZAHL_UEBER_BBG_GRV = "anzahlUeberBBGGRV";

            /// <summary>
            /// Anzahl, Familienangehörige
            /// </summary>
            internal const string ANZAHL_FAMILIENANGEHOERIGE = "anzahlFamilienangehoerige";

            /// <summary>
            /// Anzahl, Geschaeftsfuehrer
            /// </summary>
            internal const string ANZAHL_GESCHAEFTSFUEHRER = "anzahlGeschaeftsfuehrer";

            /// <summary>
            /// Anzahl, Sonstige AN
            /// </summary>
            internal const string ANZAHL_SONSTIGE_ARBEITNEHMER = "anzahlSonstigeArbeitnehmer";

            /// <summary>
            /// VWL inkl. AG, mtl. EUR
            /// </summary>
            internal const string VWL_AGBEITRAG = "vwlAGBeitrag";

            /// <summary>
            /// Arbeitgeberbeitrag für Azubis
            /// </summary>
            internal const string ARBEITGEBERBEITRAG_AZUBIS = "arbeitgeberbetragAzubis";

            /// <summary>
            /// eingeschaetzte Fluktuationsrate
            /// </summary>
            internal const string FLUKTUATIONSRATE = "fluktuationsrate";

            /// <summary>
            /// keine Sonderzahlung
            /// </summary>
            internal const string SONDERZAHLUNG_KEINE = "sonderzahlungKeine";

            /// <summary>
            /// Urlaubsgeld
            /// </summary>
            internal const string SONDERZAHLUNG_URLAUBSGELD = "sonderzahlungUrlaubsgeld";

            /// <summary>
            /// Weihnachtsgeld
            /// </summary>
            internal const string SONDERZAHLUNG_WEIHNACHTSGELD = "sonderzahlungWeihnachtsgeld";

            /// <summary>
            /// Tantiemen
            /// </summary>
            internal const string SONDERZAHLUNG_TANTIEMEN = "sonderzahlungTantiemen";

            /// <summary>
            /// bestehende BAV
            /// </summary>
            internal const string BESTEHENDE_BAV = "bestehendeBAV";

            /// <summary>
            /// AWE niedrig
            /// </summary>
            internal const string AWE_NIEDRIG = "AWEniedrig";

            /// <summary>
            /// AWE mittel
            /// </summary>
            internal const string AWE_MITTEL = "AWEmittel";

            /// <summary>
            /// AWE hoch
            /// </summary>
            internal const string AWE_HOCH = "AWEhoch";

            /// <summary>
            /// Vereinbarung Wertkonten
            /// </summary>
            internal const string VEREINBARUNG_WERTKONTEN = "vereinbarungWertkonten";

            /// <summary>
            /// Vereinbarung bestehende Wertkonten
            /// </summary>
            internal const string VEREINBARUNG_BESTEHENDE_WERTKONTEN = "vereinbarungBestehendeWertkonten";

            /// <summary>
            /// anzahl Mitarbeiter Wertkonto
            /// </summary>
            internal const string ANZAHL_MITARBEITER_WERTKONTO = "anzahlMitarbeiterWertkonto";

            /// <summary>
            /// RueckDeckung Wertkonto
            /// </summary>
            internal const string RUECKDECKUNG_WERTKONTO = "rueckdeckungWertkonto";

            /// <summary>
            /// Information Mitarbeiter Wertkonto
            /// </summary>
            internal const string INFORMATION_MITARBEITER_WERTKONTO = "informationMitarbeiterWertkonto";

            /// <summary>
            /// Vereinbarung Altersteilzeit
            /// </summary>
            internal const string VEREINBARUNG_ALTERSTEILZEIT = "vereinbarungAltersteilzeit";

            /// <summary>
            /// bestehendes Zeitwertkonto
            /// </summary>
            internal const string BESTEHENDES_ZEITWERTKONTO = "bestehendesZeitwertkonto";

            /// <summary>
            /// Wertkonto Arbeitgeberleistung
            /// </summary>
            internal const string WERTKONTO_ARBEITGEBERLEISTUNG = "wertkontoArbeitgeberleistung";

            /// <summary>
            /// vorzeitiger Ruhestand
            /// </summary>
            internal const string VORZEITIGER_RUHESTAND = "vorzeitigerRuhestand";

            /// <summary>
            /// Ueberprüfung
            /// </summary>
            internal const string UEBERPRUEFUNG = "ueberpruefung";

            /// <summary>
            /// Installation Wertkonto
            /// </summary>
            internal const string INSTALLATION_WERTKONTO = "installationWertkonto";

            /// <summary>
            /// RueckDeckung Altersteilzeit
            /// </summary>
            internal const string RUECKDECKUNG_ALTERSTEILZEIT = "rueckdeckungAltersteilzeit";

            #region gemeinsame Planung

            /// <summary>
            /// geplant laufende Gehaltsteile
            /// </summary>
            internal const string GEPL_ANSPAREN_LAUFENDE_GEHALTSTEILE = "geplAnslaufendeGehaltsteile";

            /// <summary>
            /// geplant Tantiemen/BONUS
            /// </summary>
            internal const string GEPL_ANSPAREN_TANTIEMEN_BONIFIKATION = "geplAnsTantiemenBonifikation";

            /// <summary>
            /// geplant Sonderzahlungen
            /// </summary>
            internal const string GEPL_ANSPAREN_SONDERZAHLUNGEN = "geplAnsSonderzahlungen";

            /// <summary>
            /// geplant Urlaubstage
            /// </summary>
            internal const string GEPL_ANSPAREN_URLAUBSTAGE = "geplAnsUrlaubstage";

            /// <summary>
            /// geplant Überstunden
            /// </summary>
            internal const string GEPL_ANSPAREN_UEBERSTUNDEN = "geplAnsUeberstunden";

            /// <summary>
            /// geplant ArbeitgeberZuschuss
            /// </summary>
            internal const string GEPL_ANSPAREN_ARBEITGEBERZUSCHUSS = "geplAnsArbeitgeberzuschuss";

            #endregion

            #region Zahlweise

            /// <summary>
            /// (Beratungsbogen)Zahlweise einmalig
            /// </summary>
            internal const string ZAHLWEISE_EINMALIG_BB = "zahlweiseEinmalig";

            /// <summary>
            /// (Beratungsbogen)Zahlweise jährlich
            /// </summary>
            internal const string ZAHLWEISE_JAEHRLICH_BB = "zahlweiseJaehrlich";

            /// <summary>
            /// (Beratungsbogen)Zahlweise viertel
            /// </summary>
            internal const string ZAHLWEISE_VIERTELJAEHRLICH_BB = "zahlweiseVierteljaehrlich";

            /// <summary>
            /// (Beratungsbogen)Zahlweise halb
            /// </summary>
            internal const string ZAHLWEISE_HALBJAEHRLICH_BB = "zahlweiseHalbjaehrlich";

            /// <summary>
            /// (Beratungsbogen)Zahlweise monatlich
            /// </summary>
            internal const string ZAHLWEISE_MONATLICH_BB = "zahlweiseMonatlich";

            #endregion

            #region Entsparen

            /// <summary>
            /// Entsparen Vorzeitiger Ruhestand
            /// </summary>
            internal const string ENTSPAREN_VORZRUHE = "entsparenVorzRuhe";

            /// <summary>
            /// Entsparen Sabbatical
            /// </summary>
            internal const string ENTSPAREN_SABBATICAL = "entsparenSabbatical";

            /// <summary>
            /// Entsparen Übertragung AG BAV
            /// </summary>
            internal const string ENTSPAREN_UEBERTRAGUNG_BAV = "entsparenUebertragungBAV";

            #endregion

            #region Rest

            /// <summary>
            /// Wertkontoverienbarung bezuschusst
            /// </summary>
            internal const string WERTKONTOVEREINBARUNG_BEZUSCHUSST = "wertkontoBezuschusst";

            /// <summary>
            /// Anlage   
            /// </summary>
            internal const string ANLAGE = "anlage";

            /// <summary>
            /// Teil im Gespräch mit AG
            /// </summary>
            internal const string WERTKONTEN_MODELL = "wertkontenModell";

            /// <summary>
            /// AWE Einzelvereinbarung
            /// </summary>
            internal const string AWE_EINZELVEREINBARUNG = "AWEeinzelvereinbarung";

            /// <summary>
            /// AWE Versorgungsordnung
            /// </summary>
            internal const string AWE_VERSORGUNGSORDNUNG = "AWEversorgungsordnung";

            /// <summary>
            /// AWE Betriebsvereinbarung
            /// </summary>
            internal const string AWE_BETRIEBSVEREINBARUNG = "AWEbetriebsvereinbarung";

            /// <summary>
            /// Einzelheiten Wertkonto
            /// </summary>
            internal const string EINZELHEITEN_WERTKONTO = "einzelheitenWertkonto";

            /// <summary>
            /// Insolvenzsicherung
            /// </summary>
            internal const string INSOLVENZSICHERUNG = "insolvenzsicherung";

            /// <summary>
            /// sv und luft
            /// </summary>
            internal const string SV_LUFT = "svLuft";

            /// <summary>
            /// Insolvenzsicherung Beitrag sv
            /// </summary>
            internal const string INSOLVENZSICHERUNG_SVBEITRAG = "insolvenzsicherungSVBeitrag";

            /// <summary>
            /// Insolvenzsicherung Treuhandmodell
            /// </summary>
            internal const string INSOLVENZSICHERUNG_TREUHANDMODELL = "insolvenzsicherungTreuhandmodell";

            /// <summary>
            /// Gebuehrenordnung
            /// </summary>
            internal const string GEBUEHRENORDNUNG = "gebuehrenordnung";

            /// <summary>
            /// Stoerfaelle
            /// </summary>
            internal const string STOERFAELLE = "stoerfaelle";

            /// <summary>
            /// bilanzielle Auswirkungen
            /// </summary>
            internal const string BILANZIELLE_AUSWIRKUNGEN = "bilanzielleAuswirkungen";

            /// <summary>
            /// Gesetzliche Vorgaben
            /// </summary>
            internal const string GESETZLICHE_VORGABEN = "gesetzlicheVorgaben";

            /// <summary>
            /// Werterhaltungsgarantie
            /// </summary>
            internal const string WERTERHALTUNGSGARANTIE = "werterhaltungsgarantie";

            /// <summary>
            /// Kosten Kapitalanlage
            /// </summary>
            internal const string KOSTEN_KAPITALANLAGE = "kostenKapitalanlage";

            /// <summary>
            /// weitere Besonderheiten
            /// </summary>
            internal const string WEITERE_BESONDERHEITEN = "weitereBesonderheiten";

            /// <summary>
            /// TreuhandVertrag von
            /// </summary>
            internal const string TREUHANDVERTRAG_VON = "treuhandvertragVon";

            /// <summary>
            /// Entgegen der Empfehlung des Vermittlers
            /// </summary>
            internal const string ENTGEGEN_EMPFEHLUNG_VERMITTLER = "entgegenEmpfehlungVermittler";

            #endregion


            #endregion

        }
    }
}
