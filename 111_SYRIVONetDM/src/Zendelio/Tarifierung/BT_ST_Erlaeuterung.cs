/*
 * Declares the explanation codes that a tariff exchange can carry, as one enum used by both
 * XmlSerializer and DataContractSerializer. DataContractSerializer sends each member as the string
 * in its EnumMember attribute, and here that string matches the member name letter for letter.
 * XmlSerializer ignores EnumMember and writes the member name, so both serializers produce the
 * same text. No member sets an integer, so the underlying values start at 0 and rise by one in
 * declaration order.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{

    /// <summary>
    /// Auflistung der möglichen Erläuterungen
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "ST_Erlaeuterung", Namespace = "http://services.insurer.example/bipro/nvg-tarifierung")]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.SerializableAttribute()]
    public enum BT_ST_Erlaeuterung
    {

        /// <summary>
        /// Aufstockungsbetrag has underlying value 0, and each later member is one more than the
        /// one above it. Inserting or removing a line anywhere in this list therefore renumbers
        /// every member below it for any code that stores or compares the integer rather than the
        /// name.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Aufstockungsbetrag")]
        Aufstockungsbetrag,

        /// <summary>
        /// Auswirkung (1) and AuswirkungSteuerSv (2) are separate values with separate wire
        /// strings; the longer name is not read as a variant of the shorter one.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Auswirkung")]
        Auswirkung,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "AuswirkungSteuerSv")]
        AuswirkungSteuerSv,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "AuszahlungenSteuerpflichtig")]
        AuszahlungenSteuerpflichtig,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "AuszahlungenSvPflichtig")]
        AuszahlungenSvPflichtig,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BeherrschendeGgfKeineInsolvenzsicherung")]
        BeherrschendeGgfKeineInsolvenzsicherung,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BeitragGleichbleibendOderSteigend")]
        BeitragGleichbleibendOderSteigend,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BeitragsaenderungBenoetigtRechtlicheNeugestaltung")]
        BeitragsaenderungBenoetigtRechtlicheNeugestaltung,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BuLeistungKannSinken")]
        BuLeistungKannSinken,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DeckungDerKosten")]
        DeckungDerKosten,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "EntgeltumwandlungMindestlohn")]
        EntgeltumwandlungMindestlohn,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ErstesDienstverhaeltnis")]
        ErstesDienstverhaeltnis,

        /// <summary>
        /// Freitext has underlying value 12. BT_ST_GrundContra has a member with the same wire
        /// string, but it belongs to a different type, so a wire string only has to be unique
        /// within one enum.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Freitext")]
        Freitext,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "GehaltOberhalbBbgKeineSvErsparnis")]
        GehaltOberhalbBbgKeineSvErsparnis,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "GeringereLohnnebenkosten")]
        GeringereLohnnebenkosten,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "GeschaeftsfuehrerSindKeinePersonengesellschafter")]
        GeschaeftsfuehrerSindKeinePersonengesellschafter,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "GesetzlicherInsolvenzschutz")]
        GesetzlicherInsolvenzschutz,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "GleichbehandlungFamilienangehoerige")]
        GleichbehandlungFamilienangehoerige,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "HinterbliebenenkreisEingeschraenkt")]
        HinterbliebenenkreisEingeschraenkt,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Inflation")]
        Inflation,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Insolvenzsicherung")]
        Insolvenzsicherung,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "KapitalanlageChancenUndRisiken")]
        KapitalanlageChancenUndRisiken,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Leistungsumfang")]
        Leistungsumfang,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "PrivateFortfuehrung")]
        PrivateFortfuehrung,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "RechtAufEntgeltumwandlung")]
        RechtAufEntgeltumwandlung,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "RechtlicheGrundlageEmpfohlen")]
        RechtlicheGrundlageEmpfohlen,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "SteuerSvErsparnisInAnsparphase")]
        SteuerSvErsparnisInAnsparphase,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "UebertragungErfordertZustimmung")]
        UebertragungErfordertZustimmung,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "UnterschreitungEntgeltgrenzeMoeglich")]
        UnterschreitungEntgeltgrenzeMoeglich,

        /// <summary>
        /// This member and the two further down that end in DvPfPk and PzUk are three separate
        /// values. Code that matches on the base name alone will not catch the suffixed ones.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "UnverfallbareAnwartschaftenInsolvenzsicherungspflichtig")]
        UnverfallbareAnwartschaftenInsolvenzsicherungspflichtig,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VersagungDerSteuerfreiheitBeiBu")]
        VersagungDerSteuerfreiheitBeiBu,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VersorgungslueckeNachAblaufBu")]
        VersorgungslueckeNachAblaufBu,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "VoraussetzungenFristenBesonderheiten")]
        VoraussetzungenFristenBesonderheiten,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "UnverfallbareAnwartschaftenInsolvenzsicherungspflichtigDvPfPk")]
        UnverfallbareAnwartschaftenInsolvenzsicherungspflichtigDvPfPk,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "UnverfallbareAnwartschaftenInsolvenzsicherungspflichtigPzUk")]
        UnverfallbareAnwartschaftenInsolvenzsicherungspflichtigPzUk,

        /// <summary>
        /// The suffix here reads UkPz, while the member two above ends in PzUk. The two are
        /// different strings and are not interchangeable on the wire.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "GesetzlicherInsolvenzschutzUkPz")]
        GesetzlicherInsolvenzschutzUkPz,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "PensionskasseSozVersPflichtigAuchPrivat")]
        PensionskasseSozVersPflichtigAuchPrivat,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Sterbegeld")]
        Sterbegeld,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "AktuelleGebuehrenordnung")]
        AktuelleGebuehrenordnung,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "GesetzlicheVorgabe")]
        GesetzlicheVorgabe,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Rahmenbedingung")]
        Rahmenbedingung,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "SVLuft")]
        SVLuft,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Vererbbarkeit")]
        Vererbbarkeit,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Werterhaltungsgarantie")]
        Werterhaltungsgarantie,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "WertkontoBilanzielleAuswirkung")]
        WertkontoBilanzielleAuswirkung,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "WertkontoEinzelheiten")]
        WertkontoEinzelheiten,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "WertkontoStoerfall")]
        WertkontoStoerfall,

        [System.Runtime.Serialization.EnumMemberAttribute(Value = "WertkontoStoerfallFolgearbeitgeber")]
        WertkontoStoerfallFolgearbeitgeber,
        /// <summary>
        /// BHT_GHE continues the implicit numbering at 48, directly after
        /// WertkontoStoerfallFolgearbeitgeber at 47.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BHT_GHE")]
        BHT_GHE,
        /// <summary>
        /// The two Hinweis_Steuerfreiheit members differ only in Anlage versus Auszahlung and take
        /// values 49 and 50.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Hinweis_Steuerfreiheit_bei_Anlage_Nachgelagerte_Besteuerung")]
        Hinweis_Steuerfreiheit_bei_Anlage_Nachgelagerte_Besteuerung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Hinweis_Steuerfreiheit_bei_Auszahlung_Nachgelagerte_Besteuerung")]
        Hinweis_Steuerfreiheit_bei_Auszahlung_Nachgelagerte_Besteuerung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Hinweis_bei_nicht_vorhandenem_Dynamik_Baustein_wirtschaftliche_Nachteile_inflationsanpassung")]
        Hinweis_bei_nicht_vorhandenem_Dynamik_Baustein_wirtschaftliche_Nachteile_inflationsanpassung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Kunden_duerfen_staatliche_Beitragszulage_erhalten")]
        Kunden_duerfen_staatliche_Beitragszulage_erhalten,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Oekonomische_und_bilanzielle_Grunde_gegen_Entgeltumwandlung")]
        Oekonomische_und_bilanzielle_Grunde_gegen_Entgeltumwandlung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Werbungskosten_erlaeutert")]
        Werbungskosten_erlaeutert,
        /// <summary>
        /// The members from dAuswirkungen (55) to dWeHaltbk (68) use short forms that are kept here
        /// exactly as written. Their wire strings are those same short forms.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="dAuswirkungen")]
        dAuswirkungen,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="dBilaAusw")]
        dBilaAusw,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="dGebO")]
        dGebO,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="dGesParagr")]
        dGesParagr,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="dGesetzlVorg")]
        dGesetzlVorg,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="dGleichbeh")]
        dGleichbeh,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="dInsolvenz")]
        dInsolvenz,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="dKapVererb")]
        dKapVererb,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="dKapitaluebert")]
        dKapitaluebert,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="dKostenKaPl")]
        dKostenKaPl,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="dRahmenbedWk")]
        dRahmenbedWk,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="dStoerfall")]
        dStoerfall,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="dSvLabsEr")]
        dSvLabsEr,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="dWeHaltbk")]
        dWeHaltbk,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Verwaltung_9")]
        Verwaltung_9,
        /// <summary>
        /// The trailing 26 belongs only to the name and the wire string. This member's underlying
        /// value is 70, and Verwaltung_9 just above is 69, so the suffixes cannot stand in for the
        /// enum's integers.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "WertguthabenBasiertAufBruttolohn_26")]
        WertguthabenBasiertAufBruttolohn_26,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DesVerbleibens_43")]
        DesVerbleibens_43,
        /// <summary>
        /// Likewise DesVerbleibens_43 is 71 and ArtDerObjekte_45 is 72. The gap between 43 and 45
        /// in the suffixes leaves no gap in the integers.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "ArtDerObjekte_45")]
        ArtDerObjekte_45,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BeteiligungenQ1")]
        BeteiligungenQ1,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "JahresEinkQ1")]
        JahresEinkQ1,
        /// <summary>
        /// DauerhafteVersorgungsluecke is 75, the last member before the second appended block, and
        /// KeinePersteuerbGesellschaft below takes 76.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DauerhafteVersorgungsluecke")]
        DauerhafteVersorgungsluecke,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "KeinePersteuerbGesellschaft")]
        KeinePersteuerbGesellschaft,
        /// <summary>
        /// TätigkeitArbeitnehmerähnlich is the last member, with value 77. It carries umlauts in
        /// both the C# identifier and the wire string, so the XML text contains non-ASCII
        /// characters that the receiving side must read in the document's declared encoding.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "TätigkeitArbeitnehmerähnlich")]
        TätigkeitArbeitnehmerähnlich,
    }
}
