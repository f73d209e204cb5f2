/*
 * Holds extra person data for a partner: nationality text, insurance and tax numbers, a function
 * text, an age, a guardianship flag, a work permit end date and four nested insurance objects.
 * Each text setter validates a changed, non-null value through its matching BT_ST_ type and throws
 * the BT_Exception that type returns, so an invalid value never reaches the field. The work permit
 * date lives in one nullable DateTime field that three properties share: one raw, one in ISO text
 * for XML and data contracts, one in German day-month-year text. The flag constructor fills every
 * field through Initialize.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Vertrag;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.DM.Zendelio.Partner
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "PersonErweiterung", Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
	public class BT_PersonErweiterung : BT_PartnerErweiterung
	{
		/// <summary>
		/// The private fields are marked XmlIgnore, so XML and data contract serialization go
		/// through the public properties below.
		/// </summary>
		[XmlIgnore]
		private String m_SonstigeStaatsangehoerigkeit;
		[XmlIgnore]
		private String m_Sozialversicherungsnummer;
		[XmlIgnore]
		private String m_Steuernummer;
		[XmlIgnore]
		private BT_PrivateKrankenversicherung m_PrivateKrankenversicherung;
		[XmlIgnore]
		private BT_PrivatePflegeversicherung m_PrivatePflegeversicherung;
		[XmlIgnore]
		private BT_FreieHeilfuersorge m_FreieHeilfuersorge;
		[XmlIgnore]
		private BT_PrivatePflegepflichtversicherung m_PrivatePflegepflichtversicherung;
		[XmlIgnore]
		private String m_Funktion;
		[XmlIgnore]
		private DateTime? m_ArbeitsgenehmigungGueltigBis_DateTime = null;
		[XmlIgnore]
		private int? m_Alter;
		[XmlIgnore]
		private Nullable<bool> m_GesetzlichBetreut;
		
		
		public BT_PersonErweiterung() : base() {}
		
		/// <summary>
		/// With true, the base constructor runs first and Initialize then sets every field. With
		/// false, as with the parameterless constructor, this class's fields stay null.
		/// </summary>
		public BT_PersonErweiterung(bool _initFlag)
			: base(_initFlag)
		{
		if (_initFlag)
		{
		Initialize();
		}
		}
		
		[DataMember]
		[XmlElement(ElementName = "SonstigeStaatsangehoerigkeit", IsNullable=false, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		[BT_Valid(MinLaenge="0", MaxLaenge="60")]
		public String SonstigeStaatsangehoerigkeit
		{
			get {return this.m_SonstigeStaatsangehoerigkeit;}
    		set {
    			// The setter compares first, so setting the current value again skips validation;
    			// null is stored without any check, which clears the text.
    			if (!(this.m_SonstigeStaatsangehoerigkeit == value))
    			{
    				if (value!=null)
    				{
    					BT_Exception loc_Exc1;
					// On failure the validator hands back the exception to throw, and the field
					// keeps its old value.
					if (!BT_ST_Text060.IsValid(value, out loc_Exc1))
					{
						throw loc_Exc1;
					}
    				}
	    			this.m_SonstigeStaatsangehoerigkeit = value;
	    		}
    		}
		}
		
		[DataMember]
		[XmlElement(ElementName = "Sozialversicherungsnummer", IsNullable=false, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		[BT_Valid(MinLaenge="0", MaxLaenge="17")]
		public String Sozialversicherungsnummer
		{
			get {return this.m_Sozialversicherungsnummer;}
    		set {
    			if (!(this.m_Sozialversicherungsnummer == value))
    			{
    				if (value!=null)
    				{
    					BT_Exception loc_Exc1;
					if (!BT_ST_Text017.IsValid(value, out loc_Exc1))
					{
						throw loc_Exc1;
					}
    				}
	    			this.m_Sozialversicherungsnummer = value;
	    		}
    		}
		}
		
		[DataMember]
		[XmlElement(ElementName = "Steuernummer", IsNullable=false, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		[BT_Valid(MinLaenge="0", MaxLaenge="17")]
		public String Steuernummer
		{
			get {return this.m_Steuernummer;}
    		set {
    			if (!(this.m_Steuernummer == value))
    			{
    				if (value!=null)
    				{
    					BT_Exception loc_Exc1;
					// Unlike the other text properties, the tax number is checked by its own
					// BT_ST_Steuernummer type rather than a plain text-length type.
					if (!BT_ST_Steuernummer.IsValid(value, out loc_Exc1))
					{
						throw loc_Exc1;
					}
    				}
	    			this.m_Steuernummer = value;
	    		}
    		}
		}
		
		[DataMember]
		[XmlElement(ElementName = "PrivateKrankenversicherung", IsNullable=false, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		[BT_NichtOeffentlich]
		public BT_PrivateKrankenversicherung PrivateKrankenversicherung
		{
			get {return this.m_PrivateKrankenversicherung;}
    		set {
    			// No validation runs for the nested objects; the field is replaced only when the
    			// new value differs from the current one.
    			if (!(this.m_PrivateKrankenversicherung == value))
    			{
	    			this.m_PrivateKrankenversicherung = value;
	    		}
    		}
		}
		
		[DataMember]
		[XmlElement(ElementName = "PrivatePflegeversicherung", IsNullable=false, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		[BT_NichtOeffentlich]
		public BT_PrivatePflegeversicherung PrivatePflegeversicherung
		{
			get {return this.m_PrivatePflegeversicherung;}
    		set {
    			if (!(this.m_PrivatePflegeversicherung == value))
    			{
	    			this.m_PrivatePflegeversicherung = value;
	    		}
    		}
		}
		
		[DataMember]
		[XmlElement(ElementName = "FreieHeilfuersorge", IsNullable=false, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		[BT_NichtOeffentlich]
		public BT_FreieHeilfuersorge FreieHeilfuersorge
		{
			get {return this.m_FreieHeilfuersorge;}
    		set {
    			if (!(this.m_FreieHeilfuersorge == value))
    			{
	    			this.m_FreieHeilfuersorge = value;
	    		}
    		}
		}
		
		[DataMember]
		[XmlElement(ElementName = "PrivatePflegepflichtversicherung", IsNullable=false, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		[BT_NichtOeffentlich]
		public BT_PrivatePflegepflichtversicherung PrivatePflegepflichtversicherung
		{
			get {return this.m_PrivatePflegepflichtversicherung;}
    		set {
    			if (!(this.m_PrivatePflegepflichtversicherung == value))
    			{
	    			this.m_PrivatePflegepflichtversicherung = value;
	    		}
    		}
		}
		
		[DataMember]
		[XmlElement(ElementName = "Funktion", IsNullable=false, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		[BT_Valid(MinLaenge="0", MaxLaenge="30")]
		public String Funktion
		{
			get {return this.m_Funktion;}
    		set {
    			if (!(this.m_Funktion == value))
    			{
    				if (value!=null)
    				{
    					BT_Exception loc_Exc1;
					if (!BT_ST_Text030.IsValid(value, out loc_Exc1))
					{
						throw loc_Exc1;
					}
    				}
	    			this.m_Funktion = value;
	    		}
    		}
		}
		
		/// <summary>
		/// This gives raw access for code, and writes here skip all format checks. Assigning null
		/// here is the way to clear the date, because both text setters ignore null.
		/// </summary>
		[XmlIgnore]
		public DateTime? ArbeitsgenehmigungGueltigBis_DateTime
		{
			get{ return m_ArbeitsgenehmigungGueltigBis_DateTime;}
			set{ m_ArbeitsgenehmigungGueltigBis_DateTime = value;}
		}
		
		[DataMember]
		[XmlElement(ElementName = "ArbeitsgenehmigungGueltigBis", IsNullable=false, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		public String ArbeitsgenehmigungGueltigBis
		{
			// The date serializes as ISO text, so 1 January 2000 becomes "2000-01-01". With no
			// date the getter returns null, and XmlSerializer omits the element because IsNullable
			// is false.
			get { return m_ArbeitsgenehmigungGueltigBis_DateTime.HasValue ? m_ArbeitsgenehmigungGueltigBis_DateTime.Value.ToString("yyyy-MM-dd") : null; }
			set {
				// A null value from the serializer leaves the stored date as it is; it does not
				// clear it.
				if (value != null)
				{
					BT_Exception loc_Exc = null;
					if (!BT_ST_Datum.IsValid(value, out loc_Exc))
					{
						throw loc_Exc;
					}
					DateTime loc_tempDate;
					// Once BT_ST_Datum accepts the text, it is parsed with the current culture;
					// only a parse failure reaches the FalschesDatumsFormat error.
					if (DateTime.TryParse(value, out loc_tempDate))
					{
						m_ArbeitsgenehmigungGueltigBis_DateTime = loc_tempDate;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,null, Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		
		[XmlIgnore]
		public String ArbeitsgenehmigungGueltigBis_Datum
		{
			// This is the German display form, so the same date reads "01.01.2000".
			get{ return m_ArbeitsgenehmigungGueltigBis_DateTime.HasValue ? m_ArbeitsgenehmigungGueltigBis_DateTime.Value.ToString("dd.MM.yyyy") : null; }
			// If the text does not match the pattern, or is null, it is silently ignored and the
			// old date is kept.
			set { Regex r = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}"); if ((value != null) && r.IsMatch(value)) { DateTime loc_tempDate; if (DateTime.TryParse (value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out loc_tempDate)) { m_ArbeitsgenehmigungGueltigBis_DateTime = loc_tempDate; } else { throw new BT_Exception (BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung (BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat)); } } }
		}
		
		/// <summary>
		/// IsNullable is true, so a missing age is written as an explicit nil element rather than
		/// left out.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "Alter", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		public int? Alter
		{
			get {return this.m_Alter;}
    		set {
    			if (!(this.m_Alter == value))
    			{
	    			this.m_Alter = value;
	    		}
    		}
		}
		
		[DataMember]
		[XmlElement(ElementName = "GesetzlichBetreut", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-partner")]
		public Nullable<bool> GesetzlichBetreut
		{
			get {return this.m_GesetzlichBetreut;}
    		set {
    			if (!(this.m_GesetzlichBetreut == value))
    			{
	    			this.m_GesetzlichBetreut = value;
	    		}
    		}
		}
		
		public override void Initialize()
		{
			// The base fields are set first, then this class's own values.
			base.Initialize();
			//Basisfelder
			this.SonstigeStaatsangehoerigkeit = "Test";
			// These values go through the validating setters, so each must pass its BT_ST_ check
			// or Initialize throws.
			this.Sozialversicherungsnummer = "Test";
			this.Steuernummer = "Test";
			this.Funktion = "Test";
			// The date is set through the raw property, which skips the date checks.
			this.ArbeitsgenehmigungGueltigBis_DateTime = new DateTime(2000,1,1);
			this.Alter = 1;
			this.GesetzlichBetreut = false;
			
			//Basisklassen
			this.PrivatePflegeversicherung = new BT_PrivatePflegeversicherung(true);
			// Each nested object is built with true, so its own Initialize fills it as well.
			this.PrivateKrankenversicherung = new BT_PrivateKrankenversicherung(true);
			this.PrivatePflegepflichtversicherung = new BT_PrivatePflegepflichtversicherung(true);
			this.FreieHeilfuersorge = new BT_FreieHeilfuersorge(true);
		}
	}
}
