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
	/// Antwort eines Antragsprozesses. 
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType( TypeName = "OrderResponse", Namespace = NameSpace.Tarifierung )]
	public class BT_OrderResponse : SYRIVO.Net.DM.Bipro.Allgemein.BT_ProzessAntwort
	{
		/// <summary>
		///	BIPRO Tarifierung 430 V1.7.0 S. 55
		///
		/// Die Bestätigung eines Angebots. Alle Angaben des Angebots werden übernommen.
		/// </summary>		
		[XmlIgnore]
		private BT_Antrag m_Antrag;


		/// <summary>
		/// Für Deserialisierung notwendig
		/// </summary>
		public BT_OrderResponse() {}
 
		/// <summary>
		/// Konstruktor 
		/// </summary>
		/// <param name="_initFlag">Bei true werden alle List<> instanziiert</param>
		public BT_OrderResponse( bool _initFlag ) : base( _initFlag ) 
		{
			// Only the initialising constructor creates a nested application; the parameterless
			// one leaves Antrag null for deserialisation.
			if ( _initFlag )
				Initialize() ;
		}


		/// <summary>
		/// BIPRO Tarifierung 430 V1.7.0 S. 55 
		/// </summary>
		[DataMember()]
		[XmlElement( ElementName = "Antrag", IsNullable = false, Namespace = NameSpace.Tarifierung)]
		public BT_Antrag Antrag 
		{
			get
			{
				return m_Antrag;
			}

			set
			{
				m_Antrag = value;
			}
		}

		/// <summary>
		/// Die Eigeschaften dieses Objektes werden mit Werten vorbelegt,
		/// die gültige Daten für die Produktion enthalten können.
		/// </summary>
		public override void Initialize()
		{
			// The application is created initialised, so the response starts with a complete set
			// of sample data.
			Antrag = new BT_Antrag( true );
		}
	}
}
