/*
 * Defines the BiPRO training-kind code list, whose three serialized codes match the member names
 * exactly.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Members take integers 0 to 2 in declaration order, so SchulischeAusbildung is 0.
    /// Serialization uses the EnumMember strings, not these numbers.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "STE_AusbildungsartBasis", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public enum BT_STE_AusbildungsartBasis
    {
        /// <summary>
        /// SchulischeAusbildung
        /// </summary>
        [EnumMember(Value = "SchulischeAusbildung")]
        SchulischeAusbildung,

        /// <summary>
        /// BeruflicheAusbildung
        /// </summary>
        [EnumMember(Value = "BeruflicheAusbildung")]
        BeruflicheAusbildung,

        /// <summary>
        /// Studium
        /// </summary>
        [EnumMember(Value = "Studium")]
        Studium
    }
}
