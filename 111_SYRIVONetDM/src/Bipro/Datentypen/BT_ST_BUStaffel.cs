/*
 * Maps the ST_BUStaffel codes to members; DataContractSerializer writes each EnumMember string,
 * while XmlSerializer writes the member name.
 */
using System;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[System.Xml.Serialization.XmlType(TypeName="ST_BUStaffel", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_BUStaffel
	{
		[EnumMember(Value="0")]
		Default_0,

		[EnumMember(Value="1")]
		_5050_1,

		[EnumMember(Value="2")]
		_2575_2,

		[EnumMember(Value="3")]
		_3366_3,

		/// <summary>
		/// Its integer is 4, not 9, because implicit numbering follows declaration order.
		/// </summary>
		[EnumMember(Value="9")]
		SieheBesondereVereinbarungen_9,
		[System.Runtime.Serialization.EnumMember(Value="Staffel2_2")]
		Staffel2_2,
	}
}
