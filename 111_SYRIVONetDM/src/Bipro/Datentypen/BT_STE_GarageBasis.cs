/*
 * Maps seven members to two-digit STE_GarageBasis codes. There is no "01", so NichtVorhanden_02 is
 * integer 1 and Carport_07 is 6.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_GarageBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_STE_GarageBasis
    {

        /// <summary>
        /// With integer 0 and code "00", this member is what an unassigned field of this type holds
        /// and serializes as.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="00")]
        Unbekannt_00,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
        NichtVorhanden_02,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
        AbschliessbareEinzel_03,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
        MehrfachTiefgarageNicht_04,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
        GesichertesGrundstueck_05,

        /// <summary>
        /// Shares its stem with GesichertesGrundstueck_05. Only the suffix and the wire string
        /// ("06") tell the two apart.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
        GesichertesGrundstueck_06,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="07")]
        Carport_07,
    }
}
