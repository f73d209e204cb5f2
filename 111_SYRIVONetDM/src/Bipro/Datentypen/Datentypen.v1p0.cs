/*
 * Defines code-list enumerations whose members go over the wire as short strings: most members
 * carry an EnumMember value such as "01", "OK" or a label, and the DataContractSerializer reads
 * and writes that value instead of the member name. Every enum also has an XmlType attribute that
 * gives the XmlSerializer an ST_ type name in the datentypen namespace. The XmlSerializer ignores
 * EnumMember and writes member names unless XmlEnum is present, so the two serializers produce
 * different text for the same value, for example "OK" versus "DieVerarbeitungKonnte_OK". No enum
 * sets explicit integers except for the last member of two of them. The integers therefore follow
 * declaration order from 0 and seldom match the code: Szenario1_1 is 0 and SonstigerVermittler_99
 * is 6. The declarations hold no methods or shared state.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen {
    /// <summary>
    /// Repräsentiert den Status einer Operation: OK or NOK.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Status", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Status {

        /// <summary>
        /// Repräsentiert den Status: OK.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="OK")]
        DieVerarbeitungKonnte_OK,

        /// <summary>
        /// Repräsentiert den Status: NOK.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="NOK")]
        DieVerarbeitungKonnte_NOK,
    }
    /// <summary>
    /// The two tax-kind codes 1 and 2 sit on integers 0 and 1, so casting the code digit goes wrong
    /// by one: (BT_ST_Steuerart)1 is Feuersteuer_2, not Versicherungsteuer_1. A field that was
    /// never assigned holds 0, reads as Versicherungsteuer_1 and is written as "1". No DataContract
    /// Name is set, so the DataContractSerializer names the type BT_ST_Steuerart in the default
    /// namespace built from the CLR namespace, while the XmlSerializer uses ST_Steuerart.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Steuerart", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Steuerart {

        /// <summary>
        /// Repräsentiert den Eintrag: 1.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="1")]
        Versicherungsteuer_1,

        /// <summary>
        /// Repräsentiert den Eintrag: 2.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="2")]
        Feuersteuer_2,
    }
    /// <summary>
    /// Five numbered scenarios, codes 1 to 5 on integers 0 to 4, come first, followed by a long run
    /// of labels whose wire value is spelled exactly like the member. The DataContractSerializer
    /// matches the incoming text exactly. Spellings that differ only in case, umlaut or
    /// transliteration, such as Günstig, günstig, Gunstig and Guenstig, are therefore separate
    /// members with separate integers. Text that matches none of them makes deserialization throw a
    /// SerializationException. With Szenario1_1 at 0, the enum has 150 members ending at 149.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Szenario", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Szenario {

        /// <summary>
        /// Repräsentiert den Eintrag: 1.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="1")]
        Szenario1_1,

        /// <summary>
        /// Repräsentiert den Eintrag: 2.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="2")]
        Szenario2_2,

        /// <summary>
        /// Repräsentiert den Eintrag: 3.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="3")]
        Szenario3_3,

        /// <summary>
        /// Repräsentiert den Eintrag: 4.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="4")]
        Szenario4_4,

        /// <summary>
        /// Repräsentiert den Eintrag: 5.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="5")]
        Szenario5_5,

        /// <summary>
        /// The label members start here. Garantie takes integer 5, right after Szenario5_5 at 4,
        /// and each later member counts up by one in declaration order. Inserting a member anywhere
        /// above the end renumbers every member below it, which changes any integer stored outside
        /// the message text. Appending at the end leaves all existing numbers unchanged.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Garantie")]
        Garantie,
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Mittel")]
        Mittel,
        /// <summary>
        /// EnumMember and EnumMemberAttribute name the same attribute class, because C# resolves
        /// the name with or without the Attribute suffix. The System prefix without global::
        /// resolves to the same namespace as long as no other symbol named System is in scope. The
        /// spelling varies from here on, but the serialized value is the same either way.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="HochrechnungszinsSatz")]
        HochrechnungszinsSatz,
        [System.Runtime.Serialization.EnumMember(Value="Altzusage_1")]
        Altzusage_1,
        /// <summary>
        /// Actual, Aktuell and Aktuell_1 are three separate wire strings. An incoming "Aktuell" is
        /// read only as Aktuell, and the serializer never folds one of these spellings into
        /// another. The same holds for the pairs Bestleistung and Bestleistung_1, and Max and
        /// Max_Szenario, further down.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Actual")]
        Actual,
        [System.Runtime.Serialization.EnumMember(Value="Aktuell")]
        Aktuell,
        [System.Runtime.Serialization.EnumMember(Value="Aktuell_1")]
        Aktuell_1,
        [System.Runtime.Serialization.EnumMember(Value="AngeboteneZahlung")]
        AngeboteneZahlung,
        [System.Runtime.Serialization.EnumMember(Value="Ansammlungsguthaben")]
        Ansammlungsguthaben,
        [System.Runtime.Serialization.EnumMember(Value="Antrag")]
        Antrag,
        [System.Runtime.Serialization.EnumMember(Value="Ausfallbonus")]
        Ausfallbonus,
        [System.Runtime.Serialization.EnumMember(Value="Basis")]
        Basis,
        [System.Runtime.Serialization.EnumMember(Value="BelowZero")]
        BelowZero,
        [System.Runtime.Serialization.EnumMember(Value="Bestleistung")]
        Bestleistung,
        [System.Runtime.Serialization.EnumMember(Value="Bestleistung_1")]
        Bestleistung_1,
        [System.Runtime.Serialization.EnumMember(Value="DorleriaFinanzTarifoptimistisch")]
        DorleriaFinanzTarifoptimistisch,
        [System.Runtime.Serialization.EnumMember(Value="DurchschnittDu")]
        DurchschnittDu,
        [System.Runtime.Serialization.EnumMember(Value="DurchschnittlicheMarktentwicklung")]
        DurchschnittlicheMarktentwicklung,
        [System.Runtime.Serialization.EnumMember(Value="Extremszenario")]
        Extremszenario,
        [System.Runtime.Serialization.EnumMember(Value="GarantieMitUeberschuss")]
        GarantieMitUeberschuss,
        [System.Runtime.Serialization.EnumMember(Value="Garantiefall")]
        Garantiefall,
        [System.Runtime.Serialization.EnumMember(Value="GarantierZuSchaetzen")]
        GarantierZuSchaetzen,
        [System.Runtime.Serialization.EnumMember(Value="Garantiezins06")]
        Garantiezins06,
        [System.Runtime.Serialization.EnumMember(Value="Gehoben")]
        Gehoben,
        [System.Runtime.Serialization.EnumMember(Value="Gering")]
        Gering,
        [System.Runtime.Serialization.EnumMember(Value="Gesamtzins00")]
        Gesamtzins00,
        [System.Runtime.Serialization.EnumMember(Value="GestiegenerZins")]
        GestiegenerZins,
        [System.Runtime.Serialization.EnumMember(Value="GesunkenerZins")]
        GesunkenerZins,
        [System.Runtime.Serialization.EnumMember(Value="GleichbleibenderZins")]
        GleichbleibenderZins,
        [System.Runtime.Serialization.EnumMember(Value="Guenstig")]
        Guenstig,
        [System.Runtime.Serialization.EnumMember(Value="GuenstigePrognose")]
        GuenstigePrognose,
        /// <summary>
        /// Gunstig, without the umlaut, is its own member next to Guenstig and Günstig above and
        /// below. A sender must use exactly one of these three spellings to hit a given member, and
        /// each has its own integer.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Gunstig")]
        Gunstig,
        [System.Runtime.Serialization.EnumMember(Value="GutePerformance")]
        GutePerformance,
        /// <summary>
        /// The identifier and the wire value both contain a non-ASCII letter. The comparison is by
        /// exact characters, so the value written as Guenstig resolves to the member two entries
        /// above and never to this one.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Günstig")]
        Günstig,
        [System.Runtime.Serialization.EnumMember(Value="GünstigS3")]
        GünstigS3,
        [System.Runtime.Serialization.EnumMember(Value="Hoch")]
        Hoch,
        [System.Runtime.Serialization.EnumMember(Value="Keine")]
        Keine,
        [System.Runtime.Serialization.EnumMember(Value="Max")]
        Max,
        [System.Runtime.Serialization.EnumMember(Value="Max_Szenario")]
        Max_Szenario,
        [System.Runtime.Serialization.EnumMember(Value="Minimum")]
        Minimum,
        [System.Runtime.Serialization.EnumMember(Value="Minus")]
        Minus,
        [System.Runtime.Serialization.EnumMember(Value="MitFondsguenstiger")]
        MitFondsguenstiger,
        [System.Runtime.Serialization.EnumMember(Value="MittelBest")]
        MittelBest,
        [System.Runtime.Serialization.EnumMember(Value="MittelDz")]
        MittelDz,
        [System.Runtime.Serialization.EnumMember(Value="MittelGp")]
        MittelGp,
        [System.Runtime.Serialization.EnumMember(Value="MittelS2")]
        MittelS2,
        [System.Runtime.Serialization.EnumMember(Value="MittelWorst")]
        MittelWorst,
        [System.Runtime.Serialization.EnumMember(Value="Monatlich")]
        Monatlich,
        [System.Runtime.Serialization.EnumMember(Value="Negativ")]
        Negativ,
        [System.Runtime.Serialization.EnumMember(Value="NeutralePrognose")]
        NeutralePrognose,
        [System.Runtime.Serialization.EnumMember(Value="NeutralesSzenario")]
        NeutralesSzenario,
        [System.Runtime.Serialization.EnumMember(Value="Niedrig")]
        Niedrig,
        [System.Runtime.Serialization.EnumMember(Value="Normal")]
        Normal,
        [System.Runtime.Serialization.EnumMember(Value="OHNEZins")]
        OHNEZins,
        [System.Runtime.Serialization.EnumMember(Value="Oberer")]
        Oberer,
        [System.Runtime.Serialization.EnumMember(Value="OptimistischesSzenario")]
        OptimistischesSzenario,
        [System.Runtime.Serialization.EnumMember(Value="Other")]
        Other,
        [System.Runtime.Serialization.EnumMember(Value="Pessimistisch_0")]
        Pessimistisch_0,
        [System.Runtime.Serialization.EnumMember(Value="PessimistischesSzenario")]
        PessimistischesSzenario,
        [System.Runtime.Serialization.EnumMember(Value="Planung")]
        Planung,
        [System.Runtime.Serialization.EnumMember(Value="Plus")]
        Plus,
        [System.Runtime.Serialization.EnumMember(Value="Positiv")]
        Positiv,
        [System.Runtime.Serialization.EnumMember(Value="RechnungszinsMinusUW")]
        RechnungszinsMinusUW,
        [System.Runtime.Serialization.EnumMember(Value="Reduziert")]
        Reduziert,
        [System.Runtime.Serialization.EnumMember(Value="ReduzierterGesamtzins")]
        ReduzierterGesamtzins,
        [System.Runtime.Serialization.EnumMember(Value="Stabilitaet")]
        Stabilitaet,
        [System.Runtime.Serialization.EnumMember(Value="StandardSzenario")]
        StandardSzenario,
        [System.Runtime.Serialization.EnumMember(Value="SzenarioGut")]
        SzenarioGut,
        [System.Runtime.Serialization.EnumMember(Value="SzenarioMax")]
        SzenarioMax,
        [System.Runtime.Serialization.EnumMember(Value="SzenarioMaxMax")]
        SzenarioMaxMax,
        [System.Runtime.Serialization.EnumMember(Value="SzenarioMin")]
        SzenarioMin,
        [System.Runtime.Serialization.EnumMember(Value="SzenarioMinZins")]
        SzenarioMinZins,
        [System.Runtime.Serialization.EnumMember(Value="SzenarioMitteZins")]
        SzenarioMitteZins,
        [System.Runtime.Serialization.EnumMember(Value="SzenarioMittlereFonds_1")]
        SzenarioMittlereFonds_1,
        [System.Runtime.Serialization.EnumMember(Value="SzenarioOptimistischeFonds_2")]
        SzenarioOptimistischeFonds_2,
        [System.Runtime.Serialization.EnumMember(Value="SzenarioPessimistischeFonds_0")]
        SzenarioPessimistischeFonds_0,
        /// <summary>
        /// Szenario_0 to Szenario_3 are labels whose wire text carries the underscore and digit.
        /// They are distinct from Szenario1_1 to Szenario5_5, whose wire values are the bare digits
        /// "1" to "5". An incoming "1" therefore resolves to Szenario1_1 and never to Szenario_1.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Szenario_0")]
        Szenario_0,
        [System.Runtime.Serialization.EnumMember(Value="Szenario_1")]
        Szenario_1,
        [System.Runtime.Serialization.EnumMember(Value="Szenario_2")]
        Szenario_2,
        [System.Runtime.Serialization.EnumMember(Value="Szenario_3")]
        Szenario_3,
        [System.Runtime.Serialization.EnumMember(Value="Szenario_Optimistisch")]
        Szenario_Optimistisch,
        [System.Runtime.Serialization.EnumMember(Value="Szenario_Pessimistisch")]
        Szenario_Pessimistisch,
        [System.Runtime.Serialization.EnumMember(Value="Tatsaechliche_Ueberschuesse")]
        Tatsaechliche_Ueberschuesse,
        [System.Runtime.Serialization.EnumMember(Value="Ungunstig")]
        Ungunstig,
        [System.Runtime.Serialization.EnumMember(Value="Ungünstig")]
        Ungünstig,
        [System.Runtime.Serialization.EnumMember(Value="UngünstigS1")]
        UngünstigS1,
        [System.Runtime.Serialization.EnumMember(Value="UngünstigesSzenario")]
        UngünstigesSzenario,
        [System.Runtime.Serialization.EnumMember(Value="Ungünstiges_Ereignis")]
        Ungünstiges_Ereignis,
        [System.Runtime.Serialization.EnumMember(Value="Unterer")]
        Unterer,
        [System.Runtime.Serialization.EnumMember(Value="VerbleibenderArbeitgeberWechselbonus")]
        VerbleibenderArbeitgeberWechselbonus,
        [System.Runtime.Serialization.EnumMember(Value="Z1")]
        Z1,
        [System.Runtime.Serialization.EnumMember(Value="Z2")]
        Z2,
        [System.Runtime.Serialization.EnumMember(Value="Z3")]
        Z3,
        [System.Runtime.Serialization.EnumMember(Value="Z4")]
        Z4,
        [System.Runtime.Serialization.EnumMember(Value="Zeitpunkt1_0")]
        Zeitpunkt1_0,
        [System.Runtime.Serialization.EnumMember(Value="Zeitpunkt2_1")]
        Zeitpunkt2_1,
        [System.Runtime.Serialization.EnumMember(Value="Zeitpunkt3_2")]
        Zeitpunkt3_2,
        [System.Runtime.Serialization.EnumMember(Value="Zielrendite_2")]
        Zielrendite_2,
        [System.Runtime.Serialization.EnumMember(Value="Zinsen_02")]
        Zinsen_02,
        [System.Runtime.Serialization.EnumMember(Value="Zusatzszenario_50")]
        Zusatzszenario_50,
        /// <summary>
        /// The wire value keeps the leading underscore of the identifier. Incoming text without it,
        /// starting directly with the digit, does not match this member and fails deserialization.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="_0_garantierterUeberschussanteil")]
        _0_garantierterUeberschussanteil,
        [System.Runtime.Serialization.EnumMember(Value="basisszenario")]
        basisszenario,
        [System.Runtime.Serialization.EnumMember(Value="bestenfalls")]
        bestenfalls,
        [System.Runtime.Serialization.EnumMember(Value="geringe_Kapitalmarktverzinsung")]
        geringe_Kapitalmarktverzinsung,
        [System.Runtime.Serialization.EnumMember(Value="guenstigereBerechnung_10")]
        guenstigereBerechnung_10,
        [System.Runtime.Serialization.EnumMember(Value="gut")]
        gut,
        /// <summary>
        /// This member differs from Günstig only in the case of its first letter. C# identifiers
        /// and DataContract wire values are both case-sensitive, so the two stay separate members
        /// with separate integers: Günstig is 38 and günstig is 111.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="günstig")]
        günstig,
        [System.Runtime.Serialization.EnumMember(Value="hohe_Kapitalmarktverzinsung")]
        hohe_Kapitalmarktverzinsung,
        [System.Runtime.Serialization.EnumMember(Value="lebenserwartung")]
        lebenserwartung,
        [System.Runtime.Serialization.EnumMember(Value="max4")]
        max4,
        [System.Runtime.Serialization.EnumMember(Value="mittel1")]
        mittel1,
        [System.Runtime.Serialization.EnumMember(Value="mittel2")]
        mittel2,
        [System.Runtime.Serialization.EnumMember(Value="mittlere_Kapitalmarktverzinsung")]
        mittlere_Kapitalmarktverzinsung,
        [System.Runtime.Serialization.EnumMember(Value="ohne_Wuensche_des_Kunden")]
        ohne_Wuensche_des_Kunden,
        [System.Runtime.Serialization.EnumMember(Value="optimistisch")]
        optimistisch,
        [System.Runtime.Serialization.EnumMember(Value="optimistisch_23")]
        optimistisch_23,
        [System.Runtime.Serialization.EnumMember(Value="pessimistisch")]
        pessimistisch,
        [System.Runtime.Serialization.EnumMember(Value="pessimistisch_21")]
        pessimistisch_21,
        [System.Runtime.Serialization.EnumMember(Value="reine_Wertentwicklung")]
        reine_Wertentwicklung,
        [System.Runtime.Serialization.EnumMember(Value="schlecht")]
        schlecht,
        [System.Runtime.Serialization.EnumMember(Value="ungewoerteteBerechnung_00")]
        ungewoerteteBerechnung_00,
        [System.Runtime.Serialization.EnumMember(Value="ungewoerteteBerechnung_20")]
        ungewoerteteBerechnung_20,
        /// <summary>
        /// The lower-case ungünstig is separate from Ungünstig, which is 89. It sits at 122,
        /// counted from Szenario1_1 at 0, so reordering the label block would change both numbers.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="ungünstig")]
        ungünstig,
        [System.Runtime.Serialization.EnumMember(Value="Einkurswert")]
        Einkurswert,
        [System.Runtime.Serialization.EnumMember(Value="IstWert")]
        IstWert,
        [System.Runtime.Serialization.EnumMember(Value="Obere_Ueberschusszahlung_1")]
        Obere_Ueberschusszahlung_1,
        [System.Runtime.Serialization.EnumMember(Value="Rechnungszins")]
        Rechnungszins,
        [System.Runtime.Serialization.EnumMember(Value="S1")]
        S1,
        [System.Runtime.Serialization.EnumMember(Value="S2")]
        S2,
        [System.Runtime.Serialization.EnumMember(Value="S3")]
        S3,
        [System.Runtime.Serialization.EnumMember(Value="S4")]
        S4,
        [System.Runtime.Serialization.EnumMember(Value="Zielwert")]
        Zielwert,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Rente")]
        Rente,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Tarifpruefung_001")]
        Tarifpruefung_001,
        /// <summary>
        /// Kunde also exists in BT_ST_Unterschriftsverfahren with the same wire text, but the enums
        /// are separate types. A cast between them maps by integer, not by name. This Kunde is 139,
        /// and casting it to BT_ST_Unterschriftsverfahren yields 139, which names no member there
        /// and throws when serialized.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Kunde")]
        Kunde,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FullInsurance")]
        FullInsurance,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VonKundemVorgegebenerTarifDerGesellschaftImAngebot")]
        VonKundemVorgegebenerTarifDerGesellschaftImAngebot,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Zuweisung")]
        Zuweisung,
        [System.Runtime.Serialization.EnumMember(Value = "Hochrechnung")]
        Hochrechnung,
        [System.Runtime.Serialization.EnumMember(Value = "Garantiert")]
        Garantiert,
        [System.Runtime.Serialization.EnumMember(Value = "LaufendeHochrechnung")]
        LaufendeHochrechnung,
        [System.Runtime.Serialization.EnumMember(Value = "Pflegeoption")]
        Pflegeoption,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Experte")]
        Experte,
        /// <summary>
        /// Best is 148 and Worst 149, the highest integers in the enum, just after Experte at 147.
        /// They keep these numbers only while nothing is inserted above them, so new labels belong
        /// after Worst.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Best")]
        Best,
        [System.Runtime.Serialization.EnumMember(Value="Worst")]
        Worst,
    }
    /// <summary>
    /// The animal-sex codes 1 to 4 sit on integers 0 to 3. A field that was never set therefore
    /// reads as Maennlich_1 and is written as "1", which looks like a deliberate choice to the
    /// receiver. The DataContractSerializer writes the digit string and the XmlSerializer writes
    /// the member name, for example "Weiblich_2".
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_TierGeschlecht", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_TierGeschlecht {

        /// <summary>
        /// Repräsentiert den Eintrag: 1.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="1")]
        Maennlich_1,

        /// <summary>
        /// Repräsentiert den Eintrag: 2.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="2")]
        Weiblich_2,

        /// <summary>
        /// Repräsentiert den Eintrag: 3.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="3")]
        MaennlichKastriert_3,

        /// <summary>
        /// Repräsentiert den Eintrag: 4.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="4")]
        WeiblichKastriert_4,
    }
    /// <summary>
    /// The members are declared with codes 06 to 10 first and 01 to 05 after, so the integers don't
    /// follow the codes. Zugpferd_06 is 0, Beizvogel_10 is 4, Fohlen_01 is 5 and Dienstpferd_05 is
    /// 9. Comparing or sorting by integer therefore does not give code order, and an unset field
    /// defaults to Zugpferd_06, written as "06". Each code keeps its leading zero because the wire
    /// value is a string.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_TierNutzungsart", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_TierNutzungsart {

        /// <summary>
        /// Repräsentiert den Eintrag: 06.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        Zugpferd_06,

        /// <summary>
        /// Repräsentiert den Eintrag: 07.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="07")]
        JagdhundMitHundepruefung_07,

        /// <summary>
        /// Repräsentiert den Eintrag: 08.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="08")]
        Blindenhund_08,

        /// <summary>
        /// Repräsentiert den Eintrag: 09.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="09")]
        Wachhund_09,

        /// <summary>
        /// Repräsentiert den Eintrag: 10.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
        Beizvogel_10,

        /// <summary>
        /// Repräsentiert den Eintrag: 01.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        Fohlen_01,

        /// <summary>
        /// Repräsentiert den Eintrag: 02.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        Gnadenbrotpferd_02,

        /// <summary>
        /// Repräsentiert den Eintrag: 03.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        Zuchttier_03,

        /// <summary>
        /// Repräsentiert den Eintrag: 04.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        Turnierpferd_04,

        /// <summary>
        /// Repräsentiert den Eintrag: 05.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        Dienstpferd_05,
    }
    /// <summary>
    /// The three-digit codes "001" to "008" are strings, so the leading zeros reach the XML
    /// unchanged, while the integers run 0 to 7 in the same order. An unset field reads as
    /// Hund_001. An incoming "1" without the zeros does not match any member.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Tierart", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Tierart {

        /// <summary>
        /// Repräsentiert den Eintrag: 001.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="001")]
        Hund_001,

        /// <summary>
        /// Repräsentiert den Eintrag: 002.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="002")]
        Pferd_002,

        /// <summary>
        /// Repräsentiert den Eintrag: 003.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="003")]
        Pony_003,

        /// <summary>
        /// Repräsentiert den Eintrag: 004.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="004")]
        Esel_004,

        /// <summary>
        /// Repräsentiert den Eintrag: 005.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="005")]
        Maultier_005,

        /// <summary>
        /// Repräsentiert den Eintrag: 006.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="006")]
        Maulesel_006,

        /// <summary>
        /// Repräsentiert den Eintrag: 007.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="007")]
        Frettchen_007,

        /// <summary>
        /// Repräsentiert den Eintrag: 008.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="008")]
        Vogel_008,
    }
    /// <summary>
    /// Three coded members, "01" to "03" on integers 0 to 2, are followed by labels spelled like
    /// their identifiers. The last member, Konto_00, has no EnumMember attribute, which sets it
    /// apart from all the others here.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_TypDerBankverbindung", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_TypDerBankverbindung {

        /// <summary>
        /// Repräsentiert den Eintrag: 01.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        Praemienzahlungskonto_01,

        /// <summary>
        /// Repräsentiert den Eintrag: 02.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        AuszahlungskontoSchaden_02,

        /// <summary>
        /// Repräsentiert den Eintrag: 03.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        OhneSpezifikation_03,

        /// <summary>
        /// vorhanden is integer 3, right after OhneSpezifikation_03 at 2. Each later label counts
        /// on by one up to Standard at 16.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="vorhanden")]
        vorhanden,

        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Hauptbankverbindung")]
        Hauptbankverbindung,
        /// <summary>
        /// The wire value includes the _0 suffix, so incoming text reading just IBAN does not match
        /// this member.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="IBAN_0")]
        IBAN_0,

        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Kontoverbindung")]
        Kontoverbindung,
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Zahlung")]
        Zahlung,
        [System.Runtime.Serialization.EnumMember(Value="EinzugAB")]
        EinzugAB,
        [System.Runtime.Serialization.EnumMember(Value="primaer")]
        primaer,
        /// <summary>
        /// Lastschrift, SEPA and the later Bankeinzug are separate wire strings at integers 10, 11
        /// and 15. No mapping between them is expressed here, so a caller that treats them alike
        /// has to test each one.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Lastschrift")]
        Lastschrift,
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="SEPA")]
        SEPA,
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Sonstige")]
        Sonstige,
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Privat")]
        Privat,
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="ffnMitSEPAInformationen")]
        ffnMitSEPAInformationen,
        [System.Runtime.Serialization.EnumMember(Value="Bankeinzug")]
        Bankeinzug,
        [System.Runtime.Serialization.EnumMember(Value="Standard")]
        Standard,
        /// <summary>
        /// The explicit 17 equals what implicit numbering would give after Standard at 16, so no
        /// other member moves. Konto_00 has no EnumMember while the enum has DataContract, so the
        /// DataContractSerializer leaves it out of the contract: serializing this value throws, and
        /// no incoming text maps to it. The XmlSerializer writes the name "Konto_00".
        /// </summary>
        Konto_00 = 17,
    }
    /// <summary>
    /// Four coded methods, "00" to "03" on integers 0 to 3, are followed by labels.
    /// KeineUnterschrift_Abgabe_00 is 0, so an unset field reads as that member and is written as
    /// "00". ElektronischeUnterzeichnung_01 and ElektronischeUnterzeichnung_02 share a name stem
    /// but carry different codes and are separate members.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Unterschriftsverfahren", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Unterschriftsverfahren {

        /// <summary>
        /// Repräsentiert den Eintrag: 00.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="00")]
        KeineUnterschrift_Abgabe_00,

        /// <summary>
        /// Repräsentiert den Eintrag: 01.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        ElektronischeUnterzeichnung_01,

        /// <summary>
        /// Repräsentiert den Eintrag: 02.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        ElektronischeUnterzeichnung_02,

        /// <summary>
        /// Repräsentiert den Eintrag: 03.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        HandschriftlicheUnterzeichnung_03,

        /// <summary>
        /// Elektronica takes integer 4, and the labels continue one by one up to Elektronisch at
        /// 15.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Elektronica")]
        Elektronica,
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="ElektronicaOhneUnterschrift")]
        ElektronicaOhneUnterschrift,
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Extern")]
        Extern,
        /// <summary>
        /// The same identifier and wire text appear in BT_ST_Szenario. Here Kunde is 7, there it is
        /// 139, so converting between the two enums by cast does not preserve the meaning.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Kunde")]
        Kunde,
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="KeineEvradorSSS")]
        KeineEvradorSSS,
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="FormArt_BV")]
        FormArt_BV,
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="WetAnschliessendUeberNVScanLeben")]
        WetAnschliessendUeberNVScanLeben,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Fax")]
        Fax,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Scan")]
        Scan,
        [System.Runtime.Serialization.EnumMember(Value="US_AutoFormular")]
        US_AutoFormular,
        [System.Runtime.Serialization.EnumMember(Value="US_PDF")]
        US_PDF,
        /// <summary>
        /// Elektronisch at 15 and Elektronica at 4 are distinct wire strings and distinct members,
        /// even though the spellings differ only at the end.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Elektronisch")]
        Elektronisch,
        /// <summary>
        /// The explicit 16 continues the implicit sequence after Elektronisch at 15. _0 has no
        /// EnumMember, so the DataContractSerializer cannot write it and throws, and no incoming
        /// text maps to it. The XmlSerializer writes the name "_0".
        /// </summary>
        _0 = 16,
    }
    /// <summary>
    /// There are only two members. An unset field reads as IdentifikationGemDerDer_AGIK at integer
    /// 0 and is written as "AGIK", while BaFin is 1 and keeps the mixed case in its wire value.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_VUNummernart", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_VUNummernart {

        /// <summary>
        /// Repräsentiert den Eintrag: AGIK.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="AGIK")]
        IdentifikationGemDerDer_AGIK,

        /// <summary>
        /// Repräsentiert den Eintrag: BaFin.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="BaFin")]
        BaFin,
    }
    /// <summary>
    /// Codes 1 and 2 sit on integers 0 and 1, so VBGiltFuerEinmalige_1 is the default. Casting the
    /// code digit shifts the meaning by one: (BT_ST_VbArt)1 is VBIstEineDauerVB_2.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_VbArt", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_VbArt {

        /// <summary>
        /// Repräsentiert den Eintrag: 1.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="1")]
        VBGiltFuerEinmalige_1,

        /// <summary>
        /// Repräsentiert den Eintrag: 2.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="2")]
        VBIstEineDauerVB_2,
    }
    /// <summary>
    /// The two-letter codes VM and VU are the wire values, and the integers are 0 and 1. An unset
    /// field therefore reads as Vermittler_VM and is written as "VM".
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_VbAusgegebenDurch", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_VbAusgegebenDurch {

        /// <summary>
        /// Repräsentiert den Eintrag: VM.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="VM")]
        Vermittler_VM,

        /// <summary>
        /// Repräsentiert den Eintrag: VU.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="VU")]
        Versicherer_VU,
    }
    /// <summary>
    /// Codes "01" to "03" sit on integers 0 to 2, and an unset field reads as
    /// VorfahrzeugIstAbgemeldet_01. A received "1" without the leading zero does not match.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Verbleib", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Verbleib {

        /// <summary>
        /// Repräsentiert den Eintrag: 01.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        VorfahrzeugIstAbgemeldet_01,

        /// <summary>
        /// Repräsentiert den Eintrag: 02.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        VorfahrzeugWirdAbgemeldet_02,

        /// <summary>
        /// Repräsentiert den Eintrag: 03.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        VorfahrzeugWirdZweitfahrzeug_03,
    }
    /// <summary>
    /// Codes 01 to 06 sit on integers 0 to 5, and SonstigerVermittler_99 follows at 6. The integer
    /// never equals the code for any coded member: the code 99 is carried only by the wire string
    /// "99".
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Vermittlerart", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Vermittlerart {

        /// <summary>
        /// Repräsentiert den Eintrag: 01.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        AngestellterImInnendienst_01,

        /// <summary>
        /// Repräsentiert den Eintrag: 02.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        Generalagent_02,

        /// <summary>
        /// Repräsentiert den Eintrag: 03.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        Hauptagent_03,

        /// <summary>
        /// Repräsentiert den Eintrag: 04.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        Makler_04,

        /// <summary>
        /// Repräsentiert den Eintrag: 05.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        Mehrfachagent_05,

        /// <summary>
        /// Repräsentiert den Eintrag: 06.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        Vertriebsorganisation_06,

        /// <summary>
        /// Repräsentiert den Eintrag: 99.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="99")]
        SonstigerVermittler_99,

        /// <summary>
        /// The label members start at integer 7, right after SonstigerVermittler_99 at 6. Their
        /// wire values repeat the identifier exactly, including case and underscores.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Angestellter_NUERNBERGER")]
        Angestellter_NUERNBERGER,
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Ausschluss_NUERNBERGER")]
        Ausschluss_NUERNBERGER,
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Mehrfirma")]
        Mehrfirma,
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Nebenberuflich")]
        Nebenberuflich,
        /// <summary>
        /// PaVermittler is the last member at 11, so new labels go after it to keep the existing
        /// integers.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="PaVermittler")]
        PaVermittler,
    }
    /// <summary>
    /// Codes 01, 02, 03 and 10 sit on integers 0 to 3, so the gap in the codes does not appear in
    /// the numbers: Filialnummer_10 is 3. An unset field reads as Hauptvermittler_01.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Vermittlerrolle", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Vermittlerrolle {

        /// <summary>
        /// Repräsentiert den Eintrag: 01.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        Hauptvermittler_01,

        /// <summary>
        /// Repräsentiert den Eintrag: 02.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        Untervermittler_02,

        /// <summary>
        /// Repräsentiert den Eintrag: 03.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        UebermittelnderVermittler_03,

        /// <summary>
        /// Repräsentiert den Eintrag: 10.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
        Filialnummer_10,
    }
    /// <summary>
    /// The two codes "01" and "02" sit on integers 0 and 1, so Abschlussvermittler_01 is what an
    /// unset field holds and writes.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Vermittlertyp", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Vermittlertyp {

        /// <summary>
        /// Repräsentiert den Eintrag: 01.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        Abschlussvermittler_01,

        /// <summary>
        /// Repräsentiert den Eintrag: 02.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        Betreuungsvermittler_02,
    }
    /// <summary>
    /// Codes skip from 004 to 010 and then jump to 999, but the integers run without gaps from 0 to
    /// 6. Download_010 is 4 and KeinVersand_999 is 6. Arithmetic or range checks on the integer do
    /// not reflect the codes, and an unset field reads as Brief_001.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Versandart", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Versandart {

        /// <summary>
        /// Repräsentiert den Eintrag: 001.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="001")]
        Brief_001,

        /// <summary>
        /// Repräsentiert den Eintrag: 002.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="002")]
        Telefax_002,

        /// <summary>
        /// Repräsentiert den Eintrag: 003.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="003")]
        EMail_003,

        /// <summary>
        /// Repräsentiert den Eintrag: 004.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="004")]
        SMS_004,

        /// <summary>
        /// Repräsentiert den Eintrag: 010.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="010")]
        Download_010,

        /// <summary>
        /// Repräsentiert den Eintrag: 011.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="011")]
        Datensatz_011,

        /// <summary>
        /// Repräsentiert den Eintrag: 999.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="999")]
        KeinVersand_999,
    }
    /// <summary>
    /// Codes 1 to 9 sit on integers 0 to 8, so Lebend_1 is the default and Sonstiges_9 is 8. The
    /// labels that follow continue the numbering from 9.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Vertragsstatus", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Vertragsstatus {

        /// <summary>
        /// Repräsentiert den Eintrag: 1.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="1")]
        Lebend_1,

        /// <summary>
        /// Repräsentiert den Eintrag: 2.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="2")]
        LebendKurzfristigUnterjaehrig_2,

        /// <summary>
        /// Repräsentiert den Eintrag: 3.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="3")]
        RuhendAnwartschaft_3,

        /// <summary>
        /// Repräsentiert den Eintrag: 4.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="4")]
        Storniert_4,

        /// <summary>
        /// Repräsentiert den Eintrag: 5.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="5")]
        RuhendBeitragsfrei_5,

        /// <summary>
        /// Repräsentiert den Eintrag: 6.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="6")]
        Beitragsfrei_6,

        /// <summary>
        /// Repräsentiert den Eintrag: 7.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="7")]
        BeitragsfreiDurchLeistung_7,

        /// <summary>
        /// Repräsentiert den Eintrag: 8.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="8")]
        Beitragsstundung_8,

        /// <summary>
        /// Repräsentiert den Eintrag: 9.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="9")]
        Sonstiges_9,
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="9")]
        Beantragt,
        /// <summary>
        /// Abgelehnt is integer 10, and its wire value is its own name rather than a digit code.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Abgelehnt")]
        Abgelehnt,
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Annahmeunter_oder_abgelehnt")]
        Annahmeunter_oder_abgelehnt,
        /// <summary>
        /// NurInKranktagegeld_Versichert is the last member at integer 12. It carries the
        /// underscore in its wire value, so text without it does not match.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="NurInKranktagegeld_Versichert")]
        NurInKranktagegeld_Versichert,
    }
    /// <summary>
    /// The wire values equal the member names, and the integers run from 0 to 3 in declaration
    /// order. An unset field reads as Antragsteller and is written as "Antragsteller".
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_VorfahrzeugVersichertFuer", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_VorfahrzeugVersichertFuer {

        /// <summary>
        /// Repräsentiert den Eintrag: Antragsteller.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Antragsteller")]
        Antragsteller,

        /// <summary>
        /// Repräsentiert den Eintrag: Ehegatte.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Ehegatte")]
        Ehegatte,

        /// <summary>
        /// Repräsentiert den Eintrag: Eltern.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Eltern")]
        Eltern,

        /// <summary>
        /// Repräsentiert den Eintrag: Sonstiger.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="Sonstiger")]
        Sonstiger,
    }
    /// <summary>
    /// Codes "01" to "05" sit on integers 0 to 4. An unset field therefore reads as
    /// DurchVMErteilt_01 and is written as "01" unless a value is assigned. An incoming code
    /// outside the five, such as "06", fails deserialization rather than mapping to any member.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_VorlaeufigeDeckung", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_VorlaeufigeDeckung {

        /// <summary>
        /// Repräsentiert den Eintrag: 01.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        DurchVMErteilt_01,

        /// <summary>
        /// Repräsentiert den Eintrag: 02.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        BeiVUAngefordert_02,

        /// <summary>
        /// Repräsentiert den Eintrag: 03.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        DurchVUOhneAenderung_03,

        /// <summary>
        /// Repräsentiert den Eintrag: 04.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        DurchVUMitAenderung_04,

        /// <summary>
        /// Repräsentiert den Eintrag: 05.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        DurchVUAbgelehnt_05,
    }
}
