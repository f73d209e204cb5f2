/*
 * Holds a vehicle record's build year, first registration date, odometer reading, reading date and
 * flags, on top of BT_Fahrzeug, for XML and data-contract serialization. Each of the two dates
 * lives in one nullable DateTime field that three properties share: a raw DateTime view, a
 * yyyy-MM-dd string that is the only form serialized, and a dd.MM.yyyy string for the client that
 * is parsed with de-DE. The setters for the year and for the serialized date strings run checks
 * from Bipro.Datentypen and throw the BT_Exception those checks report. Initialize fills all seven
 * properties with fixed starting values, including a newly initialized BT_PKWNutzung.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Linq.Expressions;
// Benötigt Global
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
	[Serializable]
	[DataContract()]
	[XmlType(TypeName = "PKW", Namespace = "http://www.bipro.net/namespace/fahrzeug")]
	public class BT_PKW : BT_Fahrzeug
	{

		#region Attribute
		[XmlIgnore()]
		private int? m_Baujahr;

		[XmlIgnore()]
		private DateTime? m_ErsteZulassungAufDenVNOderHalter_DateTime;

		[XmlIgnore()]
		private int? m_Kilometerstand;

		[XmlIgnore()]
		private DateTime? m_KilometerstandDatum_DateTime;

		[XmlIgnore()]
		private bool? m_Reimport;

		[XmlIgnore()]
		private bool? m_ManuelleTypklasse;

		[XmlIgnore()]
		private BT_PKWNutzung m_PKWNutzung;

		#endregion
		#region Konstruktoren


		
		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to create instances while
		/// reading XML.
		/// </summary>
		public BT_PKW()
			: base()
		{
		
		}
		
		public BT_PKW(bool _initFlag) : base(_initFlag)
		{
			// The base constructor runs first with the same flag, and only then does this override
			// of Initialize run. With false, this constructor adds no setup of its own.
			if (_initFlag)
				this.Initialize();
		}
		#endregion
		#region Operatoren


		#endregion
		#region Methoden



		#endregion
		#region Properties 
		[DataMember]
		[XmlElement(ElementName = "Baujahr", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")] 
		[BT_Valid(MaxWert = "9999")] 
		public int? Baujahr 
		{
			get 
			{
				return this.m_Baujahr;
			}
			set 
			{
				// The check runs only when the value changes, so assigning the year that is
				// already stored skips it. Null is always accepted without a check.
				if ( this.m_Baujahr != value ) 
				{
					if (value.HasValue)
					{
						BT_Exception l_Fehler;
						
						// BT_ST_Jahr.IsValid reports a failure through its out parameter. The
						// setter throws that exception before the assignment below, so the old
						// year stays in place.
						if (!Bipro.Datentypen.BT_ST_Jahr.IsValid(value, out l_Fehler))
							throw l_Fehler;
					}
				}
				this.m_Baujahr = value;
			}
		}
		/// <summary>
		/// SYRIVO-Property als DateTime
		/// </summary>
		[XmlIgnore()]
		public DateTime? ErsteZulassungAufDenVNOderHalter_DateTime 
		{
			get 
			{
				return this.m_ErsteZulassungAufDenVNOderHalter_DateTime;
			}
			set 
			{
				this.m_ErsteZulassungAufDenVNOderHalter_DateTime = value;
			}
		}
		/// <summary>
		/// SYRIVO-Property für die Serialisierung/Deserialisierung
		/// </summary>
		/// <remarks>
		/// SYRIVO-Property
		/// </remarks>
		[DataMember()]
		[XmlElement(ElementName = "ErsteZulassungAufDenVNOderHalter", IsNullable = false, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		public string ErsteZulassungAufDenVNOderHalter
		{
			get
			{
				// Returns null when no date is stored, and with IsNullable = false the serializer
				// then leaves the element out. Example: a stored 1 Jan 2000 becomes "2000-01-01".
				if (this.m_ErsteZulassungAufDenVNOderHalter_DateTime.HasValue)
				{
					return this.m_ErsteZulassungAufDenVNOderHalter_DateTime.Value.ToString("yyyy-MM-dd");
				}
				else
					return null;
			}
			set
			{
				// A null input is ignored and leaves the stored date as it was. To clear the date,
				// use ErsteZulassungAufDenVNOderHalter_DateTime.
				if (value != null)
				{
					BT_Exception l_Fehler;
					
					// The string must pass BT_ST_Datum.IsValid before it is parsed, and a rejected
					// string throws the check's own exception.
					if (!Bipro.Datentypen.BT_ST_Datum.IsValid(value, out l_Fehler))
						throw l_Fehler;
					
					DateTime l_Datum;
					l_Datum = new DateTime();
					
					// This overload of DateTime.TryParse uses the current thread culture. A string
					// that passes the type check but still cannot be parsed throws the
					// FalschesDatumsFormat message.
					if (DateTime.TryParse(value, out l_Datum))
						this.m_ErsteZulassungAufDenVNOderHalter_DateTime = l_Datum;
					
					else
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
				}
			}
		}
		/// <summary>
		/// SYRIVO-Property für den Klienten
		/// </summary>
		/// <remarks>
		/// SYRIVO-Property
		///
		/// Eingabe und Ausgabe als dd.MM.yyyy (Deutschland)
		/// </remarks>
		[XmlIgnore()]
		public string ErsteZulassungAufDenVNOderHalter_Datum 
		{
			get 
			{
				if (this.m_ErsteZulassungAufDenVNOderHalter_DateTime.HasValue)
				{
					return this.m_ErsteZulassungAufDenVNOderHalter_DateTime.Value.ToString("dd.MM.yyyy");
				}
				else
					return null;
			}
			set 
			{
				System.Text.RegularExpressions.Regex l_Regex;
				// Inputs that are null or do not match this pattern are ignored without an error,
				// and the stored date stays unchanged.
				l_Regex = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
				
				if (value != null && l_Regex.IsMatch(value))
				{
					DateTime l_Datum;
					l_Datum = new DateTime();
					
					// Parsing with de-DE reads the day before the month, so "31.12.2010" becomes
					// 31 Dec 2010. "31.02.2010" matches the pattern but fails here, so it throws.
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out l_Datum))
						this.m_ErsteZulassungAufDenVNOderHalter_DateTime = l_Datum;
					
					else
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
				}
			}
		}
		[DataMember]
		[XmlElement(ElementName = "Kilometerstand", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")] 
		public int? Kilometerstand 
		{
			get 
			{
				return this.m_Kilometerstand;
			}
			set 
			{
				// No range or type check is made here, so any int, including a negative one, is
				// stored.
				this.m_Kilometerstand = value;
			}
		}
		/// <summary>
		/// SYRIVO-Property als DateTime
		/// </summary>
		[XmlIgnore()]
		public DateTime? KilometerstandDatum_DateTime 
		{
			get 
			{
				return this.m_KilometerstandDatum_DateTime;
			}
			set 
			{
				this.m_KilometerstandDatum_DateTime = value;
			}
		}
		/// <summary>
		/// SYRIVO-Property für die Serialisierung/Deserialisierung
		/// </summary>
		/// <remarks>
		/// SYRIVO-Property
		/// </remarks>
		[DataMember()]
		[XmlElement(ElementName = "KilometerstandDatum", IsNullable = false, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		public string KilometerstandDatum
		{
			// The odometer reading date uses the same three-view scheme as the registration date,
			// backed by m_KilometerstandDatum_DateTime.
			get
			{
				if (this.m_KilometerstandDatum_DateTime.HasValue)
				{
					return this.m_KilometerstandDatum_DateTime.Value.ToString("yyyy-MM-dd");
				}
				else
					return null;
			}
			set
			{
				// Null is ignored rather than clearing the date. Other values must pass
				// BT_ST_Datum.IsValid and then the culture-dependent TryParse.
				if (value != null)
				{
					BT_Exception l_Fehler;
					
					if (!Bipro.Datentypen.BT_ST_Datum.IsValid(value, out l_Fehler))
						throw l_Fehler;
					
					DateTime l_Datum;
					l_Datum = new DateTime();
					
					if (DateTime.TryParse(value, out l_Datum))
						this.m_KilometerstandDatum_DateTime = l_Datum;
					
					else
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
				}
			}
		}
		/// <summary>
		/// SYRIVO-Property für den Klienten
		/// </summary>
		/// <remarks>
		/// SYRIVO-Property
		///
		/// Eingabe und Ausgabe als dd.MM.yyyy (Deutschland)
		/// </remarks>
		[XmlIgnore()]
		public string KilometerstandDatum_Datum 
		{
			get 
			{
				if (this.m_KilometerstandDatum_DateTime.HasValue)
				{
					return this.m_KilometerstandDatum_DateTime.Value.ToString("dd.MM.yyyy");
				}
				else
					return null;
			}
			set 
			{
				System.Text.RegularExpressions.Regex l_Regex;
				l_Regex = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
				
				// Values that are null or do not match the pattern leave the date unchanged. A
				// match that is not a real date, such as "30.02.2021", throws.
				if (value != null && l_Regex.IsMatch(value))
				{
					DateTime l_Datum;
					l_Datum = new DateTime();
					
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out l_Datum))
						this.m_KilometerstandDatum_DateTime = l_Datum;
					
					else
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
				}
			}
		}
		[DataMember]
		[XmlElement(ElementName = "Reimport", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")] 
		public bool? Reimport 
		{
			get 
			{
				return this.m_Reimport;
			}
			set 
			{
				this.m_Reimport = value;
			}
		}
		[DataMember]
		[XmlElement(ElementName = "ManuelleTypklasse", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")] 
		public bool? ManuelleTypklasse 
		{
			get 
			{
				return this.m_ManuelleTypklasse;
			}
			set 
			{
				this.m_ManuelleTypklasse = value;
			}
		}
		/// <summary>
		/// IsNullable = false means a null PKWNutzung is left out of the XML instead of being
		/// written as a nil element.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "PKWNutzung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/fahrzeug")] 
		public BT_PKWNutzung PKWNutzung 
		{
			get 
			{
				return this.m_PKWNutzung;
			}
			set 
			{
				this.m_PKWNutzung = value;
			}
		}

		#endregion
		#region Funktionen
		#endregion

		

		#region Überschriebene Methoden
		/// <summary>
		/// The values are assigned through the properties, so Baujahr = 1 must pass
		/// BT_ST_Jahr.IsValid or it throws. The dates go through the DateTime views, which skip
		/// string validation. This method does not call base.Initialize.
		/// </summary>
		public override void Initialize()
		{
			Baujahr = 1;
			ErsteZulassungAufDenVNOderHalter_DateTime = new DateTime(2000, 1, 1);
			Kilometerstand = 1;
			KilometerstandDatum_DateTime = new DateTime(2000, 1, 1);
			Reimport = false;
			ManuelleTypklasse = false;
			// Replaces any existing usage object with a new one whose own Initialize has set both
			// of its flags to false.
			PKWNutzung = new BT_PKWNutzung(true);
		}
		#endregion

		#region INotifyPropertyChanged

		#endregion
	
	}
}
