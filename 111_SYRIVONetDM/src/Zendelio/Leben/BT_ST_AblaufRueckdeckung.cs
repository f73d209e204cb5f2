/*
 * Five options for how a reinsurance term ends relative to the start of benefits, each serialized
 * as text equal to its name. Matching against incoming text is case-sensitive, so
 * gebrocheneLaufzeitenMoeglichAblaufDerRueckdeckung must arrive with its lower-case first letter.
 * Integers run from 0 to 4 in declaration order.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_AblaufRueckdeckung", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_AblaufRueckdeckung
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="FruehestensLeistungsbeginn")]
		FruehestensLeistungsbeginn,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="SpaetestensLeistungsbeginn")]
		SpaetestensLeistungsbeginn,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GleichLeistungsbeginn")]
		GleichLeistungsbeginn,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="StandardrueckdeckungsPraemie")]
		StandardrueckdeckungsPraemie,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="gebrocheneLaufzeitenMoeglichAblaufDerRueckdeckung")]
		gebrocheneLaufzeitenMoeglichAblaufDerRueckdeckung,
	}
}
