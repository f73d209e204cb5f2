/*
 * Lists the group company codes that IBT_VersicherungsunternehmenErweiterung.Konzerngesellschaft
 * can hold. Members down to Unbekannt get their wire text from EnumMember, while the trailing
 * seven members carry only an explicit starting integer. XmlTypeAttribute gives XmlSerializer the
 * type name ST_Konzerngesellschaft in the zendelio-allgemein namespace, and DataContract plus
 * EnumMember give DataContractSerializer its text.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    /// <summary>
    /// Codes are mostly short abbreviations, but Dranetra and DranetraVVD serialize as their full
    /// names; keep each Value exactly as the service expects it.
    /// </summary>
    [Serializable()]
    [XmlTypeAttribute(TypeName = "ST_Konzerngesellschaft", Namespace = "http://services.insurer.example/bipro/zendelio-allgemein"), DataContract()]
    public enum BT_ST_Konzerngesellschaft
    {
        /// <summary>
        /// NLV is 0 and each later member counts up by one; the integer does not depend on the
        /// Value text, so reordering members changes stored numbers but not the EnumMember output.
        /// </summary>
        [EnumMember(Value = "NLV")]
        NLV,

        [EnumMember(Value = "NBL")]
        NBL,

        [EnumMember(Value = "NAV")]
        NAV,

        [EnumMember(Value = "NBA")]
        NBA,

        [EnumMember(Value = "Dranetra")]
        Dranetra,          
        
        [EnumMember(Value = "NRV")]
        NRV,
        
        /// <summary>
        /// The name and the wire code differ here: DeutscheAutohandelsGmbH_DAH serializes as "DAH",
        /// so a received code matches by Value, not by name.
        /// </summary>
        [EnumMember(Value = "DAH")]
        DeutscheAutohandelsGmbH_DAH,
        
        [EnumMember(Value = "DranetraVVD")]
        DranetraVVD,
        
        /// <summary>
        /// Likewise EVRADORKrankenversicherung_NKV serializes only as "NKV".
        /// </summary>
        [EnumMember(Value = "NKV")]
        EVRADORKrankenversicherung_NKV,

        /// <summary>
        /// Here the Value repeats the whole member name, leading underscore and digit included.
        /// </summary>
        [EnumMember(Value = "_8__QuadaNor_Lebensversicherung")]
        _8__QuadaNor_Lebensversicherung,

        [EnumMember(Value = "Torrania")]
        Torrania,

        [EnumMember(Value = "VEMA")]
        VEMA,
        [EnumMember(Value = "Oase")]
        Oase,
        [EnumMember(Value = "VEMAF")]
        VEMAF,

        [EnumMember(Value = "WEBPV")]
        WEBPV,
        [EnumMember(Value = "IXVAVEL_SachsenAnhalt_Lebewohl")]
        IXVAVEL_SachsenAnhalt_Lebewohl,
        [EnumMember(Value = "Aldavel")]
        Aldavel,
        [EnumMember(Value = "DIE")]
        DIE,
        [EnumMember(Value = "EUROKR")]
        EUROKR,
        [EnumMember(Value = "FENNODEX_Ixnetia")]
        FENNODEX_Ixnetia,
        [EnumMember(Value = "FENNODEX_Ixnetia_24plus")]
        FENNODEX_Ixnetia_24plus,
        [EnumMember(Value = "RVN")]
        RVN,
        [EnumMember(Value = "Solbeto")]
        Solbeto,
        [EnumMember(Value = "UeberRegional")]
        UeberRegional,
        /// <summary>
        /// From here on the attribute is written with its full namespace; it is the same
        /// EnumMemberAttribute as the short form above.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Elmelia_Deutschland")]
        Elmelia_Deutschland,
        [System.Runtime.Serialization.EnumMember(Value="Ixrolia")]
        Ixrolia,
        [System.Runtime.Serialization.EnumMember(Value="LORDATRA")]
        LORDATRA,
        [System.Runtime.Serialization.EnumMember(Value="PRITANIX")]
        PRITANIX,
        /// <summary>
        /// R serializes as the single letter "R".
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="R")]
        R,
        [System.Runtime.Serialization.EnumMember(Value="VNA")]
        VNA,
        [System.Runtime.Serialization.EnumMember(Value="ZendelioVersicherungsAG")]
        ZendelioVersicherungsAG,
        [System.Runtime.Serialization.EnumMember(Value="NichtVorhanden")]
        NichtVorhanden,
        [System.Runtime.Serialization.EnumMember(Value="Allemex")]
        Allemex,
        [System.Runtime.Serialization.EnumMember(Value="BT_Net")]
        BT_Net,
        [System.Runtime.Serialization.EnumMember(Value="NV_BANK_LEBEN")]
        NV_BANK_LEBEN,
        [System.Runtime.Serialization.EnumMember(Value="NV_LEBEN")]
        NV_LEBEN,
        [System.Runtime.Serialization.EnumMember(Value="Alle")]
        Alle,
        [System.Runtime.Serialization.EnumMember(Value="Dienstleistung")]
        Dienstleistung,
        [System.Runtime.Serialization.EnumMember(Value="SYLAVEL")]
        SYLAVEL,
        [System.Runtime.Serialization.EnumMember(Value = "Basler")]
        Basler,
        [System.Runtime.Serialization.EnumMember(Value = "Konzern")]
        Konzern,
        [System.Runtime.Serialization.EnumMember(Value = "nichtOeffentlicheOeD")]
        nichtOeffentlicheOeD,
        [System.Runtime.Serialization.EnumMember(Value = "BaM")]
        BaM,
        [System.Runtime.Serialization.EnumMember(Value = "Velvavel")]
        Velvavel,
        [System.Runtime.Serialization.EnumMember(Value = "BankersLife")]
        BankersLife,
        [System.Runtime.Serialization.EnumMember(Value = "BaslerLebenSBK")]
        BaslerLebenSBK,
        [System.Runtime.Serialization.EnumMember(Value = "BaslerSterbegeldkasse")]
        BaslerSterbegeldkasse,
        [System.Runtime.Serialization.EnumMember(Value = "BaslerLebenSBK2")]
        BaslerLebenSBK2,
        [System.Runtime.Serialization.EnumMember(Value = "VelvavelLife")]
        VelvavelLife,
        [System.Runtime.Serialization.EnumMember(Value = "NorraDor")]
        NorraDor,
        [System.Runtime.Serialization.EnumMember(Value = "NV_EVRADOR_Beamten_Lebensvers_AG")]
        NV_EVRADOR_Beamten_Lebensvers_AG,
        [System.Runtime.Serialization.EnumMember(Value = "Evrador")]
        Evrador,
        [System.Runtime.Serialization.EnumMember(Value = "O_DirektRealisiert")]
        O_DirektRealisiert,
        [System.Runtime.Serialization.EnumMember(Value = "BestAssekuranz_1")]
        BestAssekuranz_1,
        [System.Runtime.Serialization.EnumMember(Value = "BralelorLebenNeu")]
        BralelorLebenNeu,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMember(Value = "AachenerMuenchener")]
        AachenerMuenchener,
        [System.Runtime.Serialization.EnumMember(Value = "Allzweck")]
        Allzweck,
        [System.Runtime.Serialization.EnumMember(Value = "DrataTia")]
        DrataTia,
        [System.Runtime.Serialization.EnumMember(Value = "Laufend")]
        Laufend,
        [System.Runtime.Serialization.EnumMember(Value = "MIBENIX")]
        MIBENIX,
        /// <summary>
        /// Unbekannt is the last member with a Value and has the implicit integer 60, counted from
        /// NLV at 0.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Unbekannt")]
        Unbekannt,
        /// <summary>
        /// The explicit 61 equals the next implicit number after Unbekannt, so the numbering has no
        /// gap; BT_DAS through b80_BT_BALVI follow as 62 to 67. None of these seven has an
        /// EnumMember, so no wire text is set for them here.
        /// </summary>
        BRARODOR_Standard_08 = 61,
        BT_DAS,
        Bayerische,
        Evrador_Krankenversicherung_AG_RALDATOR,
        Krankenversicherung_8,
        Talnonia,
        b80_BT_BALVI,
    }
}
