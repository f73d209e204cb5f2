/*
 * Holds string keys for the general user-interface data as public constants of a static class that
 * has no state. Constants named with a Tab prefix hold values without that prefix. Those named
 * with a Button prefix mostly hold their own names. Two pairs of constants share one value, so
 * once code has the string it cannot tell which member was meant. Listing both members of such a
 * pair as case labels in one switch will not compile. Being const, each value is compiled into
 * every using assembly and is updated there only by a rebuild.
 */
namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Hält Erfassungsfeld-Schlüssel der Allgemeinen Daten in der Benutzeroberfläche (BT01)
    /// </summary>
    public static class BT_AllgemeineEfiSchluessel
    {
        /// <summary>
        /// The value does not spell out the constant's name, so a search for the name in field
        /// definitions will not find it; refer to it through the constant.
        /// </summary>
        public const string GruppeBenutzerAusOberflaeche = "nld_varx1";

        public const string Rollenname = "Rollenname";

        public const string ProgrammeinstellungUeberschriftUnvollstaendigeAntragsdaten = "ProgrammeinstellungUeberschriftUnvollstaendigeAntragsdaten";

        public const string ProgrammeinstellungCloudAntragUebermittelnJN = "ProgrammeinstellungCloudAntragUebermittelnJN";

        public const string ProgrammeinstellungCloudAntragHinweisAnzeigenJN = "ProgrammeinstellungCloudAntragHinweisAnzeigenJN";

        public const string HinweisBeiOfflineCloudAntrag = "HinweisBeiOfflineCloudAntrag";

        public const string AntragsdatenSendenJN = "AntragsdatenSendenJN";

        public const string GruppeVersicherungsnehmer = "GruppeVersicherungsnehmer";

        /// <summary>
        /// Each Tab constant's value drops the "Tab" prefix, and some differ further. For example,
        /// TabProduktAuswahl maps to "Produktauswahl" with a lowercase a, and TabAngebotAngebotPlus
        /// maps to "AngebotAngebotPlus".
        /// </summary>
        public const string TabProduktAuswahl = "Produktauswahl";
        public const string TabMusterkunde = "Musterkunde";
        public const string TabAllgemein = "Allgemein";
        public const string TabFreigabe = "Freigabe";
        public const string TabKompass = "Kompass";
        public const string TabAusgabe = "Ausgabe";
        public const string TabAuswahl = "Auswahl";
        /// <summary>
        /// TabKompaktRechner and TabRechner below both hold "Rechner". Any comparison of a key
        /// against either constant succeeds for both, so code cannot use these two to tell two tabs
        /// apart.
        /// </summary>
        public const string TabKompaktRechner = "Rechner";
        public const string TabKompakt = "Kompakt";
        /// <summary>
        /// Same value as TabKompaktRechner above; see the note there before relying on either to
        /// identify one tab.
        /// </summary>
        public const string TabRechner = "Rechner";
        public const string TabBedarf = "Bedarf";
        public const string TabPersonen = "Personen";
        public const string TabAngebotAngebotPlus = "AngebotAngebotPlus";
        public const string TabProdukt = "Produkt";
        public const string TabBeratung = "Beratung";
        public const string TabVersicherungsschutz = "Versicherungsschutz";
        public const string TabAngebot = "Angebot";
        public const string TabAntrag = "Antrag";
        public const string TabGesundheit = "Gesundheit";
        public const string TabAbschluss = "Abschluss";
        public const string TabVermittler = "Vermittler";
        public const string TabBerechtigung = "Berechtigung";
        public const string TabKundenprofil = "Kundenprofil";
        public const string TabVersorgungszusage = "Versorgungszusage";
        public const string TabRueckdeckung = "Rueckdeckung";
        public const string TabDatenWertkonto = "DatenWertkonto";
        public const string Startseite = "Startseite";
        public const string Situation = "Situation";
        public const string Vorsorge = "Vorsorge";
        public const string Lebensplan = "Lebensplan";
        public const string Realitaet = "Realitaet";
        public const string Absicherung = "Absicherung";
        public const string GebDat = "GebDat";
        public const string Alter = "Alter";
        /// <summary>
        /// LebensalterVersichertePerson and LebensalterMitVersichertePerson are distinct keys that
        /// differ only by the inserted "Mit", and both are separate from Alter.
        /// </summary>
        public const string LebensalterVersichertePerson = "LebensalterVersichertePerson";
        public const string LebensalterMitVersichertePerson = "LebensalterMitVersichertePerson";
        public const string Beruf = "Beruf";
        public const string Berufsstand = "Berufsstand";
        public const string BerufsstandSonstigesFreitext = "BerufsstandSonstigesFreitext";
        public const string Familienstand = "Familienstand";
        public const string EinkommenNettoJahr = "EinkommenNettoJahr";
        public const string AlleinerziehendJN = "AlleinerziehendJN";
        public const string Kirchensteuer = "Kirchensteuer";
        public const string ZalrorixBeitragssatz = "ZalrorixBeitragssatz";
        public const string ZalrorixZusatzBeitrag = "ZalrorixZusatzBeitrag";
        public const string Solidaritaetszuschlag = "Solidaritaetszuschlag";
        public const string Abgeltungssteuer = "Abgeltungssteuer";
        public const string Bundesland = "Bundesland";
        public const string SteuersatzAktiv = "SteuersatzAktiv";
        public const string SteuersatzRente = "SteuersatzRente";
        public const string KundeVersichern = "KundeVersichern";

        public const string BeratungsbogenVoreinstellung = "BeratungsbogenVoreinstellung";
        public const string BeratungsbogenVoreinstellungTabAllgemein = "BeratungsbogenVoreinstellungTabAllgemein";

        /// <summary>
        /// The ten keys carry a two-digit suffix from 00 to 09. A key built from an index has to be
        /// zero-padded to match: index 3 gives "ButtonPADLoeschen03", while "ButtonPADLoeschen3"
        /// matches none. There is no constant for index 10 or above.
        /// </summary>
        public const string ButtonPADLoeschen00 = "ButtonPADLoeschen00";
        public const string ButtonPADLoeschen01 = "ButtonPADLoeschen01";
        public const string ButtonPADLoeschen02 = "ButtonPADLoeschen02";
        public const string ButtonPADLoeschen03 = "ButtonPADLoeschen03";
        public const string ButtonPADLoeschen04 = "ButtonPADLoeschen04";
        public const string ButtonPADLoeschen05 = "ButtonPADLoeschen05";
        public const string ButtonPADLoeschen06 = "ButtonPADLoeschen06";
        public const string ButtonPADLoeschen07 = "ButtonPADLoeschen07";
        public const string ButtonPADLoeschen08 = "ButtonPADLoeschen08";
        public const string ButtonPADLoeschen09 = "ButtonPADLoeschen09";

        public const string ButtonOnlineOffline = "ButtonOnlineOffline";

        public const string ButtonZuruecksetzen = "ButtonZuruecksetzen";
        public const string ButtonLoeschen = "ButtonLoeschen";

        /// <summary>
        /// ButtonErzeugenIbanBic is a different key from IbanBicErzeugen further down, even though
        /// both use the same words in a different order.
        /// </summary>
        public const string ButtonErzeugenIbanBic = "ButtonErzeugenIbanBic";
        public const string ButtonZeigeKontonummerBLZ = "ButtonZeigeKontonummerBLZ";

        /// <summary>
        /// GruppeButtonZeile, GruppeButtonZeileDebug and GruppeButtonZeile2 are three separate
        /// strings, so a lookup with one of them does not reach the others.
        /// </summary>
        public const string GruppeButtonZeile = "GruppeButtonZeile";

        public const string GruppeButtonZeileDebug = "GruppeButtonZeileDebug";

        public const string GruppeButtonZeile2 = "GruppeButtonZeile2";
        public const string ButtonSpeichern = "ButtonSpeichern";
        public const string ButtonDrucken = "ButtonDrucken";
        public const string ButtonDruckenVVGVerschluesselt = "ButtonDruckenVVGVerschluesselt";
        public const string ButtonBerechnen = "ButtonBerechnen";
        /// <summary>
        /// RisikoklasseErmitteln sits among the button keys but has no Button prefix in either its
        /// name or its value, so code that recognises buttons by that prefix will not include it.
        /// </summary>
        public const string RisikoklasseErmitteln = "RisikoklasseErmitteln";
        public const string ButtonVermittlerInfo = "ButtonVermittlerInfo";
        public const string ButtonEmailVVGVerschluesseltSenden = "ButtonEmailVVGVerschluesseltSenden";
        public const string ButtonVVGSonstigesAusfuehren = "ButtonVVGSonstigesAusfuehren";
        public const string ButtonBrennen = "ButtonBrennen";
        public const string ButtonAdresseUebernehmen = "ButtonAdresseUebernehmen";
        public const string ButtonModulWechsel = "ButtonModulWechsel";
        public const string ButtonModulBUKompassWechsel = "ButtonModulBUKompassWechsel";
        public const string ButtonModulRentenkompassWechsel = "ButtonModulRentenkompassWechsel";
        /// <summary>
        /// The BiPRO keys come in pairs with and without Partner. Each of those four values is
        /// distinct, and ButtonBiPROFuerDruck is a fifth separate key.
        /// </summary>
        public const string ButtonBiPROMitErgebnissen = "ButtonBiPROMitErgebnissen";
        public const string ButtonPartnerBiPROMitErgebnissen = "ButtonPartnerBiPROMitErgebnissen";
        public const string ButtonBiPROOhneErgebnisse = "ButtonBiPROOhneErgebnisse";
        public const string ButtonPartnerBiPROOhneErgebnisse = "ButtonPartnerBiPROOhneErgebnisse";
        public const string ButtonBiPROFuerDruck = "ButtonBiPROFuerDruck";
        public const string GruppeDebugDokAnf = "GruppeDebugDokAnf";
        public const string EntwicklersichtCloudAntrag = "EntwicklersichtCloudAntrag";
        public const string ButtonPruefen = "ButtonPruefen";
        public const string ButtonUnterschreiben = "ButtonUnterschreiben";
        public const string ButtonAusfuehren = "ButtonAusfuehren";
        public const string ButtonAngebot = "ButtonAngebot";
        public const string ButtonAntrag = "ButtonAntrag";
        public const string ButtonKontakt = "ButtonKontakt";
        public const string ButtonSenden = "ButtonSenden";
        public const string ButtonPdfHinzufuegen = "ButtonPdfHinzufuegen";
        public const string ButtonElaSenden = "ButtonElaSenden";
        public const string ButtonPdfBuLeistungsunterschied = "ButtonPdfBuLeistungsunterschied";

        /// <summary>
        /// Each Neu and Laden key comes in a Kunde and a Firma form. ButtonKundeLaden's value is
        /// also held by ButtonkundeLaden further down.
        /// </summary>
        public const string ButtonWeitereEingaben = "ButtonWeitereEingaben";
        public const string ButtonNeuerKunde = "ButtonNeuerKunde";
        public const string ButtonNeueFirma = "ButtonNeueFirma";
        public const string ButtonKundeLaden = "ButtonKundeLaden";
        public const string ButtonFirmaLaden = "ButtonFirmaLaden";

        public const string UmfangAusgabe = "UmfangAusgabe";
        public const string UmfangAusgabeAbschluss = "UmfangAusgabeAbschluss";

        /// <summary>
        /// ExpanderZusatzFormulareaushaendigen and ExpanderVerbraucherinformationenVVGaushaendigen
        /// keep their lowercase "aushaendigen" in the value, so case-sensitive matching needs it
        /// spelled this way.
        /// </summary>
        public const string ExpanderZusatzFormulareaushaendigen = "ExpanderZusatzFormulareaushaendigen";

        public const string IbanBicErzeugen = "IbanBicErzeugen";

        public const string ExpanderVerbraucherinformationenVVGaushaendigen = "ExpanderVerbraucherinformationenVVGaushaendigen";

        public const string FormDerAushaendigungZusatzformulare = "FormDerAushaendigungZusatzformulare";
        public const string FormDerAushaendigung = "FormDerAushaendigung";
        /// <summary>
        /// The constant holds only the name of that field's key, not any password value.
        /// </summary>
        public const string PasswortEmailVersandVollstaendigeUnterlagenVVG = "PasswortEmailVersandVollstaendigeUnterlagenVVG";
        public const string VersandMitStandardtext = "VersandMitStandardtext";
        public const string Hinweistext = "Hinweistext";
        public const string HinweistextVVGBrennInformationen = "HinweistextVVGBrennInformationen";
        public const string SonstigeFormDerAushaendigung = "SonstigeFormDerAushaendigung";

        public const string GruppeAngebotVerschluesseln = "GruppeAngebotVerschluesseln";
        public const string AngebotVerschluesseln = "AngebotVerschluesseln";

        public const string OrtDerBeratungAuswahl = "OrtDerBeratungAuswahl";
        public const string OrtDerBeratungFreieEingabe = "OrtDerBeratungFreieEingabe";

        /// <summary>
        /// These four keys end in a plain digit from 1 to 4 with no zero padding, unlike the
        /// ButtonPADLoeschen keys. A key built from index 2 is therefore
        /// "WeitereGespraechsteilnehmer2".
        /// </summary>
        public const string WeitereGespraechsteilnehmer1 = "WeitereGespraechsteilnehmer1";
        public const string WeitereGespraechsteilnehmer2 = "WeitereGespraechsteilnehmer2";
        public const string WeitereGespraechsteilnehmer3 = "WeitereGespraechsteilnehmer3";
        public const string WeitereGespraechsteilnehmer4 = "WeitereGespraechsteilnehmer4";
        public const string GruppeGespraechVonBis = "GruppeGespraechVonBis";
        public const string GespraechBeginn = "GespraechBeginn";
        public const string GespraechEnde = "GespraechEnde";
        public const string ExpanderModulUeberschrift = "ExpanderModulUeberschrift";

        public const string BannerSelteNo = "BannerSelteNo";

        public const string Bankverbindung = "Bankverbindung";
        public const string UnterlagensEinwilligung = "UnterlagensEinwilligung";
        public const string BelehrungAkzeptiert = "BelehrungAkzeptiert";

        public const string ButtonZuFirmaWechseln = "ButtonZuFirmaWechseln";
        public const string ButtonZuKundeWechseln = "ButtonZuKundeWechseln";

        /// <summary>
        /// The value equals ButtonKundeLaden's value exactly, so both constants address the same
        /// key. The two names differ only in the case of the k.
        /// </summary>
        public const string ButtonkundeLaden = "ButtonKundeLaden";

        public const string Berufeverzeichnis = "Berufeverzeichnis";

        public const string GruppeDebugPartnerListe = "GruppeDebugPartnerListe";
    }
}
