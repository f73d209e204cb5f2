/*
 * Partner role for the party that gave notice. It adds no data of its own to BT_Partnerrolle; its
 * only additions are its own XML type name and namespace. Its Initialize sets nothing, so both
 * constructors leave only the base defaults.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;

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
	<p><b>Klasse: BT_GekuendigtVon.cs</b></p>
	<p>Autogenerierte Klasse zur DtKlasse 'GekuendigtVon'.</p>
	<p>Namensraum: http://services.evrador.de/bipro/zendelio-tarifierung</p>
	</summary>
	*/
	[Serializable]
	[DataContract]  
    [XmlType(TypeName = "GekuendigtVon", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
    public class BT_GekuendigtVon : BT_Partnerrolle {

		#region Konstruktoren
        public BT_GekuendigtVon() :base() {
		}
	
		public BT_GekuendigtVon(Boolean _initFlag) : base(_initFlag) {
			if (_initFlag) Initialize();
		}
		#endregion Konstruktoren 

		#region Methoden
		/// <summary>
		/// Empty override, so the call from the flagged constructor adds no values beyond those of
		/// the base.
		/// </summary>
		public override void Initialize() {
		}
		#endregion Methoden
	}
}
