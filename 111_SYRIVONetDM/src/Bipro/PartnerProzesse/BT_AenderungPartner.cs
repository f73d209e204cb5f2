/*
 * Abstract base for one partner change inside a change application, pairing a business-transaction
 * kind with the partner whose data is to be changed. Both members serialize to elements of the
 * partner-processes namespace: ArtID becomes xsi:nil when null, and Partner is left out when null.
 * Initialize gives Partner a BT_JuristischePerson built with true, and the derived change kinds
 * reach that through base.Initialize.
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
	
#region --- Generierter Typ (Strukturtyp): BT_AenderungPartner ---  

	///	<summary>
	///	<para>Partner der geaendert werden soll.</para>
	///	<para style="font-weight:bold">Abstrakter Typ.</para>
	///	<para><para style="font-weight:bold">Status: </para><c><see cref="BT_Status_Allgemein"/>.<see cref="BT_Status_Allgemein.Freigegeben"/></c></para>
	///	</summary>
	/// 
	
	[Serializable()]
	[XmlType(TypeName = "AenderungPartner", Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
	[DataContract()]
	public abstract class BT_AenderungPartner : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		//member variables ------------------------------------------------
		
		[XmlIgnore()]
		private BT_ST_GeVoArt? m_ArtID; //init
		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Partner.BT_Partner m_Partner; //init
		
		
		//constructors ----------------------------------------------------
		
		public BT_AenderungPartner()
		{
		}
		public BT_AenderungPartner(bool _initFlag)
			:base(_initFlag)
		{
			// With true the virtual call runs the derived override; the three derived types in
			// this namespace call base.Initialize, so they still receive a Partner.
			if(_initFlag)
				this.Initialize();
		}
				
	//--------
	// public properties
	//--------
		
#region --- Contained Properties ---
		
		[DataMember()]
	    [XmlElement(ElementName = "ArtID", Namespace = "http://www.bipro.net/namespace/partner-prozesse", IsNullable = true)]
		public BT_ST_GeVoArt? ArtID
		{
			get { return m_ArtID; }
			set { m_ArtID = value; }
		}

		[DataMember()]
	    [XmlElement(ElementName = "Partner", Namespace = "http://www.bipro.net/namespace/partner-prozesse", IsNullable = false)]
		public SYRIVO.Net.DM.Bipro.Partner.BT_Partner Partner
		{
			get { return m_Partner; }
			set { m_Partner = value; }
		}
#endregion // --- Contained Properties --- 
	

		
	//--------
	// abstract methods
	//--------

		public override void Initialize()
		{
				// A new object is assigned on every call, so each Initialize replaces any Partner
				// set before.
				this.Partner = new SYRIVO.Net.DM.Bipro.Partner.BT_JuristischePerson(true);
		}
	}
#endregion // --- Generierter Typ (Strukturtyp): BT_AenderungPartner ---  
}
