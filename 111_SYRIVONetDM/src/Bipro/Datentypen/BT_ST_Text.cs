/*
 * Declares an empty type that is serialized as ST_Text. It defines no length limits.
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
	[XmlType(TypeName="ST_Text", Namespace="http://www.bipro.net/namespace/datentypen")]
	public class BT_ST_Text
	{
	}
}
