#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Datentypen {
    
    /// <summary>
    /// STE_StellungImBerufBasis
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_StellungImBerufBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_STE_StellungImBerufBasis {
        
        /// <summary>
        /// 00
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="00")]
        Unbekannt_00,
        
        /// <summary>
        /// 01
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
        Angestellter_01,
        
        /// <summary>
        /// 02
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        Arbeiter_02,
        
        /// <summary>
        /// 03
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        Beamter_03,
        
        /// <summary>
        /// 04
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        Selbststaendiger_04,
        
        /// <summary>
        /// 05
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        Freiberufler_05,
        
        /// <summary>
        /// 06
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        RentnerPensionaer_06,
        
        /// <summary>
        /// 07
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="07")]
        Schueler_07,
        
        /// <summary>
        /// 08
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="08")]
        HausfrauMann_08,
        
        /// <summary>
        /// 09
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="09")]
        Arbeitsloser_09,
        
        /// <summary>
        /// 10
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
        Bundeswehrbeschaeftigter_10,
        
        /// <summary>
        /// 11
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="11")]
        Trainee_11,
        
        /// <summary>
        /// 12
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="12")]
        FreierMitarbeiter_12,
        
        /// <summary>
        /// 13
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="13")]
        InWeiterbildung_13,
        
        /// <summary>
        /// 14
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="14")]
        UnbeschaeftigerNicht_14,
        
        /// <summary>
        /// 15
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="15")]
        Erwerbsunfaehiger_15,
        
        /// <summary>
        /// 16
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="16")]
        Student_16,
        
        /// <summary>
        /// 17
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="17")]
        Auszubildender_17,
        
        /// <summary>
        /// 18
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="18")]
        Wehrpflichtiger_18,
        
        /// <summary>
        /// 19
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="19")]
        Zivildienstleistender_19,
        
        /// <summary>
        /// 20
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="20")]
        Beamtenanwaerter_20,
        
        /// <summary>
        /// 21
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="21")]
        MedizinerImPraktischen_21,
        
        /// <summary>
        /// 22
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="22")]
        Praktikant_22,
        
        /// <summary>
        /// 23
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="23")]
        AngestellteRImOeffentlichen_23,
        
        /// <summary>
        /// 99
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="99")]
        Sonstiges_99,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="UBS_1")]
        UBS_1,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Rentenberater")]
        Rentenberater,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Pensionsfondsvermittler")]
        Pensionsfondsvermittler,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Versicherungsmakler")]
        Versicherungsmakler,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Geschaeftsfuehrer")]
        Geschaeftsfuehrer,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Geringfuegige_Beschaeftigung_519")]
        Geringfuegige_Beschaeftigung_519,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Behinderte_in_einer_Werkstatt")]
        Behinderte_in_einer_Werkstatt,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Aushilfe")]
        Aushilfe,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LeitenderAngestellter")]
        LeitenderAngestellter,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ArbeitnehmerhnelicheTatigkeit")]
        ArbeitnehmerhnelicheTatigkeit,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Sozialhilfeempfaenger")]
        Sozialhilfeempfaenger,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ArbeitsLosengeldIIEmpfaenger")]
        ArbeitsLosengeldIIEmpfaenger,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Mitarbeitender_Ehepartner")]
        Mitarbeitender_Ehepartner,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ArbeiterImOeffentlichenDienst")]
        ArbeiterImOeffentlichenDienst,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BeamterAufLebenszeit")]
        BeamterAufLebenszeit,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BeamterAufZeit")]
        BeamterAufZeit,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BetriebsratVorstandJAV")]
        BetriebsratVorstandJAV,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Doktorand")]
        Doktorand,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Heimarbeiter")]
        Heimarbeiter,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="LeitenderAngestillter")]
        LeitenderAngestillter,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Nichterwerbstaetig")]
        Nichterwerbstaetig,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Pastor")]
        Pastor,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Privatier")]
        Privatier,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Referendar")]
        Referendar,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SelbststaendigMitMAAchtungStb")]
        SelbststaendigMitMAAchtungStb,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SelbststaendigOhneMAAchtungStb")]
        SelbststaendigOhneMAAchtungStb,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SelbststaendigeLehrerDozenten")]
        SelbststaendigeLehrerDozenten,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Schwerarbeiter_01")]
        Schwerarbeiter_01,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Bergmann_24")]
        Bergmann_24,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Landwirt_18")]
        Landwirt_18,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="KommandoTruppe_05")]
        KommandoTruppe_05,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Berufssoldat_12")]
        Berufssoldat_12,
    }
}
#pragma warning restore 1591
