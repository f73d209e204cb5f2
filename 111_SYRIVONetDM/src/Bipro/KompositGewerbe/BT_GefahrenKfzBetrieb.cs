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
	[XmlType(TypeName="GefahrenKfzBetrieb",Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	public class BT_GefahrenKfzBetrieb : BT_Objekt
	{
		#region Felder
		[XmlIgnore()]
		private System.Nullable<int> m_AbstellflaechenAutowracks;

		[XmlIgnore()]
		private System.Nullable<bool> m_LeergutAbfallanlage;

		[XmlIgnore()]
		private System.Nullable<int> m_MengeKleingebinde;

		#endregion

		#region Konstruktoren

		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		/// <remarks>Dieser Aufruf erstellt eine Instanz des Typs BT_GefahrenKfzBetrieb.</remarks>
		public BT_GefahrenKfzBetrieb() : base()
		{
		}

		/// <summary>
		/// Erweiterter Konstruktor
		/// </summary>
		/// <param name="_initFlag"></param>
		/// <remarks>Dieser Aufruf erstellt eine Instanz des Typs BT_GefahrenKfzBetrieb. Wird der Parameter _initFlag auf TRUE gesetzt, so werden automatisch alle Eigenschaft des Typs mit einem Default-Wert initialisiert. Wird der Parameter auf FALSE gesetzt, so geschieht nichts.</remarks>
		public BT_GefahrenKfzBetrieb(bool _initFlag) : base(_initFlag)
		{
			if (_initFlag == true)
			{
				Initialize();
			}
		}

		#endregion

		#region Eigenschaften

		/// <summary>
		/// Both counts are plain nullable ints with no range check, so negative or zero values are
		/// stored as given.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="AbstellflaechenAutowracks", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<int> AbstellflaechenAutowracks
		{
			get
			{
				return m_AbstellflaechenAutowracks;
			}
			set
			{
				m_AbstellflaechenAutowracks = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="LeergutAbfallanlage", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<bool> LeergutAbfallanlage
		{
			get
			{
				return m_LeergutAbfallanlage;
			}
			set
			{
				m_LeergutAbfallanlage = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="MengeKleingebinde", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<int> MengeKleingebinde
		{
			get
			{
				return m_MengeKleingebinde;
			}
			set
			{
				m_MengeKleingebinde = value;
			}
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert alle Eigenschaften des Typs.
		/// </summary>
		public override void Initialize()
		{
			// All three properties get sample values: false for the flag and 1 for both counts.
			// base.Initialize is not called.
			LeergutAbfallanlage = false;
			AbstellflaechenAutowracks = 1;
			MengeKleingebinde = 1;
		}

		#endregion
	}
}
