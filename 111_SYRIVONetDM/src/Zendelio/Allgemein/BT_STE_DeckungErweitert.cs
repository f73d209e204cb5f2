namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
	/// <summary>
	/// Deckungsart aus einer Deckungstabelle
	/// </summary>
	[System.Serializable]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_DeckungErweitert", Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
	public enum BT_STE_DeckungErweitert
	{
		
		///<summary>
		///Haftpflicht Komplettschutz
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="0499")]
		HaftpflichtKomplettSchutz_0499,
		
		///<summary>
		///Freier Einschluss
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9999")]
		FreierEinschluss_9999,
		
		///<summary>
		///Unfall Rooming-In (für Eltern)
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="0399")]
		UnfallRoomingInFuer_0399,
	}
}
