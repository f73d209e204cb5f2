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
		[System.Runtime.Serialization.EnumMember(Value="Garantiefonds")]
		Garantiefonds,
		[System.Runtime.Serialization.EnumMember(Value="Garantiezins")]
		Garantiezins,
		[System.Runtime.Serialization.EnumMember(Value="Insgesamt")]
		Insgesamt,
		[System.Runtime.Serialization.EnumMember(Value="InvestmentRenditeKomplex")]
		InvestmentRenditeKomplex,
		[System.Runtime.Serialization.EnumMember(Value="Klassisch")]
		Klassisch,
		[System.Runtime.Serialization.EnumMember(Value="Spezial")]
		Spezial,
		[System.Runtime.Serialization.EnumMember(Value="Spezial2")]
		Spezial2,
		[System.Runtime.Serialization.EnumMember(Value="Standard")]
		Standard,
		[System.Runtime.Serialization.EnumMember(Value="StandardRuhestand")]
		StandardRuhestand,
		[System.Runtime.Serialization.EnumMember(Value="Wohlstandsfonds")]
		Wohlstandsfonds,
		[System.Runtime.Serialization.EnumMember(Value="anrop_chance")]
		anrop_chance,
		[System.Runtime.Serialization.EnumMember(Value="anrop_wertsicherer")]
		anrop_wertsicherer,
		[System.Runtime.Serialization.EnumMember(Value="fondsfinanziert")]
		fondsfinanziert,
		[System.Runtime.Serialization.EnumMember(Value="rueckgedeckt_fondsfinanziert")]
		rueckgedeckt_fondsfinanziert,
		[System.Runtime.Serialization.EnumMember(Value="rueckgedeckt_verrenten")]
		rueckgedeckt_verrenten,
		[System.Runtime.Serialization.EnumMember(Value="rueckgedeckt_versicherungsfinanziert")]
		rueckgedeckt_versicherungsfinanziert,
		[System.Runtime.Serialization.EnumMember(Value="versicherungsfinanziert")]
		versicherungsfinanziert,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="FKB_Anlagestrategie")]
		FKB_Anlagestrategie,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="RenditeGestüzt")]
		RenditeGestüzt,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="_06")]
		_06,
	}
}
