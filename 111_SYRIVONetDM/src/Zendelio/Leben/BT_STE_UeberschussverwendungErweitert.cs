/*
 * Enumerates extended surplus-use options, each sent through DataContractSerializer as a code
 * string from "101" to "108". Casting to int gives the position rather than the code:
 * Pflegebonus_101 is 0 and ModellKR_108 is 7. Converting between a code and a member therefore
 * goes through the Value, not through arithmetic on the integer.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_UeberschussverwendungErweitert", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_STE_UeberschussverwendungErweitert
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="101")]
		Pflegebonus_101,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="102")]
		Garantiezertifikat_102,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="103")]
		ModellKI_103,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="104")]
		ModellKRI_104,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="105")]
		ModellKSKapitalanlage_105,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="106")]
		Indexpartizipation_106,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="107")]
		Kapitalbonus_107,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="108")]
		ModellKR_108,
	}
}
