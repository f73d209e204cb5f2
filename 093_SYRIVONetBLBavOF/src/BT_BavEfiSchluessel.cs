/*
 * Defines a flat set of string keys as public constants, sorted into regions by tab and section.
 * Each key names one entry, such as a group box, a switch, a button or an input value. There are
 * no methods and no state: other code reads or writes entries by passing these strings, so what
 * has to match is the string value, not the field name. Most values repeat the field name exactly,
 * but several differ, and the comments below point those out. Because the keys are const, the
 * compiler copies each value into every assembly that uses it, so a changed value only takes
 * effect once those assemblies are rebuilt, and entries already held under the old string are not
 * found under the new one.
 */
using System;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;

namespace SYRIVO.Net.BL.BavOF
{
    /// <summary>
    /// Klasse für die Zusammenfassung von Schlüsselwerten für dieses
    /// Objektfabrik (Speicherung EFI-Parameter im Antrag Datenbank).
    /// Die Aufteilung soll die BetrAV-Berater die Auffindbarkeit einzelner Daten erleichtern.
    /// (comp. LvEFiSchluessel.cs)
    ///
    ///
    /// Richtlinien für die Schlüsseldefinition:
    /// 1. Keine deutschen Umlaute verwenden.
    /// 2. Keine Sonderzeichen außer Unterstrich "_" und kleine Zahlen (!) verwenden.
    /// 3. Immer mit einem großen Buchstaben beginnen.
    /// 4. Klassennamen in fast allen Fällen OHNE trennende Unterstriche bilden.
    /// 5. Weitere Teil/Abschnitts-Namen dahinter ohne trennende Unterstriche bilden.
    /// 6. Garantiewert: War früher %, ist jetzt €. Das wird vorgezeigt, aber intern so benannt.
    /// </summary>
    public static class BT_BavEfiSchluessel
    {
        #region öffentliche Konstanten

        #region BAV: GruppeKompakt - Tab Voreinstellungen
        /// <summary>
        /// Every key is an independent literal and no value is built from a group key, so renaming
        /// the value of GruppeKompakt leaves KompaktVorbelegung and VorbelegungIndividuellNamen
        /// unchanged.
        /// </summary>
        public const string GruppeKompakt = "GruppeKompakt"; // Gruppenbox
        public const string KompaktVorbelegung = "KompaktVorbelegung"; // Bool mit allen einzelgruppen Voreinstellung
        public const string VorbelegungIndividuellNamen = "VorbelegungIndividuellNamen"; //Liste von VP-Namen

        #endregion


        #region BAV: Gruppe Arbeitgeber - Tab Voreinstellungen
        /// <summary>
        /// These are two separate group keys with different values, and neither is an alias of the
        /// other, so each lookup must use the one its entries were written under.
        /// </summary>
        public const string GruppeVoreinstellungen = "GruppeVoreinstellungen"; // Arbeitgeber Personengruppe VP1
        public const string GruppeVP1 = "GruppeVP1";

        public const string UeberschriftMvp = "UeberschriftMvp"; //TextView Überschrift mvp

        /// <summary>
        /// Birth date and gender come as Vp/Mvp pairs, one key per person. No key carries an index,
        /// so a further person would need new keys.
        /// </summary>
        public const string GebDatVp = "GebDatVp";
        public const string GebDatMvp = "GebDatMvp";
        public const string GeschlechtVp = "GeschlechtVp";
        public const string GeschlechtMvp = "GeschlechtMvp";
        /// <summary>
        /// BerufSeit, StatusSeit, BetriebsEintritt and BetriebsAustritt are plain keys, and this
        /// class fixes no date format for them.
        /// </summary>
        public const string BerufSeit = "BerufSeit";
        public const string Status = "Status";
        public const string StatusSeit = "StatusSeit";
        public const string BetriebsEintritt = "BetriebsEintritt";
        public const string BetriebsAustritt = "BetriebsAustritt";
        /// <summary>
        /// Only the first person has a smoker key; this class declares no Mvp counterpart.
        /// </summary>
        public const string RaucherVp = "RaucherVp";

        #endregion

        #region BAV: BAV Versicherungsschutz - Tab Voreinstellungen
        /// <summary>
        /// Two group keys open this region, followed by the financing and commitment entries.
        /// Finanzierungsform has the same value as
        /// BT_BavBeratungsbogenSchluessel.Finanzierungsform, so both classes address one and the
        /// same string.
        /// </summary>
        public const string GruppeVersicherungen = "GruppeVersicherungen";
        public const string GruppeZusage = "GruppeZusage";
        public const string Finanzierungsform = "Finanzierungsform";
        public const string Finanzierungsart = "Finanzierungsart";
        public const string AnspruchAN = "AnspruchAN";
        public const string BezugsrechtAGBeitrag = "BezugsrechtAGBeitrag";
        public const string ZusageArt = "ZusageArt";

        /// <summary>
        /// This is the second group of the region, and its entries run down to the survivor pension
        /// pair.
        /// </summary>
        public const string GruppeVersicherungsSchutz = "GruppeVersicherungsSchutz";
        public const string MitarbeiterTarif = "MitarbeiterTarif";
        public const string Gesellschaft = "Gesellschaft"; //Firma
        public const string TarifArt = "TarifArt";
        public const string TarifAuspraegung = "TarifAuspraegung";
        public const string ZusageBeginn = "ZusageBeginn"; //Zusagebeginn Kalenderjahr
        public const string VorgabeArt = "VorgabeArt"; //Weg = 0, %-LB = 1, Euro-LB = 2 (EnumVorgabeArt)
        /// <summary>
        /// VorgabeWert is a key separate from VorgabeArt, so a stored number only gets its unit
        /// from the other entry. Following the mapping noted above, a stored 4 with VorgabeArt 1 is
        /// a percentage, while with VorgabeArt 2 it is a euro amount.
        /// </summary>
        public const string VorgabeWert = "VorgabeWert"; //Euro / % 
        public const string HinterbliebenenRenteArt = "HinterbliebenenRenteArt"; // % = 101, Witwen/Witwerrente = 102 (EnumBavRechnungswerteHinterbliebenenrente)
        public const string HinterbliebenenRenteWert = "HinterbliebenenRenteWert"; //Angabe in %

        /// <summary>
        /// VwlAnteil and AvwlAnteil are two separate shares under their own keys, and nothing in
        /// this class ties their values together.
        /// </summary>
        public const string VwlAnteil = "VwlAnteil"; //100 - 10,35 - 36,07 = 53,58
        public const string AvwlAnteil = "AvwlAnteil";

        /// <summary>
        /// BeitragDauerJaNein is a switch kept apart from the BeitragDauer value, and Dauer is a
        /// third key of its own; none of them is a compound entry.
        /// </summary>
        public const string BeitragDauerJaNein = "BeitragDauerJaNein";
        public const string BeitragDauer = "BeitragDauer";
        public const string Dauer = "Dauer";

        #endregion

        #region BAV: Tab Analyse - Eigene Gruppe
        /// <summary>
        /// The value is "Analyse", not the field name, so any key matched for the analysis tab is
        /// the shorter string.
        /// </summary>
        public const string TabAnalyse = "Analyse";
        public const string GruppeAnalyse = "GruppeAnalyse"; //Analyse Personengruppe

        public const string AnalyseEinkommenGruppe = "AnalyseEinkommenGruppe";
        public const string AnalyseRechnungsweise = "AnalyseRechnungsweise"; //Jahres/Monatseinkommen Vorgabe
        public const string AnalyseZeitraum = "AnalyseZeitraum"; //Monat/Jahr
        /// <summary>
        /// This key is stored as "LstFaktor", without the Analyse prefix that the other keys of
        /// this region carry in their values.
        /// </summary>
        public const string AnalyseLohnsteuerFaktor = "LstFaktor"; // String von Zahlen 
        public const string AnalyseSteuerTabelle = "AnalyseSteuerTabelle";
        public const string AnalyseKiSt = "AnalyseKiSt"; //Kirchensteuer ja/nein
        public const string AnalyseBundeslandWohnort = "AnalyseBundeslandWohnort";
        public const string AnalyseKinderOderUnter23= "AnalyseKinderOderUnter23";
        public const string AnalyseNSteuerKinder = "AnalyseNSteuerKinder";
        public const string AnalyseBundeslandArbeit = "AnalyseBundeslandArbeit";

        /// <summary>
        /// Health and care amounts come as a full monthly contribution and a basic monthly share
        /// each, which makes four separate keys beside the type choice and the fund.
        /// </summary>
        public const string AnalyseKVArt = "AnalyseKVArt";
        public const string AnalyseKrankenKasse = "AnalyseKrankenKasse";
        public const string AnalysePkvBeitragMtl = "AnalysePkvBeitragMtl"; // Input String-, mit Komma
        public const string AnalysePflegeBeitragMtl = "AnalysePflegeBeitragMtl"; // Input String, mit komma
        public const string AnalysePkvBasisBeitragMtl = "AnalysePkvBasisBeitragMtl"; // Aufteilung in einzelne Teile so erfolgt an der Berechnung entlang
        public const string AnalysePflegeBasisBeitragMtl = "AnalysePflegeBasisBeitragMtl";

        //ES GEHT DARUM ZU ENTSCHEIDEN WENN DAS ARBEITSENTGELT BEI JEDER PERSONENGRUPPE EINGEGEBEN WIRD OB JEDES INDIVIDUELL ANALYSIERT WIRD
        public const string AnalyseGesBruttoMtl = "AnalyseGesBruttoMtl";
        public const string AnalyseNBruttoMtl = "AnalyseNBruttoMtl";
        /// <summary>
        /// Tax gross and social insurance gross are each a VorgabeArt key plus a value key, kept as
        /// two strings per figure.
        /// </summary>
        public const string AnalyseSteuerBruttoVorgabeArt = "AnalyseSteuerBruttoVorgabeArt";
        public const string AnalyseSteuerBrutto = "AnalyseSteuerBrutto";
        public const string AnalyseSVBruttoVorgabeArt = "AnalyseSVBruttoVorgabeArt";
        public const string AnalyseSVBrutto = "AnalyseSVBrutto";
        public const string AnalyseVwlAG = "AnalyseVwlAG"; // #Zahl Input, keine Nommakomma

        public const string AnalyseVwl = "AnalyseVwl";
        /// <summary>
        /// The partner keys carry "Partner" in both name and value: a gross amount, an N gross
        /// amount and a civil-servant flag.
        /// </summary>
        public const string AnalyseBruttoMtlPartner = "AnalyseBruttoMtlPartner";
        public const string AnalyseNBruttoMtlPartner = "AnalyseNBruttoMtlPartner";
        public const string AnalyseBeamterPartner = "AnalyseBeamterPartner";

        #endregion

        #region BAV: Tab Analyse - Eigene Gruppe
        /// <summary>
        /// This region repeats the title of the one before it, but all of its strings are distinct.
        /// It holds a group key, an entry key and one key per attribute of an existing scheme.
        /// </summary>
        public const string AnalyseBestehendGruppe = "AnalyseBestehendGruppe"; //Personengruppe
        public const string AnalyseBestehendEintrag = "AnalyseBestehendEintrag";
        public const string AnalyseBestehendDurchfuehrungsweg = "AnalyseBestehendDurchfuehrungsweg";
        public const string AnalyseBestehendFinanzierung = "AnalyseBestehendFinanzierung";
        public const string AnalyseBestehendZahlweise = "AnalyseBestehendZahlweise";
        public const string AnalyseBestehendBeitrag = "AnalyseBestehendBeitrag";
        public const string AnalyseBestehendAGBeitrag = "AnalyseBestehendAGBeitrag";

        #endregion

        #region BAV: Weitere bestehende - Eigene Gruppe
        /// <summary>
        /// This single key has a region of its own and is distinct from the AnalyseBestehend keys
        /// above.
        /// </summary>
        public const string AnalyseWeitereBestehendeBav = "AnalyseWeitereBestehendeBav";
        #endregion


        #region BAV: - Tab Analyse - Tabelle Neue bAV Eigene Gruppe
        public const string AnalyseNeuGruppe = "AnalyseNeuGruppe"; //NGT
        public const string AnalyseVarianteGruppe = "AnalyseVarianteGruppe"; //RB

        /// <summary>
        /// The new-scheme keys come in bAV and Wertkonto variants, each with its own gross key
        /// below.
        /// </summary>
        public const string AnalyseNeuBavMitWertkonto = "AnalyseNeuBavMitWertkonto";
        public const string AnalyseNeuANBeitragGruppe = "AnalyseNeuANBeitragGruppe";
        
        //Beitrag Euro
        public const string AnalyseNeuVorgabe = "AnalyseNeuVorgabe";
        public const string AnalyseNeuBavBrutto = "AnalyseNeuBavBrutto"; //€ Umwandlung
        public const string AnalyseNeuWertkontoBrutto = "AnalyseNeuWertkontoBrutto";
        public const string AnalyesNeuVwl = "AnalyesNeuVwl";

        public const string AnalyseNeuAGBeitragGruppe = "AnalyseNeuAGBeitragGruppe";
        //AG Beitrag Prozent, alle Option
        public const string AnalyseNeuAGBeitragProzent = "AnalyseNeuAGBeitragProzent";

        //Seite 2
        public const string AnalyseNeuAGVorgabeArt = "AnalyseNeuAGVorgabeArt";
        /// <summary>
        /// The AG share of the new scheme takes two products times two units, giving four keys
        /// beside the AnalyseNeuAGVorgabeArt key declared above them.
        /// </summary>
        public const string AnalyseNeuAGBeitragBavEur = "AnalyseNeuAGBeitragBavEur";
        public const string AnalyseNeuAGBeitragBavProzent = "AnalyseNeuAGBeitragBavProzent";
        public const string AnalyseNeuAGBeitragWertkontoEur = "AnalyseNeuAGBeitragWertkontoEur";
        public const string AnalyseNeuAGBeitragWertkontoProzent = "AnalyseNeuAGBeitragWertkontoProzent";
        #endregion


        #region BAV: BAV Anspruchsgrundlagen - Tab Finanzierung-------------------------------------------------------------
        /// <summary>
        /// Name and value match here. The conversion keys that follow do not all keep their prefix.
        /// </summary>
        public const string ZuzahlungJN = "ZuzahlungJN"; //Gruppenbox für Zuwendung

        //NEUE BAV
        public const string UmwandlungZuLvBeginn = "ZuLvBeginn";
        /// <summary>
        /// Both conversion start keys drop the "Umwandlung" prefix: the one declared just above is
        /// stored as "ZuLvBeginn", and this one as "EinMonatVorher".
        /// </summary>
        public const string UmwandlungEinMonatVorher = "EinMonatVorher";

        //EURO
        public const string Bruttobeitrag = "Bruttobeitrag";

        //ARBEITNEHMER SICHTWEISE
        //Prozent
        public const string Bruttomonatsgehalt = "Bruttomonatsgehalt";
        /// <summary>
        /// Salary and conversion rate are two keys. This class holds no key for an amount derived
        /// from them.
        /// </summary>
        public const string Umwandlungsprozentsatz = "Umwandlungsprozentsatz";

        //ARBEITGEBER SICHTWEISE

        public const string ArbeitgeberProzentsatz = "ArbeitgeberProzentsatz";

        #endregion

        #region BAV: Tab TOP - BU-Zusatzversicherung

        /// <summary>
        /// GruppeBuz is the group key, and BuZusatzversicherung is the single choice declared in
        /// it.
        /// </summary>
        public const string GruppeBuz = "GruppeBuz";
        public const string BuZusatzversicherung = "BuZusatzversicherung"; //JA: 0, Neg: 1, XXX Rest: 2

        #endregion

        #region BAV: Tab TOP - TarifAuswahl
        /// <summary>
        /// Tariff selection has a preset group and a selection group, then one selection group for
        /// each of capital, pension, fund and BU.
        /// </summary>
        public const string GruppeTopVoreinstellung = "GruppeTopVoreinstellung";
        public const string GruppeTopTarifauswahl = "GruppeTopTarifauswahl";

        public const string GruppeTopKapitalAuswahl = "GruppeTopKapitalAuswahl";
        public const string GruppeTopRenteAuswahl = "GruppeTopRenteAuswahl";
        public const string GruppeTopFondsAuswahl = "GruppeTopFondsAuswahl";
        public const string GruppeTopBuAuswahl = "GruppeTopBuAuswahl";
        #endregion

        #region BAV: Tab TOP - BAV

        /// <summary>
        /// The Ggf keys sit beside their plain counterparts as separate strings. Fluktuation has
        /// three keys: a Ggf one, a Heubeck one and the plain value.
        /// </summary>
        public const string GruppeHgbParameter = "GruppeHgbParameter";
        public const string Rechnungszins = "Rechnungszins";
        public const string Gehaltstrend = "Gehaltstrend";
        public const string GehaltstrendGgf = "GehaltstrendGgf";
        public const string Rententrend = "Rententrend";
        public const string RententrendGgf = "RententrendGgf";
        public const string FluktuationGgf = "FluktuationGgf";
        public const string FluktuationHeubeck = "FluktuationHeubeck";
        public const string Fluktuation = "Fluktuation";

        #region Leistungen Investguarantien

        //Todesleistung
        public const string TopTodesfallleistung = "TopTodesfallleistung"; //0 = "mind. Garantiewert", 1 = "Ansparwert"

        //Garantiefonds
        public const string TopGarantiefonds = "TopGarantiefonds";//0 = "Kein Garantiefonds", 1 = "DWS Garantiefonds TSS 110"

        /// <summary>
        /// These three growth keys are keys only; the percentages in their notes are not held
        /// anywhere in this class.
        /// </summary>
        public const string WertsicherungInvestGarant = "WertsicherungInvestGarant"; // Siehe Dienstleistung Team
        public const string KonzeptWertsteigerung = "KonzeptWertsteigerung"; //Prozentzahl: 6.30%, 4.50%
        public const string DaxWertsteigerung = "DaxWertsteigerung"; // 5.00%

        #endregion

        #region Leistung Investgarantie
        /// <summary>
        /// This key is stored under the short value "Invest", not "InvestJaNein".
        /// </summary>
        public const string InvestJaNein = "Invest"; // Ja / Nein / Separat wird in einen GroupBox angezeigt
        public const string InvestWertsteigerung = "InvestWertsteigerung"; // Aus dem Dienstleistungsteam

        /// <summary>
        /// FondsWertsteigerung sits beside InvestWertsteigerung and is separate from the growth
        /// keys of the previous region.
        /// </summary>
        public const string FondsWertsteigerung = "FondsWertsteigerung"; // Aus dem Dienstleistungsteam
        #endregion

        //Überschussbeteiligung
        public const string UeberschussJaNein = "UeberschuesseJaNein"; //Ja / Nein / Reines Risiko ("Separat wird in einen GroupBox angezeigt")
        /// <summary>
        /// The switch declared just above is stored as "UeberschuesseJaNein", in the plural, not as
        /// its field name. Ueberschussverwendung matches its name.
        /// </summary>
        public const string Ueberschussverwendung = "Ueberschussverwendung"; //0 = Beitragsverrechnung, 2 = Rentenaufstockung

        //Verrentung des teil dyn Bonus
        public const string TopVerrentungTeildynamischeBonusrente = "TopVerrentungTeildynamischeBonusrente"; //0 = Beitragsverrechnung, 2 = Rentenaufstockung

        /// <summary>
        /// This key carries the Top prefix in both name and value.
        /// </summary>
        public const string TopEinstellungKarenzzeit = "TopEinstellungKarenzzeit"; //Zahlen

        /// <summary>
        /// The switch and the age are kept under separate keys, MaxEndalterBuJaNein and
        /// MaxEndalterBu.
        /// </summary>
        public const string MaxEndalterBuJaNein = "MaxEndalterBuJaNein";
        public const string MaxEndalterBu = "MaxEndalterBu";

        //Beitragsbefreiungserklärung
        public const string BeitragsbefreiungJaNein = "BeitragsbefreiungJaNein";

        #endregion

        #region BAV: Tab Allgemeine Angaben - Invaliditätsleistungen
        /// <summary>
        /// The stored value is "GruppeInvaliditaetsleistung", which is longer than the field name.
        /// </summary>
        public const string GruppeInvaliditaet = "GruppeInvaliditaetsleistung";
        public const string InvaliditaetJn = "InvaliditaetJn";
        #endregion

        #region BAV: Tab Allgemeine Angaben - Hinterbliebenenleistungen
        /// <summary>
        /// ZahldauerInvalidenleistung is declared in this survivor region as it stands, next to two
        /// calculation keys.
        /// </summary>
        public const string GruppeHinterbliebenenleistung = "GruppeHinterbliebenenleistung";
        public const string ZahldauerInvalidenleistung = "ZahldauerInvalidenleistung";
        public const string FestbetragsSteigerungsZusage = "FestbetragsSteigerungsZusage";
        public const string Berechnungsmethode = "Berechnungsmethode";

        #endregion

        #region BAV: Leistungszusage - Boxlevel
        /// <summary>
        /// The age row groups two separate keys, so an age such as 63 years and 6 months is kept as
        /// 63 under AlterJahre and 6 under AlterMonate.
        /// </summary>
        public const string GruppeAllgemeineAngaben = "GruppeAllgemeineAngaben";

        //"Alter" ----------------------------
        public const string ZeileAlter = "ZeileAlter"; //GruppeBoxZeileAlter
        public const string AlterJahre = "AlterJahre"; //TextBox
        public const string AlterMonate = "AlterMonate"; //TextBox
        public const string GehaltsabhaengigJaNein = "GehaltsabhaengigJaNein";
        public const string SteigerungLeistung = "SteigerungLeistung";
        public const string KuerzungBeiAusscheiden = "KuerzungBeiAusscheiden";
        #endregion

        #region Leistungszusage: Leistungsplanung
        /// <summary>
        /// These two group keys have no entries declared in this region.
        /// </summary>
        public const string GruppeLeistungszusage = "GruppeLeistungszusage";
        public const string GruppeBolz = "GruppeBolz";
        #endregion

        #region BAV: Zusatzangaben - Unternehmensdaten---------------------------------------------------

        public const string GruppeUnternehmensdaten = "GruppeUnternehmensdaten";
        /// <summary>
        /// ButtonGutachten names a button, so this key space covers controls as well as values.
        /// </summary>
        public const string ButtonGutachten = "ButtonGutachten";
        #endregion

        #region BAV: Zusatzangaben - Waisenrenten---------------------------------------------------
        /// <summary>
        /// Base amount and increase are Art/Wert pairs, and the increase has its own start, end
        /// switch and count keys.
        /// </summary>
        public const string Waise = "Waise";
        public const string GrundbetragArt = "GrundbetragArt";
        public const string GrundbetragWert = "GrundbetragWert";
        public const string SteigerungArt = "SteigerungArt";
        public const string SteigerungWert = "SteigerungWert";
        public const string SteigerungBeginn = "SteigerungBeginn";
        public const string SteigerungBisAltersleistungsbeginn = "SteigerungBisAltersleistungsbeginn";
        public const string SteigerungAnzahl = "SteigerungAnzahl";
        public const string ErreichbarerAnspruch = "ErreichbarerAnspruch";

        /// <summary>
        /// This second block of the region starts with its switch and keeps end age, amount and
        /// value as separate keys.
        /// </summary>
        public const string WaisenrenteJaNein = "WaisenrenteJaNein";
        public const string WaisenrenteEndalter = "WaisenrenteEndalter";
        public const string WaisenrenteHoehe = "WaisenrenteHoehe";
        public const string WaisenrenteWert = "WaisenrenteWert";
        #endregion

        #region BAV: Zusatzangaben - Steuer und Ausfinanzierungsgrad---------------------------------------------------
        /// <summary>
        /// The tax group key comes with a rate key and a balance-sheet date key.
        /// </summary>
        public const string GruppeSteuer = "GruppeSteuer";
        public const string Steuersatz = "Steuersatz";
        public const string Bilanzstichtag = "Bilanzstichtag";

        /// <summary>
        /// The value is "Ausfinanzierungsgrad", without the "Gruppe" prefix. The three benefit keys
        /// after it use their plain names, which no other key here shares.
        /// </summary>
        public const string GruppeAusfinanzierungsgrad = "Ausfinanzierungsgrad";
        public const string Altersleistung = "Altersleistung";
        public const string Invalidenleistung = "Invalidenleistung";
        public const string Hinterbliebenenleistung = "Hinterbliebenenleistung";
        #endregion

        #region BAV: Zusatzangaben - Bisherige Rueckdeckung---------------------------------------------------
        /// <summary>
        /// An existing reinsurance has a presence switch, then keys for balance, end age, contract
        /// figures and survivor details.
        /// </summary>
        public const string GruppeBisherigeRueckdeckung = "GruppeBisherigeRueckdeckung";
        public const string BisherigeRueckdeckungVorhanden = "BisherigeRueckdeckungVorhanden"; //Ja/Nein
        public const string BisherigeRueckdeckungBilanz = "BisherigeRueckdeckungBilanz";
        public const string EndalterBisherigeRueckdeckung = "EndalterBisherigeRueckdeckung";
        public const string Aktivwert = "Aktivwert";
        public const string Ablaufleistung = "Ablaufleistung";
        public const string Jahresbeitrag = "Jahresbeitrag";
        public const string Beitragsende = "Beitragsende";
        public const string AlterVorgabe = "AlterVorgabe";
        /// <summary>
        /// This key is stored as "BuRente", without the Mtl prefix of the field name.
        /// </summary>
        public const string MtlBuRente = "BuRente";
        public const string Hinterbliebenen = "Hinterbliebenen";
        public const string HinterbliebenenVorgabe = "HinterbliebenenVorgabe";
        #endregion

        #region BAV: Zusatzangaben - Neue Rueckdeckung---------------------------------------------------
        public const string GruppeNeueRueckdeckung = "GruppeNeueRueckdeckung";
        public const string GewuenschteRueckdeckung = "GewuenschteRueckdeckung";
        /// <summary>
        /// GruppeTop is a bare group key, distinct from the GruppeTop... keys of the TOP tab
        /// regions.
        /// </summary>
        public const string GruppeTop = "GruppeTop";
        public const string GruppeAusgestaltungOptimierung = "GruppeAusgestaltungOptimierung";
        /// <summary>
        /// The value is "alleAuswaehlen": it starts lower case and uses a different word than the
        /// field name, so only that exact string matches.
        /// </summary>
        public const string AlleAnzeigen = "alleAuswaehlen";
        #endregion

        #region BAV: Zusatzangaben - Ausfinanzierung---------------------------------------------------
        /// <summary>
        /// These are three plain keys for the funding kind, the kind of reinsurance and its end.
        /// </summary>
        public const string AusfinanzierungsArt = "AusfinanzierungsArt";
        public const string ArtderRueckdeckung = "ArtderRueckdeckung";
        public const string EndeRueckdeckung = "EndeRueckdeckung";
        #endregion

        #region Barwerte

        //Barwert AN
        public const string UeberschriftBarwerte = "UeberschriftBarwerte";
        /// <summary>
        /// Three input keys follow the present-value headline key declared above them.
        /// </summary>
        public const string KalkVersinzung = "KalkVersinzung";
        public const string DynAnwartschaftsphase = "DynAnwartschaftsphase";
        public const string Rentendyn = "Rentendyn";
        #endregion

        #region BAV: Zusatzangaben - Zusatzversicherungen und Tarifvorgabe---------------------------------------------------
        /// <summary>
        /// These two group keys have no entries declared beside them.
        /// </summary>
        public const string GruppeTarifvorgabe = "GruppeTarifvorgabe";
        public const string GruppeZusatzversicherungen = "GruppeZusatzversicherungen";
        #endregion

        #region BAV: Zusatzangaben - Rueckstellung GSB---------------------------------------------------
        public const string GruppeRueckstellung = "GruppeRueckstellung";
        public const string Rueckstellung = "Rueckstellung";
        #endregion

        #region BAV: Zusatzangaben - Uebertragung---------------------------------------------------
        /// <summary>
        /// Each service period and each benefit in the transfer region has its own individual key,
        /// and MtlRente holds a monthly amount.
        /// </summary>
        public const string GruppeUebertragung = "GruppeUebertragung";
        public const string AnwartschaftPer = "AnwartschaftPer";
        public const string Verfahren = "Verfahren";
        public const string BerechnungsmethodePastService = "BerechnungsmethodePastService";
        public const string Uebertragungsvariante = "Uebertragungsvariante";
        public const string UebertragungIndividuellPastService = "UebertragungIndividuellPastService";
        public const string UebertragungIndividuellFutureService = "UebertragungIndividuellFutureService";
        public const string UebertragungIndividuellAlter = "UebertragungIndividuellAlter";
        public const string UebertragungIndividuellInvaliden = "UebertragungIndividuellInvaliden";
        public const string UebertragungIndividuellWitwen = "UebertragungIndividuellWitwen";
        public const string MtlRente = "MtlRente";
        #endregion

        #region BAV: Zusatzangaben - Finanzierung TALDAZA---------------------------------------------------
        /// <summary>
        /// GruppeFinanzierungRaldator is declared in this TALDAZA region but carries the Raldator
        /// name in its value.
        /// </summary>
        public const string GruppeFinanzierungTaldaza = "GruppeFinanzierungTaldaza";
        public const string AuslagerungTaldaza = "AuslagerungTaldaza";
        public const string FinanzierungPastService = "FinanzierungPastService";
        public const string GruppeFinanzierungRaldator = "GruppeFinanzierungRaldator";
        #endregion

        #region BAV: Zusatzangaben - Finanzierung Leistungsempfaenger---------------------------------------------------
        /// <summary>
        /// The group key has one running-contribution entry.
        /// </summary>
        public const string GruppeFinanzierungLeistungsempfaenger = "GruppeFinanzierungLeistungsempfaenger";
        public const string FinanzierungLfdZuwendung = "FinanzierungLfdZuwendung";
        #endregion

        #region BAV: Zusatzangaben - Rueckdeckung TALDAZA---------------------------------------------------
        /// <summary>
        /// The stored value drops "Taldaza" and is "GruppeBilanzfoermig".
        /// </summary>
        public const string GruppeTaldazaBilanzfoermig = "GruppeBilanzfoermig";
        /// <summary>
        /// The stored value drops "Taldaza" and is "GruppeVersicherungsfoermig".
        /// </summary>
        public const string GruppeTaldazaVersicherungsfoermig = "GruppeVersicherungsfoermig";
        #endregion

        #region BAV: Zusatzangaben - Ruckdeckung RALDATOR--------------------------------------------------- 
        /// <summary>
        /// The reinsurance group holds cost, insurer, valuation and instalment keys, plus a set of
        /// Rdv keys for amount, status, interest and costs.
        /// </summary>
        public const string GruppeRueckdeckungRaldator = "GruppeRueckdeckungRaldator";
        public const string Abschlusskosten = "Abschlusskosten";
        public const string Betreuungskosten = "Betreuungskosten";
        public const string BeruecksichtigungJaNein = "BeruecksichtigungJaNein";
        public const string Versicherer = "Versicherer";
        public const string Vsnr = "Vsnr";
        public const string Bewertung = "Bewertung";
        public const string VerteilungEinmalbeitrag = "VerteilungEinmalbeitrag";
        public const string RatenVorgabeArt = "RatenVorgabeArt";
        public const string BetragRate1 = "BetragRate1";
        public const string Teilzahlung = "Teilzahlung";
        public const string AnrechenbarerWert = "AnrechenbarerWert";
        public const string BetragRdv = "BetragRdv";
        public const string StandRdv = "StandRdv";
        public const string ZinsRdv = "ZinsRdv";
        public const string AbschlusskostenRdv = "AbschlusskostenRdv";
        public const string Anlagestrategie = "Anlagestrategie";
        #endregion

        #region BAV: Zusatzangaben - Regelung Leistungsempfaenger--------------------------------------------------- 
        /// <summary>
        /// This single key is distinct from AuslagerungTaldaza above.
        /// </summary>
        public const string AuslagerungLeistungsempfaenger = "AuslagerungLeistungsempfaenger";
        #endregion
        #region BAV: Zusatzangaben - Regelung Abfindung---------------------------------------------------
        /// <summary>
        /// Abfindung is declared with a separate key for the number of service years.
        /// </summary>
        public const string Abfindung = "Abfindung";
        public const string AnzahlDienstjahre = "AnzahlDienstjahre";
        #endregion
        #region BAV: Zusatzangaben - Regelung geleistete Beiträge--------------------------------------------------- 
        /// <summary>
        /// A heading key is followed by two value keys.
        /// </summary>
        public const string UeberschriftGeleisteteBeitraege = "UeberschriftGeleisteteBeitraege";
        public const string GeleisteterBeitragBav = "GeleisteterBeitragBav";
        public const string MaxVervielfaeltigungsbeitrag = "MaxVervielfaeltigungsbeitrag";
        #endregion
        #region BAV: Versicherungsschutz - Beginn, Zahlweise, Aufschubdauer
        /// <summary>
        /// The deferral is split over Jahre and Monate, so 12 years and 3 months is held as 12 and
        /// 3 under two keys.
        /// </summary>
        public const string Versicherungsbeginn = "Versicherungsbeginn";
        public const string Zahlweise = "Zahlweise";
        public const string Jahre = "Jahre"; // Aufschubdauer in Jahren
        public const string Monate = "Monate"; // Aufschubdauer, restliche Monate
        #endregion

        #endregion
    }
}
