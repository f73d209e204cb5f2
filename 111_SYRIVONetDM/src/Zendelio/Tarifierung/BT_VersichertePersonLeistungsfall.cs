/*
 * Partner role for the insured person in a benefit case. It adds no data to BT_Partnerrolle beyond
 * its own XML type name and namespace. BT_BezugsrechtErweiterung.Initialize creates it with the
 * true flag, and because Initialize here is empty, that instance carries only base defaults.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;

//Anwendungsspezifische Namensräume
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung {
	/**
	<summary>
	<p><b>Klasse: BT_VersichertePersonLeistungsfall.cs</b></p>
	<p>Autogenerierte Klasse zur DtKlasse 'VersichertePersonLeistungsfall'.</p>
	<p>Namensraum: http://services.evrador.de/bipro/zendelio-tarifierung</p>
	</summary>
	*/
	[Serializable]
	[DataContract]  
    [XmlType(TypeName = "VersichertePersonLeistungsfall", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
    public class BT_VersichertePersonLeistungsfall : BT_Partnerrolle {
	
		#region Konstruktoren
        public BT_VersichertePersonLeistungsfall() :base() {
		}
	
		/// <summary>
		/// The flag is forwarded to the base first. The Initialize call that follows sets no
		/// values.
		/// </summary>
		public BT_VersichertePersonLeistungsfall(Boolean _initFlag) : base(_initFlag) {
			if (_initFlag) Initialize();
		}
		#endregion Konstruktoren 

		#region Methoden
		public override void Initialize() {
		}
		#endregion Methoden

	}
}
