/*
 * Describes a benefit module with a possible monthly pension and a due date. The date is held once
 * as a nullable DateTime and exposed in three ways: Termin_DateTime directly, Termin as yyyy-MM-dd
 * text that forms the XML and data-contract element, and Termin_Datum as dd.MM.yyyy text for
 * display and entry. Setting either text form parses into the shared field, so all three views
 * stay in step.
 */
namespace SYRIVO.Net.DM.Bipro.Analyse
{
    using System;
    using System.Runtime.Serialization;
    using System.Text.RegularExpressions;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Properties;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;
    /// <summary>
    /// Klasse um die Daten für Leistungsbaustein zu speichern
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bipro.net/namespace/analyse", TypeName="Leistungsbaustein"), Serializable()]
    [DataContract]
    public partial class BT_Leistungsbaustein : BT_Versorgungsbaustein
    {
		#region Members
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<decimal> m_MoeglicheMonatlicheRente;
	    /// <summary>
	    /// This field is the single store for the date. Termin_DateTime has no DataMember, so the
	    /// date crosses the wire only through Termin.
	    /// </summary>
	    [System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<System.DateTime> m_Termin_DateTime;
		#endregion 

		#region Constructors
		/// Konstruktoren
		public BT_Leistungsbaustein()
		{
		}
		/// Konstruktoren
		public BT_Leistungsbaustein(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag) 
			{
				Initialize();
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// The setter stores any value without an amount check.
		/// </summary>
		[System.Xml.Serialization.XmlElement(IsNullable = true, ElementName = "MoeglicheMonatlicheRente", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  System.Nullable<decimal> MoeglicheMonatlicheRente
		{
			get 
			{
				return this.m_MoeglicheMonatlicheRente;
			}
			set 
			{
				this.m_MoeglicheMonatlicheRente = value;
			}
		}
        /// Datum des Ablaufes des Bausteins
        [System.Xml.Serialization.XmlIgnore]
        public System.Nullable<System.DateTime> Termin_DateTime
        {
            get
            {
                return this.m_Termin_DateTime;
            }
            set
            {
                this.m_Termin_DateTime = value;
            }
        }
        [System.Xml.Serialization.XmlElement(IsNullable = false, ElementName = "Termin", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  string Termin
		{
			get 
			{
                // A missing date yields null, and because the element is not nullable the XML
                // serializer then leaves it out.
                if (m_Termin_DateTime.HasValue)
				{
					return this.m_Termin_DateTime.Value.ToString("yyyy-MM-dd");
				}
                else
                {
                    return null;
				}
			}
			set 
			{
				// Null is ignored rather than clearing the date, so the old value survives.
				// Non-null text must pass the date type check and then parse with the current
				// thread culture; for example, 2021-03-15 becomes 15 March 2021.
				if(value != null)
				{
					SYRIVO.Net.Global.Meldung.BT_Exception exp = null;
					if(BT_ST_Datum.IsValid(value, out exp) == false)
					{
						throw exp;
					}
					System.DateTime erg = new System.DateTime();
                    if (System.DateTime.TryParse(value, out erg)) 
                    {
                        this.m_Termin_DateTime = erg;
                    }
                    else
                    {
                        // Text that passes the check but cannot be parsed raises the
                        // wrong-date-format message and leaves the field unchanged.
                        throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
			}
		}

        [System.Xml.Serialization.XmlIgnore]
        public string Termin_Datum
        {
            get
            {
                if (m_Termin_DateTime.HasValue)
                {
                    return this.m_Termin_DateTime.Value.ToString("dd.MM.yyyy");
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // The pattern is not anchored and its dots match any character, so it screens only
                // the rough shape and the parser below decides. For example, 15.03.2021 passes
                // both.
                Regex regExDate = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");

                // Null or non-matching text is ignored silently and the old date stays.
                if (value != null && regExDate.IsMatch(value))
                {
                    DateTime erg = new DateTime();

                    // Parsing uses the German culture, so the day comes first whatever the
                    // thread's culture settings.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out erg))
                    {
                        this.m_Termin_DateTime = erg;
                    }
                    else
                    {
                        throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        #endregion

		#region BT_Object Members
		/// Initialisiert das Objekt.
		public override void Initialize()
		{
			// The fixed default is 1 January 2000, which reads as 2000-01-01 through Termin and
			// 01.01.2000 through Termin_Datum.
			this.Termin_DateTime = new System.DateTime(2000, 1, 1);
			this.MoeglicheMonatlicheRente = 1.99m;
		}
        #endregion
    }
}
