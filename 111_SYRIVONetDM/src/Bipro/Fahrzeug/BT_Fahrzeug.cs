/*
 * Holds the vehicle data of a record for both XML and data-contract serialization. Plain values,
 * validated text fields, child objects and two lists sit in private fields behind properties. The
 * first-registration date is stored once as a nullable DateTime and exposed three ways: an ISO
 * string that both serializers use, a German dd.MM.yyyy string, and the raw DateTime. A further
 * group of XML-ignored properties reads and writes through an extension object kept in the
 * inherited Erweiterung member and created on first use. Passing true to the constructor fills
 * most serialized members with placeholder values through Initialize.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
	/// <summary>
	/// Erweiterung and ErweiterungUmwandeln come from the base chain, and XmlType maps this class
	/// to the type name Fahrzeug in the fahrzeug namespace.
	/// </summary>
	[Serializable, DataContract]
	[XmlType(TypeName = "Fahrzeug", Namespace="http://www.bipro.net/namespace/fahrzeug")]
	public class BT_Fahrzeug : SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstand
	{
		private Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Eigentumsverhaeltnis> m_Eigentumsverhaeltnis;
		/// <summary>
		/// Single store for the first-registration date; Erstzulassung, Erstzulassung_Datum and
		/// Erstzulassung_DateTime all read and write this one field.
		/// </summary>
		private Nullable<DateTime> m_Erstzulassung_DateTime;
		private Nullable<Int32> m_FahrzeugGesamtNeuwert;
		private Nullable<Int32> m_FahrzeugGesamtZeitwert;
		private string m_Fahrzeugidentifizierungsnummer;
		private Nullable<Boolean> m_Flottenkennzeichen;
		private string m_Herstellername;
		private string m_Herstellerschluessel;
		private Nullable<Int32> m_Hubraum;
		private string m_Modellname;
		private Nullable<Int32> m_MotorLeistung;
		private string m_Typschluessel;
		private string m_VarianteVersionSchluessel;
		private string m_Wagniskennziffer;
		private string m_WagniskennzifferText;
		private Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Fahrzeugart> m_Fahrzeugart;
		private BT_Kennzeichen m_Kennzeichen;
		private BT_Sicherungsglaeubiger m_Sicherungsglaeubiger;
		private SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer m_Finanzierungslaufzeit;
		/// <summary>
		/// Created by the Sonderausstattung getter on first read, as m_Fahrer is by Fahrer, so it
		/// is null only before that read or after null is assigned.
		/// </summary>
		private SYRIVO.Net.DM.Basis.BT_List<BT_Sonderausstattung> m_Sonderausstattung;
		private BT_VersicherungsbestaetigungKfz m_VersicherungsbestaetigungKfz;
		private BT_Leasingnehmer m_Leasingnehmer;
		private BT_Leasinggeber m_Leasinggeber;
		private BT_SFRBerechtigter m_SFRBerechtigter;
		private BT_Halter m_Halter;
		private SYRIVO.Net.DM.Basis.BT_List<BT_Fahrer> m_Fahrer;

		/// <summary>
		/// Leaves every field at its default, so all nullable and reference members start as null,
		/// while the two lists still come back empty on first read.
		/// </summary>
		public BT_Fahrzeug()
			: base()
		{
		}

		/// <summary>
		/// With true, the base constructor runs first and Initialize then fills this object with
		/// sample values; with false only the base receives the flag.
		/// </summary>
		public BT_Fahrzeug(Boolean _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}

		/// <summary>
		/// With IsNullable=true, XmlSerializer writes a null value as an element marked xsi:nil;
		/// the string and object properties marked IsNullable=false are left out entirely when
		/// null.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="Eigentumsverhaeltnis", IsNullable=true, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Eigentumsverhaeltnis> Eigentumsverhaeltnis
		{
			get
			{
				return this.m_Eigentumsverhaeltnis;
			}
			set
			{
				this.m_Eigentumsverhaeltnis = value;
			}
		}

		/// <summary>
		/// Has no DataMember and is XML-ignored, so neither serializer writes it; the date travels
		/// through Erstzulassung instead.
		/// </summary>
		[XmlIgnore]
		public Nullable<DateTime> Erstzulassung_DateTime
		{
			get
			{
				return m_Erstzulassung_DateTime;
			}
			set
			{
				m_Erstzulassung_DateTime = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Erstzulassung", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public string Erstzulassung
		{
			get
			{
				// Formats as yyyy-MM-dd and drops the time of day: 15 March 2021 gives 2021-03-15,
				// and no date gives null.
				if(m_Erstzulassung_DateTime != null)
				{
					return this.m_Erstzulassung_DateTime.Value.ToString("yyyy-MM-dd");
				}
				return null;
			}
			set
			{
				// Assigning null leaves the stored date unchanged, so this setter cannot clear it;
				// Erstzulassung_DateTime can.
				if(value != null)
				{
					SYRIVO.Net.Global.Meldung.BT_Exception thisBT_Exception;
					// BT_ST_Datum checks the text first, and its own exception is thrown
					// unchanged; only text it accepts reaches TryParse.
					if(!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out thisBT_Exception))
					{
						throw thisBT_Exception;
					}
					DateTime thisDateTime = default(DateTime);
					// This overload parses with the current thread culture; if it fails, the field
					// keeps its old value and a BT_Exception carrying the FalschesDatumsFormat
					// message is thrown.
					if(DateTime.TryParse(value, out thisDateTime ))
					{
						this.m_Erstzulassung_DateTime = thisDateTime;
						return;
					}
					throw new global::SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, global::SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
				}
			}
		}

		[XmlIgnore]
		public string Erstzulassung_Datum
		{
			get
			{
				if(m_Erstzulassung_DateTime != null)
				{
					// German form of the same date: 15 March 2021 gives 15.03.2021.
					return this.m_Erstzulassung_DateTime.Value.ToString("dd.MM.yyyy");
				}
				return null;
			}
			set
			{
				// The pattern is not anchored, so it only needs to fit some part of the text. A
				// value in which no part fits is ignored silently, with no exception and no change
				// to the date.
				System.Text.RegularExpressions.Regex format = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				// A null value is ignored, as in Erstzulassung.
				if(value != null && format.IsMatch(value))
				{
					DateTime thisDateTime = default(DateTime);
					// Parses with de-DE rules whatever the thread culture, so 15.03.2021 becomes
					// 15 March 2021; 39.19.2021 fits the pattern but fails here and throws the
					// FalschesDatumsFormat error.
					if(DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out thisDateTime ))
					{
						this.m_Erstzulassung_DateTime = thisDateTime;
						return;
					}
					throw new global::SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, global::SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
				}
			}
		}

		/// <summary>
		/// No range check: any Int32, including zero or a negative number, is stored as given.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="FahrzeugGesamtNeuwert", IsNullable=true, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public Nullable<Int32> FahrzeugGesamtNeuwert
		{
			get
			{
				return this.m_FahrzeugGesamtNeuwert;
			}
			set
			{
				this.m_FahrzeugGesamtNeuwert = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="FahrzeugGesamtZeitwert", IsNullable=true, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public Nullable<Int32> FahrzeugGesamtZeitwert
		{
			get
			{
				return this.m_FahrzeugGesamtZeitwert;
			}
			set
			{
				this.m_FahrzeugGesamtZeitwert = value;
			}
		}

		/// <summary>
		/// Like the other validated text setters, this does nothing when the value is unchanged and
		/// lets null through without a check. Any other value goes to BT_ST_Text025.IsValid first.
		/// On failure the validator's exception is thrown and the old value stays. Inside this
		/// setter, the length limit declared in BT_ValidAttribute is enforced only through that
		/// IsValid call.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="Fahrzeugidentifizierungsnummer", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="25", MinLaenge="0")]
		public string Fahrzeugidentifizierungsnummer
		{
			get
			{
				return this.m_Fahrzeugidentifizierungsnummer;
			}
			set
			{
				if(this.m_Fahrzeugidentifizierungsnummer != value)
				{
					if(value != null)
					{
						SYRIVO.Net.Global.Meldung.BT_Exception thisBT_Exception;
						if(!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text025.IsValid(value, out thisBT_Exception))
						{
							throw thisBT_Exception;
						}
					}
					this.m_Fahrzeugidentifizierungsnummer = value;
				}
			}
		}

		[DataMember]
		[XmlElement(ElementName="Flottenkennzeichen", IsNullable=true, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public Nullable<Boolean> Flottenkennzeichen
		{
			get
			{
				return this.m_Flottenkennzeichen;
			}
			set
			{
				this.m_Flottenkennzeichen = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Herstellername", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="25", MinLaenge="0")]
		public string Herstellername
		{
			get
			{
				return this.m_Herstellername;
			}
			set
			{
				if(this.m_Herstellername != value)
				{
					if(value != null)
					{
						SYRIVO.Net.Global.Meldung.BT_Exception thisBT_Exception;
						if(!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text025.IsValid(value, out thisBT_Exception))
						{
							throw thisBT_Exception;
						}
					}
					this.m_Herstellername = value;
				}
			}
		}

		/// <summary>
		/// Unlike Herstellername, this key is stored without any validation, as are Typschluessel
		/// and Wagniskennziffer.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="Herstellerschluessel", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public string Herstellerschluessel
		{
			get
			{
				return this.m_Herstellerschluessel;
			}
			set
			{
				this.m_Herstellerschluessel = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Hubraum", IsNullable=true, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public Nullable<Int32> Hubraum
		{
			get
			{
				return this.m_Hubraum;
			}
			set
			{
				this.m_Hubraum = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Modellname", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="50", MinLaenge="0")]
		public string Modellname
		{
			get
			{
				return this.m_Modellname;
			}
			set
			{
				if(this.m_Modellname != value)
				{
					if(value != null)
					{
						SYRIVO.Net.Global.Meldung.BT_Exception thisBT_Exception;
						if(!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text050.IsValid(value, out thisBT_Exception))
						{
							throw thisBT_Exception;
						}
					}
					this.m_Modellname = value;
				}
			}
		}

		[DataMember]
		[XmlElement(ElementName="MotorLeistung", IsNullable=true, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public Nullable<Int32> MotorLeistung
		{
			get
			{
				return this.m_MotorLeistung;
			}
			set
			{
				this.m_MotorLeistung = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Typschluessel", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public string Typschluessel
		{
			get
			{
				return this.m_Typschluessel;
			}
			set
			{
				this.m_Typschluessel = value;
			}
		}

		/// <summary>
		/// The only text field here declared with a minimum length of 1; an empty string still goes
		/// to BT_ST_VarianteVersionSchluessel, since only null skips validation.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="VarianteVersionSchluessel", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="12", MinLaenge="1")]
		public string VarianteVersionSchluessel
		{
			get
			{
				return this.m_VarianteVersionSchluessel;
			}
			set
			{
				if(this.m_VarianteVersionSchluessel != value)
				{
					if(value != null)
					{
						SYRIVO.Net.Global.Meldung.BT_Exception thisBT_Exception;
						if(!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_VarianteVersionSchluessel.IsValid(value, out thisBT_Exception))
						{
							throw thisBT_Exception;
						}
					}
					this.m_VarianteVersionSchluessel = value;
				}
			}
		}

		[DataMember]
		[XmlElement(ElementName="Wagniskennziffer", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public string Wagniskennziffer
		{
			get
			{
				return this.m_Wagniskennziffer;
			}
			set
			{
				this.m_Wagniskennziffer = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="WagniskennzifferText", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="50", MinLaenge="0")]
		public string WagniskennzifferText
		{
			get
			{
				return this.m_WagniskennzifferText;
			}
			set
			{
				if(this.m_WagniskennzifferText != value)
				{
					if(value != null)
					{
						SYRIVO.Net.Global.Meldung.BT_Exception thisBT_Exception;
						if(!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text050.IsValid(value, out thisBT_Exception))
						{
							throw thisBT_Exception;
						}
					}
					this.m_WagniskennzifferText = value;
				}
			}
		}

		[DataMember]
		[XmlElement(ElementName="Fahrzeugart", IsNullable=true, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Fahrzeugart> Fahrzeugart
		{
			get
			{
				return this.m_Fahrzeugart;
			}
			set
			{
				this.m_Fahrzeugart = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Finanzierungslaufzeit", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer Finanzierungslaufzeit
		{
			get
			{
				return this.m_Finanzierungslaufzeit;
			}
			set
			{
				this.m_Finanzierungslaufzeit = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Kennzeichen", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public BT_Kennzeichen Kennzeichen
		{
			get
			{
				return this.m_Kennzeichen;
			}
			set
			{
				this.m_Kennzeichen = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Sicherungsglaeubiger", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public BT_Sicherungsglaeubiger Sicherungsglaeubiger
		{
			get
			{
				return this.m_Sicherungsglaeubiger;
			}
			set
			{
				this.m_Sicherungsglaeubiger = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Sonderausstattung", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public SYRIVO.Net.DM.Basis.BT_List<BT_Sonderausstattung> Sonderausstattung
		{
			// Never returns null: a missing list is replaced by a new empty one, which is kept and
			// handed out by reference, so Add on the result changes this object.
			get
			{
				if(m_Sonderausstattung == null)
				{
					m_Sonderausstattung = new SYRIVO.Net.DM.Basis.BT_List<BT_Sonderausstattung>();
				}
				return this.m_Sonderausstattung;
			}
			// Null is accepted here; the next read replaces it with a new empty list.
			set
			{
				this.m_Sonderausstattung = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="VersicherungsbestaetigungKfz", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public BT_VersicherungsbestaetigungKfz VersicherungsbestaetigungKfz
		{
			get
			{
				return this.m_VersicherungsbestaetigungKfz;
			}
			set
			{
				this.m_VersicherungsbestaetigungKfz = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Leasingnehmer", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public BT_Leasingnehmer Leasingnehmer
		{
			get
			{
				return this.m_Leasingnehmer;
			}
			set
			{
				this.m_Leasingnehmer = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Leasinggeber", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public BT_Leasinggeber Leasinggeber
		{
			get
			{
				return this.m_Leasinggeber;
			}
			set
			{
				this.m_Leasinggeber = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="SFRBerechtigter", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public BT_SFRBerechtigter SFRBerechtigter
		{
			get
			{
				return this.m_SFRBerechtigter;
			}
			set
			{
				this.m_SFRBerechtigter = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Halter", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public BT_Halter Halter
		{
			get
			{
				return this.m_Halter;
			}
			set
			{
				this.m_Halter = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Fahrer", IsNullable=false, Namespace="http://www.bipro.net/namespace/fahrzeug")]
		public SYRIVO.Net.DM.Basis.BT_List<BT_Fahrer> Fahrer
		{
			// Same lazy creation as Sonderausstattung, so callers can Add drivers without checking
			// for null.
			get
			{
				if(m_Fahrer == null)
				{
					m_Fahrer = new SYRIVO.Net.DM.Basis.BT_List<BT_Fahrer>();
				}
				return this.m_Fahrer;
			}
			set
			{
				this.m_Fahrer = value;
			}
		}

		/// <summary>
		/// Resolves the extension behind the XML-ignored properties below. If Erweiterung is null,
		/// a new BT_FahrzeugErweiterung is stored there. If Erweiterung holds some other type,
		/// ErweiterungUmwandeln is asked for a converted instance. If that also yields null, a
		/// BT_Exception is thrown with the FalscheErweiterung text and the actual type name. Each
		/// access through it can therefore create the extension as a side effect.
		/// </summary>
		[XmlIgnore]
		private SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_FahrzeugErweiterung FahrzeugErweiterung
		{
			get
			{
				if (Erweiterung == null)
					Erweiterung = new global::SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_FahrzeugErweiterung();
				var thisNvg_XYZ = this.Erweiterung as global::SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_FahrzeugErweiterung;
				if (thisNvg_XYZ == null)
				{
					thisNvg_XYZ = ErweiterungUmwandeln<global::SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_FahrzeugErweiterung>();
				}
				if (thisNvg_XYZ == null)
				{
					var tmpFactory = global::SYRIVO.Net.Global.BT_Singleton<global::SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance;
					var tmpMeldung = String.Format(global::SYRIVO.Net.DM.Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
					throw new global::SYRIVO.Net.Global.Meldung.BT_Exception(tmpFactory.GetBT_Meldung(global::SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, tmpMeldung));
				}
				return thisNvg_XYZ;
			}
		}

		/// <summary>
		/// This and the following properties all pass through FahrzeugErweiterung. Even reading
		/// Erstbesitz on a fresh object allocates an empty extension, and any values set here live
		/// only in that extension.
		/// </summary>
		[XmlIgnore]
		public Boolean? Erstbesitz
		{
			get
			{
				return FahrzeugErweiterung.Erstbesitz;
			}
			set
			{
				FahrzeugErweiterung.Erstbesitz = value;
			}
		}

		[XmlIgnore]
		public Int32? Altersklasse
		{
			get
			{
				return FahrzeugErweiterung.Altersklasse;
			}
			set
			{
				FahrzeugErweiterung.Altersklasse = value;
			}
		}

		[XmlIgnore]
		public Int32? SummeDerZuschlagspflichtigenSonderausstattung
		{
			get
			{
				return FahrzeugErweiterung.SummeDerZuschlagspflichtigenSonderausstattung;
			}
			set
			{
				FahrzeugErweiterung.SummeDerZuschlagspflichtigenSonderausstattung = value;
			}
		}

		[XmlIgnore]
		public global::SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_ST_WeitereFahrzeugart? WeitereFahrzeugart
		{
			get
			{
				return FahrzeugErweiterung.WeitereFahrzeugart;
			}
			set
			{
				FahrzeugErweiterung.WeitereFahrzeugart = value;
			}
		}

		[XmlIgnore]
		public Boolean? FahrzeugidentifikationsnummerNichtBekannt
		{
			get
			{
				return FahrzeugErweiterung.FahrzeugidentifikationsnummerNichtBekannt;
			}
			set
			{
				FahrzeugErweiterung.FahrzeugidentifikationsnummerNichtBekannt = value;
			}
		}

		[XmlIgnore]
		public global::SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_ST_HubraumKlasse? HubraumKlasse
		{
			get
			{
				return FahrzeugErweiterung.HubraumKlasse;
			}
			set
			{
				FahrzeugErweiterung.HubraumKlasse = value;
			}
		}

		[XmlIgnore]
		public global::SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_ST_MotorLeistungKlasse? MotorLeistungKlasse
		{
			get
			{
				return FahrzeugErweiterung.MotorLeistungKlasse;
			}
			set
			{
				FahrzeugErweiterung.MotorLeistungKlasse = value;
			}
		}

		[XmlIgnore]
		public Int32? TypklasseKT
		{
			get
			{
				return FahrzeugErweiterung.TypklasseKT;
			}
			set
			{
				FahrzeugErweiterung.TypklasseKT = value;
			}
		}

		[XmlIgnore]
		public Int32? TypklasseKV
		{
			get
			{
				return FahrzeugErweiterung.TypklasseKV;
			}
			set
			{
				FahrzeugErweiterung.TypklasseKV = value;
			}
		}

		/// <summary>
		/// The value goes to the extension as is; unlike Herstellername, this class runs no IsValid
		/// call for it.
		/// </summary>
		[XmlIgnore]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="5", MinLaenge="0")]
		public string RegionalklasseKT
		{
			get
			{
				return FahrzeugErweiterung.RegionalklasseKT;
			}
			set
			{
				FahrzeugErweiterung.RegionalklasseKT = value;
			}
		}

		[XmlIgnore]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="5", MinLaenge="0")]
		public string RegionalklasseKV
		{
			get
			{
				return FahrzeugErweiterung.RegionalklasseKV;
			}
			set
			{
				FahrzeugErweiterung.RegionalklasseKV = value;
			}
		}

		/// <summary>
		/// Fills in placeholder data: 1 for numbers, Test for texts, 1 January 2000 for the first
		/// registration and false for Flottenkennzeichen. Child objects are built with their own
		/// init flag, so they fill themselves too. Texts pass through the validating setters, so a
		/// placeholder that a validator rejects would throw out of the constructor.
		/// Eigentumsverhaeltnis, Fahrzeugart and the extension properties stay unset.
		/// </summary>
		public override void Initialize()
		{
			// Set through the DateTime property, which bypasses BT_ST_Datum and both string
			// parsers.
			this.Erstzulassung_DateTime = new DateTime(2000, 1, 1);
			this.FahrzeugGesamtNeuwert = 1;
			this.FahrzeugGesamtZeitwert = 1;
			this.Fahrzeugidentifizierungsnummer = @"Test";
			this.Flottenkennzeichen = false;
			this.Herstellername = @"Test";
			this.Herstellerschluessel = @"Test";
			this.Hubraum = 1;
			this.Modellname = @"Test";
			this.MotorLeistung = 1;
			this.Typschluessel = @"Test";
			this.VarianteVersionSchluessel = @"Test";
			this.Wagniskennziffer = @"Test";
			this.WagniskennzifferText = @"Test";
			this.Finanzierungslaufzeit = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer(true);
			this.Sicherungsglaeubiger = new global::SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Sicherungsglaeubiger(true);
			this.Halter = new global::SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Halter(true);
			this.Kennzeichen = new global::SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Kennzeichen(true);
			this.SFRBerechtigter = new global::SYRIVO.Net.DM.Bipro.Fahrzeug.BT_SFRBerechtigter(true);
			this.Leasingnehmer = new global::SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Leasingnehmer(true);
			// A fresh list is assigned before Add, so earlier entries are discarded and each list
			// ends with exactly one sample entry.
			this.Fahrer = new SYRIVO.Net.DM.Basis.BT_List<global::SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrer>();
			this.Fahrer.Add(new global::SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrer(true));
			this.Sonderausstattung = new SYRIVO.Net.DM.Basis.BT_List<global::SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Sonderausstattung>();
			this.Sonderausstattung.Add(new global::SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Sonderausstattung(true));
			this.Leasinggeber = new global::SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Leasinggeber(true);
			this.VersicherungsbestaetigungKfz = new global::SYRIVO.Net.DM.Bipro.Fahrzeug.BT_VersicherungsbestaetigungKfz(true);
		}
	}
}
