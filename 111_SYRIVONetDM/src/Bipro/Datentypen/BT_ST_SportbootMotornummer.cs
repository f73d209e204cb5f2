/*
 * Declares an empty type that XML serialization maps to ST_SportbootMotornummer. It has no
 * validation logic.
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
	[XmlType(TypeName="ST_SportbootMotornummer", Namespace="http://www.bipro.net/namespace/datentypen")]
	public class BT_ST_SportbootMotornummer
	{
	}
}
