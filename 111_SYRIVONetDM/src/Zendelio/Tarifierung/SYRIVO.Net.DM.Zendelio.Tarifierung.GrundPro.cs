/*
 * Declares three int-backed enumerations that fix the closed sets of codes exchanged by the
 * tariffing types in this namespace, each marked for both the DataContractSerializer and the
 * XmlSerializer. Nothing here runs logic: values pass through these types only when a serializer
 * turns a wire string into a member or a member back into a string. The two serializers map
 * differently. DataContract serialization writes the EnumMember Value strings under the CLR type
 * name. XmlSerializer, with no XmlEnum attributes present, writes the C# identifiers under the ST_
 * type names given by XmlType.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung {
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    /// <summary>
    /// Members take int values in declaration order from 0, so the first 329 members run from 0 to
    /// 328. The explicit 329 on AbsicherungBrilleHoergeraet continues that count without a gap, and
    /// the list ends at 421 with ergaenzendeZahnbehandlung. DataContractAttribute has no Name here,
    /// so the data contract is called BT_ST_GrundPro, in a namespace derived from the CLR
    /// namespace. XmlType instead names the schema type ST_GrundPro in the shared XML namespace, so
    /// the two serializers label the same type differently. default(BT_ST_GrundPro) is FreierText.
    /// </summary>
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_GrundPro", Namespace="http://services.nuernberger.de/bipro/nvg-tarifierung")]
    public enum BT_ST_GrundPro {
        
        /// <summary>
        /// FreierText has the value 0. Any field of this type that is never assigned, and any
        /// default(BT_ST_GrundPro), therefore reads and serializes as FreierText rather than as a
        /// missing value. Its wire string equals the identifier, which holds for every
        /// EnumMember-marked member except LueckeArbeitsunfaehigkeit.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FreierText")]
        FreierText,
        
        /// <summary>
        /// Value 1. Every member in this first group gets its number purely from its position, so
        /// moving or deleting one shifts all later implicit values by one. That changes any
        /// persisted or transmitted integers, but not the DataContract strings, which are bound by
        /// Value rather than by number.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="StaatlicheFoerderung")]
        StaatlicheFoerderung,
        
        /// <summary>
        /// Value 2. The EnumMember string is compared exactly when DataContractSerializer reads a
        /// payload, so a differently cased "wohnriester" would not map to this member.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Wohnriester")]
        Wohnriester,
        
        /// <summary>
        /// Value 3. Digits inside the identifier and the wire string are plain text and have no
        /// link to the numeric value.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Alg2Sicher")]
        Alg2Sicher,
        
        /// <summary>
        /// Value 4. This is a separate member from Kapital100 (14); the number in each name is text
        /// only, and neither enum value relates to it.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Kapital30")]
        Kapital30,
        
        /// <summary>
        /// This is the one member whose EnumMember string differs from its identifier. The string
        /// carries the umlaut form Arbeitsunfähigkeit, while the identifier spells it with ae.
        /// DataContractSerializer therefore writes and expects the umlaut spelling, and
        /// XmlSerializer, which uses the identifier, writes LueckeArbeitsunfaehigkeit. A payload
        /// produced by one serializer does not match this member in the other. Value 5.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LueckeArbeitsunfähigkeit")]
        LueckeArbeitsunfaehigkeit,
        
        /// <summary>
        /// Value 6. The name is used as it stands. ErgaenzungZrZalrorix (190) and
        /// ErgaenzungMedizinischeVersorgungZurZalrorixKindGewuenscht (56) are separate members with
        /// separate strings.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LueckeZalrorix")]
        LueckeZalrorix,
        
        /// <summary>
        /// Value 7. VersorgungKrankenhausUnfall follows at 8, and a value is never derived from
        /// another; each member is matched only on its own exact string.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VersorgungKrankenhaus")]
        VersorgungKrankenhaus,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VersorgungKrankenhausUnfall")]
        VersorgungKrankenhausUnfall,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LeistungPflege")]
        LeistungPflege,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AnwartschaftVollversicherung")]
        AnwartschaftVollversicherung,
        
        /// <summary>
        /// Value 11. KrankheitImAuslandEinzel (126), KrankheitImAuslandFamilie (127) and
        /// Absicherung_Krankheiten_im_Ausland (331) are separate members. A payload carrying one of
        /// these strings maps only to its own member.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KrankheitImAusland")]
        KrankheitImAusland,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AufbauAltersvorsorgeKind")]
        AufbauAltersvorsorgeKind,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EinschlussArbeitskraftAbsicherung")]
        EinschlussArbeitskraftAbsicherung,
        
        /// <summary>
        /// Value 14, the position (54 − 12) / 3 in the three-line rhythm of this first group. The
        /// 100 in the name has no numeric role.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Kapital100")]
        Kapital100,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SchnellHilfeKapital")]
        SchnellHilfeKapital,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NiedrigeBesteuerungRentenphase")]
        NiedrigeBesteuerungRentenphase,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteKapitalabfindungGewuenscht")]
        GarantierteKapitalabfindungGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Steuerersparnis")]
        Steuerersparnis,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SteuerlicheFoerderungBU")]
        SteuerlicheFoerderungBU,
        
        /// <summary>
        /// Value 20. KeineAusreichendeBestattungsvorsorge (70) and
        /// KeinjalveNexZurDeckungDerBestattungskosten (251) are distinct members. Code that tests
        /// for one of them does not match the others.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KeineBestattungsvorsorge")]
        KeineBestattungsvorsorge,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="HoheFinanzstaerke")]
        HoheFinanzstaerke,
        
        /// <summary>
        /// Value 22. VerzichtAufAbstreakteVerweisung (231) and
        /// VerzichtAufAbstrakteVerweisungSowieDienstunfaehigkeitsklauselGewuenscht (120) are
        /// separate members. Each wire string is matched letter for letter as written.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VerzichtAufAbstrakteVerweisungGewuenscht")]
        VerzichtAufAbstrakteVerweisungGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AltersrenteMitOptionErhoehterRenteImPflegefall")]
        AltersrenteMitOptionErhoehterRenteImPflegefall,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AbsicherungHinterbliebene")]
        AbsicherungHinterbliebene,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KapitalleistungHinterbliebene")]
        KapitalleistungHinterbliebene,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KarenzzeitBeitragsreduzierung")]
        KarenzzeitBeitragsreduzierung,
        
        /// <summary>
        /// Value 27. Krankentagegeld, which sits in the unattributed tail at 385, is a different
        /// member with a different serialization path.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Krankenhaustagegeld")]
        Krankenhaustagegeld,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Zahnersatzleistung")]
        Zahnersatzleistung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VorzeitigeKapitalauszahlung")]
        VorzeitigeKapitalauszahlung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="InvestmentanlageChance")]
        InvestmentanlageChance,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRenteOderKapitalleistungGewuenscht")]
        GarantierteRenteOderKapitalleistungGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MindesttodesfallleistungGewuenscht")]
        MindesttodesfallleistungGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AltersvorsorgeKindOhneRisikoabsicherungVersorgerGewuenscht")]
        AltersvorsorgeKindOhneRisikoabsicherungVersorgerGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FondsguthabenZumAblaufGewuenscht")]
        FondsguthabenZumAblaufGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EntnahmeFondsanteileGewuenscht")]
        EntnahmeFondsanteileGewuenscht,
        
        /// <summary>
        /// Value 36. The strings are ordinary names with no prefix or separator, so
        /// DataContractSerializer needs nothing beyond the Value text to resolve this member.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SicherheitsorientierteGeldanlage")]
        SicherheitsorientierteGeldanlage,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SparzielAuszahlungsterminAbgesichert")]
        SparzielAuszahlungsterminAbgesichert,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VersicherungsleistungVorAblaufBeiHeiratGewuenscht")]
        VersicherungsleistungVorAblaufBeiHeiratGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AbsicherungMitFallenderOderSteigenderTodesfallleistungGewuenscht")]
        AbsicherungMitFallenderOderSteigenderTodesfallleistungGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AbsicherungMitHoehererOderNiedrigererErlebensfallleistungGewuenscht")]
        AbsicherungMitHoehererOderNiedrigererErlebensfallleistungGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LebenslangeAbsicherungDerHinterbliebenenGewuenscht")]
        LebenslangeAbsicherungDerHinterbliebenenGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="TodesfallschutzZurHinterbliebenenabsicherungGewuenscht")]
        TodesfallschutzZurHinterbliebenenabsicherungGewuenscht,
        
        /// <summary>
        /// Value 43. Long Value strings are stored and compared whole; no member is matched by
        /// prefix, so this member and
        /// AbsicherungMitFallenderOderSteigenderTodesfallleistungGewuenscht (42) never collide.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AbsicherungBankdarlehenBeiTodesfallDarlehensnehmerGewuenscht")]
        AbsicherungBankdarlehenBeiTodesfallDarlehensnehmerGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FallendeTodesfallleistungGewuenscht")]
        FallendeTodesfallleistungGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AbsicherungFuerZweiVersichertePersonenGewuenscht")]
        AbsicherungFuerZweiVersichertePersonenGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KapitalauszahlungBeiRentenbeginnMoeglichOderGewuenscht")]
        KapitalauszahlungBeiRentenbeginnMoeglichOderGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ErwerbsausfallschutzGewuenscht")]
        ErwerbsausfallschutzGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EinmalbeitragGewuenscht")]
        EinmalbeitragGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ArbeitskraftPflegeOhneErneuteGesundheitsfragenGewuenscht")]
        ArbeitskraftPflegeOhneErneuteGesundheitsfragenGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AbsicherungsSparzielBisUebergangsalterVersorger")]
        AbsicherungsSparzielBisUebergangsalterVersorger,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KapitalleistungBeiInvaliditaetKindGewuenscht")]
        KapitalleistungBeiInvaliditaetKindGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ErgaenzungMedizinischeVersorgungZurZalrorixKindGewuenscht")]
        ErgaenzungMedizinischeVersorgungZurZalrorixKindGewuenscht,
        
        /// <summary>
        /// Value 53. BuSchutzGewuenscht (184 − 19 = 165 in the next group) is a separate entry with
        /// its own string.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BUSchutz")]
        BUSchutz,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SchnellHilfeRenteGewuenscht")]
        SchnellHilfeRenteGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RisikoVersicherungMitBuGewuenscht")]
        RisikoVersicherungMitBuGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RenteBeiGrundunfaehigkeitGewuenscht")]
        RenteBeiGrundunfaehigkeitGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ArbeitskraftUnfallGewuenscht")]
        ArbeitskraftUnfallGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BeitragsguenstigeAbsicherungArbeitskraftGewuenscht")]
        BeitragsguenstigeAbsicherungArbeitskraftGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ArbeitskraftEinsteigerTarifGewuenscht")]
        ArbeitskraftEinsteigerTarifGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRentensteigerungGewuenscht")]
        GarantierteRentensteigerungGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LebenslangerVersicherungsschutzGewuenscht")]
        LebenslangerVersicherungsschutzGewuenscht,
        
        /// <summary>
        /// Values 62, 63 and 64 belong to this member and the following two, which end in I, II and
        /// III. The later PflegerenteKundeWuenschtAusschliesslichLeistungenAbPflegestufe members
        /// (209 to 211) end in I, Ii and Iii. Exact string matching keeps the two sets of suffixes
        /// apart.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KundeWuenschtAbsicherungAbPflegestufeI")]
        KundeWuenschtAbsicherungAbPflegestufeI,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KundeWuenschtAbsicherungAbPflegestufeII")]
        KundeWuenschtAbsicherungAbPflegestufeII,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KundeWuenschtAbsicherungAbPflegestufeIII")]
        KundeWuenschtAbsicherungAbPflegestufeIII,
        
        /// <summary>
        /// Value 65. PflegerenteKundeWuenschtTarifMitSofortBeginnendenPflegeschutz (212) is a
        /// separate member, not an alias of this one.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KundeWuenschtTarifMitSofortBeginnendenPflegeschutz")]
        KundeWuenschtTarifMitSofortBeginnendenPflegeschutz,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KundeWuenschtReduziertenAnfangsbeitragMitSpaeterErhoehtenFolgebeitrag")]
        KundeWuenschtReduziertenAnfangsbeitragMitSpaeterErhoehtenFolgebeitrag,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KundeWuenschtLaufendenBeitragMitZusaetzlichenEinmalbeitrag")]
        KundeWuenschtLaufendenBeitragMitZusaetzlichenEinmalbeitrag,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KundeWuenschtTarifMitVereinfachtenGesundheitsfragenUndWartezeit")]
        KundeWuenschtTarifMitVereinfachtenGesundheitsfragenUndWartezeit,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KundeWuenschtAufgeschobenePflegeleistung")]
        KundeWuenschtAufgeschobenePflegeleistung,
        
        /// <summary>
        /// Value 70. KeineBestattungsvorsorge (20) has a different name and value, even where the
        /// texts look similar.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KeineAusreichendeBestattungsvorsorge")]
        KeineAusreichendeBestattungsvorsorge,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="StaatlichGefoerdertePflege")]
        StaatlichGefoerdertePflege,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Beitragsentlastung")]
        Beitragsentlastung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteBeitragsrueckerstattung")]
        GarantierteBeitragsrueckerstattung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Hausarztfunktion")]
        Hausarztfunktion,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FreieArztwahl")]
        FreieArztwahl,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Bedarfsgerecht")]
        Bedarfsgerecht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ErmaessigteBesteuerungMoeglich")]
        ErmaessigteBesteuerungMoeglich,
        
        /// <summary>
        /// Value 78. Members from here on in this group keep the same attribute-then-member
        /// pairing, so the position formula (declaration offset divided by three) still gives the
        /// number.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Ertragskraft")]
        Ertragskraft,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FehlendesDienstverhaeltnis")]
        FehlendesDienstverhaeltnis,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GeringereLohnnebenkosten")]
        GeringereLohnnebenkosten,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GesetzlicheTariflicheAnsprueche")]
        GesetzlicheTariflicheAnsprueche,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KeinBeitragPensionsSicherungsVerein")]
        KeinBeitragPensionsSicherungsVerein,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Mitarbeiterbindung")]
        Mitarbeiterbindung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MitEmpfehlungEinverstanden")]
        MitEmpfehlungEinverstanden,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MitgabeDerPoliceMoeglich")]
        MitgabeDerPoliceMoeglich,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MitgliedProtektor")]
        MitgliedProtektor,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NachgelagerteBesteuerung")]
        NachgelagerteBesteuerung,
        
        /// <summary>
        /// Value 88. A Value string with no spaces or punctuation is matched as a whole word;
        /// "Rating" would not map here.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Ratings")]
        Ratings,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ServiceProduktQualitaet")]
        ServiceProduktQualitaet,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Sicherheit")]
        Sicherheit,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Soliditaet")]
        Soliditaet,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Steuereffekte")]
        Steuereffekte,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="UebertragungBeiArbeitgeberwechselMoeglich")]
        UebertragungBeiArbeitgeberwechselMoeglich,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VertragspartnerNuernberger")]
        VertragspartnerNuernberger,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="UmstellungAufComfortVariante")]
        UmstellungAufComfortVariante,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AbsicherungKrankentagegeldGewuenscht")]
        AbsicherungKrankentagegeldGewuenscht,
        
        /// <summary>
        /// Value 97. The later MaximalVersicherbareRenteNachAnnahmerichtlinien (206) is a separate
        /// code.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MaximalVersicherbareRenteZurArbeitskraftabsicherungNachNVGAufnahmerichtlinien")]
        MaximalVersicherbareRenteZurArbeitskraftabsicherungNachNVGAufnahmerichtlinien,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BerufsbedingtesMaximalVersicherbaresEndalterNachNVGAufnahmerichtlinien")]
        BerufsbedingtesMaximalVersicherbaresEndalterNachNVGAufnahmerichtlinien,
        
        /// <summary>
        /// The four EndalterAbsicherungUnter62 members starting here take values 99 to 102.
        /// EndalterDerAbsicherungUnter62JahreWeil (155), EndalterDerAbsicherungUnter62Jahre (184)
        /// and the four shorter EndalterUnter62 members (185 to 188) are all separate. The 62 in
        /// each is text only.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EndalterAbsicherungUnter62HoehererBeitragsaufwandNichtMoeglich")]
        EndalterAbsicherungUnter62HoehererBeitragsaufwandNichtMoeglich,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EndalterAbsicherungUnter62WeiterePersonenZumHaushaltseinkommenBeitragen")]
        EndalterAbsicherungUnter62WeiterePersonenZumHaushaltseinkommenBeitragen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EndalterAbsicherungUnter62ZukuenftigFinanzielleVerpflichtungenWegfallen")]
        EndalterAbsicherungUnter62ZukuenftigFinanzielleVerpflichtungenWegfallen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EndalterAbsicherungUnter62AusgeuebteTaetigkeitNichtLaengerVersicherbar")]
        EndalterAbsicherungUnter62AusgeuebteTaetigkeitNichtLaengerVersicherbar,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MaximalerAnlagehorizont5Jahre")]
        MaximalerAnlagehorizont5Jahre,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AnlageVonVermoegenswirksamenLeistungen")]
        AnlageVonVermoegenswirksamenLeistungen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="HoehereErtragschancenDurchAnlageDerUeberschuesseInInvestmentfondsGewuenscht")]
        HoehereErtragschancenDurchAnlageDerUeberschuesseInInvestmentfondsGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DarlehensabsicherungGewuenscht")]
        DarlehensabsicherungGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DarlehensFinanzierungGewuenscht")]
        DarlehensFinanzierungGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AbsicherungsbedarfFuerTodesfallAendertSichWaehrendVersicherungsdauer")]
        AbsicherungsbedarfFuerTodesfallAendertSichWaehrendVersicherungsdauer,
        
        /// <summary>
        /// Value 109. Digits inside a name such as 3Jaehriger are part of the identifier and the
        /// wire string and play no role in the enum value.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="TarifMitVereinfachtenGesundheitsfragenUnd3JaehrigerWartezeitGewuenscht")]
        TarifMitVereinfachtenGesundheitsfragenUnd3JaehrigerWartezeitGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BeitragszahlungStaatlichGefoerdert")]
        BeitragszahlungStaatlichGefoerdert,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FreiVerfuegbareTodesfallleistungGewuenscht")]
        FreiVerfuegbareTodesfallleistungGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AbsicherungArbeitskraftGewuenscht")]
        AbsicherungArbeitskraftGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="WahlmoeglichkeitRentenleistungKapitalfindungEndeAufschubdauer")]
        WahlmoeglichkeitRentenleistungKapitalfindungEndeAufschubdauer,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteMindesttodesfallsummeZurAbsicherungHinterbliebenerGewuenscht")]
        GarantierteMindesttodesfallsummeZurAbsicherungHinterbliebenerGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AbsicherungsSparzielBisUebergangsalterBeiBuVersorgerGewuenscht")]
        AbsicherungsSparzielBisUebergangsalterBeiBuVersorgerGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PremiumTarifMitLeistungBeiKrankschreibungArbeitsunfaehigkeitGewuenscht")]
        PremiumTarifMitLeistungBeiKrankschreibungArbeitsunfaehigkeitGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VerzichtAufAbstrakteVerweisungSowieDienstunfaehigkeitsklauselGewuenscht")]
        VerzichtAufAbstrakteVerweisungSowieDienstunfaehigkeitsklauselGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRentensteigerungImBuLeistungsfallGewuenscht")]
        GarantierteRentensteigerungImBuLeistungsfallGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="FuerAbsicherungArbeitskraftIstGegenueberLeistungsdauerVerkuerzteVersicherungsdauerGewuenscht")]
        FuerAbsicherungArbeitskraftIstGegenueberLeistungsdauerVerkuerzteVersicherungsdauerGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="OptionUmtauschInBuVersicherungOhneErneuteGesundheitsfragenGewuenscht")]
        OptionUmtauschInBuVersicherungOhneErneuteGesundheitsfragenGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DauerArbeitskraftAbsicherungSollKuerzerAlsHvdauerSein")]
        DauerArbeitskraftAbsicherungSollKuerzerAlsHvdauerSein,
        
        /// <summary>
        /// Value 122. HerenundSehen (378 in the tail) and Hilfsmittel_HoerenUndSehen (379) are
        /// separate members, so equal or near-equal texts do not imply equal values.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="HoerenUndSehen")]
        HoerenUndSehen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AlternativeMedizin")]
        AlternativeMedizin,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AbsicherungRestkosten")]
        AbsicherungRestkosten,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BeihilfeLuecke")]
        BeihilfeLuecke,
        
        /// <summary>
        /// Value 126, with KrankheitImAuslandFamilie at 127. Each ties to its own EnumMember
        /// string.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KrankheitImAuslandEinzel")]
        KrankheitImAuslandEinzel,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KrankheitImAuslandFamilie")]
        KrankheitImAuslandFamilie,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ZahnAlternativeZuAmalgam")]
        ZahnAlternativeZuAmalgam,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Zahnprophylaxe")]
        Zahnprophylaxe,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ZuzahlungBrille")]
        ZuzahlungBrille,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ZuzahlungLaser")]
        ZuzahlungLaser,
        
        /// <summary>
        /// Value 132. ZuzahlungHoergeraete, in the tail at 413, differs from this member by a
        /// single letter and has no EnumMember, so it serializes differently.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ZuzahlungHoergeraet")]
        ZuzahlungHoergeraet,
        
        /// <summary>
        /// Value 133. The name is used as it stands. Zusatzbausteine_IndividuelljalveNex (412) is a
        /// separate member outside the DataContract.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="IndividuelljalveNex")]
        IndividuelljalveNex,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AbsicherungAmbulanteOP")]
        AbsicherungAmbulanteOP,
        
        /// <summary>
        /// Value 135, with Zweibettzimmer at 136. The tail adds Ein_Zweibettzimmer (373),
        /// ZweibettZimmerModul (417) and einoderZweibettZimmerModul (420). Tail member 417 shares
        /// no value with this member at 135.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EinOderZweibettzimmer")]
        EinOderZweibettzimmer,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Zweibettzimmer")]
        Zweibettzimmer,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Chefarztbehandlung")]
        Chefarztbehandlung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RoomingIn")]
        RoomingIn,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="OptionAufVollversicherung")]
        OptionAufVollversicherung,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ProfitierenVonGewinnenDesAktienindex")]
        ProfitierenVonGewinnenDesAktienindex,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KapitalzahlungBeiSchwererErkrankungZurVerwendungBesondererBehandlungsmethodenGewuenscht")]
        KapitalzahlungBeiSchwererErkrankungZurVerwendungBesondererBehandlungsmethodenGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AbsicherungLebensstandardBeiSchwererErkrankungGewuenscht")]
        AbsicherungLebensstandardBeiSchwererErkrankungGewuenscht,
        
        /// <summary>
        /// Value 143. AbsicherungVonAngehoerigen (165) in the next group is a distinct member with
        /// its own string.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AbsicherungVonAngehoerigenGewuenscht")]
        AbsicherungVonAngehoerigenGewuenscht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="TodesfallabsicherungFuerHinterbliebeneGewuenscht")]
        TodesfallabsicherungFuerHinterbliebeneGewuenscht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="PremiumLeistungenGewuenscht")]
        PremiumLeistungenGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ZusaetzlicheErkrankungenSollenFuerMitversicherteKinderAbgesichertSein")]
        ZusaetzlicheErkrankungenSollenFuerMitversicherteKinderAbgesichertSein,
        
        /// <summary>
        /// Value 147, with AbsicherungBisAlter100NichtFinanzierbar at 148. ABsicherungBis100 (159)
        /// and AbsicherungBis100NichtFinanzierbar (160) are separate members.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KundeWuenschtAbsicherungBisAlter100")]
        KundeWuenschtAbsicherungBisAlter100,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AbsicherungBisAlter100NichtFinanzierbar")]
        AbsicherungBisAlter100NichtFinanzierbar,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="UnternehmenWillSichGegenFinanzielleFolgenEinesAusfallsDerVpAbsichern")]
        UnternehmenWillSichGegenFinanzielleFolgenEinesAusfallsDerVpAbsichern,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BeitragsbefreiungFuerFallEinerBuIstZuEmpfehlen")]
        BeitragsbefreiungFuerFallEinerBuIstZuEmpfehlen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KrankentagegeldUnabhaengigArtErkrankungGewuenscht")]
        KrankentagegeldUnabhaengigArtErkrankungGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="OsteopathiePhysikalischeLeistungen")]
        OsteopathiePhysikalischeLeistungen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SportmedizinischeUntersuchungen")]
        SportmedizinischeUntersuchungen,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AbsicherungDienstunfaehigkeit")]
        AbsicherungDienstunfaehigkeit,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EndalterDerAbsicherungUnter62JahreWeil")]
        EndalterDerAbsicherungUnter62JahreWeil,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ComfortLeistungenAusreichendGewuenscht")]
        ComfortLeistungenAusreichendGewuenscht,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LeistungInvaliditaetUnfallGewuenscht")]
        LeistungInvaliditaetUnfallGewuenscht,
        
        /// <summary>
        /// Value 158, the last member of the first group. The 159 members at positions 0 to 158 all
        /// end here, and the next member continues at 159.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="HoehereErtragschancenDurchAnlageBeitragSparanteileInvestmentfondsGewuenscht")]
        HoehereErtragschancenDurchAnlageBeitragSparanteileInvestmentfondsGewuenscht,
        /// <summary>
        /// Value 159. This group uses the short attribute name EnumMember, which C# resolves to the
        /// same EnumMemberAttribute class, so serialization behaves the same. The identifier keeps
        /// the capital B of its string. Exact matching means "AbsicherungBis100" would not select
        /// it.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="ABsicherungBis100")]
        ABsicherungBis100,
        /// <summary>
        /// Value 160. The similar AbsicherungBisAlter100NichtFinanzierbar (148) is a different
        /// member.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="AbsicherungBis100NichtFinanzierbar")]
        AbsicherungBis100NichtFinanzierbar,
        [System.Runtime.Serialization.EnumMember(Value="AbsicherungDesSparzielesMitAuszahlungstermin")]
        AbsicherungDesSparzielesMitAuszahlungstermin,
        [System.Runtime.Serialization.EnumMember(Value="AbsicherungFuerZweiVersichertePersonen")]
        AbsicherungFuerZweiVersichertePersonen,
        [System.Runtime.Serialization.EnumMember(Value="AbsicherungLebenslang")]
        AbsicherungLebenslang,
        [System.Runtime.Serialization.EnumMember(Value="AbsicherungSparzielBeiBuDesVersorgers")]
        AbsicherungSparzielBeiBuDesVersorgers,
        [System.Runtime.Serialization.EnumMember(Value="AbsicherungVonAngehoerigen")]
        AbsicherungVonAngehoerigen,
        [System.Runtime.Serialization.EnumMember(Value="AbsichrungLebensstandard")]
        AbsichrungLebensstandard,
        [System.Runtime.Serialization.EnumMember(Value="Aktienindex")]
        Aktienindex,
        [System.Runtime.Serialization.EnumMember(Value="AltersrenteMitOptionAufErhoehteRenteImPflegefall")]
        AltersrenteMitOptionAufErhoehteRenteImPflegefall,
        [System.Runtime.Serialization.EnumMember(Value="AltersvorsorgeMitPrimabestimmteBesteuerung")]
        AltersvorsorgeMitPrimabestimmteBesteuerung,
        [System.Runtime.Serialization.EnumMember(Value="AltersvorsorgeOhneRisikoabsicherungVersorger")]
        AltersvorsorgeOhneRisikoabsicherungVersorger,
        [System.Runtime.Serialization.EnumMember(Value="AnlageVonVermogenswirksamenLeistungen")]
        AnlageVonVermogenswirksamenLeistungen,
        /// <summary>
        /// Value 172 = 159 + (514 − 488) / 2. Each member in this group is two declaration steps
        /// after the previous one, so that formula gives its number.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="ArLueckenlosenPassenUebergangArUndBu")]
        ArLueckenlosenPassenUebergangArUndBu,
        [System.Runtime.Serialization.EnumMember(Value="BeiAkDieDauerDerAbsicherungSollKuerzerAlsHvdauerSein")]
        BeiAkDieDauerDerAbsicherungSollKuerzerAlsHvdauerSein,
        [System.Runtime.Serialization.EnumMember(Value="BeitragsbefreiungsempfehlungFuerBu")]
        BeitragsbefreiungsempfehlungFuerBu,
        [System.Runtime.Serialization.EnumMember(Value="BeitragsguenstigeArbeitskraftAbsicherung")]
        BeitragsguenstigeArbeitskraftAbsicherung,
        [System.Runtime.Serialization.EnumMember(Value="BeitragszahlungIstStaatlichGefoerdert")]
        BeitragszahlungIstStaatlichGefoerdert,
        [System.Runtime.Serialization.EnumMember(Value="BerufsbedingtesMaxVersicherbaresEndalter")]
        BerufsbedingtesMaxVersicherbaresEndalter,
        [System.Runtime.Serialization.EnumMember(Value="BerufsuUnfaehigkeitsZusatzversicherungMWartezeit3Jahre_AplusU")]
        BerufsuUnfaehigkeitsZusatzversicherungMWartezeit3Jahre_AplusU,
        [System.Runtime.Serialization.EnumMember(Value="BuSchutzGewuenscht")]
        BuSchutzGewuenscht,
        [System.Runtime.Serialization.EnumMember(Value="BueRenteMitPremiumTarifAufschubAourNachversicherungGewuenscht")]
        BueRenteMitPremiumTarifAufschubAourNachversicherungGewuenscht,
        [System.Runtime.Serialization.EnumMember(Value="Einmalbeitrag")]
        Einmalbeitrag,
        [System.Runtime.Serialization.EnumMember(Value="EinschlussVonAfaArbeitskraftversicherung")]
        EinschlussVonAfaArbeitskraftversicherung,
        [System.Runtime.Serialization.EnumMember(Value="EinsteigerTarif")]
        EinsteigerTarif,
        /// <summary>
        /// Value 184, with the four EndalterUnter62 members following at 185 to 188. Inserting a
        /// member among them would renumber every later member up to 328 and push the last one onto
        /// the explicit 329.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="EndalterDerAbsicherungUnter62Jahre")]
        EndalterDerAbsicherungUnter62Jahre,
        [System.Runtime.Serialization.EnumMember(Value="EndalterUnter62FinanzielleVerpflichtungenFallenWeg")]
        EndalterUnter62FinanzielleVerpflichtungenFallenWeg,
        [System.Runtime.Serialization.EnumMember(Value="EndalterUnter62HoehererBeitragsaufwandNichtMoeglich")]
        EndalterUnter62HoehererBeitragsaufwandNichtMoeglich,
        [System.Runtime.Serialization.EnumMember(Value="EndalterUnter62TaetigkeitNichtLaengerVersicherbar")]
        EndalterUnter62TaetigkeitNichtLaengerVersicherbar,
        [System.Runtime.Serialization.EnumMember(Value="EndalterUnter62WeiterePersonenZumHaushaltseinkommen")]
        EndalterUnter62WeiterePersonenZumHaushaltseinkommen,
        [System.Runtime.Serialization.EnumMember(Value="EntnahmeFondsanteile")]
        EntnahmeFondsanteile,
        /// <summary>
        /// Value 190. The Zr fragment is kept exactly as written in both the identifier and the
        /// wire string.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="ErgaenzungZrZalrorix")]
        ErgaenzungZrZalrorix,
        [System.Runtime.Serialization.EnumMember(Value="FrueherAufbauAltersvorsorge")]
        FrueherAufbauAltersvorsorge,
        [System.Runtime.Serialization.EnumMember(Value="HoehereErtragschancenSparanteilInFonds")]
        HoehereErtragschancenSparanteilInFonds,
        [System.Runtime.Serialization.EnumMember(Value="HoheresErtragschancenMi")]
        HoheresErtragschancenMi,
        [System.Runtime.Serialization.EnumMember(Value="KapLeistungBeiInvaliditaet")]
        KapLeistungBeiInvaliditaet,
        [System.Runtime.Serialization.EnumMember(Value="Kapitalgarantie")]
        Kapitalgarantie,
        [System.Runtime.Serialization.EnumMember(Value="KapitalzahlungBeschwererErkrankungZurVerwendungVonBesonderenBehandlungsmethoden")]
        KapitalzahlungBeschwererErkrankungZurVerwendungVonBesonderenBehandlungsmethoden,
        [System.Runtime.Serialization.EnumMember(Value="KapitalzahlungOderAuszahlungNachTod")]
        KapitalzahlungOderAuszahlungNachTod,
        [System.Runtime.Serialization.EnumMember(Value="KarenzzeitZurBeitragsreduzierungGewuenscht")]
        KarenzzeitZurBeitragsreduzierungGewuenscht,
        /// <summary>
        /// Value 204, with KeinjalveNexZurDeckungDerBestattungskosten at 205. The two differ only
        /// by the Ausreichend fragment and map to different values.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="KeineAusreichendjalveNexZurDeckungDerBestattungskosten")]
        KeineAusreichendjalveNexZurDeckungDerBestattungskosten,
        [System.Runtime.Serialization.EnumMember(Value="KeinjalveNexZurDeckungDerBestattungskosten")]
        KeinjalveNexZurDeckungDerBestattungskosten,
        [System.Runtime.Serialization.EnumMember(Value="MaximalVersicherbareRenteNachAnnahmerichtlinien")]
        MaximalVersicherbareRenteNachAnnahmerichtlinien,
        [System.Runtime.Serialization.EnumMember(Value="MaximalenAnlagehorizont5Jahre")]
        MaximalenAnlagehorizont5Jahre,
        [System.Runtime.Serialization.EnumMember(Value="MindestTodesfallleistung")]
        MindestTodesfallleistung,
        [System.Runtime.Serialization.EnumMember(Value="MoeglichkeitZurAbsicherungFUrBu")]
        MoeglichkeitZurAbsicherungFUrBu,
        [System.Runtime.Serialization.EnumMember(Value="NesComfortLeistung")]
        NesComfortLeistung,
        [System.Runtime.Serialization.EnumMember(Value="OptionBuPflegeOhneGesundheitsfragen")]
        OptionBuPflegeOhneGesundheitsfragen,
        [System.Runtime.Serialization.EnumMember(Value="OptionUmtauschInBuOhneGesundheitsfragen")]
        OptionUmtauschInBuOhneGesundheitsfragen,
        [System.Runtime.Serialization.EnumMember(Value="PflegerenteKundeWuenschtAufgeschobenePflegeleistung")]
        PflegerenteKundeWuenschtAufgeschobenePflegeleistung,
        /// <summary>
        /// Value 209, followed by Ii (210) and Iii (211). The mixed-case suffixes are the contract
        /// strings for these members.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="PflegerenteKundeWuenschtAusschliesslichLeistungenAbPflegestufeI")]
        PflegerenteKundeWuenschtAusschliesslichLeistungenAbPflegestufeI,
        [System.Runtime.Serialization.EnumMember(Value="PflegerenteKundeWuenschtAusschliesslichLeistungenAbPflegestufeIi")]
        PflegerenteKundeWuenschtAusschliesslichLeistungenAbPflegestufeIi,
        [System.Runtime.Serialization.EnumMember(Value="PflegerenteKundeWuenschtAusschliesslichLeistungenAbPflegestufeIii")]
        PflegerenteKundeWuenschtAusschliesslichLeistungenAbPflegestufeIii,
        [System.Runtime.Serialization.EnumMember(Value="PflegerenteKundeWuenschtTarifMitSofortBeginnendenPflegeschutz")]
        PflegerenteKundeWuenschtTarifMitSofortBeginnendenPflegeschutz,
        [System.Runtime.Serialization.EnumMember(Value="RenteZurAbsicherungVonHinterbliebeneGewuenscht")]
        RenteZurAbsicherungVonHinterbliebeneGewuenscht,
        [System.Runtime.Serialization.EnumMember(Value="RentenversicherungFondsgebundenEinzahlung")]
        RentenversicherungFondsgebundenEinzahlung,
        [System.Runtime.Serialization.EnumMember(Value="SchutzBeiDienstunfaehigkeit")]
        SchutzBeiDienstunfaehigkeit,
        [System.Runtime.Serialization.EnumMember(Value="SchutzVorMittlererZukiftAngestrebt")]
        SchutzVorMittlererZukiftAngestrebt,
        [System.Runtime.Serialization.EnumMember(Value="SichDarlehenGewuenscht")]
        SichDarlehenGewuenscht,
        [System.Runtime.Serialization.EnumMember(Value="SicherheitsorientierteGeldanlageBisEntschfuerAuszahlungOderEinzahlung")]
        SicherheitsorientierteGeldanlageBisEntschfuerAuszahlungOderEinzahlung,
        [System.Runtime.Serialization.EnumMember(Value="SofortHilfeRenteGewuenscht")]
        SofortHilfeRenteGewuenscht,
        /// <summary>
        /// Value 220. The underscore is part of both the identifier and the wire string, so a
        /// payload without it does not resolve here.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Soforthilfe_Gewuenscht")]
        Soforthilfe_Gewuenscht,
        [System.Runtime.Serialization.EnumMember(Value="SpezielleErtragschanceInHoheren")]
        SpezielleErtragschanceInHoheren,
        [System.Runtime.Serialization.EnumMember(Value="SteuerlicheFrderungBuBeitraege")]
        SteuerlicheFrderungBuBeitraege,
        [System.Runtime.Serialization.EnumMember(Value="Todesfall")]
        Todesfall,
        [System.Runtime.Serialization.EnumMember(Value="TodesfallAbsicherungFuerHinterbliebene")]
        TodesfallAbsicherungFuerHinterbliebene,
        [System.Runtime.Serialization.EnumMember(Value="UmstellungsoptionAufTarifMitVerzicht")]
        UmstellungsoptionAufTarifMitVerzicht,
        [System.Runtime.Serialization.EnumMember(Value="UnfallBuZusatzleistung")]
        UnfallBuZusatzleistung,
        [System.Runtime.Serialization.EnumMember(Value="UnfallZusatzversicherung")]
        UnfallZusatzversicherung,
        [System.Runtime.Serialization.EnumMember(Value="UnternehmenSollBeiAusfallDerVpAbgesichertSein")]
        UnternehmenSollBeiAusfallDerVpAbgesichertSein,
        [System.Runtime.Serialization.EnumMember(Value="UnverwertbarkeitdesvorhandenenVermoegens")]
        UnverwertbarkeitdesvorhandenenVermoegens,
        [System.Runtime.Serialization.EnumMember(Value="VersicherungUnabhaengigVomTod")]
        VersicherungUnabhaengigVomTod,
        [System.Runtime.Serialization.EnumMember(Value="VerzichtAufAbstreakteVerweisung")]
        VerzichtAufAbstreakteVerweisung,
        [System.Runtime.Serialization.EnumMember(Value="VerzichtDerGeselleschaftAufDieAbstrakteVerweisungSowieDienstunfaehigkeitsklausel")]
        VerzichtDerGeselleschaftAufDieAbstrakteVerweisungSowieDienstunfaehigkeitsklausel,
        [System.Runtime.Serialization.EnumMember(Value="WahloptionRenteOderKapitalabfindung")]
        WahloptionRenteOderKapitalabfindung,
        [System.Runtime.Serialization.EnumMember(Value="ZusaetzlichErkrankungenSollFuerKinderAbgesichertSein")]
        ZusaetzlichErkrankungenSollFuerKinderAbgesichertSein,
        /// <summary>
        /// Value 235. Short capital codes such as this and the ones that follow are compared only
        /// as exact strings; nothing here assigns them any further meaning.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="ABSF")]
        ABSF,
        [System.Runtime.Serialization.EnumMember(Value="ABSH")]
        ABSH,
        [System.Runtime.Serialization.EnumMember(Value="ABW")]
        ABW,
        [System.Runtime.Serialization.EnumMember(Value="AbweichendLebensstandardGewunscht")]
        AbweichendLebensstandardGewunscht,
        [System.Runtime.Serialization.EnumMember(Value="AngebotAbweichendVomKundenwunsch")]
        AngebotAbweichendVomKundenwunsch,
        [System.Runtime.Serialization.EnumMember(Value="BPK")]
        BPK,
        /// <summary>
        /// Value 241. Underscored segments stay in the wire string unchanged;
        /// DataContractSerializer performs no splitting or normalising of them.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Beratungsergebnisse_Absicherungsbedarf_PUK")]
        Beratungsergebnisse_Absicherungsbedarf_PUK,
        [System.Runtime.Serialization.EnumMember(Value="Beratungsergebnisse_Absicherungsbedarf_absichern")]
        Beratungsergebnisse_Absicherungsbedarf_absichern,
        [System.Runtime.Serialization.EnumMember(Value="Beratungsergebnisse_ProduktWochengeldPlan_voll")]
        Beratungsergebnisse_ProduktWochengeldPlan_voll,
        [System.Runtime.Serialization.EnumMember(Value="DOL")]
        DOL,
        [System.Runtime.Serialization.EnumMember(Value="EVO")]
        EVO,
        [System.Runtime.Serialization.EnumMember(Value="Erschwernisfrei_StornoabzugsFrei")]
        Erschwernisfrei_StornoabzugsFrei,
        [System.Runtime.Serialization.EnumMember(Value="FAN")]
        FAN,
        [System.Runtime.Serialization.EnumMember(Value="FKR_BasisRente")]
        FKR_BasisRente,
        [System.Runtime.Serialization.EnumMember(Value="GPF")]
        GPF,
        /// <summary>
        /// Grund_100 through Grund_102 take 250 to 252, and Grund_99 follows at 253. The suffix
        /// numbers are text, so Grund_99 has a higher enum value than Grund_100, and sorting by
        /// value does not follow the suffixes.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Grund_100")]
        Grund_100,
        [System.Runtime.Serialization.EnumMember(Value="Grund_101")]
        Grund_101,
        [System.Runtime.Serialization.EnumMember(Value="Grund_102")]
        Grund_102,
        [System.Runtime.Serialization.EnumMember(Value="Grund_99")]
        Grund_99,
        [System.Runtime.Serialization.EnumMember(Value="HBG")]
        HBG,
        [System.Runtime.Serialization.EnumMember(Value="Leben")]
        Leben,
        [System.Runtime.Serialization.EnumMember(Value="MindestensSofortige")]
        MindestensSofortige,
        /// <summary>
        /// Value 257. The NESD_ prefix is text in the wire string and carries no grouping that the
        /// code uses.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="NESD_ErneuerungVereinbartWelchesAbsicherungsprodukt")]
        NESD_ErneuerungVereinbartWelchesAbsicherungsprodukt,
        [System.Runtime.Serialization.EnumMember(Value="NESD_VernehmbarFinanzielleAbsicherungKind")]
        NESD_VernehmbarFinanzielleAbsicherungKind,
        [System.Runtime.Serialization.EnumMember(Value="NESD_VernehmbarFinanzielleAbsicherungVersorger")]
        NESD_VernehmbarFinanzielleAbsicherungVersorger,
        [System.Runtime.Serialization.EnumMember(Value="NESD_VernehmbarVersorgerWegfallKinderBeitragsbefreiung")]
        NESD_VernehmbarVersorgerWegfallKinderBeitragsbefreiung,
        [System.Runtime.Serialization.EnumMember(Value="NESD_VersicherungBesitzNESK_Kind")]
        NESD_VersicherungBesitzNESK_Kind,
        [System.Runtime.Serialization.EnumMember(Value="NESD_VersicherungBesitzNESK_Versorger")]
        NESD_VersicherungBesitzNESK_Versorger,
        /// <summary>
        /// Values 263, 264 and 265 go to the three NESK_Kind_InvaliditaetsDauer members in
        /// declaration order. The digit pairs in their names have no numeric role.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="NESK_Kind_InvaliditaetsDauer10und25")]
        NESK_Kind_InvaliditaetsDauer10und25,
        [System.Runtime.Serialization.EnumMember(Value="NESK_Kind_InvaliditaetsDauer1und2")]
        NESK_Kind_InvaliditaetsDauer1und2,
        [System.Runtime.Serialization.EnumMember(Value="NESK_Kind_InvaliditaetsDauer4und5")]
        NESK_Kind_InvaliditaetsDauer4und5,
        [System.Runtime.Serialization.EnumMember(Value="NESK_TarifNCSBeitragsbefreiung")]
        NESK_TarifNCSBeitragsbefreiung,
        [System.Runtime.Serialization.EnumMember(Value="NESK_TarifNCSOhneBeitragsbefreiung")]
        NESK_TarifNCSOhneBeitragsbefreiung,
        [System.Runtime.Serialization.EnumMember(Value="NFAK_Absicherungsbedarf_VersKindSchulunfaehigkeit")]
        NFAK_Absicherungsbedarf_VersKindSchulunfaehigkeit,
        [System.Runtime.Serialization.EnumMember(Value="NFAK_Absicherungsbedarf_VersVersorgerSchulunfaehigkeit")]
        NFAK_Absicherungsbedarf_VersVersorgerSchulunfaehigkeit,
        [System.Runtime.Serialization.EnumMember(Value="NFAK_VersKindBB29Monate")]
        NFAK_VersKindBB29Monate,
        [System.Runtime.Serialization.EnumMember(Value="NFAK_VersVersMammutProtektBB29Monate")]
        NFAK_VersVersMammutProtektBB29Monate,
        [System.Runtime.Serialization.EnumMember(Value="NFBP_Absicherungsbedarf_Schulunfaehigkeit")]
        NFBP_Absicherungsbedarf_Schulunfaehigkeit,
        [System.Runtime.Serialization.EnumMember(Value="NFBP_Absicherungsbedarf_Zusatzkomponenten")]
        NFBP_Absicherungsbedarf_Zusatzkomponenten,
        [System.Runtime.Serialization.EnumMember(Value="NFBP_NachhaltigkeitSUVsopflichten")]
        NFBP_NachhaltigkeitSUVsopflichten,
        [System.Runtime.Serialization.EnumMember(Value="NOH")]
        NOH,
        [System.Runtime.Serialization.EnumMember(Value="NvVergleich")]
        NvVergleich,
        [System.Runtime.Serialization.EnumMember(Value="ODA")]
        ODA,
        [System.Runtime.Serialization.EnumMember(Value="OVC")]
        OVC,
        [System.Runtime.Serialization.EnumMember(Value="ProduktEntgeltgrundSBVM")]
        ProduktEntgeltgrundSBVM,
        [System.Runtime.Serialization.EnumMember(Value="ProduktWurdeGewaehlt")]
        ProduktWurdeGewaehlt,
        [System.Runtime.Serialization.EnumMember(Value="ProduktWurdeGewaehltZuWeitereManuelleProduktauswahl")]
        ProduktWurdeGewaehltZuWeitereManuelleProduktauswahl,
        [System.Runtime.Serialization.EnumMember(Value="ProdukteBewusstGewaehlt")]
        ProdukteBewusstGewaehlt,
        [System.Runtime.Serialization.EnumMember(Value="Produktgewaehlt")]
        Produktgewaehlt,
        [System.Runtime.Serialization.EnumMember(Value="ProduktvergleichGmbHundOffenButton")]
        ProduktvergleichGmbHundOffenButton,
        /// <summary>
        /// Value 285. The identifier and string both end in the non-ASCII ä and are identical, so
        /// both serializers agree on this member, unlike LueckeArbeitsunfaehigkeit.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="ProduktvergleichIPandZErzielungRentabilität")]
        ProduktvergleichIPandZErzielungRentabilität,
        [System.Runtime.Serialization.EnumMember(Value="ProduktvergleichKonzeptundProdukt")]
        ProduktvergleichKonzeptundProdukt,
        [System.Runtime.Serialization.EnumMember(Value="ProduktvergleichOneBastandteilsüberschuss")]
        ProduktvergleichOneBastandteilsüberschuss,
        [System.Runtime.Serialization.EnumMember(Value="ProduktvergleichOneKonzeptundProdukt")]
        ProduktvergleichOneKonzeptundProdukt,
        [System.Runtime.Serialization.EnumMember(Value="ProduktvergleichOnePruefChance")]
        ProduktvergleichOnePruefChance,
        [System.Runtime.Serialization.EnumMember(Value="RisikolebensversonlyvertriebVergl1")]
        RisikolebensversonlyvertriebVergl1,
        [System.Runtime.Serialization.EnumMember(Value="SNN")]
        SNN,
        [System.Runtime.Serialization.EnumMember(Value="UnverbindlichesAngebotOhneBedarfsUndRisikopruefung")]
        UnverbindlichesAngebotOhneBedarfsUndRisikopruefung,
        [System.Runtime.Serialization.EnumMember(Value="VAB")]
        VAB,
        [System.Runtime.Serialization.EnumMember(Value="WED")]
        WED,
        [System.Runtime.Serialization.EnumMember(Value="WVR")]
        WVR,
        [System.Runtime.Serialization.EnumMember(Value="Zuschlag_Aktionszuschlag")]
        Zuschlag_Aktionszuschlag,
        /// <summary>
        /// Value 297, not 10. The numeric prefixes of the _NNN_ members that follow are text only.
        /// _010_ is 297, the two _020_ entries are 298 and 299, and _10_ is 302, so neither the
        /// prefixes nor their leading zeros map to enum values or keep the members unique.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="_010_BegruendungNichtErfuellenAbsichernungHinterbliebene")]
        _010_BegruendungNichtErfuellenAbsichernungHinterbliebene,
        /// <summary>
        /// Value 298. The next member starts with the same _020_ prefix at 299. Only the full
        /// string distinguishes them, so code must not key on the prefix alone.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="_020_BegruendungNichtErfuellenAbsichernungDarlehen")]
        _020_BegruendungNichtErfuellenAbsichernungDarlehen,
        [System.Runtime.Serialization.EnumMember(Value="_020_BegruendungNichtErfuellenBestattungskosten")]
        _020_BegruendungNichtErfuellenBestattungskosten,
        [System.Runtime.Serialization.EnumMember(Value="_060_BegruendungNichtErfuellenPersonalisierung")]
        _060_BegruendungNichtErfuellenPersonalisierung,
        [System.Runtime.Serialization.EnumMember(Value="_070_BegruendungNichtErfuellenKostenBestattungsvermittler")]
        _070_BegruendungNichtErfuellenKostenBestattungsvermittler,
        [System.Runtime.Serialization.EnumMember(Value="_10_BegruendungNichtErfuellenAmtlicheBrosch")]
        _10_BegruendungNichtErfuellenAmtlicheBrosch,
        [System.Runtime.Serialization.EnumMember(Value="_170_BegruendungNichtErfuellenGarantierteKapitalabfindung")]
        _170_BegruendungNichtErfuellenGarantierteKapitalabfindung,
        [System.Runtime.Serialization.EnumMember(Value="_20_BegruendungNichtErfuellenRidercharakter")]
        _20_BegruendungNichtErfuellenRidercharakter,
        [System.Runtime.Serialization.EnumMember(Value="_250_BegruendungNichtErfuellenNoMinimum")]
        _250_BegruendungNichtErfuellenNoMinimum,
        [System.Runtime.Serialization.EnumMember(Value="_260_BegruendungNichtErfuellenSofortauszahlung")]
        _260_BegruendungNichtErfuellenSofortauszahlung,
        [System.Runtime.Serialization.EnumMember(Value="_270_BegruendungNichtErfuellenStandardvariante")]
        _270_BegruendungNichtErfuellenStandardvariante,
        [System.Runtime.Serialization.EnumMember(Value="_280_BegruendungNichtErfuellenInsassenunfall")]
        _280_BegruendungNichtErfuellenInsassenunfall,
        [System.Runtime.Serialization.EnumMember(Value="_290_BegruendungNichtErfuellenBrandfallfinanzieller")]
        _290_BegruendungNichtErfuellenBrandfallfinanzieller,
        [System.Runtime.Serialization.EnumMember(Value="_30_BegruendungNichtErfuellenFlexibilitaet")]
        _30_BegruendungNichtErfuellenFlexibilitaet,
        [System.Runtime.Serialization.EnumMember(Value="_370_BegruendungNichtErfuellenDarlehensabsicherung")]
        _370_BegruendungNichtErfuellenDarlehensabsicherung,
        [System.Runtime.Serialization.EnumMember(Value="_40_BegruendungNichtErfuellenWohnriester")]
        _40_BegruendungNichtErfuellenWohnriester,
        /// <summary>
        /// Value 313. Underscore-separated sentence names are kept verbatim; DataContractSerializer
        /// sends them without replacing underscores with spaces.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Haftung_ist_steuerlich_keine_Charakteristik_der_bAV")]
        Haftung_ist_steuerlich_keine_Charakteristik_der_bAV,
        [System.Runtime.Serialization.EnumMember(Value="Kunde_hat_die_Empfehlung_akzeptiert")]
        Kunde_hat_die_Empfehlung_akzeptiert,
        [System.Runtime.Serialization.EnumMember(Value="Kunde_lehnt_Zusatz_BU_ab_und_vertraut_auf_die_Evrador")]
        Kunde_lehnt_Zusatz_BU_ab_und_vertraut_auf_die_Evrador,
        [System.Runtime.Serialization.EnumMember(Value="Kunde_moechte_keine_stabilen_und_gesicherten_Renten")]
        Kunde_moechte_keine_stabilen_und_gesicherten_Renten,
        /// <summary>
        /// Value 317. This member uses the long attribute name again, which is the same class as
        /// EnumMember.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Rentenkalkulation")]
        Rentenkalkulation,
        [System.Runtime.Serialization.EnumMember(Value = "EmpfohleneAbsicherung")]
        EmpfohleneAbsicherung,
        [System.Runtime.Serialization.EnumMember(Value = "AnsparphaseSteuerersparnis")]
        AnsparphaseSteuerersparnis,
        [System.Runtime.Serialization.EnumMember(Value = "Kapitalauszahlung100ProzentDerAnsparleistung")]
        Kapitalauszahlung100ProzentDerAnsparleistung,
        [System.Runtime.Serialization.EnumMember(Value = "PflegerenteKundeWuenschtTarifMitTodesfallleistung")]
        PflegerenteKundeWuenschtTarifMitTodesfallleistung,
        /// <summary>
        /// Value 322. The leading lowercase letter and digits are part of both the identifier and
        /// the string. The digits are text and unrelated to the value.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "e30532_01_WeilWennNichtAbgeschlossenverliertKundeZulagen")]
        e30532_01_WeilWennNichtAbgeschlossenverliertKundeZulagen,
        /// <summary>
        /// Value 323. The members after this, at 324 to 328, keep EnumMember strings, so every
        /// value from 0 to 328 is part of the data contract.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Detailinfo_ProduktlinieGewaehlt")]
        Detailinfo_ProduktlinieGewaehlt,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "AnlageeinverstaendnisWesentlicheEntscheidungPrima")]
        AnlageeinverstaendnisWesentlicheEntscheidungPrima,
        /// <summary>
        /// Value 325, with Einverstaendnis at 326 and Zustimmung at 327.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Bav")]
        Bav,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Einverstaendnis")]
        Einverstaendnis,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Zustimmung")]
        Zustimmung,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "STG_SonstigeBegründungEinerSGL")]
        STG_SonstigeBegründungEinerSGL,
        /// <summary>
        /// The explicit 329 equals the value this member would get implicitly, because the 329
        /// members above run from 0 to 328. Inserting one more member above without changing this
        /// number would give two names the value 329, and removing one would leave 328 unused. No
        /// member from here on carries EnumMember. Because the enum has DataContractAttribute,
        /// these members are outside its data contract, and DataContractSerializer does not accept
        /// them. XmlSerializer still writes them by identifier.
        /// </summary>
        AbsicherungBrilleHoergeraet = 329,
        /// <summary>
        /// Value 330. Each later member counts up by one from the explicit 329, so a tail member's
        /// value is 329 plus its distance from AbsicherungBrilleHoergeraet.
        /// </summary>
        AbsicherungKrankenhauskosten,
        Absicherung_Krankheiten_im_Ausland,
        Allgemein,
        AlternativeMethoden,
        /// <summary>
        /// Value 334, with Amalgamfuellung at 335. ZahnAlternativeZuAmalgam, at 128 in the first
        /// group, is unrelated by value.
        /// </summary>
        Amalgam,
        Amalgamfuellung,
        AmbulanteOps,
        Augenheilmittel_Augenlaser,
        Augenheilmittel_Brille,
        AusfuellungVersorgungsluecke,
        Ausland,
        Auslandsabsicherung,
        AuslandsabsicherungEinzelversicherung,
        AuslandsabsicherungFamilienversicherung,
        AuslandsabsicherungGesundheit,
        Auslandskrankenversicherung_Einzelverschaffung,
        Auslandskrankenversicherung_FamilienSolidarVerschaffung,
        /// <summary>
        /// Value 347. Without an EnumMember string, the only serialized form is this identifier
        /// through XmlSerializer.
        /// </summary>
        BP_AAV,
        Bausteine_OptionsrechtAufModulVoll,
        Beamte,
        BedarfsanalyseSummeEmpfohlen,
        BeihilfeLueckenschluss,
        Beihilfe_AbsicherungRestkosten,
        Beihilfe_Luecken,
        Beitragsbefreiung,
        BeratungBegruendungPflege,
        BeratungBegruendungPflegeNpv,
        BeratungOptionsrechtBTF,
        BeratungPrivaterAuslandsaufenthalt,
        BeratungProGesetzlicheLuecke,
        BeratungProKrankenhaus,
        BeratungProPflege,
        BeratungProRisiko,
        BeratungProUnfall,
        BeratungProkreuzung,
        /// <summary>
        /// CAA_D_29 through CAA_D_35 take 365 to 371. The suffixes run alongside the values but
        /// never equal them.
        /// </summary>
        CAA_D_29,
        CAA_D_30,
        CAA_D_31,
        CAA_D_32,
        CAA_D_33,
        CAA_D_34,
        CAA_D_35,
        Chefarztbehandlungsmodul,
        Ein_Zweibettzimmer,
        EmpfehlungZurAbsicherungDerBeihilfeluecke,
        EmpfehlungZurAbsicherungDerRestkoten,
        Foerderpflege,
        GesundePraevention,
        HerenundSehen,
        Hilfsmittel_HoerenUndSehen,
        Hilfsmittel_Hoergeraete,
        KostenerstattungAlternativeNaturheilkunde,
        KostenerstattungAuslandsreisekrankenversicherung,
        KostenfreieArztwahlWahlleistung,
        Krankenhausbehandlung,
        /// <summary>
        /// Value 385. Krankenhaustagegeld (27) and AbsicherungKrankentagegeldGewuenscht (96) are
        /// distinct members with their own serialization.
        /// </summary>
        Krankentagegeld,
        Krankheit_LueckeAnspruch,
        LeistungenInZahnArzt,
        LeistungenUeberStationaereVersorgung,
        MD_AAF,
        ModulHausarztfunktion,
        Modul_FreieArztwahl,
        OptionRechtVollversicherung,
        Optionsrecht,
        OptionsrechtAufVollversicherung,
        Optionstarif_AnnahmeEinesHausarztPlus,
        PflegeKrankenhausMeldung,
        Pflegetagegeld,
        RoomingInModul,
        /// <summary>
        /// Value 399. BT_ST_InformationArbeitnehmer also has a Sonstiges, at 8. Casting between the
        /// two enums by number does not carry the meaning across: 399 is not a defined value there.
        /// </summary>
        Sonstiges,
        Sportmedinizische_UntersuchungFitness,
        SportmedizinischeUntersuchungen___Fitness___CheckUp,
        Unanbhaengigkeit,
        Unfall,
        Unfallabsicherung,
        /// <summary>
        /// Values 405 to 407 for the three Versorgungslücke members. The non-ASCII ü is part of the
        /// identifier, which is what XmlSerializer writes and expects.
        /// </summary>
        Versorgungslücke,
        Versorgungslücke_Krankenhaus,
        Versorgungslücke_Unfall,
        ZahnarztKostenuebernahme,
        Zahnarztkosten,
        ZahneProphylaxe,
        ZahnprophylaxeLeistung,
        Zusatzbausteine_IndividuelljalveNex,
        /// <summary>
        /// Value 413. ZuzahlungHoergeraet (132) keeps the EnumMember string, while this one has
        /// none, so the two differ in how DataContractSerializer treats them.
        /// </summary>
        ZuzahlungHoergeraete,
        ZuzahlungLaserAuge,
        Zuzahlung_Lasern_Augen,
        Zuzahlungsabsicherung,
        ZweibettZimmerModul,
        /// <summary>
        /// Value 418. XmlSerializer matches identifiers case-sensitively, so the lowercase first
        /// letter is part of the expected text.
        /// </summary>
        ambulanteOPModul,
        bisherigeVersorgungunzureichend,
        einoderZweibettZimmerModul,
        /// <summary>
        /// Value 421, the highest in BT_ST_GrundPro. Adding a member after it would take 422
        /// without disturbing any earlier value, while adding one anywhere above the explicit 329
        /// shifts numbers.
        /// </summary>
        ergaenzendeZahnbehandlung,
    }
    
    /// <summary>
    /// Nine members with implicit values 0 to 8 in declaration order and no EnumMember string that
    /// differs from its identifier. XmlType places ST_HerkunftVermoegenswerte in the same XML
    /// namespace as the other two enums, while the data contract keeps the CLR name.
    /// default(BT_ST_HerkunftVermoegenswerte) is EinkommenLaufend.
    /// </summary>
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_HerkunftVermoegenswerte", Namespace="http://services.nuernberger.de/bipro/nvg-tarifierung")]
    public enum BT_ST_HerkunftVermoegenswerte {
        
        /// <summary>
        /// Value 0, so an unset field of this type reads as EinkommenLaufend. LaufendesEinkommen,
        /// at 8, is a separate member with a separate string, and a payload with either text maps
        /// only to its own member.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EinkommenLaufend")]
        EinkommenLaufend,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Ersparnisse")]
        Ersparnisse,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AblaufendeLV")]
        AblaufendeLV,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Erbschaft")]
        Erbschaft,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Immobilienverkauf")]
        Immobilienverkauf,
        
        /// <summary>
        /// Value 5. The lowercase s is part of both the identifier and the wire string, and
        /// matching is exact, so "Sonstige" would not map here.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="sonstige")]
        sonstige,
        
        /// <summary>
        /// Value 6. LVRV follows at 7 and LaufendesEinkommen at 8. Appending keeps the earlier
        /// values stable; inserting above would shift them.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Betriebsvermoegen")]
        Betriebsvermoegen,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LVRV")]
        LVRV,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LaufendesEinkommen")]
        LaufendesEinkommen,
    }
    
    /// <summary>
    /// Nine members numbered 0 to 8 in declaration order, each with an EnumMember string equal to
    /// its identifier, so both serializers agree on every member.
    /// default(BT_ST_InformationArbeitnehmer) is Aushang.
    /// </summary>
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_InformationArbeitnehmer", Namespace="http://services.nuernberger.de/bipro/nvg-tarifierung")]
    public enum BT_ST_InformationArbeitnehmer {
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Aushang")]
        Aushang,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Betriebsversammlung")]
        Betriebsversammlung,
        
        /// <summary>
        /// Value 2. The lowercase t makes this string differ from FreierText in BT_ST_GrundPro. The
        /// types are distinct anyway, so a value cannot move between them without an explicit cast.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Freitext")]
        Freitext,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Mitarbeitergespraech")]
        Mitarbeitergespraech,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Praesentation")]
        Praesentation,
        
        /// <summary>
        /// Value 5, with Brief at 6 and Rundschreiben at 7. Each string is matched as a whole.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SchriftlicheInformation")]
        SchriftlicheInformation,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Brief")]
        Brief,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Rundschreiben")]
        Rundschreiben,
        /// <summary>
        /// Value 8, the highest in this enum. It shares its name, but not its value, with
        /// BT_ST_GrundPro.Sonstiges at 399.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Sonstiges")]
        Sonstiges,
    }
}
