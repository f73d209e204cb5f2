/*
 * Represents a broker in BiPRO form, with VU and VM broker numbers and a partner ID, each checked
 * by a validator when set. Branch data (Niederlassungsdaten) is not a member of its own. It lives
 * in the inherited Erweiterung, which the private accessor creates or converts to
 * BT_VermittlerErweiterung on demand. The data-model constructor copies every value through these
 * setters.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;
using CalneDex.Specifications.Services.VelteNix.Nvg.Allgemein;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Vermittler", Namespace = "http://www.bipro.net/namespace/allgemein")]
	public class BT_Vermittler : BT_Objekt
	{
		#region Member
		[XmlIgnore]
		private string m_VermittlernummerVU;


		[XmlIgnore]
		private string m_VermittlernummerVM;

		[XmlIgnore]
		private string m_PartnerID;
		#endregion
		#region public BT_Vermittler() : base()
		public BT_Vermittler()
		{
		} 
		#endregion

		#region public BT_Vermittler(BT_Vermittler _vermittlerDM)
		public BT_Vermittler(SYRIVO.Net.DM.Bipro.Allgemein.BT_Vermittler _vermittlerDM)
		{
			if (_vermittlerDM == null)
				return;

			PartnerID = _vermittlerDM.PartnerID;

			VermittlernummerVU = _vermittlerDM.VermittlernummerVU;
			VermittlernummerVM = _vermittlerDM.VermittlernummerVM;

			// Assigned only when present, so a broker without branch data keeps a null Erweiterung
			// instead of an empty extension.
			if (_vermittlerDM.Niederlassungsdaten != null)
			    Niederlassungsdaten = new BT_Niederlassungsdaten(_vermittlerDM.Niederlassungsdaten);
		} 
		#endregion

		#region public string VermittlernummerVU
		[DataMember]
		[XmlElement(ElementName = "VermittlernummerVU", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_ValidAttribute(MinLaenge = "0", MaxLaenge = "17")]
		public string VermittlernummerVU
		{
			get { return m_VermittlernummerVU; }
			set
			{
				BT_Exception be;
				// Unchanged or null values skip validation. Otherwise BT_ST_Vermittlernummer
				// decides, and its BT_Exception is thrown with the old number left in place; the
				// VM number below follows the same rule.
				if (m_VermittlernummerVU != value && value != null && !BT_ST_Vermittlernummer.IsValid(value, out be))
				{
					throw be;
				}
				m_VermittlernummerVU = value;
			}
		} 
		#endregion

		#region public string VermittlernummerVM
		[DataMember]
		[XmlElement(ElementName = "VermittlernummerVM", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_ValidAttribute(MinLaenge = "0", MaxLaenge = "17")]
		public string VermittlernummerVM
		{
			get { return m_VermittlernummerVM; }
			set
			{
				BT_Exception be;
				if (m_VermittlernummerVM != value && value != null && !BT_ST_Vermittlernummer.IsValid(value, out be))
				{
					throw be;
				}
				m_VermittlernummerVM = value;
			}
		} 
		#endregion

		#region public string PartnerID
		[DataMember]
		[XmlElement(ElementName = "PartnerID", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_ValidAttribute(MinLaenge = "1")]
		public string PartnerID
		{
			get { return m_PartnerID; }
			set
			{
				BT_Exception be;
				if (m_PartnerID != value && value != null && !BT_ST_ID.IsValid(value, out be))
				{
					throw be;
				}
				m_PartnerID = value;
			}
		}
		#endregion

		#region private BT_VermittlerErweiterung VermittlerErweiterung
		[XmlIgnore]
		private BT_VermittlerErweiterung VermittlerErweiterung
		{
			get
			{
				// Reading or writing Niederlassungsdaten therefore creates an extension as a side
				// effect when none exists.
				if (this.Erweiterung == null)
				{
					this.Erweiterung = new BT_VermittlerErweiterung();
				}

				BT_VermittlerErweiterung returnValue = this.Erweiterung as BT_VermittlerErweiterung;
				if (returnValue == null)
				{
					// An extension of another type is converted with Clone and replaces the
					// original, so later reads find the right type directly.
					returnValue = (BT_VermittlerErweiterung)this.Erweiterung.Clone(typeof(BT_VermittlerErweiterung));
					if (returnValue != null)
						this.Erweiterung = returnValue;
				}

				if (returnValue == null)
				{
					// Reached only when the conversion gave null; the message names the type
					// actually held in Erweiterung.
					IBT_Meldung bt_Meldung = SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
																												   string.Format("FalscheErweiterung {0}", Erweiterung.GetType().Name));
					throw new BT_Exception(bt_Meldung);
				}
				return returnValue;
			}
		}  
		#endregion

		#region public BT_Niederlassungsdaten Niederlassungsdaten
		/// <summary>
		/// Excluded from XML itself because its value is stored in Erweiterung, which is the
		/// serialized member.
		/// </summary>
		[XmlIgnore]
		public BT_Niederlassungsdaten Niederlassungsdaten
		{
			get { return VermittlerErweiterung.Niederlassungsdaten; }
			set { VermittlerErweiterung.Niederlassungsdaten = value; }
		}  
		#endregion

		#region public override void Initialize()
		public override void Initialize()
		{
			// Each value goes through its setter, so the fixed string must pass the matching
			// validator or Initialize throws.
			VermittlernummerVU = "Test";
			VermittlernummerVM = "Test";
			PartnerID = "Test";
		} 
		#endregion
	}
}
