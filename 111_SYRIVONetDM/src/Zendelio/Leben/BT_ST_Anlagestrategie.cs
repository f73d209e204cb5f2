using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	/// <summary>
	/// Wire values match the member names exactly, case included; Offen is a value in its own
	/// right, not a default meaning none was chosen.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Anlagestrategie", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_Anlagestrategie
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Balance")]
		Balance,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Investment")]
		Investment,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Rendite")]
		Rendite,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="RenditeInvest")]
		RenditeInvest,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="RenditeKonzept")]
		RenditeKonzept,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="RenditePlus")]
		RenditePlus,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Sicherheit")]
		Sicherheit,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Offen")]
		Offen,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Wachstum")]
		Wachstum,
		[System.Runtime.Serialization.EnumMember(Value="Garantie_Klassik")]
		Garantie_Klassik,
		[System.Runtime.Serialization.EnumMember(Value="Modellportfolio")]
		Modellportfolio,
	}
}
