/*
 * Defines 59 investment-strategy options exchanged in the nvg-leben namespace. Every EnumMember
 * value is identical to its member name, so XmlSerializer, which uses identifiers, and
 * DataContractSerializer, which uses the Value, produce the same text. Matching incoming text is
 * exact and case-sensitive, so values differing only in case or suffix are separate members. The
 * integers follow declaration order, from 0 for Balance to 58 for Wertpapiergebundene_Anlage, so
 * members are only added at the end to keep stored numbers stable.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	/// <summary>
	/// DataContract admits only members carrying an EnumMember attribute into the contract. All 59
	/// members here have one, in either the long or the short spelling.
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
		/// <summary>
		/// From here on many members use the short EnumMember spelling. It is the same attribute
		/// and has no effect on the output.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="Garantie_Klassik")]
		Garantie_Klassik,
		[System.Runtime.Serialization.EnumMember(Value="Modellportfolio")]
		Modellportfolio,
		[System.Runtime.Serialization.EnumMember(Value="Garantiefonds")]
		Garantiefonds,
		/// <summary>
		/// Garantiezins, Garantiezinsindexierung and Garantiezinsindexierungoption are distinct
		/// values. Parsing compares whole strings, so one never matches another by prefix.
		/// </summary>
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
		/// <summary>
		/// Spezial2 has integer 17, directly after Spezial at 16.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="Spezial2")]
		Spezial2,
		[System.Runtime.Serialization.EnumMember(Value="Standard")]
		Standard,
		[System.Runtime.Serialization.EnumMember(Value="StandardRuhestand")]
		StandardRuhestand,
		[System.Runtime.Serialization.EnumMember(Value="Wohlstandsfonds")]
		Wohlstandsfonds,
		/// <summary>
		/// Lower-case Values such as anrop_chance must be sent with exactly this case, or
		/// deserialization finds no matching member.
		/// </summary>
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
		[System.Runtime.Serialization.EnumMember(Value="Alternative_2_Finanzwerte_mit_Maximalquote")]
		Alternative_2_Finanzwerte_mit_Maximalquote,
		[System.Runtime.Serialization.EnumMember(Value="Fonds")]
		Fonds,
		/// <summary>
		/// Long coded names like this one are still plain identifiers, and the wire text repeats
		/// them character for character, digits and underscores included.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="FondsIm1Prozentb3_3DeckungsFondStockholm")]
		FondsIm1Prozentb3_3DeckungsFondStockholm,
		[System.Runtime.Serialization.EnumMember(Value="Fondsanteile")]
		Fondsanteile,
		[System.Runtime.Serialization.EnumMember(Value="GarantiertGaKapital1Pr3_2")]
		GarantiertGaKapital1Pr3_2,
		[System.Runtime.Serialization.EnumMember(Value="GarantiertNurGaTod0_3")]
		GarantiertNurGaTod0_3,
		[System.Runtime.Serialization.EnumMember(Value="Garantiezinsindexierung")]
		Garantiezinsindexierung,
		[System.Runtime.Serialization.EnumMember(Value="Garantiezinsindexierungoption")]
		Garantiezinsindexierungoption,
		[System.Runtime.Serialization.EnumMember(Value="Hybrid")]
		Hybrid,
		[System.Runtime.Serialization.EnumMember(Value="Indexierung")]
		Indexierung,
		[System.Runtime.Serialization.EnumMember(Value="InvestmentOM_IM")]
		InvestmentOM_IM,
		/// <summary>
		/// Suffixes such as _03 and _04 belong to both the identifier and the Value, so the text
		/// "Kombipolice" alone would not match.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="Kombipolice_03")]
		Kombipolice_03,
		[System.Runtime.Serialization.EnumMember(Value="Kongruent")]
		Kongruent,
		[System.Runtime.Serialization.EnumMember(Value="Konzepttarif_04")]
		Konzepttarif_04,
		[System.Runtime.Serialization.EnumMember(Value="RenditeOM_IM")]
		RenditeOM_IM,
		[System.Runtime.Serialization.EnumMember(Value="UeberTarifNurGarantiertesKapital4_6")]
		UeberTarifNurGarantiertesKapital4_6,
		[System.Runtime.Serialization.EnumMember(Value="UnterstellterMindestzins")]
		UnterstellterMindestzins,
		[System.Runtime.Serialization.EnumMember(Value="UnterstellterMindestzinsindexierung")]
		UnterstellterMindestzinsindexierung,
		[System.Runtime.Serialization.EnumMember(Value="erweitert")]
		erweitert,
		[System.Runtime.Serialization.EnumMember(Value="kapitalgarantiert")]
		kapitalgarantiert,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="FKB_Anlagestrategie")]
		FKB_Anlagestrategie,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="RenditeGestüzt")]
		RenditeGestüzt,
		/// <summary>
		/// A C# identifier cannot start with a digit, so this member carries a leading underscore.
		/// The Value keeps it as well, so incoming text must read "_06", not "06".
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="_06")]
		_06,
		/// <summary>
		/// FondsgebundenePolice is integer 51 and GarantiegebundenePolice is 52, the last two
		/// before the group added at the end.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="FondsgebundenePolice")]
		FondsgebundenePolice,
		[System.Runtime.Serialization.EnumMember(Value="GarantiegebundenePolice")]
		GarantiegebundenePolice,
		// Appended for the bAV front end (093).
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "DirektZins")]
		DirektZins,
		/// <summary>
		/// Garantie is integer 54, one after DirektZins at 53. This trailing group takes 53 to 58.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "Garantie")]
		Garantie,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "KeineRueckdeckung")]
		KeineRueckdeckung,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "Mindestverzinsung")]
		Mindestverzinsung,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "Optimiert")]
		Optimiert,
		/// <summary>
		/// Last member, integer 58. Anything appended later starts at 59.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "Wertpapiergebundene_Anlage")]
		Wertpapiergebundene_Anlage,
	}
}
