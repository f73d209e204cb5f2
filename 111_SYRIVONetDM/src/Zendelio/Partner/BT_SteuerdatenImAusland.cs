using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Zendelio.Partner
{
	/// <summary>
	/// Steuerdaten für Inländer mit Vermögen im Ausland
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlTypeAttribute( "SteuerdatenImAusland", Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
	public class BT_SteuerdatenImAusland : BT_Objekt
	{
		#region Felder
		/// <summary>
		/// Land
		/// </summary>
		[XmlIgnore]
		private BT_ST_Laenderkennzeichen? m_Land;
		/// <summary>
		/// Tax number abroad; the setter allows null and strings that BT_ST_Text030 accepts, and
		/// the attribute gives a length of 0 to 30.
		/// </summary>
		[XmlIgnore]
		private string m_Steuernummer;
		/// <summary>
		/// WeiteresLandVorhanden
		/// </summary>
		[XmlIgnore]
		private bool? m_WeiteresLandVorhanden;
		#endregion
		#region Konstruktoren
		/// <summary>
		/// Creates a new instance of BT_SteuerdatenImAusland
		/// </summary>
		public BT_SteuerdatenImAusland()
		{
		}
		/// <summary>
		/// Creates a new instance of BT_SteuerdatenImAusland.
		/// Soll die Klasse mit Werten initialisiert werden,
		/// dann muss _initFlag auf true gesetzt werden.
		/// Soll die Klasse complettt leer bleiben,
		/// dann muss _initFlag auf false gesetzt werden.
		/// </summary>
		/// <param name="_initFlag">Wenn true, dann wird die komplette Klasse
		/// mit repräsentativen Werten initialisiert. Wenn false, dann
		/// bleibt die Klasse vollständig leer
		/// </param>
		public BT_SteuerdatenImAusland( bool _initFlag ) : base( _initFlag ) 
		{
			// Initialize runs after the base constructor, so the test values set here are applied
			// after anything the base sets with the same flag.
			if ( _initFlag ) Initialize();
		}
		#endregion
		#region Eigenschaften
		/// <summary>
		/// Ruft das Enum-Element "Land" aus dem Feld m_Land ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft "Typ=BT_ST_Laenderkennzeichen"</value>
		[DataMember]
		[XmlElement( ElementName = "Land", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		public BT_ST_Laenderkennzeichen? Land
		{
			get
			{
				return this.m_Land;
			}
			set
			{
				// Setting the same value again does nothing, so reassigning an unchanged value has
				// no side effect.
				if ( this.m_Land != value )
				{
						this.m_Land = value;
				}
			}
		}
		/// <summary>
		/// Ruft das Feld m_Steuernummer ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft ["MinLaenge==0,MaxLaenge==30,Typ==BT_ST_Text030"]</value>
		/// <exception>Ein BT_Exception-Objekt wird im Falle eines Fehlers geworfen</exception>
		[DataMember]
		[XmlElement( ElementName = "Steuernummer", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		[BT_Valid( MaxLaenge = "30", MinLaenge = "0" )]
		public string Steuernummer
		{
			get
			{
				return this.m_Steuernummer;
			}
			set
			{
				if ( this.m_Steuernummer != value )
				{
						// Null is stored without validation, which clears the tax number; only
						// non-null strings are checked.
						if (value != null)
						{
							BT_Exception exception1;
							if (value != null && !BT_ST_Text030.IsValid(value, out exception1))
							{
									// The validator's exception is rethrown as it is, and the old
									// value stays in place when a string is rejected.
									throw exception1;
							}
						}
						this.m_Steuernummer = value;
				}
			}
		}
		/// <summary>
		/// Ruft das Feld m_WeiteresLandVorhanden ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft "Typ=BT_ST_Bool"</value>
		[DataMember]
		[XmlElement( ElementName = "WeiteresLandVorhanden", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		public bool? WeiteresLandVorhanden
		{
			get
			{
				return this.m_WeiteresLandVorhanden;
			}
			set
			{
				if ( this.m_WeiteresLandVorhanden != value )
				{
						this.m_WeiteresLandVorhanden = value;
				}
			}
		}
		#endregion
		#region Methoden
		/// <summary>
		/// Initialisiert das Element mit Testdaten.
		/// </summary>
		public override void Initialize()
		{
			// Land is left null here, so a test instance has no country set.
			m_Steuernummer = "Test" ;
			m_WeiteresLandVorhanden = false;
		}
		#endregion
	}
}
