/*
 * Extension object for a beneficiary designation. It holds a reference to the insured person in
 * the benefit case plus three optional values (two flags and a BezugsrechtBav value), which are
 * written as nil elements when null. The flagged constructor runs Initialize, which sets both
 * flags to false and creates an initialized insured-person object, while BezugsrechtBav stays
 * null.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Xml;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;

//Anwendungsspezifische Systemnamensräume
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung {
	/**
	<summary>
	<p><b>Klasse: BT_BezugsrechtErweiterung.cs</b></p>
	<p>Autogenerierte Klasse zur DtKlasse 'BezugsrechtErweiterung'.</p>
	<p>Namensraum: http://services.evrador.de/bipro/zendelio-tarifierung</p>
	</summary>
	*/
	[Serializable]
	[DataContract]  
    [XmlType(TypeName = "BezugsrechtErweiterung", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
    public class BT_BezugsrechtErweiterung : BT_Erweiterung {

		#region Members
		[XmlIgnore()]
		private BT_VersichertePersonLeistungsfall m_VersichertePersonLeistungsfall;

		[XmlIgnore()]
		private System.Nullable<System.Boolean> m_AGAnteil;

		[XmlIgnore()]
		private System.Nullable<BT_ST_BezugsrechtBav> m_BezugsrechtBav;

		[XmlIgnore()]
		private System.Nullable<System.Boolean> m_Sterbegeldberechtigt;
		#endregion Members

		#region Konstruktoren
        public BT_BezugsrechtErweiterung() :base() {
		}
	
		public BT_BezugsrechtErweiterung(Boolean _initFlag) : base(_initFlag) {
			if (_initFlag) Initialize();
		}
		#endregion Konstruktoren 

		#region Attribute
		[DataMember()]
		[XmlElement(ElementName = "VersichertePersonLeistungsfall", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich()]
		public BT_VersichertePersonLeistungsfall VersichertePersonLeistungsfall {
            // The reference is stored as given, without validation. A null reference is left out
            // of XML output because IsNullable is false.
            get { return m_VersichertePersonLeistungsfall; }
            set { m_VersichertePersonLeistungsfall = value; }
		}

		[DataMember()]
		[XmlElement(ElementName = "AGAnteil", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		public System.Nullable<System.Boolean> AGAnteil {
			get {
				return m_AGAnteil;
			}
			set {
                // Comparison of two nullable booleans is lifted, so a switch between null and
                // false counts as a change and is stored.
                if (m_AGAnteil != value) {
                    m_AGAnteil = value;
                }
			}
		}

		[DataMember()]
		[XmlElement(ElementName = "BezugsrechtBav", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		public Nullable<BT_ST_BezugsrechtBav> BezugsrechtBav {
			get {
				return m_BezugsrechtBav;
			}
			set {
                // An equal enum value is not stored again, and null remains permitted.
                if (m_BezugsrechtBav != value) {
                    m_BezugsrechtBav = value;
                }
			}
		}

		[DataMember()]
		[XmlElement(ElementName = "Sterbegeldberechtigt", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		public System.Nullable<System.Boolean> Sterbegeldberechtigt {
			get {
				return m_Sterbegeldberechtigt;
			}
			set {
                if (m_Sterbegeldberechtigt != value) {
                    m_Sterbegeldberechtigt = value;
                }
			}
		}
		#endregion Attribute
	
		#region Methoden
		/// <summary>
		/// BezugsrechtBav is not set here, so it is serialized as a nil element after
		/// initialization.
		/// </summary>
		public override void Initialize() {
			AGAnteil = false;
			Sterbegeldberechtigt = false;
			// The true flag makes the child run its own Initialize, which for this type sets no
			// values.
			VersichertePersonLeistungsfall = new BT_VersichertePersonLeistungsfall(true);
		}
		#endregion Methoden

	}
}
