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
	/// Antwort eines Angebotsprozesses. 
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType( TypeName = "OfferResponse", Namespace = NameSpace.Tarifierung )]
	public class BT_OfferResponse : SYRIVO.Net.DM.Bipro.Allgemein.BT_ProzessAntwort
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
		public BT_OfferResponse() {}
 
		/// <summary>
		/// Konstruktor 
		/// </summary>
		/// <param name="_initFlag">Bei true werden alle List<> instanziiert</param>
		public BT_OfferResponse( bool _initFlag ) : base( _initFlag ) 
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
			// The offer is created initialised, so a response built this way already carries a
			// complete sample offer.
			Angebot = new BT_Angebot( true );
		}
	}
}
