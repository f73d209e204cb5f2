/*
 * Declares reason codes, many of them for cover that was declined or not wanted, as one enum used
 * by XmlSerializer under the schema type ST_GrundContra and by DataContractSerializer. Members 0
 * to 95 carry EnumMember strings equal to their names. Some are written as EnumMemberAttribute and
 * some as the short form EnumMember, which name the same attribute. The block from
 * AbsicherungKrankenhauskosten onward has no EnumMember attribute and starts with an explicit 96,
 * the value it would have taken anyway, so the numbering runs without a gap up to Zahnarztkosten
 * at 115.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{

    /// <summary>
    /// XmlSerializer writes member names and DataContractSerializer writes EnumMember strings, so
    /// the two agree for every member that has the attribute. The last twenty members have no
    /// EnumMember string, so DataContractSerializer has no defined text for them.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "ST_GrundContra", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung")]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.SerializableAttribute()]
    public enum BT_ST_GrundContra
    {

        /// <summary>
        /// FreierText (0) and Freitext further down (70) are spelled differently and are separate
        /// values with separate wire strings; matching on one does not catch the other.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "FreierText")]
        FreierText,

        /// <summary>
        /// Dynamik (1), DynamikVerzichtet (47) and the DynamikGrund members from 84 to 87 are
        /// unrelated integers. No range or bit pattern ties them together.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Dynamik")]
        Dynamik,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "KapitalleistungBeiInvaliditaet")]
        KapitalleistungBeiInvaliditaet,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Beitragsbefreiung")]
        Beitragsbefreiung,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BUSchutz")]
        BUSchutz,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Wertsicherung")]
        Wertsicherung,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Hinterbliebenenrente")]
        Hinterbliebenenrente,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Beitragserhaltungsgarantie")]
        Beitragserhaltungsgarantie,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "AbsicherungWeitererRisikenNichtGewuenscht")]
        AbsicherungWeitererRisikenNichtGewuenscht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "KeineTodesfallleistungGewuenscht")]
        KeineTodesfallleistungGewuenscht,

        /// <summary>
        /// This member (10) and VerzichtAufAbstrakteVerweisungErhoehungsoptionNichtGewuenscht (53)
        /// differ only by Auf, so they are two values with two wire strings.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VerzichtAbstrakteVerweisungErhoehungsoptionNichtGewuenscht")]
        VerzichtAbstrakteVerweisungErhoehungsoptionNichtGewuenscht,

        /// <summary>
        /// Value 11 ends in Verzichtet, while the member at 49 with the same stem ends in Verzicht;
        /// they are separate values.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ErgaenzungMedizinischeVersorgungZurZalrorixKindVerzichtet")]
        ErgaenzungMedizinischeVersorgungZurZalrorixKindVerzichtet,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "AbsicherungKrankentagegeldVerzichtet")]
        AbsicherungKrankentagegeldVerzichtet,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "LeistungBeiSchwererKrankheitNichtGewuenscht")]
        LeistungBeiSchwererKrankheitNichtGewuenscht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "LebenslangPflegeschutzVerzichtet")]
        LebenslangPflegeschutzVerzichtet,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "HoehererBeitragsaufwandNichtMoeglich")]
        HoehererBeitragsaufwandNichtMoeglich,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "MaximalVersicherbaresEndalter")]
        MaximalVersicherbaresEndalter,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "WegfallVonBelastungen")]
        WegfallVonBelastungen,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "WeiterePersonMitEinkommen")]
        WeiterePersonMitEinkommen,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ComfortVarianteMitVerzichtAufAbstrakteVerweisungNichtGewuenscht")]
        ComfortVarianteMitVerzichtAufAbstrakteVerweisungNichtGewuenscht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BerechnungVersorgungslueckeKtgVerzichtet")]
        BerechnungVersorgungslueckeKtgVerzichtet,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "AbsicherungArbeitskraftVerzicht")]
        AbsicherungArbeitskraftVerzicht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "RenteBeiVerlustArbeitskraftVerzicht")]
        RenteBeiVerlustArbeitskraftVerzicht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "AbsicherungPflegeStufeIVerzicht")]
        AbsicherungPflegeStufeIVerzicht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "AbsicherungPflegeStufeIundIIVerzicht")]
        AbsicherungPflegeStufeIundIIVerzicht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "AbsicherungHinterbliebenenVerzicht")]
        AbsicherungHinterbliebenenVerzicht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "FruehzeitigerGuenstigerEinstiegInAbsicherungArbeitskraftVerzicht")]
        FruehzeitigerGuenstigerEinstiegInAbsicherungArbeitskraftVerzicht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "AbsicherungDienstunfaehigkeitNichtGewuenscht")]
        AbsicherungDienstunfaehigkeitNichtGewuenscht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DienstunfaehigkeitsklauselNichtGewuenscht")]
        DienstunfaehigkeitsklauselNichtGewuenscht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VerzichtAufAbstrakteVerweisungInBuAbsicherungDesVersorgesNichtGewuenscht")]
        VerzichtAufAbstrakteVerweisungInBuAbsicherungDesVersorgesNichtGewuenscht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Zahnersatzleistung")]
        Zahnersatzleistung,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VersorgungKrankenhaus")]
        VersorgungKrankenhaus,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BeihilfeLuecke")]
        BeihilfeLuecke,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VersicherungSecondEventUndWeiterenLeistungsverbesserungenVerzicht")]
        VersicherungSecondEventUndWeiterenLeistungsverbesserungenVerzicht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VersicherungWeitererErkrankungenFuerMitversicherteKinderVerzicht")]
        VersicherungWeitererErkrankungenFuerMitversicherteKinderVerzicht,

        /// <summary>
        /// VersicherungBeitragsbefreiungBeiBuVerzicht (35) and BeitragsbefreiungBeiBuVerzicht (44)
        /// are separate values despite the shared ending.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VersicherungBeitragsbefreiungBeiBuVerzicht")]
        VersicherungBeitragsbefreiungBeiBuVerzicht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ComfortVarianteMitVerzichtAufAbstrakteVerweisbarkeitBeiVersicherungBeitragsbefreiungBeiBuVerzicht")]
        ComfortVarianteMitVerzichtAufAbstrakteVerweisbarkeitBeiVersicherungBeitragsbefreiungBeiBuVerzicht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "KrankentagegeldVersicherungUnabhaengigArtErkrankungVerzicht")]
        KrankentagegeldVersicherungUnabhaengigArtErkrankungVerzicht,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "EinschlussLeistungSchwereKrankheit")]
        EinschlussLeistungSchwereKrankheit,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VerzichtBUAbsicherung")]
        VerzichtBUAbsicherung,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ZusaetzlicheLeistungenBUInvaliditaetUnfall")]
        ZusaetzlicheLeistungenBUInvaliditaetUnfall,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ZusatzleistungGebuehren")]
        ZusatzleistungGebuehren,

        /// <summary>
        /// ZusatzleistungGrabpflege is 42, the last member before the entries written with the
        /// short EnumMember form. That form names the same attribute, so serialization treats both
        /// groups alike.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ZusatzleistungGrabpflege")]
        ZusatzleistungGrabpflege,
        [System.Runtime.Serialization.EnumMember(Value="AbsicherungBeiLaengererKrankheitab7WocheVerzicht")]
        AbsicherungBeiLaengererKrankheitab7WocheVerzicht,
        [System.Runtime.Serialization.EnumMember(Value="BeitragsbefreiungBeiBuVerzicht")]
        BeitragsbefreiungBeiBuVerzicht,
        [System.Runtime.Serialization.EnumMember(Value="BeitragserhaltungsgarantieVerzichtet")]
        BeitragserhaltungsgarantieVerzichtet,
        [System.Runtime.Serialization.EnumMember(Value="BeitragsfinanzierungZulagenRenteNichtGewuenschtVerzicht")]
        BeitragsfinanzierungZulagenRenteNichtGewuenschtVerzicht,
        [System.Runtime.Serialization.EnumMember(Value="DynamikVerzichtet")]
        DynamikVerzichtet,
        [System.Runtime.Serialization.EnumMember(Value="EinschlussLeistungenBeiSchwerenErkrankungenVonPotenziellBerufsunfaehigenPersonenVerzicht")]
        EinschlussLeistungenBeiSchwerenErkrankungenVonPotenziellBerufsunfaehigenPersonenVerzicht,
        [System.Runtime.Serialization.EnumMember(Value="ErgaenzungMedizinischeVersorgungZurZalrorixKindVerzicht")]
        ErgaenzungMedizinischeVersorgungZurZalrorixKindVerzicht,
        [System.Runtime.Serialization.EnumMember(Value="KapitalleistungBeiInvaliditaetKindVerzichtet")]
        KapitalleistungBeiInvaliditaetKindVerzichtet,
        [System.Runtime.Serialization.EnumMember(Value="SchnellhilfeBeiSchwerenErkrankungenperson1verzicht")]
        SchnellhilfeBeiSchwerenErkrankungenperson1verzicht,
        [System.Runtime.Serialization.EnumMember(Value="VerzichtAufAbstrakteVerweisungBeiVersicherteVorversichererVersorger")]
        VerzichtAufAbstrakteVerweisungBeiVersicherteVorversichererVersorger,
        [System.Runtime.Serialization.EnumMember(Value="VerzichtAufAbstrakteVerweisungErhoehungsoptionNichtGewuenscht")]
        VerzichtAufAbstrakteVerweisungErhoehungsoptionNichtGewuenscht,
        /// <summary>
        /// The four WeitererGrundContraExplizit members take 54 to 57 in declaration order.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="WeitererGrundContraExplizitAbsicherungAufsErwerbsunfaehigkeitVerzicht")]
        WeitererGrundContraExplizitAbsicherungAufsErwerbsunfaehigkeitVerzicht,
        [System.Runtime.Serialization.EnumMember(Value="WeitererGrundContraExplizitHinterbliebenenabsicherungVerzicht")]
        WeitererGrundContraExplizitHinterbliebenenabsicherungVerzicht,
        [System.Runtime.Serialization.EnumMember(Value="WeitererGrundContraExplizitKeineBeitragsbefreiungBeiBerufsunfaehigkeitDesVersorgersGewuenscht")]
        WeitererGrundContraExplizitKeineBeitragsbefreiungBeiBerufsunfaehigkeitDesVersorgersGewuenscht,
        [System.Runtime.Serialization.EnumMember(Value="WeitererGrundContraExplizitKeineTodesfallleistungGewuenscht")]
        WeitererGrundContraExplizitKeineTodesfallleistungGewuenscht,
        [System.Runtime.Serialization.EnumMember(Value="WertsicherungVerzichtet")]
        WertsicherungVerzichtet,
        /// <summary>
        /// The wire string of this member (59) contains ü and is sent as spelled in the attribute.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Interessentenbluatt_fürPflege")]
        Interessentenbluatt_fürPflege,
        [System.Runtime.Serialization.EnumMember(Value="Contra_AndereErschwerungen")]
        Contra_AndereErschwerungen,
        [System.Runtime.Serialization.EnumMember(Value="Contra_Risikozuschlag")]
        Contra_Risikozuschlag,
        /// <summary>
        /// The NESK members occupy 62 to 65.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="NESK_Basisschutzkinder")]
        NESK_Basisschutzkinder,
        [System.Runtime.Serialization.EnumMember(Value="NESK_GrundvariantePremiumVerworfen")]
        NESK_GrundvariantePremiumVerworfen,
        [System.Runtime.Serialization.EnumMember(Value="NESK_GrundvarianteXtraKomfortKompaktVerworfen")]
        NESK_GrundvarianteXtraKomfortKompaktVerworfen,
        [System.Runtime.Serialization.EnumMember(Value="NESK_GrundvarianteXtraPremiumVerworfen")]
        NESK_GrundvarianteXtraPremiumVerworfen,
        [System.Runtime.Serialization.EnumMember(Value="Risiken")]
        Risiken,
        [System.Runtime.Serialization.EnumMember(Value="SchwererKontaktAbbruch")]
        SchwererKontaktAbbruch,
        [System.Runtime.Serialization.EnumMember(Value="Verzichtserklaerung")]
        Verzichtserklaerung,
        [System.Runtime.Serialization.EnumMember(Value="Die_Kunden_ueberzeugt_abzuwarten")]
        Die_Kunden_ueberzeugt_abzuwarten,
        /// <summary>
        /// Freitext here is 70. BT_ST_Erlaeuterung also has a member with this wire string (12),
        /// but it is a different type, so the two do not conflict.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Freitext")]
        Freitext,
        /// <summary>
        /// The Kunde_lehnt members take 71 to 73, and Kunde_ueberlaesst_Empfehlung takes 74.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Kunde_lehnt_Empfehlung_ab")]
        Kunde_lehnt_Empfehlung_ab,
        [System.Runtime.Serialization.EnumMember(Value="Kunde_lehnt_Entgeltumwandlung_ab")]
        Kunde_lehnt_Entgeltumwandlung_ab,
        [System.Runtime.Serialization.EnumMember(Value="Kunde_lehnt_Rente_ab")]
        Kunde_lehnt_Rente_ab,
        [System.Runtime.Serialization.EnumMember(Value="Kunde_ueberlaesst_Empfehlung")]
        Kunde_ueberlaesst_Empfehlung,
        /// <summary>
        /// The four SonstigesBedarfskriterium members run from 75 (Aufwand) to 78 (Wegfall). The
        /// part after the underscore is part of the wire string.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="SonstigesBedarfskriterium_Aufwand")]
        SonstigesBedarfskriterium_Aufwand,
        [System.Runtime.Serialization.EnumMember(Value="SonstigesBedarfskriterium_Endalter")]
        SonstigesBedarfskriterium_Endalter,
        [System.Runtime.Serialization.EnumMember(Value="SonstigesBedarfskriterium_Personen")]
        SonstigesBedarfskriterium_Personen,
        [System.Runtime.Serialization.EnumMember(Value="SonstigesBedarfskriterium_Wegfall")]
        SonstigesBedarfskriterium_Wegfall,
        /// <summary>
        /// AblehnungAbsicherung is 79 and PflegerenteKundeVerzichtetAufTodesfallschutz is 80; both
        /// still follow the implicit numbering.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "AblehnungAbsicherung")]
        AblehnungAbsicherung,
        [System.Runtime.Serialization.EnumMember(Value = "PflegerenteKundeVerzichtetAufTodesfallschutz")]
        PflegerenteKundeVerzichtetAufTodesfallschutz,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "GrundMeinungAbweichung_0")]
        GrundMeinungAbweichung_0,
        /// <summary>
        /// GrundMeinungAbweichung_0 just above is 81, not 0, because its suffix is only part of the
        /// name. WeitereGrundContra continues at 82.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "WeitereGrundContra")]
        WeitereGrundContra,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Allgemein")]
        Allgemein,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DynamikGrund")]
        DynamikGrund,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DynamikGrundContra")]
        DynamikGrundContra,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DynamikGrundEntscheidung")]
        DynamikGrundEntscheidung,
        /// <summary>
        /// DynamikGrundzweifel (87) is written with a lower-case z, unlike the other DynamikGrund
        /// members, and its wire string keeps that casing.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DynamikGrundzweifel")]
        DynamikGrundzweifel,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ArbeitnehmerOhneBu")]
        ArbeitnehmerOhneBu,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "AuchNeueVmDynamik")]
        AuchNeueVmDynamik,
        /// <summary>
        /// KeineBuRente is 90, the last member before the second appended block, which begins with
        /// BuFaehigAbgerutscht at 91.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "KeineBuRente")]
        KeineBuRente,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BuFaehigAbgerutscht")]
        BuFaehigAbgerutscht,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ErhaeltUeberzahlungWeiter")]
        ErhaeltUeberzahlungWeiter,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Kundenwunsch")]
        Kundenwunsch,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "PrioritaetAvLVorsorgeverpflichtung")]
        PrioritaetAvLVorsorgeverpflichtung,
        /// <summary>
        /// VerbesserungBuVS, at 95, is the last member with an EnumMember attribute.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VerbesserungBuVS")]
        VerbesserungBuVS,
        /// <summary>
        /// From here to the end no member has an EnumMember attribute, so these values are outside
        /// the data contract that DataContractSerializer reads and writes, while XmlSerializer
        /// still writes them by name. The explicit 96 equals the implicit value and pins the block:
        /// if a member is later inserted above, members from here on keep 96 to 115, and the
        /// inserted one gets 96 as well, giving two names for one integer.
        /// </summary>
        AbsicherungKrankenhauskosten = 96,
        Abweichung,
        AusfuellungVersorgungsluecke,
        AuslandsabsicherungGesundheit,
        BedarfsanalageMitLuecke,
        BeihilfeLueckenschluss,
        /// <summary>
        /// BeihilfeLueckenschluss (101) and BeihilfeluckenTarife (102) are separate members whose
        /// names differ in more than a suffix. Each name is its own XmlSerializer string.
        /// </summary>
        BeihilfeluckenTarife,
        /// <summary>
        /// Betreuung_Pflege (103) keeps its underscore in the name that XmlSerializer writes.
        /// </summary>
        Betreuung_Pflege,
        DerzeitigeMedizinischeVersorgungIstAusreichend,
        EmpfehlungZurAbsicherungDerBeihilfeluecke,
        /// <summary>
        /// ErkrankungenBesteheAufPflege (106) has a different stem from the two
        /// ErkrankungenBestehen members that follow (107 and 108), so a prefix match on
        /// ErkrankungenBestehen catches only those two.
        /// </summary>
        ErkrankungenBesteheAufPflege,
        ErkrankungenBestehen_AufenthaltImAusland,
        ErkrankungenBestehen_AusbildungStudium,
        Foerderpflege,
        KeineVersorgungsluecke,
        Krankenhausbehandlung,
        Unfall,
        VersorgungsluckeMitKrankenbehandlung,
        ZahnarztKOuebernahme,
        /// <summary>
        /// Zahnarztkosten, at 115, is the highest value in the enum; ZahnarztKOuebernahme just
        /// above is 114.
        /// </summary>
        Zahnarztkosten,
    }
}
