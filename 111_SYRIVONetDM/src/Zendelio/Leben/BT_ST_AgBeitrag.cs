/*
 * Options for how the employer contribution relates to a premium, each serialized as text equal to
 * its name. The later members are declared after BeitraegeAbzgl, so the first three keep integers
 * 0 to 2 and the added ones take 3 to 5.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_AgBeitrag", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_AgBeitrag
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BeitragInklAg")]
		BeitragInklAg,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BeitragZzglAg")]
		BeitragZzglAg,
		/// <summary>
		/// EnumMember is the same attribute as EnumMemberAttribute written without the suffix, so
		/// this member serializes just like the ones above.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="BeitraegeAbzgl")]
		BeitraegeAbzgl,
		// Appended for the bAV front end (093).
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "EURProMonat")]
		EURProMonat,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "agBeitragBav")]
		agBeitragBav,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "i_Prozent")]
		i_Prozent,
	}
}
