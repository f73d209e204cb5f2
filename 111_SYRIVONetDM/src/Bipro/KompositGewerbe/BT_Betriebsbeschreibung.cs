/*
 * Describes a commercial business as a serializable data object for the kompositGewerbe XML
 * namespace. It holds nullable scalar facts, two lists that are created on first read, and two
 * nested objects. The opening date is stored once as a nullable DateTime. That date is exposed
 * three ways: as a raw value, as a year-month-day string that is its serialized form, and as a
 * German day.month.year string. Constructing with true runs Initialize, which fills in sample
 * values and builds one initialised child of each nested type.
 */
using System;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Globalization;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
	/// <summary>
	/// Aufgrund der B#-Regel "Generalisierung" wurde dieser Datentyp von BT_Objekt generiert.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName="Betriebsbeschreibung",Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	public class BT_Betriebsbeschreibung : BT_Objekt
	{
		#region Felder
		/// <summary>
		/// Nullable backing fields start as null. An unset value is therefore written as an xsi:nil
		/// element, because the matching property's XmlElement has IsNullable=true.
		/// </summary>
		[XmlIgnore()]
		private System.Nullable<int> m_Abscheider;

		/// <summary>
		/// This is the only store for the opening date. Betriebseroeffnung,
		/// Betriebseroeffnung_Datum and Betriebseroeffnung_DateTime all read and write this one
		/// field.
		/// </summary>
		[XmlIgnore()]
		private System.Nullable<DateTime> m_Betriebseroeffnung_DateTime;

		[XmlIgnore()]
		private System.Nullable<BT_ST_Betriebslage> m_Betriebslage;

		[XmlIgnore()]
		private System.Nullable<BT_ST_Eigentumsverhaeltnis> m_Eigentumsverhaeltniss;

		[XmlIgnore()]
		private System.Nullable<int> m_EntfernungZumNachbar;

		[XmlIgnore()]
		private System.Nullable<int> m_Mitarbeiteranzahl;

		[XmlIgnore()]
		private System.Nullable<BT_ST_Rechtsform> m_Rechtsform;

		[XmlIgnore()]
		private System.Nullable<bool> m_SaisonBetrieb;

		/// <summary>
		/// The Wertschutzschrank getter creates this list on first read if it is still null. The
		/// field can be null, but the property never returns null.
		/// </summary>
		[XmlIgnore()]
		private BT_List<BT_Wertschutzschrank> m_Wertschutzschrank;

		/// <summary>
		/// This field is not created lazily. It stays null until it is assigned or Initialize sets
		/// it, and a null value is left out of the XML because its element is not nullable.
		/// </summary>
		[XmlIgnore()]
		private BT_GefahrenKfzBetrieb m_GefahrenKfzBetrieb;

		[XmlIgnore()]
		private BT_List<BT_BrennstoffTank> m_BrennstoffTank;

		[XmlIgnore()]
		private System.Nullable<bool> m_Buchführung;

		[XmlIgnore()]
		private BT_GebaeudeBeschreibung m_GebaeudeBeschreibung;

		#endregion

		#region Konstruktoren

		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		/// <remarks>Dieser Aufruf erstellt eine Instanz des Typs BT_Betriebsbeschreibung.</remarks>
		public BT_Betriebsbeschreibung() : base()
		{
		}

		/// <summary>
		/// Erweiterter Konstruktor
		/// </summary>
		/// <param name="_initFlag"></param>
		/// <remarks>Dieser Aufruf erstellt eine Instanz des Typs BT_Betriebsbeschreibung. Wird der Parameter _initFlag auf TRUE gesetzt, so werden automatisch alle Eigenschaft des Typs mit einem Default-Wert initialisiert. Wird der Parameter auf FALSE gesetzt, so geschieht nichts.</remarks>
		public BT_Betriebsbeschreibung(bool _initFlag) : base(_initFlag)
		{
			if (_initFlag == true)
			{
				Initialize();
			}
		}

		#endregion

		#region Eigenschaften

		[DataMember]
		[XmlElement(ElementName="Abscheider", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<int> Abscheider
		{
			get
			{
				return m_Abscheider;
			}
			set
			{
				m_Abscheider = value;
			}
		}

        /// <summary>
        /// This property has no DataMember and is XmlIgnore, so in serialized form the date travels
        /// only through the Betriebseroeffnung string.
        /// </summary>
        [XmlIgnore()]
        public System.Nullable<DateTime> Betriebseroeffnung_DateTime
        {
            get
            {
                return m_Betriebseroeffnung_DateTime;
            }
            set
            {
                m_Betriebseroeffnung_DateTime = value;
            }
        }

		[DataMember]
		[XmlElement(ElementName="Betriebseroeffnung", IsNullable=false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public string Betriebseroeffnung
		{
			get
			{
                // Formats the date as year-month-day: the Initialize value gives "2000-01-01".
                // Null stays null, and the non-nullable element is then omitted.
                if (m_Betriebseroeffnung_DateTime != null)
                    return m_Betriebseroeffnung_DateTime.Value.ToString("yyyy-MM-dd");
                else
                    return null;
			}
			set
			{
                // A null value returns without touching the stored date, so this string cannot
                // clear it. Assign null to Betriebseroeffnung_DateTime for that.
                if (value != null)
                {
                    BT_Exception ex_value;
                    // BT_ST_Datum.IsValid runs first, and its own exception is rethrown unchanged.
                    // On rejection the field keeps its previous value.
                    if (!BT_ST_Datum.IsValid(value, out ex_value)) throw ex_value;
   
                    DateTime parsedDate = new DateTime();
                    // Parsing uses the current thread culture. If it fails, a BT_Exception with
                    // the FalschesDatumsFormat message is thrown and the field is left unchanged.
                    if (DateTime.TryParse(value, out parsedDate))
                    {
                        m_Betriebseroeffnung_DateTime = parsedDate;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }
                }
			}
		}

		/// <summary>
		/// Gibt das Datum im Format dd.mm.yyyy zurück bzw. setzt es
		/// </summary>
		[XmlIgnore()]
		public string Betriebseroeffnung_Datum
		{
            get
            {
                // Reads the same stored date as Betriebseroeffnung, formatted as day.month.year:
                // the Initialize value gives "01.01.2000".
                if (m_Betriebseroeffnung_DateTime != null)
                    return m_Betriebseroeffnung_DateTime.Value.ToString("dd.MM.yyyy");
                else
                    return null;
			}
			set
			{
				// The pattern is unanchored and its dots match any character. "1.1.2000" has no
				// two-digit day or month, so it does not match and is ignored without error.
				// "39.01.2000" matches but fails the de-DE parse below and throws.
				System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				// A null value is ignored, as in Betriebseroeffnung.
				if (value != null && regex.IsMatch(value))
				{
					DateTime parsedDate = new DateTime();
                    // The de-DE culture reads the first number as the day, so "01.01.2000" becomes
                    // the first of January.
                    if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out parsedDate))
                    {
                        m_Betriebseroeffnung_DateTime = parsedDate;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }
				}
			}
		}

		/// <summary>
		/// Betriebslage, Eigentumsverhaeltniss and Rechtsform are never set by Initialize, so they
		/// stay null on an initialised instance.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="Betriebslage", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<BT_ST_Betriebslage> Betriebslage
		{
			get
			{
				return m_Betriebslage;
			}
			set
			{
				m_Betriebslage = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Eigentumsverhaeltniss", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<BT_ST_Eigentumsverhaeltnis> Eigentumsverhaeltniss
		{
			get
			{
				return m_Eigentumsverhaeltniss;
			}
			set
			{
				m_Eigentumsverhaeltniss = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="EntfernungZumNachbar", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<int> EntfernungZumNachbar
		{
			get
			{
				return m_EntfernungZumNachbar;
			}
			set
			{
				m_EntfernungZumNachbar = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Mitarbeiteranzahl", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<int> Mitarbeiteranzahl
		{
			get
			{
				return m_Mitarbeiteranzahl;
			}
			set
			{
				m_Mitarbeiteranzahl = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Rechtsform", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<BT_ST_Rechtsform> Rechtsform
		{
			get
			{
				return m_Rechtsform;
			}
			set
			{
				m_Rechtsform = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="SaisonBetrieb", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<bool> SaisonBetrieb
		{
			get
			{
				return m_SaisonBetrieb;
			}
			set
			{
				m_SaisonBetrieb = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Wertschutzschrank", IsNullable=false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public BT_List<BT_Wertschutzschrank> Wertschutzschrank
		{
			get
			{
				// Because creation is lazy, reading the property (serialization included) replaces
				// a null field with an empty list. XmlElement on a collection writes one
				// Wertschutzschrank element per item with no wrapper, so an empty list produces
				// nothing.
				if (m_Wertschutzschrank == null) m_Wertschutzschrank = new BT_List<BT_Wertschutzschrank>();
				return m_Wertschutzschrank;
			}
			set
			{
				m_Wertschutzschrank = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="GefahrenKfzBetrieb", IsNullable=false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public BT_GefahrenKfzBetrieb GefahrenKfzBetrieb
		{
			get
			{
				return m_GefahrenKfzBetrieb;
			}
			set
			{
				m_GefahrenKfzBetrieb = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="BrennstoffTank", IsNullable=false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public BT_List<BT_BrennstoffTank> BrennstoffTank
		{
			get
			{
				// Follows the same lazy pattern as Wertschutzschrank: each item becomes its own
				// BrennstoffTank element, and the getter never returns null.
				if (m_BrennstoffTank == null) m_BrennstoffTank = new BT_List<BT_BrennstoffTank>();
				return m_BrennstoffTank;
			}
			set
			{
				m_BrennstoffTank = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Buchführung", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<bool> Buchführung
		{
			get
			{
				return m_Buchführung;
			}
			set
			{
				m_Buchführung = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="GebaeudeBeschreibung", IsNullable=false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public BT_GebaeudeBeschreibung GebaeudeBeschreibung
		{
			get
			{
				return m_GebaeudeBeschreibung;
			}
			set
			{
				m_GebaeudeBeschreibung = value;
			}
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert alle Eigenschaften des Typs.
		/// </summary>
		public override void Initialize()
		{
            // Sets the DateTime directly, so neither BT_ST_Datum nor the regex check runs.
            Betriebseroeffnung_DateTime = new DateTime(2000, 1, 1);
            Buchführung = false;
			// Numeric samples are 1 and the boolean flags start as false rather than null.
			EntfernungZumNachbar = 1;
			SaisonBetrieb = false;
			Abscheider = 1;
			Mitarbeiteranzahl = 1;
			// The list is replaced before the Add, so calling Initialize again still leaves
			// exactly one item rather than appending another.
			Wertschutzschrank = new BT_List<BT_Wertschutzschrank>();
			Wertschutzschrank.Add(new BT_Wertschutzschrank(true));
			// Nested objects and list items are built with true, so each runs its own Initialize
			// and the whole tree gets sample values.
			GefahrenKfzBetrieb = new BT_GefahrenKfzBetrieb(true);
			BrennstoffTank = new BT_List<BT_BrennstoffTank>();
			BrennstoffTank.Add(new BT_BrennstoffTank(true));
			GebaeudeBeschreibung = new BT_GebaeudeBeschreibung(true);
		}

		#endregion
	}
}
