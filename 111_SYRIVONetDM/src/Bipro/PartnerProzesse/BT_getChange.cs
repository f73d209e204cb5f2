/*
 * Wraps a BT_ChangeRequest as the element named Request of the getChange message in the
 * partner-processes namespace. It has no constructor logic and no Initialize, so Request stays
 * null until assigned.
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
	
#region --- Generierter Typ (Strukturtyp): BT_getChange ---  

	///	<summary>
	///	<para>getChange Request</para>
	///	<para><para style="font-weight:bold">Status: </para><c><see cref="BT_Status_Allgemein"/>.<see cref="BT_Status_Allgemein.Freigegeben"/></c></para>
	///	</summary>
	/// 
	
	[Serializable()]
	[XmlType(TypeName = "getChange", Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
	[DataContract()]
    public class BT_getChange
	{
		//member variables ------------------------------------------------
		
		[XmlIgnore()]
		private BT_ChangeRequest m_Request; //init
		
		
	//--------
	// public properties
	//--------
		
#region --- Contained Properties ---
		
		[DataMember()]
	    [XmlElement(ElementName = "Request", Namespace = "http://www.bipro.net/namespace/partner-prozesse", IsNullable = false)]
		public BT_ChangeRequest Request
		{
			// A plain pass-through that neither validates nor copies; the field keeps a reference
			// to the caller's object.
			get { return m_Request; }
			set { m_Request = value; }
		}
#endregion // --- Contained Properties --- 
	

	}
#endregion // --- Generierter Typ (Strukturtyp): BT_getChange ---  
}
