/*
 * Holds one supply sum for a net-income analysis and carries it through XML and DataContract
 * serialization in the BiPRO analyse namespace. One nullable DateTime backs three views of the net
 * calculation date: the raw value, an ISO string that the serializers read and write, and a German
 * dd.MM.yyyy string for input and display. The three amount properties and the product ID list run
 * a BT_ST_Betrag or BT_ST_ID check when a new non-null value is set. The constructor that takes
 * true calls Initialize after the base constructor, and Initialize fills every field with fixed
 * values through the checking setters.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using System.Text.RegularExpressions;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Analyse {
	/// <summary>
	/// Bipro-Datentyp BT_VersorgungsSumme
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "VersorgungsSumme",
				Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_VersorgungsSumme : BT_Versorgungsbaustein {
	
		/// <summary>
		/// Single store behind NettoBerechnungsTermin_DateTime, NettoBerechnungsTermin and
		/// NettoBerechnungsTermin_Datum, so setting any one of them changes what the other two
		/// return.
		/// </summary>
		[XmlIgnore]
		private DateTime? m_NettoBerechnungsTermin_DateTime;
		
		[XmlIgnore]
		private decimal? m_NettoWert;
		
		[XmlIgnore]
		private BT_Nettoeinkommen m_NettoBerechnungsDaten;
		
		[XmlIgnore]
		private BT_List<string> m_ProduktID;
		
		[XmlIgnore]
		private decimal? m_GewichteterNettoWertHeute;
		
		[XmlIgnore]
		private decimal? m_GewichteterNettoWertRentenBeginn;

		/// <summary>
		/// Defaultkonstruktor.
		/// </summary>
		public BT_VersorgungsSumme(): base() {}

		/// <summary>
		/// Konstruktor mit optionaler Initialisierung.
		/// </summary>
		public BT_VersorgungsSumme(bool _initFlag) : base(_initFlag)  {
			
			// Runs only after the base constructor has finished, so Initialize sees a fully built
			// base object.
			if (_initFlag)
				Initialize();
			
		}

		[XmlIgnore]
		public DateTime? NettoBerechnungsTermin_DateTime {
			set { m_NettoBerechnungsTermin_DateTime = value;}
			get { return m_NettoBerechnungsTermin_DateTime;}
		}
		
		[DataMember]
		[XmlElement("NettoBerechnungsTermin",
					IsNullable=false,
					Namespace="http://www.bipro.net/namespace/analyse")]
		public string NettoBerechnungsTermin {
			set { 
				// A null value is ignored rather than clearing the date, so the stored date can
				// only be cleared through NettoBerechnungsTermin_DateTime.
				if (value != null) { 	
				
					// The string must pass the BT_ST_Datum check before parsing; that check's own
					// exception is thrown, while a string that passes it but fails TryParse (which
					// uses the current culture) gets the generic wrong-date-format message.
					if (!BT_ST_Datum.IsValid(value, out BT_Exception ex))
						throw ex;
					DateTime nettoBerechnungsTermin_DateTime = new DateTime();
					if (DateTime.TryParse(value, out nettoBerechnungsTermin_DateTime)) {
						m_NettoBerechnungsTermin_DateTime = nettoBerechnungsTermin_DateTime;	
					}
					else
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
								null,
                                Resources.FalschesDatumsFormat));
				}
			}
			get {
				if (m_NettoBerechnungsTermin_DateTime != null) {
					// Serialized form: a stored date of 1 January 2000 is written as "2000-01-01".
					return ((DateTime ) m_NettoBerechnungsTermin_DateTime).ToString("yyyy-MM-dd");       
				}
				return null;
			}
		}
		
		[XmlIgnore]
		public string NettoBerechnungsTermin_Datum {
			set {
				// The dots in the pattern match any character and the pattern is not anchored, so
				// a text such as "01-02-2000" or one that only contains a date also matches; the
				// de-DE parse then decides whether the value is accepted.
				Regex rx = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
        		// Null or non-matching input is silently ignored and keeps the old date; only
        		// input that matches but cannot be parsed as a German date throws.
        		if (value != null && rx.IsMatch(value)) {
					DateTime nettoBerechnungsTermin_DateTime = new DateTime();
					if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out nettoBerechnungsTermin_DateTime)) {
						m_NettoBerechnungsTermin_DateTime = nettoBerechnungsTermin_DateTime;
					}
					else
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
								null,
                                Resources.FalschesDatumsFormat));
     			}
			}
			get {
				if (m_NettoBerechnungsTermin_DateTime != null) {
					// Display form: a stored date of 1 January 2000 is returned as "01.01.2000".
					return ((DateTime ) m_NettoBerechnungsTermin_DateTime).ToString("dd.MM.yyyy");       
				}
				return null;
			}
		}

		[DataMember]
		[XmlElement("NettoWert",
					IsNullable=true,
					Namespace="http://www.bipro.net/namespace/analyse")]
		[BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
		public decimal? NettoWert {
			set { 
				// The check runs only for a non-null value that differs from the stored one, so
				// null clears the amount without a check and setting the same value again skips
				// it.
				if (m_NettoWert != value && (value != null)) {
				
					if (!BT_ST_Betrag.IsValid((decimal ) value, out BT_Exception ex))
						throw ex;
						
				}
				m_NettoWert = value;
			}
			get { return m_NettoWert;}
		}
		
		[DataMember]
		[XmlElement("NettoBerechnungsDaten",
					IsNullable=false,
					Namespace="http://www.bipro.net/namespace/analyse")]
		public BT_Nettoeinkommen NettoBerechnungsDaten {
			set { m_NettoBerechnungsDaten = value;}
			get { return m_NettoBerechnungsDaten;}
		}
		
		[DataMember]
		[XmlElement("ProduktID",
					IsNullable=false,
					Namespace="http://www.bipro.net/namespace/analyse")]
		[BT_ValidAttribute(MinLaenge="1")]
		public BT_List<string> ProduktID {
			set { 
				// Reference comparison: the same list instance is not checked again. Every element
				// is checked in order, and the first invalid ID throws before the assignment, so
				// the stored list stays as it was.
				if (m_ProduktID != value && (value != null)) {
				
					for(int cnt=0; cnt<value.Count; cnt++) {
						if (!BT_ST_ID.IsValid(value[cnt], out BT_Exception ex))
							throw ex;
					}
						
				}
				m_ProduktID = value;
			}
			get {
				// Created on first read, so callers and the XML serializer always get a list to
				// add to, never null.
				if (m_ProduktID == null) {
					m_ProduktID = new BT_List<string>();
				}
				return m_ProduktID;
			}
		}
		
		[DataMember]
		[XmlElement("GewichteterNettoWertHeute",
					IsNullable=true,
					Namespace="http://www.bipro.net/namespace/analyse")]
		[BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
		public decimal? GewichteterNettoWertHeute {
			set { 
				if (m_GewichteterNettoWertHeute != value && (value != null)) {
				
					if (!BT_ST_Betrag.IsValid((decimal ) value, out BT_Exception ex))
						throw ex;
						
				}
				m_GewichteterNettoWertHeute = value;
			}
			get { return m_GewichteterNettoWertHeute;}
		}
		
		[DataMember]
		[XmlElement("GewichteterNettoWertRentenBeginn",
					IsNullable=true,
					Namespace="http://www.bipro.net/namespace/analyse")]
		[BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
		public decimal? GewichteterNettoWertRentenBeginn {
			set { 
				if (m_GewichteterNettoWertRentenBeginn != value && (value != null)) {
				
					if (!BT_ST_Betrag.IsValid((decimal ) value, out BT_Exception ex))
						throw ex;
						
				}
				m_GewichteterNettoWertRentenBeginn = value;
			}
			get { return m_GewichteterNettoWertRentenBeginn;}
		}
		
		/// <summary>
		/// Initialisierungsmethode
		/// </summary>
		public override void Initialize() {
			
			// Values go through the property setters, so the amount and ID checks run here as
			// well.
			NettoWert = (decimal ) 1.99 ;
			NettoBerechnungsTermin_DateTime = new DateTime(2000,1,1) ;
			// The list is replaced before the single entry is added, so no earlier IDs remain.
			ProduktID = new BT_List<string>();
			ProduktID.Add("Test");
			GewichteterNettoWertHeute = (decimal ) 1.99 ;
			GewichteterNettoWertRentenBeginn = (decimal ) 1.99 ;
			// Built with the init flag, so the nested object is also filled.
			NettoBerechnungsDaten = new BT_Nettoeinkommen(true);
		}
	}
}
