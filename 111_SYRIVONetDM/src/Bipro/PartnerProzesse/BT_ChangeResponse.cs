/*
 * Answer to a change request: a process response that carries a change application of the same
 * type as the request. The bool constructor's Initialize fills it with a new
 * BT_AenderungsantragPartner built with true, holding a set date, an insurance company and a
 * change list created on first read.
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
	
#region --- Generierter Typ (Strukturtyp): BT_ChangeResponse ---  

	///	<summary>
	///	<para>Rueckgabe für das Aendern von Partnerdaten.</para>
	///	<para><para style="font-weight:bold">Status: </para><c><see cref="BT_Status_Allgemein"/>.<see cref="BT_Status_Allgemein.Freigegeben"/></c></para>
	///	</summary>
	/// 
	
	[Serializable()]
	[XmlType(TypeName = "ChangeResponse", Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
	[DataContract()]
    public class BT_ChangeResponse : SYRIVO.Net.DM.Bipro.Allgemein.BT_ProzessAntwort
	{
		//member variables ------------------------------------------------
		
		[XmlIgnore()]
		private BT_AenderungsantragPartner m_AenderungsantragPartner; //init
		
		
		//constructors ----------------------------------------------------
		
		public BT_ChangeResponse()
		{
		}
		public BT_ChangeResponse(bool _initFlag)
			:base(_initFlag)
		{
			// Each Initialize assigns a fresh application object, so any application set before it
			// is dropped.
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
			// Null after the parameterless constructor; the element is then omitted from the XML
			// since IsNullable is false.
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
#endregion // --- Generierter Typ (Strukturtyp): BT_ChangeResponse ---  
}
