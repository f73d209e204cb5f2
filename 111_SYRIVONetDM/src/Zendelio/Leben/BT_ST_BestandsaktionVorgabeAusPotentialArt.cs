/*
 * Two kinds of potential-based presets serialized by name: Beitrag is integer 0 and the default,
 * and Summe is 1.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_BestandsaktionVorgabeAusPotentialArt", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_BestandsaktionVorgabeAusPotentialArt
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Beitrag")]
		Beitrag,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Summe")]
		Summe,
	}
}
