/*
 * Five contexts for processing an action, each serialized as its name. Unspezifiziert is the last
 * member with integer 4, so an unassigned field reads as BearbeitungBestehenderAktion, integer 0,
 * not as unspecified.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_BestandsaktionBearbeitungskontext", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_BestandsaktionBearbeitungskontext
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BearbeitungBestehenderAktion")]
		BearbeitungBestehenderAktion,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="EntfernungBestehenderAktion")]
		EntfernungBestehenderAktion,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Neuerstellung")]
		Neuerstellung,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="NeuerstellungAusReferenzAktion")]
		NeuerstellungAusReferenzAktion,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Unspezifiziert")]
		Unspezifiziert,
	}
}
