/*
 * Three ways a profession group is determined, each serialized as its name. BerufeDb is integer 0
 * and therefore the default, BgScoring is 1 and ManuellErfasst is 2.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_ErmittlungsartBerufsgruppe", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_ErmittlungsartBerufsgruppe
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BerufeDb")]
		BerufeDb,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BgScoring")]
		BgScoring,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="ManuellErfasst")]
		ManuellErfasst,
	}
}
