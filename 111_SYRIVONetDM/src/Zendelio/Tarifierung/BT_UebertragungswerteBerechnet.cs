/*
 * Holds six optional amounts as a serializable BT_Objekt: the ambulant, stationär and Zahn
 * transfer values, each also in an anrechenbar form. Every setter works the same way. A changed,
 * non-null value goes to BT_ST_Betrag.IsValid, and if that rejects it, the exception it returns is
 * thrown before the field is written. A rejected value therefore leaves the previous amount in
 * place. Null skips the check and clears the amount. Initialize fills all six through these
 * setters, so its sample values pass the same check.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using SYRIVO.Net.Global.Serialisierung;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
	/// <summary>
	/// SYRIVO-Klasse: tarifierung:UebertragungswerteBerechnet
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType( TypeName = "UebertragungswerteBerechnet", Namespace = "http://services.versicherer.example/bipro/tarifierung")]
	public class BT_UebertragungswerteBerechnet : BT_Objekt
	{
		#region Attribute

		/// <summary>
		/// Null means the amount is unset. Every field starts null and stays null until a setter or
		/// Initialize assigns it.
		/// </summary>
		[XmlIgnore]
		private decimal? m_UebertragungswertAmbulant = null;

		[XmlIgnore]
		private decimal? m_UebertragungswertStationaer = null;

		[XmlIgnore]
		private decimal? m_UebertragungswertZahn = null;

		[XmlIgnore]
		private decimal? m_AnrechenbarerUebertragungswertAmbulant = null;

		[XmlIgnore]
		private decimal? m_AnrechenbarerUebertragungswertStationaer = null;

		[XmlIgnore]
		private decimal? m_AnrechenbarerUebertragungswertZahn = null;

		#endregion

        #region Konstruktoren

        /// <summary>
        /// Leaves all six amounts null; XmlSerializer uses this constructor when reading.
        /// </summary>
        public BT_UebertragungswerteBerechnet():base()
		{
        }

        /// <summary>
        /// The base constructor runs first, then Initialize runs only when the flag is true. With
        /// false, every amount stays null.
        /// </summary>
        public BT_UebertragungswerteBerechnet(bool _initFlag):base(_initFlag)
        {
            if(_initFlag) {
                Initialize();
            }
		}

        #endregion

		#region Properties

		/// <summary>
		/// Hilfseigenschaft zur Serialisierung des Datentyps mit Element-Namen und Namespace
		/// </summary>
		[DataMember]
		[XmlElement( ElementName = "UebertragungswertAmbulant", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		[BT_Valid( MaxWert = "9999999999.99", MaxNachkommastellen = "2" )]
		public decimal? UebertragungswertAmbulant {
			get { return m_UebertragungswertAmbulant; }
			set 
			{ 
				// The lifted != on decimal? is false when both sides are null or when they hold
				// equal values. Re-setting the current value skips validation, for example 1.99
				// after 1.99.
				if (m_UebertragungswertAmbulant != value)
				{
					BT_Exception exception = null;
					// Validation applies only to non-null values. The BT_Valid attribute above
					// declares at most 9999999999.99 with two decimal places, but the check itself
					// happens in IsValid.
					if (value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value , out exception))
					{
				throw exception;
			}
				}
			
				// Reached only after the check passed or was skipped, so the field never takes a
				// value IsValid rejected.
				m_UebertragungswertAmbulant = value;
			}
		}

		/// <summary>
		/// Hilfseigenschaft zur Serialisierung des Datentyps mit Element-Namen und Namespace
		/// </summary>
		[DataMember]
		[XmlElement( ElementName = "UebertragungswertStationaer", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		[BT_Valid( MaxWert = "9999999999.99", MaxNachkommastellen = "2" )]
		public decimal? UebertragungswertStationaer {
			get { return m_UebertragungswertStationaer; }
			set 
			{ 
				// Same change-then-validate pattern as UebertragungswertAmbulant; null clears the
				// amount without a check.
				if (m_UebertragungswertStationaer != value)
				{
					BT_Exception exception = null;
					if (value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value , out exception))
					{
				throw exception;
			}
				}
			
				m_UebertragungswertStationaer = value;
			}
		}

		/// <summary>
		/// Hilfseigenschaft zur Serialisierung des Datentyps mit Element-Namen und Namespace
		/// </summary>
		[DataMember]
		[XmlElement( ElementName = "UebertragungswertZahn", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		[BT_Valid( MaxWert = "9999999999.99", MaxNachkommastellen = "2" )]
		public decimal? UebertragungswertZahn {
			get { return m_UebertragungswertZahn; }
			set 
			{ 
				// Same pattern as the other amounts: only a changed non-null value is checked
				// before it is stored.
				if (m_UebertragungswertZahn != value)
				{
					BT_Exception exception = null;
					if (value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value , out exception))
					{
				throw exception;
			}
				}
			
				m_UebertragungswertZahn = value;
			}
		}

		/// <summary>
		/// Hilfseigenschaft zur Serialisierung des Datentyps mit Element-Namen und Namespace
		/// </summary>
		[DataMember]
		[XmlElement( ElementName = "AnrechenbarerUebertragungswertAmbulant", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		[BT_Valid( MaxWert = "9999999999.99", MaxNachkommastellen = "2" )]
		public decimal? AnrechenbarerUebertragungswertAmbulant {
			get { return m_AnrechenbarerUebertragungswertAmbulant; }
			set 
			{ 
				// The anrechenbar amounts use the same BT_ST_Betrag check and attribute limits as
				// the plain amounts.
				if (m_AnrechenbarerUebertragungswertAmbulant != value)
				{
					BT_Exception exception = null;
					if (value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value , out exception))
					{
				throw exception;
			}
				}
			
				m_AnrechenbarerUebertragungswertAmbulant = value;
			}
		}

		/// <summary>
		/// Hilfseigenschaft zur Serialisierung des Datentyps mit Element-Namen und Namespace
		/// </summary>
		[DataMember]
		[XmlElement( ElementName = "AnrechenbarerUebertragungswertStationaer", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		[BT_Valid( MaxWert = "9999999999.99", MaxNachkommastellen = "2" )]
		public decimal? AnrechenbarerUebertragungswertStationaer {
			get { return m_AnrechenbarerUebertragungswertStationaer; }
			set 
			{ 
				if (m_AnrechenbarerUebertragungswertStationaer != value)
				{
					BT_Exception exception = null;
					if (value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value , out exception))
					{
				throw exception;
			}
				}
			
				m_AnrechenbarerUebertragungswertStationaer = value;
			}
		}

		/// <summary>
		/// Hilfseigenschaft zur Serialisierung des Datentyps mit Element-Namen und Namespace
		/// </summary>
		[DataMember]
		[XmlElement( ElementName = "AnrechenbarerUebertragungswertZahn", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		[BT_Valid( MaxWert = "9999999999.99", MaxNachkommastellen = "2" )]
		public decimal? AnrechenbarerUebertragungswertZahn {
			get { return m_AnrechenbarerUebertragungswertZahn; }
			set 
			{ 
				if (m_AnrechenbarerUebertragungswertZahn != value)
				{
					BT_Exception exception = null;
					if (value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value , out exception))
					{
				throw exception;
			}
				}
			
				m_AnrechenbarerUebertragungswertZahn = value;
			}
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert ein Objekt dieser Klasse mit Default- oder Beispielwerten.
		/// </summary>
		public override void Initialize()
		{
			// (decimal)(1.99) converts the double literal to the decimal 1.99, which has two
			// decimal places and lies within the declared maximum. Each assignment goes through
			// its setter and is validated one after another.
			this.UebertragungswertAmbulant = ((decimal)(1.99));
			this.UebertragungswertStationaer = ((decimal)(1.99));
			this.UebertragungswertZahn = ((decimal)(1.99));
			this.AnrechenbarerUebertragungswertAmbulant = ((decimal)(1.99));
			this.AnrechenbarerUebertragungswertStationaer = ((decimal)(1.99));
			this.AnrechenbarerUebertragungswertZahn = ((decimal)(1.99));
		}

		#endregion

	} // Ende Klasse
} // Ende Namespace
