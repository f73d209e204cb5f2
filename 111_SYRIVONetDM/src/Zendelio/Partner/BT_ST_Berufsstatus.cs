/*
 * Occupational status codes built up by appending members from several code schemes. Every member
 * except the last carries an EnumMember mark, whose text is what DataContract serialization
 * writes. XmlSerializer writes the C# name. Int values run 0 to 60 by position, and the last
 * member sets 60 explicitly, which equals its position.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Auszug aus Dokument B2C_CommonDatatypes_V2_18.doc
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName="ST_Berufsstatus", Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_Berufsstatus
    {
        
        /// <summary>
        /// Auszubildender is 0 and is therefore the value of any unset non-nullable field.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Auszubildender")]
        Auszubildender,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Student")]
        Student,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Berufseinsteiger")]
        Berufseinsteiger,
        
        /// <summary>
        /// The wire text contains a space, which a C# name cannot. DataContract serialization
        /// writes "im Beruf", while XmlSerializer writes im_Beruf. Int value 3.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="im Beruf")]
        im_Beruf,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Ausgeschiedener")]
        Ausgeschiedener,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Altersrentner")]
        Altersrentner,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Invalidenrentner")]
        Invalidenrentner,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Witwenrentner")]
        Witwenrentner,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="GescheftsfuehrerBeteiligungskapital")]
        GescheftsfuehrerBeteiligungskapital,
        [System.Runtime.Serialization.EnumMember(Value="Berufsunfaehig_Minderheitsgesellschafter")]
        Berufsunfaehig_Minderheitsgesellschafter,
        [System.Runtime.Serialization.EnumMember(Value="Hinterbliebenenversorgung_aus_Berufsunfaehigkeit")]
        Hinterbliebenenversorgung_aus_Berufsunfaehigkeit,
        [System.Runtime.Serialization.EnumMember(Value="Selbstaendig_Einzelunternehmer_Landwirt_Organmitglied")]
        Selbstaendig_Einzelunternehmer_Landwirt_Organmitglied,
        [System.Runtime.Serialization.EnumMember(Value="Selbstaendig_freiberuflich_Mehrheitsgesellschafter")]
        Selbstaendig_freiberuflich_Mehrheitsgesellschafter,
        [System.Runtime.Serialization.EnumMember(Value="Selbstaendig_gewerblich_Mehrheitsgesellschafter")]
        Selbstaendig_gewerblich_Mehrheitsgesellschafter,
        [System.Runtime.Serialization.EnumMember(Value="Geschiedene_r")]
        Geschiedene_r,
        [System.Runtime.Serialization.EnumMember(Value="Invalide_r")]
        Invalide_r,
        [System.Runtime.Serialization.EnumMember(Value="Witwe_r")]
        Witwe_r,
        /// <summary>
        /// The suffix numbers in this group belong only to the text.
        /// ArbeitsVerdienstlosausgeschieden_4 has int value 17 and Rentner_5 has 19.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="ArbeitsVerdienstlosausgeschieden_4")]
        ArbeitsVerdienstlosausgeschieden_4,
        [System.Runtime.Serialization.EnumMember(Value="ErwerbsunfaehigkeitInvaliditaetRentner_6")]
        ErwerbsunfaehigkeitInvaliditaetRentner_6,
        [System.Runtime.Serialization.EnumMember(Value="Rentner_5")]
        Rentner_5,
        [System.Runtime.Serialization.EnumMember(Value="TodInvaliditaetRentner_7")]
        TodInvaliditaetRentner_7,
        [System.Runtime.Serialization.EnumMember(Value="Versorgungsanwerter")]
        Versorgungsanwerter,
        [System.Runtime.Serialization.EnumMember(Value="fgfuehrungskraftohnearbeitnehmer")]
        fgfuehrungskraftohnearbeitnehmer,
        /// <summary>
        /// Members from here on are marked with EnumMemberAttribute or EnumMember. Both forms name
        /// the same attribute class, so the serialized result is the same.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AGeschaeftsfuehrer")]
        AGeschaeftsfuehrer,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AktiverAltersrentner")]
        AktiverAltersrentner,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AktiverMitAnwartschaft")]
        AktiverMitAnwartschaft,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AktiverOhneAnwartschaft")]
        AktiverOhneAnwartschaft,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AlterspensionaerOhneAnwartschaft")]
        AlterspensionaerOhneAnwartschaft,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="AngestellterMitAltersleistung")]
        AngestellterMitAltersleistung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="ArbeitnehmerArbeiter")]
        ArbeitnehmerArbeiter,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="BerufsunfaehigAktiv")]
        BerufsunfaehigAktiv,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="GGeschaeftsfuehrer")]
        GGeschaeftsfuehrer,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Gesellschafter")]
        Gesellschafter,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="IndividuelleAnstellungsdaten")]
        IndividuelleAnstellungsdaten,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SelbstaendigerGesellschafterGmbH")]
        SelbstaendigerGesellschafterGmbH,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SelbstaendigerGesellschafterGmbHUndCoKG")]
        SelbstaendigerGesellschafterGmbHUndCoKG,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="SelbstaendigerPersoenlichHaftenderGesellschafter")]
        SelbstaendigerPersoenlichHaftenderGesellschafter,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="UAN")]
        UAN,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Vorstand")]
        Vorstand,
        [System.Runtime.Serialization.EnumMember(Value="Aktiver")]
        Aktiver,
        [System.Runtime.Serialization.EnumMember(Value="AktiverAeR")]
        AktiverAeR,
        [System.Runtime.Serialization.EnumMember(Value="Hinterbliebener")]
        Hinterbliebener,
        /// <summary>
        /// The spaces around = in Value = are only formatting. Int values here continue at 42.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Azubi_dualen_StudiumAzubi")]
        Azubi_dualen_StudiumAzubi,
        /// <summary>
        /// Auszubildung_0 is a separate code from Auszubildender, with a different wire text and
        /// int value 43 versus 0.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Auszubildung_0")]
        Auszubildung_0,
        [System.Runtime.Serialization.EnumMember(Value = "Azubi_SchuelerudStudent")]
        Azubi_SchuelerudStudent,
        [System.Runtime.Serialization.EnumMember(Value = "Schueler")]
        Schueler,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Arbeitslos")]
        Arbeitslos,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Arbeitsunfaehig")]
        Arbeitsunfaehig,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Beamter")]
        Beamter,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BeamterPensionaer")]
        BeamterPensionaer,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "BerufsunfaehigerRentner")]
        BerufsunfaehigerRentner,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "MitarbeiterAU")]
        MitarbeiterAU,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "MitarbeiterElternzeit")]
        MitarbeiterElternzeit,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "MitarbeiterOdRestOdDrittablosung")]
        MitarbeiterOdRestOdDrittablosung,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "PensionaerungOhneAnspruchGgf")]
        PensionaerungOhneAnspruchGgf,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Rentenanwartschaft")]
        Rentenanwartschaft,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "SelbststaendigeMitFKBeitra")]
        SelbststaendigeMitFKBeitra,
        [System.Runtime.Serialization.EnumMemberAttribute(Value = "Vollzeit")]
        Vollzeit,
        /// <summary>
        /// Landwirt is 58 and SonstigVorruheständler_7 is 59. The latter's wire text contains ä and
        /// must arrive with exactly that character.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Landwirt")]
        Landwirt,
        [System.Runtime.Serialization.EnumMember(Value="SonstigVorruheständler_7")]
        SonstigVorruheständler_7,
        /// <summary>
        /// The explicit 60 equals the value its position already gives, so it changes nothing now.
        /// If a member is inserted above it, the member just before would also reach 60, and two
        /// names would then share one value. This member has no EnumMember mark, so it lies outside
        /// the DataContract wire texts set by every other member; XmlSerializer writes it as
        /// Verbeamtet_3.
        /// </summary>
        Verbeamtet_3 = 60,
    }
}
