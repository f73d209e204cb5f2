/*
 * Defines the serializable enum for the XML type ST_Verwendung. IBT_SonstigerVertrag uses it for
 * Verwendung, with values counting from 0 (Anschaffung) to 7 (Vermögensbildung).
 */
#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Analyse {
	using System.Xml.Serialization;
	
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Verwendung", Namespace="http://www.bipro.net/namespace/analyse")]
	public enum BT_ST_Verwendung {
		
		[System.Runtime.Serialization.EnumMember(Value = "Anschaffung")]
		Anschaffung,
		
		[System.Runtime.Serialization.EnumMember(Value = "Ausbildung")]
		Ausbildung,
		
		[System.Runtime.Serialization.EnumMember(Value = "Kinder")]
		Kinder,

		[System.Runtime.Serialization.EnumMember(Value = "Finanzierung")]
		Finanzierung,

		[System.Runtime.Serialization.EnumMember(Value = "Versorgung")]
		Versorgung,

		[System.Runtime.Serialization.EnumMember(Value = "Immobilien")]
		Immobilien,

		[System.Runtime.Serialization.EnumMember(Value = "Sonstiges")]
		Sonstiges,
		/// <summary>
		/// The XML text contains the letter ö exactly, so a reader sending the ASCII spelling "oe"
		/// will not match this member.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value = "Vermögensbildung")]
		Vermögensbildung,
	}
}

#pragma warning restore 1591
