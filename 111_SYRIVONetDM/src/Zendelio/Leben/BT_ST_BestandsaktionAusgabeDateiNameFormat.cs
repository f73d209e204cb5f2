/*
 * File-name formats for output: Standard is integer 0 and therefore the default. The three
 * MitVorgestellter options, 1 to 3, each serialize as their own name.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_BestandsaktionAusgabeDateiNameFormat", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_BestandsaktionAusgabeDateiNameFormat
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Standard")]
		Standard,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="MitVorgestellterAgenturnummer")]
		MitVorgestellterAgenturnummer,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="MitVorgestellterVSNR")]
		MitVorgestellterVSNR,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="MitVorgestellterFremdKZ")]
		MitVorgestellterFremdKZ,
	}
}
