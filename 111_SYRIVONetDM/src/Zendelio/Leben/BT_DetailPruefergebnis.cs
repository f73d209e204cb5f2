/*
 * Gathers one check result for a product: its ID, the affected person, a condition, a form result,
 * a report, an inquiry, a referral and the result kind, plus a person number and a tariff ID. Only
 * ProduktID is validated on set; all other members are stored as given. Grund and Person are
 * read-only values computed from Weiterleitung, Kondition and BetroffenePerson, and they are left
 * out of XML. Initialize builds the nested objects with their init flag, so BT_Arztbericht and
 * BT_Nachfrage arrive filled by their own Initialize.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben{
	using SYRIVO.Net.DM.Bipro.Allgemein;
	using System;
	
	
	[System.Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlType(TypeName="DetailPruefergebnis", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_DetailPruefergebnis : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt {
		
		[System.Xml.Serialization.XmlIgnore()]
		private string m_ProduktID;
		
		[System.Xml.Serialization.XmlIgnore()]
		private BT_BetroffenePerson m_BetroffenePerson;
		
		[System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition m_Kondition;
		
		[System.Xml.Serialization.XmlIgnore()]
		private BT_FormularPruefergebnis m_Formular;
		
		[System.Xml.Serialization.XmlIgnore()]
		private BT_Arztbericht m_Arztbericht;
		
		[System.Xml.Serialization.XmlIgnore()]
		private BT_Nachfrage m_Nachfrage;
		
		[System.Xml.Serialization.XmlIgnore()]
		private BT_Weiterleitung m_Weiterleitung;
		
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<BT_ST_ArtPruefergebnis> m_TarifergebnisArtID;
		
		public BT_DetailPruefergebnis() {
		}
		
		/// <summary>
		/// Passes the flag to the base type and calls Initialize only when it is true.
		/// </summary>
		public BT_DetailPruefergebnis(bool _initFlag)
			: 
				base(_initFlag) {
			if (_initFlag) {
				this.Initialize();
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="ProduktID", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinLaenge="1")]
		public string ProduktID {
			get {
				return this.m_ProduktID;
			}
			set {
				// BT_ST_ID.IsValid runs only when the new value is non-null and differs from the
				// current text. On failure its exception is thrown and the old ID is kept. Null is
				// stored without any check.
				if ((((this.m_ProduktID != value) 
							&& (value != null)) 
							&& (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_ID.IsValid(value, out SYRIVO.Net.Global.Meldung.BT_Exception _exception)))) {
					throw _exception;
				}
				this.m_ProduktID = value;
			}
		}
		
		/// <summary>
		/// This and the following reference properties store any value unchecked. A null reference
		/// is omitted from XML because IsNullable is false.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="BetroffenePerson", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public BT_BetroffenePerson BetroffenePerson {
			get {
				return this.m_BetroffenePerson;
			}
			set {
				this.m_BetroffenePerson = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Kondition", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition Kondition {
			get {
				return this.m_Kondition;
			}
			set {
				this.m_Kondition = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Formular", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public BT_FormularPruefergebnis Formular {
			get {
				return this.m_Formular;
			}
			set {
				this.m_Formular = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Arztbericht", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public BT_Arztbericht Arztbericht {
			get {
				return this.m_Arztbericht;
			}
			set {
				this.m_Arztbericht = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Nachfrage", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public BT_Nachfrage Nachfrage {
			get {
				return this.m_Nachfrage;
			}
			set {
				this.m_Nachfrage = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Weiterleitung", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public BT_Weiterleitung Weiterleitung {
			get {
				return this.m_Weiterleitung;
			}
			set {
				this.m_Weiterleitung = value;
			}
		}
		
		/// <summary>
		/// With IsNullable=true, a null value is written as an element marked xsi:nil rather than
		/// omitted. Initialize leaves this value null.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="TarifergebnisArtID", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public System.Nullable<BT_ST_ArtPruefergebnis> TarifergebnisArtID {
			get {
				return this.m_TarifergebnisArtID;
			}
			set {
				this.m_TarifergebnisArtID = value;
			}
		}
		
		/// <summary>
		/// Reason of this detail: the reason of its referral, otherwise that of its condition. Not
		/// serialized; it is read from the parts that are.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public string Grund {
			get {
				// Weiterleitung takes precedence whenever it exists, even if its own Grund is
				// null. For example, with Weiterleitung.Grund null and Kondition.Grund "A", the
				// result is null, not "A". Kondition is read only when Weiterleitung is null, and
				// with both null the result is null.
				return this.Weiterleitung != null ? this.Weiterleitung.Grund : (this.Kondition != null ? this.Kondition.Grund : null);
			}
		}
		
		/// <summary>
		/// PartnerID der betroffenen Person; aus BetroffenePerson gelesen, nicht serialisiert.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public string Person {
			get {
				// Returns null when no BetroffenePerson is set, so callers must handle null rather
				// than an empty string.
				return this.BetroffenePerson != null ? this.BetroffenePerson.PartnerID : null;
			}
		}
		
		/// <summary>
		/// Nummer der gesuchten (versicherten) Person, auf die sich das Ergebnis bezieht.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Gesuchter", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public System.Nullable<int> Gesuchter { get; set; }
		
		/// <summary>
		/// Tarif, auf den sich das Ergebnis bezieht.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="TarifID", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public string TarifID { get; set; }
		
		/// <summary>
		/// ProduktID goes through its validating setter, so a rejection by BT_ST_ID.IsValid throws
		/// out of the constructor. Gesuchter, TarifID and TarifergebnisArtID are not set here and
		/// stay null.
		/// </summary>
		public override void Initialize() {
			this.ProduktID = "Test";
			this.Formular = new BT_FormularPruefergebnis(true);
			// BT_Arztbericht(true) runs that type's Initialize, so the report comes with its list
			// entry, reason texts and file already set.
			this.Arztbericht = new BT_Arztbericht(true);
			this.Kondition = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition(true);
			this.BetroffenePerson = new BT_BetroffenePerson(true);
			this.Weiterleitung = new BT_Weiterleitung(true);
			// BT_Nachfrage(true) likewise fills all four of its strings through its own
			// Initialize.
			this.Nachfrage = new BT_Nachfrage(true);
		}
	}
}
