/*
 * Declares the XML and data-contract shapes for a partner information exchange and a change call
 * in the partner-prozesse namespace. BT_Partnerauskunft carries a partner number, a partner and an
 * insurer. The request and response types each wrap one such object, and their Initialize builds
 * it with the flag constructor, so initialization cascades down the whole tree. The two setChange
 * types only wrap a change request or response, have no initialization and stay empty until a
 * value is assigned.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Properties;
namespace SYRIVO.Net.DM.Bipro.PartnerProzesse
{
	[Serializable()]
	[DataContract()]
	[XmlType(TypeName = "Partnerauskunft", Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
	public class BT_Partnerauskunft : BT_Geschaeftsvorgang
	{
		/// <summary>
		/// Leaves all three elements null and validates nothing.
		/// </summary>
		public BT_Partnerauskunft() : base() { }

		public BT_Partnerauskunft(Boolean _initFlag)
			: base(_initFlag)
		{
			if (_initFlag) Initialize();
		}

		#region Attributes
		#endregion

		#region Elements

		[XmlIgnore()]
		private String m_PartnernummerVU;
		[DataMember()]
		[XmlElement(ElementName = "PartnernummerVU", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
		[BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
		public String PartnernummerVU
		{
			get { return m_PartnernummerVU; }
			// Validation runs only for a new non-null value, so null and an unchanged value are
			// accepted as they are. BT_ST_Text030.IsValid supplies the exception, which is thrown
			// before the assignment, so a rejected value leaves the old number in place.
			set { BT_Exception exception; if (m_PartnernummerVU != value && value!=null && !BT_ST_Text030.IsValid(value, out exception)) throw exception; m_PartnernummerVU = value; }
		}
		[XmlIgnore()]
		private BT_Partner m_Partner = null;
		[DataMember()]
		[XmlElement(ElementName = "Partner", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
		public BT_Partner Partner { get { return m_Partner; } set { m_Partner = value; } }

		[XmlIgnore()]
		private BT_Versicherungsunternehmen m_Versicherungsunternehmen = null;
		[DataMember()]
		[XmlElement(ElementName = "Versicherungsunternehmen", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
		public BT_Versicherungsunternehmen Versicherungsunternehmen { get { return m_Versicherungsunternehmen; } set { m_Versicherungsunternehmen = value; } }
		#endregion

		public override void Initialize()
		{

			// Goes through the validating setter, so this sample value must pass
			// BT_ST_Text030.IsValid.
			PartnernummerVU = "Test";


			Partner = new BT_JuristischePerson(true);

			Versicherungsunternehmen = new BT_Versicherungsunternehmen(true);

		}
	}

	[Serializable()]
 	[DataContract()]
	[XmlType(TypeName = "PartnerauskunftRequest", Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
	public class BT_PartnerauskunftRequest: BT_ProzessAnfrage
	{
		public BT_PartnerauskunftRequest() : base() { }

		public BT_PartnerauskunftRequest(Boolean _initFlag)
			: base(_initFlag)
		{
			if (_initFlag) Initialize();
		}

		#region Attributes
		#endregion

		#region Elements
		[XmlIgnore()]
		BT_Partnerauskunft m_Partnerauskunft = null;
		[DataMember()]
		[XmlElement(ElementName = "Partnerauskunft", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
        public BT_Partnerauskunft Partnerauskunft { get { return m_Partnerauskunft; } set { m_Partnerauskunft = value; } }
 		#endregion

		public override void Initialize()
		{

			// Building the nested object with true also fills its partner number, partner and
			// insurer.
			Partnerauskunft = new BT_Partnerauskunft(true);

		}
	}

	[Serializable()]
	[DataContract()]
	[XmlType(TypeName = "PartnerauskunftResponse", Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
	public class BT_PartnerauskunftResponse: BT_ProzessAntwort
	{
		public BT_PartnerauskunftResponse() : base() { }

		public BT_PartnerauskunftResponse(Boolean _initFlag)
			: base(_initFlag)
		{
			if (_initFlag) Initialize();
		}

		#region Attributes
		#endregion

		#region Elements
		[XmlIgnore()]
		BT_Partnerauskunft m_Partnerauskunft = null;
		[DataMember()]
		[XmlElement(ElementName = "Partnerauskunft", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
        public BT_Partnerauskunft Partnerauskunft { get { return m_Partnerauskunft; } set { m_Partnerauskunft = value; } }
 		#endregion

		public override void Initialize()
		{

			// Uses the same cascade as the request, so a freshly initialized response already
			// carries a filled Partnerauskunft.
			Partnerauskunft = new BT_Partnerauskunft(true);

		}

	}
    
   	/// <summary>
   	/// Has no base type, no flag constructor and no Initialize; Request stays null until it is
   	/// assigned.
   	/// </summary>
   	[Serializable()]
	[DataContract()]
	[XmlType(TypeName = "setChange", Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
	public class BT_setChange
	{

		#region Attributes
		#endregion

		#region Elements
		[XmlIgnore()]
		BT_ChangeRequest m_Request = null;
		[DataMember()]
		[XmlElement(ElementName = "Request", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
        public BT_ChangeRequest Request { get { return m_Request; } set { m_Request = value; } }
 		#endregion
	}
	/// <summary>
	/// Mirrors BT_setChange for the answer side, and Response starts as null.
	/// </summary>
	[Serializable()]
	[DataContract()]
	[XmlType(TypeName = "setChangeResponse", Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
	public class BT_setChangeResponse
	{
		#region Attributes
		#endregion

		#region Elements
		[XmlIgnore()]
		BT_ChangeResponse m_Response = null;
		[DataMember()]
		[XmlElement(ElementName = "Response", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
        public BT_ChangeResponse Response { get { return m_Response; } set { m_Response = value; } }
 		#endregion
	}

}
