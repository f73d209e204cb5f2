using System;
using System.Xml;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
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
	/// Erweiterung der Bankverbindung um Angaben zum SEPA-Mandat
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlTypeAttribute( "BankverbindungErweiterung", Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
	public class BT_BankverbindungErweiterung : BT_Erweiterung
	{
		#region Felder
		/// <summary>
		/// SEPAMandat
		/// </summary>
		[XmlIgnore]
		private bool? m_SEPAMandat;
		/// <summary>
		/// SEPAMandatGueltigAb
		/// </summary>
	[XmlIgnore]
		private DateTime? m_SEPAMandatGueltigAb_DateTime;
		/// <summary>
		/// InternationaleIBAN
		/// </summary>
		[XmlIgnore]
		private string m_InternationaleIBAN;
		#endregion
		#region Konstruktoren
		/// <summary>
		/// Creates a new instance of BT_BankverbindungErweiterung
		/// </summary>
		public BT_BankverbindungErweiterung()
		{
		}
		/// <summary>
		/// Creates a new instance of BT_BankverbindungErweiterung.
		/// Soll die Klasse mit Werten initialisiert werden,
		/// dann muss _initFlag auf true gesetzt werden.
		/// Soll die Klasse complettt leer bleiben,
		/// dann muss _initFlag auf false gesetzt werden.
		/// </summary>
		/// <param name="_initFlag">Wenn true, dann wird die komplette Klasse
		/// mit repräsentativen Werten initialisiert. Wenn false, dann
		/// bleibt die Klasse vollständig leer
		/// </param>
		public BT_BankverbindungErweiterung( bool _initFlag ) : base( _initFlag ) 
		{
			// Initialize sets the date through the property; the string forms are always derived
			// from that DateTime.
			if ( _initFlag ) Initialize();
		}
		#endregion
		#region Eigenschaften
		/// <summary>
		/// Ruft das Feld m_SEPAMandat ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft "Typ=BT_ST_Bool"</value>
		[DataMember]
		[XmlElement( ElementName = "SEPAMandat", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		public bool? SEPAMandat
		{
			get
			{
				return this.m_SEPAMandat;
			}
			set
			{
				if ( this.m_SEPAMandat != value )
				{
						this.m_SEPAMandat = value;
				}
			}
		}
		/// <summary>
		/// Ruft das Feld m_SEPAMandatGueltigAb_DateTime ab oder setzt es.
		/// </summary>
		[XmlIgnore]
		public DateTime? SEPAMandatGueltigAb_DateTime
		{
			// The single stored value behind both string forms, SEPAMandatGueltigAb (ISO) and
			// SEPAMandatGueltigAb_Datum (German format).
			get
			{
				return this.m_SEPAMandatGueltigAb_DateTime;
			}
			set
			{
				if ( this.m_SEPAMandatGueltigAb_DateTime != value )
				{
						this.m_SEPAMandatGueltigAb_DateTime = value;
				}
			}
		}
		/// <summary>
		/// Ruft das Feld m_SEPAMandatGueltigAb ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft "Typ=BT_ST_Datum"</value>
		[DataMember]
		[XmlElement( ElementName = "SEPAMandatGueltigAb", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		public string SEPAMandatGueltigAb
		{
			get
			{
				// The serialized form is yyyy-MM-dd, e.g. 1 March 2024 becomes "2024-03-01".
				if (m_SEPAMandatGueltigAb_DateTime != null)
				{
				string date1 = m_SEPAMandatGueltigAb_DateTime.Value.ToString("yyyy'-'MM'-'dd");
				return date1;
				}
				return null;
			}
			set
			{	
				// Null is ignored rather than clearing the date, unlike the other setters.
				if (value != null)
				{
					BT_Exception exception1;
					
					bool assertResult1 = BT_ST_Datum.IsValid(value, out exception1);
					
					if (!assertResult1)
					{
						throw exception1;
					}
					
					DateTime date2 = new DateTime();
					
					// TryParse uses the current culture, so the stored date depends on the thread
					// culture even after BT_ST_Datum accepts the string.
					if (DateTime.TryParse(value, out date2))		
					{
						m_SEPAMandatGueltigAb_DateTime=date2;
					}
					
					else 
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		/// <summary>
		/// Ruft das Feld m_SEPAMandatGueltigAb_Datum ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft "Typ=System.String,Format={dd.MM.yyyy}"</value>
		[XmlIgnore]
		public string SEPAMandatGueltigAb_Datum
		{
			get
			{
				if (m_SEPAMandatGueltigAb_DateTime != null)
				{
				// Display form dd.MM.yyyy, e.g. "01.03.2024".
				string date1 = m_SEPAMandatGueltigAb_DateTime.Value.ToString("dd'.'MM'.'yyyy");
				return date1;
				}
				return null;
				
			}
			set
			{
				// The dots in the pattern are unescaped and the pattern is not anchored, so any
				// separator and extra surrounding text still match.
				Regex new1 = new Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
				// A string that does not match, or null, is ignored without an error, and the old
				// date stays.
				if ((value != null) && new1.IsMatch(value))
				{
				DateTime date2 = new DateTime();
				if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out date2))
				{
				m_SEPAMandatGueltigAb_DateTime=date2;
				}
				else
				{
					throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
				}
			}
			}	
		}
		/// <summary>
		/// Ruft das Feld m_InternationaleIBAN ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft ["MinLaenge==0,MaxLaenge==50,Typ==BT_ST_Text050"]</value>
		/// <exception>Ein BT_Exception-Objekt wird im Falle eines Fehlers geworfen</exception>
		[DataMember]
		[XmlElement( ElementName = "InternationaleIBAN", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		[BT_Valid( MaxLaenge = "50", MinLaenge = "0" )]
		public string InternationaleIBAN
		{
			get
			{
				return this.m_InternationaleIBAN;
			}
			set
			{
				if ( this.m_InternationaleIBAN != value )
				{
						if (value != null)
						{
							BT_Exception exception1;
							if (value != null && !BT_ST_Text050.IsValid(value, out exception1))
							{
									throw exception1;
							}
						}
						this.m_InternationaleIBAN = value;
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
			m_SEPAMandat = false;
			// Setting through the property instead of the field gives the same result.
			SEPAMandatGueltigAb_DateTime=new DateTime(2000,1,1);
			m_InternationaleIBAN = "Test" ;
		}
		#endregion
	}
}
