/*
 * Request for changing partner data: a process request carrying one change application. Built with
 * true, Initialize creates a BT_AenderungsantragPartner that was itself built with true. The
 * request therefore starts with a date and an insurance company set, and with an empty change list
 * once that list is read.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.PartnerProzesse;

namespace SYRIVO.Net.DM.Bipro.PartnerProzesse
{
	
#region --- Generierter Typ (Strukturtyp): BT_ChangeRequest ---  

	///	<summary>
	///	<para>Request fuer das Aendern von Partnerdaten</para>
	///	<para><para style="font-weight:bold">Status: </para><c><see cref="BT_Status_Allgemein"/>.<see cref="BT_Status_Allgemein.Freigegeben"/></c></para>
	///	</summary>
	/// 
	
	[Serializable()]
	[XmlType(TypeName = "ChangeRequest", Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
	[DataContract()]
    public class BT_ChangeRequest : SYRIVO.Net.DM.Bipro.Allgemein.BT_ProzessAnfrage
	{
		//member variables ------------------------------------------------
		
		[XmlIgnore()]
		private BT_AenderungsantragPartner m_AenderungsantragPartner; //init
		
		
		//constructors ----------------------------------------------------
		
		public BT_ChangeRequest()
		{
		}
		public BT_ChangeRequest(bool _initFlag)
			:base(_initFlag)
		{
			// Initialize assigns a new application object, discarding any one set earlier.
			if(_initFlag)
				this.Initialize();
		}
				
	//--------
	// public properties
	//--------
		
#region --- Contained Properties ---
		
		[DataMember()]
	    [XmlElement(ElementName = "AenderungsantragPartner", Namespace = "http://www.bipro.net/namespace/partner-prozesse", IsNullable = false)]
		public BT_AenderungsantragPartner AenderungsantragPartner
		{
			// Left null by the parameterless constructor; because IsNullable is false, a null
			// application is left out of the XML.
			get { return m_AenderungsantragPartner; }
			set { m_AenderungsantragPartner = value; }
		}
#endregion // --- Contained Properties --- 
	

		
	//--------
	// abstract methods
	//--------

		public override void Initialize()
		{
				this.AenderungsantragPartner = new BT_AenderungsantragPartner(true);
		}
	}
#endregion // --- Generierter Typ (Strukturtyp): BT_ChangeRequest ---  
}
