/*
 * Two print-output contexts serialized by name: Manuell is integer 0 and the default, and
 * Maschinell is 1.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_BestandsaktionDruckAusgabekontext", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_BestandsaktionDruckAusgabekontext
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Manuell")]
		Manuell,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Maschinell")]
		Maschinell,
	}
}
