/*
 * Three kinds of risk assessment, each serialized as its name. Voranfrage is integer 0 and
 * therefore the default, and keine, written with the short attribute form, is 2.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_ArtRisikopruefung", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_ArtRisikopruefung
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Voranfrage")]
		Voranfrage,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Antrag")]
		Antrag,
		[System.Runtime.Serialization.EnumMember(Value="keine")]
		keine,
	}
}
