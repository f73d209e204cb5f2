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
	/// Erweiterungselement, das angibt, dass eine Neugewährung vorliegt
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlTypeAttribute( "VermoegenswirksameLeistungErweiterung", Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
	public class BT_VermoegenswirksameLeistungErweiterung : BT_Erweiterung
	{
		#region Felder
		/// <summary>
		/// NeuGewaehrt
		/// </summary>
		[XmlIgnore]
		private bool? m_NeuGewaehrt;
		#endregion
		#region Konstruktoren
		/// <summary>
		/// Creates a new instance of BT_VermoegenswirksameLeistungErweiterung
		/// </summary>
		public BT_VermoegenswirksameLeistungErweiterung()
		{
		}
		/// <summary>
		/// Creates a new instance of BT_VermoegenswirksameLeistungErweiterung.
		/// Soll die Klasse mit Werten initialisiert werden,
		/// dann muss _initFlag auf true gesetzt werden.
		/// Soll die Klasse complettt leer bleiben,
		/// dann muss _initFlag auf false gesetzt werden.
		/// </summary>
		/// <param name="_initFlag">Wenn true, dann wird die komplette Klasse
		/// mit repräsentativen Werten initialisiert. Wenn false, dann
		/// bleibt die Klasse vollständig leer
		/// </param>
		public BT_VermoegenswirksameLeistungErweiterung( bool _initFlag ) : base( _initFlag ) 
		{
			// Initialize runs only when the flag is true; the parameterless constructor leaves
			// NeuGewaehrt null.
			if ( _initFlag ) Initialize();
		}
		#endregion
		#region Eigenschaften
		/// <summary>
		/// Ruft das Feld m_NeuGewaehrt ab oder setzt es.
		/// </summary>
		/// <value>Das Feld hat die Eigenschaft "Typ=BT_ST_Bool"</value>
		[DataMember]
		[XmlElement( ElementName = "NeuGewaehrt", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner" )]
		public bool? NeuGewaehrt
		{
			get
			{
				return this.m_NeuGewaehrt;
			}
			set
			{
				// NeuGewaehrt is a nullable bool, so null (not stated), false and true are three
				// separate states.
				if ( this.m_NeuGewaehrt != value )
				{
						this.m_NeuGewaehrt = value;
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
			// The test value is false, not null, so an initialized instance always sets the flag.
			m_NeuGewaehrt = false;
		}
		#endregion
	}
}
