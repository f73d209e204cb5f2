/*
 * Describes earlier losses for an application: whether any occurred, how many, line of business,
 * causes, date, description, amount, currency, a neighbourhood flag and a list of question sets.
 * Both lists are created on first read, so callers can add to them without a null check. The loss
 * date is one DateTime field shown as an ISO date string for serialization and a dd.MM.yyyy string
 * for German entry. The text and amount setters validate a changed value before storing it.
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
	[DataContract,XmlType(TypeName="Vorschaden",Namespace="http://www.bipro.net/namespace/komposit")]
	public class BT_Vorschaden:BT_Objekt {
		#region Membervariablen
		/// <summary>Hier wird abgefragt, ob im antragsgegenständlichen Zeitraum Versicherungsfälle vorliegen</summary>
		[XmlIgnore]
		private Nullable<bool> m_Vorschaden;
		/// <summary>Die Anzahl Vorschäden</summary>
		[XmlIgnore]
		private Nullable<int> m_AnzahlVorschaeden;
		/// <summary>Sparte des Vorschadens</summary>
		[XmlIgnore]
		private Nullable<BT_ST_Sparte> m_Sparte;
		/// <summary>Ursachen des Schadens</summary>
		[XmlIgnore]
		private BT_List<BT_ST_Schadenursache> m_Schadenursache;
		/// <summary>Schadendatum als Datum und Zeit</summary>
		[XmlIgnore]
		private Nullable<DateTime> m_Schadendatum_DateTime;
		/// <summary>Beschreibung des Schadens</summary>
		[XmlIgnore]
		private string m_Beschreibung;
		/// <summary>Klassifizierung der Schadenshöhe</summary>
		[XmlIgnore]
		private Nullable<decimal> m_Schadenhoehe;
		/// <summary>Schlüssel für die Währung des angefragten Betrag</summary>
		[XmlIgnore]
		private Nullable<BT_ST_Waehrungsschluessel> m_Waehrung;
		/// <summary>Gibt an, ob der Vorschaden speziell aufgrund der Lage in der Gefahren-/Risikolage entstanden war.</summary>
		[XmlIgnore]
		private Nullable<bool> m_VorschadenNachbarschaft;
		/// <summary>Fragenkomplex für detaillierte Fragen.</summary>
		[XmlIgnore]
		private BT_List<BT_Fragenkomplex> m_Fragenkomplex;
		#endregion
		/// <summary>Konstruktor</summary>
		public BT_Vorschaden() {
		}
		/// <summary>
		/// The base constructor runs first. With the flag, Initialize fills every member except
		/// Sparte, Schadenursache and Waehrung.
		/// </summary>
		public BT_Vorschaden(bool _initFlag)
			: base(_initFlag) {
			if(_initFlag)
			{
				Initialize();
			}
		}
		[DataMember]
		[XmlElement(ElementName="Vorschaden",IsNullable=true,Namespace="http://www.bipro.net/namespace/komposit")]
		public Nullable<bool> Vorschaden { get { return m_Vorschaden; } set { m_Vorschaden=value; } }
		/// <summary>
		/// No range check: zero, a negative count, or a count that disagrees with Vorschaden=false
		/// are all accepted.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="AnzahlVorschaeden",IsNullable=true,Namespace="http://www.bipro.net/namespace/komposit")]
		public Nullable<int> AnzahlVorschaeden { get { return m_AnzahlVorschaeden; } set { m_AnzahlVorschaeden=value; } }
		[DataMember]
		[XmlElement(ElementName="Sparte",IsNullable=true,Namespace="http://www.bipro.net/namespace/komposit")]
		public Nullable<BT_ST_Sparte> Sparte { get { return m_Sparte; } set { m_Sparte=value; } }
		/// <summary>
		/// Reading never yields null, because a missing list is replaced by a new empty one and
		/// kept. Assigning null is allowed; the next read then creates a fresh list, so references
		/// taken earlier no longer belong to the object.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="Schadenursache",IsNullable=false,Namespace="http://www.bipro.net/namespace/komposit")]
		public BT_List<BT_ST_Schadenursache> Schadenursache { get {
					if(m_Schadenursache==null)
					  m_Schadenursache=new BT_List<BT_ST_Schadenursache>();
					return m_Schadenursache;
				} 
				set { m_Schadenursache=value; } }
		/// <summary>
		/// Not serialized; the loss date reaches XML only through Schadendatum.
		/// </summary>
		[XmlIgnore]
		public Nullable<DateTime> Schadendatum_DateTime { get { return m_Schadendatum_DateTime; } set { m_Schadendatum_DateTime=value; } }
		/// <summary>
		/// Date only, so 2000-01-01 gives "2000-01-01" and any time part of the stored value is
		/// dropped on output. With no date it returns null and the element is left out.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="Schadendatum",IsNullable=false,Namespace="http://www.bipro.net/namespace/komposit")]
		public string Schadendatum { get {
					if(m_Schadendatum_DateTime.HasValue) {
						DateTime _dummyDateTime=m_Schadendatum_DateTime.Value;
						if(true)
							return m_Schadendatum_DateTime.Value.ToString("yyyy-MM-dd");
					} 
					return null;
				} 
				// A null assignment keeps the stored date. Non-null text must pass BT_ST_Datum and
				// then DateTime.TryParse under the current culture. Failing either throws, the
				// second with the FalschesDatumsFormat message.
				set { if(value!=null) {
						BT_Exception _bt_exception_;
						if(!BT_ST_Datum.IsValid(value,out _bt_exception_))
						  throw _bt_exception_;
						DateTime _var;
						if(DateTime.TryParse(value,out _var)) {
						  m_Schadendatum_DateTime=_var;
						  return;
						}
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,null,SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					} 
	}
			}
		/// <summary>
		/// German view, e.g. "01.01.2000". The setter needs a date-like run anywhere in the text,
		/// parses it as de-DE, and throws only when such text cannot be parsed.
		/// </summary>
		[XmlIgnore]
		public string Schadendatum_Datum { get {
					if(m_Schadendatum_DateTime.HasValue) {
						DateTime _dummyDateTime=m_Schadendatum_DateTime.Value;
						if(true)
							return m_Schadendatum_DateTime.Value.ToString("dd.MM.yyyy");
					} 
					return null;
				} 
				// Text not matching the pattern and a null value are silently ignored.
				set { Regex _regex=new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
					if(value != null && _regex.IsMatch(value)) {
					  DateTime _var;
					  if(DateTime.TryParse(value,System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out _var)) {
						m_Schadendatum_DateTime=_var;
						return;
					  }
					  throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,null,SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		/// <summary>
		/// Validation runs only on change. Null is stored without a check, and BT_ST_Text255
		/// decides which non-null text is accepted, with the attribute stating 0 to 255 characters.
		/// </summary>
		[DataMember]
		[BT_Valid(MaxLaenge="255",MinLaenge="0")]
		[XmlElement(ElementName="Beschreibung",IsNullable=false,Namespace="http://www.bipro.net/namespace/komposit")]
		public string Beschreibung { get { return m_Beschreibung; } set { BT_Exception _bt_exception_;
					if(!(m_Beschreibung==value)) {if(value!=null && !BT_ST_Text255.IsValid(value,out _bt_exception_))
					  throw _bt_exception_;} 
					m_Beschreibung=value; } }
		/// <summary>
		/// Same change-then-validate rule with BT_ST_Betrag as in the deductible amounts, with two
		/// decimals and at most 9999999999.99 per the attribute. Null clears the amount without a
		/// check.
		/// </summary>
		[DataMember]
		[BT_Valid(MaxNachkommastellen="2",MaxWert="9999999999.99")]
		[XmlElement(ElementName="Schadenhoehe",IsNullable=true,Namespace="http://www.bipro.net/namespace/komposit")]
		public Nullable<decimal> Schadenhoehe { get { return m_Schadenhoehe; } set { BT_Exception _bt_exception_;
					if(!(m_Schadenhoehe==value)) {if(value!=null && !BT_ST_Betrag.IsValid(value,out _bt_exception_))
					  throw _bt_exception_;} 
					m_Schadenhoehe=value; } }
		[DataMember]
		[XmlElement(ElementName="Waehrung",IsNullable=true,Namespace="http://www.bipro.net/namespace/komposit")]
		public Nullable<BT_ST_Waehrungsschluessel> Waehrung { get { return m_Waehrung; } set { m_Waehrung=value; } }
		[DataMember]
		[XmlElement(ElementName="VorschadenNachbarschaft",IsNullable=true,Namespace="http://www.bipro.net/namespace/komposit")]
		public Nullable<bool> VorschadenNachbarschaft { get { return m_VorschadenNachbarschaft; } set { m_VorschadenNachbarschaft=value; } }
		/// <summary>
		/// Created lazily like Schadenursache, with the same effect when null is assigned.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="Fragenkomplex",IsNullable=false,Namespace="http://www.bipro.net/namespace/komposit")]
		public BT_List<BT_Fragenkomplex> Fragenkomplex { get {
					if(m_Fragenkomplex==null)
					  m_Fragenkomplex=new BT_List<BT_Fragenkomplex>();
					return m_Fragenkomplex;
				} 
				set { m_Fragenkomplex=value; } }
		#region Methoden
		/// <summary>
		/// Runs through the checking setters, so "Test" and 1.99 (199 at scale two) must pass their
		/// validations. Fragenkomplex is replaced by a new list holding one question set built with
		/// its own init flag, so each call discards earlier entries. The count of 1 stands next to
		/// Vorschaden=false without being reconciled.
		/// </summary>
		public override void Initialize() {
			this.Vorschaden=false;
			this.AnzahlVorschaeden=1;
			this.Schadendatum_DateTime=new DateTime(2000,1,1);
			this.Beschreibung="Test";
			this.Schadenhoehe=new decimal(199,0,0,false,2);
			this.VorschadenNachbarschaft=false;
			this.Fragenkomplex=new BT_List<BT_Fragenkomplex>();
			this.Fragenkomplex.Add(new BT_Fragenkomplex(true));
		}
		#endregion
	}
}
