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
	/// Erweiterungselement für juristische Personen
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlTypeAttribute( "JuristischePersonErweiterung", Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
	public class BT_JuristischePersonErweiterung : BT_PartnerErweiterung
	{
		#region Felder
		/// <summary>
		/// Department, checked by BT_ST_Text060; the attribute gives a length of up to 60
		/// characters.
		/// </summary>
		[XmlIgnore]
		private string m_Abteilung;
		/// <summary>
		/// Tax rate as a percentage; the attribute sets a minimum of 0, and the value is checked by
		/// BT_ST_Prozent.
		/// </summary>
		[XmlIgnore]
		private decimal? m_Steuersatz;
		/// <summary>
		/// Lists here are created lazily on read and are not validated on assignment.
		/// </summary>
		[XmlIgnore]
		private BT_List<BT_Mitarbeitergruppe> m_Mitarbeitergruppe;
		/// <summary>
		/// Headcounts have no range check in the setter, so negative values are accepted.
		/// </summary>
		[XmlIgnore]
		private int? m_AnzahlMitarbeiter;
		[XmlIgnore]
		private int? m_AnzahlGeringfuegigBeschaeftigte;
		[XmlIgnore]
		private string m_SonstigeBranche;
		/// <summary>
		/// Free text with no length check, unlike the other string fields.
		/// </summary>
		[XmlIgnore]
		private string m_UnternehmensBeschreibung;
		[XmlIgnore]
		private BT_List<BT_Jahresumsatz> m_Jahresumsatz;
		#endregion
		#region Konstruktoren
		/// <summary>
		/// Creates a new instance of BT_JuristischePersonErweiterung
		/// </summary>
		public BT_JuristischePersonErweiterung()
		{
		}
		/// <summary>
		/// Creates a new instance of BT_JuristischePersonErweiterung.
		/// Soll die Klasse mit Werten initialisiert werden,
		/// dann muss _initFlag auf true gesetzt werden.
		/// Soll die Klasse complettt leer bleiben,
		/// dann muss _initFlag auf false gesetzt werden.
		/// </summary>
		/// <param name="_initFlag">Wenn true, dann wird die komplette Klasse
		/// mit repräsentativen Werten initialisiert. Wenn false, dann
		/// bleibt die Klasse vollständig leer
		/// </param>
		public BT_JuristischePersonErweiterung( bool _initFlag ) : base( _initFlag ) 
		{
			// Because this constructor passes the flag to base, which already calls the virtual
			// Initialize (this override), the override runs twice when the flag is true. It
			// assigns each field, so running it again gives the same state. Only this class's
			// fields are set here; the base class's test fields are filled in by base.Initialize.
			if ( _initFlag ) Initialize();
		}
		#endregion
		#region Eigenschaften
		/// <summary>
		/// Ruft das Feld m_Abteilung ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft ["MinLaenge==0,MaxLaenge==60,Typ==BT_ST_Text060"]</value>
		/// <exception>Ein BT_Exception-Objekt wird im Falle eines Fehlers geworfen</exception>
		[DataMember]
		[XmlElement( ElementName = "Abteilung", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		[BT_Valid( MaxLaenge = "60", MinLaenge = "0" )]
		public string Abteilung
		{
			get
			{
				return this.m_Abteilung;
			}
			set
			{
				if ( this.m_Abteilung != value )
				{
						if (value != null)
						{
							BT_Exception exception1;
							if (value != null && !BT_ST_Text060.IsValid(value, out exception1))
							{
									throw exception1;
							}
						}
						this.m_Abteilung = value;
				}
			}
		}
		/// <summary>
		/// Ruft das Feld m_Steuersatz ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft ["MinInkl==0,Typ==BT_ST_Prozent"]</value>
		/// <exception>Ein BT_Exception-Objekt wird im Falle eines Fehlers geworfen</exception>
		[DataMember]
		[XmlElement( ElementName = "Steuersatz", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		[BT_Valid( MinWert = "0" )]
		public decimal? Steuersatz
		{
			get
			{
				return this.m_Steuersatz;
			}
			set
			{
				if ( this.m_Steuersatz != value )
				{
						if (value != null)
						{
							BT_Exception exception1;
							// Null clears the rate. A non-null value is passed to BT_ST_Prozent,
							// whose exception is rethrown.
							if (value != null && !BT_ST_Prozent.IsValid(value, out exception1))
							{
									throw exception1;
							}
						}
						this.m_Steuersatz = value;
				}
			}
		}
		/// <summary>
		/// Ruft das Feld m_Mitarbeitergruppe ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft "Typ=BT_Mitarbeitergruppe"</value>
		[DataMember]
		[XmlElement( ElementName = "Mitarbeitergruppe", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		[BT_NichtOeffentlich]
		public BT_List<BT_Mitarbeitergruppe> Mitarbeitergruppe
		{
			get
			{
				// Created on first read, so enumerating never meets null.
				if (this.m_Mitarbeitergruppe == null) m_Mitarbeitergruppe = new BT_List<BT_Mitarbeitergruppe>();
				return this.m_Mitarbeitergruppe;
			}
			set
			{
				if ( this.m_Mitarbeitergruppe != value )
				{
						this.m_Mitarbeitergruppe = value;
				}
			}
		}
		/// <summary>
		/// Ruft das Feld m_AnzahlMitarbeiter ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft "Typ=BT_ST_Zaehler"</value>
		[DataMember]
		[XmlElement( ElementName = "AnzahlMitarbeiter", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		public int? AnzahlMitarbeiter
		{
			get
			{
				return this.m_AnzahlMitarbeiter;
			}
			set
			{
				if ( this.m_AnzahlMitarbeiter != value )
				{
						this.m_AnzahlMitarbeiter = value;
				}
			}
		}
		/// <summary>
		/// Ruft das Feld m_AnzahlGeringfuegigBeschaeftigte ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft "Typ=BT_ST_Zaehler"</value>
		[DataMember]
		[XmlElement( ElementName = "AnzahlGeringfuegigBeschaeftigte", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		public int? AnzahlGeringfuegigBeschaeftigte
		{
			get
			{
				return this.m_AnzahlGeringfuegigBeschaeftigte;
			}
			set
			{
				if ( this.m_AnzahlGeringfuegigBeschaeftigte != value )
				{
						this.m_AnzahlGeringfuegigBeschaeftigte = value;
				}
			}
		}
		/// <summary>
		/// Ruft das Feld m_SonstigeBranche ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft ["MinLaenge==0,MaxLaenge==30,Typ==BT_ST_Text030"]</value>
		/// <exception>Ein BT_Exception-Objekt wird im Falle eines Fehlers geworfen</exception>
		[DataMember]
		[XmlElement( ElementName = "SonstigeBranche", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		[BT_Valid( MaxLaenge = "30", MinLaenge = "0" )]
		public string SonstigeBranche
		{
			get
			{
				return this.m_SonstigeBranche;
			}
			set
			{
				if ( this.m_SonstigeBranche != value )
				{
						if (value != null)
						{
							BT_Exception exception1;
							if (value != null && !BT_ST_Text030.IsValid(value, out exception1))
							{
									throw exception1;
							}
						}
						this.m_SonstigeBranche = value;
				}
			}
		}
		/// <summary>
		/// Ruft das Feld m_UnternehmensBeschreibung ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft "Typ=System.String"</value>
		[DataMember]
		[XmlElement( ElementName = "UnternehmensBeschreibung", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		public string UnternehmensBeschreibung
		{
			get
			{
				return this.m_UnternehmensBeschreibung;
			}
			set
			{
				if ( this.m_UnternehmensBeschreibung != value )
				{
						this.m_UnternehmensBeschreibung = value;
				}
			}
		}
		/// <summary>
		/// Ruft das Feld m_Jahresumsatz ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft "Typ=BT_List&lt;BT_Jahresumsatz&gt;"</value>
		[DataMember]
		[XmlElement( ElementName = "Jahresumsatz", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		[BT_NichtOeffentlich]
		public BT_List<BT_Jahresumsatz> Jahresumsatz
		{
			get
			{
				if (this.m_Jahresumsatz == null) m_Jahresumsatz = new BT_List<BT_Jahresumsatz>();
				return this.m_Jahresumsatz;
			}
			set
			{
				if ( this.m_Jahresumsatz != value )
				{
						this.m_Jahresumsatz = value;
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
			base.Initialize();
			m_Abteilung = "Test" ;
			// 1.99M is a test percentage above the minimum of 0.
			m_Steuersatz = 1.99M ;
			m_AnzahlMitarbeiter = 1;
			m_AnzahlGeringfuegigBeschaeftigte = 1;
			m_SonstigeBranche = "Test" ;
			m_UnternehmensBeschreibung = "Test" ;
			// A new list replaces any earlier one, so a second run still leaves exactly one group
			// entry and one annual turnover entry.
			m_Mitarbeitergruppe = new BT_List<BT_Mitarbeitergruppe>();
			m_Mitarbeitergruppe.Add( new BT_Mitarbeitergruppe(true) );
			m_Jahresumsatz = new BT_List<BT_Jahresumsatz>();
			m_Jahresumsatz.Add( new BT_Jahresumsatz(true) );
		}
		#endregion
	}
}
