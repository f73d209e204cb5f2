/*
 * Consultation record for an employer that combines a validated free-text field, an optional flag,
 * three child objects and four lists, all serialized through public properties. Each list property
 * creates an empty list on first read, so callers can Add without a null check, while the list
 * setters accept any value including null. The flagged constructor calls Initialize, which fills
 * the text and the flag and attaches one initialized child to two of the lists and to each object
 * reference. That cascades initialization into those children.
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

namespace SYRIVO.Net.DM.Zendelio.Tarifierung {
	/**
	<summary>
	<p><b>Klasse: BT_BeratungArbeitgeber.cs</b></p>
	<p>Autogenerierte Klasse zur DtKlasse 'BeratungArbeitgeber'.</p>
	<p>Namensraum: http://services.evrador.de/bipro/zendelio-tarifierung</p>
	</summary>
	*/
	[Serializable]
	[DataContract]  
    [XmlType(TypeName = "BeratungArbeitgeber", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
    public class BT_BeratungArbeitgeber : BT_Beratung {

		#region Members
		[XmlIgnore()]
		private BT_List<BT_ST_RegelungBav> m_RegelungNeueBav = null;

		[XmlIgnore()]
		private System.String	  m_WeitereVereinbarungen;

		[XmlIgnore()]
		private BT_GespraechsPartner m_Gespraechspartner;

		[XmlIgnore()]
		private BT_BestehendeBav m_BestehendeBav;

		[XmlIgnore()]
		private BT_List<BT_InformationArbeitnehmer> m_InformationArbeitnehmer = null;

		[XmlIgnore()]
		private BT_List<BT_Wunsch> m_Wunsch = null;

		[XmlIgnore()]
		private System.Nullable<System.Boolean> m_Vorhanden;
		#endregion Members

		#region Konstruktoren
        public BT_BeratungArbeitgeber() :base() {
		}
	
		public BT_BeratungArbeitgeber(Boolean _initFlag) : base(_initFlag) {
			if (_initFlag) Initialize();
		}
		#endregion Konstruktoren 

		#region Attribute
		[DataMember()]
		[XmlElement(ElementName = "RegelungNeueBav", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		public BT_List<BT_ST_RegelungBav> RegelungNeueBav {
			get {
                // Because of this lazy creation the getter never returns null: after
                // RegelungNeueBav is set to null, the next read replaces it with a new empty list.
                if (m_RegelungNeueBav == null) {
                    m_RegelungNeueBav = new BT_List<BT_ST_RegelungBav>();
                }
                return m_RegelungNeueBav;
			}
			set {
                m_RegelungNeueBav = value;
			}
		}

		[DataMember()]
		[XmlElement(ElementName = "WeitereVereinbarungen", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_Valid(MinLaenge = "0", MaxLaenge = "100")]
		public System.String WeitereVereinbarungen {
			get {
				return m_WeitereVereinbarungen;
			}
			set {
                if (m_WeitereVereinbarungen != value) {
                    BT_Exception Meldung;

                    // Only non-null values that differ from the current one are checked by the
                    // 100-character text type. A failing value throws the returned BT_Exception
                    // and leaves the field unchanged.
                    if (value != null && !BT_ST_Text100.IsValid(value, out Meldung)) {
                        throw Meldung;
                    }
                    m_WeitereVereinbarungen = value;
                }
			}
		}

		[DataMember()]
		[XmlElement(ElementName = "Gespraechspartner", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich()]
		public BT_GespraechsPartner Gespraechspartner {
            // Plain pass-through with no validation and no lazy creation, so this stays null
            // unless it is assigned or set by Initialize. A null reference is left out of XML
            // because IsNullable is false.
            get { return m_Gespraechspartner; }
            set { m_Gespraechspartner = value; }
		}

		[DataMember()]
		[XmlElement(ElementName = "BestehendeBav", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich()]
		public BT_BestehendeBav BestehendeBav {
            get { return m_BestehendeBav; }
            set { m_BestehendeBav = value; }
		}

		[DataMember()]
		[XmlElement(ElementName = "InformationArbeitnehmer", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich()]
		public BT_List<BT_InformationArbeitnehmer> InformationArbeitnehmer {
			get {
                if (m_InformationArbeitnehmer == null) {
                    m_InformationArbeitnehmer = new BT_List<BT_InformationArbeitnehmer>();
                }
                return m_InformationArbeitnehmer;
			}
			set {
                m_InformationArbeitnehmer = value;
			}
		}

		[DataMember()]
		[XmlElement(ElementName = "Wunsch", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_NichtOeffentlich()]
		public BT_List<BT_Wunsch> Wunsch {
			get {
                if (m_Wunsch == null) {
                    m_Wunsch = new BT_List<BT_Wunsch>();
                }
                return m_Wunsch;
			}
			set {
                m_Wunsch = value;
			}
		}

		[DataMember()]
		[XmlElement(ElementName = "Vorhanden", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		public System.Nullable<System.Boolean> Vorhanden {
			get {
				return m_Vorhanden;
			}
			set {
                // The guard only skips an equal assignment. Null is written as a nil element
                // because IsNullable is true.
                if (m_Vorhanden != value) {
                    m_Vorhanden = value;
                }
			}
		}
		#endregion Attribute
	
		#region Methoden
		/// <summary>
		/// RegelungNeueBav is not touched here, so an initialized instance still holds null in that
		/// field until the getter first runs.
		/// </summary>
		public override void Initialize() {
			WeitereVereinbarungen = "Test";
			Vorhanden = false;
			// The list is assigned before Add, so the getter call on the next line returns this
			// new list instead of lazily creating another one.
			InformationArbeitnehmer = new BT_List<BT_InformationArbeitnehmer>();
			// Passing true makes each child run its own Initialize, so one initialized employer
			// consultation produces a populated object tree.
			InformationArbeitnehmer.Add(new BT_InformationArbeitnehmer(true));
			BestehendeBav = new BT_BestehendeBav(true);
			Wunsch = new BT_List<BT_Wunsch>();
			Wunsch.Add(new BT_Wunsch(true));
			Gespraechspartner = new BT_GespraechsPartner(true);
		}
		#endregion Methoden
	}
}
