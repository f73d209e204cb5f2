/*
 * A one-member enum: Kapital is integer 0 and is serialized as "Kapital", so it is also the value
 * any unassigned field of this type holds.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_UnfaehigkeitsZusatzArtErweitert", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_STE_UnfaehigkeitsZusatzArtErweitert
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Kapital")]
		Kapital,
	}
}
