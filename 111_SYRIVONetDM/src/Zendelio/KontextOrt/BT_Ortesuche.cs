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
	/// Suche nach Ort
	/// </summary>
	[Serializable()]
	[DataContractAttribute()]
	
	[XmlTypeAttribute(TypeName="Ortesuche", Namespace="http://services.versicherer.example/bipro/zendelio-kontext-ort")]
	public class BT_Ortesuche : SYRIVO.Net.DM.Bipro.Kontext.BT_Filter
	{
		
		#region Member Felder
		///<summary>
		///Element Postleitzahl
		///</summary>
		[XmlIgnore()]
		private string m_Postleitzahl;
		#endregion Member Felder
	
		#region Constructors
		///<summary>
		///Konstruktor, der neues unbelegtes Objekt erzeugt.
		///</summary>
		public BT_Ortesuche()
		{
		}
		
		///<summary>
		///Konstruktor, der neues Objekt erzeugt und ggf. initialisiert.
		///</summary>
		///<param name="_initFlag">false, neues unbelegtes Objekt wird erzeugt
		///<para>true, Objekt wird initialisiert (Belegung mit Standardwerten)</para>
		///</param>
		public BT_Ortesuche(bool _initFlag) : base(_initFlag)
		{
			// The base filter constructor has run by now, so this adds only the Postleitzahl
			// default.
			if (_initFlag == true)
			{
				Initialize();
			}
		}
		#endregion Constructors
		
		#region Properties
		///<summary>
		///Element Postleitzahl vom Typ BT_ST_Text050
		///</summary>
		[DataMember()]
		[XmlElement(ElementName="Postleitzahl", IsNullable=false, Namespace="http://services.versicherer.example/bipro/zendelio-kontext-ort")]
		public string Postleitzahl
		{
			get
			{
				return m_Postleitzahl;
			}
			set
			{
				// No length or format check is made here, unlike the validated text properties in
				// the Kraftfahrt classes. Any string, including null, is stored as given.
				m_Postleitzahl = value;
			}
		}
		
		#endregion Properties
		
		#region Methods
		/// <summary>
		/// Postleitzahl uses IsNullable=false, so when it is null the element is left out of the
		/// XML rather than written as nil.
		/// </summary>
		public override void Initialize()
		{
			Postleitzahl = "Test";
		}
		#endregion Methods
	}
}
