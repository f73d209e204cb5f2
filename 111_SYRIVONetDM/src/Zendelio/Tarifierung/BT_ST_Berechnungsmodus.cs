/*
 * Names the calculation mode of a tariff request. The members up to LaufendeBeitraege carry
 * EnumMember texts, used by DataContractSerializer, and for each of them the text equals the
 * member name that XmlSerializer writes. Their values run implicitly from Standard at 0 to
 * LaufendeBeitraege at 22.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Berechnungsmodus", Namespace = "http://services.versicherer.example/bipro/zendelio-tarifierung")]
    public enum BT_ST_Berechnungsmodus
    {
        [EnumMember(Value = "Standard")]
        Standard,

        [EnumMember(Value = "Kompakt")]
        Kompakt,

        [EnumMember(Value = "Experte")]
        Experte,
        [EnumMember(Value="AuswertungAbschlussentscheidung")]
        AuswertungAbschlussentscheidung,
        [EnumMember(Value="Nach_R_DS_SL_Stufenmodell")]
        Nach_R_DS_SL_Stufenmodell,
        [EnumMember(Value="Bestandsaktionsmodus")]
        Bestandsaktionsmodus,
        /// <summary>
        /// The fully qualified attribute used from here on is the same EnumMember attribute as the
        /// short form above.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "FixerSparbetrag")]
        FixerSparbetrag,
        [System.Runtime.Serialization.EnumMember(Value = "Bestandsrechnung")]
        Bestandsrechnung,
        [System.Runtime.Serialization.EnumMember(Value = "BT_InitialesAngebotMitMindestbeitrag")]
        BT_InitialesAngebotMitMindestbeitrag,
        [System.Runtime.Serialization.EnumMember(Value = "BT_VollstaendigeErmittlungOhneMindestbeitrag")]
        BT_VollstaendigeErmittlungOhneMindestbeitrag,
        [System.Runtime.Serialization.EnumMember(Value = "Vollstaendig")]
        Vollstaendig,
        [System.Runtime.Serialization.EnumMember(Value = "KatErmittlung")]
        KatErmittlung,
        [System.Runtime.Serialization.EnumMember(Value = "VersicherungsvermittlerGrafische")]
        VersicherungsvermittlerGrafische,
        [System.Runtime.Serialization.EnumMember(Value = "DumpingUeberZillmermodell")]
        DumpingUeberZillmermodell,
        /// <summary>
        /// ANGEBOT is upper case in both name and text. Matching is case-sensitive, so it is a
        /// different value from any mixed-case Angebot spelling.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "ANGEBOT")]
        ANGEBOT,
        [System.Runtime.Serialization.EnumMember(Value = "AngebotAngebotPlus")]
        AngebotAngebotPlus,
        [System.Runtime.Serialization.EnumMember(Value = "Kunde")]
        Kunde,
        [System.Runtime.Serialization.EnumMember(Value = "Berater")]
        Berater,
        [System.Runtime.Serialization.EnumMember(Value = "BasicMobile")]
        BasicMobile,
        [System.Runtime.Serialization.EnumMember(Value = "KeinSteuerungsfaktor")]
        KeinSteuerungsfaktor,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMember(Value = "Ergaenzung")]
        Ergaenzung,
        [System.Runtime.Serialization.EnumMember(Value = "Kapital")]
        Kapital,
        [System.Runtime.Serialization.EnumMember(Value = "LaufendeBeitraege")]
        LaufendeBeitraege,
        /// <summary>
        /// This member is pinned to 23, the value implicit numbering would give after
        /// LaufendeBeitraege at 22, so the sequence has no gap. The members after it count on to
        /// keinTarif_3 at 36. Unlike the members above, these carry no EnumMember attribute:
        /// DataContractSerializer only maps members that have one, while XmlSerializer writes the
        /// plain member name.
        /// </summary>
        AktuelleRisiko = 23,
        AnBedarfBasiert,
        Beihilfe,
        Beratungssimulation,
        Durchschnittsbasis,
        Familie,
        Familientarif_2,
        KeinTarifierung,
        PFL_01,
        Polizist_2,
        SELEKTIV,
        Schweregrad,
        VorgabePflegeKompakt,
        /// <summary>
        /// As the last member, keinTarif_3 holds 36, so appending after it keeps every earlier
        /// number stable.
        /// </summary>
        keinTarif_3,
    }
}
