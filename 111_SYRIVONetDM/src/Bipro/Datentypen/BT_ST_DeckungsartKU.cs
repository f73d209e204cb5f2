/*
 * Maps the ST_DeckungsartKU codes 1 to 5 and 9 to members; integers start at 0, so
 * NamentlicheUnfallversicherung_9 is 5, and members that share a name stem differ only in their
 * code suffix.
 */
using System;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[System.Xml.Serialization.XmlType(TypeName="ST_DeckungsartKU", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_DeckungsartKU
	{
		[EnumMember(Value="1")]
		InsassenversicherungNach_1,

		[EnumMember(Value="2")]
		InsassenversicherungNach_2,

		[EnumMember(Value="3")]
		InsassenversicherungNach_3,

		[EnumMember(Value="4")]
		BerufsUndBeifahrerversicherung_4,

		[EnumMember(Value="5")]
		BerufsUndBeifahrerversicherung_5,

		[EnumMember(Value="9")]
		NamentlicheUnfallversicherung_9,
	}
}
