/*
 * A one-member enum whose only value, PremiumBU, has integer 0, serializes as "PremiumBU" and is
 * the default of any unassigned field of this type.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_UnfaehigkeitsZusatzAuspraegungErweitert", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_STE_UnfaehigkeitsZusatzAuspraegungErweitert
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="PremiumBU")]
		PremiumBU,
	}
}
