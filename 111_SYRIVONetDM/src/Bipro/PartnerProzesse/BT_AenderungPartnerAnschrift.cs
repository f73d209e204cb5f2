/*
 * Marks a change to a partner's address. It holds nothing beyond the partner and transaction kind
 * it inherits, so its concrete type is what identifies the kind of change.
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
	
#region --- Generierter Typ (Strukturtyp): BT_AenderungPartnerAnschrift ---  

	///	<summary>
	///	<para>Zu aendernde Anschrift</para>
	///	<para><para style="font-weight:bold">Status: </para><c><see cref="BT_Status_Allgemein"/>.<see cref="BT_Status_Allgemein.Freigegeben"/></c></para>
	///	</summary>
	/// 
	
	[Serializable()]
	[XmlType(TypeName = "AenderungPartnerAnschrift", Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
	[DataContract()]
    public class BT_AenderungPartnerAnschrift : BT_AenderungPartner
	{
		
		//constructors ----------------------------------------------------
		
		public BT_AenderungPartnerAnschrift()
		{
		}
		/// <summary>
		/// Initialize runs once from the base constructor through virtual dispatch and once here,
		/// each time building a fresh BT_JuristischePerson for Partner.
		/// </summary>
		public BT_AenderungPartnerAnschrift(bool _initFlag)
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
			base.Initialize();
		}
	}
#endregion // --- Generierter Typ (Strukturtyp): BT_AenderungPartnerAnschrift ---  
}
