/*
 * Carries a status for XML and data-contract serialization: process ID, timestamp, end of
 * validity, a Schwebe flag and a list of messages. Each date is stored once as a nullable DateTime
 * and exposed three ways: the DateTime itself, a year-first string that is the serialized form,
 * and a day-first German string that is never serialized. Strings set on the serialized form are
 * validated and parsed, and failures raise BT_Exception.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Globalization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Allgemein {
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Status", Namespace = "http://www.bipro.net/namespace/allgemein")]
	public class BT_Status : BT_Objekt {

		[XmlIgnore]
		private string m_ProzessID = null;
		[DataMember(Name = "ProzessID")]
		[XmlElement(ElementName = "ProzessID", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
		public string ProzessID {
			get {
				return m_ProzessID;
			}
			set {
				// Checks only a changed, non-null value; null is stored without validation.
				if ((m_ProzessID != value) && (value != null)) {
					BT_Exception outEx;
					if (!Datentypen.BT_ST_ProzessID.IsValid(value, out outEx)) {
						throw outEx;
					}
				}
				m_ProzessID = value;
			}
		}
		/// <summary>
		/// Shared store for Zeitstempel, Zeitstempel_DateTime and Zeitstempel_Datum; only the
		/// string form reaches the XML.
		/// </summary>
		[XmlIgnore]
		private DateTime? m_Zeitstempel_DateTime = null;
		[XmlIgnore]
		public DateTime? Zeitstempel_DateTime {
			get {
				return m_Zeitstempel_DateTime;
			}
			set {
				m_Zeitstempel_DateTime = value;
			}
		}
		[DataMember(Name = "Zeitstempel")]
		[XmlElement(ElementName = "Zeitstempel", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public string Zeitstempel {
			get {
				if (m_Zeitstempel_DateTime == null)
					return null;
				DateTime value = (DateTime)m_Zeitstempel_DateTime;
				// Year first, with a literal T and seconds precision; fractions of a second and
				// any time-zone information are dropped on output.
				return value.ToString("yyyy-MM-ddTHH:mm:ss");
			}
			set {
				// Null is ignored, so it never clears a stored date; the string must pass the
				// Zeitstempel validator before it is parsed.
				if (value != null) {
					BT_Exception outEx;
					if (!Datentypen.BT_ST_Zeitstempel.IsValid(value, out outEx)) {
						throw outEx;
					}
					DateTime date = new DateTime();
					// Parsing uses the current culture; a string that passes the validator but
					// does not parse raises the wrong-format message.
					if (DateTime.TryParse(value, out date)) {
						m_Zeitstempel_DateTime = date;
					}
					else {
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumZeitFormat));
					}
				}
			}
		}
		/// <summary>
		/// Funktion zum Lesen oder Schreiben einer Datums-Uhrzeit-Eigenschaft im angegebenen Pattern
		/// </summary>
		[XmlIgnore]
		public string Zeitstempel_Datum {
			get {
				if (m_Zeitstempel_DateTime == null)
					return null;
				DateTime value = (DateTime)m_Zeitstempel_DateTime;
				// Day first with dots, then T and the time; this form is not serialized.
				return value.ToString("dd.MM.yyyy" + "T" + "HH:mm:ss");
			}
			set {
				// The dots in the pattern match any character and nothing is anchored, so the
				// pattern only needs to occur somewhere in the value.
				Regex r = new Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
				// A null value or one that fails the pattern is ignored without an error and the
				// stored date stays unchanged.
				if (value != null && r.IsMatch(value)) {
					DateTime date = new DateTime();
					// Parsed with the German culture, which reads the leading number as the day.
					if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out date)) {
						m_Zeitstempel_DateTime = date;
					}
					else {
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumZeitFormat));
					}
				}
			}
		}

		[XmlIgnore]
		private Datentypen.BT_ST_Status? m_StatusID = null;
		[DataMember(Name = "StatusID")]
		[XmlElement(ElementName = "StatusID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public Datentypen.BT_ST_Status? StatusID {
			get {
				return m_StatusID;
			}
			set {
				m_StatusID = value;
			}
		}
		[XmlIgnore]
		private DateTime? m_Gueltigkeitsende_DateTime = null;
		[XmlIgnore]
		public DateTime? Gueltigkeitsende_DateTime {
			get {
				return m_Gueltigkeitsende_DateTime;
			}
			set {
				m_Gueltigkeitsende_DateTime = value;
			}
		}
		/// <summary>
		/// Same rules as Zeitstempel: validator first, then a current-culture parse, and null
		/// leaves the stored end date untouched.
		/// </summary>
		[DataMember(Name = "Gueltigkeitsende")]
		[XmlElement(ElementName = "Gueltigkeitsende", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public string Gueltigkeitsende {
			get {
				if (m_Gueltigkeitsende_DateTime == null)
					return null;
				DateTime value = (DateTime)m_Gueltigkeitsende_DateTime;
				return value.ToString("yyyy-MM-ddTHH:mm:ss");
			}
			set {
				if (value != null) {
					BT_Exception outEx;
					if (!Datentypen.BT_ST_Zeitstempel.IsValid(value, out outEx)) {
						throw outEx;
					}
					DateTime date = new DateTime();
					if (DateTime.TryParse(value, out date)) {
						m_Gueltigkeitsende_DateTime = date;
					}
					else {
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumZeitFormat));
					}
				}
			}
		}
		/// <summary>
		/// Funktion zum Lesen oder Schreiben einer Datums-Uhrzeit-Eigenschaft im angegebenen Pattern
		/// </summary>
		[XmlIgnore]
		public string Gueltigkeitsende_Datum {
			get {
				if (m_Gueltigkeitsende_DateTime == null)
					return null;
				DateTime value = (DateTime)m_Gueltigkeitsende_DateTime;
				return value.ToString("dd.MM.yyyy" + "T" + "HH:mm:ss");
			}
			set {
				// Same unanchored match and German parse as Zeitstempel_Datum, but writing to the
				// end-of-validity date.
				Regex r = new Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
				if (value != null && r.IsMatch(value)) {
					DateTime date = new DateTime();
					if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out date)) {
						m_Gueltigkeitsende_DateTime = date;
					}
					else {
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumZeitFormat));
					}
				}
			}
		}

		[XmlIgnore]
		private bool? m_Schwebe = null;
		/// <summary>
		/// A null value is serialized as an element marked xsi:nil instead of being left out.
		/// </summary>
		[DataMember(Name = "Schwebe")]
		[XmlElement(ElementName = "Schwebe", IsNullable = true, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public bool? Schwebe {
			get {
				return m_Schwebe;
			}
			set {
				m_Schwebe = value;
			}
		}
		[XmlIgnore]
		private BT_List<IBT_Meldung> m_Meldung = null;
		[DataMember(Name = "Meldung")]
		[XmlElement(ElementName = "Meldung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public BT_List<IBT_Meldung> Meldung {
			get {
				// Created on first read, so the getter never returns null, even after null was
				// assigned; the list is then empty.
				if (m_Meldung == null) {
					m_Meldung = new BT_List<IBT_Meldung>();
				}
				return m_Meldung;
			}
			set {
				m_Meldung = value;
			}
		}

		public BT_Status() {
		}

		/// <summary>
		/// Initialisierung mit "true"
		/// </summary>
		public BT_Status(bool _initFlag) : base(_initFlag) {
			if (_initFlag) {
				Initialize();
			}
		}

		/// <summary>
		/// Feldinhalte mit Defaultwerten initialisieren, alle Pflicht-Strings und Pflicht-SYRIVO-Struct-Elemente werden beschrieben
		/// </summary>
		public override void Initialize() {
			// ProzessID goes through its validator. Both dates are set directly, bypassing the
			// string checks, and take the local time at the moment of the call.
			ProzessID = "Test";
			Zeitstempel_DateTime = DateTime.Now;
			Gueltigkeitsende_DateTime = DateTime.Now;
			Schwebe = false;
		}
	}
}
