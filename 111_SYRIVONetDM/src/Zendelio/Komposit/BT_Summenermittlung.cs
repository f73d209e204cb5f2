using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
namespace SYRIVO.Net.DM.Zendelio.Komposit
{
	#region Summenermittlung
	/// <summary>
	/// Einflussfaktoren für Summe.
	/// </summary>
	[DataContract()]
	[XmlType(TypeName="Summenermittlung",Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
	[Serializable]
	public class BT_Summenermittlung : BT_Objekt
	{
		#region Konstruktoren
		/// <summary>
		/// Standard-Konstruktor
		/// </summary>
		public BT_Summenermittlung() : base(){}
		
		/// <summary>
		/// Only the true path fills the factors; the parameterless constructor leaves all three
		/// null.
		/// </summary>
		public BT_Summenermittlung(bool _initFlag)
			: base(_initFlag)
		{ 
			if(_initFlag)
				Initialize();
		}
		#endregion
		#region Felder
		/// <summary>
		/// Datentyp BT_ST_Faktor99: Faktor mit maximal zwei Vorkommastellen und maximal zwei Nachkommastellen
		/// </summary>
		[XmlIgnore]
		private decimal? m_Beitragssatzindex;
		/// <summary>
		/// Datentyp BT_ST_Faktor99: Faktor mit maximal zwei Vorkommastellen und maximal zwei Nachkommastellen
		/// </summary>
		[XmlIgnore]
		private decimal? m_Neuwertfaktor;
		/// <summary>
		/// Datentyp BT_ST_ErmittlungsmethodeBasis: Methode der Summenermittlung
		/// </summary>
		[XmlIgnore]
		private BT_ST_ErmittlungsmethodeBasis? m_Summenermittlungsmethode;
		#endregion
		
		#region Beitragssatzindex
		/// <summary>
		/// BT_ST_Faktor99: Beitragssatzindex
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Beitragssatzindex",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
		public decimal? Beitragssatzindex
		{
			// Nullable factor; per its type, at most two digits before and two after the decimal
			// point, which this setter does not enforce.
			get { return m_Beitragssatzindex; }
			set { m_Beitragssatzindex = value; }
		} //Beitragssatzindex
		#endregion
		#region Neuwertfaktor
		/// <summary>
		/// BT_ST_Faktor99: Neuwertfaktor
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Neuwertfaktor",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
		public decimal? Neuwertfaktor
		{
			get { return m_Neuwertfaktor; }
			set { m_Neuwertfaktor = value; }
		} //Neuwertfaktor
		#endregion
		#region Summenermittlungsmethode
		/// <summary>
		/// BT_ST_ErmittlungsmethodeBasis: Summenermittlungsmethode
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Summenermittlungsmethode",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
		public BT_ST_ErmittlungsmethodeBasis? Summenermittlungsmethode
		{
			get { return m_Summenermittlungsmethode; }
			set { m_Summenermittlungsmethode = value; }
		} //Summenermittlungsmethode
		#endregion
		
		#region Methoden
		/// <summary>
		/// Initialisierung mit Standardwerten
		/// </summary>
		public override void Initialize()
		{
			// 1.99 fits the two-plus-two digit range of BT_ST_Faktor99; Summenermittlungsmethode
			// is left null.
			this.Beitragssatzindex = 1.99M;
			this.Neuwertfaktor = 1.99M;
		}
		#endregion
	} //BT_Summenermittlung
	#endregion
}
