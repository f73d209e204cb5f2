/*
 * Maps the ST_Berechnungseinheit codes to members; integers follow declaration order rather than
 * the codes, so Prozent_10 is 0 and Mark1914_21 is 3.
 */
using System;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[System.Xml.Serialization.XmlType(TypeName="ST_Berechnungseinheit", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_Berechnungseinheit
	{
		[EnumMember(Value="10")]
		Prozent_10,

		[EnumMember(Value="11")]
		Promille_11,

		[EnumMember(Value="20")]
		WaehrungGemWaehrunsschluessel_20,

		[EnumMember(Value="21")]
		Mark1914_21,
		[EnumMember(Value="Jahr")]
		Jahr,
		[EnumMember(Value="Monat")]
		Monat,
	}
}
