/*
 * State codes whose DataContract wire texts are short abbreviations, repeated as the C# name
 * suffix; for example, Bayern_BY goes out as BY. Later members use longer texts, and the final
 * three have no EnumMember mark. Int values run 0 to 25.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Code gegebenenfalls erg&#xe4;nzen, gültige Werte sind in der Masterdatenbank für den Schlüssel "Bundesland" hinterlegt
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName="ST_Bundesland", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Bundesland
    {
        
        /// <summary>
        /// Brandenburg_BB is 0. IBT_BerufstaetigkeitErweiterung stores this enum as nullable, so
        /// null rather than 0 means that no state was given.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BB")]
        Brandenburg_BB,
        
        /// <summary>
        /// Berlin has four encodings in this enum: BLO and BLW here, plus Berlin and
        /// BerlinVorBezirksreform further down. Each has its own int value and wire text.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BLO")]
        BerlinOst_BLO,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BLW")]
        BerlinWest_BLW,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BR")]
        Bremen_BR,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BW")]
        BadenWuerttemberg_BW,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BY")]
        Bayern_BY,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="HBG")]
        Hamburg_HBG,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="HES")]
        Hessen_HES,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="MV")]
        MecklenburgVorpommern_MV,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NDS")]
        Niedersachsen_NDS,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NW")]
        NordrheinWestfalen_NW,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="RP")]
        RheinlandPfalz_RP,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SA")]
        SachsenAnhalt_SA,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SC")]
        Sachsen_SC,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SH")]
        SchleswigHolstein_SH,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SL")]
        Saarland_SL,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="TH")]
        Thueringen_TH,
        
        /// <summary>
        /// Bund_BUN is 17 and sends BUN.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BUN")]
        Bund_BUN,

        /// <summary>
        /// NF is 18, and its name equals its wire text.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="NF")]
        NF,
        [System.Runtime.Serialization.EnumMember(Value="Berlin")]
        Berlin,
        [System.Runtime.Serialization.EnumMember(Value="KeinBundesland")]
        KeinBundesland,
        [System.Runtime.Serialization.EnumMember(Value="Mecklenburg_Vorpomm")]
        Mecklenburg_Vorpomm,
        [System.Runtime.Serialization.EnumMember(Value = "BerlinVorBezirksreform")]
        BerlinVorBezirksreform,
        /// <summary>
        /// The explicit 23 equals the position it already has after BerlinVorBezirksreform at 22;
        /// the two members after it become 24 and 25. These three carry no EnumMember mark, so they
        /// fall outside the DataContract wire texts defined above. XmlSerializer writes their C#
        /// names.
        /// </summary>
        BreiterPlusAngebot = 23,
        HamburgerSenat,
        Insights_PlusAngebot,
    }
}
