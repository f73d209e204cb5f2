/*
 * Declares an empty type that is serialized as ST_Steueridentifkationsnummer. It defines no
 * members or validation.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName="ST_Steueridentifkationsnummer", Namespace="http://www.bipro.net/namespace/datentypen")]
	public class BT_ST_Steueridentifkationsnummer
	{
	}
}
