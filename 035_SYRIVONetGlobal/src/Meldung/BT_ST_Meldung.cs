/*
 * Message codes carried by a Meldung, with two different wire forms depending on the serializer.
 * DataContractSerializer writes the EnumMember Value, such as "00001" for
 * DatenUnvollstaendigOderFehlerhaft. XmlSerializer ignores EnumMember and writes the member name,
 * under type ST_Meldung in the datentypen namespace. Members are numbered by position from 0 up to
 * zirkulaerebeschreibung at 263; an explicit 264 then continues the count to __99 at 306. The
 * first members hold five-digit standard codes, a block without EnumMember follows, and most later
 * ones use a Value equal to their name.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Net.Mime;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.Global.Meldung
{
    [Serializable]
    [DataContractAttribute]
    [XmlTypeAttribute(Namespace = "http://www.bipro.net/namespace/datentypen", TypeName="ST_Meldung")]
    public enum BT_ST_Meldung
    {
        /// <summary>
        /// Position 0 makes this the default value: an unset field or default(BT_ST_Meldung) reads
        /// as this code, not as "no message". IBT_Meldung exposes MeldungID as nullable so that
        /// absence can be null instead.
        /// </summary>
        [EnumMember(Value = "00001")]
        DatenUnvollstaendigOderFehlerhaft,

        [EnumMember(Value = "00002")]
        DatenUneindeutig,

        /// <summary>
        /// Codes jump from 00002 to 00007. The strings 00003 to 00006 match no member, and
        /// DataContractSerializer throws when it reads a string that matches no EnumMember Value.
        /// </summary>
        [EnumMember(Value = "00007")]
        XmlSchemaValidierungFehlgeschlagen,

        [EnumMember(Value = "00008")]
        WSPolicyValidierungFehlgeschlagen,

        [EnumMember(Value = "00009")]
        FunktionNichtUnterstuetzt,

        /// <summary>
        /// Values are compared as exact text, so leading zeros count: "101" does not match "00101".
        /// The integer behind this member is 5, which has nothing to do with the code.
        /// </summary>
        [EnumMember(Value = "00101")]
        DatenAusgewertet,

        [EnumMember(Value = "00102")]
        DatenVeraendert,

        [EnumMember(Value = "00103")]
        DokumenteNichtUnterstuetzt,

        [EnumMember(Value = "00104")]
        VorgangsnummerBereitsVergeben,

        [EnumMember(Value = "00105")]
        Eingangsbestaetigung,

        /// <summary>
        /// Worked example: AntragPoliciert sits at position 10, so (int)AntragPoliciert is 10,
        /// while DataContractSerializer writes "00106". Storing the integer and storing the code
        /// give different results.
        /// </summary>
        [EnumMember(Value="00106")]
        AntragPoliciert,

        [EnumMember(Value="00107")]
        VerbindlichesAngebotInvitatiomodellErstellt,

        #region Security Fehlermeldungen

        /// <summary>
        /// These members carry their code as a name suffix, but the suffix is only part of the
        /// identifier. Renaming a member changes what XmlSerializer writes and leaves the
        /// DataContract text unchanged; editing the Value does the reverse.
        /// </summary>
        [EnumMember(Value = "00900")]
        Sicherheitsinformationen_00900,

        [EnumMember(Value = "00901")]
        SOAPHeaderNichtErmittelbar_00901,

        [EnumMember(Value = "00905")]
        KeinWSSecurityHeader_00905,

        [EnumMember(Value = "00906")]
        LeererWSSecurityHeader_00906,

        [EnumMember(Value = "00907")]
        UnzulaessigerWSSecurity_00907,

        [EnumMember(Value = "00908")]
        KeinWsseUsernameToken_00908,

        [EnumMember(Value = "00909")]
        KeinSecurityContext_00909,

        [EnumMember(Value = "00910")]
        WstTokenTypeNichtKorrekt_00910,

        [EnumMember(Value = "00911")]
        WstRequestTypeNichtOder_00911,

        [EnumMember(Value = "00912")]
        WstCancelTargetNicht_00912,

        [EnumMember(Value = "00913")]
        WsseSecurityTokenReference_00913,

        [EnumMember(Value = "00914")]
        WsseReferenceNicht_00914,

        [EnumMember(Value = "00915")]
        WsseReferenceOhneURI_00915,

        [EnumMember(Value = "00916")]
        SCTImHeaderStimmtNichtIm_00916,

        [EnumMember(Value = "00917")]
        WSSecurityHeaderEnthaelt_00917,

        /// <summary>
        /// No member holds 00918, so the codes run from 00917 straight to 00919; this member is at
        /// position 27.
        /// </summary>
        [EnumMember(Value = "00919")]
        KeinKorrekterSecurityContext_00919,

        [EnumMember(Value = "00920")]
        VDGKeineBerechtigungFuer_00920,

        #endregion

        #region Allgemeine technische Fehlermeldungen

        [EnumMember(Value = "00930")]
        DerServiceKannNichtSind_00930,

        [EnumMember(Value = "00931")]
        ValidierungDesBodys_00931,

        [EnumMember(Value = "00932")]
        FehlerBeiDerVerarbeitung,

        [EnumMember(Value = "00940")]
        VoruebergehendeTechnischeStoerung,

        [EnumMember(Value = "00941")]
        FehlerBeiDerErstellung_00941,

        #endregion

        #region VDG

        [EnumMember(Value = "00942")]
        VDGZumBenutzerIstBeimVDG_00942,

        [EnumMember(Value = "00943")]
        VDGTechnischerFehlerBeim_00943,

        [EnumMember(Value = "00944")]
        VDGAuthVerfahrenWeder_00944,

        [EnumMember(Value = "00945")]
        VDGFuerDenBenutzerIstAuf_00945,

        [EnumMember(Value = "00946")]
        VDGFehlerBeiDerInitialisierung_00946,

        [EnumMember(Value = "00947")]
        VDGEsKannKeinTicket_00947,

        [EnumMember(Value = "00948")]
        VDGBeiDerTicketHerausgabe_00948,

        /// <summary>
        /// The VDG codes 00942 to 00949 sit at positions 34 to 41, one integer per code in order.
        /// That pairing holds only while nothing is inserted between them.
        /// </summary>
        [EnumMember(Value = "00949")]
        VDGFehlerBeimZugriffAuf_00949,

        #endregion

        #region ZB

        [EnumMember(Value = "00960")]
        DerBenutzerKannMitDenZB_00960,

        [EnumMember(Value = "00961")]
        CredentialsUsernameOTP_00961,

        #endregion

        #region AV-VSSC

        [EnumMember(Value = "00962")]
        SessionSCTUngueltig_00962,

        [EnumMember(Value = "00963")]
        TimestampSignaturUngueltig_00963,

        [EnumMember(Value = "00964")]
        AccountGesperrt_00964,

        [EnumMember(Value = "00965")]
        ZuVieleFehlversucheWurde_00965,

        [EnumMember(Value = "00966")]
        PasswortAbgelaufen_00966,

        #endregion

        /// <summary>
        /// Position 49 carries the code 01000; the Value alone decides the wire text, whatever the
        /// integer is.
        /// </summary>
        [EnumMember(Value = "01000")]
        VerarbeitungTaaNichtMoeglich,

        [EnumMember(Value = "01001")]
        ZahlungsweiseNichtUnterstuetzt,

        [EnumMember(Value = "01002")]
        UnterschriftsverfahrenNichtUnterstuetzt,

        [EnumMember(Value = "01003")]
        RisikofragenNotwendig,

        [EnumMember(Value = "01004")]
        DokumenteErfolgreich,

        [EnumMember(Value = "01005")]
        TarifierungErfolgreich,

        [EnumMember(Value = "01006")]
        TarifierungErfolgreichOhneRisikofragen,

        [EnumMember(Value = "01007")]
        RisikofragenErfolgreich,

        [EnumMember(Value = "01008")]
        RisikofragenErfolgreichUnvollstaendig,

        [EnumMember(Value = "01009")]
        DatenAusreichendNichtFallabschliessend,

        [EnumMember(Value = "01010")]
        DokumentFehlt,

        [EnumMember(Value = "01011")]
        VorgangsnummerKeineUebereinstimmung,

        /// <summary>
        /// No member holds 01012, so reading that code through DataContractSerializer fails like
        /// any other unlisted string.
        /// </summary>
        [EnumMember(Value = "01013")]
        UnterschriftFehlt,

        [EnumMember(Value = "01014")]
        MehrereZahlungsweisenNichtUnterstuetzt,

        [EnumMember(Value = "01100")]
        AuskunftErfolgreich_01100,

        [EnumMember(Value = "01101")]
        ObjektMitDemAngegebenen_01101,

        [EnumMember(Value = "01102")]
        ProviderUnterstuetztNur_01102,

        [EnumMember(Value = "01103")]
        ProviderUnterstuetztAbruf_01103,

        [EnumMember(Value = "01200")]
        AenderungsantragErfolgreich_01200,

        [EnumMember(Value = "01201")]
        TarifierungNichtMoeglich_01201,

        [EnumMember(Value = "01202")]
        AenderungImDerzeitigenDes_01202,

        [EnumMember(Value = "01203")]
        AenderungZumGewuenschten_01203,

        [EnumMember(Value = "01204")]
        GeschaeftsvorgangsartWird_01204,

        /// <summary>
        /// Codes skip from 01204 to 01402, yet positions stay consecutive, 72 here, because the
        /// integer follows declaration order only.
        /// </summary>
        [EnumMember(Value = "01402")]
        SuchanfrageBrachteZuInUm_01402,

        [EnumMember(Value = "01403")]
        EinschraenkungAufEineIst_01403,

        [EnumMember(Value = "01404")]
        DerGueltigkeitszeitraumIm_01404,

        [EnumMember(Value = "01405")]
        DerFolgendeKontextWirdUm_01405,

        /// <summary>
        /// Sonstiges_99999, at position 76, is the last standard code. Adding a member here would
        /// push every later position up by one, and zirkulaerebeschreibung would then reach 264,
        /// the value already fixed on AendereProduktElement_4.
        /// </summary>
        [EnumMember(Value = "99999")]
        Sonstiges_99999,

        /// <summary>
        /// Eigene Meldungen der Anwendung ohne Code des Standards; auf dem Draht steht der Name.
        /// </summary>
        BenutzerNichtAnwendbar,
        /// <summary>
        /// The block without EnumMember covers positions 77 (BenutzerNichtAnwendbar) to 108
        /// (SIMULATION38); this member is 78, and these integers come from order alone.
        /// </summary>
        KonfigurationKeoenneNichtGelesenWerden,
        /// <summary>
        /// BT_00004 is at position 79; the digits in the name are part of the identifier and set
        /// neither its integer nor any code.
        /// </summary>
        BT_00004,
        DatenstrukturVersionSetzenFehler,
        FehlerDatenUnvollstaendig,
        Fehler_XmlSchreiben,
        Information_SystemFunktionNichtUnterstuetzt,
        LetzteMeldungInLog,
        Nummer_76,
        UNSPEZIFISCHER_FEHLER,
        ValidierungFehlgeschlagen,
        /// <summary>
        /// _31_ (88) and _76_ (89) are identifiers that start with an underscore, and XmlSerializer
        /// writes them exactly so, underscores included.
        /// </summary>
        _31_,
        _76_,
        Allgemein,
        B_0,
        DatensatzGeaendert,
        E_Plausibilitaet,
        E_ZALRORIX,
        EfiMehrfachgefunden,
        EingabenSummeGroesser100_76,
        GueltigkeitDerBoersenabhaengigen,
        /// <summary>
        /// Hinweis (98) is a separate member from HinweisText and HinweisImmer further down,
        /// because name lookups match exact spelling and case.
        /// </summary>
        Hinweis,
        KON_06,
        Keine,
        Mail_EMail_falsch_00010076,
        PROGRAMMFEHLER,
        PflichtfeldNichtAusgefuellt,
        Regelverweis,
        UnbekanntesODERFehler,
        Werteanpassung,
        /// <summary>
        /// _0 is at position 107, not zero; the actual zero is DatenUnvollstaendigOderFehlerhaft.
        /// </summary>
        _0,
        SIMULATION38,
        /// <summary>
        /// From here through zirkulaerebeschreibung every member has an EnumMember whose Value
        /// repeats its name, so both serializers write the same text; this block starts at position
        /// 109. Renaming such a member without also changing its Value splits the two wire forms.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Anwendungsfehler")]
        Anwendungsfehler,
        [System.Runtime.Serialization.EnumMember(Value="BIP_Pflichteingabe__WICHTIG")]
        BIP_Pflichteingabe__WICHTIG,
        [System.Runtime.Serialization.EnumMember(Value="BestandteilausschlussgrundText")]
        BestandteilausschlussgrundText,
        [System.Runtime.Serialization.EnumMember(Value="DatenUngueltig")]
        DatenUngueltig,
        [System.Runtime.Serialization.EnumMember(Value="DialogZusatzinfoFehler")]
        DialogZusatzinfoFehler,
        [System.Runtime.Serialization.EnumMember(Value="E1")]
        E1,
        [System.Runtime.Serialization.EnumMember(Value="EingeschraenkterAnforderungskatalog")]
        EingeschraenkterAnforderungskatalog,
        [System.Runtime.Serialization.EnumMember(Value="ErreichtNicht")]
        ErreichtNicht,
        [System.Runtime.Serialization.EnumMember(Value="EuzAblehnung")]
        EuzAblehnung,
        [System.Runtime.Serialization.EnumMember(Value="FachlicheMeldung")]
        FachlicheMeldung,
        [System.Runtime.Serialization.EnumMember(Value="FehlenderBeratungsbedarf")]
        FehlenderBeratungsbedarf,
        [System.Runtime.Serialization.EnumMember(Value="FehlerBerufeSuche")]
        FehlerBerufeSuche,
        [System.Runtime.Serialization.EnumMember(Value="FehlerhafteEingabe")]
        FehlerhafteEingabe,
        [System.Runtime.Serialization.EnumMember(Value="Fehlernummer")]
        Fehlernummer,
        [System.Runtime.Serialization.EnumMember(Value="FunktionNichtErlaubt")]
        FunktionNichtErlaubt,
        [System.Runtime.Serialization.EnumMember(Value="HinweisDynamikEndaltersManuellKorrigiert")]
        HinweisDynamikEndaltersManuellKorrigiert,
        [System.Runtime.Serialization.EnumMember(Value="HinweisGeschaeftsvorgangSetzen")]
        HinweisGeschaeftsvorgangSetzen,
        /// <summary>
        /// INTERN is capitalized in both name and Value; DataContract reading matches case exactly,
        /// so "Intern" is not accepted.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="INTERN")]
        INTERN,
        [System.Runtime.Serialization.EnumMember(Value="KarenzzeitNichtErlaubt")]
        KarenzzeitNichtErlaubt,
        /// <summary>
        /// L_0 is at position 128 here; BT_ST_Meldungsart has its own L_0 at 9, so the two enums
        /// share the text but not the integer.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="L_0")]
        L_0,
        [System.Runtime.Serialization.EnumMember(Value="L_2600")]
        L_2600,
        [System.Runtime.Serialization.EnumMember(Value="Leben")]
        Leben,
        [System.Runtime.Serialization.EnumMember(Value="LebensalterhoechstgrenzeUeberschritten")]
        LebensalterhoechstgrenzeUeberschritten,
        [System.Runtime.Serialization.EnumMember(Value="Lebensversicherung")]
        Lebensversicherung,
        [System.Runtime.Serialization.EnumMember(Value="M_Berater_Die_eingegeben_Buz_Vorgabe_darf_gewisse")]
        M_Berater_Die_eingegeben_Buz_Vorgabe_darf_gewisse,
        [System.Runtime.Serialization.EnumMember(Value="NichtVollstaendig")]
        NichtVollstaendig,
        [System.Runtime.Serialization.EnumMember(Value="Pruefung")]
        Pruefung,
        [System.Runtime.Serialization.EnumMember(Value="Pruefung_Eigensicherung")]
        Pruefung_Eigensicherung,
        [System.Runtime.Serialization.EnumMember(Value="Sonstige_Meldung")]
        Sonstige_Meldung,
        [System.Runtime.Serialization.EnumMember(Value="System")]
        System,
        [System.Runtime.Serialization.EnumMember(Value="SystemHinweis")]
        SystemHinweis,
        [System.Runtime.Serialization.EnumMember(Value="TarifLaesstNichtZu")]
        TarifLaesstNichtZu,
        [System.Runtime.Serialization.EnumMember(Value="TarifNichtVerfuegbar")]
        TarifNichtVerfuegbar,
        [System.Runtime.Serialization.EnumMember(Value="VR")]
        VR,
        [System.Runtime.Serialization.EnumMember(Value="HinweisBerufsgruppeNichtVersicherbar")]
        HinweisBerufsgruppeNichtVersicherbar,
        [System.Runtime.Serialization.EnumMember(Value="I600003")]
        I600003,
        [System.Runtime.Serialization.EnumMember(Value="MIBENIX_RegelVerletzung")]
        MIBENIX_RegelVerletzung,
        [System.Runtime.Serialization.EnumMember(Value="BT800_TarifbildungZuzahlungenZuzahlungenEntfernen")]
        BT800_TarifbildungZuzahlungenZuzahlungenEntfernen,
        [System.Runtime.Serialization.EnumMember(Value="BT_Entwicklungsmeldung")]
        BT_Entwicklungsmeldung,
        [System.Runtime.Serialization.EnumMember(Value="BTxml_Exception_TMPAngabe")]
        BTxml_Exception_TMPAngabe,
        [System.Runtime.Serialization.EnumMember(Value="DatenInterneVeraltetStruktur")]
        DatenInterneVeraltetStruktur,
        /// <summary>
        /// Fehler_Serialisierung (150) and FehlerSerialisierung at 169 differ only by the
        /// underscore. Both Values exist, so either string deserializes, each to its own integer.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Fehler_Serialisierung")]
        Fehler_Serialisierung,
        [System.Runtime.Serialization.EnumMember(Value="Fehlversuch")]
        Fehlversuch,
        [System.Runtime.Serialization.EnumMember(Value="Lade_i81")]
        Lade_i81,
        [System.Runtime.Serialization.EnumMember(Value="MaxEintrittsalterVpUntenZusammengestelltNichtBeachtet")]
        MaxEintrittsalterVpUntenZusammengestelltNichtBeachtet,
        [System.Runtime.Serialization.EnumMember(Value="NBL")]
        NBL,
        [System.Runtime.Serialization.EnumMember(Value="NichtErkannt")]
        NichtErkannt,
        [System.Runtime.Serialization.EnumMember(Value="Service_Info_Hinweis")]
        Service_Info_Hinweis,
        [System.Runtime.Serialization.EnumMember(Value="Technisch_Allgemeiner_Fehler")]
        Technisch_Allgemeiner_Fehler,
        [System.Runtime.Serialization.EnumMember(Value="UNDEFINIERT")]
        UNDEFINIERT,
        [System.Runtime.Serialization.EnumMember(Value="e_Max")]
        e_Max,
        [System.Runtime.Serialization.EnumMember(Value = "FehlerVersorgung")]
        FehlerVersorgung,
        [System.Runtime.Serialization.EnumMember(Value = "TextblockWarnung")]
        TextblockWarnung,
        [System.Runtime.Serialization.EnumMember(Value = "FehlerTextblock")]
        FehlerTextblock,
        [System.Runtime.Serialization.EnumMember(Value="F019InputInkonsistent")]
        F019InputInkonsistent,
        [System.Runtime.Serialization.EnumMember(Value="F163Alert")]
        F163Alert,
        [System.Runtime.Serialization.EnumMember(Value="CompassFehler")]
        CompassFehler,
        [System.Runtime.Serialization.EnumMember(Value="AuswahllisteNurEingeschraenkt")]
        AuswahllisteNurEingeschraenkt,
        [System.Runtime.Serialization.EnumMember(Value="EinzeltarifTrotzGruppenvertragspartner")]
        EinzeltarifTrotzGruppenvertragspartner,
        [System.Runtime.Serialization.EnumMember(Value="Error_EnsureNotNull")]
        Error_EnsureNotNull,
        [System.Runtime.Serialization.EnumMember(Value="FehlerSerialisierung")]
        FehlerSerialisierung,
        [System.Runtime.Serialization.EnumMember(Value="Fehler_Allgemein")]
        Fehler_Allgemein,
        [System.Runtime.Serialization.EnumMember(Value="GlobaleBerechnungsfunktionKv")]
        GlobaleBerechnungsfunktionKv,
        [System.Runtime.Serialization.EnumMember(Value="KeineDokumentanforderung")]
        KeineDokumentanforderung,
        [System.Runtime.Serialization.EnumMember(Value="ST_01_CHANGES_BY_CHECK")]
        ST_01_CHANGES_BY_CHECK,
        [System.Runtime.Serialization.EnumMember(Value="ST_02_MISSING_CONTRIBUTION")]
        ST_02_MISSING_CONTRIBUTION,
        [System.Runtime.Serialization.EnumMember(Value="Warnung")]
        Warnung,
        [System.Runtime.Serialization.EnumMember(Value="_40")]
        _40,
        /// <summary>
        /// unbekannt (177), in lower case, and UNDEFINIERT (158) are separate members, and
        /// DataContract reading accepts only the exact spelling of each Value.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="unbekannt")]
        unbekannt,
        [System.Runtime.Serialization.EnumMember(Value="ERipro31")]
        ERipro31,
        [System.Runtime.Serialization.EnumMember(Value="BT_ABBRUHCHECKUMGANGENORMALO")]
        BT_ABBRUHCHECKUMGANGENORMALO,
        [System.Runtime.Serialization.EnumMember(Value="IBAN_Eingabe_Overlay_Genutzt")]
        IBAN_Eingabe_Overlay_Genutzt,
        [System.Runtime.Serialization.EnumMember(Value="bAntrag_FehlerAntragsdatumNichtInVergangenheit")]
        bAntrag_FehlerAntragsdatumNichtInVergangenheit,
        [System.Runtime.Serialization.EnumMember(Value="bAntrag_FehlerFilialnummerUnbekannt")]
        bAntrag_FehlerFilialnummerUnbekannt,
        /// <summary>
        /// This Value contains the letter ö and is compared character by character, so text that
        /// spells it as oe does not match.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="bAntrag_PolicierungImAntragsmodellNichMöglich")]
        bAntrag_PolicierungImAntragsmodellNichMöglich,
        [System.Runtime.Serialization.EnumMember(Value="BELEHRUNGKEINEZUSTIMMUNG")]
        BELEHRUNGKEINEZUSTIMMUNG,
        [System.Runtime.Serialization.EnumMember(Value="BezugsberechtigungBav")]
        BezugsberechtigungBav,
        [System.Runtime.Serialization.EnumMember(Value="DatenveraenderungstabelleNichtAktualisiert")]
        DatenveraenderungstabelleNichtAktualisiert,
        [System.Runtime.Serialization.EnumMember(Value="UeberpruefungDurchKunden")]
        UeberpruefungDurchKunden,
        [System.Runtime.Serialization.EnumMember(Value = "BAV_DATENFEHLER")]
        BAV_DATENFEHLER,
        [System.Runtime.Serialization.EnumMember(Value = "BT_BEITRAG_HAT_MAXIMUM_ANGEPASST")]
        BT_BEITRAG_HAT_MAXIMUM_ANGEPASST,
        [System.Runtime.Serialization.EnumMember(Value = "BT_NICHT_DEFINIERT")]
        BT_NICHT_DEFINIERT,
        [System.Runtime.Serialization.EnumMember(Value = "KonfigurationBavUngueltig")]
        KonfigurationBavUngueltig,
        [System.Runtime.Serialization.EnumMember(Value = "Tarifierungsfehler")]
        Tarifierungsfehler,
        [System.Runtime.Serialization.EnumMember(Value = "TopEnthaeltKeinenTarif76")]
        TopEnthaeltKeinenTarif76,
        [System.Runtime.Serialization.EnumMember(Value = "inNutzungsFehler")]
        inNutzungsFehler,
        [System.Runtime.Serialization.EnumMember(Value="BM_MIME_TYPE_MISSMATCH")]
        BM_MIME_TYPE_MISSMATCH,
        [System.Runtime.Serialization.EnumMember(Value="BM_INVALID_FILE")]
        BM_INVALID_FILE,
        [System.Runtime.Serialization.EnumMember(Value="BM_KONVERT_INFO")]
        BM_KONVERT_INFO,
        [System.Runtime.Serialization.EnumMember(Value="Warnung_fehlendesAttribut")]
        Warnung_fehlendesAttribut,
        [System.Runtime.Serialization.EnumMember(Value="Pfad")]
        Pfad,
        [System.Runtime.Serialization.EnumMember(Value="Exception")]
        Exception,
        [System.Runtime.Serialization.EnumMember(Value="CalneDex")]
        CalneDex,
        [System.Runtime.Serialization.EnumMember(Value="Standard")]
        Standard,
        [System.Runtime.Serialization.EnumMember(Value = "AenderungGesellschaft")]
        AenderungGesellschaft,
        [System.Runtime.Serialization.EnumMember(Value = "GesellschaftgeaendertDeshalbMitversichertenPersonMitversichertenPersonNichtHinzufuegenMoeglich")]
        GesellschaftgeaendertDeshalbMitversichertenPersonMitversichertenPersonNichtHinzufuegenMoeglich,
        [System.Runtime.Serialization.EnumMember(Value = "zurInformation")]
        zurInformation,
        [System.Runtime.Serialization.EnumMember(Value = "FehlerBedingungNichtErfuellt")]
        FehlerBedingungNichtErfuellt,
        [System.Runtime.Serialization.EnumMember(Value = "ZVSAbgekuerztGegenueberHV")]
        ZVSAbgekuerztGegenueberHV,
        [System.Runtime.Serialization.EnumMember(Value = "PruefeAlter")]
        PruefeAlter,
        [System.Runtime.Serialization.EnumMember(Value = "BerufAusschlussSGU")]
        BerufAusschlussSGU,
        [System.Runtime.Serialization.EnumMember(Value = "Berufsangaben")]
        Berufsangaben,
        [System.Runtime.Serialization.EnumMember(Value = "vorbelegung_zusatzvsnehmer")]
        vorbelegung_zusatzvsnehmer,
        [System.Runtime.Serialization.EnumMember(Value = "BeitragsdepotZins")]
        BeitragsdepotZins,
        [System.Runtime.Serialization.EnumMember(Value = "Hinterbliebenenversorgung_nicht_selbstaendig_kalkulierbar")]
        Hinterbliebenenversorgung_nicht_selbstaendig_kalkulierbar,
        [System.Runtime.Serialization.EnumMember(Value = "Kein_Produkt_gefunden")]
        Kein_Produkt_gefunden,
        [System.Runtime.Serialization.EnumMember(Value = "RisikoZuschlag_Voranfrage")]
        RisikoZuschlag_Voranfrage,
        [System.Runtime.Serialization.EnumMember(Value = "Information")]
        Information,
        [System.Runtime.Serialization.EnumMember(Value = "Schluessel")]
        Schluessel,
        [System.Runtime.Serialization.EnumMember(Value = "e76_")]
        e76_,
        [System.Runtime.Serialization.EnumMember(Value = "HinweisText")]
        HinweisText,
        [System.Runtime.Serialization.EnumMember(Value = "AlleBuzRisikogruppeMitFSM")]
        AlleBuzRisikogruppeMitFSM,
        [System.Runtime.Serialization.EnumMember(Value = "BUZNichtVereinbar")]
        BUZNichtVereinbar,
        [System.Runtime.Serialization.EnumMember(Value = "GroesserHV")]
        GroesserHV,
        [System.Runtime.Serialization.EnumMember(Value = "AngefordertDurchInputValidierung")]
        AngefordertDurchInputValidierung,
        /// <summary>
        /// EmailAdresseFalsch (224), FehlerEmailadresse (247) and the member without EnumMember
        /// Mail_EMail_falsch_00010076 (101) are three distinct members. Code that checks one of
        /// them does not catch the others.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "EmailAdresseFalsch")]
        EmailAdresseFalsch,
        [System.Runtime.Serialization.EnumMember(Value = "BesonderheitBetreuung76")]
        BesonderheitBetreuung76,
        [System.Runtime.Serialization.EnumMember(Value = "st000004")]
        st000004,
        [System.Runtime.Serialization.EnumMember(Value = "keine_Schnellhilfe")]
        keine_Schnellhilfe,
        [System.Runtime.Serialization.EnumMember(Value = "BN_Bearbeitung_allgemein")]
        BN_Bearbeitung_allgemein,
        [System.Runtime.Serialization.EnumMember(Value = "ProduktBerechnungFehlerhaft")]
        ProduktBerechnungFehlerhaft,
        [System.Runtime.Serialization.EnumMember(Value = "FehlerVertragsdatenNichtKonsistent")]
        FehlerVertragsdatenNichtKonsistent,
        /// <summary>
        /// Kein (231) and Keine (100) are separate members, and neither is the default, which is
        /// position 0.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Kein")]
        Kein,
        [System.Runtime.Serialization.EnumMember(Value = "VersorgungsluckeZuGross")]
        VersorgungsluckeZuGross,
        [System.Runtime.Serialization.EnumMember(Value = "TarifLeistungErgaenzt")]
        TarifLeistungErgaenzt,
        [System.Runtime.Serialization.EnumMember(Value = "GanzerTarifAuftragPruefenVertriebswegBeachten")]
        GanzerTarifAuftragPruefenVertriebswegBeachten,
        [System.Runtime.Serialization.EnumMember(Value = "tarSucheMehrereTreffer")]
        tarSucheMehrereTreffer,
        [System.Runtime.Serialization.EnumMember(Value = "BiPro")]
        BiPro,
        [System.Runtime.Serialization.EnumMember(Value = "Ungueltig")]
        Ungueltig,
        [System.Runtime.Serialization.EnumMember(Value = "LebenOF_Beitrag_ueber_Max_76")]
        LebenOF_Beitrag_ueber_Max_76,
        [System.Runtime.Serialization.EnumMember(Value = "MitEingaben")]
        MitEingaben,
        [System.Runtime.Serialization.EnumMember(Value = "_76_HinweisZulageNull")]
        _76_HinweisZulageNull,
        [System.Runtime.Serialization.EnumMember(Value = "_4_EPruefungRegel")]
        _4_EPruefungRegel,
        [System.Runtime.Serialization.EnumMember(Value = "BackOfficeInfo")]
        BackOfficeInfo,
        [System.Runtime.Serialization.EnumMember(Value = "DrückImmerFreibutton")]
        DrückImmerFreibutton,
        [System.Runtime.Serialization.EnumMember(Value = "ScAnErrorTextExtended1")]
        ScAnErrorTextExtended1,
        [System.Runtime.Serialization.EnumMember(Value = "Alle_Pflichtfeld_0")]
        Alle_Pflichtfeld_0,
        [System.Runtime.Serialization.EnumMember(Value = "AnalyseUnsinnigeDaten")]
        AnalyseUnsinnigeDaten,
        [System.Runtime.Serialization.EnumMember(Value = "FehlerEmailadresse")]
        FehlerEmailadresse,
        [System.Runtime.Serialization.EnumMember(Value = "FixeAnzahl")]
        FixeAnzahl,
        [System.Runtime.Serialization.EnumMember(Value = "InhaltFelderFalsch")]
        InhaltFelderFalsch,
        [System.Runtime.Serialization.EnumMember(Value = "Instanziierungsfehler")]
        Instanziierungsfehler,
        [System.Runtime.Serialization.EnumMember(Value = "Objektspezifisch")]
        Objektspezifisch,
        [System.Runtime.Serialization.EnumMember(Value = "XmlUngueltigInhalt")]
        XmlUngueltigInhalt,
        [System.Runtime.Serialization.EnumMember(Value="GeaenderteAntragssfragen")]
        GeaenderteAntragssfragen,
        [System.Runtime.Serialization.EnumMember(Value="UnverbindlicheAntwortenDerVergleichsrechnung")]
        UnverbindlicheAntwortenDerVergleichsrechnung,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMember(Value = "BT_0")]
        BT_0,
        /// <summary>
        /// BT_0 just above is 255 and this member is 256; the bAV block runs on to
        /// zirkulaerebeschreibung at 263.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "BT_L0249")]
        BT_L0249,
        [System.Runtime.Serialization.EnumMember(Value = "EinkommenZuGeringFuerAnwendung")]
        EinkommenZuGeringFuerAnwendung,
        [System.Runtime.Serialization.EnumMember(Value = "ErrorSerialisierung_31")]
        ErrorSerialisierung_31,
        [System.Runtime.Serialization.EnumMember(Value = "FehlerFelderAuswerten")]
        FehlerFelderAuswerten,
        [System.Runtime.Serialization.EnumMember(Value = "ID_025")]
        ID_025,
        /// <summary>
        /// Meldung_0 is 261, while Meldung0 below is 289 and Meldung_0000 is 290, so these
        /// look-alike names map to unrelated integers.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Meldung_0")]
        Meldung_0,
        [System.Runtime.Serialization.EnumMember(Value = "StartMeldungBAV")]
        StartMeldungBAV,
        /// <summary>
        /// Position 263 is the last implicit value before the explicit 264 below. That explicit
        /// number equals what counting would give, so there is currently no gap and no duplicate.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "zirkulaerebeschreibung")]
        zirkulaerebeschreibung,
        /// <summary>
        /// The explicit 264 fixes this member, and each following member counts on from it:
        /// Allgemeiner_Hinweis is 265, and so on. A member inserted above without its own number
        /// would raise zirkulaerebeschreibung to 264, giving two names the same value, and ToString
        /// would then return only one name for both.
        /// </summary>
        AendereProduktElement_4 = 264,
        Allgemeiner_Hinweis,
        AngemeldetAlsAnderenAlsLetzter,
        Antrag_erfolgreich_eingereicht,
        BeihilfeOF_Produkteingabe,
        BeitragsberechnungsfehlerAnsicht,
        CheckBestandsteuerungBeitrag_nicht_gepr_ft,
        ERROR_ANTRAGSVERSAND,
        ERROR_TECHNISCH,
        EntwicklerfehlerDrucklogik,
        ErrorImMomentOderFalsch,
        FehlerBearbeitung,
        FehlerNPV,
        Fehlertext_Anlagedatum_vor_VN_Beginn,
        GruppePrivat,
        HinweisImmer,
        HinweisKV_Zahnergaenzungstarife_nicht_mit_KX_kombinierbar,
        HinweisSchwarz,
        /// <summary>
        /// KeinFehler is 282, so a message code of 0 does not mean KeinFehler; the zero value is
        /// DatenUnvollstaendigOderFehlerhaft.
        /// </summary>
        KeinFehler,
        Kein_ST_Zugeordnet,
        KeineInformationsmeldung,
        Leer_0,
        ListeBeihilfeErgaenzung,
        Logisch,
        M_125,
        Meldung0,
        Meldung_0000,
        Meldung_0076,
        MitRichtlinienkonformZeigen,
        /// <summary>
        /// NONE is 293, Leer_0 is 285 and Ohne_0 is 294; none of them is the default zero.
        /// </summary>
        NONE,
        Ohne_0,
        PARTNER_NICHT_GEFUNDEN,
        ProduktNichtZulaessig_Basis,
        STANDARD_MELDUNGSSCHLUESSEL,
        ST_9992,
        TarifNichtVersbar,
        TriggerSelber_76,
        VB_000,
        Wertbildung_004,
        c_EingabeSinnvoll,
        c_feldAUB,
        /// <summary>
        /// wird_ausgefuehrt is 305, and __99 after it, which has a Value, is 306, the highest
        /// integer in the enum.
        /// </summary>
        wird_ausgefuehrt,
        // Appended for the dental info service (030).
        [System.Runtime.Serialization.EnumMember(Value = "__99")]
        __99,
    };
}
