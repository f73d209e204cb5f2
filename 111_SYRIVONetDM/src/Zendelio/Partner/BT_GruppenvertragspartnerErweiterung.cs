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
	/// Erweiterung für Angaben zum Gruppenvertragspartner
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlTypeAttribute( "GruppenvertragspartnerErweiterung", Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
	public class BT_GruppenvertragspartnerErweiterung : BT_Erweiterung
	{
		#region Felder
		/// <summary>
		/// Mitgliedsstatus
		/// </summary>
		[XmlIgnore]
		private BT_ST_Mitgliedsstatus? m_Mitgliedsstatus;
		/// <summary>
		/// Name of another group contract partner, checked by BT_ST_Text255 (up to 255 characters).
		/// </summary>
		[XmlIgnore]
		private string m_NameSonstigerGruppenvertragspartner;
		#endregion
		#region Konstruktoren
		/// <summary>
		/// Creates a new instance of BT_GruppenvertragspartnerErweiterung
		/// </summary>
		public BT_GruppenvertragspartnerErweiterung()
		{
		}
		/// <summary>
		/// Creates a new instance of BT_GruppenvertragspartnerErweiterung.
		/// Soll die Klasse mit Werten initialisiert werden,
		/// dann muss _initFlag auf true gesetzt werden.
		/// Soll die Klasse complettt leer bleiben,
		/// dann muss _initFlag auf false gesetzt werden.
		/// </summary>
		/// <param name="_initFlag">Wenn true, dann wird die komplette Klasse
		/// mit repräsentativen Werten initialisiert. Wenn false, dann
		/// bleibt die Klasse vollständig leer
		/// </param>
		public BT_GruppenvertragspartnerErweiterung( bool _initFlag ) : base( _initFlag ) 
		{
			if ( _initFlag ) Initialize();
		}
		#endregion
		#region Eigenschaften
		/// <summary>
		/// Ruft das Enum-Element "Mitgliedsstatus" aus dem Feld m_Mitgliedsstatus ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft "Typ=BT_ST_Mitgliedsstatus"</value>
		[DataMember]
		[XmlElement( ElementName = "Mitgliedsstatus", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		public BT_ST_Mitgliedsstatus? Mitgliedsstatus
		{
			get
			{
				return this.m_Mitgliedsstatus;
			}
			set
			{
				// A nullable enum; null means no status is given.
				if ( this.m_Mitgliedsstatus != value )
				{
						this.m_Mitgliedsstatus = value;
				}
			}
		}
		/// <summary>
		/// Ruft das Feld m_NameSonstigerGruppenvertragspartner ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft ["MinLaenge==0,MaxLaenge==255,Typ==BT_ST_Text255"]</value>
		/// <exception>Ein BT_Exception-Objekt wird im Falle eines Fehlers geworfen</exception>
		[DataMember]
		[XmlElement( ElementName = "NameSonstigerGruppenvertragspartner", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		[BT_Valid( MaxLaenge = "255", MinLaenge = "0" )]
		public string NameSonstigerGruppenvertragspartner
		{
			get
			{
				return this.m_NameSonstigerGruppenvertragspartner;
			}
			set
			{
				if ( this.m_NameSonstigerGruppenvertragspartner != value )
				{
						// Null clears the name without validation.
						if (value != null)
						{
							BT_Exception exception1;
							if (value != null && !BT_ST_Text255.IsValid(value, out exception1))
							{
									throw exception1;
							}
						}
						this.m_NameSonstigerGruppenvertragspartner = value;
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
			// Mitgliedsstatus stays null in test data.
			m_NameSonstigerGruppenvertragspartner = "Test" ;
		}
		#endregion
	}
}
