using System;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System.Xml.Serialization;
using System.Xml.Schema;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
	/// <summary>
	/// Aufgrund der B#-Regel "Generalisierung" wurde dieser Datentyp von BT_Betriebsbaustein generiert.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName="Betriebsgruppe",Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	public class BT_Betriebsgruppe : BT_Betriebsbaustein
	{
		#region Felder
		/// <summary>
		/// This is created on first read of Teilbetrieb, so it can be null only until then.
		/// </summary>
		[XmlIgnore()]
		private BT_List<BT_Teilbetrieb> m_Teilbetrieb;

		#endregion

		#region Konstruktoren

		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		/// <remarks>Dieser Aufruf erstellt eine Instanz des Typs BT_Betriebsgruppe.</remarks>
		public BT_Betriebsgruppe() : base()
		{
		}

		/// <summary>
		/// Erweiterter Konstruktor
		/// </summary>
		/// <param name="_initFlag"></param>
		/// <remarks>Dieser Aufruf erstellt eine Instanz des Typs BT_Betriebsgruppe. Wird der Parameter _initFlag auf TRUE gesetzt, so werden automatisch alle Eigenschaft des Typs mit einem Default-Wert initialisiert. Wird der Parameter auf FALSE gesetzt, so geschieht nichts.</remarks>
		public BT_Betriebsgruppe(bool _initFlag) : base(_initFlag)
		{
			if (_initFlag == true)
			{
				Initialize();
			}
		}

		#endregion

		#region Eigenschaften

		/// <summary>
		/// Each part business is written as a repeated Teilbetrieb element without a wrapper.
		/// Assigning null is allowed, and the next read then yields an empty list.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="Teilbetrieb", IsNullable=false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public BT_List<BT_Teilbetrieb> Teilbetrieb
		{
			get
			{
				if (m_Teilbetrieb == null) m_Teilbetrieb = new BT_List<BT_Teilbetrieb>();
				return m_Teilbetrieb;
			}
			set
			{
				m_Teilbetrieb = value;
			}
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert alle Eigenschaften des Typs.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			// The list is replaced rather than appended to, so the sample always holds exactly one
			// initialised Teilbetrieb.
			Teilbetrieb = new BT_List<BT_Teilbetrieb>();
			Teilbetrieb.Add(new BT_Teilbetrieb(true));
		}

		#endregion
	}
}
