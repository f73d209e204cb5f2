/*
 * Records one prior year's salary: the year, the gross annual amount, the salary kind, the
 * currency, a pension fund number and a from/to date range. The year and the fund number are
 * validated in their setters through BT_ST_Jahr and BT_ST_Text017, which throw the returned
 * BT_Exception on failure. The amount, kind and currency are stored unchecked. Each of the two
 * dates has one nullable DateTime field behind three properties: raw, ISO text for serialization,
 * and German text.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using System;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Vertrag;

namespace SYRIVO.Net.DM.Zendelio.Partner
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "VorjahresGehalt", Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
	public class BT_VorjahresGehalt : BT_Objekt
	{
		[XmlIgnore]
		private int? m_Jahr;
		[XmlIgnore]
		private decimal? m_BruttoJahresgehalt;
		[XmlIgnore]
		private BT_ST_GehaltArt? m_ArtID;
		/// <summary>
		/// This is the backing store for Von, Von_Datum and Von_DateTime alike; m_Bis_DateTime
		/// plays the same role for the end date.
		/// </summary>
		[XmlIgnore]
		private DateTime? m_Von_DateTime = null;
		[XmlIgnore]
		private DateTime? m_Bis_DateTime = null;
		[XmlIgnore]
		private String m_NummerAlterskasse;
		[XmlIgnore]
		private BT_ST_Waehrungsschluessel? m_Waehrung;
		
		
		public BT_VorjahresGehalt() : base() {}
		
		/// <summary>
		/// With true, Initialize runs after the base constructor and sets every field except ArtID
		/// and Waehrung, which stay null.
		/// </summary>
		public BT_VorjahresGehalt(bool _initFlag)
			: base(_initFlag)
		{
		if (_initFlag)
		{
		Initialize();
		}
		}
		
		[DataMember]
		[XmlElement(ElementName = "Jahr", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxWert="9999")]
		public int? Jahr
		{
			get {return this.m_Jahr;}
    		set {
    			if (!(this.m_Jahr == value))
    			{
    				// A null year is stored without a check, which clears it; an unchanged value
    				// skips the check entirely.
    				if (value!=null)
    				{
    					BT_Exception loc_Exc1;
					// BT_Valid declares a maximum of 9999, but the check that actually runs here
					// is BT_ST_Jahr's.
					if (!BT_ST_Jahr.IsValid(value, out loc_Exc1))
					{
						throw loc_Exc1;
					}
    				}
	    			this.m_Jahr = value;
	    		}
    		}
		}
		
		[DataMember]
		[XmlElement(ElementName = "BruttoJahresgehalt", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		public decimal? BruttoJahresgehalt
		{
			get {return this.m_BruttoJahresgehalt;}
    		set {
    			if (!(this.m_BruttoJahresgehalt == value))
    			{
	    			this.m_BruttoJahresgehalt = value;
	    		}
    		}
		}
		
		[DataMember]
		[XmlElement(ElementName = "ArtID", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		public BT_ST_GehaltArt? ArtID
		{
			get {return this.m_ArtID;}
    		set {
    			if (!(this.m_ArtID == value))
    			{
	    			this.m_ArtID = value;
	    		}
    		}
		}
		
		/// <summary>
		/// This gives raw access that skips all text checks. It is the only way in this class to
		/// clear the start date, since both text setters ignore null.
		/// </summary>
		[XmlIgnore]
		public DateTime? Von_DateTime
		{
			get{ return m_Von_DateTime;}
			set{ m_Von_DateTime = value;}
		}
		
		[DataMember]
		[XmlElement(ElementName = "Von", IsNullable=false, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		public String Von
		{
			// A stored 15 March 2010 serializes as "2010-03-15". Without a date the getter returns
			// null, and XmlSerializer leaves the element out.
			get { return m_Von_DateTime.HasValue ? m_Von_DateTime.Value.ToString("yyyy-MM-dd") : null; }
			set {
				if (value != null)
				{
					BT_Exception loc_Exc = null;
					if (!BT_ST_Datum.IsValid(value, out loc_Exc))
					{
						throw loc_Exc;
					}
					DateTime loc_tempDate;
					// After BT_ST_Datum has accepted the text, it is parsed with the current
					// culture, and a parse failure throws the FalschesDatumsFormat error.
					if (DateTime.TryParse(value, out loc_tempDate))
					{
						m_Von_DateTime = loc_tempDate;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,null, Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		
		[XmlIgnore]
		public String Von_Datum
		{
			// This returns the same date in German order, for example "15.03.2010".
			get{ return m_Von_DateTime.HasValue ? m_Von_DateTime.Value.ToString("dd.MM.yyyy") : null; }
			// Text such as 15.03.2010 is accepted, but non-matching text and null are silently
			// ignored.
			set { Regex r = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}"); if ((value != null) && r.IsMatch(value)) { DateTime loc_tempDate; if (DateTime.TryParse (value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out loc_tempDate)) { m_Von_DateTime = loc_tempDate; } else { throw new BT_Exception (BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung (BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat)); } } }
		}
		
		[XmlIgnore]
		public DateTime? Bis_DateTime
		{
			get{ return m_Bis_DateTime;}
			set{ m_Bis_DateTime = value;}
		}
		
		[DataMember]
		[XmlElement(ElementName = "Bis", IsNullable=false, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		public String Bis
		{
			// This mirrors Von: it gives ISO text out, or null when no end date is stored.
			get { return m_Bis_DateTime.HasValue ? m_Bis_DateTime.Value.ToString("yyyy-MM-dd") : null; }
			set {
				// Null leaves the end date unchanged, and nothing here checks that Bis falls after
				// Von.
				if (value != null)
				{
					BT_Exception loc_Exc = null;
					if (!BT_ST_Datum.IsValid(value, out loc_Exc))
					{
						throw loc_Exc;
					}
					DateTime loc_tempDate;
					if (DateTime.TryParse(value, out loc_tempDate))
					{
						m_Bis_DateTime = loc_tempDate;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,null, Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		
		[XmlIgnore]
		public String Bis_Datum
		{
			get{ return m_Bis_DateTime.HasValue ? m_Bis_DateTime.Value.ToString("dd.MM.yyyy") : null; }
			// Same rules as Von_Datum: non-matching text and null are ignored.
			set { Regex r = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}"); if ((value != null) && r.IsMatch(value)) { DateTime loc_tempDate; if (DateTime.TryParse (value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out loc_tempDate)) { m_Bis_DateTime = loc_tempDate; } else { throw new BT_Exception (BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung (BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat)); } } }
		}
		
		[DataMember]
		[XmlElement(ElementName = "NummerAlterskasse", IsNullable=false, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		[BT_Valid(MinLaenge="0", MaxLaenge="17")]
		public String NummerAlterskasse
		{
			get {return this.m_NummerAlterskasse;}
    		set {
    			if (!(this.m_NummerAlterskasse == value))
    			{
    				if (value!=null)
    				{
    					BT_Exception loc_Exc1;
					if (!BT_ST_Text017.IsValid(value, out loc_Exc1))
					{
						throw loc_Exc1;
					}
    				}
	    			this.m_NummerAlterskasse = value;
	    		}
    		}
		}
		
		/// <summary>
		/// IsNullable is true, so an unset currency is written as a nil element rather than
		/// omitted, the same as Jahr, BruttoJahresgehalt and ArtID.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "Waehrung", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		public BT_ST_Waehrungsschluessel? Waehrung
		{
			get {return this.m_Waehrung;}
    		set {
    			if (!(this.m_Waehrung == value))
    			{
	    			this.m_Waehrung = value;
	    		}
    		}
		}
		
		/// <summary>
		/// Jahr and NummerAlterskasse are set through their validating setters, so both values must
		/// satisfy their BT_ST_ checks or Initialize throws.
		/// </summary>
		public override void Initialize()
		{
			//Basisfelder
			this.Jahr = 1;
			this.BruttoJahresgehalt = new decimal( 1.99 );
			// Both dates go through the raw properties, which bypass date validation, and both get
			// the same day, so Von equals Bis.
			this.Von_DateTime = new DateTime(2000,1,1);
			this.Bis_DateTime = new DateTime(2000,1,1);
			this.NummerAlterskasse = "Test";
		}
	}
}
