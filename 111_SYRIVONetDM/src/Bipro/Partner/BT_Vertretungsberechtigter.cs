/*
 * Represents a partner authorised to act for another partner; it adds no members to
 * BT_Partnerrolle, so only its type and XML type name distinguish it from the other roles.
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

namespace SYRIVO.Net.DM.Bipro.Partner
{
	
#region --- Generierter Typ (Strukturtyp): BT_Vertretungsberechtigter ---  

	///	<summary>
	///	<para style="font-weight:bold">Vertretungsberechtigter eines anderen Partners.</para>
	///	<para><para style="font-weight:bold">Status: </para><c><see cref="BT_Status_Allgemein"/>.<see cref="BT_Status_Allgemein.Freigegeben"/></c></para>
	///	</summary>
	/// 
	
	[Serializable()]
	[XmlType(TypeName = "Vertretungsberechtigter", Namespace = "http://www.bipro.net/namespace/partner")]
	[DataContract()]
    public class BT_Vertretungsberechtigter : BT_Partnerrolle
	{
		
		//constructors ----------------------------------------------------
		
		public BT_Vertretungsberechtigter()
		{
		}
		/// <summary>
		/// The BT_Partnerrolle constructor already dispatches to the empty override below, and it
		/// runs again here; because neither call reaches the base version, PartnerID is left for
		/// the caller to set.
		/// </summary>
		public BT_Vertretungsberechtigter(bool _initFlag)
			:base(_initFlag)
		{
			if(_initFlag)
				this.Initialize();
		}
				
	//--------
	// abstract methods
	//--------

		public override void Initialize()
		{

		}
	}
#endregion // --- Generierter Typ (Strukturtyp): BT_Vertretungsberechtigter ---  
}
