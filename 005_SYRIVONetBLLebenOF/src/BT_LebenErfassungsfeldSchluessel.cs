/*
 * Collects string keys as public constants, so other code can name an entry through an identifier
 * instead of repeating the literal text. Nothing here runs and there is no state: each member is a
 * compile-time constant. Any assembly that reads one copies the literal into its own compiled
 * code, so a changed value reaches that assembly only after it is rebuilt. Most values repeat
 * their identifier's spelling, but several differ from it. A string comparison only ever sees the
 * value, never the identifier.
 */
using System;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// As a static class it cannot be instantiated and has no instance members. Callers always
    /// write BT_LebenErfassungsfeldSchluessel.Name, and because every member is const, such a
    /// reference can also serve as a switch case label or an attribute argument.
    /// </summary>
    public static class BT_LebenErfassungsfeldSchluessel
    {
        /// <summary>
        /// For most keys the value equals the identifier, for example UeberschriftVersorgungswunsch
        /// holds "UeberschriftVersorgungswunsch". Renaming such an identifier with a refactoring
        /// tool leaves the literal unchanged, so renaming is harmless while editing the literal
        /// changes the key every caller compares.
        /// </summary>
        public const string UeberschriftVersorgungswunsch = "UeberschriftVersorgungswunsch";
        public const string UeberschriftGrv = "UeberschriftGrv";
        public const string NettoeinkommenVorgabeArt = "NettoeinkommenVorgabeArt";
        public const string VorgabeArtGrv = "VorgabeArtGrv";
        public const string BUVorsorgeartVorgabe = "BUVorsorgeartVorgabe";
        /// <summary>
        /// GesetzlicheRenteInEur and KaufkraftGrv are only names for entries. The class stores no
        /// amount, currency or rate, so any number tied to these keys comes from whoever fills the
        /// entry at run time.
        /// </summary>
        public const string GesetzlicheRenteInEur = "GesetzlicheRenteInEur";
        public const string KaufkraftGrv = "KaufkraftGrv";
        //Vorhandene Versorgung
        public const string GruppeVorhandeneVersorgung = "GruppeVorhandeneVersorgung";
        /// <summary>
        /// Keys starting with Gruppe name a grouping, and the constants that follow one in the
        /// source are only placed there for reading. Nothing in this class links a group key to its
        /// member keys, so any such tie exists only where these strings are used together.
        /// </summary>
        public const string VorsorgeBav = "VorsorgeBav";
        public const string VorsorgePrv = "VorsorgePrv";
        public const string VorsorgeWeitere = "VorsorgeWeitere";
        public const string VorsorgeDv40b = "VorsorgeDv40b";
        public const string VorsorgeDv3 = "VorsorgeDv3";
        public const string VorsorgePf = "VorsorgePf";
        public const string VorsorgePk = "VorsorgePk";
        public const string VorsorgeUk = "VorsorgeUk";
        public const string VorsorgePz = "VorsorgePz";
        /// <summary>
        /// VorsorgePrivat and VorsorgePrv are two different strings, as are VorsorgeZulage and
        /// VorsorgeBasis against the Auswahl and Produktlinie keys further down. A lookup for one
        /// never finds the other, even where the identifiers look related.
        /// </summary>
        public const string VorsorgePrivat = "VorsorgePrivat";
        public const string VorsorgeZulage = "VorsorgeZulage";
        public const string VorsorgeBasis = "VorsorgeBasis";
        public const string VorsorgeWeitereEinkuenfte = "VorsorgeWeitereEinkuenfte";
        public const string VorsorgeZusatzversorgungOeD = "VorsorgeZusatzversorgungOeD";

        /// <summary>
        /// GruppeVersorgungswunsch is a separate value from UeberschriftVersorgungswunsch and
        /// VersorgungswunschGesamt. A prefix test such as StartsWith("Versorgungswunsch") would
        /// match none of these three, because each value begins with a different word.
        /// </summary>
        public const string GruppeVersorgungswunsch = "GruppeVersorgungswunsch";
        public const string Risikoprofil = "Risikoprofil";


        public const string GruppeProduktauswahl = "GruppeProduktauswahl";
        /// <summary>
        /// These three values drop the trailing part of their identifiers. AuswahlPrivatRente is
        /// "AuswahlPrivat", AuswahlBasisRente is "AuswahlBasis", and AuswahlZulagenRente is
        /// "AuswahlZulage" in the singular. Text matching must use these shorter values.
        /// </summary>
        public const string AuswahlPrivatRente = "AuswahlPrivat";
        public const string AuswahlBasisRente = "AuswahlBasis";
        public const string AuswahlZulagenRente = "AuswahlZulage";

        /// <summary>
        /// The ProduktlinieKompass and TodesfallschutzKompass values leave out the word Kompass:
        /// ProduktlinieKompassPrivat is "ProduktliniePrivat" and TodesfallschutzKompassBasis is
        /// "TodesfallschutzBasis". The three DynamikEndalterKompass keys just below keep Kompass in
        /// their values.
        /// </summary>
        public const string ProduktlinieKompassPrivat = "ProduktliniePrivat";
        public const string ProduktlinieKompassZulage = "ProduktlinieZulage";
        public const string ProduktlinieKompassBasis = "ProduktlinieBasis";
        public const string TodesfallschutzKompassPrivat = "TodesfallschutzPrivat";
        public const string TodesfallschutzKompassBasis = "TodesfallschutzBasis";
        /// <summary>
        /// These three values keep Kompass and match their identifiers letter for letter. Code that
        /// derives a key by swapping the final word (Privat, Basis, Zulagen) gets the right result
        /// here, but "Zulagen" has an extra n compared with the Zulage used in the Produktlinie and
        /// Auswahl values.
        /// </summary>
        public const string DynamikEndalterKompassPrivat = "DynamikEndalterKompassPrivat";
        public const string DynamikEndalterKompassBasis = "DynamikEndalterKompassBasis";
        public const string DynamikEndalterKompassZulagen = "DynamikEndalterKompassZulagen";
        /// <summary>
        /// Kompass is again absent from the values, for example GruppeUeberschussKompassPrivat is
        /// "GruppeUeberschussPrivat". These keys start with "GruppeUeberschuss", so a prefix test
        /// on that text matches all three.
        /// </summary>
        public const string GruppeUeberschussKompassPrivat = "GruppeUeberschussPrivat";
        public const string GruppeUeberschussKompassZulage = "GruppeUeberschussZulage";
        public const string GruppeUeberschussKompassBasis = "GruppeUeberschussBasis";

        /// <summary>
        /// GruppeBeratungsbogen, Beratungsbogen further down and AktionenBeratungsbogen are three
        /// separate values. A key meant for the group never matches the one meant for the document
        /// of the same stem.
        /// </summary>
        public const string GruppeBeratungsbogen = "GruppeBeratungsbogen";

        public const string BeratungsbogenGewuenscht = "BeratungsbogenGewuenscht";
        public const string AnlassDesGespraechs = "AnlassDesGespraechs";
        public const string GewuenschteAbsicherungArt = "GewuenschteAbsicherungArt";
        public const string GewuenschteAbsicherungBetrag = "GewuenschteAbsicherungBetrag";
        /// <summary>
        /// VersorgungswunschGesamt, AnspruecheGrvBrutto, VorhandeneVersorgungBrutto and
        /// VersorgungslueckeNetto are only labels. The class performs no sum or difference between
        /// them, so any relation between the amounts stored under them is computed elsewhere.
        /// </summary>
        public const string VersorgungswunschGesamt = "VersorgungswunschGesamt";
        public const string AnspruecheGrvBrutto = "AnspruecheGrvBrutto";
        public const string VorhandeneVersorgungBrutto = "VorhandeneVersorgungBrutto";
        public const string VersorgungslueckeNetto = "VersorgungslueckeNetto";
        public const string BeitragsaufwandMaximal = "BeitragsaufwandMaximal";
        public const string BeitragsaufwandZahlweise = "BeitragsaufwandZahlweise";
        public const string Beratungsergebnis = "Beratungsergebnis";
        /// <summary>
        /// BeratungsergebnisEhegatte is its own string, not Beratungsergebnis plus a suffix added
        /// at run time. Code handling both persons must look up each key separately.
        /// </summary>
        public const string BeratungsergebnisEhegatte = "BeratungsergebnisEhegatte";

        public const string BedarfsanalyseAusdruecklichNichtGewuenscht = "BedarfsanalyseAusdruecklichNichtGewuenscht";

        /// <summary>
        /// Bedarfsanalyse is a prefix of BedarfsanalyseAuswahl, BedarfsanalyseFreieEingabe and
        /// BedarfsanalyseAusdruecklichNichtGewuenscht, so StartsWith("Bedarfsanalyse") matches all
        /// four. Only an exact equality test tells them apart.
        /// </summary>
        public const string Bedarfsanalyse = "Bedarfsanalyse";

        public const string BedarfsanalyseAuswahl = "BedarfsanalyseAuswahl";

        public const string BedarfsanalyseFreieEingabe = "BedarfsanalyseFreieEingabe";

        public const string RisikoklassenFinderErmittlungRisikoklasseKundeAuswahl = "RisikoklassenFinderErmittlungRisikoklasseKundeAuswahl";
        /// <summary>
        /// EmpfohleneAbsicherung is a prefix of EmpfohleneAbsicherungBegruendung and
        /// EmpfohleneAbsicherungNichtGewaehlt. As with the other shared stems, exact comparison is
        /// needed to pick one.
        /// </summary>
        public const string EmpfohleneAbsicherung = "EmpfohleneAbsicherung";
        public const string EmpfohleneAbsicherungBegruendung = "EmpfohleneAbsicherungBegruendung";
        public const string Verzicht = "Verzicht";


        public const string AnsparphaseSteuerersparnis = "AnsparphaseSteuerersparnis";
        public const string HoheFinanzstaerke = "HoheFinanzstaerke";
        /// <summary>
        /// The digits in "Kapitalauszahlung100" are part of the key text. No numeric value is
        /// stored under this name, and parsing the key for a number would read only the name.
        /// </summary>
        public const string Kapitalauszahlung100 = "Kapitalauszahlung100";

        //neu aus Liste b für Formulierungsmodule
        public const string AnzeigeSH7Verzicht = "AnzeigeSH7Vericht";
        public const string AnzeigeWertsicherungVerzicht = "AnzeigeWertsicherungVerzicht";
        public const string AnzeigeAbstrakteVerweisungVerzicht = "AnzeigeAbstrakteVerweisungVerzicht";
        /// <summary>
        /// The Anzeige…Verzicht keys share a leading and a trailing word, so a caller can find them
        /// with StartsWith("Anzeige") combined with EndsWith("Verzicht"). Within this class, no
        /// other value starts with "Anzeige".
        /// </summary>
        public const string AnzeigeKapitalleistungBeiKrankheitVerzicht = "AnzeigeKapitalleistungBeiKrankheitVerzicht";

        // Beratungsbogen OF
        public const string GewuenschteAbsicherung = "GewuenschteAbsicherung";
        /// <summary>
        /// EmpfohleneAbsicherungNichtGewaehlt and AblehnungAbsicherungGegenEmpfehlung are distinct
        /// strings. Two entries that sound alike still need two separate keys, and setting one does
        /// not set the other.
        /// </summary>
        public const string EmpfohleneAbsicherungNichtGewaehlt = "EmpfohleneAbsicherungNichtGewaehlt";
        public const string AblehnungAbsicherungGegenEmpfehlung = "AblehnungAbsicherungGegenEmpfehlung";
        public const string UeberschriftWeitereThemenbereiche = "UeberschriftWeitereThemenbereiche";
        public const string InteresseLv = "InteresseLv";
        public const string InteresseKv = "InteresseKv";
        public const string InteresseSchaden = "InteresseSchaden";
        /// <summary>
        /// InteresseOberpunkt and InteresseSonstigeText sit beside InteresseLv, InteresseKv and
        /// InteresseSchaden, but nothing here makes the first a parent of the others. All five
        /// simply begin with "Interesse".
        /// </summary>
        public const string InteresseOberpunkt = "InteresseOberpunkt";
        public const string InteresseSonstigeText = "InteresseSonstigeText";
        /// <summary>
        /// Folgetermin and DatumFolgetermin, listed further down, are two different values. The
        /// class gives neither one a date type, since each is just a string key.
        /// </summary>
        public const string Folgetermin = "Folgetermin";
        public const string ZusaetzlicheHinweise = "ZusaetzlicheHinweise";


        // weitere Anmerkungen
        public const string VorzeitigeKapitalauszahlung = "VorzeitigeKapitalauszahlung";
        public const string BestehtSterbegeldversicherung = "BestehtSterbegeldversicherung";
        public const string HoeheDerSterbegeldversicherung = "HoeheDerSterbegeldversicherung";
        /// <summary>
        /// In all five EndalterAbsicherungUnter62 keys the number is spelled into the key text.
        /// Only the first ends in "Weil"; the other four each name a single reason, and every value
        /// equals its identifier.
        /// </summary>
        public const string EndalterAbsicherungUnter62JahreWeil = "EndalterAbsicherungUnter62JahreWeil";
        public const string EndalterAbsicherungUnter62HoehererBeitragsaufwandNichtMoeglich = "EndalterAbsicherungUnter62HoehererBeitragsaufwandNichtMoeglich";
        public const string EndalterAbsicherungUnter62WeiterePersonenZumHaushaltseinkommenBeitragen = "EndalterAbsicherungUnter62WeiterePersonenZumHaushaltseinkommenBeitragen";
        public const string EndalterAbsicherungUnter62ZukuenftigFinanzielleVerpflichtungenWegfallen = "EndalterAbsicherungUnter62ZukuenftigFinanzielleVerpflichtungenWegfallen";
        public const string EndalterAbsicherungUnter62AusgeuebteTaetigkeitNichtLaengerVersicherbar = "EndalterAbsicherungUnter62AusgeuebteTaetigkeitNichtLaengerVersicherbar";



        //gewerbliche Absicherung
        public const string DarlehensSumme = "DarlehensSumme";
        /// <summary>
        /// Zinssatz and Laufzeit carry no group prefix, and "Laufzeit" also appears inside
        /// BeitragszahlungsdauerLaufzeitMonate's identifier but not its value. An exact lookup for
        /// "Laufzeit" therefore finds only this key.
        /// </summary>
        public const string Zinssatz = "Zinssatz";
        public const string Laufzeit = "Laufzeit";
        public const string FreiVerfuegbareTodesfallleistungGewuenscht = "FreiVerfuegbareTodesfallleistungGewuenscht";
        /// <summary>
        /// AbsicherungHinterbliebenenVerzicht is distinct from Hinterbliebenenschutz and
        /// HinterbliebenenRenteProzent further down. The three share no common prefix in their
        /// values.
        /// </summary>
        public const string AbsicherungHinterbliebenenVerzicht = "AbsicherungHinterbliebenenVerzicht";
        //Krankenversicherung
        public const string KundeWuenschtLaufendenBeitragMitZusaetzlichenEinmalbeitrag = "KundeWuenschtLaufendenBeitragMitZusaetzlichenEinmalbeitrag";
        /// <summary>
        /// Both long keys begin with "KundeWuenscht", as does
        /// KundeWuenschtReduziertenAnfangsbeitragMitSpaeterErhoehtenFolgebeitrag below. A prefix
        /// filter on that text spans the section headings written above them.
        /// </summary>
        public const string KundeWuenschtTarifMitVereinfachtenGesundheitsfragenUndWartezeit = "KundeWuenschtTarifMitVereinfachtenGesundheitsfragenUndWartezeit";

        //Pflegerente: in Absicherung
        public const string PflegerenteKundeWuenschtTarifMitTodesfallleistung = "PflegerenteKundeWuenschtTarifMitTodesfallleistung";
        /// <summary>
        /// Unlike its neighbours this value has no Pflegerente prefix, so StartsWith("Pflegerente")
        /// does not select it. It only shares the "KundeWuenscht" start with the two keys above.
        /// </summary>
        public const string KundeWuenschtReduziertenAnfangsbeitragMitSpaeterErhoehtenFolgebeitrag = "KundeWuenschtReduziertenAnfangsbeitragMitSpaeterErhoehtenFolgebeitrag";
        public const string PflegerenteKundeVerzichtetAufTodesfallschutz = "PflegerenteKundeVerzichtetAufTodesfallschutz";
        /// <summary>
        /// PflegerenteBedarfsanalyseAusdruecklichNichtGewuenscht,
        /// BedarfsanalyseAusdruecklichNichtGewuenscht and BedarfsanalyseNichtGewuenscht are three
        /// separate keys. Only the second is a prefix match for "Bedarfsanalyse", because the first
        /// starts with "Pflegerente".
        /// </summary>
        public const string PflegerenteBedarfsanalyseAusdruecklichNichtGewuenscht = "PflegerenteBedarfsanalyseAusdruecklichNichtGewuenscht";

        //Krankentagegeld: in Absischherung
        public const string KrankentagegeldUnabhaengigArtErkrankungGewuenscht = "KrankentagegeldUnabhaengigArtErkrankungGewuenscht";
        /// <summary>
        /// The value is as long as the identifier and contains "BeiBu" in mixed case. An ordinal
        /// comparison is case-sensitive, so the capitalisation must be kept exactly as written
        /// here.
        /// </summary>
        public const string ComfortVarianteMitVerzichtAufAbstrakteVerweisbarkeitBeiVersicherungBeitragsbefreiungBeiBuVerzicht = "ComfortVarianteMitVerzichtAufAbstrakteVerweisbarkeitBeiVersicherungBeitragsbefreiungBeiBuVerzicht";

        //Krankentagegeld: in Ausgabe
        public const string KrankentagegeldVersicherungUnabhaengigArtErkrankungVerzicht = "KrankentagegeldVersicherungUnabhaengigArtErkrankungVerzicht";
        public const string BedarfsanalyseNichtGewuenscht = "BedarfsanalyseNichtGewuenscht";
        /// <summary>
        /// VorkenntnisseKunde begins with "Vorkenntnisse" while KundeVorkenntnisseFallsNein begins
        /// with "Kunde". The two related entries therefore do not share a prefix and need separate
        /// lookups.
        /// </summary>
        public const string VorkenntnisseKunde = "VorkenntnisseKunde";
        public const string KundeBenoetigtUmfassendeBeratung = "KundeBenoetigtUmfassendeBeratung";
        public const string KundeVorkenntnisseFallsNein = "KundeVorkenntnisseFallsNein";
        public const string DokumentationFondsauswahlRisikoklasse = "DokumentationFondsauswahlRisikoklasse";
        public const string KundeVertrautAufgrundBerufserfahrung = "KundeVertrautAufgrundBerufserfahrung";
        public const string KundeBereitsDurchSpezialistenAufgeklaert = "KundeBereitsDurchSpezialistenAufgeklaert";
        /// <summary>
        /// KundeAufgeklaertFallsJaDurch and KundeAufgeklaertAm are string keys only. Whatever
        /// stores a person or a date under them does so outside this class, which holds no type
        /// information for either.
        /// </summary>
        public const string KundeAufgeklaertFallsJaDurch = "KundeAufgeklaertFallsJaDurch";
        public const string KundeAufgeklaertAm = "KundeAufgeklaertAm";
        public const string KundeBeratungVerwendeteInformationen = "KundeBeratungVerwendeteInformationen";
        public const string BeendigungBestehenderVersicherungen = "BeendigungBestehenderVersicherungen";
        public const string BestehenBereitsVersicherungen = "BestehenBereitsVersicherungen";
        public const string SollenVersicherungenWeiterbestehen = "SollenVersicherungenWeiterbestehen";
        /// <summary>
        /// VersicherungenNichtWeiterbestehenNachteileBeachten ends in "NachteileBeachten" but
        /// starts with "Versicherungen". It is therefore not matched by a prefix test for the
        /// Nachteil keys that follow.
        /// </summary>
        public const string VersicherungenNichtWeiterbestehenNachteileBeachten = "VersicherungenNichtWeiterbestehenNachteileBeachten";
        /// <summary>
        /// Eleven keys, from NachteilHaftungArbeitgeber to NachteilFreieEingabe, begin with
        /// "Nachteil". No other value in this class starts with that text, so
        /// StartsWith("Nachteil") selects exactly these eleven.
        /// </summary>
        public const string NachteilHaftungArbeitgeber = "NachteilHaftungArbeitgeber";
        public const string NachteilNeueAbschlusskosten = "NachteilNeueAbschlusskosten";
        public const string NachteilNeueProvisionskosten = "NachteilNeueProvisionskosten";
        public const string NachteilStornokosten = "NachteilStornokosten";
        public const string NachteilVerlustGarantieverzinsung = "NachteilVerlustGarantieverzinsung";
        public const string NachteilWegfallVersicherterRisiken = "NachteilWegfallVersicherterRisiken";
        public const string NachteilNeueGesundheitspruefung = "NachteilNeueGesundheitspruefung";
        public const string NachteilHoehererBeitrag = "NachteilHoehererBeitrag";
        public const string NachteilSteuerlicheAuswirkungen = "NachteilSteuerlicheAuswirkungen";
        public const string NachteilKvVerlustAltersrueckstellungen = "NachteilKvVerlustAltersrueckstellungen";
        public const string NachteilFreieEingabe = "NachteilFreieEingabe";

        //Aktionen
        public const string GruppeAktionsUnterlagen = "GruppeAktionsunterlagen";

        //Computerunterstützter Verkauf
        public const string GruppeAngebotsausgabe = "GruppeAngebotsausgabe";
        /// <summary>
        /// GruppeAngebot is a prefix of GruppeAngebotAntrag, GruppeAngebotAntragZweiteHv,
        /// GruppeAngebotMitPCAntrag, GruppeAngebotMitBeratungsbogen, GruppeAngebotsausgabe,
        /// GruppeAngebotsausgabePartner and GruppeAngebotAllgemein. A prefix test on it catches all
        /// of them.
        /// </summary>
        public const string GruppeAngebotAntrag = "GruppeAngebotAntrag";
        public const string GruppeAngebotAntragZweiteHv = "GruppeAngebotAntragZweiteHv";
        public const string GruppeAnlagenZumAntrag = "GruppeAnlagenZumAntrag";
        public const string GruppeZusatzerklaerungen = "GruppeZusatzerklaerungen";
        public const string GruppeAngebotsausgabePartner = "GruppeAngebotsausgabePartner";
        public const string GruppeAngebotMitPCAntrag = "GruppeAngebotMitPCAntrag";
        public const string GruppeAngebot = "GruppeAngebot";
        public const string GruppeAntrag = "GruppeAntrag";

        public const string GruppeVerbraucherInformationen = "GruppeVerbraucherInformationen";
        /// <summary>
        /// Only this value spells out "ZweiteHauptversicherung". Elsewhere the same idea appears as
        /// "ZweiteHv" or "2HV", so the three spellings never match one another.
        /// </summary>
        public const string GruppeVerbraucherInformationenZweiteHauptversicherung = "GruppeVerbraucherInformationenZweiteHauptversicherung";
        public const string GruppeKundeninformationen = "GruppeKundeninformationen";
        public const string GruppeVerkaufshilfen = "GruppeVerkaufshilfen";
        public const string GruppeAdresse = "GruppeAdresse";
        public const string GruppeAngebotMitBeratungsbogen = "GruppeAngebotMitBeratungsbogen";
        public const string DatumFolgetermin = "DatumFolgetermin";
        /// <summary>
        /// GruppeVerbraucherInformationenKrankenUnfallZusatz is a third key beside the separate
        /// Kranken and Unfall keys below. It is not assembled from them, and none of the three is a
        /// prefix of another.
        /// </summary>
        public const string GruppeVerbraucherInformationenKrankenUnfallZusatz = "GruppeVerbraucherInformationenKrankenUnfallZusatz";

        public const string GruppeVerbraucherInformationenKrankenZusatz = "GruppeVerbraucherInformationenKrankenZusatz";
        public const string GruppeVerbraucherInformationenUnfallZusatz = "GruppeVerbraucherInformationenUnfallZusatz";

        //abgeschlossene Angebote
        public const string UmfangAusgabe = "UmfangAusgabe";
        public const string Anschreiben = "Anschreiben";
        /// <summary>
        /// AnschreibenIndividuellFreitext has Anschreiben as its prefix. Code that tests with
        /// StartsWith("Anschreiben") receives both keys, so exact comparison decides which entry is
        /// meant.
        /// </summary>
        public const string AnschreibenIndividuellFreitext = "AnschreibenIndividuellFreitext";

        //bav Optimierung, Versorgungswunsch und Bilanzielle Auswirkung
        public const string VersorgungsverpflichtungArbeitgeber = "VersorgungsverpflichtungArbeitgeber";
        public const string VersorgungsvorschlagRaldator = "VersorgungsvorschlagRaldator";
        /// <summary>
        /// The value is the plural "BilanzielleAuswirkungen" while the identifier is singular. A
        /// lookup by text must use the value with the trailing "en".
        /// </summary>
        public const string BilanzielleAuswirkung = "BilanzielleAuswirkungen";

        public const string Angebot = "Angebot";
        /// <summary>
        /// The 2HV suffix gives separate values for Angebot2HV, Verlaufswerte2HV,
        /// ErlaeuterungenHinweise2HV, Antrag2HV and Hinweisseiten2HV. Each variant is its own key,
        /// and every unsuffixed counterpart is a prefix of it.
        /// </summary>
        public const string Angebot2HV = "Angebot2HV";
        public const string AngebotRaldator = "AngebotRaldator";
        public const string Angebotsanforderung = "Angebotsanforderung";
        public const string Verlaufswerte = "Verlaufswerte";
        public const string Verlaufswerte2HV = "Verlaufswerte2HV";
        /// <summary>
        /// VerlaufswerteWeitererTaa and ErlaeuterungenHinweiseWeitererTaa add "WeitererTaa" to
        /// their base names. Like the 2HV variants, they share a prefix with Verlaufswerte and
        /// ErlaeuterungenHinweise respectively.
        /// </summary>
        public const string VerlaufswerteWeitererTaa = "VerlaufswerteWeitererTaa";
        public const string Aktionsantrag = "Aktionsantrag";
        /// <summary>
        /// Three values drop their identifier's prefix. AktionsVertragsdatenblatt is
        /// "Vertragsdatenblatt", AktionsWerbebrief is "Werbebrief", and AktionsVerkaufsunterlagen
        /// is "Verkaufsunterlagen". AktionenBeratungsbogen keeps its prefix, which keeps it apart
        /// from Beratungsbogen.
        /// </summary>
        public const string AktionsVertragsdatenblatt = "Vertragsdatenblatt";
        public const string AktionsWerbebrief = "Werbebrief";
        public const string AktionsVerkaufsunterlagen = "Verkaufsunterlagen";
        public const string AktionenBeratungsbogen = "AktionenBeratungsbogen";
        /// <summary>
        /// Erlaeuterungen is a prefix of all four Erlaeuterungen keys, and ErlaeuterungenHinweise
        /// is a prefix of its 2HV and WeitererTaa variants. Only exact equality picks a single one.
        /// </summary>
        public const string Erlaeuterungen = "Erlaeuterungen";
        public const string ErlaeuterungenHinweise = "ErlaeuterungenHinweise";
        public const string ErlaeuterungenHinweise2HV = "ErlaeuterungenHinweise2HV";
        public const string ErlaeuterungenHinweiseWeitererTaa = "ErlaeuterungenHinweiseWeitererTaa";
        public const string AufwandsLeistungsrechnung = "AufwandsLeistungsrechnung";
        public const string UebersichtsseiteZuzahlungen = "UebersichtsseiteZuzahlungen";
        public const string Kurzbeschreibung = "Kurzbeschreibung";
        public const string Berechnungsgrundlagen = "Berechnungsgrundlagen";
        public const string ErgebnisVersorgungsberechtigter = "ErgebnisVersorgungsberechtigter";
        public const string Antrag = "Antrag";
        public const string Antrag2HV = "Antrag2HV";
        public const string Beratungsbogen = "Beratungsbogen";
        public const string BeratungsbogenBavArbeitnehmer = "BeratungsbogenBavArbeitnehmer";
        public const string BeratungsbogenBavArbeitgeber = "BeratungsbogenBavArbeitgeber";
        /// <summary>
        /// Four keys end in "Wertkonto". A caller can group them with EndsWith("Wertkonto"); no
        /// other value in this class ends with that text.
        /// </summary>
        public const string EinzelvereinbarungWertkonto = "EinzelvereinbarungWertkonto";
        public const string GebuehrenordnungWertkonto = "GebuehrenordnungWertkonto";
        public const string DatenmeldeblattWertkonto = "DatenmeldeblattWertkonto";
        public const string TreuhandvertragWertkonto = "TreuhandvertragWertkonto";
        public const string Verwendungsantrag = "Verwendungsantrag";
        public const string Umwandlungsvereinbarung = "Umwandlungsvereinbarung";
        public const string EinwilligungserklaerungTelefonEmail = "EinwilligungserklaerungTelefonEmail";
        public const string Hinweisseiten = "Hinweisseiten";
        public const string Hinweisseiten2HV = "Hinweisseiten2HV";
        public const string Vermittlerinformationenseiten = "Vermittlerinformationenseiten";

        /// <summary>
        /// These three keys hold short codes instead of their identifiers' text.
        /// MerkblattDatenverarbeitung is "IS020" and Dienstleisterliste is "IS023_001", while
        /// IS023_002 uses the same text for identifier and value. Searching source text for the
        /// descriptive name will not find the code, nor the other way round.
        /// </summary>
        public const string MerkblattDatenverarbeitung = "IS020";
        public const string Dienstleisterliste = "IS023_001";
        public const string IS023_002 = "IS023_002";
        public const string Verguetungsvereinbarung = "Verguetungsvereinbarung";
        //bav
        public const string BA818Grenzgaengervereinbarung = "BA818";
        /// <summary>
        /// The underscore is part of the value "Information_Pflegeoption". This key is therefore
        /// distinct from Pflegeoption further down, which is a prefix of neither.
        /// </summary>
        public const string Information_Pflegeoption = "Information_Pflegeoption";
        public const string ZuzahlungBav = "ZuzahlungBav";
        public const string BA640LeistungsplanBolz = "BA640";
        public const string BA641LeistungsplanLz = "BA641";
        public const string BA642VerpfaendungsvereinbarungRaldator = "BA642";
        public const string BA644BeitrittserklaerungRaldator = "BA644";
        public const string BA651SatzungRaldator = "BA651";
        public const string BA652GebuehrenordnungRaldator = "BA652";
        public const string BA653BeantragungTeildynamischeUeberschussrente = "BA653";
        public const string BA786VereinbarungVersorgungsverpflichtungen = "BA786";
        public const string VersorgungsberechtigungImTodesfall = "BA874";
        //bav Augleich für Kindererziehung
        public const string Taa2 = "Taa2";




        
        
        
        //VVg-Informationen-Pdf
        public const string VVGInhaltsverzeichnis = "VVGInhaltsverzeichnis";
        /// <summary>
        /// ProduktinformationsblattUndVertragsbedingungen is a third key beside
        /// Produktinformationsblatt and Vertragsbedingungen, not a join of the two computed at run
        /// time. Produktinformationsblatt is also a prefix of the combined value.
        /// </summary>
        public const string ProduktinformationsblattUndVertragsbedingungen = "ProduktinformationsblattUndVertragsbedingungen";
        public const string Produktinformationsblatt = "Produktinformationsblatt";
        public const string AllgemeineVertragsdaten = "AllgemeineVertragsdaten";
        public const string GarantierteTodesfallleistungen = "GarantierteTodesfallleistungen";
        public const string Garantiewerte = "Garantiewerte";
        public const string Stornoabzug = "Stornoabzug";
        public const string Modellrechnung = "Modellrechnung";
        public const string ZusatzinformationInvestmentorientierteRentenphase = "ZusatzinformationInvestmentorientierteRentenphase";
        public const string AllgemeineUndZusaetzlicheInformationen = "AllgemeineUndZusaetzlicheInformationen";
        public const string Vertragsbedingungen = "Vertragsbedingungen";
        /// <summary>
        /// Kundeninformationsseiten is a different value from GruppeKundeninformationen, which
        /// carries the Gruppe prefix and ends in "informationen" instead of "informationsseiten".
        /// </summary>
        public const string Kundeninformationsseiten = "Kundeninformationsseiten";
        public const string AuslagerungMerkblaetter = "AuslagerungMerkblaetter";








        //Gruppen

        //Gruppe Zusätzliche Absicherung
        public const string GruppeZusaetzlicheAbsicherung = "GruppeZusaetzlicheAbsicherung";
        /// <summary>
        /// The Partner variant is its own literal. Code that handles both persons cannot append
        /// "Partner" to GruppeZusaetzlicheAbsicherung unless the result is checked against this
        /// value, which here happens to match.
        /// </summary>
        public const string GruppeZusaetzlicheAbsicherungPartner = "GruppeZusaetzlicheAbsicherungPartner";

        public const string GruppeBUZ = "GruppeBUZ";
        public const string GruppeSchnellHilfe = "GruppeSchnellHilfe";
        public const string GruppeUnfallBuz = "GruppeUnfallBuz";
        public const string GruppeKrankenTagegeld = "GruppeKrankenTagegeld";
        public const string GruppeZusatzBUZAngaben = "GruppeZusatzBUZAngaben";
        /// <summary>
        /// BuzEingeschlossen is a prefix of BuzEingeschlossenMvp, so a prefix test returns both,
        /// and the same holds for BuzVersicherungsschutz and BuzLeistungsumfang with their longer
        /// variants just below.
        /// </summary>
        public const string BuzEingeschlossen = "BuzEingeschlossen";
        public const string BuzEingeschlossenMvp = "BuzEingeschlossenMvp";
        public const string BuzVersicherungsschutz = "BuzVersicherungsschutz";
        public const string BuzVersicherungsschutzZulagenRente = "BuzVersicherungsschutzZulagenRente";
        public const string BuzLeistungsumfang = "BuzLeistungsumfang";
        public const string BuzLeistungsumfangZweitesProdukt = "BuzLeistungsumfangZweitesProdukt";
        public const string OptimierungBuzBasisRente = "OptimierungBuzBasisRente";
        public const string BuzKarenzzeit = "BuzKarenzzeit";
        public const string BuzEndalterBeitragsbefreiungJahreMonate = "BuzEndalterBeitragsbefreiungBuzEndalterBeitragsbefreiungJahreMonate";
        /// <summary>
        /// The Jahre and Monate parts have separate keys, alongside the combined JahreMonate key
        /// just above. A caller writing one part does not update the other, because each is a
        /// separate string.
        /// </summary>
        public const string BuzEndalterBeitragsbefreiungJahre = "BuzEndalterBeitragsbefreiungJahre";
        public const string BuzEndalterBeitragsbefreiungMonate = "BuzEndalterBeitragsbefreiungMonate";
        /// <summary>
        /// The value is "BuzEndalterRenteJahre", with the trailing "Jahre" that the identifier
        /// lacks. Text lookups must include that word.
        /// </summary>
        public const string BuzEndalterRente = "BuzEndalterRenteJahre";
        public const string BuzMaxEndalterRente = "BuzMaxEndalterRente";
        public const string BuzMaxEndalterBeitragsbefreiung = "BuzMaxEndalterBeitragsbefreiung";
        public const string BuzVorgabeBuRente = "BuzVorgabeBuRente";
        public const string BuzVerlaengerteLeistungsdauerJN = "BuzVerlaengerteLeistungsdauerJN";
        public const string BuzAnlageUeberschuesse = "BuzAnlageUeberschuesse";
        public const string BuzLeistungsstufeRente = "BuzLeistungsstufeRente";
        public const string BuzVorgabewertProzent = "BuzVorgabewertProzent";
        public const string BuzEndalterLeistungsstufe = "BuzEndalterLeistungsstufe";
        public const string BuzHoeheDerRente = "BuzHoeheDerRente";
        /// <summary>
        /// "GruppeZusatzBUZZusatzAngaben" and "GruppeZusatzBUZAngaben" differ only by the extra
        /// "Zusatz". Both write BUZ in capitals, while the Buz keys above use mixed case, and an
        /// ordinal comparison treats these spellings as different.
        /// </summary>
        public const string GruppeZusatzBUZZusatzAngaben = "GruppeZusatzBUZZusatzAngaben";
        public const string AnteilKoerperlichTaetig = "AnteilKoerperlichTaetig";
        public const string AnteilKaufmaennischTaetig = "AnteilKaufmaennischTaetig";
        public const string AnzahlVollzeitMitarbeiter = "AnzahlVollzeitMitarbeiter";
        /// <summary>
        /// The Brutto and Netto income keys differ only in their middle word. Neither key holds a
        /// number, so any link between the two amounts is made by whatever code reads them.
        /// </summary>
        public const string ArbeitsEinkommenGewinnBruttoJahr = "ArbeitsEinkommenGewinnBruttoJahr";
        public const string ArbeitsEinkommenGewinnNettoJahr = "ArbeitsEinkommenGewinnNettoJahr";

        //Gruppe Weitere Zusatzversicherungen
        public const string GruppeWeitereZusatzVersicherungen = "GruppeWeitereZusatzVersicherungen";
        public const string SchnellHilfeLeistung = "SchnellHilfeLeistung";
        public const string SchnellHilfeVorgabewert = "SchnellHilfeVorgabewert";
        /// <summary>
        /// SchnellHilfeVorgabewert is a prefix of SchnellHilfeVorgabewertListe. Exact comparison
        /// keeps the single value and the list apart.
        /// </summary>
        public const string SchnellHilfeVorgabewertListe = "SchnellHilfeVorgabewertListe";
        public const string SchnellHilfeEndalter = "SchnellHilfeEndalter";
        public const string SchnellHilfeMedizinischerZuschlag = "SchnellHilfeMedizinischerZuschlag";
        public const string KrankentagegeldJN = "KrankentagegeldJN";
        public const string KrankentagegeldLeistung = "KrankentagegeldLeistung";
        public const string KrankentagegeldVorgabewert = "KrankentagegeldVorgabewert";
        public const string GruppeAnlageDerUeberschuesse = "GruppeAnlageDerUeberschuesse";
        /// <summary>
        /// AnlageDerUeberschuesse is a prefix of AnlageDerUeberschuesseKindBuzRente and
        /// AnlageDerUeberschuesseMitversicherterVersorger further down. It is distinct from
        /// GruppeAnlageDerUeberschuesse and from BuzAnlageUeberschuesse, which lacks "Der".
        /// </summary>
        public const string AnlageDerUeberschuesse = "AnlageDerUeberschuesse";
        public const string GruppeArbeitskraftBeiUnfall = "GruppeArbeitskraftBeiUnfall";
        /// <summary>
        /// The four UBuz keys start with an uppercase U before "Buz". They are not matched by
        /// StartsWith("Buz"), and they do not collide with the Buz keys of the same ending.
        /// </summary>
        public const string UBuzEingeschlossen = "UBuzEingeschlossen";
        public const string UBuzHoeheDerRente = "UBuzHoeheDerRente";
        public const string UBuzVorgabewert = "UBuzVorgabewert";
        public const string UBuzEndalter = "UBuzEndalter";
        public const string GruppeOptionAufKrankenvollversicherung = "GruppeOptionAufKrankenvollversicherung";
        /// <summary>
        /// ExpanderDebugLebenProduktBeitragsobjekte sits under the Weitere Zusatzversicherungen
        /// heading but starts with "Expander". A prefix test for debug keys on "Debug" misses it.
        /// </summary>
        public const string ExpanderDebugLebenProduktBeitragsobjekte = "ExpanderDebugLebenProduktBeitragsobjekte";

        //debug
        public const string GruppeDebugVorgabeBerechnungen = "GruppeDebugVorgabeBerechnungen";
        /// <summary>
        /// BeitragszahlungsdauerEnde is placed among the debug keys but does not start with
        /// "Debug". It shares the prefix "Beitragszahlungsdauer" with the value of
        /// BeitragszahlungsdauerLaufzeitJahre further down.
        /// </summary>
        public const string BeitragszahlungsdauerEnde = "BeitragszahlungsdauerEnde";
        public const string DebugProduktattributeHV = "DebugProduktattributeHV";
        public const string DebugDynamikEndalterMVP = "DebugDynamikEndalterMVP";
        public const string DebugRentenbeginnDatum = "DebugRentenbeginnDatum";
        public const string DebugDynamikAblauf = "DebugDynamikAblauf";

        //Einkommensverlustabsicherung
        public const string RentenbeginnTermin = "RentenbeginnTermin";
        /// <summary>
        /// The three GruppeZusaetzlicheAbsicherung keys (plain, Partner, Kind and
        /// MitVersicherterVersorger) share one prefix. GruppeZuVersorgendesKind and
        /// GruppeMitVersicherterVersorger are separate shorter keys.
        /// </summary>
        public const string GruppeZusaetzlicheAbsicherungKind = "GruppeZusaetzlicheAbsicherungKind";
        public const string GruppeZusaetzlicheAbsicherungMitVersicherterVersorger = "GruppeZusaetzlicheAbsicherungMitVersicherterVersorger";
        public const string GruppeZuVersorgendesKind = "GruppeZuVersorgendesKind";
        public const string GruppeMitVersicherterVersorger = "GruppeMitVersicherterVersorger";
        public const string GruppeZusaetzlicheSicherheit = "GruppeZusaetzlicheSicherheit";
        public const string GruppeBieneMajaUnfall = "GruppeBieneMajaUnfall";
        public const string GruppeBieneMajaKrankenZusatz = "GruppeBieneMajaKrankenZusatz";
        public const string VersorgerMitversichern = "VersorgerMitversichern";
        public const string GewuenschtjalveNex = "GewuenschtjalveNex";
        /// <summary>
        /// BuRente and BuVersorger below are mixed-case "Bu" values. They are distinct from the Buz
        /// keys above, even though "BuRente" and "BuzHoeheDerRente" both end in Rente.
        /// </summary>
        public const string BuRente = "BuRente";
        //Ausgaben
        public const string BieneMajaUnfallSchutzKompakt = "BieneMajaUnfallSchutzKompakt";
        public const string BieneMajaKrankenZusatzversicherung = "BieneMajaKrankenZusatzversicherung";
        public const string VersorgungsphaseBisAlter = "VersorgungsphaseBisAlter";
        public const string BuVersorger = "BuVersorger";
        //Voreinstellungen
        public const string AnlageDerUeberschuesseKindBuzRente = "AnlageDerUeberschuesseKindBuzRente";
        public const string AnlageDerUeberschuesseMitversicherterVersorger = "AnlageDerUeberschuesseMitversicherterVersorger";

        //Allgemeine Gruppen und Erfassungsfelder
        public const string Meldungserfassungsfeld = "Meldungserfassungsfeld";
        /// <summary>
        /// Four numbered column headings exist, Spalte1 to Spalte4, starting at 1. A fifth column
        /// has no constant in this class.
        /// </summary>
        public const string UeberschriftSpalte1 = "UeberschriftSpalte1";
        public const string UeberschriftSpalte2 = "UeberschriftSpalte2";
        public const string UeberschriftSpalte3 = "UeberschriftSpalte3";
        public const string UeberschriftSpalte4 = "UeberschriftSpalte4";
        public const string UeberschriftAllgemein = "UeberschriftAllgemein";

        //Gruppen zu Voreinstellung
        public const string GruppeProgrammeinstellungen = "GruppeProgrammeinstellungen";
        /// <summary>
        /// Several keys in this block end in "JN". The suffix is only part of the text, and the
        /// class stores no true or false value behind it.
        /// </summary>
        public const string EinstiegAngebotPlusJN = "EinstiegAngebotPlusJN";
        public const string KompaktBerechnungJN = "KompaktBerechnungJN";
        public const string SteuerlicheBetrachtungJN = "SteuerlicheBetrachtungJN";
        public const string AnalyseBestehendeBavJN = "AnalyseBestehendeBavJN";
        public const string AnalyseErfassungDetailliertJN = "AnalyseErfassungDetailliertJN";
        public const string SteuerlicheAnalyseDetailliertJN = "SteuerlicheAnalyseDetailliertJN";
        public const string Inflationsbetrachtung = "Inflationsbetrachtung";
        public const string Inflationsrate = "Inflationsrate";
        public const string SteigerungGrv = "SteigerungGrv";
        /// <summary>
        /// GruppeVoreinstellungen ends in "en" while the GruppeVoreinstellung keys below do not.
        /// StartsWith("GruppeVoreinstellung") therefore matches all of them, including
        /// GruppeVoreinstellungen.
        /// </summary>
        public const string GruppeVoreinstellungen = "GruppeVoreinstellungen";
        public const string GruppeBenutzer = "GruppeBenutzer";
        public const string GruppeVoreinstellungRechner = "GruppeVoreinstellungRechner";
        public const string GruppeVoreinstellungVerkaufskonzepte = "GruppeVoreinstellungVerkaufskonzepte";
        public const string GruppeVoreinstellungProdukt = "GruppeVoreinstellungProdukt";
        public const string GruppeVoreinstellungProduktKapitalLV = "GruppeVoreinstellungProduktKapitalLV";
        public const string GruppeVoreinstellungProduktVWL = "GruppeVoreinstellungProduktVWL";
        public const string GruppeVoreinstellungManuellerRisikozuschlag = "GruppeVoreinstellungManuellerRisikozuschlag";
        public const string EinfacheGesundheitsfragenMitWartezeit = "EinfacheGesundheitsfragenMitWartezeit";
        public const string AltersvorsorgewirksameLeistungen = "AltersvorsorgewirksameLeistungen";
        public const string ScanAntraegeVoreinstellung = "ScanAntraegeVoreinstellung";
        /// <summary>
        /// The value is "BUKombiMitSchnellHilfe", not the identifier's text. It is a prefix of
        /// BUKombiMitSchnellHilfeVoreinstellung two lines below, so exact comparison is needed to
        /// tell them apart.
        /// </summary>
        public const string SchnellHilfeJN = "BUKombiMitSchnellHilfe";
        public const string SchnellHilfeVersichertJN = "SchnellHilfeVersichertJN";
        public const string BUKombiMitSchnellHilfeVoreinstellung = "BUKombiMitSchnellHilfeVoreinstellung";
        public const string SchnellHilfeVoreinstellung = "SchnellHilfeVoreinstellung";
        public const string BUKombiMitKrankentagegeldVoreinstellung = "BUKombiMitKrankentagegeldVoreinstellung";
        public const string TagegeldVoreinstellung = "TagegeldVoreinstellung";
        public const string ManuellerRisikozuschlagVoreinstellung = "ManuellerRisikozuschlagVoreinstellung";
        public const string RisikoUndFondsfinderVoreinstellung = "RisikoUndFondsfinderVoreinstellung";

        //Gruppe Personendaten

        public const string PersonendatenExpander = "PersonendatenExpander";
        public const string GruppeKunde = "GruppeKunde";
        public const string GruppeVersichertePerson = "GruppeVersichertePerson";
        public const string GruppeMitversichertePerson = "GruppeMitversichertePerson";
        public const string GruppeEinkommensdaten = "GruppeEinkommensdaten";
        /// <summary>
        /// KundeVersichern and WeiterePersonMitversichern are two independent keys. This class does
        /// not tie them together or rule out both being set at once.
        /// </summary>
        public const string KundeVersichern = "KundeVersichern";
        public const string WeiterePersonMitversichern = "WeiterePersonMitversichern";
        public const string Vorname = "Vorname";
        public const string Nachname = "Nachname";
        public const string Geschlecht = "Geschlecht";
        public const string Berufsgruppe = "Berufsgruppe";
        public const string Branche = "Branche";
        public const string EinkommenBruttoJahr = "EinkommenBruttoJahr";
        public const string BeschaeftigungSeit = "BeschaeftigungSeit";
        public const string RestVerpflichtung = "RestVerpflichtung";
        public const string UebergangsZeit = "UebergangsZeit";
        public const string AngebotMitBerufseingabeVp = "AngebotMitBerufseingabeVp";
        public const string WeitereBerufsangabenMVPBM = "WeitereBerufsangabenMVPBM";
        public const string WeitereBerufsangabenVP = "WeitereBerufsangabenVP";
        public const string WeitereBerufsangabenMVP = "WeitereBerufsangabenMVP";

        /// <summary>
        /// GebDatKind and GebDatPartner are the only GebDat keys in this class. There is no plain
        /// GebDat value for the customer.
        /// </summary>
        public const string GebDatKind = "GebDatKind";
        public const string GebDatPartner = "GebDatPartner";

        public const string StellungImBerufPartner = "StellungImBerufPartner";
        public const string GesetzlicheRentenversicherung = "GesetzlicheRentenversicherung";
        public const string VertragFuerEhegatte = "VertragFuerEhegatte";
        public const string GruppeAngabenZurTaetigkeit = "GruppeAngabenZurTaetigkeit";
        public const string NikotinkonsumPartner = "NikotinkonsumPartner";
        /// <summary>
        /// The value is "BetreuungVP", shorter than and different from the identifier
        /// GesetzlichBetreutVP. Lookups by text must use "BetreuungVP".
        /// </summary>
        public const string GesetzlichBetreutVP = "BetreuungVP";
        public const string HoechsteBerufsausbildung = "HoechsteBerufsausbildung";
        /// <summary>
        /// HoechsterBildungsabschluss and HoechsteBerufsausbildung differ in more than their
        /// endings. Neither is a prefix of the other, and each is also separate from
        /// BGScoringBerufsausbildung below.
        /// </summary>
        public const string HoechsterBildungsabschluss = "HoechsterBildungsabschluss";
        public const string AnteilBuerotaetigkeit = "AnteilBuerotaetigkeit";
        public const string Leitungsfunktion = "Leitungsfunktion";
        /// <summary>
        /// Nikotinkonsum is a prefix of NikotinkonsumPartner, so StartsWith("Nikotinkonsum")
        /// returns both. BGScoringNikotinkonsum is not matched by that test.
        /// </summary>
        public const string Nikotinkonsum = "Nikotinkonsum";

        //BG Scoring
        public const string BGScoringAngabenJN = "BTScoringAngabenJN";
        /// <summary>
        /// The BGScoring keys below share the prefix "BGScoring". The JN key of this block holds a
        /// value that does not begin with "BGScoring", so a prefix filter on that text finds only
        /// these four.
        /// </summary>
        public const string BGScoringTaetigkeit = "BGScoringTaetigkeit";
        public const string BGScoringBeruflicheStellung = "BGScoringBeruflicheStellung";
        public const string BGScoringBerufsausbildung = "BGScoringBerufsausbildung";
        public const string BGScoringNikotinkonsum = "BGScoringNikotinkonsum";

        public const string ErmittlungsartBerufsgruppe = "ErmittlungsartBerufsgruppe";
        /// <summary>
        /// EingabeBerufsgruppe and ErmittlungsartBerufsgruppe both end in "Berufsgruppe", and so
        /// does the plain Berufsgruppe key earlier. EndsWith("Berufsgruppe") matches all three.
        /// </summary>
        public const string EingabeBerufsgruppe = "EingabeBerufsgruppe";

        //Gruppe Kompaktrechner
        public const string GruppeKompaktRechner = "GruppeKompaktRechner";
        public const string GruppeKundeKompaktRechner = "GruppeKundeKompaktRechner";
        public const string GruppeEhegatteKompaktRechner = "GruppeEhegatteKompaktRechner";

        //Gruppe Details
        public const string GruppeDetails = "GruppeDetails";
        /// <summary>
        /// GruppeDetailsKunde is a prefix of every GruppeDetailsKundeTeil key. The parts are named
        /// with German number words in their values, from Null to Sechs, and none of them is a
        /// numeric index.
        /// </summary>
        public const string GruppeDetailsKunde = "GruppeDetailsKunde";
        public const string GruppeDetailsKundeTeilNull = "GruppeDetailsKundeTeilNull";
        public const string GruppeDetailsKundeTeilZwei = "GruppeDetailsKundeTeilZwei";
        public const string GruppeDetailsKundeTeilDrei = "GruppeDetailsKundeTeilDrei";
        public const string GruppeDetailsKundeTeilVier = "GruppeDetailsKundeTeilVier";
        public const string GruppeDetailsKundeTeilFuenf = "GruppeDetailsKundeTeilFuenf";
        public const string GruppeDetailsKundeTeilSechs = "GruppeDetailsKundeTeilSechs";

        /// <summary>
        /// The Ehegatte parts run from TeilZwei to TeilVier and follow the same naming as the Kunde
        /// parts. GruppeDetailsEhegatte is a prefix of all of them.
        /// </summary>
        public const string GruppeDetailsEhegatte = "GruppeDetailsEhegatte";
        public const string GruppeDetailsEhegatteTeilZwei = "GruppeDetailsEhegatteTeilZwei";
        public const string GruppeDetailsEhegatteTeilDrei = "GruppeDetailsEhegatteTeilDrei";
        public const string GruppeDetailsEhegatteTeilVier = "GruppeDetailsEhegatteTeilVier";

        /// <summary>
        /// Foerderberechtigung here and Foerderungsberechtigung further down are spelled
        /// differently, so they are two keys. A lookup with one spelling never returns the entry
        /// stored under the other.
        /// </summary>
        public const string Foerderberechtigung = "Foerderberechtigung";
        public const string EinkommenBruttoJahrPartner = "EinkommenBruttoJahrPartner";
        public const string Eigenbeitrag = "Eigenbeitrag";
        public const string MindestbeitragFuerSteuerentlastungAusGRV = "MindestbeitragFuerSteuerentlastungAusGRV";
        public const string MindestbeitragFuerSteuerentlastungAusBasisRente = "MindestbeitragFuerSteuerentlastungAusBasisRente";
        /// <summary>
        /// Eigenbeitrag is a prefix of EigenbeitragPartner, and EinkommenBruttoJahr (earlier) is a
        /// prefix of EinkommenBruttoJahrPartner. The partner keys are distinct strings rather than
        /// suffixes added at run time.
        /// </summary>
        public const string EigenbeitragPartner = "EigenbeitragPartner";

        public const string GruppeKinder = "GruppeKinder";
        /// <summary>
        /// GruppeKinder and GruppeKind share the prefix "GruppeKind". A test with
        /// StartsWith("GruppeKind") also matches GruppeKinder.
        /// </summary>
        public const string GruppeKind = "GruppeKind";
        public const string AnzahlKinder = "AnzahlKinder";
        public const string KinderzulageBis = "KinderzulageBis";
        public const string KinderZuordnung = "KinderZuordnung";


        public const string Suchbegriff = "Suchbegriff";
        /// <summary>
        /// GruppeHauptversicherung is a prefix of both the Kunde and the Partner variant. The three
        /// are separate keys, so each needs its own lookup.
        /// </summary>
        public const string GruppeHauptversicherung = "GruppeHauptversicherung";
        public const string GruppeHauptversicherungKunde = "GruppeHauptversicherungKunde";
        public const string GruppeHauptversicherungPartner = "GruppeHauptversicherungPartner";
        public const string GruppeVersicherungsschutz = "GruppeVersicherungsschutz";
        public const string GruppeUeberschussbeteiligungInvestmentanlage = "GruppeUeberschussbeteiligungInvestmentanlage";
        public const string GruppeZuzahlungen = "GruppeZuzahlungen";
        public const string GruppeVermoegensaufbau = "GruppeVermoegensaufbau";
        public const string GruppeReineSchulunfaehigkeit = "GruppeReineSchulunfaehigkeit";
        public const string Gesellschaft = "Gesellschaft";
        public const string Versicherungsbeginn = "Versicherungsbeginn";
        public const string Dynamik = "Dynamik";
        public const string DynamikProzent = "DynamikProzent";
        /// <summary>
        /// DynamikEndAlter has an uppercase A, while the DynamikEndalterKompass keys and
        /// DebugDynamikEndalterMVP use a lowercase a. Ordinal equality treats them as unrelated
        /// strings, and Dynamik is a prefix of all the Dynamik keys here.
        /// </summary>
        public const string DynamikEndAlter = "DynamikEndAlter";
        public const string DynamikDauer = "DynamikDauer";
        public const string DynamikDauerJahre = "DynamikDauerJahre";
        public const string DynamikDauerMonate = "DynamikDauerMonate";
        public const string BerechnungMitDynamik = "BerechnungMitDynamik";
        public const string SBUWechseloption = "SBUWechseloption";
        /// <summary>
        /// VersicherungsbeginnRentenkompassZulagenRente starts with Versicherungsbeginn, so
        /// StartsWith("Versicherungsbeginn") selects it along with Versicherungsbeginn itself.
        /// </summary>
        public const string VersicherungsbeginnRentenkompassZulagenRente = "VersicherungsbeginnRentenkompassZulagenRente";
        public const string Pflegeoption = "Pflegeoption";
        public const string VwlJN = "VwlJN";
        public const string OptimierungBasisRente = "OptimierungBasisRente";
        public const string SteuerfinanzierteBasisRente = "SteuerfinanzierteBasisRente";
        public const string Hinterbliebenenschutz = "Hinterbliebenenschutz";
        /// <summary>
        /// Produktlinie is a prefix of ProduktlinieAbgeltungssteuer, ProduktlinieBeamtenDarlehen
        /// and the Privat, Zulage and Basis product line values above. BUProduktlinie,
        /// KapitaltarifeProduktlinie and KapitalisierungstarifProduktlinie do not share that
        /// prefix.
        /// </summary>
        public const string Produktlinie = "Produktlinie";
        public const string BUProduktlinie = "BUProduktlinie";
        public const string KapitaltarifeProduktlinie = "KapitaltarifeProduktlinie";
        public const string KapitalisierungstarifProduktlinie = "KapitalisierungstarifProduktlinie";
        public const string KapitaltarifeVariante = "KapitaltarifeVariante";
        public const string ProduktlinieAbgeltungssteuer = "ProduktlinieAbgeltungssteuer";
        public const string ProduktlinieBeamtenDarlehen = "ProduktlinieBeamtenDarlehen";

        //Kundenkompass
        public const string RisikotarifeGewuenschteLeistung = "RisikotarifeGewuenschteLeistung";
        public const string TarifStufe = "TarifStufe";
        public const string Optimierung = "Optimierung";
        public const string OptimierungLueckeRenteBeitrag = "OptimierungLueckeRenteBeitrag";
        public const string HinterbliebenenRenteProzent = "HinterbliebenenRenteProzent";
        public const string VorgabeArt = "VorgabeArt";
        /// <summary>
        /// VorgabeWert is a prefix of VorgabeWertKonvVWL. VorgabeArt and VorgabeArtGrv from the top
        /// of the class share a prefix in the same way.
        /// </summary>
        public const string VorgabeWert = "VorgabeWert";
        public const string VorgabeWertKonvVWL = "VorgabeWertKonvVWL";
        public const string Foerderungsberechtigung = "Foerderungsberechtigung";
        public const string EintrittsalterVP = "EintrittsalterVP";
        public const string EintrittsalterMVP = "EintrittsalterMVP";
        /// <summary>
        /// The value is "EndalterDauer" without the leading "Vorgabe". EndAlter, two lines below,
        /// has an uppercase A and is not a prefix of it.
        /// </summary>
        public const string VorgabeEndalterDauer = "EndalterDauer";
        public const string EndAlter = "EndAlter";
        public const string Dauer = "Dauer";
        public const string DauerMonate = "DauerMonate";
        /// <summary>
        /// Both values use "ZahlDauer" in place of the identifiers' wording:
        /// BeitragszahlungsdauerJahreMonate is "ZahlDauerInJahrenUndMonaten" and
        /// BeitragszahlungsdauerLaufzeitMonate is "ZahlDauerMonate".
        /// </summary>
        public const string BeitragszahlungsdauerJahreMonate = "ZahlDauerInJahrenUndMonaten";
        public const string BeitragszahlungsdauerLaufzeitMonate = "ZahlDauerMonate";
        /// <summary>
        /// "DauerinMonaten" has a lowercase i while "DauerInJahrenUndMonaten" has an uppercase I.
        /// Both also differ from DauerMonate above, so all three are separate keys.
        /// </summary>
        public const string DauerinMonaten = "DauerinMonaten";
        public const string DauerInJahrenUndMonaten = "DauerInJahrenUndMonaten";

        //BGA
        public const string BeitragszahlungsdauerLaufzeitJahre = "Beitragszahlungsdauer";
        /// <summary>
        /// BeitragszahldauerinMonaten is written "Beitragszahl" without "ungs" and with a lowercase
        /// i. It does not start with "Beitragszahlungsdauer" and is matched only by its exact text.
        /// </summary>
        public const string BeitragszahldauerinMonaten = "BeitragszahldauerinMonaten";
        
        public const string Rentengarantiezeit = "Rentengarantiezeit";
        public const string Zahlweise = "Zahlweise";
        public const string FondsAnlageIn = "FondsAnlageIn";
        /// <summary>
        /// Beitragsdepot is a prefix of Beitragsdepoteinzahlung, Beitragsdepotzins and
        /// Beitragsdepotentnahmedauer. VorgabeBeitragsdepot is not, because it starts with
        /// "Vorgabe".
        /// </summary>
        public const string Beitragsdepot = "Beitragsdepot";
        public const string VorgabeBeitragsdepot = "VorgabeBeitragsdepot";
        public const string Beitragsdepoteinzahlung = "Beitragsdepoteinzahlung";
        public const string Beitragsdepotzins = "Beitragsdepotzins";
        public const string Beitragsdepotentnahmedauer = "Beitragsdepotentnahmedauer";
        public const string Rentensteigerung = "Rentensteigerung";
        public const string RentensteigerungBeiBuz = "RentensteigerungBeiBuz";
        /// <summary>
        /// Todesfallschutz is a prefix of TodesfallschutzBasisRente and of the
        /// TodesfallschutzPrivat and TodesfallschutzBasis values above. Todesfallleistung and
        /// TodesfallLeistungProzent differ in the case of L, so neither is a prefix of the other.
        /// </summary>
        public const string Todesfallschutz = "Todesfallschutz";
        public const string TodesfallschutzBasisRente = "TodesfallschutzBasisRente";
        public const string Todesfallleistung = "Todesfallleistung";
        public const string TodesfallLeistungProzent = "TodesfallLeistungProzent";
        public const string StufeTodesfallSumme = "StufeTodesfallSumme";
        public const string RisikotarifeStufe = "RisikotarifeStufe";
        /// <summary>
        /// Both the identifier and the value contain the non-ASCII letter Ü. An ordinal comparison
        /// matches only the same code point sequence, so a decomposed U plus diaeresis, or text
        /// read with the wrong encoding, will not equal this key.
        /// </summary>
        public const string ÜberschriftJahresbrutto = "ÜberschriftJahresbrutto";
        /// <summary>
        /// The Aktuell, Vorjahr and Vorvorjahr keys share the prefix "Jahresbrutto". The three
        /// values carry no year number, so any year they refer to is decided by the code that reads
        /// them.
        /// </summary>
        public const string JahresbruttoAktuell = "JahresbruttoAktuell";
        public const string JahresbruttoVorjahr = "JahresbruttoVorjahr";
        public const string JahresbruttoVorvorjahr = "JahresbruttoVorvorjahr";
        public const string KeymanAbsicherung = "KeymanAbsicherung";
        public const string ErweiterterSchutzKinder = "ErweiterterSchutzKinder";
        public const string NESLeistungsumfang = "NESLeistungsumfang";
        public const string NESTodesfallschutz = "NESTodesfallschutz";
        public const string Beitrag = "Beitrag";
        public const string BeitragSteuerfinanziert = "BeitragSteuerfinanziert";
        /// <summary>
        /// BeitragSteuerfinanziert is a prefix of BeitragSteuerfinanziertNEU, whose suffix is in
        /// capitals. Both begin with Beitrag, as do several other keys in this class.
        /// </summary>
        public const string BeitragSteuerfinanziertNEU = "BeitragSteuerfinanziertNEU";
        public const string BeitragsgarantieStufe = "BeitragsgarantieStufe";
        public const string VorgabeGarantierteErlebensfallleistung = "VorgabeGarantierteErlebensfallleistung";
        /// <summary>
        /// The literal is split across two source lines only for layout. The constant is a single
        /// string equal to the identifier's own text.
        /// </summary>
        public const string VorgabeGarantierteErlebensfallleistungBasisrenteImKompass =
            "VorgabeGarantierteErlebensfallleistungBasisrenteImKompass";

        //BU-Bedingungen (GRG/SBU)
        public const string BuBedingungen = "BuBedingungen";

        //Investmentanlage
        public const string EinzelfondsDepots = "EinzelfondsDepots";
        /// <summary>
        /// EinzelfondsDepots and Einzelfondsdepotzeile differ in the case of "Depot"/"depot", and
        /// EinzelfondsDepotauswahl below uses the uppercase form. Ordinal comparisons keep all
        /// three apart.
        /// </summary>
        public const string Einzelfondsdepotzeile = "Einzelfondsdepotzeile";
        public const string ProfiAuswahlDepots = "ProfiAuswahlDepots";
        /// <summary>
        /// Ten fixed row keys exist, numbered 0 to 9, each a separate constant. A row numbered 10
        /// or higher has no key in this class, and building "ProfiAuswahlDepotZeile" plus an index
        /// gives one of these values only for 0 to 9.
        /// </summary>
        public const string ProfiAuswahlDepotZeile0 = "ProfiAuswahlDepotZeile0";
        public const string ProfiAuswahlDepotZeile1 = "ProfiAuswahlDepotZeile1";
        public const string ProfiAuswahlDepotZeile2 = "ProfiAuswahlDepotZeile2";
        public const string ProfiAuswahlDepotZeile3 = "ProfiAuswahlDepotZeile3";
        public const string ProfiAuswahlDepotZeile4 = "ProfiAuswahlDepotZeile4";
        public const string ProfiAuswahlDepotZeile5 = "ProfiAuswahlDepotZeile5";
        public const string ProfiAuswahlDepotZeile6 = "ProfiAuswahlDepotZeile6";
        public const string ProfiAuswahlDepotZeile7 = "ProfiAuswahlDepotZeile7";
        public const string ProfiAuswahlDepotZeile8 = "ProfiAuswahlDepotZeile8";
        public const string ProfiAuswahlDepotZeile9 = "ProfiAuswahlDepotZeile9";
        public const string AnlageKategorie = "AnlageKategorie";
        public const string AnlageRegion = "AnlageRegion";
        public const string AnlageBesonderheit = "AnlageBesonderheit";
        public const string Rating = "Rating";
        public const string Fondsrisikoklasse = "Fondsrisikoklasse";
        public const string Fondsanzahl = "Fondsanzahl";
        public const string EinzelfondsDepotauswahl = "EinzelfondsDepotauswahl";
        public const string PadFondsauswahl = "PadFondsauswahl";
        public const string FondsGewichtung = "FondsGewichtung";
        public const string RebalancingJN = "RebalancingJN";
        public const string GarantieFonds = "GarantieFonds";
        /// <summary>
        /// Wertsicherung and Wertsteigerung share the stem "Wert" but neither is a prefix of the
        /// other. AnzeigeWertsicherungVerzicht near the top contains the first as a substring.
        /// </summary>
        public const string Wertsicherung = "Wertsicherung";
        public const string Wertsteigerung = "Wertsteigerung";
        public const string Ablaufmanagement = "Ablaufmanagement";

        /// <summary>
        /// Ueberschuss is a prefix of UeberschussAusBuz, UeberschussRente and
        /// Ueberschussbeteiligung further down. A prefix test on it returns all four, but not
        /// GruppeUeberschussPrivat and its siblings, which begin with "Gruppe".
        /// </summary>
        public const string Ueberschuss = "Ueberschuss";
        public const string Portfolioart = "Portfolioart";
        public const string UeberschussAusBuz = "UeberschussAusBuz";
        public const string UeberschussRente = "UeberschussRente";

        public const string Berufsstatus = "Berufsstatus";


        // Rentenbeginn und Rentenbezugsdauer für RentnerBav / KapLV

        public const string Rentenbeginn = "Rentenbeginn";
        /// <summary>
        /// Rentenbeginn is a prefix of RentenbeginnTermin, which appears earlier in the class, so
        /// the two keys can be told apart only by exact comparison.
        /// </summary>
        public const string Tarifsuche = "Tarifsuche";
        public const string Abrufphase = "Abrufphase";
        public const string FlexibleAuszahlphase = "FlexibleAuszahlphase";

        //zuzahlungen

        public const string TabelleZuzahlungen = "TabelleZuzahlungen";
        /// <summary>
        /// TabelleZuzahlungen and TabelleHochgeladenePdf both start with "Tabelle".
        /// TabellenUeberschrift and TabellenZeile start with "Tabellen", which
        /// StartsWith("Tabelle") also matches.
        /// </summary>
        public const string TabelleHochgeladenePdf = "TabelleHochgeladenePdf";
        public const string TabellenUeberschrift = "TabellenUeberschrift";
        public const string TabellenZeile = "TabellenZeile";
        /// <summary>
        /// Index is a prefix of Indexbeteiligung and Indexstichtag. Its short value can be found
        /// inside many other texts, so it should be matched only by exact equality.
        /// </summary>
        public const string Index = "Index";
        public const string Indexbeteiligung = "Indexbeteiligung";
        public const string Indexstichtag = "Indexstichtag";
        public const string Zuzahlungen = "Zuzahlungen";
        public const string Zuzahlung = "Zuzahlung";
        /// <summary>
        /// Five fixed row keys exist, numbered 0 to 4. Building "ZuzahlungZeile" plus an index
        /// yields one of these only for 0 to 4, and Zuzahlung is a prefix of every row key and of
        /// Zuzahlungen, ZuzahlungsWert and ZuzahlungsTermin.
        /// </summary>
        public const string ZuzahlungZeile0 = "ZuzahlungZeile0";
        public const string ZuzahlungZeile1 = "ZuzahlungZeile1";
        public const string ZuzahlungZeile2 = "ZuzahlungZeile2";
        public const string ZuzahlungZeile3 = "ZuzahlungZeile3";
        public const string ZuzahlungZeile4 = "ZuzahlungZeile4";
        public const string ZuzahlungsWert = "ZuzahlungsWert";
        public const string ZuzahlungsTermin = "ZuzahlungsTermin";

        /// <summary>
        /// These nine values each end in a product kind word. Apart from
        /// Berufsunfaehigkeitsversicherung, Krankentagegeldversicherung and Pflegeversicherung,
        /// they share no prefix with the Gruppe keys for the same subjects.
        /// </summary>
        public const string Berufsunfaehigkeitsversicherung = "Berufsunfaehigkeitsversicherung";
        public const string Krankentagegeldversicherung = "Krankentagegeldversicherung";
        public const string Ernstfallschutz = "Ernstfallschutz";
        public const string Risikoversicherung = "Risikoversicherung";
        public const string Kapitalversicherung = "Kapitalversicherung";
        public const string Pflegeversicherung = "Pflegeversicherung";
        public const string Handwerkerschutz = "Handwerkerschutz";
        public const string Erwerbsausfallversicherung = "Erwerbsausfallversicherung";
        public const string KinderVersorgeversicherung = "KinderVersorgeversicherung";

        //gebühren

        public const string Ausgabeaufschlag = "Ausgabeaufschlag";
        public const string Fondsswitch = "Fondsswitch";
        public const string Anteil_Zinsen_Dividenden = "Anteil_Zinsen_Dividenden";


        //Manuellen Risikozuschlag

        public const string GruppeManuellerRisikozuschlag = "GruppeManuellerRisikozuschlag";
        /// <summary>
        /// Five suffixed keys each carry a different letter suffix after "ManuellerRisikozuschlag".
        /// ManuellerRisikozuschlagVorabanfrage and ManuellerRisikozuschlagVoreinstellung also start
        /// with that text, so a prefix filter returns seven keys.
        /// </summary>
        public const string ManuellerRisikozuschlagHV = "ManuellerRisikozuschlagHV";
        public const string ManuellerRisikozuschlagBU = "ManuellerRisikozuschlagBU";
        public const string ManuellerRisikozuschlagUBU = "ManuellerRisikozuschlagUBU";
        public const string ManuellerRisikozuschlagSH = "ManuellerRisikozuschlagSH";
        public const string ManuellerRisikozuschlagNP = "ManuellerRisikozuschlagNP";
        public const string GruppeManuellerRisikozuschlagVorabanfrageEfi = "GruppeManuellerRisikozuschlagVorabanfrageEfi";
        public const string ManuellerRisikozuschlagVorabanfrage = "ManuellerRisikozuschlagVorabanfrage";


        //Pflegerente
        public const string GruppePflegeRente = "GruppePflegeRente";
        public const string PflegerenteProduktlinie = "PflegerenteProduktlinie";
        /// <summary>
        /// The three PflegeStufe keys are numbered 1 to 3 and start at 1. A fourth level has no
        /// constant in this class.
        /// </summary>
        public const string PflegerentePflegeStufe1 = "PflegerentePflegeStufe1";
        public const string PflegerentePflegeStufe2 = "PflegerentePflegeStufe2";
        public const string PflegerentePflegeStufe3 = "PflegerentePflegeStufe3";
        /// <summary>
        /// The value is "PflegeRenteKarenzzeit" with an uppercase R, unlike the identifier and its
        /// neighbours, so StartsWith("Pflegerente") in ordinal form does not select it.
        /// </summary>
        public const string PflegerenteKarenzzeit = "PflegeRenteKarenzzeit";
        public const string PflegerentePflegeleistungAbAlter = "PflegerentePflegeleistungAbAlter";
        public const string PflegerenteBeitragszahlungBisAlter = "PflegerenteBeitragszahlungBisAlter";

        //Steuerdaten
        public const string GruppeSteuerdaten = "GruppeSteuerdaten";
        /// <summary>
        /// SteuerdatenKunde and SteuerdatenEhegatte share the prefix "Steuerdaten".
        /// GruppeSteuerdaten does not, since it starts with Gruppe.
        /// </summary>
        public const string SteuerdatenKunde = "SteuerdatenKunde";
        public const string SteuerdatenEhegatte = "SteuerdatenEhegatte";
        public const string Steuerberechnung = "Steuerberechnung";
        public const string Vorsorgeaufwendungen = "Vorsorgeaufwendungen";
        public const string Einkommensdaten = "Einkommensdaten";

        //Gruppe Ehegatte
        public const string GruppeEhegatte = "GruppeEhegatte";
        /// <summary>
        /// GruppeEhegatte and GruppeEhepartner are two different values. A lookup with one never
        /// returns the entry under the other.
        /// </summary>
        public const string GruppeEhepartner = "GruppeEhepartner";

        //Analyse und Optimierung
        public const string GruppeAnalyseOptimierung = "GruppeAnalyseOptimierung";
        public const string ZusatzEinkuenfteJahr = "ZusatzEinkuenfteJahr";
        public const string AnzahlGehaelter = "AnzahlGehaelter";
        public const string KrankenversicherungArt = "KrankenversicherungArt";
        public const string Krankenkasse = "Krankenkasse";
        public const string BeitragsSatzZalrorixMonat = "BeitragsSatzZalrorixMonat";
        public const string ZusatzBeitragZalrorixMonat = "ZusatzBeitragZalrorixMonat";
        public const string BeitragPkvPflegeMonat = "BeitragPkvPflegeMonat";
        public const string BeitragPkvPflegeMonatBeguenstigt = "BeitragPkvPflegeMonatBeguenstigt";
        /// <summary>
        /// BeitragGrvVersorgungswerkJahr is a prefix of BeitragGrvVersorgungswerkJahrPartner, so
        /// exact comparison separates them.
        /// </summary>
        public const string BeitragSteuerwirksamJahr = "BeitragSteuerwirksamJahr";
        public const string BeitragGrvVersorgungswerkJahrPartner = "BeitragGrvVersorgungswerkJahrPartner";
        public const string BeitragGrvVersorgungswerkJahr = "BeitragGrvVersorgungswerkJahr";
        public const string LvBeitraegeJahr = "LvBeitraegeJahr";
        public const string SonstigjalveNexAufwendung = "SonstigjalveNexAufwendung";
        public const string EinkommenBruttoMonat = "EinkommenBruttoMonat";
        public const string EinkommenNettoEingabe = "EinkommenNettoEingabe";
        /// <summary>
        /// EinkommenNettoMonat is a prefix of EinkommenNettoMonatErgebnis. EinkommenNettoEingabe is
        /// a separate key with the same start, "EinkommenNetto".
        /// </summary>
        public const string EinkommenNettoMonat = "EinkommenNettoMonat";
        public const string EinkommenNettoMonatErgebnis = "EinkommenNettoMonatErgebnis";
        public const string EinkommenZuVersteuernd = "EinkommenZuVersteuernd";

        //LV4
        public const string GruppeBedarfsermittlung = "GruppeBedarfsermittlung";
        public const string BestattungsgeldModelle = "BestattungsgeldModelle";
        /// <summary>
        /// The four InEUR keys end with that text, and BestattungVersicherungssummeEUR ends in EUR
        /// without "In". EndsWith("InEUR") therefore misses that last key.
        /// </summary>
        public const string BestattungsgeldInEUR = "BestattungsgeldInEUR";
        public const string ZusatzgeldGebuehrenInEUR = "ZusatzgeldGebuehrenInEUR";
        public const string ZusatzgeldGrabpflegeInEUR = "ZusatzgeldGrabpflegeInEUR";
        public const string ZusatzgeldGrabmalInEUR = "ZusatzgeldGrabmalInEUR";
        public const string Wunschbestatter = "Wunschbestatter";
        public const string ExpanderAntragDruck = "ExpanderAntragDruck";
        /// <summary>
        /// EfiAntragDruck and EfiDruckVVGs both start with "Efi". ExpanderAntragDruck starts with
        /// "Expander" and is not matched by that prefix.
        /// </summary>
        public const string EfiAntragDruck = "EfiAntragDruck";
        public const string EfiDruckVVGs = "EfiDruckVVGs";
        public const string MitgliedschaftImKuratorium = "MitgliedschaftImKuratorium";
        public const string BestattungVersicherungssummeEUR = "BestattungVersicherungssummeEUR";

        //PBA
        public const string GruppeProduktauswahlBuKompass = "GruppeProduktauswahlBuKompass";
        /// <summary>
        /// AuswahlProdukt1 and AuswahlProdukt2 are the only numbered product choices. They begin
        /// with "Auswahl", as do AuswahlPrivat, AuswahlBasis and AuswahlZulage near the top.
        /// </summary>
        public const string AuswahlProdukt1 = "AuswahlProdukt1";
        public const string AuswahlProdukt2 = "AuswahlProdukt2";


        //neue RisikoklassenFinder
        public const string GruppeRisikoklassenFinder = "GruppeRisikoklassenFinder";

        /// <summary>
        /// Each of these keys names one entry of the RisikoklassenFinder group.
        /// Ueberschussbeteiligung also starts with Ueberschuss and so falls under that prefix as
        /// well.
        /// </summary>
        public const string Anlegermentalitaet = "Anlegermentalitaet";
        public const string Kenntnisse = "Kenntnisse";
        public const string Garantiehoehe = "Garantiehoehe";
        public const string FinanzielleVerhaeltnisse = "FinanzielleVerhaeltnisse";
        public const string GeplanteAnlagedauer = "GeplanteAnlagedauer";
        public const string Ueberschussbeteiligung = "Ueberschussbeteiligung";

        //Dynamischer Text je nach Risikoklasse
        public const string RisikoklassenHinweisUeberschrift = "RisikoklassenHinweisUeberschrift";
        public const string ProduktauswahlGemaessRisikoklasse = "ProduktauswahlGemaessRisikoklasse";
        /// <summary>
        /// These five values use "Risikoklassenfinder" with a lowercase f, unlike
        /// GruppeRisikoklassenFinder and RisikoklassenFinderErmittlungRisikoklasseKundeAuswahl.
        /// Numbering runs from 1 to 5.
        /// </summary>
        public const string RisikoklassenfinderAuswahlPunkt1 = "RisikoklassenfinderAuswahlPunkt1";
        public const string RisikoklassenfinderAuswahlPunkt2 = "RisikoklassenfinderAuswahlPunkt2";
        public const string RisikoklassenfinderAuswahlPunkt3 = "RisikoklassenfinderAuswahlPunkt3";
        public const string RisikoklassenfinderAuswahlPunkt4 = "RisikoklassenfinderAuswahlPunkt4";
        public const string RisikoklassenfinderAuswahlPunkt5 = "RisikoklassenfinderAuswahlPunkt5";

        // Reiter (Tabs) der Oberfläche
        public const string Allgemein = "Allgemein";
        /// <summary>
        /// Allgemein, Ausgabe and Abschluss are short values that also appear inside longer keys,
        /// for example UeberschriftAllgemein and GruppeAngebotAllgemein. Only exact equality
        /// identifies the tab key.
        /// </summary>
        public const string AngebotAngebotPlus = "AngebotAngebotPlus";
        public const string Ausgabe = "Ausgabe";
        public const string Abschluss = "Abschluss";
        public const string Gesundheit = "Gesundheit";
        /// <summary>
        /// The value is taken from the ExpanderModulUeberschrift constant of another class, so both
        /// keys are always equal. A const-to-const reference is resolved at compile time, so a
        /// change in that class reaches this one only when this assembly is rebuilt.
        /// </summary>
        public const string ExpanderModulUeberschrift = SYRIVO.Net.BL.BasisOF.BT_AllgemeineEfiSchluessel.ExpanderModulUeberschrift;
        // Gruppen des Kapitalisierungstarifrechners
        public const string GruppeAllgemeines = "GruppeAllgemeines";
        /// <summary>
        /// GruppeAllgemeines, GruppeProdukt and GruppeAngebotAllgemein are plain literals.
        /// GruppeProdukt is a prefix of GruppeProduktauswahl and GruppeProduktauswahlBuKompass.
        /// </summary>
        public const string GruppeProdukt = "GruppeProdukt";
        public const string GruppeAngebotAllgemein = "GruppeAngebotAllgemein";
        // Adresszeilen (Schlüssel wie in BasisOF)
        public const string AnredeTitel = "AnredeTitel";
        /// <summary>
        /// Unlike ExpanderModulUeberschrift above, these address keys are written as literals and
        /// not read from another class. They stay equal to any keys of the same text elsewhere only
        /// while both literals are edited together.
        /// </summary>
        public const string StrasseHausnummer = "StrasseHausnummer";
        public const string LandPlzOrt = "LandPlzOrt";
    }
}
