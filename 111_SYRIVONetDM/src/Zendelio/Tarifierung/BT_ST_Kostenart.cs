/*
 * Lists the cost types a tariff calculation can name, as an enum whose members carry EnumMember
 * values that DataContractSerializer writes and reads instead of the member names. No member has
 * an explicit number, so each takes its position from zero: AK_Betrag is 0, AKBetragMitAKM is 86,
 * and WeitereKostenNachAnfangsbeitrag, the last of 106, is 105. Inserting or moving a member
 * renumbers every member after it, which matters wherever the integer is stored or cast, but it
 * leaves the data-contract text unchanged. Only appending at the end keeps both the integers and
 * the text stable.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Each serializer sees this type differently. Binary formats that honour [Serializable] keep
    /// the integer. The data contract sets no Name, so it takes the type name BT_ST_Kostenart.
    /// XmlSerializer uses the name ST_Kostenart from XmlType. XmlSerializer takes member text from
    /// XmlEnumAttribute, not from EnumMember, so it writes the member name. For most members the
    /// name equals the Value, but not for the hyphenated ones or for Jahrespraemie_JP.
    /// </summary>
    [System.Serializable()]
    [DataContractAttribute()]
    [XmlTypeAttribute(Namespace="http://services.insurer.example/bipro/nvg-tarifierung", TypeName="ST_Kostenart")]
    public enum BT_ST_Kostenart
    {
        
        /// <summary>
        /// As the first member, AK_Betrag is what default(BT_ST_Kostenart) and an unassigned
        /// non-nullable field hold. A zero value therefore cannot be told apart from a deliberate
        /// AK_Betrag.
        /// </summary>
        [EnumMemberAttribute(Value="AK_Betrag")]
        AK_Betrag,
        
        [EnumMemberAttribute(Value="EK_Betrag")]
        EK_Betrag,
        
        [EnumMemberAttribute(Value="BK_Betrag")]
        BK_Betrag,
        
        [EnumMemberAttribute(Value="JK_Betrag")]
        JK_Betrag,
        
        [EnumMemberAttribute(Value="BK_Betrag_2")]
        BK_Betrag_2,
        
        [EnumMemberAttribute(Value="BK_A_Betrag")]
        BK_A_Betrag,
        
        [EnumMemberAttribute(Value="EK_SZ")]
        EK_SZ,
        
        [EnumMemberAttribute(Value="BK_var")]
        BK_var,
        
        [EnumMemberAttribute(Value="JK_erh")]
        JK_erh,
        
        [EnumMemberAttribute(Value="VK_VS")]
        VK_VS,
        
        [EnumMemberAttribute(Value="VK_DK")]
        VK_DK,
        
        [EnumMemberAttribute(Value="VK_Abruf")]
        VK_Abruf,
        
        [EnumMemberAttribute(Value="VK_Rente")]
        VK_Rente,
        
        [EnumMemberAttribute(Value="VK_bfr")]
        VK_bfr,
        
        [EnumMemberAttribute(Value="VK_bfr_vorletztes")]
        VK_bfr_vorletztes,
        
        [EnumMemberAttribute(Value="VK_bfr_drittletztes")]
        VK_bfr_drittletztes,
        
        [EnumMemberAttribute(Value="VK_bfr_mindestens")]
        VK_bfr_mindestens,
        
        [EnumMemberAttribute(Value="VK_SZ")]
        VK_SZ,
        
        [EnumMemberAttribute(Value="VK_SZ_vorletztes")]
        VK_SZ_vorletztes,
        
        [EnumMemberAttribute(Value="VK_SZ_drittletztes")]
        VK_SZ_drittletztes,
        
        [EnumMemberAttribute(Value="VK_SZ_mindestens")]
        VK_SZ_mindestens,
        
        [EnumMemberAttribute(Value="Gamma_Invest")]
        Gamma_Invest,
        
        [EnumMemberAttribute(Value="AVmG_Gebuehr")]
        AVmG_Gebuehr,
        
        [EnumMemberAttribute(Value="StueckKosten")]
        StueckKosten,
        
        [EnumMemberAttribute(Value="Bezug_VS")]
        Bezug_VS,
        
        [EnumMemberAttribute(Value="Bezug_DK")]
        Bezug_DK,
        
        [EnumMemberAttribute(Value="Bezug_Abruf")]
        Bezug_Abruf,
        
        [EnumMemberAttribute(Value="Bezug_Rente")]
        Bezug_Rente,
        
        [EnumMemberAttribute(Value="EK_Zusatz_Betrag")]
        EK_Zusatz_Betrag,
        
        [EnumMemberAttribute(Value="BEK_Betrag")]
        BEK_Betrag,
        
        [EnumMemberAttribute(Value="BK_konst")]
        BK_konst,
        
        [EnumMemberAttribute(Value="JK_var")]
        JK_var,
        
        /// <summary>
        /// The wire text AK-BETRAG contains a hyphen, which an identifier cannot, so the member is
        /// named AK_BETRAG. It is a separate member at 32, distinct from AK_Betrag at 0, and the
        /// two texts differ only in case and separator. Under XmlSerializer this member is written
        /// as AK_BETRAG.
        /// </summary>
        [EnumMemberAttribute(Value="AK-BETRAG")]
        AK_BETRAG,
        
        [EnumMemberAttribute(Value="AKM")]
        AKM,
        
        [EnumMemberAttribute(Value="AKV")]
        AKV,
        
        [EnumMemberAttribute(Value="VKB")]
        VKB,
        
        [EnumMemberAttribute(Value="VKB2")]
        VKB2,
        
        [EnumMemberAttribute(Value="VKV")]
        VKV,
        
        /// <summary>
        /// From here on, each hyphenated wire text maps to an underscore name. Reading VKV-B yields
        /// VKV_B (38), and the member name is never what the data contract writes for these.
        /// </summary>
        [EnumMemberAttribute(Value="VKV-B")]
        VKV_B,
        
        [EnumMemberAttribute(Value="VKV-PB")]
        VKV_PB,
        
        [EnumMemberAttribute(Value="VKV-F")]
        VKV_F,
        
        [EnumMemberAttribute(Value="VKV-A")]
        VKV_A,
        
        [EnumMemberAttribute(Value="VKA")]
        VKA,
        
        [EnumMemberAttribute(Value="VKE")]
        VKE,
        
        [EnumMemberAttribute(Value="VKJ")]
        VKJ,
        
        [EnumMemberAttribute(Value="VKAAA")]
        VKAAA,
        
        [EnumMemberAttribute(Value="AK_SZ")]
        AK_SZ,
        
        [EnumMemberAttribute(Value="Bezug_VKV")]
        Bezug_VKV,
        
        [EnumMemberAttribute(Value="Bezug_VKV-B")]
        Bezug_VKV_B,
        
        [EnumMemberAttribute(Value="Bezug_VKV-PB")]
        Bezug_VKV_PB,
        
        [EnumMemberAttribute(Value="Bezug_VKV-F")]
        Bezug_VKV_F,
        
        [EnumMemberAttribute(Value="Bezug_VKV-A")]
        Bezug_VKV_A,
        
        [EnumMemberAttribute(Value="Bezug_VKAAA")]
        Bezug_VKAAA,
        
        [EnumMemberAttribute(Value="VKV-I")]
        VKV_I,
        
        [EnumMemberAttribute(Value="Bezug_VKV-I")]
        Bezug_VKV_I,
        
        [EnumMemberAttribute(Value="Bezug_AK_SZ")]
        Bezug_AK_SZ,
        
        [EnumMemberAttribute(Value="Bezug_VK_SZ")]
        Bezug_VK_SZ,
        
        /// <summary>
        /// The name Jahrespraemie_JP differs from its wire text JP. Data contracts write JP, while
        /// XmlSerializer and ToString give Jahrespraemie_JP. Lookups by name, such as Enum.Parse,
        /// need Jahrespraemie_JP.
        /// </summary>
        [EnumMemberAttribute(Value="JP")]
        Jahrespraemie_JP,
        
        [EnumMemberAttribute(Value="JP_Anfangsbeitrag")]
        JP_Anfangsbeitrag,
        
        [EnumMemberAttribute(Value="JP_Folgebeitrag")]
        JP_Folgebeitrag,
        
        [EnumMemberAttribute(Value="JP_A")]
        JP_A,
        
        /// <summary>
        /// VKV_10 keeps an underscore in its wire text, while the four after it put a hyphen before
        /// the suffix (VKV-B_10 for VKV_B_10). Texts must be copied exactly, since a data-contract
        /// read of an unlisted text such as VKV-10 fails.
        /// </summary>
        [EnumMemberAttribute(Value="VKV_10")]
        VKV_10,
        
        [EnumMemberAttribute(Value="VKV-B_10")]
        VKV_B_10,
        
        [EnumMemberAttribute(Value="VKV-PB_10")]
        VKV_PB_10,
        
        [EnumMemberAttribute(Value="VKV-F_10")]
        VKV_F_10,
        
        [EnumMemberAttribute(Value="VKV-A_10")]
        VKV_A_10,
        
        [EnumMemberAttribute(Value="VKAAA_10")]
        VKAAA_10,
        
        [EnumMemberAttribute(Value="VKJ-ZV")]
        VKJ_ZV,
        
        /// <summary>
        /// The AltZertGPIB_ group runs from 68 to 85, and each of its wire texts equals the member
        /// name.
        /// </summary>
        [EnumMemberAttribute(Value="AltZertGPIB_keff")]
        AltZertGPIB_keff,
        
        [EnumMemberAttribute(Value="AltZertGPIB_rstern")]
        AltZertGPIB_rstern,
        
        [EnumMemberAttribute(Value="AltZertGPIB_rk")]
        AltZertGPIB_rk,
        
        [EnumMemberAttribute(Value="AltZertGPIB_AK_HV")]
        AltZertGPIB_AK_HV,
        
        [EnumMemberAttribute(Value="AltZertGPIB_AK_ZV")]
        AltZertGPIB_AK_ZV,
        
        [EnumMemberAttribute(Value="AltZertGPIB_VWK_1VJ_HV")]
        AltZertGPIB_VWK_1VJ_HV,
        
        [EnumMemberAttribute(Value="AltZertGPIB_VWK_1VJ_ZV")]
        AltZertGPIB_VWK_1VJ_ZV,
        
        [EnumMemberAttribute(Value="AltZertGPIB_VWK_Ansparphase_HV")]
        AltZertGPIB_VWK_Ansparphase_HV,
        
        [EnumMemberAttribute(Value="AltZertGPIB_VWK_Ansparphase_ZV")]
        AltZertGPIB_VWK_Ansparphase_ZV,
        
        [EnumMemberAttribute(Value="AltZertGPIB_VWK_Auszahlphase_HV")]
        AltZertGPIB_VWK_Auszahlphase_HV,
        
        [EnumMemberAttribute(Value="AltZertGPIB_VWK_Auszahlphase_ZV")]
        AltZertGPIB_VWK_Auszahlphase_ZV,
        
        [EnumMemberAttribute(Value="AltZertGPIB_VWK_KKG0")]
        AltZertGPIB_VWK_KKG0,
        
        [EnumMemberAttribute(Value="AltZertGPIB_VWK_KKG1")]
        AltZertGPIB_VWK_KKG1,
        
        [EnumMemberAttribute(Value="AltZertGPIB_VWK_KKG2")]
        AltZertGPIB_VWK_KKG2,
        
        [EnumMemberAttribute(Value="AltZertGPIB_VWK_KKG3")]
        AltZertGPIB_VWK_KKG3,
        
        [EnumMemberAttribute(Value="AltZertGPIB_VWK_KKG4")]
        AltZertGPIB_VWK_KKG4,
        
        [EnumMemberAttribute(Value="AltZertGPIB_VWK_HV")]
        AltZertGPIB_VWK_HV,
        
        [EnumMemberAttribute(Value="AltZertGPIB_VWK_ZV")]
        AltZertGPIB_VWK_ZV,
        
        [EnumMemberAttribute(Value="AKBetragMitAKM")]
        AKBetragMitAKM,
        [EnumMemberAttribute(Value="Ausgabeaufschlag")]
        Ausgabeaufschlag,
        [EnumMemberAttribute(Value="BezugsgroesseAbrufphase")]
        BezugsgroesseAbrufphase,
        [EnumMemberAttribute(Value="BezugsgroesseBeitragsfrei")]
        BezugsgroesseBeitragsfrei,
        [EnumMemberAttribute(Value="BezugsgroesseDeckungskapital")]
        BezugsgroesseDeckungskapital,
        [EnumMemberAttribute(Value="BezugsgroesseRentenbezug")]
        BezugsgroesseRentenbezug,
        [EnumMemberAttribute(Value="EinmaligeAbschlusskosten")]
        EinmaligeAbschlusskosten,
        [EnumMemberAttribute(Value="ErhoehungWeitereKosten")]
        ErhoehungWeitereKosten,
        [EnumMemberAttribute(Value="JaehrlicheKosten")]
        JaehrlicheKosten,
        [EnumMemberAttribute(Value="KostenAbrufphase")]
        KostenAbrufphase,
        [EnumMemberAttribute(Value="KostenBeitragsfrei")]
        KostenBeitragsfrei,
        [EnumMemberAttribute(Value="KostenDeckungskapital")]
        KostenDeckungskapital,
        [EnumMemberAttribute(Value="KostenFondsvermoegen")]
        KostenFondsvermoegen,
        [EnumMemberAttribute(Value="KostenRentenbezug")]
        KostenRentenbezug,
        [EnumMemberAttribute(Value="KostenRueckkaufswert")]
        KostenRueckkaufswert,
        [EnumMemberAttribute(Value="KostenSonderzahlung")]
        KostenSonderzahlung,
        /// <summary>
        /// Kostenart_68 sits at 102 and Kostenart_69 at 103. The digits belong only to the text and
        /// do not give the enum's integer: casting 68 yields AltZertGPIB_keff.
        /// </summary>
        [EnumMemberAttribute(Value="Kostenart_68")]
        Kostenart_68,
        [EnumMemberAttribute(Value="Kostenart_69")]
        Kostenart_69,
        [EnumMemberAttribute(Value="WeitereKosten")]
        WeitereKosten,
        /// <summary>
        /// WeitereKostenNachAnfangsbeitrag is the last member, at 105. Casting any integer above
        /// 105 or below 0 still succeeds, but it yields an undefined value that the data contract
        /// cannot write.
        /// </summary>
        [EnumMemberAttribute(Value="WeitereKostenNachAnfangsbeitrag")]
        WeitereKostenNachAnfangsbeitrag,
    }
}
