/*
 * Describes a building as a serializable data object: burglar alarm, floor area, use, floors,
 * timber construction, soft roof, window and door security, sprinklers, and outside and inside
 * guarding. Every property passes straight through to its private field with no validation, except
 * Geschoss, which creates its list on first read. Constructing with true calls Initialize, which
 * sets the area to 1, one floor entry of 1 and the five boolean flags to false.
 */
using System;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System.Xml.Serialization;
using System.Xml.Schema;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
	/// <summary>
	/// Aufgrund der B#-Regel "Generalisierung" wurde dieser Datentyp von BT_Objekt generiert.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName="GebaeudeBeschreibung",Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	public class BT_GebaeudeBeschreibung : BT_Objekt
	{
		#region Felder
		/// <summary>
		/// Einbruchmeldeanlage, Gebaeudenutzung, SicherungFenster and SicherungTuer are not set by
		/// Initialize and stay null, so they serialize as nil elements.
		/// </summary>
		[XmlIgnore()]
		private System.Nullable<BT_ST_Einbruchmeldeanlage> m_Einbruchmeldeanlage;

		[XmlIgnore()]
		private System.Nullable<int> m_Flaeche;

		[XmlIgnore()]
		private System.Nullable<BT_ST_Gebaeudenutzung> m_Gebaeudenutzung;

		/// <summary>
		/// A list of nullable ints, so a single floor entry can itself be null.
		/// </summary>
		[XmlIgnore()]
		private BT_List<System.Nullable<int>> m_Geschoss;

		[XmlIgnore()]
		private System.Nullable<bool> m_Holzbauweise;

		/// <summary>
		/// Window and door security share the BT_ST_Vereinbarung type but are stored and serialized
		/// separately.
		/// </summary>
		[XmlIgnore()]
		private System.Nullable<BT_ST_Vereinbarung> m_SicherungFenster;

		[XmlIgnore()]
		private System.Nullable<BT_ST_Vereinbarung> m_SicherungTuer;

		[XmlIgnore()]
		private System.Nullable<bool> m_Sprinkler;

		[XmlIgnore()]
		private System.Nullable<bool> m_Weichdach;

		[XmlIgnore()]
		private System.Nullable<bool> m_Aussenbewachung;

		[XmlIgnore()]
		private System.Nullable<bool> m_Innenbewachung;

		#endregion

		#region Konstruktoren

		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		/// <remarks>Dieser Aufruf erstellt eine Instanz des Typs BT_GebaeudeBeschreibung.</remarks>
		public BT_GebaeudeBeschreibung() : base()
		{
		}

		/// <summary>
		/// Erweiterter Konstruktor
		/// </summary>
		/// <param name="_initFlag"></param>
		/// <remarks>Dieser Aufruf erstellt eine Instanz des Typs BT_GebaeudeBeschreibung. Wird der Parameter _initFlag auf TRUE gesetzt, so werden automatisch alle Eigenschaft des Typs mit einem Default-Wert initialisiert. Wird der Parameter auf FALSE gesetzt, so geschieht nichts.</remarks>
		public BT_GebaeudeBeschreibung(bool _initFlag) : base(_initFlag)
		{
			if (_initFlag == true)
			{
				Initialize();
			}
		}

		#endregion

		#region Eigenschaften

		[DataMember]
		[XmlElement(ElementName="Einbruchmeldeanlage", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<BT_ST_Einbruchmeldeanlage> Einbruchmeldeanlage
		{
			get
			{
				return m_Einbruchmeldeanlage;
			}
			set
			{
				m_Einbruchmeldeanlage = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Flaeche", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<int> Flaeche
		{
			get
			{
				return m_Flaeche;
			}
			set
			{
				m_Flaeche = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Gebaeudenutzung", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<BT_ST_Gebaeudenutzung> Gebaeudenutzung
		{
			get
			{
				return m_Gebaeudenutzung;
			}
			set
			{
				m_Gebaeudenutzung = value;
			}
		}

		/// <summary>
		/// IsNullable=true applies to each list item here. A null entry is written as an empty
		/// Geschoss element marked xsi:nil, and each entry gets its own Geschoss element with no
		/// wrapper.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="Geschoss", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public BT_List<System.Nullable<int>> Geschoss
		{
			get
			{
				// Lazy creation keeps the getter from returning null, so callers can Add without a
				// check. Setting the property to null just yields a fresh empty list on the next
				// read.
				if (m_Geschoss == null) m_Geschoss = new BT_List<System.Nullable<int>>();
				return m_Geschoss;
			}
			set
			{
				m_Geschoss = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Holzbauweise", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<bool> Holzbauweise
		{
			get
			{
				return m_Holzbauweise;
			}
			set
			{
				m_Holzbauweise = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="SicherungFenster", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<BT_ST_Vereinbarung> SicherungFenster
		{
			get
			{
				return m_SicherungFenster;
			}
			set
			{
				m_SicherungFenster = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="SicherungTuer", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<BT_ST_Vereinbarung> SicherungTuer
		{
			get
			{
				return m_SicherungTuer;
			}
			set
			{
				m_SicherungTuer = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Sprinkler", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<bool> Sprinkler
		{
			get
			{
				return m_Sprinkler;
			}
			set
			{
				m_Sprinkler = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Weichdach", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<bool> Weichdach
		{
			get
			{
				return m_Weichdach;
			}
			set
			{
				m_Weichdach = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Aussenbewachung", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<bool> Aussenbewachung
		{
			get
			{
				return m_Aussenbewachung;
			}
			set
			{
				m_Aussenbewachung = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Innenbewachung", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<bool> Innenbewachung
		{
			get
			{
				return m_Innenbewachung;
			}
			set
			{
				m_Innenbewachung = value;
			}
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert alle Eigenschaften des Typs.
		/// </summary>
		public override void Initialize()
		{
			// The area gets the sample value 1; no range is enforced on it.
			Flaeche = 1;
			// Replacing the list before the Add means a repeated Initialize still leaves exactly
			// one floor entry.
			Geschoss = new BT_List<System.Nullable<int>>();
			// The int literal 1 converts implicitly to int? for the Add.
			Geschoss.Add(1);
			// The five boolean flags start as false rather than null, so they serialize with a
			// value instead of as nil.
			Sprinkler = false;
			Holzbauweise = false;
			Weichdach = false;
			Aussenbewachung = false;
			Innenbewachung = false;
		}

		#endregion
	}
}
