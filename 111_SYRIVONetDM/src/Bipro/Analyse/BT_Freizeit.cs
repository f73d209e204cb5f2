using System;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	#region BT_Freizeit

	/// <summary>Datenklasse von Freizeit
	/// </summary>
	[Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	[XmlType(TypeName = "Freizeit", Namespace = "http://www.bipro.net/namespace/analyse")]

	public class BT_Freizeit : BT_Objekt
	{

		#region Attribute

		/// <summary>Attribut fuer Jagd</summary>
		[XmlIgnore()]
		System.Nullable<bool> m_Jagd ;
		/// <summary>Attribut fuer Hobby</summary>
		[XmlIgnore()]
		BT_List<BT_Hobby> m_Hobby ;
		#endregion

		#region Konstruktoren

		#region BT_Freizeit
		/// <summary>Konstruktor
		/// <para>d_TXT_003855 : neue leere Instanz der Klasse BT_Freizeit</para> 
		/// </summary>
		public BT_Freizeit():base()
		{
		}
		#endregion // BT_Freizeit

		#region BT_Freizeit
		/// <summary>Konstruktor
		/// <para>d_TXT_003855 : neue leere Instanz der Klasse BT_Freizeit</para> 
		/// </summary>
		/// <param name="_initFlag">wenn true, dann werden alle nicht existierenden, aber notwendigen Instanzen erzeugt</para></param>
		public BT_Freizeit(bool _initFlag):base(_initFlag) 
		{
			// Only the flagged constructor sets Jagd to false and adds a placeholder hobby; the
			// parameterless one leaves both unset for deserialization.
			if(_initFlag) 
			{
				Initialize();
			}
		}
		#endregion // BT_Freizeit


		#endregion // Konstruktoren

		#region Properties

		#region Jagd
		/// <summary>Property für Jagd. 
		/// <para>d_XML_000001_00003855_00216_00001 : Gibt an, ob Jagd vorhanden ist. </para>
		/// <para>true: Ja
		/// false: Nein
		/// </para>
		/// <para>d_TXT_003856 : Attribut für das Feld Jagd</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "Jagd", IsNullable = true, Namespace="http://www.bipro.net/namespace/analyse")]
		public System.Nullable<bool> Jagd
		{
			get {return m_Jagd;}
			set 
			{
				m_Jagd = value;
			}
		}
		#endregion // Jagd

		#region Hobby
		/// <summary>Property für Hobby
		/// <para>d_TXT_003857 : Attribut für das Feld Hobby</para> 
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "Hobby", IsNullable = false, Namespace="http://www.bipro.net/namespace/analyse")]
		public BT_List<BT_Hobby> Hobby
		{
			get 
			{
				// Lazy creation keeps the getter from returning null; merely reading Hobby
				// allocates an empty list.
				if (m_Hobby == null)
				{
					m_Hobby = new BT_List<BT_Hobby>();
				}
				return m_Hobby;
			}
			set 
			{
				m_Hobby = value;
			}
		}
		#endregion // Hobby
		#endregion // Properties

		#region abgeleitete Methoden
	
		/// <summary>Initialisieren aller Attribute und Subklassen die notwendig sind
		/// <para>d_TXT_003858 : </para>
		/// </summary>
		public override void Initialize()
		{
			// Default-Initialisierung
			Jagd = false;

			// erzeuge alle obligatorischen Daten
			Hobby = new BT_List<BT_Hobby>();
			// The flagged path always starts with exactly one placeholder hobby.
			Hobby.Add(new BT_Hobby(true));
			return ;
		}// public override void Initialize()

		#endregion // abgeleitete Methoden

		#region Methoden

		#region SetJagd
		/// <summary>Setzen des Wertes Jagd aus einem String (j/n) </summary>		
		/// <param name = "_jagd">Ein String, der mit j oder n beginnt.</param> 
		public void SetJagd(string _jagd)
		{
			// Empty gives null; first letter j or J gives true, n or N gives false; any other
			// first letter keeps the previous value.
			if (String.IsNullOrEmpty(_jagd)) 
			{
				Jagd = null;
			}
			else 
			{
				char c = _jagd[0];
				if (c == 'j' || c == 'J') 
				{
					Jagd = true;
				}
				else if (c == 'n' || c == 'N') 
				{
					Jagd = false;
				}
			}
			return ;
		}// public void SetJagd(string _jagd)
		#endregion // SetJagd 

		#endregion // Methoden
	}// public class BT_Freizeit : BT_Objekt
	#endregion // BT_Freizeit

}// namespace SYRIVO.Net.DM.Bipro.Analyse
