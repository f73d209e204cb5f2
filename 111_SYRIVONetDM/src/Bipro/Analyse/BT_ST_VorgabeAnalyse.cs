#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Analyse {
	using System.Xml.Serialization;
	
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_VorgabeAnalyse", Namespace="http://www.bipro.net/namespace/analyse")]
	public enum BT_ST_VorgabeAnalyse {
		
		/// <summary>
		/// Values count up implicitly from 0: BruttoBeitrag is 0, Vorgabe 4, Beitrag 10 and Eigene
		/// 17. Inserting a member mid-list shifts every later number.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value = "BruttoBeitrag")]
		BruttoBeitrag,
		
		[System.Runtime.Serialization.EnumMember(Value = "BeitragNachSteuerUndSV")]
		BeitragNachSteuerUndSV,
		
		[System.Runtime.Serialization.EnumMember(Value = "BetragGehaltPlus")]
		BetragGehaltPlus,

		[System.Runtime.Serialization.EnumMember(Value = "BeitragUndLeistung")]
		BeitragUndLeistung,
		/// <summary>
		/// From here the members sit without blank lines. Order alone still sets the numbers, so
		/// new members belong at the end.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value = "Vorgabe")]
		Vorgabe,
		[System.Runtime.Serialization.EnumMember(Value="AGBeitragMitVwlUmw")]
		AGBeitragMitVwlUmw,
		[System.Runtime.Serialization.EnumMember(Value="BruttoMehr")]
		BruttoMehr,
		[System.Runtime.Serialization.EnumMember(Value="NeueBavAlsGehaltPlus")]
		NeueBavAlsGehaltPlus,
		[System.Runtime.Serialization.EnumMember(Value = "ArbeitnehmerbeitragAbzg")]
		ArbeitnehmerbeitragAbzg,
		[System.Runtime.Serialization.EnumMember(Value = "BavBeitrag")]
		BavBeitrag,
		[System.Runtime.Serialization.EnumMember(Value = "Beitrag")]
		Beitrag,
		[System.Runtime.Serialization.EnumMember(Value = "BeitragAmSelben")]
		BeitragAmSelben,
		[System.Runtime.Serialization.EnumMember(Value = "NichtBekannt")]
		NichtBekannt,
		[System.Runtime.Serialization.EnumMember(Value = "STEUERFUSSVORGABE")]
		STEUERFUSSVORGABE,
		[System.Runtime.Serialization.EnumMember(Value = "ZielBeitrag")]
		ZielBeitrag,
		[System.Runtime.Serialization.EnumMember(Value = "selbstGetragenEndbetrag")]
		selbstGetragenEndbetrag,
		[System.Runtime.Serialization.EnumMember(Value = "selbstGetragenMitZuschuss")]
		selbstGetragenMitZuschuss,
		[System.Runtime.Serialization.EnumMember(Value = "Eigene")]
		Eigene,
	}
}

#pragma warning restore 1591
