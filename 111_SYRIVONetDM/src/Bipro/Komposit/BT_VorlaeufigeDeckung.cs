/*
 * Carries a provisional cover record: its kind, start, kind of expiry, expiry and line of
 * business. Each date is held once as a nullable DateTime and exposed three ways. There is the raw
 * DateTime for code, an ISO-style string (Beginn, Ablauf) that is the only form with DataMember
 * and an XmlElement, and a German day-first string for entry. All three views read and write the
 * same field, so setting one changes the others.
 */
using System;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Schnittstelle;
using System.Text.RegularExpressions;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
namespace SYRIVO.Net.DM.Bipro.Komposit {
	[System.Serializable]
	[DataContract,XmlType(TypeName="VorlaeufigeDeckung",Namespace="http://www.bipro.net/namespace/komposit")]
	public class BT_VorlaeufigeDeckung:BT_ZusaetzlicheAntragsdaten {
		#region Membervariablen
		/// <summary>Vorläufige Deckungszusage</summary>
		[XmlIgnore]
		private Nullable<BT_ST_VorlaeufigeDeckung> m_ArtID;
		/// <summary>Beginn der Vorläufigen Deckung als Datum und Zeit</summary>
		[XmlIgnore]
		private Nullable<DateTime> m_Beginn_DateTime;
		/// <summary>Art des Ablaufs einer Vorläufigen Deckungszusage.</summary>
		[XmlIgnore]
		private Nullable<BT_ST_ArtDerVorlaeufigenDeckung> m_Ablaufart;
		/// <summary>Ablauf der Vorläufigen Deckung als Datum und Zeit</summary>
		[XmlIgnore]
		private Nullable<DateTime> m_Ablauf_DateTime;
		/// <summary>Enumeration BT_ST_Sparte</summary>
		[XmlIgnore]
		private Nullable<BT_ST_Sparte> m_Sparte;
		#endregion
		/// <summary>Konstruktor</summary>
		public BT_VorlaeufigeDeckung() {
		}
		/// <summary>
		/// The base constructor runs first. With the flag set, both dates become 2000-01-01 00:00
		/// and the other fields stay null.
		/// </summary>
		public BT_VorlaeufigeDeckung(bool _initFlag)
			: base(_initFlag) {
			if(_initFlag)
			{
				Initialize();
			}
		}
		[DataMember]
		[XmlElement(ElementName="ArtID",IsNullable=true,Namespace="http://www.bipro.net/namespace/komposit")]
		public Nullable<BT_ST_VorlaeufigeDeckung> ArtID { get { return m_ArtID; } set { m_ArtID=value; } }
		/// <summary>
		/// Not serialized itself; the start date reaches XML and data contracts only through
		/// Beginn.
		/// </summary>
		[XmlIgnore]
		public Nullable<DateTime> Beginn_DateTime { get { return m_Beginn_DateTime; } set { m_Beginn_DateTime=value; } }
		/// <summary>
		/// The getter keeps minute precision, so 2000-01-01 00:00 becomes "2000-01-01T00:00" and
		/// seconds are dropped. With no date it returns null, and IsNullable=false then makes
		/// XmlSerializer omit the element.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="Beginn",IsNullable=false,Namespace="http://www.bipro.net/namespace/komposit")]
		public string Beginn { get {
					if(m_Beginn_DateTime.HasValue) {
						DateTime _dummyDateTime=m_Beginn_DateTime.Value;
						if(true)
							return m_Beginn_DateTime.Value.ToString("yyyy-MM-ddTHH:mm");
					} 
					return null;
				} 
				// Assigning null leaves the stored date unchanged rather than clearing it;
				// clearing goes through Beginn_DateTime.
				set { if(value!=null) {
						BT_Exception _bt_exception_;
						// There are two gates. The BT_ST_DatumZeit check throws its own exception
						// first, then DateTime.TryParse runs under the current culture. Text that
						// passes the check but does not parse throws the FalschesDatumZeitFormat
						// message.
						if(!BT_ST_DatumZeit.IsValid(value,out _bt_exception_))
						  throw _bt_exception_;
						DateTime _var;
						if(DateTime.TryParse(value,out _var)) {
						  m_Beginn_DateTime=_var;
						  return;
						}
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,null,SYRIVO.Net.DM.Properties.Resources.FalschesDatumZeitFormat));
					} 
	}
			}
		/// <summary>
		/// The getter renders the day-first form with time, e.g. "01.01.2000T00:00".
		/// </summary>
		[XmlIgnore]
		public string Beginn_Datum { get {
					if(m_Beginn_DateTime.HasValue) {
						DateTime _dummyDateTime=m_Beginn_DateTime.Value;
						if(true)
							return m_Beginn_DateTime.Value.ToString("dd.MM.yyyyTHH:mm");
					} 
					return null;
				} 
				// Input not matching the dd.mm.yyyy pattern is ignored without error and the
				// stored value stays. A null value is ignored as well.
				set { Regex _regex=new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
					// The pattern is unanchored, so a date-like run anywhere in the text is enough
					// to reach the de-DE parse. A matching text that still does not parse throws
					// FalschesDatumZeitFormat.
					if(value != null && _regex.IsMatch(value)) {
					  DateTime _var;
					  if(DateTime.TryParse(value,System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out _var)) {
						m_Beginn_DateTime=_var;
						return;
					  }
					  throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,null,SYRIVO.Net.DM.Properties.Resources.FalschesDatumZeitFormat));
					}
				}
			}
		[DataMember]
		[XmlElement(ElementName="Ablaufart",IsNullable=true,Namespace="http://www.bipro.net/namespace/komposit")]
		public Nullable<BT_ST_ArtDerVorlaeufigenDeckung> Ablaufart { get { return m_Ablaufart; } set { m_Ablaufart=value; } }
		[XmlIgnore]
		public Nullable<DateTime> Ablauf_DateTime { get { return m_Ablauf_DateTime; } set { m_Ablauf_DateTime=value; } }
		/// <summary>
		/// Mirrors Beginn for the expiry: minute precision, null when unset and then omitted from
		/// XML, and a null assignment keeps the old value.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="Ablauf",IsNullable=false,Namespace="http://www.bipro.net/namespace/komposit")]
		public string Ablauf { get {
					if(m_Ablauf_DateTime.HasValue) {
						DateTime _dummyDateTime=m_Ablauf_DateTime.Value;
						if(true)
							return m_Ablauf_DateTime.Value.ToString("yyyy-MM-ddTHH:mm");
					} 
					return null;
				} 
				set { if(value!=null) {
						BT_Exception _bt_exception_;
						// Same two gates as Beginn: the BT_ST_DatumZeit check, then a
						// current-culture parse whose failure throws FalschesDatumZeitFormat.
						if(!BT_ST_DatumZeit.IsValid(value,out _bt_exception_))
						  throw _bt_exception_;
						DateTime _var;
						if(DateTime.TryParse(value,out _var)) {
						  m_Ablauf_DateTime=_var;
						  return;
						}
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,null,SYRIVO.Net.DM.Properties.Resources.FalschesDatumZeitFormat));
					} 
	}
			}
		/// <summary>
		/// Day-first view of the expiry, read and written exactly like Beginn_Datum.
		/// </summary>
		[XmlIgnore]
		public string Ablauf_Datum { get {
					if(m_Ablauf_DateTime.HasValue) {
						DateTime _dummyDateTime=m_Ablauf_DateTime.Value;
						if(true)
							return m_Ablauf_DateTime.Value.ToString("dd.MM.yyyyTHH:mm");
					} 
					return null;
				} 
				// Non-matching text and null are ignored.
				set { Regex _regex=new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
					// Same unanchored test and de-DE parse as Beginn_Datum. Only a matching text
					// that then fails to parse raises an error.
					if(value != null && _regex.IsMatch(value)) {
					  DateTime _var;
					  if(DateTime.TryParse(value,System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out _var)) {
						m_Ablauf_DateTime=_var;
						return;
					  }
					  throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,null,SYRIVO.Net.DM.Properties.Resources.FalschesDatumZeitFormat));
					}
				}
			}
		[DataMember]
		[XmlElement(ElementName="Sparte",IsNullable=true,Namespace="http://www.bipro.net/namespace/komposit")]
		public Nullable<BT_ST_Sparte> Sparte { get { return m_Sparte; } set { m_Sparte=value; } }
		#region Methoden
		/// <summary>
		/// Sets the DateTime views directly, bypassing the string checks. No order between start
		/// and expiry is enforced, so both begin equal.
		/// </summary>
		public override void Initialize() {
			this.Beginn_DateTime=new DateTime(2000,1,1);
			this.Ablauf_DateTime=new DateTime(2000,1,1);
		}
		#endregion
	}
}
