/*
 * Holds one optional Versorgungsart value, ArtID, for the tarification XML namespace.
 * XmlSerializer and the data contract serializer read and write it through the public property.
 * The parameterless constructor leaves it null, and the flagged constructor runs an Initialize
 * that sets nothing.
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
using SYRIVO.Net.DM.Bipro.Analyse;

//Anwendungsspezifische Systemnamensräume
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung {
	/**
	<summary>
	<p><b>Klasse: BT_AbgesichertesRisiko.cs</b></p>
	<p>Autogenerierte Klasse zur DtKlasse 'AbgesichertesRisiko'.</p>
	<p>Namensraum: http://services.evrador.de/bipro/zendelio-tarifierung</p>
	</summary>
	*/
	[Serializable]
	[DataContract]  
    [XmlType(TypeName = "AbgesichertesRisiko", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
    public class BT_AbgesichertesRisiko : BT_Objekt {

		#region Members
		[XmlIgnore()]
		private Nullable<BT_ST_Versorgungsart> m_ArtID;
		#endregion Members

		#region Konstruktoren
        public BT_AbgesichertesRisiko() :base() {
		}
	
		/// <summary>
		/// Initialize runs only after the base constructor has finished, and here it leaves ArtID
		/// null.
		/// </summary>
		public BT_AbgesichertesRisiko(Boolean _initFlag) : base(_initFlag) {
			if (_initFlag) Initialize();
		}
		#endregion Konstruktoren 

		#region Attribute
		[DataMember()]
		[XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
		public Nullable<BT_ST_Versorgungsart> ArtID {
			get {
                return m_ArtID;
			}
			set {
				// The guard only skips storing an equal value. Null is allowed and is written as a
				// nil element because IsNullable is true.
				if (m_ArtID != value) {
                    m_ArtID = value;
				}
			}
		}
		#endregion Attribute
	
		#region Methoden
		public override void Initialize() {
		}
		#endregion Methoden

	}
}
