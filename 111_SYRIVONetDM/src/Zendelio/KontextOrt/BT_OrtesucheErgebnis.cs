namespace SYRIVO.Net.DM.Zendelio.KontextOrt
{
	using System;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using SYRIVO.Net.DM.Bipro.Datentypen;
	using SYRIVO.Net.DM.Bipro.Allgemein;
	using SYRIVO.Net.Global.Serialisierung;
	using SYRIVO.Net.DM.Bipro.Kontext;
	using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
	using SYRIVO.Net.DM.Zendelio.KontextOrt;
	using SYRIVO.Net.DM.Zendelio.Partner;

	/// <summary>
	/// Ortesuche Ergebnis
	/// </summary>
	[Serializable()]
	[DataContractAttribute()]
	
	[XmlTypeAttribute(TypeName="OrtesucheErgebnis", Namespace="http://services.versicherer.example/bipro/zendelio-kontext-ort")]
	public class BT_OrtesucheErgebnis : SYRIVO.Net.DM.Bipro.Kontext.BT_Ergebniseintrag
	{
		
		#region Member Felder
		///<summary>
		///Element Ort
		///</summary>
		[XmlIgnore()]
		private string m_Ort;
		///<summary>
		///Element Zulassungsbezirk
		///</summary>
		[XmlIgnore()]
		private string m_Zulassungsbezirk;
		#endregion Member Felder
	
		#region Constructors
		///<summary>
		///Konstruktor, der neues unbelegtes Objekt erzeugt.
		///</summary>
		public BT_OrtesucheErgebnis()
		{
		}
		
		///<summary>
		///Konstruktor, der neues Objekt erzeugt und ggf. initialisiert.
		///</summary>
		///<param name="_initFlag">false, neues unbelegtes Objekt wird erzeugt
		///<para>true, Objekt wird initialisiert (Belegung mit Standardwerten)</para>
		///</param>
		public BT_OrtesucheErgebnis(bool _initFlag) : base(_initFlag)
		{
			// The base result-entry constructor runs first, and this block then sets only Ort and
			// Zulassungsbezirk.
			if (_initFlag == true)
			{
				Initialize();
			}
		}
		#endregion Constructors
		
		#region Properties
		///<summary>
		///Element Ort vom Typ BT_ST_Text050
		///</summary>
		[DataMember()]
		[XmlElement(ElementName="Ort", IsNullable=false, Namespace="http://services.versicherer.example/bipro/zendelio-kontext-ort")]
		public string Ort
		{
			get
			{
				return m_Ort;
			}
			set
			{
				// Stored without any length check, although the declared type is BT_ST_Text050.
				m_Ort = value;
			}
		}
		
		///<summary>
		///Element Zulassungsbezirk vom Typ BT_ST_Text020
		///</summary>
		[DataMember()]
		[XmlElement(ElementName="Zulassungsbezirk", IsNullable=false, Namespace="http://services.versicherer.example/bipro/zendelio-kontext-ort")]
		public string Zulassungsbezirk
		{
			get
			{
				return m_Zulassungsbezirk;
			}
			set
			{
				// Stored without any length check, although the declared type is BT_ST_Text020.
				m_Zulassungsbezirk = value;
			}
		}
		
		#endregion Properties
		
		#region Methods
		/// <summary>
		/// Both elements use IsNullable=false, so on an object created without initialisation they
		/// are simply left out of the XML.
		/// </summary>
		public override void Initialize()
		{
			Ort = "Test";
			Zulassungsbezirk = "Test";
		}
		#endregion Methods
	}
}
