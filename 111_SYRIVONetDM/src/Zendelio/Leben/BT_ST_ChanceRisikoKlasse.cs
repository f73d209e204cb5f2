/*
 * Lists risk-and-return classes, of which the first five are sent as digit strings "1" to "5"
 * through EnumMember. Each of these integers is one below its digit: MittlereChancenRisiko_3 is 2
 * and serializes as "3".
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_ChanceRisikoKlasse", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_ChanceRisikoKlasse
	{
		/// <summary>
		/// GeringeChancenRisiko_1 is integer 0 and therefore the default, so a field that was never
		/// set reads as the lowest class rather than as no class.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="1")]
		GeringeChancenRisiko_1,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="2")]
		EtwasGeringereChancen_2,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="3")]
		MittlereChancenRisiko_3,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="4")]
		EtwasHoehereChancenRisiko_4,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="5")]
		HoheChancenRisiko_5,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="5")]
		RisikoA,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="5")]
		RisikoB,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="5")]
		RisikoC,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="5")]
		RisikoD,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="5")]
		RisikoE,
		/// <summary>
		/// APlus uses the short attribute form and is serialized as its own name. It is the last
		/// member, with integer 10.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="APlus")]
		APlus,
	}
}
