/*
 * Names tariff generations as an enum whose wire values are year strings, held only in the
 * EnumMember attributes. The integer behind a member is its position, not the year. For example,
 * Tarifgeneration2015_2015 is 4, DataContractSerializer writes it as "2015", and XmlSerializer
 * writes the identifier.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_TarifgenerationErweitert", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_STE_TarifgenerationErweitert
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="2008")]
		Tarifgeneration2008_2008,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="2011")]
		Tarifgeneration2011_2011,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="2012")]
		Tarifgeneration2012_2012,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="2013")]
		Tarifgeneration2013_2013,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="2015")]
		Tarifgeneration2015_2015,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="2017")]
		Tarifgeneration2017_2017,
	}
}
