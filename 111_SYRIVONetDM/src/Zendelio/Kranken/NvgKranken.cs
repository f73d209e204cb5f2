/*
 * Declares code lists for health-insurance data in the nvg-kranken XML namespace, following the
 * same scheme as the motor enums. DataContractSerializer uses the EnumMember strings, and
 * XmlSerializer uses the XmlType name and namespace with member names as values. The XmlType
 * namespace keeps STE_TarifgenerationErweitert here apart from the type of the same name in the
 * motor namespace. Code that imports both CLR namespaces must qualify
 * BT_STE_TarifgenerationErweitert. Some members use the short EnumMember form and others the fully
 * qualified System.Runtime.Serialization.EnumMember; both name the same attribute.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
    #region STE - Einfache Typen Nvg
    #region STE_FragenkomplexArtErweitert
    /// <summary>
    /// Single-member enum. Sonstige is both the only value and the default (0), so an unset field
    /// cannot be told from an explicit Sonstige.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "STE_FragenkomplexArtErweitert", Namespace = "http://services.nuernberger.de/bipro/nvg-kranken")]
    public enum BT_STE_FragenkomplexArtErweitert
    {
        [EnumMember(Value = "Sonstige")]
        Sonstige
    }
    #endregion

    #region STE_TarifgenerationErweitert
    /// <summary>
    /// Wire values are four-digit strings. The underscore prefix is needed because identifiers
    /// cannot start with a digit. _2008 is integer 0 and _2012 is integer 1, not the numbers they
    /// are written as.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "STE_TarifgenerationErweitert", Namespace = "http://services.nuernberger.de/bipro/nvg-kranken")]
    public enum BT_STE_TarifgenerationErweitert
    {
        [EnumMember(Value = "2008")]
        _2008,
        [EnumMember(Value = "2012")]
        _2012
    }
    #endregion

    #region STE_VorgabeBerechnungErweitert
    /// <summary>
    /// Single member, so Tagessaetze is also what an uninitialised field of this type holds.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "STE_VorgabeBerechnungErweitert", Namespace = "http://services.nuernberger.de/bipro/nvg-kranken")]
    public enum BT_STE_VorgabeBerechnungErweitert
    {
        [EnumMember(Value = "Tagessaetze")]
        Tagessaetze
    }
    #endregion
    #endregion

    #region ST - Einfache Typen Nvg
    #region ST_ArtAntragspruefung
    /// <summary>
    /// Formular through Risikopruefung take integers 0 to 17 by position.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "ST_ArtAntragspruefung", Namespace = "http://services.nuernberger.de/bipro/nvg-kranken")]
    public enum BT_ST_ArtAntragspruefung
    {
        [EnumMember(Value = "Formular")]
        Formular,
        [EnumMember(Value = "Gesundheit")]
        Gesundheit,
        [EnumMember(Value = "Gesamt")]
        Gesamt,
        [System.Runtime.Serialization.EnumMember(Value="IstKrankenantrag")]
        IstKrankenantrag,
        [System.Runtime.Serialization.EnumMember(Value="Normrisikopruefung")]
        Normrisikopruefung,
        [System.Runtime.Serialization.EnumMember(Value="VVGAbsicherung")]
        VVGAbsicherung,
        [System.Runtime.Serialization.EnumMember(Value="DM")]
        DM,
        [System.Runtime.Serialization.EnumMember(Value="Gesamtpruefung")]
        Gesamtpruefung,
        [System.Runtime.Serialization.EnumMember(Value="ST_10007_001_3")]
        ST_10007_001_3,
        [System.Runtime.Serialization.EnumMember(Value="ExSantePruefung")]
        ExSantePruefung,
        [System.Runtime.Serialization.EnumMember(Value="HausaerztlicheAnamnese")]
        HausaerztlicheAnamnese,
        [System.Runtime.Serialization.EnumMember(Value="Kranken")]
        Kranken,
        [System.Runtime.Serialization.EnumMember(Value="ZusatzKranken")]
        ZusatzKranken,
        [System.Runtime.Serialization.EnumMember(Value="SantraxEmit")]
        SantraxEmit,
        [System.Runtime.Serialization.EnumMember(Value="SantraxUMV")]
        SantraxUMV,
        [System.Runtime.Serialization.EnumMember(Value="Annahme")]
        Annahme,
        [System.Runtime.Serialization.EnumMember(Value="Ablehnung")]
        Ablehnung,
        [System.Runtime.Serialization.EnumMember(Value="Risikopruefung")]
        Risikopruefung,
        /// <summary>
        /// IFRAME = 18 equals the position it would get anyway, and Standard follows as 19. Neither
        /// has EnumMember. On an enum marked DataContract, only EnumMember members belong to the
        /// contract, so DataContractSerializer cannot write or read these two; XmlSerializer writes
        /// their names.
        /// </summary>
        IFRAME = 18,
        Standard,
    }
    #endregion

    #region ST_ArtPruefergebnis
    /// <summary>
    /// Result codes whose wire values equal the member names, in mixed casing (Normal, ok,
    /// notAcceptable) and with ö in three names. Matching is by exact string, so "OK" would not map
    /// to ok. Ablehnung, IstAblehnung and abgelehnt are distinct members with distinct strings.
    /// </summary>
    [DataContract,
    Serializable,
    XmlType(TypeName = "ST_ArtPruefergebnis", Namespace = "http://services.nuernberger.de/bipro/nvg-kranken")]
    public enum BT_ST_ArtPruefergebnis
    {
        [EnumMember(Value = "Normal")]
        Normal,
        [EnumMember(Value = "InfoAnforderung")]
        InfoAnforderung,
        [EnumMember(Value = "Angebot")]
        Angebot,
        [EnumMember(Value = "Pruefung")]
        Pruefung,
        [EnumMember(Value = "Ablehnung")]
        Ablehnung,
        [System.Runtime.Serialization.EnumMember(Value="Annahme")]
        Annahme,
        [System.Runtime.Serialization.EnumMember(Value="AnnahmeNachEntsprechung")]
        AnnahmeNachEntsprechung,
        [System.Runtime.Serialization.EnumMember(Value="IstAblehnung")]
        IstAblehnung,
        [System.Runtime.Serialization.EnumMember(Value="IstAblehnungVonEinzelleistungen")]
        IstAblehnungVonEinzelleistungen,
        [System.Runtime.Serialization.EnumMember(Value="IstInformationMitBearbeitung")]
        IstInformationMitBearbeitung,
        [System.Runtime.Serialization.EnumMember(Value="IstVertragsaenderung")]
        IstVertragsaenderung,
        [System.Runtime.Serialization.EnumMember(Value="NichtVersicherbar")]
        NichtVersicherbar,
        [System.Runtime.Serialization.EnumMember(Value="Pruefung_nicht_moeglich")]
        Pruefung_nicht_moeglich,
        [System.Runtime.Serialization.EnumMember(Value="VorlaeufigeDeckung")]
        VorlaeufigeDeckung,
        [System.Runtime.Serialization.EnumMember(Value="Zusatztarif_angenommen")]
        Zusatztarif_angenommen,
        [System.Runtime.Serialization.EnumMember(Value="erhöhtes_Risiko_Ablehnung")]
        erhöhtes_Risiko_Ablehnung,
        [System.Runtime.Serialization.EnumMember(Value="erhöhtes_Risiko_Angebot")]
        erhöhtes_Risiko_Angebot,
        [System.Runtime.Serialization.EnumMember(Value="gutachterliche_Pruefung_notwendig")]
        gutachterliche_Pruefung_notwendig,
        [System.Runtime.Serialization.EnumMember(Value="kein_erhöhtes_Risiko")]
        kein_erhöhtes_Risiko,
        [System.Runtime.Serialization.EnumMember(Value="abgelehnt")]
        abgelehnt,
        [System.Runtime.Serialization.EnumMember(Value="bitteUeberpruefen")]
        bitteUeberpruefen,
        [System.Runtime.Serialization.EnumMember(Value="grundVorhanden")]
        grundVorhanden,
        [System.Runtime.Serialization.EnumMember(Value="keineRegel")]
        keineRegel,
        [System.Runtime.Serialization.EnumMember(Value="notAcceptable")]
        notAcceptable,
        [System.Runtime.Serialization.EnumMember(Value="ok")]
        ok,
        [System.Runtime.Serialization.EnumMember(Value="umfang")]
        umfang,
        [System.Runtime.Serialization.EnumMember(Value="unvollstaendig")]
        unvollstaendig,
        [System.Runtime.Serialization.EnumMember(Value="valuationRequired")]
        valuationRequired,
        [System.Runtime.Serialization.EnumMember(Value="wartet")]
        wartet,
        /// <summary>
        /// Nichts is the last member, with integer 29; the default value 0 is Normal.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Nichts")]
        Nichts,
    }
    #endregion
    #endregion
}
