/*
 * Lists 15 ways of financing out a benefit, each serialized as text equal to its name. Integers
 * run in declaration order from 0 for AlleLeistungen to 14 for Witwenleistung, the member placed
 * last.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_AusfinanzierungArt", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_AusfinanzierungArt
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="AlleLeistungen")]
		AlleLeistungen,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Altersleistung")]
		Altersleistung,
		/// <summary>
		/// AlleLeistungenExakt is a separate value from AlleLeistungen, with integer 2 against 0.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="AlleLeistungenExakt")]
		AlleLeistungenExakt,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Invalide")]
		Invalide,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Tod")]
		Tod,
		/// <summary>
		/// beitrag is lower case both in the identifier and on the wire, and it must be matched
		/// with that exact case.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="beitrag")]
		beitrag,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="keineOptimierung")]
		keineOptimierung,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Bonitaet")]
		Bonitaet,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="KostenGesamt")]
		KostenGesamt,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="VsumAbLimit")]
		VsumAbLimit,
		/// <summary>
		/// The bt_st_ prefix is part of the Value itself, so the wire text is
		/// "bt_st_AusfArtLeistung", not "AusfArtLeistung". The same holds for the next member.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="bt_st_AusfArtLeistung")]
		bt_st_AusfArtLeistung,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="bt_st_AusfArtBeitrag")]
		bt_st_AusfArtBeitrag,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Versorgungshoehe")]
		Versorgungshoehe,
		/// <summary>
		/// versicherungsmathematisch has integer 13, the last one before the member added below.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="versicherungsmathematisch")]
		versicherungsmathematisch,
		// Appended for the bAV front end (093).
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "Witwenleistung")]
		Witwenleistung,
	}
}
