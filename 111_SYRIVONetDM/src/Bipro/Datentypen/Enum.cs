namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    using System;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    /// <summary>
    /// ST_Durchfuehrungsweg (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Durchfuehrungsweg", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Durchfuehrungsweg 
    {
        /// <summary>
        /// Direktversicherung (value: Direktversicherung) 
        /// </summary>
        [EnumMember(Value="Direktversicherung")]
        Direktversicherung,
        
        /// <summary>
        /// Pensionsfonds (value: Pensionsfonds) 
        /// </summary>
        [EnumMember(Value="Pensionsfonds")]
        Pensionsfonds,
        
        /// <summary>
        /// Pensionskasse (value: Pensionskasse) 
        /// </summary>
        [EnumMember(Value="Pensionskasse")]
        Pensionskasse,
        
        /// <summary>
        /// Pensionszusage (value: Pensionszusage) 
        /// </summary>
        [EnumMember(Value="Pensionszusage")]
        Pensionszusage,
        
        /// <summary>
        /// Unterstützungskasse (value: Unterstuetzungskasse) 
        /// </summary>
        [EnumMember(Value="Unterstuetzungskasse")]
        Unterstuetzungskasse,

        [EnumMember(Value="Entgeltumwandlung")]
        Entgeltumwandlung,
        [EnumMember(Value="PensionsSicherungsVerein")]
        PensionsSicherungsVerein,
        [EnumMember(Value="Riester")]
        Riester,
        [EnumMember(Value="U18")]
        U18,
        [EnumMember(Value="Unterstuetzungskasse_aktiv")]
        Unterstuetzungskasse_aktiv,
        [EnumMember(Value="andere")]
        andere,

        [EnumMember(Value="Organzusage")]
        Organzusage,
        [System.Runtime.Serialization.EnumMember(Value = "Undefiniert")]
        Undefiniert,
        [System.Runtime.Serialization.EnumMember(Value="Auslagerung")]
        Auslagerung,
        [System.Runtime.Serialization.EnumMember(Value="Auslagerungszusage")]
        Auslagerungszusage,
        [System.Runtime.Serialization.EnumMember(Value="BAV_NPK")]
        BAV_NPK,
        [System.Runtime.Serialization.EnumMember(Value="BAV_TALDAZA")]
        BAV_TALDAZA,
        [System.Runtime.Serialization.EnumMember(Value="BVI")]
        BVI,
        [System.Runtime.Serialization.EnumMember(Value="DirektversicherungNP")]
        DirektversicherungNP,
        [System.Runtime.Serialization.EnumMember(Value="DirektzusageGehaltsumwandlung")]
        DirektzusageGehaltsumwandlung,
        [System.Runtime.Serialization.EnumMember(Value="DirektzusageSonstige")]
        DirektzusageSonstige,
        [System.Runtime.Serialization.EnumMember(Value="Rueckdeckung")]
        Rueckdeckung,
        [System.Runtime.Serialization.EnumMember(Value="UnterstuetzungskasseIndirekt")]
        UnterstuetzungskasseIndirekt,
        [System.Runtime.Serialization.EnumMember(Value="Versorgungswerk")]
        Versorgungswerk,
        [System.Runtime.Serialization.EnumMember(Value="ARAC")]
        ARAC,
        [System.Runtime.Serialization.EnumMember(Value="Direktversicherungnachdem8_1_BetrAVG")]
        Direktversicherungnachdem8_1_BetrAVG,
        [System.Runtime.Serialization.EnumMember(Value="Durchführungsweg1")]
        Durchführungsweg1,
        [System.Runtime.Serialization.EnumMember(Value="Durchführungsweg2")]
        Durchführungsweg2,
        [System.Runtime.Serialization.EnumMember(Value="Fondsgebunden")]
        Fondsgebunden,
        [System.Runtime.Serialization.EnumMember(Value="Inflationsgesicherte_Leistung")]
        Inflationsgesicherte_Leistung,
        [System.Runtime.Serialization.EnumMember(Value="OptimierungsfaehigePensionsfonds")]
        OptimierungsfaehigePensionsfonds,
        [System.Runtime.Serialization.EnumMember(Value="OptimierungsfaehigePensionskasse")]
        OptimierungsfaehigePensionskasse,
        [System.Runtime.Serialization.EnumMember(Value="Planmaessige_Rente")]
        Planmaessige_Rente,
        [System.Runtime.Serialization.EnumMember(Value="Risikoversicherung")]
        Risikoversicherung,
        [System.Runtime.Serialization.EnumMember(Value="RueckdeckungquotalePensionszusage")]
        RueckdeckungquotalePensionszusage,
        [System.Runtime.Serialization.EnumMember(Value="Rueckdeckungsversicherung")]
        Rueckdeckungsversicherung,
        [System.Runtime.Serialization.EnumMember(Value="Versorgung_fuer_Zeitrente")]
        Versorgung_fuer_Zeitrente,
        [System.Runtime.Serialization.EnumMember(Value="vertrag_versorgungsberechtigter")]
        vertrag_versorgungsberechtigter,
        [System.Runtime.Serialization.EnumMember(Value="PensionskassenmodellKap_04")]
        PensionskassenmodellKap_04,
        [System.Runtime.Serialization.EnumMember(Value="Anmeldung")]
        Anmeldung,
        [System.Runtime.Serialization.EnumMember(Value = "AuslagerungRALDATOR")]
        AuslagerungRALDATOR,
        [System.Runtime.Serialization.EnumMember(Value = "Indirekt")]
        Indirekt,
        [System.Runtime.Serialization.EnumMember(Value = "Rent")]
        Rent,
        [System.Runtime.Serialization.EnumMember(Value = "Unmittelbar_oder_gestuetzte_Zusage")]
        Unmittelbar_oder_gestuetzte_Zusage,
        [System.Runtime.Serialization.EnumMember(Value = "Unmittelbar_oder_nicht_gestuetzte_Zusage")]
        Unmittelbar_oder_nicht_gestuetzte_Zusage,
        [System.Runtime.Serialization.EnumMember(Value="Direktzusage")]
        Direktzusage,
        [System.Runtime.Serialization.EnumMember(Value="PensionsfondsExtern")]
        PensionsfondsExtern,
        [System.Runtime.Serialization.EnumMember(Value="UnterstuetzungskasseExtern")]
        UnterstuetzungskasseExtern,
        [System.Runtime.Serialization.EnumMember(Value="UnterstuetzungskasseIntern")]
        UnterstuetzungskasseIntern,
        [System.Runtime.Serialization.EnumMember(Value = "DI")]
        DI,
        [System.Runtime.Serialization.EnumMember(Value = "VersicherungsnehmerTragtInvestmentrisiko")]
        VersicherungsnehmerTragtInvestmentrisiko,
        [System.Runtime.Serialization.EnumMember(Value = "Unverfallbarkeit")]
        Unverfallbarkeit,
        [System.Runtime.Serialization.EnumMember(Value = "Fondsgebundene_Entgeltumwandlung")]
        Fondsgebundene_Entgeltumwandlung,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMember(Value = "KapDeckVersicherung")]
        KapDeckVersicherung,
        [System.Runtime.Serialization.EnumMember(Value = "RaldatorUnterstuetzt")]
        RaldatorUnterstuetzt,
        [System.Runtime.Serialization.EnumMember(Value = "DirektversicherungPauschaleSte_182")]
        DirektversicherungPauschaleSte_182,
        [System.Runtime.Serialization.EnumMember(Value = "PensionsfondsLebDirektversicherung")]
        PensionsfondsLebDirektversicherung,
        [System.Runtime.Serialization.EnumMember(Value = "PensionskasseLebDirektversicherung")]
        PensionskasseLebDirektversicherung,
        [System.Runtime.Serialization.EnumMember(Value = "Durchfuehrungsweg_5")]
        Durchfuehrungsweg_5,
        [System.Runtime.Serialization.EnumMember(Value="Angebot")]
        Angebot,
        [System.Runtime.Serialization.EnumMember(Value="Antrag")]
        Antrag,
        [System.Runtime.Serialization.EnumMember(Value="Amtsweg_1")]
        Amtsweg_1,
        [System.Runtime.Serialization.EnumMember(Value="Deckungskapital_4")]
        Deckungskapital_4,
    }
    /// <summary>
    /// ST_DynamikKategorieID (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_DynamikKategorieID", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_DynamikKategorieID 
    {
        /// <summary>
        /// Beitrag (value: Beitrag) 
        /// </summary>
        [EnumMember(Value="Beitrag")]
        Beitrag,
        
        /// <summary>
        /// Leistung (value: Leistung) 
        /// </summary>
        [EnumMember(Value="Leistung")]
        Leistung,
        
        /// <summary>
        /// Beitrag und Leistung (value: Beitrag und Leistung) 
        /// </summary>
        [EnumMember(Value="Beitrag und Leistung")]
        Beitrag_und_Leistung,
        [System.Runtime.Serialization.EnumMember(Value="Index")]
        Index,
    }
    /// <summary>
    /// ST_Eigenbeitragsart (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Eigenbeitragsart", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Eigenbeitragsart 
    {
        /// <summary>
        /// min (value: min) 
        /// </summary>
        [EnumMember(Value="min")]
        min,
        
        /// <summary>
        /// max (value: max) 
        /// </summary>
        [EnumMember(Value="max")]
        max,
        
        /// <summary>
        /// individuell (value: individuell) 
        /// </summary>
        [EnumMember(Value="individuell")]
        individuell,
        [System.Runtime.Serialization.EnumMember(Value="BesondersGefoerdert")]
        BesondersGefoerdert,
        [System.Runtime.Serialization.EnumMember(Value="Vervielfaeltigungsbetrag")]
        Vervielfaeltigungsbetrag,
        [System.Runtime.Serialization.EnumMember(Value="Zulagenkonform")]
        Zulagenkonform,
        [System.Runtime.Serialization.EnumMember(Value="Zulagenoptimiert")]
        Zulagenoptimiert,
        [System.Runtime.Serialization.EnumMember(Value = "Nettobeitrag")]
        Nettobeitrag,
        [System.Runtime.Serialization.EnumMember(Value = "Bruttobeitrag")]
        Bruttobeitrag,
        [System.Runtime.Serialization.EnumMember(Value = "Steueroptimiert")]
        Steueroptimiert,
    }
    /// <summary>
    /// ST_Eigentumsverhaeltnis (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Eigentumsverhaeltnis", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Eigentumsverhaeltnis 
    {
        /// <summary>
        /// Eigentum VN (value: 1) 
        /// </summary>
        [EnumMember(Value="1")]
        EigentumVN_1,
        
        /// <summary>
        /// Eigentum VN, Finanzierung durch anderes Kreditinstitut (value: 2) 
        /// </summary>
        [EnumMember(Value="2")]
        EigentumFinanzierung_2,
        
        /// <summary>
        /// Leasing (value: 3) 
        /// </summary>
        [EnumMember(Value="3")]
        Leasing_3,
    }
    /// <summary>
    /// ST_Elementart (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Elementart", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Elementart 
    {
        /// <summary>
        /// Kategorie (value: 01) 
        /// </summary>
        [EnumMember(Value="01")]
        Kategorie_01,
        
        /// <summary>
        /// Ueberschrift (value: 02) 
        /// </summary>
        [EnumMember(Value="02")]
        Ueberschrift_02,
        
        /// <summary>
        /// Frage (value: 03) 
        /// </summary>
        [EnumMember(Value="03")]
        Frage_03,
    }
    /// <summary>
    /// ST_ExtranetZielID (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_ExtranetZielID", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_ExtranetZielID 
    {
        /// <summary>
        /// Hauptmenü (value: 001) 
        /// </summary>
        [EnumMember(Value="001")]
        Hauptmenue_001,
        
        /// <summary>
        /// Stammdaten (value: 002) 
        /// </summary>
        [EnumMember(Value="002")]
        Stammdaten_002,
        
        /// <summary>
        /// Bearbeiten (value: 003) 
        /// </summary>
        [EnumMember(Value="003")]
        Bearbeiten_003,
        
        /// <summary>
        /// Verträge (value: 004) 
        /// </summary>
        [EnumMember(Value="004")]
        Vertraege_004,
        
        /// <summary>
        /// Dokumente (value: 005) 
        /// </summary>
        [EnumMember(Value="005")]
        Dokumente_005,
        
        /// <summary>
        /// Vorgänge (value: 006) 
        /// </summary>
        [EnumMember(Value="006")]
        Vorgaenge_006,
        
        /// <summary>
        /// Schäden (value: 007) 
        /// </summary>
        [EnumMember(Value="007")]
        Schaeden_007,
        
        /// <summary>
        /// Inkassostand (value: 008) 
        /// </summary>
        [EnumMember(Value="008")]
        Inkassostand_008,
        
        /// <summary>
        /// Angebote (value: 009) 
        /// </summary>
        [EnumMember(Value="009")]
        Angebot_009,
        
        /// <summary>
        /// Anfragen (value: 010) 
        /// </summary>
        [EnumMember(Value="010")]
        Anfrage_010,
        
        /// <summary>
        /// Schadenmeldung (value: 011) 
        /// </summary>
        [EnumMember(Value="011")]
        Schadenmeldung_011,
        
        /// <summary>
        /// Rückkaufwert (value: 012) 
        /// </summary>
        [EnumMember(Value="012")]
        Rueckkaufwert_012,
        
        /// <summary>
        /// Rabattretter (value: 013) 
        /// </summary>
        [EnumMember(Value="013")]
        Rabattretter_013,
        
        /// <summary>
        /// Vereinbarungen/Richtlinien (value: 014) 
        /// </summary>
        [EnumMember(Value="014")]
        Vereinbarungen_014,
        
        /// <summary>
        /// Produktion (value: 015) 
        /// </summary>
        [EnumMember(Value="015")]
        Produktion_015,
        
        /// <summary>
        /// Provision (value: 016) 
        /// </summary>
        [EnumMember(Value="016")]
        Provision_016,
        
        /// <summary>
        /// Ranking (value: 017) 
        /// </summary>
        [EnumMember(Value="017")]
        Ranking_017,
        
        /// <summary>
        /// Posteingang (value: 018) 
        /// </summary>
        [EnumMember(Value="018")]
        Posteingang_018,
        
        /// <summary>
        /// Postausgang (value: 019) 
        /// </summary>
        [EnumMember(Value="019")]
        Postausgang_019,
        
        /// <summary>
        /// Störfälle (value: 020) 
        /// </summary>
        [EnumMember(Value="020")]
        Stoerfaelle_020,
        
        /// <summary>
        /// Auswertungen (value: 021) 
        /// </summary>
        [EnumMember(Value="021")]
        Auswertungen_021,
        
        /// <summary>
        /// Rundschreiben (value: 022) 
        /// </summary>
        [EnumMember(Value="022")]
        Rundschreiben_022,
        
        /// <summary>
        /// Bestellen (value: 023) 
        /// </summary>
        [EnumMember(Value="023")]
        Bestellen_023,
        
        /// <summary>
        /// Download (value: 024) 
        /// </summary>
        [EnumMember(Value="024")]
        Download_024,
        
        /// <summary>
        /// Kontakt (value: 025) 
        /// </summary>
        [EnumMember(Value="025")]
        Kontakt_025,
        
        /// <summary>
        /// GDV (value: 026) 
        /// </summary>
        [EnumMember(Value="026")]
        GDV_026,
        
        /// <summary>
        /// Partnersuche (value: 027) 
        /// </summary>
        [EnumMember(Value="027")]
        Partnersuche_027,
        
        /// <summary>
        /// Vertragsuche (value: 028) 
        /// </summary>
        [EnumMember(Value="028")]
        Vetragsuche_028,
        
        /// <summary>
        /// Schadensuche (value: 029) 
        /// </summary>
        [EnumMember(Value="029")]
        Schadensuche_029,
        
        /// <summary>
        /// Sonstige Inhalte (value: 999) 
        /// </summary>
        [EnumMember(Value="999")]
        Sonstige_999,
    }
    /// <summary>
    /// ST_Fahrgebiet (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Fahrgebiet", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Fahrgebiet 
    {
        /// <summary>
        /// Keine Angabe (value: 00) 
        /// </summary>
        [EnumMember(Value="00")]
        KeineAngabe_00,
        
        /// <summary>
        /// Inland (überwiegend bis 100 km) (value: 01) 
        /// </summary>
        [EnumMember(Value="01")]
        InlandUeberwiegendBis100_01,
        
        /// <summary>
        /// ausschließlich im Inland (value: 02) 
        /// </summary>
        [EnumMember(Value="02")]
        AusschliesslichImInland_02,
        
        /// <summary>
        /// In- und Ausland (value: 03) 
        /// </summary>
        [EnumMember(Value="03")]
        InUndAusland_03,
        
        /// <summary>
        /// In und Ausland innerhalb der Europäischen Union, Island, Kanaren, Liechtenstein, Madeira, Norwegen, Schweiz und in den Anliegerstaaten des Mittelmeers (Länder der EWG-Richtlinie 90/ 232 – dritter Kraftfahrzeug-Richtlinie-Schadenverordnung (3. KraftSchVO) / Green Card (value: 04) 
        /// </summary>
        [EnumMember(Value="04")]
        InUndAuslandInnerhalbDer_04,
        
        /// <summary>
        /// Unbekannt/Sonstige (value: 99) 
        /// </summary>
        [EnumMember(Value="99")]
        UnbekanntSonstige_99,
    }
    /// <summary>
    /// ST_Fahrzeugart (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Fahrzeugart", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Fahrzeugart 
    {
        /// <summary>
        /// Zwei-/Dreiräd.Kfz (value: 1) 
        /// </summary>
        [EnumMember(Value="1")]
        ZweiOderDreiraedriges_1,
        
        /// <summary>
        /// Personenkraftwagen (value: 2) 
        /// </summary>
        [EnumMember(Value="2")]
        Personenkraftwagen_2,
        
        /// <summary>
        /// Kraftomnibus (value: 3) 
        /// </summary>
        [EnumMember(Value="3")]
        Kraftomnibus_3,
        
        /// <summary>
        /// Lastkraftwagen (value: 4) 
        /// </summary>
        [EnumMember(Value="4")]
        Lastkraftwagen_4,
        
        /// <summary>
        /// Zugmaschine (value: 5) 
        /// </summary>
        [EnumMember(Value="5")]
        Zugmaschine_5,
        
        /// <summary>
        /// Selbstfahrende Arbeitsmaschine (value: 6) 
        /// </summary>
        [EnumMember(Value="6")]
        SelbstfahrendeArbeitsmaschine_6,
        
        /// <summary>
        /// Anhänger (value: 7) 
        /// </summary>
        [EnumMember(Value="7")]
        Anhaenger_7,
        
        /// <summary>
        /// Sonstiges Kraftfahrzeug (value: 8) 
        /// </summary>
        [EnumMember(Value="8")]
        SonstigesKraftfahrzeug_8,
    }
    /// <summary>
    /// ST_Familienstand (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Familienstand", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Familienstand 
    {
        /// <summary>
        /// geschieden (value: 3) 
        /// </summary>
        [EnumMember(Value="3")]
        Geschieden_3,
        
        /// <summary>
        /// verwitwet (value: 4) 
        /// </summary>
        [EnumMember(Value="4")]
        Verwitwet_4,
        
        /// <summary>
        /// getrennt lebend (value: 5) 
        /// </summary>
        [EnumMember(Value="5")]
        GetrenntLebend_5,
        
        /// <summary>
        /// eheähnliche Gemeinschaft (value: 6) 
        /// </summary>
        [EnumMember(Value="6")]
        EheaehnlicheGemeinschaft_6,
        
        /// <summary>
        /// eingetragene Lebensgemeinschaft (value: 7) 
        /// </summary>
        [EnumMember(Value="7")]
        EingetrageneLebensgemeinschaft_7,
        
        /// <summary>
        /// Sonstiges (value: 9) 
        /// </summary>
        [EnumMember(Value="9")]
        Sonstiges_9,
        
        /// <summary>
        /// ledig (value: 1) 
        /// </summary>
        [EnumMember(Value="1")]
        Ledig_1,
        
        /// <summary>
        /// verheiratet (value: 2) 
        /// </summary>
        [EnumMember(Value="2")]
        Verheiratet_2,

        [EnumMember(Value="AufgehobeneLPartnerschaft")]
        AufgehobeneLPartnerschaft,
        [System.Runtime.Serialization.EnumMember(Value="LP_verwandt")]
        LP_verwandt,
    }
    /// <summary>
    /// ST_Finanzierungsform (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Finanzierungsform", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Finanzierungsform 
    {
        /// <summary>
        /// Arbeitgeberfinanziert (value: Arbeitgeberfinanziert) 
        /// </summary>
        [EnumMember(Value="Arbeitgeberfinanziert")]
        Arbeitgeberfinanziert,
        
        /// <summary>
        /// Entgeldumwandlung (value: Entgeldumwandlung) 
        /// </summary>
        [EnumMember(Value="Entgeldumwandlung")]
        Entgeldumwandlung,
        
        /// <summary>
        /// Mischfinanziert (value: Mischfinanziert) 
        /// </summary>
        [EnumMember(Value="Mischfinanziert")]
        Mischfinanziert,

        [EnumMember(Value="BeitragsFinanziert")]
        BeitragsFinanziert,
        [System.Runtime.Serialization.EnumMember(Value="ArbeitgeberZuschuss")]
        ArbeitgeberZuschuss,
        [System.Runtime.Serialization.EnumMember(Value="BAV_Bruttoumwandlung")]
        BAV_Bruttoumwandlung,
        [System.Runtime.Serialization.EnumMember(Value="BAV_arbeitnehmerfinanziert")]
        BAV_arbeitnehmerfinanziert,
        [System.Runtime.Serialization.EnumMember(Value="ErstmaligeUebertragung")]
        ErstmaligeUebertragung,
        [System.Runtime.Serialization.EnumMember(Value="GehaltsUmwandlung")]
        GehaltsUmwandlung,
        [System.Runtime.Serialization.EnumMember(Value="AG")]
        AG,
        [System.Runtime.Serialization.EnumMember(Value="AN")]
        AN,
        [System.Runtime.Serialization.EnumMember(Value="AGInitiiert")]
        AGInitiiert,
        [System.Runtime.Serialization.EnumMember(Value="Arbeitnehmer_1")]
        Arbeitnehmer_1,
        [System.Runtime.Serialization.EnumMember(Value="AVWLprivat")]
        AVWLprivat,
        [System.Runtime.Serialization.EnumMember(Value="Anwartschaftsfinanziert")]
        Anwartschaftsfinanziert,
        [System.Runtime.Serialization.EnumMember(Value="Barlohn")]
        Barlohn,
        [System.Runtime.Serialization.EnumMember(Value="Eigene_Beitraege")]
        Eigene_Beitraege,
        [System.Runtime.Serialization.EnumMember(Value="Finanzielle_Vortelle")]
        Finanzielle_Vortelle,
        [System.Runtime.Serialization.EnumMember(Value="Gummi")]
        Gummi,
        [System.Runtime.Serialization.EnumMember(Value="A")]
        A,
        [System.Runtime.Serialization.EnumMember(Value="Arbeitgeberbeitrag")]
        Arbeitgeberbeitrag,
        [System.Runtime.Serialization.EnumMember(Value="ArbeitgeberfinanziertBav")]
        ArbeitgeberfinanziertBav,
        [System.Runtime.Serialization.EnumMember(Value="DirektversicherungGemaessParagraph40b")]
        DirektversicherungGemaessParagraph40b,
        [System.Runtime.Serialization.EnumMember(Value="E")]
        E,
        [System.Runtime.Serialization.EnumMember(Value="EntgeltUmgewandelt")]
        EntgeltUmgewandelt,
        [System.Runtime.Serialization.EnumMember(Value="NettoEntgelt")]
        NettoEntgelt,
        [EnumMember(Value="Bausparen")]
        Bausparen,
        [EnumMember(Value="BeteiligungsfondsBeim")]
        BeteiligungsfondsBeim,
        [System.Runtime.Serialization.EnumMember(Value="EntgeltUmwandlungRaus")]
        EntgeltUmwandlungRaus,
        [System.Runtime.Serialization.EnumMember(Value="EntgeltUmwandlungRein")]
        EntgeltUmwandlungRein,
        [System.Runtime.Serialization.EnumMember(Value="Versicherung")]
        Versicherung,
        [System.Runtime.Serialization.EnumMember(Value="GehaltsumwandlungAuf2Schienen")]
        GehaltsumwandlungAuf2Schienen,
        [System.Runtime.Serialization.EnumMember(Value="Entgeldumwandlung_mit_Zuschuss")]
        Entgeldumwandlung_mit_Zuschuss,
        [System.Runtime.Serialization.EnumMember(Value = "ReineArbeitnehmerfinanzierung")]
        ReineArbeitnehmerfinanzierung,
        [System.Runtime.Serialization.EnumMember(Value = "EntgeltumwandlungArbeitgeberfinanziert")]
        EntgeltumwandlungArbeitgeberfinanziert,
        [System.Runtime.Serialization.EnumMember(Value = "arbeitnehmerfinanziert")]
        arbeitnehmerfinanziert,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMember(Value = "AGPraemie")]
        AGPraemie,
        [System.Runtime.Serialization.EnumMember(Value = "Einzel")]
        Einzel,
        [System.Runtime.Serialization.EnumMember(Value = "LeistungsOrientiert")]
        LeistungsOrientiert,
        [System.Runtime.Serialization.EnumMember(Value = "Nettopraemie")]
        Nettopraemie,
        [System.Runtime.Serialization.EnumMember(Value = "beitragsorientierteZusage")]
        beitragsorientierteZusage,
        AG_Beitrag100 = 41,
        AN_Beitrag100,
        BeteiligtFinanziert,
        NichtFestgelegt,
        Ratenzahlend,
        Versicherungsfinanzierung,
    }
    /// <summary>
    /// ST_Foerderungsberechtigung (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Foerderungsberechtigung", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Foerderungsberechtigung 
    {
        /// <summary>
        /// selbst (value: selbst) 
        /// </summary>
        [EnumMember(Value="selbst")]
        selbst,
        
        /// <summary>
        /// partner (value: partner) 
        /// </summary>
        [EnumMember(Value="partner")]
        partner,
        
        /// <summary>
        /// keine (value: keine) 
        /// </summary>
        [EnumMember(Value="keine")]
        keine,

        [EnumMember(Value="Grundzulage_1")]
        Grundzulage_1,
        [EnumMember(Value="Antragsteller_und_Partner")]
        Antragsteller_und_Partner,
        [EnumMember(Value="J")]
        J,
        [EnumMember(Value="Unmittelbar")]
        Unmittelbar,
        [System.Runtime.Serialization.EnumMember(Value = "wenigstensInDerPerson_GemaessXSaEStg10aAbs1Satz1Nr1_mittelbarbegünstigt")]
        wenigstensInDerPerson_GemaessXSaEStg10aAbs1Satz1Nr1_mittelbarbegünstigt,
        [System.Runtime.Serialization.EnumMember(Value = "Alleinstehend")]
        Alleinstehend,
        [System.Runtime.Serialization.EnumMember(Value = "_1_Ja")]
        _1_Ja,
        [System.Runtime.Serialization.EnumMember(Value = "_0_Nein")]
        _0_Nein,
        [System.Runtime.Serialization.EnumMember(Value = "mittelbar_1")]
        mittelbar_1,
        [System.Runtime.Serialization.EnumMember(Value = "uneingeschränkt_0")]
        uneingeschränkt_0,
        [System.Runtime.Serialization.EnumMember(Value = "nichtFoerderberechtigt")]
        nichtFoerderberechtigt,
        [System.Runtime.Serialization.EnumMember(Value = "unbestimmt")]
        unbestimmt,
        [System.Runtime.Serialization.EnumMember(Value = "BarZulageAn")]
        BarZulageAn,
        [System.Runtime.Serialization.EnumMember(Value = "SonderausgabenAbzug")]
        SonderausgabenAbzug,
    }
    /// <summary>
    /// ST_Fremdversicherungsart (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Fremdversicherungsart", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Fremdversicherungsart 
    {
        /// <summary>
        /// abgelehnter Antrag (value: 6) 
        /// </summary>
        [EnumMember(Value="6")]
        AbgelehnterAntrag_6,
        
        /// <summary>
        /// Vorversicherung (value: 1) 
        /// </summary>
        [EnumMember(Value="1")]
        Vorversicherung_1,
        
        /// <summary>
        /// Nebenversicherung (value: 2) 
        /// </summary>
        [EnumMember(Value="2")]
        Nebenversicherung_2,
        
        /// <summary>
        /// Referenzvertrag (value: 3) 
        /// </summary>
        [EnumMember(Value="3")]
        Referenzvertrag_3,
        
        /// <summary>
        /// Grundvertrag bei Excedentenabschluss (value: 4) 
        /// </summary>
        [EnumMember(Value="4")]
        GrundvertragBeiExcedentenabschluss_4,
        
        /// <summary>
        /// sonstiger anzurechnender (value: 5) 
        /// </summary>
        [EnumMember(Value="5")]
        SonstigerAnzurechnender_5,

        [EnumMember(Value="Lebensversicherung")]
        Lebensversicherung,
        [EnumMember(Value="Originaerversicherung")]
        Originaerversicherung,
    }
    /// <summary>
    /// ST_Fuehrerscheinklasse (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Fuehrerscheinklasse", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Fuehrerscheinklasse 
    {
        /// <summary>
        /// A (value: A) 
        /// </summary>
        [EnumMember(Value="A")]
        A,
        
        /// <summary>
        /// A1 (value: A1) 
        /// </summary>
        [EnumMember(Value="A1")]
        A1,
        
        /// <summary>
        /// B (value: B) 
        /// </summary>
        [EnumMember(Value="B")]
        B,
        
        /// <summary>
        /// BE (value: BE) 
        /// </summary>
        [EnumMember(Value="BE")]
        BE,
        
        /// <summary>
        /// C1 (value: C1) 
        /// </summary>
        [EnumMember(Value="C1")]
        C1,
        
        /// <summary>
        /// C1E (value: C1E) 
        /// </summary>
        [EnumMember(Value="C1E")]
        C1E,
        
        /// <summary>
        /// C (value: C) 
        /// </summary>
        [EnumMember(Value="C")]
        C,
        
        /// <summary>
        /// CE (value: CE) 
        /// </summary>
        [EnumMember(Value="CE")]
        CE,
        
        /// <summary>
        /// D1 (value: D1) 
        /// </summary>
        [EnumMember(Value="D1")]
        D1,
        
        /// <summary>
        /// D1E (value: D1E) 
        /// </summary>
        [EnumMember(Value="D1E")]
        D1E,
        
        /// <summary>
        /// D (value: D) 
        /// </summary>
        [EnumMember(Value="D")]
        D,
        
        /// <summary>
        /// DE (value: DE) 
        /// </summary>
        [EnumMember(Value="DE")]
        DE,
        
        /// <summary>
        /// L (value: L) 
        /// </summary>
        [EnumMember(Value="L")]
        L,
        
        /// <summary>
        /// M (value: M) 
        /// </summary>
        [EnumMember(Value="M")]
        M,
        
        /// <summary>
        /// Mofa (value: Mofa) 
        /// </summary>
        [EnumMember(Value="Mofa")]
        Mofa,
        
        /// <summary>
        /// S (value: S) 
        /// </summary>
        [EnumMember(Value="S")]
        S,
        
        /// <summary>
        /// T (value: T) 
        /// </summary>
        [EnumMember(Value="T")]
        T,
        
        /// <summary>
        /// 1 (value: 1) 
        /// </summary>
        [EnumMember(Value="1")]
        _1,
        
        /// <summary>
        /// 1a (value: 1a) 
        /// </summary>
        [EnumMember(Value="1a")]
        _1a,
        
        /// <summary>
        /// 1b (value: 1b) 
        /// </summary>
        [EnumMember(Value="1b")]
        _1b,
        
        /// <summary>
        /// 2 (value: 2) 
        /// </summary>
        [EnumMember(Value="2")]
        _2,
        
        /// <summary>
        /// 3 (value: 3) 
        /// </summary>
        [EnumMember(Value="3")]
        _3,
        
        /// <summary>
        /// 4 (value: 4) 
        /// </summary>
        [EnumMember(Value="4")]
        _4,
        
        /// <summary>
        /// 5 (value: 5) 
        /// </summary>
        [EnumMember(Value="5")]
        _5,
    }
    /// <summary>
    /// ST_GeVoArt (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_GeVoArt", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_GeVoArt 
    {
        /// <summary>
        /// Neugeschäft (value: 100001010) 
        /// </summary>
        [EnumMember(Value="100001010")]
        Neugeschaeft_100001010,
        
        /// <summary>
        /// Ergänzung bestehender Kunden (value: 100001020) 
        /// </summary>
        [EnumMember(Value="100001020")]
        ErgaenzungBestehender_100001020,
        
        /// <summary>
        /// Ersatzgeschäft (value: 100001030) 
        /// </summary>
        [EnumMember(Value="100001030")]
        Ersatzgeschaeft_100001030,
        
        /// <summary>
        /// Partneränderung (Sonstige) (value: 110000000) 
        /// </summary>
        [EnumMember(Value="110000000")]
        PartneraenderungSonstige_110000000,
        
        /// <summary>
        /// Partneränderung (Änderung) (value: 110000001) 
        /// </summary>
        [EnumMember(Value="110000001")]
        PartneraenderungAenderung_110000001,
        
        /// <summary>
        /// Partneränderung (Neue Versicherung) (value: 110011001) 
        /// </summary>
        [EnumMember(Value="110011001")]
        PartneraenderungNeue_110011001,
        
        /// <summary>
        /// Partneränderung (Änderung) (value: 110011002) 
        /// </summary>
        [EnumMember(Value="110011002")]
        PartneraenderungAenderung_110011002,
        
        /// <summary>
        /// Partneränderung (Fortfall) (value: 110011003) 
        /// </summary>
        [EnumMember(Value="110011003")]
        PartneraenderungFortfall_110011003,
        
        /// <summary>
        /// Partneränderung (Änderung Anschrift) (value: 110012000) 
        /// </summary>
        [EnumMember(Value="110012000")]
        PartneraenderungAenderung_110012000,
        
        /// <summary>
        /// Partneränderung (Fortfall Anschrift) (value: 110012003) 
        /// </summary>
        [EnumMember(Value="110012003")]
        PartneraenderungFortfall_110012003,
        
        /// <summary>
        /// Vertragsänderung (Sonstige) (value: 120000000) 
        /// </summary>
        [EnumMember(Value="120000000")]
        VertragsaenderungSonstige_120000000,
        
        /// <summary>
        /// Vertragsänderung (Einschluß) (value: 120010101) 
        /// </summary>
        [EnumMember(Value="120010101")]
        VertragsaenderungEinschluss_120010101,
        
        /// <summary>
        /// Vertragsänderung (Änderung) (value: 120010102) 
        /// </summary>
        [EnumMember(Value="120010102")]
        VertragsaenderungAenderung_120010102,
        
        /// <summary>
        /// Vertragsänderung (Ausschluß) (value: 120010103) 
        /// </summary>
        [EnumMember(Value="120010103")]
        VertragsaenderungAusschluss_120010103,
        
        /// <summary>
        /// Vertragsänderung (Änderung) (value: 120010104) 
        /// </summary>
        [EnumMember(Value="120010104")]
        VertragsaenderungAenderung_120010104,
        
        /// <summary>
        /// Vertragsänderung (Änderung) (value: 120010105) 
        /// </summary>
        [EnumMember(Value="120010105")]
        VertragsaenderungAenderung_120010105,
        
        /// <summary>
        /// Vertragsänderung (Kennzeichenänderung) (value: 120010106) 
        /// </summary>
        [EnumMember(Value="120010106")]
        VertragsaenderungKennzeichenaenderung_120010106,
        
        /// <summary>
        /// Vertragsänderung (Umstellung) (value: 120010107) 
        /// </summary>
        [EnumMember(Value="120010107")]
        VertragsaenderungUmstellung_120010107,
        
        /// <summary>
        /// Vertragsänderung (Umstellung) (value: 120010108) 
        /// </summary>
        [EnumMember(Value="120010108")]
        VertragsaenderungUmstellung_120010108,
        
        /// <summary>
        /// Vertragsänderung (Änderung unter Wegfall der Vorvertrags-Anrechnung) (value: 120010109) 
        /// </summary>
        [EnumMember(Value="120010109")]
        VertragsaenderungAenderung_120010109,
        
        /// <summary>
        /// Vertragsänderung (Änderung) (value: 120010110) 
        /// </summary>
        [EnumMember(Value="120010110")]
        VertragsaenderungAenderung_120010110,
        
        /// <summary>
        /// Vertragsänderung (Änderung) (value: 120018000) 
        /// </summary>
        [EnumMember(Value="120018000")]
        VertragsaenderungAenderung_120018000,
        
        /// <summary>
        /// Vertragsänderung (Außerkraftsetzung) (value: 120026000) 
        /// </summary>
        [EnumMember(Value="120026000")]
        VertragsaenderungAusserkraftsetzung_120026000,
        
        /// <summary>
        /// Vertragsänderung (Wiederinkraftsetzung) (value: 120027000) 
        /// </summary>
        [EnumMember(Value="120027000")]
        VertragsaenderungWiederinkraftsetzung_120027000,
        
        /// <summary>
        /// Vertragsänderung KFZ KH (Mitgliedschaft) (value: 120033001) 
        /// </summary>
        [EnumMember(Value="120033001")]
        VertragsaenderungKfzKH_120033001,
        
        /// <summary>
        /// Vertragsänderung KFZ KF (übriges Fahrzeug) (value: 120033002) 
        /// </summary>
        [EnumMember(Value="120033002")]
        VertragsaenderungKfzKF_120033002,
        
        /// <summary>
        /// Vertragsänderung KFZ KF (Übergang übriges Fahrzeug auf Versicherung) (value: 120033003) 
        /// </summary>
        [EnumMember(Value="120033003")]
        VertragsaenderungKfzKF_120033003,
        
        /// <summary>
        /// Vertragsänderung KFZ VKIn (Mitgliedschaft) (value: 120033004) 
        /// </summary>
        [EnumMember(Value="120033004")]
        VertragsaenderungKfzVKIn_120033004,
        
        /// <summary>
        /// Vertragsänderung KFZ TKIn (Mitgliedschaft) (value: 120033005) 
        /// </summary>
        [EnumMember(Value="120033005")]
        VertragsaenderungKfzTKIn_120033005,
        
        /// <summary>
        /// Vertragsänderung KFZ KF (Mitgliedschaft) (value: 120033006) 
        /// </summary>
        [EnumMember(Value="120033006")]
        VertragsaenderungKfzKF_120033006,
        
        /// <summary>
        /// Vertragsänderung KFZ KU (besonders versichertes Fahrzeug) (value: 120033007) 
        /// </summary>
        [EnumMember(Value="120033007")]
        VertragsaenderungKfzKU_120033007,
        
        /// <summary>
        /// Vertragsänderung KFZ KU (Uebergang besonders versichertes Fahrzeug) (value: 120033008) 
        /// </summary>
        [EnumMember(Value="120033008")]
        VertragsaenderungKfzKU_120033008,
        
        /// <summary>
        /// Vertragsänderung KFZ KU (Übergang besonders versichertes Fahrzeug) (value: 120033009) 
        /// </summary>
        [EnumMember(Value="120033009")]
        VertragsaenderungKfzKU_120033009,
        
        /// <summary>
        /// Vertragsänderung KFZ (Erlöschen) (value: 120033010_) 
        /// </summary>
        [EnumMember(Value="120033010 ")]
        VertragsaenderungKfz_120033010_,
        
        /// <summary>
        /// Vertragsänderung KFZ (Eintritt der Rechtsnachfolge) (value: 120033011) 
        /// </summary>
        [EnumMember(Value="120033011")]
        VertragsaenderungKfz_120033011,
        
        /// <summary>
        /// Vertragsänderung KFZ (Erwerb gebrauchtes Kfz) (value: 120033012) 
        /// </summary>
        [EnumMember(Value="120033012")]
        VertragsaenderungKfz_120033012,
        
        /// <summary>
        /// Vertrag zahlungsweg Änderung (value: 140014000) 
        /// </summary>
        [EnumMember(Value="140014000")]
        BeitragInkassoAenderung_140014000,
        
        /// <summary>
        /// Vertrag zahlungsweg neue Versicherung (value: 140014001) 
        /// </summary>
        [EnumMember(Value="140014001")]
        BeitragInkassoNeue_140014001,
        
        /// <summary>
        /// Vertrag zahlungsweg Fortfall (value: 140014003) 
        /// </summary>
        [EnumMember(Value="140014003")]
        BeitragInkassoFortfall_140014003,
        
        /// <summary>
        /// Vertrag zahlungsweg und Bankdaten Einrichtung (value: 140015001) 
        /// </summary>
        [EnumMember(Value="140015001")]
        BeitragInkassoEinrichtung_140015001,
        
        /// <summary>
        /// Vertrag zahlungsweg und Bankdaten Einrichtung (value: 140015002) 
        /// </summary>
        [EnumMember(Value="140015002")]
        BeitragInkassoEinrichtung_140015002,
        
        /// <summary>
        /// Vertrag zahlungsweg und Bankdaten Widerruf (value: 140015003) 
        /// </summary>
        [EnumMember(Value="140015003")]
        BeitragInkassoWiderruf_140015003,
        
        /// <summary>
        /// Vertrag zahlungsweg und Bankdaten Überführung (value: 140015011) 
        /// </summary>
        [EnumMember(Value="140015011")]
        BeitragInkassoUeberfuehrung_140015011,
        
        /// <summary>
        /// Vertrag zahlungsweg und Bankdaten Überführung (value: 140015012) 
        /// </summary>
        [EnumMember(Value="140015012")]
        BeitragInkassoUeberfuehrung_140015012,
        
        /// <summary>
        /// Vertragsaufhebung (Kündigung) (value: 160010000) 
        /// </summary>
        [EnumMember(Value="160010000")]
        VertragsaufloesungKuendigung_160010000,
        
        /// <summary>
        /// Vertragsaufhebung (Risikofortfall) (value: 160018000) 
        /// </summary>
        [EnumMember(Value="160018000")]
        VertragsaufloesungRisikofortfall_160018000,
    }
    /// <summary>
    /// ST_Gebaeudeart (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Gebaeudeart", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Gebaeudeart 
    {
        /// <summary>
        /// Hauptgebäude (value: 001) 
        /// </summary>
        [EnumMember(Value="001")]
        Hauptgebaeude_001,
        
        /// <summary>
        /// Nebengebäude (value: 002) 
        /// </summary>
        [EnumMember(Value="002")]
        Nebengebaeude_002,
        
        /// <summary>
        /// Garage (value: 003) 
        /// </summary>
        [EnumMember(Value="003")]
        Garage_003,
        
        /// <summary>
        /// Carport (value: 004) 
        /// </summary>
        [EnumMember(Value="004")]
        Carport_004,
        
        /// <summary>
        /// Gartenhaus (value: 005) 
        /// </summary>
        [EnumMember(Value="005")]
        Gartenhaus_005,
        
        /// <summary>
        /// Scheune (value: 006) 
        /// </summary>
        [EnumMember(Value="006")]
        Scheune_006,
        
        /// <summary>
        /// Sonstiger Gebäudeteil (value: 999) 
        /// </summary>
        [EnumMember(Value="999")]
        SonstigerGebaeudeteil_999,
    }
    /// <summary>
    /// ST_Gebaeudeeigentum (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Gebaeudeeigentum", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Gebaeudeeigentum 
    {
        /// <summary>
        /// Alleineigentum (value: 01) 
        /// </summary>
        [EnumMember(Value="01")]
        AlleinEigentum_01,
        
        /// <summary>
        /// Teileigentum (value: 02) 
        /// </summary>
        [EnumMember(Value="02")]
        TeilEigentum_02,
        
        /// <summary>
        /// Eigentumsgemeinschaft (value: 03) 
        /// </summary>
        [EnumMember(Value="03")]
        Eigentumsgemeinschaft_03,
        
        /// <summary>
        /// Miete (value: 04) 
        /// </summary>
        [EnumMember(Value="04")]
        Miete_04,
        
        /// <summary>
        /// Niessbrauch (value: 05) 
        /// </summary>
        [EnumMember(Value="05")]
        Niessbrauch_05,

        [EnumMember(Value="Ebz")]
        Ebz,
        [EnumMember(Value="Eigene_Wohnung")]
        Eigene_Wohnung,
        [EnumMember(Value="Versicherungsnehmer")]
        Versicherungsnehmer,
        [EnumMember(Value="WEG")]
        WEG,
        [EnumMember(Value="ZurVermietungBestimmt_und_nicht_eigen_genutzt")]
        ZurVermietungBestimmt_und_nicht_eigen_genutzt,
        [EnumMember(Value="Zweckfreies_Objekt")]
        Zweckfreies_Objekt,
        [System.Runtime.Serialization.EnumMember(Value = "ID_0_Selbstgenutzt")]
        ID_0_Selbstgenutzt,
        [System.Runtime.Serialization.EnumMember(Value = "Eigentum")]
        Eigentum,
        [System.Runtime.Serialization.EnumMember(Value = "Mieter")]
        Mieter,
        [System.Runtime.Serialization.EnumMember(Value = "Mietfrei")]
        Mietfrei,
    }
    /// <summary>
    /// ST_Gebaeudewertermittlung (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Gebaeudewertermittlung", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Gebaeudewertermittlung 
    {
        /// <summary>
        /// Wertermittlungsbogen (value: 01) 
        /// </summary>
        [EnumMember(Value="01")]
        Wertermittlungsbogen_01,
        
        /// <summary>
        /// Gutachten (value: 02) 
        /// </summary>
        [EnumMember(Value="02")]
        Gutachten_02,
        
        /// <summary>
        /// Kaufpreis (value: 03) 
        /// </summary>
        [EnumMember(Value="03")]
        Kaufpreis_03,
        
        /// <summary>
        /// Brandkasse (value: 04) 
        /// </summary>
        [EnumMember(Value="04")]
        Brandkasse_04,
    }
    /// <summary>
    /// ST_Gefahrengruppe (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Gefahrengruppe", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Gefahrengruppe 
    {
        /// <summary>
        /// Freizeitunfallversicherung (Zusatztarif) (value: Z) 
        /// </summary>
        [EnumMember(Value="Z")]
        Freizeitunfallversicherung_Z,
        
        /// <summary>
        /// Gefahrengruppe (Tarif "Optimal") GUV A1 (value: A) 
        /// </summary>
        [EnumMember(Value="A")]
        GefahrengruppeA_A,
        
        /// <summary>
        /// Gefahrengruppe (Tarif "Optimal") GUV A2 (value: B) 
        /// </summary>
        [EnumMember(Value="B")]
        GefahrengruppeB_B,
        
        /// <summary>
        /// Einheitsgefahren (value: E) 
        /// </summary>
        [EnumMember(Value="E")]
        Einheitsgefahren_E,
        
        /// <summary>
        /// (Frauen in unabhängig davon, in welchem Bereich sie tätig sind Z: Schreibkräfte, Kindergärtnerinnen, Verkäuferinnen) (value: F) 
        /// </summary>
        [EnumMember(Value="F")]
        FrauenUnabhaengigDavonSie_F,
        
        /// <summary>
        /// Kind (&lt; 14 Jahre) (value: K) 
        /// </summary>
        [EnumMember(Value="K")]
        Kind_K,
        
        /// <summary>
        /// Senioren (über 65 Jahre) Kap.: 2, 3, 4, 6, 9 Z: Schriftsteller, Fremdenführer (value: S) 
        /// </summary>
        [EnumMember(Value="S")]
        SeniorenUeber65_S,
    }
    /// <summary>
    /// ST_Gefahrenzone (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Gefahrenzone", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Gefahrenzone 
    {
        /// <summary>
        /// Tarifzone allgemein (value: 000) 
        /// </summary>
        [EnumMember(Value="000")]
        TarifzoneAllgemein_000,
        
        /// <summary>
        /// Tarifzone Hausrat (value: 001) 
        /// </summary>
        [EnumMember(Value="001")]
        TarifzoneHausrat_001,
        
        /// <summary>
        /// Tarifzone Wohngebäude (value: 002) 
        /// </summary>
        [EnumMember(Value="002")]
        TarifzoneWohngebaeude_002,
        
        /// <summary>
        /// Leitungswasserzone (value: 010) 
        /// </summary>
        [EnumMember(Value="010")]
        Leitungswasserzone_010,
        
        /// <summary>
        /// ED-Zone (Einbruch-Diebstahl) (value: 011) 
        /// </summary>
        [EnumMember(Value="011")]
        EDZone_011,
        
        /// <summary>
        /// Sturmzone (value: 012) 
        /// </summary>
        [EnumMember(Value="012")]
        Sturmzone_012,
        
        /// <summary>
        /// Feuerzone (value: 013) 
        /// </summary>
        [EnumMember(Value="013")]
        Feuerzone_013,
        
        /// <summary>
        /// Erdbebenzone (value: 020) 
        /// </summary>
        [EnumMember(Value="020")]
        Erdbebenzone_020,
        
        /// <summary>
        /// Gefährdungsklasse (value: 021) 
        /// </summary>
        [EnumMember(Value="021")]
        Gefaehrdungsklasse_021,
        
        /// <summary>
        /// Bach- und Inselzone (value: 022) 
        /// </summary>
        [EnumMember(Value="022")]
        BachUndInselzone_022,
        
        /// <summary>
        /// Fahrradzone (value: 030) 
        /// </summary>
        [EnumMember(Value="030")]
        Fahrradzone_030,
        
        /// <summary>
        /// Überspannung (value: 040) 
        /// </summary>
        [EnumMember(Value="040")]
        Ueberspannung_040,

        [EnumMember(Value="103")]
        Überschwemmung_103,
    }
    /// <summary>
    /// ST_Gefahrgut (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Gefahrgut", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Gefahrgut 
    {
        /// <summary>
        /// ohne Angabe (value: 00) 
        /// </summary>
        [EnumMember(Value="00")]
        OhneAngabe_00,
        
        /// <summary>
        /// kein Gefahrgut (value: 01) 
        /// </summary>
        [EnumMember(Value="01")]
        KeinGefahrgut_01,
        
        /// <summary>
        /// Gefahrguttransport ohne Explosivstoffe (value: 02) 
        /// </summary>
        [EnumMember(Value="02")]
        GefahrguttransportOhne_02,
        
        /// <summary>
        /// Gefahrguttransport mit Explosivstoffen (value: 03) 
        /// </summary>
        [EnumMember(Value="03")]
        GefahrguttransportMit_03,
        
        /// <summary>
        /// Beförderung von Treibstoff (synonym Gefahrgut Klasse 3 nach GGVSEB) (value: 04) 
        /// </summary>
        [EnumMember(Value="04")]
        BefoerderungVonTreibstoff_04,
        
        /// <summary>
        /// Sonstige Gefahrguttransporte (value: 99) 
        /// </summary>
        [EnumMember(Value="99")]
        SonstigeGefahrguttransporte_99,
    }
    /// <summary>
    /// ST_Geschlecht (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Geschlecht", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Geschlecht 
    {
        /// <summary>
        /// männlich (value: 1) 
        /// </summary>
        [EnumMember(Value="1")]
        Maennlich_1,
        
        /// <summary>
        /// weiblich (value: 2) 
        /// </summary>
        [EnumMember(Value="2")]
        Weiblich_2,
        [EnumMember(Value="unbestimmt")]
        unbestimmt,
        [EnumMember(Value="2")]
        _offen,
        [EnumMember(Value="2")]
        g,
    }
    /// <summary>
    /// ST_Glasrisiko (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Glasrisiko", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Glasrisiko 
    {
        /// <summary>
        /// Einfamilienhaus ohne anderweitige Nutzung (value: 01) 
        /// </summary>
        [EnumMember(Value="01")]
        EinfamilienhausOhne_01,
        
        /// <summary>
        /// Einfamilienhaus mit anderweitiger Nutzung (value: 02) 
        /// </summary>
        [EnumMember(Value="02")]
        EinfamilienhausMit_02,
        
        /// <summary>
        /// Mietwohnung (value: 03) 
        /// </summary>
        [EnumMember(Value="03")]
        Mietwohnung_03,
        
        /// <summary>
        /// möblierte Wohnung teilweise vermietet/Eigentumswohnung (value: 04) 
        /// </summary>
        [EnumMember(Value="04")]
        WohnungMoebliertVermietet_04,
        
        /// <summary>
        /// Mehrfamilienhaus (value: 05) 
        /// </summary>
        [EnumMember(Value="05")]
        Mehrfamilienhaus_05,
        
        /// <summary>
        /// Wohngebäude (value: 06) 
        /// </summary>
        [EnumMember(Value="06")]
        Wohngebaeude_06,
        
        /// <summary>
        /// Geschäftsgebäude (value: 07) 
        /// </summary>
        [EnumMember(Value="07")]
        Geschaeftsgebaeude_07,
        
        /// <summary>
        /// Wohn-/Geschäftsgebäude (value: 08) 
        /// </summary>
        [EnumMember(Value="08")]
        WohnGeschaeftsgebaeude_08,
        
        /// <summary>
        /// Bürogebäude (value: 09) 
        /// </summary>
        [EnumMember(Value="09")]
        Buerogebaeude_09,
        
        /// <summary>
        /// Büro-/Geschäftsbetrieb (value: 10) 
        /// </summary>
        [EnumMember(Value="10")]
        GeschaeftsBuerobetrieb_10,
        
        /// <summary>
        /// Industriebau (value: 11) 
        /// </summary>
        [EnumMember(Value="11")]
        Industriebau_11,
        
        /// <summary>
        /// Glas &amp; Keramik (value: 12) 
        /// </summary>
        [EnumMember(Value="12")]
        GlasKeramik_12,
        
        /// <summary>
        /// Aquarium (value: 13) 
        /// </summary>
        [EnumMember(Value="13")]
        Aquarium_13,
        
        /// <summary>
        /// Ganzglaskonstruktion (value: 14) 
        /// </summary>
        [EnumMember(Value="14")]
        Ganzglaskonstruktion_14,
        
        /// <summary>
        /// Werbeanlagen (value: 15) 
        /// </summary>
        [EnumMember(Value="15")]
        Werbeanlagen_15,
        
        /// <summary>
        /// Kunststoff (value: 16) 
        /// </summary>
        [EnumMember(Value="16")]
        Kunststoff_16,
        
        /// <summary>
        /// Inhalt (Geschäfts- oder Bürobetrieb) (value: 17) 
        /// </summary>
        [EnumMember(Value="17")]
        Inhalt_17,
        
        /// <summary>
        /// Sonstiges (value: 99) 
        /// </summary>
        [EnumMember(Value="99")]
        Sonstiges_99,

        [EnumMember(Value="0")]
        WohnglasKnapp_0,
        [EnumMember(Value="2")]
        GewerblichesRisiko_2,
    }
    /// <summary>
    /// ST_GruppenvertragspartnerStatus (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_GruppenvertragspartnerStatus", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_GruppenvertragspartnerStatus 
    {
        /// <summary>
        /// Bereits Mitglied (value: 01) 
        /// </summary>
        [EnumMember(Value="01")]
        BereitsMitglied_01,
        
        /// <summary>
        /// Neues Mitglied (value: 02) 
        /// </summary>
        [EnumMember(Value="02")]
        NeuesMitglied_02,
        [System.Runtime.Serialization.EnumMember(Value="Mitarbeiter")]
        Mitarbeiter,
    }
    /// <summary>
    /// ST_HistorischerVerlauf (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_HistorischerVerlauf", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_HistorischerVerlauf 
    {
        /// <summary>
        /// Altbestandskunde im VU (value: 01) 
        /// </summary>
        [EnumMember(Value="01")]
        AltbestandskundeImVU_01,
        
        /// <summary>
        /// Versicherter im Basistarif (value: 02) 
        /// </summary>
        [EnumMember(Value="02")]
        VersicherterImBasistaif_02,
        [System.Runtime.Serialization.EnumMember(Value="fortsetzung")]
        fortsetzung,
        [System.Runtime.Serialization.EnumMember(Value="neustart")]
        neustart,
    }
    /// <summary>
    /// ST_Inkassoart (nameSpace:http://www.bipro.net/namespace/datentypen) 
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Inkassoart", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_ST_Inkassoart 
    {
        /// <summary>
        /// Vermittlerinkasso (value: 1) 
        /// </summary>
        [EnumMember(Value="1")]
        Vermittlerinkasso_1,
        
        /// <summary>
        /// Zentralinkasso/Direktes (value: 2) 
        /// </summary>
        [EnumMember(Value="2")]
        ZentralinkassoDirektes_2,
    }
}
