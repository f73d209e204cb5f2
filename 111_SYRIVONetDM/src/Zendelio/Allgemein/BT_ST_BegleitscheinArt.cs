/*
 * Lists the cover-sheet kinds as a DataContract enum with XML type ST_BegleitscheinArt. Each
 * EnumMember Value repeats its C# name, so the serialized text equals the member name. The
 * integers follow declaration order from 0.
 */
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
	/// <summary>
	/// Art des Begleitscheins
	/// </summary>
	[System.Serializable]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_BegleitscheinArt", Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
	public enum BT_ST_BegleitscheinArt
	{
		
		///<summary>
		///Direktion
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Direktion")]
		Direktion,
		
		///<summary>
		///Organisationsleitung
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Organisationsleiter")]
		Organisationsleiter,
		
		///<summary>
		///Finanzkaufmann
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Finanzkaufmann")]
		Finanzkaufmann,
		
		///<summary>
		///Vertrauensmann
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Vertrauensmann")]
		Vertrauensmann,
		/// <summary>
		/// Makler and the members after it have no summary but keep their EnumMember values.
		/// Counting on, Makler is 4, Vermittler 7 and ZuKunde 8. Inserting a member above shifts
		/// these numbers wherever the integer is stored.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Makler")]
		Makler,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Makler_Abweichend")]
		Makler_Abweichend,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Makler_Beratung")]
		Makler_Beratung,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Vermittler")]
		Vermittler,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="ZuKunde")]
		ZuKunde,
	}
}
