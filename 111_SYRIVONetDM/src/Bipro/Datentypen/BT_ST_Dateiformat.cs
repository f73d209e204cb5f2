/*
 * Maps the ST_Dateiformat strings pdf, xml and doc, each identical to its member name, to the
 * integers 0, 1 and 2.
 */
using System;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[System.Xml.Serialization.XmlType(TypeName="ST_Dateiformat", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_Dateiformat
	{
		[EnumMember(Value="pdf")]
		pdf,

		[EnumMember(Value="xml")]
		xml,

		[EnumMember(Value="doc")]
		doc,
	}
}
