using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
namespace SYRIVO.Net.DM.Zendelio.Rechtsschutz
{
	#region GebaeudeEinflussfaktoren
	/// <summary>
	/// Einflussfaktoren für Gebäude
	/// </summary>
	[DataContract()]
	[XmlType(TypeName="GebaeudeEinflussfaktoren",Namespace="http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[Serializable]
	public class BT_GebaeudeEinflussfaktoren : BT_ZusaetzlicheGegenstandsdaten
	{
		#region Konstruktoren
		/// <summary>
		/// Standard-Konstruktor
		/// </summary>
		public BT_GebaeudeEinflussfaktoren() : base(){}
		
		/// <summary>
		/// With true, Mietwert and one Gebaeudeeinheit are preset; the other fields stay null.
		/// </summary>
		public BT_GebaeudeEinflussfaktoren(bool _initFlag)
			: base(_initFlag)
		{ 
			if(_initFlag)
				Initialize();
		}
		#endregion
		#region Felder
		/// <summary>
		/// Datentyp BT_ST_Geldbetrag: Numerischer Geldwert
		/// </summary>
		[XmlIgnore]
		private decimal? m_Mietwert;
		/// <summary>
		/// Datentyp BT_ST_Werteinheit: Betragseinheiten für Geldbetrag
		/// </summary>
		[XmlIgnore]
		private BT_ST_Werteinheit? m_Werteinheit;
		/// <summary>
		/// Datentyp BT_ST_Nutzung: Wie ist das versichert Gebaeude oder gewerbliche Nutzungsverhältnis im Rechtsschutz
		/// </summary>
		[XmlIgnore]
		private BT_ST_Nutzung? m_Nutzung;
		/// <summary>
		/// Datentyp BT_ST_Wohnsitz: Versichertes Gebäude bzw. Gebäudekomplex im In- oder Ausland
		/// </summary>
		[XmlIgnore]
		private BT_ST_Wohnsitz? m_Wohnsitz;
		/// <summary>
		/// Datentyp BT_ST_Gebaeudeeigentum: Gebäudeeigentum des Versicherungsnehmers im Rechtsschutz
		/// </summary>
		[XmlIgnore]
		private BT_ST_Gebaeudeeigentum? m_Gebaeudeeigentum;
		/// <summary>
		/// Datentyp BT_ST_Nutzungszweck: Gebäude- oder Wohnungsnutzung im Rechtsschutz
		/// </summary>
		[XmlIgnore]
		private BT_ST_Nutzungszweck? m_Nutzungszweck;
		/// <summary>
		/// Datentyp BT_Gebaeudeeinheit: <see cref="BT_Gebaeudeeinheit"/>
		/// </summary>
		[XmlIgnore]
		private BT_List<BT_Gebaeudeeinheit> m_Gebaeudeeinheit;
		#endregion
		
		#region Mietwert
		/// <summary>
		/// BT_ST_Geldbetrag: Mietwert
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Mietwert",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-rechtsschutz")]
		public decimal? Mietwert
		{
			// Amount only; its unit lies in Werteinheit, which Initialize leaves null, so a preset
			// Mietwert of 1.99 carries no unit.
			get { return m_Mietwert; }
			set { m_Mietwert = value; }
		} //Mietwert
		#endregion
		#region Werteinheit
		/// <summary>
		/// BT_ST_Werteinheit: Werteinheit
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Werteinheit",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-rechtsschutz")]
		public BT_ST_Werteinheit? Werteinheit
		{
			get { return m_Werteinheit; }
			set { m_Werteinheit = value; }
		} //Werteinheit
		#endregion
		#region Nutzung
		/// <summary>
		/// BT_ST_Nutzung: Nutzung
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Nutzung",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-rechtsschutz")]
		public BT_ST_Nutzung? Nutzung
		{
			get { return m_Nutzung; }
			set { m_Nutzung = value; }
		} //Nutzung
		#endregion
		#region Wohnsitz
		/// <summary>
		/// BT_ST_Wohnsitz: Wohnsitz
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Wohnsitz",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-rechtsschutz")]
		public BT_ST_Wohnsitz? Wohnsitz
		{
			get { return m_Wohnsitz; }
			set { m_Wohnsitz = value; }
		} //Wohnsitz
		#endregion
		#region Gebaeudeeigentum
		/// <summary>
		/// BT_ST_Gebaeudeeigentum: Gebaeudeeigentum
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Gebaeudeeigentum",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-rechtsschutz")]
		public BT_ST_Gebaeudeeigentum? Gebaeudeeigentum
		{
			get { return m_Gebaeudeeigentum; }
			set { m_Gebaeudeeigentum = value; }
		} //Gebaeudeeigentum
		#endregion
		#region Nutzungszweck
		/// <summary>
		/// BT_ST_Nutzungszweck: Nutzungszweck
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Nutzungszweck",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-rechtsschutz")]
		public BT_ST_Nutzungszweck? Nutzungszweck
		{
			get { return m_Nutzungszweck; }
			set { m_Nutzungszweck = value; }
		} //Nutzungszweck
		#endregion
		#region Gebaeudeeinheit
		/// <summary>
		/// BT_Gebaeudeeinheit: Gebaeudeeinheit
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Gebaeudeeinheit",IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-rechtsschutz")]
		[BT_NichtOeffentlichAttribute()]
		public BT_List<BT_Gebaeudeeinheit> Gebaeudeeinheit
		{
			// Created lazily, so a reader never gets null and can Add directly.
			get 
			{ 
				if (m_Gebaeudeeinheit == null)
					m_Gebaeudeeinheit = new BT_List<BT_Gebaeudeeinheit>();
				return m_Gebaeudeeinheit;
			}
			set 
			{
				m_Gebaeudeeinheit = value; 
			}
		} //Gebaeudeeinheit
		#endregion
		
		#region Methoden
		/// <summary>
		/// Initialisierung mit Standardwerten
		/// </summary>
		public override void Initialize()
		{
			// Only Mietwert is preset among the scalar fields; Werteinheit, Nutzung, Wohnsitz,
			// Gebaeudeeigentum and Nutzungszweck stay null.
			this.Mietwert = 1.99M;
			// The list is replaced, so it holds exactly one initialised unit afterwards.
			this.Gebaeudeeinheit = new BT_List<BT_Gebaeudeeinheit>();
			this.Gebaeudeeinheit.Add(new BT_Gebaeudeeinheit(true));
		}
		#endregion
	} //BT_GebaeudeEinflussfaktoren
	#endregion
}
