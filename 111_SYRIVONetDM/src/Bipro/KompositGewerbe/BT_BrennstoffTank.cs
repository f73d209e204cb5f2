/*
 * Describes one fuel tank as a serializable data object: fuel kind, year of construction,
 * position, date of last inspection, quantity and unit. Baujahr is checked by BT_ST_Jahr before it
 * is stored. The inspection date is kept once as a nullable DateTime; it is serialized through a
 * year-month-day string and can also be read or set as a German day.month.year string.
 * Constructing with true calls Initialize, which sets only the quantity, year and inspection date.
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
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
	/// <summary>
	/// Aufgrund der B#-Regel "Generalisierung" wurde dieser Datentyp von BT_Objekt generiert.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName="BrennstoffTank",Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	public class BT_BrennstoffTank : BT_Objekt
	{
		#region Felder
		/// <summary>
		/// ArtID, Lage and Mengeneinheit are never set by Initialize, so they stay null and
		/// serialize as nil elements.
		/// </summary>
		[XmlIgnore()]
		private System.Nullable<BT_ST_Brennstoff> m_ArtID;

		[XmlIgnore()]
		private System.Nullable<int> m_Baujahr;

		[XmlIgnore()]
		private System.Nullable<BT_ST_TankLage> m_Lage;

		/// <summary>
		/// Shared by LetztePruefung, LetztePruefung_Datum and LetztePruefung_DateTime, so a write
		/// through any of them is seen by all three.
		/// </summary>
		[XmlIgnore()]
		private System.Nullable<DateTime> m_LetztePruefung_DateTime;

		/// <summary>
		/// Using decimal keeps the sample value 1.99 exact.
		/// </summary>
		[XmlIgnore()]
		private System.Nullable<decimal> m_Menge;

		[XmlIgnore()]
		private System.Nullable<BT_ST_BrennstoffMenge> m_Mengeneinheit;

		#endregion

		#region Konstruktoren

		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		/// <remarks>Dieser Aufruf erstellt eine Instanz des Typs BT_BrennstoffTank.</remarks>
		public BT_BrennstoffTank() : base()
		{
		}

		/// <summary>
		/// Erweiterter Konstruktor
		/// </summary>
		/// <param name="_initFlag"></param>
		/// <remarks>Dieser Aufruf erstellt eine Instanz des Typs BT_BrennstoffTank. Wird der Parameter _initFlag auf TRUE gesetzt, so werden automatisch alle Eigenschaft des Typs mit einem Default-Wert initialisiert. Wird der Parameter auf FALSE gesetzt, so geschieht nichts.</remarks>
		public BT_BrennstoffTank(bool _initFlag) : base(_initFlag)
		{
			if (_initFlag == true)
			{
				Initialize();
			}
		}

		#endregion

		#region Eigenschaften

		[DataMember]
		[XmlElement(ElementName="ArtID", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<BT_ST_Brennstoff> ArtID
		{
			get
			{
				return m_ArtID;
			}
			set
			{
				m_ArtID = value;
			}
		}

		[DataMember]		
		[XmlElement(ElementName = "Baujahr", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		[BT_ValidAttribute(MaxWert="9999")]
		public System.Nullable<int> Baujahr
		{
			get
			{
				return m_Baujahr;
			}
			set
			{
				// Assigning the value already held does nothing and runs no check. Lifted
				// comparison treats null and null as equal.
				if (m_Baujahr != value)
				{
					BT_Exception ex_value;
					// Null skips the check and clears the field. Any other year goes through
					// BT_ST_Jahr.IsValid; on failure, its exception is thrown and the old value is
					// kept.
					if (value != null && !BT_ST_Jahr.IsValid(value, out ex_value)) {
						throw ex_value;
					}
					m_Baujahr = value;
				}
			}
		}

		[DataMember]
		[XmlElement(ElementName="Lage", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<BT_ST_TankLage> Lage
		{
			get
			{
				return m_Lage;
			}
			set
			{
				m_Lage = value;
			}
		}

        /// <summary>
        /// Has no DataMember and is XmlIgnore, so only the LetztePruefung string carries this date
        /// into serialized output.
        /// </summary>
        [XmlIgnore()]
        public System.Nullable<DateTime> LetztePruefung_DateTime
        {
            get
            {
                return m_LetztePruefung_DateTime;
            }
            set
            {
                m_LetztePruefung_DateTime = value;
            }
        }

		[DataMember]
		[XmlElement(ElementName="LetztePruefung", IsNullable=false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public string LetztePruefung
		{
			get
			{
                // Formats the date as year-month-day, e.g. "2000-01-01" for the Initialize value.
                // Null returns null, and the non-nullable element is omitted.
                if (m_LetztePruefung_DateTime != null)
                    return m_LetztePruefung_DateTime.Value.ToString("yyyy-MM-dd");
                else
                    return null;
			}
			set
			{
                // A null string leaves the stored date as it is instead of clearing it.
                if (value != null)
                {
                    BT_Exception ex_value;
                    if (!BT_ST_Datum.IsValid(value, out ex_value)) throw ex_value;
   
                    DateTime parsedDate = new DateTime();
                    // Parses with the current thread culture. A failure throws a BT_Exception
                    // built from the FalschesDatumsFormat resource, and the field is unchanged.
                    if (DateTime.TryParse(value, out parsedDate))
                    {
                        m_LetztePruefung_DateTime = parsedDate;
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
		public string LetztePruefung_Datum
		{
            get
            {
                // Reads the same stored date, formatted day first: "01.01.2000".
                if (m_LetztePruefung_DateTime != null)
                    return m_LetztePruefung_DateTime.Value.ToString("dd.MM.yyyy");
                else
                    return null;
			}
			set
			{
				// The pattern is unanchored and its dots match any character. Strings with no
				// match and null are ignored silently.
				System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				if (value != null && regex.IsMatch(value))
				{
					DateTime parsedDate = new DateTime();
                    // The de-DE culture reads day before month. "39.01.2000" passes the regex but
                    // fails here and throws.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out parsedDate))
                    {
                        m_LetztePruefung_DateTime = parsedDate;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }
				}
			}
		}

		[DataMember]
		[XmlElement(ElementName="Menge", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<decimal> Menge
		{
			get
			{
				return m_Menge;
			}
			set
			{
				m_Menge = value;
			}
		}

		[DataMember]
		[XmlElement(ElementName="Mengeneinheit", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
		public System.Nullable<BT_ST_BrennstoffMenge> Mengeneinheit
		{
			get
			{
				return m_Mengeneinheit;
			}
			set
			{
				m_Mengeneinheit = value;
			}
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert alle Eigenschaften des Typs.
		/// </summary>
		public override void Initialize()
		{
			// The m suffix is required, because a plain 1.99 is a double and does not convert
			// implicitly to decimal.
			Menge = 1.99m;
			// Assigned through the Baujahr setter, so the sample value 1 is checked by
			// BT_ST_Jahr.IsValid during construction with true.
			Baujahr = 1;
			// Sets the DateTime directly, bypassing the string setters and their checks.
			LetztePruefung_DateTime = new DateTime(2000, 1, 1);
		}

		#endregion
	}
}
