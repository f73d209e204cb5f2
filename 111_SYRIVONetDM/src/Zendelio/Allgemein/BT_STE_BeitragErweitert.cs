namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
	/// <summary>
	/// Beiträge
	/// </summary>
	[System.Serializable]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_BeitragErweitert", Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
	public enum BT_STE_BeitragErweitert
	{
		
		///<summary>
		///Arbeitgeberbeitrag
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Arbeitgeberbeitrag")]
		Arbeitgeberbeitrag,
		
		///<summary>
		///Arbeitnehmerbeitrag
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Arbeitnehmerbeitrag")]
		Arbeitnehmerbeitrag,
		
		///<summary>
		///Zuzahlung
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Zuzahlung")]
		Zuzahlung,
		
		///<summary>
		///VWL Anteil vom Bruttobeitrag (VWL)
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="VWL")]
		VWLAnteilVomBruttobeitrag_VWL,
		
		///<summary>
		///Anfangsbeitrag
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Anfangsbeitrag")]
		Anfangsbeitrag,
		
		///<summary>
		///Folgebeitrag
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Folgebeitrag")]
		Folgebeitrag,
		
		///<summary>
		///Wunschbeitrag
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Wunschbeitrag")]
		Wunschbeitrag,
		
		///<summary>
		///historischer Beitrag
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="HistorischerBeitrag")]
		HistorischerBeitrag,
		
		///<summary>
		///Jaehrliche Beitragssumme
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="JaehrlicheBeitragssumme")]
		JaehrlicheBeitragssumme,
		
		///<summary>
		///Differenzbeitrag auf Grundlage von BI Rumpfjahresbeitrag
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Rumpfbeitrag")]
		Rumpfbeitrag,
		
		///<summary>
		///VWL-AN
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="VwlAn")]
		VwlAn,
		
		///<summary>
		///AVWL-Anteil vom Bruttobeitrag (AVWL)
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="AVWL")]
		AVWLAnteilVomBruttobeitrag_AVWL,
		
		///<summary>
		///Zwischensumme
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Zwischensumme")]
		Zwischensumme,
		
		///<summary>
		///Tarifgrundbeitrag
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Tarifgrundbeitrag")]
		Tarifgrundbeitrag,
		
		///<summary>
		///Tarifjahresbeitrag
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Tarifjahresbeitrag")]
		Tarifjahresbeitrag,
	}
}
