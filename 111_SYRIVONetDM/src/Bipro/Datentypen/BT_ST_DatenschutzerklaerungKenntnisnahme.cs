/*
 * Maps the three ST_DatenschutzerklaerungKenntnisnahme wire strings, each equal to its member
 * name, to the integers 0 to 2, with JA as 2.
 */
using System;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[System.Xml.Serialization.XmlType(TypeName="ST_DatenschutzerklaerungKenntnisnahme", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_DatenschutzerklaerungKenntnisnahme
	{
		[EnumMember(Value="Aushaendigung")]
		Aushaendigung,

		[EnumMember(Value="Einsicht")]
		Einsicht,
		[System.Runtime.Serialization.EnumMember(Value = "JA")]
		JA,
	}
}
