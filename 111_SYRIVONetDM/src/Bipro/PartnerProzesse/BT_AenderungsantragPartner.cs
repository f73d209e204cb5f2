/*
 * Represents an application to change partner data as a business transaction carrying a validity
 * date, a signing procedure, the insurance company and a list of partner changes. The date is
 * stored once as a nullable DateTime and exposed in three ways. GueltigAb_DateTime gives direct
 * access, GueltigAb is a yyyy-MM-dd string and is the element that gets serialized, and
 * GueltigAb_Datum is a dd.MM.yyyy string. Both string setters parse into the shared field, so
 * setting one view changes all three. The change list is created on first read. Initialize sets a
 * fixed date and a new initialized insurance company.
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
	
#region --- Generierter Typ (Strukturtyp): BT_AenderungsantragPartner ---  

	///	<summary>
	///	<para>Aenderungs-Antrag für Partner innerhalb eines Geschäftsvorgangs bzw. eines Unternehmensanschlusses.</para>
	///	<para><para style="font-weight:bold">Status: </para><c><see cref="BT_Status_Allgemein"/>.<see cref="BT_Status_Allgemein.Freigegeben"/></c></para>
	///	</summary>
	/// 
	
	[Serializable()]
	[XmlType(TypeName = "AenderungsantragPartner", Namespace = "http://www.bipro.net/namespace/partner-prozesse")]
	[DataContract()]
    public class BT_AenderungsantragPartner : SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang
	{
		//member variables ------------------------------------------------
		
		[XmlIgnore()]
		private System.DateTime? m_GueltigAb_DateTime; //init
		[XmlIgnore()]
		private BT_ST_Unterschriftsverfahren? m_Unterschriftsverfahren; //init
		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen m_Versicherungsunternehmen; //init
		[XmlIgnore()]
		private SYRIVO.Net.DM.Basis.BT_List<BT_AenderungPartner> m_AenderungPartner; //init
		
		
		//constructors ----------------------------------------------------
		
		public BT_AenderungsantragPartner()
		{
		}
		public BT_AenderungsantragPartner(bool _initFlag)
			:base(_initFlag)
		{
			if(_initFlag)
				this.Initialize();
		}
				
	//--------
	// public properties
	//--------
		
#region --- Contained Properties ---
		
		[XmlIgnore()]
		public DateTime? GueltigAb_DateTime
		{
			get { return m_GueltigAb_DateTime; }
			set { m_GueltigAb_DateTime = value; }
		}
		
		/// <summary>
		/// This string is the serialized form of the date; with no date set the getter returns
		/// null, and because IsNullable is false XmlSerializer leaves the element out.
		/// </summary>
		[DataMember()]
	    [XmlElement(ElementName = "GueltigAb", Namespace = "http://www.bipro.net/namespace/partner-prozesse", IsNullable = false)]
		public string GueltigAb
		{
			get
			{				
				if(m_GueltigAb_DateTime.HasValue == true)
				{
					DateTime _value = (DateTime)m_GueltigAb_DateTime;
					return _value.ToString("yyyy-MM-dd");
				}
				else
					return null;
 			}
			set
			{				
				// Null is ignored rather than clearing the date, so once a date is set only
				// GueltigAb_DateTime can remove it.
				if(value != null)
				{
					BT_Exception ex;
					// BT_ST_Datum checks the text first and its exception is rethrown as is; only
					// text it accepts is parsed.
					if(!BT_ST_Datum.IsValid(value, out ex))
						throw ex;

					//incorrect date format?
					DateTime _parsed;
					// This TryParse uses the current thread culture, unlike the German culture
					// used by GueltigAb_Datum below.
					if(!DateTime.TryParse(value, out _parsed))
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
					
					m_GueltigAb_DateTime = _parsed;
				}
			}
		}

		[XmlIgnore()]
		public string GueltigAb_Datum
		{
			get
			{				
				if(m_GueltigAb_DateTime.HasValue == true)
				{
					DateTime _value = (DateTime)m_GueltigAb_DateTime;
					return _value.ToString("dd.MM.yyyy");
				}
				else
					return null;
 			}
			set
			{				
				if(value != null)
				{
					// The pattern has no anchors, so it only has to occur somewhere in the value.
					System.Text.RegularExpressions.Regex _reg = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
					
					// A value without a match is ignored without an error and leaves the stored
					// date as it was; only a match goes on to parsing.
					if(_reg.IsMatch(value) == true)
					{
						//incorrect date format?
						DateTime _parsed;
						// Parsing with de-DE puts the day before the month. Text that fits the
						// pattern but is no real date, such as day 39, passes the regex and then
						// throws FalschesDatumsFormat here.
						if(!DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out _parsed))
							throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
						
						m_GueltigAb_DateTime = _parsed;
					}
				}
			}
		}

		[DataMember()]
	    [XmlElement(ElementName = "Unterschriftsverfahren", Namespace = "http://www.bipro.net/namespace/partner-prozesse", IsNullable = true)]
		public BT_ST_Unterschriftsverfahren? Unterschriftsverfahren
		{
			get { return m_Unterschriftsverfahren; }
			set { m_Unterschriftsverfahren = value; }
		}

		[DataMember()]
	    [XmlElement(ElementName = "Versicherungsunternehmen", Namespace = "http://www.bipro.net/namespace/partner-prozesse", IsNullable = false)]
		public SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen Versicherungsunternehmen
		{
			get { return m_Versicherungsunternehmen; }
			set { m_Versicherungsunternehmen = value; }
		}

		/// <summary>
		/// The serialized element holds the list itself, and its entries are typed to the abstract
		/// change base.
		/// </summary>
		[DataMember()]
	    [XmlElement(ElementName = "AenderungPartner", Namespace = "http://www.bipro.net/namespace/partner-prozesse", IsNullable = false)]
		public SYRIVO.Net.DM.Basis.BT_List<BT_AenderungPartner> AenderungPartner
		{
			get
			{
				// A missing list, including one set to null, is replaced by a new empty BT_List on
				// the next read, so the getter never returns null.
				if(m_AenderungPartner == null)
					m_AenderungPartner = new SYRIVO.Net.DM.Basis.BT_List<BT_AenderungPartner>();
				return m_AenderungPartner;
			}
			set { m_AenderungPartner = value; }
		}
#endregion // --- Contained Properties --- 
	

		
	//--------
	// abstract methods
	//--------

		public override void Initialize()
		{
			// Sets the DateTime directly, so neither string setter nor its validation runs; both
			// string getters then format this value.
			GueltigAb_DateTime = new DateTime(2000,01,01);
				// Replaces Versicherungsunternehmen with a new object built with true on every
				// call.
				this.Versicherungsunternehmen = new SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen(true);
		}
	}
#endregion // --- Generierter Typ (Strukturtyp): BT_AenderungsantragPartner ---  
}
