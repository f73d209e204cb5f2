/*
 * Lists 16 kinds of withdrawal or payout, each serialized as text equal to its name. The first
 * three keep integers 0 to 2, and the members declared after VorzeitigerRuhestand take 3 for
 * Aufbau through 15 for planentStelleEntnahme.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_EntnahmeArt", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_EntnahmeArt
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="ArbeitsfreieZeit")]
		ArbeitsfreieZeit,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Stoerfall")]
		Stoerfall,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="VorzeitigerRuhestand")]
		VorzeitigerRuhestand,
		// Appended for the bAV front end (093).
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "Aufbau")]
		Aufbau,
		/// <summary>
		/// Auszahlung is integer 4, one after Aufbau. Inserting a member before it would shift the
		/// number of every later member.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "Auszahlung")]
		Auszahlung,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "Einmalig")]
		Einmalig,
		/// <summary>
		/// EntsparungZumRuhestand and EntsparungZumStart are whole-string values, integers 6 and 7,
		/// and are never matched by their shared prefix.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "EntsparungZumRuhestand")]
		EntsparungZumRuhestand,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "EntsparungZumStart")]
		EntsparungZumStart,
		/// <summary>
		/// The wire text is this full identifier, so no shortened form is accepted.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "HoehenanpassungBeiZuzahlungUndBeitragBefreiungTod")]
		HoehenanpassungBeiZuzahlungUndBeitragBefreiungTod,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "Lauf")]
		Lauf,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "Sabbatical")]
		Sabbatical,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "SonstigeEntnahme")]
		SonstigeEntnahme,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "Teilkapitalentnahme")]
		Teilkapitalentnahme,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "Verrentung")]
		Verrentung,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "VonAnfang")]
		VonAnfang,
		/// <summary>
		/// The lower-case first letter is part of the wire value and must arrive exactly as
		/// "planentStelleEntnahme".
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "planentStelleEntnahme")]
		planentStelleEntnahme,
	}
}
