/*
 * Lists extended coverage codes for the Haftpflicht namespace; most serialize as four-digit
 * strings, so the leading zero of "0412" survives on the wire.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Zendelio.Haftpflicht
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "STE_DeckungErweitert", Namespace = "http://services.insurer.example/bipro/zendelio-haftpflicht"), DataContract()]
    public enum BT_STE_DeckungErweitert
    {
        [EnumMember(Value = "0412")]
        SchluesselverlustPrivat_0412,
        
        [EnumMember(Value = "0415")]
        SchluesselverlustBeruf_0415,
        
        [EnumMember(Value = "0416")]
        KomfortPlus_0416,
        
        [EnumMember(Value = "0417")]
        DeliktunfaehigeKinder_0417,
        
        [EnumMember(Value = "0418")]
        SchluesselverlustEhrenamt_0418,
        
        /// <summary>
        /// Reitbeteiligung alone serializes by name instead of a code, and it shares its name with
        /// the flag in IBT_TierEinflussfaktoren.
        /// </summary>
        [EnumMember(Value = "Reitbeteiligung")]
        Reitbeteiligung,

        /// <summary>
        /// GelieheneUndGemieteteSachen_0414 comes last, so its implicit integer is 6 although its
        /// code sorts before "0415".
        /// </summary>
        [EnumMember(Value = "0414")]
        GelieheneUndGemieteteSachen_0414,
    }
}
