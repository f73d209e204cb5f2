/*
 * Six methods for calculating past service, each serialized as text equal to its name. Individuell
 * is integer 0 and the default, and MitArbeitgeber, added at the end, is 5.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_BerechnungsmethodePastService", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_BerechnungsmethodePastService
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Individuell")]
		Individuell,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Monatsgenau")]
		Monatsgenau,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Taggenau")]
		Taggenau,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Automatisch")]
		Automatisch,
		/// <summary>
		/// The short EnumMember spelling here behaves the same as the long one. The wire text is
		/// exactly the identifier, BilanzwertRuckdeckung.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="BilanzwertRuckdeckung")]
		BilanzwertRuckdeckung,
		// Appended for the bAV front end (093).
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "MitArbeitgeber")]
		MitArbeitgeber,
	}
}
