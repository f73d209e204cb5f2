/*
 * Abstract base for a partner taking part in a business transaction or relationship in some role,
 * holding the partner's ID as a validated string. Derived role types inherit PartnerID and
 * override Initialize. The bool constructor calls Initialize through virtual dispatch, so the
 * override of the most derived type runs rather than the one here, unless that override calls
 * base.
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
	
#region --- Generierter Typ (Strukturtyp): BT_Partnerrolle ---  

	///	<summary>
	///	<para style="font-weight:bold">Partner in seiner Rolle bzgl. eines Geschäftsvorgangs oder Partnerbeziehungsart.</para>
	///	<para><para style="font-weight:bold">Status: </para><c><see cref="BT_Status_Allgemein"/>.<see cref="BT_Status_Allgemein.Freigegeben"/></c></para>
	///	</summary>
	/// 
	
	[Serializable()]
	[XmlType(TypeName = "Partnerrolle", Namespace = "http://www.bipro.net/namespace/partner")]
	[DataContract()]
	public abstract class BT_Partnerrolle : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		//member variables ------------------------------------------------
		
		[XmlIgnore()]
		private string m_PartnerID; //init
		
		
		//constructors ----------------------------------------------------
		
		public BT_Partnerrolle()
		{
		}
		public BT_Partnerrolle(bool _initFlag)
			:base(_initFlag)
		{
			// BT_Partnerbeziehung, BT_Vertrauensperson and BT_Vertretungsberechtigter override
			// Initialize with empty bodies, so for them this call does not set PartnerID.
			if(_initFlag)
				this.Initialize();
		}
				
	//--------
	// public properties
	//--------
		
#region --- Contained Properties ---
		
		[DataMember()]
	    [XmlElement(ElementName = "PartnerID", Namespace = "http://www.bipro.net/namespace/partner", IsNullable = false)]
		[BT_Valid(MinLaenge = "1" )]
		public string PartnerID
		{
			get { return m_PartnerID; }
			set
			{
				BT_Exception ex;
				// Null and an unchanged value skip BT_ST_ID.IsValid; anything else must pass it or
				// the out exception is thrown before the field changes. The attribute declares a
				// minimum length of 1.
				if(m_PartnerID != value && value != null && !BT_ST_ID.IsValid(value, out ex))
					throw ex;
				m_PartnerID = value;
			}
		}
#endregion // --- Contained Properties --- 
	

		
	//--------
	// abstract methods
	//--------

		public override void Initialize()
		{
			// Goes through the property, so "Test" passes the ID validator like any caller's
			// value.
			PartnerID = @"Test";
		}
	}
#endregion // --- Generierter Typ (Strukturtyp): BT_Partnerrolle ---  
}
