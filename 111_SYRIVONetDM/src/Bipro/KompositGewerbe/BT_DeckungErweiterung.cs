using System;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System.Xml.Serialization;
using System.Xml.Schema;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
	/// <summary>
	/// Aufgrund der B#-Regel "Generalisierung" wurde dieser Datentyp von BT_ProduktbausteinErweiterung generiert.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName="DeckungErweiterung",Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	public class BT_DeckungErweiterung : BT_ProduktbausteinErweiterung
	{
		#region Felder
		[XmlIgnore()]
		private System.Nullable<bool> m_FremdesEigentumVersichert;

		[XmlIgnore()]
		private string m_SonstigeArtID;

		#endregion

		#region Konstruktoren

		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		/// <remarks>Dieser Aufruf erstellt eine Instanz des Typs BT_DeckungErweiterung.</remarks>
		public BT_DeckungErweiterung() : base()
		{
		}

		/// <summary>
		/// Erweiterter Konstruktor
		/// </summary>
		/// <param name="_initFlag"></param>
		/// <remarks>Dieser Aufruf erstellt eine Instanz des Typs BT_DeckungErweiterung. Wird der Parameter _initFlag auf TRUE gesetzt, so werden automatisch alle Eigenschaft des Typs mit einem Default-Wert initialisiert. Wird der Parameter auf FALSE gesetzt, so geschieht nichts.</remarks>
		public BT_DeckungErweiterung(bool _initFlag) : base(_initFlag)
		{
			if (_initFlag == true)
			{
				Initialize();
			}
		}

		#endregion

		#region Eigenschaften

		[DataMember]
		[XmlElement(ElementName="FremdesEigentumVersichert", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<bool> FremdesEigentumVersichert
		{
			get
			{
				return m_FremdesEigentumVersichert;
			}
			set
			{
				m_FremdesEigentumVersichert = value;
			}
		}

		/// <summary>
		/// MinLaenge 1 is declared for BT_ValidAttribute consumers. The setter checks only BT_ST_ID
		/// and skips the check for null.
		/// </summary>
		[DataMember]		
		[XmlElement(ElementName = "SonstigeArtID", IsNullable=false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		[BT_ValidAttribute(MinLaenge="1")]
		public string SonstigeArtID
		{
			get
			{
				return m_SonstigeArtID;
			}
			set
			{
				// The ID check runs only on a change, so assigning the same string again never
				// throws.
				if (m_SonstigeArtID != value)
				{
					BT_Exception ex_value;
					// When BT_ST_ID rejects the value, its exception is thrown and the previous ID
					// stays in place. Null clears the ID, and the element is then left out of the
					// XML because IsNullable is false.
					if (value != null && !BT_ST_ID.IsValid(value, out ex_value)) {
						throw ex_value;
					}
					m_SonstigeArtID = value;
				}
			}
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert alle Eigenschaften des Typs.
		/// </summary>
		public override void Initialize()
		{
			// The sample ID must pass BT_ST_ID.IsValid, since it goes through the validating
			// setter.
			SonstigeArtID = "Test";
			FremdesEigentumVersichert = false;
		}

		#endregion
	}
}
