namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
	/// <summary>
	/// Vorgabe für die Berechnung des Tarifs
	/// </summary>
	[System.Serializable]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_VorgabeBerechnungErweitert", Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
	public enum BT_STE_VorgabeBerechnungErweitert
	{
		
		///<summary>
		///Beitragssumme (GVNG)
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Beitragssumme")]
		Beitragssumme,
		
		///<summary>
		///Leistung Bestattungsart
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BestattungLeistung")]
		BestattungLeistung,
		
		///<summary>
		///Netto Gesamtbeitrag
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="NettoGesamtBeitrag")]
		NettoGesamtBeitrag,
		
		///<summary>
		///BURente
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BURente")]
		BURente,
		
		///<summary>
		///Bruttobeitrag mit AGSV
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BruttobeitragMitAGSV")]
		BruttobeitragMitAGSV,
		
		///<summary>
		///Bruttobeitrag mit Wertkonto
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BruttobeitragMitWertkonto")]
		BruttobeitragMitWertkonto,
		
		///<summary>
		///Versicherungsleistung bei Ablauf mit Überschuss (ohne Mindestbeitragssatzverrechnug)
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRenteBeiAblauf")]
		GarantierteRenteBeiAblauf,
		
		///<summary>
		///BeitragsDepot
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Beitragsdepot")]
		Beitragsdepot,
		
		///<summary>
		///Einstellparameter Entnahme
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Entnahme")]
		Entnahme,
		
		///<summary>
		///Einstellparameter Ansparen
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Ansparen")]
		Ansparen,
	}
}
