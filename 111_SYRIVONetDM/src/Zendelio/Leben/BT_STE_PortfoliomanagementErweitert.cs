/*
 * Lists six extended portfolio-management options, serialized as text equal to each member name
 * because every EnumMember value repeats the identifier. XmlSerializer and DataContractSerializer
 * therefore write the same strings, and the integers run from 0 for LifeCycle to 5 for Rebalanced.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_PortfoliomanagementErweitert", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_STE_PortfoliomanagementErweitert
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="LifeCycle")]
		LifeCycle,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="AAA")]
		AAA,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="NichtErwuenscht")]
		NichtErwuenscht,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="LifeCycleRebalanced")]
		LifeCycleRebalanced,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="AAARebalanced")]
		AAARebalanced,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Rebalanced")]
		Rebalanced,
	}
}
