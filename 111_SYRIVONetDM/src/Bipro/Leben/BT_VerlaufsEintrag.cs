/*
 * Represents one entry of a BT_Verlauf series: a date, a text label and an amount, plus a
 * six-decimal amount kept in an extension object. The date is stored once as a nullable DateTime
 * and exposed three ways, all reading and writing the same field: Termin_DateTime directly, Termin
 * as the serialized yyyy-MM-dd string, and Termin_Datum as a dd.MM.yyyy string parsed with German
 * culture. Art and Betrag validate changed non-null values before storing them. Betrag6NK reaches
 * the extension through a private accessor that creates or converts it on demand, as in
 * BT_Verlauf.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	/// <summary>
	/// BT_VerlaufsEintrag
	/// </summary>
	[System.Serializable()]
	[DataContract()]
	[XmlType(TypeName = "VerlaufsEintrag", Namespace = "http://www.bipro.net/namespace/leben")]
	public class BT_VerlaufsEintrag : BT_Objekt
    {

		#region Felder
		[XmlIgnore()]
		private DateTime? m_Termin_DateTime;

		[XmlIgnore()]
		private string m_Art;

		[XmlIgnore()]
		private decimal? m_Betrag;
		#endregion Felder


		#region Konstruktoren

		/// <summary>
		/// .Net Framework Konformität.
		/// </summary>
		public BT_VerlaufsEintrag()
			: base()
		{

		}

		/// <param name='_initFlag'>
		/// true: Das Business Objekt wird mit initialwerten belegt.
		/// Sonst: Keine Initialisierung.
		/// </param>
		public BT_VerlaufsEintrag(bool _initFlag)
			: base(_initFlag)
		{

			if (_initFlag)
			{
				this.Initialize();
			}
		}
		#endregion Konstruktoren

		#region Eigenschaften
		/// <summary>
		///Siehe XML-Schema unter: T_Verlaufseintrag/Termin
		/// </summary>
		[XmlIgnore()]
		public DateTime? Termin_DateTime
        {
			get
			{
				return m_Termin_DateTime;
			}
			set
			{
				m_Termin_DateTime = value;
			}
		}


		/// <summary>
		///Siehe XML-Schema unter: T_Verlaufseintrag/Termin
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Termin", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
		public string Termin
        {
			get
			{
				// Writes only the date part in XML date form, so 1 January 2000 becomes
				// "2000-01-01"; an unset date yields null, and with IsNullable false XmlSerializer
				// then omits the element.
				if (m_Termin_DateTime.HasValue == true)
				{
					return m_Termin_DateTime.Value.ToString("yyyy-MM-dd");
				}
				return null;
			}
			set
			{
				// Two checks run in order: BT_ST_Datum.IsValid throws its own exception for a
				// string it rejects, then DateTime.TryParse with the current culture converts the
				// accepted string, and if that fails a BT_Exception with the FalschesDatumsFormat
				// message is thrown, leaving the stored date unchanged.
				if (value != null)
				{
					Global.Meldung.BT_Exception tmpException;
					if (!BT_ST_Datum.IsValid(value, out tmpException))
					{
						throw tmpException;
					}
				}

				if (value != null)
				{
					System.DateTime tmpDateTime = new System.DateTime();
					if (System.DateTime.TryParse(value, out tmpDateTime) == true)
					{
						m_Termin_DateTime = tmpDateTime;
					}
					else
					{
						throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}

		[XmlIgnore()]
		public string Termin_Datum
		{
			get
			{
				if (m_Termin_DateTime.HasValue == true)
				{
					// Same field as Termin, formatted day first: 1 January 2000 reads as
					// "01.01.2000".
					return m_Termin_DateTime.Value.ToString("dd.MM.yyyy");
				}
				return null;
			}
			set
			{
				// The dots in the pattern match any character and the pattern is not anchored, so
				// "31-12-2020" also matches; a non-matching string is silently ignored. A null
				// value clears the date.
				var rex = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				if (value == null)
				{
					m_Termin_DateTime = null;
				}
				else if (rex.IsMatch(value) == true)
				{
					System.DateTime tmpDateTime = new System.DateTime();
					// The de-DE culture reads day, month, year, so "31.12.2020" gives 31 December
					// 2020; a string that fits the pattern but is no real date, such as
					// "39.19.2020", throws a BT_Exception with FalschesDatumsFormat.
					if (System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tmpDateTime) == true)
					{
						m_Termin_DateTime = tmpDateTime;
					}
					else
					{
						throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}

		/// <summary>
		///Siehe XML-Schema unter: T_Verlaufseintrag/Art
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Art", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge="60", MinLaenge="0")]
		public string Art
        {
			get
			{
				return m_Art;
			}
			set
			{
				// Validation is skipped when the value is null or unchanged; a text rejected by
				// BT_ST_Text060.IsValid throws the exception it supplies and keeps the old value.
				if(m_Art != value && value != null)
				{
					SYRIVO.Net.Global.Meldung.BT_Exception tmpException;
					if(!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text060.IsValid(value, out tmpException))
					{
						throw tmpException;
					}
				}
				m_Art = value;
			}
		}

		/// <summary>
		///Siehe XML-Schema unter: T_Verlaufseintrag/Betrag
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Betrag", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxNachkommastellen="2", MaxWert="9999999999.99")]
		public decimal? Betrag
        {
			get
			{
				return m_Betrag;
			}
			set
			{
				// BT_ST_Betrag.IsValid checks each changed non-null amount, and the BT_Valid
				// attribute declares its limits of two decimal places and 9999999999.99; null is
				// stored without a check.
				if(m_Betrag != value && value != null)
				{
					SYRIVO.Net.Global.Meldung.BT_Exception tmpException;
					if(!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out tmpException))
					{
						throw tmpException;
					}
				}
				m_Betrag = value;
			}
		}
		#endregion Eigenschaften

		#region Methoden
		#region ZENDELIO-spezifische BO-Felder

		/// <summary>
		///Hilfsproperty für die ZENDELIO-spezifische Erweiterung des BO
		/// </summary>
		[XmlIgnore()]
		private SYRIVO.Net.DM.Zendelio.Leben.BT_VerlaufsEintragErweiterung VerlaufsEintragErweiterung
		{
			get
			{
				// Works like the accessor in BT_Verlauf: even reading Betrag6NK allocates an
				// extension when none exists, and an extension that cannot be converted makes it
				// throw.
				if (this.Erweiterung == null)
					this.Erweiterung = new SYRIVO.Net.DM.Zendelio.Leben.BT_VerlaufsEintragErweiterung();

				var tmpErweiterung = this.Erweiterung as SYRIVO.Net.DM.Zendelio.Leben.BT_VerlaufsEintragErweiterung;

				if (tmpErweiterung == null)
				{
					tmpErweiterung = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Leben.BT_VerlaufsEintragErweiterung>();
				}

				if (tmpErweiterung == null)
				{
					var meldung = SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance;
					var text = string.Format(SYRIVO.Net.DM.Properties.Resources.FalscheErweiterung, this.Erweiterung.GetType().Name);
					throw new SYRIVO.Net.Global.Meldung.BT_Exception(meldung.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, text));
				}

				return tmpErweiterung;
			}
		}
		#endregion ZENDELIO-spezifische BO-Felder

		#region ZENDELIO-spezifische Felder

		/// <summary>
		///Siehe XML-Schema unter: T_Verlaufseintrag/Betrag_6NK
		/// </summary>
		[XmlIgnore()]
		public decimal? Betrag6NK
		{
			// Marked XmlIgnore and without DataMember, so this value is never written as an
			// element of this type.
			get
			{
				return VerlaufsEintragErweiterung.Betrag6NK;
			}
			set
			{
				VerlaufsEintragErweiterung.Betrag6NK = value;
			}
		}
		#endregion ZENDELIO-spezifische Felder

		public override void Initialize()
		{
			// Art and Betrag go through their validating setters, while the date is set through
			// Termin_DateTime and so skips the string checks of Termin.
			this.Termin_DateTime = new DateTime(2000, 1, 1);
			this.Art = "Test";
			this.Betrag = 1.99m;
		}
		#endregion Methoden
    }
}
