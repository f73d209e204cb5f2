/*
 * Holds a set of optional values: ArtID, a decimal Wert with its Wertschluessel and Werteinheit,
 * and Vermittlertyp. None of the setters validate anything; they store what they are given. The
 * flag constructor sets only Wert.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Allgemein {
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Vermittlerrolle", Namespace = "http://www.bipro.net/namespace/allgemein")]
	public class BT_Vermittlerrolle : BT_Objekt {

		[XmlIgnore]
		private Datentypen.BT_ST_Vermittlerrolle? m_ArtID = null;
		/// <summary>
		/// All members here use IsNullable true, so a null value is still written, as an element
		/// marked xsi:nil, rather than omitted.
		/// </summary>
		[DataMember(Name = "ArtID")]
		[XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public Datentypen.BT_ST_Vermittlerrolle? ArtID {
			get {
				return m_ArtID;
			}
			set {
				m_ArtID = value;
			}
		}
		[XmlIgnore]
		private decimal? m_Wert = null;
		/// <summary>
		/// Decimal keeps the value exact; no range or scale check is made here.
		/// </summary>
		[DataMember(Name = "Wert")]
		[XmlElement(ElementName = "Wert", IsNullable = true, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public decimal? Wert {
			get {
				return m_Wert;
			}
			set {
				m_Wert = value;
			}
		}
		/// <summary>
		/// ENUM auf Basis von: ST_VermittlerrolleSchluesselBasis
		/// </summary>
		[XmlIgnore]
		private Datentypen.BT_EnumVermittlerrolleSchluesselBasis m_Wertschluessel = null;
		/// <summary>
		/// Declared without ? yet initialized to null, so this is a reference type rather than a
		/// Nullable enum like its neighbours.
		/// </summary>
		[DataMember(Name = "Wertschluessel")]
		[XmlElement(ElementName = "Wertschluessel", IsNullable = true, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public Datentypen.BT_EnumVermittlerrolleSchluesselBasis Wertschluessel {
			get {
				return m_Wertschluessel;
			}
			set {
				m_Wertschluessel = value;
			}
		}
		[XmlIgnore]
		private Datentypen.BT_ST_Berechnungseinheit? m_Werteinheit = null;
		[DataMember(Name = "Werteinheit")]
		[XmlElement(ElementName = "Werteinheit", IsNullable = true, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public Datentypen.BT_ST_Berechnungseinheit? Werteinheit {
			get {
				return m_Werteinheit;
			}
			set {
				m_Werteinheit = value;
			}
		}
		[XmlIgnore]
		private Datentypen.BT_ST_Vermittlertyp? m_Vermittlertyp = null;
		[DataMember(Name = "Vermittlertyp")]
		[XmlElement(ElementName = "Vermittlertyp", IsNullable = true, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public Datentypen.BT_ST_Vermittlertyp? Vermittlertyp {
			get {
				return m_Vermittlertyp;
			}
			set {
				m_Vermittlertyp = value;
			}
		}

		public BT_Vermittlerrolle() {
		}

		/// <summary>
		/// Initialisierung mit "true"
		/// </summary>
		public BT_Vermittlerrolle(bool _initFlag) : base(_initFlag) {
			if (_initFlag) {
				Initialize();
			}
		}

		/// <summary>
		/// Feldinhalte mit Defaultwerten initialisieren, alle Pflicht-Strings und Pflicht-SYRIVO-Struct-Elemente werden beschrieben
		/// </summary>
		public override void Initialize() {
			// Only Wert gets a default, 1.99; the enums and Wertschluessel stay null and so
			// serialize as nil elements.
			Wert = 1.99m;
		}
	}
}
