/*
 * Three options for what a calculation works from, each serialized as text equal to its name, with
 * integers 0 for MaximaleRente to 2 for NettobeitragGesamt.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_VorgabeBerechnungErweitert", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_STE_VorgabeBerechnungErweitert
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="MaximaleRente")]
		MaximaleRente,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Beitragsfinanzierung")]
		Beitragsfinanzierung,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="NettobeitragGesamt")]
		NettobeitragGesamt,
	}
}
