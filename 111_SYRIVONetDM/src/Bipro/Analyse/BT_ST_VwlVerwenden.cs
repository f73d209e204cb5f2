/*
 * Defines the serializable enum for the XML type ST_VwlVerwenden, used by
 * IBT_GewuenschterBavVertrag. Values count from 0 (BeitragInklVwl) to 7 (Nein).
 */
#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Analyse {
	using System.Xml.Serialization;
	
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_VwlVerwenden", Namespace="http://www.bipro.net/namespace/analyse")]
	public enum BT_ST_VwlVerwenden {
		
		[System.Runtime.Serialization.EnumMember(Value = "BeitragInklVwl")]
		BeitragInklVwl,
		
		[System.Runtime.Serialization.EnumMember(Value = "BeitragZzgllVwl")]
		BeitragZzgllVwl,
		[System.Runtime.Serialization.EnumMember(Value = "AbJe1000")]
		AbJe1000,
		[System.Runtime.Serialization.EnumMember(Value = "Bav")]
		Bav,
		/// <summary>
		/// Ja is 4 and Nein 7. They are ordinary members rather than a bool, so a test for Ja does
		/// not treat the other six members as Nein.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value = "Ja")]
		Ja,
		[System.Runtime.Serialization.EnumMember(Value = "Maximal")]
		Maximal,
		[System.Runtime.Serialization.EnumMember(Value = "MitVwlBruttobasiertGefoerdert")]
		MitVwlBruttobasiertGefoerdert,
		[System.Runtime.Serialization.EnumMember(Value = "Nein")]
		Nein,
	}
}

#pragma warning restore 1591
