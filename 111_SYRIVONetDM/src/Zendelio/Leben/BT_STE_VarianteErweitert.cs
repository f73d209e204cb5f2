/*
 * Lists extended tariff variants, sent as short codes such as "K1" or "M" through EnumMember while
 * the identifiers add a descriptive prefix. The integers follow declaration order, not the code
 * digits: RabattierterTarif_K6 is 8 because M, U and K3U sit between K5 and K6.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_VarianteErweitert", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_STE_VarianteErweitert
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="K1")]
		RabattierterTarif_K1,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="K2")]
		RabattierterTarif_K2,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="K3")]
		RabattierterTarif_K3,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="K4")]
		RabattierterTarif_K4,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="K5")]
		RabattierterTarif_K5,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="M")]
		Mitarbeitertarif_M,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="U")]
		Umwandlungstarif_U,
		/// <summary>
		/// K3U is the one identifier here that repeats its code with no prefix. Its integer is 7.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="K3U")]
		K3U,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="K6")]
		RabattierterTarif_K6,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="K7")]
		RabattierterTarif_K7,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="H")]
		Honorartarife_H,
	}
}
