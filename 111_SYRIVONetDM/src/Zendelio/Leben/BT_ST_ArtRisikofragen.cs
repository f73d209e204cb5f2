/*
 * Lists 13 kinds of risk questionnaires, each serialized as text equal to its name. Integers run
 * from 0 for ohne to 12 for Personenbezogen, and the short and long EnumMember spellings produce
 * the same result.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_ArtRisikofragen", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_ArtRisikofragen
	{
		/// <summary>
		/// ohne is integer 0, so an unassigned field of this type means this option.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="ohne")]
		ohne,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Standard")]
		Standard,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="RiesterRRVerkuerzt")]
		RiesterRRVerkuerzt,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="PflegerenteVerkuerzt")]
		PflegerenteVerkuerzt,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="PflegerenteAbAlter67")]
		PflegerenteAbAlter67,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="VorteilsrenteVerkuerzt")]
		VorteilsrenteVerkuerzt,
		/// <summary>
		/// EA and EA_Vorteilsrente are separate whole-string values, so "EA" never matches the
		/// longer one.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="EA")]
		EA,
		[System.Runtime.Serialization.EnumMember(Value="EA_Vorteilsrente")]
		EA_Vorteilsrente,
		[System.Runtime.Serialization.EnumMember(Value="LB")]
		LB,
		[System.Runtime.Serialization.EnumMember(Value="LBU")]
		LBU,
		[System.Runtime.Serialization.EnumMember(Value="Pflege")]
		Pflege,
		/// <summary>
		/// keineMeldeverpflichtung starts in lower case and must be sent that way, since matching
		/// is case-sensitive.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="keineMeldeverpflichtung")]
		keineMeldeverpflichtung,
		[System.Runtime.Serialization.EnumMember(Value="Personenbezogen")]
		Personenbezogen,
	}
}
