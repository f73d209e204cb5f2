/*
 * Declares twenty-five serializable enumerations that fix the text values used on the wire for
 * contract data in this namespace. Each enum carries [Serializable], [DataContract] and [XmlType].
 * The XmlType gives the enum an ST_ schema type name in one shared XML namespace. Each member
 * carries an EnumMember whose Value is the string DataContractSerializer reads and writes. Numeric
 * values are implicit and count from 0 in declaration order, so the first member is also
 * default(T); where the interfaces below use these enums they declare them nullable, so an unset
 * choice stays null instead of falling to the first member.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace SYRIVO.Net.DM.Zendelio.Leben {

    // ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// Finanzierungsformen für Past-Service-Zuwendungen
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_FinanzierungTaldaza",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_FinanzierungTaldaza {
        /// <summary>
        /// Bilanzfoermig is 0 and therefore default(BT_ST_FinanzierungTaldaza), so a non-nullable
        /// field of this type that was never assigned serializes as "Bilanzfoermig".
        /// IBT_Auslagerung.AuslagerungTaldaza is declared nullable, which keeps null apart from
        /// this first member.
        /// </summary>
        [EnumMember( Value = "Bilanzfoermig" )]
        Bilanzfoermig,

        /// <summary>
        /// Keine is 1 here. The same wire string "Keine" also belongs to BT_ST_Uebertragung and
        /// BT_ST_Zusagekuerzung. DataContractSerializer resolves it through the declared property
        /// type, so the text alone does not tell which enum a value came from.
        /// </summary>
        [EnumMember( Value = "Keine" )]
        Keine,

        /// <summary>
        /// Versicherungsfoermig is 2. No member sets an explicit number, so inserting or moving a
        /// member above shifts every later number. That changes what any stored integer or
        /// binary-serialized value decodes to, while string-based DataContract payloads are
        /// unaffected.
        /// </summary>
        [EnumMember( Value = "Versicherungsfoermig" )]
        Versicherungsfoermig,
        /// <summary>
        /// The fully qualified System.Runtime.Serialization.EnumMember is the same attribute as the
        /// short EnumMember made available by the using directive. Both spellings appear throughout
        /// these enums and produce identical contracts.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Altbestand_Brancheneinheitliche_Pensionskasse")]
        Altbestand_Brancheneinheitliche_Pensionskasse,
        [System.Runtime.Serialization.EnumMember(Value="Finanzierungskonzept_10_Entgeltumwandlung_oder_Versorgerumlage")]
        Finanzierungskonzept_10_Entgeltumwandlung_oder_Versorgerumlage,
        [System.Runtime.Serialization.EnumMember(Value="Direkt")]
        Direkt,
        [System.Runtime.Serialization.EnumMember(Value="rueckgedeckt_fondsfinanziert")]
        rueckgedeckt_fondsfinanziert,
        /// <summary>
        /// Auslagerung_0, Auslagerung_1 and Auslagerung_2 are 7, 8 and 9. The digit in each name
        /// belongs only to the identifier and the wire string and has no link to the integer value.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Auslagerung_0")]
        Auslagerung_0,
        [System.Runtime.Serialization.EnumMember(Value="Auslagerung_1")]
        Auslagerung_1,
        [System.Runtime.Serialization.EnumMember(Value="Auslagerung_2")]
        Auslagerung_2,
        /// <summary>
        /// NichtAngegeben (10) is an ordinary member serialized as its own string, so on a nullable
        /// property it is a different state from null.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="NichtAngegeben")]
        NichtAngegeben,
        [System.Runtime.Serialization.EnumMember(Value="Pauschal")]
        Pauschal,
        [System.Runtime.Serialization.EnumMember(Value="ZusageMitleistungsorientierterTaldaza")]
        ZusageMitleistungsorientierterTaldaza,
        /// <summary>
        /// beitragsorientierteLeistungszusage (13) starts lowercase in both name and Value.
        /// DataContract string matching is exact, so "BeitragsorientierteLeistungszusage" would not
        /// deserialize to it.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="beitragsorientierteLeistungszusage")]
        beitragsorientierteLeistungszusage,
        [EnumMember( Value = "Beitragsfinanzierung" )]
        Beitragsfinanzierung,
        [EnumMember( Value = "UebertragungPsWitwen" )]
        UebertragungPsWitwen,
        [System.Runtime.Serialization.EnumMember(Value="ExterneFinanzierung")]
        ExterneFinanzierung,
        /// <summary>
        /// ÜbertragungPastService_Aktivenbestand (17) has a non-ASCII letter in both identifier and
        /// Value, so the string must arrive with that exact character; an ASCII spelling such as
        /// "UebertragungPastService_Aktivenbestand" does not map to it. Individuell, which follows,
        /// is 18.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="ÜbertragungPastService_Aktivenbestand")]
        ÜbertragungPastService_Aktivenbestand,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMember(Value = "Individuell")]
        Individuell,
    }

    // ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// Finanzierungsformen für Anwartschaftsdeckung
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_FinanzierungPastService",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_FinanzierungPastService {
        /// <summary>
        /// The summary of this enum and of BT_ST_FinanzierungTaldaza appear swapped relative to
        /// their XML type names; go by the TypeName when mapping.
        /// </summary>
        [EnumMember( Value = "HoeheRueckstellung" )]
        HoeheRueckstellung,

        /// <summary>
        /// Individuell is 1 here, 18 in BT_ST_FinanzierungTaldaza and 3 in
        /// BT_ST_Uebertragungsvariante. Casting one enum to another by integer therefore changes
        /// the member even where the strings agree.
        /// </summary>
        [EnumMember( Value = "Individuell" )]
        Individuell,

        [EnumMember( Value = "VollstaendigeAuslagerung" )]
        VollstaendigeAuslagerung,
        [System.Runtime.Serialization.EnumMember(Value="Einzelzusage")]
        Einzelzusage,
        /// <summary>
        /// fremdfinanziert (4), like the lowercase members after it, keeps its casing on the wire,
        /// and only that exact spelling deserializes to it.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="fremdfinanziert")]
        fremdfinanziert,
        [EnumMember( Value = "UeberweisungOhneBeitrag" )]
        UeberweisungOhneBeitrag,
        [EnumMember( Value = "Versorgung" )]
        Versorgung,
        [EnumMember( Value = "teilfinanziert" )]
        teilfinanziert,
        [EnumMember( Value = "voll_arbeitgeberfinanziert" )]
        voll_arbeitgeberfinanziert,
        /// <summary>
        /// voll_arbeitnehmerfinanziert is 9, the last member. A member appended after it gets 10
        /// and leaves every earlier number unchanged.
        /// </summary>
        [EnumMember( Value = "voll_arbeitnehmerfinanziert" )]
        voll_arbeitnehmerfinanziert,
    }

    // ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// Attribute des Produkts aus Sicht des Firmenkunden
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_FirmenProduktAttribut",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_FirmenProduktAttribut {
        /// <summary>
        /// Paragraph_3_63 is 0, the default. The enum has no [Flags] attribute and its members
        /// count 0, 1, 2 and onward, so values cannot be combined bitwise. For example,
        /// Paragraph_40b (1) | AusSonderzahlung (2) gives 3, which is Neueinrichtung. Several
        /// attributes at once can only be held as a collection of this enum.
        /// </summary>
        [EnumMember( Value = "Paragraph_3_63" )]
        Paragraph_3_63,

        [EnumMember( Value = "Paragraph_40b" )]
        Paragraph_40b,

        [EnumMember( Value = "AusSonderzahlung" )]
        AusSonderzahlung,

        [EnumMember( Value = "Neueinrichtung" )]
        Neueinrichtung,

        [EnumMember( Value = "Deckungsluecke" )]
        Deckungsluecke,

        [EnumMember( Value = "Auslagerung" )]
        Auslagerung,

        [EnumMember( Value = "Rueckdeckung" )]
        Rueckdeckung,

        [EnumMember( Value = "Wertkonto" )]
        Wertkonto,

        [EnumMember( Value = "Altersteilzeit" )]
        Altersteilzeit,

        /// <summary>
        /// Vervielfaeltigung is 9. Absetzbarkeit_der_Beitraege_bei_Vervielfaeltigungsregelung is a
        /// separate member (23) with its own string, and nothing converts one into the other.
        /// </summary>
        [EnumMember( Value = "Vervielfaeltigung" )]
        Vervielfaeltigung,

        [EnumMember( Value = "Liquidationsversicherung" )]
        Liquidationsversicherung,

        [EnumMember( Value = "FPATTR_Buerg" )]
        FPATTR_Buerg,
        [EnumMember( Value = "NichtBAV" )]
        NichtBAV,
        /// <summary>
        /// Riesterförderschädlich (13) contains non-ASCII letters, which C# allows in identifiers.
        /// The Value must match them exactly.
        /// </summary>
        [EnumMember( Value = "Riesterförderschädlich" )]
        Riesterförderschädlich,
        [EnumMember( Value = "WertkontoBetriebsrente" )]
        WertkontoBetriebsrente,

        /// <summary>
        /// LVU_6_NEU_BERECHTIGT is 15, and its uppercase spelling is part of the wire string.
        /// </summary>
        [EnumMember( Value = "LVU_6_NEU_BERECHTIGT" )]
        LVU_6_NEU_BERECHTIGT,
        [System.Runtime.Serialization.EnumMember(Value = "Direktzusage")]
        Direktzusage,
        [System.Runtime.Serialization.EnumMember(Value = "Unterstuetzungskasse")]
        Unterstuetzungskasse,
        [System.Runtime.Serialization.EnumMember(Value="Produkt_zur_Auslagerung_einer_Pensionszusage_in_eine_RALDATOR_8")]
        Produkt_zur_Auslagerung_einer_Pensionszusage_in_eine_RALDATOR_8,
        [System.Runtime.Serialization.EnumMember(Value="Gesellschafterversicherung")]
        Gesellschafterversicherung,
        [System.Runtime.Serialization.EnumMember(Value="Mitarbeitertarif")]
        Mitarbeitertarif,
        [System.Runtime.Serialization.EnumMember(Value="hinterbliebenenrente_ehegattenstamm")]
        hinterbliebenenrente_ehegattenstamm,
        /// <summary>
        /// kSemiInvestStaGa (22) is matched only by its exact mixed-case string.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="kSemiInvestStaGa")]
        kSemiInvestStaGa,
        [EnumMember( Value = "Absetzbarkeit_der_Beitraege_bei_Vervielfaeltigungsregelung" )]
        Absetzbarkeit_der_Beitraege_bei_Vervielfaeltigungsregelung,
        [EnumMember( Value = "Altersteilzeitanspruch" )]
        Altersteilzeitanspruch,
        [EnumMember( Value = "BMAltTzKonto" )]
        BMAltTzKonto,
        [EnumMember( Value = "BMRuecklg" )]
        BMRuecklg,
        [EnumMember( Value = "BMWertkont" )]
        BMWertkont,
        [EnumMember( Value = "BetragsLimit" )]
        BetragsLimit,
        [EnumMember( Value = "EinmaligePraemienzahlung_fuerPensionsverpflichtung" )]
        EinmaligePraemienzahlung_fuerPensionsverpflichtung,
        [EnumMember( Value = "EvdenorVersicherungsnachtrag" )]
        EvdenorVersicherungsnachtrag,
        [EnumMember( Value = "Regelfall" )]
        Regelfall,
        /// <summary>
        /// SONDERZAHLUNG (32) and AusSonderzahlung (2) are different members with different
        /// strings, so a payload carrying one is never read as the other.
        /// </summary>
        [EnumMember( Value = "SONDERZAHLUNG" )]
        SONDERZAHLUNG,
        /// <summary>
        /// V40b363_40b (33) and V40b363_63 (34) are their own members. The serializer maps each
        /// string to exactly one member, so these never read as Paragraph_40b (1) or Paragraph_3_63
        /// (0).
        /// </summary>
        [EnumMember( Value = "V40b363_40b" )]
        V40b363_40b,
        [EnumMember( Value = "V40b363_63" )]
        V40b363_63,
        [System.Runtime.Serialization.EnumMember(Value="AuslagerungGewuenscht")]
        AuslagerungGewuenscht,
        /// <summary>
        /// NichtSteuerbeguenstigt is 36. PastServiceUebertragung, after it, is 37 and the last
        /// value of this enum.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "NichtSteuerbeguenstigt")]
        NichtSteuerbeguenstigt,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMember(Value = "PastServiceUebertragung")]
        PastServiceUebertragung,
    }

    /// <summary>
    /// Four members numbered 0 to 3 in order: Versorgungsluecke, Rente, Beitrag and BURenteNetto.
    /// Versorgungsluecke is therefore the default.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_Optimierungsart",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_Optimierungsart {
        [EnumMember( Value = "Versorgungsluecke" )]
        Versorgungsluecke,

        [EnumMember( Value = "Rente" )]
        Rente,

        [EnumMember( Value = "Beitrag" )]
        Beitrag,
        [System.Runtime.Serialization.EnumMember(Value="BURenteNetto")]
        BURenteNetto,
    }

    // ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// Aufzählung der Quellen, aus denen das Prüfergebnis kommt.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_QuellePruefergebnis",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_QuellePruefergebnis {
        /// <summary>
        /// The first of only two members, so it is 0 and the default value; Manuell is 1.
        /// </summary>
        [EnumMember( Value = "Compass" )]
        Compass,

        [EnumMember( Value = "Manuell" )]
        Manuell
    }

    // ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// Art der Ratenvorgabe
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_RatenVorgabeArt",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_RatenVorgabeArt {
        /// <summary>
        /// EuroGewichtet is 0 and the default. EUR (3) and Gewichtet (2) are distinct members with
        /// distinct strings, so none of the three deserializes to another.
        /// </summary>
        [EnumMember( Value = "EuroGewichtet" )]
        EuroGewichtet,

        [EnumMember( Value = "Prozent" )]
        Prozent,

        [EnumMember( Value = "Gewichtet" )]
        Gewichtet,
        [EnumMember( Value = "EUR" )]
        EUR,
        /// <summary>
        /// WertProzentTest is 4 and the last value, and it is serialized like any other member.
        /// </summary>
        [EnumMember( Value = "WertProzentTest" )]
        WertProzentTest,
    }

    // ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// Einordnung Risiken in Risikogruppen
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_Risikogruppe",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_Risikogruppe {
        /// <summary>
        /// Names and wire values differ here. DataContractSerializer writes "A", but
        /// Enum.ToString() and XmlSerializer, which does not read EnumMember, use the name
        /// RisikogruppeA_A. Enum.Parse("A") therefore fails, while a DataContract payload
        /// containing "A" maps to this member (0).
        /// </summary>
        [EnumMember( Value = "A" )]
        RisikogruppeA_A,

        [EnumMember( Value = "B" )]
        RisikogruppeB_B,

        [EnumMember( Value = "C" )]
        RisikogruppeC_C,

        /// <summary>
        /// RisikogruppeD_D is 3 and the last member. The same split between member name and Value
        /// applies to each of the four members.
        /// </summary>
        [EnumMember( Value = "D" )]
        RisikogruppeD_D
    }

    /// <summary>
    /// Seven members numbered 0 to 6; Comfort, the first, is the default.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_SchwereErkrankungAuspraegung",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_SchwereErkrankungAuspraegung {
        [EnumMember( Value = "Comfort" )]
        Comfort,

        [EnumMember( Value = "Premium" )]
        Premium,
        [System.Runtime.Serialization.EnumMember(Value="Einzel")]
        Einzel,
        /// <summary>
        /// Alleinige_Absicherung_im_Todesfall_0 is 3, and the trailing 0 in its name sets nothing.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Alleinige_Absicherung_im_Todesfall_0")]
        Alleinige_Absicherung_im_Todesfall_0,
        [System.Runtime.Serialization.EnumMember(Value="Basis")]
        Basis,
        [System.Runtime.Serialization.EnumMember(Value="NivelierteAnwartschaft")]
        NivelierteAnwartschaft,
        /// <summary>
        /// PflegeZusatzbausteinInvalidität (6) carries an ä in both identifier and Value, so the
        /// incoming string must contain that character exactly.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="PflegeZusatzbausteinInvalidität")]
        PflegeZusatzbausteinInvalidität,
    }

    /// <summary>
    /// Art und Höhe der Beitragssteigerung
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_SteigerungArt",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_SteigerungArt {
        /// <summary>
        /// SteigerungInEur is 0 and the default. SteigerungInProzent (1) and
        /// SteigerungInProzentAltersleistung (2) are separate strings, and the whole string must
        /// match to pick one.
        /// </summary>
        [EnumMember( Value = "SteigerungInEur" )]
        SteigerungInEur,

        [EnumMember( Value = "SteigerungInProzent" )]
        SteigerungInProzent,

        [EnumMember( Value = "SteigerungInProzentAltersleistung" )]
        SteigerungInProzentAltersleistung,
        [EnumMember( Value = "Feststehend" )]
        Feststehend,
        /// <summary>
        /// dynamisch (4) is lowercase in both name and Value, and exact casing is required when it
        /// is read back.
        /// </summary>
        [EnumMember( Value = "dynamisch" )]
        dynamisch,
        // Appended for the bAV front end (093).
        [EnumMember(Value = "Gewinnanteile")]
        Gewinnanteile,
        /// <summary>
        /// VORJAHRESBETRAG is 6, the last value; Gewinnanteile, before it, is 5.
        /// </summary>
        [EnumMember(Value = "VORJAHRESBETRAG")]
        VORJAHRESBETRAG,
    }

    /// <summary>
    /// Steuerfinanziert
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_Steuerfinanziert",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_Steuerfinanziert {
        /// <summary>
        /// Steuerfinanziert is 0 and the default. Ja (3) and Nein (4) below are separate from
        /// Steuerfinanziert and NichtSteuerfinanziert (2), and nothing in the enum equates them. A
        /// test for Steuerfinanziert therefore does not match a value read from "Ja".
        /// IBT_BasisRenteDaten.Beitragsart holds this enum as nullable.
        /// </summary>
        [EnumMember( Value = "Steuerfinanziert" )]
        Steuerfinanziert,

        [EnumMember( Value = "IndividuelleVorgabe" )]
        IndividuelleVorgabe,

        [EnumMember( Value = "NichtSteuerfinanziert" )]
        NichtSteuerfinanziert,
        [System.Runtime.Serialization.EnumMember(Value = "Ja")]
        Ja,
        [System.Runtime.Serialization.EnumMember(Value = "Nein")]
        Nein,
    }

    // ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// Summen- und Beitragsvorgabe
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_SummeUndBeitragsVorgabe",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_SummeUndBeitragsVorgabe {
        /// <summary>
        /// Seven members numbered 0 to 6, with VorgabeAusProdukt first and default. The declaration
        /// closes with "};", which C# accepts after an enum body and which has no effect.
        /// </summary>
        [EnumMember( Value = "VorgabeAusProdukt" )]
        VorgabeAusProdukt,

        [EnumMember( Value = "VorgabeErhoehungsbeitrag" )]
        VorgabeErhoehungsbeitrag,

        [EnumMember( Value = "VorgabeErhoehungssummeProzentual" )]
        VorgabeErhoehungssummeProzentual,

        [EnumMember( Value = "VorgabeSummenvorgabeMitMindestbeitrag" )]
        VorgabeSummenvorgabeMitMindestbeitrag,

        [EnumMember( Value = "VorgabeAusPotential" )]
        VorgabeAusPotential,

        [EnumMember( Value = "VorgabeErhoehungsbeitragMitHoechstgrenzeUndMaximalbeitrag" )]
        VorgabeErhoehungsbeitragMitHoechstgrenzeUndMaximalbeitrag,

        /// <summary>
        /// VorgabeErhoehungsbeitragProzentual is 6. VorgabeErhoehungssummeProzentual (2) differs by
        /// one word, so the exact string decides which one is read.
        /// </summary>
        [EnumMember( Value = "VorgabeErhoehungsbeitragProzentual" )]
        VorgabeErhoehungsbeitragProzentual
    };


    // ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// TOP Bewertungsart
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_TopArt",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_TopArt {
        /// <summary>
        /// Barwert253 is 0 and the default. IBT_BarwertErgebnis.BerechnungsArt holds this enum as
        /// nullable, so a result without a stated kind stays null rather than reading as
        /// Barwert253.
        /// </summary>
        [EnumMember( Value = "Barwert253" )]
        Barwert253,

        [EnumMember( Value = "Barwert6a" )]
        Barwert6a,

        [EnumMember( Value = "Leistung" )]
        Leistung,
        [EnumMember( Value="AnwartschaftBetrag" )]
        AnwartschaftBetrag,
        /// <summary>
        /// Rechngsmaessig (4) is matched only by exactly this spelling; a payload spelled any other
        /// way fails to deserialize.
        /// </summary>
        [EnumMember( Value="Rechngsmaessig" )]
        Rechngsmaessig,
        [EnumMember( Value="TAA" )]
        TAA,
        [EnumMember( Value = "BilMog" )]
        BilMog,
        [EnumMember( Value = "EStB" )]
        EStB,
        [EnumMember( Value = "FLV" )]
        FLV,
        [EnumMember( Value = "Firma" )]
        Firma,
        [EnumMember( Value = "Werteverlust" )]
        Werteverlust,
        // Appended for the bAV front end (093).
        [EnumMember(Value = "Kapitalzusage")]
        Kapitalzusage,
        [EnumMember(Value = "Mittel")]
        Mittel,
        [EnumMember(Value = "Rente")]
        Rente,
        /// <summary>
        /// Rueckdeckung is 14 here and 6 in BT_ST_FirmenProduktAttribut. Rente, just above, is 13
        /// here, 10 in BT_ST_VorgabeRentenbeginn and 1 in BT_ST_Optimierungsart. Equal strings in
        /// different enums do not imply equal integers.
        /// </summary>
        [EnumMember(Value = "Rueckdeckung")]
        Rueckdeckung,
        [EnumMember(Value = "TOPBarwertOrientiert")]
        TOPBarwertOrientiert,
        /// <summary>
        /// Versorgungszusage is 16, the last of seventeen members.
        /// </summary>
        [EnumMember(Value = "Versorgungszusage")]
        Versorgungszusage,
    }

    // ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// Übertragung auf RALDATOR / TALDAZA
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_Uebertragung",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_Uebertragung {
        /// <summary>
        /// Names differ from Values here as well. DataContractSerializer writes "TALDAZA" for
        /// UebertragungAufDenTALDAZA_TALDAZA (0), while ToString() and XmlSerializer give the full
        /// member name.
        /// </summary>
        [EnumMember( Value = "TALDAZA" )]
        UebertragungAufDenTALDAZA_TALDAZA,

        [EnumMember( Value = "RALDATOR" )]
        UebertragungAufDieRALDATOR_RALDATOR,

        /// <summary>
        /// Keine is 2 here, 1 in BT_ST_FinanzierungTaldaza and 0 in BT_ST_Zusagekuerzung.
        /// </summary>
        [EnumMember( Value = "Keine" )]
        Keine,
        /// <summary>
        /// Branchenverband is 3. Uebertragung_1_zur_PWV, after it, is 4, and the digit 1 belongs
        /// only to its name.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Branchenverband")]
        Branchenverband,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMember(Value = "Uebertragung_1_zur_PWV")]
        Uebertragung_1_zur_PWV,
    }

    // ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// Übertragungsvarianten
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_Uebertragungsvariante",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_Uebertragungsvariante {
        /// <summary>
        /// "TALDAZA" and "RALDATOR" are also used as wire values in BT_ST_Uebertragung; the XML
        /// type name decides which enum they belong to.
        /// </summary>
        [EnumMember( Value = "Vollauslagerung" )]
        Vollauslagerung,

        /// <summary>
        /// UebertragungDesKompletten_TALDAZA is 1 and UebertragungDesKompletten_RALDATOR below is
        /// 2. Their DataContract strings are the short suffixes, but ToString() and XmlSerializer
        /// output use these long names.
        /// </summary>
        [EnumMember( Value = "TALDAZA" )]
        UebertragungDesKompletten_TALDAZA,

        [EnumMember( Value = "RALDATOR" )]
        UebertragungDesKompletten_RALDATOR,

        [EnumMember( Value = "Individuell" )]
        Individuell,
        /// <summary>
        /// This member (4) starts lowercase, and its Value repeats the name exactly. Renaming the
        /// identifier would leave the DataContract string untouched but change ToString() and
        /// XmlSerializer output.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="versicherungFormVAulZpDafuerSolltigesKapitalGrossEntgeltumwandlung10")]
        versicherungFormVAulZpDafuerSolltigesKapitalGrossEntgeltumwandlung10,
        [EnumMember( Value = "VorsorgeTranferUndUnternehmensfinanziert" )]
        VorsorgeTranferUndUnternehmensfinanziert,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMember(Value = "Alterversorgung")]
        Alterversorgung,
        /// <summary>
        /// Hibli (7), HibliInvali (8) and Invali (9) are three independent members. HibliInvali is
        /// not a combination of the other two: the enum has no [Flags], and 7 | 9 is 15, not 8.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Hibli")]
        Hibli,
        [System.Runtime.Serialization.EnumMember(Value = "HibliInvali")]
        HibliInvali,
        [System.Runtime.Serialization.EnumMember(Value = "Invali")]
        Invali,
        [System.Runtime.Serialization.EnumMember(Value = "Beitragszusage")]
        Beitragszusage,
        [System.Runtime.Serialization.EnumMember(Value = "Leistungszusage")]
        Leistungszusage,
        /// <summary>
        /// Contergan is 12, the last of thirteen members.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Contergan")]
        Contergan,
    }

    // ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// Umfang der laufenden Zuwendung
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_UmfangLaufendeZuwendung",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_UmfangLaufendeZuwendung {
        /// <summary>
        /// FutureService is 0 and the default. PastUndFutureService (2) and
        /// RestPastUndFutureService (3) are separate strings.
        /// </summary>
        [EnumMember( Value = "FutureService" )]
        FutureService,

        [EnumMember( Value = "Individuell" )]
        Individuell,

        [EnumMember( Value = "PastUndFutureService" )]
        PastUndFutureService,

        [EnumMember( Value = "RestPastUndFutureService" )]
        RestPastUndFutureService,
        [System.Runtime.Serialization.EnumMember(Value="JaehrlicheZuwendungInAltersleistung")]
        JaehrlicheZuwendungInAltersleistung,
        /// <summary>
        /// LaufendeZusageBis60ProzentInAktive (5) and LaufendeZusageUeber60ProzentInAktive (6) are
        /// two fixed choices. The 60 is text in the name and Value, not a number the code compares.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="LaufendeZusageBis60ProzentInAktive")]
        LaufendeZusageBis60ProzentInAktive,
        [System.Runtime.Serialization.EnumMember(Value="LaufendeZusageUeber60ProzentInAktive")]
        LaufendeZusageUeber60ProzentInAktive,
        /// <summary>
        /// gekuerzt_entsprechend_Auslagerung (7) and voll_entsprechend_Auslagerung (8) keep their
        /// lowercase start on the wire.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="gekuerzt_entsprechend_Auslagerung")]
        gekuerzt_entsprechend_Auslagerung,
        [System.Runtime.Serialization.EnumMember(Value="voll_entsprechend_Auslagerung")]
        voll_entsprechend_Auslagerung,
        [EnumMember( Value = "AnwartschaftenNachBetrAvg" )]
        AnwartschaftenNachBetrAvg,
        [EnumMember( Value = "AusschliesslichPast_ServiceLeistung" )]
        AusschliesslichPast_ServiceLeistung,
        [EnumMember( Value = "UngekuerzteAltersversorgung" )]
        UngekuerzteAltersversorgung,
        /// <summary>
        /// gesamt is 12 and lowercase; Einmalzahlung (13) and Volumen (14) follow it.
        /// </summary>
        [EnumMember( Value = "gesamt" )]
        gesamt,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMember(Value = "Einmalzahlung")]
        Einmalzahlung,
        [System.Runtime.Serialization.EnumMember(Value = "Volumen")]
        Volumen,
    }

    // ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// Verfahren anteilige Anwartschaften
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_VerfahrenAnwartschaft",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_VerfahrenAnwartschaft {
        /// <summary>
        /// Three members: Quotierung 0 (the default), Ratierlich 1 and Transitorisch 2.
        /// </summary>
        [EnumMember( Value = "Quotierung" )]
        Quotierung,

        [EnumMember( Value = "Ratierlich" )]
        Ratierlich,
        // Appended for the bAV front end (093).
        [EnumMember(Value = "Transitorisch")]
        Transitorisch,
    }

    /// <summary>
    /// Vorgabe Art
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_VorgabeArt",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_VorgabeArt {
        /// <summary>
        /// Prozentsatz is 0 and the default. Hinterbliebenenrente is 1 here and 4 in
        /// BT_ST_WeitereZusageform, with the same wire string.
        /// </summary>
        [EnumMember(Value = "Prozentsatz")]
        Prozentsatz,

        [EnumMember( Value = "Hinterbliebenenrente" )]
        Hinterbliebenenrente,
        [System.Runtime.Serialization.EnumMember(Value="Euro")]
        Euro,
        /// <summary>
        /// Number0 is the fourth member and so has the integer value 3; the 0 in its name sets
        /// nothing.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Number0")]
        Number0,
        [System.Runtime.Serialization.EnumMember(Value="Tarif")]
        Tarif,
        [System.Runtime.Serialization.EnumMember(Value="Hoehe")]
        Hoehe,
        [EnumMember( Value = "Archivwert" )]
        Archivwert,
        [EnumMember( Value = "JahresrenteGesamtBezogenaufenthHinterbliebenenrente" )]
        JahresrenteGesamtBezogenaufenthHinterbliebenenrente,
        /// <summary>
        /// Absolut is 8, the last member, and is distinct from Euro (2) in both string and value.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Absolut")]
        Absolut,
    }

    // ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// Vorgabe Beitragsdepot
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_VorgabeBeitragsdepot",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_VorgabeBeitragsdepot {
        /// <summary>
        /// Einzahlung is 0 and the default, and IBT_Beitragsdepot.Vorgabe holds this enum as
        /// nullable. Einzahlung is also a member of BT_ST_VorgabeGarantierteErlebensfallleistung,
        /// where it is 16.
        /// </summary>
        [EnumMember( Value = "Einzahlung" )]
        Einzahlung,

        [EnumMember( Value = "Entnahmedauer" )]
        Entnahmedauer,
        /// <summary>
        /// beitrag (2) and betrag (3) differ by one letter and are separate members, so the exact
        /// string decides which one is read.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "beitrag")]
        beitrag,
        [System.Runtime.Serialization.EnumMember(Value = "betrag")]
        betrag,
    }

    // ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// Vorgabe Endalter / Dauer
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_VorgabeEndalterDauer",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_VorgabeEndalterDauer {
        /// <summary>
        /// Two members: Endalter 0 (the default) and Dauer 1.
        /// </summary>
        [EnumMember( Value = "Endalter" )]
        Endalter,

        [EnumMember( Value = "Dauer" )]
        Dauer
    }

    // ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// Vorgabe garantierte Erlebensfallleistung
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_VorgabeGarantierteErlebensfallleistung",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_VorgabeGarantierteErlebensfallleistung {
        /// <summary>
        /// Minimal is 0 and the default. MinimalerWert (11), further down, is a different member
        /// with a different string.
        /// </summary>
        [EnumMember( Value = "Minimal" )]
        Minimal,

        [EnumMember( Value = "Maximal" )]
        Maximal,

        [EnumMember( Value = "Individuell" )]
        Individuell,
        [System.Runtime.Serialization.EnumMember(Value="GarantierteErlebensfallleistung")]
        GarantierteErlebensfallleistung,
        [System.Runtime.Serialization.EnumMember(Value="GarantierteVersorgung")]
        GarantierteVersorgung,
        [System.Runtime.Serialization.EnumMember(Value="GesamtZuschuss")]
        GesamtZuschuss,
        [System.Runtime.Serialization.EnumMember(Value="W10")]
        W10,
        [System.Runtime.Serialization.EnumMember(Value="W12")]
        W12,
        /// <summary>
        /// _0_nein is 8 and _1_ja is 9. The leading underscore makes each identifier valid, the
        /// Value keeps that underscore, and neither digit sets the integer.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="_0_nein")]
        _0_nein,
        [System.Runtime.Serialization.EnumMember(Value="_1_ja")]
        _1_ja,
        [System.Runtime.Serialization.EnumMember(Value="MaximalerWert")]
        MaximalerWert,
        [System.Runtime.Serialization.EnumMember(Value="MinimalerWert")]
        MinimalerWert,
        [System.Runtime.Serialization.EnumMember(Value="Garantienebenleistung")]
        Garantienebenleistung,
        [System.Runtime.Serialization.EnumMember(Value="GarantierteErlebensfallleistungAbVertragsende")]
        GarantierteErlebensfallleistungAbVertragsende,
        [System.Runtime.Serialization.EnumMember(Value="Beitragsgarantie")]
        Beitragsgarantie,
        [System.Runtime.Serialization.EnumMember(Value="Beitraege")]
        Beitraege,
        [System.Runtime.Serialization.EnumMember(Value="Einzahlung")]
        Einzahlung,
        [System.Runtime.Serialization.EnumMember(Value="Gemaess_Beitragsgarantiestufe")]
        Gemaess_Beitragsgarantiestufe,
        [System.Runtime.Serialization.EnumMember(Value="Rentengarantiefaktor")]
        Rentengarantiefaktor,
        /// <summary>
        /// Auswahl2 is 19; KapitalRente_1, after it, is 20 and the last value.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Auswahl2")]
        Auswahl2,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMember(Value = "KapitalRente_1")]
        KapitalRente_1,
    }

    // ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// Vorgabe Rentenbeginn
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_VorgabeRentenbeginn",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_VorgabeRentenbeginn {
        /// <summary>
        /// ganzjaehrig is 0 and the default, and IBT_AltersleistungsBeginn.ArtID holds this enum as
        /// nullable.
        /// </summary>
        [EnumMember( Value = "ganzjaehrig" )]
        ganzjaehrig,

        [EnumMember( Value = "lautGRV" )]
        lautGRV,

        [EnumMember( Value = "vollendetesLebensjahr" )]
        vollendetesLebensjahr,
        [System.Runtime.Serialization.EnumMember(Value="GesetzlicherRentenbeginn")]
        GesetzlicherRentenbeginn,
        [System.Runtime.Serialization.EnumMember(Value="Standard")]
        Standard,
        [System.Runtime.Serialization.EnumMember(Value="FestesDatum")]
        FestesDatum,
        /// <summary>
        /// bitte_waehlen (6) is a real member serialized as "bitte_waehlen", so a value set to it
        /// differs from a nullable property left null.
        /// </summary>
        [EnumMember( Value = "bitte_waehlen" )]
        bitte_waehlen,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMember(Value = "ExaktesVjVorAltersgrenze")]
        ExaktesVjVorAltersgrenze,
        [System.Runtime.Serialization.EnumMember(Value = "MitErreichenDesRentenbeginns")]
        MitErreichenDesRentenbeginns,
        [System.Runtime.Serialization.EnumMember(Value = "NachGarantiezeit")]
        NachGarantiezeit,
        [System.Runtime.Serialization.EnumMember(Value = "Rente")]
        Rente,
        [System.Runtime.Serialization.EnumMember(Value = "VonBeginn")]
        VonBeginn,
    }

    /// <summary>
    /// Weitere Zusageform
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_WeitereZusageform",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_WeitereZusageform {
        /// <summary>
        /// Leistungszusage is 0 and the default, and IBT_BAVErweiterung.WeitereZusageform holds
        /// this enum as nullable. The same string is 11 in BT_ST_Uebertragungsvariante.
        /// </summary>
        [EnumMember( Value = "Leistungszusage" )]
        Leistungszusage,
        [System.Runtime.Serialization.EnumMember(Value="Auslagerung")]
        Auslagerung,
        [System.Runtime.Serialization.EnumMember(Value="Earnings")]
        Earnings,
        [System.Runtime.Serialization.EnumMember(Value="ReineRALDATOR")]
        ReineRALDATOR,
        [System.Runtime.Serialization.EnumMember(Value="Hinterbliebenenrente")]
        Hinterbliebenenrente,
        [System.Runtime.Serialization.EnumMember(Value="DirektversicherungUK")]
        DirektversicherungUK,
        [System.Runtime.Serialization.EnumMember(Value="Durchgefuehrt")]
        Durchgefuehrt,
        [System.Runtime.Serialization.EnumMember(Value="Eigene")]
        Eigene,
        [System.Runtime.Serialization.EnumMember(Value="Leistungszusage_BolzRaldator")]
        Leistungszusage_BolzRaldator,
        [System.Runtime.Serialization.EnumMember(Value="Versorgung")]
        Versorgung,
        [System.Runtime.Serialization.EnumMember(Value="ZusageAufUeberschuss")]
        ZusageAufUeberschuss,
        /// <summary>
        /// keine (11) is lowercase, while Keine in other enums here is capitalized. Each string
        /// matches only its own enum's member.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="keine")]
        keine,
        [System.Runtime.Serialization.EnumMember(Value="ohne_Garantieverzinsung")]
        ohne_Garantieverzinsung,
        /// <summary>
        /// Leistungsorientierte_Zusage is 13, the last member, and is distinct from Leistungszusage
        /// (0).
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Leistungsorientierte_Zusage")]
        Leistungsorientierte_Zusage,
    }

    /// <summary>
    /// Weitere Attribute des Produkts
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_WeiteresProduktAttribut",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_WeiteresProduktAttribut {
        /// <summary>
        /// ReduzierteKosten30 is 0 and the default. The numbers in the names are unrelated to the
        /// values: ReduzierteKosten40 is 1, ReduzierteKosten01 is 4 and ReduzierteKosten50 is 5.
        /// The enum has 127 members and no [Flags], so one value holds exactly one attribute.
        /// </summary>
        [EnumMember( Value = "ReduzierteKosten30" )]
        ReduzierteKosten30,

        [EnumMember( Value = "ReduzierteKosten40" )]
        ReduzierteKosten40,

        [EnumMember( Value = "VerteilteKosten" )]
        VerteilteKosten,

        [EnumMember( Value = "Ungezillmert" )]
        Ungezillmert,

        [EnumMember( Value = "ReduzierteKosten01" )]
        ReduzierteKosten01,

        [EnumMember( Value = "ReduzierteKosten50" )]
        ReduzierteKosten50,

        /// <summary>
        /// GarantierteErlebensfallleistung is 6 here and 3 in
        /// BT_ST_VorgabeGarantierteErlebensfallleistung. The shared string does not make the
        /// integers interchangeable.
        /// </summary>
        [EnumMember( Value = "GarantierteErlebensfallleistung" )]
        GarantierteErlebensfallleistung,

        [EnumMember( Value = "Pflegeoption" )]
        Pflegeoption,

        [EnumMember( Value = "Beitragsrueckgewaehr101" )]
        Beitragsrueckgewaehr101,

        [EnumMember( Value = "VerminderterAnfangsbeitrag" )]
        VerminderterAnfangsbeitrag,

        [EnumMember( Value = "ZusaetzlicherEinmalbeitrag" )]
        ZusaetzlicherEinmalbeitrag,

        [EnumMember( Value = "VereinfachteGesundheitsfragen" )]
        VereinfachteGesundheitsfragen,

        [EnumMember( Value = "Sterbegeld" )]
        Sterbegeld,

        [EnumMember( Value = "Gruppensondertarif" )]
        Gruppensondertarif,

        [EnumMember( Value = "Beamtendarlehen" )]
        Beamtendarlehen,

        [EnumMember( Value = "BiSex" )]
        BiSex,

        [EnumMember( Value = "TaldazaBilanzfoermig" )]
        TaldazaBilanzfoermig,

        [EnumMember( Value = "DaxRente" )]
        DaxRente,

        [EnumMember( Value = "SBUWechseloption" )]
        SBUWechseloption,

        /// <summary>
        /// KuratoriumOhneMitgliedbeitrag is 19. NichtMitgliedsKuratorium, further down, is a
        /// separate member (108).
        /// </summary>
        [EnumMember( Value = "KuratoriumOhneMitgliedbeitrag" )]
        KuratoriumOhneMitgliedbeitrag,
        [System.Runtime.Serialization.EnumMember(Value="AusschlussDerGesundheitsfragenOhneAntragsteller")]
        AusschlussDerGesundheitsfragenOhneAntragsteller,
        [System.Runtime.Serialization.EnumMember(Value="BIV")]
        BIV,
        [System.Runtime.Serialization.EnumMember(Value="BIV_BERUFSUNFAEHIGKEITSINFORMATIONEN")]
        BIV_BERUFSUNFAEHIGKEITSINFORMATIONEN,
        [System.Runtime.Serialization.EnumMember(Value="Basis")]
        Basis,
        [System.Runtime.Serialization.EnumMember(Value="BedarfsdeckungInvalide")]
        BedarfsdeckungInvalide,
        [System.Runtime.Serialization.EnumMember(Value="BeitragszusageGarantieOhneGarzins")]
        BeitragszusageGarantieOhneGarzins,
        [System.Runtime.Serialization.EnumMember(Value="BerufsunfaehigkeitsBausteinInklusive_15")]
        BerufsunfaehigkeitsBausteinInklusive_15,
        [System.Runtime.Serialization.EnumMember(Value="BioKlausel")]
        BioKlausel,
        [System.Runtime.Serialization.EnumMember(Value="DeklarationContribConfermata")]
        DeklarationContribConfermata,
        [System.Runtime.Serialization.EnumMember(Value="DynamischeAnpassung")]
        DynamischeAnpassung,
        [System.Runtime.Serialization.EnumMember(Value="ErlebenSterbensfallVarZusatzabgabeGarantiert")]
        ErlebenSterbensfallVarZusatzabgabeGarantiert,
        [System.Runtime.Serialization.EnumMember(Value="FondsgebundenjalveNexeinrichtung")]
        FondsgebundenjalveNexeinrichtung,
        [System.Runtime.Serialization.EnumMember(Value="FondskorbWithinRetire")]
        FondskorbWithinRetire,
        [System.Runtime.Serialization.EnumMember(Value="FondspolizzeOhneFA")]
        FondspolizzeOhneFA,
        [System.Runtime.Serialization.EnumMember(Value="Garantieverzicht_13")]
        Garantieverzicht_13,
        [System.Runtime.Serialization.EnumMember(Value="GruppenversicherungOhneVersorgungsberechtigung")]
        GruppenversicherungOhneVersorgungsberechtigung,
        [System.Runtime.Serialization.EnumMember(Value="HinweisTarifMGKommaFMGKommaFSK")]
        HinweisTarifMGKommaFMGKommaFSK,
        [System.Runtime.Serialization.EnumMember(Value="IHaveVsb")]
        IHaveVsb,
        [System.Runtime.Serialization.EnumMember(Value="LVTarif")]
        LVTarif,
        [System.Runtime.Serialization.EnumMember(Value="L_Aufgeschoben")]
        L_Aufgeschoben,
        [System.Runtime.Serialization.EnumMember(Value="L_DaxRente")]
        L_DaxRente,
        [System.Runtime.Serialization.EnumMember(Value="L_InvestGarant")]
        L_InvestGarant,
        [System.Runtime.Serialization.EnumMember(Value="L_VerteilteKosten")]
        L_VerteilteKosten,
        [System.Runtime.Serialization.EnumMember(Value="MitBeiFall")]
        MitBeiFall,
        [System.Runtime.Serialization.EnumMember(Value="Mit_verteilter_Kostenverrechnung_3")]
        Mit_verteilter_Kostenverrechnung_3,
        [System.Runtime.Serialization.EnumMember(Value="NETTOSATZAUSFUEHRUNG")]
        NETTOSATZAUSFUEHRUNG,
        [System.Runtime.Serialization.EnumMember(Value="NUTZNIESSER_RENTE")]
        NUTZNIESSER_RENTE,
        [System.Runtime.Serialization.EnumMember(Value="NurRentenDynpossPunkt1fwd")]
        NurRentenDynpossPunkt1fwd,
        [System.Runtime.Serialization.EnumMember(Value="OhneBeiFall")]
        OhneBeiFall,
        [System.Runtime.Serialization.EnumMember(Value="OhnePruefungderPolizzeoderInternerRuecklaufverwaltung")]
        OhnePruefungderPolizzeoderInternerRuecklaufverwaltung,
        [System.Runtime.Serialization.EnumMember(Value="PlanAktivAPK")]
        PlanAktivAPK,
        [System.Runtime.Serialization.EnumMember(Value="PolicenModellohnepruefungderPolizze")]
        PolicenModellohnepruefungderPolizze,
        [System.Runtime.Serialization.EnumMember(Value="PolicenUndEinzahlungsmodellOhnePruefungDerPolizzeUndDerEinzahlungen")]
        PolicenUndEinzahlungsmodellOhnePruefungDerPolizzeUndDerEinzahlungen,
        [System.Runtime.Serialization.EnumMember(Value="ProduktPruefungVermittlungsprozess")]
        ProduktPruefungVermittlungsprozess,
        /// <summary>
        /// Prämienrückgewährohnetarifl (54) contains non-ASCII letters in both name and Value, so
        /// the string must match them exactly.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Prämienrückgewährohnetarifl")]
        Prämienrückgewährohnetarifl,
        [System.Runtime.Serialization.EnumMember(Value="Risikoversicherung")]
        Risikoversicherung,
        [System.Runtime.Serialization.EnumMember(Value="Rueckumverteilung")]
        Rueckumverteilung,
        [System.Runtime.Serialization.EnumMember(Value="SofortbeginnendeAltersversorgung")]
        SofortbeginnendeAltersversorgung,
        [System.Runtime.Serialization.EnumMember(Value="Spezialtarif50")]
        Spezialtarif50,
        [System.Runtime.Serialization.EnumMember(Value="UNierfolg10Prozent")]
        UNierfolg10Prozent,
        [System.Runtime.Serialization.EnumMember(Value="Umsatzbeteiligung")]
        Umsatzbeteiligung,
        [System.Runtime.Serialization.EnumMember(Value="V_VARIABLE_LEISTUNG")]
        V_VARIABLE_LEISTUNG,
        [System.Runtime.Serialization.EnumMember(Value="VereinfGesundheitsfragenUndWartezeit_NL")]
        VereinfGesundheitsfragenUndWartezeit_NL,
        [System.Runtime.Serialization.EnumMember(Value="Warteschleife")]
        Warteschleife,
        [System.Runtime.Serialization.EnumMember(Value="WeiterversicherungMoeglich")]
        WeiterversicherungMoeglich,
        [System.Runtime.Serialization.EnumMember(Value="ZielsparenGemaessSparpaketWertkontenmodell")]
        ZielsparenGemaessSparpaketWertkontenmodell,
        /// <summary>
        /// _13, _3 and _8 are 66, 67 and 68. Their Values include the leading underscore, so a
        /// payload carrying "13" without it does not match.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="_13")]
        _13,
        [System.Runtime.Serialization.EnumMember(Value="_3")]
        _3,
        [System.Runtime.Serialization.EnumMember(Value="_8")]
        _8,
        [System.Runtime.Serialization.EnumMember(Value="zinsgarantieReineEi_7")]
        zinsgarantieReineEi_7,
        [System.Runtime.Serialization.EnumMember(Value="PRITANIX")]
        PRITANIX,
        [System.Runtime.Serialization.EnumMember(Value="Oevb")]
        Oevb,
        [System.Runtime.Serialization.EnumMember(Value="NuernbergerPlus")]
        NuernbergerPlus,
        [System.Runtime.Serialization.EnumMember(Value="AnpassungUeberschussanteile")]
        AnpassungUeberschussanteile,
        [System.Runtime.Serialization.EnumMember(Value="AnsammlungKVStagniert")]
        AnsammlungKVStagniert,
        [System.Runtime.Serialization.EnumMember(Value="AufschubphaseBeitragsfrei")]
        AufschubphaseBeitragsfrei,
        [System.Runtime.Serialization.EnumMember(Value="BaRBesondereBesteuerung")]
        BaRBesondereBesteuerung,
        [System.Runtime.Serialization.EnumMember(Value="IndexPremium")]
        IndexPremium,
        [System.Runtime.Serialization.EnumMember(Value="_15_Ueberschreibungsabsicht")]
        _15_Ueberschreibungsabsicht,
        [System.Runtime.Serialization.EnumMember(Value="BT_EKU_UnvrbndlGarantierenteRente")]
        BT_EKU_UnvrbndlGarantierenteRente,
        [System.Runtime.Serialization.EnumMember(Value="BUZ")]
        BUZ,
        [EnumMember( Value = "BIV_Pflege_Erwerbsminderung" )]
        BIV_Pflege_Erwerbsminderung,
        [EnumMember( Value = "DaxGebunden" )]
        DaxGebunden,
        [EnumMember( Value = "DaxRenteSofortbeginnend" )]
        DaxRenteSofortbeginnend,
        [EnumMember( Value = "InvestGarant" )]
        InvestGarant,
        [EnumMember( Value = "InvestGarantV2" )]
        InvestGarantV2,
        [EnumMember( Value = "KostenverteilBestand" )]
        KostenverteilBestand,
        [EnumMember( Value = "StornoAnDataCompany" )]
        StornoAnDataCompany,
        /// <summary>
        /// Verwaltungskostenrueckvergütung (88) mixes the ue spelling with ü in one word, so the
        /// string must be matched character for character.
        /// </summary>
        [EnumMember( Value = "Verwaltungskostenrueckvergütung" )]
        Verwaltungskostenrueckvergütung,
        [EnumMember( Value = "ZURVERPFAENDUNG_ABGETRETEN" )]
        ZURVERPFAENDUNG_ABGETRETEN,
        [EnumMember( Value = "kein_GDV_Vertrag" )]
        kein_GDV_Vertrag,
        [System.Runtime.Serialization.EnumMember(Value="KlassischeKapitalanlage")]
        KlassischeKapitalanlage,
        [System.Runtime.Serialization.EnumMember(Value="Indexpartizipation")]
        Indexpartizipation,
        [System.Runtime.Serialization.EnumMember(Value="MitTodesfallabssicherung")]
        MitTodesfallabssicherung,
        [System.Runtime.Serialization.EnumMember(Value="UKVBPlus")]
        UKVBPlus,
        /// <summary>
        /// _017 is 95, and its Value is "_017" with both the underscore and the leading zero kept.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="_017")]
        _017,
        [System.Runtime.Serialization.EnumMember(Value = "BZR")]
        BZR,
        [System.Runtime.Serialization.EnumMember(Value = "Entgeltumwandlung")]
        Entgeltumwandlung,
        [System.Runtime.Serialization.EnumMember(Value = "Riester")]
        Riester,
        [System.Runtime.Serialization.EnumMember(Value = "ZielrenteDynamik")]
        ZielrenteDynamik,
        [System.Runtime.Serialization.EnumMember(Value = "InvestPlusSofortRente")]
        InvestPlusSofortRente,
        [System.Runtime.Serialization.EnumMember(Value = "KlassikZielrente")]
        KlassikZielrente,
        [System.Runtime.Serialization.EnumMember(Value = "TodesfallleistungVertragsguthaben")]
        TodesfallleistungVertragsguthaben,
        [System.Runtime.Serialization.EnumMember(Value = "Todesfallleistungskompitalabzeitrente")]
        Todesfallleistungskompitalabzeitrente,
        [System.Runtime.Serialization.EnumMember(Value = "Todesfallleistung")]
        Todesfallleistung,
        [System.Runtime.Serialization.EnumMember(Value = "TasPlus")]
        TasPlus,
        [System.Runtime.Serialization.EnumMember(Value = "Pflege")]
        Pflege,
        [System.Runtime.Serialization.EnumMember(Value = "MitgliedVorEinemStichtagBeschaeftigt")]
        MitgliedVorEinemStichtagBeschaeftigt,
        [System.Runtime.Serialization.EnumMember(Value = "NichtMitgliedsKuratorium")]
        NichtMitgliedsKuratorium,
        /// <summary>
        /// AKanzlei is 109. BAV_Gruppensondertarif, next, is 110 and distinct from
        /// Gruppensondertarif (13).
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "AKanzlei")]
        AKanzlei,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMember(Value = "BAV_Gruppensondertarif")]
        BAV_Gruppensondertarif,
        [System.Runtime.Serialization.EnumMember(Value = "FondsSemi")]
        FondsSemi,
        [System.Runtime.Serialization.EnumMember(Value = "KeineGarantie")]
        KeineGarantie,
        [System.Runtime.Serialization.EnumMember(Value = "KonventionellSemi")]
        KonventionellSemi,
        [System.Runtime.Serialization.EnumMember(Value = "MitGuenstigerpruefungAufBasisDesZusagesatzes")]
        MitGuenstigerpruefungAufBasisDesZusagesatzes,
        [System.Runtime.Serialization.EnumMember(Value = "MitKVundPVZuschlagRechnen_6")]
        MitKVundPVZuschlagRechnen_6,
        [System.Runtime.Serialization.EnumMember(Value = "OptimumgarantAuszueglichWartezeitverkuerzung")]
        OptimumgarantAuszueglichWartezeitverkuerzung,
        [System.Runtime.Serialization.EnumMember(Value = "PensionskasseBescheinigung")]
        PensionskasseBescheinigung,
        [System.Runtime.Serialization.EnumMember(Value = "Rentenversicherung")]
        Rentenversicherung,
        [System.Runtime.Serialization.EnumMember(Value = "Teilbeitragsgarantie")]
        Teilbeitragsgarantie,
        [System.Runtime.Serialization.EnumMember(Value = "TodesfallBescheinigung")]
        TodesfallBescheinigung,
        [System.Runtime.Serialization.EnumMember(Value = "Verrechnungseinheit_2")]
        Verrechnungseinheit_2,
        [System.Runtime.Serialization.EnumMember(Value = "WM4")]
        WM4,
        [System.Runtime.Serialization.EnumMember(Value = "potentielle_Beitragsrueckgewaehr")]
        potentielle_Beitragsrueckgewaehr,
        [System.Runtime.Serialization.EnumMember(Value="Pflichtversicherung")]
        Pflichtversicherung,
        [System.Runtime.Serialization.EnumMember(Value="Festverzinsung3Prozent")]
        Festverzinsung3Prozent,
        /// <summary>
        /// BeitragszusageMitGarantieZulFuerRentenleistung is 126, the last of 127 members; a member
        /// appended after it would become 127.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="BeitragszusageMitGarantieZulFuerRentenleistung")]
        BeitragszusageMitGarantieZulFuerRentenleistung,
    }

    // ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// Zahldauer
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_Zahldauer",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_Zahldauer {
        /// <summary>
        /// Two members: BisAltersrentenbeginn 0 (the default) and Lebenslang 1.
        /// </summary>
        [EnumMember( Value = "BisAltersrentenbeginn" )]
        BisAltersrentenbeginn,

        [EnumMember( Value = "Lebenslang" )]
        Lebenslang
    }

    /// <summary>
    /// Zusagekürzung
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(
        TypeName     = "ST_Zusagekuerzung",
        Namespace    = "http://services.insurer.example/bipro/leben"
    )]
    public enum BT_ST_Zusagekuerzung {
        /// <summary>
        /// Keine is 0 and the default here, so a non-nullable field of this type that was never
        /// assigned reads as Keine.
        /// </summary>
        [EnumMember( Value = "Keine" )]
        Keine,
        
        [EnumMember( Value = "Dienstzeitabhaengig" )]
        Dienstzeitabhaengig,

        /// <summary>
        /// Zusagedauerabhaengig (2) and zusagezeitabhaengig (3) are separate members whose strings
        /// differ in wording and in the case of the first letter.
        /// </summary>
        [EnumMember( Value = "Zusagedauerabhaengig" )]
        Zusagedauerabhaengig,
        [EnumMember( Value="zusagezeitabhaengig" )]
        zusagezeitabhaengig,
        [EnumMember( Value = "ExakteFormel" )]
        ExakteFormel,
        /// <summary>
        /// VereinfachteFormel is 5, the last value; ExakteFormel, before it, is 4.
        /// </summary>
        [EnumMember( Value = "VereinfachteFormel" )]
        VereinfachteFormel,
    }

}
