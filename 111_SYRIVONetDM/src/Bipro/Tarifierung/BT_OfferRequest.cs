namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	using M = SYRIVO.Net.DM.Bipro.Datentypen;
	using P = SYRIVO.Net.DM.Properties;
	using G = SYRIVO.Net.Global;
	using System;
	using System.Xml.Serialization;
	using System.Runtime.Serialization;

	/// <summary>
	/// BIPRO Tarifierung 430 V1.7.0 S. 55
	/// 
	/// Anfrage eines Angebotsprozesses.
	/// 
	/// InitTarifierung 10600 (was macht der Sachbearbeiter im Risiko?)
	/// Wesentliche Aufgabe ist in diesem Schritt die Risikoklärung. Der Sachbearbeiter prüft einen Risikoausschluss in
	/// Abstimmung mit dem Makler. Es sind im Anschluss zwei Verzweigungen möglich, da der Vertrag entweder
	/// zustande kommt oder nicht.
	/// Archivierung 10700 (was macht das System?)
	/// Der gesamte Vorgang wird archiviert. Gültigkeit und Adressen werden gepflegt.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType( TypeName = "OfferRequest", Namespace = NameSpace.Tarifierung )]
	public class BT_OfferRequest : SYRIVO.Net.DM.Bipro.Allgemein.BT_ProzessAnfrage
	{
		/// <summary>
		///	BIPRO Tarifierung 430 V1.7.0 S. 55-9
		/// 
		/// Angebot für ein Verkehrsprodukt. 
		/// </summary>		
		[XmlIgnore]
		private BT_Angebot m_Angebot;


		/// <summary>
		/// Für Deserialisierung notwendig
		/// </summary>
		public BT_OfferRequest() {}
 
		/// <summary>
		/// Konstruktor 
		/// </summary>
		/// <param name="_initFlag">Bei true werden alle List<> instanziiert</param>
		public BT_OfferRequest( bool _initFlag ) : base( _initFlag ) 
		{
			// Only the initialising constructor creates a nested offer; the parameterless one
			// leaves Angebot null for deserialisation.
			if ( _initFlag )
				Initialize() ;
		}


		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 55 
		/// </summary>
		[DataMember()]
		[XmlElement( ElementName = "Angebot", IsNullable = false, Namespace = NameSpace.Tarifierung)]
		public BT_Angebot Angebot 
		{
			get
			{
				return m_Angebot;
			}

			set
			{
				m_Angebot = value;
			}
		}

		/// <summary>
		/// Die Eigeschaften dieses Objektes werden mit Werten vorbelegt,
		/// die gültige Daten für die Produktion enthalten können.
		/// </summary>
		public override void Initialize()
		{
			// The nested offer is built with its own initialisation flag set, so the whole tree of
			// sample data is created in one call.
			Angebot = new BT_Angebot( true );
		}
	}
}
