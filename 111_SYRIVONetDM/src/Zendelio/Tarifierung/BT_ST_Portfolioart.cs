/*
 * Names the portfolio or fund arrangement a tariff uses, as 21 members. Each is serialized by
 * EnumMember text equal to its own name, so data contracts and XmlSerializer write the same text.
 * The implicit integers run from 0 to 20 in declaration order, with Vermoegensverwaltung at 0 and
 * therefore the default of a non-nullable field. Later members spell the attribute as EnumMember
 * or EnumMemberAttribute, fully qualified; both spellings name the same attribute and behave
 * alike.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    
    
    [System.Serializable()]
    [DataContractAttribute()]
    [XmlTypeAttribute(Namespace="http://services.insurer.example/bipro/nvg-tarifierung", TypeName="ST_Portfolioart")]
    public enum BT_ST_Portfolioart
    {
        
        [EnumMemberAttribute(Value="Vermoegensverwaltung")]
        Vermoegensverwaltung,
        
        [EnumMemberAttribute(Value="EinzelDachfonds")]
        EinzelDachfonds,
        
        [EnumMemberAttribute(Value="Depot")]
        Depot,
        
        [EnumMemberAttribute(Value="ProfiAuswahlDepot")]
        ProfiAuswahlDepot,
        
        [EnumMemberAttribute(Value="Garantiefonds")]
        Garantiefonds,
        [System.Runtime.Serialization.EnumMember(Value="Einzelfonds")]
        Einzelfonds,
        [System.Runtime.Serialization.EnumMember(Value="EinzelfondsDepotFuerDachfonds")]
        EinzelfondsDepotFuerDachfonds,
        [System.Runtime.Serialization.EnumMember(Value="FondsSchwankend")]
        FondsSchwankend,
        [System.Runtime.Serialization.EnumMember(Value="Basis_Premium")]
        Basis_Premium,
        /// <summary>
        /// Basis_Premium_Net (9) and Basis_Premium (8) are distinct values. A data-contract read
        /// compares the whole text, so the longer text never falls back to the shorter.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Basis_Premium_Net")]
        Basis_Premium_Net,
        [System.Runtime.Serialization.EnumMember(Value="BenutzerdefinierterFondsmix")]
        BenutzerdefinierterFondsmix,
        [System.Runtime.Serialization.EnumMember(Value="Fair_Premium")]
        Fair_Premium,
        [System.Runtime.Serialization.EnumMember(Value="Standardfonds")]
        Standardfonds,
        [System.Runtime.Serialization.EnumMember(Value="StandardfondsIndividuell")]
        StandardfondsIndividuell,
        [System.Runtime.Serialization.EnumMember(Value="VL")]
        VL,
        [System.Runtime.Serialization.EnumMember(Value="Garantieportfolio")]
        Garantieportfolio,
        [System.Runtime.Serialization.EnumMember(Value = "Portfoliomanagement")]
        Portfoliomanagement,
        [System.Runtime.Serialization.EnumMember(Value = "Zusatzfonds")]
        Zusatzfonds,
        [System.Runtime.Serialization.EnumMember(Value = "Investmentanlage")]
        Investmentanlage,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "DepotAVignaRenten_1")]
        DepotAVignaRenten_1,
        /// <summary>
        /// Portfolio, the last member at 20, is a word that also appears inside other texts such as
        /// Garantieportfolio. Whole-string matching still maps each text to exactly one member.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Portfolio")]
        Portfolio,
    }
}
