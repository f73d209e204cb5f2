/*
 * Wraps a BT_ChangeResponse as the element named Response of the getChangeResponse message in the
 * partner-processes namespace. Nothing is created on construction, so Response stays null until it
 * is assigned.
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
	
#region --- Generierter Typ (Strukturtyp): BT_getChangeResponse ---  

	///	<summary>
	///	<para>getChange Response</para>
	///	<para><para style="font-weight:bold">Status: </para><c><see cref="BT_Status_Allgemein"/>.<see cref="BT_Status_Allgemein.Freigegeben"/></c></para>
	///	</summary>
	/// 
	
	[Serializable()]
	[XmlType(TypeName = "getChangeResponse", Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
	[DataContract()]
    public class BT_getChangeResponse
	{
		//member variables ------------------------------------------------
		
		[XmlIgnore()]
		private BT_ChangeResponse m_Response; //init
		
		
	//--------
	// public properties
	//--------
		
#region --- Contained Properties ---
		
		[DataMember()]
	    [XmlElement(ElementName = "Response", Namespace = "http://www.bipro.net/namespace/partner-prozesse", IsNullable = false)]
		public BT_ChangeResponse Response
		{
			// The assigned object is stored by reference without checks; a null Response is left
			// out of the XML because IsNullable is false.
			get { return m_Response; }
			set { m_Response = value; }
		}
#endregion // --- Contained Properties --- 
	

	}
#endregion // --- Generierter Typ (Strukturtyp): BT_getChangeResponse ---  
}
