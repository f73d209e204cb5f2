/*
 * Maps the ST_Dateityp strings to members of the same name; DataContractSerializer matches
 * case-sensitively, so the wire values pdf and XML must keep their differing case.
 */
using System;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[System.Xml.Serialization.XmlType(TypeName="ST_Dateityp", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_Dateityp
	{
		[EnumMember(Value="Dokument")]
		Dokument,

		[EnumMember(Value="Nettodaten")]
		Nettodaten,

		[EnumMember(Value="pdf")]
		pdf,
		[EnumMember(Value="XML")]
		XML,
		[EnumMember(Value="Formular")]
		Formular,
		[EnumMember(Value="SonstigeDateien")]
		SonstigeDateien,
	}
}
