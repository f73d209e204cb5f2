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
	/// Erweiterungselement für Partner mit Angabe, ob der Partner bereits Kunde ist
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlTypeAttribute( "PartnerErweiterung", Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
	public class BT_PartnerErweiterung : BT_Erweiterung
	{
		#region Felder
		/// <summary>
		/// BereitsKunde
		/// </summary>
		[XmlIgnore]
		private bool? m_BereitsKunde;
		/// <summary>
		/// Contract numbers: every entry must pass BT_ST_Text030, which limits each one to at most
		/// 30 characters.
		/// </summary>
		[XmlIgnore]
		private BT_List<string> m_Vertragsnummer;
		/// <summary>
		/// ZustaendigesFinanzamt
		/// </summary>
		[XmlIgnore]
		private BT_ZustaendigesFinanzamt m_ZustaendigesFinanzamt;
		/// <summary>
		/// Besteuerung
		/// </summary>
		[XmlIgnore]
		private BT_Besteuerung m_Besteuerung;
		/// <summary>
		/// Third name suffix; up to 1000 characters according to BT_ST_Text1000.
		/// </summary>
		[XmlIgnore]
		private string m_Namenszusatz3;
		/// <summary>
		/// Sort number, checked by BT_ST_Text030.
		/// </summary>
		[XmlIgnore]
		private string m_Ordnungsnummer;
		#endregion
		#region Konstruktoren
		/// <summary>
		/// Creates a new instance of BT_PartnerErweiterung
		/// </summary>
		public BT_PartnerErweiterung()
		{
		}
		/// <summary>
		/// Creates a new instance of BT_PartnerErweiterung.
		/// Soll die Klasse mit Werten initialisiert werden,
		/// dann muss _initFlag auf true gesetzt werden.
		/// Soll die Klasse complettt leer bleiben,
		/// dann muss _initFlag auf false gesetzt werden.
		/// </summary>
		/// <param name="_initFlag">Wenn true, dann wird die komplette Klasse
		/// mit repräsentativen Werten initialisiert. Wenn false, dann
		/// bleibt die Klasse vollständig leer
		/// </param>
		public BT_PartnerErweiterung( bool _initFlag ) : base( _initFlag ) 
		{
			// The derived class BT_JuristischePersonErweiterung calls Initialize here as well,
			// through the override, so its own constructor runs Initialize a second time.
			if ( _initFlag ) Initialize();
		}
		#endregion
		#region Eigenschaften
		/// <summary>
		/// Ruft das Feld m_BereitsKunde ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft "Typ=BT_ST_Bool"</value>
		[DataMember]
		[XmlElement( ElementName = "BereitsKunde", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		public bool? BereitsKunde
		{
			get
			{
				return this.m_BereitsKunde;
			}
			set
			{
				if ( this.m_BereitsKunde != value )
				{
						this.m_BereitsKunde = value;
				}
			}
		}
		/// <summary>
		/// Ruft das Feld m_Vertragsnummer ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft ["MinLaenge==0,MaxLaenge==30,Typ==BT_ST_Text030"]</value>
		/// <exception>Ein BT_Exception-Objekt wird im Falle eines Fehlers geworfen</exception>
		[DataMember]
		[XmlElement( ElementName = "Vertragsnummer", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		[BT_Valid( MaxLaenge = "30", MinLaenge = "0" )]
		public BT_List<string> Vertragsnummer
		{
			get
			{
				// The list is created on first read, so callers never see null and can add entries
				// straight away. It also means reading the property stores an empty list.
				if (this.m_Vertragsnummer == null) m_Vertragsnummer = new BT_List<string>();
				return this.m_Vertragsnummer;
			}
			set
			{
				if ( this.m_Vertragsnummer != value )
				{
						if (value != null)
						{
							// Each entry is checked before the list is stored; a single bad entry
							// rejects the whole list and keeps the old one.
							for (int i = 0; i < value.Count; i++)
							{
								BT_Exception exception1;
								if (!BT_ST_Text030.IsValid(value[i], out exception1))
								{
										// Entries added later with Add on the returned list are
										// not checked by this setter.
										throw exception1;
								}
							}
						}
						this.m_Vertragsnummer = value;
				}
			}
		}
		/// <summary>
		/// Ruft das Klassenelement "ZustaendigesFinanzamt" aus dem Feld m_ZustaendigesFinanzamt ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft "Typ=BT_ZustaendigesFinanzamt"</value>
		[DataMember]
		[XmlElement( ElementName = "ZustaendigesFinanzamt", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		[BT_NichtOeffentlich]
		public BT_ZustaendigesFinanzamt ZustaendigesFinanzamt
		{
			get
			{
				return this.m_ZustaendigesFinanzamt;
			}
			set
			{
				// Reference comparison; the nested object is stored, not copied, so later changes
				// to it show up here.
				if ( this.m_ZustaendigesFinanzamt != value )
				{
						this.m_ZustaendigesFinanzamt = value;
				}
			}
		}
		/// <summary>
		/// Ruft das Klassenelement "Besteuerung" aus dem Feld m_Besteuerung ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft "Typ=BT_Besteuerung"</value>
		[DataMember]
		[XmlElement( ElementName = "Besteuerung", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		[BT_NichtOeffentlich]
		public BT_Besteuerung Besteuerung
		{
			get
			{
				return this.m_Besteuerung;
			}
			set
			{
				if ( this.m_Besteuerung != value )
				{
						this.m_Besteuerung = value;
				}
			}
		}
		/// <summary>
		/// Ruft das Feld m_Namenszusatz3 ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft ["MinLaenge==0,MaxLaenge==1000,Typ==BT_ST_Text1000"]</value>
		/// <exception>Ein BT_Exception-Objekt wird im Falle eines Fehlers geworfen</exception>
		[DataMember]
		[XmlElement( ElementName = "Namenszusatz3", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		[BT_Valid( MaxLaenge = "1000", MinLaenge = "0" )]
		public string Namenszusatz3
		{
			get
			{
				return this.m_Namenszusatz3;
			}
			set
			{
				if ( this.m_Namenszusatz3 != value )
				{
						// A null value skips validation and clears the field.
						if (value != null)
						{
							BT_Exception exception1;
							if (value != null && !BT_ST_Text1000.IsValid(value, out exception1))
							{
									throw exception1;
							}
						}
						this.m_Namenszusatz3 = value;
				}
			}
		}
		/// <summary>
		/// Ruft das Feld m_Ordnungsnummer ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft ["MinLaenge==0,MaxLaenge==30,Typ==BT_ST_Text030"]</value>
		/// <exception>Ein BT_Exception-Objekt wird im Falle eines Fehlers geworfen</exception>
		[DataMember]
		[XmlElement( ElementName = "Ordnungsnummer", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		[BT_Valid( MaxLaenge = "30", MinLaenge = "0" )]
		public string Ordnungsnummer
		{
			get
			{
				return this.m_Ordnungsnummer;
			}
			set
			{
				if ( this.m_Ordnungsnummer != value )
				{
						if (value != null)
						{
							BT_Exception exception1;
							if (value != null && !BT_ST_Text030.IsValid(value, out exception1))
							{
									throw exception1;
							}
						}
						this.m_Ordnungsnummer = value;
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
			m_BereitsKunde = false;
			m_Vertragsnummer = new BT_List<string>();
			m_Vertragsnummer.Add( "Test" );
			m_Namenszusatz3 = "Test" ;
			m_Ordnungsnummer = "Test" ;
			// The nested objects get their own test values through their true-flag constructors.
			m_Besteuerung = new BT_Besteuerung(true);
			m_ZustaendigesFinanzamt = new BT_ZustaendigesFinanzamt(true);
		}
		#endregion
	}
}
