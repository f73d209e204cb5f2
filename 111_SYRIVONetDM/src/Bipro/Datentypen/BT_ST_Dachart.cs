/*
 * Maps the ST_Dachart codes 01, 02 and 99 to members whose integers are 0, 1 and 2, so
 * Sonstiges_99 is 2.
 */
using System;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[System.Xml.Serialization.XmlType(TypeName="ST_Dachart", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_Dachart
	{
		[EnumMember(Value="01")]
		Flachdach_01,

		[EnumMember(Value="02")]
		Giebeldach_02,

		[EnumMember(Value="99")]
		Sonstiges_99,
	}
}
