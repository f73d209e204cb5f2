/*
 * Maps the ST_Bauartklasse codes 0 to 8 to members for DataContractSerializer and XmlSerializer;
 * since numbering is implicit and the codes run unbroken from 0, each member's integer equals its
 * wire code, so BauartklasseIII_3 is 3.
 */
using System;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[System.Xml.Serialization.XmlType(TypeName="ST_Bauartklasse", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_Bauartklasse
	{
		[EnumMember(Value="0")]
		SonstigesNichtAufgeteilt_0,

		[EnumMember(Value="1")]
		BauartklasseI_1,

		[EnumMember(Value="2")]
		BauartklasseII_2,

		[EnumMember(Value="3")]
		BauartklasseIII_3,

		[EnumMember(Value="4")]
		BauartklasseIV_4,

		[EnumMember(Value="5")]
		BauartklasseV_5,

		[EnumMember(Value="6")]
		Fertighausgruppe1_6,

		[EnumMember(Value="7")]
		Fertighausgruppe2_7,

		[EnumMember(Value="8")]
		Fertighausgruppe3_8,
	}
}
