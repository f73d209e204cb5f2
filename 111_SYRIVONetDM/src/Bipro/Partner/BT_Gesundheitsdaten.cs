/*
 * Holds a partner's health data for the data contract serializer and the XML serializer, under the
 * partner namespace. Height, weight, both diopter values and the count of missing teeth are plain
 * nullable values. The expected delivery date is stored once as a DateTime?. Three properties
 * share it: a DateTime view, an xs:date string that is the serialized form, and a dd.MM.yyyy
 * string for German input and display. The two string setters check the format and then parse into
 * the shared field. The true-flag constructor fills in sample values through Initialize.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DB;

namespace SYRIVO.Net.DM.Bipro.Partner
{
	/// <summary>
	/// Beschreibung von BT_Gesundheitsdaten
	/// </summary>
	//*****************************************************************
	[Serializable]
	[DataContract]
	[XmlType("Gesundheitsdaten", Namespace = "http://www.bipro.net/namespace/partner")]
	public class BT_Gesundheitsdaten : BT_Objekt
	{

		#region Membervariablen *******************************************
		/// <summary>
		/// Backing field for Groesse. Null marks the value as unset and is written as a nil element
		/// because the property has IsNullable = true.
		/// </summary>
		[XmlIgnore()]
		private int? m_Groesse;
		#endregion

		#region Membervariablen *******************************************
		[XmlIgnore()]
		private int? m_Gewicht;
		#endregion
		#region Membervariablen *******************************************
		[XmlIgnore()]
		private decimal? m_DioptrienLinks;
		#endregion
		#region Membervariablen *******************************************
		[XmlIgnore()]
		private decimal? m_DioptrienRechts;
		#endregion
		#region Membervariablen *******************************************
		[XmlIgnore()]
		private int? m_FehlendeZaehne;
		#endregion
		#region Membervariablen ********************************************
		/// <summary>
		/// The single storage for the expected delivery date. VoraussichtlicherEntbindungstermin
		/// and VoraussichtlicherEntbindungstermin_Datum read and write this field, so changing one
		/// view changes all three.
		/// </summary>
		[XmlIgnore()]
		private DateTime? m_VoraussichtlicherEntbindungstermin_DateTime;
		#endregion
		#region Konstruktoren *********************************************
		/// <summary>
		/// Parameterless constructor for the serializers. It leaves all values null and does not
		/// call Initialize.
		/// </summary>
		public BT_Gesundheitsdaten()
		{
		}

		/// <summary>
		/// Konstruktor für die Klasse BT_Gesundheitsdaten
		/// </summary>
		/// <param name="_initFlag">Initialisierungsflag</param>
		public BT_Gesundheitsdaten(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}
		#endregion //--- Ende der Regions für Konstruktoren

		#region Propertys *************************************************
		/// <summary>
		/// Surrogat für die Eigenschaft Groesse
		/// </summary>
		//*****************************************************************
		[DataMember()]
		[XmlElement(ElementName = "Groesse", IsNullable = true, Namespace = "http://www.bipro.net/namespace/partner")]
		public int? Groesse
		{
			get { return m_Groesse; }
			set { m_Groesse = value; }
		}

		/// <summary>
		/// Surrogat für die Eigenschaft Gewicht
		/// </summary>
		//*****************************************************************
		[DataMember()]
		[XmlElement(ElementName = "Gewicht", IsNullable = true, Namespace = "http://www.bipro.net/namespace/partner")]
		public int? Gewicht
		{
			get { return m_Gewicht; }
			set { m_Gewicht = value; }
		}
		/// <summary>
		/// Surrogat für die Eigenschaft DioptrienLinks
		/// </summary>
		//*****************************************************************
		[DataMember()]
		[XmlElement(ElementName = "DioptrienLinks", IsNullable = true, Namespace = "http://www.bipro.net/namespace/partner")]
		public decimal? DioptrienLinks
		{
			get { return m_DioptrienLinks; }
			set { m_DioptrienLinks = value; }
		}
		/// <summary>
		/// Surrogat für die Eigenschaft DioptrienRechts
		/// </summary>
		//*****************************************************************
		[DataMember()]
		[XmlElement(ElementName = "DioptrienRechts", IsNullable = true, Namespace = "http://www.bipro.net/namespace/partner")]
		public decimal? DioptrienRechts
		{
			get { return m_DioptrienRechts; }
			set { m_DioptrienRechts = value; }
		}
		/// <summary>
		/// Surrogat für die Eigenschaft FehlendeZaehne
		/// </summary>
		//*****************************************************************
		[DataMember()]
		[XmlElement(ElementName = "FehlendeZaehne", IsNullable = true, Namespace = "http://www.bipro.net/namespace/partner")]
		public int? FehlendeZaehne
		{
			get { return m_FehlendeZaehne; }
			set { m_FehlendeZaehne = value; }
		}

		/// <summary>
		/// Surrogat für die Eigenschaft VoraussichtlicherEntbindungstermin
		/// </summary>
		//*****************************************************************
		[XmlIgnore()]
		public DateTime? VoraussichtlicherEntbindungstermin_DateTime
		{
			// Direct access to the stored date. XmlIgnore keeps the DateTime out of the XML, where
			// the xs:date string property stands for it instead. Assigning null here clears the
			// date.
			get { return m_VoraussichtlicherEntbindungstermin_DateTime; }
			set { m_VoraussichtlicherEntbindungstermin_DateTime = value; }
		}
		/// <summary>
		/// Datum, Format: xs:date (JJJJ-MM-TT)
		/// </summary>
		//*****************************************************************
		[DataMember()]
		[XmlElement(ElementName = "VoraussichtlicherEntbindungstermin", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
		public string VoraussichtlicherEntbindungstermin
		{
			get
			{
				if (m_VoraussichtlicherEntbindungstermin_DateTime != null)
				{
					// The date is formatted as yyyy-MM-dd, for example 2008-02-08. An unset date
					// returns null, and with IsNullable = false the XML serializer then leaves the
					// element out.
					return ((DateTime)m_VoraussichtlicherEntbindungstermin_DateTime).ToString("yyyy-MM-dd");
				}
				return null;
			}
			set
			{
				// A null value is ignored and the stored date stays as it was, so deserializing a
				// missing element does not clear a date that is already set.
				if (value != null)
				{
					BT_Exception ex;
					// The value must first pass BT_ST_Datum. If that check fails, its exception is
					// thrown and the stored date is unchanged.
					if (!BT_ST_Datum.IsValid(value, out ex))
					{
						throw ex;
					}

					DateTime loDatum;
					// After that check, DateTime.TryParse reads the value with the current
					// culture. "2008-02-08" becomes midnight on 8 February 2008. If parsing fails,
					// a BT_Exception with the wrong-date-format message is thrown.
					if (DateTime.TryParse(value, out loDatum))
					{
						m_VoraussichtlicherEntbindungstermin_DateTime = loDatum;
					}
					else
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
				}
			}
		}

		[XmlIgnore()]
		public string VoraussichtlicherEntbindungstermin_Datum
		{
			get
			{
				if (m_VoraussichtlicherEntbindungstermin_DateTime != null)
				{
					return ((DateTime)m_VoraussichtlicherEntbindungstermin_DateTime).ToString("dd.MM.yyyy");
				}
				return null;
			}
			set
			{
				// es dürfen nur Werte in das Datumsfeld eingetragen werden, die die folgende Form haben:
				// Datum mit führenden Nullen 0-31.0-12.jahr 
				// Bsp.: 08.02.2008
				System.Text.RegularExpressions.Regex validExpression = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");

				// A null value, or one that does not match the pattern, is silently ignored and
				// the stored date stays as it was.
				if (value != null && validExpression.IsMatch(value))
				{
					DateTime loDatum1;
					// The text is parsed with de-DE no matter what the current culture is, so
					// 08.02.2008 means 8 February. A value that fits the pattern but is not a real
					// date, such as 31.02.2008, fails here and throws.
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out loDatum1))
					{
						m_VoraussichtlicherEntbindungstermin_DateTime = loDatum1;
					}
					else
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
				}
			}
		}
		#endregion //--- Ende der Regions für Propertys
		#region Methoden **************************************************
		/// <summary>
		/// Initialisierung der Membervariablen
		/// </summary>
		//*****************************************************************
		public override void Initialize()
		{
			// Sample values assigned through the setters. The date of 1 January 2000 reads back as
			// "2000-01-01" through the serialized property and as "01.01.2000" through the _Datum
			// property.
			Groesse = 1;

			Gewicht = 1;

			DioptrienLinks = 1.99m;

			DioptrienRechts = 1.99m;

			FehlendeZaehne = 1;

			VoraussichtlicherEntbindungstermin_DateTime = new DateTime(2000, 1, 1);
		}
		#endregion //--- Ende der Regions für Methoden

	}
}
