/*
 * Lists nine members whose DataContract wire strings equal their C# names, such as "Beruf" or
 * "Gebaeude". Their integers run from Beruf at 0 to Haftpflichtwagnis at 8.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_FragenkomplexArtBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_STE_FragenkomplexArtBasis
    {

        /// <summary>
        /// The Value is fixed by EnumMemberAttribute, so renaming a member leaves DataContract
        /// messages unchanged. XmlSerializer output and any Enum.Parse of stored names would,
        /// however, follow the new name.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Beruf")]
        Beruf,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="Hobby")]
        Hobby,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="Gesundheit")]
        Gesundheit,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="Krankentagegeld")]
        Krankentagegeld,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="Hausrat")]
        Hausrat,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="Gebaeude")]
        Gebaeude,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="Unfall")]
        Unfall,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="Vorschaden")]
        Vorschaden,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="Haftpflichtwagnis")]
        Haftpflichtwagnis,
    }
}
