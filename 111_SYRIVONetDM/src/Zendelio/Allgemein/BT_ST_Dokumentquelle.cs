namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
	/// <summary>
	/// Ursprungssytem des Dokuments
	/// </summary>
	[System.Serializable]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Dokumentquelle", Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
	public enum BT_ST_Dokumentquelle
	{
		
		///<summary>
		///Quelle Ist MELTENEX-Steuerung
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="MELTENEXSteuerung")]
		MELTENEXSteuerung,
		
		///<summary>
		///Quelle ist Printware
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Printware")]
		Printware,
		
		///<summary>
		///Quelle ist Dokumentenpool
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Dokumentenpool")]
		Dokumentenpool,
		
		///<summary>
		///Quelle ist Dokumentenpool mit Formularfeldern
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="PoolMitFormularfeldern")]
		PoolMitFormularfeldern,
	}
}
