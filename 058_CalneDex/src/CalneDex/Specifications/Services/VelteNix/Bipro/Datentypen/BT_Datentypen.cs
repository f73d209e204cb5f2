using System;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen
{
	#region conversionXSD2CS

		/// <summary>
		/// Bipro-Datentyp STE_VersicherungssummeOderLeistungBasis
		/// </summary>
		[System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_VersicherungssummeOderLeistungBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_STE_VersicherungssummeOderLeistungBasis
    {

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteAblaufleistung")]
        GarantierteAblaufleistung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GesamteAblaufleistung")]
        GesamteAblaufleistung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRente")]
        GarantierteRente,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GesamteRente")]
        GesamteRente,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Erlebensfallleistung")]
        Erlebensfallleistung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KHDeckungssummePersonenschaden")]
        KHDeckungssummePersonenschaden,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KHDeckungssummeSachschaden")]
        KHDeckungssummeSachschaden,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KHDeckungssummeVermoegensschaden")]
        KHDeckungssummeVermoegensschaden,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KUVersicherungssummeTod")]
        KUVersicherungssummeTod,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KUVersicherungssummeInvaliditaet")]
        KUVersicherungssummeInvaliditaet,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KUVersicherungssummeTagegeld")]
        KUVersicherungssummeTagegeld,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KUVersicherungssummeKrankenhaustagegeld")]
        KUVersicherungssummeKrankenhaustagegeld,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KUVersicherungssummeAnzahlPlaetze")]
        KUVersicherungssummeAnzahlPlaetze,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteTodesfallleistung")]
        GarantierteTodesfallleistung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GesamteTodesfallleistung")]
        GesamteTodesfallleistung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DeckungssummePersonenschaden")]
        DeckungssummePersonenschaden,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DeckungssummeSachschaden")]
        DeckungssummeSachschaden,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DeckungssummeVermoegensschaden")]
        DeckungssummeVermoegensschaden,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DeckungssummePersonenSachschaden")]
        DeckungssummePersonenSachschaden,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DeckungssummeSachVermoegensschaden")]
        DeckungssummeSachVermoegensschaden,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DeckungssummePersonenSachVermoegensschaden")]
        DeckungssummePersonenSachVermoegensschaden,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Erstrisikosumme")]
        Erstrisikosumme,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Versicherungssumme")]
        Versicherungssumme,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Hoechstentschaedigungssumme")]
        Hoechstentschaedigungssumme,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VersicherungssummeGleitenderNeuwert")]
        VersicherungssummeGleitenderNeuwert,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VersicherungssummeNeuwert")]
        VersicherungssummeNeuwert,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VersicherungssummeZeitwert")]
        VersicherungssummeZeitwert,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Progression")]
        Progression,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LeistungAbInvaliditaetsgrad")]
        LeistungAbInvaliditaetsgrad,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RentenzahlungBisAlter")]
        RentenzahlungBisAlter,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EinmaligeLeistungBeiVollinvaliditaet")]
        EinmaligeLeistungBeiVollinvaliditaet,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KrankentagegeldNachAmbulanterOP")]
        KrankentagegeldNachAmbulanterOP,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LeistungAbTag")]
        LeistungAbTag,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KrankenhaustagegeldMitGenesungsgeld")]
        KrankenhaustagegeldMitGenesungsgeld,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Blindenmonatsrente")]
        Blindenmonatsrente,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ErweiterteGliedertaxe")]
        ErweiterteGliedertaxe,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Krankentagegeld")]
        Krankentagegeld,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Krankenhaustagegeld")]
        Krankenhaustagegeld,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Pflegetagegeld")]
        Pflegetagegeld,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Kurtagegeld")]
        Kurtagegeld,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantiertePflegerenteStufe1")]
        GarantiertePflegerenteStufe1,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantiertePflegerenteStufe2")]
        GarantiertePflegerenteStufe2,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantiertePflegerenteStufe3")]
        GarantiertePflegerenteStufe3,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GesamtePflegerenteStufe1")]
        GesamtePflegerenteStufe1,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GesamtePflegerenteStufe2")]
        GesamtePflegerenteStufe2,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GesamtePflegerenteStufe3")]
        GesamtePflegerenteStufe3,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Sofortleistung")]
        Sofortleistung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Werkstattbindung")]
        Werkstattbindung,
    }

		/// <summary>
		/// Bipro-Datentyp STE_VersicherungssummeOderLeistungErweitert
		/// </summary>
		[System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_VersicherungssummeOderLeistungErweitert", Namespace="http://services.insurer.example/bipro/allgemein")]
    public enum BT_STE_VersicherungssummeOderLeistungErweitert
    {

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BestattungGrabstaette")]
        BestattungGrabstaette,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BestattungFreiesKapital")]
        BestattungFreiesKapital,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VersicherungssummeZumWiederbeschaffungswert")]
        VersicherungssummeZumWiederbeschaffungswert,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VersicherungssummeZuGemeinenWert")]
        VersicherungssummeZuGemeinenWert,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VersicherungssummeZumNeuwertWiederbeschaffungswert")]
        VersicherungssummeZumNeuwertWiederbeschaffungswert,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BruchteilBetriebseinrichtung")]
        BruchteilBetriebseinrichtung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BruchteilVorraete")]
        BruchteilVorraete,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Rentengarantiefaktor")]
        Rentengarantiefaktor,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Glaettungsfaktor")]
        Glaettungsfaktor,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RentenfaktorGesamt")]
        RentenfaktorGesamt,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Bonusrente")]
        Bonusrente,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MaxMinderungAnfangsrente")]
        MaxMinderungAnfangsrente,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RentenfaktorInvestmentBasis")]
        RentenfaktorInvestmentBasis,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Kapitalwert")]
        Kapitalwert,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteKapitalabfindungHVP")]
        GarantierteKapitalabfindungHVP,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteHinterbliebenenrente")]
        GarantierteHinterbliebenenrente,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GesamteHinterbliebenenrente")]
        GesamteHinterbliebenenrente,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRenteBeginnAbrufphase")]
        GarantierteRenteBeginnAbrufphase,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GesamteRenteBeginnAbrufphase")]
        GesamteRenteBeginnAbrufphase,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRenteEndeAbrufphase")]
        GarantierteRenteEndeAbrufphase,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GesamteRenteEndeAbrufphase")]
        GesamteRenteEndeAbrufphase,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRenteBeiAblauf")]
        GarantierteRenteBeiAblauf,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRenteBeiAblaufOhneZulagen")]
        GarantierteRenteBeiAblaufOhneZulagen,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRenteTeilEA")]
        GarantierteRenteTeilEA,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="UeberschussBeiAblauf")]
        UeberschussBeiAblauf,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Gewinnrente")]
        Gewinnrente,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="WertBUAbsicherung")]
        WertBUAbsicherung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SummeTeilauszahlungenGesamt")]
        SummeTeilauszahlungenGesamt,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteTodesfallleistungZweiteVP")]
        GarantierteTodesfallleistungZweiteVP,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MonatlicheEntlastung")]
        MonatlicheEntlastung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SummeZinsertraegeBeitragsdepot")]
        SummeZinsertraegeBeitragsdepot,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PoliceErleben")]
        PoliceErleben,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PoliceMtlRente")]
        PoliceMtlRente,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PoliceHinterbliebenenRente")]
        PoliceHinterbliebenenRente,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SummeDerBruttobeitraege")]
        SummeDerBruttobeitraege,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="JaehrlicheBeitragssumme")]
        JaehrlicheBeitragssumme,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PoliceKapitalabfindung")]
        PoliceKapitalabfindung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PoliceTod")]
        PoliceTod,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PoliceTod_VP2")]
        PoliceTod_VP2,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PoliceTod_Rumpfjahr")]
        PoliceTod_Rumpfjahr,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Rendite_Prozentsatz")]
        Rendite_Prozentsatz,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Beitragssumme")]
        Beitragssumme,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DeckungssummeTaetigkeitsschaden")]
        DeckungssummeTaetigkeitsschaden,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BestattungVorsorge")]
        BestattungVorsorge,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BestattungGebuehr")]
        BestattungGebuehr,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BestattungGrabpflege")]
        BestattungGrabpflege,
    }

		/// <summary>
		/// Bipro-Datentyp ST_Anredeschluessel
		/// </summary>
		[System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Anredeschluessel", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Anredeschluessel
    {

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="0")]
        OhneAnrede_0,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="1")]
        Herr_1,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="2")]
        Frau_2,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="3")]
        Firma_3,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="4")]
        HerrUndFrau_4,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="5")]
        Fraeulein_5,
    }

		/// <summary>
		/// Bipro-Datentyp ST_Berechnungseinheit
		/// </summary>
		[System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Berechnungseinheit", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Berechnungseinheit
    {

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
        Prozent_10,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="11")]
        Promille_11,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="20")]
        WaehrungGemWaehrunsschluessel_20,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="21")]
        Mark1914_21,
    }

		/// <summary>
		/// Bipro-Datentyp ST_Dateityp
		/// </summary>
		[System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Dateityp", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Dateityp
    {

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Dokument")]
        Dokument,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Nettodaten")]
        Nettodaten,
    }

		/// <summary>
		/// Bipro-Datentyp ST_DokumentartID
		/// </summary>
		[System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_DokumentartID", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_DokumentartID
    {

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Angebot")]
        Angebot,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Nachversichererbescheinigung")]
        Nachversichererbescheinigung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AntragVVG")]
        AntragVVG,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Antrag")]
        Antrag,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="PiBVI")]
        PiBVI,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MELTENEX")]
        MELTENEX,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VorschlagVVG")]
        VorschlagVVG,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Vorschlag")]
        Vorschlag,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VorlaeufigeDeckung")]
        VorlaeufigeDeckung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Police")]
        Police,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Deckungsnote")]
        Deckungsnote,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Versicherungsbestaetigung")]
        Versicherungsbestaetigung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Annahmebestaetigung")]
        Annahmebestaetigung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="EmpfangsbestaetigungVVGDokumente")]
        EmpfangsbestaetigungVVGDokumente,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="InternesDokumentFuerVermittler")]
        InternesDokumentFuerVermittler,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Fragebogen")]
        Fragebogen,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SonstigesDokument")]
        SonstigesDokument,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Kompaktvorschlag")]
        Kompaktvorschlag,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Angebotsanforderung")]
        Angebotsanforderung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BesondereBedingungen")]
        BesondereBedingungen,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Klauseln")]
        Klauseln,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Beratungsprotokoll")]
        Beratungsprotokoll,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Datenschutzerklaerung")]
        Datenschutzerklaerung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Prospekt")]
        Prospekt,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Risikofragebogen")]
        Risikofragebogen,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Unterschriftenblatt")]
        Unterschriftenblatt,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Aenderungsantrag")]
        Aenderungsantrag,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Eingangsbestaetigung ")]
        Eingangsbestaetigung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Nachtrag")]
        Nachtrag,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="A-Bescheinigung")]
        A_Bescheinigung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="B-Bescheinigung")]
        B_Bescheinigung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="VZR-Bescheinigung")]
        VZR_Bescheinigung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SFR-Uebertragungsformular")]
        SFR_Uebertragungsformular,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Fuehrerscheinkopie")]
        Fuehrerscheinkopie,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Zulassungsbescheinigung")]
        Zulassungsbescheinigung,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Risikoanalyse")]
        Risikoanalyse,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Rechnung")]
        Rechnung,
    }

		/// <summary>
		/// Bipro-Datentyp ST_Kommunikationstyp
		/// </summary>
		[System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Kommunikationstyp", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Kommunikationstyp
    {

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
        TelefonnummerPrivat_10,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="20")]
        TelefonnummerGeschaeftlich_20,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="30")]
        TelefonnummerMobil_30,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="31")]
        TelefonnummerMobilPrivat_31,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="32")]
        TelefonnummerMobil_32,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="40")]
        Telefax_40,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="41")]
        TelefaxPrivat_41,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="42")]
        TelefaxGeschaeftlich_42,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="50")]
        EMail_50,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="51")]
        EMailPrivat_51,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="52")]
        EMailGeschaeftlich_52,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="60")]
        Website_60,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="61")]
        WebsitePrivat_61,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="62")]
        WebsiteGeschaeftlich_62,
    }

		/// <summary>
		/// Bipro-Datentyp ST_Komprimierungstyp
		/// </summary>
		[System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Komprimierungstyp", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Komprimierungstyp
    {

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ZIP")]
        ZIP_ZIP,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KEINE")]
        KeineKomprimierung_KEINE,
    }

		/// <summary>
		/// Bipro-Datentyp ST_Konzerngesellschaft
		/// </summary>
		[System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Konzerngesellschaft", Namespace="http://services.insurer.example/bipro/allgemein")]
    public enum BT_ST_Konzerngesellschaft
    {

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NLV")]
        NLV,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NBL")]
        NBL,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NAV")]
        NAV,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NBA")]
        NBA,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Garanta")]
        Garanta,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NRV")]
        NRV,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="DAH")]
        DeutscheAutohandelsGmbH_DAH,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GarantaVVD")]
        GarantaVVD,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NKV")]
        EVRADORKrankenversicherung_NKV,
    }
	#endregion
}
