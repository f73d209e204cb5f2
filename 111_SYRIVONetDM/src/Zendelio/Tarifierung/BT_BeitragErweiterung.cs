/*
 * Extension object carrying one identifier, ObjektID, which is checked against the ID type's rules
 * whenever a different non-null value is assigned. The flagged constructor seeds it through the
 * same checking setter.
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
	<p><b>Klasse: BT_BeitragErweiterung.cs</b></p>
	<p>Autogenerierte Klasse zur DtKlasse 'BeitragErweiterung'.</p>
	<p>Namensraum: http://services.evrador.de/bipro/zendelio-tarifierung</p>
	</summary>
	*/
	[Serializable]
	[DataContract]  
    [XmlType(TypeName = "BeitragErweiterung", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
    public class BT_BeitragErweiterung : BT_Erweiterung {

		#region Members
		[XmlIgnore()]
		private System.String m_ObjektID;
		#endregion Members

		#region Konstruktoren
        public BT_BeitragErweiterung() :base() {
		}
	
		public BT_BeitragErweiterung(Boolean _initFlag) : base(_initFlag) {
			if (_initFlag) Initialize();
		}
		#endregion Konstruktoren 

		#region Attribute
		[DataMember()]
		[XmlElement(ElementName = "ObjektID", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_Valid(MinLaenge = "1")]
		public System.String ObjektID {
			get {
				return m_ObjektID;
			}
			set {
                if (m_ObjektID != value) {
                    BT_Exception Meldung;

                    // Null skips validation and clears the field. A rejected value throws the
                    // BT_Exception filled in by IsValid before any assignment, so the previous ID
                    // stays in place.
                    if (value != null && !BT_ST_ID.IsValid(value, out Meldung)) {
                        throw Meldung;
                    }
                    m_ObjektID = value;
                }
			}
		}
		#endregion Attribute
	
		#region Methoden
		public override void Initialize() {
			// This goes through the property, not the field, so the seed value passes the same
			// IsValid check as any caller's value.
			ObjektID = "Test";
		}
		#endregion Methoden

	}
}
