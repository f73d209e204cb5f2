/*
 * Declares the serializable BiproException data type, which adds nothing to BT_ProzessFehler
 * except a parameterless constructor that serializers can use.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    [System.SerializableAttribute()]
    [DataContract]
    [XmlType(TypeName = "BiproException", Namespace = "http://www.bipro.net/namespace/allgemein")]
    public class BT_BiproException : BT_ProzessFehler
    {
        public BT_BiproException()
        {
            // tu nix
        }
    }
}
