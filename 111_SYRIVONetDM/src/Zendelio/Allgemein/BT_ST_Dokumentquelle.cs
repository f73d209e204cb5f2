/*
 * Lists the source systems or channels a document can come from, as a DataContract enum with XML
 * type ST_Dokumentquelle. Members are numbered implicitly from 0 up to Eigen at 34, then a second
 * block starts at an explicit 36. Every member that has an EnumMember attribute uses its own name
 * as the Value, so the serialized text matches the C# name.
 */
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

		/// <summary>
		/// The undocumented members continue the count: Drucken is 4, A_Dokumentenanforderung 13,
		/// Compass 14 and GARLERIO 33.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Drucken")]
		Drucken,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Pdf")]
		Pdf,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="LOCAL_EXTERNAL")]
		LOCAL_EXTERNAL,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Bedingungen")]
		Bedingungen,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Vorlagen")]
		Vorlagen,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="UNGULTIG")]
		UNGULTIG,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="EinzelneFelder")]
		EinzelneFelder,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="MakroUnterschreiben")]
		MakroUnterschreiben,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BT_E_MBSBriefdruck")]
		BT_E_MBSBriefdruck,
		///<summary>
		///Quelle ist eine Dokumentenanforderung
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="A_Dokumentenanforderung")]
		A_Dokumentenanforderung,
		/// <summary>
		/// EnumMember is the short form of the same EnumMemberAttribute used above, and the two
		/// spellings behave identically.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="Compass")]
		Compass,
		[System.Runtime.Serialization.EnumMember(Value="FA")]
		FA,
		[System.Runtime.Serialization.EnumMember(Value="NichtVorhanden")]
		NichtVorhanden,
		[System.Runtime.Serialization.EnumMember(Value="Starsign")]
		Starsign,
		[System.Runtime.Serialization.EnumMember(Value="Versicherungsgesellschaft")]
		Versicherungsgesellschaft,
		[System.Runtime.Serialization.EnumMember(Value="Anbieter")]
		Anbieter,
		[System.Runtime.Serialization.EnumMember(Value="Antragsteller")]
		Antragsteller,
		[System.Runtime.Serialization.EnumMember(Value="Sonstige")]
		Sonstige,
		[System.Runtime.Serialization.EnumMember(Value="AbgabeKlassisch")]
		AbgabeKlassisch,
		[System.Runtime.Serialization.EnumMember(Value="BiPRO")]
		BiPRO,
		[System.Runtime.Serialization.EnumMember(Value="Datensatz")]
		Datensatz,
		[System.Runtime.Serialization.EnumMember(Value="Creatoraufruf")]
		Creatoraufruf,
		[System.Runtime.Serialization.EnumMember(Value="Passivschreibenpool")]
		Passivschreibenpool,
		[System.Runtime.Serialization.EnumMember(Value="Ausgabe")]
		Ausgabe,
		[System.Runtime.Serialization.EnumMember(Value="VU_erstellt")]
		VU_erstellt,
		[System.Runtime.Serialization.EnumMember(Value="VU_vorhanden")]
		VU_vorhanden,
	    [System.Runtime.Serialization.EnumMember(Value="Evrador")]
	    Evrador,
		[System.Runtime.Serialization.EnumMember(Value = "ABART")]
		ABART,
		[System.Runtime.Serialization.EnumMember(Value = "Kundenrechner")]
		Kundenrechner,
		[System.Runtime.Serialization.EnumMember(Value = "GARLERIO")]
		GARLERIO,
		// Appended for the bAV front end (093).
		[System.Runtime.Serialization.EnumMemberAttribute(Value = "Eigen")]
		Eigen,
		/// <summary>
		/// Antrag is pinned to 36, so 35 stays unused and the following members count on to 41 for
		/// liegtBei. Adding one member before Antrag would take 35. A second would also be 36,
		/// which C# accepts without error, leaving two names with one value. These six members have
		/// no EnumMember attribute, and DataContractSerializer includes only members that carry it
		/// in the enum's data contract.
		/// </summary>
		Antrag = 36,
		Draufsicht,
		Parametrisierung,
		/// <summary>
		/// This Vermittler is 39 and is unrelated to BT_ST_BegleitscheinArt.Vermittler, which is 7.
		/// </summary>
		Vermittler,
		entsteht,
		liegtBei,
	}
}
