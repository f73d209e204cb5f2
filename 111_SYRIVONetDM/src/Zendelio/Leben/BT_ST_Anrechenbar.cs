/*
 * Two options for which value counts toward a figure: Aktivwert is integer 0 and therefore the
 * default, and Rueckkaufswert is 1. Each is serialized as its own name.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Anrechenbar", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_Anrechenbar
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Aktivwert")]
		Aktivwert,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Rueckkaufswert")]
		Rueckkaufswert,
	}
}
