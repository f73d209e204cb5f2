/*
 * Names the source from which savings are paid in, with EnumMember texts equal to the names.
 * Integers follow declaration order, from Arbeitgeberzuschuss at 0 to oeffentlichen_Dienst at 8.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_ArtDesAnsparens", Namespace = "http://services.versicherer.example/bipro/zendelio-tarifierung")]
    public enum BT_ST_ArtDesAnsparens
    {
        [EnumMember(Value = "Arbeitgeberzuschuss")]
        Arbeitgeberzuschuss,

        [EnumMember(Value = "LaufendeGehaltsteile")]
        LaufendeGehaltsteile,

        [EnumMember(Value = "Sonderzahlungen")]
        Sonderzahlungen,

        [EnumMember(Value = "Tantiemen")]
        Tantiemen,

        [EnumMember(Value = "Ueberstunden")]
        Ueberstunden,

        [EnumMember(Value = "Urlaubstage")]
        Urlaubstage,
        [EnumMember(Value="Entgeltumwandlung")]
        Entgeltumwandlung,
        /// <summary>
        /// The member name and the wire text are the same long underscore-separated string, so both
        /// serializers write it unchanged.
        /// </summary>
        [EnumMember(Value="im_Anschluss_an_ein_bestehendes_Beschaeftigungsverhaeltnis")]
        im_Anschluss_an_ein_bestehendes_Beschaeftigungsverhaeltnis,
        [EnumMember(Value="oeffentlichen_Dienst")]
        oeffentlichen_Dienst,
    }
}
