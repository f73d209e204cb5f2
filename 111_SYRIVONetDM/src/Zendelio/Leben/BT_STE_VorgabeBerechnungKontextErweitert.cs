/*
 * A one-member enum: SchwereErkrankungAbsicherung has integer 0, serializes under its own name and
 * is the default of any unassigned field of this type.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_VorgabeBerechnungKontextErweitert", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_STE_VorgabeBerechnungKontextErweitert
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="SchwereErkrankungAbsicherung")]
		SchwereErkrankungAbsicherung,
	}
}
