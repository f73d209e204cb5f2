/*
 * Partner role for a group contract partner identifier. It adds no data to BT_Partnerrolle; its
 * only additions are its own XML type name and namespace for serialization. Initialize is empty,
 * so both constructors produce the same state as the base.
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
	<p><b>Klasse: BT_GruppenvertragspartnerId.cs</b></p>
	<p>Autogenerierte Klasse zur DtKlasse 'GruppenvertragspartnerId'.</p>
	<p>Namensraum: http://services.evrador.de/bipro/zendelio-tarifierung</p>
	</summary>
	*/
	[Serializable]
	[DataContract]  
    [XmlType(TypeName = "GruppenvertragspartnerId", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
    public class BT_GruppenvertragspartnerId : BT_Partnerrolle {

		#region Konstruktoren
        public BT_GruppenvertragspartnerId() :base() {
		}
	
		/// <summary>
		/// The flag is forwarded to the base, and the following Initialize call has no effect of
		/// its own.
		/// </summary>
		public BT_GruppenvertragspartnerId(Boolean _initFlag) : base(_initFlag) {
			if (_initFlag) Initialize();
		}
		#endregion Konstruktoren 

		#region Methoden
		public override void Initialize() {
		}
		#endregion Methoden
	}
}
