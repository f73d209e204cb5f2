/*
 * Maps twenty peril members to short code strings for DataContract serialization: ten single
 * letters such as "F" and "L", then "M01" to "M09" and "M99". Integers are declaration positions,
 * from 0 for Feuer_F to 19 for SonstigeElementarschaeden_M99, and are unrelated to the letters.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_GefahrBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
    public enum BT_STE_GefahrBasis
    {

        [System.Runtime.Serialization.EnumMemberAttribute(Value="F")]
        Feuer_F,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="L")]
        Leitungswasser_L,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="S")]
        Sturm_S,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="H")]
        Hagel_H,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="E")]
        Einbruchdiebstahl_E,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="G")]
        Glas_G,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="U")]
        Ueberspannungsschaeden_U,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="N")]
        Nutzfeuer_N,

        /// <summary>
        /// ElementarschaedenAlle_M has the code "M", and the ten members after Beraubung_B carry
        /// codes made of M followed by two digits. Whole Value strings are matched, so "M" and
        /// "M01" are different members.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="M")]
        ElementarschaedenAlle_M,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="B")]
        Beraubung_B,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="M01")]
        Ueberschwemmung_M01,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="M02")]
        Erdbeben_M02,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="M03")]
        Schneedruck_M03,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="M04")]
        Erdrutsch_M04,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="M05")]
        Vulkanausbruch_M05,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="M06")]
        Lawine_M06,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="M07")]
        Rueckstau_M07,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="M08")]
        Erdsenkung_M08,

        [System.Runtime.Serialization.EnumMemberAttribute(Value="M09")]
        Starkregen_M09,

        /// <summary>
        /// The code jumps from M09 to M99, while the integer only goes from 18 to 19.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="M99")]
        SonstigeElementarschaeden_M99,
    }
}
