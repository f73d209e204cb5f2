/*
 * Extends BT_ZusaetzlichePartnerdaten with company figures: nullable headcounts and a rate as
 * Int32, yes/no flags as Boolean, two amounts as Decimal, four free texts, and a list of
 * BT_Sonderzahlung. All of these map to elements in the nvg-tarifierung namespace. Value-type
 * setters store anything unchecked. Text setters run a BT_ST_Text030 or BT_ST_Text255 check first,
 * and the list getter creates an empty list on first read. Only the true-flag constructor calls
 * Initialize, which fills every member; the parameterless one leaves them all null.
 */
using System;
using SYRIVO.Net.DM.Basis;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using System.Xml;
namespace SYRIVO.Net.DM.Zendelio.Tarifierung {
	[System.SerializableAttribute()]
	[DataContractAttribute()]
	[XmlType(TypeName = "Unternehmensdaten", Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
	public class BT_Unternehmensdaten : Bipro.Partner.BT_ZusaetzlichePartnerdaten {
		public BT_Unternehmensdaten() {
		}
		
			/// <summary>
			/// The base constructor receives the flag first. Initialize follows only when the flag
			/// is true and then overwrites every property declared here.
			/// </summary>
			public BT_Unternehmensdaten(bool _initFlag) : base(_initFlag) {
				if (_initFlag) {
					Initialize();
				}
			}
		
		#region Properties
		[XmlIgnoreAttribute()]
		private System.Int32? m_AnzahlFamilienangehoerige;
		/// <summary>
		/// The setter does no range check, so negative counts or zero are stored as given. With
		/// IsNullable = true, null is written as an xsi:nil element. The other Int32? counts below
		/// behave the same way.
		/// </summary>
		[XmlElement(ElementName = "AnzahlFamilienangehoerige", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public System.Int32? AnzahlFamilienangehoerige  {
			get { 
				return this.m_AnzahlFamilienangehoerige;
			}
			set {
				m_AnzahlFamilienangehoerige = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.Int32? m_AnzahlGeschaeftsfuehrer;
		[XmlElement(ElementName = "AnzahlGeschaeftsfuehrer", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public System.Int32? AnzahlGeschaeftsfuehrer  {
			get { 
				return this.m_AnzahlGeschaeftsfuehrer;
			}
			set {
				m_AnzahlGeschaeftsfuehrer = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.Int32? m_AnzahlHaupterwerb;
		[XmlElement(ElementName = "AnzahlHaupterwerb", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public System.Int32? AnzahlHaupterwerb  {
			get { 
				return this.m_AnzahlHaupterwerb;
			}
			set {
				m_AnzahlHaupterwerb = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.Int32? m_AnzahlUeberBbgGrv;
		[XmlElement(ElementName = "AnzahlUeberBbgGrv", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public System.Int32? AnzahlUeberBbgGrv  {
			get { 
				return this.m_AnzahlUeberBbgGrv;
			}
			set {
				m_AnzahlUeberBbgGrv = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.Boolean? m_BavVorhanden;
		/// <summary>
		/// Like the other Boolean? flags in this class, null stands for an unanswered value
		/// distinct from false and is serialized as xsi:nil.
		/// </summary>
		[XmlElement(ElementName = "BavVorhanden", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public System.Boolean? BavVorhanden  {
			get { 
				return this.m_BavVorhanden;
			}
			set {
				m_BavVorhanden = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.Boolean? m_Betriebsrat;
		[XmlElement(ElementName = "Betriebsrat", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public System.Boolean? Betriebsrat  {
			get { 
				return this.m_Betriebsrat;
			}
			set {
				m_Betriebsrat = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.String m_Branche;
		[XmlElement(ElementName = "Branche", IsNullable = false, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[BT_Valid(MaxLaenge="30", MinLaenge="0")]
		[DataMember()]
		public System.String Branche  {
			get { 
				return this.m_Branche;
			}
			// Null and an unchanged value skip BT_ST_Text030.IsValid. Any other failing value
			// throws the returned exception before assignment, so the stored Branche stays as it
			// was.
			set {
				BT_Exception exception;
				if ((m_Branche != value) && (value != null) && (Bipro.Datentypen.BT_ST_Text030.IsValid(value, out exception) == false)) {
					throw exception;
				}
				m_Branche = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.Int32? m_Fluktuationsrate;
		/// <summary>
		/// Held as a whole number with no bounds. For example, 1 and 150 are both accepted, since
		/// the setter checks nothing.
		/// </summary>
		[XmlElement(ElementName = "Fluktuationsrate", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public System.Int32? Fluktuationsrate  {
			get { 
				return this.m_Fluktuationsrate;
			}
			set {
				m_Fluktuationsrate = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.Boolean? m_Mindestlohn;
		[XmlElement(ElementName = "Mindestlohn", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public System.Boolean? Mindestlohn  {
			get { 
				return this.m_Mindestlohn;
			}
			set {
				m_Mindestlohn = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.Boolean? m_Tarifvertrag;
		[XmlElement(ElementName = "Tarifvertrag", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public System.Boolean? Tarifvertrag  {
			get { 
				return this.m_Tarifvertrag;
			}
			set {
				m_Tarifvertrag = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.String m_TarifvertragName;
		/// <summary>
		/// No code ties this text to the Tarifvertrag flag. Either can be set without the other;
		/// for example, Tarifvertrag = false with a non-null TarifvertragName is accepted.
		/// MindestlohnText and Mindestlohn are independent in the same way.
		/// </summary>
		[XmlElement(ElementName = "TarifvertragName", IsNullable = false, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[BT_Valid(MaxLaenge="30", MinLaenge="0")]
		[DataMember()]
		public System.String TarifvertragName  {
			get { 
				return this.m_TarifvertragName;
			}
			set {
				BT_Exception exception;
				if ((m_TarifvertragName != value) && (value != null) && (Bipro.Datentypen.BT_ST_Text030.IsValid(value, out exception) == false)) {
					throw exception;
				}
				m_TarifvertragName = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.Decimal? m_VwlArbeitgeberBeitrag;
		/// <summary>
		/// Decimal keeps exact decimal digits. Initialize stores 1.99M, and that reads back as 1.99
		/// without binary rounding. No sign or scale check is applied.
		/// </summary>
		[XmlElement(ElementName = "VwlArbeitgeberBeitrag", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public System.Decimal? VwlArbeitgeberBeitrag  {
			get { 
				return this.m_VwlArbeitgeberBeitrag;
			}
			set {
				m_VwlArbeitgeberBeitrag = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.Decimal? m_VwlAzubis;
		[XmlElement(ElementName = "VwlAzubis", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public System.Decimal? VwlAzubis  {
			get { 
				return this.m_VwlAzubis;
			}
			set {
				m_VwlAzubis = value;
			}
		}
		[XmlIgnoreAttribute()]
		private SYRIVO.Net.DM.Basis.BT_List<BT_Sonderzahlung> m_Sonderzahlung;
		[XmlElement(ElementName = "Sonderzahlung", IsNullable = false, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[BT_NichtOeffentlich()]
		[DataMember()]
		public SYRIVO.Net.DM.Basis.BT_List<BT_Sonderzahlung> Sonderzahlung  {
			// This getter never yields null. After Sonderzahlung = null, the next read stores and
			// returns a new empty list, so callers can Add directly.
			get { 
				if (m_Sonderzahlung == null) {
					m_Sonderzahlung = new BT_List<BT_Sonderzahlung>();
				}
				return this.m_Sonderzahlung;
			}
			set {
				m_Sonderzahlung = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.Int32? m_AnzahlSonstigerArbeitnehmer;
		[XmlElement(ElementName = "AnzahlSonstigerArbeitnehmer", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public System.Int32? AnzahlSonstigerArbeitnehmer  {
			get { 
				return this.m_AnzahlSonstigerArbeitnehmer;
			}
			set {
				m_AnzahlSonstigerArbeitnehmer = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.String m_MindestlohnText;
		[XmlElement(ElementName = "MindestlohnText", IsNullable = false, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[BT_Valid(MaxLaenge="255", MinLaenge="0")]
		[DataMember()]
		public System.String MindestlohnText  {
			get { 
				return this.m_MindestlohnText;
			}
			set {
				// This uses the same skip rule as the Text030 setters, but checks with
				// BT_ST_Text255, in line with the MaxLaenge of 255 declared above.
				BT_Exception exception;
				if ((m_MindestlohnText != value) && (value != null) && (Bipro.Datentypen.BT_ST_Text255.IsValid(value, out exception) == false)) {
					throw exception;
				}
				m_MindestlohnText = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.String m_ArbeitsvertraglicheBindung;
		[XmlElement(ElementName = "ArbeitsvertraglicheBindung", IsNullable = false, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[BT_Valid(MaxLaenge="255", MinLaenge="0")]
		[DataMember()]
		public System.String ArbeitsvertraglicheBindung  {
			get { 
				return this.m_ArbeitsvertraglicheBindung;
			}
			set {
				BT_Exception exception;
				if ((m_ArbeitsvertraglicheBindung != value) && (value != null) && (Bipro.Datentypen.BT_ST_Text255.IsValid(value, out exception) == false)) {
					throw exception;
				}
				m_ArbeitsvertraglicheBindung = value;
			}
		}
		#endregion
		
		/// <summary>
		/// Every value goes through its setter, so the four strings are checked by their validators
		/// and an invalid one would throw out of the true-flag constructor. The counts and the rate
		/// become 1, the flags become false, and both amounts become 1.99. The Sonderzahlung list
		/// is replaced, not appended to, and ends with exactly one entry built with the true flag,
		/// whose Name is set by its own Initialize.
		/// </summary>
		public
			override 
			void Initialize() {
				AnzahlFamilienangehoerige = 1;
				AnzahlGeschaeftsfuehrer = 1;
				AnzahlHaupterwerb = 1;
				AnzahlUeberBbgGrv = 1;
				BavVorhanden = false;
				Betriebsrat = false;
				Branche = "Test";
				Fluktuationsrate = 1;
				Mindestlohn = false;
				Tarifvertrag = false;
				TarifvertragName = "Test";
				VwlArbeitgeberBeitrag = 1.99M;
				VwlAzubis = 1.99M;
				AnzahlSonstigerArbeitnehmer = 1;
				MindestlohnText = "Test";
				ArbeitsvertraglicheBindung = "Test";
				Sonderzahlung = new BT_List<BT_Sonderzahlung>();
				Sonderzahlung.Add(new BT_Sonderzahlung(true));
			}
	}
}
