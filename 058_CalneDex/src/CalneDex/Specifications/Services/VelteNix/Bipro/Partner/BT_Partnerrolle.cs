/*
 * Abstract base for partner roles. It links a role to a partner through a validated PartnerID, set
 * either to a fixed text or from a given string.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Partner
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName="Partnerrolle", Namespace="http://www.bipro.net/namespace/partner")]
	public abstract class BT_Partnerrolle : Allgemein.BT_Objekt
	{
		[XmlIgnore]
		private string m_PartnerID;

		[XmlElement(ElementName="PartnerID", IsNullable=false, Namespace="http://www.bipro.net/namespace/partner")]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MinLaenge="1")]
		[DataMember]
		public string PartnerID
		{
			get
			{
				return m_PartnerID;
			}
			set
			{
				// Validation is skipped for null and for the unchanged value. A failing BT_ST_ID
				// check throws its message object. BT_Valid demands at least one character.
				if (m_PartnerID != value && value != null && !Datentypen.BT_ST_ID.IsValid(value, out var _Meldung))
				{
					throw _Meldung;
				}
				m_PartnerID = value;
			}
		}

		public BT_Partnerrolle()
		{
		}

		public BT_Partnerrolle(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}

		public override void Initialize()
		{
			// Uses the fixed text "Test", which must itself pass the ID check.
			PartnerID = "Test";
		}

		/// <summary>
		/// Goes through the setter, so an invalid ID throws here as well.
		/// </summary>
		public void Initialize(string _partnerID)
		{
			PartnerID = _partnerID;
		}
	}
}
